/*
 * Drives a WPF page that shows groups and their members as a tree, loaded from ServiceInterface
 * and rebound through InitializeGroups whenever the data changes. Selecting a container lists its
 * members and assigned runtime groups. Selecting a member fetches the groups it belongs to on a
 * BackgroundWorker. Ribbon, context-menu and drag-and-drop handlers add, edit, move, remove and
 * delete entries through ServiceInterface, then reload the whole tree and find the previous item
 * again by ID, because a reload replaces the node objects. Tree expansion and selection are
 * written to an XML file in the user's application data folder on each expand or collapse, and
 * reapplied after each reload.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Dialogs;
using RALVIDOR.Flowster.Administrator.Classes;
using System.Windows.Media;
using System.IO;
using System.Xml.Serialization;
#endregion

namespace RALVIDOR.Flowster.Administrator.Pages
{
    /// <summary>
    /// Page for managing groups and their members.
    /// </summary>
    public partial class pgGroups : Page
    {
       /// <summary>
       /// Backing list for the tree. It is replaced as a whole on each reload, so node objects held
       /// by other fields are no longer in the tree after InitializeGroups.
       /// </summary>
       private List<GroupUserBase> _colGroupsTree;  
           
        /// <summary>
        /// Exposes the main window's permission object to the page's bindings. Those bindings
        /// resolve against this page because the constructor makes it the DataContext.
        /// </summary>
        public Permission bindingPermission
        { get { return App.mainView.Permission; } }
       /// <summary>
       /// Setting this property also rebinds treeAssignments, so assigning a new list is how a
       /// reload reaches the UI; changing the existing list in place does not rebind it.
       /// </summary>
       public List<GroupUserBase> colGroupsTree
        {
            get { return this._colGroupsTree; }
            set
            {
                this._colGroupsTree = value;
                treeAssignments.ItemsSource = this._colGroupsTree;
            }
        }
        /// <summary>
        /// The selection handler sets one of these two and sets the other to null, so after a tree
        /// click at most one of them is non-null.
        /// </summary>
        public GroupChild selectedGroupChild { get; set; }
        public GroupContainer selectedGroupContainer { get; set; }
        /// <summary>
        /// Cleared and refilled by btnDeleteSelected_Click on each use, through
        /// CheckGroupsToDelete.
        /// </summary>
        List<GroupContainer> groupsToDelete = new List<GroupContainer>();

        /// <summary>
        /// When true, the next Loaded event skips the reload once and clears the flag. Only
        /// InitializeGroups(true) sets it.
        /// </summary>
        public bool _alreadyLoaded = false;
        /// <summary>
        /// One predicate instance serves both list filters. SomeFunction tells the two lists apart
        /// by item type.
        /// </summary>
        public Predicate<Object> predicate { get; set; }
        #region Construction / Destruction

        public pgGroups()
        {
            InitializeComponent();

            // Makes the page's own properties the binding source for its XAML.
            this.DataContext = this;
            this.predicate = new Predicate<object>(this.SomeFunction);
            // Labels are translated only here, at construction.
            TranslateGroups();
        }
        /// <summary>
        /// Translates the labels of the page.
        /// </summary>
        private void TranslateGroups()
        {
            // Each label text comes from the LMC lookup by key, with first letters capitalised.
            // Labels that precede a value get their trailing colon added here rather than in the
            // translation.
            btnNewGroup.Text = LMC.Word["add_new_group", LMC.TranslateTypes.UpperFirstLetters];
            btnDeleteGroup.Text = LMC.Word["delete_group", LMC.TranslateTypes.UpperFirstLetters];
            groupSelected.Header = LMC.Word["selected_item_info", LMC.TranslateTypes.UpperFirstLetters];
            lblGroupName.Content = LMC.Word["name", LMC.TranslateTypes.UpperFirstLetters] + ":";
            lblDescription.Content = LMC.Word["description", LMC.TranslateTypes.UpperFirstLetters] + ":";
            lblGtype.Content = LMC.Word["type", LMC.TranslateTypes.UpperFirstLetters] + ":";

            membersHeader.Header = LMC.Word["members", LMC.TranslateTypes.UpperFirstLetters];
            gboxgrplst.Header = LMC.Word["members", LMC.TranslateTypes.UpperFirstLetters];

            lblUserName.Content = LMC.Word["display_name", LMC.TranslateTypes.UpperFirstLetters] + ":";
            // lblDomain is the one label translated through the TranslateControlsContent helper
            // instead of a direct key lookup.
            TranslateControlsContent.TranslateLabelContent(lblDomain);
            lblsAMAccount.Content = LMC.Word["identifier", LMC.TranslateTypes.UpperFirstLetters] + ":";
            lblUtype.Content = LMC.Word["category", LMC.TranslateTypes.UpperFirstLetters] + ":";
            gboxusrlst.Header = LMC.Word["member_of", LMC.TranslateTypes.UpperFirstLetters];

            lblFilterTXT.Content = LMC.Word["filter", LMC.TranslateTypes.UpperFirstLetters] + ":";
            lblFilter.Content = LMC.Word["filter", LMC.TranslateTypes.UpperFirstLetters] + ":";

            lblAddChild.Text = LMC.Word["add_child", LMC.TranslateTypes.UpperFirstLetters];
            removeChild.Text = LMC.Word["remove_child", LMC.TranslateTypes.UpperFirstLetters];

            tabExecutionGroups.Header = LMC.Word["execution_groups", LMC.TranslateTypes.UpperFirstLetters];
            showUsers.Content = LMC.Word["show_children_from_subgroups", LMC.TranslateTypes.UpperFirstLetters];
            btnEditEG.Content = LMC.Word["edit", LMC.TranslateTypes.UpperFirstLetters];

            txtRemoveFromGroup.Text= LMC.Word["remove_from_group", LMC.TranslateTypes.UpperFirstLetters];
            userSelected.Header= LMC.Word["selected_item_info", LMC.TranslateTypes.UpperFirstLetters];
            showParents.Content = LMC.Word["show_parent_groups", LMC.TranslateTypes.UpperFirstLetters];

            // The tooltip uses the Phrase lookup, keyed by the English text, instead of a Word
            // key.
            btnRefreshNames.ToolTip = LMC.Phrase["Refresh Display Names"];
        }

        /// <summary>
        /// Handles the Loaded event of the Page control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        void Page_Loaded(object sender, RoutedEventArgs e)
        {            
            // The theme is applied on every Loaded event, including the ones that skip the reload
            // below.
            AdministratorThemeManager.ApplyTheme(this);

            // A prior InitializeGroups(true) marks the data as already fresh. This Loaded event
            // uses up that mark, resets it and skips the reload.
            if (_alreadyLoaded)
            {
                _alreadyLoaded = false;
                return;
            }
             
            InitializeGroups(false);
        
            // Subscribed on each full load. The direct call with null arguments applies the size
            // limits at once instead of waiting for the first resize.
            App.mainView.SizeChanged += this.mainView_SizeChanged;
            mainView_SizeChanged(null, null);
       
        }
        /// <summary>
        /// Initializes the groups.
        /// </summary>
        public void InitializeGroups(bool alreadyLoaded=false)
        {
            // Super-admins see every top-level group. Others get the list with the top-level item
            // of ID 1 removed, which hides its subtree too.
            if (ServiceInterface.UserIsSuperAdmin())
            {
                colGroupsTree = ServiceInterface.GetAllGroups();   
            }
            else { colGroupsTree = (from x in ServiceInterface.GetAllGroups() where x.ID != 1 select x).ToList(); }
           
            // Reapplies the saved expansion and selection to the new node objects. The XML file is
            // read again on each reload.
            loadExpandedState(treeAssignments.Items.OfType<GroupUserBase>().Select(e => e).ToList());
            // The flag is set last, so a true value only affects the next Loaded event.
            _alreadyLoaded = alreadyLoaded;
        }
        #endregion

        #region Private Functions


        void mainView_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Caps the grid at the host frame's current size minus 5 pixels of width and 20 of
            // height, so the page stays inside its frame.
            UI_groupMainGrid.MaxWidth = App.mainView.GridFrameHolder.ActualWidth - 5;
            UI_groupMainGrid.MaxHeight = App.mainView.GridFrameHolder.ActualHeight - 20;
        }

        void OnItemSelected(object sender, RoutedEventArgs e)
        {
            // Stores the element that raised the selection. treeAssignments_MouseMove walks up the
            // visual tree from it to find the dragged member's parent container.
            treeAssignments.Tag = e.OriginalSource;
        }

        #endregion


        void treeAssignments_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // A cleared selection leaves both selected fields and both lists as they were.
            if (treeAssignments.SelectedItem != null)
            {
                GroupUserBase groupuserbase = treeAssignments.SelectedItem as GroupUserBase;
                // Anything that is not a GroupChild is handled as a GroupContainer in the else
                // branch.
                if (groupuserbase is GroupChild)
                {
                    App.mainView.SetRibbonContext(wndMain.RibbonType.None);
                    this.selectedGroupChild = groupuserbase as GroupChild;
                    this.selectedGroupContainer = null;
                    // The member's parent groups are fetched off the UI thread. The ring spins
                    // until bgw_RunWorkerCompleted, or the catch in bgw_DoWork, turns it off.
                    App.mainView.progressRing.IsActive = true;
                    BackgroundWorker bgw = new BackgroundWorker();
                    bgw.DoWork += new DoWorkEventHandler(bgw_DoWork);
                    bgw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgw_RunWorkerCompleted);
                    bgw.RunWorkerAsync();
                    
                }
                else
                {
                    App.mainView.SetRibbonContext(wndMain.RibbonType.SecurityGroup);
                    this.selectedGroupContainer = groupuserbase as GroupContainer;
                    this.selectedGroupChild = null;
                    // The member list follows the show-children-from-subgroups box through
                    // GetListViewGroups.
                    lstvgrp.ItemsSource = GetListViewGroups();

                    // Lists the runtime groups attached to this container. btnEditEG_Click edits
                    // the same collection.
                    lstAssignedGroups.ItemsSource = this.selectedGroupContainer.AssignedRuntimeGroups;
                }
            }
        }

        void bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The result does not travel in the event args: the completed handler reads
            // ServiceInterface.groupsForChild after the worker's service call. This handler also
            // runs when the worker hit an exception, because bgw_DoWork catches it.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                lstvusr.ItemsSource = ServiceInterface.groupsForChild;
                App.mainView.progressRing.IsActive = false;
            }), System.Windows.Threading.DispatcherPriority.Background);
     
        }

        /// <summary>
        /// Runs on a thread-pool thread, so it cannot read controls directly.
        /// </summary>
        void bgw_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                var identifier= "";
                var showP = true;
                var domain = "";
                // Copies the selected member's identifier and domain and the checkbox state on the
                // UI thread before the service call. A selection change after this point does not
                // alter the request.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                     identifier=selectedGroupChild.Identifier ;
                     showP = showParents.IsChecked.Value;
                     domain = selectedGroupChild.Domain;
                }), System.Windows.Threading.DispatcherPriority.Background);
               
                // showP carries the show-parent-groups box. The completed handler then shows
                // ServiceInterface.groupsForChild.
                ServiceInterface.GetGroupsForChild(identifier, showP,domain);
               
            }
            catch (Exception)
            {
                // On failure only the ring is stopped. The completed handler still runs and shows
                // whatever groupsForChild currently holds.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {                 
                    App.mainView.progressRing.IsActive = false;
                }), System.Windows.Threading.DispatcherPriority.Background);
            }
        }

        public void btnAddUser_Click(Object sender, RoutedEventArgs e)
        {
            // Adds to the container currently selected in the tree.
            AddObjectsToGroup(selectedGroupContainer);
        }
       

        public void btnAddGroup_Click(Object sender, RoutedEventArgs e)
        {
            // No parent is set on the new group here, unlike ui_grpContext_AddSubGroup.
            dlgGroup dlg = new dlgGroup();
            if (dlg.ShowDialog() == true)
            {
                ServiceInterface.AddNewGroup(dlg.grp);
                InitializeGroups(false);
            }
        }
        public void btnDeleteSelected_Click(Object sender, RoutedEventArgs e)
        {
            // Groups are collected from the checkboxes across the whole tree, not from the current
            // selection.
            groupsToDelete.Clear();
            // Every top-level item is cast to GroupContainer in this loop.
            foreach (GroupContainer grp in treeAssignments.ItemsSource)
            {
                CheckGroupsToDelete(grp);
            }
            // When nothing is checked, an info message is shown and nothing else happens.
            if (groupsToDelete.Count() == 0)
            {
                MessageBox.Show(LMC.Word["MG179", LMC.TranslateTypes.UpperFirstLetters], "Info");
                return;
            }
            else if (groupsToDelete.Count > 0)
            {
                // After one confirmation, each checked group is tried on its own. A refusal for
                // one group does not stop the others.
                if (MessageBox.Show(LMC.Word["MG180", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["confirmation", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    bool webRefreshRequired = false;
                    foreach (GroupContainer grp in groupsToDelete)
                    {
                        // The group with ID 1 is never deleted from here.
                        if (grp.ID == 1)
                        {
                            MessageBox.Show(LMC.Word["group", LMC.TranslateTypes.UpperFirstLetters] +" " + grp.Name + LMC.Word["MG181", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
                            continue;
                        }

                        else if(ServiceInterface.CheckGroupUsedInPermissions(grp.ID))
                        {
                            // A group still referenced by a permission assignment is skipped with
                            // an error. The web-service check below is reached only when this
                            // check passed.
                            MessageBox.Show(LMC.Word["group", LMC.TranslateTypes.UpperFirstLetters] + " " + grp.Name + LMC.Word["MG182", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
                            continue;
                        }
                        else if (ServiceInterface.CheckGroupUsedInWebservice(grp.Name))
                            webRefreshRequired = true;

                        // Use in a web service does not block deletion; it only sets
                        // webRefreshRequired. A group in an approval process is kept and reported.
                        if (!ServiceInterface.GroupIsInApprovalProcess(grp))
                        {
                            ServiceInterface.DeleteGroupFromDB(grp);
                        }
                        else
                            MessageBox.Show(LMC.Word["group", LMC.TranslateTypes.UpperFirstLetters] +" " + grp.Name + LMC.Word["MG183", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    // One warning covers all deleted groups that a web service used.
                    if(webRefreshRequired)
                    {
                        MessageBox.Show(LMC.Word["MG184", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                }
                // Reloads whether or not the user confirmed.
                InitializeGroups(false);
            }
        }
        private void showParents_Click(object sender, RoutedEventArgs e)
        {
            // Without a selected member there is nothing to query again. Toggling the box then
            // takes effect on the next member selection.
            if (selectedGroupChild != null)
            {
                App.mainView.progressRing.IsActive = true;
                // Same worker pair as in treeAssignments_SelectedItemChanged, run again with the
                // new checkbox value.
                BackgroundWorker bgw = new BackgroundWorker();
                bgw.DoWork += new DoWorkEventHandler(bgw_DoWork);
                bgw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgw_RunWorkerCompleted);
                bgw.RunWorkerAsync();  
            }
        }

        private void showUsers_Click(object sender, RoutedEventArgs e)
        {
            // Rebuilds the member list from the selected container, so the show-children box takes
            // effect at once.
            if (selectedGroupContainer != null)
            {
                lstvgrp.ItemsSource = GetListViewGroups();
            }
        }

        private void txtFilterGroup_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Reassigning the filter makes the view evaluate it again with the current text.
            // SomeFunction reads both filter boxes on each call.
            lstvgrp.Items.Filter =  predicate;
        }
        private void txtFilterUser_TextChanged(object sender, TextChangedEventArgs e)
        {
            lstvusr.Items.Filter = predicate;
        }
        private void btnRemoveUser_Click(object sender, RoutedEventArgs e)
        {
            // The member is taken from the member list of the container selected in the tree.
            GroupChild child=lstvgrp.SelectedItem as GroupChild;
            if(child!=null)
            {
                var selected = treeAssignments.SelectedItem as GroupUserBase;
                // Refuses removal when the member is a super-admin, the group has ID 1 and only
                // one super-admin is left, so the last one cannot be removed from that group.
                if (ServiceInterface.UserIsSuperAdmin(child.Identifier, child.Domain)
                && selected.ID == 1 && ServiceInterface.GetSuperAdminsCount() == 1)
                {
                    MessageBox.Show(LMC.Word["child", LMC.TranslateTypes.UpperFirstLetters] + " " + child.DisplayName + LMC.Word["MG186", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
              
                // The confirmation defaults to No. Its text names the tree selection cast to
                // GroupContainer, while the mapping is removed from selectedGroupContainer; after
                // a container click both refer to the same node.
                if(MessageBox.Show(string.Format(LMC.Word["MG185", LMC.TranslateTypes.UpperFirstLetters], child.Identifier, (selected as GroupContainer).Name),LMC.Word["confirmation", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
                    {
                        // Web-service use only triggers a warning; the mapping is removed anyway.
                        if(ServiceInterface.IsUserGroupBaseUsedInActiveWebService(child.ID))
                        {
                            MessageBox.Show(LMC.Word["MG187", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK,MessageBoxImage.Warning);
                        }
                        ServiceInterface.DeleteUserGroupMapping(selectedGroupContainer.ID, child.ID);
                         // The reload replaces every node, so the previous selection is found
                         // again by ID and type through SelectItemGroup.
                         InitializeGroups(false);
                    // refresh selected items
                    foreach (GroupUserBase g in treeAssignments.ItemsSource)
                    {
                        this.SelectItemGroup(g, selected);
                    }
                }
            }
          
        }
        private void btnRemovefromGroup_Click(object sender, RoutedEventArgs e)
        {
            // Reverse of btnRemoveUser_Click: here the tree selection is the member, and the list
            // selection is the group it leaves.
            GroupContainer grp = lstvusr.SelectedItem as GroupContainer;
            if(grp!=null)
            {
                var selected = treeAssignments.SelectedItem as GroupUserBase;
                // Same last-super-admin guard with the roles swapped: the member comes from the
                // tree, and the ID 1 check applies to the group picked in the list.
                if (ServiceInterface.UserIsSuperAdmin((selected as GroupChild).Identifier,(selected as GroupChild).Domain)
                && grp.ID == 1 && ServiceInterface.GetSuperAdminsCount() == 1)
                {
                    MessageBox.Show(LMC.Word["child", LMC.TranslateTypes.UpperFirstLetters] + " " + (selected as GroupChild).DisplayName + LMC.Word["MG186", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                if (MessageBox.Show(string.Format(LMC.Word["MG185", LMC.TranslateTypes.UpperFirstLetters], (selected as GroupChild).DisplayName, grp.Name), LMC.Word["confirmation", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
                  {
                    if (ServiceInterface.IsUserGroupBaseUsedInActiveWebService(selectedGroupChild.ID))
                    {
                        MessageBox.Show(LMC.Word["MG187", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                     // Removes selectedGroupChild from the list's group, then reloads and
                     // reselects as in btnRemoveUser_Click.
                     ServiceInterface.DeleteUserGroupMapping(grp.ID, selectedGroupChild.ID);
                     InitializeGroups(false);
                    foreach(GroupUserBase g in treeAssignments.ItemsSource)
                    {
                    this.SelectItemGroup(g, selected);
                    }
                }
            }
         
        }



        #region ContextMenu


        void ui_grpContext_EditGroup(object sender, RoutedEventArgs e)
        {
            // The menu item's DataContext is the group node the menu was opened on. It is passed
            // with true, unlike the parameterless calls that create new groups.
            dlgGroup dlg = new dlgGroup((e.OriginalSource as MenuItem).DataContext as GroupContainer, true);
            if (dlg.ShowDialog() == true)
            {
                // The permission check runs after the dialog closes. When it refuses, EditGroup is
                // not called.
                if(ServiceInterface.CheckGroupUsedInPermissions(dlg.grp.ID))
                {
                    MessageBox.Show(LMC.Word["group", LMC.TranslateTypes.UpperFirstLetters] + " " + dlg.grp.Name + LMC.Phrase[" cannot be modified because it is used in a permission assignment."], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                ServiceInterface.EditGroup(dlg.grp);
                // Only redraws the displayed items instead of reloading, so expansion and
                // selection stay as they are.
                treeAssignments.Items.Refresh();
            }
        }
        void ui_grpContext_AddSubGroup(object sender, RoutedEventArgs e)
        {
            // The parent is the group node the context menu was opened on.
            GroupContainer parent = (e.OriginalSource as MenuItem).DataContext as GroupContainer;
            dlgGroup dlg = new dlgGroup();
            if (dlg.ShowDialog() == true)
            {
                // The parent link is set before validation, but nothing is saved when the types
                // clash.
                dlg.grp.ID_Parent = parent.ID;
                 // A subgroup must not clash with its parent's type: a user group cannot hold an
                 // execution group, and an execution group cannot hold a user group. Every other
                 // pairing is passed to AddNewGroup.
                 if (parent.GroupType == GroupTypeEnum.UserGroup && dlg.grp.GroupType == GroupTypeEnum.ExecutionGroup)
                {
                    MessageBox.Show(LMC.Word["MG189", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                else if(parent.GroupType==GroupTypeEnum.ExecutionGroup && dlg.grp.GroupType== GroupTypeEnum.UserGroup)
                {
                    MessageBox.Show(LMC.Word["MG190", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }

                ServiceInterface.AddNewGroup(dlg.grp);
                InitializeGroups(false);
            }
        }
        void ui_grpContext_AddNewChild(object sender, RoutedEventArgs e)
        {
            GroupContainer group = (e.OriginalSource as MenuItem).DataContext as GroupContainer;
            // Same flow as the ribbon button, but it targets the menu's group rather than the tree
            // selection.
            AddObjectsToGroup(group);
            
        }




        /// <summary>
        /// Adding members takes three steps: pick a domain, test the directory connection unless
        /// the local machine was chosen, then pick entries in the directory browser. Closing either
        /// dialog without confirming ends the method with no change.
        /// </summary>
        private void AddObjectsToGroup(GroupContainer group)
        {
            dlgChooseDomain cd = new dlgChooseDomain(true);
            cd.ShowDialog();
            // DialogResult stays null when the window closes without setting it, so both null and
            // false cancel.
            if (cd.DialogResult == false || cd.DialogResult == null)
                return;

            // The "MACHINE" choice stands for the local computer and skips the connection test.
            if (cd.selectedDomain != "MACHINE")
            {
                var domainCurrent = ServiceInterface.GetLDAPValue(cd.selectedDomain);

                // Defaults to 636. With SSL and a colon in the address, the port is the text after
                // the last colon, cut at the first slash: "srv:3269/dc=x" gives "3269". Without
                // SSL the port stays 636.
                string port = "636";
                // The whole value is lowered before the prefix is removed, so the prefix is
                // matched in any case and the rest is passed on in lower case.
                var ldapvalue = domainCurrent.LDAP.ToLower().Replace("ldap://", "");
                if (domainCurrent.UseSSL && ldapvalue.Contains(':'))
                {
                    port = ldapvalue.Split(':').Last();
                    if (port.Contains('/'))
                    {
                        int ndx = port.IndexOf("/");
                        if (ndx > 0)
                            port = port.Substring(0, ndx);
                    }
                }

                // Removing ":" plus the port leaves the host and path, "srv/dc=x" in the example
                // above, for the connection test.
                ldapvalue = ldapvalue.Replace(":" + port, "");
                // The user name is cut to the part after the last backslash, so "DOM\svc" becomes
                // "svc". A failed test shows a warning and adds nothing.
                if (!ServiceInterface.TestLDAPConnection(domainCurrent.Username.Split('\\').Last(), domainCurrent.Password, domainCurrent.FQDN, ldapvalue, Convert.ToInt32(port), domainCurrent.UseSSL))
                {
                    MessageBox.Show(LMC.Word["MG192", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
               
                    return;
                }
            }

            // The browser is told to list local accounts when the chosen object's FQDN is
            // "MACHINE".
            dlgADBrowser dlgbrowse = new dlgADBrowser(cd.adObject, cd.adObject.FQDN == "MACHINE" ? true : false);
            bool? result = dlgbrowse.ShowDialog();
            if (result.HasValue && result.Value == true)
            {
                List<GroupChild> usersList = new List<GroupChild>();
                // Each chosen entry becomes a GroupChild. Local entries are named by entry name;
                // domain entries by SAM account name, with the display name falling back to it.
                foreach (CustomDirectoryEntry entry in dlgbrowse.DirectoryEntryResults)
                {
                    GroupChild user = new GroupChild();
                    if (cd.selectedDomain == "MACHINE")
                    {//for the local machine a WinNT domain entry is registered
                        string m_name = entry.Name;
                        // Local accounts use the machine name as their domain. AddDomain is called
                        // once for each local entry picked, each time with the same machine
                        // record.
                        user = new GroupChild
                        {
                            ChildType = entry.SchemaClassName.ToLower() == "user" ? GroupChildType.LocalUser : GroupChildType.LocalGroup,
                            DisplayName = m_name,
                            Identifier = m_name,
                            Domain = System.Environment.MachineName,
                            Children = new List<GroupUserBase>()//needed to avoid exception
                        };

                        //add domain and save anyway

                        ServiceInterface.AddDomain(new ADDomain()
                        {
                            FQDN = System.Environment.MachineName,
                            LDAP = string.Format(@"WinNT://{0},computer",System.Environment.MachineName),
                            IsMachineDomain = true,
                            Password = "",
                            Username = "",
                            ShortName=System.Environment.MachineName
                        });
                    }
                    else
                    {
                        // Domain entries keep the domain name picked in the chooser. Their schema
                        // class is compared as written, while the local branch lowers it first.
                        string samAccount = entry.SAMAccountName;
                        user = new GroupChild
                        {
                            ChildType = entry.SchemaClassName == "user" ? GroupChildType.User : GroupChildType.Group,
                            DisplayName = entry.DisplayName == null ? samAccount : entry.DisplayName,
                            Identifier = samAccount,
                            Domain = cd.selectedDomain,
                            Children = new List<GroupUserBase>()//needed to avoid exception
                        };
                    }
                    // Skips entries already in the target group, comparing identifier and domain
                    // case-insensitively. Only the group's direct children are checked, not other
                    // entries in this batch.
                    if (!group.Children.Any(gc => gc is GroupChild && string.Compare((gc as GroupChild).Identifier, user.Identifier, StringComparison.InvariantCultureIgnoreCase) == 0 && string.Compare((gc as GroupChild).Domain, user.Domain, StringComparison.InvariantCultureIgnoreCase) == 0))
                        usersList.Add(user);
                }

                // The whole batch is sent in one call, even when every entry was skipped.
                ServiceInterface.CreateUsersToGroup(group.ID, usersList);

                // After the reload, the target group is selected in the new tree by its ID.
                InitializeGroups(false);
                //refresh selected items
                SelectLastItem(group, treeAssignments.Items.Cast<GroupUserBase>().ToList());
            }
        }

        /// <summary>
        /// Searches the tree level by level for an item with the group's ID, matching by ID only,
        /// and marks it selected. If no item at a level matches, the children are searched in
        /// order, but the first item with no children returns at once. For example, with top-level
        /// items [A without children, B] and the target under B, the search stops at A.
        /// </summary>
        private void SelectLastItem(GroupContainer group, List<GroupUserBase> items)
        {
            GroupUserBase groupBase = items.Cast<GroupUserBase>().Select(gc => gc).ToList().FirstOrDefault(x => x.ID.Equals(group.ID));
            if (groupBase == null)
            {
                foreach (GroupUserBase gc in items)
                {
                    if (gc.Children.Count == 0)
                        return;
                    SelectLastItem(group, gc.Children);
                }
            }
            else
            {
                groupBase.IsSelected = true;
                return;
            }
        }
        #endregion
        /// <summary>
        /// Starts a drag once the left button has moved more than 10 pixels on either axis from
        /// where it was pressed. Only GroupChild items are dragged, with the Move effect.
        /// </summary>
        private void treeAssignments_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.LeftButton == MouseButtonState.Pressed)
                {
                    Point currentPosition = e.GetPosition(treeAssignments);

                    if ((Math.Abs(currentPosition.X - _lastMouseDown.X) > 10.0) ||
                        (Math.Abs(currentPosition.Y - _lastMouseDown.Y) > 10.0))
                    {
                        // The hit test uses the press point, not the current point, so the drag
                        // starts from the item that was grabbed. Only text, image or border hits
                        // count.
                        HitTestResult result = VisualTreeHelper.HitTest(treeAssignments, _lastMouseDown);
                        if (result != null && result.VisualHit is FrameworkElement)
                        {
                            if (result.VisualHit is TextBlock
                                || result.VisualHit is Image
                                || result.VisualHit is Border)
                            {
                                // draggedItem only gates the type check below; the drag data
                                // itself is SelectedValue.
                                draggedItem = treeAssignments.SelectedItem;

                                // Starting from the parent of the element stored by
                                // OnItemSelected, climbs the visual tree to the next TreeViewItem
                                // up. Its Header is the container the member sits in, which the
                                // drop then uses as the move source.
                                var tmp = VisualTreeHelper.GetParent(treeAssignments.Tag as TreeViewItem);
                                while (!(tmp is TreeViewItem))
                                {
                                    tmp = VisualTreeHelper.GetParent(tmp);
                                }

                                TreeViewItem binaryTreeViewItem = (TreeViewItem)tmp;
                                parentOfUser = binaryTreeViewItem.Header as GroupContainer;

                                if (draggedItem != null)
                                {
                                    if (draggedItem.GetType() == typeof(GroupChild))
                                    {
                                        DragDrop.DoDragDrop(treeAssignments,
                                             treeAssignments.SelectedValue,
                                             DragDropEffects.Move);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Press position set by treeAssignments_MouseLeftButtonDown. Both the mouse-move and the
        /// drag-over threshold checks measure from it.
        /// </summary>
        private Point _lastMouseDown;
        private object draggedItem;
        /// <summary>
        /// Container the dragged member came from. It is set when a drag starts and read by
        /// CheckCollectionItemsDrop.
        /// </summary>
        GroupContainer parentOfUser;
       /// <summary>
       /// While true, expand and collapse events do not call saveExpandedState. It is set at the
       /// start of a save and cleared after the file is written.
       /// </summary>
       bool lockedMapping = false;
        private void treeAssignments_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
             _lastMouseDown = e.GetPosition(treeAssignments);
        }

        void treeAssignments_Drop(object sender, DragEventArgs e)
        {
            try
            {
                // The drop defaults to no effect and is marked handled before any lookup, so a
                // drop outside a group name does nothing.
                e.Effects = DragDropEffects.None;
                e.Handled = true;
                object item = treeAssignments.InputHitTest(e.GetPosition(treeAssignments));
                TextBlock txb;
                // Only a drop onto a TextBlock counts. Its Tag string is compared with container
                // names by CheckCollectionItemsDrop.
                if (item.GetType() == typeof(TextBlock))
                {
                    txb = ((TextBlock)item);
                    string header = txb.Tag as string;
                    this.CheckCollectionItemsDrop(colGroupsTree, header);
                }

            }
            catch (Exception) { }
        }

        void treeAssignments_DragOver(object sender, DragEventArgs e)
        {
            try
            {
                Point currentPosition = e.GetPosition(treeAssignments);

                // Near the press point the effect is not changed here. Past the threshold it
                // becomes None unless the hovered text matches a tree item.
                if ((Math.Abs(currentPosition.X - _lastMouseDown.X) > 10.0) ||
                    (Math.Abs(currentPosition.Y - _lastMouseDown.Y) > 10.0))
                {
                    object item = treeAssignments.InputHitTest(e.GetPosition(treeAssignments));
                    e.Effects = DragDropEffects.None;
                    TextBlock txb;
                    if (item.GetType() == typeof(TextBlock))
                    {
                        txb = ((TextBlock)item);
                        string header = txb.Tag as string;
                        // Matches either a member's DisplayName or a container's Name.
                        CheckCollectionItemsDragOver(colGroupsTree, header, e);
                    }
                }
                e.Handled = true;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Recursively looks for a container whose Name equals the drop target's tag and moves the
        /// selected member into it. The selected tree item is cast to GroupChild for each container
        /// visited, and a member with ID 1 is never moved. The move is skipped when the user
        /// declines, or when the target already holds a member with the same identifier and domain,
        /// compared case-sensitively. break ends only the current level; outer levels keep scanning
        /// their remaining items.
        /// </summary>
        public void CheckCollectionItemsDrop(List<GroupUserBase> colGroupsTree2, string aa)
        {
            foreach (var grp in colGroupsTree2)
            {
                if (grp is GroupContainer)
                {
                    GroupContainer gContainer = grp as GroupContainer;
                    GroupChild gChild = (GroupChild)treeAssignments.SelectedItem;
                    if (gChild.ID == 1)
                        return;

                    if (gContainer.Name == aa)
                    {
                        if (MessageBox.Show(string.Format(LMC.Word["MG191", LMC.TranslateTypes.UpperFirstLetters], gChild.DisplayName, gContainer.Name), LMC.Word["confirmation", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                            break;

                        bool gExist = false;
                        foreach (GroupChild g in gContainer.Children.Where(g => g is GroupChild).Select(c => c as GroupChild))
                        {
                            if (g.Identifier == ((GroupChild)treeAssignments.SelectedItem).Identifier
                                && g.Domain == ((GroupChild)treeAssignments.SelectedItem).Domain)
                            {
                                gExist = true;
                                break;
                            }
                        }
                        if (gExist)
                        {
                            break;
                        }
                        // Moves the member from parentOfUser to the target, then reloads the tree.
                        ServiceInterface.MoveUser(parentOfUser, gContainer, gChild);
                        InitializeGroups(false);
                        break;
                    }
                    // Only containers that did not match are searched further. A match leaves the
                    // loop before this line.
                    this.CheckCollectionItemsDrop(grp.Children, aa);
                }
            }
        }

        /// <summary>
        /// Sets Move when the hovered text equals any member DisplayName or container Name anywhere
        /// in the tree. Nothing in here resets the effect to None, so one match anywhere keeps
        /// Move.
        /// </summary>
        public void CheckCollectionItemsDragOver(List<GroupUserBase> colGroupsTree2, string aa, DragEventArgs e)
        {
            foreach (var grp in colGroupsTree2)
            {
                if (grp is GroupChild)
                {
                    if ((grp as GroupChild).DisplayName == aa)
                    {
                        e.Effects = DragDropEffects.Move;
                        return;
                    }
                    else
                        this.CheckCollectionItemsDragOver(grp.Children, aa, e);
                }
                else
                {
                    if ((grp as GroupContainer).Name == aa)
                    {
                        e.Effects = DragDropEffects.Move;
                        return;
                    }
                    else
                        this.CheckCollectionItemsDragOver(grp.Children, aa, e);
                }
            }
        }



        /// <summary>
        /// Filter shared by both lists, and it reads both boxes on each call. GroupChild items are
        /// matched against the group filter box by display name or identifier; other items are
        /// matched against the user filter box by name. All comparisons are in lower case, and an
        /// empty box passes everything; for example, "Ann" passes a member named "Joanna".
        /// </summary>
        bool SomeFunction(object obj)
        {
            var txtUserF = txtFilterUser.Text.ToLowerInvariant();
            var txtgroupF=txtFilterGroup.Text.ToLowerInvariant();
            if(obj is GroupChild)
            {
                if (string.IsNullOrEmpty(txtgroupF))
                    return true;
                else if((obj as GroupChild).DisplayName.ToLower().Contains(txtgroupF)
                    || (obj as GroupChild).Identifier.ToLower().Contains(txtgroupF))
                {
                    return true;
                }
                return false;
            }
            else
            {
                if (string.IsNullOrEmpty(txtUserF))
                    return true;
                else if ((obj as GroupContainer).Name.ToLower().Contains(txtUserF))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// With the box ticked, returns the members from all nested subgroups. Otherwise it returns
        /// only the direct GroupChild entries of the selected container.
        /// </summary>
        List<GroupUserBase> GetListViewGroups()
        {
            if(showUsers.IsChecked.Value)
            return GetAllChildrenForGroup();
            return selectedGroupContainer.Children.Where<GroupUserBase>(x => x is GroupChild).ToList<GroupUserBase>();
        }
        /// <summary>
        /// A checked group is added and its subtree is not visited, so checked descendants of a
        /// checked group are not added separately. An unchecked group is searched further through
        /// its container children.
        /// </summary>
        void CheckGroupsToDelete(GroupContainer grp)
        {
            if (grp.IsChecked == true)
            {
                groupsToDelete.Add(grp);
            }
            else
            {
                foreach (GroupUserBase child in grp.Children)
                {
                    if (child is GroupContainer)
                        this.CheckGroupsToDelete(child as GroupContainer);
                }
            }
        }

        /// <summary>
        /// Marks each node with the same ID and exact type as the remembered item. The subtree
        /// below a match is not searched, and the type check keeps a member and a container with
        /// the same ID apart.
        /// </summary>
        void SelectItemGroup(GroupUserBase grp, GroupUserBase selectedItem)
        {
            if (grp.ID.Equals(selectedItem.ID) && grp.GetType() == selectedItem.GetType())
            {
                grp.IsSelected = true;
            }
            else
            {
                foreach (GroupUserBase child in grp.Children)
                {
                    this.SelectItemGroup(child, selectedItem);
                }
            }
        }
        /// <summary>
        /// Collects every GroupChild under the selected container, recursing through nested
        /// containers. Each level removes duplicates by lower-cased identifier and keeps the first
        /// one found, so the same account in two subgroups appears once. Domain is not part of the
        /// key, and a null start gives an empty list.
        /// </summary>
        List<GroupUserBase> GetAllChildrenForGroup()
        {
            Func<GroupUserBase, List<GroupUserBase>> findNodes = null;
            findNodes = (n) =>
                         {
                             List<GroupUserBase> nodes = new List<GroupUserBase>();
                             if (n == null)
                                 return nodes;
                             if (n is GroupChild)
                             {
                                 nodes.Add(n);
                             }
                             else
                             {
                                 foreach (GroupUserBase child in (n as GroupContainer).Children)
                                 {
                                     nodes.AddRange(findNodes(child));
                                 }
                             }
                             // The cast in the key holds because only GroupChild items are ever
                             // added to nodes.
                             return nodes.GroupBy(gc => ((gc as GroupChild).Identifier).ToLower()).Select(grp => grp.First()).ToList();
                         };
            return findNodes(selectedGroupContainer);

        }
        private void btnEditEG_Click(object sender, RoutedEventArgs e)
        {
            // The dialog gets the container and its runtime-group collection. After it closes, the
            // tree is refreshed whatever the result.
            dlgEditRightEG d = new dlgEditRightEG(this.selectedGroupContainer, this.selectedGroupContainer.AssignedRuntimeGroups);

            d.ShowDialog();

            this.treeAssignments.Items.Refresh();
        }
        /// <summary>
        /// Static, so shared by all instances of this page. objectStates collects entries during a
        /// save; objectStatesLoad holds the last file read.
        /// </summary>
        public static List<ObjectExpandedState> objectStates = new List<ObjectExpandedState>();
        public static List<ObjectExpandedState> objectStatesLoad= new List<ObjectExpandedState>();
        /// <summary>
        /// Walks the tree depth-first and records ID, expansion and selection for each
        /// GroupContainer in objectStates. Only the top call, with save true, writes the list to
        /// FlowsterGroupsTreeState.xml in the roaming application data folder, then empties the
        /// list and clears lockedMapping.
        /// </summary>
        public void saveExpandedState(List<GroupUserBase> items, bool save)
        {
            lockedMapping = true;
            foreach (GroupUserBase item in items)
            {
                if (item.GetType() == typeof(GroupContainer))
                {
                    ObjectExpandedState state = new ObjectExpandedState
                    {
                        ID = item.ID,
                        IsExpanded = item.IsNodeExpanded,
                        IsSelected = item.IsSelected

                    };
                    
                    objectStates.Add(state);
                }
                // Members are walked too, because any item with Children is followed down.
                if (item.Children.Count > 0)
                {
                    saveExpandedState(item.Children, false);
                }
            }
            if (save)
            {
                //save in XML
                string ap = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "FlowsterGroupsTreeState.xml");
                XmlSerializer xs1 = new XmlSerializer(typeof(List<ObjectExpandedState>));
                // The file is overwritten on each save.
                TextWriter ws1 = new StreamWriter(ap);
                xs1.Serialize(ws1, objectStates);
                ws1.Close();
                objectStates = new List<ObjectExpandedState>();
                lockedMapping = false;
            }
        }
        /// <summary>
        /// Reads the file in the top call only; recursive calls pass false and reuse
        /// objectStatesLoad. Expansion and selection are then copied onto each GroupContainer whose
        /// ID matches a saved entry. Nothing changes when the file does not exist, and saved IDs
        /// missing from the tree are ignored.
        /// </summary>
        private void loadExpandedState(List<GroupUserBase> items, bool loadFile=true)
        {
            string ap = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "FlowsterGroupsTreeState.xml");
            if (File.Exists(ap))
            {
                if(loadFile)
                {
                // Read from file
                XmlSerializer xs1 = new XmlSerializer(typeof(List<ObjectExpandedState>));
                FileStream fs1 = new FileStream(ap, FileMode.Open, FileAccess.Read, FileShare.Read);
                objectStatesLoad = (List<ObjectExpandedState>)xs1.Deserialize(fs1);
                fs1.Close();
                }
                foreach (GroupUserBase item in items)
                {
                    ObjectExpandedState state = objectStatesLoad.FirstOrDefault(x => x.ID == item.ID);
                    // The type check stops a member that shares an ID with a saved container from
                    // taking that container's state.
                    if (state != null && item.GetType() == typeof(GroupContainer))
                    {
                        item.IsNodeExpanded = state.IsExpanded;
                        item.IsSelected = state.IsSelected;
                    }
                    if (item.Children.Count > 0)
                        loadExpandedState(item.Children, false);
                }
            }
        }
        private void treeAssignments_Collapsed(object sender, RoutedEventArgs e)
        {
            // Every expand or collapse rewrites the whole state file from the current tree.
            if (!lockedMapping)
                this.saveExpandedState(treeAssignments.Items.OfType<GroupUserBase>().Select(g => g).ToList(), true);
        }

        private void treeAssignments_Expanded(object sender, RoutedEventArgs e)
        {
            if (!lockedMapping)
                this.saveExpandedState(treeAssignments.Items.OfType<GroupUserBase>().Select(g => g).ToList(), true);
        }

        private void btnRefreshNames_Click(object sender, RoutedEventArgs e)
        {
            // Reloads only when the service reports success.
            bool result=   ServiceInterface.UpdateGroupChildNames();
            if (result)
                InitializeGroups(false);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            ServiceInterface.CreateCacheForUsers();
            // The message confirms that the request was sent, not its outcome.
            MessageBox.Show(LMC.Phrase["Cache update request sent."]);
        }

    }
}
