using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ApprovalManagementService
{
    public partial class ApprovalManagementService : IApprovalManagementService
    {
        /// <summary>
        /// Lists the paused instances of one kind for the inbox, whoever started them: instances
        /// blocked on the bookmark of the type (waiting for more input, approval with values,
        /// approval), described by the same detail methods the started-by-user listing uses.
        /// wfGuidFilter narrows the list to that instance. Workflows started from the designer
        /// are left out.
        /// </summary>
        public async Task<List<Workflow>> GetSpecialPersistedWorkflows(string username, int? assignedUserIdFilter, WorkflowTypeEnum type, string wfGuidFilter)
        {
            try
            {
                string bookmark = type == WorkflowTypeEnum.WaitForMoreInput ? "RALVIDORWaitingBookmark"
                    : type == WorkflowTypeEnum.ApprovalWithValues ? "RALVIDORActivityApprovalWithValuesBookmark"
                    : "RALVIDORActivityApprovalBookmark";

                var excludeWfGuids = await _flowsterContext.PendingWorkflows.Where(p => p.FromDesigner == true).Select(x => x.WfGuid).ToListAsync();
                var query = _flowsterContext.InstancesTable.Where(x => x.BlockingBookmarks.Contains(bookmark) && !excludeWfGuids.Contains(x.Id.ToString()));
                if (!string.IsNullOrWhiteSpace(wfGuidFilter))
                {
                    var guid = Guid.Parse(wfGuidFilter);
                    query = query.Where(x => x.Id == guid);
                }

                var specialWorkflows = new List<Workflow>();
                foreach (var instance in await query.ToListAsync())
                {
                    // As in the started-by-user listing, one broken instance drops only its entry.
                    try
                    {
                        Workflow workflow;
                        if (type == WorkflowTypeEnum.WaitForMoreInput)
                            workflow = await GetWaitForMoreInputWorkflowDetails(instance, username, assignedUserIdFilter);
                        else if (type == WorkflowTypeEnum.ApprovalWithValues)
                            workflow = await GetWorkflowByApprovalGuid(instance, null, null);
                        else
                            workflow = await GetApprovalWorkflowDetails(instance, null, null);

                        if (workflow != null)
                            specialWorkflows.Add(workflow);
                    }
                    catch
                    {
                        //ignore the element
                    }
                }
                return specialWorkflows;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(GetSpecialPersistedWorkflows) + "()", ex);
                throw;
            }
        }

        /// <summary>
        /// Deletes the approval logs of one approval detail and approval type (the rows
        /// GetApprovalLogsByApId lists for the same arguments). Returns false when there were none.
        /// </summary>
        public async Task<bool> DeleteApprovalLogByApId(int idApprovalLog, int type)
        {
            try
            {
                var logs = await _flowsterContext.ApprovalLog.Where(a => a.ApprovalDetailId == idApprovalLog && a.ApprovalType == type).ToListAsync();
                if (!logs.Any())
                    return false;

                _flowsterContext.ApprovalLog.RemoveRange(logs);
                await _flowsterContext.SaveChangesAsync();
                return true;
            }
            catch (Exception e)
            {
                await _loggingService.LogException(nameof(DeleteApprovalLogByApId) + "()", e);
                throw;
            }
        }
    }
}
