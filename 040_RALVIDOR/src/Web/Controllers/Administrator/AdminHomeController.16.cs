/*
 * Gives the admin screens JSON endpoints for previewing what a parameter's data source returns, by
 * running it once and shaping the output as a list or a grid. Each endpoint copies fields from the
 * posted modal into a Wf…Dto, passing most of them through ReplaceGVariables first, hands the DTO
 * to _tasksService, and then either returns the strings directly, splits the first one by the
 * modal's separator, or feeds text to GetGridData to build rows and columns. Every method catches
 * any exception, logs it through LogFlowsterException with the current HttpContext, and returns an
 * empty fallback, so the client always receives JSON even when the remote call fails.
 */
using RALVIDOR.Flowster.Web.Extensions;
using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Flowster.Web.Models.EditParametersModals;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Threading.Tasks;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using Microsoft.AspNetCore.Authorization;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using System.Linq;
using System.Collections.Generic;
using RALVIDOR.Helpers.Cryptography;

namespace Web.Controllers.Administrator
{
    public partial class AdminHomeController : Controller
    {
        #region Controllers methods

        /// <summary>
        /// Previews a PowerShell grid; the service receives the column list and separator, and the
        /// response uses its own key set (columns, rows, error, results) rather than the
        /// gridResults shape of the other grid endpoints.
        /// </summary>
        public async Task<JsonResult> ExecutePSGrid(PSGridModal modal)
        {
            try
            {
                WfParameterPowershellDto psDataSource = new WfParameterPowershellDto();
                psDataSource.Servername = await ReplaceGVariables(modal.Machine, false);
                psDataSource.Script = await ReplaceGVariables(modal.Command, false);
                psDataSource.Password = (await ReplaceGVariables(modal.Password, false));
                // The password is encrypted with AES after variable replacement, so the service
                // receives ciphertext; swapping these two lines would encrypt the placeholder text
                // instead of its value.
                psDataSource.Password = Encrypt.WithAES(psDataSource.Password, Globals.GetString(Globals.lsb));
                psDataSource.Username = await ReplaceGVariables(modal.Username, false);
                // Columns are split by the same separator the output uses, e.g. "Name;Size" with
                // ";" gives two headers and a reported column count of 2.
                List<string> listColumns = modal.Columns.Split(modal.Separator).ToList();
                List<string> result = await _tasksService.ExecutePSDTSGrid(psDataSource, listColumns, modal.Separator);
                // Only the first returned string is parsed as grid text; if the service returns no
                // strings this is null.
                string psValues = result.FirstOrDefault();
                var results = GetGridData(modal.Columns, psValues, modal.Separator, modal.HasMultipleRowsInOneCell, false);
                // rows counts the strings the service returned, not parsed grid rows, and the
                // DataSet from GetGridData is sent under the error key; the client reads these
                // keys as written.
                return new JsonResult(new { columns = listColumns.Count(), rows = result.Count(), error = results.DataSet , results = result });
            }
            catch (Exception e)
            {
                await e.LogFlowsterException(HttpContext);
                // The fallback mirrors this endpoint's success keys, with zero counts and an empty
                // list.
                return new JsonResult(new { columns = 0, rows = 0, error = string.Empty, results = new List<string>() });
            }
        }

        /// <summary>
        /// Builds a grid from static text with no remote call: the command text itself, after
        /// variable replacement, is the delimited data.
        /// </summary>
        public async Task<JsonResult> ExecuteStaticGrid(PSGridModal modal)
        {
            try
            {
                // Overwrites modal.Command in place, so GetGridData parses the resolved text
                // rather than any placeholders.
                modal.Command = await ReplaceGVariables(modal.Command, false);
                var results = GetGridData(modal.Columns, modal.Command, modal.Separator, modal.HasMultipleRowsInOneCell, false);
                // The grid response carries GetGridData's MaxRows, DataSet, MaxValues and RawList;
                // the catch fallback uses different keys (columns, rows, error, results), so
                // clients must handle both shapes.
                return new JsonResult(new { rows = results.MaxRows, gridResults = results.DataSet, columns = results.MaxValues, rawResults = results.RawList });
            }
            catch (Exception e)
            {
                await e.LogFlowsterException(HttpContext);
                return new JsonResult(new { columns = 0, rows = 0, error = string.Empty, results = new List<string>() });
            }
        }

