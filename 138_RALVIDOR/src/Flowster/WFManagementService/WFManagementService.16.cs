/*
 * Links an action timestamp to an approval timestamp for every timestamp that shares its workflow
 * display name, and removes those links again. Both methods read the given timestamp's display
 * name through WfVersion and WfDisplayName, then collect the ids of all timestamps with that same
 * name, so one call reaches every version of the workflow. SetApprovalWorkflow updates or inserts
 * ApprovalMapping rows for those ids. ResetApprovalWorkflow deletes approval details and then
 * mappings. Any exception is logged and thrown again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;

namespace RALVIDOR.Flowster.WFManagementService
{
    public partial class WFManagementService :  IWFManagementService
    {
        public async Task<bool> SetApprovalWorkflow(ApprovalMappingDto approvalMappingDto)
        {
            try
            {
                // FirstAsync throws when no timestamp has this id, so an unknown id ends in the
                // catch block rather than returning false.
                var wfTimestamp = await _flowsterContext.WfTimestamp.Include(wt => wt.WfVersion)
                    .Include(wt=>wt.WfVersion).ThenInclude(wv=>wv.WfDisplayName)
                    .FirstAsync(wt => wt.Id == approvalMappingDto.ActionTimestampId);
                var wfDisplayName = wfTimestamp.WfVersion.WfDisplayName.DisplayName;
                var wfTimestampIds = await _flowsterContext.WfTimestamp.Include(wt => wt.WfVersion)
                    .Include(wt => wt.WfVersion).ThenInclude(wv => wv.WfDisplayName)
                    .Where(wt => wt.WfVersion.WfDisplayName.DisplayName.Equals(wfDisplayName))
                    .Select(wt => wt.Id).ToListAsync();
                // OldApprovalTimestampId is only used to pick the branch. Above zero, existing
                // mappings for the collected ids are rewritten, and ids without a mapping get
                // none. Zero or below, one new mapping is added per id, so a name shared by three
                // timestamps yields three rows.
                if (approvalMappingDto.OldApprovalTimestampId > 0)
                {
                    foreach (var mapping in await _flowsterContext.ApprovalMapping.Where(am=>wfTimestampIds.Contains(am.IdWfTimestampAction)).ToListAsync())
                    {
                        mapping.IdWfTimestampApproval = approvalMappingDto.ApprovalTimestampId;
                        mapping.DaysValid = approvalMappingDto.DaysValid;
                   }
                }
                else
                {
                    foreach (var timestampId in wfTimestampIds)
                    {
                        var mapping = new ApprovalMapping()
                        {
                            IdWfTimestampAction = timestampId,
                            IdWfTimestampApproval = approvalMappingDto.ApprovalTimestampId,
                            DaysValid = approvalMappingDto.DaysValid
                        };
                        await _flowsterContext.ApprovalMapping.AddAsync(mapping);
                    }
                }

                // One save commits whichever branch ran, so all changes from the loop are written
                // together.
                await _flowsterContext.SaveChangesAsync();
                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("SetApprovalWorkflow()", ex);
                throw ex;
            }
        }

        public async Task<bool> ResetApprovalWorkflow(int actionTimestampId)
        {
            try
            {
                List<ApprovalDetail> approvalDetails;
                var wfTimestamp = await _flowsterContext.WfTimestamp.Include(wt => wt.WfVersion)
                    .Include(wt => wt.WfVersion).ThenInclude(wv => wv.WfDisplayName)
                    .FirstAsync(wt => wt.Id == actionTimestampId);
                var wfDisplayName = wfTimestamp.WfVersion.WfDisplayName.DisplayName;
                var wfTimestampIds = await _flowsterContext.WfTimestamp.Include(wt => wt.WfVersion)
                    .Include(wt => wt.WfVersion).ThenInclude(wv => wv.WfDisplayName)
                    .Where(wt => wt.WfVersion.WfDisplayName.DisplayName.Equals(wfDisplayName))
                    .Select(wt => wt.Id).ToListAsync();
                var mappings = await _flowsterContext.ApprovalMapping
                    .Where(am => wfTimestampIds.Contains(am.IdWfTimestampAction)).ToListAsync();
                // Details are matched only to the given timestamp id, while the mappings below
                // cover every timestamp with the same display name.
                approvalDetails = await _flowsterContext.ApprovalDetail.Where(a => a.IdWfTimestamp ==  actionTimestampId).ToListAsync();
                if (approvalDetails.Count > 0)
                {
                    _flowsterContext.ApprovalDetail.RemoveRange(approvalDetails);
                    // Details are saved before mappings are touched, so if the second save fails,
                    // the details are already gone.
                    await _flowsterContext.SaveChangesAsync();
                }

                if (mappings.Count > 0)
                {
                    _flowsterContext.ApprovalMapping.RemoveRange(mappings);
                    await _flowsterContext.SaveChangesAsync();
                }

                // Returns true on every path that does not throw, including when nothing was found
                // to delete.
                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ResetApprovalWorkflow()", ex);
                throw ex;
            }
        }
    }
}
