/*
 * Builds the reporting view of one workflow run and formats its parameter and tracking data.
 * GetReportingData reads the run's log and tracking rows and resolves the workflow timestamp,
 * translating it when the user has a language set. It then decodes the stored parameter blob and
 * merges it with logged display values, masking passwords, skipping unsafe entries and optionally
 * dropping parameters whose visibility expression evaluates to false through
 * GetParametersNotMatchVisibilityExpression. GetTrackingDataById and GetTrackingDataId expose the
 * tracking lines and the tracking row id on their own. GetOutputParametersLog flattens
 * deserialized output values such as arrays, nested string collections and dates into strings. All
 * of these methods except GetParametersNotMatchVisibilityExpression read through the shared
 * _flowsterContext.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using RALVIDOR.Flowster.ClientsManagementService.Interfaces;
using RALVIDOR.Flowster.SettingService.Interfaces;
using RALVIDOR.Flowster.WebserviceManagementService.Interfaces;
using RALVIDOR.Flowster.TenantsManagementService.Interfaces;
using RALVIDOR.Flowster.ReportingManagementService.Interfaces;
using RALVIDOR.Flowster.LanguageManagementService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.EventingManagementService.Interfaces;
using RALVIDOR.Flowster.ApprovalRolesManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.LicenseManagementService.Interfaces;
using RALVIDOR.Flowster.EmailManagementService.Interfaces;
using RALVIDOR.Flowster.SchedulerManagementService.Interfaces;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Flowster.PermissionsManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Permissions;
using RALVIDOR.Helpers;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.WFManagementService
{
    public partial class WFManagementService : IWFManagementService
    {
        /// <summary>
        /// Returns an empty dto when the log or tracking row is missing. Failures in the parameter
        /// section are logged and swallowed, so callers can get a dto with header fields set but
        /// Parameters unset. Parameter definitions come from the idWfTimestamp argument, not from
        /// the log's own timestamp.
        /// </summary>
        public async Task<ReportingDataDto> GetReportingData(string wfGuid, bool isApproval = false, int idWfTimestamp = -1, bool skipTracking = false, bool skipHiddenCheck = false, bool skipVisibilityExpressionCheck = true)
        {
            var reportingDataDto = new ReportingDataDto();
            // Each tuple carries idWfParameter so the visibility filter can match entries by id.
            // The id is dropped again before the list is stored on the dto.
            var parameters = new List<(string name, string value, string valueDisplay, bool IsHidden, int idWfParameter, CustomControlTypeEnum? customControlTypeId)>();
            // Keeps only the text before the first underscore, so "abc_2" becomes "abc". All later
            // lookups, including display values, use this base guid.
            if (wfGuid.Contains("_"))
            {
                var indexOf = wfGuid.IndexOf('_');
                wfGuid = wfGuid.Substring(0, indexOf);
            }
            var log =
                await _flowsterContext.WfLog.FirstOrDefaultAsync(wl => wl.WfGuid == wfGuid);
            if (log == null)
            {
                return reportingDataDto;
            }

            // A run with no tracking row returns the empty dto even when skipTracking is set.
            var tracking = await _flowsterContext.WfTrackingItem.Include(w => w.GroupChild).FirstOrDefaultAsync(wt => wt.WfGuid == wfGuid);
            if (tracking == null) { return reportingDataDto; }

            var approvalDetailsId = log.IdApprovalDetail;

            var timestamp = await GetWorkflowTimestamp(log.IdWfTimestamp, true);
            var initialLogData = log.Data;
            var initialDisplayName = timestamp.Parent.Parent.DisplayName;

            var userLanguageId = await _userManagementService.GetUserLanguageId();
            if (userLanguageId != null)
            {
                var templateTimestamp = await _userManagementService.TranslateTimestampsDto(new List<WorkflowTimestampDto>() { timestamp }, userLanguageId.Value, true, false);
                timestamp = templateTimestamp.FirstOrDefault();
                if (initialLogData.StartsWith(initialDisplayName))
                {
                    initialLogData = initialLogData.Replace(initialDisplayName, timestamp.Parent.Parent.DisplayName);
                }
            }
            var group = await _userManagementService.GetUserById(log.IdGroupChild);

            reportingDataDto.Name = timestamp.Parent.Parent.DisplayName;
            reportingDataDto.TaskTimestamp = timestamp.Timestamp.ToString(Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture);
            reportingDataDto.StartedBy = group.Domain + "\\" + group.Identifier;
            reportingDataDto.StartedAt = log.StartTimestamp.ToString(Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture);
            reportingDataDto.OverallStatus = EnumHelper.GetOverallStatus(log.WorkflowStatusId);
            reportingDataDto.WorkflowStatusId = log.WorkflowStatusId;
            // A null EndTimestamp becomes an empty string, because ToString on an empty nullable
            // returns "".
            reportingDataDto.FinishedAt = (log.EndTimestamp == null ? log.EndTimestamp.ToString() : log.EndTimestamp.Value.ToString(Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture));
            reportingDataDto.Comments = log.Comments;
            reportingDataDto.Description = timestamp.Description;
            reportingDataDto.ErrorMessage = log.ErrorMessage;
            // Builds one line per tracking value, ordered by timestamp and written as "<timestamp
            // with milliseconds> <value>", then joins the lines with newlines. GetTrackingDataById
            // uses the same format.
            reportingDataDto.TrackingData = (tracking == null || skipTracking) ? string.Empty : string.Join(Environment.NewLine, (await _flowsterContext.WfTrackingItemValue.Where(x => x.IdWfTrackingItem == tracking.Id).OrderBy(x => x.Timestamp).ToListAsync()).Select(s => s.Timestamp.ToString(Constants.DefaultFullDateFormatMiliseconds, CultureInfo.InvariantCulture) + " " + s.Value));
            reportingDataDto.TrackingId = tracking.Id;
            reportingDataDto.ParameterVisibility = timestamp.ParameterVisibility;
            try
            {
                // Parameters are only gathered for non-approval views. With isApproval true the
                // dto keeps only its header fields.
                if (!isApproval)
                {
                    byte[] binaryParameters;
                    ApprovalDetail approvalDetails;
                    // Runs tied to an approval detail read their parameter blob by that detail's
                    // id. All other runs read it by workflow guid. ApprovalStatus is set before
                    // the lookup, so it is kept even when no parameter row is found.
                    if (approvalDetailsId.HasValue && approvalDetailsId.Value >= 0)
                    {
                        approvalDetails =
                        await _flowsterContext.ApprovalDetail.FirstOrDefaultAsync(
                            ap => ap.Id == approvalDetailsId.Value);

                        reportingDataDto.ApprovalStatus = approvalDetails.Status;
                        var actionParameters =
                                await _flowsterContext.ActionParameter.FirstOrDefaultAsync(
                                    ap => ap.IdApprovalDetail == approvalDetailsId.Value);
                        // This early return leaves Parameters unset while every header field is
                        // already filled.
                        if (actionParameters == null)
                        {
                            return reportingDataDto;
                        }

                        binaryParameters = actionParameters.NameValueBinary;
                    }
                    else
                    {
                        var binaryParameter =
                                await _flowsterContext.ActionParameter.FirstOrDefaultAsync(
                                    ap => ap.Guid == wfGuid);
                        if (binaryParameter == null)
                        {
                            return reportingDataDto;
                        }

                        binaryParameters = binaryParameter.NameValueBinary;
                    }


                    var deserializedParameters = await GetDeserializedParametersForLog(log, binaryParameters);

                    // Logged display values are fetched once here. Their DefaultSeparator is
                    // replaced with commas for display, and both loops below look up values in
                    // this list.
                    var displayValues = await _parametersManagementService.GetDisplayValues(wfGuid, true);
                    foreach (var parameterDisplay in displayValues)
                    {
                        if (parameterDisplay.Value != null)
                        {
                            parameterDisplay.Value = parameterDisplay.Value.Replace(Constants.DefaultSeparator, ",");
                        }
                    }
                    // When the user has a language, definitions are translated so that
                    // DisplayName, which is used as the label, is localized.
                    var paramsList = await _parametersManagementService.GetWorkflowParametersFromDb(idWfTimestamp, false, -1, false);

                    if (userLanguageId != null)
                    {
                        paramsList = await _userManagementService.TranslateParametersDto(paramsList, userLanguageId.Value, false, false);
                    }

                    // First pass over the decoded values. An entry is kept when ParameterIsSafe
                    // accepts it or skipHiddenCheck is set. Its label is the definition's
                    // DisplayName, or the raw key when no definition matches. The value prefers
                    // the logged display value over the decoded one, and passwords are replaced
                    // with "Encrypted".
                    foreach (var sp in deserializedParameters)
                    {
                        var dbParam = paramsList.FirstOrDefault(x => x.Name == sp.Key);
                        // LastOrDefault means the latest logged display value wins when a name
                        // appears more than once.
                        var add = displayValues.LastOrDefault(x => x.Name == dbParam?.Name);
                        if (skipHiddenCheck || _reportingManagementService.ParameterIsSafe(sp.Key, paramsList))
                        {
                            if (_reportingManagementService.IsPassword(sp.Key, paramsList))
                            {
                                parameters.Add((dbParam == null ? sp.Key : dbParam.DisplayName, "Encrypted", "Encrypted", dbParam.IsHidden, dbParam.Id, dbParam.ControlTypeID));
                            }
                            else
                            {
                                parameters.Add((
                                    dbParam == null ? sp.Key : dbParam.DisplayName, add?.Value ?? sp.Value,
                                    add?.DisplayValue, dbParam?.IsHidden ?? false, dbParam?.Id ?? -1, dbParam?.ControlTypeID));
                            }
                        }
                    }
                    // Second pass adds logged display values that have no decoded counterpart.
                    // Each is matched to a definition by DisplayName. It is skipped when an entry
                    // with the same label already exists, and that label is the DisplayName or key
                    // from the first pass.
                    var virtualParameters = (await _parametersManagementService.GetDisplayValues(wfGuid, true));
                    foreach (var virtualParamLogged in virtualParameters)
                    {
                        var dbParam = paramsList.FirstOrDefault(x => x.DisplayName == virtualParamLogged.Name);
                        if (_reportingManagementService.ParameterIsSafe(dbParam?.Name, paramsList) && !parameters.Any(x => x.name == virtualParamLogged.Name))
                        {
                            var add = displayValues.LastOrDefault(x => x.Name == virtualParamLogged.Name);
                            if (!_reportingManagementService.IsPassword(virtualParamLogged.Name, paramsList))
                            {
                                parameters.Add((virtualParamLogged.Name, add?.Value ?? virtualParamLogged.Value, add?.DisplayValue, dbParam.IsHidden, dbParam.Id, dbParam.ControlTypeID));
                            }
                            else
                            {
                                parameters.Add((virtualParamLogged.Name, "Encrypted", "Encrypted", dbParam.IsHidden, dbParam.Id, dbParam.ControlTypeID));
                            }

                        }
                    }

                    // The flag defaults to true, so visibility filtering runs only when the caller
                    // passes false.
                    if (!skipVisibilityExpressionCheck)
                    {
                        // Maps each definition id to its value, and the first entry wins on a
                        // repeated id. Entries without a definition all carry id -1, so only the
                        // first of them feeds the expressions. Filtering then removes every tuple
                        // whose id is returned.
                        var paramitersIdAndValues = new Dictionary<int, string>();
                        foreach (var param in parameters)
                        {
                            if (!paramitersIdAndValues.ContainsKey(param.idWfParameter))
                            {
                                paramitersIdAndValues.Add(param.idWfParameter, param.value);
                            }
                        }
                        var parametersNotMatchVisibilityExpression = await GetParametersNotMatchVisibilityExpression(paramsList, paramitersIdAndValues);

                        var paramIdsNotMatchVisibilityExpression = parametersNotMatchVisibilityExpression.Select(o => o.Id).ToList();
                        parameters = parameters.Where(o => !paramIdsNotMatchVisibilityExpression.Contains(o.idWfParameter)).ToList();
                    }
                    // Drops the id from each tuple to match the shape of the dto's Parameters
                    // property.
                    var parametersWithLabel = new List<(string name, string value, string valueDisplay, bool IsHidden, CustomControlTypeEnum? customControlTypeId)>();

                    parametersWithLabel = parameters.Select(o => (o.name, o.value, o.valueDisplay, o.IsHidden, o.customControlTypeId)).ToList();

                    reportingDataDto.Parameters = parametersWithLabel;

                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the method still returns the partly
                // filled dto.
                await _loggingService.LogException("ReportingManagement.GetReportingData binaryParameters", ex);
            }


            return reportingDataDto;
        }

        /// <summary>
        /// For each parameter with a non-blank VisibilityExpression config, %Name% tokens are
        /// replaced with values from the id map. The resulting expression is then evaluated, and
        /// the parameter is collected when the result is "false". An evaluation error for one
        /// parameter leaves it out of the result. Any other exception returns the whole input list.
        /// </summary>
        private async Task<List<WorkflowParameterDto>> GetParametersNotMatchVisibilityExpression(List<WorkflowParameterDto> wfParameters, Dictionary<int, string> parameterIdsAndValues)
        {
            try
            {
                var result = new List<WorkflowParameterDto>();
                foreach (var wfParameter in wfParameters)
                {
                    var configVisibilityExpression = wfParameter.Config.FirstOrDefault(o => o.Name.Equals("VisibilityExpression"));
                    if (configVisibilityExpression != null && !string.IsNullOrWhiteSpace(configVisibilityExpression.Value))
                    {
                        var visibilityExpression1 = configVisibilityExpression.Value;
                        foreach (var param in wfParameters)
                        {
                            // Tokens whose parameter has no value in the map stay in the
                            // expression unchanged. For example, "%Amount% > 100" with Amount
                            // mapped to "500" becomes "500 > 100".
                            if (!visibilityExpression1.Contains("%" + param.Name + "%"))
                            {
                                continue;
                            }

                            if (!parameterIdsAndValues.ContainsKey(param.Id))
                            {
                                continue;
                            }

                            var paramValue = parameterIdsAndValues[param.Id];

                            visibilityExpression1 = visibilityExpression1.Replace("%" + param.Name + "%", paramValue);
                            // Lowercasing follows each substitution, so an expression in which no
                            // token was replaced keeps its original case.
                            visibilityExpression1 = visibilityExpression1.ToLower();
                        }

                        try
                        {
                            var expressionResult = await _parametersManagementService.EvaluateExpression(visibilityExpression1);
                            // Only a literal "false", in any case, hides the parameter. Any other
                            // result, including a non-boolean one, keeps it.
                            if (expressionResult.ToLower().Equals("false"))
                            {
                                result.Add(wfParameter);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

                return result;
            }
            catch (Exception)
            {
                return wfParameters;
            }
        }

        /// <summary>
        /// Returns the same newline-joined, timestamp-ordered lines as the TrackingData field.
        /// Errors are logged and then rethrown.
        /// </summary>
        public async Task<string> GetTrackingDataById(int trackingId)
        {
            try
            {
                return string.Join(Environment.NewLine, (await _flowsterContext.WfTrackingItemValue.Where(x => x.IdWfTrackingItem == trackingId).OrderBy(x => x.Timestamp).ToListAsync()).Select(s => s.Timestamp.ToString(Constants.DefaultFullDateFormatMiliseconds, CultureInfo.InvariantCulture) + " " + s.Value));
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetTrackingDataById()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns 0 when no tracking row exists. The guid is used as given, with no underscore
        /// stripping.
        /// </summary>
        public async Task<int> GetTrackingDataId(string wfGuid)
        {
            var tracking = await _flowsterContext.WfTrackingItem.FirstOrDefaultAsync(wt => wt.WfGuid == wfGuid);
            if (tracking != null)
            {
                return tracking.Id;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Turns decoded output values into strings keyed by parameter name. Keys come from a
        /// dictionary, so Add does not meet duplicates. Any failure is logged and rethrown.
        /// </summary>
        private async Task<Dictionary<string, string>> GetOutputParametersLog(System.Collections.Generic.Dictionary<string, object> deserializedParameters, WfLog log)
        {
            try
            {
                var parameters = new Dictionary<string, string>();

                foreach (var kvp in deserializedParameters)
                {

                    // Array elements are joined with commas and null elements are skipped, because
                    // the null-coalescing line leaves the string as it is. For example, [1, null,
                    // 3] builds ",1,3", and dropping the first character gives "1,3".
                    if (kvp.Value?.GetType().IsArray == true)
                    {
                        var stringValue = "";

                        foreach (var value in (System.Collections.IEnumerable)kvp.Value)
                        {
                            if (value == null)
                            {
                                stringValue = stringValue ?? "";
                                continue;
                            }

                            stringValue += "," + value.ToString();
                        }

                        // The length check keeps Remove from failing on an empty or all-null
                        // array, which yields "".
                        if (stringValue.Length != 0)
                            stringValue = stringValue.Remove(0, 1);
                        parameters.Add(kvp.Key, stringValue);
                        continue;
                    }

                    // Nested string collections are written as a matrix. Each cell has its leading
                    // commas and separator character trimmed, plus its trailing separator
                    // character, and is followed by the separator. Each inner collection gets one
                    // extra separator, and the trailing separator characters are trimmed at the
                    // end. With ";" and [["a","b"],["c"]] this builds "a;b;;c;;" and yields
                    // "a;b;;c".
                    if (kvp.Value is System.Collections.ObjectModel.Collection<System.Collections.ObjectModel.Collection<string>>)
                    {
                        var stringValue = "";
                        var objectList = kvp.Value as System.Collections.ObjectModel.Collection<System.Collections.ObjectModel.Collection<string>>;
                        var line = 1;
                        // The separator is looked up per parameter for this run's timestamp. Only
                        // its first character is used for trimming, and a comma is used when it is
                        // empty.
                        var matrixSeparator = GetMatrixSeparator(log.IdWfTimestamp, kvp.Key);

                        foreach (var col in objectList)
                        {
                            foreach (var row in col)
                            {
                                stringValue += row.TrimStart(',', matrixSeparator.Length > 0 ? matrixSeparator[0] : ',').TrimEnd(matrixSeparator.Length > 0 ? matrixSeparator[0] : ',') + matrixSeparator;
                            }

                            stringValue += matrixSeparator;
                            line++;
                        }
                        parameters.Add(kvp.Key, stringValue.TrimEnd(matrixSeparator.Length > 0 ? matrixSeparator[0] : ','));
                        continue;
                    }

                    // Dates use DefaultDateFormat with no culture argument, so the current culture
                    // applies.
                    if (kvp.Value is DateTime)
                    {
                        parameters.Add(kvp.Key, ((DateTime)kvp.Value).ToString(Constants.DefaultDateFormat));
                        continue;
                    }

                    // Every other value uses ToString, and a null becomes "".
                    parameters.Add(kvp.Key, kvp.Value?.ToString() ?? "");
                }

                return parameters;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetOutputParametersLog()", ex);
                throw ex;
            }
        }
    }
}
