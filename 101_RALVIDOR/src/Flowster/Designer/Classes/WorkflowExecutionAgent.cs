/*
 * Runs a workflow file on a remote execution agent from the designer and mirrors the run's
 * progress into the designer's grids. RunWorkflow sends the start request, then loops: it first
 * obtains the run's guid, then repeatedly calls CreateTracking, which polls new tracking records,
 * idle state and bookmark kind and adds records to the grids on the UI dispatcher. Stop,
 * ResumeIdleWorkflow and DenyIdleWorkflow are meant to be called while that loop is active. Stop
 * raises a flag that the loop checks on each pass, and the resume and deny paths reset the idle
 * flags that CreateTracking sets on the shared WorkflowRuntime.
 */
using RALVIDOR.Flowster.Designer.Services;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ExecutionController;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using static RALVIDOR.Helpers.Serialization;
using System.Windows.Threading;

namespace RALVIDOR.Flowster.Designer.Classes
{
    /// <summary>
    /// Each instance tracks one run at a time, because the guid, the pending id, the read offset
    /// and the cancel flag are instance fields that RunWorkflow resets when it starts.
    /// </summary>
    public class WorkflowExecutionAgent
    {
        /// <summary>
        /// A parameterless delegate type, so anonymous methods can be cast to it and passed to
        /// Dispatcher.Invoke and BeginInvoke, which take a Delegate.
        /// </summary>
        private delegate void MethodInvoker();

        /// <summary>
        /// Shared by all instances and -1 by default; ResumeIdleWorkflow looks up parameter groups
        /// only when this is above zero.
        /// </summary>
        public static int WorkflowTimestampID = -1;
        private readonly WfManagementService _wfManagementService;
        /// <summary>
        /// Built here rather than passed in, unlike the management service.
        /// </summary>
        private readonly ParametersService _parametersService = new ParametersService();
        /// <summary>
        /// Set by Stop and read on each pass of the RunWorkflow loop, which ends the polling when
        /// it sees the flag.
        /// </summary>
        private bool CancellationPending;

        public WorkflowExecutionAgent(WfManagementService wfManagementService, WorkflowRuntime wfRuntime)
        {
            _wfManagementService = wfManagementService;
            _wfRuntime = wfRuntime;
        }

        private WorkflowRuntime _wfRuntime { get; set; }

        public int PendingWorkflowId { get; set; }
        public RuntimeBindingDto SelectedAgent { get; set; }
        public string WorkflowGuid { get; set; }

        /// <summary>
        /// Win32 psapi call that trims the working set of the given process; it is called together
        /// with GC.Collect around each polling pass.
        /// </summary>
        [DllImport("psapi.dll")]
        public static extern bool EmptyWorkingSet(IntPtr hProcess);

        /// <summary>
        /// Static, so the first matching ScrollViewer found is cached and reused by every instance
        /// on later tracking updates.
        /// </summary>
        private static ScrollViewer verticalScrollBar;

