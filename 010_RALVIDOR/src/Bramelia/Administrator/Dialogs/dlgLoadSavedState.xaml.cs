/*
 * Lists the saved states of one executed workflow in a grid and, once the user picks a row and
 * confirms, asks the service to load and complete that saved instance. The caller supplies both
 * the states and the workflow through the constructor. Window_Loaded fills the grid when the
 * window opens, and the OK handler then reads the selected row.
 */
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using RALVIDOR.Flowster.Administrator.Pages;
using MahApps.Metro.Controls;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgLoadSavedState.xaml
    /// </summary>
    public partial class dlgLoadSavedState : MetroWindow
    {

        /// <summary>
        /// Holds the caller's list itself, not a copy, so the time conversion in Window_Loaded
        /// changes the caller's items as well.
        /// </summary>
        private List<InstancesTable> states = new List<InstancesTable>();
        private ExecutedWorkflow wf = new ExecutedWorkflow();

        public dlgLoadSavedState(List<InstancesTable> source, ExecutedWorkflow wfe)
        {
            InitializeComponent();
            states = source;
            wf = wfe;
        }


        private void btnClntOK_Click(object sender, RoutedEventArgs e)
        {
            InstancesTable instance = gridState.SelectedItem as InstancesTable;
            // With no row selected, the dialog stays open and shows a message, and DialogResult is
            // left unset.
            if (instance != null)
                ServiceInterfaceController.LoadAndCompleteInstance(instance.Id.ToString(), wf.TimestampId);
            else
            {
                MessageBox.Show(LMC.Phrase["No state selected"]);
                return;
            }

            this.DialogResult = true;
            this.Close();
        }

        private void btnClntCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
            
            // An empty list hides the grid and the OK button and shows an explanation, so the OK
            // handler cannot run without rows to pick from.
            if(states.Count == 0)
            {
                lblInfo.Visibility = Visibility.Visible;
                gridState.Visibility = Visibility.Collapsed;
                lblInfo.Text = LMC.Phrase["There are no saved states for this workflow. Please use the 'Persist state' activity in order to create a saved state."];
                btnClntOK.Visibility = Visibility.Collapsed;
            }
            else
            {
                // Converts each CreationTime with ToLocalTime before binding, so the grid shows
                // local times.
                foreach (InstancesTable itbl in states)
                    itbl.CreationTime = itbl.CreationTime.ToLocalTime();
                gridState.Visibility = Visibility.Visible;
                gridState.ItemsSource = states;
            }
        }
    }
}
