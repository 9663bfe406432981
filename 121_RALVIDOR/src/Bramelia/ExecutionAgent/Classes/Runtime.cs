/*
 * Runs workflows for the execution agent. RunWorkflowAsync gets a workflow's XAML source from the
 * agent REST API, or falls back to the supplied source, and loads it into a WorkflowApplication
 * with converted start parameters, extensions and a tracking participant. It then wires lifecycle
 * handlers that report each state change through Communication and starts the run. The static
 * helpers deserialize parameter blobs, post and update log entries, and set up the instance store
 * a run persists into. Other helpers terminate Windows processes whose names contain a workflow
 * guid and delete leftover files in the powershellprocs folder under the user's application data.
 * The static fields hold the last values written by RunWorkflowAsync and its PersistableIdle
 * handler, shared by every Runtime instance.
 */
using RALVIDOR.Exceptions;
using RALVIDOR.Flowster.DAL.DtoLibrary;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.PlatformHealth.LoggingService.ViewModels;
using RALVIDOR.Flowster.LinuxRuntimeExtension;
using RALVIDOR.Flowster.RestApi.Infrastructure;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using System;
using System.Activities;
using Activity = System.Activities.Activity;
using System.Activities.DurableInstancing;
using System.Activities.XamlIntegration;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Management;
using System.Net.Http;
using System.Runtime.DurableInstancing;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using System.Text;
using ExecutionAgent;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using Newtonsoft.Json;
using System.ServiceProcess;
using System.Security.Cryptography;
using System.IO;
using System.Linq.Expressions;
using System.Runtime;
using Helpers = RALVIDOR.Helpers;

namespace RALVIDOR.Flowster.ExecutionAgent.Classes
{
    public partial class Runtime
    {
        /// <summary>
        /// Written by RunWorkflowAsync only when it receives a non-empty central storage path, so
        /// otherwise it keeps the value from an earlier run.
        /// </summary>
        static string _centralStoragePath;
        /// <summary>
        /// Overwritten by every RunWorkflowAsync call with that run's WorkflowApplication id; with
        /// several runs in flight it holds whichever was written last.
        /// </summary>
        public static string _workflowApplicationId;
        /// <summary>
        /// Written by the PersistableIdle handler with the instance id of the run that most
        /// recently became persistable-idle.
        /// </summary>
        public static Guid _wfguid;

        /// <summary>
        /// Holds no state of its own; per-run state lives in the locals of RunWorkflowAsync and the
        /// handler closures that capture them.
        /// </summary>
        public Runtime()
        {
        }

        /// <summary>
        /// Set up for WorkflowInstanceStore
        /// </summary>
        /// <param name="instanceStoreConnection">Connection String for the WorkflowInstanceStore</param>
        /// <param name="isCustom">should custom wf instance be used, instead of SQL WorkflowStoreInstance</param>
        public static InstanceStore SetupInstanceStore(string instanceStoreConnection, bool isCustom = false, string wfGuid = "")
        {
            // If constructing the store throws, null is returned. If a later step throws, the
            // store is returned without a DefaultInstanceOwner, so callers cannot assume an owner
            // was registered.
            InstanceStore instanceStore = null;

            try
            {
                // On the SQL path, DeleteNothing keeps instance data in the database after an
                // instance completes.
                if (!isCustom)
                {
                    instanceStore = new SqlWorkflowInstanceStore(instanceStoreConnection);
                    ((SqlWorkflowInstanceStore)instanceStore).InstanceCompletionAction = InstanceCompletionAction.DeleteNothing;
                }
                else
                {
                    // On the custom path the wfGuid argument is replaced, so each call gets a
                    // store keyed by a fresh guid. RunWorkflowAsync always passes isCustom true,
                    // so every run gets its own store.
                    wfGuid = Guid.NewGuid().ToString();
                    instanceStore = new CustomWorkflowInstanceStore(wfGuid);
                }

                // A handle is needed only to execute the CreateWorkflowOwnerCommand. It is freed
                // right away because the owner it registers outlives it.
                InstanceHandle instanceHandle = instanceStore.CreateInstanceHandle();

                CreateWorkflowOwnerCommand createWorkflowOwnerCommand = new CreateWorkflowOwnerCommand();
                // Waits up to 30 seconds for owner registration; a timeout surfaces as an
                // exception and is logged by the catch below.
                InstanceView instanceView = instanceStore.Execute(instanceHandle, createWorkflowOwnerCommand, TimeSpan.FromSeconds(30));
                instanceHandle.Free();

                // Making the new owner the default lets each WorkflowApplication using this store
                // persist and load under it without sending its own owner command.
                instanceStore.DefaultInstanceOwner = instanceView.InstanceOwner;
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown; the caller gets whatever store was built so
                // far.
                AppGlobal.LogException("Runtime.SetupInstanceStore()", ex);
            }

            return instanceStore;
        }

