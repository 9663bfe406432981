/*
 * Builds the JSON model for a grid-type workflow parameter from its configuration entries. The
 * column names and the separator come from the parameter config. The flat list of cell values
 * comes from one of three places: a fixed matrix value, the parameter's own value, or the first
 * data source run through the tasks service according to its type. The flat values are dealt out
 * to columns in turn, and columns marked as drop-downs receive option lists produced by per-column
 * scripts. Each row is then rebuilt into one separator-joined string, and rows that do not yield
 * one non-empty piece per column are left out of both the serialized list and the row count.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using RALVIDOR.Flowster.Web.Extensions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using RALVIDOR.Flowster.RestApi.Infrastructure.Helpers;
using Newtonsoft.Json;
using Microsoft.Extensions.Configuration;
using RALVIDOR.Flowster.Web.Services;
using RALVIDOR.Flowster.RestApi.Infrastructure;
using RALVIDOR.Flowster.Web.Services.Services;
using Microsoft.AspNetCore.Localization;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;

namespace Web.Controllers
{
    [Authorize(AuthenticationSchemes = "Cookies,TokenCookie")]
    public partial class TasksController : Controller
    {

        /// <summary>
        /// Returns row and column counts, per-column cell lists, serialized rows and drop-down
        /// separators; when emptyRow is true no values are loaded, so the grid is built from a
        /// single blank row plus any drop-down option lists.
        /// </summary>
        internal async Task<JsonResult> CreateGridParameter(WorkflowParameterDto currentParam, bool emptyRow = false)
        {
            // A comma is used unless the config has a MatrixSeparator entry; only its first
            // character splits the column names, while most value splitting below uses the whole
            // string.
            string separator = ",";
            if (currentParam.Config.FirstOrDefault(a => a.Name == "MatrixSeparator") != null)
            {
                separator = currentParam.Config.FirstOrDefault(a => a.Name == "MatrixSeparator").Value;
            }
            var prm = currentParam.Config.FirstOrDefault(a => a.Name == "GridColumns");
            var prmGridColumns = new List<string>();
            Dictionary<string, List<string>> dataGrid = new Dictionary<string, List<string>>();
            List<string> dataGridSerialized = new List<string>();
            if (prm != null)
            {
                var val = prm.Value ?? "";
                // Column names are trimmed and empty pieces dropped, so "A, B,,C" with a comma
                // gives A, B and C.
                prmGridColumns = val.Split(separator[0], StringSplitOptions.RemoveEmptyEntries).Select(a => a.Trim()).ToList();
            }
            var prmValue = currentParam.Config.FirstOrDefault(a => a.Name == "MatrixValue");
            var gridPrmValue = new List<string>();
            if (emptyRow)
            {
                //stays empty
            }
            else if (prmValue != null)
            {
                // A missing MatrixValue is treated as empty text so the string calls below have
                // something to work on.
                if (prmValue.Value == null)
                {
                    prmValue.Value = string.Empty;
                }
                if (currentParam.DataSourceType == DataSourceTypeEnum.None)
                {
                    if (currentParam.DependsOn.Count == 0)
                    {
                        // Platform newlines are turned into separators first, so "a,b" on one line
                        // and "c,d" on the next yields a, b, c and d.
                        gridPrmValue = prmValue.Value.Replace(Environment.NewLine, separator).Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    }
                    else
                    {
                        // A parameter that depends on others reads its current value instead of
                        // the configured matrix; a null value leaves the list null, which the
                        // padding step below replaces.
                        gridPrmValue = currentParam.Value?.ToString().Replace(Environment.NewLine, separator).Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    }
                }
                else if (currentParam.DataSourceType == DataSourceTypeEnum.SQL)
                {
                    // Each data source branch logs an exception instead of rethrowing it, and the
                    // grid is then built from whatever the list holds, falling back to a blank row
                    // when it is empty.
                    try
                    {

                        if (currentParam.DependsOn.Count > 0 && currentParam.DataSourceType == DataSourceTypeEnum.SQL)
                        {
                            // Both branches run the first data source; every result line is split
                            // by the separator and all pieces are flattened into one list, so rows
                            // are rebuilt later purely by column count.
                            gridPrmValue = (await _tasksService.ExecuteSQLDTS(currentParam.DataSource.FirstOrDefault())).SelectMany(a => a.Split(new string[] { separator }, StringSplitOptions.RemoveEmptyEntries)).ToList();
                        }
                        else
                        {
                            var dssQLFound = currentParam.DataSource.FirstOrDefault();
                            gridPrmValue = (await _tasksService.ExecuteSQLDTS(dssQLFound)).SelectMany(a => a.Split(new string[] { separator }, StringSplitOptions.RemoveEmptyEntries)).ToList();
                        }
                        // Only the SQL results have leading spaces removed from each cell.
                        gridPrmValue = gridPrmValue.Select(a => a.TrimStart(' ')).ToList();
                    }
                    catch (Exception ex)
                    {
                        await ex.LogFlowsterException(HttpContext); //logging
                    }
                }
                else if (currentParam.DataSourceType == DataSourceTypeEnum.PS)
                {
                    try
                    {
                        if (currentParam.DependsOn.Count > 0 && currentParam.DataSourceType == DataSourceTypeEnum.PS)
                        {
                            // This call also receives the column names and separator, and its
                            // returned lines are split and flattened like the SQL results.
                            gridPrmValue = (await _tasksService.ExecutePSDTSGrid(currentParam.DataSource.FirstOrDefault(), prmGridColumns, separator)).SelectMany(a => a.Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries)).ToList();
                        }
                        else
                        {
                            var dsPSFound = currentParam.DataSource.FirstOrDefault();
                            gridPrmValue = (await _tasksService.ExecutePSDTSGrid(dsPSFound, prmGridColumns, separator)).SelectMany(a => a.Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries)).ToList();
                        }
                    }
                    catch (Exception ex)
                    {
                        await ex.LogFlowsterException(HttpContext); //logging
                    }
                }
                else if (currentParam.DataSourceType == DataSourceTypeEnum.WMI)
                {
                    try
                    {

                        if (currentParam.DependsOn.Count > 0 && currentParam.DataSourceType == DataSourceTypeEnum.WMI)
                        {
                            // Here the config is read again through ParameterHelper, the column
                            // text is split by the whole separator string, and the service's list
                            // is used as the flat cell list without further splitting.
                            var gridColumns = ParameterHelper.GetValueFromConfig(currentParam, "GridColumns", false);
                            var matrixSeparator = ParameterHelper.GetValueFromConfig(currentParam, "MatrixSeparator", false);
                            var gridColumnsValues = gridColumns.Split(matrixSeparator, StringSplitOptions.RemoveEmptyEntries);
                            gridPrmValue = await _tasksService.ExecuteGridWMIDataSource(currentParam.DataSource.FirstOrDefault(), gridColumnsValues);

                        }
                        else
                        {
                            var dsWMIFound = currentParam.DataSource.FirstOrDefault();
                            var gridColumns = ParameterHelper.GetValueFromConfig(currentParam, "GridColumns", false);
                            var matrixSeparator = ParameterHelper.GetValueFromConfig(currentParam, "MatrixSeparator", false);
                            var gridColumnsValues = gridColumns.Split(matrixSeparator, StringSplitOptions.RemoveEmptyEntries);
                            gridPrmValue = await _tasksService.ExecuteGridWMIDataSource(dsWMIFound, gridColumnsValues);
                        }
                    }
                    catch (Exception ex)
                    {
                        await ex.LogFlowsterException(HttpContext); //logging
                    }
                }
                else if (currentParam.DataSourceType == DataSourceTypeEnum.SSH)
                {
                    try
                    {
                        if (currentParam.DependsOn.Count > 0 && currentParam.DataSourceType == DataSourceTypeEnum.SSH)
                        {
                            gridPrmValue = (await _tasksService.ExecuteSSHDTS(currentParam.DataSource.FirstOrDefault())).SelectMany(a => a.Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries)).ToList();
                        }
                        else
                        {
                            var dsSSHFound = currentParam.DataSource.FirstOrDefault();
                            // A null result gives a null list here, which the padding step turns
                            // into a blank row.
                            gridPrmValue = (await _tasksService.ExecuteSSHDTS(dsSSHFound))?.SelectMany(a => a.Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries)).ToList();
                        }
                    }
                    catch (Exception ex)
                    {
                        await ex.LogFlowsterException(HttpContext); //logging
                    }
                }
                else if (currentParam.DataSourceType == DataSourceTypeEnum.JavaScript)
                {
                    try
                    {
                        // The script output is taken from the returned Value and split by the
                        // separator alone, so newlines in it are not treated as separators.
                        var resultJSExecution = await _tasksService.ExecuteJavaScript(currentParam.DataSource.FirstOrDefault());
                        var resultJS = resultJSExecution.Value;
                        gridPrmValue = resultJS.Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    }
                    catch (Exception ex)
                    {
                        await ex.LogFlowsterException(HttpContext); //logging
                    }
                }
                else if (currentParam.DataSourceType == DataSourceTypeEnum.Python)
                {
                    try
                    {
                        // Python output is handled exactly like the JavaScript output above.
                        var resultPYExecution = await _tasksService.ExecutePythonScript(currentParam.DataSource.FirstOrDefault());
                        var resultPY = resultPYExecution.Value;
                        gridPrmValue = resultPY.Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    }
                    catch (Exception ex)
                    {
                        await ex.LogFlowsterException(HttpContext); //logging
                    }
                }
            }
            var dropDownResults = new Dictionary<string, string>();
            var dropDownSeparators = new Dictionary<string, string>();
            // When nothing was loaded, one empty string per column makes a single blank row; with
            // three columns the list becomes three empty strings.
            if (gridPrmValue == null || gridPrmValue.Count == 0)
            {
                gridPrmValue = new List<string>();
                foreach (var gridColumn in prmGridColumns)
                    gridPrmValue.Add(string.Empty);
            }
            if (gridPrmValue != null)
            {
                var dropDownListDictionary = new Dictionary<string, bool>();
                // DropDownListContent holds JSON mapping a plain column name to a script
                // description; each script is run and its raw output is kept as that column's
                // option list.
                var dropDownContent = ParameterHelper.GetValueFromConfig(currentParam, "DropDownListContent", false);

                if (!string.IsNullOrWhiteSpace(dropDownContent))
                {
                    var dropDownScripts = JsonConvert.DeserializeObject<Dictionary<string, ParameterDefaultValueScriptVM>>(dropDownContent);
                    var columns = dropDownScripts.Keys;

                    foreach (var column in columns)
                    {
                        // The script is marked as belonging to a grid before it runs.
                        dropDownScripts[column].ControlType = ParameterControlType.Grid;

                        var scriptResult = await _tasksService.ExecuteParameterDefaultValueScript(dropDownScripts[column]);

                        if (!dropDownScripts.ContainsKey(column))
                        {
                            dropDownResults.Add(column, scriptResult);
                        }
                        else
                        {
                            dropDownResults[column] = scriptResult;
                        }

                        // The separator that splits each column's option list is stored under the
                        // same plain column name, added on first sight and overwritten otherwise.
                        if (!dropDownSeparators.ContainsKey(column))
                        {
                            dropDownSeparators.Add(column, dropDownScripts[column].Separator);
                        }
                        else
                        {
                            dropDownSeparators[column] = dropDownScripts[column].Separator;
                        }
                    }
                }

                // Flat values are dealt out to columns in turn: with columns A and B and values 1,
                // 2, 3, 4, column A gets 1 and 3 and column B gets 2 and 4.
                for (int i = 0; i < gridPrmValue.Count; i++)
                {
                    var k = i % prmGridColumns.Count;
                    var gridColumnKey = prmGridColumns[k];
                    // Drop-down columns are named with dl: before and :dl after the plain name;
                    // stripping both markers gives the key used in the script results.
                    var displayDropDownColumn = gridColumnKey.Replace("dl:", "").Replace(":dl", "");

                    // For a drop-down column with a script result, the cell stores the whole
                    // option list instead of the loaded value; the loaded value is read again from
                    // the flat list when rows are serialized.
                    if (dropDownResults.ContainsKey(displayDropDownColumn) && gridColumnKey.Contains("dl:") && gridColumnKey.Contains(":dl"))
                    {
                        if (dataGrid.ContainsKey(gridColumnKey))
                        {
                            dataGrid[gridColumnKey].Add(dropDownResults[displayDropDownColumn]);
                        }
                        else
                        {
                            dataGrid.Add(gridColumnKey, new List<string>());
                            dataGrid[gridColumnKey].Add(dropDownResults[displayDropDownColumn]);
                        }
                    }
                    else
                    {
                        if (dataGrid.ContainsKey(gridColumnKey))
                        {
                            dataGrid[gridColumnKey].Add(gridPrmValue[i]);
                        }
                        else
                        {
                            dataGrid.Add(gridColumnKey, new List<string>());
                            dataGrid[gridColumnKey].Add(gridPrmValue[i]);
                        }
                    }
                }
            }
            // The row count is the length of the longest column list; the loop reads columns by
            // position, taking as many names as dataGrid has entries.
            var maxRows = 0;
            for (int i = 0; i < dataGrid.Count; i++)
            {
                if (dataGrid[prmGridColumns[i]].Count > maxRows)
                {
                    maxRows = dataGrid[prmGridColumns[i]].Count;
                }
            }
            var removableKeys = new List<string>();
            int countRowsWithUndefined = 0;
            // Rows are split back by the first separator character only, or by a comma when the
            // separator is empty.
            char gridSeparator = separator.Length > 0 ? separator[0] : ',';
            for (int i = 0; i < maxRows; i++)
            {
                var gridData = string.Empty;
                for (int j = 0; j < prmGridColumns.Count; j++)
                {
                    // A configured column with no cell list is queued for removal from both the
                    // grid and the column names once all rows are built; it may be queued once per
                    // row.
                    if (dataGrid.ContainsKey(prmGridColumns[j]))
                    {
                        // A cell that is null or beyond the end of its column adds nothing to the
                        // row text, which leaves the row short of pieces and drops it below.
                        if (i < dataGrid[prmGridColumns[j]].Count && dataGrid[prmGridColumns[j]][i] != null)
                        {
                            if (Regex.IsMatch(prmGridColumns[j], "dl:(.*?):dl"))
                            {
                                string displayDropDownColumn = prmGridColumns[j].Replace("dl:", "").Replace(":dl", "");
                                // A drop-down column without a known separator also adds nothing,
                                // so such rows are dropped as well.
                                if (dropDownSeparators.ContainsKey(displayDropDownColumn))
                                {
                                    var dropDownSeparator = dropDownSeparators[displayDropDownColumn];
                                    var dropDownValues = dataGrid[prmGridColumns[j]][i].Split(dropDownSeparator, StringSplitOptions.RemoveEmptyEntries);
                                    // The loaded value sits at row times column count plus column
                                    // in the flat list; for columns A and dl:Color:dl and values
                                    // 1, red, 2, blue, row 1 column 1 gives index 3, which is
                                    // blue.
                                    var currentRowIndex = (i * prmGridColumns.Count) + j;
                                    // Past the end of the flat list the cell becomes a single
                                    // space.
                                    if (currentRowIndex >= gridPrmValue.Count)
                                    {
                                        gridData += " " + separator;
                                    }
                                    else
                                    {
                                        var currentDropDownValue = gridPrmValue[currentRowIndex];
                                        // The loaded value is kept only if it matches one of the
                                        // options; otherwise the first option is used, or a space
                                        // when the split left no options.
                                        if (dropDownValues.Any(a => a == currentDropDownValue))
                                        {
                                            gridData += currentDropDownValue;
                                        }
                                        else
                                            gridData += (dropDownValues.FirstOrDefault() ?? " ");
                                        gridData += separator;
                                    }
                                }
                            }
                            else
                            {
                                // Empty cells become a single space, in dataGrid too, so the split
                                // below, which drops empty pieces, still counts them.
                                if (string.IsNullOrEmpty(dataGrid[prmGridColumns[j]][i]))
                                {
                                    dataGrid[prmGridColumns[j]][i] = " ";
                                }
                                gridData += dataGrid[prmGridColumns[j]][i] + separator;
                            }
                        }
                    }
                    else
                    {
                        removableKeys.Add(prmGridColumns[j]);
                    }
                }
                // A row is kept only when its split yields exactly one piece per column: with
                // columns A and B, the text "x, ," splits into x and a space and is stored as "x,
                // ". A cell whose own text contains the separator adds pieces and drops the row.
                string[] currentValuesPerColum = gridData.Split(gridSeparator, StringSplitOptions.RemoveEmptyEntries);
                if (currentValuesPerColum.Count() == prmGridColumns.Count)
                {
                    dataGridSerialized.Add(gridData.TrimEnd(gridSeparator));
                }
                else
                {
                    countRowsWithUndefined++;
                }
            }
            // Columns that had no cell list leave the returned names and count only after all rows
            // are built, so they still count toward the expected pieces per row above.
            foreach (var rKey in removableKeys)
            {
                dataGrid.Remove(rKey);
                prmGridColumns.Remove(rKey);
            }
            // Each row was either serialized or counted as dropped, so after this subtraction
            // rowCount equals the number of serialized rows.
            maxRows -= countRowsWithUndefined;

            bool hasEmptyRow = false;
            // A grid with no kept rows still reports one row and sets hasEmptyRow.
            if (maxRows == 0)
            {
                maxRows = 1;
                hasEmptyRow = true;
            }
            if (dataGridSerialized.Count == 0)
            {
                // The placeholder row is the first separator character repeated once per column,
                // such as ",,," for three columns with a comma.
                dataGridSerialized.Add(new string(separator[0], prmGridColumns.Count));
            }

            // columnData keeps the marked drop-down names as keys and, for those columns, the
            // option lists rather than the chosen values; the chosen values appear only in
            // dataAsArrayList.
            return new JsonResult(new 
            {
                data = new
                {
                    rowCount = maxRows,
                    hasEmptyRow = hasEmptyRow,
                    columnNames = prmGridColumns,
                    columnCount = prmGridColumns.Count,
                    columnData = dataGrid,
                    dataAsArrayList = dataGridSerialized,
                    dropDownSeparator = dropDownSeparators,
                },
                draw = Int32.MaxValue, //needs to be the latest
            });
        }  
    }
}
