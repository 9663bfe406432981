/*
 * Resumes a waiting workflow from a posted form and records what the user submitted. ResumeTask
 * identifies the user from session data and loads the workflow's parameter definitions. It fills a
 * parameter dictionary from the form fields and uploads each attached file in chunks to the
 * configured network share, storing the file path as that parameter's value. It then serializes
 * the dictionary, builds log entries through GetActionParameters and resumes the workflow with the
 * serialized bytes. ConfigureParameter separately rewrites a parameter's visibility-related config
 * entries to show or hide it.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Helpers;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Helper;
using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Flowster.Web.Services;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Helpers;
using RALVIDOR.Helpers.Cryptography;
using System.Collections.ObjectModel;
using RALVIDOR.Flowster.Web.Extensions;

namespace Web.Controllers
{
    public partial class InboxController : Controller
    {
        /// <summary>
        /// Mutates the given parameter's Config in place and returns the same instance.
        /// VisibilityExpression is always present afterwards, while Hidden, IsHidden and
        /// RenderingHidden are only updated if they already exist, each set to lowercase "true"
        /// when hiding and "false" when showing.
        /// </summary>
        private async Task<WorkflowParameterDto> ConfigureParameter(WorkflowParameterDto parameter, bool isVisible)
        {
            // Showing clears the expression, and hiding uses the comparison "1=2", which never
            // holds.
            var visibleExpression = isVisible ? "" : "1=2";
            // Only the first matching entry is updated, and a new entry is added when none exists.
            if (parameter.Config.Any(c => c.Name == "VisibilityExpression"))
                parameter.Config.First(c => c.Name == "VisibilityExpression").Value = visibleExpression;
            else
            {
                parameter.Config.Add(new WfParameterConfigDto
                {
                    Name = "VisibilityExpression",
                    Value = visibleExpression
                });
            }

            if (parameter.Config.Any(c => c.Name == "Hidden"))
                parameter.Config.First(c => c.Name == "Hidden").Value = (!isVisible).ToString().ToLower();

            // manage isHidden
            if (parameter.Config.Any(c => c.Name == "IsHidden"))
            {
                if (parameter.Config.Any(c => c.Name.Equals("IsHidden") && ((c.Value ?? "").ToLower() == "true")) && !isVisible)
                {
                    if (parameter.DefaultValue != null)
                    {
                        var encrypted = Encrypt.WithAES(parameter.DefaultValue?.ToString(), Globals.GetString(Globals.lsb));
                        parameter.DefaultValue = encrypted;
                    }
                }
                parameter.Config.First(c => c.Name == "IsHidden").Value = (!isVisible).ToString().ToLower();
            }

            if (parameter.Config.Any(c => c.Name == "RenderingHidden"))
            {

                // When the parameter is being shown and has neither RenderingEnabled nor
                // RenderingDisabled, RenderingEnabled is added as "true". Existing entries are
                // left untouched.
                parameter.Config.First(c => c.Name == "RenderingHidden").Value = (!isVisible).ToString().ToLower();
                if (isVisible)
                {
                    if (!parameter.Config.Any(c => c.Name == "RenderingEnabled")
                        && !parameter.Config.Any(c => c.Name == "RenderingDisabled"))
                    {
                        parameter.Config.Add(new WfParameterConfigDto
                        {
                            Name = "RenderingEnabled",
                            Value = "true"
                        });
                    }
                }
            }
            return parameter;
        }
        /// <summary>
        /// DisableRequestSizeLimit lets large file uploads reach this action. The response is JSON
        /// true whenever no exception is thrown.
        /// </summary>
        [HttpPost]
        [DisableRequestSizeLimit]
        public async Task<ActionResult> ResumeTask()
        {
            IFormCollection formParams = this.HttpContext.Request.Form;

            string guid = formParams["workflowGUID"].ToString();
            // A missing or non-numeric workflowID makes Convert.ToInt32 throw before anything is
            // loaded.
            int workflowID = Convert.ToInt32(formParams["workflowID"].ToString());

            Dictionary<string, object> parameters = new Dictionary<string, object>();
            int? userID = HttpContext.Session.GetInt32("userID");
            bool isExternalUser = HttpContext.Session.GetString("IsExternalUser") == "true";
            string username = (isExternalUser ? HttpContext.Session.GetString("domain") + "\\" : "") + HttpContext.Session.GetString("Username");

            var dbParams = await _inboxService.GetParametersFromDBWithGlobalVar(workflowID);

            var selectedWf = await _inboxService.GetWaitingForMoreInputParameter(username, userID ?? -1, guid);

            var pars = new List<KeyValuePair<string, bool?>>();
            // Each selected entry is split into a name and an optional flag. "Amount(T)" splits
            // into "Amount" and "T)", and stripping the parentheses gives "T", so the flag is
            // true. "Amount(F)" gives false, and "Amount" with no parenthesis gives null.
            if (selectedWf != null && selectedWf.Parameters != null && selectedWf.Parameters.SelectedParameters != null)
                pars = selectedWf.Parameters.SelectedParameters.Select(x =>
                {
                    if (x.Contains('('))
                    {
                        var parts = x.Split('(');
                        var valueEvaluated = parts.Last().Replace("(", "").Replace(")", "") == "T";

                        return new KeyValuePair<string, bool?>(parts.First(), valueEvaluated);
                    }

                    return new KeyValuePair<string, bool?>(x, null);
                }).ToList();

            Dictionary<string, string> allParameters = new Dictionary<string, string>();
            List<ParameterLogVM> virtualParams = new List<ParameterLogVM>();

            // The NetworkShare client setting is the base directory for uploaded files.
            var networkShare = await _tasksService.GetClientSettingValueByHash("NetworkShare");

            // The helper reads the regular form fields against dbParams and fills parameters,
            // virtualParams and allParameters through their ref arguments.
            RALVIDOR.Flowster.Web.Helper.Parameters.SetParametersFromRequestForm(formParams, dbParams, this.HttpContext, ref parameters, ref virtualParams, ref allParameters);

            int filesCount = Request.Form.Files.Count;
            List<ParameterLogVM> paramActionLog = new List<ParameterLogVM>();

            int clientId = HttpContext.Session.GetInt32("clientID") ?? -1;
            for (int i = 0; i < filesCount; i++)
            {
                var file = Request.Form.Files[i];

                if (file != null && file.Length > 0)
                {
                    // Path.GetFileName keeps only the name part of the client-supplied file name
                    // before it is combined with the share path.
                    var fileName = Path.GetFileName(file.FileName);
                    // Chunks are 20 MiB, and chunkNo is the ceiling of length over chunk size. For
                    // example, a 45 MiB file gives 45 / 20 = 2 with a 5 MiB remainder, so 3
                    // chunks.
                    long ChunkSize = 20 * 1_048_576;
                    byte[] fileData = new byte[ChunkSize];
                    long fileContent = file.Length;
                    long chunkNo = fileContent / ChunkSize;

                    chunkNo += fileContent % ChunkSize > 0 ? 1 : 0;

                    var path = Path.Combine(networkShare, fileName);
                    // The share path is registered once before any chunk is sent for it.
                    var resultEntry = await _tasksService.CreateFileEntry(path);

                    using (BinaryReader reader = new BinaryReader(file.OpenReadStream()))
                    {
                        for (int j = 0; j < chunkNo; j++)
                        {
                            // On the last chunk the buffer shrinks to the remainder (5 MiB in the
                            // example), so the upload does not carry leftover bytes from the
                            // previous chunk. For an exact multiple of 20 MiB the full buffer is
                            // reused.
                            if (chunkNo - 1 == j)
                            {
                                long rem = fileContent % ChunkSize;
                                if (rem > 0)
                                {
                                    fileData = new byte[rem];
                                    ChunkSize = rem;
                                }
                            }
                            // Each iteration reads up to ChunkSize bytes into the buffer and sends
                            // the whole buffer to the path.
                            int countRead = reader.Read(fileData, 0, (int)ChunkSize);
                            var result = await _tasksService.UploadFile(fileData, path);
                        }
                    }

                    // The file field's name must match a dbParams entry, otherwise First throws.
                    // The stored type name is resolved with Type.GetType, and the path string is
                    // converted to that type. Add throws if the form helper already added the same
                    // name.
                    var parameterValueType = Type.GetType(dbParams.Where(x => x.Name.Equals(Request.Form.Files[i].Name)).First().Type);
                    parameters.Add(Request.Form.Files[i].Name, Convert.ChangeType(path, parameterValueType));
                    // The file is logged with its path as both value and display, so
                    // GetActionParameters skips it.
                    paramActionLog.Add(
                        new ParameterLogVM
                        {
                            Name = Request.Form.Files[i].Name,
                            Value = path,
                            DisplayValue = path
                        }
                        );
                }
            }

            // The dictionary is serialized before logging. GetActionParameters only reads it, so
            // the bytes sent to ResumeIdleWorkflow are unaffected.
            byte[] serialized = Serialization.SerializeObject(parameters);

            GetActionParameters(parameters, dbParams, ref paramActionLog);
            await _tasksService.LogActionParameters(workflowID, guid, paramActionLog);

            if (virtualParams?.Count > 0)
            {
                await _tasksService.LogVirtualParameters(guid, virtualParams);
            }

            var res = await _inboxService.ResumeIdleWorkflow(guid, serialized);

            return new JsonResult(true);
        }

        /// <summary>
        /// Appends one log entry per parameter not already logged, such as the uploaded files. The
        /// display value depends on the runtime type: string arrays, matrices, single-choice
        /// ComboBox strings, or anything else. sessionValues is an empty list when no session entry
        /// matches.
        /// </summary>
        private void GetActionParameters(Dictionary<string, object> parameters, List<WorkflowParameterDto> dbParams, ref List<ParameterLogVM> paramActionLog)
        {
            foreach (var item in parameters)
            {
                if (!paramActionLog.Any(x => x.Name == item.Key))
                {
                    // The session key is the username concatenated with the parameter name and
                    // compared without case. For example, "usr" and "Color" match a key
                    // "UsrColor".
                    var sessionValues = Globals.session_multivalue.FirstOrDefault(x => x.Key?.ToLower() == (HttpContext.Session.GetString("Username") + item.Key)?.ToLower()).Value ?? new List<ParameterLogVM>();
                    var param = dbParams.FirstOrDefault(x => x.Name == item.Key);
                    if (item.Value.GetType() == typeof(string[]))
                    {
                        var selectedValues = item.Value as string[];

                        // ComboBox multi-selections are joined with Constants.DefaultSeparator and
                        // all other controls with a comma. The display text comes from session
                        // entries whose Value is among the selections.
                        var multiSeparator = param.ControlTypeID == CustomControlTypeEnum.ComboBox
                                           ? Constants.DefaultSeparator
                                           : ",";

                        var log = new ParameterLogVM
                        {
                            Name = item.Key,
                            Value = string.Join(multiSeparator, selectedValues),
                            DisplayValue = string.Join(",", sessionValues.Where(x => selectedValues.Any(s => s == x.Value)).Select(x => x.DisplayValue))
                        };

                        // For a ComboBox, the display text is replaced by the Keys of the stored
                        // display pairs whose Value was selected, in the order of the stored list.
                        if (param.ControlTypeID == CustomControlTypeEnum.ComboBox)
                        {
                            var storedValues = param.GetStoredDisplayValues(HttpContext);
                            var displaySentValueSeparator = ParameterHelper.GetValueFromConfig(param, "DisplaySentValueSeparator", false);
                            var storedSentValues = storedValues
                                .Select(a => RALVIDOR.Flowster.Web.Helper.Parameters.GetDisplaySentValue(a, displaySentValueSeparator))
                                .ToList();

                            var showDisplayValues = storedSentValues
                                .Where(a => selectedValues.Any(p => a.Value == p))
                                .ToList();

                            log.DisplayValue = string.Join(",", showDisplayValues.Select(a => a.Key));
                        }

                        paramActionLog.Add(log);
                    }
                    else if (item.Value.GetType() == typeof(Collection<Collection<string>>))
                    {
                        // Leading commas and the separator's first character are trimmed from each
                        // cell, and trailing separator characters are trimmed too. Each cell is
                        // followed by the separator, and each row ends with one more. With ";" and
                        // rows [a,b],[c], this builds "a;b;;c;;", which the final TrimEnd turns
                        // into "a;b;;c". An empty MatrixSeparator falls back to ',' only for
                        // trimming.
                        string valueFromMatrix = "";
                        var colectionValues = item.Value as Collection<Collection<string>>;
                        int rowIndex = 1;

                        var matrixSeparator = ",";
                        if (param.Config.FirstOrDefault(a => a.Name == "MatrixSeparator") != null)
                        {
                            matrixSeparator = param.Config.FirstOrDefault(a => a.Name == "MatrixSeparator").Value;
                        }

                        foreach (var row in colectionValues)
                        {
                            foreach (var cell in row)
                            {
                                valueFromMatrix = valueFromMatrix + cell.TrimStart(',', matrixSeparator.Length > 0 ? matrixSeparator[0] : ',').TrimEnd(matrixSeparator.Length > 0 ? matrixSeparator[0] : ',') + matrixSeparator;
                            }
                            valueFromMatrix = valueFromMatrix + matrixSeparator;
                            rowIndex++;
                        }

                        var log = new ParameterLogVM
                        {
                            Name = item.Key,
                            Value = valueFromMatrix.TrimEnd(matrixSeparator.Length > 0 ? matrixSeparator[0] : ','),
                            DisplayValue = string.Join(",", sessionValues.Where(x => colectionValues.Any(s => s.Contains(x.Value))).Select(x => x.DisplayValue))
                        };

                        paramActionLog.Add(log);
                    }
                    else if (item.Value.GetType() == typeof(string) && param.ControlTypeID == CustomControlTypeEnum.ComboBox)
                    {
                        var selectedValue = item.Value as string;

                        var log = new ParameterLogVM
                        {
                            Name = item.Key,
                            Value = selectedValue,
                        };

                        var storedValues = param.GetStoredDisplayValues(HttpContext);
                        var displaySentValueSeparator = ParameterHelper.GetValueFromConfig(param, "DisplaySentValueSeparator", false);
                        var storedSentValues = storedValues
                            .Select(a => RALVIDOR.Flowster.Web.Helper.Parameters.GetDisplaySentValue(a, displaySentValueSeparator))
                            .ToList();

                        // A single ComboBox selection takes the Key of the first stored pair whose
                        // sent value equals the selection.
                        var showDisplayValue = storedSentValues
                            .FirstOrDefault(a => a.Value == item.Value.ToString());

                        log.DisplayValue = showDisplayValue.Key;

                        paramActionLog.Add(log);
                    }
                    else
                    {
                        var paramLog = new ParameterLogVM { Name = item.Key, Value = item.Value.ToString() };
                        // Other values are logged through ToString. Their display text is the
                        // first session entry with an equal Value, or null when there is none.
                        paramLog.DisplayValue = sessionValues.FirstOrDefault(x => x.Value == paramLog.Value)?.DisplayValue;
                        paramActionLog.Add(paramLog);
                    }
                }
            }
        }

    }
}
