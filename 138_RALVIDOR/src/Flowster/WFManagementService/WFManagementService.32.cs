/*
 * Two async lookups of workflow timestamps through the shared EF context. The first filters the
 * timestamps of one display name, eagerly loading a wide graph of related entities, and converts
 * each to a DTO. The second resolves a workflow start link: it checks the display name, then its
 * versions, then its default timestamp, then whether the requesting user has rights on that
 * timestamp. Neither method throws. Each logs any exception through the logging service and
 * returns what it has: a possibly partial list, or a response whose Reason is Error.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.WFManagementService
{
    public partial class WFManagementService : IWFManagementService
    {
        #region WorkflowCustomExtensions

        /// <summary>
        /// With isDefault true, only default timestamps are returned. With false, every non-deleted
        /// timestamp of the display name is returned, default or not. The result is an empty list
        /// when nothing matches or the query fails.
        /// </summary>
        public async Task<List<WorkflowTimestampDto>> GetWorkflowTimestampsByDisplayNameId(int displayNameId, bool isDefault)
        {
            List<WorkflowTimestampDto> wfTimestampDtos = new List<WorkflowTimestampDto>();
            try

            {
               // AsNoTracking means the loaded entities are read-only snapshots. The repeated
               // Include roots only open further ThenInclude branches, and EF Core merges
               // duplicate paths. Nothing runs against the database yet; the Where below is
               // composed onto this query.
               var workflows = _flowsterContext.WfTimestamp.AsNoTracking().Include(wt => wt.RoleMapping).Include(wt => wt.RoleMapping).ThenInclude(rm => rm.Role).Include(wt => wt.RoleMapping).ThenInclude(rm => rm.Role).ThenInclude(r => r.RoleUser).Include(wt => wt.RoleMapping).ThenInclude(rm => rm.Role).ThenInclude(r => r.RoleGroup).Include(wt => wt.WfGroup).Include(wt => wt.WfGroup).ThenInclude(g => g.Group).Include(wt => wt.WfUser).Include(wt => wt.WfUser).ThenInclude(u => u.GroupChild).Include(wt => wt.WfCheckout).Include(wt => wt.WfCheckout).ThenInclude(wc => wc.GroupChild).Include(wt => wt.WfParameterGroup).Include(wt => wt.WfSchedule).Include(wt => wt.WfTimestampActiveVotes).Include(wt => wt.WfVersion).Include(wt => wt.WfVersion).ThenInclude(wv => wv.WfDisplayName).Include(wt => wt.WfVersion).ThenInclude(wv => wv.WfDisplayName).ThenInclude(wdn => wdn.Category).Include(wt => wt.ApprovalMapping).Include(wt => wt.ApprovalMappings);

                var timestamps = new List<WfTimestamp>();
                if (isDefault)
                {

                    // For example, if a display name has three non-deleted timestamps and one of
                    // them is default, this branch yields one entity and the else branch yields
                    // three.
                    timestamps = await workflows.Where(timestamp => timestamp.Type != "deleted" && timestamp.IsDefault && timestamp.WfVersion.WfDisplayName.Id == displayNameId).ToListAsync();
                }
                else
                {
                    timestamps = await workflows.Where(timestamp => timestamp.Type != "deleted" && timestamp.WfVersion.WfDisplayName.Id == displayNameId).ToListAsync();

                }
                foreach (var timestamp in timestamps)
                {
                    // Conversions are awaited one after another, so the DTO order follows the
                    // query result order.
                    wfTimestampDtos.Add(await CreateWorkflowTimestampDto(timestamp, true));
                }
            }
            catch (Exception e)
            {
                // An exception thrown partway through the loop leaves the DTOs already added in
                // the list, and that partial list is still returned.
                await _loggingService.LogException("WFManagement.GetWorkflowsTimestampsByDisplayNameID()", e);
            }

            return wfTimestampDtos;
        }

        /// <summary>
        /// The checks run in a fixed order, and the first one that fails sets a single Reason.
        /// Timestamp is set only when every check passes, so callers tell success from failure by
        /// whether Timestamp is null.
        /// </summary>
        public async Task<WorkflowStartLinkResponseDto> GetActiveTimestampByDisplayName(WorkflowStartLinkRequestDto model)
        {
            WorkflowStartLinkResponseDto response = new WorkflowStartLinkResponseDto();
            try
            {
                var displayName = await _flowsterContext.WfDisplayName.Where(o => o.Id == model.DisplayNameId).FirstOrDefaultAsync();
                if (displayName != null)
                {
                    var version = await _flowsterContext.WfVersion.Where(o => o.IdWfDisplayName == displayName.Id).ToListAsync();
                    if (version != null)
                    {
                        // Among all versions of the display name, this takes the first timestamp
                        // flagged as default. There is no ordering, so if several are flagged,
                        // which one is returned is not defined. The version and display name are
                        // loaded with it.
                        var activeTimestamp = await _flowsterContext.WfTimestamp.Include(wt => wt.WfVersion).ThenInclude(wv => wv.WfDisplayName).Where(w => w.WfVersion.IdWfDisplayName.Equals(displayName.Id) && w.IsDefault==true).FirstOrDefaultAsync();
                        if (activeTimestamp != null)
                        {
                            if (activeTimestamp.IsDefault)
                            {
                                //Check user
                                var user = await _userManagementService.GetUserById(model.UserId);
                                if (user != null)
                                {
                                    // Rights are checked for this timestamp's id using the user's
                                    // identifier and domain, not the numeric user id.
                                    if (await HasRightsOnTimestamp(activeTimestamp.Id, user.Identifier, user.Domain))
                                    {
                                        // The DTO is built directly from the entity, without the
                                        // per-timestamp conversion used in the list method.
                                        response.Timestamp = new WorkflowTimestampDto(activeTimestamp, true, true);
                                    }
                                    else
                                    {
                                        response.Reason = WorkflowStartLinkReason.NoRights;
                                    }
                                }
                                else
                                {
                                    response.Reason = WorkflowStartLinkReason.NoUser;
                                }
                            }
                            else
                            {
                                response.Reason = WorkflowStartLinkReason.NoActiveTimestamp;
                            }
                        }
                        else
                        {
                            response.Reason = WorkflowStartLinkReason.NoActiveTimestamp;
                        }
                    }
                    else
                    {
                        response.Reason = WorkflowStartLinkReason.NoVersion;
                    }
                }
                else
                {
                    response.Reason = WorkflowStartLinkReason.NoDisplayName;
                }
            }
            catch (Exception e)
            {
                await _loggingService.LogException("WFManagement.GetActiveTimestampByDisplayName()", e);
                // Callers receive Error as the Reason instead of an exception, and the details go
                // only to the log.
                response.Reason = WorkflowStartLinkReason.Error;
            }

            return response;
        }
        #endregion

    }
}
