/*
 * Dialog that creates a new approval role or edits an existing one. The constructor used decides
 * which mode it is in through isNewRole. In edit mode, the loaded window fills the name and
 * description fields and merges the role's users and groups into one list for the assignment
 * control. Saving checks the input, sorts the selected items by runtime type into users and
 * groups, and sends the role to ServiceInterface as either an add or an edit. DialogResult is set
 * to true only after a successful save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    public partial class dlgRole
    {
        /// <summary>
        /// Caller-visible role. In edit mode it is the instance passed in, and btnSave_Click
        /// changes it in place.
        /// </summary>
        public ApprovalRole roleToEdit = new ApprovalRole();
        private bool isNewRole = true;

        public dlgRole()
        {
            InitializeComponent();
            this.isNewRole = true;
            this.txtName.Focus();
            TranslateRoleDialog();
        }

        public dlgRole( ApprovalRole editRole )
        {
            InitializeComponent();
            this.roleToEdit = editRole;
            this.isNewRole = false;
            this.txtName.Focus();
            TranslateRoleDialog();
        }

        /// <summary>
        /// Called from both constructors, before the window loads.
        /// </summary>
        private void TranslateRoleDialog()
        {
            this.Title = LMC.Word["roles", LMC.TranslateTypes.UpperFirstLetters];
            this.label1.Content = LMC.Word["name", LMC.TranslateTypes.UpperFirstLetters] + ":";
            this.label2.Content = LMC.Word["description", LMC.TranslateTypes.UpperFirstLetters] + ":";
            this.label3.Content = LMC.Word["assigned_groups_and_users", LMC.TranslateTypes.UpperFirstLetters] + ":";
            this.saveTxt.Text = LMC.Word["save", LMC.TranslateTypes.UpperFirstLetters];
            this.cancelBtn.Text = LMC.Word["cancel", LMC.TranslateTypes.UpperFirstLetters];
        }

        private void MetroWindow_Loaded( object sender, RoutedEventArgs e )
        {
            AdministratorThemeManager.ApplyTheme( this );
            // The titles set here replace the translated title set by TranslateRoleDialog in the
            // constructor.
            if( this.isNewRole )
            {
                this.Title = "Create new role";
            }
            else
            {
                this.Title = "Edit role";
                this.txtName.Text = roleToEdit.Name;
                this.txtDesc.Text = roleToEdit.Description;
                // Users and groups go into one list because the assignment control takes a single
                // list of GroupUserBase.
                List<GroupUserBase> assignedUsers = new List<GroupUserBase>();
                foreach( GroupUserBase assignedUser in roleToEdit.users )
                {
                    assignedUsers.Add( assignedUser );
                }
                foreach( GroupUserBase assignedGrp in roleToEdit.groups )
                {
                    assignedUsers.Add( assignedGrp );
                }
                this.UserAssigments.items = assignedUsers;
            }
        }

        private void btnCancel_Click( object sender, RoutedEventArgs e )
        {
            this.Close();
        }

        private void btnSave_Click( object sender, RoutedEventArgs e )
        {
            // An empty name stops the save. A name made only of spaces passes this check.
            if( txtName.Text == "" )
            {
                System.Windows.MessageBox.Show( LMC.Word["MG112", LMC.TranslateTypes.UpperFirstLetters], "Info" );
                return;
            }
            if( isNewRole )
            {
                List<ApprovalRole> currentRoles = ServiceInterface.GetRoles();
                // Names are compared case-insensitively. For example, "Admins" is rejected if a
                // role "admins" exists.
                if( currentRoles.Any( x => x.Name.ToLower() == txtName.Text.ToLower() ) )
                {
                    System.Windows.MessageBox.Show( LMC.Word["MG113", LMC.TranslateTypes.UpperFirstLetters], "Info" );
                    return;
                }

                List<GroupUserBase> items = this.UserAssigments.GetSelectedItems();
                // A role must have at least one selected user or group.
                if( items.Count() == 0 )
                {
                    System.Windows.MessageBox.Show( LMC.Word["MG114", LMC.TranslateTypes.UpperFirstLetters], "Info" );
                    return;
                }

                ApprovalRole role = new ApprovalRole();
                role.Name = txtName.Text;
                role.Description = txtDesc.Text;
                role.users = new List<GroupUserBase>();
                role.groups = new List<GroupUserBase>();

                foreach( GroupUserBase item in items )
                {
                    // Items are sorted by runtime type. An item that is neither GroupChild nor
                    // GroupContainer ends up in neither list.
                    if( item is GroupChild )
                    {
                        role.users.Add( item );
                    }
                    if( item is GroupContainer )
                    {
                        role.groups.Add( item );
                    }
                }

                ServiceInterface.AddNewRole( role );
                // Setting DialogResult tells the caller the save succeeded. Cancel closes without
                // setting it.
                this.DialogResult = true;
                this.Close();
            }
            else
            {
                List<ApprovalRole> currentRoles = ServiceInterface.GetRoles();
                // The duplicate check runs only when the name changes beyond letter case. Renaming
                // "Admins" to "admins" skips it, so the role is not rejected for matching itself.
                if( roleToEdit.Name.ToLower() != txtName.Text.ToLower() )
                {
                    if( currentRoles.Any( x => x.Name.ToLower() == txtName.Text.ToLower() ) )
                    {
                        System.Windows.MessageBox.Show( LMC.Word["MG115", LMC.TranslateTypes.UpperFirstLetters], "Info" );
                        return;
                    }
                }

                List<GroupUserBase> items = this.UserAssigments.GetSelectedItems();
                if( items.Count() == 0 )
                {
                    System.Windows.MessageBox.Show( LMC.Word["MG116", LMC.TranslateTypes.UpperFirstLetters], "Info" );
                    return;
                }

                roleToEdit.Name = txtName.Text;
                roleToEdit.Description = txtDesc.Text;
                if( items.Count > 0 )
                {
                    // The lists are replaced rather than added to, so earlier assignments that are
                    // no longer selected are removed from the role.
                    roleToEdit.users = new List<GroupUserBase>();
                    roleToEdit.groups = new List<GroupUserBase>();
                }
                foreach( GroupUserBase item in items )
                {
                    if( item is GroupChild )
                    {
                        roleToEdit.users.Add( item );
                    }
                    if( item is GroupContainer )
                    {
                        roleToEdit.groups.Add( item );
                    }
                }

                // roleToEdit has already been changed here, so the caller's object holds the new
                // values even if the service call fails.
                ServiceInterface.EditRole( roleToEdit );
                this.DialogResult = true;
                this.Close();
            }
        }

        private void txtName_TextChanged( object sender, TextChangedEventArgs e )
        {
            // Pushes the text to its binding source on every keystroke instead of waiting for the
            // binding's normal update trigger.
            txtName.GetBindingExpression( TextBox.TextProperty ).UpdateSource();
        }
    }
}
