/*
 * Aborts persisted workflow instances, and starts or resumes snippet sub-workflows when a parent
 * workflow goes idle on a start-snippet bookmark. LoadAndAbortInstance gets the workflow XAML from
 * the start parameters or the agent API and decrypts it when it holds an EncryptedData element. It
 * then builds a WorkflowApplication over the instance store, loads the persisted instance by GUID
 * and aborts it, and its Aborted handler logs, notifies and then deletes or restores the durable
 * instance record. handleIdleOperation reads the most recent start-snippet bookmark from the idle
 * event, resolves the snippet's parameters and definition, and runs it either fresh with inputs or
 * by loading and resuming its persisted instance. Both methods share the parent's
 * CustomTrackingParticipant with the snippets and work on the agent-wide RunningWorkflows and
 * RunningSnippets collections, the eeea signal and _idleSparedActivity.
 */
using Newtonsoft.Json;
using System;
using System.Activities;
using Activity = System.Activities.Activity;
using System.Activities.DurableInstancing;
using System.Activities.Hosting;
using System.Activities.Tracking;
using System.Activities.XamlIntegration;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.Eventing.Reader;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Mail;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using RALVIDOR.Flowster.Common;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.DesignPool.ParameterEditors.Classes;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.PlatformHealth.LoggingService.ViewModels;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Mail;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using ExecutionAgentService = global::ExecutionAgent.ExecutionAgentService;


