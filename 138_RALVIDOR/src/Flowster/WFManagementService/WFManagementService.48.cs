using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.TenantLibrary;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using Microsoft.Extensions.Options;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.PermissionsManagementService.Interfaces;
using RALVIDOR.Flowster.ReportingManagementService.Interfaces;
using RALVIDOR.Flowster.ApprovalRolesManagementService.Interfaces;
using RALVIDOR.Flowster.WebserviceManagementService.Interfaces;
using Microsoft.CSharp.RuntimeBinder;
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.ClientsManagementService.Interfaces;
using RALVIDOR.Flowster.LanguageManagementService.Interfaces;
using RALVIDOR.Flowster.LicenseManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.EmailManagementService.Interfaces;
using RALVIDOR.Flowster.SchedulerManagementService.Interfaces;
using RALVIDOR.Flowster.SettingService.Interfaces;
using RALVIDOR.Flowster.TenantsManagementService.Interfaces;
using RALVIDOR.Flowster.EventingManagementService.Interfaces;
using System.Diagnostics.Eventing.Reader;
using System.Security.Principal;
using Formatting = Newtonsoft.Json.Formatting;
using WfLog = RALVIDOR.Flowster.DAL.DtoLibrary.Database.WfLog;

namespace RALVIDOR.Flowster.WFManagementService
{
    public partial class WFManagementService : IWFManagementService
    {
        public async Task<List<WorkflowVersionDto>> GetVersionsForDisplayNameId(int id)
        {
            List<WorkflowVersionDto> wflist = new List<WorkflowVersionDto>();
            try
            {
                WfDisplayName wfDisplayName = await _flowsterContext.WfDisplayName
                    .AsNoTracking().Include(x => x.WfVersion).Include(x => x.Category).FirstOrDefaultAsync(x => x.Id == id);
                // A null IsDeleted counts as not deleted. An unknown id leaves wfDisplayName null
                // and the list empty.
                IEnumerable<WorkflowVersionDto> wflistqry = wfDisplayName?.WfVersion.Where(versionname => !versionname.IsDeleted.GetValueOrDefault())
                    .Select(a => new WorkflowVersionDto(a));

                if (wflistqry != null && wflistqry.Any())
                    wflist.AddRange(wflistqry);

                return wflist;
            }
            catch (Exception e)
            {
                // Failures are logged, and an empty list is returned instead of an exception.
                await _loggingService.LogException("WFManagement.GetVersionsForDisplayNameId()", e);
            }

            return wflist;
        }


        public async Task<byte[]> GetWorkflowIcon(int id)
        {
            try
            {
                // Projecting to Id and Icon keeps the query from reading the other columns. An
                // unknown id makes the result null, so reading Icon throws; the exception is
                // logged and rethrown.
                return (await _flowsterContext.WfTimestamp.Select(a => new
                        { a.Id, a.Icon }).
                    FirstOrDefaultAsync(a => a.Id == id)).Icon;
            }
            catch (Exception exception)
            {
                await _loggingService.LogException("GetWorkflowIcon()", exception);
                throw;
            }
        }

#if LEFT_OUT // called only by GetAllTimestamps; WfTimestamp has no VersionId/TimeStamp
        /// <summary>
        /// Returns the version's newest timestamp by TimeStamp, or null when the version has none.
        /// </summary>
        private async Task<int?> getLastWfTimestamp(int versionId)
        {
            var qry = await _flowsterContext.WfTimestamp
                .Where(ts => ts.VersionId == versionId)
                .OrderByDescending(ts => ts.TimeStamp)
                .FirstOrDefaultAsync();
            return qry == null
                ? (int?)null
                : qry.Id;
        }
#endif

        public async Task<string> GetWorkflowSource(int timestampId)
        {
            // Uses the same projection as the icon lookup but without the try. An unknown id
            // throws straight to the caller.
            return (await _flowsterContext.WfTimestamp.Select(a => new
                {
                    a.Id, a.Source
                }).
                FirstOrDefaultAsync(f => f.Id == timestampId)).Source;
        }