        public static object DeserializeAndChangeType(byte[] NameValueBinary, Type valueType)
        {
            // This default is what a failed deserialization or conversion returns; for a value
            // type such as int, that is 0.
            var ret = Activator.CreateInstance(valueType);

            try
            {
                // Convert.ChangeType needs an IConvertible value. For example, a deserialized
                // string "42" with valueType int becomes 42, while a non-convertible object lands
                // in the catch.
                ret = Convert.ChangeType(Helpers.Serialization.DeserializeObject<object>(NameValueBinary, true, true, false), valueType); // Deserialize the value and change the type
            }
            catch (Exception ex)
            {
                AppGlobal.LogException("Runtime.DeserializeAndChangeType()", ex);
            }

            return ret;
        }

        /// <summary>
        /// Posts a new log entry to the agent API. It does nothing when IdGroupChild is zero or
        /// negative. Both timestamps take parameters.Timestamp, which RunWorkflowAsync sets at the
        /// start of the run. Errors are logged and swallowed, so the lifecycle handlers that call
        /// it carry on.
        /// </summary>
        static async Task InsertLog(WorkflowStartParametersDto parameters, string workflowGuid, int? pendingWfId, string Message, WorkflowStateEnum workflowStatusEnum, string errorMessage = null)
        {
            try
            {
                if (parameters.IdGroupChild > 0)
                {
                    // -1 is sent as the approval detail id when the run has no ApprovalInfo.
                    int apprDetailsId = -1;
                    if (parameters.ApprovalInfo != null)
                    {
                        apprDetailsId = parameters.ApprovalInfo.Id;
                    }

                    // The whole parameter object is serialized and stored with the entry,
                    // including Guid and any SnippetGuid set earlier in the run.
                    byte[] wfparamOld = Helpers.Serialization.SerializeObject<WorkflowStartParametersDto>(parameters, false);

                    await Communication.CallAsync<bool>("/api/Agent/InsertWorkflowLog", MethodEnum.POST, new WfLog
                    {
                        IdGroupChild = parameters.IdGroupChild,
                        WfGuid = workflowGuid,
                        PendingWfId = pendingWfId,
                        Data = Message,
                        Type = parameters.Type,
                        StartTimestamp = parameters.Timestamp,
                        EndTimestamp = parameters.Timestamp,
                        IdApprovalDetail = apprDetailsId,
                        Comments = parameters.Comments,
                        IdWfTimestamp = parameters.TimestampId,
                        WorkflowStatusId = workflowStatusEnum,
                        ErrorMessage = errorMessage,
                        WorkflwoStartParameters = wfparamOld
                    });

                    return;
                }
            }
            catch (Exception ex)
            {
                AppGlobal.LogException("Runtime.InsertLog", ex);
            }
        }
        /// <summary>
        /// Updates an existing log entry through UpdateWorkflowLog, stamped with local
        /// DateTime.Now. Like InsertLog, it skips runs without a positive IdGroupChild and swallows
        /// errors after logging them. The serialized parameters are attached only when a
        /// snippetGuid is given; otherwise null bytes are sent.
        /// </summary>
        static async Task LogWorkflow(WorkflowStartParametersDto parameters, string workflowGuid, string message,
            WorkflowStateEnum wfStateEnum, string errorMessage = null, string snippetGuid = null)
        {
            try
            {
                if (parameters.IdGroupChild > 0)
                {
                    if (snippetGuid != null)
                    {
                        // This writes into the caller's parameters object, so every later
                        // serialization in the same run carries this snippet guid.
                        parameters.SnippetGuid = snippetGuid;
                        byte[] wfparamOld = Helpers.Serialization.SerializeObject<WorkflowStartParametersDto>(parameters, false);

                        await Communication.CallAsync<bool>("/api/Agent/UpdateWorkflowLog", MethodEnum.POST, new WorkflowLogVM(parameters.IdGroupChild, workflowGuid, message, DateTime.Now, errorMessage, wfStateEnum, wfparamOld));
                    }
                    else
                    {
                        await Communication.CallAsync<bool>("/api/Agent/UpdateWorkflowLog", MethodEnum.POST, new WorkflowLogVM(parameters.IdGroupChild, workflowGuid, message, DateTime.Now, errorMessage, wfStateEnum, (byte[])null));
                    }
                }
            }
            catch (Exception ex)
            {
                AppGlobal.LogException("Runtime.LogWorkflow", ex);
            }
        }

        /// <summary>
        /// Fallback reader for parameter blobs written with NetDataContractSerializer. On an
        /// exception it returns the empty dictionary. If the stream holds some other type, the as
        /// cast yields null, so callers can receive null.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, object> DeSerializeBinary(byte[] NameValueBinary)
        {
            System.Collections.Generic.Dictionary<string, object> ret = new System.Collections.Generic.Dictionary<string, object>();

            try
            {

                System.Runtime.Serialization.NetDataContractSerializer ndcs = new System.Runtime.Serialization.NetDataContractSerializer();

                System.IO.MemoryStream ms = new System.IO.MemoryStream(NameValueBinary);

                ret = ndcs.ReadObject(ms) as System.Collections.Generic.Dictionary<string, object>;

                ms.Close();
            }

            catch (Exception ex)
            {
                AppGlobal.LogException("Runtime.DeSerializeBinary", ex);
            }

            return ret;
        }

