/*
 * Replaces the variable named by _oldVariable with _newVariable on the service side, on a
 * BackgroundWorker that starts as soon as the dialog is constructed. The worker renames the
 * variable's timestamp records and then updates the source and last profile of every workflow that
 * uses it. When the worker finishes, the dialog reports completion and closes itself.
 */
using RALVIDOR.Flowster.Administrator.Classes;
using MahApps.Metro.Controls;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgProgressBarGVEdit.xaml
    /// </summary>
    public partial class dlgProgressBarGVEdit : MetroWindow
    {
        private System.Collections.Generic.List<AdministrationService.CVariable> _variables = new List<AdministrationService.CVariable>();
        private System.Collections.Generic.List<AdministrationService.WorkflowTimestamp> _timestamps = new List<AdministrationService.WorkflowTimestamp>();
        private System.ComponentModel.BackgroundWorker _worker;
        private string _oldVariable;
        private string _newVariable;

        public dlgProgressBarGVEdit(string oldVariable, string newVariable)
        {
            _oldVariable = oldVariable;
            _newVariable = newVariable;
            InitializeComponent();
            _worker = new System.ComponentModel.BackgroundWorker();
            _worker.DoWork += _worker_DoWork;
            _worker.WorkerSupportsCancellation = true;
            _worker.RunWorkerCompleted += _worker_RunWorkerCompleted;
            // Starts from the constructor, so the service calls may already be running before the
            // window is shown or themed.
            _worker.RunWorkerAsync();
        }

        private void _worker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // The BackgroundWorker raises RunWorkerCompleted on the UI thread that created it, so
            // showing a MessageBox and setting DialogResult here are allowed.
            MessageBox.Show("Operation completed", "Info", MessageBoxButton.OK, MessageBoxImage.Information);
            this.DialogResult = true;
        }

        private void _worker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Gets the timestamp IDs by the old name before ReplaceGVTimestamp runs, so the lookup
            // still uses the name as it was.
            List<int> idsTimestamps = ServiceInterface.GetGVTimestampsIDsByName(_oldVariable);
            ServiceInterface.ReplaceGVTimestamp(_oldVariable, _newVariable);
            List<int> ids = ServiceInterface.GetGVsWFAssigned(_oldVariable);
            // Each workflow that has the variable assigned gets both its source and its last
            // profile rewritten.
            foreach (int wfid in ids)
            {
                ServiceInterface.ReplaceGVsInWFSource(wfid, _oldVariable, _newVariable);
                ServiceInterface.ReplaceGVLastProfileForWorkflow(wfid, _oldVariable, _newVariable);
            }

            foreach (int tsid in idsTimestamps)
            {
                // Sends timestamp IDs to the same method that the loop above calls with workflow
                // IDs.
                ServiceInterface.ReplaceGVLastProfileForWorkflow(tsid, _oldVariable, _newVariable);
            }
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            if (_worker != null)
            {
                // CancelAsync only sets CancellationPending, which DoWork never reads, so the
                // service calls go on after the dialog closes.
                _worker.CancelAsync();
                this.DialogResult = true;
            }
        }

        private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
        }

        private void MetroWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }
    }
}