        /// <summary>
        /// Returns true when the run ends normally, including when the agent could not start it,
        /// and false only when an exception was caught and shown in a message box.
        /// </summary>
        internal async Task<bool> RunWorkflow()
        {
            // Resets the tracking offset so that a new run asks for records from the beginning.
            readCount = 0;
            try
            {
                // A null details object means the display name falls back to the file name without
                // extension, for example "Invoice.xaml" becomes "Invoice", and test mode stays
                // off.
                var wfStartParams = new WorkflowStartParametersDto
                {
                    IdGroupChild = GlobalData.Instance.UserId,
                    Type = "fromDesigner",
                    TimestampId = WorkflowTimestampID,
                    WorkflowDisplayName = _wfRuntime.details == null
                        ? Path.GetFileNameWithoutExtension(_wfRuntime.FileName)
                        : _wfRuntime.details.DisplayName,
                    Source = XElement.Load(_wfRuntime.FileName),
                    Comments = "Workflow started from Designer",
                    Parameters = null,
                    LinuxEndpoint = "",
                    Timestamp = DateTime.Now,
                    IdRuntimeGroup = SelectedAgent.IdRuntimeGroup,
                    IdExecutionAgent = SelectedAgent.Id,
                    IsTestModeEnabled = _wfRuntime.details != null && _wfRuntime.details.IsTestModeEnabled,
                    RunningFromDesigner = true
                };
                // A positive id means the start request was accepted; zero or less leads to the
                // "could not be started" record below.
                PendingWorkflowId = await _wfManagementService.RunWorkflow(wfStartParams);
                _wfRuntime.IsRunning = true;
                WorkflowGuid = string.Empty;
                // Stays true until CreateTracking returns false, which happens on the stop marker
                // or once the runtime is no longer running.
                var waitData = true;
                CancellationPending = false;
                if (PendingWorkflowId > 0)
                {
                    while (waitData)
                    {
                        // The guid may not be available right after the start request, so it is
                        // requested again on each pass until a non-blank value comes back.
                        if (string.IsNullOrWhiteSpace(WorkflowGuid))
                            WorkflowGuid = await _wfManagementService.GetPendingWorkflowGuid(PendingWorkflowId);
                        // Checked before polling, so a Stop called during the previous pass ends
                        // the loop on the next one.
                        if (CancellationPending)
                        {
                            // The grid collection belongs to the list view's UI thread, so the
                            // abort record is added through that thread's dispatcher.
                            Dispatcher.FromThread(_wfRuntime.Parent.ui_listviewWorkflowTrackingData.Dispatcher.Thread)
                                .Invoke(
                                    (MethodInvoker)delegate
                                    {
                                        _wfRuntime.TrackingGridViewSource.Add(new TrackingRecordModel
                                        {
                                            Data = "Workflow has been aborted",
                                            TimeStamp = DateTime.Now,
                                            Sender = SelectedAgent.Endpoint
                                        });
                                    }, null);
                            // Server-side tracking is cleared only when a guid was obtained.
                            if (!string.IsNullOrWhiteSpace(WorkflowGuid))
                                _wfManagementService.ClearTracking(WorkflowGuid);
                            break;
                        }

                        if (!string.IsNullOrWhiteSpace(WorkflowGuid))
                        {
                            // Forces a collection and trims the working set before each poll.
                            System.GC.Collect();
                            EmptyWorkingSet(Process.GetCurrentProcess().Handle);
                            waitData = await CreateTracking(WorkflowGuid);
                        }
                    }
                }
                else
                {
                    // Reports the failed start in the tracking grid on the UI thread; the method
                    // still falls through and returns true.
                    Dispatcher.FromThread(_wfRuntime.Parent.ui_listviewWorkflowTrackingData.Dispatcher.Thread).Invoke(
                        (MethodInvoker)delegate
                        {
                            _wfRuntime.TrackingGridViewSource.Add(new TrackingRecordModel
                            {
                                Data = "Workflow could not be started",
                                TimeStamp = DateTime.Now,
                                Sender = SelectedAgent.Endpoint
                            });
                        }, null);
                }

                System.GC.Collect();
                EmptyWorkingSet(Process.GetCurrentProcess().Handle);
                // Resets the runtime's state after a normal end so the designer shows the workflow
                // as stopped and not idle.
                _wfRuntime.IsRunning = false;
                _wfRuntime.IsIdle = false;
                _wfRuntime.IsIdleWfDeniable = false;
                _wfRuntime.Agent = null;

                return true;
            }
            catch (Exception ex)
            {
                // Applies the same reset as the normal path so the designer is not left showing a
                // running workflow after an error.
                _wfRuntime.IsRunning = false;
                _wfRuntime.IsIdle = false;
                _wfRuntime.IsIdleWfDeniable = false;
                _wfRuntime.Agent = null;
                if (!string.IsNullOrWhiteSpace(WorkflowGuid))
                    _wfManagementService.ClearTracking(WorkflowGuid);
                MessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }

            return false;
        }

        /// <summary>
        /// BeginInvoke followed by Wait blocks the caller until the UI thread has emptied the three
        /// grids and raised change notifications for each one.
        /// </summary>
        internal void ClearTracking()
        {
            Dispatcher.FromThread(_wfRuntime.Parent.ui_listviewWorkflowTrackingData.Dispatcher.Thread).BeginInvoke(
                (MethodInvoker)delegate
                {
                    _wfRuntime.TrackingGridViewSource.Clear();
                    _wfRuntime.OutputGridViewSource.Clear();
                    _wfRuntime.ConsoleGridViewSource.Clear();
                    _wfRuntime.OnPropertyChanged("TrackingGridViewSource");
                    _wfRuntime.OnPropertyChanged("OutputGridViewSource");
                    _wfRuntime.OnPropertyChanged("ConsoleGridViewSource");
                }, null).Wait();
        }

        /// <summary>
        /// Total number of tracking records received in this run, passed to GetTracking as the
        /// offset for the next request.
        /// </summary>
        private int readCount;