        /// <summary>
        /// Returns a dictionary with a single entry keyed by a WorkflowStateEnum cast to int. On
        /// success the value is the run's guid, and the key is whatever currentWorkflowState holds
        /// when the method returns; the handlers may already have moved it from Started to
        /// Persisted or Completed. On failure the key is RuntimeError and the value is the error
        /// text.
        /// </summary>
        public async Task<Dictionary<int, string>> RunWorkflowAsync(int pendingWfId, WorkflowStartParametersDto parameters, int tenantId, string centralStoragePath)
        {
            // Stays RuntimeError only if setup fails before the Started assignment below. After
            // that, the handler closures rewrite it.
            WorkflowStateEnum currentWorkflowState = WorkflowStateEnum.RuntimeError;
            // Stays empty until the WorkflowApplication exists, so a setup failure before that
            // point logs and clears pending data with an empty guid.
            string workflowGuid = string.Empty;

            Dictionary<int, string> returnValue = new Dictionary<int, string>();
            try
            {
                // InsertLog uses this value as both start and end timestamp of every entry it
                // posts for this run.
                parameters.Timestamp = DateTime.Now;

                // normalmente eliminar los bolks de .xml q yo le regrese desde el front a esta limpia
                var cleanedSource = "";
                // Stays empty; with isCustom true, SetupInstanceStore ignores the connection
                // string anyway.
                var tenantStoreCon = "";
                try
                {
                    // Asks the API for a cleaned source for this timestamp, with the designer flag
                    // in the route. A blank reply falls back to the supplied source.
                    var desiredSource = await Communication.CallAsync<string>($"/api/Agent/GetCleanSource/{parameters.RunningFromDesigner}", MethodEnum.POST, parameters.TimestampId);

                    if (!string.IsNullOrWhiteSpace(desiredSource))
                    {
                        cleanedSource = desiredSource;
                    }                
                    else
                    {
                        cleanedSource = parameters.Source.ToString();
                    }
                    // El persist está desabilitado
                    tenantStoreCon = "";
                }
                catch (Exception ex)
                {
                    // If the call fails, cleanedSource stays empty and the supplied
                    // parameters.Source is loaded below.
                    AppGlobal.LogException("Error getting clean source", ex);
                }

                InstanceStore instanceStore = SetupInstanceStore(tenantStoreCon, true);

                XmlDocument doc = new XmlDocument();
                // Keeping whitespace preserves the line breaks that HasWorkflowSteps splits on.
                doc.PreserveWhitespace = true;
                var sourceFromDesigner = string.Empty;
                // Runs started from the designer are recognised only by this exact Comments text;
                // they always load parameters.Source and never use the cleaned source.
                if (!string.IsNullOrWhiteSpace(cleanedSource) && parameters.Comments != "Workflow started from Designer")
                {
                    doc.LoadXml(cleanedSource);
                }
                else
                {
                    doc.LoadXml(parameters.Source.ToString());
                }

                // Only a document containing an EncryptedData element goes to
                // RijndaelSymetricKeyDecrypt, with a key string from Globals. This happens before
                // the XAML reader is built from doc.
                if ((doc.GetElementsByTagName("EncryptedData")[0] != null) && (doc.GetElementsByTagName("EncryptedData")[0].Name == "EncryptedData"))
                {
                    RijndaelSymetricKeyDecrypt(doc, Globals.GetString(Globals.msb));
                }

                var sourceToRun = XElement.Load(new XmlNodeReader(doc)).CreateReader();

                // Computed from the full XML text and passed to the tracking participant.
                bool hasWfSteps = HasWorkflowSteps(doc.InnerXml);

                if (parameters.Comments == "Workflow started from Designer")
                {
                    sourceFromDesigner = doc.InnerXml;
                }

                // XAML that declares its own class loads as a DynamicActivity, whose declared
                // properties drive the type conversion below.
                var Wf = ActivityXamlServices.Load(sourceToRun);

                //Convert starting Parameters
                Dictionary<string, object> startingParameters = new Dictionary<string, object>();
                // The primary deserializer is tried first. On XMLSerializationDeprecatedException
                // the blob is read with NetDataContractSerializer. Any other error leaves the
                // empty dictionary.
                if (parameters.Parameters != null)
                {
                    try
                    {
                        startingParameters = Helpers.Serialization.DeserializeObject<Dictionary<string, object>>(parameters.Parameters, true, true, true);
                    }
                    catch (XMLSerializationDeprecatedException)
                    {
                        startingParameters = DeSerializeBinary(parameters.Parameters);
                    }
                    catch (Exception e)
                    {
                        AppGlobal.LogException("RunWorkFlowAsync: problems DeSerializing startingParameters", e);
                    }
                }

                // A null or zero-length parameter blob starts the workflow with no inputs;
                // otherwise the deserialized dictionary is passed.
                WorkflowApplication workflowApplication = (parameters.Parameters == null || (parameters.Parameters != null && parameters.Parameters.Count() == 0)) ? new WorkflowApplication(Wf) : new WorkflowApplication(Wf, startingParameters);

                // The pending record learns the new application id, together with the agent id,
                // before any handler is attached or Run is called.
                await Communication.CallAsync<bool>("/api/Agent/UpdatePendingWorkflow", MethodEnum.POST, new Tuple<string, int, bool, int>(workflowApplication.Id.ToString(), pendingWfId, false, Global.AgentId));
                var dynamicActivity = Wf as DynamicActivity;

                if (dynamicActivity != null)
                {
                    // The keys are copied with ToList because the loop assigns values through the
                    // indexer, which would invalidate an enumeration over Keys itself.
                    foreach (var paramKey in startingParameters.Keys.ToList())
                    {
                        if (dynamicActivity.Properties.Contains(paramKey))
                        {
                            var prop = dynamicActivity.Properties[paramKey];
                            try
                            {
                                if (prop != null)
                                {
                                    // A property Type is an argument type such as InArgument<int>,
                                    // so GetGenericArguments()[0] yields int. A stored "5" then
                                    // becomes 5. A value that cannot be converted keeps its
                                    // original form.
                                    startingParameters[paramKey] = System.Convert.ChangeType(startingParameters[paramKey], prop.Type.GetGenericArguments()[0]);
                                }
                            }
                            catch
                            {
                                continue; //continue if convertion is, impossible
                            }
                        }
                    }
                }
                // The Unload answer from PersistableIdle persists the instance into this store.
                workflowApplication.InstanceStore = instanceStore;
                // The same endpoint is handed to the tracking participant below.
                LinuxRuntime linuxExtension = new LinuxRuntime() { EndPoint = parameters.LinuxEndpoint, IsLinuxRuntime = true };

                workflowApplication.Extensions.Add(linuxExtension);
                // The participant's Guid is the application id, which later tracking updates are
                // reported under.
                var trackingParticipant = new CustomTrackingParticipant(parameters.IdGroupChild, parameters.IsTestModeEnabled, tenantId, parameters.RunningFromDesigner, hasWfSteps, parameters.TimestampId, linuxExtension.EndPoint);
                trackingParticipant.Guid = workflowApplication.Id.ToString();
                try
                {
                    // The script list is added as an extension so it can be fetched by its type.
                    // SetGlobalVariables returns the application to use. If either call fails, the
                    // run goes on without them.
                    var workflowScripts = await Communication.CallAsync<List<Tuple<string, string, object>>>("/api/Agent/GetAllScriptsForTimestamp", MethodEnum.POST, parameters.TimestampId);
                    workflowApplication.Extensions.Add(workflowScripts);
                    workflowApplication = await SetGlobalVariables(workflowApplication, tenantId);
                    
                }
                catch (Exception ex)
                {
                    AppGlobal.LogException("Run wf get scripts", ex);
                }

                workflowApplication.Extensions.Add(trackingParticipant);

                // Collects console text. The Completed handler reads it back by type through
                // GetInstanceExtensions<StringWriter>.
                var wfLogWriter = new StringWriter();

                workflowApplication.Extensions.Add(wfLogWriter);

                // From here on, the handlers below write this captured local, and the method reads
                // it when it returns.
                currentWorkflowState = WorkflowStateEnum.Started;

                // Set by the Idle handler and read by Unloaded to record Completed.
                bool idleRequestsCompletion = false;

                // Always answers Unload, so every persistable idle writes the instance to the
                // store and removes it from memory.
                workflowApplication.PersistableIdle = (e) =>
                {
                    // As a resumed run's pause does (LoadAndCompleteInstance, and the unused Run()):
                    // the approval or wait the run parks on is registered before it is unloaded.
                    _wfguid = e.InstanceId;
                    // These start as false and Persisted, and handlePersistedSpecialOperations
                    // receives them by ref.
                    bool requestComplete = false, requestAbort = false;
                    WorkflowStateEnum pausedState = WorkflowStateEnum.Persisted;
                    handlePersistedSpecialOperations(parameters, tenantId, e, workflowApplication, ref requestComplete, ref requestAbort, ref pausedState);
                    return PersistableIdleAction.Unload;
                };

                workflowApplication.Unloaded = async (e) =>
                {
                    // Idle sets this flag at the end of every call, so any unload that follows an
                    // Idle event records Completed.
                    if (idleRequestsCompletion)
                    {
                        currentWorkflowState = WorkflowStateEnum.Completed;
                    }
                    // An unloaded instance no longer runs here (a resume loads it into a new
                    // WorkflowApplication): its tracking so far is sent and it leaves RunningWorkflows.
                    global::ExecutionAgent.ExecutionAgentService.RunningWorkflows.TryRemove(workflowApplication, out _);
                    // An empty string is sent because no console text is collected on this path.
                    await trackingParticipant.updateTracking("");
                };

                // A run that completes without being unloaded ends here: its log, outputs and tracking
                // are handed on as LoadAndCompleteInstance hands on those of a resumed run.
                workflowApplication.Completed = async (e) =>
                    {
                        currentWorkflowState = WorkflowStateEnum.Completed;
                        global::ExecutionAgent.ExecutionAgentService.RunningWorkflows.TryRemove(workflowApplication, out _);
                        // As in LoadAndCompleteInstance, reporting waits one second (here: for the
                        // "started" log that RunWorkflowAsync inserts after Run).
                        Thread.Sleep(1000);
                        // Closed means normal completion. A faulted or cancelled run with a
                        // TerminationException is logged as aborted. A cancellation without an
                        // exception logs nothing, but its tracking is still sent.
                        if (e.CompletionState == ActivityInstanceState.Closed)
                        {
                            // Null outputs are dropped. For example, outputs {Result: "ok", Count:
                            // null} produce the text "Result: ok".
                            var outputs = e.Outputs.Where(x => x.Value != null).ToList();
                            if (outputs.Any())
                            {
                                trackingParticipant.Result = string.Join(Environment.NewLine, outputs.Select(x => x.Key + ": " + x.Value));
                            }
                            await LogWorkflow(parameters, e.InstanceId.ToString(), parameters.WorkflowDisplayName + " completed", WorkflowStateEnum.Completed);
                            // The serialized non-null outputs are sent paired with the instance id
                            // they belong to.
                            await Communication.CallAsync<bool>("/api/Agent/SetWorkflowOutputs", MethodEnum.POST, new KeyValuePair<byte[], string>(Helpers.Serialization.SerializeObject(outputs, false), e.InstanceId.ToString()));
                        }
                        else if (e.TerminationException != null)
                        {
                            await LogWorkflow(parameters, e.InstanceId.ToString(), parameters.WorkflowDisplayName + " aborted", WorkflowStateEnum.Aborted, e.TerminationException.ToString());
                        }
                        var console = e.GetInstanceExtensions<StringWriter>().FirstOrDefault();
                        // Trailing whitespace is trimmed from the collected console text; an empty
                        // string is sent when no writer is found.
                        await trackingParticipant.updateTracking(console == null ? "" : console.ToString().TrimEnd());
                        // The timer is stopped only after the final tracking update has been sent.
                        trackingParticipant.StopTimer();
                    };

                List<WorkflowApplication> snippetWfApps = new List<WorkflowApplication>();

                // The status update runs inside an awaited Task.Run, so the log or designer
                // notification below is posted only after the status is Persisted.
                workflowApplication.Idle = async (e) =>
                {
                    var affectedBms = new Dictionary<int, string>();
                    await Task.Run(async () =>
                    {
                        await Communication.CallAsync<object>("/api/Agent/UpdateWorkflowStatus", MethodEnum.POST, new Tuple<object, object>(workflowApplication.Id.ToString(), (int)WorkflowStateEnum.Persisted));
                        currentWorkflowState = WorkflowStateEnum.Persisted;
                        // With no bookmarks nothing can resume the instance, so it is unloaded
                        // right away. Unloaded then sees the flag and records Completed.
                        if (e.Bookmarks.Count == 0)
                        {
                            idleRequestsCompletion = true;
                            workflowApplication.Unload();
                        }
                        if (e.Bookmarks != null)
                        {
                            foreach (var bm in e.Bookmarks)
                            {
                                affectedBms.Add(e.Bookmarks.IndexOf(bm), bm.BookmarkName);
                            }
                        }
                    });

                    // Designer runs are not written to the log table; the designer is notified
                    // instead with a tuple carrying the same message and state.
                    if (parameters.RunningFromDesigner == false)
                    {
                        await InsertLog(parameters, workflowApplication.Id.ToString(), null, "Workflow is idle and persisted", WorkflowStateEnum.Persisted, null);
                    }
                    else
                    {
                        await Communication.CallAsync<bool>("/api/Agent/NotifyRunningFromDesigner", MethodEnum.POST, (parameters.IdGroupChild, "Workflow is idle and persisted", DateTime.Now, (string)null, WorkflowStateEnum.Persisted));
                    }
                    idleRequestsCompletion = true;
                };

                // Pending data is cleared before the aborted entry is logged with the abort
                // reason.
                workflowApplication.Aborted = async (e) =>
                {
                    currentWorkflowState = WorkflowStateEnum.Aborted;
                    await Communication.CallAsync<bool>("/api/Agent/ClearPendingWorkflowData", MethodEnum.POST, workflowApplication.Id.ToString());
                    await InsertLog(parameters, workflowApplication.Id.ToString(), pendingWfId, parameters.WorkflowDisplayName + "has been aborted", WorkflowStateEnum.Aborted, e.Reason.Message);
                    return;
                };

                // The runtime needs the returned action synchronously, so the async work runs in
                // Task.Run(...).Wait(). That blocks this callback until the API calls finish.
                // Terminate is the default when the inner checks do not choose otherwise.
                workflowApplication.OnUnhandledException = (e) =>
                {
                    UnhandledExceptionAction exceptionAction = UnhandledExceptionAction.Terminate;

                    try
                    {
                        Task.Run(async () =>
                        {
                            currentWorkflowState = WorkflowStateEnum.RuntimeError;

                            if (e.ExceptionSource == null)
                                exceptionAction = UnhandledExceptionAction.Terminate;

                            // The API is consulted only when the faulting activity's type, or a
                            // base below Activity, declares its own ToString. Otherwise the
                            // handler returns Terminate without clearing data or logging.
                            if (e.ExceptionSource.GetType().GetMethod("ToString").DeclaringType.FullName != "System.Activities.Activity")
                            {
                                var maintainWorkflow = await Communication.CallAsync<bool>(string.Format("/api/Workflow/GetMaintainWorkflowAfterError/{0}", workflowApplication.Id.ToString()), MethodEnum.POST, null);
                                // When the API asks to keep the workflow, the answer is Cancel
                                // instead of Terminate, and no pending data is cleared or logged
                                // here.
                                if (maintainWorkflow)
                                    exceptionAction = UnhandledExceptionAction.Cancel;
                                else
                                {
                                    await Communication.CallAsync<bool>("/api/Agent/ClearPendingWorkflowData", MethodEnum.POST, workflowApplication.Id.ToString());

                                    // An aborted-application exception is recorded as Aborted.
                                    // Both other branches record RuntimeError with the exception
                                    // message.
                                    if (e.UnhandledException is WorkflowApplicationAbortedException)
                                    {
                                        currentWorkflowState = WorkflowStateEnum.Aborted;
                                        await InsertLog(parameters, workflowApplication.Id.ToString(), pendingWfId, parameters.WorkflowDisplayName + "has been aborted", WorkflowStateEnum.Aborted, e.UnhandledException.Message);
                                    }
                                    else
                                    {
                                        if (e.UnhandledException is BookmarkResumptionException)
                                        {
                                            currentWorkflowState = WorkflowStateEnum.RuntimeError;
                                            await InsertLog(parameters, workflowApplication.Id.ToString(), pendingWfId, parameters.WorkflowDisplayName + " error", WorkflowStateEnum.RuntimeError, e.UnhandledException.Message);
                                        }
                                        else
                                        {
                                            currentWorkflowState = WorkflowStateEnum.RuntimeError;
                                            await InsertLog(parameters, workflowApplication.Id.ToString(), pendingWfId, parameters.WorkflowDisplayName + " error", WorkflowStateEnum.RuntimeError, e.UnhandledException.Message);
                                        }
                                    }
                                    exceptionAction = UnhandledExceptionAction.Terminate;
                                }
                            }
                        }).Wait();
                    }
                    catch (Exception ex)
                    {
                        // An exception inside the task reaches here wrapped by Wait; the action
                        // chosen so far is still returned.
                        AppGlobal.LogException("WorkFlowApplication.OnUnhandledExceptionAsync", ex);
                    }

                    return exceptionAction;
                };

                // Assigned after the handlers are attached, but they read workflowApplication.Id
                // directly and do not depend on this local.
                workflowGuid = workflowApplication.Id.ToString();
                // Later serializations of parameters in this run carry this guid.
                parameters.Guid = workflowGuid;
                // TryAdd leaves any existing entry for this id untouched.
                RunningSnippets.TryAdd(workflowApplication.Id, new List<Guid>());

                _workflowApplicationId = workflowGuid;

                // Central storage is attached only for a non-empty path, tagged with this run's
                // guid.
                if (!string.IsNullOrEmpty(centralStoragePath))
                {
                    var csExtension = new CentralStorageExtension();
                    csExtension.Path = centralStoragePath;
                    csExtension.WfExtension = workflowGuid;

                    workflowApplication.Extensions.Add(csExtension);

                    _centralStoragePath = centralStoragePath;
                }

                try
                {
                    // The workflow runtime schedules its work through this context, so it has to
                    // be set before Run.
                    workflowApplication.SynchronizationContext = new CustomSynchronizationContext();

                    workflowApplication.Extensions.Add(new WF() { Id = workflowGuid });
                    // Added before it runs, so that its handlers find it there however soon it ends.
                    global::ExecutionAgent.ExecutionAgentService.RunningWorkflows.TryAdd(workflowApplication, parameters);
                    // Run only schedules execution and returns; the workflow continues on its own,
                    // so the handlers may change state after this method has returned.
                    workflowApplication.Run();
                }
                catch (Exception ex)
                {
                    // When Run itself throws, the error is logged, pending data is cleared, and
                    // RuntimeError is returned with the message, not the full exception text.
                    await InsertLog(parameters, workflowGuid, pendingWfId, parameters.WorkflowDisplayName + " error", WorkflowStateEnum.RuntimeError, ex.Message);
                    await Communication.CallAsync<bool>("/api/Agent/ClearPendingWorkflowData", MethodEnum.POST, workflowGuid);
                    currentWorkflowState = WorkflowStateEnum.RuntimeError;
                    System.Threading.Thread.Sleep(1000);
                    AppGlobal.LogException("Run Workflow on Run action error", ex);

                    returnValue.Add((int)WorkflowStateEnum.RuntimeError, ex.Message);

                    return returnValue;
                }
                await InsertLog(parameters, workflowGuid, pendingWfId, parameters.WorkflowDisplayName + " started", WorkflowStateEnum.Started, null);
            }
            catch (Exception ex)
            {
                // Catches any setup failure before Run. Because workflowGuid may still be empty,
                // the log and clear calls can carry an empty guid. The full exception text is
                // returned.
                await InsertLog(parameters, workflowGuid, pendingWfId, parameters.WorkflowDisplayName + " error", WorkflowStateEnum.RuntimeError, ex.Message);
                await Communication.CallAsync<bool>("/api/Agent/ClearPendingWorkflowData", MethodEnum.POST, workflowGuid);
                AppGlobal.LogException("Run Workflow error", ex);

                returnValue.Add((int)WorkflowStateEnum.RuntimeError, ex.ToString());

                return returnValue;
            }
            if (workflowGuid != null)
            {
                returnValue.Add((int)currentWorkflowState, workflowGuid);
            }
            else
            {
                returnValue.Add((int)currentWorkflowState, "unhandled");
            }
            return returnValue;
        }

