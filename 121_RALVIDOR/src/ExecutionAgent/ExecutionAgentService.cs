/*
 * Runs the agent as a Windows service or, when interactive or given --console, as a console
 * process. OnStart first fetches this machine's tenant, runtime group and agent ids, retrying
 * until the server answers. It then records the local and central repository paths and mirrors the
 * central activity DLLs into a local "Activity Library" folder. After that it starts a performance
 * thread and launches two endless loops without awaiting them. One loop starts or resumes at most
 * one workflow per pass, within a configured limit, and reports a load score; the other aborts
 * workflows the server asks to stop. Both loops read the static RunningWorkflows dictionary to
 * decide what is running.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.ExecutionAgent.Classes;
using RALVIDOR.Flowster.PlatformHealth.LoggingService.ViewModels;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Deprecated;
using RALVIDOR.Helpers;
using Newtonsoft.Json;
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
using System.Configuration;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.DurableInstancing;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;

namespace ExecutionAgent
{
    public class ExecutionAgentService : ServiceBase
    {
        /// <summary>
        /// Static and shared by every caller. Its Count gates new starts against
        /// RunningWorkflowsLimit, and the stop loop matches each key's Id, as a GUID string,
        /// against ids sent by the server.
        /// </summary>
        public static ConcurrentDictionary<WorkflowApplication, WorkflowStartParametersDto> RunningWorkflows { get => _runningWorkflows; set => _runningWorkflows = value; }
        private System.Threading.Thread _timer_cpuValue;
        private static ConcurrentDictionary<WorkflowApplication, WorkflowStartParametersDto> _runningWorkflows = new ConcurrentDictionary<WorkflowApplication, WorkflowStartParametersDto>();
        /// <summary>
        /// Supplies the load score from GetLoadMachine that both score reports in
        /// StartWorkflowsAsync send to WriteLastScore.
        /// </summary>
        private static RALVIDOR.Flowster.ExecutionAgent.Classes.Performance instance = new RALVIDOR.Flowster.ExecutionAgent.Classes.Performance();
        /// <summary>
        /// Directory of the running assembly, set in OnStart. SyncActivitiesLibrary builds the
        /// local library folder from it, so it must be assigned before that call.
        /// </summary>
        private static string _agentPath;
        /// <summary>
        /// Central repository path reported by the server, fetched once during OnStart.
        /// </summary>
        private static string _centralizedPath;
        private System.ComponentModel.IContainer components = null;

        public ExecutionAgentService()
        {
            InitializeComponent();
        }


        /// <summary>
        /// OnStart is async void, so the caller regains control at the first await while setup
        /// continues in the background.
        /// </summary>
        protected override async void OnStart(string[] args)
        {
            try
            {
                Console.WriteLine(DateTime.Now.ToString() + " Initializing...");
                Console.WriteLine(DateTime.Now.ToString() + " Machine: " + Environment.MachineName);
                // Runs first because later calls send Global.RuntimeGroupId and Global.AgentId,
                // which GetAgentInfo assigns.
                await GetAgentInfo();

                ExecutionAgentService._agentPath = new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName;
                _centralizedPath = await Communication.CallAsync<string>("/api/Agent/GetCentralizedRepositoryPath", MethodEnum.GET, null);

                await SyncActivitiesLibrary();

                // Performance.StartTimer runs on its own dedicated thread, separate from the two
                // workflow loops.
                this._timer_cpuValue = new Thread(new ThreadStart(Performance.StartTimer));
                this._timer_cpuValue.Start();

                // Neither loop is awaited, so both run concurrently. Each one calls itself again
                // at the end of every pass.
                StartWorkflowsAsync(3);
                StopWorkflowsAsync(1);
            }
            catch (Exception exc)
            {
                // A failure at any setup step is logged here, and every step after it, including
                // starting the loops, is skipped.
                Console.WriteLine(exc.ToString());
                AppGlobal.LogException("ExecutionAgentService.onstart", exc);
            }
        }
        #region agent info
        /// <summary>
        /// System.Timers handler that re-fetches agent identity through GetAgentInfo.
        /// </summary>
        private async void OnTimerElapsedInit(object sender, ElapsedEventArgs e)
        {
            await GetAgentInfo();
        }
        /// <summary>
        /// True only when the path exists as a directory and its attributes carry the Directory
        /// flag; any exception is logged and gives false.
        /// </summary>
        private bool IsDirectory(string fullPath)
        {
            try
            {
                if (Directory.Exists(fullPath) && (File.GetAttributes(fullPath) & FileAttributes.Directory) == FileAttributes.Directory)
                {
                    return true;
                }
            }
            catch (Exception exc)
            {
                AppGlobal.LogException("ExecutionAgentService.IsDirectory", exc);
            }
            return false;
        }
        /// <summary>
        /// Blocks until the server returns agent info, then parses and stores the three ids. A
        /// missing key or a non-numeric value throws, which is logged, and every id after the
        /// failing one keeps its previous value.
        /// </summary>
        public async Task GetAgentInfo()
        {
            try
            {
                Dictionary<string, string> agentInfo;
                // There is no retry limit; Thread.Sleep blocks the calling thread for 3 s between
                // attempts.
                while (true)
                {
                    agentInfo = await Communication.CallAsync<Dictionary<string, string>>("/api/Agent/GetAgentInfo", MethodEnum.POST, Environment.MachineName);
                    if (agentInfo != null)
                    {
                        break;
                    }

                    Console.WriteLine(DateTime.Now.ToString() + " Platform logging not running. Please check the service. Trying again in 3s...");
                    AppGlobal.LogInfo("Platform logging not running. Please check the service. Trying again in 3s...");
                    Thread.Sleep(3000);
                }


                Console.WriteLine(DateTime.Now.ToString() + " Tenant Id:" + agentInfo["tenantId"]);
                Console.WriteLine(DateTime.Now.ToString() + " Runtime Group:" + agentInfo["runtimeGroup"]);
                Console.WriteLine(DateTime.Now.ToString() + " Runtime Id:" + agentInfo["runtimeId"]);
                Global.TenantId = int.Parse(agentInfo["tenantId"]);
                // Called only after Global.TenantId holds the newly parsed value, and before the
                // other two ids are set.
                Communication.ChangeTenantId();
                Global.RuntimeGroupId = int.Parse(agentInfo["runtimeGroup"]);
                Global.AgentId = int.Parse(agentInfo["runtimeId"]);
            }
            catch (Exception exc)
            {
                AppGlobal.LogException("ExecutionAgentService.GetAgentInfo()", exc);
            }
        }
        /// <summary>
        /// Returns true in every case, including after a logged failure. It deletes local DLLs that
        /// are absent from the repository, downloads and overwrites every repository file, and then
        /// loads the Microsoft.Activities DLLs into the process.
        /// </summary>
        public static async Task<bool> SyncActivitiesLibrary()
        {
            try
            {
                // Only the path part of each pair is used here. A null list throws at the first
                // Any call and ends the sync in the outer catch.
                var repositoryFiles = await Communication.CallAsync<List<(string, DateTime)>>("/api/Agent/GetCentralizedRepositoryFiles", MethodEnum.GET, null);

                //stergem dll-uri care nu mai sunt in repo centralizat:
                DirectoryInfo localActivitiesDir = new DirectoryInfo(Path.Combine(_agentPath, "Activity Library"));
                // Created up front so the GetFiles call below has a folder to scan.
                if (!localActivitiesDir.Exists)
                {
                    Directory.CreateDirectory(localActivitiesDir.FullName);
                }

                // A local file is kept when some repository path ends with its tail starting at
                // "Activity Library". For example, C:\agent\Activity Library\X\a.dll is kept if a
                // repository path ends in Activity Library\X\a.dll.
                var localFiles = Directory.GetFiles(localActivitiesDir.FullName, "*.dll", SearchOption.AllDirectories)
                    .Where(l => !repositoryFiles.Any(x => x.Item1.EndsWith(l.Substring(l.IndexOf("Activity Library"))))).ToList();

                // A failed delete, such as a file in use, is swallowed and leaves the file in
                // place.
                localFiles.ForEach(x =>
                {
                    try
                    {
                        File.Delete(x);
                    }
                    catch { }
                });

                // Every file is fetched again on each sync, whatever its timestamp.
                foreach ((string, DateTime) repositoryFile in repositoryFiles)
                {
                    try
                    {
                        // 17 skips "Activity Library" (16 characters) plus the separator after it,
                        // so ...\Activity Library\X\a.dll maps to X\a.dll under the local folder.
                        // A path without the marker gives IndexOf -1, so the substring starts at
                        // index 16.
                        string localFullPath = Path.Combine(localActivitiesDir.FullName, repositoryFile.Item1.Substring(repositoryFile.Item1.IndexOf("Activity Library") + 17));
                        byte[] activityBinary = await Communication.CallAsync<byte[]>("/api/Agent/GetCentralizedRepositoryFile", MethodEnum.POST, repositoryFile.Item1);
                        // Creates any subfolders of the target path before the file is written.
                        Directory.CreateDirectory(Path.GetDirectoryName(localFullPath));

                        using (FileStream stream = new FileStream(localFullPath, FileMode.Create))
                        {
                            await stream.WriteAsync(activityBinary, 0, activityBinary.Length);
                        }
                    }
                    catch (Exception exc)
                    {
                        // A failure on one file is logged, and the loop moves on to the next file.
                        AppGlobal.LogInfo("ExecutionAgentService.SyncActivitiesLibrary.stream.WriteAsync(activityBinary)", exc);
                    }
                }
                // Only DLLs whose names contain Microsoft.Activities are loaded here; the other
                // downloaded DLLs are not loaded by this method.
                string[] dependencies = Directory.GetFiles(localActivitiesDir.FullName, "*Microsoft.Activities*.dll", SearchOption.AllDirectories);
                if (dependencies.Any())
                {
                    foreach (string dependency in dependencies)
                    {
                        try
                        {
                            // A load failure is logged with the file path, and loading continues
                            // with the rest.
                            Assembly.LoadFile(dependency);
                        }
                        catch
                        {
                            AppGlobal.LogInfo("ExecutionAgentService.SyncActivitiesLibrary.Assembly.LoadFile: " + dependency);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                AppGlobal.LogException("ExecutionAgentService.SyncActivitiesLibrary()", exc);
            }
            return true;
        }

        /// <summary>
        /// First tries the current deserializer. If that throws the deprecated-XML exception, it
        /// reads the legacy XML format and converts it to the current DTO. Any other failure is
        /// logged and returns the empty DTO created at the top. New starts pass
        /// skipTypeNameHandling true; resume and stop use the default false.
        /// </summary>
        private static WorkflowStartParametersDto GetWorkflowStartParameters(byte[] compiledWorkflow, bool skipTypeNameHandling = false)
        {
            WorkflowStartParametersDto wfStartParams = new WorkflowStartParametersDto();

            try
            {
                try
                {
                    wfStartParams = Serialization.DeserializeObject<WorkflowStartParametersDto>(compiledWorkflow, skipTypeNameHandling, true, true);
                }
                catch (RALVIDOR.Exceptions.XMLSerializationDeprecatedException)
                {
                    wfStartParams = Serialization.DeserializeFromXMLDeprecated<WorkflowStartParametersDeprecated>(compiledWorkflow, true).ConvertToCurrentDto();
                }

            }
            catch (Exception exc)
            {
                AppGlobal.LogException("ExecutionAgentService.GetWorkflowStartParameters()", exc);

            }
            return wfStartParams;
        }

        #endregion
        #region start wf

        /// <summary>
        /// Each pass handles at most one workflow. It waits while the running count is at the
        /// limit, then either starts one pending task or resumes one. When there is neither and
        /// nothing is running, it refreshes a connection setting. It then reports the load score,
        /// delays, and calls itself.
        /// </summary>
        private async Task StartWorkflowsAsync(int retrySeconds)
        {
            try
            {
                // The limit is re-read on every check. A missing or non-numeric setting throws, so
                // the pass skips to the catch and the loop retries after the delay.
                while (RunningWorkflows.Count >= int.Parse(ConfigurationManager.AppSettings["RunningWorkflowsLimit"].ToString()))
                {
                    Console.WriteLine(DateTime.Now.ToString() + " Waiting for running workflows to finish...");

                    try
                    {
                        float score = instance.GetLoadMachine();
                        await Communication.CallAsync<bool>("/api/Agent/WriteLastScore", MethodEnum.POST, new Tuple<int, float>(Global.AgentId, score));
                    }
                    catch (Exception exc)
                    {
                        Console.WriteLine(exc.ToString());
                        AppGlobal.LogException("ExecutionAgentService.StartWorkflowsAsync::WriteLastScore", exc);
                    }

                    // While the agent is at the limit, it reports the score and then calls
                    // forceDeleteFile every 5 minutes, passing that span as 300000 ms.
                    await Task.Delay(TimeSpan.FromMinutes(5));
                    runtimeInstance.forceDeleteFile((int)TimeSpan.FromMinutes(5).TotalMilliseconds);

                }
            




                Console.WriteLine(DateTime.Now.ToString() + " Running wf count " + RunningWorkflows.Count.ToString() + " ");
                // Asks for one pending task for this machine and runtime group. Item1 is the
                // pending id and Item2 the serialized start parameters; null means nothing is
                // pending.
                Tuple<int, byte[]> wf = await Communication.CallAsync<Tuple<int, byte[]>>("/api/Agent/GetPendingWorkflowTask", MethodEnum.POST, new KeyValuePair<string, int>(Environment.MachineName, Global.RuntimeGroupId));

                if (wf != null)
                {
                    Console.WriteLine(DateTime.Now.ToString() + " Get Paraneter ");
                    WorkflowStartParametersDto wfStartParams = GetWorkflowStartParameters(wf.Item2, true);

                    Console.WriteLine(DateTime.Now.ToString() + " Get Storagepath ");
                    string wfStoragePath = await Communication.CallAsync<string>("/api/Agent/GetStoragePath", MethodEnum.POST);



                    Console.WriteLine(DateTime.Now.ToString() + " Start WF ");
                    // The first entry's Value is the instance GUID string and its Key a
                    // WorkflowStateEnum value. An empty result gives a default pair, with a null
                    // GUID and key 0.
                    Dictionary<int, string> res = await runtimeInstance.RunWorkflowAsync(wf.Item1, wfStartParams, Global.TenantId, wfStoragePath);
                    Console.WriteLine(DateTime.Now.ToString() + " Update Guid ");

                    // Links the pending row (wf.Item1) to the new GUID and this agent's id.
                    await Communication.CallAsync<bool>("/api/Agent/UpdatePendingWorkflow", MethodEnum.POST, new Tuple<string, int, bool, int>(res.FirstOrDefault().Value, wf.Item1, false, Global.AgentId));

                    // Start parameters are saved only when the DTO carries a Parameters value.
                    if (wfStartParams.Parameters != null)
                    {
                        Console.WriteLine(DateTime.Now.ToString() + " Save Start Paraneter ");
                        await Communication.CallAsync<bool>("/api/Agent/SaveWorkflowStartParameters", MethodEnum.POST, new KeyValuePair<string, WorkflowStartParametersDto>(res.FirstOrDefault().Value, wfStartParams));
                    }

                    Console.WriteLine(DateTime.Now.ToString() + " WorkFlow with GUID: " + res.FirstOrDefault().Value + " was " + ((WorkflowStateEnum)res.FirstOrDefault().Key).ToString() + " ");
                }
                else
                {
                    // Resumes are requested only when no new start was pending in this pass.
                    PendingResumeWorkflowVM wfResume = await Communication.CallAsync<PendingResumeWorkflowVM>("/api/Agent/GetPendingResumeWorkflowTask", MethodEnum.POST, new Tuple<string, int, int>(Environment.MachineName, Global.RuntimeGroupId, Global.AgentId));

                    if (wfResume != null)
                    {
                        WorkflowStartParametersDto wfStartParams = GetWorkflowStartParameters(wfResume.WorkflwoStartParameters);

                        SystemInstancesTable savedLine = await Communication.CallAsync<SystemInstancesTable>("/api/Agent/GetDurableInstance", MethodEnum.POST, wfResume.WfGuid);

                        if (savedLine != null)
                        {
                            // For a saved line whose blocking bookmarks begin with the
                            // persist-with-unload prefix, the server is told which agent takes the
                            // workflow before the resume.
                            if (savedLine.BlockingBookmarks != null && savedLine.BlockingBookmarks.StartsWith("RALVIDORPersistBookmarkWithUnload"))
                            {
                                await Communication.CallAsync<bool>("/api/Agent/UpdatePendingWorkflowAgent", MethodEnum.POST, new Tuple<string, bool, int>(wfResume.WfGuid, false, Global.AgentId));
                            }
                        }

                        // A null savedLine is passed on as is, together with the bookmark name and
                        // the resume bytes from the request.
                        await runtimeInstance.LoadAndCompleteInstance(wfResume.WfGuid, wfStartParams.TimestampId, wfStartParams, Global.TenantId, savedLine, "", wfResume.BlockingBookmarkName, wfResume.ResumeValue, null);
                        Console.WriteLine(DateTime.Now.ToString() + " WorkFlow with GUID: " + wfResume.WfGuid + " was Resumed!");
                    }

                    else if (!RunningWorkflows.Any())
                    {
                        // Refreshed only in a pass where nothing was pending and RunningWorkflows
                        // is empty.
                        Global.UseStaticHttpConnection = await Communication.CallAsync<bool>("/api/Agent/GetSettingValueForUseStaticConnection?id=" + Global.AgentId, MethodEnum.GET);

                    }
                }
            }
            catch (Exception exc)
            {
                // A failed pass is logged, and the score report, delay and next pass still run.
                Console.WriteLine(exc.ToString());
                AppGlobal.LogException("ExecutionAgentService.StartWorkflowsAsync::Run&Resume", exc);
            }

            try
            {
                float score = instance.GetLoadMachine();
                await Communication.CallAsync<bool>("/api/Agent/WriteLastScore", MethodEnum.POST, new Tuple<int, float>(Global.AgentId, score));
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.ToString());
                AppGlobal.LogException("ExecutionAgentService.StartWorkflowsAsync::WriteLastScore", exc);
            }
            await this.PerformDelayedFileOperation(3);
            // Each pass awaits the next one, so the Task returned by the first call does not
            // complete while the loop continues.
            await StartWorkflowsAsync(retrySeconds);
        }
        /// <summary>
        /// Task.Delay with an int waits milliseconds, so 3 here is 3 ms. The awaited background
        /// task then waits 3 s and calls forceDeleteFile(3000), so each start pass ends about 3 s
        /// later.
        /// </summary>
        public async Task PerformDelayedFileOperation(int retrySeconds)
        {
            await Task.Delay(retrySeconds);
            await Task.Run(async () =>
            {
                await Task.Delay(TimeSpan.FromSeconds(3));

                // Perform file deletion
                runtimeInstance.forceDeleteFile(3*1000);

            });
        }
        #endregion
        #region stop wf
        /// <summary>
        /// Each pass fetches the workflows the server marks for stop and handles them in a
        /// continuation. It then optionally terminates server-side workflows this agent no longer
        /// runs, sleeps retrySeconds seconds, and calls itself.
        /// </summary>
        private async Task StopWorkflowsAsync(int retrySeconds)
        {
            try
            {
                // ContinueWith with an async lambda yields a Task<Task>; awaiting only the outer
                // task waits until the lambda reaches its first await, so the hanging-workflow
                // check below can run while stops are still being processed.
                await Communication.CallAsync<List<(string, byte[])>>("/api/Agent/GetWorkflowsThatRequiresStop", MethodEnum.POST, new KeyValuePair<string, int>(Environment.MachineName, Global.RuntimeGroupId)).ContinueWith(async (wfsTask) =>
                {
                    // A null list from the server is treated as empty.
                    List<(string, byte[])> wfs = await wfsTask ?? new List<(string, byte[])>();

                    foreach ((string, byte[]) wf in wfs)
                    {
                        // Matches on WorkflowApplication.Id converted to its GUID string, so the
                        // server id must use the same text form.
                        if (RunningWorkflows.Any(x => x.Key.Id.ToString() == wf.Item1))
                        {
                            //if WF is running abort it
                            RunningWorkflows.First(x => x.Key.Id.ToString() == wf.Item1).Key.Abort("Canceled by user.");

                            //delete persist values if exists
                            try
                            {
                                // After the abort, the persisted row is deleted only for five
                                // kinds of blocking bookmark: two approval variants, waiting,
                                // persist-until and waiting-for-event.
                                SystemInstancesTable savedLine = await Communication.CallAsync<SystemInstancesTable>("/api/Agent/GetDurableInstance", MethodEnum.POST, wf.Item1);

                                if (savedLine != null && savedLine.BlockingBookmarks != null)
                                {
                                    if (savedLine.BlockingBookmarks.Contains("RALVIDORActivityApprovalBookmark_") || savedLine.BlockingBookmarks.Contains("RALVIDORWaitingBookmark_") || savedLine.BlockingBookmarks.Contains("RALVIDORActivityApprovalWithValuesBookmark") || savedLine.BlockingBookmarks.StartsWith("RALVIDORPersistUntil") || savedLine.BlockingBookmarks.StartsWith("RALVIDORWaitingForEvent"))
                                    {
                                        await Communication.CallAsync<bool>("/api/Agent/DeleteDurableInstance/true", MethodEnum.POST, wf.Item1);
                                    }
                                }
                            }
                            catch
                            {
                                AppGlobal.LogInfo("ExecutionAgentService.StopWorkflowsAsync::DeleteDurableInstance");
                            }
                        }
                        else
                        {
                            //else load as abortable instance
                            try
                            {
                                // For a workflow not running here, a persisted instance is loaded
                                // and aborted; with no persisted row, only the server's pending
                                // data is cleared.
                                SystemInstancesTable savedLine = await Communication.CallAsync<SystemInstancesTable>("/api/Agent/GetDurableInstance", MethodEnum.POST, wf.Item1);

                                if (savedLine != null)
                                {
                                    WorkflowStartParametersDto wfStartParams = GetWorkflowStartParameters(wf.Item2);
                                    await runtimeInstance.LoadAndAbortInstance(wf.Item1, wfStartParams.TimestampId, wfStartParams, Global.TenantId, savedLine);
                                }
                                else
                                {
                                    await Communication.CallAsync<bool>("/api/Agent/ClearPendingWorkflowData", MethodEnum.POST, wf.Item1);
                                }
                            }
                            catch
                            {
                                AppGlobal.LogInfo("ExecutionAgentService.StopWorkflowsAsync::LoadAndAbortInstance");
                            }
                        }
                    }
                }
                );
                //end wf that require stop

                if (ConfigurationManager.AppSettings["TerminateHangingWorkflows"].ToString().ToLower() == "true")
                {
                    //TerminateHangingWorkflows
                    List<string> guids = await Communication.CallAsync<List<string>>("/api/Agent/GetWorkflowsStartedByAgent", MethodEnum.POST, Global.AgentId);

                    // The setting above is compared case-insensitively with "true"; a missing
                    // setting throws and the pass ends in the catch. Each GUID the server lists
                    // for this agent that is absent from RunningWorkflows is terminated through
                    // the server.
                    if (guids != null)
                    {
                        foreach (string guid in guids)
                        {
                            if (!RunningWorkflows.Any(x => x.Key.Id.ToString() == guid))
                            {
                                await Communication.CallAsync<bool>("/api/Agent/TerminateWorkflow", MethodEnum.POST, guid);
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.ToString());
                AppGlobal.LogException("ExecutionAgentService.StopWorkflowsAsync", exc);
            }

            // Blocks the thread for retrySeconds seconds (1 s as started from OnStart) before the
            // next pass.
            Thread.Sleep(retrySeconds * 1000);
            await StopWorkflowsAsync(retrySeconds);
        }

        #endregion

        /// <summary>
        /// One shared runtime used to run, resume and abort workflows and for forceDeleteFile.
        /// </summary>
        public static RALVIDOR.Flowster.ExecutionAgent.Classes.Runtime runtimeInstance { get; set; } = new RALVIDOR.Flowster.ExecutionAgent.Classes.Runtime();


        /// <summary>
        /// Returns a list of the start parameters of the workflows in RunningWorkflows.
        /// </summary>
        public static List<WorkflowStartParametersDto> GetTimestampsRunningForAll()
        {
            return RunningWorkflows.Values.ToList();
        }

        /// <summary>
        /// Only writes a line; it does not end the loops or the performance thread.
        /// </summary>
        protected override void OnStop()
        {
            Console.WriteLine(DateTime.Now.ToString() + " stopped");
        }
        /// <summary>
        /// Public wrappers so console mode can call the protected OnStart and OnStop.
        /// </summary>
        public void onStart(string[] args)
        {
            this.OnStart(args);
        }
        public void onStop()
        {
            this.OnStop();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the same service name that ProjectInstaller registers.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.ServiceName = "FlowsterExecutionAgent";
        }

    }
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {
            try
            {
                // Mono reports no interactive session: --console asks for the console run.
                if (Environment.UserInteractive || args.Contains("--console")) //development mode
                {

                    ExecutionAgentService service = new ExecutionAgentService();
                    // Returns at OnStart's first await, so the AgentId logged next may not yet
                    // hold the value from GetAgentInfo.
                    service.onStart(args);
                    AppGlobal.LogInfo("ExecutionAgentService is now Runing with AgentId: " + Global.AgentId.ToString());

                    
                    

                    // With redirected input it waits until one character is read or input ends;
                    // otherwise it waits for a key press.
                    Console.WriteLine("Press any key to stop program");
                    // Started without a terminal (input redirected), it runs until its input ends.
                    if (Console.IsInputRedirected)
                        Console.In.Read();
                    else
                        Console.ReadKey();
                    // onStop only prints, and the process ends once Main returns.
                    service.onStop();
                }
                else //service mode
                {
                    // ServiceBase.Run blocks until the service stops, so the log line after it
                    // runs only at shutdown.
                    using (ExecutionAgentService exag = new ExecutionAgentService())
                    {
                        ServiceBase.Run(exag);
                    }
                    AppGlobal.LogInfo("ExecutionAgentService is now Runing");
                }
            }
            catch (Exception exc)
            {
                AppGlobal.LogException("Problem Runing ExecutionAgentService", exc);
            }
        }
    }
}

namespace RALVIDOR.Flowster.ExecutionAgent
{
    [RunInstaller(true)]
    public partial class ProjectInstaller : System.Configuration.Install.Installer
    {
        /// <summary>
        /// InitializeComponent, in the designer part, adds the process installer and the service
        /// installer.
        /// </summary>
        public ProjectInstaller()
        {
            InitializeComponent();
        }
    }
}