        /// <summary>
        /// Runs an SSH script and returns its first output string split into combo-box items.
        /// </summary>
        public async Task<JsonResult> ExecuteSSHScriptCombo(FromSSHVM modal)
        {
            try
            {
                WfParameterSSHDto sshDataSource = new WfParameterSSHDto();
                sshDataSource.Machine = await ReplaceGVariables(modal.Machine, false);
                sshDataSource.Script = await ReplaceGVariables(modal.Script, false);
                sshDataSource.Password = await ReplaceGVariables(modal.Password, false);
                // Host and Machine are both set from the same resolved machine value.
                sshDataSource.Host = await ReplaceGVariables(modal.Machine, false);

                // Key-based authentication fields are set only for non-interactive sessions;
                // interactive sessions get just the flag and no passphrase or certificate.
                if (!modal.HasInteractivity)
                {
                    // The passphrase is copied as entered and is not passed through
                    // ReplaceGVariables.
                    sshDataSource.Passphrase = modal.Passphrase;

                    // An uploaded certificate takes precedence; the global-variable certificate is
                    // used only when no file content was supplied.
                    if (!string.IsNullOrWhiteSpace(modal.CertificateFile))
                    {
                        sshDataSource.Certificate = modal.CertificateFile;
                    }
                    else if (!string.IsNullOrWhiteSpace(modal.GlobalVariableCertificate))
                    {
                        // The variable name is wrapped in %#…#% so ReplaceGVariables treats it as
                        // a placeholder and returns its value, e.g. name Key1 becomes "%#Key1#%".
                        sshDataSource.Certificate = await ReplaceGVariables($"%#{ modal.GlobalVariableCertificate }#%", false);
                    }
                }
                else
                {
                    sshDataSource.Interactivity = modal.HasInteractivity;
                }

                sshDataSource.Username = await ReplaceGVariables(modal.Username, false);
                List<string> result = await _tasksService.ExecuteSSHDTS(sshDataSource);
                // Empty entries are dropped, so with separator "," the output "a,,b" yields
                // ["a","b"]; if the service returns no strings, ?. yields null and the JSON body
                // is null.
                return new JsonResult(result.FirstOrDefault()?.Split(modal.Separator, StringSplitOptions.RemoveEmptyEntries));
            }
            catch (Exception e)
            {
                await e.LogFlowsterException(HttpContext);
                return new JsonResult(string.Empty);
            }
        }

        /// <summary>
        /// Runs a JavaScript script and splits its output into combo items; only the Value part of
        /// the service result is used.
        /// </summary>
        public async Task<JsonResult> ExecuteJavaScriptScriptCombo(FromSSHVM modal)
        {
            try
            {
                WfParameterJavaScriptDataSourceDto javaScriptSource = new WfParameterJavaScriptDataSourceDto();
                javaScriptSource.Script = await ReplaceGVariables(modal.Script, false);
                var resultJS = await _tasksService.ExecuteJavaScript(javaScriptSource);
                // If Value is null the ?. short-circuits and the endpoint returns null rather than
                // an empty array.
                return new JsonResult(resultJS.Value?.Split(modal.Separator, StringSplitOptions.RemoveEmptyEntries));
            }
            catch (Exception e)
            {
                await e.LogFlowsterException(HttpContext);
                return new JsonResult(string.Empty);
            }
        }

        /// <summary>
        /// Same flow as the JavaScript combo but against the Python executor.
        /// </summary>
        public async Task<JsonResult> ExecutePythonScriptScriptCombo(FromPythonScriptVM modal)
        {
            try
            {
                WfParameterPythonDataSourceDto pyScriptSource = new WfParameterPythonDataSourceDto();
                pyScriptSource.Script = await ReplaceGVariables(modal.Script, false);
                var resultJS = await _tasksService.ExecutePythonScript(pyScriptSource);
                return new JsonResult(resultJS.Value?.Split(modal.Separator, StringSplitOptions.RemoveEmptyEntries));
            }
            catch (Exception e)
            {
                await e.LogFlowsterException(HttpContext);
                return new JsonResult(string.Empty);
            }
        }

