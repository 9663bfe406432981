/*
 * Looks up workflow data and approvers in the Flowster database context. One method lists the
 * timestamps under a display name that a user has rights on. Another rebuilds a running workflow's
 * start parameters from its action parameter and log entry, then translates them. Two methods pick
 * an activity's current approvers from the whole days elapsed since submission, with sequential
 * approval moving to the next approver every Delay days. Errors are logged; the approver methods
 * rethrow, while the others return an empty list or null.
 */
using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure;
using RALVIDOR.Flowster.RestApi.Infrastructure.Helpers;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.WFManagementService
{
    public partial class WFManagementService : IWFManagementService
    {
        public async Task<List<WorkflowTimestampDto>> GetAllTimestampsOfDisplayName(WorkflowStartLinkRequestDto model)
        {
            // The list starts empty and is returned as is whenever a lookup below finds nothing,
            // so callers never receive null.
            List<WorkflowTimestampDto> response = new List<WorkflowTimestampDto>();

            try
            {
                WfDisplayName displayname = await _flowsterContext.WfDisplayName.Where(x => x.Id == model.DisplayNameId)
                    .FirstOrDefaultAsync();

                if (displayname != null)
                {
                    var wfVersions = await _flowsterContext.WfVersion
                        .Where(o => o.IdWfDisplayName == displayname.Id).ToListAsync();

                    if (wfVersions != null)
                    {
                        // Timestamps are matched by the display name text, not by the id, so
                        // versions under any display name row with the same text are included.
                        var timestamps = _flowsterContext.WfTimestamp.Include(wv => wv.WfVersion).ThenInclude(wd => wd.WfDisplayName)
                            .Where(w => w.WfVersion.WfDisplayName.DisplayName.Equals(displayname.DisplayName));

                        var allTimestamps = await timestamps.ToListAsync();

                        if (allTimestamps.Count() != 0)
                        {
                            // The user is loaded once, before the loop, and every timestamp is
                            // checked against the same identifier and domain.
                            var user = await _userManagementService.GetUserById(model.UserId);

                            if (user != null)
                            {
                                foreach (WfTimestamp timestamp in allTimestamps)
                                {
                                    // Only timestamps for which the rights check returns true are
                                    // added; the others are silently left out.
                                    if (await HasRightsOnTimestamp(timestamp.Id, user.Identifier, user.Domain) == true)
                                    {
                                        response.Add(new WorkflowTimestampDto(timestamp, true, true));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // After a failure the method still returns whatever timestamps were added before
                // the exception.
                await _loggingService.LogException("WFManagement.GetAllTimestampsOfDisplayName()", ex);
            }

            return response;
        }

        public async Task<WorkflowStartParametersDto> GetRunningWfStartParameters(string wfGuid)
        {
            try
            {
                ActionParameter actionParameter = await _flowsterContext.ActionParameter.FirstOrDefaultAsync(x => x.Guid == wfGuid);

                if (actionParameter != null)
                {
                    WorkflowStartParametersDto responseItem = new WorkflowStartParametersDto();
                    // The stored parameter payload is copied unchanged; the fields filled in below
                    // only add context around it.
                    responseItem.Parameters = actionParameter.NameValueBinary;

                    var logWf = await _flowsterContext.WfLog
                    .AsNoTracking()
                    .FirstOrDefaultAsync(x => x.WfGuid == wfGuid);

                    // Without a log entry for this guid, the guid, timestamp and user fields keep
                    // their defaults, but the parameters are still returned.
                    if (logWf != null)
                    {
                        int wfId = logWf.IdWfTimestamp;
                        var wfTimestamp = await _flowsterContext.WfTimestamp
                        .Include(o => o.WfVersion).ThenInclude(o => o.WfDisplayName)
                        .FirstOrDefaultAsync(o => o.Id == wfId);

                        if (wfTimestamp != null)
                        {
                            responseItem.WorkflowDisplayName = wfTimestamp.WfVersion.WfDisplayName.DisplayName;
                        }

                        responseItem.Guid = wfGuid;
                        responseItem.TimestampId = wfId;
                        responseItem.Timestamp = logWf.StartTimestamp;
                        // The log's group child id is passed to the user lookup, and both the
                        // identifier and the display name come from that user.
                        var appUser = await _userManagementService.GetUserById(logWf.IdGroupChild);

                        responseItem.GroupChildIdentifier = appUser.Identifier;
                        responseItem.IdGroupChild = logWf.IdGroupChild;
                        responseItem.GroupChildDisplayName = appUser.DisplayName;
                    }

                    int? languageId = await _userManagementService.GetUserLanguageId();

                    // When a language id is available, the dto is replaced by the translated copy
                    // that the user service returns.
                    if (languageId != null)
                    {
                        responseItem = await _userManagementService.TranslateWorkflowStartParametersDto(responseItem, (int)languageId);
                    }

                    return responseItem;
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged through the connection log and falls through to return
                // null, the same result as an unknown guid.
                await _loggingService.LogConnection("GetRunningWfStartParameters", ex);
            }

            return null;
        }

        public async Task<(List<string> userList,bool useEscalation)> GetUsersForApprovalWithValues(ActivityApprovalDetailDto appDetail)
        {
            try
            {
                (List<string> userList, bool useEscalation) userDetails = (new List<string>(),false);

                // A null detail or a missing approval role id yields an empty list with escalation
                // false.
                if (appDetail != null && appDetail.IdActivityApprovalRole != null)
                {
                    ActivityApprovalRole role = await _flowsterContext.ActivityApprovalRole.FirstOrDefaultAsync(x => x.Id == appDetail.IdActivityApprovalRole);

                    if (role != null)
                    {
                        // Only whole days count: 4 days and 20 hours since submission gives 4.
                        int daysPast = (int)(DateTime.Now - appDetail.SubmittedAt.ToLocalTime()).Days;

                        // Escalation is checked before the sequential and parallel modes: once the
                        // elapsed days reach EscalationDays and escalation users are set, those
                        // users are returned with the flag set to true.
                        if (appDetail.EscalationDays <= daysPast && !String.IsNullOrWhiteSpace(role.EscalationUsers))
                        {
                            return (role.EscalationUsers.Split(';').ToList(), true);
                        }

                        // A null SequentialApproval compares unequal to true, so that role takes
                        // the parallel branch and returns all users.
                        if (role.SequentialApproval == true)
                        {
                            try
                            {

                                // Each full Delay period moves one step down the
                                // semicolon-separated user list; 5 days with Delay 2 gives 2,
                                // which selects the third user.
                                int nrOfIntervals = (int)(daysPast / role.Delay.GetValueOrDefault(-1));


                                string[] users = role.Users.Split(';');

                                // Once the number of intervals reaches the number of users, no one
                                // is added and the list comes back empty.
                                if (users.Count() > nrOfIntervals)
                                {
                                    string user = users[nrOfIntervals];
                                    userDetails.userList.Add(user);
                                }
                             
                            }
                            catch
                            {

                            }

                        }

                        else
                        {
                            return (role.Users.Split(';').ToList(), false);
                        }
                    }
                }

                return userDetails;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetUsersForApprovalWithValues()", ex);
                throw ex;
            }
        }


        public async Task<List<GroupChildDto>> GetUsersApprovalFromActivity(ActivityApprovalDetailDto appDetail)
        {
            try
            {
                List<GroupChildDto> users = new List<GroupChildDto>();

                // Without a role id no approvers are looked up and the empty list is returned.
                if (appDetail != null && appDetail.IdRole != null)
                {

              
                    // The role's users and groups are loaded without tracking because the approval
                    // service builds the approver list from them.
                    Role role = await _flowsterContext.Role.Include(r => r.RoleUser).Include(r => r.RoleGroup).AsNoTracking().FirstOrDefaultAsync(x => x.Id == appDetail.IdRole);

                    if (role!=null)
                    {
                        ApprovalRoleDto approvalRole;

                        if (role.SequentialApproval == true)
                        {
                           

                            try
                            {

                                approvalRole = await _approvalManagementService.CreateApprovalRole(role);

                                int daysPast = (int)(DateTime.Now - appDetail.SubmittedAt.ToLocalTime()).Days;
                                int delay = approvalRole.Delay;


                                // Order indexes are counted from 1 here: 5 days with delay 2 gives
                                // 5 / 2 + 1 = 3.
                                var neededOrderIndex = (daysPast / delay) + 1;

                                // Every approver whose order index matches is added, so several
                                // users can share one step.
                                users.AddRange(approvalRole.UsersApproval.Where(x => x.OrderIndex == neededOrderIndex));
                            }
                            catch
                            { 

                            }
                        }
                        else
                        {
                            // In the non-sequential case every approver of the role is returned at
                            // once, with no day-based selection.
                            approvalRole = await _approvalManagementService.CreateApprovalRole(role);

                            users.AddRange(approvalRole.UsersApproval);
                        }
                
                    }
                }

                return users;
            }
            catch (Exception ex)
            {
                // The exception is logged under this method's name and then passed on to the
                // caller.
                await _loggingService.LogException("GetUsersApprovalFromActivity()", ex);
                throw ex;
            }
        }

    }
}
