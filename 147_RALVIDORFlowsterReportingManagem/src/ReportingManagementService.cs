using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.ReportingManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Flowster.LicenseManagementService.Interfaces;
using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Dashboard;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ReportingManagementService
{
    public partial class ReportingManagementService : IReportingManagementService, IDisposable
    {
        private FlowsterContext _flowsterContext = null;
        private IUserManagementService _userManagementService;
        private IParametersManagementService _parametersManagementService;
        private ILoggingService _loggingService;
        private ILicenseManagementService _licenseManagementService;
        private IApprovalManagementService _approvalManagementService;

        public ReportingManagementService(FlowsterContext flowsterContext, IUserManagementService userManagementService, IParametersManagementService parametersManagementService, ILoggingService loggingService, ILicenseManagementService licenseManagementService, IApprovalManagementService approvalManagementService)
        {
            _flowsterContext = flowsterContext;
            _userManagementService = userManagementService;
            _parametersManagementService = parametersManagementService;
            _loggingService = loggingService;
            _licenseManagementService = licenseManagementService;
            _approvalManagementService = approvalManagementService;
        }

#if LEFT_OUT // repeats GetExecutedWfChart, built in RALVIDOR/Bramelia/ReportingManagementService/ReportingManagementService.2.cs: this copy reads sets and members of another model (WfActivity, WfActivityVersion, WfTimestampStart) that exist nowhere in the project
        /// <summary>
        /// Builds a per-day net count of workflow runs: each start on a day adds one and each
        /// finish on that day subtracts one, so a day's value can be negative.
        /// </summary>
        public async Task<List<KeyValuePair<DateTime, int>>> GetExecutedWfChart(DateTime? start, DateTime? end)
        {
            Dictionary<DateTime, int> results = new Dictionary<DateTime, int>();           
                       
            // If either bound is missing, both are replaced and the window is the last 20 days
            // ending now in UTC; a lone supplied bound is discarded.
            if (start == null || end == null)
            {
                end = DateTime.UtcNow;
                start = end.Value.AddDays(-20);
            }

            if (start != null)
            {
                start = start.Value.Date;
            }
            // Moves the end to midnight after its day so the end day is included. For example, a
            // start at 10:30 on day D becomes midnight of D, an end on day D+2 becomes midnight of
            // D+3, and the loop below creates three keys.
            end = ((DateTime)end).Date.AddDays(1);

            var lastDate = ((DateTime)start).Date;
            // Every day in the range is pre-filled with zero so that days without activity still
            // appear and the indexer updates below always find their key.
            for (var dt = (DateTime)start; dt < end.Value; dt = dt.AddDays(1))
            {
                results[dt.Date] = 0;
            }

            // The query runs when the foreach below enumerates it. The timestamp filter matches
            // the pre-filled range, so every returned date already exists as a key.
            var logEntries = _flowsterContext
                .WfActivity
                .AsNoTracking()
                .Include(o => o.WfActivityVersion)
                .Include(o => o.WfTimestampStart)
                .Include(o => o.WfTimestampStart.WfVersion)
                .Where(o => ((o.WfActivityVersion.Name == "Begin" && o.WfTimestampStart.WfVersion.Name == "begin") || (o.WfActivityVersion.Name == "End" && o.WfTimestampStart.WfVersion.Name == "end")) 
                    && (o.WfTimestampStart.Timestamp >= lastDate && o.WfTimestampStart.Timestamp < end));
        

            var counter = 0;
            foreach (var entry in logEntries)
            {
                if (entry.WfActivityVersion.Name == "Begin" && entry.WfTimestampStart.WfVersion.Name == "begin")
                {
                    // Begin and End are checked independently, so an entry matching both name
                    // pairs would add and then subtract one.
                    results[entry.WfTimestampStart.Timestamp.Date] = results[entry.WfTimestampStart.Timestamp.Date] + 1;
                    counter++;
                }
                if (entry.WfActivityVersion.Name == "End" && entry.WfTimestampStart.WfVersion.Name == "end")
                {
                    results[entry.WfTimestampStart.Timestamp.Date] = results[entry.WfTimestampStart.Timestamp.Date] - 1;
                    counter--;
                }
            }
           
            return results.ToList();
        }
#endif

#if LEFT_OUT // the user chart is built in RALVIDOR/Bramelia/ReportingManagementService/ReportingManagementService.2.cs (GetUserExecutedWfChart, named as the interface calls it): this copy reads sets and members of another model (WfActivityVersion, WfTimestampStart, WfGroupSubType, IdGroupSubType, WfEngineInstance, CheckUserGroup) that exist nowhere in the project
        /// <summary>
        /// Does the same net start-minus-finish count as GetExecutedWfChart, but keeps only entries
        /// tied to the given user.
        /// </summary>
        public async Task<Dictionary<DateTime, int>> GetExecutedWfChartForUser(DateTime? start, DateTime? end, int userId)
        {
            var results = new Dictionary<DateTime, int>();
            
            //If no start and end is set, the last 20 days are used
            if (start == null || end == null)
            {
                end = DateTime.UtcNow;
                start = end.Value.AddDays(-20);
            }

            if (start != null)
            {
                start = start.Value.Date;
            }
            end = ((DateTime)end).Date.AddDays(1);

            // Every day is pre-filled with zero so days with no matching entries still appear and
            // the indexer updates below find their key.
            for (var dt = (DateTime)start; dt < end.Value; dt = dt.AddDays(1))
            {
                results[dt.Date] = 0;
            }


            var logEntries = new List<WfLog>();
            var logEntriesTmp = _flowsterContext
                .WfLog
                .AsNoTracking()
                .Include(o => o.WfActivityVersion)
                .Include(o => o.WfActivityVersion.WfActivityType)
                .Include(o => o.WfTimestampStart)
                .Where(o =>
                    ((o.WfActivityVersion.Name == "Begin" && o.WfTimestampStart.WfVersion.Name == "begin") || (o.WfActivityVersion.Name == "End" && o.WfTimestampStart.WfVersion.Name == "end"))
                    && (o.WfTimestampStart.Timestamp >= start && o.WfTimestampStart.Timestamp < end)
                );

            // prefetch types info and cache it
            var wfGroupSubType =  _flowsterContext
                .WfGroupSubType
                .AsNoTracking()
                .ToDictionary(o => o.Id, o => o);

            // Group entries are kept only when their sub-type id is known. A "User" sub-type must
            // point at this user directly, and a "Group" sub-type needs the user to belong to that
            // group. Other entries are matched on the instance initiator.
            foreach (var entry in logEntriesTmp)
            {
                if (entry.WfActivityVersion.WfActivityType.Name == "Group")
                {
                    if(wfGroupSubType.ContainsKey(entry.IdGroupSubType))
                    {
                        var subType = wfGroupSubType[entry.IdGroupSubType]; 

                        if(subType.Name == "User" && entry.IdGroupChild == userId)
                        {
                            logEntries.Add(entry);
                        }
                        else if (subType.Name == "Group")
                        {
                            // This is one awaited call per group entry, so its cost grows with the
                            // number of log rows in the window.
                            if (await _userManagementService.CheckUserGroup(userId, entry.IdGroupChild))
                            {
                                logEntries.Add(entry);
                            }
                        }
                    }
                }
                else
                {
                    if (entry.WfTimestampStart.WfVersion.WfEngineInstance.Initiator == userId) //currentUser
                    {
                        logEntries.Add(entry);
                    }
                }
            }

            var counter = 0;
            foreach (var entry in logEntries)
            {
                // Start adds one and finish subtracts one on the timestamp's calendar day.
                if ((entry.WfActivityVersion.Name == "Begin" && entry.WfTimestampStart.WfVersion.Name == "begin") || (entry.WfActivityVersion.Name == "End" && entry.WfTimestampStart.WfVersion.Name == "end"))
                {
                    if (entry.WfActivityVersion.Name == "Begin" && entry.WfTimestampStart.WfVersion.Name == "begin")
                    {
                        results[entry.WfTimestampStart.Timestamp.Date] = results[entry.WfTimestampStart.Timestamp.Date] + 1;
                        counter++;
                    }
                    if (entry.WfActivityVersion.Name == "End" && entry.WfTimestampStart.WfVersion.Name == "end")
                    {
                        results[entry.WfTimestampStart.Timestamp.Date] = results[entry.WfTimestampStart.Timestamp.Date] - 1;
                        counter--;
                    }
                }
            }            
           
            return results;
        }
#endif

        public async Task<DashboardWfTopVM> GetDashboardWfTopInfoForUser(DashboardWfTopInfoDto model)
        {
            var response = new DashboardWfTopVM();

            response.Workflows = new List<DashboardWfTopExecutions>();
            
            try
            {
                GC.Collect();
                
                var wfLogs = await _flowsterContext
                    .WfLog
                    .AsNoTracking()
                    .Where(o => o.Type == "action" && o.IdGroupChild == model.UserId)
                    .Include(o => o.WfTimestamp)
                    .ThenInclude(o => o.WfVersion)
                    .ThenInclude(o => o.WfDisplayName)
                    .ToListAsync();

                var displayNames = wfLogs
                    .Select(o => o.WfTimestamp)
                    .Select(o => o.WfVersion)
                    .Select(o => o.WfDisplayName)
                    .Distinct()
                    .ToList();

                int? languageId = await _userManagementService.GetUserLanguageId();
                if(languageId != null)
                {
                    // Counting below matches on displayName.Id, so the translated list must keep
                    // the same Ids as the originals.
                    displayNames = await _userManagementService.TranslateDisplayNames(displayNames, (int)languageId, false, false);
                }
                
                var workflows = new List<DashboardWfTopExecutions>();
                foreach (var displayName in displayNames)
                {
                    var wf = new DashboardWfTopExecutions();
                    wf.WfName = displayName.DisplayName;                    
                    int wfExCount = wfLogs.Where(o => o.WfTimestamp.WfVersion.IdWfDisplayName == displayName.Id).Count();
                    wf.WfExecutionsCount = wfExCount;
                    workflows.Add(wf);
                }
                workflows = workflows.OrderByDescending(o => o.WfExecutionsCount).ToList();
                
                // Returns at most Top rows: the Top - 1 most-run workflows plus an "Other" row
                // summing the rest. For example, Top = 5 with 8 workflows gives 4 named rows and
                // "Other" with the remaining 4 summed. "Other" is always added, with 0 when
                // nothing is left. With Top = 0, Take(-1) yields nothing and Skip(-1) keeps
                // everything, so "Other" holds the full total.
                response.Workflows.AddRange(workflows.Take(model.Top - 1));
                response.Workflows.Add(new DashboardWfTopExecutions()
                {
                    WfName = "Other",
                    WfExecutionsCount = workflows.Skip(model.Top-1).Sum(o=>o.WfExecutionsCount)
                });
            }
            catch(Exception ex)
            {
                await _loggingService.LogException("Administration error: GetDashboardWfTopInfoForUser: ", ex);
                throw ex;
            }

            return response;
        }

        public async Task<DashboardWfExecutionUsageVM> GetDashboardWfExecutionUsageInfoForUser(DashboardWfExecutionUsageInfoDto model)
        {
            var response = new DashboardWfExecutionUsageVM();

            response.Executions = new List<DashboardWfUsageExecutions>();

            try
            {
                GC.Collect();
                // Both window ends are inclusive and compare the raw StartTimestamp, so an EndDate
                // at midnight excludes later runs on that day.
                var wfLogs = await _flowsterContext
                    .WfLog
                    .AsNoTracking()
                    .Where(o => o.IdGroupChild == model.UserId && (model.StartDate <= o.StartTimestamp && o.StartTimestamp <= model.EndDate))
                    .ToListAsync();

                // Groups by calendar date of the start. Days without runs get no entry, unlike the
                // chart methods, which pre-fill zeros.
                foreach (var timestamp in wfLogs.Select(o => o.StartTimestamp.Date).Distinct().ToList())
                { 
                    var wf = new DashboardWfUsageExecutions();
                    wf.Timestamp = timestamp;
                    int wfExCount = wfLogs.Where(o => o.StartTimestamp.Date == timestamp).Count();
                    wf.WfExecutionsCount = wfExCount;
                    response.Executions.Add(wf);
                }

                response.Executions = response.Executions.OrderBy(o => o.Timestamp).ToList();
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("Administration error: GetDashboardWfExecutionUsageInfoForUser: ", ex);
                throw ex;
            }

            return response;
        }

#if LEFT_OUT // repeats GetDashboardWfCounterInfoForUser, built in ReportingManagementService.10.cs (the copy whose counts DashboardWfCounterVM holds; Panels and DashboardWfCounterPanel exist nowhere)
        public async Task<DashboardWfCounterVM> GetDashboardWfCounterInfoForUser(DashboardWfCounterInfoDto model)
        {            
            var response = new DashboardWfCounterVM();

            response.Panels = new List<DashboardWfCounterPanel>();            

            try
            {
                // Loads every WfLog row into memory with no filter on the model, so the counts
                // cover all rows.
                var wfLogs = _flowsterContext
                    .WfLog
                    .AsNoTracking()
                    .ToList();

                DashboardWfCounterPanel panel = new DashboardWfCounterPanel();
                panel.Title = "Started";
                int wfStartedCount = 0;                
                wfStartedCount = wfLogs.Count;
                panel.Value = wfStartedCount;

                response.Panels.Add(panel);

                panel = new DashboardWfCounterPanel();
                panel.Title = "Completed";
                int wfCompletedCount = 0;
                // Completed and Active split the rows by whether EndTimestamp is set, so the two
                // always sum to Started.
                wfCompletedCount = wfLogs.Where(o => o.EndTimestamp != null).Count();
                panel.Value = wfCompletedCount;

                response.Panels.Add(panel);
                               
                panel = new DashboardWfCounterPanel();
                panel.Title = "Active";
                int wfActiveCount = 0;                
                wfActiveCount = wfLogs.Where(o => o.EndTimestamp == null).Count();
                panel.Value = wfActiveCount;

                response.Panels.Add(panel);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("Administration error: GetDashboardWfCounterInfoForUser: ", ex);
                throw ex;
            }

            return response;
        }
#endif

#if LEFT_OUT // repeats GetDashboardWfStatusInfoForUser, built in ReportingManagementService.10.cs (the fuller copy, whose Completed/Error counts DashboardWfStatusVM holds)
        public async Task<DashboardWfStatusVM> GetDashboardWfStatusInfoForUser(DashboardWfStatusInfoDto model)
        {           
            var response = new DashboardWfStatusVM();

            response.Executions = new List<DashboardWfStatus>();
            
            try
            {
                GC.Collect();
                // Only rows whose Exception field equals the string "yes" count as failed. Both
                // window ends are inclusive.
                var wfLogs = await _flowsterContext
                   .WfLog
                   .AsNoTracking()
                   .Where(o => (model.StartDate <= o.StartTimestamp && o.StartTimestamp <= model.EndDate) && o.Exception == "yes")
                   .ToListAsync();

                // Only days with at least one failed run get an entry, sorted ascending
                // afterwards.
                foreach (var timestamp in wfLogs.Select(o => o.StartTimestamp.Date).Distinct().ToList())
                {
                    var wf = new DashboardWfStatus();
                    wf.Timestamp = timestamp;
                    int wfStatus = wfLogs.Where(o => o.StartTimestamp.Date == timestamp).Count();
                    wf.WfWithTimerIssueCount = wfStatus;
                    response.Executions.Add(wf);
                }

                response.Executions = response.Executions.OrderBy(o => o.Timestamp).ToList();
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("Administration error: GetDashboardWfStatusInfoForUser: ", ex);
                throw ex;
            }

            return response;
        }
#endif

        public async Task<DashboardWfApprovalRequestsVM> GetDashboardWfApprovalRequestsInfoForUser(DashboardWfApprovalRequestsInfoDto model)
        {
            var response = new DashboardWfApprovalRequestsVM();
            
            try
            {
                GC.Collect();
                List<int> userGroupIds = await _userManagementService.GetAllGroupChildIdsForUser(model.UserId, null);
                
                var groupIds = new List<int>();
                // Collects the group ids of the user and of each of the user's group children.
                // Overlaps are expected, hence the Distinct below.
                groupIds.AddRange(await _userManagementService.GetAllGroupIdsForUser(model.UserId));
                foreach (var userGroupId in userGroupIds)
                {
                    groupIds.AddRange(await _userManagementService.GetAllGroupIdsForUser(userGroupId));
                }
                groupIds = groupIds.Distinct().ToList();

                response.OwnOpenApprovalRequests = await GetActivityApprovalDetailsCount(model.UserId, userGroupIds, groupIds);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("Administration error: GetDashboardWfApprovalRequestsInfoForUser: ", ex);
                throw ex;
            }

            return response;
        }

#if LEFT_OUT // repeats GetActivityApprovalDetailsCount, built in ReportingManagementService.8.cs (its caller above hands its arguments in that copy's order): this copy reads a WfActivityApprovalDetails set and WfActivityApproval members that exist nowhere in the project
        private async Task<int> GetActivityApprovalDetailsCount(List<int> userGroupIds, int userId, List<int> groupIds)
        {
            // Counts detail rows, not distinct approvals. Select does not deduplicate, so an
            // approval with several matching detail rows is counted once per row. If groupIds is
            // empty, nothing matches and the result is 0.
            var results = await _flowsterContext.WfActivityApprovalDetails.AsNoTracking()
                .Where(o =>  (o.IdGroupChild == userId || userGroupIds.Contains(o.IdGroupChild)) && groupIds.Contains(o.WfActivityApproval.IdGroup))
                .Select(o=>o.IdWfActivityApproval)
                .CountAsync();

            return results;
        }
#endif

        public async Task<DashboardUsersCounterVM> GetDashboardUsersCounterInfoForUser(DashboardUsersCounterInfoDto model)
        {
            var response = new DashboardUsersCounterVM();
            try
            {
                int usersCount = await _userManagementService.GetTotalUserAccessCount();
                response.UsersCount = usersCount;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("Administration error: GetDashboardUsersCounterInfoForUser: ", ex);
                throw ex;
            }

            return response;
        }
    }
}
