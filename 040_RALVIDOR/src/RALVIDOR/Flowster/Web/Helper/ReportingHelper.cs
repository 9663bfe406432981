/*
 * Static helpers that keep per-user reporting data-table settings and per-timestamp reporting
 * parameters in step through IReportingService. Settings are stored as JSON strings and handled as
 * load, deserialize, modify, serialize and save. Scheduled timestamps are loaded, filtered by the
 * optional name and user options, limited by the caller's session rights, and then have their time
 * fields adjusted. Most methods catch exceptions, log them with the request context and return
 * false instead of throwing.
 */
using RALVIDOR.Flowster.Web.Services.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.Web.Extensions;
using RALVIDOR.Flowster.Web.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Models.Reporting;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Web.Controllers.Administrator;

namespace RALVIDOR.Flowster.Web.Helper
{
    public class ReportingHelper
    {
        /// <summary>
        /// Renames the first parameter whose DisplayName equals oldDisplayName under timestampId in
        /// the Execution Logs parameter configuration. It returns the save result, or false when
        /// there is no stored configuration, no matching parameter, or an exception.
        /// </summary>
        public static async Task<bool> UpdateVirtualParameterInDataTableConfiguration(IReportingService reportingService, HttpContext context, int timestampId, string newDisplayName, string oldDisplayName)
        {
            try
            {
                // A session without "userID" falls back to -1, which is still passed to the
                // service calls.
                var userId = context.Session.GetInt32("userID") ?? -1;
                var currentConfiguration = await reportingService.GetDataTableConfiguration(userId, DataTableSection.ExecutionLogs, DataTableType.Parameters);
                if (!string.IsNullOrWhiteSpace(currentConfiguration))
                {
                    var currentConfigurationObject = JsonConvert.DeserializeObject<DataTableParametersConfiguration>(currentConfiguration);
                    if (currentConfigurationObject != null)
                    {
                        // The indexer throws when timestampId has no entry; the catch below logs
                        // this and the method returns false.
                        var parameters = currentConfigurationObject.Parameters[timestampId];
                        var virtualParam = parameters.FirstOrDefault(a=> a.DisplayName == oldDisplayName);
                        if (virtualParam != null)
                        {
                            virtualParam.DisplayName = newDisplayName;
                            var updatedValue = JsonConvert.SerializeObject(currentConfigurationObject);
                            var result = await reportingService.SaveDataTableConfiguration(userId, DataTableSection.ExecutionLogs, DataTableType.Parameters, updatedValue);
                            return result;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                await ex.LogFlowsterException(context);
            }

            return false;
        }
        /// <summary>
        /// Writes the same parameters dictionary into the parameter configuration of every
        /// DataTableSection value for the user, replacing whatever each section held before.
        /// </summary>
        public static async Task<bool> UpdateDataTableParametersConfiguration(IReportingService reportingService, HttpContext context, int userId, Dictionary<int, List<ReportingParameter>> parameters)
        {
            try
            {
                var sections = Enum.GetValues(typeof(DataTableSection));
                foreach (var section in sections)
                {
                    var currentConfiguration = await reportingService.GetDataTableConfiguration(userId, (DataTableSection)section, DataTableType.Parameters);
                    // A stored value that deserializes to null is replaced by a fresh
                    // configuration, so the section still gets saved.
                    var currentConfigurationObject = JsonConvert.DeserializeObject<DataTableParametersConfiguration>(currentConfiguration);
                    if (currentConfigurationObject == null)
                    {
                        currentConfigurationObject = new DataTableParametersConfiguration();
                    }

                    currentConfigurationObject.Parameters = parameters;
                    var updatedValue = JsonConvert.SerializeObject(currentConfigurationObject);
                    // Sections are saved one by one and the result of each save is ignored; a
                    // failure part way leaves earlier sections already overwritten.
                    await reportingService.SaveDataTableConfiguration(userId, (DataTableSection)section, DataTableType.Parameters, updatedValue);
                }
            }
            catch (Exception ex)
            {
                await ex.LogFlowsterException(context);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Deserializes a JSON array of parameters and delegates to
        /// UpdateDataTableParametersTimestamp; blank input returns false without calling the
        /// service.
        /// </summary>
        public static async Task<bool> UpdateDataTableParametersTimestampStringified(IReportingService reportingService, HttpContext context, int timestampId, string parametersSerialized)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(parametersSerialized))
                {
                    var reportingParameters = JsonConvert.DeserializeObject<List<ReportingParameter>>(parametersSerialized);
                    var result = await UpdateDataTableParametersTimestamp(reportingService, context, timestampId, reportingParameters);
                    return result;
                }
            }
            catch (Exception ex)
            {
                // The inner call logs its own failures, so this mainly catches malformed JSON.
                await ex.LogFlowsterException(context);
            }

            return false;
        }

        /// <summary>
        /// Saves each parameter for the timestamp in turn. A null list counts as success with
        /// nothing written, and an exception stops the loop with earlier updates already applied.
        /// </summary>
        public static async Task<bool> UpdateDataTableParametersTimestamp(IReportingService reportingService, HttpContext context, int timestampId, List<ReportingParameter> reportingParameters)
        {
            try
            {
                if(reportingParameters != null)
                {
                    foreach (var parameter in reportingParameters)
                    {
                        await reportingService.UpdateReportingParameter(timestampId, parameter);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                await ex.LogFlowsterException(context);
            }

            return false;
        }
        
        /// <summary>
        /// Returns all scheduled timestamps, filtered by the optional workflow-name and user-name
        /// options, which match substrings case-insensitively. For users who are neither super
        /// admin nor master, only entries they have rights on are kept. Time fields are adjusted
        /// last.
        /// </summary>
        public static async Task<List<WorkflowStartParametersDto>> GetReportingTimestampsScheduled(HttpContext context,ITaskScheduledService scheduledService, ITasksService tasksService, ReportingFilterOptionsVM options = null)
        {
            var userId = context.Session.GetInt32("userID");
            var scheduledWfs = await scheduledService.GetTimestampsScheduledAll();

            if (!string.IsNullOrEmpty(options?.WorkflowName))
                scheduledWfs = scheduledWfs.Where(wf => wf.WorkflowDisplayName.ToLower().Contains(options?.WorkflowName.ToLower())).ToList();
            scheduledWfs.ForEach(a =>
            {
                if (a.SchedulerType.HasValue && a.StartTime.HasValue)
                {
                    // This runs before the swap at the end, so an entry lacking NextRunTime moves
                    // the already adjusted StartTime into NextRunTime.
                    a.StartTime = a.StartTime.Value.GetSubmittedTime();
                }
            });
            if (!string.IsNullOrEmpty(options?.UserName))
                scheduledWfs = scheduledWfs.Where(wf => wf.GroupChildIdentifier.ToLower().Contains(options?.UserName.ToLower())).ToList();
            
            var isSuperMaster = context.Session.GetObjectFromJson<bool>("IsUserSuperAdminOrMaster");
            if (!isSuperMaster)
            {
                // Entries flagged OnlyUserView stay only for their owner; unflagged or
                // null-flagged entries stay for everyone.
                scheduledWfs = scheduledWfs.Where(a => (a.OnlyUserView.GetValueOrDefault() && a.IdGroupChild == userId) || !a.OnlyUserView.GetValueOrDefault()).ToList();
                var username = context.Session.GetString("shortUsername");
                var domain = context.Session.GetString("domain");
                // userId.Value throws here when the session has no "userID"; snippet categories
                // are excluded before timestamps are collected.
                var listCategs = (await tasksService.GetCategoriesForUser(userId.Value, username, domain, context.Session.GetObjectFromJson<bool>("isAdmin"))).Where(x => !x.IsSnippetCategory).ToList();
                var allTimestampIdsWithRights = new List<int>();
                var categoryTimestampsIds = new List<int>();

                foreach(var categ in listCategs)
                {
                    var categoryTimestamps = await tasksService.GetAllTimestampsForCateg(categ.IdCategory, userId.Value, username, domain);
                    categoryTimestampsIds.AddRange(categoryTimestamps.Select(a => a.Id));
                }
                var assignedWfTimestamps = await tasksService.HasRightsOnTimestamp(scheduledWfs.Select(x => x.TimestampId).ToList(), -1, userId.Value, username, domain, context.Session.GetObjectFromJson<bool>("isAdmin"));
                allTimestampIdsWithRights.AddRange(categoryTimestampsIds);
                allTimestampIdsWithRights.AddRange(assignedWfTimestamps);

                // An entry is kept if its timestamp is reachable through one of the user's
                // categories or is returned by HasRightsOnTimestamp, or if it is non-repetitive
                // and owned by the user.
                scheduledWfs = scheduledWfs.Where(a => allTimestampIdsWithRights.Contains(a.TimestampId) || (a.IsRepetitive == false && a.IdGroupChild == userId)).ToList();
            }

            // Entries without a next run shift their times: with StartTime 10:00 and Timestamp
            // 09:00, NextRunTime becomes 10:00 and StartTime becomes 09:00.
            scheduledWfs.Where(o => !o.NextRunTime.HasValue).ToList().ForEach(o => {
                o.NextRunTime = o.StartTime;
                o.StartTime = o.Timestamp;
            });
            return scheduledWfs;
        }

        /// <summary>
        /// Builds the reporting view of a timestamp's parameters by taking every parameter from the
        /// inbox service and copying its visibility flags from the stored reporting parameter with
        /// the same Name.
        /// </summary>
        public static async Task<List<ReportingParameter>> GetReportingParameters(IInboxService inboxService, IReportingService reportingService, int timestampId, int userId)
        {
            var parameters = await inboxService.GetParametersFromDB(timestampId, true);

            var reportingParameters = await reportingService.GetReportingParametersByTimestamp(timestampId);
            // The first stored entry with a matching Name supplies the three flags; a parameter
            // with no stored entry gets all three set to false.
            var listParams = parameters.Select(a => new ReportingParameter
            {
                DisplayName = a.DisplayName,
                Id = a.Id,
                Name = a.Name,
                IsVisible = reportingParameters.FirstOrDefault(p => p.Name == a.Name)?.IsVisible ?? false,
                ShowDisplayValue = reportingParameters.FirstOrDefault(p => p.Name == a.Name)?.ShowDisplayValue ?? false,
                ShowSentValue = reportingParameters.FirstOrDefault(p => p.Name == a.Name)?.ShowSentValue ?? false,
                IsVirtual = a.IsVirtual
            });
            return listParams.ToList();
        }
    }
}
