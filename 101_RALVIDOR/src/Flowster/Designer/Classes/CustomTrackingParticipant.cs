/*
 * Turns Windows Workflow tracking records into rows in the designer's tracking grid, and
 * highlights the designer of the activity that is executing. The workflow runtime calls Track for
 * each record. Activity-state, workflow-instance and custom records each become a
 * TrackingRecordModel, which is added to TrackingGridViewSource on the UI thread captured by the
 * constructor. When SnippetName is set, each entry is also kept in _snippetTracking and reaches
 * the grid only if TrackOutputs is true. GetTrackingForSnippet later reads that list back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Activities.Tracking;
using System.Windows.Threading;
using RALVIDOR.Flowster.Designer.CustomControls;
using System.Windows.Media;
using System.Activities.Presentation;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace RALVIDOR.Flowster.Designer.Classes
{
    public class CustomTrackingParticipant : TrackingParticipant
    {
        /// <summary>
        /// When true, senders get a "SnippetName-&gt;" prefix; GetTrackingForSnippet filters on
        /// that prefix, so it finds entries only if this was set while tracking.
        /// </summary>
        public Boolean IsFromSnippet { get; set; } = false;
        public Boolean TrackOutputs { get; internal set; } = false;
        public string SnippetName { get; set; }
        public Boolean IsBusy { get; set; } = false;

        public delegate void MethodInvoker();
        /// <summary>
        /// The dispatcher thread that every grid and designer update in Track is marshalled to; the
        /// constructor fills it.
        /// </summary>
        public Thread _uithread { get; set; }

        private GridWorkingArea grdArea;

        /// <summary>
        /// Holds (sender, state or data, time) entries recorded while SnippetName is non-blank;
        /// Track locks it before adding.
        /// </summary>
        private List<Tuple<string, string, DateTime>> _snippetTracking { get; set; } = new List<Tuple<string, string, DateTime>>();

        /// <summary>
        /// When the working set was last trimmed; Track compares against it to trim at most once
        /// per three seconds.
        /// </summary>
        private DateTime timestampMemory = DateTime.Now;

        /// <summary>
        /// Win32 call that trims the given process's working set; Track calls it with the current
        /// process handle.
        /// </summary>
        [DllImport("psapi.dll")]
        public static extern bool EmptyWorkingSet(IntPtr hProcess);

        public CustomTrackingParticipant(GridWorkingArea grdArea)
        {
            this.grdArea = grdArea;
            // Captures the current thread's dispatcher thread, so the participant must be built on
            // the UI thread for the later marshalled calls to reach the grid.
            _uithread = Dispatcher.CurrentDispatcher.Thread;

            if (grdArea.workflowRuntime.details != null && grdArea.workflowRuntime.details.IsTestModeEnabled)
            {
                try
                {

                    // Adds a test-mode notice row through the list view's own dispatcher; any
                    // failure here is swallowed so construction still completes.
                    Dispatcher.FromThread(grdArea.ui_listviewWorkflowTrackingData.Dispatcher.Thread).Invoke(new MethodInvoker(delegate
                    {
                        grdArea.workflowRuntime.TrackingGridViewSource.Add(new TrackingRecordModel { Data = "Workflow starting in test mode", Sender = "Workflow Instance", TimeStamp = DateTime.Now });
                    }));

                }
                catch { }
            }
        }

        protected override void Track(TrackingRecord record, TimeSpan timeout)
        {
            // Reentry guard: a record that arrives while a previous one is still being handled is
            // skipped entirely, not queued.
            if (IsBusy == false)
            {
                IsBusy = true;
                string snippetSender = "";
                // With SnippetName "S" and activity "Assign", the sender becomes "S->Assign".
                if (IsFromSnippet) snippetSender = SnippetName + "->";
                // Closed activity states are ignored, so only states such as Executing reach the
                // grid and the highlighting below.
                if (record is ActivityStateRecord && !(record as ActivityStateRecord).State.Equals("Closed"))
                {
                    // A non-blank SnippetName routes entries into the snippet list, and shows them
                    // in the grid only when TrackOutputs is on; otherwise every entry goes
                    // straight to the grid.
                    if (!string.IsNullOrWhiteSpace(SnippetName))
                    {
                        lock (_snippetTracking)
                        {
                            _snippetTracking.Add(new Tuple<string, string, DateTime>(snippetSender + (record as ActivityStateRecord).Activity.Name,
                                                                                           (record as ActivityStateRecord).State,
                                                                                           (record as ActivityStateRecord).EventTime));
                        }
                        if (TrackOutputs)
                        {
                            Dispatcher.FromThread(_uithread).Invoke(new MethodInvoker(delegate
                            {
                                grdArea.workflowRuntime.TrackingGridViewSource.Add(new TrackingRecordModel { Data = (record as ActivityStateRecord).State, TimeStamp = (record as ActivityStateRecord).EventTime.ToLocalTime(), Sender = snippetSender + (record as ActivityStateRecord).Activity.Name });
                            }));
                        }
                    }
                    else
                    {
                        Dispatcher.FromThread(_uithread).Invoke(new MethodInvoker(delegate
                        {
                            grdArea.workflowRuntime.TrackingGridViewSource.Add(new TrackingRecordModel { Data = (record as ActivityStateRecord).State, TimeStamp = (record as ActivityStateRecord).EventTime.ToLocalTime(), Sender = snippetSender + (record as ActivityStateRecord).Activity.Name });
                        }));
                    }

                    try
                    {
                        // Every activity designer is first reset to black at size 12, so only the
                        // activity in the latest Executing record stays highlighted.
                        Dispatcher.FromThread(_uithread).Invoke(new Action(() => // call our Action delegate method with our Lambda expression
                        {
                            var designers = WpfHelpers.GetChildrenOfType<ActivityDesigner>(grdArea.workflowRuntime.Designer.View).ToList();
                            designers.ForEach(a => { a.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Black); a.FontSize = 12; });

                            if ((record as ActivityStateRecord).State == "Executing")
                            {
                                var recordID = (record as ActivityStateRecord).Activity;
                                // Finds the designer whose model item text is "Id: Name", e.g.
                                // "1.2: Assign"; if none matches, nothing is highlighted.
                                var d = (from a in designers where a.ModelItem.ToString() == recordID.Id + ": " + recordID.Name select a).FirstOrDefault();
                                if (d != null)
                                {
                                    d.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Green);
                                    d.FontSize = 16;
                                }
                            }
                        }));
                    }
                    catch (Exception)
                    {
                    }
                }
                // Workflow-instance records use the fixed sender "Workflow Instance" and follow
                // the same snippet and grid routing as activity states.
                if (record is WorkflowInstanceRecord)
                {

                    if (!string.IsNullOrWhiteSpace(SnippetName))
                    {
                        lock (_snippetTracking)
                        {
                            _snippetTracking.Add(new Tuple<string, string, DateTime>(snippetSender + "Workflow Instance",
                                                                                           (record as WorkflowInstanceRecord).State,
                                                                                           (record as WorkflowInstanceRecord).EventTime));
                        }
                        if (TrackOutputs)
                        {
                            Dispatcher.FromThread(_uithread).Invoke(new MethodInvoker(delegate
                            {
                                grdArea.workflowRuntime.TrackingGridViewSource.Add(new TrackingRecordModel { Data = (record as WorkflowInstanceRecord).State, TimeStamp = (record as WorkflowInstanceRecord).EventTime.ToLocalTime(), Sender = snippetSender + "Workflow Instance" });
                            }));
                        }
                    }
                    else
                    {
                        Dispatcher.FromThread(_uithread).Invoke(new MethodInvoker(delegate
                        {
                            grdArea.workflowRuntime.TrackingGridViewSource.Add(new TrackingRecordModel { Data = (record as WorkflowInstanceRecord).State, TimeStamp = (record as WorkflowInstanceRecord).EventTime.ToLocalTime(), Sender = snippetSender + "Workflow Instance" });
                        }));
                    }

                }

                // Each key in a custom record's data becomes its own row.
                if (record is CustomTrackingRecord)
                {
                    foreach (string key in (record as CustomTrackingRecord).Data.Keys)
                    {
                        string displayname = "";
                        // An empty key gets no prefix; key "Count" with value 5 gives "Count: 5".
                        if (!string.IsNullOrEmpty(key))
                        {
                            displayname = key + ": ";
                        }
                        var trm = new TrackingRecordModel { TimeStamp = (record as CustomTrackingRecord).EventTime.ToLocalTime(), Sender = snippetSender + (record as CustomTrackingRecord).Activity.Name};

                        // A null value is shown as "null" without the key prefix.
                        if ((record as CustomTrackingRecord).Data[key] == null)
                        {
                            trm.Data = "null";
                        }
                        else
                        {
                            trm.Data = displayname + (record as CustomTrackingRecord).Data[key].ToString();
                        }

                        if (!string.IsNullOrWhiteSpace(SnippetName))
                        {
                            lock (_snippetTracking)
                            {
                                _snippetTracking.Add(new Tuple<string, string, DateTime>(trm.Sender,trm.Data,trm.TimeStamp));
                            }
                            if (TrackOutputs)
                            {
                                Dispatcher.FromThread(_uithread).Invoke(new MethodInvoker(delegate
                                {
                                    grdArea.workflowRuntime.TrackingGridViewSource.Add(trm);
                                }));
                            }
                        }
                        else
                        {
                            Dispatcher.FromThread(_uithread).Invoke(new MethodInvoker(delegate
                            {
                                grdArea.workflowRuntime.TrackingGridViewSource.Add(trm);
                            }));
                        }
                    }
                }

                // Scrolling happens after every record when auto-scroll is on, whichever record
                // types were handled.
                if (grdArea.workflowRuntime.TrackingAutoScroll)
                {
                    WpfHelpers.InvokeScrollToLast(grdArea.ui_listviewWorkflowTrackingData);
                }

                //Keep memory usage down - trim the working set every 3 seconds
                if ((DateTime.Now - timestampMemory).TotalSeconds >= 3)
                {
                    EmptyWorkingSet(Process.GetCurrentProcess().Handle);
                    timestampMemory = DateTime.Now;
                }
                // Clearing the flag last lets the next record through; an exception earlier in
                // Track would leave it set and skip every later record.
                IsBusy = false;
            }

        }

        /// <summary>
        /// Returns a snapshot of the snippet entries whose sender starts with "SnippetName-&gt;",
        /// e.g. "S-&gt;Assign" for SnippetName "S".
        /// </summary>
        internal List<Tuple<string, string, DateTime>> GetTrackingForSnippet()
        {
            string snippetName = this.SnippetName + "->";
            return (from x in _snippetTracking
                    where x.Item1.StartsWith(snippetName)
                    select x).ToList();
        }
    }
}