namespace RALVIDOR.Flowster.ExecutionAgent.Classes
{
    public partial class Runtime
    {
        /// <summary>
        /// Loads the persisted instance wfguid and aborts it with the reason "Canceled by user", so
        /// the cleanup runs in the Aborted handler built here. restorePoint is written back through
        /// SetDurableInstance after the abort, unless the stored record is blocked on an approval,
        /// waiting, persist-until or wait-for-event bookmark. In that case the record is deleted
        /// instead. pendingWfId is used only in the log written when loading or aborting throws.
        /// </summary>
        public async Task LoadAndAbortInstance(string wfguid, int wfID, WorkflowStartParametersDto parameters, int tenantId, SystemInstancesTable restorePoint, int? pendingWfId = null)
        {
            // The loaded instance is a persisted one; the handlers below log only while the state
            // isn't RuntimeError (which they set), so it can't start as RuntimeError.
            var currentWorkflowState = WorkflowStateEnum.Persisted;
            var source = "";
            // The identifier is stored on parameters because both failure handlers below need it
            // to look up the notification email address.
            var userIdentifier = await Communication.CallAsync<string>($"/api/Agent/GetUserIdentifierById/{parameters.IdGroupChild}", MethodEnum.GET);
            parameters.GroupChildIdentifier = userIdentifier;
            // Marks the persistence log as started, with a UTC start time and no end time, before
            // any load is tried.
            await Communication.CallAsync<bool>("/api/Agent/UpdatePersistanceLogs", MethodEnum.POST, new Tuple<string, int, DateTime?, DateTime?, string>(wfguid, parameters.IdGroupChild, DateTime.UtcNow, null, "started"));
            source = parameters.Source?.ToString();
            // When the caller supplied no source, the cleaned source is fetched by timestamp id,
            // and RunningFromDesigner is part of the route.
            if (string.IsNullOrWhiteSpace(source))
            {
                source = await Communication.CallAsync<string>($"/api/Agent/GetCleanSource/{parameters.RunningFromDesigner}", MethodEnum.POST, parameters.TimestampId);
            }

            // WorkflowApplication.Load reads the instance from whatever store is set here, so the
            // persisted instance has to exist in this store.
            var instanceStore = SetupInstanceStore("", true, "");

            XmlDocument wfDefinitionInfo = new XmlDocument();
            // Keeps whitespace nodes as they are, so the XAML passed to the loader matches the
            // stored text, including the decrypted parts.
            wfDefinitionInfo.PreserveWhitespace = true;

            // With an empty source the document stays empty, and XElement.Load below then throws
            // before any handler is attached or any instance is loaded.
            if (!string.IsNullOrWhiteSpace(source))
            {
                wfDefinitionInfo.LoadXml(source);
            }

            // The XmlNodeList indexer returns null when there is no such element, so plain sources
            // skip decryption.
            if (wfDefinitionInfo.GetElementsByTagName("EncryptedData")[0] != null && wfDefinitionInfo.GetElementsByTagName("EncryptedData")[0].Name == "EncryptedData")
            {
                // decode
                RijndaelSymetricKeyDecrypt(wfDefinitionInfo, Globals.GetString(Globals.msb));                   
            }

            // The decrypted document is re-read through XElement into a XAML reader to build the
            // root activity.
            Activity act = ActivityXamlServices.Load(XElement.Load(new XmlNodeReader(wfDefinitionInfo)).CreateReader());
            // The result of HasWorkflowSteps on the decrypted XML is passed to the tracking
            // participant as its doesNotLoadSnippets argument.
            var doesNotLoadSnippets = HasWorkflowSteps(wfDefinitionInfo.InnerXml);

            var application = new WorkflowApplication(act);
            application.InstanceStore = instanceStore;

            // Setting Guid ties every tracking record of this participant to the aborted instance.
            var trackingParticipant = new CustomTrackingParticipant(parameters.IdGroupChild, false, tenantId, parameters.RunningFromDesigner, doesNotLoadSnippets, parameters.TimestampId);
            trackingParticipant.Guid = wfguid;
            application.Extensions.Add(trackingParticipant);
            // The Aborted handler aborts whatever this list holds, most recently added first.
            var snippetWfApps = new List<WorkflowApplication>();

            // Runs as an async lambda, so the workflow runtime doesn't wait for the awaited calls
            // inside it.
            application.Aborted = async e =>
            {

                // Blocks the handler's thread for one second before any cleanup call.
                Thread.Sleep(1000);
                try
                {
                    var notificationSettings = await Communication.CallAsync<NotificationSettingsVM>("/api/Agent/GetNotificationSettings", MethodEnum.GET);
                    if (snippetWfApps.Any())
                    {
                        // Aborting a reversed copy stops the innermost snippet first and leaves
                        // the list itself unchanged. Afterwards the shared participant leaves
                        // snippet mode.
                        var snippetWfAppsInstance = snippetWfApps.ToList();
                        snippetWfAppsInstance.Reverse();
                        snippetWfAppsInstance.ForEach(x => { x.Abort(); });
                        trackingParticipant.IsFromSnippet = false;
                        trackingParticipant.SnippetName = null;
                    }

                    // Designer console output, if a StringWriter extension was attached, is
                    // trimmed and stored with the final tracking update.
                    var DesignerConsole = e.GetInstanceExtensions<StringWriter>().FirstOrDefault();
                    var console_data = DesignerConsole == null ? "" : DesignerConsole.ToString().TrimEnd();
                    // When OnUnhandledException has already logged a RuntimeError for this
                    // instance, the abort isn't logged a second time.
                    if (currentWorkflowState != WorkflowStateEnum.RuntimeError)
                    {
                        AppGlobal.LogException("Workflow aborted auto load reason", e.Reason);
                        await LogWorkflow(parameters, wfguid, parameters.WorkflowDisplayName + " aborted", WorkflowStateEnum.Aborted,  e.Reason.ToString());
                    }

                    // Closes the persistence log with an end time and "exception" status. The call
                    // isn't awaited.
                    Communication.CallAsync<bool>("/api/Agent/UpdatePersistanceLogs", MethodEnum.POST, new Tuple<string, int, DateTime?, DateTime?, string>(wfguid, parameters.IdGroupChild, null, DateTime.UtcNow, "exception"));

                    // Set after the abort log, so any later handler sees the instance as already
                    // aborted.
                    currentWorkflowState = WorkflowStateEnum.Aborted;
                    await trackingParticipant.updateTracking(console_data);
                    await trackingParticipant.FinishTrackingFromDesigner();

                    trackingParticipant.StopTimer();

                    try
                    {
                        // Mail goes out only when a user identifier was found and failure
                        // notification is enabled. Any error while sending is reduced to an info
                        // log, so the durable-instance steps below still run.
                        if (!String.IsNullOrEmpty(parameters.GroupChildIdentifier) && notificationSettings.NotifyWfFail)
                        {
                            var model = new SendMailWithTranslationsModel
                            {
                                EmailAddress = await Communication.CallAsync<string>("/api/Agent/GetEmailForAccount", MethodEnum.POST, new KeyValuePair<string, int>(parameters.GroupChildIdentifier, parameters.IdGroupChild)),
                                EmailSubject = "workflow_aborted_notification",
                                EmailContent = "was_aborted",
                                WorkflowName = parameters.WorkflowDisplayName,
                                UserId = parameters.IdGroupChild
                            };

                            await Communication.CallAsync<bool>("/api/Agent/SendMailWithTranslations", MethodEnum.POST, model);
                        }
                    }
                    catch
                    {
                        AppGlobal.LogInfo("Load and Abort instance: problem sending workflow_aborted_notification");
                    }

                    var skipDurableInstance = false;
                    // The durable record decides the next step. A record blocked on a wait or
                    // approval bookmark is deleted, and any other record, or a missing one, leads
                    // to restorePoint being written back.
                    var ea = await Communication.CallAsync<SystemInstancesTable>("/api/Agent/GetDurableInstance", MethodEnum.POST, wfguid);
                    if (ea != null)
                    {
                        // A record with a null BlockingBookmarks throws here, and the outer catch
                        // logs it, so neither the delete nor the restore happens.
                        if ((ea.BlockingBookmarks.Contains("RALVIDORActivityApprovalBookmark_") || ea.BlockingBookmarks.Contains("RALVIDORWaitingBookmark_") || ea.BlockingBookmarks.Contains("RALVIDORActivityApprovalWithValuesBookmark") || ea.BlockingBookmarks.StartsWith("RALVIDORPersistUntil") || ea.BlockingBookmarks.StartsWith("RALVIDORWaitingForEvent")))
                        {
                            await Communication.CallAsync<bool>("/api/Agent/DeleteDurableInstance/true", MethodEnum.POST, wfguid);
                            skipDurableInstance = true;
                        }
                    }
                    if (!skipDurableInstance)
                    {

                        // The worker sleeps one second on a pool thread and then posts
                        // restorePoint without awaiting. The finally block below doesn't wait for
                        // it.
                        using (var bw = new BackgroundWorker())
                        {
                            bw.DoWork += (a, d) =>
                            {
                                Thread.Sleep(1000);
                            };

                            bw.RunWorkerCompleted += (a, d) =>
                            {
                                Communication.CallAsync<bool>($"/api/Agent/SetDurableInstance", MethodEnum.POST, restorePoint);
                            };

                            bw.RunWorkerAsync();
                        };
                    }
                }
                catch (Exception ex)
                {
                    AppGlobal.LogException("Load and Abort instance auto aborted", ex);
                }
                finally
                {
                    // Runs on every path: pending data for this application id is cleared and the
                    // application leaves RunningWorkflows.
                    await Communication.CallAsync<bool>("/api/Agent/ClearPendingWorkflowData", MethodEnum.POST, application.Id.ToString());
                    ExecutionAgentService.RunningWorkflows.TryRemove(application, out _);
                }
            };

            // Runs synchronously and blocks on .Result and .Wait. Returning Abort makes the
            // runtime abort the instance, which raises the Aborted handler above, and because the
            // state is RuntimeError by then, that handler skips its own log.
            application.OnUnhandledException = e =>
            {
                try
                {
                    // Settings are fetched before anything else. If this call throws, the outer
                    // catch still returns Abort.
                    var notificationSettings = Communication.CallAsync<NotificationSettingsVM>("/api/Agent/GetNotificationSettings", MethodEnum.GET).Result;
                    if (currentWorkflowState != WorkflowStateEnum.RuntimeError)
                        LogWorkflow(parameters, wfguid, parameters.WorkflowDisplayName + " unhandled exception", WorkflowStateEnum.RuntimeError, e.UnhandledException.ToString()).Wait();

                    // Set after the log so the error is written only once, even if the handler is
                    // raised again.
                    currentWorkflowState = WorkflowStateEnum.RuntimeError;
                    trackingParticipant.StopTimer();
                    try
                    {
                        if (!String.IsNullOrEmpty(parameters.GroupChildIdentifier) && notificationSettings.NotifyWfFail)
                        {
                            // The try below only covers starting the address lookup. Building and
                            // sending the mail happen later in the continuation and aren't awaited
                            // by this handler.
                            Communication.CallAsync<string>("/api/Agent/GetEmailForAccount", MethodEnum.POST, new KeyValuePair<string, int>(parameters.GroupChildIdentifier, parameters.IdGroupChild)).ContinueWith(async x =>
                            {
                                var model = new SendMailWithTranslationsModel
                                {
                                    EmailAddress = await x,
                                    EmailSubject = "workflow_unhandled_exception_notification",
                                    EmailContent = "encountered_an_unhandled exception_exception_message",
                                    EmailExtraContent = e.UnhandledException.Message,
                                    WorkflowName = parameters.WorkflowDisplayName,
                                    UserId = parameters.IdGroupChild
                                };

                                await Communication.CallAsync<bool>("/api/Agent/SendMailWithTranslations", MethodEnum.POST, model);
                            });
                        }
                    }
                    catch
                    {
                        AppGlobal.LogInfo("Load and Abort instance: problem sendingworkflow_unhandled_exception_notification ");
                    }

                    return UnhandledExceptionAction.Abort;
                }
                catch (Exception ex)
                {
                    AppGlobal.LogException("Load and abort instance auto unhandled", ex);
                    return UnhandledExceptionAction.Abort;
                }
                finally
                {
                    // The Aborted handler removes the same key again, and TryRemove then just
                    // returns false.
                    ExecutionAgentService.RunningWorkflows.TryRemove(application, out _);
                }
            };

            try
            {
                // The instance is loaded from the store by its GUID and aborted at once, so it
                // never runs here. The abort triggers the Aborted handler.
                application.Load(new Guid(wfguid));
                application.Abort("Canceled by user");
            }
            catch (Exception ex)
            {
                // When Load throws (for example, an unknown GUID), Abort isn't reached. The
                // failure is logged with pendingWfId and the state becomes RuntimeError.
                await InsertLog(parameters, wfguid, pendingWfId, parameters.WorkflowDisplayName + " error", WorkflowStateEnum.RuntimeError, ex.Message);
                currentWorkflowState = WorkflowStateEnum.RuntimeError;
                AppGlobal.LogException("Abort workflow error", ex);
            }
        }