        /// <summary>
        /// Builds an HTML table with one row per reporting parameter: display name, display value
        /// and sent value. Null parameters or a null list give a one-cell placeholder table; an
        /// empty list gives a table with only the header row.
        /// </summary>
        private static string GenerateHtmlTable(WorkflowStartParametersDto parameters)
        {
            if (parameters == null || parameters.ReportingParameters == null)
            {
                return "<table><tr><td>No data available</td></tr></table>";
            }

            StringBuilder html = new StringBuilder();
            html.Append("<table border='1' style='border-collapse: collapse;'>");
            html.Append("<thead><tr><th>Parameter</th><th>Displayvalue</th><th>Sendvalue</th></tr></thead>");
            html.Append("<tbody>");

            foreach (var param in parameters.ReportingParameters)
            {
                html.AppendFormat("<tr><td>{0}</td><td>{1}</td><td>{2}</td></tr>",
                                  param.DisplayName, param.DisplayValue, param.SentValue);
            }

            html.Append("</tbody></table>");

            return html.ToString();
        }

        /// <summary>
        /// Finds running Windows processes through WMI whose Name contains the guid and calls
        /// Terminate on each. The finally block runs cleanFolder whether or not the search
        /// succeeds. The enumeration options set an unlimited timeout, so the query blocks until
        /// WMI answers.
        /// </summary>
        static void KillProcessByWfguid(string wfguid)
        {
            try
            {
                var processes = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_Process WHERE Name LIKE '%" + EscapeWql(wfguid) + "%'", new EnumerationOptions() { Timeout = TimeSpan.MaxValue, BlockSize = 1, Rewindable = true, ReturnImmediately = false, UseAmendedQualifiers = true, EnsureLocatable = true, PrototypeOnly = false, DirectRead = true, EnumerateDeep = true });
                foreach (ManagementObject process in processes.Get())
                {
                    process.InvokeMethod("Terminate", null);
                }
                processes.Dispose();
            }
            catch (Exception ex)
            {
                AppGlobal.LogException("Error KillProcessByWfguid(wfguid: " + wfguid + ")", ex);
            }
            finally
            {
                cleanFolder(wfguid);
            }
        }