        public async Task<string> GetWorkflowStatus(string wfGuid)
        {
            try
            {
                var wfStatus = await _flowsterContext.WfLog.FirstOrDefaultAsync(x => x.WfGuid == wfGuid);
                 
                if (wfStatus != null)
                {
                    switch (wfStatus.WorkflowStatusId)
                    {
                        case WorkflowStateEnum.Completed:
                            return "Completed";
                        case WorkflowStateEnum.Started:
                            return "Started";
                        case WorkflowStateEnum.UnhandledException:
                            return "Exception";
                        case WorkflowStateEnum.Terminated:
                            return "Terminated";
                        case WorkflowStateEnum.Persisted:
                        // The persisted and waiting states all report as "Persisted".
                        case WorkflowStateEnum.PersistedUntil:
                        case WorkflowStateEnum.WaitingForEvent:
                        case WorkflowStateEnum.WaitingForMoreInput:
                        case WorkflowStateEnum.WaitingForApproval:
                            return "Persisted";
                        case WorkflowStateEnum.Aborted:
                            return "Aborted";
                        case WorkflowStateEnum.Expired:
                            return "Expired";
                        case WorkflowStateEnum.Denied:
                            return "Denied";
                        case WorkflowStateEnum.RuntimeError:
                            return "Error";
                    }
                }
                // An unknown guid or a status without a case gives an empty string, the same
                // result as a logged failure.
                return "";
            }
            catch (Exception e)
            {
                await _loggingService.LogException("Administration error: GetWorkflowStatus: ", e);
            }

            return string.Empty;
        }

#if LEFT_OUT // called nowhere; see GetTimestampList
        public async Task<List<WorkflowTimestampDto>> GetAllTimestamps(bool hasSource, bool hasScreenshot, bool hasSkipParents, bool skipIcon, int versionId)
        {
            var id = await this.getLastWfTimestamp(versionId);
            // A version with no timestamps yields an empty list without starting the walk.
            if (!id.HasValue)
                return new List<WorkflowTimestampDto>();

            return await this.GetTimestampList(hasSource, hasScreenshot, hasSkipParents, skipIcon, id);
        }
#endif

#if LEFT_OUT // called only by GetAllTimestamps; WfTimestamp has no ParentId/VersionId chain
        private async Task<List<WorkflowTimestampDto>> GetTimestampList(bool hasSource, bool hasScreenshot, bool hasSkipParents, bool skipIcon, int? latestTimestamp)
        {
            try
            {
                var item = await _flowsterContext.WfTimestamp.FirstOrDefaultAsync(ts => ts.Id == latestTimestamp);
                var wfTimestampDtos = new List<WorkflowTimestampDto>();
                while (item != null)
                {
                    // These assignments blank fields on the loaded entity itself, so the DTO
                    // leaves out icon, source or screenshot as the flags ask. Source becomes an
                    // empty string rather than null.
                    if (skipIcon)
                        item.Icon = null;

                    // Looked up before deciding whether to keep it. A null ParentId finds no row
                    // and ends the walk.
                    var parent = await _flowsterContext.WfTimestamp.FirstOrDefaultAsync(ts => ts.Id == item.ParentId);

                    item.Source = hasSource ? item.Source : string.Empty;
                    item.Screenshot = hasScreenshot ? item.Screenshot : null;

                    // A parent is kept only when it belongs to the same version and hasSkipParents
                    // is true. With hasSkipParents false the loop stops after the latest
                    // timestamp. With it true, the chain is followed back until a parent is
                    // missing or belongs to another version.
                    if (parent?.VersionId != item.VersionId || (!hasSkipParents && (parent != null)))
                        parent = null;
                    wfTimestampDtos.Add(new WorkflowTimestampDto(item, parent));

                    item = parent;
                }

                return wfTimestampDtos;
            }
            catch (Exception e)
            {
                // Any failure during the walk is logged and gives an empty list, dropping the
                // entries already gathered.
                await _loggingService.LogException("WFManagementService.GetTimestampList()", e);
                return new List<WorkflowTimestampDto>();
            }
        }
#endif
    }
}
