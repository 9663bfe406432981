/*
 * Handles a workflow that has gone idle on bookmarks with known name prefixes: it reports the
 * bookmark to the agent REST API and passes the resulting workflow state back to the caller
 * through a ref parameter. Persist-until and wait-for-event bookmarks are only reported.
 * Wait-for-input, role-approval and approval-with-values bookmarks also read settings from the
 * owning activity's non-public members by reflection and parse values encoded in the bookmark
 * name. With those settings the code finds this run's entry in the agent's running-timestamp list,
 * registers approvals and sends notification mails through the API, or aborts the workflow when no
 * approver or role is found. For a resumed approval-with-values bookmark it merges the activity's
 * updated parameters into the stored running-workflow parameters and hands resume and abort
 * requests back through the ref flags.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Mail;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using Newtonsoft.Json;
using System;
using System.Activities;
using System.Activities.DurableInstancing;
using System.Activities.Hosting;
using System.Activities.XamlIntegration;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ExecutionAgent.Classes
{
    public partial class Runtime
    {
        /// <summary>
        /// Returns true when one of the RALVIDOR bookmark kinds was handled here, and false when
        /// none was found or a branch fell through without handling it. wfStateEnum is overwritten
        /// by each matching branch in turn, so the last branch reached decides the state.
        /// requestComplete and requestAbort are only assigned on the resumed approval-with-values
        /// path; on every other path they keep the caller's values.
        /// </summary>
        private bool handlePersistedSpecialOperations(WorkflowStartParametersDto parameters, int tenantId, WorkflowApplicationIdleEventArgs e, WorkflowApplication workflowApplication, ref bool requestComplete, ref bool requestAbort, ref WorkflowStateEnum wfStateEnum)
        {
            // Persist-until is checked first and returns at once, so a bookmark set holding both
            // this and an approval bookmark is handled only as persisted.
            if (e.Bookmarks.Any(x => x.BookmarkName.StartsWith("RALVIDORPersistUntil")))
            {
                wfStateEnum = WorkflowStateEnum.PersistedUntil;
                // Sends the run's Guid and the name of the first matching bookmark so the server
                // can record what the run waits on. Wait() blocks the idle handler until the call
                // ends, and the returned bool is not inspected.
                Communication.CallAsync<bool>("/api/Agent/UpdatePendingWorkflowBookmark", MethodEnum.POST, new Tuple<string, string>(parameters.Guid, e.Bookmarks.Select(x => x.BookmarkName).FirstOrDefault(x => x.StartsWith("RALVIDORPersistUntil")))).Wait();
                return true;
            }
            // Wait-for-event also returns right after reporting, so no notification or approval
            // work runs for it.
            if (e.Bookmarks.Any(x => x.BookmarkName.StartsWith("RALVIDORWaitingForEvent")))
            {
                wfStateEnum = WorkflowStateEnum.WaitingForEvent;
                Communication.CallAsync<bool>("/api/Agent/UpdatePendingWorkflowBookmark", MethodEnum.POST, new Tuple<string, string>(parameters.Guid, e.Bookmarks.Select(x => x.BookmarkName).FirstOrDefault(x => x.StartsWith("RALVIDORWaitingForEvent")))).Wait();
                return true;
            }
            // Unlike the two checks above, this one and the next do not return. Control continues
            // to the detailed handling further down, which reads the same bookmarks again.
            if (e.Bookmarks.Any(x => x.BookmarkName.StartsWith("RALVIDORWaitingBookmark")))
            {
                wfStateEnum = WorkflowStateEnum.WaitingForEvent;
                // The lookup uses the shorter "RALVIDORWaiting" prefix. Any
                // "RALVIDORWaitingForEvent" bookmark has already returned above, so this picks the
                // first remaining bookmark whose name starts with "RALVIDORWaiting".
                Communication.CallAsync<bool>("/api/Agent/UpdatePendingWorkflowBookmark", MethodEnum.POST, new Tuple<string, string>(parameters.Guid, e.Bookmarks.Select(x => x.BookmarkName).FirstOrDefault(x => x.StartsWith("RALVIDORWaiting")))).Wait();
            }
            // The "RALVIDORActivityApproval" prefix matches both plain approval bookmarks and
            // approval-with-values bookmarks, including resumed ones. All of these are therefore
            // reported to the server before the detailed handling.
            if (e.Bookmarks.Any(x => x.BookmarkName.StartsWith("RALVIDORActivityApproval")))
            {
                wfStateEnum = WorkflowStateEnum.WaitingForEvent;
                Communication.CallAsync<bool>("/api/Agent/UpdatePendingWorkflowBookmark", MethodEnum.POST, new Tuple<string, string>(parameters.Guid, e.Bookmarks.Select(x => x.BookmarkName).FirstOrDefault(x => x.StartsWith("RALVIDORActivityApproval")))).Wait();
            }

            // Each lookup takes the first bookmark with its prefix. Extra bookmarks of the same
            // kind in the same idle event are ignored by the handling below.
            BookmarkInfo waitforInputBookmark = e.Bookmarks.FirstOrDefault(x => x.BookmarkName.StartsWith("RALVIDORWaitingBookmark"));
            // "RALVIDORActivityApprovalBookmark" and "RALVIDORActivityApprovalWithValuesBookmark"
            // diverge right after "Approval", so neither prefix matches the other kind.
            BookmarkInfo approvalActivityBookmark = e.Bookmarks.FirstOrDefault(x => x.BookmarkName.StartsWith("RALVIDORActivityApprovalBookmark"));
            BookmarkInfo approvalWithValuesBookmark = e.Bookmarks.FirstOrDefault(x => x.BookmarkName.StartsWith("RALVIDORActivityApprovalWithValuesBookmark"));
            // For runs started from the designer, the state is set and the bookmark reported
            // above, but the method returns before any activity inspection, approval registration,
            // mail or abort.
            if (parameters.RunningFromDesigner && (waitforInputBookmark != null || approvalActivityBookmark != null || approvalWithValuesBookmark != null))
            {
                return true;
            }
            if (waitforInputBookmark != null)
            {
                // The wait-for-input branch sets this state before doing anything that can fail,
                // so the caller still sees WaitingForMoreInput if the rest of the branch throws.
                wfStateEnum = WorkflowStateEnum.WaitingForMoreInput;
                try
                {
                    // These defaults stay in force whenever reflection or bookmark parsing below
                    // fails. An empty mail text and sendDefaultMails false mean no mails are sent
                    // later.
                    var emailNotificationText = "";
                    var notificationText = "";
                    var assignedUsers = new List<string>();
                    // -1 is the value stored as DaysValid when the bookmark carries no readable
                    // "_DaysValid{...}" part.
                    var idleDays = -1;
                    var activityDisplayName = "";
                    var sendDefaultMails = false;
                    List<ParameterLogVM> paramActionLog = new List<ParameterLogVM>();
                    // This outer try covers the activity-id parsing as well. A bookmark name
                    // without braces gives IndexOf -1, so Substring gets a negative length, and
                    // that failure lands in the log call below with all defaults kept.
                    try
                    {
                        try
                        {
                            // Building the definition's metadata makes its activity tree walkable
                            // before FindActivity searches it. A failure is only logged and the
                            // search is tried anyway.
                            WorkflowInspectionServices.CacheMetadata(workflowApplication.WorkflowDefinition);
                        }
                        catch
                        {
                            AppGlobal.LogInfo("waitforInputBookmark: Problems check if Data is Cached for WF: " + parameters.WorkflowDisplayName);
                        }

                        var startIndex = waitforInputBookmark.BookmarkName.IndexOf("{") + 1;
                        var endIndex = waitforInputBookmark.BookmarkName.IndexOf("}");
                        var activityId = waitforInputBookmark.BookmarkName.Substring(startIndex, endIndex - startIndex);

                        // The activity is looked up by the bookmark owner's display name together
                        // with the parsed id. When it is not found, every activity-derived value
                        // keeps its default and the branch goes on with those.
                        var act = FindActivity(workflowApplication.WorkflowDefinition, waitforInputBookmark.OwnerDisplayName, activityId);
                        if (act != null)
                        {
                            try
                            {
                                // Reads the activity's private "sessionVariables" field. An
                                // activity type without that field gives null here and the block
                                // is skipped.
                                FieldInfo sessionVariables = act.GetType().GetField("sessionVariables", BindingFlags.NonPublic | BindingFlags.Instance);
                                if (sessionVariables != null)
                                {
                                    // Each non-null session variable becomes one name/value entry
                                    // in paramActionLog. Null values are left out.
                                    foreach (var sessionVar in (sessionVariables.GetValue(act) as Dictionary<string, object>))
                                    {
                                        if (sessionVar.Value != null)
                                        {
                                            // Only the exact type Collection<Collection<string>>
                                            // is flattened. Any other value, including derived
                                            // collection types, goes through ToString below.
                                            if (sessionVar.Value.GetType() == typeof(Collection<Collection<string>>))
                                            {
                                                var nestedValueChain = "";
                                                var delimiter = ",";
                                                foreach (var values in (sessionVar.Value as Collection<Collection<string>>))
                                                {
                                                    foreach (var element in values)
                                                    {
                                                        // Each inner string loses its leading and trailing
                                                        // commas and gets one comma appended. For [["a,",
                                                        // "b"], ["c"]] the chain grows to "a,b,c,".
                                                        // delimiter is fixed to ",", so the conditionals
                                                        // always yield ','.
                                                        nestedValueChain += element.TrimStart(new[] { ',', delimiter.Length > 0 ? delimiter[0] : ',' }).TrimEnd(new[] { delimiter.Length > 0 ? delimiter[0] : ',' }) + delimiter;
                                                    }
                                                }
                                                // The final TrimEnd removes the trailing comma, so
                                                // the example above is logged as "a,b,c".
                                                paramActionLog.Add(new ParameterLogVM { Name = sessionVar.Key, Value = nestedValueChain.TrimEnd(new[] { delimiter.Length > 0 ? delimiter[0] : ',' }) });
                                            }
                                            else
                                            {
                                                paramActionLog.Add(new ParameterLogVM { Name = sessionVar.Key, Value = sessionVar.Value.ToString() });
                                            }
                                        }
                                    }
                                }
                            }
                            catch
                            {
                                AppGlobal.LogInfo("approvalWithValuesBookmark: Problems to get the sessionVariables for WF: " + parameters.WorkflowDisplayName);
                            }
                            try
                            {
                                // The mail text is a non-public property read by reflection. If
                                // the property is missing, GetProperty returns null and GetValue
                                // throws; the catch logs this and emailNotificationText stays
                                // empty.
                                var emailNotificationMessage = act.GetType().GetProperty("_emailNotificationText", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(act) as String;
                                emailNotificationText = emailNotificationMessage;
                            }
                            catch
                            {
                                AppGlobal.LogInfo("waitforInputBookmark: Problems try to get the email msg for WF: " + parameters.WorkflowDisplayName);
                            }
                            try
                            {
                                var notification = act.GetType().GetProperty("_notificationText", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(act) as String;
                                notificationText = notification;
                            }
                            catch
                            {
                                AppGlobal.LogInfo("waitforInputBookmark: Problems try to get the notification msg for WF: " + parameters.WorkflowDisplayName);
                            }
                            // The name marker is spelled "_AssingedUser{" and must match the
                            // bookmark names exactly as produced.
                            if (waitforInputBookmark.BookmarkName.Contains("_AssingedUser{"))
                            {
                                assignedUsers = waitforInputBookmark.BookmarkName.Split(new[] { "_AssingedUser{" }, StringSplitOptions.None).Last().Split('}').First().Replace("{", "").Replace("}", "").Split(';').ToList();
                            }
                            if (waitforInputBookmark.BookmarkName.Contains("_DaysValid{"))
                            {
                                // The days value is read the same way. "_DaysValid{3}" gives 3,
                                // and a non-numeric value such as "_DaysValid{x}" falls back to
                                // -1.
                                if (!int.TryParse(waitforInputBookmark.BookmarkName.Split(new[] { "_DaysValid{" }, StringSplitOptions.None).Last().Split('}').First().Replace("{", "").Replace("}", ""), out idleDays))
                                {
                                    idleDays = -1;
                                }
                            }
                            // Default mails are enabled just by the presence of "_MailsEnabled"
                            // anywhere in the bookmark name.
                            sendDefaultMails = waitforInputBookmark.BookmarkName.Contains("_MailsEnabled");
                            activityDisplayName = act.DisplayName;
                        }
                    }
                    catch
                    {
                        // Any failure above is only logged. The code then continues to the
                        // approval insert with whatever values were collected so far.
                        AppGlobal.LogInfo("Problems waitforInputBookmark for WF: " + parameters.WorkflowDisplayName);
                    }
                    // The agent's running-workflow list supplies the record whose Guid keys the
                    // approval and whose group-child data identifies the submitter.
                    var timestamps = global::ExecutionAgent.ExecutionAgentService.GetTimestampsRunningForAll();
                    // The preferred match is a started run of the same tenant, workflow
                    // identifier, display name and group child. This can match another started run
                    // of the same workflow by the same submitter, which is why a second lookup by
                    // this runtime's own Guid follows.
                    var timestamp = timestamps.FirstOrDefault(mg => mg.IdTenant_Host == tenantId && mg.WorkflowIdentifier == parameters.WorkflowIdentifier && mg.WorkflowDisplayName == parameters.WorkflowDisplayName && mg.Status == (int)WorkflowStateEnum.Started && mg.IdGroupChild == parameters.IdGroupChild);
                    // The fallback is the entry whose Guid equals this runtime's _wfguid, and it
                    // is used only when the match above found nothing.
                    var workflow = timestamps.FirstOrDefault(x => x.Guid == _wfguid.ToString());
                    if (timestamp != null || workflow != null)
                    {
                        // If neither lookup found a record, the whole notification and approval
                        // block is skipped and the branch still returns true.
                        if (timestamp == null) { timestamp = workflow; }
                        // The subject and the content values are translation keys resolved by the
                        // mail endpoint, not literal text.
                        var m = new SendMailWithTranslationsModel
                        {
                            EmailSubject = "workflow_waiting_notification",

                        };
                        // Custom activity text replaces the standard "waiting for input" body.
                        // Only without it are the workflow name and the inbox hint set.
                        if (!string.IsNullOrWhiteSpace(emailNotificationText))
                        {
                            m.EmailExtraContent = emailNotificationText;
                        }
                        else
                        {
                            m.WorkflowName = parameters.WorkflowDisplayName;
                            m.EmailContent = "is_waiting_for_more_input_visit_inbox";
                        }

                        var assignedUserDetails = new List<(string, string, string)>();
                        // Looks up the submitter's address from the matched record's group-child
                        // identifier and id. .Result blocks, and a failed call throws here and
                        // ends the branch in the catch below.
                        var emailAddress = Communication.CallAsync<string>("/api/Agent/GetEmailForAccount", MethodEnum.POST, new KeyValuePair<string, int>(timestamp.GroupChildIdentifier, timestamp.IdGroupChild)).Result;
                        // The else further down belongs to the inner "if (assignedUsers.Any())".
                        // The submitter is addressed only when mails are enabled or custom text
                        // exists and no assigned users were parsed.
                        if (sendDefaultMails || !string.IsNullOrWhiteSpace(emailNotificationText))
                            if (assignedUsers.Any())
                            {
                                foreach (var u in assignedUsers)
                                {
                                    if (!string.IsNullOrWhiteSpace(u))
                                    {
                                        var assignedEmail = Communication.CallAsync<string>("/api/Agent/GetEmailForAccountByDomain", MethodEnum.POST, new KeyValuePair<string, string>(u.Split('\\').Last(), u.Split('\\').First())).Result;
                                        assignedUserDetails.Add((assignedEmail, u.Split('\\').First(), u.Split('\\').Last()));
                                    }
                                }
                            }
                            else
                            {
                                // Without assigned users the mail model is addressed to the
                                // submitter, using the matched record's group-child id and the
                                // address fetched above.
                                m.UserId = timestamp.IdGroupChild;
                                m.EmailAddress = emailAddress;
                            }
                        // All() is true for an empty list, so the abort is requested both when
                        // every parsed entry is blank and when the bookmark had no
                        // "_AssingedUser{" part. Execution still continues to the approval insert
                        // below.
                        if (assignedUsers.All(x => string.IsNullOrWhiteSpace(x)))
                        {
                            workflowApplication.Abort("No valid assigned users could be found");
                        }
                        // Registers the wait-for-input approval under the matched record's Guid,
                        // with status toBeApproved and the days, texts and mail flag gathered
                        // above. The continuation runs once the insert task finishes, whatever its
                        // outcome.
                        Communication.CallAsync<int>("/api/Agent/InsertApprovalFromActivity", MethodEnum.POST, new KeyValuePair<string, ActivityApprovalDetail>(timestamp.Guid, new ActivityApprovalDetail { IdGroupChildSubmittedBy = parameters.IdGroupChild, SubmitterEmail = emailAddress, Status = RALVIDOR.Flowster.RestApi.Infrastructure.Enums.ApprovalDetailsStatusEnum.toBeApproved.ToString(), DaysValid = idleDays, EmailContent = emailNotificationText, ExcludeInitUser = false, ActivityDisplayName = activityDisplayName, NotificationText = notificationText, SendDefaultMails = sendDefaultMails, ActivityType = ActivityType.WaitForMoreInput })).ContinueWith<Task>(task =>
                        {
                            try
                            {
                                // The mail loop runs inside the insert's continuation, so no mail
                                // is posted before the approval row has been requested.
                                foreach (var assignedUser in assignedUserDetails)
                                {
                                    try
                                    {
                                        // A mail is posted once for each assigned user whose
                                        // looked-up address is not blank, and only when default
                                        // mails are enabled or custom text exists. The same model
                                        // m is sent each time.
                                        if ((sendDefaultMails || !string.IsNullOrWhiteSpace(emailNotificationText)) && !string.IsNullOrWhiteSpace(assignedUser.Item1))
                                        {
                                            Communication.CallAsync<HttpStatusCode>("/api/Agent/SendMailNotificationWithTranslations", MethodEnum.POST, m).Wait();
                                        }
                                    }
                                    catch
                                    {
                                        // A failed mail for one user is logged and the loop moves
                                        // on to the next user.
                                        AppGlobal.LogInfo("Issue sending email to" + assignedUser.Item2 + "\\" + assignedUser.Item3 + "for Waiting for Input Notification WFGUID:" + parameters.Guid);
                                    }
                                }
                            }
                            catch
                            {

                            }
                            // The continuation is typed to return a Task, and null is returned.
                            // The Wait() below therefore waits for the continuation body, which
                            // itself waits on every mail call.
                            return null;
                        }).Wait();

                    }
                    // Reached after the notification block or after it was skipped for lack of a
                    // timestamp record. Only an exception escaping to the catch stops the method
                    // from returning true here.
                    return true;
                }
                catch (Exception ex)
                {
                    // On an exception the branch falls through to the later checks. The state
                    // stays WaitingForMoreInput unless a later branch overwrites it, and the
                    // method can end up returning false.
                    AppGlobal.LogException("Idle.CheckWaitingForMoreInputActivities", ex);
                }
            }

            if (approvalActivityBookmark != null)
            {
                // The approval branch overwrites any state set by the wait-for-input branch that
                // fell through above.
                wfStateEnum = WorkflowStateEnum.WaitingForApproval;

                try
                {
                    var emailNotificationText = "";
                    var notifyUserText = "";
                    var approvedMsgText = "";
                    var deniedMsgText = "";
                    var expiredMsgText = "";
                    var activityDisplayName = "";
                    var sendDefaultMails = false;
                    try
                    {
                        try
                        {
                            // Same preparation as in the wait-for-input branch: cache the metadata
                            // so FindActivity can search the tree, and only log a failure.
                            WorkflowInspectionServices.CacheMetadata(workflowApplication.WorkflowDefinition);
                        }
                        catch
                        {
                            AppGlobal.LogInfo("approvalActivityBookmark: Problems check if Data is Cached for WF: " + parameters.WorkflowDisplayName);
                        }
                        WorkflowInspectionServices.GetActivities(workflowApplication.WorkflowDefinition).GetEnumerator();
                        var startIndex = approvalActivityBookmark.BookmarkName.IndexOf("{") + 1;
                        var endIndex = approvalActivityBookmark.BookmarkName.IndexOf("}");
                        // The id is the text between the first pair of braces, parsed as in the
                        // wait-for-input branch and failing the same way when braces are missing.
                        var activityId = approvalActivityBookmark.BookmarkName.Substring(startIndex, endIndex - startIndex);
                        var act = FindActivity(workflowApplication.WorkflowDefinition, approvalActivityBookmark.OwnerDisplayName, activityId);
                        if (act != null)
                        {
                            try
                            {
                                // Each activity text is read in its own try, so one missing
                                // property only leaves that value empty and logs it without
                                // affecting the others.
                                var emailNotificationMessage = act.GetType().GetProperty("_emailNotificationText", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(act) as String;
                                emailNotificationText = emailNotificationMessage;
                            }
                            catch
                            {
                                AppGlobal.LogInfo("approvalActivityBookmark: Problems to get the email msg for WF: " + parameters.WorkflowDisplayName);
                            }
                            try
                            {
                                var deniedMsg = act.GetType().GetProperty("_deniedMessage", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(act) as String;
                                deniedMsgText = deniedMsg;
                            }
                            catch
                            {
                                AppGlobal.LogInfo("approvalActivityBookmark: Problems to get deniedMessage for WF: " + parameters.WorkflowDisplayName);
                            }
                            try
                            {
                                var approvedMsg = act.GetType().GetProperty("_approvedMessage", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(act) as String;
                                approvedMsgText = approvedMsg;
                            }
                            catch
                            {
                                AppGlobal.LogInfo("approvalActivityBookmark: Problems to get approvedMessage for WF: " + parameters.WorkflowDisplayName);
                            }
                            try
                            {
                                var expiredMsg = act.GetType().GetProperty("_expiredMessage", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(act) as String;
                                expiredMsgText = expiredMsg;
                            }
                            catch
                            {
                                AppGlobal.LogInfo("approvalActivityBookmark: Problems to get expiredMessage for WF: " + parameters.WorkflowDisplayName);
                            }
                            try
                            {
                                var notifyUser = act.GetType().GetProperty("_notifyUser", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(act) as String;
                                notifyUserText = notifyUser;
                            }
                            catch
                            {
                                AppGlobal.LogInfo("approvalActivityBookmark: Problems to get get the notify by email props for WF: " + parameters.WorkflowDisplayName);
                            }
                            // As for wait-for-input, default mails are enabled only by
                            // "_MailsEnabled" in the bookmark name.
                            sendDefaultMails = approvalActivityBookmark.BookmarkName.Contains("_MailsEnabled");
                            activityDisplayName = act.DisplayName;
                        }
                    }
                    catch
                    {
                        AppGlobal.LogInfo("approvalActivityBookmark: Problems for WF: " + parameters.WorkflowDisplayName);
                    }
                    var timestamps = global::ExecutionAgent.ExecutionAgentService.GetTimestampsRunningForAll();

                    // null, 1 and false are the values kept when the bookmark name does not match
                    // the pattern below.
                    string selectedRole = null;
                    var days = 1;
                    bool continueExecution = false;
                    // Named groups, after the first brace pair, are role, days and continue flag.
                    // Example: "RALVIDORActivityApprovalBookmark_x{id}_{Mgrs}_{5}_{true}" gives
                    // role "Mgrs", days 5 and continueExecution true.
                    Regex Rg = new Regex("RALVIDORActivityApprovalBookmark_(.*?){(?<IdVal>(.*?)*)}_{(?<RoleVal>(.*?)*)}_{(?<DaysVal>[0-9]*)}_{(?<ContinueVal>[\\w]*)}(.*?)");
                    // The first match that parses fully ends the loop. If bool.Parse throws on a
                    // flag other than true or false (any case), the role and days from that match
                    // stay assigned and the next match, if any, is tried.
                    foreach (Match m in Rg.Matches(approvalActivityBookmark.BookmarkName))
                    {
                        try
                        {
                            selectedRole = m.Groups["RoleVal"].Value;
                            // DaysVal allows an empty digit run. "{}" then fails TryParse and days
                            // falls back to 1.
                            if (!int.TryParse(m.Groups["DaysVal"].Value, out days))
                            {
                                days = 1;
                            }
                            continueExecution = bool.Parse(m.Groups["ContinueVal"].Value);
                            break;
                        }
                        catch { }
                    }
                    // Same record lookup as in the wait-for-input branch: same tenant, workflow,
                    // display name, started status and group child, with this run's own Guid as
                    // fallback.
                    var timestamp = timestamps.FirstOrDefault(mg => mg.IdTenant_Host == tenantId && mg.WorkflowIdentifier == parameters.WorkflowIdentifier && mg.WorkflowDisplayName == parameters.WorkflowDisplayName && mg.Status == (int)WorkflowStateEnum.Started && mg.IdGroupChild == parameters.IdGroupChild);
                    var workflow = timestamps.FirstOrDefault(x => x.Guid == _wfguid.ToString());
                    if (timestamp != null || workflow != null)
                    {
                        // Without any matching record nothing below runs, and the method goes on
                        // to the approval-with-values check and then returns false.
                        if (timestamp == null) { timestamp = workflow; }
                        // Fetches every role with .Result and picks the first whose name equals
                        // the role parsed from the bookmark. A null or unmatched role name leaves
                        // roleFromDb null.
                        Role roleFromDb = Communication.CallAsync<List<Role>>("/api/Agent/GetRoles", MethodEnum.POST, null).Result.FirstOrDefault(role => role.Name == selectedRole);
                        if (roleFromDb != null)
                        {
                            // The email lookup is started, but the method returns true without
                            // waiting for it. Its continuation only returns null.
                            Communication.CallAsync<string>("/api/Agent/GetEmailForAccount", MethodEnum.POST, new KeyValuePair<string, int>(timestamp.GroupChildIdentifier, timestamp.IdGroupChild)).ContinueWith<Task>(task =>
                            {
                                return null;
                            });
                            return true;
                        }
                        else
                        {
                            // When the named role is missing the workflow is aborted. The method
                            // does not return here and falls through to the later checks.
                            workflowApplication.Abort("The specified role: '" + selectedRole + "' could not be found");
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure is logged and control falls through, leaving the state
                    // WaitingForApproval unless a later branch overwrites it.
                    AppGlobal.LogException("Idle.CheckApprovalActivities", ex);
                }
            }

            if (approvalWithValuesBookmark != null)
            {
                wfStateEnum = WorkflowStateEnum.WaitingForApproval;
                // "RALVIDORActivityApprovalWithValuesBookmarkResumed" also starts with the
                // approval-with-values prefix. Bookmarks with this marker take the resume path in
                // the else block instead of registering a new approval.
                if (!approvalWithValuesBookmark.BookmarkName.Contains("RALVIDORActivityApprovalWithValuesBookmarkResumed"))
                {
                    try
                    {
                        // Every setting read from the activity below starts from these defaults
                        // and keeps them when its own read fails.
                        var emailNotificationText = "";
                        var notificationText = "";
                        var customEscalationText = "";
                        List<string> approvalUsers = new List<string>();
                        List<string> escalationUsers = new List<string>();
                        var activityDisplayName = "";
                        var notifyUserText = "";
                        var approvedMsgText = "";
                        var deniedMsgText = "";
                        var expiredMsgText = "";
                        var sendDefaultMails = false;
                        // Stays null when the activity has no readable integer escalation-days
                        // value.
                        int? escalationDays = null;
                        string notificationEmailSubject = "";
                        string approvedEmailSubject = "";
                        string deniedEmailSubject = "";
                        string expiredEmailSubject = "";
                        string notificationSubject = "";
                        // Collects the activity's session variables as name/value pairs, passed on
                        // with the approval so approvers see the current values.
                        List<ParameterLogVM> paramActionLog = new List<ParameterLogVM>();
                        try
                        {
                            try
                            {
                                WorkflowInspectionServices.CacheMetadata(workflowApplication.WorkflowDefinition);
                            }
                            catch
                            {
                                AppGlobal.LogInfo("approvalWithValuesBookmark: Problems check if Data is Cached for WF: " + parameters.WorkflowDisplayName);
                            }
                            WorkflowInspectionServices.GetActivities(workflowApplication.WorkflowDefinition).GetEnumerator();
                            var startIndex = approvalWithValuesBookmark.BookmarkName.IndexOf("{") + 1;
                            var endIndex = approvalWithValuesBookmark.BookmarkName.IndexOf("}");
                            var activityId = approvalWithValuesBookmark.BookmarkName.Substring(startIndex, endIndex - startIndex);
                            var act = FindActivity(workflowApplication.WorkflowDefinition, approvalWithValuesBookmark.OwnerDisplayName, activityId);
                            if (act != null)
                            {
                                try
                                {
                                    FieldInfo sessionVariables = act.GetType().GetField("sessionVariables", BindingFlags.NonPublic | BindingFlags.Instance);
                                    if (sessionVariables != null)
                                    {
                                        foreach (var sessionVar in (sessionVariables.GetValue(act) as Dictionary<string, object>))
                                        {
                                            if (sessionVar.Value != null)
                                            {
                                                if (sessionVar.Value.GetType() == typeof(Collection<Collection<string>>))
                                                {
                                                    var nestedValueChain = "";
                                                    var delimiter = ",";
                                                    foreach (var values in (sessionVar.Value as Collection<Collection<string>>))
                                                    {
                                                        foreach (var element in values)
                                                        {
                                                            nestedValueChain += element.TrimStart(new[] { ',', delimiter.Length > 0 ? delimiter[0] : ',' }).TrimEnd(new[] { delimiter.Length > 0 ? delimiter[0] : ',' }) + delimiter;
                                                        }
                                                    }
                                                    paramActionLog.Add(new ParameterLogVM { Name = sessionVar.Key, Value = nestedValueChain.TrimEnd(new[] { delimiter.Length > 0 ? delimiter[0] : ',' }) });
                                                }
                                                else
                                                {
                                                    paramActionLog.Add(new ParameterLogVM { Name = sessionVar.Key, Value = sessionVar.Value.ToString() });
                                                }

                                            }
                                        }
                                    }
                                }
                                catch
                                {
                                    AppGlobal.LogInfo("approvalWithValuesBookmark: Problems to get the sessionVariables for WF: " + parameters.WorkflowDisplayName);
                                }
                                #region email notifications
                                // As in the other branches, each message is read in its own try,
                                // so a missing property only blanks that one text.
                                try
                                {
                                    var emailNotificationMessage = act.GetType().GetProperty("_emailNotificationText", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(act) as String;
                                    emailNotificationText = emailNotificationMessage;
                                }
                                catch
                                {
                                    AppGlobal.LogInfo("approvalWithValuesBookmark: Problems to get the email msg for WF: " + parameters.WorkflowDisplayName);
                                }
                                try
                                {
                                    var customEscalationMessage = act.GetType().GetProperty("_customEscalationMessage", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(act) as String;
                                    customEscalationText = customEscalationMessage;
                                }
                                catch
                                {
                                    AppGlobal.LogInfo("approvalWithValuesBookmark: Problems to get the customEscalationMessage for WF: " + parameters.WorkflowDisplayName);
                                }
                                try
                                {
                                    var notificationMsg = act.GetType().GetProperty("_notificationText", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(act) as String;
                                    notificationText = notificationMsg;
                                }
                                catch
                                {
                                    AppGlobal.LogInfo("approvalWithValuesBookmark: Problems to get the notification msg for WF: " + parameters.WorkflowDisplayName);
                                }
                                try
                                {
                                    var deniedMsg = act.GetType().GetProperty("_deniedMessage", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(act) as String;
                                    deniedMsgText = deniedMsg;
                                }
                                catch
                                {
                                    AppGlobal.LogInfo("approvalWithValuesBookmark: Problems to get the deniedMessage for WF: " + parameters.WorkflowDisplayName);
                                }
                                try
                                {
                                    var approvedMsg = act.GetType().GetProperty("_approvedMessage", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(act) as String;
                                    approvedMsgText = approvedMsg;
                                }
                                catch
                                {
                                    AppGlobal.LogInfo("approvalWithValuesBookmark: Problems to get the approvedMessage for WF: " + parameters.WorkflowDisplayName);
                                }
                                try
                                {
                                    var expiredMsg = act.GetType().GetProperty("_expiredMessage", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(act) as String;
                                    expiredMsgText = expiredMsg;
                                }
                                catch
                                {
                                    AppGlobal.LogInfo("approvalWithValuesBookmark: Problems to get the expiredMessage for WF: " + parameters.WorkflowDisplayName);
                                }
                                #endregion
                                #region email subjects
                                // The four subjects share one try. If a property is missing its
                                // GetValue throws, the subjects assigned before it keep their
                                // values and the rest stay empty. For example, a missing
                                // "_approvedSubject" leaves only deniedEmailSubject set.
                                try
                                {
                                    var propDeniedEmail = act.GetType().GetProperty("_deniedSubject", BindingFlags.NonPublic | BindingFlags.Instance);
                                    var propApprovedEmail = act.GetType().GetProperty("_approvedSubject", BindingFlags.NonPublic | BindingFlags.Instance);
                                    var propExpiredEmail = act.GetType().GetProperty("_expiredSubject", BindingFlags.NonPublic | BindingFlags.Instance);
                                    var propNotificationEmail = act.GetType().GetProperty("_notificationEmailSubject", BindingFlags.NonPublic | BindingFlags.Instance);

                                    deniedEmailSubject = propDeniedEmail.GetValue(act) as String;
                                    approvedEmailSubject = propApprovedEmail.GetValue(act) as String;
                                    expiredEmailSubject = propExpiredEmail.GetValue(act) as String;
                                    notificationEmailSubject = propNotificationEmail.GetValue(act) as String;
                                }
                                catch
                                {
                                    AppGlobal.LogInfo("approvalWithValuesBookmark: Problems to get the email subjects for WF: " + parameters.WorkflowDisplayName);
                                }
                                #endregion
                                #region notify by email users and props
                                try
                                {
                                    var notifyUser = act.GetType().GetProperty("_notifyUser", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(act) as String;
                                    notifyUserText = notifyUser;
                                }
                                catch
                                {
                                    AppGlobal.LogInfo("approvalWithValuesBookmark: Problems to get the notify by email props for WF: " + parameters.WorkflowDisplayName);
                                }
                                try
                                {
                                    // Approvers come from a ';'-separated non-public property. A
                                    // null value leaves approvalUsers null through the ?.
                                    // operator.
                                    var users = act.GetType().GetProperty("_approvalUsers", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(act) as String;
                                    // With "_ExcludeInitUser" in the bookmark name, the user who
                                    // started the run is removed from the approvers. The
                                    // comparison lowercases both sides, so "DOM\\Ann" and
                                    // "dom\\ann" are treated as equal.
                                    if (approvalWithValuesBookmark.BookmarkName.Contains("_ExcludeInitUser"))
                                    {
                                        approvalUsers = users?.Split(';').Where(x => x.ToLower() != parameters.WindowsUser.ToLower()).ToList();
                                    }
                                    else
                                    {
                                        approvalUsers = users?.Split(';').ToList();
                                    }
                                }
                                catch
                                {
                                    AppGlobal.LogInfo("approvalWithValuesBookmark: Problems to get the approval users for WF: " + parameters.WorkflowDisplayName);
                                }
                                #region normal props
                                try
                                {
                                    // Escalation users use the same ';'-separated format as the
                                    // approvers but are never filtered by the starting user.
                                    var escalationUsersProp = act.GetType().GetProperty("_approvalEscalationUsers", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(act) as String;
                                    escalationUsers = escalationUsersProp?.Split(';').ToList();
                                }
                                catch
                                {
                                    AppGlobal.LogInfo("approvalWithValuesBookmark: Problems to get the escalation users for WF: " + parameters.WorkflowDisplayName);
                                }
                                try
                                {
                                    // The "as int?" cast yields the value for a boxed int and null
                                    // for any other type.
                                    var escalationDaysProp = act.GetType().GetProperty("_escalationDays", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(act) as int?;
                                    escalationDays = escalationDaysProp;
                                }
                                catch
                                {
                                    AppGlobal.LogInfo("approvalWithValuesBookmark: Problems to get the escalation days for WF: " + parameters.WorkflowDisplayName);
                                }
                                try
                                {
                                    var notificationSubjectProp = act.GetType().GetProperty("_notificationSubject", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(act) as String;
                                    notificationSubject = notificationSubjectProp;
                                }
                                catch
                                {
                                    AppGlobal.LogInfo("approvalWithValuesBookmark: Problems to get the notification subject for WF: " + parameters.WorkflowDisplayName);
                                }
                                #endregion
                                #endregion
                                // Default mails for this approval type also depend only on
                                // "_MailsEnabled" appearing in the bookmark name.
                                sendDefaultMails = approvalWithValuesBookmark.BookmarkName.Contains("_MailsEnabled");
                                activityDisplayName = act.DisplayName;
                            }
                        }
                        catch
                        {
                            AppGlobal.LogInfo("approvalWithValuesBookmark: Problems for WF: " + parameters.WorkflowDisplayName);
                        }
                        var timestamps = global::ExecutionAgent.ExecutionAgentService.GetTimestampsRunningForAll();
                        var days = 1;
                        // roleId first holds the delay count parsed from the bookmark and sent to
                        // the server. It is then replaced by the id the server returns.
                        var roleId = 1;
                        bool continueExecution = false;
                        // 1 and 2 become the two boolean flags in the role request. 0 sets
                        // neither.
                        int approvalBehavior = 0;
                        // Named groups, after the first brace pair, are days, continue flag,
                        // approval behaviour (only 0, 1 or 2) and delay count. Example:
                        // "RALVIDORActivityApprovalWithValuesBookmark_x{id}_{5}_{false}_{1}_{2}"
                        // gives days 5, continueExecution false, approvalBehavior 1 and DelayCount
                        // 2.
                        Regex Rg = new Regex("RALVIDORActivityApprovalWithValuesBookmark_(.*?){(?<IdVal>(.*?)*)}_{(?<DaysVal>[0-9]*)}_{(?<ContinueVal>[\\w]*)}_{(?<ApprovalBehavior>[0-2])}_{(?<DelayCount>[0-9]*)}(.*?)");
                        // The same parse-and-break loop as in the role approval branch. A
                        // non-boolean continue flag makes this match throw and the next match is
                        // tried, with the values already assigned kept.
                        foreach (Match m in Rg.Matches(approvalWithValuesBookmark.BookmarkName))
                        {
                            try
                            {
                                if (!int.TryParse(m.Groups["DaysVal"].Value, out days))
                                {
                                    days = 1;
                                }
                                continueExecution = bool.Parse(m.Groups["ContinueVal"].Value);
                                // The pattern admits only one digit from 0 to 2 here, so this
                                // conversion always gets a valid number once the match succeeded.
                                approvalBehavior = Convert.ToInt32(m.Groups["ApprovalBehavior"].Value);
                                // DelayCount may be empty. TryParse then fails and 1 is used, the
                                // same fallback as for days.
                                if (!int.TryParse(m.Groups["DelayCount"].Value, out roleId))
                                {
                                    roleId = 1;
                                }
                                break;
                            }
                            catch { }
                        }

                        // Same lookup of the run's timestamp record, with this runtime's Guid as
                        // fallback when no started run matches.
                        var timestamp = timestamps.FirstOrDefault(mg => mg.IdTenant_Host == tenantId && mg.WorkflowIdentifier == parameters.WorkflowIdentifier && mg.WorkflowDisplayName == parameters.WorkflowDisplayName && mg.Status == (int)WorkflowStateEnum.Started && mg.IdGroupChild == parameters.IdGroupChild);
                        var workflow = timestamps.FirstOrDefault(x => x.Guid == _wfguid.ToString());
                        if (timestamp != null || workflow != null)
                        {
                            if (timestamp == null) { timestamp = workflow; }

                            // Creates the activity role from approvers, escalation users, the two
                            // behaviour flags, the delay count and the continue flag. .Result
                            // blocks, and the returned id replaces roleId. -1 is treated below as
                            // failure.
                            roleId = Communication.CallAsync<int>("/api/Agent/InsertApprovalActivityRole", MethodEnum.POST, new Tuple<List<string>, List<string>, bool?, bool?, int, bool>(approvalUsers, escalationUsers, approvalBehavior == 1, approvalBehavior == 2, roleId, continueExecution)).Result;
                            // Both a created role and at least one approver are required before
                            // the approval is registered.
                            if (roleId != -1 && approvalUsers.Any())
                            {
                                // The approval itself (its detail row under the activity role, the
                                // parameters shown to the approvers and the pending log) is
                                // registered with what was read above.
                                ApprovalOperationApprovalValues(Communication.CallAsync<string>("/api/Agent/GetEmailForAccount", MethodEnum.POST, new KeyValuePair<string, int>(timestamp.GroupChildIdentifier, timestamp.IdGroupChild)), approvalWithValuesBookmark, parameters, timestamp,
                                    days, emailNotificationText, activityDisplayName, notifyUserText, approvedMsgText, deniedMsgText, expiredMsgText, notificationText, sendDefaultMails,
                                    customEscalationText, escalationDays, notificationEmailSubject, approvedEmailSubject, deniedEmailSubject, expiredEmailSubject, notificationSubject, paramActionLog,
                                    approvalBehavior, continueExecution, roleId).Wait();
                                // A second email lookup chains the bulk insert of approver
                                // entries, with the submitter address, the group child id as text,
                                // the mail flag, the escalation users and the custom text. This
                                // chain is not waited on before returning true.
                                Communication.CallAsync<string>("/api/Agent/GetEmailForAccount", MethodEnum.POST, new KeyValuePair<string, int>(timestamp.GroupChildIdentifier, timestamp.IdGroupChild)).ContinueWith<Task>(task =>
                                {
                                    Communication.CallAsync<int>("/api/Agent/InsertApprovalActivityBulk", MethodEnum.POST, new Tuple<List<string>, string, string, bool, List<string>, string>(approvalUsers, task.Result, parameters.IdGroupChild.ToString(), sendDefaultMails, escalationUsers, emailNotificationText)).Wait();
                                    return null;
                                });
                                // Returns true only on the successful registration path. Both
                                // abort paths below fall through and the method returns false.
                                return true;
                            }
                            else if (approvalUsers.Any())
                            {
                                // Approvers exist but the server returned -1 for the role, so the
                                // workflow is aborted.
                                workflowApplication.Abort("Approval activity role could not be added. Please check the approval users and details");
                            }
                            else
                            {
                                // No approvers remain, for example when the only listed approver
                                // was the excluded starting user, so the workflow is aborted.
                                workflowApplication.Abort("No approval users found");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure is logged and the method continues to the final return false.
                        AppGlobal.LogException("Idle.CheckApprovalWithValuesBookmark", ex);
                    }
                }
                else
                {
                    // Resumed path: the same metadata caching and activity lookup as above, but
                    // this time outside any try block for the id parsing, so a malformed bookmark
                    // name throws to the caller.
                    try
                    {
                        WorkflowInspectionServices.CacheMetadata(workflowApplication.WorkflowDefinition);
                    }
                    catch
                    {
                        AppGlobal.LogInfo("CheckApprovalWithValuesBookmark not resumed::problem checking if it's cached");
                    }
                    WorkflowInspectionServices.GetActivities(workflowApplication.WorkflowDefinition).GetEnumerator();
                    var startIndex = approvalWithValuesBookmark.BookmarkName.IndexOf("{") + 1;
                    var endIndex = approvalWithValuesBookmark.BookmarkName.IndexOf("}");
                    var activityId = approvalWithValuesBookmark.BookmarkName.Substring(startIndex, endIndex - startIndex);
                    // Only an activity found by owner display name and id yields updated
                    // parameters and the resume or abort flags. Otherwise the method just returns
                    // true.
                    var act = FindActivity(workflowApplication.WorkflowDefinition, approvalWithValuesBookmark.OwnerDisplayName, activityId);
                    if (act != null)
                    {
                        try
                        {
                            // Reads the activity's private "updatedParams" dictionary. A null
                            // dictionary leaves the stored parameters untouched.
                            Dictionary<string, object> updatedParams = (act.GetType().GetField("updatedParams", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(act) as Dictionary<string, object>);
                            if (updatedParams != null)
                            {
                                // The stored parameters of the running entry whose key is this
                                // WorkflowApplication are deserialized into a dictionary. First()
                                // throws when no entry exists, and that failure is logged below.
                                var oldParams = RALVIDOR.Helpers.Serialization.DeserializeObject<Dictionary<string, object>>(global::ExecutionAgent.ExecutionAgentService.RunningWorkflows.First(a => a.Key == workflowApplication).Value.Parameters);
                                // Updated values overwrite keys or add new ones. For stored
                                // {"a":1,"b":2} and updated {"b":5,"c":7}, the result is
                                // {"a":1,"b":5,"c":7}.
                                updatedParams.ToList().ForEach(u => oldParams[u.Key] = u.Value);
                                // The merged dictionary is serialized back onto the same
                                // running-workflow entry, replacing its Parameters string.
                                global::ExecutionAgent.ExecutionAgentService.RunningWorkflows.First(a => a.Key == workflowApplication).Value.Parameters = RALVIDOR.Helpers.Serialization.SerializeObject(oldParams);
                            }
                        }
                        catch
                        {
                            AppGlobal.LogInfo("CheckApprovalWithValuesBookmark not resumed::problem to get the escalation users");
                        }
                        try
                        {
                            // A non-bool or null field value gives false through
                            // GetValueOrDefault. A missing field throws instead, and
                            // requestComplete keeps the caller's value.
                            var resumeOpProp = act.GetType().GetField("_resumeWf", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(act) as bool?;
                            requestComplete = resumeOpProp.GetValueOrDefault();
                        }
                        catch
                        {
                            AppGlobal.LogInfo("CheckApprovalWithValuesBookmark not resumed::problem removing from idle");
                        }
                        try
                        {
                            // requestAbort is read the same way from "_abortWf", with the same
                            // false default and the same behaviour for a missing field.
                            var abortOpProp = act.GetType().GetField("_abortWf", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(act) as bool?;
                            requestAbort = abortOpProp.GetValueOrDefault();
                        }
                        catch
                        {
                            AppGlobal.LogInfo("CheckApprovalWithValuesBookmark not resumed::problem checking requestAbort");
                        }
                    }

                    // The resumed path always reports the bookmark as handled, even when the
                    // activity was not found.
                    return true;
                }

            }
            // No handled bookmark kind was found, or a branch fell through after an abort, a
            // missing record or a logged exception.
            return false;
        }
    }
}
