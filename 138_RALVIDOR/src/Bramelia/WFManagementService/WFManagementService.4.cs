/*
 * Reads workflow timestamps through the EF Core context and reports on them. CheckActiveChange
 * tells whether a timestamp has active votes that carry a voter account. GetWorkflowTimestamp
 * loads one timestamp with its related data, builds a DTO from it, and adds one approval role per
 * role mapping using the approval roles service. It then translates the DTO when the user
 * management service returns a language id. Each call awaits the previous one in turn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;

using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using RALVIDOR.Flowster.WFManagementService.Interfaces;

namespace RALVIDOR.Flowster.WFManagementService
{
    public partial class WFManagementService : IWFManagementService
    {
        public async Task<bool> CheckActiveChange(int id)
        {
            // Every recorded vote (each has its voter) counts.
            var toupdate = await _flowsterContext.WfTimestampActiveVotes
                .Include(t=>t.WfTimestamp)
                .Where(t => t.WfTimestamp.Id == id)
                .Where(t => t.VoterSamaccount != null).ToListAsync();

            // Gives false both for an unknown id and for a timestamp whose votes all lack a voter
            // account.
            return toupdate.Any();
        }

        public async Task<WorkflowTimestampDto> GetWorkflowTimestamp(int timestampId, bool loadSource = true)
        {
            // AsNoTracking loads the entities read-only for this context. Each nested path repeats
            // its root Include so that every ThenInclude chain starts from the timestamp. EF
            // merges the repeated roots into one load.
            WfTimestamp timestamp = await _flowsterContext.WfTimestamp
                .AsNoTracking()
                .Include(o => o.WfTimestampTranslations)
                .Include(wt => wt.RoleMapping)
                .Include(wt => wt.RoleMapping)
                .ThenInclude(rm => rm.Role)
                .Include(wt => wt.RoleMapping)
                .ThenInclude(rm => rm.Role)
                .ThenInclude(r => r.RoleUser)
                .Include(wt => wt.RoleMapping)
                .ThenInclude(rm => rm.Role)
                .ThenInclude(r => r.RoleGroup)
                .Include(wt => wt.WfGroup)
                .Include(wt => wt.WfGroup)
                .ThenInclude(g => g.Group)
                .Include(wt => wt.WfUser)
                .Include(wt => wt.WfUser)
                .ThenInclude(u => u.GroupChild)
                .Include(wt => wt.WfCheckout)
                .Include(wt => wt.WfCheckout)
                .ThenInclude(wc => wc.GroupChild)
                .Include(wt => wt.WfParameterGroup)
                .Include(wt => wt.WfSchedule)
                .Include(wt => wt.WfTimestampActiveVotes)
                .Include(wt => wt.WfVersion)
                .Include(wt => wt.WfVersion)
                .ThenInclude(wv => wv.WfDisplayName)
                .Include(wt => wt.WfVersion)
                .ThenInclude(wv => wv.WfDisplayName)
                .ThenInclude(o => o.WfDisplayNameTranslations)
                .Include(wt => wt.WfVersion)
                .ThenInclude(wv => wv.WfDisplayName)
                .ThenInclude(wdn => wdn.Category)
                .Include(wt => wt.WfVersion)
                .ThenInclude(wv => wv.WfDisplayName)
                .ThenInclude(wdn => wdn.Category)
                .ThenInclude(o => o.CategoryTranslations)
                .Include(wt => wt.ApprovalMapping)
                .Include(wt => wt.ApprovalMappings)
                .FirstOrDefaultAsync(t => t.Id == timestampId);
            if (timestamp != null)
            {
                // loadSource is passed through unchanged and defaults to true.
                WorkflowTimestampDto wf = await CreateWorkflowTimestampDto(timestamp, loadSource);
                // Role mappings are handled one after another, so the roles keep the mapping order
                // and each needs its own awaited service call.
                foreach (RoleMapping roleMapping in timestamp.RoleMapping)
                {
                    ApprovalRightsVM approvalRoleCombined = await _approvalRolesManagementService.GetAssignedUsersAndGroups(roleMapping.Role);
                    wf.RolesApproval.Add(new ApprovalRoleDto(roleMapping.Role, approvalRoleCombined));
                }
                int? languageId = await _userManagementService.GetUserLanguageId();
                // With no language id, the DTO is returned untranslated.
                if (languageId != null)
                {
                    List<WorkflowTimestampDto> all = await _userManagementService.TranslateTimestampsDto(
                        new List<WorkflowTimestampDto>() { wf }, (int)languageId, true, false);
                    // The list holds only this DTO. If translation gives back an empty list, the
                    // method returns null.
                    wf = all.FirstOrDefault();
                }

                return wf;
            }

            // No timestamp has that id.
            return null;
        }
    }
}
