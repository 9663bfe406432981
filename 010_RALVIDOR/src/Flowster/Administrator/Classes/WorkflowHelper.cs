/*
 * Keeps a WPF TreeView of workflow view models in step with the administration service, and saves
 * which tree nodes are expanded to a file in the user's application data folder. The tree has four
 * levels: category (with nested sub-categories), display name, version and timestamp. The Find and
 * Search methods walk the category lists recursively and return the first node whose ID matches,
 * or null. The create, update and move methods fetch one timestamp from ServiceInterface, then
 * find or insert each level in order (category, display name, version, timestamp), and finally
 * refresh the tree's item view. ExpanableTreeContainer loads the saved expansion list when
 * constructed and writes it back only when its Dispose method is called.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using System.Runtime.Serialization;
using System.IO;
using System;

namespace RALVIDOR.Flowster.Administrator.Classes
{
    public class WorkflowHelper
    {
        /// <summary>
        /// For each category it first scans every display name's versions for a matching
        /// ID_WorkflowVersion, then recurses into that category's sub-categories before moving to
        /// the next sibling. The first match in that pre-order wins, and an empty list or no match
        /// gives null.
        /// </summary>
        internal static WorkflowVersionViewModel FindVersion(int id, List<WorkflowCategoryViewModel> items)
        {
            foreach (var itm in items)
            {

                foreach (var display in itm.WorkflowDisplayNamesViewModel)
                {
                    var curVersion = display.WorkflowVersionsViewModel.FirstOrDefault(p => p.Base.ID_WorkflowVersion == id);
                    if (curVersion != null) return curVersion;
                }

                // Leaf categories are skipped here; recursing into an empty list would return null
                // anyway.
                if (itm.WorkflowSubCategoriesViewModel.Count > 0)
                {
                    var curItem = FindVersion(id, itm.WorkflowSubCategoriesViewModel);
                    if (curItem != null)
                    {
                        return curItem;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Uses the same traversal order as FindVersion but stops one level higher, comparing
        /// ID_WorkflowDisplayName on each category's own display names.
        /// </summary>
        internal static WorkflowDisplayNameViewModel FindDisplayName(int id, List<WorkflowCategoryViewModel> items)
        {
            foreach (var itm in items)
            {
                var curDisplayName = itm.WorkflowDisplayNamesViewModel.FirstOrDefault(p => p.Base.ID_WorkflowDisplayName == id);

                if (curDisplayName != null) return curDisplayName;

                if (itm.WorkflowSubCategoriesViewModel.Count > 0)
                {
                    var curItem = FindDisplayName(id, itm.WorkflowSubCategoriesViewModel);
                    if (curItem != null)
                    {
                        return curItem;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Unlike the other finders, this checks every category at the current level before
        /// descending into any of them. Example: roots A(1) and B(2), with A holding child C(3). Id
        /// 2 returns B without recursion. Id 3 misses at root level and is then found while
        /// recursing into A.
        /// </summary>
        internal static WorkflowCategoryViewModel FindCategory(int id, List<WorkflowCategoryViewModel> items)
        {
            var curItm = items.FirstOrDefault(p => p.Base.ID_Category == id);
            if (curItm != null) return curItm;

            foreach (var itm in items)
            {
                if (itm.WorkflowSubCategoriesViewModel.Count > 0)
                {
                    var curItem = FindCategory(id, itm.WorkflowSubCategoriesViewModel);
                    if (curItem != null)
                    {
                        return curItem;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Uses the same walk as FindWorkflow, but returns the underlying WorkflowTimestamp
        /// (search.Base) instead of its view model.
        /// </summary>
        internal static WorkflowTimestamp SearchWorkflow(int id, List<WorkflowCategoryViewModel> items)
        {
            foreach (var itm in items)
            {
                foreach (var p in itm.WorkflowDisplayNamesViewModel)
                {
                    foreach (var v in p.WorkflowVersionsViewModel)
                    {
                        var search = v.WorkflowTimestampsViewModel.FirstOrDefault(wp => wp.Base.ID_Timestamp == id);

                        if (search != null) return search.Base;
                    }
                }

                if (itm.WorkflowSubCategoriesViewModel.Count > 0)
                {
                    var curItem = SearchWorkflow(id, itm.WorkflowSubCategoriesViewModel);
                    if (curItem != null)
                    {
                        return curItem;
                    }
                }
            }

            return null;
        }
        /// <summary>
        /// Matches ID_Timestamp across the whole tree and returns the view model, so callers can
        /// overwrite fields on its Base in place.
        /// </summary>
        internal static WorkflowTimestampViewModel FindWorkflow(int id, List<WorkflowCategoryViewModel> items)
        {
            foreach (var itm in items)
            {
                foreach (var p in itm.WorkflowDisplayNamesViewModel)
                {
                    foreach (var v in p.WorkflowVersionsViewModel)
                    {
                        var search = v.WorkflowTimestampsViewModel.FirstOrDefault(wp => wp.Base.ID_Timestamp == id);

                        if (search != null) return search;
                    }
                }

                if (itm.WorkflowSubCategoriesViewModel.Count > 0)
                {
                    var curItem = FindWorkflow(id, itm.WorkflowSubCategoriesViewModel);
                    if (curItem != null)
                    {
                        return curItem;
                    }
                }
            }

            return null;
        }
        /// <summary>
        /// The service result is navigated upward through Parent: the timestamp's Parent is the
        /// version, Parent.Parent the display name and Parent.Parent.Parent the category. Each
        /// missing ancestor is inserted before the next level is searched, so the later steps
        /// always find a node to add into. The final timestamp is appended without first checking
        /// whether that timestamp ID is already in the tree.
        /// </summary>
        internal static void CreateTreeViewWorkflow(int workflowId, ref TreeView W_treeWorkflows)
        {
            var newWfTimestamp = ServiceInterface.GetWorkflowTimestamp(workflowId);

            // Check for same category, if a new category is created check if it was the root category,
            // if it was create a new root category in the tree, otherwise add it as a sub category to the curernt root category
            var category = FindCategory(newWfTimestamp.Parent.Parent.Parent.ID_Category, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
            // Every lookup rebuilds its search list from W_treeWorkflows.Items, so it sees a
            // category inserted by an earlier step in this method.
            if (category == null)
            {
                // A ParentID of -1 marks a root category. Roots are added by copying the current
                // top-level list, appending the new node and replacing ItemsSource with a new
                // ObservableCollection. Sub-categories are added under their parent instead.
                if (newWfTimestamp.Parent.Parent.Parent.ParentID == -1)
                {
                    // create root category
                    var sublist = W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList();
                    sublist.Add(new WorkflowCategoryViewModel(newWfTimestamp.Parent.Parent.Parent, false));

                    // set new list as itemssource
                    W_treeWorkflows.ItemsSource = new System.Collections.ObjectModel.ObservableCollection<WorkflowCategoryViewModel>(sublist);
                }
                else
                {
                    // Relies on the parent category already being in the tree; its result is
                    // dereferenced directly.
                    var parentCat = FindCategory(newWfTimestamp.Parent.Parent.Parent.ParentID, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
                    parentCat.WorkflowSubCategoriesViewModel.Add(new WorkflowCategoryViewModel(newWfTimestamp.Parent.Parent.Parent, false));
                }
                // Find newly created category
                category = FindCategory(newWfTimestamp.Parent.Parent.Parent.ID_Category, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
            }

            //Check for same display name
            var displayName = FindDisplayName(newWfTimestamp.Parent.Parent.ID_WorkflowDisplayName, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
            if (displayName == null)
            {
                // The new display name goes under the category resolved above, whether it was
                // found or just inserted.
                category.WorkflowDisplayNamesViewModel.Add(new WorkflowDisplayNameViewModel(newWfTimestamp.Parent.Parent));
                // find newly created display name
                displayName = FindDisplayName(newWfTimestamp.Parent.Parent.ID_WorkflowDisplayName, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
            }

            //Check for same version
            var version = FindVersion(newWfTimestamp.Parent.ID_WorkflowVersion, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());

            if (version == null)
            {
                // The version is looked up again by ID afterwards, so the timestamp is added to
                // the node the tree actually holds.
                displayName.AddVersion(newWfTimestamp.Parent);
                version = FindVersion(newWfTimestamp.Parent.ID_WorkflowVersion, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
            }
            version.WorkflowTimestampsViewModel.Add(new WorkflowTimestampViewModel(newWfTimestamp));
            // WorkflowTimestampsViewModel is a plain List<T>, which raises no collection-change
            // notifications. Refresh makes the tree re-read its items.
            W_treeWorkflows.Items.Refresh();
        }
        /// <summary>
        /// Follows the same insertion path as CreateTreeViewWorkflow. Where a level already exists,
        /// it copies the server's values onto that node's Base instead. The timestamp is appended
        /// only when its ID is not found anywhere in the tree.
        /// </summary>
        internal static void UpdateTreeViewWorkflow(int workflowId, ref TreeView W_treeWorkflows)
        {
            var newWfTimestamp = ServiceInterface.GetWorkflowTimestamp(workflowId);

            // Check for same category, if a new category is created check if it was the root category,
            // if it was create a new root category in the tree, otherwise add it as a sub category to the curernt root category
            var category = FindCategory(newWfTimestamp.Parent.Parent.Parent.ID_Category, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
            if (category == null)
            {
                if (newWfTimestamp.Parent.Parent.Parent.ParentID == -1)
                {
                    // create root category
                    var sublist = W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList();
                    sublist.Add(new WorkflowCategoryViewModel(newWfTimestamp.Parent.Parent.Parent, false));

                    // set new list as itemssource
                    W_treeWorkflows.ItemsSource = new System.Collections.ObjectModel.ObservableCollection<WorkflowCategoryViewModel>(sublist);
                }
                else
                {
                    var parentCat = FindCategory(newWfTimestamp.Parent.Parent.Parent.ParentID, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
                    parentCat.WorkflowSubCategoriesViewModel.Add(new WorkflowCategoryViewModel(newWfTimestamp.Parent.Parent.Parent, false));
                }
                // Find newly created category
                category = FindCategory(newWfTimestamp.Parent.Parent.Parent.ID_Category, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
            }
            else
            {
                // Update Category
                category.Base.Name = newWfTimestamp.Parent.Parent.Parent.Name;
                // Only these descriptive fields are copied. ID_Category and ParentID are left
                // alone, so a category whose parent changed on the server stays where it is in the
                // tree.
                category.Base.OrderIndex = newWfTimestamp.Parent.Parent.Parent.OrderIndex;
                category.Base.Description = newWfTimestamp.Parent.Parent.Parent.Description;
                category.Base.Icon = newWfTimestamp.Parent.Parent.Parent.Icon;
                category.Base.IsReadOnly = newWfTimestamp.Parent.Parent.Parent.IsReadOnly;
                category.Base.IsSnippetCategory = newWfTimestamp.Parent.Parent.Parent.IsSnippetCategory;
                category.Base.Level = newWfTimestamp.Parent.Parent.Parent.Level;
            }

            //Check for same display name
            var displayName = FindDisplayName(newWfTimestamp.Parent.Parent.ID_WorkflowDisplayName, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
            if (displayName == null)
            {
                category.WorkflowDisplayNamesViewModel.Add(new WorkflowDisplayNameViewModel(newWfTimestamp.Parent.Parent));
                // find newly created display name
                displayName = FindDisplayName(newWfTimestamp.Parent.Parent.ID_WorkflowDisplayName, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
            }
            else
            {
                //Update Display name 
                displayName.Base.DisplayName = newWfTimestamp.Parent.Parent.DisplayName;
                // Only the display name text and OrderIndex are refreshed on an existing display
                // name.
                displayName.Base.OrderIndex = newWfTimestamp.Parent.Parent.OrderIndex;
            }
            //Check for same version
            var version = FindVersion(newWfTimestamp.Parent.ID_WorkflowVersion, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());

            if (version == null)
            {
                displayName.AddVersion(newWfTimestamp.Parent);
                version = FindVersion(newWfTimestamp.Parent.ID_WorkflowVersion, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
            }
            else
            {
                //Update Version name 
                version.Base.VersionName = newWfTimestamp.Parent.VersionName;
                // Each timestamp's Parent holds its own VersionName value. The new name is written
                // there as well, so timestamps agree with version.Base.
                foreach (var ts in version.WorkflowTimestampsViewModel)
                {
                    ts.Base.Parent.VersionName = newWfTimestamp.Parent.VersionName;
                }
            }
            //Update Timestamp
            var timestamp = FindWorkflow(newWfTimestamp.ID_Timestamp, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
            // The lookup covers the whole tree, not just the resolved version. A timestamp found
            // elsewhere is updated where it sits rather than moved.
            if (timestamp == null)
            {
                version.WorkflowTimestampsViewModel.Add(new WorkflowTimestampViewModel(newWfTimestamp));
            }
            else
            {
                // Update Pointer norifies UI
                timestamp.Base.CheckoutUsers = newWfTimestamp.CheckoutUsers;
                // This is a fixed list of properties. A new WorkflowTimestamp property reaches the
                // tree only if it is added here and in MoveWfInTreeViewWorkflow.
                timestamp.Base.Comment = newWfTimestamp.Comment;
                timestamp.Base.Description = newWfTimestamp.Description;
                timestamp.Base.Filename = newWfTimestamp.Filename;
                timestamp.Base.Icon = newWfTimestamp.Icon;
                timestamp.Base.IDLinuxRuntimeGroup = newWfTimestamp.IDLinuxRuntimeGroup;
                timestamp.Base.IDRuntimeGroup = newWfTimestamp.IDRuntimeGroup;
                timestamp.Base.IsAutostart = newWfTimestamp.IsAutostart;
                timestamp.Base.IsDefault = newWfTimestamp.IsDefault;
                timestamp.Base.IsEnabled = newWfTimestamp.IsEnabled;
                timestamp.Base.IsExclusiveMode = newWfTimestamp.IsExclusiveMode;
                timestamp.Base.IsReadOnly = newWfTimestamp.IsReadOnly;
                timestamp.Base.IsScheduleDisabled = newWfTimestamp.IsScheduleDisabled;
                timestamp.Base.IsSnippet = newWfTimestamp.IsSnippet;
                timestamp.Base.IsTestModeEnabled = newWfTimestamp.IsTestModeEnabled;
                timestamp.Base.RolesApproval = newWfTimestamp.RolesApproval;
                timestamp.Base.ScheduleMode = newWfTimestamp.ScheduleMode;
                timestamp.Base.Screenshot = newWfTimestamp.Screenshot;
                timestamp.Base.Source = newWfTimestamp.Source;
                timestamp.Base.SourceTestMode = newWfTimestamp.SourceTestMode;
                timestamp.Base.Timestamp = newWfTimestamp.Timestamp;
                timestamp.Base.TriggerDependencyOnNext = newWfTimestamp.TriggerDependencyOnNext;
                timestamp.Base.TriggerDependencyOnNextPerGroup = newWfTimestamp.TriggerDependencyOnNextPerGroup;
                timestamp.Base.Type = newWfTimestamp.Type;
                timestamp.Base.UsersGroups = newWfTimestamp.UsersGroups;
            }

            W_treeWorkflows.Items.Refresh();

        }

        /// <summary>
        /// Relocates a workflow's display name from oldCategoryId to the category the server now
        /// reports, then refreshes the timestamp's fields and removes the old entry. Returns
        /// without changes if the service gives null. The old display name is matched by its
        /// DisplayName text, not by ID.
        /// </summary>
        internal static void MoveWfInTreeViewWorkflow(int oldCategoryId, int workflowId, ref TreeView W_treeWorkflows)
        {
            var newWfTimestamp = ServiceInterface.GetWorkflowTimestamp(workflowId);
            if (newWfTimestamp == null) return;

            var oldCategory = FindCategory(oldCategoryId, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());

            var oldDisplayName = oldCategory?.WorkflowDisplayNamesViewModel.FirstOrDefault(x => x.Base.DisplayName == newWfTimestamp.Parent.Parent.DisplayName);

            // Check for same display name
            var displayName = FindDisplayName(newWfTimestamp.Parent.Parent.ID_WorkflowDisplayName, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());

            // Find the new Category
            var category = FindCategory(newWfTimestamp.Parent.Parent.Parent.ID_Category, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());

            // Nodes are restructured only when both the new category and the display name (found
            // by ID anywhere, possibly still in the old category) are present in the tree.
            if (category != null && displayName != null)
            {
                // The new category may already hold a display name with the same text. In that
                // case the old node's versions are merged into it instead of adding a second node.
                var dName = category.WorkflowDisplayNamesViewModel.FirstOrDefault(x => x.Base.DisplayName == displayName.Base.DisplayName);

                if (dName != null && oldDisplayName != null)
                {
                    foreach (var version in oldDisplayName.WorkflowVersionsViewModel)
                    {
                        // Versions are paired by VersionName text. A matching version absorbs the
                        // old timestamps; an unmatched version is moved over whole.
                        var alreadyExistingVersion = dName.WorkflowVersionsViewModel.FirstOrDefault(x => x.Base.VersionName == version.Base.VersionName);
                        if (alreadyExistingVersion != null)
                        {
                            //replace ID
                            version.WorkflowTimestampsViewModel.ForEach(x => x.Base.Parent.ID_WorkflowVersion = alreadyExistingVersion.Base.ID_WorkflowVersion);

                            // Moved timestamps are appended after the ones the existing version
                            // already had.
                            alreadyExistingVersion.WorkflowTimestampsViewModel.AddRange(version.WorkflowTimestampsViewModel);
                        }
                        else
                        {
                            // The version's Parent is re-pointed to the target display name before
                            // the version is added to it.
                            version.Base.Parent.ID_WorkflowDisplayName = dName.Base.ID_WorkflowDisplayName;
                            dName.WorkflowVersionsViewModel.Add(version);
                        }
                    }
                }
                else
                {
                    // Example: old category 5 holds "Invoice", and the server now reports category
                    // 7, which has no "Invoice". dName is null, so the node found by ID is added
                    // to category 7. The removal below then takes "Invoice" out of category 5.
                    category.WorkflowDisplayNamesViewModel.Add(displayName);
                }
            }

            // After the structural move, the timestamp is found again by ID and its fields are
            // refreshed from the server copy.
            var timestamp = FindWorkflow(newWfTimestamp.ID_Timestamp, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
            if (timestamp != null)
            {
                // Update Pointer norifies UI
                timestamp.Base.CheckoutUsers = newWfTimestamp.CheckoutUsers;
                timestamp.Base.Comment = newWfTimestamp.Comment;
                timestamp.Base.Description = newWfTimestamp.Description;
                timestamp.Base.Filename = newWfTimestamp.Filename;
                timestamp.Base.Icon = newWfTimestamp.Icon;
                timestamp.Base.IDLinuxRuntimeGroup = newWfTimestamp.IDLinuxRuntimeGroup;
                timestamp.Base.IDRuntimeGroup = newWfTimestamp.IDRuntimeGroup;
                timestamp.Base.IsAutostart = newWfTimestamp.IsAutostart;
                timestamp.Base.IsDefault = newWfTimestamp.IsDefault;
                timestamp.Base.IsEnabled = newWfTimestamp.IsEnabled;
                timestamp.Base.IsExclusiveMode = newWfTimestamp.IsExclusiveMode;
                timestamp.Base.IsReadOnly = newWfTimestamp.IsReadOnly;
                timestamp.Base.IsScheduleDisabled = newWfTimestamp.IsScheduleDisabled;
                timestamp.Base.IsSnippet = newWfTimestamp.IsSnippet;
                timestamp.Base.IsTestModeEnabled = newWfTimestamp.IsTestModeEnabled;
                timestamp.Base.RolesApproval = newWfTimestamp.RolesApproval;
                timestamp.Base.ScheduleMode = newWfTimestamp.ScheduleMode;
                timestamp.Base.Screenshot = newWfTimestamp.Screenshot;
                timestamp.Base.Source = newWfTimestamp.Source;
                timestamp.Base.SourceTestMode = newWfTimestamp.SourceTestMode;
                timestamp.Base.Timestamp = newWfTimestamp.Timestamp;
                timestamp.Base.TriggerDependencyOnNext = newWfTimestamp.TriggerDependencyOnNext;
                timestamp.Base.TriggerDependencyOnNextPerGroup = newWfTimestamp.TriggerDependencyOnNextPerGroup;
                timestamp.Base.Type = newWfTimestamp.Type;
                timestamp.Base.UsersGroups = newWfTimestamp.UsersGroups;
            }

            if (oldCategory != null)
            {
                // ToList takes a snapshot of the matching display names, so removing them does not
                // alter the sequence being enumerated. All only serves to call Remove on each
                // item, and it stops at the first Remove that returns false.
                oldCategory.WorkflowDisplayNamesViewModel.Where(x => x.Base.DisplayName == newWfTimestamp.Parent.Parent.DisplayName).ToList().All(i => oldCategory.WorkflowDisplayNamesViewModel.Remove(i));
            }
            W_treeWorkflows.Items.Refresh();
        }
    }


    /// <summary>
    /// Holds the saved expand/collapse state of the workflow tree as a list of category entries.
    /// The file path lives in a sub-folder of the roaming application data folder, and that folder
    /// is created if missing. If the file exists it is deserialized with DataContractSerializer.
    /// Any read or format error is logged, and the list stays the empty one created first, because
    /// the assignment happens only after ReadObject succeeds.
    /// </summary>
    internal class ExpanableTreeContainer
    {
        public List<ExpandableCategoryContainer> Tree_Category_List;
        String path;

        public ExpanableTreeContainer()
        {
            Tree_Category_List = new List<ExpandableCategoryContainer>();
            path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TalveNix");
            if (!Directory.Exists(path)) Directory.CreateDirectory(path);
            path = Path.Combine(path, "FlowsterWFTree.dat");

            try
            {
                if (File.Exists(path))
                {
                    using (var sr = new StreamReader(path))
                    {
                        var serializer = new DataContractSerializer(typeof(List<ExpandableCategoryContainer>));

                        Tree_Category_List = (List<ExpandableCategoryContainer>)serializer.ReadObject(sr.BaseStream);
                    }
                }
            }
            catch (Exception exc)
            {
                Logging.LogException(exc, "WorkflowExpandedState.ExpandableTreeContainer()");
            }

        }

        /// <summary>
        /// This is a plain method, not tied to any disposal pattern here; state is saved only when
        /// a caller invokes it. It overwrites the file (append is false), and write or
        /// serialization errors are not caught, so they reach the caller.
        /// </summary>
        public void Dispose()
        {
            using (var sr = new StreamWriter(path, false))
            {
                var serializer = new DataContractSerializer(typeof(List<ExpandableCategoryContainer>));

                serializer.WriteObject(sr.BaseStream, Tree_Category_List);
            }
        }
    }

    /// <summary>
    /// Holds one category's expanded flag and the state of its display names, keyed by Category_ID.
    /// With [Serializable] and no [DataContract], DataContractSerializer stores fields, here the
    /// auto-property backing fields. Renaming a property therefore changes the file format, and old
    /// files then fail to load and are logged. The constructor defaults (ID -1, expanded, empty
    /// list) apply only to objects created in code, because deserialization does not run
    /// constructors.
    /// </summary>
    [Serializable]
    class ExpandableCategoryContainer
    {
        public int Category_ID { get; set; }
        public Boolean Category_IsExpanded { get; set; }
        public List<ExpandableWorkflowDisplayNameContainer> Category_WF_List { get; set; }

        public ExpandableCategoryContainer()
        {
            Category_ID = -1;
            Category_IsExpanded = true;
            Category_WF_List = new List<ExpandableWorkflowDisplayNameContainer>();
        }
    }

    /// <summary>
    /// Display-name state is keyed by the display name text rather than an ID.
    /// </summary>
    [Serializable]
    class ExpandableWorkflowDisplayNameContainer
    {
        public String WF_DisplayName { get; set; }
        public Boolean WF_IsExpanded { get; set; }

        public List<ExpandableWorkflowVersionContainer> WF_Version_List { get; set; }

        public ExpandableWorkflowDisplayNameContainer()
        {
            WF_DisplayName = String.Empty;
            WF_IsExpanded = true;
            WF_Version_List = new List<ExpandableWorkflowVersionContainer>();
        }
    }

    /// <summary>
    /// Version state is keyed by the version's display text, and new entries start expanded.
    /// </summary>
    [Serializable]
    class ExpandableWorkflowVersionContainer
    {
        public String Ver_DisplayName { get; set; }
        public Boolean Ver_IsExpanded { get; set; }

        public ExpandableWorkflowVersionContainer()
        {
            Ver_DisplayName = String.Empty;
            Ver_IsExpanded = true;
        }
    }

    /// <summary>
    /// Wraps one WorkflowTimestamp for binding. Selection and expansion changes raise
    /// PropertyChanged, and a readable checkout summary is built from the timestamp's checkout
    /// users.
    /// </summary>
    public class WorkflowTimestampViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Writing these public fields directly changes state without raising PropertyChanged; the
        /// IsSelected and IsNodeExpanded properties raise it.
        /// </summary>
        public bool isSelected;
        public bool isNodeExpanded;

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            // Copying the event to a local keeps the null check and the invocation on the same
            // delegate, even if a subscriber is removed in between.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        public bool IsNodeExpanded
        {
            get { return isNodeExpanded; }
            set
            {
                isNodeExpanded = value;
                OnPropertyChanged("IsNodeExpanded");
            }
        }
        /// <summary>
        /// The timestamp argument is dereferenced, so it must not be null. CheckoutString is
        /// computed once here; later assignments to Base.CheckoutUsers do not rebuild it. Example:
        /// two checkout users give two lines, each ending in NewLine. Trim removes only the final
        /// newline, leaving one line break between them. Null CheckoutUsers leaves an empty string.
        /// </summary>
        public WorkflowTimestampViewModel(WorkflowTimestamp timestamp)
        {
            Base = timestamp;
            CheckoutString = string.Empty;

            if (timestamp.CheckoutUsers != null)
            {
                foreach (var itm in timestamp.CheckoutUsers)
                {
                    CheckoutString += $"Checkout by {itm.User.DisplayName} on server {itm.MachineName} at {itm.Time}.{Environment.NewLine}";
                }

                CheckoutString = CheckoutString.Trim();
            }

        }
        public string CheckoutString
        {
            get;
            set;
        }
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }
        public WorkflowTimestamp Base { get; set; }
    }

    /// <summary>
    /// Wraps one WorkflowVersion and its timestamp view models for the tree. Expansion and
    /// selection changes are raised through PropertyChanged.
    /// </summary>
    public class WorkflowVersionViewModel : INotifyPropertyChanged
    {
        public bool isNodeExpanded, isSelected;

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Base may be null; WorkflowTimestampsViewModel is always non-null. If wrapping a
        /// timestamp throws, the message goes to the console and the list keeps the timestamps
        /// added before the failure.
        /// </summary>
        public WorkflowVersionViewModel(WorkflowVersion version)
        {
            Base = version;
            WorkflowTimestampsViewModel = new List<WorkflowTimestampViewModel>();
            try
            {
                if (version != null && version.WorkflowTimestamps != null)
                {
                    foreach (var wts in version.WorkflowTimestamps)
                    {
                        WorkflowTimestampsViewModel.Add(new WorkflowTimestampViewModel(wts));
                    }
                }
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
            }
        }
        public List<WorkflowTimestampViewModel> WorkflowTimestampsViewModel { get; set; }

        public bool IsNodeExpanded
        {
            get { return isNodeExpanded; }
            set
            {
                isNodeExpanded = value;
                OnPropertyChanged("IsNodeExpanded");
            }
        }
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }
        /// <summary>
        /// Counts timestamps whose CheckoutString is not empty. Zero gives an empty string, so
        /// callers can test for "nothing checked out". One gives the message saying the operation
        /// is disabled. Two or more give a count message, e.g. 3 gives "There are 3 Workflow
        /// timestamps checked out."
        /// </summary>
        public string HasCheckout()
        {
            var count = WorkflowTimestampsViewModel.Count(x => (!string.IsNullOrEmpty(x.CheckoutString)));
            switch (count)
            {
                case 0: 
                    return string.Empty;
                case 1:
                    return $"There is at least one Workflow timestamp checked out. Operation is disabled.";
                default:
                    return $"There are {count} Workflow timestamps checked out.";
            }
        }
        public WorkflowVersion Base { get; set; }
    }
}
