/*
 * Sets the localized texts of the workflow detail controls, keeps the content grid sized to the
 * main view's frame holder, and builds the permission-filtered workflow tree. GetWorkflowsTree
 * returns the top-level categories. AddSubDisps, AddSubVers and AddSubTimestamp then merge display
 * names, versions and timestamps into a category, skipping ids already present. Each level that is
 * still empty gets one placeholder child built from an empty base object. SelectWorkflowOrFirst
 * walks the finished tree depth first, expanding the ancestors of the node it selects.
 * GetWorkflowsTree also writes the shared static fields categoriesToShow and isUpdating.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using System.Windows.Controls.Primitives;
using System.Xaml;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Xml.XPath;
using System.Runtime.CompilerServices;
using System.Windows.Threading;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;

namespace RALVIDOR.Flowster.Administrator.Pages
{
    /// <summary>
    /// Interaction logic for pgWorkflows.xaml
    /// </summary>
    public partial class pgWorkflows : Page
    {
        /// <summary>
        /// Every caption comes from LMC.Word with a lowercase key and UpperFirstLetters casing,
        /// except the timestamp-id label, the copy buttons and the preview texts, which use
        /// LMC.Phrase with literal phrases. Field labels get a trailing colon. Checkbox and button
        /// captions do not.
        /// </summary>
        private void translateTabControl() 
        {
            taskDetails.Header = LMC.Word["task_details", LMC.TranslateTypes.UpperFirstLetters];

            label2.Content = LMC.Word["name", LMC.TranslateTypes.UpperFirstLetters] + ":";
            label3.Content = LMC.Word["type", LMC.TranslateTypes.UpperFirstLetters] + ":";
            label33.Content = LMC.Word["display_name", LMC.TranslateTypes.UpperFirstLetters] + ":";
            label7.Content = LMC.Word["description", LMC.TranslateTypes.UpperFirstLetters] + ":";
            uiLblComment.Content = LMC.Word["check_in_comment", LMC.TranslateTypes.UpperFirstLetters] + ":";
            uiLblVersion.Content = LMC.Word["version", LMC.TranslateTypes.UpperFirstLetters] + ":";
            uiLblTimestamp.Content = LMC.Word["timestamp", LMC.TranslateTypes.UpperFirstLetters] + ":";
            uiLblGroup.Content = LMC.Word["windows_execution_group", LMC.TranslateTypes.UpperFirstLetters] + ":";
            uiLinuxLblGroup.Content = LMC.Word["linux_execution_group", LMC.TranslateTypes.UpperFirstLetters] + ":";
            // Unlike the field labels above, the three check-out labels get no trailing colon.
            lblCheckOutBy.Content = LMC.Word["check_out_by", LMC.TranslateTypes.UpperFirstLetters];
            lblCheckedOutTimestamp.Content = LMC.Word["checked_out_timestamp", LMC.TranslateTypes.UpperFirstLetters];
            lblCheckOutServer.Content = LMC.Word["checked_out_server", LMC.TranslateTypes.UpperFirstLetters];
            uiChkISDefault.Content = LMC.Word["is_active", LMC.TranslateTypes.UpperFirstLetters];
            uiChkIsExclusiveMode.Content = LMC.Word["is_exclusive_mode", LMC.TranslateTypes.UpperFirstLetters];
            uiChkISAutoStart.Content = LMC.Word["is_auto_start", LMC.TranslateTypes.UpperFirstLetters];
            btnMakeDefault.Content = LMC.Word["toggle_active", LMC.TranslateTypes.UpperFirstLetters];
            btnToogleExclusiveMode.Content = LMC.Word["toggle_exclusive_mode", LMC.TranslateTypes.UpperFirstLetters];
            btnToogleAutostart.Content = LMC.Word["toggle_autostart", LMC.TranslateTypes.UpperFirstLetters];


            paramsTab.Header = LMC.Word["parameters", LMC.TranslateTypes.UpperFirstLetters];

            user_tab.Header = LMC.Word["user_assignment", LMC.TranslateTypes.UpperFirstLetters];
            approval_tab.Header = LMC.Word["approval_details", LMC.TranslateTypes.UpperFirstLetters];
            img_snippetHint.Text = LMC.Word["broken_links_to_snippets_helper", LMC.TranslateTypes.UpperFirstLetters];
            scripts_tab.Header = LMC.Word["scripts", LMC.TranslateTypes.UpperFirstLetters];
            wfSnippet_tab.Header = LMC.Word["linked_workflows", LMC.TranslateTypes.UpperFirstLetters];

            displayNameCol.Header = LMC.Word["display_name", LMC.TranslateTypes.UpperFirstLetters];
            parameterNameCol.Header = LMC.Word["parameter_name", LMC.TranslateTypes.UpperFirstLetters];
            defaultValueCOl.Header = LMC.Word["default_value", LMC.TranslateTypes.UpperFirstLetters];

            profileBtnTxt.Text = LMC.Word["profiles", LMC.TranslateTypes.UpperFirstLetters];
            saveProfileBtnTxt.Text = LMC.Word["save_profile", LMC.TranslateTypes.UpperFirstLetters];
            editParamsTxt.Text = LMC.Word["edit_parameters", LMC.TranslateTypes.UpperFirstLetters];

            scriptNameCol.Header = LMC.Word["script_name", LMC.TranslateTypes.UpperFirstLetters];
            scriptDescriptionCol.Header = LMC.Word["description", LMC.TranslateTypes.UpperFirstLetters];
            typeCol.Header = LMC.Word["type", LMC.TranslateTypes.UpperFirstLetters];
            descriptionCol.Header = LMC.Word["description", LMC.TranslateTypes.UpperFirstLetters];

            btnAddVirtualParameterTxt.Text = LMC.Word["add_virtual_parameter", LMC.TranslateTypes.UpperFirstLetters];
            btnEditVirtualParameterTxt.Text = LMC.Word["edit_virtual_parameter", LMC.TranslateTypes.UpperFirstLetters];
            btnDeleteVirtualParameterTxt.Text = LMC.Word["delete_virtual_parameter", LMC.TranslateTypes.UpperFirstLetters];
            btnEditTxt.Text = LMC.Word["edit", LMC.TranslateTypes.UpperFirstLetters];
            btnDeleteTxt.Text = LMC.Word["delete", LMC.TranslateTypes.UpperFirstLetters];

            lblCollapse.Content = LMC.Word["collapse", LMC.TranslateTypes.UpperFirstLetters];
            lblExpand.Content = LMC.Word["expand", LMC.TranslateTypes.UpperFirstLetters];

            lblUserGroupsAssignment.Content = LMC.Word["users_groups_assignments", LMC.TranslateTypes.UpperFirstLetters];
            txtInfo1.Content = LMC.Word["users_in_subgroups_of_selected_groups_are_also_granted_permissions", LMC.TranslateTypes.UpperFirstLetters];
            btnEditRightsTxt.Text = LMC.Word["edit_rights", LMC.TranslateTypes.UpperFirstLetters];
            uiChkISScheduleDisabled.Content = LMC.Word["is_schedule_disabled", LMC.TranslateTypes.UpperFirstLetters];
            btnScheduleDisabled.Content = LMC.Word["toggle_scheduled_disabled", LMC.TranslateTypes.UpperFirstLetters];

            txtInfo1.Content = LMC.Word["users_in_subgroups_of_selected_groups_are_also_granted_permissions", LMC.TranslateTypes.UpperFirstLetters];
            
            btn_AddScript.Content = LMC.Word["add", LMC.TranslateTypes.UpperFirstLetters];
            btn_DeleteScript.Content = LMC.Word["delete", LMC.TranslateTypes.UpperFirstLetters];
            scriptNameCol.Header = LMC.Word["script_name", LMC.TranslateTypes.UpperFirstLetters];
            scriptDescriptionCol.Header = LMC.Word["description", LMC.TranslateTypes.UpperFirstLetters];

            RoleAssign_tab.Header = LMC.Word["role_assignments", LMC.TranslateTypes.UpperFirstLetters];
            lblApprovalRoleAssignments.Content = LMC.Word["approval_role_assignments", LMC.TranslateTypes.UpperFirstLetters] + ":";
            btnEditRole.Content = LMC.Word["edit_role_assignments", LMC.TranslateTypes.UpperFirstLetters];

            btnTestModeToogle.Content = LMC.Word["toggle_test_mode", LMC.TranslateTypes.UpperFirstLetters];
            btnTestModeConfigure.Content = LMC.Word["configure_test_mode", LMC.TranslateTypes.UpperFirstLetters];
            uiChkIsTestModeEnabled.Content = LMC.Word["is_test_mode_enabled", LMC.TranslateTypes.UpperFirstLetters];



            // Only this label mixes a fixed English word with a translated phrase.
            label333.Content = "Workflow " + LMC.Phrase["Timestamp"] + " ID:";
            btn_copy.Content = LMC.Phrase["Copy"];
            btn_copyWFId.Content = LMC.Phrase["Copy"];
            preview_tab.Header = LMC.Phrase["Preview"];
            lb_noPreview.Content = LMC.Phrase["No preview available"];

            // Captions for the three recurrence choices and the persistable-state checkbox and its
            // toggle button.
            cbBoth.Content = LMC.Word["recurrent_and_one_time", LMC.TranslateTypes.UpperFirstLetters];
            cbOneTime.Content = LMC.Word["only_one_time", LMC.TranslateTypes.UpperFirstLetters];
            cbRecurrent.Content = LMC.Word["recurrent", LMC.TranslateTypes.UpperFirstLetters];
            cb_PersistableState.Content = LMC.Word["is_persistable", LMC.TranslateTypes.UpperFirstLetters];
            btnTogglePersistableActivities.Content = LMC.Word["toggle_persistable_state", LMC.TranslateTypes.UpperFirstLetters];
        }

        /// <summary>
        /// Ignores sender and event args and reads the frame holder's current size. For example, a
        /// holder of 1000 by 700 caps the grid at 995 by 680, leaving room for margins inside the
        /// frame.
        /// </summary>
        void mainView_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            ContentGrid.MaxWidth = App.mainView.GridFrameHolder.ActualWidth - 5;
            ContentGrid.MaxHeight = App.mainView.GridFrameHolder.ActualHeight - 20;
        }

        /// <summary> Create tree with workflow structure based on user's permissions.</summary>
        public static List<WorkflowCategoryViewModel> GetWorkflowsTree()
        {
            // User and domain are read once and reused for every group check below.
            string loggedInUser = GlobalData.Instance.loggedinUser;
            string loggedInDomain = GlobalData.Instance.loggedinDomain;

            List<Permission> usedPermissions = new List<Permission>();
            // A super admin skips the permission lookup entirely, so usedPermissions stays empty
            // and no category filter is built.
            bool isSuperAdmin = ServiceInterface.UserIsSuperAdmin();

            if (!isSuperAdmin)
            {
                var permissions = ServiceInterface.GetPermisssionsAccess(); //get list of new permissions
                foreach (var Per in permissions)
                {
                    // A permission is kept only when ParsePermissionRecursive confirms the
                    // logged-in user and domain for the permission's ID_Group.
                    if (ServiceInterface.ParsePermissionRecursive(loggedInUser, loggedInDomain,
                                                                  Per.ID_Group))
                    {
                        //check if logged in user is under group 
                        usedPermissions.Add(Per);
                    }
                }
            }

            // The shared static list is replaced on every call, so it always reflects the most
            // recent tree build.
            categoriesToShow = new List<int>();

            // Category ids from all kept permissions are appended as they come, so one category
            // can appear several times. The filter below copes with that.
            foreach (var Per in usedPermissions)
                categoriesToShow.AddRange(ServiceInterface.GetPermissionCatMapping(Per.ID));

            var workflowsCategories = new List<WorkflowCategoryViewModel>();

            if (!isSuperAdmin)
            {
                // Non-admins see only categories whose ID_Category occurs in categoriesToShow.
                // Distinct does not change the Contains result. With no matching permissions the
                // list ends up empty.
                workflowsCategories.AddRange(ServiceInterface.GetWorkflowsCategory(false).Select(
                    categ => new WorkflowCategoryViewModel(categ, true)).Where(
                        x => categoriesToShow.Distinct().Contains(x.Base.ID_Category)));
            }
            else
            {
                // Super admins get every category returned by GetWorkflowsCategory(false),
                // unfiltered.
                workflowsCategories.AddRange(ServiceInterface.GetWorkflowsCategory(false).Select(
                    categ => new WorkflowCategoryViewModel(categ, true)));
            }

            foreach (var workflowsCategory in workflowsCategories)
            {
                // A category with no display names gets one placeholder wrapping an empty
                // WorkflowDisplayName, so every returned category node holds at least one child.
                if (workflowsCategory.WorkflowDisplayNamesViewModel.Count == 0)
                    workflowsCategory.WorkflowDisplayNamesViewModel.Add(new WorkflowDisplayNameViewModel(new WorkflowDisplayName()));
                // The flag is cleared inside the loop. When no categories are returned it is left
                // as it was.
                isUpdating = false;
            }

            return workflowsCategories;
        }

        /// <summary>
        /// Merges display-name view models into one category. The padding loop also covers displays
        /// that were already present before this call, so every display ends with at least one
        /// version.
        /// </summary>
        internal static void AddSubDisps(WorkflowCategoryViewModel cat, List<WorkflowDisplayNameViewModel> displays)
        {
            // Only displays whose category (Base.Parent) is this category are taken, and an id
            // already present is skipped, so repeated calls add nothing twice.
            foreach (var i in displays.Where(s => s.Base.Parent != null && s.Base.Parent.ID_Category.Equals(cat.Base.ID_Category)))
            {
                if (!cat.WorkflowDisplayNamesViewModel.Any(x => x.Base.ID_WorkflowDisplayName == i.Base.ID_WorkflowDisplayName))
                {
                    cat.WorkflowDisplayNamesViewModel.Add(i);
                }
            }
            // Each display without versions gets a placeholder wrapping an empty WorkflowVersion.
            // SelectWorkflowOrFirst later walks into these.
            foreach (var disp in cat.WorkflowDisplayNamesViewModel)
            {
                if (disp.WorkflowVersionsViewModel.Count == 0)
                    disp.WorkflowVersionsViewModel.Add(new WorkflowVersionViewModel(new WorkflowVersion()));
            }
        }

        /// <summary>
        /// Merges version view models under each display name of the category, matching them by the
        /// version's parent ID_WorkflowDisplayName. Unlike AddSubDisps, it expects every version to
        /// carry a non-null Parent.
        /// </summary>
        internal static void AddSubVers(WorkflowCategoryViewModel categori, List<WorkflowVersionViewModel> versions)
        {
            foreach (WorkflowDisplayNameViewModel disp in categori.WorkflowDisplayNamesViewModel)
            {
                foreach (WorkflowVersionViewModel vs in versions.Where(vs => vs.Base.Parent.ID_WorkflowDisplayName.Equals(disp.Base.ID_WorkflowDisplayName)))
                {
                    // Versions whose ID_WorkflowVersion is already under this display are skipped,
                    // so repeated calls do not duplicate nodes.
                    if (!disp.WorkflowVersionsViewModel.Any(x => x.Base.ID_WorkflowVersion == vs.Base.ID_WorkflowVersion))
                    {
                        disp.WorkflowVersionsViewModel.Add(vs);
                    }
                }
                // Each version still without timestamps gets a placeholder wrapping an empty
                // WorkflowTimestamp. The null-id branch of SelectWorkflowOrFirst relies on this,
                // since it selects the first timestamp of a version.
                foreach (var tts in disp.WorkflowVersionsViewModel)
                {
                    if (tts.WorkflowTimestampsViewModel.Count == 0)
                        tts.WorkflowTimestampsViewModel.Add(new WorkflowTimestampViewModel(new WorkflowTimestamp()));
                }
            }
        }

        /// <summary>
        /// Wraps raw WorkflowTimestamp objects into view models and places them under the version
        /// whose ID_WorkflowVersion equals the timestamp's parent version id. Displays and versions
        /// must already be in place, so this runs after AddSubDisps and AddSubVers.
        /// </summary>
        internal static void AddSubTimestamp(WorkflowCategoryViewModel categori, List<WorkflowTimestamp> timestamps)
        {
            foreach (WorkflowDisplayNameViewModel disp in categori.WorkflowDisplayNamesViewModel)
            {
                foreach (WorkflowVersionViewModel vs in disp.WorkflowVersionsViewModel)
                {
                    // The query is lazy, so each Any check sees timestamps added earlier in this
                    // same loop. An id that appears twice in the input is therefore added only
                    // once.
                    foreach (var ts in timestamps.Where(
                        s => s.Parent.ID_WorkflowVersion.Equals(vs.Base.ID_WorkflowVersion)
                            && !vs.WorkflowTimestampsViewModel.Any(x => x.Base.ID_Timestamp == s.ID_Timestamp)).Select(
                            s => new WorkflowTimestampViewModel(s)))
                    {
                        // Repeats the filter's id test against the collection as it stands at the
                        // moment of adding.
                        if (!vs.WorkflowTimestampsViewModel.Any(x => x.Base.ID_Timestamp == ts.Base.ID_Timestamp))
                        {
                            vs.WorkflowTimestampsViewModel.Add(ts);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Passing null as the type makes the search treat workflowID as a timestamp id. For
        /// example, id 42 selects the timestamp with ID_Timestamp 42 under whichever version holds
        /// it. Only top-level items of W_treeWorkflows that are category view models are searched.
        /// </summary>
        internal bool SelectLastWorkflow(int workflowID)
        {
            return SelectWorkflowOrFirst(workflowID, null, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
        }

        /// <summary>
        /// Search for given type by passed id in tree structure of elements.
        /// </summary>
        /// <param name="id">either WorkflowCategory id or WorkflowDisplayName id or WorkflowVersion id or WorkflowTimestamp id</param>
        internal bool SelectWorkflowOrFirst(int? id, object whatToSelectType, List<WorkflowCategoryViewModel> items)
        {
            // The search is depth first. At each category it checks the category itself, then its
            // display names, their versions and timestamps, and only then its subcategories. The
            // first match wins and ends the search with true.
            foreach (WorkflowCategoryViewModel workflowCategory in items)
            {
                // The level to match is picked by the runtime type of whatToSelectType, so callers
                // pass an instance such as a WorkflowCategory object, not a Type. A category is
                // selected without expanding anything above it.
                if (whatToSelectType is WorkflowCategory)
                    if (workflowCategory.Base.ID_Category.Equals(id))
                    {
                        workflowCategory.IsSelected = true;
                        return true;
                    }

                foreach (WorkflowDisplayNameViewModel workflowDisp in workflowCategory.WorkflowDisplayNamesViewModel)
                {
                    if (whatToSelectType is WorkflowDisplayName)
                        if (workflowDisp.Base.ID_WorkflowDisplayName.Equals(id))
                        {
                            // The owning category is expanded so the selected display name sits in
                            // an open branch.
                            workflowCategory.IsNodeExpanded = true;
                            workflowDisp.IsSelected = true;
                            return true;
                        }

                    foreach (WorkflowVersionViewModel workflowVersio in workflowDisp.WorkflowVersionsViewModel)
                    {
                        if (whatToSelectType is WorkflowVersion)
                            if (workflowVersio.Base.ID_WorkflowVersion.Equals(id))
                            {
                                workflowCategory.IsNodeExpanded = true;
                                workflowDisp.IsNodeExpanded = true;
                                workflowVersio.IsSelected = true;
                                return true;
                            }

                        // When an id is given, only this version's timestamps are searched. If
                        // none matches, continue moves to the next version, so the fallback below
                        // never runs while an id is set.
                        if (whatToSelectType is WorkflowTimestamp || whatToSelectType == null)
                        {
                            if (id != null)
                            {
                                var timeStampVM = workflowVersio.WorkflowTimestampsViewModel.Where(p => p.Base.ID_Timestamp.Equals(id)).FirstOrDefault();

                                if (timeStampVM != null)
                                {
                                    workflowCategory.IsNodeExpanded = true;
                                    workflowDisp.IsNodeExpanded = true;
                                    workflowVersio.IsNodeExpanded = true;
                                    timeStampVM.IsSelected = true;
                                    return true;
                                }
                                continue;
                            }
                        }

                        // This is reached only with a null id and a null or timestamp type. It
                        // selects the first timestamp of the first version met, typically the
                        // placeholder or the earliest added timestamp. It depends on every version
                        // holding at least one timestamp.
                        if (whatToSelectType is WorkflowTimestamp || whatToSelectType == null)
                        {
                            workflowCategory.IsNodeExpanded = true;
                            workflowDisp.IsNodeExpanded = true;
                            workflowVersio.IsNodeExpanded = true;
                            workflowVersio.WorkflowTimestampsViewModel.FirstOrDefault().IsSelected = true;
                            return true;
                        }
                    }
                }
                // Subcategories are searched with the same id and type. On success the parent
                // category is marked expanded as well, so the whole path to the selected node is
                // open.
                if (workflowCategory.WorkflowSubCategoriesViewModel.Count > 0)
                    if (SelectWorkflowOrFirst(id, whatToSelectType, workflowCategory.WorkflowSubCategoriesViewModel))
                    {
                        workflowCategory.isNodeExpanded = true;
                        return true;
                    }
            }
            // Returns false when nothing matched, which includes an empty items list and an id of
            // the wrong level.
            return false;
        }
    }
}
