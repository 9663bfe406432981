/*
 * Builds the designer's toolbox tree of workflow activities from the assemblies in the activities
 * folder and the custom activities folder. The constructor runs four steps in order.
 * LoadActivityLibraryRepository loads the assemblies into _returnCollection.
 * UpdateActivityAssemblies clears the tree and fills it from those assemblies.
 * LoadCustomActivities adds custom types under a "Custom" root, and OrderActivityLibrary moves
 * known root groups to the front. Nodes are ActivityGroupModel objects: GroupModel nodes hold
 * Children and ActivityModel nodes are leaves. The filter overload of LoadedActivityModelTree
 * stores its text in _filter for FilterActivity, which sets Visibility and IsNodeExpanded, and
 * syncTreeView then removes hidden nodes from the lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Collections.Concurrent;
using RALVIDOR.Flowster.Designer.Models;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.Windows;
using RALVIDOR.Flowster.Common.Utils;
using RALVIDOR.Flowster.CompatibilityService.Models;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.Designer.Classes
{
    public class Repository
    {
        // Private Fields
        private ConcurrentBag<AssemblyModel> _returnCollection;

        // Public Properties
        public List<ActivityGroupModel> ActivityModelTree { get; private set; }
        /// <summary>
        /// Last filter text given to LoadedActivityModelTree(string). FilterActivity compares node
        /// names against it in upper case. It is empty until a filter is set.
        /// </summary>
        private string _filter;
        /// <summary>
        /// Passed to every RepositoryActivityLibrary this class creates.
        /// </summary>
        private bool loadAllAssemblies;
        #region Constructor
        internal Repository(bool loadAllAssemblies)
        {
            this.loadAllAssemblies = loadAllAssemblies;
            ActivityModelTree = new List<ActivityGroupModel>();
            _filter = string.Empty;

            // UpdateActivityAssemblies reads _returnCollection from the first step and clears the
            // tree, so custom activities must be added after it, and ordering must run last, on
            // the full set of roots. An exception skips the remaining steps and leaves a partly
            // built tree.
            try
            {
                LoadActivityLibraryRepository();
                UpdateActivityAssemblies();
                LoadCustomActivities();
                OrderActivityLibrary();
            }
            catch (Exception ex)
            {
                App.ErrorHasOccurred(ex);
            }
        }
        #endregion
        /// <summary>
        /// Moves the "Flowster Solutions" group, the "Custom" group and the first root whose name
        /// contains "System" to the front by assigning indexes. With all three present, slots 0, 1
        /// and 2 become Flowster Solutions, Custom and System, in that order.
        /// </summary>
        public void OrderActivityLibrary()
        {
            ActivityGroupModel flowsterGroup = ActivityModelTree.FirstOrDefault(x => ((GroupModel)x).Name == "Flowster Solutions");
            ActivityGroupModel customGroup = ActivityModelTree.FirstOrDefault(x => ((GroupModel)x).Name == "Custom");
            ActivityGroupModel systemGroup = ActivityModelTree.FirstOrDefault(x => ((GroupModel)x).Name.Contains("System"));


            // Returns with nothing changed when there is at most one root or when none of the
            // three groups exists.
            if (ActivityModelTree.Count <= 1 || ((flowsterGroup == null) && (customGroup == null) && (systemGroup == null)))
            {
                return;
            }
            else
            {
                // Takes the first group found in priority order: Flowster Solutions, then Custom,
                // then System.
                ActivityModelTree[0] = flowsterGroup ?? customGroup ?? systemGroup;

                if (customGroup != null || systemGroup != null)
                {
                    ActivityModelTree[1] = customGroup ?? systemGroup;
                }
                if (flowsterGroup != null && customGroup != null && systemGroup != null)
                {
                    ActivityModelTree[2] = systemGroup;
                }


            }
        }

        #region Public Methods

        /// <summary>
        /// Returns ActivityModelTree itself, not a new list, after syncTreeView has removed the
        /// nodes that an earlier filter left hidden.
        /// </summary>
        public List<ActivityGroupModel> LoadedActivityModelTree()
        {

            List<ActivityGroupModel> model = ActivityModelTree;
            syncTreeView(model);
            return model;
        }


        public List<ActivityGroupModel> LoadedActivityModelTree(string filter)
        {
            // Stored before filtering starts because FilterActivity reads _filter, not its own
            // argument.
            _filter = filter;
            // With an empty filter, every name contains "" and differs from the default root "",
            // so FilterActivity shows and expands every root with its subtree. CollapseActivity
            // then collapses every group and leaves all nodes visible, so syncTreeView finds
            // nothing hidden to remove.
            if (string.IsNullOrEmpty(filter))
            {
                Parallel.ForEach<ActivityGroupModel>(ActivityModelTree, agm =>
                {
                    FilterActivity(agm);
                    CollapseActivity(agm);
                    syncTreeView(ActivityModelTree);
                });
            }
            else
                Parallel.ForEach<ActivityGroupModel>(ActivityModelTree, agm => FilterActivity(agm, false, (agm as GroupModel).Name));
            return ActivityModelTree;
        }

        /// <summary>
        /// Loads the reference assemblies, then loads each activity assembly from its Path into
        /// assemblyType. Models whose file does not exist keep their assemblyType as it was.
        /// </summary>
        public void LoadActivityLibraryRepository()
        {
            try
            {
                RepositoryActivityLibrary activityLibraryCollection = new RepositoryActivityLibrary(App.ActivitiesPath, loadAllAssemblies);

                // References are loaded before the activity assemblies. A reference that fails to
                // load makes Parallel.ForEach throw, which ends the method in the outer catch.
                Parallel.ForEach(activityLibraryCollection.LoadedReferences, refe =>
                {
                    Assembly.LoadFile(refe);
                });

                _returnCollection = activityLibraryCollection.LoadedAssembliesModel;

                Parallel.ForEach<AssemblyModel>(_returnCollection, assembli =>
                {

                    if (File.Exists(assembli.Path))
                    {
                        try
                        {
                            assembli.assemblyType = Assembly.LoadFile(assembli.Path);
                        }
                        catch (Exception ex)
                        {
                            App.ErrorHasOccurred(ex, "LoadActivityLibraryRepository could not load assembly");
                            // Falls back to an assembly already in the domain with the same full
                            // name, ignoring case. If there is none, First throws and the outer
                            // catch ends the whole method.
                            assembli.assemblyType = AppDomain.CurrentDomain.GetAssemblies().Where(ase => ase.FullName.Equals(assembli.FullAssemblyName, StringComparison.InvariantCultureIgnoreCase)).First();
                        }
                    }
                });
                // Runs a full garbage collection after the loading.
                GC.Collect();
            }
            catch (Exception ex)
            {
                App.ErrorHasOccurred(ex);
            }
        }

        /// <summary>
        /// Loads the custom activities folder the same way as LoadActivityLibraryRepository, adds
        /// any .dll found in its "Reference" subfolder, and then places every visible activity type
        /// under the "Custom" root.
        /// </summary>
        public void LoadCustomActivities()
        {
            try
            {
                RepositoryActivityLibrary activityLibraryCollection = new RepositoryActivityLibrary(App.CustomActivitiesPath, loadAllAssemblies);

                Parallel.ForEach(activityLibraryCollection.LoadedReferences, refe =>
                {
                    Assembly.LoadFile(refe);
                });

                // A .dll in the Reference subfolder that fails to load is only reported, and the
                // other files still load. This differs from LoadedReferences, where a failure
                // aborts the method.
                if (Directory.Exists(Path.Combine(App.CustomActivitiesPath, "Reference")))
                {
                    Parallel.ForEach(Directory.GetFiles(Path.Combine(App.CustomActivitiesPath, "Reference"), "*.dll"), refe =>
                    {
                        try
                        {
                            Assembly.LoadFile(refe);
                        }
                        catch (Exception ex)
                        {
                            App.ErrorHasOccurred(ex, "LoadCustomActivities could not load assembly");
                        }
                    });
                }

                Parallel.ForEach<AssemblyModel>(activityLibraryCollection.LoadedAssembliesModel, assembli =>
                {
                    if (File.Exists(assembli.Path))
                    {
                        try
                        {
                            assembli.assemblyType = Assembly.LoadFile(assembli.Path);
                        }
                        catch (Exception ex)
                        {
                            App.ErrorHasOccurred(ex, "LoadCustomActivities could not load assembly");
                            assembli.assemblyType = AppDomain.CurrentDomain.GetAssemblies().Where(ase => ase.FullName.Equals(assembli.FullAssemblyName, StringComparison.InvariantCultureIgnoreCase)).First();
                        }
                    }
                });

                GC.Collect();

                // The parallel bodies share this list and add to it through LockedAdd.
                List<Type> activities = new List<Type>();
                Parallel.ForEach<Assembly>(activityLibraryCollection.LoadedAssembliesModel.Select<AssemblyModel, Assembly>(a => a.assemblyType), ass =>
                {
                    try
                    {

                        // GetTypes throws before any type of that assembly is added, so an
                        // assembly that fails contributes no types and the others carry on. A
                        // ReflectionTypeLoadException shows only the first loader message.
                        foreach (Type type in ass.GetTypes().ToList())
                        {
                            if (type.IsPublic && !type.IsNested && !type.IsAbstract && AssemblyItem.IsTypeActivity(type))
                            {
                                activities.LockedAdd(type);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        if ((ex is ReflectionTypeLoadException))
                        {
                            Exception[] _loaderExceptions = (ex as ReflectionTypeLoadException).LoaderExceptions;
                            MessageBox.Show("Assembly " + ass.GetName() + " can't be loaded. " + Environment.NewLine + "Exception: " + Environment.NewLine + _loaderExceptions.First().Message);
                        }
                        else
                        {
                            MessageBox.Show("Assembly " + ass.GetName());
                        }
                    }
                });

                // Leaves are appended in the order of this list, and the parallel scan does not
                // fix that order. Groups are still placed in sorted order by AddActivityInTree.
                foreach (Type type2 in activities)
                {
                    bool? nullable = (bool?)AssemblyInvoker.GetAttributeProperty("Show", "RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowInToolboxAttribute", type2);
                    bool flag = false;
                    // Skips a type only when Show is explicitly false. A null result counts as
                    // shown, so a type with no ShowInToolboxAttribute is listed, and so is one
                    // with Show true.
                    if (!(nullable.GetValueOrDefault() == flag && nullable.HasValue))
                    {
                        // The path always starts with "Custom/", followed by the TreePath or else
                        // the namespace. The split is on '/', so a namespace such as "My.Tools"
                        // gives one group, "Custom" > "My.Tools".
                        string customTreePath = (string)AssemblyInvoker.GetAttributeProperty("TreePath", "RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreePathAttribute", type2);
                        if (customTreePath != null)
                        {
                            // BaseType.IsSubclassOf is false when the base type is
                            // RALVIDORActivityBase itself. So a type deriving directly from it
                            // gets the "CustomALCommon" tag, and only deeper descendants get null.
                            if (type2.BaseType.IsSubclassOf(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase)))
                            {
                                AddActivityInTree(type2, "Custom/" + customTreePath, null);
                            }
                            else
                            {
                                AddActivityInTree(type2, "Custom/" + customTreePath, "CustomALCommon");
                            }
                        }
                        else
                        {
                            if (type2.BaseType.IsSubclassOf(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase)))
                            {
                                AddActivityInTree(type2, "Custom/" + type2.Namespace, null);
                            }
                            else
                            {
                                AddActivityInTree(type2, "Custom/" + type2.Namespace, "CustomALCommon");
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                App.ErrorHasOccurred(ex);
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Removes nodes whose Visibility is Hidden from each list and recurses into the visible
        /// groups, so a hidden group goes together with its whole subtree. The lists are the ones
        /// inside ActivityModelTree, so removed nodes are gone from the tree in later calls.
        /// </summary>
        private void syncTreeView(List<ActivityGroupModel> model)
        {
            Parallel.ForEach<ActivityGroupModel>(model, item =>
            {
                if (item is GroupModel)
                {
                    if (item.Visibility.Equals(System.Windows.Visibility.Hidden))
                    {
                        model.LockedRemove(item);
                    }
                    else
                    {
                        syncTreeView((item as GroupModel).Children);
                    }
                }
                if (item is ActivityModel)
                {
                    if (item.Visibility.Equals(System.Windows.Visibility.Hidden))
                    {
                        model.LockedRemove(item);
                    }
                }
            });
        }



        /// <summary>
        /// Makes a node visible. For a group it also sets IsNodeExpanded to false and recurses into
        /// every child in parallel. A null node is ignored.
        /// </summary>
        public void CollapseActivity(ActivityGroupModel agm)
        {
            if (agm == null) return;

            if (agm is ActivityModel)
            {
                agm.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                agm.IsNodeExpanded = false;
                agm.Visibility = System.Windows.Visibility.Visible;

                Parallel.ForEach<ActivityGroupModel>((agm as GroupModel).Children, child => CollapseActivity(child));
            }
        }

        /// <summary>
        /// Returns whether the node or any descendant matched. With all set to true the whole
        /// subtree is shown and its groups expanded without checking names. A node whose
        /// upper-cased name equals the upper-cased root is not matched by name.
        /// </summary>
        private bool FilterActivity(object agm, bool all = false, string root = "")
        {
            if (agm == null)
                return false;

            if (all)
            {

                (agm as dynamic).Visibility = System.Windows.Visibility.Visible;
                if (agm is GroupModel)
                {
                    (agm as dynamic).IsNodeExpanded = true;
                    Parallel.ForEach<ActivityGroupModel>((agm as GroupModel).Children, child => FilterActivity(child, true));
                }
                return true;
            }
            else
            {
                #region Find in Name

                // Groups are compared by Name and activities by DisplayName. Both sides are
                // upper-cased, so the match ignores case.
                dynamic name = (!(agm is GroupModel) ? (agm as dynamic).DisplayName : (agm as dynamic).Name).ToUpper();
                if (name.Contains(_filter.ToUpper()) && name != root.ToUpper())
                {
                    (agm as dynamic).Visibility = System.Windows.Visibility.Visible;
                    if (agm is GroupModel)
                    {
                        (agm as dynamic).IsNodeExpanded = true;
                        Parallel.ForEach<ActivityGroupModel>((agm as GroupModel).Children, child => FilterActivity(child, true));
                    }
                    return true;
                }
                #endregion

                // The node is hidden first and made visible and expanded only if some child
                // matches. Children get the default root "", so a child with the same name as its
                // root can still match.
                bool hasValidChildren = false;
                {
                    (agm as dynamic).Visibility = System.Windows.Visibility.Hidden;
                    if (agm is GroupModel)
                    {
                        Parallel.ForEach<ActivityGroupModel>((agm as GroupModel).Children, child =>
                        {
                            if (FilterActivity(child))
                            {
                                (agm as dynamic).Visibility = System.Windows.Visibility.Visible;
                                (agm as dynamic).IsNodeExpanded = true;
                                hasValidChildren = true;
                            }
                        });
                    }
                    return hasValidChildren;
                }
            }
        }

        /// <summary>
        /// Rebuilds the tree from the main assemblies. It collects the public, top-level, concrete
        /// activity types and files each one by its TreePath. Types without a TreePath go under
        /// "System (Microsoft)/" followed by the namespace. The result is one group per namespace
        /// below that root, whose name contains "System" so OrderActivityLibrary can find it.
        /// </summary>
        private void UpdateActivityAssemblies()
        {
            List<Type> activities = new List<Type>();
            Parallel.ForEach<AssemblyModel>(_returnCollection, a =>
            {
                try
                {
                    var repositoryActivityIQ = a.assemblyType
                                            .GetTypes()
                                            .Where(type => type.IsPublic)           //only Public classes
                                            .Where(type => !type.IsNested)          //only top-level classes
                                            .Where(type => !type.IsAbstract)        //no abstracts
                                            .Where(type => AssemblyItem.IsTypeActivity(type)); //only our activities

                    // Within one assembly the types are sorted by Name. The assemblies themselves
                    // are appended in the order their parallel bodies finish.
                    activities.LockedAddRange(repositoryActivityIQ.OrderBy(x => x.Name));
                }
                catch (Exception ex)
                {
                    if ((ex is ReflectionTypeLoadException))
                    {
                        Exception[] _loaderExceptions = (ex as ReflectionTypeLoadException).LoaderExceptions;
                        MessageBox.Show("Assembly " + a.assemblyType.GetName() + " can't be loaded. " + Environment.NewLine + "Exception: " + Environment.NewLine + _loaderExceptions.First().Message);
                    }
                    else
                    {
                        MessageBox.Show("Assembly " + a.assemblyType.GetName());
                    }
                }
            });

            // The tree is rebuilt from scratch here, so anything added before this call is lost.
            ActivityModelTree.Clear();

            string flowsterWorkflowBranchPath = null;

            activities.ForEach(t =>
            {
                bool? nullable = (bool?)AssemblyInvoker.GetAttributeProperty("Show", "RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowInToolboxAttribute", t);
                bool flag = false;
                if (!(nullable.GetValueOrDefault() == flag && nullable.HasValue))
                {
                    string treePath = (string)AssemblyInvoker.GetAttributeProperty("TreePath", "RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreePathAttribute", t);
                    // Keeps the first TreePath in list order that contains "/Workflow", for
                    // example "Flowster Solutions/Workflow". It is used below as the parent branch
                    // for the extra workflow entries.
                    if (treePath != null && treePath.Contains("/" + "Workflow") && flowsterWorkflowBranchPath == null)
                    {
                        flowsterWorkflowBranchPath = treePath;
                    }

                    if (treePath == null)
                    {
                        AddActivityInTree(t, "System (Microsoft)/" + t.Namespace);
                    }
                    else
                    {
                        AddActivityInTree(t, treePath);
                    }
                }
            });

            // Inject Flowster Workflow Activities to List
            if (flowsterWorkflowBranchPath != null)
            {
                // Types with the same short Name outside RALVIDOR.Flowster.ActivityLibrary are
                // added a second time, under a subgroup named by the entry's Description. Only the
                // first such type is used.
                MainSystemActivities.List.ForEach(x =>
                {
                    Type activity = activities.FirstOrDefault(a => !(a.FullName.Contains("RALVIDOR.Flowster.ActivityLibrary")) && a.Name.Equals(x.Name));
                    if (activity != default(Type))
                    {
                        // Example: with branch "Flowster Solutions/Workflow" and an entry whose
                        // Description is "Flow", the type goes under the group path "Flowster
                        // Solutions/Workflow/Flow".
                        AddActivityInTree(activity, string.Format("{0}/{1}", flowsterWorkflowBranchPath, x.Description));
                    }
                });
            }
        }

        /// <summary>
        /// Returns the public, top-level, concrete activity types from the main assemblies that are
        /// not hidden by Show false and that have a TreePath. The order of the result is not fixed
        /// because the scan runs in parallel.
        /// </summary>
        public List<Type> GETactivityAssemblies()
        {
            List<Type> activities = new List<Type>();
            Parallel.ForEach(_returnCollection.Select(a => a.assemblyType), ass =>
            {
                try
                {
                    Parallel.ForEach(ass.GetTypes(), type =>
                    {
                        if (type.IsPublic && !type.IsNested && !type.IsAbstract && AssemblyItem.IsTypeActivity(type))
                        {
                            bool? nullable = (bool?)AssemblyInvoker.GetAttributeProperty("Show", "RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowInToolboxAttribute", type);
                            bool flag2 = false;
                            if (!(nullable.GetValueOrDefault() == flag2 && nullable.HasValue))
                            {

                                if ((string)AssemblyInvoker.GetAttributeProperty("TreePath", "RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreePathAttribute", type) != null)
                                {
                                    activities.LockedAdd(type);
                                }
                            }
                        }
                    });
                }
                catch (Exception)
                {
                    // Any exception thrown while scanning an assembly, not only a load failure,
                    // shows this message and skips the rest of that assembly.
                    MessageBox.Show("Assembly " + ass.GetName() + " can't be loaded.");
                }
            });
            return activities;
        }

        /// <summary>
        /// Returns activity types from the main assemblies that have no TreePath and whose Show is
        /// not true, so a null Show and a false Show both count. Unlike the other scans, it does
        /// not check public, nested or abstract.
        /// </summary>
        public List<Type> GETSystemActivityAssemblies()
        {
            List<Type> activities = new List<Type>();
            Parallel.ForEach(_returnCollection.Select(a => a.assemblyType), ass =>
            {
                try
                {
                    Parallel.ForEach(ass.GetTypes().OrderBy(x => x.FullName), type =>
                    {
                        if (AssemblyItem.IsTypeActivity(type))
                        {


                            if (!((bool?)AssemblyInvoker.GetAttributeProperty("Show", "RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowInToolboxAttribute", type)).GetValueOrDefault() && (string)AssemblyInvoker.GetAttributeProperty("TreePath", "RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreePathAttribute", type) == null)
                            {
                                activities.LockedAdd(type);
                            }

                        }
                    });
                }
                catch (Exception)
                {
                    MessageBox.Show("Assembly " + ass.GetName() + " can't be loaded.");
                }
            });
            return activities;
        }

        /// <summary>
        /// Walks the '/'-separated path from the root, reusing existing groups and creating missing
        /// ones in sorted position, then appends the activity as a leaf of the last group. The path
        /// always has at least one segment, so currentParent is set when the leaf is added.
        /// </summary>
        private void AddActivityInTree(Type activity, string activityTreePath, string customAssembly = null)
        {
            try
            {

                // False when the activity's manifest module name is listed in
                // App.UncheckedActivityLibraries, compared without case. It is applied to every
                // group on the path, existing ones too, so the last activity added decides a
                // shared group's IsChecked.
                bool checkState = !App.UncheckedActivityLibraries.Any(x => string.Compare(x, activity.Assembly.ManifestModule.Name, true) == 0);

                string[] activityTreePathGroups = activityTreePath.Split('/');
                List<ActivityGroupModel> itemsSource = ActivityModelTree;
                GroupModel currentParent = null;
                int atpgIndex = 0;
                while (atpgIndex < activityTreePathGroups.Length)
                {

                    ActivityGroupModel agm = itemsSource.FirstOrDefault(x => (x is GroupModel) && ((GroupModel)x).Name == activityTreePathGroups[atpgIndex]);
                    if (agm != null)
                    {
                        currentParent = (GroupModel)agm;
                        currentParent.IsChecked = checkState;

                        itemsSource = ((GroupModel)agm).Children;
                        ++atpgIndex;
                        continue;
                    }

                    GroupModel newGroup = new GroupModel(currentParent, activityTreePathGroups[atpgIndex]);

                    newGroup.IsChecked = checkState;
                    bool added = false;
                    int index = 0;
                    // Groups are kept sorted and ahead of leaves. Example: with children [Alpha,
                    // Delta, leafX], "Beta" is inserted at index 1, before Delta. "Zed" stops at
                    // leafX and is inserted at index 2, ahead of the leaf.
                    for (index = 0; index < itemsSource.Count; ++index)
                    {
                        if (itemsSource[index] is ActivityModel)
                        {
                            break;
                        }
                        else if (newGroup.Name.CompareTo((itemsSource[index] as GroupModel).Name) <= 0)
                        {
                            itemsSource.LockedInsert(index, newGroup);
                            added = true;
                            break;
                        }
                    }

                    // The loop reached the end of the list without inserting, so index equals the
                    // count here and the group is appended.
                    if (!added)
                        itemsSource.LockedInsert(index, newGroup);

                    itemsSource = newGroup.Children;
                    currentParent = newGroup;
                    ++atpgIndex;

                }
                // customAssembly is passed unchanged to the ActivityModel. LoadCustomActivities
                // sets it to null or to "CustomALCommon", and the other callers leave the default
                // null.
                ActivityModel item = new ActivityModel(activity, customAssembly);
                currentParent.Children.LockedAdd(item);
            }
            catch (Exception ex)
            {
                App.ErrorHasOccurred(ex);
            }
        }

        #endregion
    }
}
