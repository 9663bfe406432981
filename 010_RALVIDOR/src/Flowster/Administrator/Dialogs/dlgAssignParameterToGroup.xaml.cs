/*
 * Lets the user move a workflow parameter out of its current group into another group of the same
 * workflow. The constructor keeps the parameter and group ids and fills the combo box with that
 * workflow's groups, leaving out the current one. It also translates the dialog's texts. Assigning
 * calls the service and then closes with DialogResult true whether or not the service call
 * succeeded, so callers read wfParamGrpId to see which group the parameter ends up in.
 */
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using MahApps.Metro.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Linq;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgAssignParameterToGroup.xaml
    /// </summary>
    public partial class dlgAssignParameterToGroup
    {

        public dlgAssignParameterToGroup(WorkflowParameter_DTO wfParam, WorkflowParameterGroup group)
        {
            InitializeComponent();
            wfParamId = wfParam.ID;
            wfParamGrpId = group.ID;
            // fill combobox with only the other groups -> not this one!
            cmbGroups.ItemsSource = ServiceInterface.GetParameterGroups(wfParam.WFID).Where(x => x.ID != group.ID);
            Title = LMC.Phrase["Assign Parameter to Group"];
            label1.Content = string.Format(LMC.Phrase["Assign parameter '{0}' to:"], wfParam.DisplayName);
            btnAssignTXT.Text = LMC.Word["assign",LMC.TranslateTypes.UpperFirstLetters];
            btnCancelTXT.Text = LMC.Word["cancel", LMC.TranslateTypes.UpperFirstLetters];
        }

        private void Window_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            cmbGroups.Focus();
        }

        private void btnAssign_Click(object sender, RoutedEventArgs e)
        {
            WorkflowParameterGroup selectedGroup = (WorkflowParameterGroup)cmbGroups.SelectedItem;
            // wfParamGrpId changes only when the service reports success; otherwise it keeps the
            // id of the group passed to the constructor.
            if (ServiceInterface.AssignParameterGroup(wfParamId, selectedGroup.ID))
            {
                wfParamGrpId = selectedGroup.ID;
            }
            DialogResult = true;
            Close();

        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // DialogResult is left unset here, so a modal ShowDialog call returns false.
            Close();
        }

        internal int wfParamId { get; set; }
        /// <summary>
        /// Public so the opener can read the resulting group id after the dialog closes.
        /// </summary>
        public int wfParamGrpId { get; set; }

        private void cmbGroups_Selected(object sender, RoutedEventArgs e)
        {
            // once there is a valid selection, the assign button should be enabled!
            btnAssign.IsEnabled = true;
        }

        private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
        }
    }
}
