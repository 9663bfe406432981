/*
 * Settles an activity approval once a vote arrives, emails the people involved and passes the
 * result back to the running workflow through SendApprovalVoteWithBookmark. It also resumes idle
 * workflows and records email-notification flags on approval records.
 * CheckActivityApprovedWorkflows reads the stored votes and treats a single "no" as a denial. It
 * then sets the approval status through the approval service, mails the notify-users and the
 * submitter, and either resumes or aborts the workflow according to ContinueExecution.
 * ResumeIdleWorkflow stores a resume request on the pending-workflow row and, for
 * wait-for-more-input approvals, deletes the approval detail, its votes and the instance row. All
 * three methods read and write through the shared _flowsterContext.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using Newtonsoft.Json;
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using Microsoft.Extensions.Options;
using System.Security.Cryptography;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using Microsoft.AspNetCore.Http;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using RALVIDOR.Flowster.LanguageManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.EmailManagementService.Interfaces;
using RALVIDOR.Flowster.LicenseManagementService.Interfaces;

namespace RALVIDOR.Flowster.WFManagementService
{
    public partial class WFManagementService : IWFManagementService
    {
        /// <summary>
        /// Decides the outcome for one approval detail, using every stored vote for it, and
        /// forwards the vote data to the workflow. ResumeWf, Approved and Abort on votingDetails
        /// are set here before each SendApprovalVoteWithBookmark call.
        /// </summary>
        public async Task CheckActivityApprovedWorkflows(ActivityApprovalDetailDto details, ActivityVoteDetails votingDetails)
        {
            // Starts as true, so a detail with no votes at all follows the approval branch, where
            // IsVoteNeededForActivityApproval can still stop the method early.
            var allTrue = true;

            var votes = await _flowsterContext.ActivityApprovalVote.Where(x => x.IdActivityApprovalDetail == details.Id).ToListAsync();
            foreach (var v in votes)
            {
                // Enum.Parse throws for a Voted string that names no VoteTypeEnum member. This
                // loop runs before the try, so such an exception reaches the caller and no error
                // status is set.
                if ((VoteTypeEnum)Enum.Parse(typeof(VoteTypeEnum), v.Voted) == VoteTypeEnum.no)
                {
                    allTrue = false;
                    // One "no" vote is enough to deny, so the remaining votes are not checked.
                    break;
                }
            }
            // Any exception from here on is caught below, which sets the approval status to error
            // and does not rethrow.
            try
            {
                // The id is used only to look up the workflow name for the default mail texts.
                var wfId = await GetTimestampIdForWfGuid(details.WfGuid);

                if (!allTrue)
                {
                    // Subject fallback order is DeniedMailSubject, then NotificationEmailSubject,
                    // then "workflow_denied". The chosen value is always passed through
                    // TranslateString, so with both fields blank each recipient gets the
                    // translation of "workflow_denied".
                    var denySubject = !string.IsNullOrWhiteSpace(details.DeniedMailSubject) ? details.DeniedMailSubject :
                        !string.IsNullOrWhiteSpace(details.NotificationEmailSubject) ? details.NotificationEmailSubject :
                        "workflow_denied";

                    // The status becomes denied before any mail is sent, so a later mail failure
                    // turns it into error in the catch.
                    await _approvalManagementService.ChangeStatusForApprovalFromActivity(details.WfGuid, ApprovalDetailsStatusEnum.denied.ToString());

                    if (!string.IsNullOrWhiteSpace(details.NotifyUser))
                    {
                        var notifyUsersList = details.NotifyUser.Split(';');
                        foreach (var notifyUser in notifyUsersList)
                        {
                            if (!string.IsNullOrWhiteSpace(notifyUser))
                            {
                                // First() is taken as the domain and Last() as the identifier. An
                                // entry without a backslash, such as "u1", uses "u1" for both.
                                var user = notifyUser.Split('\\');
                                var userId = await _userManagementService.GetUserIdByIdentifierAndDomain(user.Last(), user.First());
                                var email = await _emailManagementService.GetEmailForAccount(user.Last(), user.First());
                                // Notify-users with no email address get no mail and are otherwise
                                // skipped without error.
                                if (!string.IsNullOrWhiteSpace(email))
                                {
                                    // A custom DeniedMessage takes precedence over the default
                                    // text. Its "{denycomment}" placeholder is replaced with the
                                    // voter's comment, and a null comment removes the placeholder.
                                    if (!string.IsNullOrEmpty(details.DeniedMessage))
                                    {
                                        var notifyUserDenyMessage = details.DeniedMessage.Replace("{denycomment}", votingDetails.Comment);

                                        await _emailManagementService.SendMail(email, await _languageManagementService.TranslateString(denySubject, userId, TranslateTypesEnum.UpperFirstLetters),
                                            notifyUserDenyMessage);
                                    }
                                    else if (details.SendDefaultMails)
                                    {
                                        // The default text is the translated "deny_comment" label
                                        // plus the comment. When there is no comment, the next
                                        // block builds "Workflow '<name>' " plus the translated
                                        // "has_been_denied".
                                        var notifyUserDenyMessage = string.IsNullOrEmpty(votingDetails.Comment) ? string.Empty : await _languageManagementService.TranslateString("deny_comment", userId) + ": " + votingDetails.Comment;
                                        if (string.IsNullOrWhiteSpace(notifyUserDenyMessage))
                                        {
                                            var wfName = await GetWorkflowNameByIdForUser(wfId, userId);
                                            notifyUserDenyMessage = "Workflow '" + wfName + "' " + await _languageManagementService.TranslateString("has_been_denied", userId);
                                        }

                                        await _emailManagementService.SendMail(email, await _languageManagementService.TranslateString(denySubject, userId, TranslateTypesEnum.UpperFirstLetters),
                                            notifyUserDenyMessage);
                                    }
                                }
                            }
                        }
                    }

                    // The submitter gets the same choice of custom or default text, translated for
                    // IdGroupChildSubmittedBy. Unlike the notify-user mails, the subject here is
                    // translated without UpperFirstLetters.
                    if (!string.IsNullOrEmpty(details.DeniedMessage))
                    {
                        var content = details.DeniedMessage.Replace("{denycomment}", votingDetails.Comment);
                        await _emailManagementService.SendMail(details.SubmitterEmail,
                            await _languageManagementService.TranslateString(denySubject, details.IdGroupChildSubmittedBy), content);
                    }
                    else if (details.SendDefaultMails)
                    {
                        var content = string.IsNullOrEmpty(votingDetails.Comment) ? string.Empty : await _languageManagementService.TranslateString("deny_comment", details.IdGroupChildSubmittedBy) + ": " + votingDetails.Comment;
                        if (string.IsNullOrWhiteSpace(content))
                        {
                            var wfName = await GetWorkflowNameByIdForUser(wfId, details.IdGroupChildSubmittedBy);
                            content = "Workflow '" + wfName + "' " + await _languageManagementService.TranslateString("has_been_denied", details.IdGroupChildSubmittedBy);
                        }

                        await _emailManagementService.SendMail(details.SubmitterEmail,
                            await _languageManagementService.TranslateString(denySubject, details.IdGroupChildSubmittedBy), content);
                    }

                    // A set IdRole marks a role-based approval, looked up as
                    // WorkflowTypeEnum.Approval. Otherwise the approval is value-based and handled
                    // in the else branch.
                    if (details.IdRole != null)
                    {
                        var activityDetails = (await _approvalManagementService.GetSpecialPersistedWorkflows(null, null, WorkflowTypeEnum.Approval, details.WfGuid)).FirstOrDefault();
                        // With ContinueExecution the workflow resumes with Approved=false.
                        // Otherwise the approval is stopped and the vote is sent with Abort=true,
                        // and that also happens when no persisted workflow is found.
                        if (activityDetails != null && activityDetails.ContinueExecution)
                        {
                            votingDetails.ResumeWf = true;
                            votingDetails.Approved = false;
                            await SendApprovalVoteWithBookmark(details, activityDetails, votingDetails);
                        }
                        else
                        {
                            // The approval is stopped before the abort vote is sent.
                            await _approvalManagementService.StopApprovalFromActivity(details.Id);
                            votingDetails.Abort = true;
                            await SendApprovalVoteWithBookmark(details, activityDetails,
                                votingDetails);
                        }
                    }
                    else
                    {
                        // For value-based approvals, ContinueExecution is read from the
                        // ActivityApprovalRole row rather than from the persisted workflow.
                        var appRole = await _flowsterContext.ActivityApprovalRole.FirstOrDefaultAsync(x => x.Id == details.IdActivityApprovalRole);
                        var activityDetails = (await _approvalManagementService.GetSpecialPersistedWorkflows(null, null, WorkflowTypeEnum.ApprovalWithValues, details.WfGuid)).FirstOrDefault();
                        if (appRole.ContinueExecution)
                        {
                            votingDetails.ResumeWf = true;
                            votingDetails.Approved = false;
                            await SendApprovalVoteWithBookmark(details, activityDetails, votingDetails);
                        }
                        else
                        {
                            await _approvalManagementService.StopApprovalFromActivity(details.Id);
                            votingDetails.Abort = true;
                            await SendApprovalVoteWithBookmark(details, activityDetails,
                                votingDetails);
                        }
                    }
                }
                else
                {
                    // Same fallback order as the denial subject, ending in the key
                    // "workflow_approved".
                    var approvedSubject = !string.IsNullOrWhiteSpace(details.ApprovedMailSubject) ? details.ApprovedMailSubject :
                        !string.IsNullOrWhiteSpace(details.NotificationEmailSubject) ? details.NotificationEmailSubject :
                        "workflow_approved";

                    // The workflow type follows IdRole in the same way as the denial branch. The
                    // record is fetched here because both the early return and the final resume
                    // send it.
                    var activityDetails = (await _approvalManagementService.GetSpecialPersistedWorkflows(null, null,
                        details.IdRole != null ? WorkflowTypeEnum.Approval : WorkflowTypeEnum.ApprovalWithValues,
                        details.WfGuid)).FirstOrDefault();

                    // While more votes are still needed, no status is changed and no mail is sent.
                    // Value-based approvals (no IdRole) still forward this vote with
                    // ResumeWf=false, while role-based ones return without sending anything.
                    if (await _approvalManagementService.IsVoteNeededForActivityApproval(details))
                    {
                        if (details.IdRole == null)
                        {
                            votingDetails.ResumeWf = false;
                            await SendApprovalVoteWithBookmark(details, activityDetails, votingDetails);
                        }
                        return;
                    }

                    // Reached only when no further vote is needed, so the approval is final.
                    await _approvalManagementService.ChangeStatusForApprovalFromActivity(details.WfGuid,
                        ApprovalDetailsStatusEnum.approved.ToString());

                    if (!string.IsNullOrWhiteSpace(details.NotifyUser))
                    {
                        var notifyUsersList = details.NotifyUser.Split(';');
                        foreach (var notifyUser in notifyUsersList)
                        {
                            if (!string.IsNullOrWhiteSpace(notifyUser))
                            {
                                var user = notifyUser.Split('\\');
                                var userId = await _userManagementService.GetUserIdByIdentifierAndDomain(user.Last(), user.First());
                                var email = await _emailManagementService.GetEmailForAccount(user.Last(), user.First());
                                if (!string.IsNullOrWhiteSpace(email))
                                {
                                    if (!string.IsNullOrEmpty(details.ApprovedMessage))
                                    {
                                        // ApprovedMessage is sent as is, with no placeholder
                                        // replacement.
                                        var notifyUserApprovedMessage = details.ApprovedMessage;

                                        await _emailManagementService.SendMail(email,
                                            await _languageManagementService.TranslateString(approvedSubject, userId, TranslateTypesEnum.UpperFirstLetters),
                                            notifyUserApprovedMessage);
                                    }
                                    else if (details.SendDefaultMails)
                                    {
                                        // The workflow name is looked up for the submitter's id,
                                        // while the rest of the text and the subject are
                                        // translated for the notified user.
                                        var wfName = await GetWorkflowNameByIdForUser(wfId, details.IdGroupChildSubmittedBy);
                                        // For example "Workflow <name> " plus the translated
                                        // "has_been_approved" plus "."; unlike the denial text,
                                        // the name is not quoted.
                                        var notifyUserApprovedMessage = "Workflow " + wfName + " " + await _languageManagementService.TranslateString("has_been_approved", userId) + ".";

                                        await _emailManagementService.SendMail(email,
                                            await _languageManagementService.TranslateString(approvedSubject, userId, TranslateTypesEnum.UpperFirstLetters),
                                            notifyUserApprovedMessage);
                                    }
                                }
                            }
                        }
                    }

                    if (!string.IsNullOrEmpty(details.ApprovedMessage))
                    {
                        var content = details.ApprovedMessage;
                        await _emailManagementService.SendMail(details.SubmitterEmail,
                            await _languageManagementService.TranslateString(approvedSubject, details.IdGroupChildSubmittedBy), content);
                    }
                    else if (details.SendDefaultMails)
                    {
                        var wfName = await GetWorkflowNameByIdForUser(wfId, details.IdGroupChildSubmittedBy);
                        var content = "Workflow " + wfName + " " + await _languageManagementService.TranslateString("has_been_approved", details.IdGroupChildSubmittedBy) + ".";


                        await _emailManagementService.SendMail(details.SubmitterEmail,
                            await _languageManagementService.TranslateString(approvedSubject, details.IdGroupChildSubmittedBy), content);
                    }

                    // The final step resumes the workflow with Approved=true, after all approval
                    // mails have gone out.
                    votingDetails.ResumeWf = true;
                    votingDetails.Approved = true;
                    await SendApprovalVoteWithBookmark(details, activityDetails, votingDetails);
                }
            }
            catch
            {
                // Marks the approval as error and swallows the exception, so the caller cannot
                // tell that the approval failed.
                await _approvalManagementService.ChangeStatusForApprovalFromActivity(details.WfGuid,
                    ApprovalDetailsStatusEnum.error.ToString());
            }
        }


        /// <summary>
        /// Returns false when no pending row exists for guid or when an exception was logged.
        /// Otherwise it returns true, even if no approval detail needed cleanup.
        /// </summary>
        public async Task<bool> ResumeIdleWorkflow(string guid, byte[] value)
        {
            try
            {
                var pendingWf = await _flowsterContext.PendingWorkflows.FirstOrDefaultAsync(p => p.WfGuid == guid);
                if (pendingWf == null)
                    return false;

                // The resume flag, the payload and the "handled" status are stored on the pending
                // row.
                pendingWf.RequiresResume = true;
                pendingWf.ResumeValue = value;
                pendingWf.Status = "handled";
                // The instance row is matched by comparing its Id as a string with guid, and the
                // most recently updated one is kept.
                var instances = await _flowsterContext.InstancesTable.Where(x => x.Id.ToString() == guid).OrderBy(x => x.LastUpdated).LastOrDefaultAsync();

                // The value stays null when no instance row exists.
                pendingWf.BlockingBookmarkName = instances?.BlockingBookmarks;

                // Saved before the cleanup below, so the resume request stays stored even if the
                // cleanup later throws and the method returns false.
                await _flowsterContext.SaveChangesAsync();

                ////ako je workflow pending - zavrsavamo activityApproval
                var appDetail = await _flowsterContext.ActivityApprovalDetail.Where(x => x.WfGuid == guid).OrderBy(x => x.Id).LastOrDefaultAsync();
                // Only the latest approval detail for the workflow (highest Id) is considered.
                if (appDetail != null)
                {
                    // Only wait-for-more-input approvals are cleaned up. Other approval types are
                    // left untouched.
                    if (appDetail.ActivityType == ActivityType.WaitForMoreInput)
                    {
                        await _approvalManagementService.StopApprovalFromActivity(appDetail.Id);
                        // Checks the database again after StopApprovalFromActivity, and removes
                        // records only if the detail row is still present.
                        if (_flowsterContext.ActivityApprovalDetail.Any(x => x.Id == appDetail.Id))
                        {
                            var votes = _flowsterContext.ActivityApprovalVote.Where(x => x.IdActivityApprovalDetail == appDetail.Id).ToList();

                            // The detail, its votes and the instance row are removed together in
                            // the single SaveChangesAsync below.
                            _flowsterContext.ActivityApprovalDetail.Remove(appDetail);
                            _flowsterContext.ActivityApprovalVote.RemoveRange(votes);
                            if (instances != null)
                                _flowsterContext.InstancesTable.Remove(instances);

                            await _flowsterContext.SaveChangesAsync();
                        }
                    }
                }

                return true;

            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ResumeIdleWorkflow", ex);
            }
            return false;
        }

        /// <summary>
        /// A null argument leaves its flag unchanged. For example (5, true, null) sets only
        /// NotifiedByMail on detail 5. Returns false when no detail has that id.
        /// </summary>
        public async Task<bool> UpdateWorkflowLogNotifiedByEmail(int approvalId, bool? notifiedByMail, bool? notifiedByMailForExpired)
        {
            try
            {
                var result = await _flowsterContext.ActivityApprovalDetail.FirstOrDefaultAsync(x => x.Id == approvalId);
                if (result != null)
                {
                    if (notifiedByMail.HasValue)
                    {
                        result.NotifiedByMail = notifiedByMail;
                    }
                    if (notifiedByMailForExpired.HasValue)
                    {
                        result.NotifiedByMailForExpired = notifiedByMailForExpired;
                    }

                    // The save also runs when both arguments are null, even though no flag was
                    // changed.
                    await _flowsterContext.SaveChangesAsync();

                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("UpdateWorkflowLogNotifiedByEmail()", ex);
                // Unlike ResumeIdleWorkflow, the exception is logged and then rethrown, so the
                // caller still sees the failure.
                throw ex;
            }
        }
    }
}
