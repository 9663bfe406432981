/*
 * Provides extension helpers for a workflow designer: an enum-to-text lookup, a key-based distinct
 * filter, and three tree-sync methods. The tree methods each fetch one workflow timestamp record
 * from the shared management service and walk up its Parent chain, which goes timestamp, then
 * version, then display name, then category. They graft that record into the TreeView's category,
 * display name, version and timestamp nodes, adding missing levels top-down and copying fields
 * onto nodes that already exist. SetGlobalVariables fills defaults of GV_ and GVA_ prefixed
 * variables in a workflow's first Sequence with values from the global variables service. A
 * synchronization context starts a new thread for each posted callback.
 */
using RALVIDOR.Flowster.Designer.Models;
using RALVIDOR.Flowster.Designer.Services;
using System;
using System.Activities;
using System.Activities.Expressions;
using System.Activities.Statements;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Controls;
using RALVIDOR.Flowster.CompatibilityService.Models;

namespace RALVIDOR.Flowster.Designer.Classes
{
    public static class CustomExtensions
    {
        /// <summary>
        /// Reads the StringValue attribute from the enum member's field and returns its Value,
        /// using only the first attribute found. A member without the attribute yields its own name
        /// from ToString.
        /// </summary>
        public static string GetStringValue(this Enum enumValue)
        {
            string str = null;

            var customAttributes = enumValue.GetType().GetField(enumValue.ToString()).GetCustomAttributes(typeof(StringValue), false) as StringValue[];
            if (customAttributes.Length > 0)
            {
                str = customAttributes[0].Value;
            }
            else
            {
                str = enumValue.ToString();
            }

            return str;
        }

        /// <summary>
        /// Lazily yields only the first element seen for each key, because HashSet.Add returns
        /// false for a key already present. For example, items (a,1), (b,1), (c,2) keyed by the
        /// number yield a and c.
        /// </summary>
        public static IEnumerable<TSource> DistinctBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
        {
            var knownKeys = new HashSet<TKey>();
            foreach (var element in source)
            {
                if (knownKeys.Add(keySelector(element)))
                    yield return element;
            }
        }

        #region TreeView Extensions

        /// <summary>
        /// Both service instances are created once and shared by every call to the methods below.
        /// </summary>
        private static readonly GlobalVariablesService _globalVariablesService = new GlobalVariablesService();
        private static readonly WfManagementService _wfManagementService = new WfManagementService();

