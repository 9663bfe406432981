/*
 * Lets the user pick a default timestamp of an active workflow from a category tree and hands it
 * back in selectedWorkflow. GetWorkflowsTree decides which categories are visible (all for super
 * admins, otherwise those mapped to permissions whose group contains the current user), wraps the
 * display names and versions behind default timestamps in view models, and links them level by
 * level. Categories and subcategories with no default timestamp anywhere beneath them are then
 * pruned. The tree is built when the window loads, and the add button accepts only a selected
 * timestamp node.
 */
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using MahApps.Metro.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    public partial class dlgAddWebserviceWf : MetroWindow
    {
        private List<WorkflowCategoryViewModel> workflowsViewModel = new List<WorkflowCategoryViewModel>();
        /// <summary>
        /// Set only when the dialog closes with a true result; otherwise it keeps its previous
        /// value.
        /// </summary>
        public WorkflowTimestampViewModel selectedWorkflow;

        public dlgAddWebserviceWf()
        {
            InitializeComponent();

            Title = LMC.Word["add_webservice", LMC.TranslateTypes.UpperFirstLetters];
            btnAdd.Text = LMC.Word["add", LMC.TranslateTypes.UpperFirstLetters];
            btnCancelTXT.Text = LMC.Word["cancel", LMC.TranslateTypes.UpperFirstLetters];
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);

            // The tree is built after the theme is applied, and every load queries the service
            // again.
            W_treeWorkflows.ItemsSource = GetWorkflowsTree();
        }

        public static List<WorkflowCategoryViewModel> GetWorkflowsTree()
        {
            string currentUser = GlobalData.Instance.loggedinUser;
            string currentDomain = GlobalData.Instance.loggedinDomain;
            List<Permission> viewPermisions = new List<Permission>();
            // Super admins skip permission collection, so viewPermisions and categoriesToShow stay
            // empty and the unfiltered category branch below is taken.
            bool isSuperAdmin = ServiceInterface.UserIsSuperAdmin();
            if (!isSuperAdmin)
            {
                //  Get the latest view access permissions
                foreach (Permission permission in ServiceInterface.GetPermisssionsAccess())
                {
                    // A permission counts when the service resolves the current user and domain
                    // into the permission's group.
                    if (ServiceInterface.ParsePermissionRecursive(currentUser, currentDomain, permission.ID_Group))
                    {
                        viewPermisions.Add(permission);
                    }
                }
            }

            #region Get all categories that we have access for

            List<int> categoriesToShow = new List<int>();
            foreach (Permission permission in viewPermisions)
            {
                // A category ID can appear once per permission mapped to it; duplicates only
                // matter to the Contains check, which they do not change.
                categoriesToShow.AddRange(ServiceInterface.GetPermissionCatMapping(permission.ID));
            }

            #endregion

            #region Load All Data And Parse

            //  We have all active (with not drafts) workflows in memory, we should only add the view ones
            List<WorkflowVersionViewModel> versions = new List<WorkflowVersionViewModel>();
            List<WorkflowDisplayNameViewModel> displays = new List<WorkflowDisplayNameViewModel>();
            List<WorkflowCategoryViewModel> categories = new List<WorkflowCategoryViewModel>();

            // Timestamps are sorted by their display name (Parent is the version, Parent.Parent
            // the display name), so display names and versions below are collected in that
            // alphabetical order.
            List<WorkflowTimestamp> timestamps = ServiceInterface.GetActiveWorkflowsTimestamps(false).OrderBy(x => x.Parent.Parent.DisplayName).ToList();

            //  Get all categories that can be seen by user

            if (!isSuperAdmin)
            {
                // Only the categories in this top-level list are checked against categoriesToShow;
                // their subcategories are not filtered here. A non super admin with no matching
                // permission gets no categories at all.
                categories.AddRange(ServiceInterface.GetWorkflowsCategory(false).Select(categ =>
                {
                    return new WorkflowCategoryViewModel(categ, false);
                }).Where(x => categoriesToShow.Distinct().Contains(x.Base.ID_Category)));
            }
            else
            {
                categories.AddRange(ServiceInterface.GetWorkflowsCategory(false).Select(categ =>
                {
                    return new WorkflowCategoryViewModel(categ, false);
                }));
            }

            // Only default timestamps contribute, and each display name and version is added once
            // by ID; for example two default timestamps of one version yield a single version view
            // model.
            foreach (WorkflowTimestamp timestamp in timestamps)
            {
                if (timestamp.IsDefault)
                {
                    WorkflowDisplayName disp = timestamp.Parent.Parent;
                    if (displays.Where(ds => ds.Base.ID_WorkflowDisplayName.Equals(disp.ID_WorkflowDisplayName)).FirstOrDefault() == null)
                    {
                        //  We should add it to display names            
                        displays.Add(new WorkflowDisplayNameViewModel(disp));
                    }

                    WorkflowVersion vers = timestamp.Parent;
                    if (versions.Where(vs => vs.Base.ID_WorkflowVersion.Equals(vers.ID_WorkflowVersion)).FirstOrDefault() == null)
                    {
                        //  We should add it to versions
                        versions.Add(new WorkflowVersionViewModel(vers));
                    }
                }
            }

            // The order matters: versions hang off the display names just attached, and timestamps
            // off those versions, so swapping the calls would leave the lower levels empty.
            foreach (WorkflowCategoryViewModel cat in categories)
            {
                AddSubDisps(cat, displays);
                AddSubVers(cat, versions);
                AddSubTimestamp(cat, timestamps);
            }

            // Top-level categories with no default timestamp in themselves or any subcategory are
            // dropped here.
            List<WorkflowCategoryViewModel> catsToShow = new List<WorkflowCategoryViewModel>();
            foreach (WorkflowCategoryViewModel category in categories)
            {
                if (checkIfContainsActiveTimestamp(category))
                {
                    catsToShow.Add(category);
                }
            }
            #endregion

            return RemoveEmptySubCategories(catsToShow);
        }

        /// <summary>
        /// Prunes subcategories in place, level by level, and returns the same list; the top level
        /// itself is not pruned here.
        /// </summary>
        public static List<WorkflowCategoryViewModel> RemoveEmptySubCategories(List<WorkflowCategoryViewModel> cats)
        {
            foreach (WorkflowCategoryViewModel cat in cats)
            {
                if (cat.WorkflowSubCategoriesViewModel.Count > 0)
                {
                    // Removals are gathered first because removing from a List while enumerating
                    // it with foreach throws.
                    List<WorkflowCategoryViewModel> subcatsToRemove = new List<WorkflowCategoryViewModel>();
                    foreach (WorkflowCategoryViewModel subcat in cat.WorkflowSubCategoriesViewModel)
                    {
                        if (!checkIfContainsActiveTimestamp(subcat))
                        {
                            subcatsToRemove.Add(subcat);
                        }
                    }

                    cat.WorkflowSubCategoriesViewModel.RemoveAll(x => subcatsToRemove.Contains(x));
                }

                if (cat.WorkflowSubCategoriesViewModel.Count > 0)
                {
                    // Recursion runs only into subcategories that survived, so their own empty
                    // subcategories are pruned in turn.
                    RemoveEmptySubCategories(cat.WorkflowSubCategoriesViewModel);
                }
            }

            return cats;
        }

        internal static void AddSubDisps(WorkflowCategoryViewModel cat, List<WorkflowDisplayNameViewModel> displays)
        {
            // Display names are matched to a category by their parent's category ID, and the
            // recursion does the same for every nested subcategory.
            foreach (WorkflowDisplayNameViewModel disp in displays.Where(ds => ds.Base.Parent.ID_Category.Equals(cat.Base.ID_Category)))
            {
                cat.WorkflowDisplayNamesViewModel.Add(disp);
            }

            if (cat.WorkflowSubCategoriesViewModel.Count > 0)
            {
                foreach (WorkflowCategoryViewModel c in cat.WorkflowSubCategoriesViewModel)
                {
                    AddSubDisps(c, displays);
                }
            }
        }

        internal static void AddSubVers(WorkflowCategoryViewModel categori, List<WorkflowVersionViewModel> versions)
        {
            foreach (WorkflowDisplayNameViewModel disp in categori.WorkflowDisplayNamesViewModel)
            {
                // Each display name receives the versions whose parent display name ID equals its
                // own.
                disp.WorkflowVersionsViewModel.AddRange(versions.Where(vs => vs.Base.Parent.ID_WorkflowDisplayName.Equals(disp.Base.ID_WorkflowDisplayName)));
            }

            foreach (WorkflowCategoryViewModel cat in categori.WorkflowSubCategoriesViewModel)
            {
                AddSubVers(cat, versions);
            }
        }

        internal static void AddSubTimestamp(WorkflowCategoryViewModel categori, List<WorkflowTimestamp> timestamps)
        {
            foreach (WorkflowDisplayNameViewModel disp in categori.WorkflowDisplayNamesViewModel)
            {
                foreach (WorkflowVersionViewModel vs in disp.WorkflowVersionsViewModel)
                {
                    // Timestamps are filtered again by version ID and IsDefault, and a new view
                    // model is created for each match, so every version node owns its own
                    // instances.
                    vs.WorkflowTimestampsViewModel.AddRange(timestamps.Where(ts => ts.Parent.ID_WorkflowVersion.Equals(vs.Base.ID_WorkflowVersion) && ts.IsDefault).Select(s => new WorkflowTimestampViewModel(s)));
                }
            }

            foreach (WorkflowCategoryViewModel cat in categori.WorkflowSubCategoriesViewModel)
            {
                AddSubTimestamp(cat, timestamps);
            }
        }

        /// <summary>
        /// Searches depth first and returns true at the first default timestamp in the category or
        /// any subcategory; an empty category returns false.
        /// </summary>
        public static bool checkIfContainsActiveTimestamp(WorkflowCategoryViewModel cat)
        {
            foreach (WorkflowDisplayNameViewModel wfDis in cat.WorkflowDisplayNamesViewModel)
            {
                foreach (WorkflowVersionViewModel wfVer in wfDis.WorkflowVersionsViewModel)
                {
                    foreach (WorkflowTimestampViewModel wfTsVm in wfVer.WorkflowTimestampsViewModel)
                    {
                        if (wfTsVm.Base.IsDefault)
                        {
                            return true;
                        }
                    }
                }
            }

            foreach (WorkflowCategoryViewModel catVm in cat.WorkflowSubCategoriesViewModel)
            {
                if (checkIfContainsActiveTimestamp(catVm))
                {
                    return true;
                }
            }

            return false;
        }

        #region UI Methods

        private void btnAddWorkflow_Click(object sender, RoutedEventArgs e)
        {
            if (W_treeWorkflows.SelectedItem != null)
            {
                // An exact type check: category, display name or version selections fall through
                // to the message and the dialog stays open.
                if (W_treeWorkflows.SelectedItem.GetType() == typeof(WorkflowTimestampViewModel))
                {
                    selectedWorkflow = (WorkflowTimestampViewModel)W_treeWorkflows.SelectedItem;
                    DialogResult = true;
                    Close();
                }
                else
                {
                    System.Windows.MessageBox.Show(LMC.Word["please_select_a_timestamp", LMC.TranslateTypes.OnlyFirst], LMC.Word["info", LMC.TranslateTypes.UpperFirstLetters]);
                }
            }
            else
            {
                System.Windows.MessageBox.Show(LMC.Word["please_select_a_timestamp", LMC.TranslateTypes.OnlyFirst], LMC.Word["info", LMC.TranslateTypes.UpperFirstLetters]);
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // A false result leaves selectedWorkflow untouched.
            DialogResult = false;
            Close();
        }

        #endregion
    }
}