        /// <summary>
        /// Starts or resumes the snippet named by the idle event's most recent start-snippet
        /// bookmark and returns the snippet applications it started: an empty list or one element.
        /// value becomes the payload for resumed bookmarks. isFromSnippet is restored on the
        /// tracking participant if snippet setup fails. When it is non-null, trackOutputsFromParent
        /// overrides the activity's own TrackOutputs setting.
        /// </summary>
        private async Task<List<WorkflowApplication>> handleIdleOperation(
            WorkflowStartParametersDto parameters, int tenantId, WorkflowApplicationIdleEventArgs e,
            WorkflowApplication workflowApplication, bool isFromSnippet, Guid MainWfGuid, bool? trackOutputsFromParent = null, object value = null)
        {
            // LastOrDefault picks the most recent start bookmark. StartsWith also matches the
            // "RALVIDORActivityStartSnippetBookmarkResumed" names, because they extend this
            // prefix. The Contains checks below tell the two kinds apart.
            var startSnippetBookmark = e.Bookmarks.LastOrDefault(x => x.BookmarkName.StartsWith("RALVIDORActivityStartSnippetBookmark"));
            var snippetWFApps = new List<WorkflowApplication>();
            // The idle instance must carry a CustomTrackingParticipant, because First throws
            // otherwise. That exception happens outside the try and reaches the caller.
            var _trackingParticipant = e.GetInstanceExtensions<CustomTrackingParticipant>().First();

            // add to track value
            await _trackingParticipant.updateTracking("");

            var source = "";
            // One store is shared by the snippet's persist, unload and load calls below.
            var instanceStore = SetupInstanceStore(source, true, "");

            // Kept under its own name because the resumed branch passes it to ResumeBookmark.
            object restoreValue = value;

            if (startSnippetBookmark != null)
            {
                #region[snippetWorkflow]
                try
                {
                    List<NameObjectValuePair> specifiedParams = new List<NameObjectValuePair>();
                    try
                    {
                        // Metadata is cached on the parent definition before FindActivity searches
                        // it, and a failure here is only logged.
                        WorkflowInspectionServices.CacheMetadata(workflowApplication.WorkflowDefinition);
                    }
                    catch
                    {
                        AppGlobal.LogInfo("handleIdleOperation: Problem checking if startSnippetBookmark is cached already.");
                    }
                    // Takes the text between the first '{' and the first '}'. For
                    // "…_<guid>{17}_S{42}" that is "17". A name without '{' gives IndexOf -1, and
                    // Substring then throws into the outer catch, which resumes the parent
                    // bookmark with the error message.
                    int startIndex = startSnippetBookmark.BookmarkName.IndexOf("{") + 1;
                    int endIndex = startSnippetBookmark.BookmarkName.IndexOf("}");
                    string idVal = startSnippetBookmark.BookmarkName.Substring(startIndex, endIndex - startIndex);
                    // The start activity is matched by the bookmark owner's display name and the
                    // id from the braces.
                    var startSnippetAct = FindActivity(workflowApplication.WorkflowDefinition, startSnippetBookmark.OwnerDisplayName, idVal);

                    bool trackOutputs = false;
                    try
                    {
                        // A failed cast or a null activity is caught and leaves trackOutputs
                        // false.
                        trackOutputs = ((RALVIDORActivityBase)startSnippetAct).TrackOutputs == "Yes";
                    }
                    catch
                    {
                        AppGlobal.LogInfo("handleIdleOperation: Problem getting snippet trackOutputs.");
                    }
                    // When the parent passed a value, it wins over the activity's setting.
                    trackOutputs = trackOutputsFromParent ?? trackOutputs;


                    int displayNameID = 0;
                    // Example: "RALVIDORActivityStartSnippetBookmark_<guid>{17}_S{42}" gives
                    // BookmarkID "<guid>", IdVal "17" and DisplayNameID 42. A '{' with no count
                    // after it is a literal in .NET regex. If nothing matches, bookmarkGuid stays
                    // Guid.Empty and displayNameID stays 0.
                    var regexStr = "RALVIDORActivityStartSnippetBookmark_(?<BookmarkID>(.*?)*){(?<IdVal>(.*?)*)}_S{(?<DisplayNameID>[0-9]*)}";
                    if (startSnippetBookmark.BookmarkName.Contains("RALVIDORActivityStartSnippetBookmarkResumed"))
                    {
                        // Resumed bookmarks carry the longer prefix, so the pattern has to match
                        // it for the groups to fill.
                        regexStr = "RALVIDORActivityStartSnippetBookmarkResumed_(?<BookmarkID>(.*?)*){(?<IdVal>(.*?)*)}_S{(?<DisplayNameID>[0-9]*)}";
                    }
                    var regex = new Regex(regexStr);
                    Guid bookmarkGuid = new Guid();
                    try
                    {
                        var match = regex.Match(startSnippetBookmark.BookmarkName);
                        // A failed parse leaves bookmarkGuid as Guid.Empty, which then serves as
                        // the parameter-list key and as the running-snippet key below.
                        Guid.TryParse(match.Groups["BookmarkID"].Value, out bookmarkGuid);
                        if (!Int32.TryParse(match.Groups["DisplayNameID"].Value, out displayNameID)) { displayNameID = 0; }
                    }
                    catch
                    {
                    }

                    if (startSnippetAct != null)
                    {
                        try
                        {
                            // The private _params field maps each bookmark GUID to its parameter
                            // list. An unknown GUID falls back to the first entry. An empty or
                            // missing dictionary throws, the exception is swallowed, and the
                            // snippet then starts with no inputs.
                            var paramList = (startSnippetAct.GetType()
                                    .GetField("_params", BindingFlags.Instance | BindingFlags.NonPublic)
                                    .GetValue(startSnippetAct)) as
                                Dictionary<Guid, List<NameObjectValuePair>>;

                            specifiedParams = paramList.ContainsKey(bookmarkGuid) ? paramList[bookmarkGuid] : paramList.First().Value;
                        }
                        catch
                        {
                        }
                    }





                    // Fresh starts are deduplicated per main workflow. If this bookmark GUID is
                    // already recorded under MainWfGuid, an empty list comes back and nothing
                    // starts. Resumed bookmarks skip this check.
                    if (!startSnippetBookmark.BookmarkName.Contains("RALVIDORActivityStartSnippetBookmarkResumed"))
                    {
                        if (RunningSnippets[MainWfGuid].Contains(bookmarkGuid))
                        {
                            return snippetWFApps;
                        }
                        RunningSnippets[MainWfGuid].Add(bookmarkGuid);
                    }


                    // Only the first timestamp returned for the display name id is used.
                    var snippets = await Communication.CallAsync<List<WfTimestamp>>($"/api/Agent/GetWorkflowsTimestampsByDisplayNameID", MethodEnum.POST, new KeyValuePair<int, bool>(displayNameID, true));
                    var activeSnippet = snippets.FirstOrDefault();
                    if (activeSnippet != null)
                    {
                        // From here on, the participant shared with the parent tags its records as
                        // snippet records.
                        _trackingParticipant.IsFromSnippet = true;
                        _trackingParticipant.TrackOutputs = trackOutputs;
                        XmlDocument wfDefinitionInfo = new XmlDocument();
                        wfDefinitionInfo.PreserveWhitespace = true;

                        string awfDefinitionInfo = "";
                        // Uses the cleaned source when there is one, and the raw source otherwise.
                        if (!string.IsNullOrWhiteSpace(activeSnippet.CleanedSource))
                        {
                            awfDefinitionInfo = activeSnippet.CleanedSource;
                        }
                        else
                        {
                            awfDefinitionInfo = activeSnippet.Source;
                        }


                        wfDefinitionInfo.LoadXml(awfDefinitionInfo);

                        if (wfDefinitionInfo.GetElementsByTagName("EncryptedData")[0] != null &&
                            wfDefinitionInfo.GetElementsByTagName("EncryptedData")[0].Name == "EncryptedData")
                        {
                            // Same decryption step as for the main workflow, with the same key
                            // argument.
                            RijndaelSymetricKeyDecrypt(wfDefinitionInfo, Globals.GetString(Globals.msb));
                        }

                        Activity act = ActivityXamlServices.Load(XElement.Load(new XmlNodeReader(wfDefinitionInfo)).CreateReader());

                        var i = new Dictionary<string, object>();
                        // The first value wins when a name repeats, because adding a duplicate key
                        // to the dictionary would throw.
                        foreach (var param in specifiedParams)
                        {
                            if (!i.ContainsKey(param.Name))
                            {
                                i.Add(param.Name, param.Value);
                            }
                        }


                        WorkflowApplication wfapp;
                        // Load a Resume Bookmark
                        if (startSnippetBookmark.BookmarkName.Contains("RALVIDORActivityStartSnippetBookmarkResumed"))
                        {
                            wfapp = new WorkflowApplication(act);
                        }
                        else
                        {
                            wfapp = new WorkflowApplication(act, i);
                        }

                        // Nested snippets build a chain such as "Outer->Inner". The catch block at
                        // the end removes one level again.
                        if (string.IsNullOrWhiteSpace(_trackingParticipant.SnippetName))
                        {
                            _trackingParticipant.SnippetName = activeSnippet.WfVersion.WfDisplayName.DisplayName;
                        }
                        else
                        {
                            _trackingParticipant.SnippetName += "->" + activeSnippet.WfVersion.WfDisplayName.DisplayName;
                        }

                        // The parent's participant is shared, so parent and snippet tracking go
                        // through one object.
                        wfapp.Extensions.Add(_trackingParticipant);
                        wfapp.InstanceStore = instanceStore;

                        try
                        {
                            // Scripts for the snippet's timestamp become an extension.
                            // SetGlobalVariables returns the application that is used from here
                            // on. If either step fails, the error is logged and the snippet still
                            // runs with whatever was added.
                            var sc = await Communication.CallAsync<List<Tuple<string, string, object>>>($"/api/Agent/GetAllScriptsForTimestamp", MethodEnum.POST, activeSnippet.Id);
                            wfapp.Extensions.Add(sc);

                            var app = await SetGlobalVariables(wfapp, tenantId);
                            wfapp = app;
                        }
                        catch (Exception snippetEx)
                        {
                            AppGlobal.LogException("HandleIdleOperation.StartSnippetBookmark.activeSnipet.SetGlobalVariables()", snippetEx);
                        }

                        // Limits the tracking update in the Idle handler to one run per snippet.
                        var idleRequestsCompletion = false;
                        var idlesnippet = false;
                        // When the snippet can persist, snippet mode is reset on the participant
                        // and each wait-type bookmark is turned into a restoration point.
                        // CheckResults bookmarks are resumed at once. Approval, persist, waiting
                        // and event bookmarks instead abort both parent and snippet. The handler
                        // always returns Unload, so the instance is persisted and unloaded.
                        wfapp.PersistableIdle = ce =>
                        {
                            try
                            {
                                _trackingParticipant.IsFromSnippet = false;
                                _trackingParticipant.SnippetName = null;

                                var savedLine = new SystemInstancesTable();

                                foreach (var bookmark in ce.Bookmarks)
                                {
                                    // Resumed start-snippet bookmarks are skipped, so a snippet
                                    // doesn't record its own resume point.
                                    if (!bookmark.BookmarkName.Contains("RALVIDORActivityStartSnippetBookmarkResumed"))
                                    {
                                        if (bookmark.BookmarkName.StartsWith("RALVIDORPersistBookmarkWithUnload") ||
                                            bookmark.BookmarkName.StartsWith("RALVIDORPersistUntil") ||
                                            bookmark.BookmarkName.StartsWith("RALVIDORWaitingBookmark") ||
                                            bookmark.BookmarkName.StartsWith("CheckResultsBookmark") ||
                                            bookmark.BookmarkName.StartsWith("RALVIDORActivityApprovalBookmark") ||
                                            bookmark.BookmarkName.StartsWith("RALVIDORActivityApprovalWithValuesBookmark") ||
                                            bookmark.BookmarkName.StartsWith("RALVIDORWaitingForEvent"))
                                        {
                                            // For "X{17}_S{42}" this gives id 17 and displayId 42.
                                            // Non-numeric text parses to 0.
                                            var bookmarkRegex = new Regex("{(?<idVal>(.*?)*)}_S{(?<displayVal>[0-9]*)}");
                                            var match = bookmarkRegex.Match(bookmark.BookmarkName);

                                            returnVariablefrom resValue = new returnVariablefrom();
                                            var hasValue = false;

                                            if (match.Success)
                                            {
                                                if (!int.TryParse(match.Groups["idVal"].Value, out var id)) { id = 0; }
                                                if (!int.TryParse(match.Groups["displayVal"].Value, out var displayId)) { displayId = 0; }
                                                try
                                                {
                                                    // The method's value is wrapped as a result for the
                                                    // whole activity, identified by the bookmark's id
                                                    // and owner name.
                                                    var newValue = new returnVariablefrom()
                                                    {
                                                        Id = id,
                                                        DesignDisplayFiendlyName = bookmark.OwnerDisplayName,
                                                        valueName = "whole activity",
                                                        value = value
                                                    };
                                                    resValue = newValue;
                                                    hasValue = true;
                                                }
                                                catch (Exception inner)
                                                {
                                                    AppGlobal.LogInfo(inner.Message);
                                                }


                                                
                                                // The record's Guid is the snippet's id, while
                                                // WfVersionId holds the parent's GUID and InstanceId
                                                // the parent instance. Started is set to 2.
                                                savedLine = new SystemInstancesTable()
                                                {
                                                    Guid = wfapp.Id.ToString(),
                                                    CreateDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                                    UpdateDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                                    IsActive = true,
                                                    WfVersionId = MainWfGuid.ToString(),
                                                    InstanceId = e.InstanceId,
                                                    CallingWorkflowTransferId = parameters.CurrentWorkflowTransferId,
                                                    ActivityId = id,
                                                    ActivityDisplayName = bookmark.OwnerDisplayName,
                                                    Started = 2,
                                                    AccountId = parameters.IdGroupChild,
                                                    BlockingBookmarks = bookmark.BookmarkName
                                                };
                                                QueueRestorationPoint(savedLine);
                                                // The Unloaded handler reads this bookmark name to
                                                // decide whether to wait a second before saving.
                                                _idleSparedActivity = bookmark.BookmarkName;

                                                // CheckResults bookmarks are resumed right away,
                                                // with "X" as the payload when building the result
                                                // value failed.
                                                if (bookmark.BookmarkName.StartsWith("CheckResultsBookmark"))
                                                {
                                                    if (hasValue)
                                                    {
                                                        wfapp.ResumeBookmark(bookmark.BookmarkName, resValue);
                                                    }
                                                    else
                                                    {
                                                        wfapp.ResumeBookmark(bookmark.BookmarkName, "X");
                                                    }
                                                }
                                                else
                                                {
                                                    if (hasValue)
                                                    {
                                                        wfapp.ResumeBookmark(bookmark.BookmarkName, resValue);
                                                    }
                                                    if (bookmark.BookmarkName.StartsWith("RALVIDORActivityApprovalBookmark") || bookmark.BookmarkName.StartsWith("RALVIDORPersistBookmarkWithUnload") || bookmark.BookmarkName.StartsWith("RALVIDORActivityApprovalWithValuesBookmark") || bookmark.BookmarkName.StartsWith("RALVIDORWaitingBookmark") || bookmark.BookmarkName.StartsWith("RALVIDORPersistUntil") || bookmark.BookmarkName.StartsWith("RALVIDORWaitingForEvent"))
                                                    {
                                                        // savedLine.BlockingBookmarks is this bookmark's
                                                        // name here, so the snippet's own bookmark is
                                                        // resumed with an empty payload. The record is then
                                                        // re-queued with state Aborted.
                                                        wfapp.ResumeBookmark(savedLine?.BlockingBookmarks ?? "RALVIDORPersistBookmarkWithUnload", "");
                                                        savedLine.UpdateDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                                        savedLine.Started = (int)WorkflowStateEnum.Aborted;
                                                        QueueRestorationPoint(savedLine);

                                                        // The log call isn't awaited. It records the parent
                                                        // GUID with the parameters' start time and the
                                                        // current time.
                                                        Communication.CallAsync<bool>("/api/Agent/LogWorkflow", MethodEnum.POST, (parameters,
                                                        MainWfGuid.ToString(),
                                                        parameters.datetimenow,
                                                        DateTime.Now,
                                                        parameters.WorkflowDisplayName + " aborted due to waiting or suspension",
                                                        WorkflowStateEnum.Aborted,
                                                        "Waiting or suspension"));
                                                        // Both the parent and the snippet are aborted, which
                                                        // raises the snippet's Aborted handler below.
                                                        workflowApplication.Abort("Canceled by user");
                                                        wfapp.Abort("Canceled by user");
                                                    }
                                                }
                                            }
                                        }
                                    }

                                }
                                // eeea is signalled on both the normal path and the error path,
                                // after a one-second pause.
                                Thread.Sleep(1000);                                
                                eeea.Set();
                            }
                            catch (Exception ex)
                            {
                                AppGlobal.LogException("PersistableIdle", ex);
                                eeea.Set();
                            }

                            return PersistableIdleAction.Unload;
                        };

                        var durableProceed = false;
                        // A background worker posts a new, empty SystemInstancesTable, waiting a
                        // second first when an idle bookmark was recorded. The handler polls every
                        // 500 ms until the worker flags completion.
                        wfapp.Unloaded = e2 =>
                        {
                            try
                            {
                                BackgroundWorker savingCallback = new BackgroundWorker();
                                savingCallback.DoWork += (sender, e3) =>
                                {

                                    var finalLine = new SystemInstancesTable();
                                    if (!string.IsNullOrEmpty(_idleSparedActivity))
                                    {
                                        Thread.Sleep(1000);
                                    }
                                    Communication.CallAsync<bool>($"/api/Agent/SetDurableInstance", MethodEnum.POST, finalLine);

                                    // The flag is set once the post has started, because that call
                                    // isn't awaited.
                                    durableProceed = true;
                                };

                                savingCallback.RunWorkerAsync();
                            }
                            catch (Exception ex)
                            {
                                AppGlobal.LogException($"{nameof(wfapp.Unloaded)}Durable Callback:", ex);
                            }



                            while (!durableProceed)
                            {
                                Task.Delay(500).Wait();
                            }

                        };

                        wfapp.Completed += ex =>
                        {
                            Console.WriteLine("why does this exist?");
                        };

                        // Returning Abort raises the snippet's Aborted handler. The finally block
                        // removes the parent application, not the snippet, from RunningWorkflows.
                        wfapp.OnUnhandledException += ex =>
                        {
                            try
                            {
                                var notificationSettings = Communication.CallAsync<NotificationSettingsVM>("/api/Agent/GetNotificationSettings", MethodEnum.GET).Result;

                                // Blocks until the tracking update finishes, then stops the shared
                                // timer.
                                _trackingParticipant.updateTracking("").Wait();
                                _trackingParticipant.StopTimer();
                                try
                                {
                                    if (!String.IsNullOrEmpty(parameters.GroupChildIdentifier) && notificationSettings.NotifyWfFail)
                                    {
                                        var model = new SendMailWithTranslationsModel
                                        {
                                            EmailAddress = Communication.CallAsync<string>("/api/Agent/GetEmailForAccount",
                                                MethodEnum.POST,
                                                new KeyValuePair<string, int>(parameters.GroupChildIdentifier, parameters.IdGroupChild)).Result,
                                            EmailSubject = "workflow_unhandled_exception_notification",
                                            EmailContent = "encountered_an_unhandled exception_exception_message",
                                            EmailExtraContent = ex.UnhandledException.Message,
                                            WorkflowName = parameters.WorkflowDisplayName,
                                            UserId = parameters.IdGroupChild
                                        };

                                        // The send isn't awaited, so a failure after it starts
                                        // isn't caught here.
                                        Communication.CallAsync<bool>($"/api/Agent/SendMailWithTranslations", MethodEnum.POST, model);
                                    }
                                }
                                catch
                                {
                                    AppGlobal.LogInfo("Handle internal operation: problem sendingworkflow_unhandled_exception_notification ");
                                }
                                return UnhandledExceptionAction.Abort;
                            }
                            catch (Exception ex2)
                            {
                                AppGlobal.LogException($"{nameof(wfapp.OnUnhandledException)}", ex2);
                                return UnhandledExceptionAction.Abort;
                            }
                            finally
                            {
                                ExecutionAgentService.RunningWorkflows.TryRemove(workflowApplication, out _);
                            }
                        };

                        // The Aborted handler blocks for a second, aborts the collected snippet
                        // applications newest first, logs and notifies. It deletes the durable
                        // record when that record is blocked on a wait-type bookmark, and always
                        // clears the parent's pending data.
                        wfapp.Aborted += z =>
                        {
                            Thread.Sleep(1000);

                            try
                            {
                                // The participant attached to the aborted instance is read from
                                // the event, and its First throws when none is attached.
                                var idleExtension = z.GetInstanceExtensions<CustomTrackingParticipant>().First();
                                var notificationSettings = Communication.CallAsync<NotificationSettingsVM>("/api/Agent/GetNotificationSettings", MethodEnum.GET).Result;

                                if (snippetWFApps.Any())
                                {
                                    var snippetWfAppsInstance = snippetWFApps.ToList();
                                    snippetWfAppsInstance.Reverse();
                                    snippetWfAppsInstance.ForEach(x => { x.Abort(); });
                                    _trackingParticipant.IsFromSnippet = false;
                                    _trackingParticipant.SnippetName = null;
                                }

                                AppGlobal.LogException("Workflow aborted aborted reason", z.Reason);

                                // Logged against the parent GUID with the parameters' start time.
                                // The call isn't awaited.
                                Communication.CallAsync<bool>("/api/Agent/LogWorkflow", MethodEnum.POST, (parameters, MainWfGuid.ToString(), parameters.datetimenow, DateTime.Now, parameters.WorkflowDisplayName + " aborted", WorkflowStateEnum.Aborted, z.Reason.ToString()));

                                // The tracking update isn't awaited before the timer is stopped.
                                idleExtension.updateTracking("");

                                if (idleExtension != null)
                                {
                                    idleExtension.StopTimer();
                                }
                                try
                                {
                                    if (!String.IsNullOrEmpty(parameters.GroupChildIdentifier) && notificationSettings.NotifyWfFail)
                                    {
                                        var model = new SendMailWithTranslationsModel
                                        {
                                            EmailAddress = Communication.CallAsync<string>("/api/Agent/GetEmailForAccount",
                                                MethodEnum.POST,
                                                new KeyValuePair<string, int>(parameters.GroupChildIdentifier, parameters.IdGroupChild)).Result,
                                            EmailSubject = "workflow_aborted_notification",
                                            EmailContent = "was_aborted",
                                            WorkflowName = parameters.WorkflowDisplayName,
                                            UserId = parameters.IdGroupChild
                                        };

                                        Communication.CallAsync<bool>($"/api/Agent/SendMailWithTranslations", MethodEnum.POST, model);
                                    }
                                }
                                catch
                                {
                                    AppGlobal.LogInfo("Handle internal operation: exception aborted leading to problems sending workflow_aborted_notification");
                                }


                                // The lookup uses the snippet's id, and matching is by prefix
                                // only.
                                var ea = Communication.CallAsync<SystemInstancesTable>($"/api/Agent/GetDurableInstance", MethodEnum.POST, wfapp.Id.ToString()).Result;
                                if (ea != null)
                                {
                                    if ((ea.BlockingBookmarks.StartsWith("RALVIDORActivityApprovalBookmark_") || ea.BlockingBookmarks.StartsWith("RALVIDORWaitingBookmark_") || ea.BlockingBookmarks.StartsWith("RALVIDORActivityApprovalWithValuesBookmark") || ea.BlockingBookmarks.StartsWith("RALVIDORPersistUntil") || ea.BlockingBookmarks.StartsWith("RALVIDORWaitingForEvent")))
                                    {
                                        Communication.CallAsync<SystemInstancesTable>("/api/Agent/DeleteDurableInstance/true", MethodEnum.POST, wfapp.Id.ToString()).Wait();
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                AppGlobal.LogException($"_aborted event", ex);
                            }
                            finally
                            {
                                // Runs on every path, clearing and deregistering the parent
                                // application rather than the snippet.
                                Communication.CallAsync<bool>("/api/Agent/ClearPendingWorkflowData", MethodEnum.POST, workflowApplication.Id.ToString());

                                ExecutionAgentService.RunningWorkflows.TryRemove(workflowApplication, out _);
                            }
                        };

                        // eeea.Data is read as an optional deadline: null, or a time not after
                        // now, lets the one-time tracking update run. The signal is reset during
                        // the update and set again afterwards.
                        wfapp.Idle = async es =>
                        {
                            if (eeea.Set())
                            {
                                if ((((DateTime?)eeea.Data) == null) || ((DateTime)eeea.Data) <= DateTime.Now)
                                {
                                    if (!idleRequestsCompletion)
                                    {
                                        eeea.Reset();
                                        try
                                        {
                                            await _trackingParticipant.updateTracking("");
                                        }
                                        catch (Exception trackEx)
                                        {
                                            AppGlobal.LogException("wfapp.PersistableIdle->updateTracking", trackEx);
                                        }
                                        idleRequestsCompletion = true;
                                    }
                                }
                                eeea.Set();
                            }
                        };

                        // Set before Load or Run below, so the snippet's callbacks go through this
                        // context.
                        wfapp.SynchronizationContext = new CustomSynchronizationContext();

                        // Central storage is attached only when a path is configured, and it is
                        // keyed by _workflowApplicationId.
                        var centralStoragePath = _centralStoragePath;
                        if (!string.IsNullOrEmpty(centralStoragePath))
                        {
                            var centralStorage = new CentralStorageExtension();
                            centralStorage.Path = centralStoragePath;
                            centralStorage.WfExtension = _workflowApplicationId;
                            wfapp.Extensions.Add(centralStorage);
                        }

                        // Resuming a persisted snippet: the durable record is read by SnippetGuid,
                        // the instance is loaded from the store, and its blocking bookmark is
                        // resumed with the restore value. When no bookmark is stored, the default
                        // persist bookmark is resumed with an empty payload.
                        if (startSnippetBookmark.BookmarkName.Contains("RALVIDORActivityStartSnippetBookmarkResumed"))
                        {
                            var savedLine = await Communication.CallAsync<SystemInstancesTable>($"/api/Agent/GetDurableInstance", MethodEnum.POST, parameters.SnippetGuid);
                            var wf = new WF();
                            wf.Id = parameters.SnippetGuid;
                            wfapp.Extensions.Add(wf);
                            snippetWFApps.Add(wfapp);
                            LogWorkflow(parameters, MainWfGuid.ToString(), parameters.WorkflowDisplayName + " started", WorkflowStateEnum.Started).Wait();
                            try
                            {
                                // A failed load is only logged, and the resume calls below still
                                // run.
                                wfapp.Load(new Guid(parameters.SnippetGuid));
                            }
                            catch (Exception ex)
                            {
                                AppGlobal.LogInfo($"Load and complete instance: problems loading Guid: {parameters.SnippetGuid}", ex);
                            }
                            // TryAdd leaves any list already registered under this GUID unchanged.
                            RunningSnippets.TryAdd(new Guid(parameters.SnippetGuid), new List<Guid>());

                            // Designer runs remove the durable record as soon as the instance is
                            // loaded.
                            if (parameters.RunningFromDesigner)
                            {
                                await Communication.CallAsync<bool>("/api/Agent/DeleteDurableInstance/true", MethodEnum.POST, parameters.SnippetGuid);
                            }

                            if (!string.IsNullOrWhiteSpace(savedLine.BlockingBookmarks))
                            {
                                // The synchronous ResumeBookmark call waits up to one hour for the
                                // bookmark to be resumed.
                                wfapp.ResumeBookmark(savedLine.BlockingBookmarks, restoreValue, new TimeSpan(1, 0, 0));

                            }
                            else
                            {
                                wfapp.ResumeBookmark(savedLine?.BlockingBookmarks ?? "RALVIDORPersistBookmarkWithUnload", "", new TimeSpan(1, 0, 0));
                            }
                        }
                        else
                        {
                            // A fresh snippet gets a WF extension with this agent's application
                            // id, starts running, and gets an empty running-snippet list under
                            // that id.
                            var wf = new WF();
                            wf.Id = _workflowApplicationId;
                            wfapp.Extensions.Add(wf);
                            wfapp.Run();
                            snippetWFApps.Add(wfapp);
                            RunningSnippets.TryAdd(new Guid(_workflowApplicationId), new List<Guid>());
                        }
                    }

                    else
                    {
                        // With no snippet timestamp for the display name id, nothing starts and
                        // the returned list stays empty.
                        using (var bw = new BackgroundWorker())
                        {
                            bw.DoWork += (sender, even) =>
                            {
                                // do nothing
                            };

                            bw.RunWorkerAsync();
                        };
                    }
                }
                catch (Exception e1)
                {
                    // Setup failed, so snippet mode is undone one level. "Outer->Inner" becomes
                    // "Outer", and a single name is cleared.
                    _trackingParticipant.IsFromSnippet = isFromSnippet;
                    if (_trackingParticipant.SnippetName?.Contains("->") ?? false)
                    {
                        _trackingParticipant.SnippetName = _trackingParticipant.SnippetName.Remove(_trackingParticipant.SnippetName.LastIndexOf("->"));
                    }
                    else
                    {
                        _trackingParticipant.SnippetName = null;
                    }
                    AppGlobal.LogException("Idle.StartSnippetActivity", e1);
                    // The parent's start bookmark is resumed with the error message, so the parent
                    // continues instead of waiting on a snippet that never started.
                    workflowApplication.ResumeBookmark(startSnippetBookmark.BookmarkName, e1.Message, new TimeSpan(1, 0, 0));
                }

                #endregion

            }
            // The list comes back empty when there was no start bookmark, the snippet was a
            // duplicate, no timestamp was found or setup failed. Otherwise it holds the one
            // snippet application.
            return snippetWFApps;
        }
    }
}