        /// <summary>
        /// Makes sure each ancestor node exists before its child is added: category first, then
        /// display name, then version, then the new timestamp node. Every lookup re-reads the
        /// tree's current items, so it sees nodes added earlier in this call. As an async void
        /// method it cannot be awaited, so callers get no signal when the tree has been updated.
        /// </summary>
        internal static async void CreateTreeViewWorkflow(this TreeView W_treeWorkflows, int workflowId)
        {
            var newWfTimestamp = await _wfManagementService.GetWorkflowTimestamp(workflowId);

            // Parent.Parent.Parent is the category record of the fetched timestamp; the lookup is
            // by its IdCategory over the tree's top-level category view models.
            var category = WorkflowHelper.FindCategory(newWfTimestamp.Parent.Parent.Parent.IdCategory, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
            if (category is null)
            {
                //New workflow not in structure
                if (newWfTimestamp.Parent.Parent.Parent.ParentId == -1)
                {
                    //New root category not in structure
                    var categories = W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList();
                    // A ParentId of -1 marks a root category, so it is added at the top level
                    // rather than under another category.
                    categories.Add(new WorkflowCategoryViewModel(newWfTimestamp.Parent.Parent.Parent, false));
                    // The top level is rebuilt as a new ObservableCollection from the copied items
                    // plus the new category, which makes Items reflect the addition for the
                    // lookups that follow.
                    W_treeWorkflows.ItemsSource = new ObservableCollection<WorkflowCategoryViewModel>(categories);
                }
                else
                {
                    //New sub category not in structure
                    WorkflowHelper.FindCategory(newWfTimestamp.Parent.Parent.Parent.ParentId, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList()).WorkflowSubCategoriesViewModel.Add(new WorkflowCategoryViewModel(newWfTimestamp.Parent.Parent.Parent, false));
                }

                // after creating new tree item, find it again. only then adding new tree element will be possible
                category = WorkflowHelper.FindCategory(newWfTimestamp.Parent.Parent.Parent.IdCategory, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
            }

            var displayName = WorkflowHelper.FindDisplayName(newWfTimestamp.Parent.Parent.IdWorkflowDisplayName, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
            if (displayName is null)
            {
                // The display name node goes under the category found or created above, then is
                // looked up again so the version step can use it.
                category.WorkflowDisplayNamesViewModel.Add(new WorkflowDisplayNameViewModel(newWfTimestamp.Parent.Parent));
                displayName = WorkflowHelper.FindDisplayName(newWfTimestamp.Parent.Parent.IdWorkflowDisplayName, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
            }

            var version = WorkflowHelper.FindVersion(newWfTimestamp.Parent.IdWorkflowVersion, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
            if (version is null)
            {
                // AddVersion takes the version record (Parent of the timestamp); the version is
                // then re-found so the timestamp can be attached to the node the tree holds.
                displayName.AddVersion(newWfTimestamp.Parent);
                version = WorkflowHelper.FindVersion(newWfTimestamp.Parent.IdWorkflowVersion, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
            }

            // The timestamp node is appended without checking for an existing node with the same
            // id; UpdateTreeViewWorkflow checks with FindWorkflow first.
            version.WorkflowTimestampsViewModel.Add(new WorkflowTimestampViewModel(newWfTimestamp));

            // Forces the control to re-read its items, so in-place changes such as new children
            // are shown.
            W_treeWorkflows.Items.Refresh();
        }

        /// <summary>
        /// Follows the same top-down path as CreateTreeViewWorkflow, but wherever a level already
        /// exists it copies the fetched record's fields onto that node's Base instead of adding a
        /// node. So renames and reorders of a category, display name or version show up without
        /// rebuilding the tree.
        /// </summary>
        internal static async void UpdateTreeViewWorkflow(this TreeView W_treeWorkflows, int workflowId)
        {
            var updatedWfTimestamp = await _wfManagementService.GetWorkflowTimestamp(workflowId);

            var category = WorkflowHelper.FindCategory(updatedWfTimestamp.Parent.Parent.Parent.IdCategory, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
            if (category is null)
            {
                //New workflow not in structure
                if (updatedWfTimestamp.Parent.Parent.Parent.ParentId == -1)
                {
                    //New root category not in structure
                    var categories = W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList();
                    categories.Add(new WorkflowCategoryViewModel(updatedWfTimestamp.Parent.Parent.Parent, false));
                    W_treeWorkflows.ItemsSource = new ObservableCollection<WorkflowCategoryViewModel>(categories);
                }
                else
                {
                    //New sub category not in structure
                    WorkflowHelper.FindCategory(updatedWfTimestamp.Parent.Parent.Parent.ParentId, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList()).WorkflowSubCategoriesViewModel.Add(new WorkflowCategoryViewModel(updatedWfTimestamp.Parent.Parent.Parent, false));
                }

                // after creating new tree item, find it again. only then adding new tree element will be possible
                category = WorkflowHelper.FindCategory(updatedWfTimestamp.Parent.Parent.Parent.IdCategory, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
            }
            else
            {
                // An existing category keeps its node and children; only these seven properties
                // are overwritten from the fetched category record.
                category.Base.Name = updatedWfTimestamp.Parent.Parent.Parent.Name;
                category.Base.OrderIndex = updatedWfTimestamp.Parent.Parent.Parent.OrderIndex;
                category.Base.Description = updatedWfTimestamp.Parent.Parent.Parent.Description;
                category.Base.Icon = updatedWfTimestamp.Parent.Parent.Parent.Icon;
                category.Base.IsReadOnly = updatedWfTimestamp.Parent.Parent.Parent.IsReadOnly;
                category.Base.IsSnippetCategory = updatedWfTimestamp.Parent.Parent.Parent.IsSnippetCategory;
                category.Base.Level = updatedWfTimestamp.Parent.Parent.Parent.Level;
            }

            var displayName = WorkflowHelper.FindDisplayName(updatedWfTimestamp.Parent.Parent.IdWorkflowDisplayName, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
            if (displayName is null)
            {
                category.WorkflowDisplayNamesViewModel.Add(new WorkflowDisplayNameViewModel(updatedWfTimestamp.Parent.Parent));
                displayName = WorkflowHelper.FindDisplayName(updatedWfTimestamp.Parent.Parent.IdWorkflowDisplayName, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
            }

            else
            {
                // Only the display text and OrderIndex of an existing display name are refreshed.
                displayName.Base.DisplayName = updatedWfTimestamp.Parent.Parent.DisplayName;
                displayName.Base.OrderIndex = updatedWfTimestamp.Parent.Parent.OrderIndex;
            }


            var version = WorkflowHelper.FindVersion(updatedWfTimestamp.Parent.IdWorkflowVersion, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
            if (version is null)
            {
                displayName.AddVersion(updatedWfTimestamp.Parent);
                version = WorkflowHelper.FindVersion(updatedWfTimestamp.Parent.IdWorkflowVersion, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
            }
            else
            {
                // The new version name is also written into each child timestamp's Parent record,
                // so those timestamps carry the same name as their version node.
                version.Base.VersionName = updatedWfTimestamp.Parent.VersionName;
                foreach (var wfTimestamp in version.WorkflowTimestampsViewModel)
                {
                    wfTimestamp.Base.Parent.VersionName = updatedWfTimestamp.Parent.VersionName;
                }
            }


            // Looks up the timestamp node by the record's own Id; a missing node is added under
            // the version, otherwise its fields are overwritten below.
            var workflow = WorkflowHelper.FindWorkflow(updatedWfTimestamp.Id, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
            if (workflow is null)
            {
                version.WorkflowTimestampsViewModel.Add(new WorkflowTimestampViewModel(updatedWfTimestamp));
            }
            else
            {
                // Copies every listed property from the fetched record onto the existing node's
                // Base; a property left out of this list keeps its old value in the tree.
                workflow.Base.CheckoutUsers = updatedWfTimestamp.CheckoutUsers;
                workflow.Base.Comment = updatedWfTimestamp.Comment;
                workflow.Base.Description = updatedWfTimestamp.Description;
                workflow.Base.Filename = updatedWfTimestamp.Filename;
                workflow.Base.Icon = updatedWfTimestamp.Icon;
                workflow.Base.IdLinuxRuntimeGroup = updatedWfTimestamp.IdLinuxRuntimeGroup;
                workflow.Base.IdRuntimeGroup = updatedWfTimestamp.IdRuntimeGroup;
                workflow.Base.IsAutostart = updatedWfTimestamp.IsAutostart;
                workflow.Base.IsDefault = updatedWfTimestamp.IsDefault;
                workflow.Base.IsEnabled = updatedWfTimestamp.IsEnabled;
                workflow.Base.IsExclusiveMode = updatedWfTimestamp.IsExclusiveMode;
                workflow.Base.IsReadOnly = updatedWfTimestamp.IsReadOnly;
                workflow.Base.IsScheduleDisabled = updatedWfTimestamp.IsScheduleDisabled;
                workflow.Base.IsSnippet = updatedWfTimestamp.IsSnippet;
                workflow.Base.IsTestModeEnabled = updatedWfTimestamp.IsTestModeEnabled;
                workflow.Base.RolesApproval = updatedWfTimestamp.RolesApproval;
                workflow.Base.ScheduleMode = updatedWfTimestamp.ScheduleMode;
                workflow.Base.Screenshot = updatedWfTimestamp.Screenshot;
                workflow.Base.Source = updatedWfTimestamp.Source;
                workflow.Base.SourceTestMode = updatedWfTimestamp.SourceTestMode;
                workflow.Base.Timestamp = updatedWfTimestamp.Timestamp;
                workflow.Base.TriggerDependencyOnNext = updatedWfTimestamp.TriggerDependencyOnNext;
                workflow.Base.TriggerDependencyOnNextPerGroup = updatedWfTimestamp.TriggerDependencyOnNextPerGroup;
                workflow.Base.Type = updatedWfTimestamp.Type;
                workflow.Base.Users = updatedWfTimestamp.Users;
                workflow.Base.Groups = updatedWfTimestamp.Groups;
            }

            W_treeWorkflows.Items.Refresh();
        }

        /// <summary>
        /// Moves a workflow's display name node from the category with oldCategoryId to the
        /// category of the freshly fetched record. Nodes in the old category are matched by display
        /// name text, while the target category and display name are found by id. A null record
        /// leaves the tree untouched.
        /// </summary>
        internal static async void MoveWfInTreeViewWorkflow(this TreeView W_treeWorkflows, int oldCategoryId, int workflowId)
        {
            var newWfTimestamp = await _wfManagementService.GetWorkflowTimestamp(workflowId);

            if (newWfTimestamp is null)
            {
                return;
            }
            var oldCategory = WorkflowHelper.FindCategory(oldCategoryId, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
            // Null when the old category is not in the tree or holds no display name with the same
            // text as the fetched one.
            var oldDisplayName = oldCategory?.WorkflowDisplayNamesViewModel.FirstOrDefault(x => x.Base.DisplayName == newWfTimestamp.Parent.Parent.DisplayName);
            var displayName = WorkflowHelper.FindDisplayName(newWfTimestamp.Parent.Parent.IdWorkflowDisplayName, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
            var category = WorkflowHelper.FindCategory(newWfTimestamp.Parent.Parent.Parent.IdCategory, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());

            // exactly the same workflow path
            if (category is not null && displayName is not null)
            {
                // Checks whether the target category already holds a display name with the same
                // text, which decides between merging versions and adding the whole node.
                var existingDisplayName = category.WorkflowDisplayNamesViewModel.FirstOrDefault(x => x.Base.DisplayName == displayName.Base.DisplayName);

                // only the version is different
                if (existingDisplayName is not null && oldDisplayName is not null)
                {
                    // Merges version by version. A version whose name already exists in the target
                    // has its timestamps re-pointed to that version's id and appended to it. Any
                    // other version is re-parented to the target display name's id and added
                    // whole.
                    foreach (var version in oldDisplayName.WorkflowVersionsViewModel)
                    {
                        var alreadyExistingVersion = existingDisplayName.WorkflowVersionsViewModel.FirstOrDefault(x => x.Base.VersionName == version.Base.VersionName);
                        if (alreadyExistingVersion is not null)
                        {
                            version.WorkflowTimestampsViewModel.ForEach(x => x.Base.Parent.IdWorkflowVersion = alreadyExistingVersion.Base.IdWorkflowVersion);
                            alreadyExistingVersion.WorkflowTimestampsViewModel.AddRange(version.WorkflowTimestampsViewModel);
                        }

                        else
                        {
                            version.Base.Parent.IdWorkflowDisplayName = existingDisplayName.Base.IdWorkflowDisplayName;
                            existingDisplayName.WorkflowVersionsViewModel.Add(version);
                        }

                    }
                }

                // different categories, so add the workflow tree element to the new category
                else
                {
                    // Adds the display name node found by id to the target category; the copy left
                    // in the old category is removed further down.
                    category.WorkflowDisplayNamesViewModel.Add(displayName);
                }
            }

            // The workflow node is looked up by id after the moves, and its fields are refreshed
            // from the fetched record the same way UpdateTreeViewWorkflow does.
            var oldWorkflow = WorkflowHelper.FindWorkflow(newWfTimestamp.Id, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
            if (oldWorkflow is not null)
            {
                oldWorkflow.Base.CheckoutUsers = newWfTimestamp.CheckoutUsers;
                oldWorkflow.Base.Comment = newWfTimestamp.Comment;
                oldWorkflow.Base.Description = newWfTimestamp.Description;
                oldWorkflow.Base.Filename = newWfTimestamp.Filename;
                oldWorkflow.Base.Icon = newWfTimestamp.Icon;
                oldWorkflow.Base.IdLinuxRuntimeGroup = newWfTimestamp.IdLinuxRuntimeGroup;
                oldWorkflow.Base.IdRuntimeGroup = newWfTimestamp.IdRuntimeGroup;
                oldWorkflow.Base.IsAutostart = newWfTimestamp.IsAutostart;
                oldWorkflow.Base.IsDefault = newWfTimestamp.IsDefault;
                oldWorkflow.Base.IsEnabled = newWfTimestamp.IsEnabled;
                oldWorkflow.Base.IsExclusiveMode = newWfTimestamp.IsExclusiveMode;
                oldWorkflow.Base.IsReadOnly = newWfTimestamp.IsReadOnly;
                oldWorkflow.Base.IsScheduleDisabled = newWfTimestamp.IsScheduleDisabled;
                oldWorkflow.Base.IsSnippet = newWfTimestamp.IsSnippet;
                oldWorkflow.Base.IsTestModeEnabled = newWfTimestamp.IsTestModeEnabled;
                oldWorkflow.Base.RolesApproval = newWfTimestamp.RolesApproval;
                oldWorkflow.Base.ScheduleMode = newWfTimestamp.ScheduleMode;
                oldWorkflow.Base.Screenshot = newWfTimestamp.Screenshot;
                oldWorkflow.Base.Source = newWfTimestamp.Source;
                oldWorkflow.Base.SourceTestMode = newWfTimestamp.SourceTestMode;
                oldWorkflow.Base.Timestamp = newWfTimestamp.Timestamp;
                oldWorkflow.Base.TriggerDependencyOnNext = newWfTimestamp.TriggerDependencyOnNext;
                oldWorkflow.Base.TriggerDependencyOnNextPerGroup = newWfTimestamp.TriggerDependencyOnNextPerGroup;
                oldWorkflow.Base.Type = newWfTimestamp.Type;
                oldWorkflow.Base.Users = newWfTimestamp.Users;
                oldWorkflow.Base.Groups = newWfTimestamp.Groups;
            }

            if (oldCategory is not null)
            {
                // Removes from the old category every display name whose text matches the moved
                // one. ToList takes a snapshot so the collection can be changed during the loop.
                // All stops at the first Remove that returns false.
                oldCategory.WorkflowDisplayNamesViewModel.Where(x => x.Base.DisplayName == newWfTimestamp.Parent.Parent.DisplayName).ToList().All(i => oldCategory.WorkflowDisplayNamesViewModel.Remove(i));
            }

            W_treeWorkflows.Items.Refresh();
        }

        #endregion

        /// <summary>
        /// Requires the workflow definition's metadata to be cached before GetActivities can list
        /// its activities. Stops at the first Sequence among those activities, or when the
        /// enumerator runs out.
        /// </summary>
        public static async Task SetGlobalVariables(this WorkflowApplication wfApp)
        {
            WorkflowInspectionServices.CacheMetadata(wfApp.WorkflowDefinition);

            var activityDef = WorkflowInspectionServices.GetActivities(wfApp.WorkflowDefinition).GetEnumerator();
            bool found = true;
            // Current is read before the first MoveNext, so the loop always advances at least once
            // when the first value is not a Sequence.
            while (activityDef.Current is not Sequence && found != false)
            {
                found = activityDef.MoveNext();
            }

            // Finds the Variables property by reflection, and only when its type is
            // Collection<Variable>; if none is found, no defaults are set.
            var avs = activityDef.Current.GetType().GetProperties().FirstOrDefault(p => p.Name == "Variables" && p.PropertyType == typeof(Collection<Variable>));
            if (avs != null)
            {
                try
                {
                    var variables = (Collection<Variable>)avs.GetValue(activityDef.Current, null);

                    // The prefix is stripped before querying, so a variable named GV_Foo asks for
                    // Foo. The prefixes do not overlap, because the third character of GVA_ is A
                    // rather than an underscore.
                    var availableGVs = await GetGVsByNames(variables.Where(x => x.Name.StartsWith("GV_")).Select(x => x.Name.Remove(0, 3)).ToList());
                    // For GVA_ variables the remainder after the four-character prefix is sent as
                    // one name. If the service returns parts ("Server","Port","8080"), the key
                    // rebuilt in GetGVAttributesByNames is GVA_Server_Port and matches the
                    // variable.
                    var availableGVAttributes = await GetGVAttributesByNames(variables.Where(x => x.Name.StartsWith("GVA_")).Select(x => x.Name.Remove(0, 4)).ToList());

                    // Union drops pairs equal in both key and value, so a pair returned twice is
                    // applied once.
                    var mergedList = availableGVs.Union(availableGVAttributes);

                    foreach (KeyValuePair<string, string> item in mergedList)
                    {
                        // Pairs whose rebuilt key matches no variable name are skipped.
                        Variable variable = variables.FirstOrDefault(x => x.Name == item.Key);
                        if (variable is null)
                            continue;

                        // Only Int32, Double and String variables get a new default; variables of
                        // any other type keep their existing one. int.Parse and double.Parse use
                        // the current culture. A value that fails to parse throws, and the empty
                        // catch then ends the loop, leaving later variables unchanged.
                        switch (Type.GetTypeCode(variable.Type))
                        {
                            case TypeCode.Int32:
                                variable.Default = new Literal<int>(int.Parse(item.Value));
                                break;
                            case TypeCode.Double:
                                variable.Default = new Literal<double>(double.Parse(item.Value));
                                break;
                            case TypeCode.String:
                                variable.Default = new Literal<string>(item.Value);
                                break;
                        }
                    }
                }
                catch
                {
                }
            }
        }

        private static async Task<List<KeyValuePair<string, string>>> GetGVsByNames(List<string> gvNames)
        {
            // Puts the GV_ prefix back on each returned name, so the key equals the workflow
            // variable's full name.
            return (await _globalVariablesService.GetGlobalVariablesByNames(gvNames)).Select(x => new KeyValuePair<string, string>("GV_" + x.Name, x.Value)).ToList();
        }

        private static async Task<List<KeyValuePair<string, string>>> GetGVAttributesByNames(List<string> names)
        {
            // Builds each key as GVA_ plus the first and second tuple items joined by an
            // underscore; the third item is the value.
            return (await _globalVariablesService.GetGVAttributeValues(names)).Select(x => new KeyValuePair<string, string>("GVA_" + x.Item1 + "_" + x.Item2, x.Item3)).ToList();
        }
    }

    /// <summary>
    /// Post runs each callback on its own new thread instead of queueing it, so continuations
    /// posted here never run on the posting thread. Send is not overridden and keeps the base
    /// behaviour of running the callback synchronously.
    /// </summary>
    class CustomSynchronizationContext : SynchronizationContext
    {
        public CustomSynchronizationContext() : base() { }

        public override void Post(SendOrPostCallback d, Object state)
        {
            new System.Threading.Thread(() => d(state)).Start();
        }
    }
}
