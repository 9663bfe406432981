/*
 * Runs a child "snippet" workflow next to its parent WorkflowApplication, decides on each idle
 * whether to persist and unload it, and records approval requests through the agent REST API.
 * StartSnippetOperation sets the snippet's idle, unload, completion, exception and abort handlers.
 * HandleIdleOperation writes two flags into locals that the handlers share by reference, and the
 * Unloaded handler reads them to either reload and complete the snippet or unload the parent. The
 * completion, abort and missing-snippet paths each resume the parent's start-snippet bookmark and
 * drop the last "->" segment from the tracked snippet name. The approval helpers insert an
 * approval detail first and then write a pending approval log from its returned id.
 */
using RALVIDOR.Flowster;
using RALVIDOR.Flowster.Common;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Mail;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Helpers;
using System;
using System.Activities;
using System.Activities.Hosting;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.DurableInstancing;
using System.Threading;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ExecutionAgent.Classes
{
    public partial class Runtime
    {
        #region Idle
        /// <summary>
        /// Decides what happens when the snippet in wfapp goes idle. It returns Unload only for a
        /// bookmark starting with "RALVIDORPersistBookmarkWithUnload" or when the special
        /// operations report true. Every other idle returns None and keeps the snippet in memory.
        /// </summary>
        private PersistableIdleAction HandleIdleOperation(WorkflowApplicationIdleEventArgs another_e, WorkflowApplication wfapp, WorkflowApplication workflowApplication, WorkflowApplicationIdleEventArgs e,
            WorkflowStartParametersDto parameters, CustomTrackingParticipant _trackingParticipant, Guid MainWfGuid, int tenantId, ref bool idleRequestsCompletion, ref bool idlesnippet)
        {
            // Any exception thrown in the body, including from the special operations or the
            // blocking REST calls, is swallowed and returns None, so the snippet stays loaded.
            try
            {
                // Only the first bookmark whose name has this prefix is considered; further
                // matches are ignored.
                var approvalActivityBookmark = another_e.Bookmarks.FirstOrDefault(x => x.BookmarkName.StartsWith("RALVIDORPersistBookmarkWithUnload"));
                var approvalWithValuesBookmark = another_e.Bookmarks.FirstOrDefault(x => x.BookmarkName.StartsWith("RALVIDORPersistBookmarkWithoutUnload"));

                // These defaults are handed by ref to handlePersistedSpecialOperations, which may
                // overwrite them; state is what gets logged when the snippet is persisted.
                var requestsCompletion = false;
                var stopExecutionOnReject = false;
                var state = WorkflowStateEnum.WaitingForMoreInput;
                var guid = MainWfGuid.ToString();
                // This call runs on every idle, before the bookmark check. Its return value joins
                // the unload bookmark in choosing the Unload branch.
                var speialOpResult = handlePersistedSpecialOperations(parameters, tenantId, another_e, wfapp, ref requestsCompletion, ref stopExecutionOnReject, ref state);

                // A rejection that should stop execution aborts the snippet and returns None
                // without writing any persistence logs.
                if (stopExecutionOnReject)
                {
                    wfapp.Abort("Workflow approval process was denied");
                    return PersistableIdleAction.None;
                }

                /*New logic implemented for WaitForMore inputo based on approval or Approval with values inside Wait for more input*/
                if (approvalActivityBookmark != null || speialOpResult)
                {
                    // Tracking text comes from a StringWriter instance extension when one is
                    // registered; with none, an empty string is sent.
                    var sw = another_e.GetInstanceExtensions<StringWriter>().FirstOrDefault();

                    var logs = sw == null ? "" : sw.ToString().TrimEnd();

                    // The idle callback must return its action synchronously, so each REST call in
                    // this branch is blocked on with Wait before the snippet is unloaded.
                    _trackingParticipant.updateTracking(logs).Wait();
                    _trackingParticipant.StopTimer();

                    // Marks persistence of the main workflow as started: the start time is now,
                    // the end time is null, and the status is "started".
                    Communication.CallAsync<bool>("/api/Agent/UpdatePersistanceLogs", MethodEnum.POST, new Tuple<string, int, DateTime?, DateTime?, string>(guid, parameters.IdGroupChild, DateTime.UtcNow, null, "started")).Wait();
                    LogWorkflow(parameters, guid, $"{parameters.WorkflowDisplayName} persisted", state, null, another_e.InstanceId.ToString()).Wait();

                    // When the unload comes from the special operations, their requestsCompletion
                    // decides whether the snippet is reloaded later. When it comes from the unload
                    // bookmark, completion is always requested.
                    if (speialOpResult)
                    {
                        idleRequestsCompletion = requestsCompletion;
                    }
                    else
                    {
                        idleRequestsCompletion = true;
                    }
                    
                    // The instance is taken out of both running registries before Unload is
                    // returned. The flags set here are read afterwards by the Unloaded handler in
                    // StartSnippetOperation.
                    global::ExecutionAgent.ExecutionAgentService.RunningWorkflows.TryRemove(workflowApplication, out _);
                    RunningSnippets.TryRemove(wfapp.Id, out _);
                    idlesnippet = true;
                    return PersistableIdleAction.Unload;
                }
                else
                {
                    // The instance id comes from e, the idle arguments of the parent passed into
                    // this method, not from the snippet's own another_e.
                    Communication.CallAsync<bool>("/api/Agent/DeleteDurableInstance/true", MethodEnum.POST, e.InstanceId.ToString()).Wait();
                    return PersistableIdleAction.None;
                }
            }
            catch
            {
                return PersistableIdleAction.None;
            }
        }
        #endregion

        #region Approval with values or without
        /// <summary>
        /// Inserts a role-based approval (IdRole from roleFromDb, ActivityType.Approval) keyed by
        /// timestamp.Guid, then writes a pending approval log in a continuation. The log write is
        /// not awaited, so the returned task can finish before it is sent.
        /// </summary>
        private static async Task ApprovalOperation(Task<string> val, Role roleFromDb, BookmarkInfo approvalActivityBookmark, WorkflowStartParametersDto parameters, WorkflowStartParametersDto timestamp, int days, string emailNotificationText,
            string activityDisplayName, string notifyUserText, string approvedMsgText, string deniedMsgText, string expiredMsgText, bool sendDefaultMails, bool continueExecution)
        {
            // The submitter email is awaited before the insert, so if val faults, the exception
            // reaches the caller and no approval is inserted.
            var submitterEmail = await val;

            await Communication.CallAsync<int>("/api/Agent/InsertApprovalFromActivity", MethodEnum.POST,
                new KeyValuePair<string, ActivityApprovalDetail>(timestamp.Guid, new ActivityApprovalDetail
                {
                    IdRole = roleFromDb.Id,
                    IdGroupChildSubmittedBy = parameters.IdGroupChild,
                    SubmitterEmail = submitterEmail,
                    Status = RALVIDOR.Flowster.RestApi.Infrastructure.Enums.ApprovalDetailsStatusEnum.toBeApproved.ToString(),
                    DaysValid = days,
                    EmailContent = emailNotificationText,
                    IdActivityApprovalRole = null,
                    ActivityDisplayName = activityDisplayName,
                    ExcludeInitUser = approvalActivityBookmark.BookmarkName.Contains("_ExcludeInitUser"),
                    NotifyUser = notifyUserText,
                    ApprovedMessage = approvedMsgText,
                    DeniedMessage = deniedMsgText,
                    ExpiredMessage = expiredMsgText,
                    NotificationText = null,
                    SendDefaultMails = sendDefaultMails,
                    ActivityType = ActivityType.Approval
                })).ContinueWith(async apId =>
                {
                    try
                    {
                        // Guid.Parse throws on text that is not a GUID. That exception, and a
                        // failed insert surfacing through await apId, both land in the catch
                        // below.
                        Guid MainWfGuidParsed = Guid.Parse(timestamp.Guid);

                        // ApprovalDetailId is the id returned by the insert above.
                        ApprovalLog approvalLog = new ApprovalLog()
                        {
                            RoleId = roleFromDb.Id,
                            GroupChildId = parameters.IdGroupChild,
                            ApprovalDetailId = await apId,
                            ApprovalType = 4,
                            Status = "pending",
                            DenyComment = "",
                            IsSequential = roleFromDb.SequentialApproval.GetValueOrDefault(),
                            NumberOfDays = days,
                            DenyAction = continueExecution
                        };

                        // This call is not awaited, so an exception it raises asynchronously never
                        // reaches the catch below.
                        Communication.CallAsync<bool>("/api/Agent/WriteApprovalLog", MethodEnum.POST, new Tuple<Guid, ApprovalLog, bool>(MainWfGuidParsed, approvalLog, false));
                    }
                    catch
                    {
                        AppGlobal.LogInfo("approvalActivityBookmark: Problems WriteApprovalLog - GUID: " + timestamp.Guid, null);
                    }
                });
        }

        /// <summary>
        /// Inserts an approval tied to an activity approval role (IdRole null) with
        /// ActivityType.ApprovalWithValues. Parameter values and the pending log are written in the
        /// continuation, which the returned task does not wait for.
        /// </summary>
        private static async Task ApprovalOperationApprovalValues(Task<string> address, BookmarkInfo approvalWithValuesBookmark, WorkflowStartParametersDto parameters, WorkflowStartParametersDto timestamp,
            int days, string emailNotificationText, string activityDisplayName, string notifyUserText, string approvedMsgText,
            string deniedMsgText, string expiredMsgText, string notificationText, bool sendDefaultMails,
            string customEscalationText, int? escalationDays, string notificationEmailSubject, string approvedEmailSubject,
            string deniedEmailSubject, string expiredEmailSubject, string notificationSubject, List<ParameterLogVM> paramActionLog,
            int approvalBehavior, bool continueExecution, int roleID)
        {
            //Insert To Approval
            await Communication.CallAsync<int>("/api/Agent/InsertApprovalFromActivity", MethodEnum.POST, new KeyValuePair<string, ActivityApprovalDetail>(timestamp.Guid, new ActivityApprovalDetail
            {
                IdRole = null,
                IdGroupChildSubmittedBy = parameters.IdGroupChild,
                SubmitterEmail = await address,
                Status = RALVIDOR.Flowster.RestApi.Infrastructure.Enums.ApprovalDetailsStatusEnum.toBeApproved.ToString(),
                DaysValid = days,
                EmailContent = emailNotificationText,
                IdActivityApprovalRole = roleID,
                ActivityDisplayName = activityDisplayName,
                ExcludeInitUser = approvalWithValuesBookmark.BookmarkName.Contains("_ExcludeInitUser"),
                NotifyUser = notifyUserText,
                ApprovedMessage = approvedMsgText,
                DeniedMessage = deniedMsgText,
                ExpiredMessage = expiredMsgText,
                NotificationText = notificationText,
                SendDefaultMails = sendDefaultMails,
                EscalationMessage = customEscalationText,
                EscalationDays = escalationDays,
                NotificationEmailSubject = notificationEmailSubject,
                ApprovedMailSubject = approvedEmailSubject,
                DeniedMailSubject = deniedEmailSubject,
                ExpiredMailSubject = expiredEmailSubject,
                ActivityType = ActivityType.ApprovalWithValues,
                NotificationSubject = notificationSubject
            })).ContinueWith(async appId =>
            {
                // Failures here, including a failed insert rethrown by await appId or a bad GUID,
                // are only logged and never reach the caller.
                try
                {
                    // Parameter values are logged only when there are any. They are keyed by
                    // parameters.Guid and TimestampId, while the approval itself is keyed by
                    // timestamp.Guid.
                    if (paramActionLog.Count > 0)
                    {
                        await Communication.CallAsync<bool>("/api/Agent/LogParameters", MethodEnum.POST, new Tuple<string, List<ParameterLogVM>, int, bool>(parameters.Guid, paramActionLog, parameters.TimestampId, true));

                    }

                    // The log is attached to the workflow GUID from timestamp, and it must parse
                    // as a GUID or the catch runs.
                    Guid MainWfGuidParsed = Guid.Parse(timestamp.Guid);

                    // The approval log uses roleID, the activity approval role, rather than a
                    // database role. It is sequential only when approvalBehavior is 2; any other
                    // value means collective.
                    ApprovalLog approvalLog = new ApprovalLog()
                    {
                        RoleId = roleID,
                        GroupChildId = parameters.IdGroupChild,
                        ApprovalDetailId = await appId,
                        ApprovalType = 4,
                        Status = "pending",
                        DenyComment = "",
                        IsSequential = approvalBehavior == 2, //false for Collective and true for Sequential 
                        NumberOfDays = days,
                        DenyAction = continueExecution
                    };

                    // Unlike in ApprovalOperation, this write is awaited, so its failures are
                    // caught and logged.
                    await Communication.CallAsync<bool>("/api/Agent/WriteApprovalLog", MethodEnum.POST, new Tuple<Guid, ApprovalLog, bool>(MainWfGuidParsed, approvalLog, false));
                }
                catch
                {
                    AppGlobal.LogInfo("Problems to WriteApprovalLog - GUID: " + timestamp.Guid, null);
                }
            });
        }

        /// <summary>
        /// Treats an approvalId of zero or less as a failed insert and aborts the parent workflow.
        /// A positive id sends mail when default mails are on or custom text is not blank, then
        /// logs parameter values whatever the mail setting.
        /// </summary>
        private static async Task SendMailAndUpdateFeedback(int approvalId, WorkflowStartParametersDto parameters, WorkflowApplication workflowApplication, bool sendDefaultMails, string emailNotificationText, List<(string, string, string)> assignedUserDetails, SendMailWithTranslationsModel sendMailWithTranlsationsModel, List<ParameterLogVM> paramActionLog)
        {
            if (approvalId > 0)
            {
                if (sendDefaultMails || !string.IsNullOrWhiteSpace(emailNotificationText))
                {
                    //Send mail for newly added users, i have used foreach statement because managing sending one email to many users is too complex
                    if (assignedUserDetails.Any())
                    {
                        // The same model instance is reused and overwritten for each user. Item1
                        // is the email address, Item2 the domain and Item3 the user identifier.
                        foreach (var userDetails in assignedUserDetails)
                        {
                            // A failed send for one user is swallowed, so the remaining users are
                            // still mailed.
                            try
                            {
                                sendMailWithTranlsationsModel.UserIdentifier = userDetails.Item3;
                                sendMailWithTranlsationsModel.UserDomain = userDetails.Item2;
                                sendMailWithTranlsationsModel.EmailAddress = userDetails.Item1;

                                await Communication.CallAsync<bool>("/api/Agent/SendMailWithTranslations", MethodEnum.POST, sendMailWithTranlsationsModel);
                            }
                            catch
                            {
                            }
                        }

                        // The approval is marked as notified after the loop, whatever the
                        // individual sends returned.
                        await Communication.CallAsync<bool>("/api/Agent/ChangeNotifiedByMailForWf", MethodEnum.POST, new Tuple<int, bool?, bool?> (approvalId, true, null));
                    }
                    else
                    {
                        // With no assigned users, the model is sent once as it was passed in. The
                        // notified flag is set only if that call returns true. The await covers
                        // the continuation task, not the inner flag update.
                        await Communication.CallAsync<bool>("/api/Agent/SendMailWithTranslations", MethodEnum.POST, sendMailWithTranlsationsModel).ContinueWith(
                            async result =>
                            {
                                if (await result)
                                {
                                    await Communication.CallAsync<bool>("/api/Agent/ChangeNotifiedByMailForWf", MethodEnum.POST, new Tuple<int, bool?, bool?>(approvalId, true, null));
                                }
                            });
                    }
                }

                if (paramActionLog.Count > 0)
                {
                    await Communication.CallAsync<bool>("/api/Agent/LogParameters", MethodEnum.POST, new Tuple<string, List<ParameterLogVM>, int, bool>(parameters.Guid, paramActionLog, parameters.TimestampId, true));
                }
            }
            else
            {
                // Aborting the parent here ends it without a separate notification.
                workflowApplication.Abort($"Wait for more input process could not be created. Please check the assigned users and details");
            }
        }

        #endregion
        #region Start snippet logic
        /// <summary>
        /// Hands control back to the parent when no active snippet matches. It restores the
        /// tracking flag, pops the last snippet name segment ("A-&gt;B-&gt;C" becomes "A-&gt;B",
        /// and "A" becomes null), then resumes the bookmark with a text message and a one-hour
        /// timeout.
        /// </summary>
        private void ResumeWithoutActiveSnippet(CustomTrackingParticipant _trackingParticipant, bool isFromSnippet, WorkflowApplication workflowApplication, BookmarkInfo startSnippetBookmark)
        {
            _trackingParticipant.IsFromSnippet = isFromSnippet;
            if (_trackingParticipant.SnippetName?.Contains("->") ?? false)
            {
                _trackingParticipant.SnippetName = _trackingParticipant.SnippetName.Remove(_trackingParticipant.SnippetName.LastIndexOf("->"));
            }
            else
            {
                _trackingParticipant.SnippetName = null;
            }

            workflowApplication.ResumeBookmark(startSnippetBookmark.BookmarkName, "No active Snippet with this name could be found", TimeSpan.FromHours(1));
        }

        /// <summary>
        /// Sets every lifecycle handler on the snippet application wfapp; the parent
        /// workflowApplication is resumed, unloaded or aborted from them. The handlers must be in
        /// place before wfapp runs, since idle, unload and completion events only reach handlers
        /// already assigned.
        /// </summary>
        private void StartSnippetOperation(WorkflowStartParametersDto parameters, int tenantId, bool trackOutputs, bool isFromSnippet, WfTimestamp activeSnippet, Activity startSnippetAct, InstanceStore instanceStore, Guid MainWfGuid, WorkflowApplicationIdleEventArgs e, WorkflowApplication workflowApplication, WorkflowApplication wfapp, CustomTrackingParticipant _trackingParticipant, BookmarkInfo startSnippetBookmark)
        {
            // These locals are captured by the handler closures. HandleIdleOperation writes them
            // through ref on each idle, and the Unloaded handler reads them, so the flags persist
            // across all idles of this snippet.
            var idleRequestsCompletion = false;
            var idlesnippet = false;

            // The parent's idle arguments e are passed along, and HandleIdleOperation uses them to
            // delete a durable instance when it does not unload.
            wfapp.PersistableIdle = another_e => HandleIdleOperation(another_e, wfapp, workflowApplication, e, parameters, _trackingParticipant, MainWfGuid, tenantId, ref idleRequestsCompletion, ref idlesnippet);

            wfapp.Unloaded = ea =>
            {
                // When completion was requested, a worker sleeps one second. It then looks up the
                // durable instance by parameters.SnippetGuid and, if one exists, reloads and
                // completes it. A null lookup does nothing further.
                if (idleRequestsCompletion)
                {
                    using (BackgroundWorker bw = new BackgroundWorker())
                    {
                        bw.DoWork += (a, d) => Thread.Sleep(1000);
                        bw.RunWorkerCompleted += async (a, d) =>
                        {
                            var instance = await Communication.CallAsync<SystemInstancesTable>("/api/Agent/GetDurableInstance", MethodEnum.POST, parameters.SnippetGuid);

                            if (instance != null)
                            {
                                await LoadAndCompleteSnippet(parameters, tenantId, instance, null, _trackingParticipant, trackOutputs, activeSnippet, instanceStore, MainWfGuid, e, workflowApplication, isFromSnippet, startSnippetAct, startSnippetBookmark);
                            }
                        };
                        bw.RunWorkerAsync();
                    }
                }
                else if (idlesnippet)
                {
                    // A snippet unloaded only to wait for input also unloads its parent.
                    workflowApplication.Unload();
                }
            };

            wfapp.Completed = ea =>
            {
                // The snippet leaves the running registry before its result is passed on.
                RunningSnippets.TryRemove(wfapp.Id, out _);

                var snippetResult = new Dictionary<string, object>();
                var stopOnError = false;

                try
                {
                    // If the activity is not a RALVIDORActivityBase, the cast throws and
                    // stopOnError stays false.
                    stopOnError = ((RALVIDORActivityBase)startSnippetAct).StopOnError == "Yes";
                }
                catch
                {
                    AppGlobal.LogInfo("HandleIdleOperation.StartSnippetBookmark.activeSnipet: Problems Getting snippet with StopOnError", null);
                }

                // The parent receives a JSON-serialized dictionary with a "Tracking" entry and an
                // "Output" entry, the latter holding the snippet's outputs as key/value pairs.
                snippetResult.Add("Tracking", _trackingParticipant.GetTrackingForSnippet());
                snippetResult.Add("Output", ea.Outputs.Select(x => new KeyValuePair<string, object>(x.Key, x.Value)).ToList());

                workflowApplication.ResumeBookmark(startSnippetBookmark.BookmarkName, RALVIDOR.Helpers.Serialization.SerializeObject(snippetResult, false), TimeSpan.FromHours(1));

                _trackingParticipant.IsFromSnippet = isFromSnippet;
                // Trims the snippet name the same way as ResumeWithoutActiveSnippet, returning
                // tracking to the enclosing snippet level.
                if (_trackingParticipant.SnippetName?.Contains("->") ?? false)
                {
                    _trackingParticipant.SnippetName = _trackingParticipant.SnippetName.Remove(_trackingParticipant.SnippetName.LastIndexOf("->"));
                }
                else
                {
                    _trackingParticipant.SnippetName = null;
                }

                // A faulted snippet aborts the parent only when its activity is set to stop on
                // error; otherwise the fault is carried in the result alone.
                if (ea.CompletionState == ActivityInstanceState.Faulted && stopOnError)
                {
                    workflowApplication.Abort(ea.TerminationException.Message);
                }

                workflowApplication.ResumeBookmark(startSnippetBookmark.BookmarkName, null, TimeSpan.FromHours(1));

                // The snippet's durable instance is deleted by its own id after a one-second
                // delay. The call is not awaited.
                using (BackgroundWorker bw = new BackgroundWorker())
                {
                    bw.DoWork += (a, d) => Thread.Sleep(1000);
                    bw.RunWorkerCompleted += (a, d) =>
                    {
                        Communication.CallAsync<bool>("/api/Agent/DeleteDurableInstance/true", MethodEnum.POST, wfapp.Id);
                    };
                    bw.RunWorkerAsync();
                }
            };

            wfapp.OnUnhandledException = ea =>
            {
                // The exception is rethrown from inside the handler, so this handler never returns
                // an UnhandledExceptionAction.
                RunningSnippets.TryRemove(wfapp.Id, out _);
                throw ea.UnhandledException;
            };

            // This handler is an async lambda on an Action delegate, so it runs as async void and
            // nothing waits for its logging.
            wfapp.Aborted = async ea =>
            {
                RunningSnippets.TryRemove(wfapp.Id, out _);

                // The parent bookmark is resumed only while a snippet name is tracked; with a
                // blank name it is left waiting.
                if (!string.IsNullOrWhiteSpace(_trackingParticipant.SnippetName))
                {
                    _trackingParticipant.IsFromSnippet = isFromSnippet;
                    if (_trackingParticipant.SnippetName?.Contains("->") ?? false)
                    {
                        _trackingParticipant.SnippetName = _trackingParticipant.SnippetName.Remove(_trackingParticipant.SnippetName.LastIndexOf("->"));
                    }
                    else
                    {
                        _trackingParticipant.SnippetName = null;
                    }

                    workflowApplication.ResumeBookmark(startSnippetBookmark.BookmarkName, "Snippet aborted " + ea.Reason.ToString(), TimeSpan.FromHours(1));
                }

                // The abort is logged against the main workflow as a RuntimeError carrying the
                // reason. The persistence log then gets an end time of now and the status
                // "exception".
                await LogWorkflow(parameters, MainWfGuid.ToString(), parameters.WorkflowDisplayName + " aborted", WorkflowStateEnum.RuntimeError, ea.Reason.ToString(), null);
                Communication.CallAsync<bool>("/api/Agent/UpdatePersistanceLogs", MethodEnum.POST, new Tuple<string, int, DateTime?, DateTime?, string>(MainWfGuid.ToString(), parameters.IdGroupChild, null, DateTime.UtcNow, "exception"));

                // As in the completion path, the snippet's durable instance is deleted one second
                // later without awaiting the call.
                using (BackgroundWorker bw = new BackgroundWorker())
                {
                    bw.DoWork += (a, d) => Thread.Sleep(1000);
                    bw.RunWorkerCompleted += (a, d) =>
                    {
                        Communication.CallAsync<bool>("/api/Agent/DeleteDurableInstance/true", MethodEnum.POST, wfapp.Id);
                    };
                    bw.RunWorkerAsync();
                }
            };
        }
        #endregion
    }
}
