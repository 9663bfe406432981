/*
 * Shows the workflow repository as a lazily loaded tree of categories, subcategories, display
 * names, versions and timestamps, and handles its context-menu actions such as checkout, new
 * workflow, clone, compare, and category add, edit and delete. InitializeWorkflows builds the top
 * level through GetWorkflowsTree, which limits categories to the user's group permissions unless
 * the user is a super admin. Deeper levels load on expansion: ExpandCategory, ExpandDisplayName
 * and ExpandVersion replace blank placeholder children with server data, while isUpdating keeps
 * the expansion handler from reacting to those changes. Services, permission lists and the
 * main-window reference are static, so every instance shares them.
 */
using RALVIDOR.Flowster.Common.Communication;
using RALVIDOR.Flowster.Designer.Classes;
using RALVIDOR.Flowster.Designer.Dialogs;
using RALVIDOR.Flowster.Designer.Models;
using RALVIDOR.Flowster.Designer.Services;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Permissions;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using MahApps.Metro.Controls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using static RALVIDOR.Flowster.Designer.Models.LMC;

namespace RALVIDOR.Flowster.Designer.CustomControls
{
    /// <summary>
    /// Interaction logic for WorkflowsToolbox.xaml
    /// </summary>
    public partial class WorkflowsToolbox : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Set from DesignerCommunication.Instance(this) in the constructor; the checkout calls
        /// below ask DesignerCommunication.Instance(this) again instead of reading this field.
        /// </summary>
        public DesignerCommunication designer;
        public WorkflowRuntime workflowRuntime;
        /// <summary>
        /// Timestamp DTO remembered by W_treeWorkflows_SelectedItemChanged. Every non-Ctrl
        /// selection change replaces it with an empty DTO before a timestamp can be stored. The
        /// read-only checkout, the snippet warning and the clone handler read this field rather
        /// than the current SelectedItem.
        /// </summary>
        private WorkflowTimestampDto m_SelectedWorkflow;
        /// <summary>
        /// The static services are created once, when the type is initialized, and are shared by
        /// every toolbox instance.
        /// </summary>
        private static readonly WfManagementService _wfManagementService = new WfManagementService();
        private static readonly UsersService _usersService = new UsersService();
        /// <summary>
        /// Static initializers run in textual order, so _usersService already exists here and the
        /// permissions service receives that same instance.
        /// </summary>
        private static readonly PermissionsService _permissionsService = new PermissionsService(_usersService);
        private static readonly ScriptsService _scriptsService = new ScriptsService();
        private static readonly GlobalVariablesService _globalVariablesService = new GlobalVariablesService();
        private static readonly ParametersService _parametersService = new ParametersService();
        /// <summary>
        /// Set to true only for the span of each W_treeWorkflows.Items.Refresh() call that follows
        /// a lazy load or refresh, and reset to false right after it.
        /// </summary>
        public bool lockedMapping = false;
        /// <summary>
        /// Static and shared across instances. When it holds at least one item and Ctrl is down,
        /// the selection handler returns early and does not reset m_SelectedWorkflow.
        /// </summary>
        private static List<WorkflowTimestampViewModel> selectedItems = new List<WorkflowTimestampViewModel>();
        /// <summary>
        /// Category ids that a non-super-admin may see. Each GetWorkflowsTree call rebuilds it, it
        /// stays empty for super admins, and it is passed to the new-workflow and clone dialogs.
        /// </summary>
        private static List<int> categoriesToShow = new List<int>();
        /// <summary>
        /// Display-name ids, stored as strings, gathered from the permission mappings. A timestamp
        /// whose display-name id is listed here gets its checkout menu item disabled and the ribbon
        /// checkout button collapsed.
        /// </summary>
        private static List<string> displayNamesToShow = new List<string>();
        /// <summary>
        /// Holds the text from the last category that hasCheckout found checked out. It is not
        /// cleared here, so it keeps the last non-empty value.
        /// </summary>
        public static string messageCheckout = "";
        /// <summary>
        /// Resolved once, at type initialization, to the first open MainWindow. If no MainWindow is
        /// open at that moment, it stays null for the life of the process.
        /// </summary>
        public static MainWindow mainWin = System.Windows.Application.Current.Windows.OfType<MainWindow>().FirstOrDefault();
        /// <summary>
        /// Gate for InitializeWorkflows, which returns at once while this is false.
        /// BtnRefreshTree_Click opens it only for its own call and then restores the previous
        /// value.
        /// </summary>
        public static bool allow_InitializeWorkflows = false;
        /// <summary>
        /// Cleared after the first InitializeWorkflows run that passes the gate, whether that run
        /// succeeded or failed.
        /// </summary>
        public static bool firstRun = true;
        /// <summary>
        /// Filled from UserIsSuperAdminOrMaster on load and on refresh. It must be set before
        /// GetWorkflowsTree runs, because that method uses it to decide whether permissions are
        /// applied.
        /// </summary>
        private bool _IsSuperAdmin;
        /// <summary>
        /// Root categories bound as the tree's ItemsSource. InitializeWorkflows replaces this
        /// collection. The add and delete handlers rebind ItemsSource to a new copy sorted by
        /// OrderIndex, while this property keeps its own order.
        /// </summary>
        public ObservableCollection<WorkflowCategoryViewModel> items { get; set; }
        public event PropertyChangedEventHandler PropertyChanged;

