/*
 * Reloads a persisted workflow instance by its GUID and resumes it from a bookmark. It rebuilds
 * the activity from XAML, taken from the designer source or from source fetched through the agent
 * API, and decrypts that XAML first when it contains an EncryptedData element. Before loading, it
 * wires WorkflowApplication handlers that report state through LogWorkflow, a
 * CustomTrackingParticipant and agent API calls. The handlers also send notification mails and
 * manage the durable instance record. A local currentWorkflowState ties the handlers together, and
 * when an idle unload asks for it, Unloaded calls LoadAndCompleteInstance again, so an instance
 * can cycle through persist and reload. ExecutionAgentService.RunningWorkflows and RunningSnippets
 * get entries on registration and lose them in the terminal handlers.
 */
using ExecutionAgent;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.PlatformHealth.LoggingService.ViewModels;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Dashboard;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Mail;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Activities;
using Activity = System.Activities.Activity;
using System.Activities.DurableInstancing;
using System.Activities.Statements;
using System.Activities.Tracking;
using System.Activities.XamlIntegration;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using System.Runtime.DurableInstancing;
using System.ServiceModel.Configuration;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;

namespace RALVIDOR.Flowster.ExecutionAgent.Classes
{
    public partial class Runtime
    {
        /// <summary>
        /// Resumes blockingBookmarkName with value when a name is given, and otherwise resumes
        /// restorePoint's blocking bookmarks. restorePoint is also the row written back through
        /// SetDurableInstance when a failed run must be restored. pendingWfId is only used for the
        /// error log. The reload calls from the Unloaded handler pass parameters.TimestampId as
        /// wfID.
        /// </summary>
        public async Task LoadAndCompleteInstance(string wfguid, int wfID, WorkflowStartParametersDto parameters, int tenantId, SystemInstancesTable restorePoint, string sourceFromDesigner, string blockingBookmarkName, object value, int? pendingWfId = null)
        {
            // Stays RuntimeError until the bookmark resume is requested without throwing. The
            // Completed, Aborted and OnUnhandledException handlers later overwrite it.
            var currentWorkflowState = WorkflowStateEnum.RuntimeError;

            // The identifier is stored on parameters and gates every notification mail below: when
            // it is null or empty, no mail is sent.
            string userIdentifier = await Communication.CallAsync<string>("/api/Agent/GetUserIdentifierById/" + parameters.IdGroupChild, MethodEnum.GET, null);
            parameters.GroupChildIdentifier = userIdentifier;

            // Records the UTC start with a null end time. The terminal handlers later record the
            // end time with "completed" or "exception".
            _ = await Communication.CallAsync<bool>("/api/Agent/UpdatePersistanceLogs", MethodEnum.POST, Tuple.Create(wfguid, parameters.IdGroupChild, (DateTime?)DateTime.UtcNow, (DateTime?)null, "started"));

            // Source carried in the parameters is preferred. When it is blank, clean source is
            // fetched for the timestamp, and sourceFromDesigner still overrides both when loading.
            var sourceTemp = parameters.Source?.ToString();
            if (string.IsNullOrWhiteSpace(sourceTemp))
            {
                sourceTemp = await Communication.CallAsync<string>(string.Format("/api/Agent/GetCleanSource/{0}", parameters.RunningFromDesigner), MethodEnum.POST, parameters.TimestampId);
            }

            // The store must be attached before application.Load, which reads the persisted state
            // for wfguid from it.
            InstanceStore instanceStore = SetupInstanceStore("", true, "");

            XmlDocument wf = new XmlDocument();
            // Keeps whitespace nodes, so the markup reaches decryption and the XAML reader as it
            // was stored.
            wf.PreserveWhitespace = true;

            // If neither source has text, wf stays empty and the XAML load below throws. That step
            // is outside the try block, so the exception leaves this method.
            if (!string.IsNullOrEmpty(sourceFromDesigner))
            {
                wf.LoadXml(sourceFromDesigner);
            }
            else if (!string.IsNullOrWhiteSpace(sourceTemp))
            {
                wf.LoadXml(sourceTemp);
            }

            // XmlNodeList returns null for an out-of-range index, so a document without
            // EncryptedData simply skips decryption.
            var encryptedData = wf.GetElementsByTagName("EncryptedData");
            if (encryptedData[0] != null && encryptedData[0].Name == "EncryptedData")
            {
                // Decrypts in place inside wf, so the XAML load reads plain markup.
                RijndaelSymetricKeyDecrypt(wf, Globals.GetString(Globals.msb));
            }

            // Goes from the XmlDocument through an XElement reader, so the possibly decrypted DOM
            // is parsed directly without being saved to text.
            Activity s = ActivityXamlServices.Load(XElement.Load(new XmlNodeReader(wf)).CreateReader());

            // Checked on the final, decrypted XML; the result is handed to the tracking
            // participant.
            bool hasWorkflowSteps = HasWorkflowSteps(wf.InnerXml);

            WorkflowApplication application;
            application = new System.Activities.WorkflowApplication(s);
            // Registered as an extension so activities can read this instance's GUID.
            Common.ActivityLibrary.Classes.WF wfExtension = new Common.ActivityLibrary.Classes.WF();
            wfExtension.Id = wfguid;
            application.Extensions.Add(wfExtension);

            application.InstanceStore = instanceStore;
            
            // Tracks this run for the group child, tenant and timestamp. The handlers below use
            // the same participant to flush console output, finish designer tracking and stop its
            // timer.
            CustomTrackingParticipant trackingParticipant = new CustomTrackingParticipant(parameters.IdGroupChild, false, tenantId, parameters.RunningFromDesigner, hasWorkflowSteps, parameters.TimestampId);
            trackingParticipant.Guid = wfguid;
            application.Extensions.Add(trackingParticipant);

            // Shared between PersistableIdle and Unloaded. The idle handler sets it when it
            // unloads, and Unloaded schedules a reload only when it is true.
            bool idleRequestsCompletion = false;
            application.PersistableIdle = (WorkflowApplicationIdleEventArgs e) =>
            {
                // Prefix match, so bookmark names carrying a suffix after this prefix still count
                // as persist-with-unload requests.
                var persistActionWithUnload = e.Bookmarks.FirstOrDefault(x => x.BookmarkName.StartsWith("RALVIDORPersistBookmarkWithUnload"));
                var persistActionWithoutUnload = e.Bookmarks.FirstOrDefault(x => x.BookmarkName.StartsWith("RALVIDORPersistBookmarkWithoutUnload"));
                var persistActionApprovalDenied = false;
                var persistActionApprovalDeniedUnload = false;
                WorkflowStateEnum tempState = WorkflowStateEnum.Persisted;
                // Reports back through the ref flags whether approval was denied, whether the
                // denial must unload, and which state to log. The return value says whether a
                // special bookmark was handled.
                var handledPersistedSpecialBookmark = handlePersistedSpecialOperations(parameters, tenantId, e, application, ref persistActionApprovalDenied, ref persistActionApprovalDeniedUnload, ref tempState);
                // A denial that asks for unload aborts the instance instead of persisting it, so
                // the Aborted handler runs the failure path.
                if (persistActionApprovalDeniedUnload)
                {
                    application.Abort("Workflow approval process was denied");
                    return PersistableIdleAction.None;
                }

                // Persist-and-unload path: console output is flushed to tracking, the timer stops,
                // and the instance is logged with tempState before unloading.
                if (persistActionWithUnload != null || handledPersistedSpecialBookmark)
                {
                    StringWriter console = e.GetInstanceExtensions<StringWriter>().FirstOrDefault();
                    string console_data = console == null ? "" : console.ToString().TrimEnd();
                    trackingParticipant.updateTracking(console_data).Wait();
                    trackingParticipant.StopTimer();
                    LogWorkflow(parameters, e.InstanceId.ToString(), parameters.WorkflowDisplayName + " persisted", tempState).Wait();
                    // A handled special bookmark leads to a reload only when approval was denied;
                    // a plain persist-with-unload bookmark always does. For example, a special
                    // bookmark with approval not denied leaves the flag false, so the instance
                    // stays unloaded until something else resumes it.
                    if (handledPersistedSpecialBookmark)
                    {
                        idleRequestsCompletion = persistActionApprovalDenied;
                    }
                    else
                    {
                        idleRequestsCompletion = true;
                    }
                    WorkflowStartParametersDto parametersRemoved;
                    // The unloaded application object is dropped from the running list; a reload
                    // builds a new WorkflowApplication and registers that one.
                    ExecutionAgentService.RunningWorkflows.TryRemove(application, out parametersRemoved);
                    return PersistableIdleAction.Unload;
                }
                else
                {
                    // Without an unload request, the durable record is deleted and the instance
                    // keeps running in memory. The handler is synchronous and must return an
                    // action, so it blocks on the call.
                    var t = Communication.CallAsync<bool>("/api/Agent/DeleteDurableInstance/true", MethodEnum.POST, e.InstanceId.ToString());
                    t.Wait();
                    return PersistableIdleAction.None;
                }
            };

            // Runs after every unload but acts only when the idle handler asked for completion.
            application.Unloaded = workflowApplicationEventArgs =>
            {
                if (idleRequestsCompletion)
                {
                    // The worker sleeps one second on a background thread. Its completion callback
                    // then fetches the fresh durable record and reloads the instance.
                    using (BackgroundWorker backgroundWorker = new BackgroundWorker())
                    {
                        backgroundWorker.DoWork += new DoWorkEventHandler(delegate (object o, DoWorkEventArgs args)
                        {
                            Thread.Sleep(1000);
                        });
                        backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(async delegate (object o, RunWorkerCompletedEventArgs args)
                        {
                            SystemInstancesTable instance = null;
                            instance = await Communication.CallAsync<SystemInstancesTable>("/api/Agent/GetDurableInstance", MethodEnum.POST, wfguid);
                            // A record whose blocking bookmark starts with the approval-resumed
                            // prefix is resumed by that exact name with a null value.
                            if (instance.BlockingBookmarks.StartsWith("RALVIDORActivityApprovalWithValuesBookmarkResumed"))
                            {
                                await LoadAndCompleteInstance(wfguid, parameters.TimestampId, parameters, tenantId, instance, sourceFromDesigner, instance.BlockingBookmarks, null, pendingWfId);
                            }
                            else
                            {
                                // Passing an empty name sends the reload to the else branch of the
                                // resume step. That branch resumes the fetched record's
                                // BlockingBookmarks, or "RALVIDORPersistBookmarkWithUnload" when
                                // that is null.
                                await LoadAndCompleteInstance(wfguid, parameters.TimestampId, parameters, tenantId, instance, sourceFromDesigner, "", "", pendingWfId);
                            }
                        });
                        backgroundWorker.RunWorkerAsync();
                    }
                }
            };

            // Handles both faulted and successful completion. Each path logs, updates the
            // persistance log, finishes tracking, may mail the user and schedules a durable-record
            // action.
            application.Completed = async (WorkflowApplicationCompletedEventArgs e) =>
            {
                List<Guid> extraTemp;
                // This workflow's snippet list is dropped because the instance has ended.
                RunningSnippets.TryRemove(new Guid(wfguid), out extraTemp);

                Thread.Sleep(1000);

                try
                {                   
                    // Fetched once per completion; its NotifyWfFail and NotifyWfSuccess flags
                    // decide whether mails go out.
                    var notificationSettings = await Communication.CallAsync<NotificationSettingsVM>("/api/Agent/GetNotificationSettings", MethodEnum.GET, null);

                    if (e.CompletionState == ActivityInstanceState.Faulted)
                    {
                        if (e.TerminationException != null)
                        {
                            AppGlobal.LogException("Workflow aborted auto load activity reason", e.TerminationException);
                        }
                        StringWriter console = e.GetInstanceExtensions<StringWriter>().FirstOrDefault();
                        string console_data = console == null ? "" : console.ToString().TrimEnd();

                        // Logs the termination exception text with the Aborted state. The
                        // persistance log update that follows is started without being awaited.
                        await LogWorkflow(parameters, wfguid, parameters.WorkflowDisplayName + " aborted", WorkflowStateEnum.Aborted, e.TerminationException.ToString());
                        Task<bool> nonAwaitedPersistanceLogsTask = Communication.CallAsync<bool>("/api/Agent/UpdatePersistanceLogs", MethodEnum.POST, Tuple.Create<string, int, DateTime?, DateTime?, string>(wfguid, parameters.IdGroupChild, null, (DateTime?)DateTime.UtcNow, "exception"));
                        await trackingParticipant.updateTracking(console_data);
                        await trackingParticipant.FinishTrackingFromDesigner();
                        trackingParticipant.StopTimer();
                        currentWorkflowState = WorkflowStateEnum.Aborted;

                        try
                        {
                            // A failure while fetching the address or sending the mail is caught
                            // and only logged, so the durable-record handling below still runs.
                            if (!string.IsNullOrEmpty(parameters.GroupChildIdentifier) && notificationSettings.NotifyWfFail)
                            {
                                var emailForAccount = await Communication.CallAsync<string>("/api/Agent/GetEmailForAccount", MethodEnum.POST, new KeyValuePair<string, int>(parameters.GroupChildIdentifier, parameters.IdGroupChild));
                                var mail = new SendMailWithTranslationsModel { EmailAddress = emailForAccount, EmailSubject = "workflow_aborted_notification", EmailContent = "was_aborted", WorkflowName = parameters.WorkflowDisplayName, UserId = parameters.IdGroupChild };
                                await Communication.CallAsync<bool>("/api/Agent/SendMailWithTranslations", MethodEnum.POST, mail);
                            }
                        }
                        catch
                        {
                            AppGlobal.LogInfo("Load and complete instance: problems sending workflow_aborted_notification.");
                        }

                        // For approval, waiting, persist-until or wait-for-event bookmarks, the
                        // durable record is deleted (through the /true route) and nothing is
                        // restored.
                        bool skipDurableInstance = false;
                        SystemInstancesTable instance = await Communication.CallAsync<SystemInstancesTable>("/api/Agent/GetDurableInstance", MethodEnum.POST, wfguid);
                        if (instance != null)
                        {
                            if (instance.BlockingBookmarks.Contains("RALVIDORActivityApprovalBookmark_") || instance.BlockingBookmarks.Contains("RALVIDORWaitingBookmark_") || instance.BlockingBookmarks.Contains("RALVIDORActivityApprovalWithValuesBookmark") || instance.BlockingBookmarks.StartsWith("RALVIDORPersistUntil") || instance.BlockingBookmarks.StartsWith("RALVIDORWaitingForEvent"))
                            {
                                await Communication.CallAsync<bool>("/api/Agent/DeleteDurableInstance/true", MethodEnum.POST, wfguid);
                                skipDurableInstance = true;
                            }
                        }
                        // Otherwise, after a one-second delay, restorePoint is written back as the
                        // durable instance; that call is not awaited.
                        if (!skipDurableInstance)
                        {
                            using (BackgroundWorker backgroundWorker = new BackgroundWorker())
                            {
                                backgroundWorker.DoWork += new DoWorkEventHandler(delegate (object o, DoWorkEventArgs args)
                                {
                                    Thread.Sleep(1000);
                                });
                                backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(delegate (object o, RunWorkerCompletedEventArgs args)
                                {
                                    Communication.CallAsync<bool>("/api/Agent/SetDurableInstance", MethodEnum.POST, restorePoint);
                                });
                                backgroundWorker.RunWorkerAsync();
                            }
                        }
                    }
                    else
                    {
                        StringWriter console = e.GetInstanceExtensions<StringWriter>().FirstOrDefault();
                        string console_data = console == null ? "" : console.ToString().TrimEnd();

                        await LogWorkflow(parameters, wfguid, parameters.WorkflowDisplayName + " completed", WorkflowStateEnum.Completed);
                        Task<bool> nonAwaitedPersistanceLogsTask = Communication.CallAsync<bool>("/api/Agent/UpdatePersistanceLogs", MethodEnum.POST, Tuple.Create<string, int, DateTime?, DateTime?, string>(wfguid, parameters.IdGroupChild, null, (DateTime?)DateTime.UtcNow, "completed"));
                        var outString = string.Empty;
                        List<KeyValuePair<string, object>> outputsList = new List<KeyValuePair<string, object>>();
                        // Collects only non-null outputs. For example, Outputs {Total: 5, Note:
                        // null} gives outString "Total: 5" followed by a newline and a list with
                        // the single pair for Total.
                        foreach (var kp in e.Outputs.Keys)
                        {
                            if (e.Outputs[kp] != null)
                            {
                                outString = outString + kp + ": " + e.Outputs[kp].ToString() + System.Environment.NewLine;
                                outputsList.Add(new KeyValuePair<string, object>(kp, e.Outputs[kp]));
                            }
                        }

                        // The filtered pairs are serialized and sent with the GUID; that call is
                        // not awaited.
                        byte[] outputBytes = Helpers.Serialization.SerializeObject<List<KeyValuePair<string, object>>>(outputsList, false);
                        Task<bool> nonAwaitedOutputsTask = Communication.CallAsync<bool>("/api/Agent/SetWorkflowOutputs", MethodEnum.POST, new KeyValuePair<byte[], string>(outputBytes, wfguid));
                        // Trailing newline characters are trimmed, so Result holds no final line
                        // break. Result is left unset when there were no outputs.
                        if (outString != string.Empty)
                        {
                            trackingParticipant.Result = outString.TrimEnd(System.Environment.NewLine.ToCharArray());
                        }
                        currentWorkflowState = WorkflowStateEnum.Completed;
                        
                        await trackingParticipant.updateTracking(console_data);
                        await trackingParticipant.FinishTrackingFromDesigner();

                        trackingParticipant.StopTimer();

                        try
                        {
                            if(!string.IsNullOrEmpty(parameters.GroupChildIdentifier) && notificationSettings.NotifyWfSuccess)
                            {
                                var emailForAccount = await Communication.CallAsync<string>("/api/Agent/GetEmailForAccount", MethodEnum.POST, new KeyValuePair<string, int>(parameters.GroupChildIdentifier, parameters.IdGroupChild));
                                SendMailWithTranslationsModel mail;
                                // The mail content key depends on whether outputs exist; with
                                // outputs, the raw outString goes along as extra content.
                                if (outString != string.Empty)
                                {
                                    mail = new SendMailWithTranslationsModel { EmailAddress = emailForAccount, EmailSubject = "workflow_completed_notification", EmailContent = "completed_successfully_results", EmailExtraContent = outString, WorkflowName = parameters.WorkflowDisplayName, UserId = parameters.IdGroupChild };
                                    await Communication.CallAsync<bool>("/api/Agent/SendMailWithTranslations", MethodEnum.POST, mail);
                                }
                                else
                                {
                                    mail = new SendMailWithTranslationsModel { EmailAddress = emailForAccount, EmailSubject = "workflow_completed_notification", EmailContent = "completed_successfully_no_results", WorkflowName = parameters.WorkflowDisplayName, UserId = parameters.IdGroupChild };
                                    await Communication.CallAsync<bool>("/api/Agent/SendMailWithTranslations", MethodEnum.POST, mail);
                                }

                            }
                            
                        }
                        catch
                        {
                            AppGlobal.LogInfo("Load and complete instance: problems sending workflow_completed_notification.");
                        }


                        // After a one-second delay, the durable record of the finished instance is
                        // deleted; that call is not awaited.
                        using (BackgroundWorker backgroundWorker = new BackgroundWorker())
                        {
                            backgroundWorker.DoWork += new DoWorkEventHandler(delegate (object o, DoWorkEventArgs args)
                            {
                                Thread.Sleep(1000);
                            });
                            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(delegate (object o, RunWorkerCompletedEventArgs args)
                            {
                                Communication.CallAsync<bool>("/api/Agent/DeleteDurableInstance/true", MethodEnum.POST, wfguid);
                            });
                            backgroundWorker.RunWorkerAsync();
                        }
                    }
                }
                catch (Exception ex)
                {
                    AppGlobal.LogException("Load and complete instance auto completed", ex);
                }
                finally
                {
                    // Completed always clears pending data, while Aborted clears it only when no
                    // durable record remains.
                    await Communication.CallAsync<bool>("/api/Agent/ClearPendingWorkflowData", MethodEnum.POST, application.Id.ToString());
                    WorkflowStartParametersDto parametersRemoved;
                    ExecutionAgentService.RunningWorkflows.TryRemove(application, out parametersRemoved);
                }
            };

            // Collects the child applications started during idle handling, so that Aborted can
            // abort them.
            List<WorkflowApplication> snippetWfApps = new List<WorkflowApplication>();
            application.Idle = (async (WorkflowApplicationIdleEventArgs e) =>
                {
                    // Passes the resume value into idle handling and keeps every application it
                    // returns.
                    snippetWfApps.AddRange(await handleIdleOperation(parameters, tenantId, e, application, false, new Guid(wfguid), null, value));
                });

            // Runs after an explicit Abort, including a denied approval or an Abort result from
            // OnUnhandledException.
            application.Aborted = async (WorkflowApplicationAbortedEventArgs e) =>
            {
                List<Guid> extraTemp;
                RunningSnippets.TryRemove(new Guid(wfguid), out extraTemp);

                Thread.Sleep(1000);

                try
                {
                    var notificationSettings = await Communication.CallAsync<NotificationSettingsVM>("/api/Agent/GetNotificationSettings", MethodEnum.GET, null);
                    // Children are aborted in reverse order of collection, the latest first.
                    // Tracking is then reset so later entries are not attributed to a snippet.
                    if (snippetWfApps.Any())
                    {
                        var list = snippetWfApps.ToList();
                        list.Reverse();
                        list.ForEach(x => x.Abort());
                        trackingParticipant.IsFromSnippet = false;
                        trackingParticipant.SnippetName = null;
                    }
                    StringWriter console = e.GetInstanceExtensions<StringWriter>().FirstOrDefault();
                    string console_data = console == null ? "" : console.ToString().TrimEnd();
                    // Skips the abort log when OnUnhandledException already logged this failure,
                    // so it is not recorded twice.
                    if (currentWorkflowState != WorkflowStateEnum.UnhandledException)
                    {
                        AppGlobal.LogException("Workflow aborted auto load reason", e.Reason);
                        await LogWorkflow(parameters, wfguid, parameters.WorkflowDisplayName + " aborted", WorkflowStateEnum.Aborted, e.Reason.ToString());
                    }
                    Task<bool> nonAwaitedPersistanceLogsTask = Communication.CallAsync<bool>("/api/Agent/UpdatePersistanceLogs", MethodEnum.POST, Tuple.Create<string, int, DateTime?, DateTime?, string>(wfguid, parameters.IdGroupChild, null, (DateTime?)DateTime.UtcNow, "exception"));
                    currentWorkflowState = WorkflowStateEnum.Aborted;
                    await trackingParticipant.updateTracking(console_data);
                    await trackingParticipant.FinishTrackingFromDesigner();
                    trackingParticipant.StopTimer();

                    try
                    {
                        if (!string.IsNullOrEmpty(parameters.GroupChildIdentifier) && notificationSettings.NotifyWfFail)
                        {
                            var emailForAccount = await Communication.CallAsync<string>("/api/Agent/GetEmailForAccount", MethodEnum.POST, new KeyValuePair<string, int>(parameters.GroupChildIdentifier, parameters.IdGroupChild));
                            var mail = new SendMailWithTranslationsModel { EmailAddress = emailForAccount, EmailSubject = "workflow_aborted_notification", EmailContent = "was_aborted", WorkflowName = parameters.WorkflowDisplayName, UserId = parameters.IdGroupChild };
                            await Communication.CallAsync<bool>("/api/Agent/SendMailWithTranslations", MethodEnum.POST, mail);
                        }
                    }
                    catch
                    {
                        AppGlobal.LogInfo("Load and complete instance, problem sending workflow_aborted_notification.");
                    }


                    bool skipDurableInstance = false;
                    SystemInstancesTable instance = await Communication.CallAsync<SystemInstancesTable>("/api/Agent/GetDurableInstance", MethodEnum.POST, wfguid);
                    // Null-guarded on both the record and its bookmarks. For a blocking bookmark
                    // the record is deleted through the /false route, and no restore follows.
                    if (instance?.BlockingBookmarks != null)
                    {
                        if (instance.BlockingBookmarks.Contains("RALVIDORWaitingForEvent") || instance.BlockingBookmarks.Contains("RALVIDORPersistUntil") || instance.BlockingBookmarks.Contains("RALVIDORActivityApprovalBookmark_") || instance.BlockingBookmarks.Contains("RALVIDORWaitingBookmark_") || instance.BlockingBookmarks.Contains("RALVIDORActivityApprovalWithValuesBookmark"))
                        {
                            await Communication.CallAsync<bool>("/api/Agent/DeleteDurableInstance/false", MethodEnum.POST, wfguid);
                            skipDurableInstance = true;
                        }
                    }                  
                    // An abort whose reason mentions "Snippet aborted" never restores
                    // restorePoint.
                    if ((e.Reason != null) && e.Reason.ToString().Contains("Snippet aborted"))
                    {
                        skipDurableInstance = true;
                    }

                    // Otherwise, after one second, restorePoint is written back without being
                    // awaited.
                    if (!skipDurableInstance)
                    {
                        using (BackgroundWorker backgroundWorker = new BackgroundWorker())
                        {
                            backgroundWorker.DoWork += new DoWorkEventHandler(delegate (object o, DoWorkEventArgs args)
                            {
                                Thread.Sleep(1000);
                            });
                            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(delegate (object o, RunWorkerCompletedEventArgs args)
                            {
                                Communication.CallAsync<bool>("/api/Agent/SetDurableInstance", MethodEnum.POST, restorePoint);
                            });
                            backgroundWorker.RunWorkerAsync();
                        }
                    }
                 }
                catch (Exception ex)
                {
                    AppGlobal.LogException("Load and complete instance auto aborted", ex);
                }
                finally
                {
                    // Pending data is cleared only when GetDurableInstance returns null for wfguid
                    // at this moment.
                    if (await Communication.CallAsync<SystemInstancesTable>("/api/Agent/GetDurableInstance", MethodEnum.POST, wfguid) == null)
                    {
                        await Communication.CallAsync<bool>("/api/Agent/ClearPendingWorkflowData", MethodEnum.POST, application.Id.ToString());
                    }
                    WorkflowStartParametersDto parametersRemoved;
                    ExecutionAgentService.RunningWorkflows.TryRemove(application, out parametersRemoved);
                }
            };

            // Synchronous handler, because it must return an action, so the calls in it block with
            // Result and Wait.
            application.OnUnhandledException = ((WorkflowApplicationUnhandledExceptionEventArgs e) =>
            {
                List<Guid> extraTemp;
                RunningSnippets.TryRemove(new Guid(wfguid), out extraTemp);

                try
                {
                    var notificationSettings = Communication.CallAsync<NotificationSettingsVM>("/api/Agent/GetNotificationSettings", MethodEnum.GET, null).Result;
                    if (currentWorkflowState != WorkflowStateEnum.UnhandledException)
                    {
                        LogWorkflow(parameters, wfguid, parameters.WorkflowDisplayName + " unhandled exception", WorkflowStateEnum.UnhandledException, e.UnhandledException.ToString()).Wait();
                    }
                    // Marks the state so the Aborted handler that follows skips its own log entry.
                    currentWorkflowState = WorkflowStateEnum.UnhandledException;
                    trackingParticipant.StopTimer();

                    try
                    {
                        if (!string.IsNullOrEmpty(parameters.GroupChildIdentifier) && notificationSettings.NotifyWfFail)
                        {
                            // The mail goes out in a continuation that this handler does not wait
                            // for. Exceptions raised inside it are not caught by the catch below.
                            Communication.CallAsync<string>("/api/Agent/GetEmailForAccount", MethodEnum.POST, new KeyValuePair<string, int>(parameters.GroupChildIdentifier, parameters.IdGroupChild)).ContinueWith(async x =>
                            {
                                var mail = new SendMailWithTranslationsModel { EmailAddress = await x, EmailSubject = "workflow_unhandled_exception_notification", EmailContent = "encountered_an_unhandled exception_exception_message", EmailExtraContent = e.UnhandledException.Message, WorkflowName = parameters.WorkflowDisplayName, UserId = parameters.IdGroupChild };
                                await Communication.CallAsync<bool>("/api/Agent/SendMailWithTranslations", MethodEnum.POST, mail);
                            });
                        }
                    }
                    catch
                    {
                        AppGlobal.LogInfo("Load and complete instance: problems sending workflow_unhandled_exception_notification.");
                    }

                    // Returning Abort makes the runtime raise Aborted, which restores or deletes
                    // the durable record and sends its own notification.
                    return UnhandledExceptionAction.Abort;
                }
                catch (Exception ex)
                {
                    AppGlobal.LogException("Load and complete instance auto unhandled", ex);
                    return UnhandledExceptionAction.Abort;
                }
                finally
                {
                    WorkflowStartParametersDto parametersRemoved;
                    // Unregisters on every exit path from this handler, including the logged
                    // failure.
                    ExecutionAgentService.RunningWorkflows.TryRemove(application, out parametersRemoved);
                }
            });

            try
            {
                // The start is logged before the instance is loaded from the store.
                LogWorkflow(parameters, wfguid, parameters.WorkflowDisplayName + " started", WorkflowStateEnum.Started).Wait();
                try
                {
                    // A load failure is only logged, and execution goes on to registration and the
                    // bookmark resume.
                    application.Load(new Guid(wfguid));
                }
                catch
                {
                    AppGlobal.LogInfo("Load and complete instance: problems loading Guid: " + wfguid);
                }
                // Registers only when no running application already has this Id; after Load,
                // application.Id equals wfguid. RunningSnippets gets its entry together with the
                // registration.
                if (!ExecutionAgentService.RunningWorkflows.Keys.Any(item => item.Id.ToString() == wfguid))
                {
                    ExecutionAgentService.RunningWorkflows.TryAdd(application, parameters);

                    RunningSnippets.TryAdd(new Guid(wfguid), new List<Guid>());
                }
                // Designer runs delete the durable record once the instance is loaded into memory.
                if (parameters.RunningFromDesigner)
                {
                    await Communication.CallAsync<bool>("/api/Agent/DeleteDurableInstance/true", MethodEnum.POST, wfguid);
                }
                // An explicit bookmark is resumed with the caller's value. Otherwise the restore
                // point's blocking bookmarks, or the default persist bookmark, are resumed with an
                // empty string. Both resumes time out after one hour.
                if (!string.IsNullOrWhiteSpace(blockingBookmarkName))
                {
                    application.ResumeBookmark(blockingBookmarkName, value, TimeSpan.FromHours(1));
                }
                else
                {
                    application.ResumeBookmark((restorePoint?.BlockingBookmarks ?? "RALVIDORPersistBookmarkWithUnload"), "", TimeSpan.FromHours(1));
                }
                currentWorkflowState = WorkflowStateEnum.Started;
            }
            catch (Exception ex)
            {
                // Failures while logging, registering or resuming end up here and are logged with
                // pendingWfId as RuntimeError.
                await InsertLog(parameters, wfguid, pendingWfId, parameters.WorkflowDisplayName + " error", WorkflowStateEnum.RuntimeError, ex.Message);
                currentWorkflowState = WorkflowStateEnum.RuntimeError;

                AppGlobal.LogException("Reload workflow auto error", ex);
            }
        }


    }
}
