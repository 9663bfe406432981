/*
 * Answers two yes/no status questions from the workflow database context, and logs then rethrows
 * any exception so callers still see the failure.
 */
namespace RALVIDOR.Flowster.WFManagementService
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using RALVIDOR.Flowster.WFManagementService.Interfaces;
    using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
    using Microsoft.EntityFrameworkCore;

    public partial class WFManagementService : IWFManagementService
    {
        public async Task<bool> IsWorkflowFromDesignerWaitingForResume(string wfGuid) {
            try { 
				PendingWorkflows pendingWorkflows = await _flowsterContext.PendingWorkflows.FirstOrDefaultAsync(x => x.WfGuid == wfGuid);

				// A pending record already flagged RequiresResume short-circuits to false; a
				// missing record (null) falls through to the bookmark check.
				if(pendingWorkflows?.RequiresResume == true)
					return false;

				// Ids are compared as strings against wfGuid; the result is true when a matching
				// instance's BlockingBookmarks contains one of three exact names or starts with
				// one of two prefixes, and false when no instance matches.
				return await _flowsterContext.InstancesTable.Where(x => x.Id.ToString().Equals(wfGuid)).AnyAsync(x =>
						x.BlockingBookmarks.Contains("RALVIDORWaitingBookmark")
						|| x.BlockingBookmarks.Contains("RALVIDORActivityApprovalWithValuesBookmark")
						|| x.BlockingBookmarks.Contains("RALVIDORActivityApprovalBookmark")
						|| x.BlockingBookmarks.StartsWith("RALVIDORPersistUntil")
						|| x.BlockingBookmarks.StartsWith("RALVIDORWaitingForEvent"));
			} catch (Exception ex) {
				await _loggingService.LogException($"{nameof(IsWorkflowFromDesignerWaitingForResume)}()", ex);
				throw;
			}
        }

        public async Task<bool> IsWorkflowTimestampActive(int timestampId) {
            try { 
                // IsDefault is exposed as IsActive; an unknown id gives null, which becomes false.
                return (await _flowsterContext.WfTimestamp
                                              .Select(a => new {a.Id, IsActive = a.IsDefault})
                                              .FirstOrDefaultAsync(a => a.Id == timestampId))?.IsActive ?? false;
			} catch (Exception ex) {
				await _loggingService.LogException($"{nameof(this.IsWorkflowTimestampActive)}()", ex);
				throw;
			}
        }
    }
}
