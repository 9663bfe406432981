/*
 * Decides whether a workflow start request repeats the input of a run that is already in progress,
 * and lists the workflow display names in a category. ExclusiveModeCheck reads started log entries
 * from _flowsterContext, fetches each run's reporting data through GetReportingData, and compares
 * that data's parameters with the incoming ones as strings. GetDisplayNamesForCategName reads
 * display names from the same context without change tracking and can narrow them by parent. Both
 * methods report exceptions through _loggingService.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Flowster.SettingService.Interfaces;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.PermissionsManagementService.Interfaces;
using RALVIDOR.Flowster.ReportingManagementService.Interfaces;
using RALVIDOR.Flowster.ApprovalRolesManagementService.Interfaces;
using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using RALVIDOR.Flowster.WebserviceManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.ClientsManagementService.Interfaces;
using RALVIDOR.Flowster.LanguageManagementService.Interfaces;
using RALVIDOR.Flowster.LicenseManagementService.Interfaces;
using RALVIDOR.Flowster.EmailManagementService.Interfaces;
using RALVIDOR.Flowster.SchedulerManagementService.Interfaces;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using RALVIDOR.Flowster.TenantsManagementService.Interfaces;
using RALVIDOR.Flowster.EventingManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using Newtonsoft.Json.Schema;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Linq;
using System.Threading.Tasks;
using System.Net.Http.Headers;
using System.Net.Http;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;

namespace RALVIDOR.Flowster.WFManagementService
{
    public partial class WFManagementService : IWFManagementService
    {

        /// <summary>
        /// Returns true only when the timestamp is in exclusive mode and the parameters match a
        /// started run; otherwise it returns false, including when no run has the Started status.
        /// </summary>
        public async Task<bool> ExclusiveModeCheck(WorkflowTimestampDto wfTimestamp, WorkflowStartParametersDto wfStartParams)
        {
            try
            {
                if (wfTimestamp.IsExclusiveMode)
                {
                    // The start parameters arrive as a serialized string and become a
                    // key-to-object dictionary, so they can be compared with the stored reporting
                    // values.
                    var parameterDictionary = Helpers.Serialization.DeserializeObject<Dictionary<string, object>>(wfStartParams.Parameters, false, true, false);

                    // The return at the end of the loop body means only the first started log
                    // entry found for this timestamp decides the result.
                    foreach (WfLog log in _flowsterContext.WfLog.Where(x => x.IdWfTimestamp == wfTimestamp.Id && x.WorkflowStatusId == WorkflowStateEnum.Started))
                    {
                        ReportingDataDto reportingData = await GetReportingData(log.WfGuid, false, wfTimestamp.Id);
                        
                        // Only stored parameters that have a value take part in the key-by-key
                        // comparison further down; null-valued ones are handled separately.
                        var existingParameters = reportingData.Parameters.Where(a => a.Value != null).Select(a => new { key = a.Name, value = a.Value });

                        var newParameters = new Dictionary<string, string>();
                        // Each incoming value becomes a string so it can be compared with the
                        // stored value as text. A string array such as ["a","b"] becomes "a, b",
                        // and a null value stays null.
                        foreach (var p in parameterDictionary)
                        {
                            if (p.Value?.GetType() == typeof(string[]))
                            {

                                var arrayString = string.Join(", ", (string[])p.Value);
                                newParameters.Add(p.Key, arrayString);
                            }
                            else
                            {
                                newParameters.Add(p.Key, p.Value?.ToString());
                            }
                        }

                        // Starts false, so if no rule below applies, for example when the stored
                        // run has no valued parameters, the result is no match.
                        bool parametersAreEqual = false;

                        // Both sides having no parameters at all counts as a match.
                        if (reportingData.Parameters != null && parameterDictionary != null && reportingData.Parameters.Count == 0 && parameterDictionary.Count == 0)
                        {
                            parametersAreEqual = true;
                        }

                        var parametersForms = reportingData.Parameters.Where(a => a.Value == null);
                        var parametersDict = parameterDictionary.Where(a => a.Value == null);
                        // Also counts as a match when every stored parameter and every incoming
                        // parameter has a null value.
                        if (parametersForms != null && parametersDict != null && reportingData.Parameters.Count() == parametersForms.Count() && parametersDict.Count() == parameterDictionary.Count)
                        {
                            parametersAreEqual = true;
                        }

                        // Each valued stored parameter must exist among the incoming keys with an
                        // equal string; the first missing key or differing value sets false and
                        // stops. Extra incoming keys are not checked, so stored {A:"1"} against
                        // incoming {A:"1", B:"2"} gives true.
                        foreach (var entry in existingParameters)
                        {
                            if (newParameters.ContainsKey(entry.key))
                            {
                                string dataStoreValue = newParameters[entry.key];
                                if (entry.value == dataStoreValue)
                                {
                                    parametersAreEqual = true;
                                }
                                else
                                {
                                    parametersAreEqual = false;
                                    break;
                                }
                            }
                            else
                            {
                                parametersAreEqual = false;
                                break;
                            }

                        }
                        return parametersAreEqual;
                    }
                    // Reached in exclusive mode only when no log entry with the Started status
                    // exists for this timestamp.
                    return false;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                // The error is logged and then thrown again, so callers still see the failure.
                await _loggingService.LogException("ExclusiveModeCheck()", e);
                throw e;
            }
        }

        /// <summary>
        /// Returns DTOs for the display names whose category name equals categoryName and that are
        /// not marked deleted, optionally limited to one parent. On any error it returns an empty
        /// list.
        /// </summary>
        public async Task<List<WorkflowDisplayNameDto>> GetDisplayNamesForCategName(string categoryName, int parentId)
        {
            List<WorkflowDisplayNameDto> fullListofDisplayNames = new List<WorkflowDisplayNameDto>();
            try
            {
                // The includes load the version, category and translations before the projection
                // into WorkflowDisplayNameDto.
                List<WorkflowDisplayNameDto> lstWFNamesForCategory =
                    await _flowsterContext.WfDisplayName
                        .AsNoTracking()
                        .Include(wdn => wdn.WfVersion)
                        .Include(wdn => wdn.Category)
                        .Include(wdn => wdn.WfDisplayNameTranslations)
                        .Where(displayname => displayname.Category.Name == categoryName && displayname.IsDeleted != true)
                        .Select(a => new WorkflowDisplayNameDto(a, false)).ToListAsync();
                // A parentId of zero or less means no parent filter. The parent filter runs in
                // memory on the loaded DTOs, after the database query has finished.
                if (parentId > 0)
                {
                    lstWFNamesForCategory = lstWFNamesForCategory.Where(a => a.Parent.ParentId == parentId).ToList();
                }

                fullListofDisplayNames.AddRange(lstWFNamesForCategory);
            }
            catch (Exception e)
            {
                // The error is logged and not thrown again. Because AddRange was never reached,
                // the caller gets an empty list.
                await _loggingService.LogException("WFManagement.GetDisplayNamesForCategName()", e);
            }

            return fullListofDisplayNames;
        }
    }
}
