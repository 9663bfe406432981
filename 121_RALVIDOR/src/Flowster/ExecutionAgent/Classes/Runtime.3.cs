/*
 * Loads a stored snippet workflow, decrypting its XAML first when it is encrypted, and builds a
 * WorkflowApplication for it. It then reloads the persisted instance stored under
 * parameters.SnippetGuid and resumes a bookmark so the snippet runs on. The snippet's outcome goes
 * back to the parent workflowApplication by resuming startSnippetBookmark: tracking and outputs on
 * completion, a message on abort. The shared tracking participant carries IsFromSnippet and a
 * "->"-joined SnippetName path, which is extended before the run and shortened on completion or
 * abort. SetGlobalVariables fills GV_ and GVA_ variable defaults from the API before the instance
 * is loaded.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Helpers;
using Newtonsoft.Json;
using System;
using System.Activities;
using Activity = System.Activities.Activity;
using System.Activities.Expressions;
using System.Activities.Hosting;
using System.Activities.Statements;
using System.Activities.XamlIntegration;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.DurableInstancing;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;

namespace RALVIDOR.Flowster.ExecutionAgent.Classes
{
    public partial class Runtime
    {

        /// <summary>
        /// Static, so it is shared by every Runtime object. Entries are added under
        /// parameters.SnippetGuid and removed under wfapp.Id; this method stores only empty lists
        /// as values.
        /// </summary>
        private static ConcurrentDictionary<Guid, List<Guid>> RunningSnippets = new ConcurrentDictionary<Guid, List<Guid>>();

        #region LoadAndCompleteSnippet
        /// <summary>
        /// Rebuilds and resumes a persisted snippet whose parent is paused at startSnippetBookmark.
        /// The restorePoint bookmark receives value, or an empty string when no bookmark is named.
        /// The method returns once the bookmark is resumed; the rest of the snippet's life is
        /// driven by the handlers registered here.
        /// </summary>
        public async Task LoadAndCompleteSnippet(WorkflowStartParametersDto parameters, int tenantId, SystemInstancesTable restorePoint, object value, CustomTrackingParticipant _trackingParticipant, bool trackOutputs, WfTimestamp activeSnippet, InstanceStore instanceStore, Guid MainWfGuid, System.Activities.WorkflowApplicationIdleEventArgs e, System.Activities.WorkflowApplication workflowApplication, bool isFromSnippet, System.Activities.Activity startSnippetAct, System.Activities.Hosting.BookmarkInfo startSnippetBookmark)
        {
            // The Completed and Aborted handlers put back the caller's isFromSnippet, so nested
            // snippets restore their parent's flag.
            _trackingParticipant.IsFromSnippet = true;
            _trackingParticipant.TrackOutputs = trackOutputs;
            XmlDocument doc = new XmlDocument();
            doc.PreserveWhitespace = true;

            // Designer-cleaned content wins over the raw Source whenever it has non-whitespace
            // text.
            var source = "";
            //if next loaded activity has content from designer
            if (!string.IsNullOrWhiteSpace(activeSnippet.CleanedSource))
            {
                source = activeSnippet.CleanedSource;
            }
            else
            {
                source = activeSnippet.Source;
            }
            doc.LoadXml(source);

            // Only the first EncryptedData element is checked. The decryption replaces the
            // document root, so this path expects the root itself to be the encrypted element.
            if (doc.GetElementsByTagName("EncryptedData")[0] != null && doc.GetElementsByTagName("EncryptedData")[0].Name == "EncryptedData")
            {
                // Decrypts in place, so doc holds plain XAML before it is parsed below.
                RijndaelSymetricKeyDecrypt(doc, Globals.GetString(Globals.msb));
            }

            // XmlNodeReader turns the XmlDocument into an XElement, and that element's reader
            // feeds ActivityXamlServices to build the activity tree.
            var activity = System.Activities.XamlIntegration.ActivityXamlServices.Load(XElement.Load(new XmlNodeReader(doc)).CreateReader());
            var wfapp = new WorkflowApplication(activity);


            //tracking snippet name, in case there are more than 1 snippet in a wf
            if (string.IsNullOrWhiteSpace(_trackingParticipant.SnippetName))
            {
                // First snippet on this participant: the name starts the path, for example "A".
                _trackingParticipant.SnippetName = activeSnippet.WfVersion.WfDisplayName.DisplayName;
            }
            else
            {
                // Nested snippet: the path grows, for example "A" becomes "A->B". Completed and
                // Aborted later cut it back at the last "->".
                _trackingParticipant.SnippetName += "->" + activeSnippet.WfVersion.WfDisplayName.DisplayName;
            }

            // The tracking participant and the instance store must be in place before Load below,
            // so the reloaded instance is tracked and found in the store.
            wfapp.Extensions.Add(_trackingParticipant);
            wfapp.InstanceStore = instanceStore;
            try
            {
                // The script tuples are added as a plain extension object. If this call throws,
                // SetGlobalVariables is skipped too and the snippet runs with its stored defaults.
                var scriptStuff = await Communication.CallAsync<List<Tuple<string, string, object>>>("/api/Agent/GetAllScriptsForTimestamp", MethodEnum.POST, activeSnippet.Id);
                wfapp.Extensions.Add(scriptStuff);

                // SetGlobalVariables hands back the same application it received, with variable
                // defaults changed.
                var setGlobalVariablesWfApp = await SetGlobalVariables(wfapp, tenantId);
                wfapp = setGlobalVariablesWfApp;
            }
            catch (Exception setGlobalVariablesException)
            {
                AppGlobal.LogException("HandleIdleOperation.StartSnippetBookmark.activeSnipet.SetGlobalVariables()", setGlobalVariablesException);
            }

            // Shared by the PersistableIdle and Unloaded handlers: it is set when an idle unloads
            // the snippet and read on Unloaded to decide whether to reload and continue.
            bool idleRequestsCompletion = false;
            wfapp.PersistableIdle = ea =>
            {
                try
                {
                    // The bookmark name prefixes decide whether a persistable idle unloads the
                    // instance.
                    var withUnloadBookmark = ea.Bookmarks.FirstOrDefault(x => x.BookmarkName.StartsWith("RALVIDORPersistBookmarkWithUnload"));
                    var withoutUnloadBookmark = ea.Bookmarks.FirstOrDefault(x => x.BookmarkName.StartsWith("RALVIDORPersistBookmarkWithoutUnload"));
                    bool requestsCompletion = false;
                    bool cancelExecution = false;
                    WorkflowStateEnum currentWorkflowState = WorkflowStateEnum.Terminated;

                    var mainWfGuid = MainWfGuid.ToString();
                    // The returned flag and the ref outputs decide what follows. cancelExecution
                    // aborts the snippet, a true result forces an unload, and requestsCompletion
                    // feeds idleRequestsCompletion.
                    var handlePersistedResult = handlePersistedSpecialOperations(parameters, tenantId, ea, wfapp, ref requestsCompletion, ref cancelExecution, ref currentWorkflowState);

                    if (cancelExecution)
                    {
                        wfapp.Abort("Workflow approval process was denied");
                        return PersistableIdleAction.None;
                    }


                    if (withUnloadBookmark != null || handlePersistedResult)
                    {
                        // The persisted output text comes from a StringWriter instance extension
                        // when one exists, otherwise from an empty string.
                        var stateWriter = ea.GetInstanceExtensions<StringWriter>().FirstOrDefault();
                        string outputState = stateWriter == null ? "" : stateWriter.ToString().TrimEnd();
                        // The blocking Wait calls make sure tracking and the persist log are
                        // written before the handler returns Unload.
                        _trackingParticipant.updateTracking(outputState).Wait();
                        _trackingParticipant.StopTimer();

                        LogWorkflow(parameters, mainWfGuid, parameters.WorkflowDisplayName + " persisted", currentWorkflowState, null, ea.InstanceId.ToString()).Wait();

                        // When the special operation caused the unload, its requestsCompletion
                        // decides whether to reload. An unload bookmark alone always asks for a
                        // reload.
                        if (handlePersistedResult)
                        {
                            idleRequestsCompletion = requestsCompletion;
                        }
                        else
                        {
                            idleRequestsCompletion = true;
                        }

                        List<Guid> wfids;
                        RunningSnippets.TryRemove(wfapp.Id, out wfids);

                        // Unload persists the instance and takes it out of memory, which then
                        // raises the Unloaded handler below.
                        return PersistableIdleAction.Unload;
                    }
                    else
                    {

                        // Without any unload reason, the instance stays in memory and the durable
                        // record for e.InstanceId (the parent's idle instance) is deleted.
                        Communication.CallAsync<bool>("/api/Agent/DeleteDurableInstance/true", MethodEnum.POST, e.InstanceId.ToString()).Wait();
                        return PersistableIdleAction.None;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception here keeps the instance loaded and unpersisted.
                    return PersistableIdleAction.None;
                }
            };

            wfapp.Unloaded = (workflowApplicationEventArgs) =>
            {
                // The parent application is unloaded along with the snippet.
                workflowApplication.Unload();

                if (idleRequestsCompletion)
                {
                    // The worker sleeps one second on a background thread. Its completion handler
                    // then fetches the durable snippet record and re-enters this method with value
                    // null, so the persisted bookmark is resumed with an empty string.
                    using (BackgroundWorker bw = new BackgroundWorker())
                    {
                        bw.DoWork += (a, d) =>
                        {
                            Thread.Sleep(1000);
                        };
                        bw.RunWorkerCompleted += async (a, d) =>
                        {
                            SystemInstancesTable dbWfDurableInstance = null;
                            dbWfDurableInstance = await Communication.CallAsync<SystemInstancesTable>("/api/Agent/GetDurableInstance", MethodEnum.POST, parameters.SnippetGuid);

                            // When the API returns no durable instance, nothing is reloaded.
                            if (dbWfDurableInstance != null)
                            {
                                await LoadAndCompleteSnippet(parameters, tenantId, dbWfDurableInstance, null, _trackingParticipant, trackOutputs, activeSnippet, instanceStore, MainWfGuid, e, workflowApplication, isFromSnippet, startSnippetAct, startSnippetBookmark);
                            }
                        };
                        bw.RunWorkerAsync();
                    }
                }
            };


            wfapp.Completed += ea =>
            {
                List<Guid> wfids;
                // Completion ends tracking of this running snippet before the parent is resumed.
                RunningSnippets.TryRemove(wfapp.Id, out wfids);

                Dictionary<string, object> bookmarkResult = new Dictionary<string, object>();

                var stopOnError = false;
                try
                {
                    // If the start activity is not an RALVIDORActivityBase or the property read
                    // throws, stopOnError stays false and only an info line is logged.
                    stopOnError = ((RALVIDORActivityBase)startSnippetAct).StopOnError == "Yes";
                }
                catch
                {
                    AppGlobal.LogInfo($"HandleIdleOperation.StartSnippetBookmark.activeSnipet: Problems Getting snippet with StopOnError", null);
                }

                bookmarkResult.Add("Tracking", _trackingParticipant.GetTrackingForSnippet());
                // Outputs become a key/value list. For example, outputs {Result=5} give
                // [("Result", 5)] inside the serialized dictionary.
                bookmarkResult.Add("Output", ea.Outputs.Select(o => new KeyValuePair<string, object>(o.Key, o.Value)).ToList());

                workflowApplication.ResumeBookmark(startSnippetBookmark.BookmarkName, Serialization.SerializeObject(bookmarkResult, false), TimeSpan.FromHours(1));

                _trackingParticipant.IsFromSnippet = isFromSnippet;

                if (_trackingParticipant.SnippetName?.Contains("->") ?? false)
                {
                    // Removes the last path segment, so "A->B" becomes "A".
                    _trackingParticipant.SnippetName = _trackingParticipant.SnippetName.Remove(_trackingParticipant.SnippetName.LastIndexOf("->"));
                }
                else
                {
                    // A single-segment path such as "A" is cleared to null.
                    _trackingParticipant.SnippetName = null;
                }
                // Both operands are bools, so & yields the same result as &&. A faulted snippet
                // aborts the parent only when its start activity had StopOnError "Yes".
                if ((ea.CompletionState == ActivityInstanceState.Faulted) & stopOnError)
                {
                    workflowApplication.Abort(ea.TerminationException.Message);
                }

                workflowApplication.ResumeBookmark(startSnippetBookmark.BookmarkName, null, TimeSpan.FromHours(1));

                // After a one-second delay, the snippet's durable record is deleted. The call is
                // not awaited, so its result and any failure are not observed.
                using (BackgroundWorker bw = new BackgroundWorker())
                {
                    bw.DoWork += (a, d) =>
                    {
                        Thread.Sleep(1000);
                    };
                    bw.RunWorkerCompleted += (a, d) =>
                    {
                        Communication.CallAsync<bool>("/api/Agent/DeleteDurableInstance/true", MethodEnum.POST, parameters.SnippetGuid);
                    };
                    bw.RunWorkerAsync();
                }
            };
            wfapp.OnUnhandledException = ea =>
            {
                List<Guid> wfids;
                RunningSnippets.TryRemove(wfapp.Id, out wfids);
                // The entry is removed before the exception is rethrown from the handler.
                throw ea.UnhandledException;
            };
            wfapp.Aborted = ea =>
            {
                List<Guid> wfids;
                RunningSnippets.TryRemove(wfapp.Id, out wfids);
                // Only a snippet with a tracked name pops its path and resumes the parent with
                // "Snippet aborted " plus the reason.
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
            };


            // Collects the applications returned by handleIdleOperation for this snippet. The list
            // is local and only appended to.
            var snippetWFApps = new List<WorkflowApplication>();
            wfapp.Idle = async another_e =>
            {
                // Passing true marks the idle as coming from a snippet, so snippets nested inside
                // this one go through the same handling.
                snippetWFApps.AddRange(
                    await handleIdleOperation(parameters, tenantId, another_e, wfapp, true, MainWfGuid, trackOutputs, value));
            };


            wfapp.SynchronizationContext = new CustomSynchronizationContext();

            var wfAppCentralStoragePath = _centralStoragePath;
            // Central storage is attached only when a path is configured.
            if (!string.IsNullOrEmpty(wfAppCentralStoragePath))
            {
                var centralStorageExtension = new CentralStorageExtension();
                centralStorageExtension.Path = wfAppCentralStoragePath;
                centralStorageExtension.WfExtension = _workflowApplicationId;
                wfapp.Extensions.Add(centralStorageExtension);
            }

            try
            {
                // A WF extension whose only set field is the snippet GUID, added as Id, gives
                // activities access to the instance id.
                WF dummyWF = new WF();
                dummyWF.Id = parameters.SnippetGuid;
                wfapp.Extensions.Add(dummyWF);

                LogWorkflow(parameters, MainWfGuid.ToString(), parameters.WorkflowDisplayName + " started", WorkflowStateEnum.Started, null, null).Wait();
                try
                {
                    // A failed load is only logged, and execution goes on to the bookmark resume.
                    wfapp.Load(new Guid(parameters.SnippetGuid));
                }
                catch (Exception ex)
                {
                    AppGlobal.LogInfo($"Load and complete instance: problems loading Guid: {parameters.SnippetGuid}", ex);
                }

                // TryAdd leaves an existing entry untouched when the same GUID is already running.
                RunningSnippets.TryAdd(new Guid(parameters.SnippetGuid), new List<Guid>());

                if (parameters.RunningFromDesigner)
                {
                    // Designer runs delete the durable record right after loading, so the store no
                    // longer holds it for a later reload.
                    await Communication.CallAsync<bool>("/api/Agent/DeleteDurableInstance/true", MethodEnum.POST, parameters.SnippetGuid);
                }


                // A stored blocking bookmark name receives value. Otherwise the default unload
                // bookmark is resumed with an empty string.
                if (!string.IsNullOrWhiteSpace(restorePoint.BlockingBookmarks))
                {
                    wfapp.ResumeBookmark(restorePoint.BlockingBookmarks, value, TimeSpan.FromHours(1));
                }
                else
                {
                    wfapp.ResumeBookmark(restorePoint?.BlockingBookmarks ?? "RALVIDORPersistBookmarkWithUnload", "", TimeSpan.FromHours(1));
                }
            }
            catch (Exception ex)
            {
                // A failure in load or resume is recorded as a RuntimeError for the main workflow
                // and logged locally. The exception does not leave the method.
                await InsertLog(parameters, MainWfGuid.ToString(), null, parameters.WorkflowDisplayName + " error", WorkflowStateEnum.RuntimeError, ex.Message);

                AppGlobal.LogException("Reload workflow auto error", ex);

            }

        }
        #endregion LoadAndCompleteSnippet

        /// <summary>
        /// Finds the first Sequence among the definition's activities from
        /// WorkflowInspectionServices.GetActivities, then sets the Default of its GV_ and GVA_
        /// variables from values fetched from the API. It returns the same wfApp it was given.
        /// </summary>
        private async Task<WorkflowApplication> SetGlobalVariables(WorkflowApplication wfApp, int tenantId)
        {

            try
            {
                // Metadata caching errors are ignored, and the activity lookup runs anyway.
                WorkflowInspectionServices.CacheMetadata(wfApp.WorkflowDefinition);
            }
            catch (Exception ex)
            {
            }

            var activities = WorkflowInspectionServices.GetActivities(wfApp.WorkflowDefinition);
            IEnumerator<Activity> enumSequence = activities.GetEnumerator();
            bool b = true;
            // Advances until Current is a Sequence or MoveNext reports no more activities.
            while ((enumSequence.Current == null || !(enumSequence.Current is Sequence)) && b != false)

            {
                b = enumSequence.MoveNext();
            }
            //Problems on initializing variables to the Sequence, thats why using reflection
            PropertyInfo oPropertyInfo = enumSequence.Current.GetType().GetProperties().FirstOrDefault(p => p.Name == "Variables" && p.PropertyType == typeof(Collection<Variable>));
            if (oPropertyInfo != null)
            {
                try
                {
                    var variables = (Collection<Variable>)oPropertyInfo.GetValue(enumSequence.Current, null);
                    if (variables.Any(x => x.Name.StartsWith("GV_")))
                    {
                        // The prefix is stripped before sending, for example "GV_Rate" becomes
                        // "Rate". Returned values are matched back by "GV_" + Name.
                        var names = variables.Where(x => x.Name.StartsWith("GV_")).Select(x => x.Name.Substring(3)).ToList();
                        var globalVariables = await Communication.CallAsync<List<GvVariable>>("/api/Agent/GetGlobalVariableValues", MethodEnum.POST, names);
                        globalVariables.ForEach(desiredVar =>
                        {
                            var activityVar = variables.FirstOrDefault(x => x.Name == "GV_" + desiredVar.Name);
                            if (activityVar != null)
                            {
                                // Only Int32, String and Double variables get new defaults, and
                                // other types keep theirs. A failed parse jumps to the catch, so
                                // the remaining variables are left unset.
                                switch (Type.GetTypeCode(activityVar.Type))
                                {
                                    case TypeCode.Int32:
                                        activityVar.Default = new Literal<int>(int.Parse(desiredVar.Value));
                                        break;
                                    case TypeCode.String:
                                        activityVar.Default = new Literal<string>(desiredVar.Value);
                                        break;
                                    case TypeCode.Double:
                                        activityVar.Default = new Literal<double>(double.Parse(desiredVar.Value));
                                        break;
                                }
                            }
                        });
                    }
                    if (variables.Any(x => x.Name.StartsWith("GVA_")))
                    {
                        // Four characters are dropped, for example "GVA_Set1_Color" becomes
                        // "Set1_Color". Results are matched back as "GVA_" + setName + "_" + name.
                        var names = variables.Where(x => x.Name.StartsWith("GVA_")).Select(x => x.Name.Substring(4)).ToList();
                        var globalVariables = await Communication.CallAsync<List<(string setName, string name, string value)>>("/api/Agent/GetGVAttributeValues", MethodEnum.POST, names);
                        globalVariables.ForEach(desiredVar =>
                        {
                            var activityVar = variables.FirstOrDefault(x => x.Name == "GVA_" + desiredVar.setName + "_" + desiredVar.name);
                            if (activityVar != null)
                            {
                                switch (Type.GetTypeCode(activityVar.Type))
                                {
                                    case TypeCode.Int32:
                                        activityVar.Default = new Literal<int>(int.Parse(desiredVar.value));
                                        break;
                                    case TypeCode.String:
                                        activityVar.Default = new Literal<string>(desiredVar.value);
                                        break;
                                    case TypeCode.Double:
                                        activityVar.Default = new Literal<double>(double.Parse(desiredVar.value));
                                        break;
                                }
                            }
                        });
                    }
                }
                catch
                {
                    // Any failure while reading or assigning variables is logged without detail,
                    // and wfApp is still returned.
                    AppGlobal.LogInfo($"Problems in method SetGlobalVariables()", null);
                }
            }

            return wfApp;
        }

        /// <summary>
        /// Derives IV and key from the secret with PBKDF2 and a fixed salt. The IV is drawn first,
        /// then the key, because each GetBytes continues the same byte stream. With RijndaelManaged
        /// defaults that is 16 IV bytes and 32 key bytes, and swapping the order would produce
        /// different values. The document's root element is then decrypted and replaced by its
        /// plaintext.
        /// </summary>
        public static void RijndaelSymetricKeyDecrypt(XmlDocument Doc, SecureString tokenXAML)
        {
            RijndaelManaged myRijndael = new RijndaelManaged();

            var rfcd = new Rfc2898DeriveBytes(SecureStringToString(tokenXAML), Encoding.UTF8.GetBytes("AnotherString"));
            myRijndael.IV = rfcd.GetBytes(myRijndael.BlockSize / 8);
            myRijndael.Key = rfcd.GetBytes(myRijndael.KeySize / 8);

            EncryptedXml xmlEncryptedData = new EncryptedXml();
            byte[] rgbOutput;

            if (Doc == null)
                throw new ArgumentNullException("Doc");

            var root = Doc.DocumentElement;
            if (root == null)
                throw new XmlException("The EncryptedData element was not found.");

            EncryptedData encryptedData = new EncryptedData();
            encryptedData.LoadXml(root);

            // The plaintext bytes replace the root element, so Doc afterwards holds the decrypted
            // XML.
            rgbOutput = xmlEncryptedData.DecryptData(encryptedData, myRijndael);
            xmlEncryptedData.ReplaceData(root, rgbOutput);

        }

        /// <summary>
        /// Copies the SecureString into unmanaged memory to build a managed string. The finally
        /// block zeroes and frees that buffer even if the conversion throws.
        /// </summary>
        private static string SecureStringToString(SecureString value)
        {
            IntPtr valuePtr = IntPtr.Zero;
            try
            {
                valuePtr = Marshal.SecureStringToGlobalAllocUnicode(value);
                return Marshal.PtrToStringUni(valuePtr);
            }
            finally
            {


                Marshal.ZeroFreeGlobalAllocUnicode(valuePtr);
            }
        }


    }
}
