/*
 * Collects workflow tracking records as timestamped text lines in a queue. While the workflow
 * whose Id matches Guid is running, it pushes them every five seconds to the agent REST API, with
 * per-activity states. The constructor asks the API whether file logging is on, creates the log
 * file, queues agent banner lines and starts the timer; setting Guid then loads stored activity
 * states. Track fills the queue and, for snippets, a separate list; updateTracking drains the
 * queue, posts it and appends it to the log file. A static flag and a static lock are shared by
 * all instances.
 */
using System;
using System.Activities;
using System.Activities.Tracking;
using Microsoft.Win32;
using System.Threading.Tasks;
using System.Timers;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Base;
using RALVIDOR.Products;
using RALVIDOR.Flowster.PlatformHealth.LoggingService.ViewModels;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace RALVIDOR.Flowster.ExecutionAgent.Classes
{
    public class CustomTrackingParticipant : TrackingParticipant
    {
        /// <summary>
        /// Sent as UserId with every tracking push.
        /// </summary>
        private int userID;
        private int tenantID;
        /// <summary>
        /// Snippet entries as (prefixed activity name, state or data text, local time); writers
        /// lock on the list itself, and GetTrackingForSnippet filters it by prefix.
        /// </summary>
        private List<Tuple<string, string, DateTime>> _snippetTracking { get; set; } = new List<Tuple<string, string, DateTime>>();

        private int lastDesignerCount;
        private string _guid;
        public Timer timerTracking;
        /// <summary>
        /// Static, so it is shared by every instance: while any instance's timer-driven push is in
        /// progress, timer ticks of all instances skip their push. updateTracking clears it when it
        /// ends, whether it was called from the timer or directly.
        /// </summary>
        private static bool timerTrackingLock = false;
        /// <summary>
        /// Workflow result text; when non-empty, updateTracking queues it as a "Result ..." line.
        /// </summary>
        private string result = string.Empty;
        /// <summary>
        /// Static lock that serialises log-file appends across all instances, so two participants
        /// writing the same path do not interleave lines.
        /// </summary>
        private static object thisLock = new object();

        public string Result
        {
            get { return result; }
            set { result = value; }
        }
        public string LoggingFilePath = "";

        public bool IsFromSnippet { get; set; }

        public bool IsFromDesigner { get; set; }

        public bool HasWfSteps { get; private set; }

        public bool FileLoggingEnabled = false;

        public string SnippetName { get; set; }

        /// <summary>
        /// Queue of tracking lines with local timestamps. The default backing store is a FIFO
        /// ConcurrentQueue, which lets updateTracking remove exactly the items it snapshotted,
        /// oldest first.
        /// </summary>
        private BlockingCollection<KeyValuePair<string, DateTime>> tracking =
            new BlockingCollection<KeyValuePair<string, DateTime>>();

        /// <summary>
        /// Per-activity states: Track adds numbered entries, the Guid setter replaces the list with
        /// the server's stored states, and each push sends a copy.
        /// </summary>
        private List<(string ActivityName, string DisplayName, string State)> activityState =
            new List<(string ActivityName, string DisplayName, string State)>();

        public CustomTrackingParticipant(int userId, bool testModeEnabled, int tenantId, bool fromDesigner, bool hasWfSteps, int timestampId, string endpoint = "")
        {
            // Blocks on the API call. As used below, Item1 and Item2 form the file name, Item3 is
            // the target directory and Item4 switches file logging on.
            var result = Communication.CallAsync<Tuple<string, DateTime, string, bool>>("/api/Agent/GetAgentLoggingInfo", MethodEnum.POST, (Global.AgentId, timestampId)).Result;

            if (result.Item4)
            {
                try
                {
                    if (!string.IsNullOrWhiteSpace(result.Item3))
                    {
                        // Example: Item1 "Flow" gives "Flow_<Item2>_<now>.txt", with both times in
                        // yyyy-MM-dd-HH-mm-ss form, so each participant created at a different
                        // second gets its own file.
                        var fileName = result.Item1 + "_" + result.Item2.ToString("yyyy-MM-dd-HH-mm-ss") + "_" + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + ".txt";
                        LoggingFilePath = System.IO.Path.Combine(result.Item3, fileName);
                        System.IO.FileInfo file = new System.IO.FileInfo(LoggingFilePath);
                        if (!file.Exists)
                        {
                            System.IO.Directory.CreateDirectory(file.Directory.FullName);
                        }
                        // Creates an empty file, truncating one of the same name.
                        // FileLoggingEnabled is set only after this succeeds, so any failure above
                        // leaves file logging off and is only logged.
                        using (System.IO.FileStream fileStream = System.IO.File.Create(LoggingFilePath))
                            fileStream.Close();
                        FileLoggingEnabled = true;
                    }
                }
                catch (Exception ex)
                {
                    DebugLogFile.WriteError(ex, "CustomTrackingParticipant.FileLoggingEnabled", LogTypeEnum.Error, AppGlobal.AppHash, AppGlobal.PlatformGuid);
                }
            }

            tenantID = tenantId;
            userID = userId;
            IsFromDesigner = fromDesigner;
            HasWfSteps = hasWfSteps;
            // A Windows banner line is queued when a local IP is found, and a Linux one when a
            // real endpoint is given ("-" counts as none). Both can be queued, and they reach the
            // server on the first push.
            var ipAddr = AppGlobal.LocalIPAddress();
            if (!String.IsNullOrEmpty(ipAddr))
            {
                var textExecAgent = "Windows Execution Agent " + ipAddr;
                if (testModeEnabled)
                {
                    textExecAgent += " (test mode)";
                }
                tracking.Add(new KeyValuePair<string, DateTime>(textExecAgent, DateTime.Now.ToLocalTime()));
            }

            if (!string.IsNullOrEmpty(endpoint) && endpoint != "-")
            {
                var textExecAgent = "Linux Execution Agent " + endpoint;
                if (testModeEnabled)
                {
                    textExecAgent += " (test mode)";
                }
                tracking.Add(new KeyValuePair<string, DateTime>(textExecAgent, DateTime.Now.ToLocalTime()));
            }



            // Start timer for tracking

            // start timer only once for every track participant
            if (timerTracking == null)
            {
                // Each tick runs OnTimerElapsedTrackingAsync on a thread-pool thread, concurrently
                // with Track calls from the workflow runtime.
                timerTracking = new Timer(5000);
                timerTracking.Elapsed += OnTimerElapsedTrackingAsync;
                timerTracking.Start();
            }
        }

        /// <summary>
        /// Id of the running workflow as a string; it must equal a RunningWorkflows key's Id text
        /// for the timer to push.
        /// </summary>
        public string Guid
        {
            get { return _guid; }
            set
            {
                _guid = value;
                // HasWfSteps is set in the constructor, so it is known here. The call blocks and
                // replaces any states Track has gathered so far with the server's list.
                if (HasWfSteps)
                {
                    activityState = Communication.CallAsync<List<(string ActivityName, string DisplayName, string State)>>
                    ("/api/Agent/GetActiviyStates", MethodEnum.POST, Guid).Result;
                }
            }
        }

        public bool TrackOutputs { get; internal set; }

        /// <summary>
        /// Returns only entries recorded while IsFromSnippet was true, since Track adds the
        /// "SnippetName-&gt;" prefix only then; a null SnippetName gives the prefix "-&gt;".
        /// </summary>
        internal List<Tuple<string, string, DateTime>> GetTrackingForSnippet()
        {
            string snippetName = SnippetName + "->";

            return _snippetTracking.Where(x => x.Item1.StartsWith(snippetName)).ToList();
        }

        /// <summary>
        /// Pushes only while the matching workflow is running and no timer-started push is in
        /// progress. When no running workflow matches and Guid is not the empty string, the timer
        /// is stopped and disposed, ending periodic pushes for this participant.
        /// </summary>
        private async void OnTimerElapsedTrackingAsync(object sender, ElapsedEventArgs e)
        {
            if (global::ExecutionAgent.ExecutionAgentService.RunningWorkflows.Any(x => x.Key.Id.ToString() == Guid))
            {
                if (!timerTrackingLock)
                {
                    timerTrackingLock = true;
                    await updateTracking("");
                }
            }
            else if (Guid != String.Empty)
            {
                StopTimer();
            }
        }

        /// <summary>
        /// Sends a single marker entry, not the queued lines, together with the current activity
        /// states. It does nothing unless the run came from the designer and Guid is set, and it
        /// logs exceptions instead of rethrowing them.
        /// </summary>
        public async Task FinishTrackingFromDesigner()
        {
            if (IsFromDesigner)
            {
                var temp = new List<KeyValuePair<string, DateTime>>();
                temp.Add(new KeyValuePair<string, DateTime>($"♫StopListening♫", DateTime.Now.ToLocalTime()));

                if (!String.IsNullOrWhiteSpace(Guid))
                {
                    try
                    {
                        //Update Current Activity State
                        var actStateTemp = activityState.ToList();
                        // Above 100 states, the full list goes to UpdateActiviyStates in a
                        // separate call whose task is not awaited, and the tracking push carries
                        // an empty list instead. Example: with 101 states, ActivityStates in the
                        // push is empty.
                        if (activityState.Count > 100)
                        {
                            Communication.CallAsync<bool>(
                            "/api/Agent/UpdateActiviyStates", MethodEnum.POST, (Guid, actStateTemp));

                            actStateTemp = new List<(string activityName, string displayName,
                            string state)>();
                        }

                        await Communication.CallAsync<bool>(
                            "/api/Agent/UpdateTrackingItems", MethodEnum.POST, new WfTrackingInfo()
                            {
                                UserId = userID,
                                Guid = Guid,
                                Tracking = temp,
                                FromDesigner = IsFromDesigner,
                                ActivityStates = HasWfSteps ? actStateTemp : null
                            });
                    }
                    catch (Exception ex)
                    {

                        DebugLogFile.WriteError(ex, "CustomTrackingParticipant.updateTracking", LogTypeEnum.Error, AppGlobal.AppHash, AppGlobal.PlatformGuid);
                    }
                }
            }
        }

        /// <summary>
        /// Queues console and result lines, then drains and posts the queue. Non-empty console_data
        /// always adds a console line, plus a result line if Result is set. With empty
        /// console_data, the result line is added only if no queued line already contains it.
        /// </summary>
        public async Task updateTracking(string console_data)
        {
            if (console_data != string.Empty)
            {
                if (result != string.Empty)
                {
                    tracking.Add(new KeyValuePair<string, DateTime>($"Workflow Console " + console_data, DateTime.Now.ToLocalTime()));
                    tracking.Add(new KeyValuePair<string, DateTime>($"Result " + result, DateTime.Now.ToLocalTime()));
                }
                else
                {
                    tracking.Add(new KeyValuePair<string, DateTime>($"Workflow Console " + console_data, DateTime.Now.ToLocalTime()));
                }
            }
            else if (result != string.Empty)
            {
                if (!tracking.Any(x => x.Key.Contains("Result " + result)))
                {
                    tracking.Add(new KeyValuePair<string, DateTime>($"Result " + result, DateTime.Now.ToLocalTime()));
                }
            }

            try
            {
                // The snapshot is taken first and then the same count is removed with Take, so
                // lines Track adds after the snapshot stay queued for the next push. The drain
                // happens before the Guid check, so with a blank Guid the drained lines are not
                // sent.
                var temp = tracking.ToList();
                for (var i = 0; i < temp.Count; i++)
                    tracking.Take();

                if (!String.IsNullOrWhiteSpace(Guid))
                {
                    try
                    {
                        //Update Current Activity State
                        var actStateTemp = activityState.ToList();
                        // Same split as in FinishTrackingFromDesigner: over 100 states are sent
                        // separately and the push carries an empty list.
                        if (activityState.Count > 100)
                        {
                            Communication.CallAsync<bool>(
                            "/api/Agent/UpdateActiviyStates", MethodEnum.POST, (Guid, actStateTemp));

                            actStateTemp = new List<(string activityName, string displayName,
                                string state)>();
                        }

                        await Communication.CallAsync<bool>(
                            "/api/Agent/UpdateTrackingItems", MethodEnum.POST, new WfTrackingInfo()
                            {
                                UserId = userID,
                                Guid = Guid,
                                Tracking = temp,
                                FromDesigner = IsFromDesigner,
                                ActivityStates = HasWfSteps ? actStateTemp : null
                            });

                        
                        // Reached only when the post did not throw, so a failed post also skips
                        // the file append.
                        if (FileLoggingEnabled)
                        {
                            try
                            {
                                // Probes up to 15 times at 100 ms intervals, about 1.5 seconds,
                                // then throws; that exception is caught below and only logged, and
                                // those lines are not written. Each line is written as
                                // "<timestamp> <text>".
                                lock (thisLock)
                                {
                                    var time = 0;
                                    while (true)
                                    {
                                        if (!IsFileLocked(LoggingFilePath))
                                        {
                                            System.IO.File.AppendAllLines(LoggingFilePath,
                                            temp.Select(x => x.Value.ToString() + " " + x.Key));
                                            break;
                                        }
                                        else
                                        {
                                            System.Threading.Thread.Sleep(100);
                                            time++;
                                        }

                                        if (time >= 15)
                                            throw new Exception("Cannot write to log file: " + LoggingFilePath);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                DebugLogFile.WriteError(ex, "CustomTrackingParticipant.updateTrackingFileLog", LogTypeEnum.Error, AppGlobal.AppHash, AppGlobal.PlatformGuid);
                            }

                        }

                    }
                    catch (Exception ex)
                    {

                        DebugLogFile.WriteError(ex, "CustomTrackingParticipant.updateTracking", LogTypeEnum.Error, AppGlobal.AppHash, AppGlobal.PlatformGuid);
                    }
                }
            }
            catch (Exception ex)
            {
                DebugLogFile.WriteError(ex, "CustomTrackingParticipant.updateTracking", LogTypeEnum.Error, AppGlobal.AppHash, AppGlobal.PlatformGuid);
            }

            // Runs even after errors, because every exception above is caught; without this reset,
            // timer ticks would stop pushing.
            timerTrackingLock = false;
        }

        /// <summary>
        /// Opens the file exclusively and reports it locked only on IOException. OpenOrCreate
        /// creates a missing file, and other exceptions such as UnauthorizedAccessException reach
        /// the caller.
        /// </summary>
        public virtual bool IsFileLocked(string filename)
        {
            bool Locked = false;
            try
            {
                using (var fs = System.IO.File.Open(filename, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite, System.IO.FileShare.None))
                {
                    fs.Close();
                }
            }
            catch (System.IO.IOException)
            {
                Locked = true;
            }

            return Locked;
        }

        /// <summary>
        /// Called by the workflow runtime for each record. Snippet runs prefix lines with
        /// "SnippetName-&gt;". When SnippetName is set, records go to the snippet list and reach
        /// the push queue only if TrackOutputs is true; otherwise they always go to the queue.
        /// </summary>
        protected override void Track(TrackingRecord record, TimeSpan timeout)
        {
            string snippetName = "";
            if (IsFromSnippet) { snippetName = SnippetName + "->"; }

            if (record is ActivityStateRecord)
            {
                // Faulted states are always recorded; Closed ones only when HasWfSteps is true.
                if ((HasWfSteps && (record as ActivityStateRecord).State.Equals("Closed")) || (record as ActivityStateRecord).State.Equals("Faulted"))
                {
                    // Uses the last dot-separated part of the type name; if that part contains
                    // "PublicKeyToken", the activity's Name is used instead.
                    var activityName = (record as ActivityStateRecord).Activity.TypeName
                    .Split('.')
                    .LastOrDefault()
                    ?? (record as ActivityStateRecord).Activity.Name;

                    if (activityName.Contains("PublicKeyToken")) activityName = (record as ActivityStateRecord).Activity.Name;

                    // Appends a running number. Example: with "Assign_1" and "Assign_2" recorded,
                    // the next Assign becomes "Assign_3". The count is by prefix, so other names
                    // starting with the same text also add to it.
                    activityName = $"{activityName}" + "_" +
                        (activityState.Count(x => x.ActivityName.StartsWith(activityName)) + 1);

                        activityState.Add((activityName,
                        (record as ActivityStateRecord).Activity.Name,
                        (record as ActivityStateRecord).State));
                }

                // Every state except Closed becomes a text line; LogTrackData activities put "»"
                // between name and state, other activities a space.
                if (!(record as ActivityStateRecord).State.Equals("Closed"))
                {
                    if ((record as ActivityStateRecord).Activity.TypeName.Equals("RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities.LogTrackData"))
                    {
                        if (!string.IsNullOrWhiteSpace(SnippetName))
                        {
                            lock (_snippetTracking)
                            {
                                _snippetTracking.Add(new Tuple<string, string, DateTime>(snippetName + (record as ActivityStateRecord).Activity.Name,
                                    (record as ActivityStateRecord).State, DateTime.Now.ToLocalTime()));
                            }

                            if (TrackOutputs)
                            {
                                tracking.Add(new KeyValuePair<string, DateTime>(
                                    snippetName + (record as ActivityStateRecord).Activity.Name + $"» " + (record as ActivityStateRecord).State, DateTime.Now.ToLocalTime()));
                            }
                        }
                        else
                        {
                            tracking.Add(new KeyValuePair<string, DateTime>(
                                snippetName + (record as ActivityStateRecord).Activity.Name + $"» " + (record as ActivityStateRecord).State, DateTime.Now.ToLocalTime()));
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(SnippetName))
                        {
                            lock (_snippetTracking)
                            {
                                _snippetTracking.Add(new Tuple<string, string, DateTime>(snippetName + (record as ActivityStateRecord).Activity.Name,
                                    (record as ActivityStateRecord).State, DateTime.Now.ToLocalTime()));
                            }
                            if (TrackOutputs)
                            {
                                tracking.Add(new KeyValuePair<string, DateTime>(
                                    snippetName + (record as ActivityStateRecord).Activity.Name + $" " + (record as ActivityStateRecord).State, DateTime.Now.ToLocalTime()));
                            }
                        }
                        else
                        {
                            tracking.Add(new KeyValuePair<string, DateTime>(
                                snippetName + (record as ActivityStateRecord).Activity.Name + $" " + (record as ActivityStateRecord).State, DateTime.Now.ToLocalTime()));
                        }
                    }
                }
            }

            // Instance states other than Deleted become lines of prefix plus state, e.g.
            // "Snip->Completed" in a snippet run.
            if (record is WorkflowInstanceRecord && (record as WorkflowInstanceRecord).State != "Deleted")
            {
                if (!string.IsNullOrWhiteSpace(SnippetName))
                {
                    lock (_snippetTracking)
                    {
                        _snippetTracking.Add(new Tuple<string, string, DateTime>(snippetName, (record as WorkflowInstanceRecord).State, DateTime.Now.ToLocalTime()));
                    }
                    if (TrackOutputs)
                    {
                        tracking.Add(
                            new KeyValuePair<string, DateTime>(snippetName + (record as WorkflowInstanceRecord).State, DateTime.Now.ToLocalTime()));
                    }
                }
                else
                {
                    tracking.Add(
                        new KeyValuePair<string, DateTime>(snippetName + (record as WorkflowInstanceRecord).State, DateTime.Now.ToLocalTime()));
                }
            }

            // One line per data entry. Example: LogTrackData activity "Log" with key "Msg" and
            // value "hi" gives "Log»Msg hi"; for other activities the key follows the name
            // directly, as "LogMsg hi". A null value leaves only a trailing space.
            if (record is CustomTrackingRecord)
            {
                foreach (var key in (record as CustomTrackingRecord).Data.Keys)
                {
                    if ((record as CustomTrackingRecord).Activity.TypeName.Equals("RALVIDOR.Flowster.ActivityLibrary.Workflow.Activities.LogTrackData"))
                    {
                        string keyEmpty = String.IsNullOrEmpty(key) ? "" : key;
                        var toAdd = snippetName + (record as CustomTrackingRecord).Activity.Name + "»" + keyEmpty + " " + (record as CustomTrackingRecord).Data[key]?.ToString();
                        if (!string.IsNullOrWhiteSpace(SnippetName))
                        {
                            lock (_snippetTracking)
                            {
                                _snippetTracking.Add(new Tuple<string, string, DateTime>(snippetName + (record as CustomTrackingRecord).Activity.Name, keyEmpty + " " + (record as CustomTrackingRecord).Data[key]?.ToString(), DateTime.Now.ToLocalTime()));
                            }
                            if (TrackOutputs)
                            {
                                tracking.Add(new KeyValuePair<string, DateTime>(toAdd, DateTime.Now.ToLocalTime()));
                            }
                        }
                        else
                        {
                            tracking.Add(new KeyValuePair<string, DateTime>(toAdd, DateTime.Now.ToLocalTime()));
                        }
                    }
                    else
                    {
                        string keyEmpty = String.IsNullOrEmpty(key) ? "" : key;
                        var toAdd = snippetName + (record as CustomTrackingRecord).Activity.Name + keyEmpty + " " + (record as CustomTrackingRecord).Data[key]?.ToString();
                        if (!string.IsNullOrWhiteSpace(SnippetName))
                        {
                            lock (_snippetTracking)
                            {
                                _snippetTracking.Add(new Tuple<string, string, DateTime>(snippetName + (record as CustomTrackingRecord).Activity.Name, keyEmpty + " " + (record as CustomTrackingRecord).Data[key]?.ToString(), DateTime.Now.ToLocalTime()));
                            }
                            if (TrackOutputs)
                            {
                                tracking.Add(new KeyValuePair<string, DateTime>(toAdd, DateTime.Now.ToLocalTime()));
                            }
                        }
                        else
                        {
                            tracking.Add(new KeyValuePair<string, DateTime>(toAdd, DateTime.Now.ToLocalTime()));
                        }
                    }
                }
            }

            // catch all uncatched exceptions
            if (record is FaultPropagationRecord)
            {
                // Queues the message of each propagated fault, with the snippet prefix.
                tracking.Add(new KeyValuePair<string, DateTime>(snippetName + (record as FaultPropagationRecord).Fault.Message, DateTime.Now.ToLocalTime()));
            }
        }

        /// <summary>
        /// Can be called repeatedly: after the first call disposes the timer and clears the field,
        /// the null check makes later calls do nothing.
        /// </summary>
        internal void StopTimer()
        {
            if (timerTracking != null)
            {
                timerTracking.Stop();
                timerTracking.Dispose();
                timerTracking = null;
            }
        }

    }
}
