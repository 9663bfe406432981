/*
 * Shows a two-level progress window while a BackgroundWorker, started from the constructor, pairs
 * every global variable with every workflow timestamp and calls
 * ServiceInterface.ComputeGVTimestamp for each pair. The outer bar follows the variables. The
 * inner bar is reset and refilled for each variable, and all UI updates go through
 * Dispatcher.Invoke. Cancellation is checked before each service call in the loops; the OK button
 * requests it, and the completion handler reports either cancellation or success.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using MahApps.Metro.Controls;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgProgressBarGV.xaml
    /// </summary>
    public partial class dlgProgressBarGV : MetroWindow
    {
        /// <summary>
        /// Created and started in the constructor, so the work begins before the window is shown.
        /// btnOK_Click uses it to request cancellation.
        /// </summary>
        private BackgroundWorker _worker;
        private List<CVariable> _variables = new List<CVariable>();
        /// <summary>
        /// DoWork replaces both lists on the worker thread.
        /// </summary>
        private List<WorkflowTimestamp> _timestamps = new List<WorkflowTimestamp>();

        public dlgProgressBarGV()
        {
            InitializeComponent();

            this._worker = new BackgroundWorker();
            this._worker.DoWork += _worker_DoWork;
            this._worker.WorkerSupportsCancellation = true;
            this._worker.RunWorkerCompleted += _worker_RunWorkerCompleted;
            this._worker.RunWorkerAsync();


        }

        /// <summary>
        /// Runs after DoWork ends. On cancellation it only shows a message; otherwise it also sets
        /// DialogResult to true.
        /// </summary>
        private void _worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                MessageBox.Show(LMC.Phrase["Canceled..."],"Info", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            else
            {
                MessageBox.Show("Operation completed", "Info", MessageBoxButton.OK, MessageBoxImage.Information);
                DialogResult = true;
            }
        }
        /// <summary>
        /// Runs on the worker thread, so controls are touched only through Dispatcher.Invoke, which
        /// waits until the UI thread has applied each update.
        /// </summary>
        void _worker_DoWork(object sender, DoWorkEventArgs e)
        {
            _variables = ServiceInterface.GetVariables();
            if (this._worker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

            _timestamps = ServiceInterface.GetWorkflowTimestamps(false);
            int varCount = _variables.Count;
            int tspCount = _timestamps.Count;
            
            int gvIndex = 0;
            int tspIndex = 0;

            foreach (var variable in _variables)
            {
                if (this._worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                gvIndex++;
                // Percentage of variables started, rounded up. The first of 3 variables gives
                // ceil(33.3) = 34 and the last gives 100. The division runs only inside the loop,
                // so varCount is never zero here.
                int progressValue = (int)Math.Ceiling(((((float)gvIndex/ (float)varCount) * 100f)));
                Dispatcher.Invoke((Action)(() =>
                {
                    progressGV.Value = progressValue;
                    lblGV.Content = "Global Variable:" + variable.Name;
                }));
                // Clears the inner bar and label before this variable's timestamps are processed.
                Dispatcher.Invoke((Action)(() =>
                {
                    progressTSP.Value = 0;
                    lblTimestamp.Content ="";
                }));
                tspIndex = 0;

                foreach (var timestamp in _timestamps)
                {
                    if (this._worker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    // One service call per variable and timestamp pair, so 4 variables and 10
                    // timestamps make 40 calls.
                    ServiceInterface.ComputeGVTimestamp(variable.Name, timestamp.ID_Timestamp);
                    tspIndex++;
                    int progressTimestampValue = (int)Math.Ceiling(((((float)tspIndex / (float)tspCount) * 100f)));

                    Dispatcher.Invoke((Action) (() =>
                    {
                        progressTSP.Value = progressTimestampValue;
                        lblTimestamp.Content = "Timestamp:" + timestamp.Parent.Parent.DisplayName;
                    }));
                }
            }
        }
        /// <summary>
        /// Requests cancellation, which DoWork notices at its next check, and sets DialogResult to
        /// true without waiting for the worker.
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            if (this._worker != null)
            {
                _worker.CancelAsync();
                DialogResult = true;
            }
        }

        private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
        }

        private void MetroWindow_Closing(object sender, CancelEventArgs e)
        {

        }
    }
}
