/*
 * Runs the administrator page where permissions are listed, inspected and saved through
 * ServiceInterface. On the Loaded event, ReloadPermissions builds the workflow category checklist,
 * creates a fresh ComboSource and fills the permission list. Selecting a permission refreshes the
 * security group combo, the member tree and the category checks from service data. Saving writes
 * the selected group IDs and the category mapping back, then reloads the list and reselects by
 * index. Paired checkbox handlers stop a sub-option from staying checked while the page option it
 * belongs to is unchecked.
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

using System.ServiceModel;

namespace RALVIDOR.Flowster.Administrator.Pages
{
    /// <summary>
    /// Interaction logic for pgPermissions.xaml
    /// </summary>
    public partial class pgPermissions : System.Windows.Controls.Page
    {
        /// <summary>
        /// Holds the group names and the selected group names for ui_cbxSecurityGroup.
        /// ReloadPermissions and the edit handler replace it, and the selection handler replaces
        /// its SelectedGroups, so it must exist before any permission gets selected.
        /// </summary>
        public ComboSource dataSource;
        /// <summary>
        /// The setter only swaps the reference when it differs and raises no change notification,
        /// so the list is refreshed by resetting ui_lstRoles.ItemsSource in UpdateCollection.
        /// </summary>
        public ObservableCollection<Permission> colRoles { get { return _colRoles; } set { if (_colRoles != value) _colRoles = value; } }
        private ObservableCollection<Permission> _colRoles;
        /// <summary>
        /// When true, the next Loaded event skips the reload and clears the flag. Because Loaded
        /// calls ReloadPermissions with its default of true, Loaded events alternate: the first
        /// reloads, the second only clears the flag, the third reloads again.
        /// </summary>
        public bool _alreadyLoaded = false;

        /// <summary>
        /// One checkable wrapper per workflow category, rebuilt by ReloadPermissions and re-checked
        /// by the selection handler from the selected permission's category mapping.
        /// </summary>
        public ObservableCollection<CheckedListItem<WorkflowCategory>> Categories
        {
            get;
            set;
        }

        /// <summary>
        /// No data is fetched here; the lists are filled when the page's Loaded event runs
        /// ReloadPermissions.
        /// </summary>
        public pgPermissions()
        {
            InitializeComponent();
            
            HideContextualTab();
            TranslatePermissionInfo();
        }

        /// <summary>
        /// Sets every caption in the current language, using LMC.Word with a key and a casing
        /// option, or LMC.Phrase with an English phrase as the key.
        /// </summary>
        private void TranslatePermissionInfo()
        {
            ui_PermissionInfo.Header = LMC.Word["permission_info", LMC.TranslateTypes.UpperFirstLetters];
            lblName.Content = LMC.Word["name", LMC.TranslateTypes.UpperFirstLetters] + ":";
            lblDescription.Content = LMC.Word["description", LMC.TranslateTypes.UpperFirstLetters] + ":";
            lblGroupName.Content = LMC.Word["group_name", LMC.TranslateTypes.UpperFirstLetters] + ":";
            showMembers.Content = LMC.Word["show_members", LMC.TranslateTypes.UpperFirstLetters] + ":";
            btnEdit.Text = LMC.Word["edit", LMC.TranslateTypes.UpperFirstLetters];
            groups.Header = LMC.Word["groups", LMC.TranslateTypes.UpperFirstLetters];
            ui_SecurityGroupsPage_Cbx.Content = LMC.Word["security_groups_page", LMC.TranslateTypes.UpperFirstLetters];
            ui_AddNewGroup_Cbx.Content = LMC.Word["add_new_group", LMC.TranslateTypes.UpperFirstLetters];
            ui_DeleteGroup_Cbx.Content = LMC.Word["delete_groups", LMC.TranslateTypes.UpperFirstLetters];
            clientApps.Header = LMC.Word["client_apps", LMC.TranslateTypes.UpperFirstLetters];
            ui_addNewClient_cbx.Content = LMC.Word["add_new_client_app", LMC.TranslateTypes.UpperFirstLetters];
            ui_deleteClient_Cbx.Content = LMC.Word["delete_client_app", LMC.TranslateTypes.UpperFirstLetters];
            gbAdministratorPermissions.Header = LMC.Word["administrator_permissions", LMC.TranslateTypes.UpperFirstLetters];
            otherSettings.Header = LMC.Word["other_settings", LMC.TranslateTypes.UpperFirstLetters];
            chNotifications.Content = LMC.Word["notifications", LMC.TranslateTypes.UpperFirstLetters];
            chGlobalVariables.Content = LMC.Word["global_variables", LMC.TranslateTypes.UpperFirstLetters];
            chSecurity.Content = LMC.Word["security", LMC.TranslateTypes.UpperFirstLetters];
            chLicense.Content = LMC.Word["license", LMC.TranslateTypes.UpperFirstLetters];
            chScriptsManagement.Content = LMC.Word["scripts_management", LMC.TranslateTypes.UpperFirstLetters];
            chExecutionGroupsAndAgents.Content = LMC.Word["execution_groups_and_agents", LMC.TranslateTypes.UpperFirstLetters];
            chEngines.Content = LMC.Word["engines", LMC.TranslateTypes.UpperFirstLetters];
            chScheduledTasks.Content = LMC.Word["scheduled_tasks", LMC.TranslateTypes.UpperFirstLetters];
            configBox.Header = LMC.Word["configuration", LMC.TranslateTypes.UpperFirstLetters];
            ui_workflowPage_Cbx.Content = LMC.Word["task_page", LMC.TranslateTypes.UpperFirstLetters];
            ui_newWorkflow_cbx.Content = LMC.Word["new_task", LMC.TranslateTypes.UpperFirstLetters];
            ui_UploadWorkflow_cbx.Content = LMC.Word["upload_task", LMC.TranslateTypes.UpperFirstLetters];
            ui_WorkflowsConfiguration.Header = LMC.Word["tasks", LMC.TranslateTypes.UpperFirstLetters];
            ui_SettingsConfiguration.Header = LMC.Word["settings", LMC.TranslateTypes.UpperFirstLetters];
            ui_ReportingConfiguration.Header = LMC.Word["reporting", LMC.TranslateTypes.UpperFirstLetters];
            chExecutionLogs.Content = LMC.Word["execution_logs", LMC.TranslateTypes.UpperFirstLetters];
            chRunningWorkflows.Content = LMC.Word["running_workflows", LMC.TranslateTypes.UpperFirstLetters];
            chAdminSessions.Content = LMC.Word["admin_sessions", LMC.TranslateTypes.UpperFirstLetters];
            lblWebServicesPage.Content = LMC.Word["web_services_page", LMC.TranslateTypes.UpperFirstLetters];
            ui_worflowRolesPage.Content = LMC.Word["roles_page", LMC.TranslateTypes.UpperFirstLetters];
            
            btnAddPermission.Text = LMC.Word["add_permission", LMC.TranslateTypes.UpperFirstLetters];
            btnRemovePermission.Text = LMC.Word["remove_permission", LMC.TranslateTypes.UpperFirstLetters];
            ui_createApproval_cbx.Content = LMC.Word["create_new_approval_task", LMC.TranslateTypes.UpperFirstLetters];
            btnSave.Text = LMC.Word["save", LMC.TranslateTypes.UpperFirstLetters];
            chkAdministratorPermissionsPage.Content = LMC.Word["administrator_permissions_page", LMC.TranslateTypes.UpperFirstLetters];
            ui_worflowApprovalActive.Content = LMC.Phrase["Enable Is Active Button"];
            chExecutionToggleActiveCount.Content = LMC.Phrase["Timestamp Toggle Active Count"];
            chAppeareance.Content = LMC.Phrase["Appeareance"];
            chDomains.Content = LMC.Phrase["Domains"];
            chInternationalization.Content = LMC.Phrase["Internationalization"];
            lblwfcatsInfo.Content = LMC.Phrase["In order to set the categories permissions make sure you have permission for the Workflows Page."];
            ui_WorkflowConfiguration.Header = LMC.Phrase["Workflow Categories"];
            lblGroupMembers.Content = LMC.Word["group_members", LMC.TranslateTypes.UpperFirstLetters];
            chkChangeTenant.Content = LMC.Phrase["Change Tenant"];
            chkAddTenantAgent.Content = LMC.Phrase["Add Tenant Agent"];
            chkRemoveTenantAgent.Content = LMC.Phrase["Remove Tenant Agent"];
            chkAddTenantUser.Content = LMC.Phrase["Add Tenant User"];
            chkRemoveTenantUser.Content = LMC.Phrase["Remove Tenant User"];
            chkCentralStorageSave.Content = LMC.Phrase["Change Central Storage"];
        }

        /// <summary>
        /// Exposes the permission held by the main window, which HideContextualTab also reads to
        /// decide whether the group edit button is shown.
        /// </summary>
        public Permission bindingPermission
        {
            get { return App.mainView.Permission; }
        }

        /// <summary>
        /// Refetches all permissions, rebinds the list and the group combo, and enables the detail
        /// panel only when at least one permission exists.
        /// </summary>
        private void UpdateCollection()
        {
            colRoles = new ObservableCollection<Permission>();
            colRoles = ServiceInterface.GetPermisssionsAccess();
            ui_lstRoles.ItemsSource = colRoles;
            ui_cbxSecurityGroup.DataContext = dataSource;
            if (ui_lstRoles.Items.Count != 0)
            {
                // Selects the collection view's current item and enables the detail panel; with an
                // empty list the panel is disabled and nothing is selected.
                ui_lstRoles.SelectedItem = ui_lstRoles.Items.CurrentItem;
                ui_PermissionInfo.IsEnabled = true;
            }
            else
            {
                ui_PermissionInfo.IsEnabled = false;
            }
        }

        /// <summary>
        /// Saves the selected permission: maps the chosen group names to IDs, updates the
        /// permission, replaces its category mapping, then reloads and reselects by the previous
        /// index.
        /// </summary>
        private void ui_saveRolesClick(object sender, RoutedEventArgs e)
        {
            if (ui_lstRoles.SelectedItem == null) return;
            Permission p = (Permission)ui_lstRoles.SelectedItem;
            List<GroupContainer> groups = ServiceInterface.GetAdminTypeGroups();

            var selItems = ui_cbxSecurityGroup.SelectedItems;
            List<int> grpsSelected = new List<int>();
            // Nothing is sent to the service when no admin group is chosen.
            if (selItems.Count == 0)
            {
                MessageBox.Show(LMC.Phrase["Please select at least one admin group before saving the permission!"]);
                return;
            }
            foreach (var grp in selItems)
            {
                // Each selected name is looked up by exact name among the admin groups returned by
                // the service, so every selected name must match one of them.
                grpsSelected.Add(groups.Where(x => x.Name.Equals(grp)).First().ID);
            }
            // The group IDs are written onto the selected object before the name check; on the
            // empty-name path UpdateCollection refetches the list, which replaces that object.
            p.ID_Group = grpsSelected;
            int lastIndex = ui_lstRoles.SelectedIndex;
            // With an empty name the user is informed, the list is reloaded and the old index
            // restored, and no update or mapping call is made.
            if (string.IsNullOrEmpty(p.Name))
            {
                MessageBox.Show(LMC.Word["MG193", LMC.TranslateTypes.UpperFirstLetters], "Info", MessageBoxButton.OK, MessageBoxImage.Information);
                UpdateCollection();
                ui_lstRoles.SelectedIndex = lastIndex;
                return;

            }

            // An empty returned string means success; any other text is shown as the error message
            // further down.
            string message = ServiceInterface.UpdatePermissions(p);

            //Now lets update the categories!

            var catItem = lbxCatMappings.Items;

            // The mapping is rebuilt from scratch: every existing mapping for this permission is
            // cleared, then one entry is added per checked category. This runs even when
            // UpdatePermissions returned an error.
            ServiceInterface.ClearPermissionCatMapping(p.ID);
            foreach (var cat in catItem)
            {
                if ((cat as CheckedListItem<WorkflowCategory>).IsChecked)
                {
                    ServiceInterface.AddPermissionCatMapping(p.ID, (cat as CheckedListItem<WorkflowCategory>).Item.ID_Category);
                }

            }

            if (message.Equals(string.Empty))
            {
                MessageBox.Show(LMC.Word["MG194", LMC.TranslateTypes.UpperFirstLetters], "Info", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                MessageBox.Show(message, LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
            }
            // Reselecting by index picks the same permission only if the refetched list keeps the
            // same order.
            UpdateCollection();
            ui_lstRoles.SelectedIndex = lastIndex;
        }

        /// <summary>
        /// The dialog is modal, so the list is refreshed after it closes, whether or not a
        /// permission was added.
        /// </summary>
        private void ui_AddRole_click(object sender, RoutedEventArgs e)
        {
            (new dlgPermission()).ShowDialog();
            UpdateCollection();
        }

        /// <summary>
        /// Deletes the selected permission after a Yes/No confirmation; answering No leaves
        /// everything unchanged.
        /// </summary>
        private void ui_DeleteRole_click(object sender, RoutedEventArgs e)
        {
            if (ui_lstRoles.SelectedItem == null) return;
            Permission p = (Permission)ui_lstRoles.SelectedItem;

            if (MessageBox.Show(LMC.Word["MG195", LMC.TranslateTypes.UpperFirstLetters] + p.Name, LMC.Word["question", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No) return;
            string message = ServiceInterface.DeletePermission(p.ID);



            // As with the update call, an empty string from DeletePermission means success.
            if (message.Equals(string.Empty))
            {

                MessageBox.Show(LMC.Word["MG196", LMC.TranslateTypes.UpperFirstLetters], "Info", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                MessageBox.Show(message, LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
            }
            UpdateCollection();
        }

        /// <summary>
        /// Rebuilds the group combo selection, the member tree and the category checks for the
        /// newly selected permission.
        /// </summary>
        private void ui_lstRoles_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (ui_lstRoles.SelectedItem == null) return;

            Permission selected = (Permission)ui_lstRoles.SelectedItem;
            Permission copy = selected;

            // Example: with ID_Group {4, 4, 7}, the names of groups 4 and 7 are each added once
            // because of the Contains check, while the members of group 4 are appended twice,
            // since AddRange does not skip repeats.
            List<GroupContainer> groupList = ServiceInterface.GetAdminTypeGroups();
            dataSource.SelectedGroups = new ObservableCollection<string>();

            var children = new List<GroupUserBase>();

            foreach (var id in copy.ID_Group)
            {
                children.AddRange(groupList.Where(x => x.ID.Equals(id)).First().Children);
                var find = groupList.Where(x => x.ID.Equals(id)).First().Name;
                if (!dataSource.SelectedGroups.Contains(find))
                    dataSource.SelectedGroups.Add(find);
            }

            // The combo is rebound to the new SelectedGroups collection, because that collection
            // was replaced above.
            ui_cbxSecurityGroup.ItemsSource = dataSource.Groups;
            ui_cbxSecurityGroup.SelectedItems = dataSource.SelectedGroups;
            
            treeChildren.ItemsSource = children;
            // Every category is cleared first so checks left over from the previously selected
            // permission do not remain; only the IDs returned for this permission are then
            // checked.
            foreach (var cat in Categories)
            {
                cat.IsChecked = false;
            }

            var catsid = ServiceInterface.GetPermissionCatMapping(selected.ID);
            foreach (var cat in Categories)
            {
                if (catsid.Contains(cat.Item.ID_Category))
                    cat.IsChecked = true;
            }


        }

        /// <summary>
        /// Opens the security groups dialog modally, then rebuilds the ComboSource and the
        /// permission list so the combo is refilled after the dialog closes.
        /// </summary>
        private void ui_EditButton_click(object sender, RoutedEventArgs e)
        {
            var lastId = ui_lstRoles.SelectedIndex;
            var lastGrp = ui_cbxSecurityGroup.SelectedIndex;
            dlgGroupsFrame dlg = new dlgGroupsFrame();
            dlg.ShowDialog();
            HideContextualTab();
            // Both indices are restored before UpdateCollection, which then rebinds the list and
            // selects its current item.
            ui_lstRoles.SelectedIndex = lastId;
            ui_cbxSecurityGroup.SelectedIndex = lastGrp;
            dataSource = new ComboSource();
            UpdateCollection();
            ui_cbxSecurityGroup.ItemsSource = dataSource.Groups;
            ui_cbxSecurityGroup.SelectedItems = dataSource.SelectedGroups;


        }

        /// <summary>
        /// Shows the group member row at 100 pixels while the toggle is checked and collapses it to
        /// zero height otherwise, switching the caption to match.
        /// </summary>
        private void ToggleButton_Click(object sender, RoutedEventArgs e)
        {
            var btn = (sender as System.Windows.Controls.Primitives.ToggleButton);
            if (btn.IsChecked.Value)
            {
                btn.Content = LMC.Phrase["Hide Members"];
                ui_rowGroupMembers.Height = new GridLength(100);

            }
            else
            {
                btn.Content = LMC.Phrase["Show Members"];
                ui_rowGroupMembers.Height = new GridLength(0);
            }
        }

        /// <summary>
        /// Collapses the security group ribbon tab and selects ribbon tab index 1. It also hides
        /// the group edit button when the main window's permission lacks SecurityGroupsPage. It
        /// does nothing while App.mainView is null.
        /// </summary>
        void HideContextualTab()
        {
            wndMain main = App.mainView;
            if (main != null)
            {
                main.securityGroupContextTabGroup.Visibility = System.Windows.Visibility.Collapsed;
                main.uiribbonControl.SelectedIndex = 1;

                if (!App.mainView.Permission.SecurityGroupsPage)
                {
                    ui_Editbtn.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Unchecking the workflow page option also clears its new and upload sub-options.
        /// </summary>
        private void workflowUnchecked(object sender, RoutedEventArgs e)
        {
            ui_UploadWorkflow_cbx.IsChecked = false;
            ui_newWorkflow_cbx.IsChecked = false;
        }

        /// <summary>
        /// Unchecking the roles page option also clears the create-approval option.
        /// </summary>
        private void ui_worflowRolesPage_Unchecked(object sender, RoutedEventArgs e)
        {
            ui_createApproval_cbx.IsChecked = false;
        }

        private void ui_createApproval_cbx_Checked(object sender, RoutedEventArgs e)
        {
            // A sub-option is unchecked again at once if its page option is unchecked. An
            // indeterminate (null) page option leaves it as it is. The same pattern is used by the
            // handlers below.
            if (ui_worflowRolesPage.IsChecked.HasValue)
                if (!ui_worflowRolesPage.IsChecked.Value)
                    ui_createApproval_cbx.IsChecked = false;
        }

        private void ui_UploadWorkflow_cbx_Checked(object sender, RoutedEventArgs e)
        {
            if (ui_workflowPage_Cbx.IsChecked.HasValue)
                if (!ui_workflowPage_Cbx.IsChecked.Value)
                    ui_UploadWorkflow_cbx.IsChecked = false;
        }

        /// <summary>
        /// Unchecking the security groups page option clears the add and delete group options.
        /// </summary>
        private void ui_SecurityGroupsPage_Cbx_Unchecked(object sender, RoutedEventArgs e)
        {
            ui_AddNewGroup_Cbx.IsChecked = false;
            ui_DeleteGroup_Cbx.IsChecked = false;
        }

        private void ui_AddNewGroup_Cbx_Checked(object sender, RoutedEventArgs e)
        {
            if (ui_SecurityGroupsPage_Cbx.IsChecked.HasValue)
                if (!ui_SecurityGroupsPage_Cbx.IsChecked.Value)
                    ui_AddNewGroup_Cbx.IsChecked = false;
        }

        private void ui_DeleteGroup_Cbx_Checked(object sender, RoutedEventArgs e)
        {
            if (ui_SecurityGroupsPage_Cbx.IsChecked.HasValue)
                if (!ui_SecurityGroupsPage_Cbx.IsChecked.Value)
                    ui_DeleteGroup_Cbx.IsChecked = false;
        }

        /// <summary>
        /// Unchecking the client apps page option clears the add and delete client options.
        /// </summary>
        private void ui_clientAppsPage_Cbx_Unchecked(object sender, RoutedEventArgs e)
        {
            ui_addNewClient_cbx.IsChecked = false;
            ui_deleteClient_Cbx.IsChecked = false;
        }

        private void ui_addNewClient_cbx_Checked(object sender, RoutedEventArgs e)
        {
            if (ui_clientAppsPage_Cbx.IsChecked.HasValue)
                if (!ui_clientAppsPage_Cbx.IsChecked.Value)
                    ui_addNewClient_cbx.IsChecked = false;
        }

        private void ui_deleteClient_Cbx_Checked(object sender, RoutedEventArgs e)
        {
            if (ui_clientAppsPage_Cbx.IsChecked.HasValue)
                if (!ui_clientAppsPage_Cbx.IsChecked.Value)
                    ui_deleteClient_Cbx.IsChecked = false;
        }




        private void ui_newWorkflow_cbx_Checked(object sender, RoutedEventArgs e)
        {
            if (ui_workflowPage_Cbx.IsChecked.HasValue)
                if (!ui_workflowPage_Cbx.IsChecked.Value)
                    ui_newWorkflow_cbx.IsChecked = false;
        }

        private void ui_worflowCheckoutPage_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void ui_worflowTimestampIsApprovalPage_Checked(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Builds Categories first and then a new ComboSource, then calls UpdateCollection, which
        /// selects an item. Selecting an item can raise the selection handler, which reads both
        /// Categories and dataSource, so both must be ready before that call.
        /// </summary>
        public void ReloadPermissions(bool alreadyLoaded = true)
        {
            this.Categories = new ObservableCollection<CheckedListItem<WorkflowCategory>>();
            foreach (var cat in ServiceInterface.GetCategoriesList(false, false))
            {
                Categories.Add(new CheckedListItem<WorkflowCategory>(cat, false));
            }
            lbxCatMappings.ItemsSource = Categories;
            // Sets the page itself as the binding source for the XAML.
            this.DataContext = this;

            dataSource = new ComboSource();
            UpdateCollection();
            ui_cbxSecurityGroup.ItemsSource = dataSource.Groups;
            ui_cbxSecurityGroup.SelectedItems = dataSource.SelectedGroups;


            _alreadyLoaded = alreadyLoaded;

        }

        /// <summary>
        /// The theme is applied on every load, even when the reload is skipped.
        /// </summary>
        private void pgPermissions_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
            if (!_alreadyLoaded)
            {
                ReloadPermissions();
            }
            else
                this._alreadyLoaded = false;
        }

        /// <summary>
        /// Unchecking notifications also clears the timestamp toggle active count option.
        /// </summary>
        private void chNotifications_Unchecked(object sender, RoutedEventArgs e)
        {
            this.chExecutionToggleActiveCount.IsChecked = false;
        }
    }
}