        /// <summary>
        /// One polling pass: it fetches tracking records, updates the idle and deniable flags,
        /// appends the records and any result rows to the grids, and returns false when the loop in
        /// RunWorkflow should stop.
        /// </summary>
        private async Task<bool> CreateTracking(string guid)
        {
            // When something else has already marked the runtime as not running, the server-side
            // tracking is cleared and the loop is told to stop.
            if (!_wfRuntime.IsRunning)
            {
                _wfManagementService.ClearTracking(guid);
                return false;
            }

            Thread.Sleep(50);
            var tracking = await _wfManagementService.GetTracking(guid, readCount);
            // Example: after two batches of 3 and 4 records, readCount is 7, and that value is
            // passed with the next request.
            readCount += tracking.Count();
            _wfRuntime.IsIdle = await _wfManagementService.IsWorkflowFromDesignerWaitingForResume(guid);
            var wfDeniable = false;
            if (_wfRuntime.IsIdle)
            {
                var idleBookmark = await _wfManagementService.GetPendingWorkflowBookmark(guid);
                // Both prefixes are needed because "RALVIDORActivityApprovalWithValuesBookmark"
                // does not start with "RALVIDORActivityApprovalBookmark"; only these two approval
                // bookmarks make an idle workflow deniable.
                if (idleBookmark.StartsWith("RALVIDORActivityApprovalBookmark") ||
                    idleBookmark.StartsWith("RALVIDORActivityApprovalWithValuesBookmark"))
                {
                    wfDeniable = _wfRuntime.IsIdle;
                }
            }

            _wfRuntime.IsIdleWfDeniable = wfDeniable;
            // All is used only to visit each record; the predicate always returns true, so every
            // record is processed and none is skipped.
            var tasks = tracking.All(x =>
            {
                // Each add is waited on, so records reach the grid in the order they arrived and
                // are all present before the stop marker is handled below.
                Dispatcher.FromThread(_wfRuntime.Parent.ui_listviewWorkflowTrackingData.Dispatcher.Thread).BeginInvoke(
                    (MethodInvoker)delegate
                    {
                        _wfRuntime.TrackingGridViewSource.Add(new TrackingRecordModel
                        {
                            Data = x.Key,
                            TimeStamp = x.Value,
                            Sender = SelectedAgent.Endpoint
                        });

                        // Auto-scroll is optional; when it is off, the record is added without
                        // scrolling.
                        if (!_wfRuntime.TrackingAutoScroll) return;
                        if (verticalScrollBar == null)
                        {
                            // Looks for a ScrollViewer inside the tracking list view whose
                            // vertical bar is set to Auto, and caches the first one found.
                            var autoSV = WpfHelpers.GetChildrenOfType<ScrollViewer>(_wfRuntime.Parent
                                .ui_listviewWorkflowTrackingData).Where(xy =>
                                xy.VerticalScrollBarVisibility.Equals(ScrollBarVisibility.Auto)).ToList();
                            if (autoSV.Any())
                                verticalScrollBar = autoSV.First();
                        }

                        verticalScrollBar.ScrollToEnd();
                    }, null).Wait();
                return true;
            });

            var res = true;

            // The stop marker ends polling for this run: the last grid entry is removed,
            // server-side tracking is cleared, and false is returned to end the loop.
            if (tracking.Any(x => x.Key == "♫StopListening♫"))
            {
                Application.Current.Dispatcher.Invoke(() =>
                {
                    _wfRuntime.TrackingGridViewSource.Remove(_wfRuntime.TrackingGridViewSource.Last());
                    _wfManagementService.ClearTracking(guid);
                });
                res = false;
            }

            // Records whose key starts with "Result " are also copied to the output grid; for
            // example, "Result total = 5" appears in both the tracking and output grids.
            var output = tracking
                .Where(x => x.Key.StartsWith("Result "))
                .Select(x => new TrackingRecordModel
                {
                    Data = x.Key,
                    TimeStamp = x.Value,
                    Sender = SelectedAgent.Endpoint
                });
            // The filtered query is evaluated again by AddRange, building new model objects on the
            // UI thread.
            if (output.Any())
            {
                Application.Current.Dispatcher.Invoke(() =>
                {
                    _wfRuntime.OutputGridViewSource.AddRange(output);
                    _wfRuntime.OnPropertyChanged("OutputGridViewSource");
                });
            }

            return res;
        }

        /// <summary>
        /// Returns the stop request's result, or false when there is no guid yet or the request
        /// throws.
        /// </summary>
        internal async Task<bool> Stop()
        {
            var result = false;
            try
            {
                if (!string.IsNullOrWhiteSpace(WorkflowGuid))
                {
                    result = await _wfManagementService.StopWorkflow(WorkflowGuid);
                }
                // Set after the stop request, so an exception from StopWorkflow leaves the flag
                // unset and the loop keeps polling.
                CancellationPending = true;
            }
            catch (Exception ex)
            {
                App.ErrorHasOccurred(ex);
            }

            return result;
        }

