/*
 * Builds grid data for a workflow parameter backed by a PowerShell data source and returns it as
 * JSON. The parameter is looked up by id among the workflow parameters kept in session, and it is
 * copied. The script's %name% placeholders are filled from the posted pairs, and the script is run
 * through _tasksService. The flat list of output values is dealt round-robin into the columns
 * named by the GridColumns config. Those columns are then rebuilt into separator-joined rows, with
 * short columns padded with "undefined".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using RALVIDOR.Flowster.Web.Helper;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using Newtonsoft.Json;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Web.Controllers
{
    public partial class TasksController : Controller
    {
        public async Task<JsonResult> IdPSDT(int id, NameValuePairVM[] kvPairs)
        {
            const string pValueDelimiter = "%";
            // The separator defaults to a comma unless a MatrixSeparator config entry overrides
            // it; splitting below uses only its first character.
            string key = "", separator = ",";
            var parameters = HttpContext.Session.GetSessionWorkflowParameters();
            // Without workflow parameters in session the action returns null instead of a JSON
            // result.
            if (parameters == null)
            {
                return null;
            }

            var parameter = parameters.FirstOrDefault(x => x.Id == id);
            var powerShellParameter = parameters.FirstOrDefault(x => x.Id == id).DataSource.FirstOrDefault() as WfParameterPowershellDto;
            
            // The copy gets a fresh WfParameterPowershellDto, so filling in its script below
            // changes only the copy, not the DTO held in the session's parameter list.
            var parameterMultipleGrid = new WorkflowParameterDto
            {
                DataSourceType = parameter.DataSourceType,
                Config = parameter.Config,
                ControlTypeID = parameter.ControlTypeID,
                CustomValue = parameter.CustomValue,
                Id = parameter.Id,
                IdWfTimestamp = parameter.IdWfTimestamp,
                Name = parameter.Name,
                DataSource = new List<object>()
                {
                    new WfParameterPowershellDto()
                    {
                        ID =  powerShellParameter.ID,
                        ID_WF_Parameter = powerShellParameter.ID_WF_Parameter,
                        ID_Control_Type = powerShellParameter.ID_Control_Type,
                        ID_DataSourceType = powerShellParameter.ID_DataSourceType,
                        Custom_Control_Type = powerShellParameter.Custom_Control_Type,
                        DataSource_Type = powerShellParameter.DataSource_Type,
                        WF_Parameter = powerShellParameter.WF_Parameter,
                        Script = powerShellParameter.Script,
                        Servername = powerShellParameter.Servername,
                        Password = powerShellParameter.Password,
                        Username = powerShellParameter.Username
                    }
                }
            };

            if (parameterMultipleGrid.Config.FirstOrDefault(a=>a.Name == "MatrixSeparator") != null)
            {
                separator = parameterMultipleGrid.Config.FirstOrDefault(a => a.Name == "MatrixSeparator").Value;
            }
            var gridColumnConfig = parameterMultipleGrid.Config.FirstOrDefault(a=>a.Name == "GridColumns");

            var KList = new List<String>();
            var Mapping = new Dictionary<string, List<string>>();
            var DataStore = new List<string>();
            if (gridColumnConfig != null)
            {
                // Column names come from GridColumns split on the separator's first character;
                // because StringSplitOptions.None is used, empty names are kept.
                KList = gridColumnConfig.Value.Split(separator[0], StringSplitOptions.None).ToList();
            }

            var gridValuesConfig = parameterMultipleGrid.Config.FirstOrDefault(a => a.Name == "MatrixValue");
            var result = new List<string>();
            if (gridValuesConfig != null)
            {
                // Values are produced only when MatrixValue is configured and the data source type
                // is PS; otherwise result stays empty and no rows are built.
                if (parameterMultipleGrid.DataSourceType == DataSourceTypeEnum.PS)
                {
                    // Any exception from substitution or script execution is swallowed, leaving
                    // result empty.
                    try
                    {
                        var powerShell = parameterMultipleGrid.DataSource.FirstOrDefault() as WfParameterPowershellDto;
                        string posrScript = powerShell.Script;
                        foreach (var pair in kvPairs)
                        {
                            // Each placeholder of the form %name% is replaced by the pair's value,
                            // e.g. name user with value bob turns %user% into bob.
                            posrScript = posrScript.Replace(pValueDelimiter + pair.name + pValueDelimiter, pair.value);
                        }
                        powerShell.Script = posrScript;
                        var output = await _tasksService.ExecutePSDTSGrid(powerShell, KList, separator);
                        // Every output line is split on the separator's first character, and the
                        // pieces are flattened into one list in output order.
                        result = output.SelectMany(line => line.Split(separator[0], StringSplitOptions.None)).ToList();
                    }
                    catch (Exception) { }
                }

                // Values are dealt to columns round-robin by index modulo the column count: with
                // columns A,B and values 1 to 5, A gets 1,3,5 and B gets 2,4.
                for (int i = 0; i < result.Count; i++)
                {
                    int mod = i % KList.Count;
                    key = KList[mod];
                    if (Mapping.ContainsKey(key))
                    {
                        Mapping[key].Add(result[i]);
                    }
                    else
                    {
                        Mapping.Add(key, new List<string>());
                        Mapping[key].Add(result[i]);
                    }
                }
            }

            // max is the length of the longest column and so the number of rows; in the example
            // above it is 3.
            int max = 0;
            for (int i = 0; i < Mapping.Count; i++)
            {
                if (Mapping[KList[i]].Count > max)
                    max = Mapping[KList[i]].Count;
            }

            var RemoveList = new List<string>();

            // Each row joins one value per column with the separator and pads columns that ran
            // short with "undefined", giving 1,2 then 3,4 then 5,undefined; the trailing separator
            // character is trimmed.
            for (int i = 0; i < max; i++)
            {
                var row = "";
                for (int j = 0; j < KList.Count; j++)
                {
                    if (Mapping.ContainsKey(KList[j]))
                    {
                        if (i < Mapping[KList[j]].Count && Mapping[KList[j]][i] != null)
                        {
                            row += Mapping[KList[j]][i] + separator;
                        }
                        else
                        {
                            row += "undefined" + separator;
                        }
                    }
                    else
                    {
                        // A column that received no values at all is queued for removal once per
                        // row, so it is left out of the returned column list.
                        RemoveList.Add(KList[j]);
                    }                    
                }
                DataStore.Add(row.TrimEnd(separator.Length > 0 ? separator[0] : ','));
            }
            foreach (var item in RemoveList)
            {
                Mapping.Remove(item);
                KList.Remove(item);
            }


            // Rows is the row count, Cells and Count describe the remaining columns, Data holds
            // the per-column value lists and Store holds the joined row strings.
            return new JsonResult(new { Rows = max, Cells = KList, Count = KList.Count, Data = Mapping, Store = DataStore });
        }
    }
}
