/*
 * Lets an administrator rename an execution group or switch its platform type, then saves the
 * change through the administration service. The constructor finds the group by ID among the
 * logged-in user's runtime groups and fills the name box and type combo from it. The OK handler
 * checks a changed name for blank and duplicate values. For a type change it asks for confirmation
 * when agents are attached and refuses while workflows still reference the group. The public
 * typeChanged flag is left for the caller to read after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using MahApps.Metro.Controls;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgEditExecutionGroup.xaml
    /// </summary>
    public partial class dlgEditExecutionGroup : MetroWindow
    {
        int grpID;
        Runtime_Group_DTO selectedGrp;
        public bool typeChanged;
        /// <summary>
        /// Supplied by the caller; it only decides whether a type change needs a Yes/No
        /// confirmation.
        /// </summary>
        private bool hasAgents;

        public dlgEditExecutionGroup(int grpID, bool hasAgents)
        {
            this.hasAgents = hasAgents;
            typeChanged = false;
            this.grpID = grpID;
            InitializeComponent();

            List<Runtime_Group_DTO> grpsAdmin = ServiceInterface.GetRuntimeGroupsForUser(GlobalData.Instance.loggedinUser).OrderBy(x => x.GroupName).ToList();

            // First throws InvalidOperationException when grpID is not among the user's groups, so
            // the caller must pass an ID taken from that list.
            selectedGrp = grpsAdmin.First(x=>x.ID == grpID);
            txtGroupName.Text = selectedGrp.GroupName;

            if (selectedGrp.Type == null)
            {
                cbx_GroupType.SelectedIndex = 0;
            }
            else
            {
                cbx_GroupType.SelectedIndex = 1;
            }

            Title = "Edit Execution Group";
            txtGroupName.Focus();

            Title = LMC.Word["edit_execution_group", LMC.TranslateTypes.UpperFirstLetters];
            lblGroupName.Content = LMC.Word["group_name", LMC.TranslateTypes.UpperFirstLetters] + ":";
            lblType.Content = LMC.Word["type", LMC.TranslateTypes.UpperFirstLetters];
            btnCancelTXT.Text = LMC.Word["cancel", LMC.TranslateTypes.UpperFirstLetters];

        }

        private void btnClntOK_Click(object sender, RoutedEventArgs e)
        {

            // Validation runs only for a changed name, so keeping the current name does not match
            // the group against itself in the duplicate check.
            if (txtGroupName.Text != selectedGrp.GroupName)
            {
                if (string.IsNullOrWhiteSpace(txtGroupName.Text))
                {
                    MessageBox.Show(LMC.Word["", LMC.TranslateTypes.UpperFirstLetters], "Warning");
                    return;
                }

                //Check for existence
                List<Runtime_Group_DTO> grps = ServiceInterface.GetRuntimeGroupsClass();
                if (grps.Any(x => x.GroupName == txtGroupName.Text))
                {
                    MessageBox.Show(LMC.Word["MG52", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters]);
                    return;
                }
            }
        

            Runtime_Group_DTO newGrp = new Runtime_Group_DTO();
            newGrp.GroupName = txtGroupName.Text;
            if (cbx_GroupType.Text == "Windows")
            {
                newGrp.Type = null;
            }
            else
            {
                newGrp.Type = true;
            }

            if (selectedGrp.Type != newGrp.Type)
            {
                if (hasAgents)
                {
                    if (MessageBox.Show(LMC.Word["MG320", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.No)
                    {
                        return;
                    }
                }
                typeChanged = true;
                //Check If Workflows use this group
                IEnumerable<WorkflowTimestamp> inUse = ServiceInterface.GetWorkflowTimestamps(false).Where(x => (selectedGrp.Type.HasValue && x.IDLinuxRuntimeGroup == selectedGrp.ID) || x.IDRuntimeGroup == selectedGrp.ID);

                // A workflow counts as using the group when its IDRuntimeGroup matches, or, if the
                // old Type is not null, when its IDLinuxRuntimeGroup matches. For example, with
                // old Type true and ID 5, a workflow whose Linux group is 5 blocks the change, but
                // with old Type null it would not. The message lists each such file and timestamp
                // on its own line.
                if(inUse.Count() > 0)
                {
                    MessageBox.Show(LMC.Word["MG322", LMC.TranslateTypes.UpperFirstLetters] + string.Join("\n", inUse.Select(x=>x.Filename + "  " + x.Timestamp)), LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
            }




            ServiceInterface.EditExecutionGroup(grpID, newGrp.GroupName, newGrp.Type);
            DialogResult = true;
            Close();
        }

        private void btnClntCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
        }
    }
}