        /// <summary>
        /// Chooses how to resume based on the pending bookmark's prefix: waiting and
        /// approval-with-values bookmarks open a dialog, a plain approval bookmark is approved
        /// directly, and any other bookmark is resumed with no data.
        /// </summary>
        internal async Task<bool> ResumeIdleWorkflow()
        {
            var result = false;
            try
            {
                var bookmark = await _wfManagementService.GetPendingWorkflowBookmark(WorkflowGuid);
                if (bookmark != null)
                {
                    // For a waiting bookmark, parameters named by the bookmark are shown in a
                    // dialog so the user can supply values before the run continues.
                    if (bookmark.StartsWith("RALVIDORWaitingBookmark"))
                    {
                        var parameters = await WorkflowHelper.GetSelectedParametersFromBookmark(bookmark);

                        // With a known timestamp id, the selected parameter names are replaced by
                        // the names stored in the database: those of the bookmark's group if one
                        // matches by name, or otherwise the ungrouped parameters.
                        if (WorkflowTimestampID > 0)
                        {
                            var parameterGroup = (await _parametersService.GetParameterGroups(WorkflowTimestampID))
                                .FirstOrDefault(x => x.Name == parameters.SelectedParameterGroup);

                            if (parameterGroup != null)
                            {
                                var parampams = await _parametersService.GetParametersFromDB(WorkflowTimestampID, true, parameterGroup.Id);
                                if (parampams.Any())
                                {
                                    parameters.SelectedParameters = parampams.Select(x => x.Name).ToArray();
                                }
                            }
                            else
                            {
                                // -1 is passed as the group id here, and only parameters with no
                                // group id are kept afterwards.
                                var parampams = await _parametersService.GetParametersFromDB(WorkflowTimestampID, true, -1);
                                if (parampams.Any(x => x.IdWfParameterGroup == null))
                                {
                                    parameters.SelectedParameters = parampams.Where(x => x.IdWfParameterGroup == null).Select(x => x.Name).ToArray();
                                }
                            }
                        }

                        var resumeIdleWfModal = new Dialogs.ResumeIdleWf(null, _wfManagementService, bookmark,
                            parameters, WorkflowGuid);
                        // A confirmed dialog returns true right away, so the idle flags below are
                        // not reset on this path.
                        if (resumeIdleWfModal.ShowDialog().GetValueOrDefault())
                            return true;
                    }
                    else if (bookmark.StartsWith("RALVIDORActivityApprovalBookmark"))
                    {
                        // Approves a plain approval bookmark as the logged-in domain user, with
                        // ResumeWf set so the workflow continues.
                        var bytes = SerializeObject(new ActivityVoteDetails
                        {
                            Approved = true,
                            User = GlobalData.Instance.LoggedInDomain + "\\" + GlobalData.Instance.LoggedInUser,
                            ResumeWf = true,
                            Comment = ""
                        });
                        result = await _wfManagementService.ResumeIdleWorkflow(WorkflowGuid, bytes);
                    }
                    else if (bookmark.StartsWith("RALVIDORActivityApprovalWithValuesBookmark"))
                    {
                        var parameters = await WorkflowHelper.GetSelectedParametersFromBookmark(bookmark);
                        // Unlike the waiting branch, a null parameters result is replaced by an
                        // empty object before it is used.
                        var selectedParams = parameters ?? new ParametersObject();

                        if (WorkflowTimestampID > 0)
                        {
                            var parameterGroup = (await _parametersService.GetParameterGroups(WorkflowTimestampID))
                                .FirstOrDefault(x => x.Name == selectedParams.SelectedParameterGroup);

                            if (parameterGroup != null)
                            {
                                var parampams = await _parametersService.GetParametersFromDB(WorkflowTimestampID, true, parameterGroup.Id);
                                if (parampams.Any())
                                {
                                    selectedParams.SelectedParameters = parampams.Select(x => x.Name).ToArray();
                                }
                            }
                            else
                            {
                                var parampams = await _parametersService.GetParametersFromDB(WorkflowTimestampID, true, -1);
                                if (parampams.Any(x => x.IdWfParameterGroup == null))
                                {
                                    selectedParams.SelectedParameters = parampams.Where(x => x.IdWfParameterGroup == null).Select(x => x.Name).ToArray();
                                }
                            }
                        }

                        var resumeIdleWfModal = new Dialogs.ResumeIdleWf(null, _wfManagementService, bookmark,
                            selectedParams, WorkflowGuid);
                        if (resumeIdleWfModal.ShowDialog().GetValueOrDefault())
                            return true;
                    }
                    else
                        result = await _wfManagementService.ResumeIdleWorkflow(WorkflowGuid, null);
                }
            }
            catch (Exception ex)
            {
                App.ErrorHasOccurred(ex);
            }

            // The idle flags are cleared only after a successful direct resume; the dialog paths
            // return before reaching this check.
            if (result)
            {
                _wfRuntime.IsIdle = false;
                _wfRuntime.IsIdleWfDeniable = false;
            }
                

            return result;
        }