        // NOTIFY PROPERTY CHANGED METHOD TO UPDATE THE DATA-BINDING
        public void OnPropertyChanged(string propertyName)
        {
            // Skipped when nothing is subscribed, because invoking a null delegate would throw.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public WorkflowsToolbox()
        {
            // The DesignerCommunication instance is obtained before InitializeComponent.
            // DataContext is then set to the control itself, so XAML bindings resolve against its
            // own members.
            designer = DesignerCommunication.Instance(this);
            InitializeComponent();
            this.DataContext = this;
            // Subscribes to a static event, so the runtime holds a reference to this control and
            // calls it on every language change.
            WorkflowRuntime.LanguageRefresher += WorkflowRuntime_LanguageRefresher;
        }

        #region structure of category/workflow selection methods
        /// <summary>
        /// Method used to sort out if the last Wfs can be pre-selected
        /// </summary>
        /// <param name="workflowID">Last Checked In Wf</param>
        /// <returns></returns>
        internal bool SelectLastWorkflow(int workflowID)
        {
            // Searches the loaded tree with a null type, which matches timestamps by id. It
            // returns false and selects nothing when the id is not among the timestamps already
            // loaded.
            return SelectWorkflowOrFirst(workflowID, null, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
        }

        /// <summary>
        /// Clears the category's display names and subcategories and reloads its whole subtree
        /// through ExpandCategory. It then clears the selection and refreshes the tree with
        /// lockedMapping raised, and the busy indicator stays on for the whole sequence.
        /// </summary>
        internal async Task Refresh_Categories(WorkflowCategoryViewModel cat)
        {
            WorkflowCategoryViewModel parent = cat;
            xcedBusy.IsActive = true;
            parent?.WorkflowDisplayNamesViewModel?.Clear();
            parent?.WorkflowSubCategoriesViewModel?.Clear();
            await ExpandCategory(parent);
            UnselectTreeview();
            lockedMapping = true;
            W_treeWorkflows.Items.Refresh();
            lockedMapping = false;
            xcedBusy.IsActive = false;
        }
        /// <summary>
        /// Selects either the Wfs just as created or the first one
        /// </summary>
        /// <param name="id">Id of the item to select</param>
        /// <param name="whatToSelectType">Type of the item to select</param>
        /// <param name="items">ItemsSource</param>
        /// <returns>True if Wf found</returns>
        internal bool SelectWorkflowOrFirst(int? id, object whatToSelectType, List<WorkflowCategoryViewModel> items)
        {
            // Depth-first walk. Each category is tested at category level, then its display names,
            // versions and timestamps, and only after all of those its subcategories. Only the
            // runtime type of whatToSelectType is used, to pick the level; its value is never
            // read. A match expands every ancestor so the selected node is visible.
            foreach (WorkflowCategoryViewModel category in items)
            {
                if (whatToSelectType is WorkflowCategoryDto)
                {
                    if (category.Base.IdCategory.Equals(id))
                    {
                        category.IsSelected = true;
                        return true;
                    }
                }
                foreach (WorkflowDisplayNameViewModel displayName in category.WorkflowDisplayNamesViewModel)
                {
                    if (whatToSelectType is WorkflowDisplayNameDto)
                    {
                        if (displayName.Base.IdWorkflowDisplayName.Equals(id))
                        {
                            category.IsNodeExpanded = true;
                            displayName.IsSelected = true;
                            return true;
                        }
                    }
                    foreach (WorkflowVersionViewModel Version in displayName.WorkflowVersionsViewModel)
                    {
                        if (whatToSelectType is WorkflowVersionDto)
                        {
                            if (Version.Base.IdWorkflowVersion.Equals(id))
                            {
                                category.IsNodeExpanded = true;
                                displayName.IsNodeExpanded = true;
                                Version.IsSelected = true;
                                return true;
                            }
                        }
                        // Timestamp search by id. A version that lacks the timestamp moves on to
                        // the next version through continue, which also skips the fallback below,
                        // so with a non-null id nothing is ever picked by position.
                        if (whatToSelectType is WorkflowTimestampDto || whatToSelectType == null)
                        {
                            if (id != null)
                            {
                                WorkflowTimestampViewModel timestamp = Version.WorkflowTimestampsViewModel.Where(p => p.Base.Id.Equals(id)).FirstOrDefault();
                                if (timestamp == null)
                                    continue;

                                category.IsNodeExpanded = true;
                                displayName.IsNodeExpanded = true;
                                Version.IsNodeExpanded = true;
                                timestamp.IsSelected = true;
                                return true;
                            }
                        }
                        // Reached only when id is null, and then it selects the first timestamp of
                        // the first version met. Example: SelectWorkflowOrFirst(null, null, roots)
                        // expands the first category, display name and version that exist, then
                        // selects that version's first timestamp.
                        if (whatToSelectType is WorkflowTimestampDto || whatToSelectType == null)
                        {
                            category.IsNodeExpanded = true;
                            displayName.IsNodeExpanded = true;
                            Version.IsNodeExpanded = true;
                            Version.WorkflowTimestampsViewModel.FirstOrDefault().IsSelected = true;
                            return true;
                        }
                    }
                }
                // Subcategories are searched recursively. On success this category is expanded as
                // well, so every ancestor up to the root ends up open.
                if (category.WorkflowSubCategoriesViewModel.Count > 0)
                {
                    if (SelectWorkflowOrFirst(id, whatToSelectType, category.WorkflowSubCategoriesViewModel))
                    {
                        category.isNodeExpanded = true;
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion
        /// <summary>
        /// The main Workflows Tree initialization method
        /// </summary>
        /// <returns>The tree structure</returns>
        public async Task<List<WorkflowCategoryViewModel>> GetWorkflowsTree()
        {
            // Stays empty for super admins. The permission loop below then adds nothing, and both
            // show-lists end up empty.
            List<PermissionDto> permissionsForUser = new List<PermissionDto>();
            if (!_IsSuperAdmin)
            {
                // Loads every permission plus the groups of the logged-in user and domain. A
                // permission is kept when its IdGroup contains the id of any of those groups.
                // Example: with groups {4, 9}, a permission whose IdGroup contains 9 is kept.
                var getPermissions = await _permissionsService.GetPermisssions();
                var getGroupsForUser = await _usersService.GetGroupsForUser(GlobalData.Instance.LoggedInUser, GlobalData.Instance.LoggedInDomain, true);
                foreach (PermissionDto p in getPermissions)
                {
                    if (getGroupsForUser.Any(x => p.IdGroup.Contains(x.Id)))
                    {
                        permissionsForUser.Add(p);
                    }
                }
                // Non-super-admins cannot add root categories, so the add button is collapsed for
                // them.
                addNewCategory.Visibility = System.Windows.Visibility.Collapsed;
            }
            // Fresh lists replace the static ones on each call. A dialog that already received the
            // previous list keeps that older instance.
            categoriesToShow = new List<int>();
            displayNamesToShow = new List<string>();
            foreach (PermissionDto per in permissionsForUser)
            {
                // Ids from every permission are appended, so duplicates are possible. The category
                // ids are de-duplicated with Distinct() before the server query; the display-name
                // list is not de-duplicated.
                categoriesToShow.AddRange(await _permissionsService.GetMappedCategoriesForPermission(per.Id));
                displayNamesToShow.AddRange(await GetMappedDisplayNamesForPermission(per.Id));
            }


            List<WorkflowCategoryViewModel> categories = new List<WorkflowCategoryViewModel>();

            if (!_IsSuperAdmin)
            {
                // Non-super-admins receive only the permitted category ids; super admins receive
                // every category.
                categories.AddRange((await WorkflowHelper.GetWorkflowsCategory(false, categoriesToShow.Distinct())).Select(categ => new WorkflowCategoryViewModel(categ, true)));
            }
            else
            {
                categories.AddRange((await WorkflowHelper.GetWorkflowsCategory(false)).Select(categ => new WorkflowCategoryViewModel(categ, true)));
            }
            foreach (WorkflowCategoryViewModel cat in categories)
            {
                // An empty category gets one display name built from an empty DTO. Its blank
                // DisplayName is the marker that W_treeWorkflows_TreeViewItemExpanded looks for:
                // on the first expansion it removes this placeholder and loads the real children.
                if (cat.WorkflowDisplayNamesViewModel.Count == 0)
                {
                    cat.WorkflowDisplayNamesViewModel.Add(new WorkflowDisplayNameViewModel(new WorkflowDisplayNameDto()));
                }
                // Clearing isUpdating enables the expansion handler. Because it is cleared inside
                // the loop, an empty category list leaves it at its previous value.
                this.isUpdating = false;
            }
            return categories;
        }
        /// <summary>
        /// Initial call to generate the Workflow Hierarchy treeview
        /// </summary>
        public async Task InitializeWorkflows()
        {
            // Returns before touching the busy indicator or firstRun while the static gate is
            // closed.
            if (!allow_InitializeWorkflows)
                return;

            xcedBusy.IsActive = true;
            try
            {
                List<WorkflowCategoryViewModel> categories = await GetWorkflowsTree();
                items = new ObservableCollection<WorkflowCategoryViewModel>(categories);
                // The first root category cannot move further up and the last cannot move further
                // down. The other roots keep what the view-model constructor set.
                if (items.Any())
                {
                    items.First().CanBeMovedUp = false;
                    items.Last().CanBeMovedDown = false;
                }
                // Rebinding to a new collection gives the tree a new default view, so a filter set
                // by txtFilter on the previous view does not carry over.
                W_treeWorkflows.ItemsSource = items;
                W_treeWorkflows.Items.Refresh();
            }
            catch (Exception ex)            
            {
                // Errors go to the application's error handler. The busy indicator is still turned
                // off and firstRun cleared after the catch.
                App.ErrorHasOccurred(ex, "pgWorkflows.InitializeWorkflows");
            }
            firstRun = false;
            xcedBusy.IsActive = false;
        }

        private void bgw_RunWorkerCompletedInitialize(object sender, RunWorkerCompletedEventArgs e)
        {
            Application.Current.Dispatcher.Invoke(new System.Action(() =>
            {
            }), System.Windows.Threading.DispatcherPriority.Background);
        }

        /// <summary>
        /// Sets the global LMC language, which affects every later Phrase and Word lookup, then
        /// retranslates this panel's header.
        /// </summary>
        private void WorkflowRuntime_LanguageRefresher(string languageType)
        {
            Models.LMC.LanguageType = languageType;
            workflowsPanel.Header = Models.LMC.Phrase["Workflows"];
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The theme is applied on every Loaded event. In WPF this event can fire more than
            // once if the control is re-added to the visual tree.
            DesignerThemeManager.ApplyTheme(this);
        }
        /// <summary>
        /// Starts true, so expansion events are ignored until GetWorkflowsTree clears it. The
        /// Expand* loaders raise it while they change the tree, so Expanded events raised in the
        /// meantime are ignored.
        /// </summary>
        bool isUpdating = true;
        //EVENT FOR FORCING THE TREEVIEW TO UPDATE WHEN ''EXPANDING'' A NODE
        private async void W_treeWorkflows_TreeViewItemExpanded(object sender, RoutedEventArgs e)
        {

            // Expanded is a routed event that bubbles up from the node actually expanded.
            // e.OriginalSource is that TreeViewItem, and the type of its DataContext decides which
            // level to load.
            if (!isUpdating && e != null)
            {
                TreeViewItem item = e.OriginalSource as TreeViewItem;
                if (item != null)
                {
                    WorkflowCategoryViewModel cat = item.DataContext as WorkflowCategoryViewModel;
                    if (cat != null)
                    {
                        // A child with a blank DisplayName marks a category that has not been
                        // loaded. The placeholder is removed and the tree refreshed, swallowing
                        // any exception from that first refresh. ExpandCategory then fetches the
                        // real display names and subcategories.
                        if (cat.WorkflowDisplayNamesViewModel.Any(x => string.IsNullOrWhiteSpace(x.Base.DisplayName)))
                        {
                            cat.WorkflowDisplayNamesViewModel.RemoveAll(x => string.IsNullOrWhiteSpace(x.Base.DisplayName));
                            xcedBusy.IsActive = true;
                            UnselectTreeview();
                            lockedMapping = true;
                            try
                            {
                                W_treeWorkflows.Items.Refresh();
                            }
                            catch { }
                            lockedMapping = false;
                            // ExpandCategory also reloads every subcategory below, so a single
                            // expansion loads the whole subtree.
                            await ExpandCategory(cat);
                            UnselectTreeview();
                            lockedMapping = true;
                            W_treeWorkflows.Items.Refresh();
                            lockedMapping = false;
                            xcedBusy.IsActive = false;
                        }
                    }
                    else
                    {
                        WorkflowDisplayNameViewModel displayName = item.DataContext as WorkflowDisplayNameViewModel;
                        if (displayName != null)
                        {
                            // The same lazy-load pattern one level down: a version with a blank
                            // VersionName marks a display name whose versions have not been
                            // fetched.
                            if (displayName.WorkflowVersionsViewModel.Any(x => string.IsNullOrWhiteSpace(x.Base.VersionName)))
                            {
                                displayName.WorkflowVersionsViewModel.RemoveAll(x => string.IsNullOrWhiteSpace(x.Base.VersionName));
                                xcedBusy.IsActive = true;
                                await ExpandDisplayName(displayName);
                                UnselectTreeview();
                                lockedMapping = true;
                                W_treeWorkflows.Items.Refresh();
                                lockedMapping = false;
                                xcedBusy.IsActive = false;
                            }
                        }
                        else
                        {
                            WorkflowVersionViewModel version = item.DataContext as WorkflowVersionViewModel;
                            if (version != null)
                            {
                                // At version level, a timestamp with a blank Filename is the
                                // marker, and ExpandVersion then fetches the real timestamps.
                                if (version.WorkflowTimestampsViewModel.Any(x => string.IsNullOrWhiteSpace(x.Base.Filename)))
                                {
                                    version.WorkflowTimestampsViewModel.RemoveAll(x => string.IsNullOrWhiteSpace(x.Base.Filename));
                                    xcedBusy.IsActive = true;
                                    await ExpandVersion(version);
                                    UnselectTreeview();
                                    lockedMapping = true;
                                    W_treeWorkflows.Items.Refresh();
                                    lockedMapping = false;
                                    xcedBusy.IsActive = false;
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Method that gets the Workflows in the mapped(selected) category recursively
        /// </summary>
        /// <param name="category">Mapped Category</param>
        private async Task ExpandCategory(WorkflowCategoryViewModel category)

        {
            #region Optimization(Manual U2F selection)
            // Two server lists are combined: the display names of this category and its
            // first-level subcategories. WorkflowHelper.AddSubDisps attaches both to the category.
            List<WorkflowDisplayNameViewModel> workflows = new List<WorkflowDisplayNameViewModel>();
            // Holds display names, ordered by OrderIndex and then DisplayName. The category is
            // named by its name and its parent's id (the REST API matches the category's ParentId).
            List<WorkflowDisplayNameDto> timestamps = (await _wfManagementService.GetDisplayNamesForCategName(category.Base.Name, category.Base.ParentId)).OrderBy(x => x.OrderIndex).ThenBy(x => x.DisplayName).ToList();
            // Only direct children are fetched here; deeper levels come from the recursive calls
            // further down.
            List<WorkflowCategoryViewModel> subcategories = (await _wfManagementService.GetSubCatsFirstLevel(category.Base.IdCategory)).Select(x => new WorkflowCategoryViewModel(x, true)).ToList();

            // DistinctBy keeps the first entry for each DisplayName, so after the sort the entry
            // with the lowest OrderIndex wins. Example: ("Deploy",2), ("Backup",1), ("Deploy",1)
            // sort to Backup(1), Deploy(1), Deploy(2), and Deploy(2) is dropped.
            workflows = timestamps.DistinctBy(x => x.DisplayName).Select(x => new WorkflowDisplayNameViewModel(x)).ToList();
            // isUpdating is raised only around the tree mutation, so the expansion handler ignores
            // events raised in the meantime.
            isUpdating = true;
            WorkflowHelper.AddSubDisps(category, workflows, subcategories);
            isUpdating = false;
            // Work also on subcategories, if any
            if (category.WorkflowSubCategoriesViewModel?.Count == 0) return;
            // Each subcategory is cleared and reloaded recursively, one await after another. Every
            // category in the subtree therefore costs one pair of server calls.
            foreach (WorkflowCategoryViewModel subcategory in category.WorkflowSubCategoriesViewModel)
            {
                subcategory?.WorkflowDisplayNamesViewModel?.Clear();
                subcategory?.WorkflowSubCategoriesViewModel?.Clear();
                await ExpandCategory(subcategory);
            }
            #endregion
        }

        /// <summary>
        /// Tracks whether a node context menu is open. The checkout handlers call this with null
        /// arguments to mark the menu as closed.
        /// </summary>
        private void StackPanel_ContextMenuClosing(object sender, ContextMenuEventArgs e)
        {
            contextMenuClosed = true;
        }

        private bool contextMenuClosed = true;
        /// <summary>
        /// Opening a node context menu only marks the menu as open.
        /// </summary>
        private async void StackPanel_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            contextMenuClosed = false;
            StackPanel stackPanel = sender as StackPanel;

            if (stackPanel != null)
            {
                var contextMenu = stackPanel.ContextMenu;
            }
        }

        /// <summary>
        /// Each mapping row carries a comma-separated list of display-name ids in Item2. The list
        /// is split and empty pieces are dropped. Example: "3,7,,12" yields "3", "7" and "12".
        /// </summary>
        private async Task<List<string>> GetMappedDisplayNamesForPermission(int permissionId)
        {
            List<Tuple<int, string>> dnamesLst = await _permissionsService.GetMappedDisplayNamesForPermission(permissionId);
            List<string> dNames = new List<string>();
            char[] delimiters = new char[] { ',' };

            foreach (Tuple<int, string> t in dnamesLst)
            {
                // Defaults to a single "-1" entry, which is kept when Item2 is null. Item1 of the
                // tuple is not used.
                string[] displayNamesPerPermission = new string[] { "-1" };
                if (t.Item2 != null)
                {
                    displayNamesPerPermission = t.Item2.ToString().Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                }
                dNames.AddRange(displayNamesPerPermission);
            }

            return dNames;
        }

        /// <summary>
        /// Method that gets the versions for the mapped(selected) workflow
        /// </summary>
        /// <param name="displayName">Mapped Workflow</param>
        private async Task ExpandDisplayName(WorkflowDisplayNameViewModel displayName)
        {
             #region Optimization(Manual U2F selection)

            // The server query takes the category name, not an id. The owning category node is
            // therefore first found in the loaded tree through the display name's parent id.
            WorkflowCategoryViewModel category = WorkflowHelper.FindCategory(displayName.Base.Parent.IdCategory, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
            // Versions are de-duplicated by VersionName, keeping the first one the server returns
            // for each name.
            List<WorkflowVersionViewModel> dispNames = (await _wfManagementService.GetVersionsForDisplayName(category.Base.Name, displayName.Base.DisplayName)).DistinctBy(x => x.VersionName).Select(x => new WorkflowVersionViewModel(x)).ToList();
            isUpdating = true;
            // WorkflowHelper.AddSubVers receives the owning category together with the new version
            // view models.
            WorkflowHelper.AddSubVers(category, dispNames);
            isUpdating = false;
            #endregion
        }

        /// <summary>
        /// Method that gets the timestamps for the mapped(selected) version
        /// </summary>
        /// <param name="version">Mapped Version</param>
        private async Task ExpandVersion(WorkflowVersionViewModel version)
        {
            #region Optimization(Manual U2F selection)
            // A version's Parent is its display name and Parent.Parent its category. That category
            // is found in the loaded tree so its name can be used in the query.
            WorkflowCategoryViewModel category = WorkflowHelper.FindCategory(version.Base.Parent.Parent.IdCategory, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
            // Timestamps are filtered on the server by category name and display-name text, then
            // de-duplicated by Id.
            List<WorkflowTimestampDto> timestamps = (await _wfManagementService.GetWorkflowsTimestampsFiltered(category.Base.Name, version.Base.Parent.DisplayName, false)).DistinctBy(x => x.Id).ToList();
            isUpdating = true;
            WorkflowHelper.AddSubTimestamp(category, timestamps);
            isUpdating = false;
            #endregion
        }

        public void UnselectTreeview()
        {
            // Compares types exactly with GetType(), so only these four view-model types are
            // cleared. A null selection does nothing.
            var value = W_treeWorkflows.SelectedItem;
            if (value != null && value.GetType() == typeof(WorkflowCategoryViewModel))
            {
                (value as WorkflowCategoryViewModel).IsSelected = false;
            }
            else if (value != null && value.GetType() == typeof(WorkflowDisplayNameViewModel))
            {
                (value as WorkflowDisplayNameViewModel).IsSelected = false;
            }
            else if (value != null && value.GetType() == typeof(WorkflowVersionViewModel))
            {
                (value as WorkflowVersionViewModel).IsSelected = false;
            }
            else if (value != null && value.GetType() == typeof(WorkflowTimestampViewModel))
            {
                (value as WorkflowTimestampViewModel).IsSelected = false;
            }
        }
        private bool CheckFilePermissions(string fileName)
        {
            string accountName = WindowsIdentity.GetCurrent().Name.ToLower();
            string[] accounts = AllowedAccounts(fileName);
            int administratorsCount = accounts.Count(a => a.ToLower().Contains("administrators"));
            // Returns false when more than one rule names the current account or more than one
            // names an administrators group. One rule of each passes. Example: two rules naming
            // BUILTIN\Administrators and one naming the user give administratorsCount 2, so the
            // result is false. The | operator evaluates both counts.
            return !(accounts.Count(a => a.ToLower().Contains(accountName)) > 1 | administratorsCount > 1);
        }

        private string[] AllowedAccounts(string filePath)
        {
            List<string> a = new List<string>();

            FileInfo fileInfo = new FileInfo(filePath);
            // GetAccessRules(true, true, typeof(NTAccount)) returns both explicit and inherited
            // rules, with identities translated to account names. One name is added per rule, so
            // an account with several rules appears several times.
            AuthorizationRuleCollection acl = fileInfo.GetAccessControl().GetAccessRules(true, true, typeof(NTAccount));
            foreach (FileSystemAccessRule rule in acl)
            {
                a.Add(rule.IdentityReference.Value);
            }

            return a.ToArray();
        }

        #region Filter
        private void txtFilter_TextChanged(object sender, TextChangedEventArgs e)
        {
            UnselectTreeview();
            // Clearing and then reassigning the filter makes the default view of the root
            // collection re-run the predicate against the new text.
            ICollectionView view = CollectionViewSource.GetDefaultView(W_treeWorkflows.ItemsSource);
            view.Filter = null;
            view.Filter = FilterWorkflowsList;
        }

        private bool FilterWorkflowsList(object obj)
        {
            // The default view holds only root categories, so subcategories are reached through
            // the recursion below. Any item that is not a category is hidden.
            if (!(obj is WorkflowCategoryViewModel category))
            {
                return false;
            }

            string searchedText = txtFilter.Text;

            // Blank or whitespace-only text shows every root.
            if (searchedText.Trim().Length == 0)
            {
                return true;
            }

            foreach (var dsp in category.WorkflowDisplayNamesViewModel)
            {
                // Case-insensitive substring match through ToLower(). A match also sets the
                // display name's isSelected field and keeps the root visible. Example: filter
                // "back" matches "Nightly Backup".
                if (dsp.Base.DisplayName != null && dsp.Base.DisplayName.ToLower().Contains(searchedText.ToLower()))
                {
                    if (!dsp.isSelected)
                    {
                        dsp.isSelected = true;
                    }

                    return true;
                }

                // For each display name that does not match, every subcategory is tried
                // recursively. A hit anywhere below keeps this root category visible.
                if (category.WorkflowSubCategoriesViewModel.Count > 0)
                {
                    foreach (WorkflowCategoryViewModel subCat in category.WorkflowSubCategoriesViewModel)
                    {
                        if (FilterWorkflowsList(subCat))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        #endregion
        #region Language Translation Methods

        /// <summary>
        /// Method to translate the context menu of the TreeView
        /// </summary>
        private void itemAssignToCateg_Loaded(object sender, RoutedEventArgs e)
        {
            // The current header text is used as the translation key and is replaced by the
            // translated phrase.
            MenuItem item = (MenuItem)sender;
            string s = Models.LMC.Phrase[item.Header.ToString()];
            item.Header = s;
        }

        private async void checkOut_Loaded(object sender, RoutedEventArgs e)
        {
            MenuItem item = (MenuItem)sender;
            if (item != null)
            {
                // Only timestamp items are adjusted. A timestamp's Parent.Parent is its display
                // name, whose id decides whether checkout is offered. Example: if
                // displayNamesToShow contains "12", checkout is disabled for every timestamp under
                // display name 12.
                if (item.DataContext.GetType() == typeof(WorkflowTimestampViewModel))
                {
                    var m_selectedWorkflow = (item.DataContext as WorkflowTimestampViewModel).Base;
                    int displayNameId = m_selectedWorkflow.Parent.Parent.IdWorkflowDisplayName;
                    if (displayNamesToShow.Contains(displayNameId.ToString()))
                    {
                        item.IsEnabled = false;
                    }
                    else
                    {
                        item.IsEnabled = true;
                    }
                }
            }
        }
        #endregion
        #region CATEGORY CONTEXT MENU ITEM HANDLERS

        #region (Recursive) Category-wise verification calls to check if a WF contains any scheduled/checked-out/approved timestamps
        /// <summary>
        /// Searches this category, then its subcategories depth-first. The first non-empty
        /// HasCheckout text is stored in messageCheckout and ends the search. Only view models that
        /// are already loaded are inspected.
        /// </summary>
        public async Task<bool> hasCheckout(WorkflowCategoryViewModel cat)
        {
            string checkout = cat.HasCheckout();
            if (!string.IsNullOrEmpty(checkout))
            {
                messageCheckout = checkout;
                return await Task.FromResult(true);
            }

            if (cat.WorkflowSubCategoriesViewModel.Count > 0)
            {
                foreach (WorkflowCategoryViewModel s in cat.WorkflowSubCategoriesViewModel)
                {
                    if (await hasCheckout(s))
                    {
                        return await Task.FromResult(true);
                    }
                }
            }

            return await Task.FromResult(false);
        }

        /// <summary>
        /// Asks the server whether any loaded timestamp in this category or in a subcategory takes
        /// part in an approval process, and stops at the first one that does.
        /// </summary>
        public async Task<bool> hasApproval(WorkflowCategoryViewModel cat)
        {
            if (await WorkflowCategoryHasApproval(cat))
            {
                return true;
            }

            if (cat.WorkflowSubCategoriesViewModel.Count > 0)
            {
                foreach (WorkflowCategoryViewModel subCat in cat.WorkflowSubCategoriesViewModel)
                {
                    if (await hasApproval(subCat))
                    {
                        return true;
                    }
                }
            }

            return false;
        }


        #region WORKFLOW APPROVAL METHODS
        /// <summary>
        /// Covers the category's own display names only. hasApproval adds the recursion into
        /// subcategories.
        /// </summary>
        internal async Task<bool> WorkflowCategoryHasApproval(WorkflowCategoryViewModel category)
        {
             #region Optimization(Manual U2F selection)

            foreach (var display in category.WorkflowDisplayNamesViewModel)
            {
                if (await WorkflowDisplaNameHasApproval(display))
                    return true;
            }
            return false;
            #endregion
        }
        internal async Task<bool> WorkflowDisplaNameHasApproval(WorkflowDisplayNameViewModel dsp)
        {
            #region Optimization(Manual U2F selection)

            foreach (var version in dsp.WorkflowVersionsViewModel)
            {
                if (await WorkflowVersionHasApproval(version))
                    return true;
            }
            return false;
            #endregion

        }
        /// <summary>
        /// Method used to check if a workflow is used in an approval process
        /// </summary>
        /// <param name="vrs">version object</param>
        /// <returns>true/false</returns>
        internal async Task<bool> WorkflowVersionHasApproval(WorkflowVersionViewModel vrs)
        {
            #region Optimization(Manual U2F selection)

            // Makes one server call per timestamp, in sequence, and returns on the first timestamp
            // reported as used in an approval process.
            foreach (WorkflowTimestampViewModel comm in vrs.WorkflowTimestampsViewModel)
            {
                if (await _wfManagementService.IsTimestampUsedInApprovalProcess(comm.Base.Id))
                    return true;
            }
            return false;
            #endregion
        }
        #endregion

        /// <summary>
        /// Delegates to the server's CheckCategoryDeleted for the category id. Only a result of 2
        /// is treated as scheduled content; any other value lets deletion continue.
        /// </summary>
        public async Task<bool> hasScheduled(WorkflowCategoryViewModel cat)
        {
            return (await _wfManagementService.CheckCategoryDeleted(cat.Base.IdCategory, true) == 2);

        }

        #region WORKFLOW SCHEDULED METHODS
        private async Task<bool> WorkflowCategoryHasScheduled(WorkflowCategoryViewModel category)
        {
            #region Optimization(Manual U2F selection)

            List<WorkflowScheduleDto> repSc = await _wfManagementService.GetRepetitiveTimestampsScheduledAll();
            List<WorkflowStartParametersDto> totalSc = await GetTimestampsScheduled();
            foreach (var display in category.WorkflowDisplayNamesViewModel)
            {
                if (await WorkflowDisplaNameHasScheduled(display, repSc, totalSc))
                    return true;
            }
            return false;
            #endregion
        }
        /// <summary>
        /// Returns the scheduled timestamp runs that the current user may see. On any exception it
        /// reports the error and returns an empty list.
        /// </summary>
        public async Task<List<WorkflowStartParametersDto>> GetTimestampsScheduled()
        {
            try
            {
                int idGroupChild = GlobalData.Instance.UserId;
                bool isSuperAdmin = await _usersService.UserIsSuperAdminOrMaster(GlobalData.Instance.LoggedInUser, GlobalData.Instance.LoggedInDomain);
                List<WorkflowStartParametersDto> result = await _wfManagementService.GetTimestampsScheduledAll();               
                // Keeps a schedule when it is public (OnlyUserView null or false), when the caller
                // is a super admin, or when it is private to this user. Example: another user's
                // private schedule is dropped unless the caller is a super admin.
                result = result.Where(a => (a.IdGroupChild == idGroupChild && a.OnlyUserView == true)
                    || (isSuperAdmin || a.OnlyUserView == null || a.OnlyUserView == false)).ToList();

                // Non-super-admins also lose public schedules that lie outside their categories
                // and that they do not own.
                if (!isSuperAdmin)
                {
                    List<WorkflowStartParametersDto> deletableScheds = new List<WorkflowStartParametersDto>();
                    List<WorkflowCategoryDto> listCategs = await _wfManagementService.GetCategoriesForUser(idGroupChild, GlobalData.Instance.LoggedInUser, GlobalData.Instance.LoggedInDomain, true);
                    List<WorkflowTimestampDto> allWfTimestamps = new List<WorkflowTimestampDto>();
                    // Collects the timestamps of every category the user can access, with one
                    // server call per category.
                    foreach (var categ in listCategs)
                    {
                        List<WorkflowTimestampDto> wf = await _wfManagementService.GetTimestampsForCategoryCore(categ.IdCategory, idGroupChild, GlobalData.Instance.LoggedInUser, GlobalData.Instance.LoggedInDomain, true);
                        allWfTimestamps.AddRange(wf);
                    }
                    for (int i = 0; i < result.Count; i++)
                    {
                        if (result[i].OnlyUserView == null || result[i].OnlyUserView == false)
                        {
                            // When the user has accessible categories, a public schedule stays if
                            // its timestamp is among them or the user owns it. With no categories,
                            // only the user's own public schedules stay. Private schedules were
                            // already filtered and are not examined here.
                            if (listCategs.Count > 0)
                            {
                                bool remove = true;
                                if (allWfTimestamps.FirstOrDefault(a => a.Id == result[i].TimestampId) != null)
                                {
                                    remove = false;
                                }
                                if (remove == true && result[i].IdGroupChild != idGroupChild)
                                {
                                    deletableScheds.Add(result[i]);
                                }
                            }
                            else
                            {
                                if (result[i].IdGroupChild != idGroupChild)
                                {
                                    deletableScheds.Add(result[i]);
                                }
                            }
                        }
                    }
                    // Removal happens after the index loop, so the list is not shrunk while it is
                    // being walked.
                    foreach (var ds in deletableScheds)
                    {
                        result.Remove(ds);
                    }
                }
                return result.ToList();
            }
            catch (Exception ex)
            {
                App.ErrorHasOccurred(ex, "GetTimestampsScheduled()");
                return new List<WorkflowStartParametersDto>();
            }
        }
        /// <summary>
        /// Stops at the first version that reports a scheduled timestamp. The two schedule lists
        /// are fetched once by the caller and reused for every timestamp.
        /// </summary>
        internal async Task<bool> WorkflowDisplaNameHasScheduled(WorkflowDisplayNameViewModel dsp, List<WorkflowScheduleDto> rep, List<WorkflowStartParametersDto> total)
        {
            #region Optimization(Manual U2F selection)

            foreach (var version in dsp.WorkflowVersionsViewModel)
            {
                if (await WorkflowVersionHasScheduled(version, rep, total))
                    return true;
            }
            return false;
            #endregion

        }
        /// <summary>
        /// Method used to check if a workflow is used in an scheduled process
        /// </summary>
        /// <param name="vrs">version object</param>
        /// <returns>true/false</returns>
        internal async Task<bool> WorkflowVersionHasScheduled(WorkflowVersionViewModel vrs, List<WorkflowScheduleDto> repSc, List<WorkflowStartParametersDto> totalSc)
        {
             #region Optimization(Manual U2F selection)
            foreach (WorkflowTimestampViewModel comm in vrs.WorkflowTimestampsViewModel)
            {
                if (await WorkflowTimestampIsScheduled(comm.Base.Id, repSc, totalSc))
                    return true;
            }
            return false;
            #endregion
        }
        /// <summary>
        /// Repetitive schedules are checked first: any entry whose IdWF equals the timestamp id
        /// blocks it. Otherwise only the first non-repetitive entry for the timestamp is examined,
        /// and it blocks only if its ScheduleTime is later than the local DateTime.Now. Each
        /// blocking case fetches the timestamp to name it in an error box, then returns true.
        /// </summary>
        public async Task<bool> WorkflowTimestampIsScheduled(int timestamp, List<WorkflowScheduleDto> repetitive_sc, List<WorkflowStartParametersDto> timestampsScheduled)
        {
            if (repetitive_sc.FirstOrDefault(a => a.IdWF == timestamp) != null)
            {
                WorkflowTimestampDto ts = await _wfManagementService.GetWorkflowTimestamp(timestamp);
                MessageBox.Show("The timestamp " + ts.Timestamp + " is scheduled (repetitive) and cannot be deleted. Please stop all repetitive workflows", Models.LMC.Phrase["error"], MessageBoxButton.OK, MessageBoxImage.Error);
                return true;
            }

            WorkflowStartParametersDto s = null;
            if ((s = timestampsScheduled.FirstOrDefault(a => a.TimestampId == timestamp)) != null)
            {
                if (s.ScheduleTime != null && s.ScheduleTime > DateTime.Now)
                {
                    WorkflowTimestampDto ts = await _wfManagementService.GetWorkflowTimestamp(timestamp);
                    MessageBox.Show("The timestamp " + ts.Timestamp + " is scheduled (non - repetitive) and cannot be deleted. Please stop all (non - repetitive) workflows", Models.LMC.Phrase["error"], MessageBoxButton.OK, MessageBoxImage.Error);
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region WORKFLOW CHECKOUT METHODS
        /// <summary>
        /// Method will transform cmd args based on readonly checkbox's state(on=Readonly)
        /// </summary>
        /// <param name="existingWorkflow">Timestamp being checked out</param>
        /// <param name="readOnly"></param>
        /// <returns></returns>
        internal async Task<int> CheckoutWorkflowTimestamp(WorkflowTimestampDto existingWorkflow, bool readOnly)
        {
            try
            {
                if (readOnly)
                {
                    await DesignerCommunication.Instance(this).CheckoutWorkflow(existingWorkflow, CommandLineArguments.CheckoutReadOnly, false, existingWorkflow.IsSnippet);
                    await _wfManagementService.AddWorkflowHistoryLog(existingWorkflow.Parent.Parent.IdWorkflowDisplayName, existingWorkflow.Id, GlobalData.Instance.LoggedInDomain + @"\" + GlobalData.Instance.LoggedInUser, "Checked out read only timestamp '" + existingWorkflow.Timestamp.ToString() + "'.");
                }
                else
                {
                    await DesignerCommunication.Instance(this).CheckoutWorkflow(existingWorkflow, CommandLineArguments.CheckOut, false, existingWorkflow.IsSnippet);
                    await _wfManagementService.AddWorkflowHistoryLog(existingWorkflow.Parent.Parent.IdWorkflowDisplayName, existingWorkflow.Id, GlobalData.Instance.LoggedInDomain + @"\" + GlobalData.Instance.LoggedInUser, "Checked out timestamp '" + existingWorkflow.Timestamp.ToString() + "'.");
                }
            }
            catch (Exception ex)
            {
                App.ErrorHasOccurred(ex, "ServiceInterface.CheckoutWorkflowTimestamp()");
            }
            // Every path, success or caught error, ends here and returns -1.
            return -1;
        }
        #endregion

        /// <summary>
        /// Shows input dialog for confirmation
        /// </summary>
        /// <param name="input">Type of deletion: i.e.workflow</param>
        /// <returns></returns>
        private bool GetConfirmationDelete(string input, bool hasChildren)
        {
            // The prompt is assembled from translated fragments: MG269, then the item description,
            // then MG270 only when the item has children, then MG271.
            string message = Models.LMC.Word["MG269", TranslateTypes.UpperFirstLetters] + input;
            if (hasChildren)
            {
                message += Models.LMC.Word["MG270", TranslateTypes.UpperFirstLetters];
            }
            message += Models.LMC.Word["MG271", TranslateTypes.UpperFirstLetters];
            // Yes is the default button. Any answer other than Yes, including closing the box,
            // counts as a refusal.
            MessageBoxResult dlgResult = System.Windows.MessageBox.Show(message, Models.LMC.Phrase["confirmation"], System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question, System.Windows.MessageBoxResult.Yes);

            if (dlgResult == MessageBoxResult.Yes)
                return true;
            return false;
        }
        #endregion
        #endregion

        #region TREEVIEW EXPAND/COLLAPSE METHODS
        /// <summary>
        /// Separately closes the Treeview expand/collapse menu and the context menu
        /// </summary>
        private void CloseContextFromButton()
        {
            // Closes whichever expand or collapse split-button drop-down is open before the tree
            // state changes.
            if(ui_collapse_SptBtn.IsOpen)
                ui_collapse_SptBtn.IsOpen = false;

            if(ui_expand_SptBtn.IsOpen)
                ui_expand_SptBtn.IsOpen = false;
        }
        /// <summary>
        /// Recursive method to handle TreeView expansion/collapse
        /// </summary>
        /// <param name="category">Expand state of the categories</param>
        /// <param name="workflow">Expand state of the workflows</param>
        /// <param name="version">Expand state of the versions</param>
        /// <param name="items"></param>
        private void SetExpandTreeRecursively(bool category, bool workflow, bool version, dynamic items)
        {
            // items is dynamic, so the same method accepts the tree's ItemCollection and a
            // category's subcategory collection; foreach casts each element to
            // WorkflowCategoryViewModel. Timestamps have no expand flag, so only three levels are
            // set, and subcategories receive the same three values.
            foreach (WorkflowCategoryViewModel item in items)
            {
                item.IsNodeExpanded = category;
                foreach (WorkflowDisplayNameViewModel subitem in item.WorkflowDisplayNamesViewModel)
                {
                    subitem.IsNodeExpanded = workflow;
                    foreach (WorkflowVersionViewModel subitem2 in subitem.WorkflowVersionsViewModel)
                    {
                        subitem2.IsNodeExpanded = version;
                    }
                }
                if (item.WorkflowSubCategoriesViewModel.Count > 0)
                    SetExpandTreeRecursively(category, workflow, version, item.WorkflowSubCategoriesViewModel);
            }
        }
        /// <summary>
        /// Generates expand/collapse event methods for TreeView
        /// </summary>
        /// <param name="category">Expand state of the categories</param>
        /// <param name="workflow">Expand state of the workflows</param>
        /// <param name="version">Expand state of the versions</param>
        /// <param name="items"></param>
        private void SetExpandedTree(bool category, bool workflow, bool version, ItemCollection items)
        {
            // Thin wrapper that passes the tree's ItemCollection as the root of the recursion.
            SetExpandTreeRecursively(category, workflow, version, items);
        }


        #region Event Handlers for Expand/Collapse buttons

        //Expand/Collapse handler for COLLAPSE arrow
        #region WORKFLOW COLLAPSE ALL
        //Collapse All Categories and Workflows
        private void btnWfCollapse_Click(object sender, RoutedEventArgs e)
        {
            // (false, false, false): every category, display name and version is closed.
            CloseContextFromButton();
            SetExpandedTree(false, false, false, W_treeWorkflows.Items);
        }
        #endregion
        #region WORKFLOW EXPAND ALL
        //Expand All Categories, Collapse Workflows and Versions
        private void btnWfExpand_Click(object sender, RoutedEventArgs e)
        {
            // (true, false, false): only categories are opened. btnDisplayNameCollapse_Click
            // produces the same state.
            CloseContextFromButton();
            SetExpandedTree(true, false, false, W_treeWorkflows.Items);

        }
        #endregion

        //Expand/Collapse handler for EXPAND arrow
        #region Manual Workflow Expansion Methods
        private void btnDisplayNameExpand_Click(object sender, RoutedEventArgs e)
        {
            // (true, true, false): shows the loaded versions under every display name.
            CloseContextFromButton();
            SetExpandedTree(true, true, false, W_treeWorkflows.Items);
        }

        private void btnDisplayNameCollapse_Click(object sender, RoutedEventArgs e)
        {
            CloseContextFromButton();
            SetExpandedTree(true, false, false, W_treeWorkflows.Items);
        }


        /// <summary>
        /// (true, true, true): opens all three levels, so every loaded timestamp is shown.
        /// </summary>
        private void btnVersionExpand_Click(object sender, RoutedEventArgs e)
        {
            CloseContextFromButton();
            SetExpandedTree(true, true, true, W_treeWorkflows.Items);
        }

        private void btnVersionCollapse_Click(object sender, RoutedEventArgs e)
        {
            // (true, true, false): closes versions while categories and display names stay open.
            CloseContextFromButton();
            SetExpandedTree(true, true, false, W_treeWorkflows.Items);
        }
        #endregion
        #endregion

        private void TreeViewItem_MouseRightButtonDown(object sender, MouseEventArgs e)
        {
            // Focusing the right-clicked item makes WPF select it, so the context-menu handlers,
            // which read W_treeWorkflows.SelectedItem, act on the node under the mouse. Marking
            // the event handled keeps it from reaching handlers on ancestor items.
            TreeViewItem treeItem = sender as TreeViewItem;

            if (treeItem != null)
            {
                treeItem.Focus();
                e.Handled = true;
            }
        }

        // maintain the ability to ctrl+click select multiple timestamps for approvals
        private void W_treeWorkflows_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Ctrl+click with a non-empty selectedItems list returns early. It only updates
            // m_SelectedWorkflow and the ribbon checkout button when the new item is a timestamp.
            if (selectedItems.Count() >= 1)
            {
                if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                {
                    if (W_treeWorkflows.SelectedItem != null && W_treeWorkflows.SelectedItem is WorkflowTimestampViewModel)
                    {
                        m_SelectedWorkflow = ((WorkflowTimestampViewModel)W_treeWorkflows.SelectedItem).Base;
                        int displayNameId = m_SelectedWorkflow.Parent.Parent.IdWorkflowDisplayName;
                        if (displayNamesToShow.Contains(displayNameId.ToString()))
                        {
                            mainWin.uiRibbonBtnHomeCheckOut.Visibility = System.Windows.Visibility.Collapsed;
                        }
                        else
                        {
                            mainWin.uiRibbonBtnHomeCheckOut.Visibility = System.Windows.Visibility.Visible;
                        }
                    }
                    return;
                }
            }
            // Any other selection change first resets m_SelectedWorkflow to an empty DTO.
            // Selecting a category, display name or version therefore leaves no timestamp for the
            // read-only checkout or clone handlers.
            m_SelectedWorkflow = new WorkflowTimestampDto();

            if (W_treeWorkflows.SelectedItem != null && W_treeWorkflows.SelectedItem is WorkflowTimestampViewModel)
            {                
                m_SelectedWorkflow = ((WorkflowTimestampViewModel)W_treeWorkflows.SelectedItem).Base;
                int displayNameId = m_SelectedWorkflow.Parent.Parent.IdWorkflowDisplayName;
                // The ribbon checkout button is collapsed for display names listed in
                // displayNamesToShow. Selecting a non-timestamp leaves its visibility as it was.
                if (displayNamesToShow.Contains(displayNameId.ToString()))
                {
                    mainWin.uiRibbonBtnHomeCheckOut.Visibility = System.Windows.Visibility.Collapsed;
                }
                else
                {
                    mainWin.uiRibbonBtnHomeCheckOut.Visibility = System.Windows.Visibility.Visible;
                }
            }
        }

        #region WORKFLOW CONTEXT MENU

        #region (EXISTING) WORKFLOW CHECKOUT HANDLERS
        //called from wf context menu - on workflow (original)
        public async void ui_menuCheckoutClick(object sender, RoutedEventArgs e)
        {
            // The finally block always resets IsLoading. The tree refresh and the context-menu
            // reset after it run only when the try block completes without returning early.
            mainWin.IsLoading = true;

            try
            {
                // Path.GetTempPath() is created if it does not exist, and its ACL is then checked.
                // A failed check shows the MG291 message with the path, and the checkout still
                // goes on.
                string tempPath = Path.GetTempPath();
                if (!Directory.Exists(tempPath))
                {
                    Directory.CreateDirectory(tempPath);
                }

                if (!CheckFilePermissions(tempPath))
                {
                    MessageBox.Show(Models.LMC.Word["MG291", TranslateTypes.UpperFirstLetters] + tempPath, Models.LMC.Phrase["error"], MessageBoxButton.OK, MessageBoxImage.Error);
                }

                WorkflowTimestampViewModel timestampVM = W_treeWorkflows.SelectedItem as WorkflowTimestampViewModel;
                // The timestamp is fetched again, so the checkout state used below is current
                // rather than the copy cached in the tree. A null result is reported as no longer
                // existing, and InitializeWorkflows is asked to rebuild the tree; that call does
                // nothing while the static gate is closed.
                WorkflowTimestampDto wfTimestamp = await _wfManagementService.GetWorkflowTimestamp(timestampVM.Base.Id);
                if (wfTimestamp == null)
                {
                    MessageBox.Show("The selected workflow does not exist anymore.", Models.LMC.Phrase["error"], MessageBoxButton.OK, MessageBoxImage.Error);
                    await InitializeWorkflows();
                    return;
                }

                // An open local editor on this timestamp in CheckOut mode blocks a second writable
                // checkout. Local read-only copies do not block it.
                if (mainWin.localWorkflows.Any(x => x.workflowRuntime.WorkflowTimestampID == wfTimestamp.Id && x.workflowRuntime.CheckoutMode == CommandLineArguments.CheckOut.ToString()))
                {
                    MessageBox.Show("The selected workflow is already checked out.", Models.LMC.Phrase["error"], MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                WorkflowTimestampViewModel newVM = new WorkflowTimestampViewModel(wfTimestamp);
                // A non-empty CheckoutString on the freshly built view model means other checkouts
                // exist. If the user answers Yes, every checkout flag listed on the tree's copy of
                // the timestamp is removed before checking out.
                string errorString = newVM.CheckoutString;
                if (!string.IsNullOrEmpty(errorString))
                {
                    if (MessageBox.Show(Models.LMC.Word["MG289", TranslateTypes.UpperFirstLetters] + Environment.NewLine + errorString + Environment.NewLine + Models.LMC.Word["MG290", TranslateTypes.UpperFirstLetters], Models.LMC.Phrase["warning"], MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                    {
                        foreach (var checkout in timestampVM.Base.CheckoutUsers)
                        {
                            await _wfManagementService.RemoveCheckoutFlag(checkout.ID);
                        }
                        await CheckoutWorkflowTimestamp(wfTimestamp, false);
                    }
                }
                else if(m_SelectedWorkflow.IsSnippet)
                {
                    // Snippet timestamps need an extra confirmation. The snippet flag is read from
                    // m_SelectedWorkflow, which the selection handler sets.
                    if (MessageBox.Show(Models.LMC.Phrase["Editing the Workflow Snippet will affect all the workflows that use it. Do you wish to continue?"], Models.LMC.Phrase["warning"], MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                    {
                        await CheckoutWorkflowTimestamp(wfTimestamp, false);
                    }
                }
                else
                {
                    await CheckoutWorkflowTimestamp(wfTimestamp, false);
                }
                // After the checkout the timestamp is fetched once more, so the tree node shows
                // the updated checkout string and users.
                WorkflowTimestampViewModel newChecko = new WorkflowTimestampViewModel(await _wfManagementService.GetWorkflowTimestamp(timestampVM.Base.Id));
                timestampVM.CheckoutString = newChecko.CheckoutString;
                timestampVM.Base.CheckoutUsers = newChecko.Base.CheckoutUsers;
            }
            finally
            {
                mainWin.IsLoading = false;
            }
            W_treeWorkflows.Items.Refresh();
            StackPanel_ContextMenuClosing(null, null);
        }

        //Cogs-set/DisplayName(RW)-level option for refreshing category-wide collection of versions and timestamps for individual workflow
        private async void ui_menuDisplayNameRefresh_Click(object sender, RoutedEventArgs e)
        {
            // Clears the selected display name's versions and reloads them through
            // ExpandDisplayName. It then clears the selection and refreshes the tree with
            // lockedMapping raised.
            if (W_treeWorkflows.SelectedItem != null)
            {
                WorkflowDisplayNameViewModel displayName = W_treeWorkflows.SelectedItem as WorkflowDisplayNameViewModel;
                xcedBusy.IsActive = true;
                displayName.WorkflowVersionsViewModel.Clear();
                await ExpandDisplayName(displayName);
                UnselectTreeview();
                lockedMapping = true;
                W_treeWorkflows.Items.Refresh();
                lockedMapping = false;
                xcedBusy.IsActive = false;
            }
        }

        //Cogs-set/Version-level option for refreshing category-wide collection of timestamps for individual version
        private async void ui_menuVersionRefresh_Click(object sender, RoutedEventArgs e)
        {
            // Same refresh one level down: the selected version's timestamps are cleared and
            // reloaded through ExpandVersion.
            if (W_treeWorkflows.SelectedItem != null)
            {
                WorkflowVersionViewModel version = W_treeWorkflows.SelectedItem as WorkflowVersionViewModel;
                xcedBusy.IsActive = true;
                version.WorkflowTimestampsViewModel.Clear();
                await ExpandVersion(version);
                UnselectTreeview();
                lockedMapping = true;
                W_treeWorkflows.Items.Refresh();
                lockedMapping = false;
                xcedBusy.IsActive = false;
            }
        }

        private async void ui_menuNewWorkflow_Click(object sender, RoutedEventArgs e)
        {
            // Agent availability and runtime groups are stored in static properties of
            // dlgNewWorkflow before the dialog is constructed.
            var hasExecutionAgents = await dlgNewWorkflow.CheckExecutionAgents();
            var runtimesGroups = await dlgNewWorkflow.GetWindowsRuntimeGroups();

            dlgNewWorkflow.AnyWindowsExecutionAgents = hasExecutionAgents;
            dlgNewWorkflow.WindowsRuntimesGroups = runtimesGroups;

            int? idToMap = null;

            // With a category selected, the license limit is checked first and the category is
            // preselected through idToMap; snippet categories skip the limit check. Without a
            // selected category, idToMap stays null.
            if (W_treeWorkflows.SelectedItem != null && W_treeWorkflows.SelectedItem.GetType() == typeof(WorkflowCategoryViewModel))
            {
                WorkflowCategoryDto categ = (W_treeWorkflows.SelectedItem as WorkflowCategoryViewModel).Base;
                if (!await _wfManagementService.CheckWorkflowLimit()  && !categ.IsSnippetCategory)
                {
                    MessageBox.Show(GlobalData.Instance.License.Status == Helpers.LicenseStatusEnum.Expired ? Models.LMC.Word["Wf_limit_reached", TranslateTypes.UpperFirstLetters] : string.Format(Models.LMC.Word["MG282", TranslateTypes.UpperFirstLetters], GlobalData.Instance.License.MaxWorkflows), Models.LMC.Phrase["warning"], MessageBoxButton.OK, MessageBoxImage.Warning);

                    return;
                }
                idToMap = categ.IdCategory;

            }

            dlgNewWorkflow dlg = new dlgNewWorkflow(ref W_treeWorkflows, _wfManagementService, _usersService, _IsSuperAdmin, categoriesToShow, idToMap);

            dlg.ShowDialog();
            if (dlg.newWfTimespamp != null)
            {
                // The limit is checked again after the dialog, against the category the new
                // timestamp ends up in, reached as Parent.Parent.Parent.
                if (!await _wfManagementService.CheckWorkflowLimit() && !dlg.newWfTimespamp.Parent.Parent.Parent.IsSnippetCategory)
                {
                    MessageBox.Show(GlobalData.Instance.License.Status == Helpers.LicenseStatusEnum.Expired ? Models.LMC.Word["Wf_limit_reached", TranslateTypes.UpperFirstLetters] : string.Format(Models.LMC.Word["MG282", TranslateTypes.UpperFirstLetters], GlobalData.Instance.License.MaxWorkflows), Models.LMC.Phrase["warning"], MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;

                }

                // The server returns the new id, and any value above -1 is taken as success. The
                // new timestamp is then fetched and opened with the CheckOut argument.
                int newTsId = await _wfManagementService.CreateWorkflowTimestamp(dlg.newWfTimespamp, false);
                if (newTsId > -1)
                {
                    WorkflowTimestampDto timestamp = await _wfManagementService.GetWorkflowTimestamp(newTsId);
                    await DesignerCommunication.Instance(this).CheckoutWorkflow(timestamp, CommandLineArguments.CheckOut, true, dlg.newWfTimespamp.IsSnippet);
                }
            }
        }

        //called from wf context menu - on workflow (original)
        public async void ui_menuCheckoutReadOnlyClick(object sender, RoutedEventArgs e)
        {
            // Uses m_SelectedWorkflow as cached from the selection, without fetching it again.
            // CheckoutWorkflowTimestamp catches its own errors, so IsLoading is reset afterwards.
            mainWin.IsLoading = true;
            await CheckoutWorkflowTimestamp(m_SelectedWorkflow, true);
            mainWin.IsLoading = false;
            StackPanel_ContextMenuClosing(null, null);
        }
        #endregion
        #region CATEGORY CONTEXT MENU ITEM HANDLERS

        private async void ui_menuCategoryRefresh_Click(object sender, RoutedEventArgs e)
        {
            await Category_Refresh();
        }

        private async Task Category_Refresh()
        {

            // Acts only when a category is selected; Refresh_Categories then reloads that
            // category's whole subtree.
            if (W_treeWorkflows.SelectedItem != null && W_treeWorkflows.SelectedItem is WorkflowCategoryViewModel)
            {
                WorkflowCategoryViewModel category = W_treeWorkflows.SelectedItem as WorkflowCategoryViewModel;
                await Refresh_Categories(category);
            }
        }
        /// <summary>
        /// Method to Refresh ONLY the selected item (from the Context Menu)
        /// </summary>
        /// <returns>asynchronous</returns>
        private async Task Refresh_SelectedItem()
        {

            if (W_treeWorkflows.SelectedItem != null)
            {
                dynamic selectedItem = W_treeWorkflows.SelectedItem;
                if (selectedItem is WorkflowCategoryViewModel)
                {
                    WorkflowCategoryViewModel category = W_treeWorkflows.SelectedItem as WorkflowCategoryViewModel;
                    xcedBusy.IsActive = true;
                    category?.WorkflowDisplayNamesViewModel?.Clear();
                    await ExpandCategory(category);
                    UnselectTreeview();
                    lockedMapping = true;
                    W_treeWorkflows.Items.Refresh();
                    lockedMapping = false;
                    xcedBusy.IsActive = false;
                }
                else if (selectedItem is WorkflowDisplayNameViewModel)
                {
                    WorkflowDisplayNameViewModel displayName = W_treeWorkflows.SelectedItem as WorkflowDisplayNameViewModel;
                    xcedBusy.IsActive = true;
                    displayName.WorkflowVersionsViewModel.Clear();
                    await ExpandDisplayName(displayName);
                    UnselectTreeview();
                    lockedMapping = true;
                    W_treeWorkflows.Items.Refresh();
                    lockedMapping = false;
                    xcedBusy.IsActive = false;
                }
                else if (selectedItem is WorkflowVersionViewModel)
                {
                    WorkflowVersionViewModel version = W_treeWorkflows.SelectedItem as WorkflowVersionViewModel;
                    xcedBusy.IsActive = true;
                    version.WorkflowTimestampsViewModel.Clear();
                    await ExpandVersion(version);
                    UnselectTreeview();
                    lockedMapping = true;
                    W_treeWorkflows.Items.Refresh();
                    lockedMapping = false;
                    xcedBusy.IsActive = false;
                }
            }
        }

        public async void ui_menuCategoryDelete_Click(object sender, RoutedEventArgs e)
        {
            // Checks run in this order: checked-out state from the loaded view models, then one
            // server call for scheduled content, then one approval query per loaded timestamp.
            // Each failing check shows a message and stops the deletion.
            if (W_treeWorkflows.SelectedItem != null && W_treeWorkflows.SelectedItem.GetType() == typeof(WorkflowCategoryViewModel))
            {
                try
                {
                    WorkflowCategoryViewModel categVM = (WorkflowCategoryViewModel)W_treeWorkflows.SelectedItem;
                    WorkflowCategoryDto categ = categVM.Base;
                    if (await hasCheckout(categVM))
                    {
                        MessageBox.Show(Models.LMC.Word["MG294", TranslateTypes.UpperFirstLetters], Models.LMC.Phrase["error"], MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;
                    }
                    if (await hasScheduled(categVM))
                    {
                        MessageBox.Show(Models.LMC.Phrase["Category cannot be deleted as it contains scheduled timestamps."]);
                        return;
                    }
                    if (await hasApproval(categVM))
                    {
                        MessageBox.Show(Models.LMC.Phrase["category"] + ":" + categ.Name + Models.LMC.Word["MG281", TranslateTypes.UpperFirstLetters], Models.LMC.Phrase["error"], MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;
                    }
                    else
                    {
                        // The confirmation mentions children only when the category has loaded
                        // display names; subcategories are not counted.
                        if (GetConfirmationDelete("category: " + categ.Name, categVM.WorkflowDisplayNamesViewModel.Any()))
                        {
                            await _wfManagementService.DeleteWorkflowCategory(categ.IdCategory);

                            // A ParentId of -1 marks a root category, which lives in items. Later
                            // siblings have their OrderIndex decremented to close the gap.
                            // Example: deleting index 2 from roots 0 to 4 turns 3 and 4 into 2 and
                            // 3.
                            if (categVM.Base.ParentId == -1)
                            {
                                if (items.Remove(categVM))
                                {
                                    foreach (WorkflowCategoryViewModel i in items.Where(x => x.Base.OrderIndex > categVM.Base.OrderIndex))
                                    {
                                        i.Base.OrderIndex--;
                                    }
                                }

                                // The tree is rebound to a new collection sorted by OrderIndex,
                                // while items keeps its own order.
                                W_treeWorkflows.ItemsSource = new ObservableCollection<WorkflowCategoryViewModel>(items.OrderBy(x => x.Base.OrderIndex));
                            }
                            else
                            {
                                // A subcategory is removed from its parent, which is found in the
                                // loaded tree, and its siblings are renumbered the same way.
                                WorkflowCategoryViewModel parentCategorie = WorkflowHelper.FindCategory(categVM.Base.ParentId, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
                                if (parentCategorie.WorkflowSubCategoriesViewModel.Remove(categVM))
                                {
                                    foreach (WorkflowCategoryViewModel i in parentCategorie.WorkflowSubCategoriesViewModel.Where(x => x.Base.OrderIndex > categVM.Base.OrderIndex))
                                    {
                                        i.Base.OrderIndex--;
                                    }
                                }
                            }
                            W_treeWorkflows.Items.Refresh();
                        }
                    }
                }
                catch (Exception ex)
                {
                    App.ErrorHasOccurred(ex, "WorkflowsToolBox.ui_menuCategoryDelete_Click");
                }
            }
        }

        public async void ui_menuCategoryNewWorkflow_Click(object sender, RoutedEventArgs e)
        {
            if (W_treeWorkflows.SelectedItem != null && W_treeWorkflows.SelectedItem.GetType() == typeof(WorkflowCategoryViewModel))
            {
                WorkflowCategoryDto categ = (W_treeWorkflows.SelectedItem as WorkflowCategoryViewModel).Base;

                // Same flow as ui_menuNewWorkflow_Click, except the selected category is always
                // preselected. Here only ids above 0 count as a created timestamp.
                if (!await _wfManagementService.CheckWorkflowLimit() && !categ.IsSnippetCategory)
                {
                    MessageBox.Show(GlobalData.Instance.License.Status == Helpers.LicenseStatusEnum.Expired ? Models.LMC.Word["Wf_limit_reached", TranslateTypes.UpperFirstLetters] : string.Format(Models.LMC.Word["MG282", TranslateTypes.UpperFirstLetters], GlobalData.Instance.License.MaxWorkflows), Models.LMC.Phrase["warning"], MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }


                var hasExecutionAgents = await dlgNewWorkflow.CheckExecutionAgents();
                var runtimesGroups = await dlgNewWorkflow.GetWindowsRuntimeGroups();

                dlgNewWorkflow.AnyWindowsExecutionAgents = hasExecutionAgents;
                dlgNewWorkflow.WindowsRuntimesGroups = runtimesGroups;
                // SEND NEW WORKFLOW DIALOG TO CHOOSE NAME FOR BOTH WORKFLOW AND VERSION
                dlgNewWorkflow dlg = new dlgNewWorkflow(ref W_treeWorkflows, _wfManagementService, _usersService, _IsSuperAdmin, categoriesToShow, categ.IdCategory);
                dlg.ShowDialog();
                
                if (dlg.newWfTimespamp != null)
                {
                    if (!await _wfManagementService.CheckWorkflowLimit() && !dlg.newWfTimespamp.Parent.Parent.Parent.IsSnippetCategory)
                    {
                        MessageBox.Show(GlobalData.Instance.License.Status == Helpers.LicenseStatusEnum.Expired ? Models.LMC.Word["Wf_limit_reached", TranslateTypes.UpperFirstLetters] : string.Format(Models.LMC.Word["MG282", TranslateTypes.UpperFirstLetters], GlobalData.Instance.License.MaxWorkflows), Models.LMC.Phrase["warning"], MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;
                    }

                    int newTimestampId = await _wfManagementService.CreateWorkflowTimestamp(dlg.newWfTimespamp, false);
                    if (newTimestampId > 0)
                    {
                        WorkflowTimestampDto timestamp = await _wfManagementService.GetWorkflowTimestamp(newTimestampId);
                        await DesignerCommunication.Instance(this).CheckoutWorkflow(timestamp, CommandLineArguments.CheckOut, true, dlg.newWfTimespamp.IsSnippet);
                    }
                }
            }
        }

        public void ui_menuCategoryAddNew_Click(object sender, RoutedEventArgs e)
        {
            // Passing -1 as the parent id creates a root category, matching the ParentId == -1
            // test used on delete.
            dlgCategory dlg = new dlgCategory(-1, _IsSuperAdmin);

            dlg.ShowDialog();
            if (dlg.DialogResult == true)
            {
                // The new root is appended to items and the tree is rebound sorted by OrderIndex,
                // so the root appears where its OrderIndex places it.
                items.Add(new WorkflowCategoryViewModel(dlg.categResult, false));
                W_treeWorkflows.ItemsSource = new ObservableCollection<WorkflowCategoryViewModel>(items.OrderBy(x => x.Base.OrderIndex));
                W_treeWorkflows.Items.Refresh();
            }
            SelectWorkflowOrFirst(dlg.categResult.IdCategory, dlg.categResult, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
        }

        // Edit a category via dialog and bring us back to whichever initial selected item was
        public async void ui_menuCategoryEdit_Click(object sender, RoutedEventArgs e)
        {
            if (W_treeWorkflows.SelectedItem != null && W_treeWorkflows.SelectedItem.GetType() == typeof(WorkflowCategoryViewModel))
            {
                WorkflowCategoryDto categ = (W_treeWorkflows.SelectedItem as WorkflowCategoryViewModel).Base;
                // The dialog edits the DTO through ref. The whole tree is then rebuilt and the
                // edited category selected by id, matched at category level because categ is a
                // WorkflowCategoryDto.
                dlgCategory dlg = new dlgCategory(ref categ, _IsSuperAdmin);

                dlg.ShowDialog();
                await InitializeWorkflows();
                SelectWorkflowOrFirst(categ.IdCategory, categ, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
            }
        }
        #endregion

        #region WORKFLOW TOOLBOX CLONE/COMPARE TIMESTAMPS
        private async void ui_menuWorkflowCompare_Click(object sender, RoutedEventArgs e)
        {
            WorkflowTimestampDto tsp = ((WorkflowTimestampViewModel)W_treeWorkflows.SelectedItem).Base;
            dlgCompareWorkflow workflowDialog = new dlgCompareWorkflow(_wfManagementService, _parametersService);
            // Collects the ids of every category in the loaded tree, subcategories included, so
            // the compare dialog receives the timestamps of all those categories.
            List<int> allMappedWorkflows = GetCategoryItems(W_treeWorkflows.ItemsSource.OfType<WorkflowCategoryViewModel>().ToList()).Select(o => o.IdCategory).ToList();
            workflowDialog.WFTimestamps = await _wfManagementService.GetWorkflowsTimestampsFiltered(null, null, false, allMappedWorkflows);
            workflowDialog.WfTimestamp = tsp;
            workflowDialog.WfDisplayName = tsp.Parent.Parent.DisplayName;
            workflowDialog.ShowDialog();
        }

        /// <summary>
        /// Flattens the tree in pre-order, each parent before its descendants. Example: root A with
        /// child B, B with child C, then root D gives A, B, C, D.
        /// </summary>
        private List<WorkflowCategoryDto> GetCategoryItems(List<WorkflowCategoryViewModel> items)
        {
            List<WorkflowCategoryDto> categories = new List<WorkflowCategoryDto>();
            foreach (WorkflowCategoryViewModel categorie in items)
            {
                categories.Add(categorie.Base);
                categories.AddRange(GetCategoryItems(categorie.WorkflowSubCategoriesViewModel));
            }
            return categories;
        }

        private async void ui_menuCloneWorkflow_Click(object sender, RoutedEventArgs e)
        {
            // The source is fetched fresh, and the license limit is checked against its category
            // unless that is a snippet category.
            WorkflowTimestampDto selectedTimestamp = ((WorkflowTimestampViewModel)W_treeWorkflows.SelectedItem).Base;
            WorkflowTimestampDto tsp = await _wfManagementService.GetWorkflowTimestamp(selectedTimestamp.Id);

            if (!await _wfManagementService.CheckWorkflowLimit() && !tsp.Parent.Parent.Parent.IsSnippetCategory)
            {
                MessageBox.Show(GlobalData.Instance.License.Status == Helpers.LicenseStatusEnum.Expired ? Models.LMC.Word["Wf_limit_reached", TranslateTypes.UpperFirstLetters] : string.Format(Models.LMC.Word["MG282", TranslateTypes.UpperFirstLetters], GlobalData.Instance.License.MaxWorkflows), Models.LMC.Phrase["warning"], MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            dlgCloneWorkflow dlg = new dlgCloneWorkflow(ref W_treeWorkflows, _IsSuperAdmin, categoriesToShow, tsp);

            if (dlg.ShowDialog().Value)
            {
                // Parameters and scripts are read from m_SelectedWorkflow, the timestamp
                // remembered by the selection handler, before the clone is created.
                var parametersGet = await _parametersService.GetParametersFromDB(m_SelectedWorkflow.Id, false);
                var allScripts = await _scriptsService.GetAllScriptsForTimestamp(m_SelectedWorkflow.Id);


                // The limit is checked again for the category chosen in the dialog.
                if (!await _wfManagementService.CheckWorkflowLimit() && !dlg.ClonedWorkflow.Parent.Parent.Parent.IsSnippetCategory)
                {
                    MessageBox.Show(GlobalData.Instance.License.Status == Helpers.LicenseStatusEnum.Expired ? Models.LMC.Word["Wf_limit_reached", TranslateTypes.UpperFirstLetters] : string.Format(Models.LMC.Word["MG282", TranslateTypes.UpperFirstLetters], GlobalData.Instance.License.MaxWorkflows), Models.LMC.Phrase["warning"], MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                mainWin.IsLoading = true;
                try
                {
                    if (dlg.ClonedWorkflow.Parent.Parent.WfDisplayNameTranslations != null && dlg.ClonedWorkflow.Parent.Parent.WfDisplayNameTranslations.Count > 0)
                    {
                        // DisplayName translations are set to the cloned display name, so the clone
                        // does not keep the source's text.
                        dlg.ClonedWorkflow.Parent.Parent.WfDisplayNameTranslations.Where(o => o.TranslationFieldType == DAL.DtoLibrary.Database.Enums.TranslationFieldTypes.DisplayName).ToList().ForEach(o => o.TranslationValue = dlg.ClonedWorkflow.Parent.Parent.DisplayName);
                    }

                    // The second argument is true here, where new workflows pass false. An id
                    // above -1 counts as success and triggers the copying below.
                    int result = await _wfManagementService.CreateWorkflowTimestamp(dlg.ClonedWorkflow, true);
                    if (result > -1)
                    {
                        // Each script mapped to the source is also mapped to the new timestamp id.
                        foreach (var script in allScripts)
                        {
                            await _scriptsService.AddScriptTimestampMapping(script.Id, result);
                        }

                        var newParameters = new List<WorkflowParameterDto>();
                        foreach (var param in parametersGet)
                        {
                            // A new DTO is built field by field, leaving Id at its default and
                            // pointing IdWfTimestamp at the clone.
                            var parameter = new WorkflowParameterDto
                            {
                                Adfilter = param.Adfilter,
                                Adusprop = param.Adusprop,
                                Config = param.Config,
                                ControlTypeID = param.ControlTypeID,
                                CustomValue = param.CustomValue,
                                DataSource = param.DataSource,
                                DataSourceType = param.DataSourceType,
                                DefaultValue = param.DefaultValue,
                                Dependents = param.Dependents,
                                DependsOn = param.DependsOn,
                                Description = param.Description,
                                DisplayName = param.DisplayName,
                                DisplaySentValues = param.DisplaySentValues,
                                IdWfParameterGroup = param.IdWfParameterGroup,
                                InputScript = param.InputScript,
                                InputVariable = param.InputVariable,
                                IsOptional = param.IsOptional,
                                IsPassword = param.IsPassword,
                                IsVirtual = param.IsVirtual,
                                JsVariable = param.JsVariable,
                                Ldap = param.Ldap,
                                MaxDateValue = param.MaxDateValue,
                                MinDateValue = param.MinDateValue,
                                Name = param.Name,
                                OrderIndex = param.OrderIndex,
                                OutputScript = param.OutputScript,
                                OutputVariable = param.OutputVariable,
                                ParameterGroup = param.ParameterGroup,
                                ParameterTestValues = param.ParameterTestValues,
                                Today = param.Today,
                                Type = param.Type,
                                Value = param.Value
                            };

                            parameter.IdWfTimestamp = result;
                            newParameters.Add(parameter);
                        }

                        await _parametersService.CopyParameters(newParameters);

                        //map cloned workflow to approval processes
                        var approvalMapping = await _wfManagementService.GetApprovalMapping(m_SelectedWorkflow.Id);
                        // Only an existing approval mapping of the source is copied. Its
                        // ActionTimestamp is repointed to the clone when the clone can be fetched,
                        // and the mapping is then saved.
                        WorkflowTimestampDto timestampByResult = await _wfManagementService.GetWorkflowTimestamp(result);

                        if (approvalMapping != null)
                        {                            
                            if (timestampByResult != null)
                            {
                                approvalMapping.ActionTimestamp = timestampByResult;
                            }
                            await _wfManagementService.SetApprovalMapping(approvalMapping);
                        }

                        // Only the last cloned profile is applied, after its TimestampId is set to
                        // the clone's id.
                        var profiles = dlg.ClonedProfiles;
                        if (profiles.Count > 0)
                        {
                            var profile = profiles.LastOrDefault();
                            if (profile != null)
                            {
                                profile.TimestampId = timestampByResult.Id;
                                await _parametersService.ApplyProfile(profile);
                            }
                        }
#pragma warning disable CS0618
                        await _globalVariablesService.CloneGVDataSourceByTimestampId(result, selectedTimestamp.Id);
#pragma warning restore CS0618
                        // The new timestamp is inserted into the tree and then selected by id
                        // through the timestamp-level search.
                        await WorkflowHelper.CreateTreeViewWorkflow(result, W_treeWorkflows);
                        SelectWorkflowOrFirst(result, null, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
                    }
                }
                finally
                {
                    mainWin.IsLoading = false;
                }
            }
        }

        private List<WorkflowParameterDto> GetParametersList(WorkflowProfileDto profile)
        {
            try
            {
                Dictionary<string, object> result = Helpers.Serialization.DeserializeObject<Dictionary<string, object>>(ASCIIEncoding.ASCII.GetBytes(profile.SerializedXML));
                if (result != null)
                {
                    return (List<WorkflowParameterDto>)result["Parameters"];
                }
                else
                {
                    return Helpers.Serialization.DeserializeObject<List<WorkflowParameterDto>>(ASCIIEncoding.ASCII.GetBytes(profile.SerializedXML));

                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private async void ApplyProfile(List<WorkflowParameterDto> parametersToLoad, WorkflowTimestampDto tsp)
        {
            var parametersGet = await _parametersService.GetParametersFromDB(tsp.Id, false);
            List<WorkflowParameterDto> workflowParameters = parametersGet.OrderBy(a => a.OrderIndex).ToList();
            
            foreach (WorkflowParameterDto param in parametersToLoad)
            {
                if (param.IsVirtual && !workflowParameters.Any(p => p.Name.Equals(param.Name)))
                {
                    param.IdWfTimestamp = tsp.Id;
                    await _parametersService.AddVirtualParameter(param);
                }
            }

            parametersGet = await _parametersService.GetParametersFromDB(tsp.Id, false);
            workflowParameters = parametersGet.OrderBy(a => a.OrderIndex).ToList();

            for (int i = 0; i < workflowParameters.Count(); i++)
            {
                WorkflowParameterDto prm = workflowParameters[i];
                foreach (WorkflowParameterDto param in parametersToLoad)
                {
                    if (prm.Name == param.Name && prm.Type == param.Type)
                    {
                        prm.Config = param.Config;
                        prm.ControlTypeID = param.ControlTypeID;
                        prm.CustomValue = param.CustomValue;
                        if (param.DataSourceType == DataSourceTypeEnum.PS) //Just in case of null exception
                        {
                            WfParameterPowershellDto p = ((WfParameterPowershellDto)((List<object>)param.DataSource).First());
                            p.Username = p.Username ?? "";
                            p.Password = p.Password ?? "";
                            p.Servername = p.Servername ?? "";
                        }

                        prm.DataSource = param.DataSource;
                        prm.DataSourceType = param.DataSourceType;
                        prm.DefaultValue = param.DefaultValue;
                        prm.DependsOn = new Dictionary<int, string>();
                        foreach (var kvp in param.DependsOn)
                        {
                            if (workflowParameters.Any(x => x.Name == kvp.Value))
                            {
                                int depId = workflowParameters.First(x => x.Name == kvp.Value).Id;
                                if (!prm.DependsOn.ContainsKey(depId))
                                {
                                    prm.DependsOn.Add(depId, kvp.Value);
                                }
                                else
                                {
                                    prm.DependsOn[depId] = kvp.Value;
                                }
                            }
                        }
                        prm.ParameterTestValues = param.ParameterTestValues;
                        prm.Description = param.Description;
                        prm.DisplayName = param.DisplayName;
                        prm.IsOptional = param.IsOptional;
                        prm.IsPassword = param.IsPassword;
                        prm.OrderIndex = param.OrderIndex;
                        prm.Value = param.Value;
                    }
                }
            }

            foreach (var group in workflowParameters.GroupBy(x => x.IdWfParameterGroup))
            {
                int order = 1;
                group.OrderBy(x => x.OrderIndex).ToList().ForEach(x => { workflowParameters.First(p => p.Id == x.Id).OrderIndex = order; order++; });
            }

            foreach (WorkflowParameterDto param in workflowParameters)
            {
                await _parametersService.UpdateParameter(param);
                foreach (var paramValue in param.DependsOn)
                {
                    ParameterTestValueDto pTestValue = param.ParameterTestValues.FirstOrDefault(a => a.DependencyId == paramValue.Key);
                    if (pTestValue != null)
                    {
                        ParameterTestValueDto pTestValueToDelete = await _parametersService.GetTestValue(paramValue.Key);
                        if (pTestValueToDelete != null)
                        {
                            await _parametersService.DeleteTestValue(pTestValueToDelete.Id);
                        }
                        await _parametersService.InsertTestValue(pTestValue);
                    }
                }
            }
        }
        #endregion

        #region ADD SUBCAT
        private async void ui_menuAddSubcat_Click(object sender, RoutedEventArgs e)
        {
            // The dialog receives the parent's id and snippet flag. A confirmed result is added to
            // the parent's subcategory list without reloading from the server.
            dynamic selectedItem = W_treeWorkflows.SelectedItem;
            if (selectedItem != null && selectedItem.GetType() == typeof(WorkflowCategoryViewModel))
            {
                WorkflowCategoryViewModel parentCat = selectedItem as WorkflowCategoryViewModel;
                dlgCategory dlg = new dlgCategory(parentCat.Base.IdCategory, _IsSuperAdmin, parentCat.Base.IsSnippetCategory);
                dlg.ShowDialog();
                if (dlg.DialogResult == true)
                {
                    parentCat.WorkflowSubCategoriesViewModel.Add(new WorkflowCategoryViewModel(dlg.categResult, false));
                    W_treeWorkflows.Items.Refresh();
                }
            }
        }
        #endregion
        #endregion
        #endregion
        /// <summary>
        /// Refresh command method for the ribbon
        /// </summary>
        private async void BtnRefreshTree_Click(object sender, RoutedEventArgs e)
        {
            // The super-admin flag is refreshed first because GetWorkflowsTree reads it. The
            // static gate is opened only for this call and then restored, so a gate that was
            // closed stays closed afterwards.
            _IsSuperAdmin = await _usersService.UserIsSuperAdminOrMaster(GlobalData.Instance.LoggedInUser, GlobalData.Instance.LoggedInDomain);
            var temp = allow_InitializeWorkflows;
            allow_InitializeWorkflows = true;
            await InitializeWorkflows();
            allow_InitializeWorkflows = temp;           
            // The other application trees are refreshed one after another once the workflow tree
            // has been rebuilt.
            await App.RefreshGlobalVariablesTree();
            await App.RefreshWorkflowSnippets();
            await App.RefreshFileRepositoryTree();
        }

        /// <summary>
        /// Start of treeview initialization
        /// </summary>
        private async void WorkflowsToolboxLoaded(object sender, RoutedEventArgs e)
        {
            string userName = GlobalData.Instance.LoggedInUser;
            string domain = GlobalData.Instance.LoggedInDomain;
            // _IsSuperAdmin has to be set before InitializeWorkflows, which returns at once unless
            // allow_InitializeWorkflows is already true.
            _IsSuperAdmin = await _usersService.UserIsSuperAdminOrMaster(userName, domain);

            await InitializeWorkflows();
        }
    }
}