        /// <summary>
        /// SSH grid preview: builds the connection exactly as the SSH combo does, then parses the
        /// first output string with GetGridData.
        /// </summary>
        public async Task<JsonResult> ExecuteSSHGrid(GridParameterSSH modal)
        {
            try
            {
                WfParameterSSHDto sshDataSource = new WfParameterSSHDto();
                sshDataSource.Machine = await ReplaceGVariables(modal.Machine, false);
                sshDataSource.Script = await ReplaceGVariables(modal.Command, false);
                sshDataSource.Password = await ReplaceGVariables(modal.Password, false);
                sshDataSource.Host = await ReplaceGVariables(modal.Machine, false);
                sshDataSource.Username = await ReplaceGVariables(modal.Username, false);

                if (!modal.HasInteractivity)
                {
                    sshDataSource.Passphrase = modal.Passphrase;

                    if (!string.IsNullOrWhiteSpace(modal.CertificateFile))
                    {
                        sshDataSource.Certificate = modal.CertificateFile;
                    }
                    else if (!string.IsNullOrWhiteSpace(modal.GlobalVariableCertificate))
                    {
                        sshDataSource.Certificate = await ReplaceGVariables($"%#{ modal.GlobalVariableCertificate }#%", false);
                    }
                }
                else
                {
                    sshDataSource.Interactivity = modal.HasInteractivity;
                }

                List<string> results = await _tasksService.ExecuteSSHDTS(sshDataSource);
                // GetGridData receives the raw Columns string, not a split list; a null first
                // output is passed through as is.
                var result = GetGridData(modal.Columns, results.FirstOrDefault(), modal.Separator, modal.HasMultipleRowsInOneCell, false);
                return new JsonResult(new { rows = result.MaxRows, gridResults = result.DataSet, columns = result.MaxValues, rawResults = result.RawList });
            }
            catch (Exception e)
            {
                await e.LogFlowsterException(HttpContext);
                return new JsonResult(new { columns = 0, rows = 0, error = string.Empty, results = new List<string>() });
            }
        }

        /// <summary>
        /// WMI preview returning every string from the multiple-fields query without further
        /// shaping.
        /// </summary>
        public async Task<JsonResult> ExecuteWMIScriptMultipleFields(FromWMIVM modal)
        {
            try
            {
                WfParameterWMIDataSourceDto wmiDataSource = new WfParameterWMIDataSourceDto();
                wmiDataSource.Machine = await ReplaceGVariables(modal.Machine, false);
                wmiDataSource.Query = await ReplaceGVariables(modal.Script, false);
                wmiDataSource.Password = await ReplaceGVariables(modal.Password, false);
                wmiDataSource.Machine = await ReplaceGVariables(modal.Machine, false);
                wmiDataSource.Username = await ReplaceGVariables(modal.Username, false);
                List<string> result = await _tasksService.ExecuteWMIDTSMultipleFields(wmiDataSource);
                return new JsonResult(result);
            }
            catch (Exception e)
            {
                await e.LogFlowsterException(HttpContext);
                return new JsonResult(string.Empty);
            }
        }

        /// <summary>
        /// Same DTO as the multiple-fields endpoint but calls the single-field WMI query; the
        /// service list is returned unchanged.
        /// </summary>
        public async Task<JsonResult> ExecuteWMIScript(FromWMIVM modal)
        {
            try
            {
                WfParameterWMIDataSourceDto wmiDataSource = new WfParameterWMIDataSourceDto();
                wmiDataSource.Machine = await ReplaceGVariables(modal.Machine, false);
                wmiDataSource.Query = await ReplaceGVariables(modal.Script, false);
                wmiDataSource.Password = await ReplaceGVariables(modal.Password, false);
                wmiDataSource.Machine = await ReplaceGVariables(modal.Machine, false);
                wmiDataSource.Username = await ReplaceGVariables(modal.Username, false);
                List<string> result = await _tasksService.ExecuteWMIDTS(wmiDataSource);
                return new JsonResult(result);
            }
            catch (Exception e)
            {
                await e.LogFlowsterException(HttpContext);
                return new JsonResult(string.Empty);
            }
        }

