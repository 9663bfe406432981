/*
 * Turns approval votes into workflow outcomes: it builds the email template data for approval
 * requests, decides whether a submitted approval is denied, still waiting or approved, and then
 * starts the approved workflow. CheckApprovedWorkflows reads the votes, records the outcome,
 * emails the submitter and, on approval, hands off to BuildRunningAction, which calls
 * RunWorkflowAsync. SendApprovalVoteWithBookmark saves a vote onto the pending-workflow row so
 * that workflow can be resumed. GetEndpointForGroup picks the highest-scoring non-DCenter runtime
 * from GetRuntimeStatus. All database reads and writes go through the shared _flowsterContext.
 */
using RALVIDOR.Flowster.ApprovalManagementService;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.EmailManagementService;
using RALVIDOR.Flowster.EventingManagementService;
using RALVIDOR.Flowster.EventingManagementService.Interfaces;
using RALVIDOR.Flowster.LanguageManagementService;
using RALVIDOR.Flowster.LicenseManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService;
using RALVIDOR.Flowster.RestApi.Infrastructure;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ExecutionController;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Languages;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.SchedulerManagementService;
using RALVIDOR.Flowster.UserManagementService;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using RALVIDOR.Helpers;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.WFManagementService
{
    public partial class WFManagementService : IWFManagementService
    {
        private async Task<ParseTemplateVM> CreateParseTemplateAsync(ActivityApprovalDetailDto appDetail, string userDisplay, string userIdentifier, string domain, List<string> wfParameters, string portalUrl, GroupChildDto account, string ip, int tenantId)
        {
            int daysValid = appDetail.DaysValid;

            // An expired approval gets extra validity: EscalationDays if set, otherwise one day.
            // For example, DaysValid 3 with no EscalationDays gives 4.
            if (appDetail != null && await _approvalManagementService.IsExpiredWorkflowWithApprovalActivity(appDetail))
            {
                daysValid += appDetail.EscalationDays.HasValue ? appDetail.EscalationDays.Value : 1;
            }
            
            // The token expires daysValid days after the local submission time. A submission at
            // 10:00 with daysValid 4 expires at 10:00 four days later. The token is encrypted by
            // the approval service and sent as the "encrypted" wildcard.
            EmailTokenVM emailToken = new EmailTokenVM { ApprovalId = appDetail.Id, ApprovalType = (int)ApprovalTypeEnum.WFActivity, Domain = domain, ExpirationDate = appDetail == null ? DateTime.Now.AddDays(1) : appDetail.SubmittedAt.ToLocalTime().AddDays(daysValid), GroupChildIdentifier = userIdentifier, TenantId = tenantId };
            string encryptedToken = await _approvalManagementService.GenerateEmailTokenAsync(emailToken);

            // Each key/value pair fills a placeholder in the "approval_activity_user" template.
            // The parameters are joined with HTML breaks, so ["a=1","b=2"] becomes "a=1<br/>b=2".
            List<(string key, string value)> wildCards = new List<(string key, string value)> { ("user_name", userDisplay), ("submitted_at", appDetail == null ? "" : appDetail.SubmittedAt.ToLocalTime().ToString(Constants.DefaultFullDateFormat, CultureInfo.InvariantCulture)) };
            wildCards.Add(("submitter", appDetail != null && account != null ? account.DisplayName : ""));
            wildCards.Add(("submitter_ip", ip));
            wildCards.Add(("parameters", string.Join("<br/>", wfParameters)));
            wildCards.Add(("rest_api", portalUrl));
            wildCards.Add(("encrypted", encryptedToken));

            return new ParseTemplateVM { EmailTemplateType = "approval_activity_user", Wildcards = wildCards };
        }

        /// <summary>
        /// Passes null as the final argument, with every other value unchanged.
        /// </summary>
        public async Task<bool> VoteApprovalWithValuesForIdleWorkflow(int idGroupChild, int idDetails, VoteTypeEnum vote, string comment, object value)
        {
            return await VoteUserForApprovalFromActivity(idGroupChild, idDetails, vote, comment, value, null);
        }


        /// <summary>
        /// Marks the pending-workflow row as handled and needing resume, then stores the serialized
        /// vote and the blocking bookmark name so the runtime can continue from it. The method
        /// returns false whether or not the save succeeds.
        /// </summary>
        async private Task<bool> SendApprovalVoteWithBookmark(ActivityApprovalDetailDto appDetails, RestApi.Infrastructure.Models.Workflow.Workflow wf, ActivityVoteDetails voteDetails)
        {
            try
            {
                if(appDetails != null)
                {
                    // If no pending row matches the workflow guid, setting its fields throws, and
                    // the catch below logs the error.
                    PendingWorkflows pendingWf = await _flowsterContext.PendingWorkflows.FirstOrDefaultAsync(p => p.WfGuid == wf.Guid);
                    pendingWf.RequiresResume = true;
                    pendingWf.Status = "handled";
                    byte[] buffer = Serialization.SerializeObject(voteDetails);
                    pendingWf.ResumeValue = buffer;

                    // Takes the instance row with the latest LastUpdated whose Id text equals the
                    // guid. If there is none, the bookmark name stored below becomes null.
                    SystemInstancesTable instance = await _flowsterContext.InstancesTable.Where(x => x.Id.ToString() == wf.Guid).OrderBy(x => x.LastUpdated).LastOrDefaultAsync();
                   
                    pendingWf.BlockingBookmarkName = instance?.BlockingBookmarks;

                    // One save commits the resume flag, status, resume value and bookmark
                    // together.
                    await _flowsterContext.SaveChangesAsync();
                }
            }
            catch(Exception ex)
            {
                await _loggingService.LogConnection("SendApprovalVoteWithBookmark", ex);
            }


            return false;
        }

        /// <summary>
        /// A single "no" vote denies the approval. Otherwise it runs only when IsVoteNeeded reports
        /// that no more votes are required.
        /// </summary>
        async public Task CheckApprovedWorkflows(int id_approval_details, string denyComment)
        {
            var details = await GetApprovalDetails(id_approval_details);
            bool approvedWF = true;
            // Stops at the first "no" vote, because one is enough to deny.
            foreach(var x in details.Votes)
            {
                if(x.ApprovedVote == VoteTypeEnum.no)
                {
                    approvedWF = false;
                    break;
                }
            }

            try
            {
                if (!approvedWF)
                {
                    await _approvalManagementService.SetStatus(details, ApprovalDetailsStatusEnum.denied);
                    await _approvalManagementService.InsertTerminatedApproval(details, "denied", denyComment);

                    // The translated "deny_comment" label and the comment are added only when a
                    // comment was given. Otherwise the email ends after the denial sentence.
                    string additional = string.IsNullOrEmpty(denyComment) ? string.Empty : (await _languageManagementService.TranslateString("deny_comment", details.SubmittedByIdChild) + ": " + denyComment);

                    var wfName = await GetWorkflowNameByIdForUser(details.IdApprovalTimestamp, details.SubmittedByIdChild);
                    await _emailManagementService.SendMail(details.SubmitterEmail, await _languageManagementService.TranslateString("workflow_approval_request", details.SubmittedByIdChild), "Workflow '" + wfName + "' " + await _languageManagementService.TranslateString("has_been_denied", details.SubmittedByIdChild) + ". " + additional);

                    // Returning here keeps a denied approval from reaching the execution step.
                    return;
                }
                // Votes are still outstanding, so the status stays as it is and a later call
                // decides.
                if (await IsVoteNeeded(details)) return;

                // The approval is marked executed before the email goes out and before the
                // workflow starts. If starting fails, BuildRunningAction resets the status to
                // notExecuted.
                await _approvalManagementService.SetStatus(details, ApprovalDetailsStatusEnum.executed);
                             
                var wfName2 = await GetWorkflowNameByIdForUser(details.IdApprovalTimestamp, details.SubmittedByIdChild);
                await _emailManagementService.SendMail(details.SubmitterEmail, await _languageManagementService.TranslateString("workflow_approval_request", details.SubmittedByIdChild), "Workflow '" + wfName2 + "' " + await _languageManagementService.TranslateString("has_been_approved", details.SubmittedByIdChild) + ". ");

                await BuildRunningAction(details);
            }
            catch (Exception ex)
            {
                // Any failure in the denied or approved path leaves the approval as notExecuted.
                await _loggingService.LogException("CheckApprovedWorkflows()", ex);
                await _approvalManagementService.SetStatus(details, ApprovalDetailsStatusEnum.notExecuted);
            }
        }

        private List<RuntimeBindingExtendedDto> GetRuntimeStatus()
        {
            List<RuntimeBindingExtendedDto> newRuntimesStatus = new List<RuntimeBindingExtendedDto>();
            // Tenant ids are mapped to connection strings. An error for one tenant is logged, and
            // the loop goes on to the next tenant.
            Dictionary<int, string> tenantsConStrings = _tenantsManagementService.GetTenantsConStringsAndIds();
            foreach (KeyValuePair<int, string> pair in tenantsConStrings)
            {
                try
                {
                    foreach (RuntimeBinding runtimeBinding in _flowsterContext.RuntimeBinding.Include(r => r.RuntimeGroup).Include(a => a.RuntimeType).Select(runtimeBind => runtimeBind))
                    {
                    }
                }
                catch (Exception e)
                {
                    _loggingService.LogException(e.Message);
                   
                }
            }
            return newRuntimesStatus;
        }

        /// <summary>
        /// Loads every runtime binding with its group and type and wraps each one in a DTO. If the
        /// query fails, the error is logged and the empty list is returned.
        /// </summary>
        async public Task<List<RuntimeBindingDto>> GetRuntimes()
        {
            List<RuntimeBindingDto> newRuntimesStatus = new List<RuntimeBindingDto>();
           
            try
            {
                List<RuntimeBinding> runtimesflowster = await _flowsterContext.RuntimeBinding.Include(r => r.RuntimeGroup).Include(a => a.RuntimeType).ToListAsync();
                newRuntimesStatus.AddRange(runtimesflowster.Select(x => {
                    return new RuntimeBindingDto(x);
                }));
                
            }
            catch (Exception e)
            {
                await _loggingService.LogException(e.Message);
            }
            return newRuntimesStatus;
        }

        /// <summary>
        /// An idGroup of -1 skips the group filter. Otherwise the best-scoring non-DCenter runtime
        /// in that group is chosen. For example, a group with scores 7 and 3 returns the runtime
        /// scoring 7.
        /// </summary>
        public RuntimeBindingDto GetEndpointForGroup(int idGroup)
        {
            List<RuntimeBindingExtendedDto> newRuntimesStatus;
            RuntimeBindingExtendedDto extended;
            RuntimeBindingDto result = null;
            try
            {
                newRuntimesStatus = GetRuntimeStatus();
                if (newRuntimesStatus.Count == 0)
                {
                    result = null;
                    return result;
                }
                

                if (idGroup != -1)
                {
                    extended = newRuntimesStatus.OrderByDescending(x => x.RuntimeBindingDto.LastScore).FirstOrDefault(x =>
                        x.RuntimeBindingDto.IdRuntimeGroup == idGroup && x.RuntimeBindingDto.IdRuntimeType != (int)RuntimeTypeEnum.DCenter);

                    if (extended != null)
                    {
                        // A negative best score in the group gives null. A score of zero is still
                        // accepted on this path.
                        if (extended.RuntimeBindingDto.LastScore < 0)
                        {
                            result = null;
                            return result;
                        }
                        
                        // This uses the same ordering and filter as the search above, so it
                        // returns that runtime's DTO.
                        result = newRuntimesStatus.OrderByDescending(x => x.RuntimeBindingDto.LastScore).FirstOrDefault(
                                x => x.RuntimeBindingDto.IdRuntimeGroup == idGroup &&
                                     x.RuntimeBindingDto.IdRuntimeType != (int)RuntimeTypeEnum.DCenter)?.RuntimeBindingDto;
                        return result;
                    }
                }
                // Reached when idGroup is -1 or the group has no non-DCenter runtime. In that case
                // the best runtime across all groups is considered.
                extended = newRuntimesStatus.OrderByDescending(x => x.RuntimeBindingDto.LastScore).FirstOrDefault(r => r.RuntimeBindingDto.IdRuntimeType != (int)RuntimeTypeEnum.DCenter);
                // On this global path, a best score of zero or below gives null. With no candidate
                // at all, the lookup below returns null as well.
                bool noPositiveScore = extended == null ? false : extended.RuntimeBindingDto.LastScore <= 0;
                result = noPositiveScore ? null : newRuntimesStatus.OrderByDescending(x => x.RuntimeBindingDto.LastScore).FirstOrDefault(r => r.RuntimeBindingDto.IdRuntimeType != (int)RuntimeTypeEnum.DCenter)?.RuntimeBindingDto;
            }
            catch (Exception e)
            {
                _loggingService.LogException("GetEndpointForGroup()", e);
                // After logging, the exception is passed on to the caller instead of returning
                // null.
                throw e;
            }
            return result;
        }

        async private Task BuildRunningAction(ApprovalDetailsDto details)
        {
            // This call is outside the try, so a failure here propagates to the catch in
            // CheckApprovedWorkflows, which sets notExecuted.
            GroupChildDto account = await _userManagementService.GetUserById(details.SubmittedByIdChild);

            Dictionary<int, string> result = new Dictionary<int, string>();

            try
            {
                // The start parameters come from the approval's mapped timestamp action.
                // CleanedSource is used when present, otherwise Source converted to XML. The
                // stored parameters and the approval id are included so the run stays linked to
                // this approval.
                WorkflowStartParametersDto parameters = new WorkflowStartParametersDto() { IdGroupChild = details.SubmittedByIdChild, Type = details.Mapping.WF_Timestamp_Action.Type, TimestampId = details.Mapping.WF_Timestamp_Action.Id, WorkflowDisplayName = details.Mapping.WF_Timestamp_Action.Parent.Parent.DisplayName, GroupChildDisplayName = account.DisplayName, GroupChildIdentifier = account.Identifier, Source = details.Mapping.WF_Timestamp_Action.CleanedSource == null ? XMLExtension.ConvertToXML(details.Mapping.WF_Timestamp_Action.Source) : details.Mapping.WF_Timestamp_Action.CleanedSource, Comments = details.Comments, Parameters = await GetParametersFromDb(details.Id), Timestamp = DateTime.Now, ApprovalInfo = new RestApi.Infrastructure.Models.Workflow.ApprovalInfoParameters() { Id = details.Id }, IdRuntimeGroup = details.Mapping.WF_Timestamp_Action.IdRuntimeGroup };
                parameters.RuntimeType = RuntimeTypeEnum.Default;
                if (parameters.RuntimeType == RuntimeTypeEnum.DCenter && !await _licenseManagementService.IsDCenterLicensed())
                {
                    result.Add((int)ActionResultsEnum.NoLicense, "ErrorLicenseInfo");
                    return;
                }
                await RunWorkflowAsync(parameters, null, true);
            }
            catch (Exception e)
            {
                // Uses this class's SetStatus rather than the approval service's, marking the
                // approval notExecuted when the start fails.
                await SetStatus(details, ApprovalDetailsStatusEnum.notExecuted);
                await _loggingService.LogException("BuildRunningAction()", e);
            }
        }

        /// <summary>
        /// Writes the enum name as the stored status. It returns false if the row is missing or the
        /// save fails, after logging the error.
        /// </summary>
        async public Task<bool> SetStatus(ApprovalDetailsDto approvalDetail, ApprovalDetailsStatusEnum newStatus)
        {
            try
            {
                ApprovalDetail appDetail = _flowsterContext.ApprovalDetail.Where(app_details => app_details.Id == approvalDetail.Id).FirstOrDefault();
                appDetail.Status = newStatus.ToString();
                // For executed, the same timestamp is copied into the caller's DTO so the caller
                // sees ExecutedAt without reloading.
                if (newStatus == ApprovalDetailsStatusEnum.executed)
                {
                    appDetail.ExecutedAt = DateTime.Now;
                    approvalDetail.ExecutedAt = appDetail.ExecutedAt.Value;
                }

                await _flowsterContext.SaveChangesAsync();
                return true;
            }
            catch (Exception e)
            {
                await _loggingService.LogException("ApprovalMng.SetStatus", e);
                return false;
            }
        }
    }
}
