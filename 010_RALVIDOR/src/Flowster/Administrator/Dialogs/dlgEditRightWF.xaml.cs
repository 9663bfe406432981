/*
 * Edits which users and groups hold rights on a single workflow timestamp or, in category mode, on
 * the timestamps of a whole category; the constructor that is used picks the mode. In single mode
 * the upload control starts with the workflow's current entries, and Save replaces the workflow's
 * list with the control's selection, warns about each user that cannot log on to any client named
 * "portal" (case-insensitive), and writes the timestamp back through ServiceInterface. In category
 * mode Save merges the selection into the service's timestamps for that category ID, gathers
 * failed logons in usersWarning for one combined warning, and merges the same items into the
 * view-model tree so the displayed data matches.
 */
using MahApps.Metro.Controls;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using RALVIDOR.Flowster.Administrator.Classes;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    public partial class dlgEditRightWF : MetroWindow
    {
        /// <summary>
        /// Set only by the workflow constructor; it stays null in category mode, so every use is
        /// guarded by categMode.
        /// </summary>
        public WorkflowTimestamp selectedWorkflow { get; set; }
        public WorkflowCategoryViewModel selectedCategory { get; set; }
        /// <summary>
        /// True only when the category constructor is used; Loaded and Save both branch on it.
        /// </summary>
        public bool categMode = false;

        //add warning for missing rights
        public List<string> usersWarning = new List<string>();

        public dlgEditRightWF(WorkflowTimestamp wf)
        {
            InitializeComponent();
            selectedWorkflow = wf;
            TranslateEditRightsWF();
        }
        /// <summary>
        /// Sets the localized label texts; in category mode Loaded later overwrites the description
        /// and title with fixed English text.
        /// </summary>
        private void TranslateEditRightsWF()
        {
            lblDescription.Content = LMC.Word["edit_rights_wf_msgU1256", LMC.TranslateTypes.UpperFirstLetters];
            this.Title = LMC.Word["edit_rights", LMC.TranslateTypes.UpperFirstLetters];
            btnSaveTXT.Text = LMC.Word["save", LMC.TranslateTypes.UpperFirstLetters];
            btnCancelTXT.Text = LMC.Word["cancel", LMC.TranslateTypes.UpperFirstLetters];
        }
        public dlgEditRightWF(WorkflowCategoryViewModel cat)
        {
            InitializeComponent();
            selectedCategory = cat;
            categMode = true;
            TranslateEditRightsWF();
        }

        #region events
        /// <summary>
        /// In single mode the control receives the workflow and its current UsersGroups as its
        /// starting items; in category mode it starts empty, so only what the user adds gets
        /// merged.
        /// </summary>
        public void window_editWFright_loaded(object sender, EventArgs e)
        {
            Classes.AdministratorThemeManager.ApplyTheme(this);
            if (!categMode)
            {
                ui_uploadControl2.Workflow = selectedWorkflow;
                ui_uploadControl2.items = selectedWorkflow.UsersGroups;
            }
            else
            {
                lblDescription.Content = "Here you can add user and group rights for all the Workflows in category '" + selectedCategory.Base.Name+"'";
                this.Title = "Add Rights";
            }
            
        }
        #endregion
        public void btn_Save_Click(object sender, RoutedEventArgs e)
        {
            if (!categMode)
            {
                // Replaces the whole list, so an entry removed in the control loses its right on
                // save.
                selectedWorkflow.UsersGroups = ui_uploadControl2.GetSelectedItems();

                // Checks run once per matching client; two clients named "Portal" and "PORTAL"
                // would each test every user and could show two warnings for the same user.
                foreach (CClient c in ServiceInterface.GetClientsData())
                {
                    if (c.ClientName.ToLower().Equals("portal"))
                    {
                        foreach (var item in selectedWorkflow.UsersGroups)
                        {
                            // Exact type comparison, so subclasses of GroupChild or GroupContainer
                            // are skipped by both branches.
                            if (item.GetType() == typeof(GroupChild))
                            {
                                var user = (GroupChild)item;
                                // Only user entries are tested, by logging on as
                                // "Domain\Identifier" against the client ID; a failed logon shows
                                // a warning but does not stop the save.
                                if (user.ChildType == GroupChildType.User && !ServiceInterface.Logon(user.Domain + "\\" + user.Identifier, c.ID))
                                    MessageBox.Show(LMC.Word["user", LMC.TranslateTypes.UpperFirstLetters] + " " + user.DisplayName + LMC.Word["MG85", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                            }
                            else if (item.GetType() == typeof(GroupContainer))
                            {
                                // Only the group's direct children are checked; non-GroupChild
                                // children, such as nested containers, are skipped.
                                foreach (GroupUserBase child in item.Children)
                                {
                                    if (child.GetType() != typeof(GroupChild))
                                        continue;

                                    var member = (GroupChild)child;
                                    if (member.ChildType == GroupChildType.User && !ServiceInterface.Logon(member.Domain + "\\" + member.Identifier, c.ID))
                                        MessageBox.Show(LMC.Word["user", LMC.TranslateTypes.UpperFirstLetters] + " " + member.DisplayName + LMC.Word["MG85", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                                }
                            }
                        }
                    }
                }

                // Source is re-read from the service so the saved record carries the stored Source
                // rather than the dialog's copy.
                selectedWorkflow.Source = ServiceInterface.GetWorkflowTimestamp(selectedWorkflow.ID_Timestamp).Source;
                ServiceInterface.EditWorkflowTimestamp(selectedWorkflow);
                this.DialogResult = true;
                this.Close();
            }
            else
            {

                // The service records are updated first; the view-model tree is then updated in
                // memory only.
                ApplyRightsToTimestamp(selectedCategory.Base.ID_Category);
                IterateCatsOnView(selectedCategory);
                // One combined warning lists each failing name once, for example "a, b" even if
                // "a" failed in three timestamps.
                if (usersWarning.Count>0)
                {
                    MessageBox.Show(LMC.Word["users", LMC.TranslateTypes.UpperFirstLetters] + " " + string.Join(", ",usersWarning.Distinct()) + LMC.Word["MG86", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);

                }
                this.DialogResult = true;
                this.Close();
            }

        }
        /// <summary>
        /// For each timestamp the service returns for catId, adds every selected item not already
        /// present, checks portal logons for all of its entries, and saves it. A timestamp whose
        /// UsersGroups is null receives nothing, but it is still re-read and saved.
        /// </summary>
        public void ApplyRightsToTimestamp(int catId)
        {
            foreach (var tsModel in ServiceInterface.GetTimestampsForCateg(catId))
            {
                foreach (var item in ui_uploadControl2.GetSelectedItems())
                {
                    if (tsModel.UsersGroups != null)
                    {
                        // Matching needs both the same ID and the same runtime type, so a user and
                        // a group that share ID 5 are kept as separate entries, while a second
                        // user with ID 5 is not added.
                        if (!tsModel.UsersGroups.Any(x => x.ID.Equals(item.ID) && x.GetType().Equals(item.GetType())))
                            tsModel.UsersGroups.Add(item);
                    }

                }

                // All entries are checked, including those present before the merge, so older
                // rights can also produce warnings.
                foreach (CClient c in ServiceInterface.GetClientsData())
                {
                    if (c.ClientName.ToLower().Equals("portal") && tsModel.UsersGroups != null)
                    {
                        foreach (var item in tsModel.UsersGroups)
                        {
                            if (item.GetType() == typeof(GroupChild))
                            {
                                var user = (GroupChild)item;
                                if (user.ChildType == GroupChildType.User && !ServiceInterface.Logon(user.Domain + "\\" + user.Identifier, c.ID))
                                    usersWarning.Add(user.DisplayName);
                            }
                            else if (item.GetType() == typeof(GroupContainer))
                            {
                                foreach (GroupUserBase child in item.Children)
                                {
                                    if (child.GetType() != typeof(GroupChild))
                                        continue;

                                    var member = (GroupChild)child;
                                    if (member.ChildType == GroupChildType.User && !ServiceInterface.Logon(member.Domain + "\\" + member.Identifier, c.ID))
                                        usersWarning.Add(member.DisplayName);
                                }
                            }
                        }
                    }
                }

                // The Source is fetched again for every timestamp, which adds one extra service
                // call each.
                tsModel.Source = ServiceInterface.GetWorkflowTimestamp(tsModel.ID_Timestamp).Source;
                ServiceInterface.EditWorkflowTimestamp(tsModel);
            }
        }

        /// <summary>
        /// Walks the category view model and its subcategories recursively, adding selected items
        /// to each timestamp's Base list with the same ID-and-type rule; nothing is sent to the
        /// service here.
        /// </summary>
        public void IterateCatsOnView(WorkflowCategoryViewModel catModel)
        {
            if (catModel.WorkflowDisplayNamesViewModel != null)
            {
                foreach (var wfDisplay in catModel.WorkflowDisplayNamesViewModel)
                {
                    if (wfDisplay.WorkflowVersionsViewModel != null)
                    {
                        foreach (var wfVers in wfDisplay.WorkflowVersionsViewModel)
                        {
                            if (wfDisplay.WorkflowVersionsViewModel != null)
                            {
                                foreach (var ts in wfVers.WorkflowTimestampsViewModel)
                                {
                                    // Base is the model object behind the row, so adding to its
                                    // list changes the data the view shows.
                                    var tsModel = ts.Base;
                                    foreach (var item in ui_uploadControl2.GetSelectedItems())
                                    {
                                        if (tsModel.UsersGroups != null)
                                        {
                                            if (!tsModel.UsersGroups.Any(x => x.ID.Equals(item.ID) && x.GetType().Equals(item.GetType())))
                                                tsModel.UsersGroups.Add(item);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Recursion depth follows the nesting of subcategories in the view model.
            if (catModel.WorkflowSubCategoriesViewModel != null && catModel.WorkflowSubCategoriesViewModel.Count > 0)
            {
                foreach (var cat in catModel.WorkflowSubCategoriesViewModel)
                {
                    IterateCatsOnView(cat);
                }
            }
        }
        /// <summary>
        /// Performs the same merge, logon check and save as ApplyRightsToTimestamp, but walks a
        /// WorkflowCategory tree with its workflows, versions and timestamps, and then recurses
        /// into each subcategory.
        /// </summary>
        public void IterateCatsFromService(WorkflowCategory catModel)
        {
            foreach (var wfDisplay in catModel.WorkflowsDisplayName)
            {
                foreach (var wfVers in wfDisplay.WorkflowVersions)
                {
                    foreach (var ts in wfVers.WorkflowTimestamps)
                    {
                        foreach (var item in ui_uploadControl2.GetSelectedItems())
                        {
                            if (ts.UsersGroups != null)
                            {
                                if (!ts.UsersGroups.Any(x => x.ID.Equals(item.ID) && x.GetType().Equals(item.GetType())))
                                    ts.UsersGroups.Add(item);
                            }
                        }

                        foreach (CClient c in ServiceInterface.GetClientsData())
                        {
                            if (c.ClientName.ToLower().Equals("portal") && ts.UsersGroups != null)
                            {
                                foreach (var item in ts.UsersGroups)
                                {
                                    if (item.GetType() == typeof(GroupChild))
                                    {
                                        var user = (GroupChild)item;
                                        if (user.ChildType == GroupChildType.User && !ServiceInterface.Logon(user.Domain + "\\" + user.Identifier, c.ID))
                                            usersWarning.Add(user.DisplayName);
                                    }
                                    else if (item.GetType() == typeof(GroupContainer))
                                    {
                                        foreach (GroupUserBase child in item.Children)
                                        {
                                            if (child.GetType() != typeof(GroupChild))
                                                continue;

                                            var member = (GroupChild)child;
                                            if (member.ChildType == GroupChildType.User && !ServiceInterface.Logon(member.Domain + "\\" + member.Identifier, c.ID))
                                                usersWarning.Add(member.DisplayName);
                                        }
                                    }
                                }
                            }
                        }

                        ts.Source = ServiceInterface.GetWorkflowTimestamp(ts.ID_Timestamp).Source;
                        ServiceInterface.EditWorkflowTimestamp(ts);

                    }
                }
            }
            // Each subcategory is processed with the same merge, check and save before returning.
            if (catModel.WorkflowSubCategories.Count > 0)
            {
                foreach (var cat in catModel.WorkflowSubCategories)
                {
                    IterateCatsFromService(cat);
                }
            }

        }
    }
}