        /// <summary>
        /// WMI grid preview: the service receives header names, and its returned strings are
        /// rejoined into one delimited text for GetGridData.
        /// </summary>
        public async Task<JsonResult> ExecuteWMIGrid(GridParameterWMI modal)
        {
            try
            {
                WfParameterWMIDataSourceDto wmiDataSource = new WfParameterWMIDataSourceDto();
                wmiDataSource.Machine = await ReplaceGVariables(modal.Machine, false);
                wmiDataSource.Query = await ReplaceGVariables(modal.Query, false);
                wmiDataSource.Password = await ReplaceGVariables(modal.Password, false);
                wmiDataSource.Machine = await ReplaceGVariables(modal.Machine, false);
                wmiDataSource.Username = await ReplaceGVariables(modal.Username, false);
                // Headers are split with empty entries removed, so "A;;B" with ";" sends two
                // headers, A and B.
                List<string> results = await _tasksService.ExecuteGridWMIDataSource(wmiDataSource, modal.Columns.Split(modal.Separator, StringSplitOptions.RemoveEmptyEntries));
                // Joining with the grid separator turns each returned string into one field, e.g.
                // ["a","b"] with ";" becomes "a;b".
                var result = GetGridData(modal.Columns, string.Join(modal.Separator, results), modal.Separator, modal.HasMultipleRowsInOneCell, false);
                return new JsonResult(new { rows = result.MaxRows, gridResults = result.DataSet, columns = result.MaxValues, rawResults = result.RawList });
            }
            catch (Exception e)
            {
                await e.LogFlowsterException(HttpContext);
                return new JsonResult(new { columns = 0, rows = 0, error = string.Empty, results = new List<string>() });
            }
        }

        /// <summary>
        /// JavaScript grid preview: the script's Value output is handed to GetGridData as the
        /// delimited grid text.
        /// </summary>
        public async Task<JsonResult> ExecuteJavaScriptGrid(GridParameterJavaScript modal)
        {
            try
            {
                WfParameterJavaScriptDataSourceDto javaScriptDataSource = new WfParameterJavaScriptDataSourceDto();
                javaScriptDataSource.Script = await ReplaceGVariables(modal.Script, false);
                var resultExecution = await _tasksService.ExecuteJavaScript(javaScriptDataSource);
                var results = resultExecution.Value;
                var result = GetGridData(modal.Columns, string.Join(modal.Separator, results), modal.Separator, modal.HasMultipleRowsInOneCell, false);
                return new JsonResult(new { rows = result.MaxRows, gridResults = result.DataSet, columns = result.MaxValues, rawResults = result.RawList });
            }
            catch (Exception e)
            {
                await e.LogFlowsterException(HttpContext);
                return new JsonResult(new { columns = 0, rows = 0, error = string.Empty, results = new List<string>() });
            }
        }

        /// <summary>
        /// Python grid preview, following the same path as the JavaScript grid.
        /// </summary>
        public async Task<JsonResult> ExecutePythonScriptGrid(GridParameterPythonScript modal)
        {
            try
            {
                WfParameterPythonDataSourceDto pythonDataSource = new WfParameterPythonDataSourceDto();
                pythonDataSource.Script = await ReplaceGVariables(modal.Script, false);
                var resultExecution = await _tasksService.ExecutePythonScript(pythonDataSource);
                var results = resultExecution.Value;
                var result = GetGridData(modal.Columns, string.Join(modal.Separator, results), modal.Separator, modal.HasMultipleRowsInOneCell, false);
                return new JsonResult(new { rows = result.MaxRows, gridResults = result.DataSet, columns = result.MaxValues, rawResults = result.RawList });
            }
            catch (Exception e)
            {
                await e.LogFlowsterException(HttpContext);
                return new JsonResult(new { columns = 0, rows = 0, error = string.Empty, results = new List<string>() });
            }
        }

        /// <summary>
        /// SQL grid preview: the connection string is used after variable replacement only, and all
        /// returned strings are joined with the separator.
        /// </summary>
        public async Task<JsonResult> ExecuteSQLGrid(GridParameterSQL modal)
        {
            try
            {
                WfParameterSQLDataSourceDto sqlDataSource = new WfParameterSQLDataSourceDto();
                sqlDataSource.ConnectionString = await ReplaceGVariables(modal.ConnectionString, false);
                sqlDataSource.Command = await ReplaceGVariables(modal.Command, false);
                List<string> results = await _tasksService.ExecuteSQLDTS(sqlDataSource);
                // The last GetGridData argument is true here, the only grid endpoint in this set
                // to pass true.
                var result = GetGridData(modal.Columns, string.Join(modal.Separator, results), modal.Separator, modal.HasMultipleRowsInOneCell, true);
                return new JsonResult(new { rows = result.MaxRows, gridResults = result.DataSet, columns = result.MaxValues, rawResults = result.RawList });
            }
            catch (Exception e)
            {
                await e.LogFlowsterException(HttpContext);
                return new JsonResult(new { columns = 0, rows = 0, error = string.Empty, results = new List<string>() });
            }
        }

