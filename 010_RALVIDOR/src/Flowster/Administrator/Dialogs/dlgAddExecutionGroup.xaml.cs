/*
 * Collects a name and platform type for a new execution group, rejects a blank or already-used
 * name, and sends the group to the administration service under the logged-in user and domain. The
 * constructor sets the title, focuses the name box and translates the labels. The OK handler
 * validates the input, builds the request and closes with DialogResult true, while Cancel closes
 * with false.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using MahApps.Metro.Controls;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgAddExecutionGroup.xaml
    /// </summary>
    public partial class dlgAddExecutionGroup : MetroWindow
    {
        String loggedUser = "";
        /// <summary>
        /// Read once when the dialog is created, so the domain sent on save is the one logged in at
        /// that moment.
        /// </summary>
        String domain = GlobalData.Instance.loggedinDomain;

        public dlgAddExecutionGroup(String loggedUser)
        {
            this.loggedUser = loggedUser;
            InitializeComponent();
            Title = LMC.Word["add_execution_group", LMC.TranslateTypes.UpperFirstLetters];
            txtGroupName.Focus();
            TranslateExecutionGroup();
            
        }

        private void TranslateExecutionGroup()
        {
            LMC.LanguageType = ServiceInterface.GetLanguageType();
            Title = LMC.Word["add_execution_group", LMC.TranslateTypes.UpperFirstLetters];
            grpName.Content = LMC.Word["group_name", LMC.TranslateTypes.UpperFirstLetters] + ":";
            lblType.Content = LMC.Word["type", LMC.TranslateTypes.UpperFirstLetters] + ":";
            btnCancelTXT.Text = LMC.Word["cancel", LMC.TranslateTypes.UpperFirstLetters];
        }

        private void btnClntOK_Click(object sender, RoutedEventArgs e)
        {
            // Whitespace-only names count as blank and stop the save with a translated warning.
            if (string.IsNullOrWhiteSpace(txtGroupName.Text))
            {
                MessageBox.Show(LMC.Word["MG15", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters]);
                return;
            }

            //Check for existence
            List<Runtime_Group_DTO> grps = ServiceInterface.GetRuntimeGroupsClass();
            // The comparison is exact and case-sensitive over every runtime group the service
            // returns, so "Build" and "build" can both exist.
            if (grps.Any(x => x.GroupName == txtGroupName.Text))
            {
                MessageBox.Show(LMC.Word["MG16", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters]);
                return;
            }

            Runtime_Group_DTO newGrp = new Runtime_Group_DTO();
            newGrp.GroupName = txtGroupName.Text;
            // Type is null for the Windows choice and true for any other combo text; the edit
            // dialog uses the same mapping.
            if (cbx_GroupType.Text == "Windows")
            {
                newGrp.Type = null;
            }
            else
            {
                newGrp.Type = true;
            }

            

            ServiceInterface.AddExecutionGroup(newGrp.GroupName, newGrp.Type, loggedUser, domain);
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
