/*
 * Prepares a WorkflowApplication for one run and attaches the lifecycle handlers that report its
 * outcome to the agent API. Run gets the application from CreateApp, adds a tracking participant
 * and a StringWriter that gathers console output, loads the file agent server info into the
 * parameters, and registers the application in ExecutionAgentService.RunningWorkflows before
 * hooking PersistableIdle, Unloaded, Completed, Idle, Aborted and OnUnhandledException. The
 * handlers share closure state. idleRequestsCompletion, set by PersistableIdle, decides whether
 * Unloaded reloads the instance. snippetWfApps, filled by Idle, is aborted by Aborted.
 * currentWorkflowState keeps Aborted from logging a failure that OnUnhandledException already
 * logged. Run returns the application Id, or Guid.Empty if creation or setup throws.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Helpers;
using RALVIDOR.Helpers;
using Newtonsoft.Json;
using System;
using System.Activities;
using System.Activities.Hosting;
using System.Activities.Validation;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Dynamic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.DurableInstancing;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;
using System.Web;
using System.Web.Script.Serialization;
using Newtonsoft.Json.Linq;
using RALVIDOR.Flowster.Common;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.PlatformHealth.LoggingService.ViewModels;
using System.Net.Http;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Mail;
using ExecutionAgent;
using System.Activities.DurableInstancing;
using System.ServiceProcess;

namespace RALVIDOR.Flowster.ExecutionAgent.Classes
{
    public partial class Runtime
    {

        #region RUN

        /// <summary>
        /// Returns the Id of a configured WorkflowApplication; nothing in this method calls Run on
        /// it. handlePersistance, sourceFromDesigner and currentAttempt are passed to CreateApp,
        /// and pendingWfId is passed on to LoadAndCompleteInstance when an unloaded instance is
        /// reloaded. Every exception is logged and swallowed, so callers learn of a failure only by
        /// getting Guid.Empty back.
        /// </summary>
        public async Task<System.Guid> Run(WorkflowStartParametersDto parameters, string workflowGuid, int tenantId, bool handlePersistance, bool sourceFromDesigner = false, int pendingWfId = 0)
        {
            WorkflowApplication workflowApplication = null;
            // Always 1 here and used only for the CreateApp call.
            int currentAttempt = 1;
            // Shared by the Completed, Aborted and OnUnhandledException closures.
            // OnUnhandledException sets it to UnhandledException before it returns Abort. The
            // runtime then raises Aborted, which tests this value so the same failure is not
            // logged twice.
            WorkflowStateEnum currentWorkflowState = default(WorkflowStateEnum);

            CustomTrackingParticipant trackingParticipant = null;

            try
            {
                // The application must exist before anything below runs, because every handler is
                // attached to it and captures it.
                workflowApplication = await CreateApp(parameters, workflowGuid, tenantId, handlePersistance, sourceFromDesigner, currentAttempt: currentAttempt);

                // One participant serves the whole run. Its timer starts here and is stopped on
                // persist, completion, abort or unhandled exception.
                trackingParticipant = new CustomTrackingParticipant();
                trackingParticipant.WorkflowGuid = workflowGuid;
                trackingParticipant.startTimer();

                // The mapping carries FileAgentServerInfo as a JSON string, which is deserialized
                // into the parameters. If the call returns null, the property access throws and
                // the general catch returns Guid.Empty.
                WorkflowsRunnersMapping mapping = await Communication.CallAsync<WorkflowsRunnersMapping>("/api/Agent/GetCurrentWorkflowsRunnersMapping", MethodEnum.GET, null);
                parameters.FileAgentServerInfo = JsonConvert.DeserializeObject<FileAgentServerInfo>(mapping.FileAgentServerInfo);

                // Runs after FileAgentServerInfo is filled in, so the logged access info includes
                // it.
                LogFilesAccessInfo(workflowGuid, parameters, trackingParticipant);

                // The key is the application object itself. TryAdd fails only if that same
                // instance is already registered; the code then reaches the throw at the else
                // branch, which the general catch turns into Guid.Empty.
                if (ExecutionAgentService.RunningWorkflows.TryAdd(workflowApplication, parameters))
                {
                    var currentWfToken = workflowApplication.Id;
                    // Each handler reads this writer back with
                    // GetInstanceExtensions<StringWriter>() to collect the console text for
                    // tracking. The participant is added as an extension so it is attached to this
                    // instance.
                    workflowApplication.Extensions.Add(new StringWriter());
                    workflowApplication.Extensions.Add(trackingParticipant);

                    // Written only by PersistableIdle and read only by Unloaded. Unloaded reloads
                    // and completes the instance only when this is true.
                    bool idleRequestsCompletion = false;
                    // Replaced by the list returned from handleIdleOperation on each Idle event.
                    // Aborted aborts the applications in the last list it holds.
                    List<WorkflowApplication> snippetWfApps = new List<WorkflowApplication>();

                    // Chooses the persist action when the instance goes idle. A denied approval
                    // aborts the instance and returns None. The unload bookmark or a special
                    // persist flushes tracking, logs the persist, removes the app from
                    // RunningWorkflows and returns Unload. Anything else deletes the durable
                    // instance record and returns None. An exception is logged and also returns
                    // None.
                    workflowApplication.PersistableIdle = e =>
                    {
                        try
                        {
                            // Only the first bookmark whose name starts with the unload prefix
                            // matters; null means the instance is idle without it.
                            BookmarkInfo info = e.Bookmarks.FirstOrDefault((x => x.BookmarkName.StartsWith("RALVIDORPersistBookmarkWithUnload")));
                            BookmarkInfo info2 = e.Bookmarks.FirstOrDefault((x => x.BookmarkName.StartsWith("RALVIDORPersistBookmarkWithoutUnload")));
                            bool idleRequestsCompletionForPersistedWF = false;
                            bool wfDenied = false;
                            // _wfguid is a Runtime field, so it holds the id of whichever instance
                            // went persistably idle last.
                            _wfguid = e.InstanceId;
                            WorkflowStateEnum wfStateEnum = WorkflowStateEnum.Persisted;
                            // The helper sets three values through ref: whether the later Unloaded
                            // should reload the instance, whether an approval was denied, and
                            // which state to log. It returns true when this idle counts as a
                            // special persist.
                            var specialPersist = handlePersistedSpecialOperations(parameters, tenantId, e, workflowApplication, ref idleRequestsCompletionForPersistedWF, ref wfDenied, ref wfStateEnum);

                            if (wfDenied)
                            {
                                // Abort raises the Aborted handler, which does the cleanup and
                                // notification. Returning None keeps this instance from being
                                // persisted.
                                workflowApplication.Abort("Workflow approval process was denied");
                                return PersistableIdleAction.None;
                            }

                            if (info != null || specialPersist)
                            {
                                //WRITE CONSOLE STUFFS
                                StringWriter stringWriter = e.GetInstanceExtensions<StringWriter>().FirstOrDefault();
                                // Trailing whitespace is trimmed. With no writer, an empty string
                                // is sent.
                                string console_data = stringWriter == null ? "" : stringWriter.ToString().TrimEnd();
                                // PersistableIdle is synchronous and must return an action, so the
                                // tracking write is waited on before the instance is unloaded.
                                trackingParticipant.updateTracking(console_data).Wait();
                                trackingParticipant.StopTimer();

                                //UPDATE PERSIST LOG
                                Communication.CallAsync<bool>("/api/Agent/UpdatePersistanceLogs", MethodEnum.POST, new System.Tuple<string, int, DateTime?, DateTime?, string>(workflowGuid, parameters.IdGroupChild, DateTime.UtcNow, null, "started"))
                                    .ContinueWith(async x =>
                                    {
                                        // The logged state is Persisted unless
                                        // handlePersistedSpecialOperations changed wfStateEnum.
                                        // The app leaves RunningWorkflows because Unload takes it
                                        // out of memory.
                                        await LogWorkflow(parameters, e.InstanceId.ToString(), parameters.WorkflowDisplayName + " persisted", wfStateEnum);
                                        ExecutionAgentService.RunningWorkflows.TryRemove(workflowApplication, out _);
                                    }).Wait();

                                // A special persist uses the flag the helper chose. A plain
                                // unload-bookmark persist always asks Unloaded to reload, so it
                                // sets true.
                                if (specialPersist)
                                {
                                    idleRequestsCompletion = idleRequestsCompletionForPersistedWF;
                                }
                                else
                                {
                                    idleRequestsCompletion = true;
                                }

                                // Unload saves the instance and removes it from memory, which
                                // raises the Unloaded handler below.
                                return PersistableIdleAction.Unload;
                            }

                            // Crashed, so dont try untill user fire it again
                            Communication.CallAsync<bool>($"/api/Agent/DeleteDurableInstance/true", MethodEnum.POST, workflowGuid).Wait();
                            // Reached when neither the unload bookmark nor a special persist
                            // applied. The durable instance record was deleted just above, and
                            // None leaves the instance in memory without persisting it.
                            return PersistableIdleAction.None;
                        }
                        catch (Exception ex)
                        {
                            // Errors are not rethrown from here. None is returned so the runtime
                            // neither persists nor unloads.
                            AppGlobal.LogException("Error on PersistableIdle WF Event.", ex);
                            return PersistableIdleAction.None;
                        }
                    };

                    // Runs after a PersistableIdle that returned Unload. The reload runs only when
                    // idleRequestsCompletion was set to true.
                    workflowApplication.Unloaded = delegate (WorkflowApplicationEventArgs workflowApplicationEventArgs)
                    {
                        if (idleRequestsCompletion)
                        {
                            try
                            {
                                using (var worker = new BackgroundWorker())
                                {
                                    // The worker thread only sleeps for one second. The reload
                                    // itself happens in RunWorkerCompleted, which starts after
                                    // that delay.
                                    worker.DoWork += delegate (object o, DoWorkEventArgs args) { Thread.Sleep(1000); };
                                    worker.RunWorkerCompleted += async delegate (object o, RunWorkerCompletedEventArgs args)
                                    {
                                        // The durable record is fetched again because its
                                        // BlockingBookmarks shows which bookmark is now blocking
                                        // the instance.
                                        SystemInstancesTable durableInstance = await Communication.CallAsync<SystemInstancesTable>("/api/Agent/GetDurableInstance", MethodEnum.POST, workflowGuid);
                                        if (durableInstance.BlockingBookmarks.StartsWith("RALVIDORActivityApprovalWithValuesBookmarkResumed"))
                                        {
                                            // For an approval-with-values bookmark that has been
                                            // resumed, the full bookmark string is passed as the
                                            // bookmark to resume, with a null value.
                                            await LoadAndCompleteInstance(workflowGuid, parameters.TimestampId, parameters, tenantId, durableInstance, sourceFromDesigner, durableInstance.BlockingBookmarks, null, pendingWfId);
                                        }
                                        else
                                        {
                                            // Any other blocking bookmark reloads the instance
                                            // with empty bookmark name and value.
                                            await LoadAndCompleteInstance(workflowGuid, parameters.TimestampId, parameters, tenantId, durableInstance, sourceFromDesigner, "", "", pendingWfId);
                                        }
                                    };
                                    // Returns at once. The sleep and the reload run after the
                                    // using block has ended.
                                    worker.RunWorkerAsync();
                                }
                            }
                            catch (Exception ex)
                            {
                                AppGlobal.LogException("Error on Unloaded WF Event.", ex);
                            }
                        }
                    };

                    // Order matters here. The handler drops the snippet entry, reads notification
                    // settings, stamps the completion time in the persist log, pauses, stops the
                    // timer and kills leftover processes for this guid. Only then does it branch
                    // on CompletionState. The finally block clears pending data and deregisters
                    // the app on every path, including the early return from the Faulted branch.
                    workflowApplication.Completed = async e =>
                    {
                        // RunningSnippets is keyed by the application Id, and the removed list is
                        // discarded.
                        RunningSnippets.TryRemove(workflowApplication.Id, out List<Guid> removeWorkflowSnippet);
                        NotificationSettingsVM notificationSettings = await Communication.CallAsync<NotificationSettingsVM>("/api/Agent/GetNotificationSettings", MethodEnum.GET, null);

                        // UPDATE PERSIST LOG
                        await Communication.CallAsync<bool>("/api/Agent/UpdatePersistanceLogs", MethodEnum.POST, new System.Tuple<string, int, DateTime?, DateTime?, string>(workflowGuid, parameters.IdGroupChild, null, DateTime.UtcNow, "completed"));

                        // Blocks the thread running this handler for one second after the persist
                        // log update.
                        Thread.Sleep(1000);

                        trackingParticipant.StopTimer();
                        try
                        {
                            // A failure here is only logged as info, so completion reporting still
                            // goes ahead.
                            KillProcessByWfguid(workflowGuid);
                        }
                        catch
                        {
                            AppGlobal.LogInfo("workflowApplication.Completed - KillProcessByWfguid(workflowGuid" + workflowGuid + ")");
                        }

                        try
                        {
                            StringWriter stringWriter = e.GetInstanceExtensions<StringWriter>().FirstOrDefault();
                            string console_data = stringWriter == null ? "" : stringWriter.ToString().TrimEnd();

                            // A faulted completion is reported as Aborted, with the termination
                            // exception text. It returns early, so the delayed durable-instance
                            // deletion further down does not run for faults.
                            if (e.CompletionState == ActivityInstanceState.Faulted)
                            {
                                if (e.TerminationException != null)
                                {
                                    AppGlobal.LogException("Workflow aborted reason", e.TerminationException);
                                }

                                await LogWorkflow(parameters, workflowGuid, parameters.WorkflowDisplayName + " aborted", WorkflowStateEnum.Aborted, e.TerminationException.ToString());
                                await trackingParticipant.updateTracking(console_data);
                                await trackingParticipant.FinishTrackingFromDesigner();
                                trackingParticipant.StopTimer();
                                currentWorkflowState = WorkflowStateEnum.Aborted;

                                try
                                {
                                    // A mail is sent only when the run has a group child
                                    // identifier and the settings enable failure notices. The
                                    // address lookup and the send are chained with ContinueWith
                                    // and not awaited, so this catch only sees errors raised while
                                    // starting the lookup.
                                    if (!string.IsNullOrEmpty(parameters.GroupChildIdentifier) && notificationSettings.NotifyWfFail)
                                    {
                                        Communication.CallAsync<string>("/api/Agent/GetEmailForAccount", MethodEnum.POST, new KeyValuePair<string, int>(parameters.GroupChildIdentifier, parameters.IdGroupChild)).ContinueWith(async x =>
                                        {
                                            // Subject and content are translation keys.
                                            // GenerateHtmlTable(parameters) adds a table of the
                                            // run's parameters after two line breaks.
                                            var email = new SendMailWithTranslationsModel
                                            {
                                                EmailAddress = await x,
                                                EmailSubject = "workflow_aborted_notification",
                                                EmailContent = $"{parameters.WorkflowDisplayName} was_aborted <br> <br> {GenerateHtmlTable(parameters)}",
                                                WorkflowName = parameters.WorkflowDisplayName,
                                                UserId = parameters.IdGroupChild,
                                            };

                                            await Communication.CallAsync<bool>("/api/Agent/SendMailWithTranslations", MethodEnum.POST, email);
                                        });
                                    }
                                }
                                catch
                                {
                                    AppGlobal.LogInfo("Problemas sending Email notification: workflow_aborted_notification.");
                                }
                                return;
                            }
                            else
                            {
                                // Builds "name: value" lines and a list of pairs from the non-null
                                // outputs only. Example: outputs Count=3 and Note=null give one
                                // line, "Count: 3" plus a newline, and a single pair.
                                string dataserialize = string.Empty;
                                List<KeyValuePair<string, object>> vold = new List<KeyValuePair<string, object>>();
                                foreach (string item in e.Outputs.Keys)
                                {
                                    if (e.Outputs[item] != null)
                                    {
                                        dataserialize += item + ": " + e.Outputs[item].ToString() + Environment.NewLine;
                                        vold.Add(new KeyValuePair<string, object>(item, e.Outputs[item]));
                                    }
                                }
                                // The pair list is serialized to bytes and posted together with
                                // the workflow guid. The call is not awaited.
                                var idWorkflowOutPuts = Helpers.Serialization.SerializeObject(vold);
                                Communication.CallAsync<bool>("/api/Agent/SetWorkflowOutputs", MethodEnum.POST, new KeyValuePair<byte[], string>(idWorkflowOutPuts, workflowGuid));

                                if (dataserialize != string.Empty)
                                {
                                    // Trailing newline characters are cut, so the example output
                                    // gives the Result "Count: 3". With no non-null outputs,
                                    // Result is left as it was.
                                    trackingParticipant.Result = dataserialize.TrimEnd(Environment.NewLine.ToCharArray());
                                }
                                await trackingParticipant.updateTracking(console_data);
                                await trackingParticipant.FinishTrackingFromDesigner();
                                trackingParticipant.StopTimer();

                                await LogWorkflow(parameters, workflowGuid, parameters.WorkflowDisplayName + " completed", WorkflowStateEnum.Completed);
                                currentWorkflowState = WorkflowStateEnum.Completed;

                                try
                                {
                                    // The success mail is gated on NotifyWfSuccess. Its content
                                    // key depends on whether any output was non-null, and the
                                    // output lines go in EmailExtraContent.
                                    if (!string.IsNullOrEmpty(parameters.GroupChildIdentifier) && notificationSettings.NotifyWfSuccess)
                                    {
                                        Communication.CallAsync<string>("/api/Agent/GetEmailForAccount", MethodEnum.POST, new KeyValuePair<string, int>(parameters.GroupChildIdentifier, parameters.IdGroupChild)).ContinueWith(async x =>
                                        {
                                            if (dataserialize != string.Empty)
                                            {
                                                var email = new SendMailWithTranslationsModel
                                                {
                                                    EmailAddress = await x,
                                                    EmailSubject = "workflow_completed_notification",
                                                    EmailContent = "completed_successfully_results",
                                                    EmailExtraContent = dataserialize,
                                                    WorkflowName = parameters.WorkflowDisplayName,
                                                    UserId = parameters.IdGroupChild
                                                };

                                                await Communication.CallAsync<bool>("/api/Agent/SendMailWithTranslations", MethodEnum.POST, email);
                                            }
                                            else
                                            {
                                                var email = new SendMailWithTranslationsModel
                                                {
                                                    EmailAddress = await x,
                                                    EmailSubject = "workflow_completed_notification",
                                                    EmailContent = "completed_successfully_no_results",
                                                    WorkflowName = parameters.WorkflowDisplayName,
                                                    UserId = parameters.IdGroupChild
                                                };

                                                await Communication.CallAsync<bool>("/api/Agent/SendMailWithTranslations", MethodEnum.POST, email);
                                            }
                                        });
                                    }
                                }
                                catch
                                {
                                    AppGlobal.LogInfo("Problems Sending Email Notification: workflow_completed_notification.");
                                }
                            }


                            // Reached only after a non-faulted completion. The durable instance is
                            // deleted about one second later, once the worker's sleep ends.
                            using (var worker = new BackgroundWorker())
                            {
                                worker.DoWork += delegate (object o, DoWorkEventArgs args) { Thread.Sleep(1000); };
                                worker.RunWorkerCompleted += delegate (object o, RunWorkerCompletedEventArgs args) { Communication.CallAsync<bool>($"/api/Agent/DeleteDurableInstance/true", MethodEnum.POST, workflowGuid); };
                                worker.RunWorkerAsync();
                            }
                        }
                        catch (Exception ex)
                        {
                            AppGlobal.LogException(" Error on Completed WF Event.", ex);
                            // The error is logged and rethrown. The finally block still clears
                            // pending data and deregisters the app.
                            throw;
                        }
                        finally
                        {
                           // Pending data is keyed by the application Id, not by workflowGuid.
                           await Communication.CallAsync<bool>($"/api/Agent/ClearPendingWorkflowData", MethodEnum.POST, workflowApplication.Id.ToString());
                            ExecutionAgentService.RunningWorkflows.TryRemove(workflowApplication, out _);
                        }
                    };

                    // Each idle replaces snippetWfApps with the list returned by
                    // handleIdleOperation, so Aborted sees only the applications from the latest
                    // idle.
                    workflowApplication.Idle = async delegate (WorkflowApplicationIdleEventArgs e)
                    {
                        snippetWfApps = await this.handleIdleOperation(parameters, tenantId, e, workflowApplication, false, workflowApplication.Id);
                    };

                    workflowApplication.Aborted = async e =>
                    {
                        //This kills the docked loop and fixes the Subprocess on ForEach. DO NOT REMOVE!
                        Runtime.KillProcessByWfguid(workflowApplication.Id.ToString());

                        RunningSnippets.TryRemove(workflowApplication.Id, out List<Guid> removeWorkflowSnippet);
                        // .Result blocks this handler until the settings arrive.
                        NotificationSettingsVM notificationSettings = Communication.CallAsync<NotificationSettingsVM>("/api/Agent/GetNotificationSettings", MethodEnum.GET, null).Result;
                        Thread.Sleep(1000);

                        #region IF_ABORT_SNIPPET/CUSTOM_ABORT

                        // The list is copied before it is reversed, so the shared snippetWfApps
                        // keeps its order. The snippet applications are aborted last-first.
                        if (snippetWfApps.Any())
                        {
                            var revertSnippetList = snippetWfApps.ToList();
                            revertSnippetList.Reverse();

                            revertSnippetList.ForEach(x => { x.Abort("Canceled by user"); });

                            // After the snippets are aborted, tracking stops attributing output to
                            // a snippet.
                            trackingParticipant.IsFromSnippet = false;
                            trackingParticipant.SnippetName = null;
                        }

                        #endregion

                        ExecutionAgentService.RunningWorkflows.TryRemove(workflowApplication, out _);
                        trackingParticipant.StopTimer();

                        try
                        {
                            StringWriter stringWriter = e.GetInstanceExtensions<StringWriter>().FirstOrDefault();
                            string console_data = stringWriter == null ? "" : stringWriter.ToString().TrimEnd();

                            // When OnUnhandledException has already set UnhandledException, the
                            // persist log update and the aborted log are skipped, since that
                            // handler already logged the failure. The status sent to the persist
                            // log is the state name the shared variable held when this handler
                            // started.
                            if (currentWorkflowState != WorkflowStateEnum.UnhandledException)
                            {
                                AppGlobal.LogException("Workflow aborted reason", e.Reason);
                                await Communication.CallAsync<bool>("/api/Agent/UpdatePersistanceLogs", MethodEnum.POST, new System.Tuple<string, int, DateTime?, DateTime?, string>(workflowGuid, parameters.IdGroupChild, null, DateTime.UtcNow, currentWorkflowState.ToString()));

                                await LogWorkflow(parameters, workflowGuid, parameters.WorkflowDisplayName + " aborted", WorkflowStateEnum.Aborted, e.Reason.ToString());
                            }

                            await trackingParticipant.updateTracking(console_data);
                            await trackingParticipant.FinishTrackingFromDesigner();
                            trackingParticipant.StopTimer();
                            // Set after tracking is flushed, whether or not the logging above was
                            // skipped.
                            currentWorkflowState = WorkflowStateEnum.Aborted;

                            try
                            {
                                // Here the address lookup and the send are awaited, so their
                                // errors reach the catch below and are logged as info.
                                if (!string.IsNullOrEmpty(parameters.GroupChildIdentifier) && notificationSettings.NotifyWfFail)
                                {
                                    var email = new SendMailWithTranslationsModel
                                    {
                                        EmailAddress = await Communication.CallAsync<string>("/api/Agent/GetEmailForAccount", MethodEnum.POST, new KeyValuePair<string, int>(parameters.GroupChildIdentifier, parameters.IdGroupChild)),
                                        EmailSubject = "workflow_aborted_notification",
                                        EmailContent = $"{parameters.WorkflowDisplayName} was_aborted <br> <br> {GenerateHtmlTable(parameters)}",
                                        WorkflowName = parameters.WorkflowDisplayName,
                                        UserId = parameters.IdGroupChild
                                    };

                                    await Communication.CallAsync<bool>("/api/Agent/SendMailWithTranslations", MethodEnum.POST, email);
                                }
                            }
                            catch
                            {
                                AppGlobal.LogInfo("Problems Sending Email Notification: workflow_aborted_notification.");
                            }
                        }
                        catch (Exception ex)
                        {
                            AppGlobal.LogException("Exception happened on aborted WF Event", ex);
                            throw;
                        }
                        finally
                        {
                          // Runs after a rethrow as well, so pending data is cleared for every
                          // abort.
                          await Communication.CallAsync<bool>($"/api/Agent/ClearPendingWorkflowData", MethodEnum.POST, workflowApplication.Id.ToString());
                            ExecutionAgentService.RunningWorkflows.TryRemove(workflowApplication, out _);
                        }
                    };

                    // This handler is synchronous, so async calls are blocked on with .Result and
                    // .Wait(). Returning Abort makes the runtime abort the instance and raise the
                    // Aborted handler. Setting currentWorkflowState to UnhandledException first
                    // makes that handler skip its own failure logging.
                    workflowApplication.OnUnhandledException = e =>
                    {
                        RunningSnippets.TryRemove(workflowApplication.Id, out List<Guid> removeWorkflowSnippet);
                        NotificationSettingsVM notificationSettings = Communication.CallAsync<NotificationSettingsVM>("/api/Agent/GetNotificationSettings", MethodEnum.GET, null).Result;

                        Thread.Sleep(1000);

                        ExecutionAgentService.RunningWorkflows.TryRemove(workflowApplication, out _);
                        trackingParticipant.StopTimer();

                        try
                        {
                            if (currentWorkflowState != WorkflowStateEnum.UnhandledException)
                            {
                                // Logs only on the first unhandled exception seen for this run,
                                // with the exception text as the reason.
                                LogWorkflow(parameters, workflowGuid, parameters.WorkflowDisplayName + " unhandled exception", WorkflowStateEnum.UnhandledException, e.UnhandledException.ToString()).Wait();
                            }

                            currentWorkflowState = WorkflowStateEnum.UnhandledException;
                            try
                            {
                                if (!string.IsNullOrEmpty(parameters.GroupChildIdentifier) && notificationSettings.NotifyWfFail)
                                {
                                    // Same gating as the abort notice. The exception message is
                                    // sent as extra content, and the chained send is not awaited.
                                    Communication.CallAsync<string>("/api/Agent/GetEmailForAccount", MethodEnum.POST, new KeyValuePair<string, int>(parameters.GroupChildIdentifier, parameters.IdGroupChild)).ContinueWith(async x =>
                                    {
                                        var email = new SendMailWithTranslationsModel
                                        {
                                            EmailAddress = await x,
                                            EmailSubject = "workflow_unhandled_exception_notification",
                                            EmailContent = $"{parameters.WorkflowDisplayName} was_aborted <br> <br>{GenerateHtmlTable(parameters)}<br><br>encountered_an_unhandled exception_exception_message<br>",
                                            EmailExtraContent = e.UnhandledException.Message,
                                            WorkflowName = parameters.WorkflowDisplayName,
                                            UserId = parameters.IdGroupChild
                                        };

                                        await Communication.CallAsync<bool>("/api/Agent/SendMailWithTranslations", MethodEnum.POST, email);
                                    });
                                }

                            }
                            catch
                            {
                                AppGlobal.LogInfo("Problems Sending Email Notification: workflow_unhandled_exception_notification.");
                            }
                            // Abort is returned on every path that does not throw, including when
                            // the mail step fails.
                            return UnhandledExceptionAction.Abort;
                        }
                        catch (Exception ex)
                        {
                            AppGlobal.LogException("Error OnUnhandledException WF Event", ex);
                            throw;
                        }
                        finally
                        {
                            // Deregisters again so the app is also removed when the body throws
                            // after the first removal.
                            ExecutionAgentService.RunningWorkflows.TryRemove(workflowApplication, out _);
                        }
                    };
                }
                else
                {
                    // Thrown inside the try, so it is caught below, logged, and turned into a
                    // Guid.Empty result.
                    throw new Exception("Could not add wfapp to cache!");
                }
                // The Id is the instance id of the prepared application, which callers use to
                // refer to the run.
                return workflowApplication.Id;
            }
            catch (InvalidWorkflowException exception)
            {
                // Logged with its own message, for example when CreateApp meets a workflow
                // definition that fails validation.
                AppGlobal.LogException(exception.Message, exception);
            }
            catch (Exception exception)
            {
                AppGlobal.LogException("Error on Run WF", exception);
            }

            // Reached only through one of the catch blocks.
            return Guid.Empty;
        }

        #endregion
    }
}
