/*
 * Edits which approval roles are assigned to a workflow timestamp. The constructor fetches the
 * timestamp from the service by id, fills the role selector with its current roles, and translates
 * the captions. Saving requires at least one selected role, writes the selection back to the
 * service, and reports through DialogResult whether the service accepted the edit.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using MahApps.Metro.Controls;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgEditRoleAssigment.xaml
    /// </summary>
    public partial class dlgEditRoleAssigment : MetroWindow
    {
        /// <summary>
        /// Fetched once in the constructor and sent back on save with RolesApproval replaced.
        /// </summary>
        WorkflowTimestamp Workflow;

        public dlgEditRoleAssigment(int timestampId)
        {
            InitializeComponent();

            Workflow = ServiceInterface.GetWorkflowTimestamp(timestampId);
            // A new list is used, so changes made in the selector do not touch
            // Workflow.RolesApproval until save assigns them.
            this.ui_editRoleAssigment.SelectedRoles = new List<ApprovalRole>(Workflow.RolesApproval);

            this.Title = LMC.Word["edit_role_assignments", LMC.TranslateTypes.UpperFirstLetters];
            this.lblAssignRoles.Content = LMC.Word["edit_role_assignments_msg74566", LMC.TranslateTypes.UpperFirstLetters];
            this.btnSave.Text = LMC.Word["save", LMC.TranslateTypes.UpperFirstLetters];
            this.btnCancel.Text = LMC.Word["cancel", LMC.TranslateTypes.UpperFirstLetters];
        }

        void dlgEditRoleAssigment_loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);

        }

        void btn_save_click(object sender, EventArgs e)
        {
            // An empty selection shows a validation message and leaves the dialog open so the user
            // can correct it.
            if (this.ui_editRoleAssigment.SelectedRoles.Count == 0)
            {
                System.Windows.MessageBox.Show(LMC.Word["MG87", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["validation", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            this.Workflow.RolesApproval = this.ui_editRoleAssigment.SelectedRoles;
            // A false result on failure lets the caller distinguish a rejected edit from a saved
            // one.
            if (ServiceInterface.EditWorkflowTimestamp(Workflow))
                this.DialogResult = true;
            else
                this.DialogResult = false;

            this.Close();

        }
    }
}