        /// <summary>
        /// Sends a denial vote for the pending approval bookmark; the bookmark's continue flag
        /// decides whether the workflow carries on or is stopped.
        /// </summary>
        internal async Task<bool> DenyIdleWorkflow()
        {
            var result = false;
            try
            {
                var bookmark = await _wfManagementService.GetPendingWorkflowBookmark(WorkflowGuid);

                // Stays false when the bookmark has no continue value or when it cannot be
                // converted to a boolean, and in that case the vote aborts the workflow.
                var continueExecution = false;
                if (bookmark.StartsWith("RALVIDORActivityApprovalBookmark"))
                {
                    // Only the ContinueVal group is used; it is the word that follows the day
                    // count in a plain approval bookmark.
                    var rx = new System.Text.RegularExpressions.Regex(
                        "RALVIDORActivityApprovalBookmark_(.*?){(?<IdVal>(.*?)*)}_{(?<RoleVal>(.*?)*)}_{(?<DaysVal>[0-9]*)}_{(?<ContinueVal>[\\w]*)}");
                    var bookmarkParameters =
                        rx.Matches(bookmark);

                    try
                    {
                        // Only the first match is read; a failed conversion is swallowed and
                        // continueExecution stays false.
                        foreach (System.Text.RegularExpressions.Match match in bookmarkParameters)
                        {
                            continueExecution = Convert.ToBoolean(match.Groups["ContinueVal"].Value);
                            break;
                        }
                    }
                    catch
                    {
                    }
                }
                else if (bookmark.StartsWith("RALVIDORActivityApprovalWithValuesBookmark"))
                {
                    // In the approval-with-values form, ContinueVal follows the day count and
                    // comes before the approval behavior (0 to 2) and a delay count.
                    var rx = new System.Text.RegularExpressions.Regex(
                        "RALVIDORActivityApprovalWithValuesBookmark_(.*?){(?<IdVal>(.*?)*)}_{(?<DaysVal>[0-9]*)}_{(?<ContinueVal>[\\w]*)}_{(?<ApprovalBehavior>[0-2])}_{(?<DelayCount>[0-9]*)}(.*?)");
                    var bookmarkParameters =
                        rx.Matches(bookmark);

                    // Here the try is inside the loop, so a match whose value fails to convert is
                    // skipped and the next match is tried.
                    foreach (System.Text.RegularExpressions.Match match in bookmarkParameters)
                        try
                        {
                            continueExecution = Convert.ToBoolean(match.Groups["ContinueVal"].Value);
                            break;
                        }
                        catch
                        {
                        }
                }

                // Abort is the inverse of the continue flag, so a bookmark that says to continue
                // receives a denial without an abort.
                var bytes = SerializeObject(new ActivityVoteDetails
                {
                    Approved = false,
                    User = GlobalData.Instance.LoggedInDomain + "\\" + GlobalData.Instance.LoggedInUser,
                    Comment = "Workflow denied from Designer",
                    Abort = !continueExecution
                });
                result = await _wfManagementService.ResumeIdleWorkflow(WorkflowGuid, bytes);

                if (continueExecution)
                {
                    // An approval-with-values bookmark that continues after a denial receives a
                    // second resume with no payload.
                    if (bookmark.StartsWith("RALVIDORActivityApprovalWithValuesBookmark"))
                        await _wfManagementService.ResumeIdleWorkflow(WorkflowGuid, null);
                }
                else
                {
                    _wfRuntime.IsIdle = false;
                    _wfRuntime.IsIdleWfDeniable = false;
                    // Waits three seconds after the abort vote before calling Stop, which also
                    // sets the cancel flag so the RunWorkflow loop exits on its next pass.
                    await Task.Delay(3000);
                    await Stop();
                }
            }
            catch (Exception ex)
            {
                App.ErrorHasOccurred(ex);
            }

            // The flags are cleared only when the denial vote succeeded; in the abort case they
            // were already cleared above.
            if (result)
            {
                _wfRuntime.IsIdle = false;
                _wfRuntime.IsIdleWfDeniable = false;
            }
                
            return result;
        }
    }
}