        /// <summary>
        /// SQL preview whose connection string may carry an AES-encrypted password; that segment is
        /// decrypted before the query runs.
        /// </summary>
        public async Task<JsonResult> ExecuteSQLScript(FromDatabaseVM modal)
        {
            try
            {
                WfParameterSQLDataSourceDto sqlDataSource = new WfParameterSQLDataSourceDto();
                sqlDataSource.ConnectionString = await ReplaceGVariables(modal.ConnectionString, false);

                // Splitting on "PWD=" tells whether the marker is present; index 1 holds all text
                // after the first marker, e.g. "Server=x;PWD=abc" gives ["Server=x;","abc"].
                string[] connectionStringPasswordUpper = sqlDataSource.ConnectionString.Split("PWD=");

                if (connectionStringPasswordUpper.Length > 1)
                {
                    // Everything after the marker is decrypted and put back behind "PWD=", so any
                    // key that follows the password in the string is part of the decrypted text.
                    sqlDataSource.ConnectionString = sqlDataSource.ConnectionString.Replace("PWD=" + connectionStringPasswordUpper[1], "PWD=" + Decrypt.WithAES(connectionStringPasswordUpper[1], Globals.GetString(Globals.lsb)));
                }
                else
                {
                    // The lowercase marker is checked only when no uppercase "PWD=" exists; other
                    // casings such as "Pwd=" are left as they are.
                    string[] connectionStringPasswordLower = sqlDataSource.ConnectionString.Split("pwd=");

                    if (connectionStringPasswordLower.Length > 1)
                    {
                        sqlDataSource.ConnectionString = sqlDataSource.ConnectionString.Replace("pwd=" + connectionStringPasswordLower[1], "pwd=" + Decrypt.WithAES(connectionStringPasswordLower[1], Globals.GetString(Globals.lsb)));
                    }
                }

                // The command is resolved after the connection string is rewritten; the service's
                // strings are returned unchanged.
                sqlDataSource.Command = await ReplaceGVariables(modal.Script, false);
                List<string> result = await _tasksService.ExecuteSQLDTS(sqlDataSource);
                return new JsonResult(result);
            }
            catch (Exception e)
            {
                await e.LogFlowsterException(HttpContext);
                return new JsonResult(string.Empty);
            }
        }

        /// <summary>
        /// Active Directory preview returning values as a string list, choosing between the
        /// display/sent overload and the plain attribute lookup.
        /// </summary>
        public async Task<JsonResult> ExecuteADInfo(FromActiveDirectory modal)
        {
            try
            {
                WfParameterADDatasourceDto adDataSource = new WfParameterADDatasourceDto();
                adDataSource.Filter = await ReplaceGVariables(modal.AdFilter, false);
                adDataSource.LDAP = await ReplaceGVariables(modal.LDAP, false);
                // ADObjectType is filled from the attribute name, but neither service call below
                // reads adDataSource.ADObjectType.
                adDataSource.ADObjectType = await ReplaceGVariables(modal.AttributeName, false);
                List<string> result = new List<string>();

                // A chosen sent property switches to paired results, each formatted as
                // display-sent text, e.g. ("A","B") becomes "A-B".
                if(!string.IsNullOrWhiteSpace(modal.SentProperty))
                {
                    // This branch passes the resolved LDAP path and filter with an empty attribute
                    // name; display and sent property names go through as entered.
                    result = (await _tasksService.PreviewADValuesWithDisplay(adDataSource.LDAP, adDataSource.Filter, "", modal.DisplayProperty, modal.SentProperty)).Select(a => a.Item1 + "-" + a.Item2).ToList();
                }
                else
                {
                    // This branch builds the view model from the raw modal fields, so the
                    // variable-resolved LDAP and filter above are not used here.
                    result = await _tasksService.PreviewADValues(new RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels.ADValuesVM() { Attribute = modal.AttributeName, Filter = modal.AdFilter, LDP = modal.LDAP });
                }

                return new JsonResult(result);
            }
            catch (Exception e)
            {
                await e.LogFlowsterException(HttpContext);
                return new JsonResult(string.Empty);
            }
        }

        #endregion
    }
}