        /// <summary>
        /// Escapes backslashes, then single quotes, for use inside a WQL string literal; for
        /// example, a'b becomes a\'b. Null is passed through as null.
        /// </summary>
        static string EscapeWql(string value)
        {
            return value == null ? value : value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// Deletes files matching WF{guid}_Activity*; for a guid abc that is WFabc_Activity*. Each
        /// file's errors are logged separately, so one locked file does not stop the rest from
        /// being deleted.
        /// </summary>
        static void cleanFolder(string wfguid)
        {
            var guidWithWildcard = string.Format("WF{0}_Activity{1}", wfguid, "*");
            var appLocPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            try
            {
                // The folder is created when missing, so the GetFiles call below finds an empty
                // folder instead of throwing.
                if (!System.IO.Directory.Exists(System.IO.Path.Combine(appLocPath, "powershellprocs\\")))
                {
                    System.IO.Directory.CreateDirectory(System.IO.Path.Combine(appLocPath, "powershellprocs\\"));
                }

                    foreach (var path in System.IO.Directory.GetFiles(System.IO.Path.Combine(appLocPath, "powershellprocs\\"), guidWithWildcard))
                {
                    try
                    {
                        if (System.IO.File.Exists(path))
                        {
                            FileInfo fileInfo = new FileInfo(path);
                            // File.Delete fails on read-only files, so the flag is cleared first.
                            if ((fileInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                            {
                                fileInfo.Attributes &= ~FileAttributes.ReadOnly;
                            }

                            // Intentar eliminar el archivo después de un breve retraso
                            System.Threading.Thread.Sleep(100);
                            File.Delete(path);
                        }
                    }
                    catch (UnauthorizedAccessException uaEx)
                    {
                        AppGlobal.LogException("UnauthorizedAccess while deleting " + path + " for WF " + wfguid + ". Will be retried in the next run.", uaEx);
                    }
                    catch (IOException ioEx)
                    {
                        AppGlobal.LogException("File " + path + " is still in use and cannot be deleted for WF " + wfguid + ".", ioEx);
                    }
                    catch (Exception ex)
                    {
                        AppGlobal.LogException("Error cleanFolder(wfguid: " + wfguid + ")", ex);
                    }
                }
            }
            catch (Exception ex)
            {
                AppGlobal.LogException("Error cleanFolder(wfguid: " + wfguid + ")", ex);
            }
        }

        /// <summary>
        /// Deletes .exe files in powershellprocs that were last written more than after
        /// milliseconds ago, and only when no running process name contains the file's base name.
        /// For example, after = 60000 considers files untouched for over a minute. Any exception
        /// ends the pass silently, leaving the remaining files for a later call.
        /// </summary>
        public void forceDeleteFile(int after)
        {
            var appLocPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            try
            {
                if (!System.IO.Directory.Exists(System.IO.Path.Combine(appLocPath, "powershellprocs\\")))
                {
                    System.IO.Directory.CreateDirectory(System.IO.Path.Combine(appLocPath, "powershellprocs\\"));
                }
                var filePath = System.IO.Path.Combine(appLocPath, "powershellprocs\\");
                var lim = DateTime.Now.AddMilliseconds(-after);
                var paths = System.IO.Directory.EnumerateFiles(filePath, "*.exe", System.IO.SearchOption.TopDirectoryOnly).Where(x => System.IO.File.GetLastWriteTime(x) < lim).ToArray();
                foreach (var path in paths)
                {
                    var filename = System.IO.Path.GetFileName(path);
                    var name = System.IO.Path.GetFileNameWithoutExtension(path);
                    var processes = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_Process WHERE Name LIKE '%" + EscapeWql(name) + "%'", new EnumerationOptions() { Timeout = TimeSpan.MaxValue, BlockSize = 1, Rewindable = true, ReturnImmediately = false, UseAmendedQualifiers = true, EnsureLocatable = true, PrototypeOnly = false, DirectRead = true, EnumerateDeep = true });
                    // Count runs the WMI query; zero matches means no process with that name is
                    // running, so the file can be deleted.
                    if (processes.Get().Count <= 0)
                    {
                        System.IO.File.Delete(path);
                    }
                    processes.Dispose();
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Returns the CentralStorage folder under the machine-wide application data folder, or ""
        /// if the path cannot be built.
        /// </summary>
        private static string GetStorageProgramdata()
        {
            try
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions", "Flowster Studio", "Designer", "CentralStorage");
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Checks line by line: one line must contain both ":WorkflowStep" and Enabled="Yes". For
        /// example, &lt;x:WorkflowStep Enabled="Yes"&gt; on a single line gives true, while the
        /// same attributes split across two lines give false.
        /// </summary>
        private bool HasWorkflowSteps(string source)
        {
            var sourcelines = source.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);
            return sourcelines.Any(x => x.Contains(":WorkflowStep") && x.Contains("Enabled=\"Yes\""));
        }

        #region Find Activity

        /// <summary>
        /// Depth-first, pre-order search that returns the first activity matching both DisplayName
        /// and Id, or null when none matches.
        /// </summary>
        private System.Activities.Activity FindActivity(System.Activities.Activity root, string displayName, string id)
        {
            if (root != null && root.DisplayName == displayName && root.Id == id)
                return root;
            else
            {
                // GetActivities yields the activity's direct children; recursing into each one
                // covers the whole tree.
                var childs = WorkflowInspectionServices.GetActivities(root);

                foreach (Activity child in childs)
                {
                    Activity found = FindActivity(child, displayName, id);

                    if (found != null)
                        return found;
                }
            }

            return null;
        }

        #endregion
    }
}
