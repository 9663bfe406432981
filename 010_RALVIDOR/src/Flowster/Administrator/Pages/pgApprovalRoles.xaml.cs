/*
 * Administrator page for approval roles. It lists the roles fetched from the service, shows the
 * selected role's assigned users and groups as one ordered list, and lets the administrator
 * create, edit, delete and reorder them and set the approval mode. LoadApprovalRoles fills the
 * role list and the cached workflow timestamps. Selecting a role merges its users and groups into
 * ListUserGroups, sorted by OrderIndex. Moving an item, editing a role or applying changes writes
 * each item's list position back through SetIndexForRoleUser or SetIndexForRoleGroup. The menu
 * handlers call the button handlers with null arguments.
 */
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using RALVIDOR.Flowster.Administrator.Dialogs;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace RALVIDOR.Flowster.Administrator.Pages
{
    public partial class pgApprovalRoles : Page
    {
        /// <summary>
        /// One-shot flag set through LoadApprovalRoles(true). When it is true, the next Page_Loaded
        /// clears it and skips its own reload, so data loaded just before navigation is not fetched
        /// twice.
        /// </summary>
        public bool _alreadyLoadedApprovalRoles = false;

        /// <summary>
        /// Holds the selected role's users and groups together in display order. It is replaced on
        /// each selection or edit, and its order is what the index loops send to the service.
        /// </summary>
        ObservableCollection<GroupUserBase> ListUserGroups = new ObservableCollection<GroupUserBase>();

        public pgApprovalRoles()
        {
            InitializeComponent();

            TranslatePageApproval();
        }

        /// <summary>
        /// Replaces the roles list's data context and the cached workflow timestamps. The parameter
        /// is stored as the skip flag that Page_Loaded reads.
        /// </summary>
        public void LoadApprovalRoles(bool alreadyLoadedApprovalRoles = false)
        {
            W_lbxRoles.DataContext = ServiceInterface.GetRoles();
            workflowTimestamps = ServiceInterface.GetWorkflowTimestampsApproval(false);
            _alreadyLoadedApprovalRoles = alreadyLoadedApprovalRoles;
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);

            // Lets a caller preload the data and have this Loaded event pass once without
            // reloading or hiding the info panel.
            if (_alreadyLoadedApprovalRoles)
            {
                _alreadyLoadedApprovalRoles = false;
                return;
            }

            LoadApprovalRoles();
            this.grpInfo.Visibility = Visibility.Hidden;
        }

        private void TranslatePageApproval()
        {
            this.Title = LMC.Word["approval_roles", LMC.TranslateTypes.UpperFirstLetters];
            newRole.Text = LMC.Word["new_role", LMC.TranslateTypes.OnlyFirst];
            editRole.Text = LMC.Word["edit_role", LMC.TranslateTypes.OnlyFirst];
            deleteRole.Text = LMC.Word["delete_role", LMC.TranslateTypes.OnlyFirst];
            grpInfo.Header = LMC.Word["role_info", LMC.TranslateTypes.OnlyFirst];
            lblName.Content = LMC.Phrase["Name"];
            lblDescription.Content = LMC.Phrase["Description"];
            chkApproveAll.Content = LMC.Phrase["Approve by all in role"];
            chkApproveSequential.Content = LMC.Phrase["Sequential approval"];
            lblDelay.Content = LMC.Phrase["Delay (days):"];
            lblAssignments.Content = LMC.Phrase["Assigned groups and users:"];
            lblMoveUPDown.Content = LMC.Phrase["Use move up/down to change the order of the assigned users/groups"];
            up.Content = LMC.Phrase["Move up"];
            down.Content = LMC.Phrase["Move down"];
            lblAssignedTasks.Content = LMC.Phrase["Assigned approval Tasks:"];
            btnApplyChanges.Content = LMC.Phrase["Apply changes"];
        }

        /// <summary>
        /// Ignores a cleared selection, so the info panel keeps its last content.
        /// </summary>
        private void W_lbxRoles_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (W_lbxRoles.SelectedItem != null)
            {
                App.mainView.SetRibbonContext(wndMain.RibbonType.Approval);

                var selectedRole = (ApprovalRole)W_lbxRoles.SelectedItem;

                this.grpInfo.Visibility = Visibility.Visible;

                ListUserGroups = new ObservableCollection<GroupUserBase>();

                // Fetches the roles again so the assignments come from the service's current
                // state, not from the bound item. Only the selected item's ID is used for the
                // lookup.
                var role = ServiceInterface.GetRoles().Where(x => x.ID == selectedRole.ID).FirstOrDefault();

                foreach (var user in role.users)
                    ListUserGroups.Add(user);

                foreach (var group in role.groups)
                    ListUserGroups.Add(group);

                // OrderBy is stable, so when a user and a group share an OrderIndex, the user
                // stays first. Example: a user with OrderIndex 2 and a group with 0 display as
                // group, then user.
                ListUserGroups = new ObservableCollection<GroupUserBase>(ListUserGroups.OrderBy(c => c.OrderIndex));
                this.lstAssignments.DataContext = ListUserGroups;

                // Filters the timestamps cached by LoadApprovalRoles to those whose approval roles
                // include this role's ID. This is a deferred query over that list.
                lstApprovalWf.ItemsSource = workflowTimestamps.Where(ts => ts.RolesApproval.Any(ra => ra.ID.Equals(selectedRole.ID)));

                // Shows 1 as the default delay when the stored value is 0 or negative.
                if (selectedRole.Delay > 0)
                    txtApprovalDelay.Text = selectedRole.Delay.ToString();
                else
                    txtApprovalDelay.Text = "1";
            }
        }


        public void Button_Click_new(object sender, RoutedEventArgs e)
        {
            dlgRole rl = new dlgRole();

            rl.ShowDialog();

            // Reloads the roles after the dialog closes, whether or not a role was saved.
            W_lbxRoles.DataContext = ServiceInterface.GetRoles();
        }

        public void Button_Click_edit(object sender, RoutedEventArgs e)
        {
            if (W_lbxRoles.SelectedItem != null)
            {
                dlgRole role = new dlgRole(W_lbxRoles.SelectedItem as ApprovalRole);
                role.ShowDialog();

                ListUserGroups = new ObservableCollection<GroupUserBase>();

                // Looks the role up again after the dialog, so that assignments added or removed
                // there are reflected.
                var roleUpdated = ServiceInterface.GetRoles().Where(x => x.ID == ((ApprovalRole)W_lbxRoles.SelectedItem).ID).FirstOrDefault();

                foreach (var user in roleUpdated.users)
                    ListUserGroups.Add(user);

                foreach (var group in roleUpdated.groups)
                    ListUserGroups.Add(group);

                ListUserGroups = new ObservableCollection<GroupUserBase>(ListUserGroups.OrderBy(c => c.OrderIndex));

                // Rewrites every assignment's index as its position in the sorted list, closing
                // gaps. Example: OrderIndex values 0, 3 and 7 become 0, 1 and 2. An ID found in
                // both the users and the groups list gets both calls with the same index.
                int indx = 0;
                foreach (var item in ListUserGroups)
                {
                    if (roleUpdated.users.Any(x => x.ID.Equals(item.ID)))
                        ServiceInterface.SetIndexForRoleUser(roleUpdated.ID, item.ID, indx);

                    if (roleUpdated.groups.Any(x => x.ID.Equals(item.ID)))
                        ServiceInterface.SetIndexForRoleGroup(roleUpdated.ID, item.ID, indx);

                    indx++;
                }

                this.lstAssignments.DataContext = ListUserGroups;
            }
            else
            {
                MessageBox.Show(LMC.Word["MG127", LMC.TranslateTypes.UpperFirstLetters], "Info");
            }
        }

        public void Button_Click_delete(object sender, RoutedEventArgs e)
        {
            if (W_lbxRoles.SelectedItem != null)
            {
                if (MessageBox.Show(LMC.Word["MG128", LMC.TranslateTypes.UpperFirstLetters], "Confirm", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    // A role the service reports as in use is not deleted; only a message is
                    // shown.
                    if (ServiceInterface.IsApprovalRoleUsed(W_lbxRoles.SelectedItem as ApprovalRole))
                    {
                        MessageBox.Show(LMC.Word["MG129", LMC.TranslateTypes.UpperFirstLetters], "Info");
                        return;
                    }
                    else
                    {
                        // Hides the panel before deleting, since the role it shows is about to be
                        // removed.
                        this.grpInfo.Visibility = Visibility.Hidden;
                        ServiceInterface.DeleteRole(W_lbxRoles.SelectedItem as ApprovalRole);
                        W_lbxRoles.DataContext = ServiceInterface.GetRoles();
                    }
                }
            }
            else
            {
                MessageBox.Show(LMC.Word["MG130", LMC.TranslateTypes.UpperFirstLetters], "Info");
            }
        }

        private void ui_menuNewClick(object sender, RoutedEventArgs e)
        {
            Button_Click_new(null, null);
        }

        private void ui_menuEdit_Click(object sender, RoutedEventArgs e)
        {
            Button_Click_edit(null, null);
        }

        private void ui_menuDeleteClick(object sender, RoutedEventArgs e)
        {
            Button_Click_delete(null, null);
        }

        /// <summary>
        /// Approval timestamps cached by LoadApprovalRoles and filtered per role on selection.
        /// </summary>
        public List<WorkflowTimestamp> workflowTimestamps { get; set; }

        private void up_Click(object sender, RoutedEventArgs e)
        {
            var index = lstAssignments.SelectedIndex;
            // Index 0 (the top item) and -1 (no selection) are excluded, so nothing moves.
            if (index > 0)
            {
                var itm = ListUserGroups[index];
                ListUserGroups.RemoveAt(index);
                // Example: the item at index 2 moves to index 1, and the selection follows it.
                ListUserGroups.Insert(index - 1, itm);
                lstAssignments.SelectedIndex = index - 1;

                // Membership is checked against the bound role object, whose user and group lists
                // come from the last GetRoles call that filled the roles list.
                var selRole = W_lbxRoles.SelectedItem as ApprovalRole;
                int indx = 0;
                // Sends the whole list's positions, not only the two swapped items, so every
                // stored index matches the display order.
                foreach (var item in ListUserGroups)
                {
                    if (selRole.users.Any(x => x.ID.Equals(item.ID)))
                        ServiceInterface.SetIndexForRoleUser(selRole.ID, item.ID, indx);

                    if (selRole.groups.Any(x => x.ID.Equals(item.ID)))
                        ServiceInterface.SetIndexForRoleGroup(selRole.ID, item.ID, indx);

                    indx++;
                }
            }
        }

        private void down_Click(object sender, RoutedEventArgs e)
        {
            var index = lstAssignments.SelectedIndex;
            // Excludes no selection (-1) and the last item, so the insert stays within bounds.
            if ((index != -1) && ((index + 1) < ListUserGroups.Count))
            {
                var itm = ListUserGroups[index];
                ListUserGroups.RemoveAt(index);
                ListUserGroups.Insert(index + 1, itm);
                lstAssignments.SelectedIndex = index + 1;

                var selRole = W_lbxRoles.SelectedItem as ApprovalRole;
                int indx = 0;
                foreach (var item in ListUserGroups)
                {
                    if (selRole.users.Any(x => x.ID.Equals(item.ID)))
                        ServiceInterface.SetIndexForRoleUser(selRole.ID, item.ID, indx);

                    if (selRole.groups.Any(x => x.ID.Equals(item.ID)))
                        ServiceInterface.SetIndexForRoleGroup(selRole.ID, item.ID, indx);

                    indx++;
                }
            }
        }

        /// <summary>
        /// Saves the approval mode of the selected role. If approve-by-all is checked, only that
        /// setting is sent, and the sequential flag and delay are not saved.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (W_lbxRoles.SelectedItem != null)
            {
                if (chkApproveAll.IsChecked == true)
                {
                    var role = W_lbxRoles.SelectedItem as ApprovalRole;
                    ServiceInterface.ToogleApproveByAll(chkApproveAll.IsChecked ?? false, role.ID);
                }
                else
                {
                    if (chkApproveSequential.IsChecked == true)
                    {
                        var role = W_lbxRoles.SelectedItem as ApprovalRole;

                        // A delay that cannot be parsed (for example "abc" or empty) is swallowed
                        // by the catch and stays 1. A negative value such as -3 becomes 1, while 0
                        // is kept.
                        int delay = 1;

                        try
                        {
                            delay = Int32.Parse(txtApprovalDelay.Text);
                        }
                        catch
                        {

                        }

                        if (delay < 0)
                            delay = 1;

                        // Saves the current display order before turning on sequential approval,
                        // so the service has the order in which the assignments are to approve.
                        int indx = 0;
                        foreach (var item in ListUserGroups)
                        {
                            if (role.users.Any(x => x.ID.Equals(item.ID)))
                                ServiceInterface.SetIndexForRoleUser(role.ID, item.ID, indx);

                            if (role.groups.Any(x => x.ID.Equals(item.ID)))
                                ServiceInterface.SetIndexForRoleGroup(role.ID, item.ID, indx);

                            indx++;
                        }

                        // The first argument is always true on this branch, because the enclosing
                        // check already required the box to be checked.
                        ServiceInterface.ToogleSequentialApproval(chkApproveSequential.IsChecked ?? false, role.ID, delay);
                    }
                    else
                    {
                        // Neither box is checked here, so this sends false for approve-by-all and
                        // then false for sequential approval. The delay and order are still parsed
                        // and saved.
                        var role = W_lbxRoles.SelectedItem as ApprovalRole;
                        ServiceInterface.ToogleApproveByAll(chkApproveAll.IsChecked ?? false, role.ID);

                        int delay = 1;

                        try
                        {
                            delay = Int32.Parse(txtApprovalDelay.Text);
                        }
                        catch
                        {

                        }

                        if (delay < 0)
                            delay = 1;

                        // Same position write-back as in the sequential branch, using the list's
                        // current order.
                        int indx = 0;
                        foreach (var item in ListUserGroups)
                        {
                            if (role.users.Any(x => x.ID.Equals(item.ID)))
                                ServiceInterface.SetIndexForRoleUser(role.ID, item.ID, indx);

                            if (role.groups.Any(x => x.ID.Equals(item.ID)))
                                ServiceInterface.SetIndexForRoleGroup(role.ID, item.ID, indx);

                            indx++;
                        }

                        ServiceInterface.ToogleSequentialApproval(chkApproveSequential.IsChecked ?? false, role.ID, delay);
                    }
                }
            }
        }
    }
}
