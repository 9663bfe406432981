/*
 * Keeps a local "Activity Library" folder next to the running assembly in step with a centralized
 * folder named by the CentralizedRepositoryPath app setting, loads the DLLs found there by
 * reflection, and serves the resulting activity catalog to a tree-style designer. The constructor
 * starts a background task that first syncs the files and then loads the assemblies. That load
 * replaces _loadedActivities and _loadedFolders, which every public query reads. The queries
 * return root or child tree nodes, search paths, icons, and a category/parameter description built
 * from attributes on an activity type's properties.
 */
namespace RALVIDOR.Flowster.CompatibilityService.BL.Services
{
    using System;
    using System.Activities;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Configuration;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Threading.Tasks;
    using RALVIDOR.Flowster.CompatibilityService.BL.Helpers;
    using RALVIDOR.Flowster.CompatibilityService.BL.Interfaces;
    using RALVIDOR.Flowster.CompatibilityService.Extensions;
    using RALVIDOR.Flowster.CompatibilityService.Models;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.WebDesigner;
    using NLog;

    /// <summary>
    /// Builds its catalog once per instance. The lists are filled by the background task started in
    /// the constructor, and queries see them only after that task has assigned them.
    /// </summary>
    public class ActivitiesSyncService : IActivitiesSyncService
    {
        #region Fields
        /// <summary>
        /// The documentation links manager
        /// </summary>
        private readonly DocumentationLinksManager _documentationLinksManager;

        /// <summary>
        /// The base path of compatibility service
        /// </summary>
        private string _compatibilitySvcPath;

        /// <summary>
        /// The local repository path
        /// </summary>
        private DirectoryInfo _localActivitiesDir;

        /// <summary>
        /// The return collection
        /// </summary>
        private ConcurrentBag<AssemblyModel> _returnCollection;

        /// <summary>
        /// The loaded activities
        /// </summary>
        private List<ActivityModel> _loadedActivities;
        /// <summary>
        /// Distinct TreePath values of all loaded activities, rebuilt at the end of each load.
        /// GetSearchParentNodes matches folder names against it.
        /// </summary>
        public List<string> _loadedFolders;

        /// <summary>
        /// The logger
        /// </summary>
        private readonly ILogger _logger;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivitiesSyncService" /> class.
        /// </summary>
        /// <param name="documentationLinksManager"></param>
        public ActivitiesSyncService(DocumentationLinksManager documentationLinksManager)
        {
            this._logger = LogManager.GetCurrentClassLogger();
            this._documentationLinksManager = documentationLinksManager;
            // The directory that holds the executing assembly's file. The local library is placed
            // directly beneath it.
            this._compatibilitySvcPath = new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName;
            // The local mirror lives in "<service dir>/Activity Library". The sync step relies on
            // this exact folder name when it maps central paths to local ones.
            this._localActivitiesDir = new DirectoryInfo(Path.Combine(this._compatibilitySvcPath, "Activity Library"));
            // The work runs off the constructor thread, and the order is required: loading reads
            // the local folder, so the copy must finish first or stale or missing DLLs would be
            // scanned. Nothing awaits this task, so any exception that escapes it is not seen by
            // the caller.
            Task.Run(async () =>
            {
                await CopyAndUpdateLocalActivities();
                this.LoadFlowsterActivityAssemblies(true);
            });
        }

        #region Before compareRepository

        /// <summary>
        /// Copy and update local repository
        /// </summary>
        private async Task CopyAndUpdateLocalActivities()
        {
            // change path to centralized repository
            var repositoryFiles = GetCentralizedRepositoryFiles();

            // local repo doesn't exist or empty. create it
            if (!this._localActivitiesDir.Exists)
            {
                // Creates the local library folder on first run so that the file enumeration below
                // does not fail on a missing directory.
                Directory.CreateDirectory(this._localActivitiesDir.FullName);
            }

            // remove deleted files

            // local library files that don't exist in the central library should be removed
            var deletedFiles = Directory.GetFiles(this._localActivitiesDir.FullName, "*.dll", SearchOption.AllDirectories)
                                    .Where(l => !repositoryFiles.Any(x => x.Path.EndsWith(l.Substring(l.IndexOf("Activity Library")))))
                                    .ToList();

            // A local DLL is kept only if some central path ends with its tail starting at
            // "Activity Library". For example, local "...\Activity Library\Sub\X.dll" survives
            // when a central path ends with "Activity Library\Sub\X.dll". Every other DLL is
            // deleted.
            deletedFiles.ForEach(x =>
            {
                // Delete failures (for example, a file locked because it is already loaded) are
                // ignored silently, and the stale file stays in place.
                try
                {
                    File.Delete(x);
                }
                catch
                {
                }
            });

            // Copies each central DLL whose timestamp is newer than its local counterpart,
            // recreating the relative subfolder layout.
            foreach (var repositoryFile in repositoryFiles)
            {
                try
                {
                    // "Activity Library" is 16 characters, so +17 also skips the following
                    // separator. Central "\\srv\Activity Library\Sub\X.dll" becomes "Sub\X.dll",
                    // which is then placed under the local library folder.
                    string localPath = Path.Combine(this._localActivitiesDir.FullName, repositoryFile.Path.Substring(repositoryFile.Path.IndexOf("Activity Library") + 17));
                    // For a file that does not exist, File.GetLastWriteTimeUtc returns a very
                    // early placeholder time, so missing local files are always copied. Equal or
                    // older central times are skipped.
                    if (repositoryFile.LastWriteTimeUtc <= File.GetLastWriteTimeUtc(localPath))
                    {
                        continue;
                    }
                    // The file is read whole into memory and written in one call. FileMode.Create
                    // below truncates any existing local copy.
                    var bytes = this.GetCentralizedRepositoryFile(repositoryFile.Path);
                    // Ensures nested subfolders exist before the write, because the central tree
                    // may contain folders the local one lacks.
                    Directory.CreateDirectory(Path.GetDirectoryName(localPath));
                    using (var destination = new FileStream(localPath, FileMode.Create))
                    {
                        await destination.WriteAsync(bytes, 0, bytes.Length);
                    }
                }
                catch(Exception ex)
                {
                    // A failure on one file is logged, and the loop goes on with the remaining
                    // files.
                    this._logger.Error(ex, "CopyAndUpdateLocalActivities()");
                }
            }
        }
        #endregion

        #region load activities

        /// <summary>
        /// Rebuilds the in-memory catalog from the local folder. The loadAll flag is passed through
        /// unchanged to RepositoryActivityLibrary. All errors are caught at the end, so a failed
        /// load leaves whatever state had been assigned up to that point.
        /// </summary>
        private void LoadFlowsterActivityAssemblies(bool loadAll)
        {
            try
            {
                // RepositoryActivityLibrary supplies two results: the reference file paths and the
                // assembly models (path plus full name) to be scanned for activity types.
                var repositoryActivityLibrary = new RepositoryActivityLibrary(this._localActivitiesDir.FullName, loadAll);
                var references = repositoryActivityLibrary.LoadedReferences;

                // The list is replaced before the parallel scan fills it, so the scan never adds
                // to activities from an earlier load.
                this._loadedActivities = new List<ActivityModel>();
                // Reference assemblies are loaded first, so they are already in the AppDomain when
                // the activity assemblies below are reflected over. Assembly.LoadFile is called
                // concurrently for each path.
                Parallel.ForEach(references, refe =>
                {
                    Assembly.LoadFile(refe);
                });

                // The models are kept in a field. Each model gets its loaded Assembly written back
                // into assemblyType by the loop that follows.
                this._returnCollection = repositoryActivityLibrary.LoadedAssembliesModel;

                // Scans each assembly in parallel. A model whose Path no longer exists on disk is
                // skipped, and its assemblyType stays unset.
                Parallel.ForEach(this._returnCollection, assembli =>
                {
                    //load assembly
                    if (File.Exists(assembli.Path))
                    {
                        try
                        {
                            // If LoadFile throws, the catch falls back to an assembly already
                            // loaded in the AppDomain whose FullName equals the model's
                            // FullAssemblyName, ignoring case. First requires such a match to
                            // exist.
                            assembli.assemblyType = Assembly.LoadFile(assembli.Path);
                        }
                        catch (Exception ex)
                        {
                            this._logger.Error(ex, "LoadActivityLibraryRepository could not load assembly");
                            Console.WriteLine("LoadActivityLibraryRepository could not load assembly", ex);
                            assembli.assemblyType = AppDomain.CurrentDomain.GetAssemblies().First(ase => ase.FullName.Equals(assembli.FullAssemblyName, StringComparison.InvariantCultureIgnoreCase));
                        }

                        //load activies
                        try
                        {
                            // An activity candidate must be public, top-level, non-abstract, and
                            // accepted by AssemblyHelpers.IsTypeActivity.
                            var types = assembli.assemblyType.GetTypes().Where(type => type.IsPublic && !type.IsNested && !type.IsAbstract && AssemblyHelpers.IsTypeActivity(type));
                            // Models whose Activity came out null are dropped. The rest are
                            // appended through the LockedAddRange extension, because several scan
                            // threads add to the same list.
                            this._loadedActivities.LockedAddRange(types
                                .Select(a => new  ActivityModel(a, this._documentationLinksManager))
                                .Where(x => x.Activity != null));
                        }
                        catch (Exception ex)
                        {
                            this._logger.Error(ex, "Assembly " + assembli.assemblyType.GetName() + " can't be loaded.");
                            // For a ReflectionTypeLoadException, only the first loader exception's
                            // message is written to the console. The full exception still goes to
                            // the log.
                            if (ex is ReflectionTypeLoadException)
                            {
                                var typeLoadException = ex as ReflectionTypeLoadException;
                                var loaderExceptions = typeLoadException.LoaderExceptions;
                                Console.WriteLine("Assembly " + assembli.assemblyType.GetName() + " can't be loaded. " + Environment.NewLine +
                                                  "Exception: " + Environment.NewLine + loaderExceptions.First().Message);
                            }
                            else
                            {
                                Console.WriteLine("Assembly " + assembli.assemblyType.GetName());
                            }
                        }
                    }
                });

                // The extra entries from MainSystemActivities are added only when at least one
                // loaded activity sits exactly at "Flowster Solutions/Workflow". The new tree path
                // is built from that found model's string form followed by "/" and the entry's
                // Description.
                var flowsterWorkflowBranchPath = this._loadedActivities.FirstOrDefault(x => x.TreePath == "Flowster Solutions/Workflow");
                if (flowsterWorkflowBranchPath != null)
                {
                    MainSystemActivities.List.ForEach(x =>
                    {
                        // The base type must come from outside "RALVIDOR.Flowster.ActivityLibrary"
                        // and match by Name. The same type then appears under a second tree path.
                        // The plain Add below runs after the parallel loop has finished.
                        var baseActivity = this._loadedActivities.FirstOrDefault(a => !a.Activity.FullName.Contains("RALVIDOR.Flowster.ActivityLibrary") && a.Name.Equals(x.Name));
                        if (baseActivity != null)
                        {
                            this._loadedActivities.Add(new ActivityModel(baseActivity.Activity, this._documentationLinksManager, $"{flowsterWorkflowBranchPath}/{x.Description}"));
                        }
                    });
                }

                // Forces a full collection once the scan is done, after many temporary reflection
                // objects have been created.
                GC.Collect();

                // Computed after the extra Workflow entries have been added, so their paths are
                // included in the folder list.
                this._loadedFolders = this._loadedActivities.Select(x => x.TreePath).Distinct().ToList();
            }
            catch(Exception ex)
            {
                this._logger.Error(ex, "LoadFlowsterActivityAssemblies()");
                Console.WriteLine("LoadFlowsterActivityAssemblies()", ex);
            }
		}
        #endregion

        #region Repository methods

        /// <summary>
        /// Gets all dlls from repository and their last update time and path
        /// </summary>
        /// <returns></returns>
        private List<(string Path, DateTime LastWriteTimeUtc)> GetCentralizedRepositoryFiles()
        {
            // The central root is "<CentralizedRepositoryPath>/Activity Library". The setting is
            // read on every call.
            var di = new DirectoryInfo(Path.Combine(ConfigurationManager.AppSettings["CentralizedRepositoryPath"], "Activity Library"));
            if (di.Exists)
            {
                // Recurses through all subfolders and pairs each DLL path with its UTC last-write
                // time, which the sync compares against the local copy.
                return Directory
                        .GetFiles(di.FullName, "*.dll", SearchOption.AllDirectories)
                        .Select(x => (x, File.GetLastWriteTimeUtc(x)))
                        .ToList();
            }
            // A missing central folder yields an empty list. The sync then treats every local DLL
            // as deleted.
            return new List<(string Path, DateTime LastWriteTimeUtc)>();
        }
        /// <summary>
        /// Gets central repository file
        /// </summary>
        /// <param name="fullName">The full name of the file</param>
        /// <returns>File content</returns>
        private byte[] GetCentralizedRepositoryFile(string fullName)
        {
            // Returns the raw bytes of an existing file, or null when the path does not exist at
            // read time.
            if (File.Exists(fullName))
            {
                return File.ReadAllBytes(fullName);
            }
            return null;
        }

        #endregion

        /// <summary>
        /// Gets the loaded activities.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns></returns>
        public List<ActivityJSTreeModel> GetLoadedActivities(string path)
        {
            // initial load
            if (string.IsNullOrWhiteSpace(path))
            {
                // An empty or whitespace path asks for the top level. "Flowster Solutions" is
                // always present, and each root is marked as having children so the tree can
                // expand it lazily.
                var initialResult = new List<ActivityJSTreeModel>();
                initialResult.Add(new ActivityJSTreeModel("Flowster Solutions") { Children = true});
                // The "Custom" and "System (Microsoft)" roots appear only when at least one loaded
                // activity has the matching BaseSource.
                if (this._loadedActivities.Any(x => x.BaseSource == ActivitySource.Custom))
                {
                    initialResult.Add(new ActivityJSTreeModel("Custom") { Children = true });
                }
                if (this._loadedActivities.Any(x => x.BaseSource == ActivitySource.System))
                {
                    initialResult.Add(new ActivityJSTreeModel("System (Microsoft)") { Children = true });
                }

                return initialResult;
            }

            // Any non-blank path is treated as a folder path, and its direct subfolders and
            // activities are returned.
            return getChildren(path);
        }

        /// <summary>
        /// Gets the activity icon.
        /// </summary>
        /// <param name="id">Id of the activity</param>
        /// <returns>Icon bytearray</returns>
        public byte[] GetActivityIcon(string id)
        {
            // Uses the first activity whose Id matches. An unknown id gives null rather than an
            // exception.
            var activity = this._loadedActivities.FirstOrDefault(x => x.Id == id);

            return activity?.IconSource;
        }

        /// <summary>
        /// Gets the search parent nodes.
        /// </summary>
        /// <param name="searchString">The search string.</param>
        /// <returns></returns>
        public List<string> GetSearchParentNodes(string searchString)
        {
            var resultSet = new List<string>();
            // Matching is case-insensitive substring search on DisplayName. For each hit, the node
            // id and the ids of all its ancestors are collected so the tree can expand down to it.
            var matchingIemName = this._loadedActivities
                .Where(x => x.DisplayName.ToLower().Contains(searchString.ToLower()))
                .ToList();
            foreach (var item in matchingIemName)
            {
                // show node with the searchString
                var path = item.TreePath;
                // Node ids replace spaces with '-' and slashes with '_'. "Flowster
                // Solutions/Engineering/Files" becomes "Flowster-Solutions_Engineering_Files".
                resultSet.Add(path.Replace(' ', '-').Replace('/', '_'));

                // adding parents (for showing in tree view and expanding them to show the node entention
                var totalLevels = path.Split('/').Count(); // flowster solutions / engineering
                // Each pass trims the last segment. For "Flowster Solutions/Engineering/Files"
                // this adds "Flowster-Solutions_Engineering" and then "Flowster-Solutions". The
                // third pass finds no slash and adds nothing.
                for (int i = 0; i < totalLevels; i++)
                {
                    var lastSlashIndex = path.LastIndexOf('/');
                    // Requiring an index above 0 stops at the first segment, so a path that starts
                    // with '/' does not add an empty parent.
                    if (lastSlashIndex > 0)
                    {
                        var parentNode = path.Substring(0, lastSlashIndex);
                        resultSet.Add(parentNode.Replace(' ', '-').Replace('/', '_'));
                        path = parentNode;
                    }
                }
            }
            // Folder names are matched the same way as activity names, so a search hits folders
            // whose path contains the text even when no activity name matches. Their ancestors are
            // added with the same trimming loop.
            var matchFoldersName = this._loadedFolders.Where(x => x.ToLower().Contains(searchString.ToLower())).ToList();
            foreach (var folder in matchFoldersName)
            {
                var path = folder;
                resultSet.Add(path.Replace(' ', '-').Replace('/', '_'));

                // adding parents (for showing in tree view and expanding them to show the node entention
                var totalLevels = path.Split('/').Count(); // flowster solutions / engineering
                for (int i = 0; i < totalLevels; i++)
                {
                    var lastSlashIndex = path.LastIndexOf('/');
                    if (lastSlashIndex > 0)
                    {
                        var parentNode = path.Substring(0, lastSlashIndex);
                        resultSet.Add(parentNode.Replace(' ', '-').Replace('/', '_'));
                        path = parentNode;
                    }
                }
            }
            // Activities and folders share ancestors, so duplicates are removed. The order of
            // first appearance is kept.
            return resultSet.Distinct().ToList();
        }

        /// <summary>
        /// Gets the children by given weight.
        /// </summary>
        /// <param name="path">The path of the parent activity.</param>
        /// <returns></returns>
        private List<ActivityJSTreeModel> getChildren(string path)
        {
            var result = new List<ActivityJSTreeModel>();

            // This is a prefix filter. Direct activities must then equal path exactly, and
            // subfolders must contain "path/".
            var foundActivities = this._loadedActivities.Where(x => x.TreePath.StartsWith(path));

            // Takes the first segment after "path/". For path "Flowster Solutions" and TreePath
            // "Flowster Solutions/Engineering/Files", the result is "Engineering", which becomes
            // folder node "Flowster Solutions/Engineering". Deeper activities therefore collapse
            // into one folder per distinct segment.
            var folders = foundActivities.Where(x => x.TreePath.Contains($"{path}/"))
                .Select(x => x.TreePath.Replace($"{path}/", "").Split('/').FirstOrDefault())
                .Distinct()
                .Select(x => new ActivityJSTreeModel($"{path}/{x}") { Children = true })
                .OrderBy(x => x.Name)
                .ToList();
            if (folders.Any())
            {
                result.AddRange(folders);
            }

            // Activities whose TreePath equals path exactly are leaf nodes. Folders are added
            // first and activities after them, each group sorted by Name.
            var activities = foundActivities
                .Where(x => x.TreePath == path)
                .Select(a => new ActivityJSTreeModel(a.Name, a.TreePath, a.Description, a.Activity.ToString(), a.DisplayName, a.Activity.AssemblyQualifiedName, a.IconPath))
                .OrderBy(a => a.Name)
                .ToList();
            if (activities.Any())
            {
                result.AddRange(activities);
            }

            return result;
        }

        /// <summary>
        /// Gets the activity properties.
        /// </summary>
        /// <param name="fullAssemblyName">Full name of the assembly.</param>
        /// <returns>Activity properties.</returns>
        public object GetActivityProperties(string fullAssemblyName)
        {
            // Looks up the type by exact AssemblyQualifiedName. The first match is passed on to
            // the overload below.
            var activity = this._loadedActivities.Where(o => o.Activity.AssemblyQualifiedName == fullAssemblyName).FirstOrDefault();

            return this.GetActivityProperties(activity);
        }

        /// <summary>
        /// Gets the activity properties.
        /// </summary>
        /// <param name="activity">The activity.</param>
        /// <param name="workflowActivity"></param>
        /// <returns></returns>
        public ActivityProperties GetActivityProperties(ActivityModel activity, Activity workflowActivity = null)
        {
            // Has two modes. With no workflowActivity, the metadata comes from the catalog model.
            // With one, names and descriptions come from the instance's attributes, parameter
            // values come from the instance, and a fresh ActivityModel is built from its runtime
            // type.
            var result = new ActivityProperties();

            if (workflowActivity == null)
            {
                // NEW ACTIVITY
                result.Name = activity.Name;
                result.DisplayName = activity.DisplayName;
                result.Description = activity.Description;
                result.FullAssemblyName = activity.Activity.FullName;
            }
            else
            {
                // LOAD ACTIVITY FROM EXISTING WORKFLOW
                result.Name = workflowActivity.DisplayName;
                result.DisplayName = workflowActivity.GetActivityAttributeValue<string>(typeof(DisplayNameAttribute), "DisplayName");
                result.Description = workflowActivity.GetActivityAttributeValue<string>(typeof(CustomDescriptionAttribute), "Description");
                result.FullAssemblyName = workflowActivity.GetType().FullName;
                // The incoming activity argument is replaced here, so the reflection below always
                // inspects the workflow instance's actual type.
                activity = new ActivityModel(workflowActivity.GetType(), this._documentationLinksManager);
            }

            result.Categories = new List<ActivityCategoryProperties>();

            // Every public property of the activity type is collected. "Id" is removed only after
            // the category names have been gathered.
            var activityPropertiesInfo = activity.Activity.GetProperties().ToList();


            string currentAssembly = activity.Activity.Assembly.FullName;

            // Attributes are compared by full type name in CustomAttributes, not by type identity.
            // This works even if the attribute type was loaded from a different copy of the
            // assembly.
            var customDesignerAttribute = activity.Activity.CustomAttributes.Where(o => o.AttributeType.FullName == "RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.NewImplementationAttribute").FirstOrDefault();
            if (customDesignerAttribute != null)
            {
                // Only the first constructor argument counts, and it must read "true" in any case.
                // Any other value, or no attribute at all, leaves the activity on the older
                // implementation path.
                var isNewActivity = customDesignerAttribute.ConstructorArguments.FirstOrDefault().Value.ToString();

                if (isNewActivity != null && isNewActivity.ToLower() == "true")
                {
                    result.IsNewActivityImplementation = true;

                    // For new implementations, the first argument of the CustomDesigner attribute
                    // is a manifest resource name inside the activity's own assembly. Its text
                    // becomes CustomDesignHtml.
                    var customDesignerNamespaceAttribut = activity.Activity.CustomAttributes.Where(o => o.AttributeType.FullName == "RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.CustomDesignerAttribute").FirstOrDefault();
                    if (customDesignerNamespaceAttribut != null)
                    {
                        var fullNamespace = customDesignerNamespaceAttribut.ConstructorArguments.FirstOrDefault().Value.ToString();
                        result.CustomDesignHtml = this.GetCustomHtmlContent(fullNamespace, currentAssembly);
                    }
                }
                else
                {
                    result.IsNewActivityImplementation = false;
                }
            }
            else
            {
                result.IsNewActivityImplementation = false;
            }


            // One category is created per distinct Category name found on any property. Names are
            // compared case-sensitively here but case-insensitively when properties are assigned
            // below.
            var allActivityCategories = activityPropertiesInfo.SelectMany(o => o.CustomAttributes)
                .Where(oo => oo.AttributeType.FullName == "System.ComponentModel.CategoryAttribute")
                .Select(o => o.ConstructorArguments.FirstOrDefault().Value.ToString()).Distinct().ToList();

            // setting all known categories
            foreach (var category in allActivityCategories)
            {
                var actCategory = new ActivityCategoryProperties();
                // Each category and each visible parameter gets a fresh Guid on every call, so ids
                // differ between calls for the same type.
                actCategory.Guid = Guid.NewGuid();
                actCategory.Name = category;
                actCategory.DisplayName = category;
                actCategory.Description = category;
                actCategory.OrderIndex = 0;
                actCategory.Parameters = new List<ActivityCategoryParameterProperties>();

                result.Categories.Add(actCategory);
            }

            // Properties named "id" in any letter case are excluded from the parameters. Their
            // Category name may still have created a category above.
            activityPropertiesInfo = activityPropertiesInfo.Where(o => o.Name.ToLower() != "id").ToList();

            // setting properties to right categories
            foreach (var propertyInfo in activityPropertiesInfo)
            {
                // These are read as raw attribute data, and their first constructor argument is
                // used as the value further down.
                var parameterCategory = propertyInfo.CustomAttributes.Where(o => o.AttributeType.FullName == "System.ComponentModel.CategoryAttribute").FirstOrDefault();
                var displayName = propertyInfo.CustomAttributes.Where(o => o.AttributeType.FullName == "System.ComponentModel.DisplayNameAttribute").FirstOrDefault();
                var description = propertyInfo.CustomAttributes.Where(o => o.AttributeType.FullName == "System.ComponentModel.DescriptionAttribute").FirstOrDefault();
                var defaultValue = propertyInfo.CustomAttributes.Where(o => o.AttributeType.FullName == "System.ComponentModel.DefaultValueAttribute").FirstOrDefault();
                var isRequired = propertyInfo.CustomAttributes.Where(o => o.AttributeType.FullName == "System.Activities.RequiredArgumentAttribute").FirstOrDefault();
                var browsable = propertyInfo.CustomAttributes.Where(o => o.AttributeType.FullName == "System.ComponentModel.BrowsableAttribute").FirstOrDefault();

                var actCategoryParameter = new ActivityCategoryParameterProperties();
                if (workflowActivity != null)
                {
                    // When loading from an existing workflow, the property's current value is
                    // converted to plain text. The conversion yields a pair whose Key is the
                    // value's type name and whose Value is the text.
                    var converted = propertyInfo.GetValue(workflowActivity).ConvertArgumentToPlainText(propertyInfo.PropertyType);
                    actCategoryParameter.Value = converted.Value;
                    actCategoryParameter.ValueAssemblyQualifiedName = converted.Key;
                    actCategoryParameter.PropertyAssemblyQualifiedName = propertyInfo.PropertyType.AssemblyQualifiedName;
                }
                actCategoryParameter.Name = propertyInfo.Name;
                // A DisplayName attribute with an empty argument falls back to the property name,
                // just like a missing attribute.
                if (displayName != null)
                {
                    var displayNameString = displayName.ConstructorArguments.FirstOrDefault().Value.ToString();
                    if (!string.IsNullOrEmpty(displayNameString))
                    {
                        actCategoryParameter.DisplayName = displayNameString;
                    }
                    else
                    {
                        actCategoryParameter.DisplayName = actCategoryParameter.Name;
                    }
                }
                else
                {
                    actCategoryParameter.DisplayName = propertyInfo.Name;
                }
                if (description != null)
                {
                    actCategoryParameter.Description = description.ConstructorArguments.FirstOrDefault().Value.ToString();
                }

                // A DefaultValue whose first argument is null leaves DefaultValue unset instead of
                // storing an empty string.
                if (defaultValue != null)
                {
                    var defaultValueString = defaultValue.ConstructorArguments.FirstOrDefault().Value;
                    if (defaultValueString != null)
                    {
                        actCategoryParameter.DefaultValue = defaultValueString.ToString();
                    }
                }
                // The System.Activities RequiredArgument attribute is the only source of
                // IsRequired.
                if (isRequired != null)
                {
                    actCategoryParameter.IsRequired = true;
                }
                else
                {
                    actCategoryParameter.IsRequired = false;
                }

                // setting custom control for new implementation
                if (result.IsNewActivityImplementation)
                {
                    // Editor settings are applied only when an EditorDirection attribute is
                    // present together with EditorName or CustomEditor. Without a direction,
                    // neither of the other two has any effect.
                    var editorName = propertyInfo.CustomAttributes.Where(o => o.AttributeType.FullName == "RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.EditorNameAttribute").FirstOrDefault();
                    var customEditor = propertyInfo.CustomAttributes.Where(o => o.AttributeType.FullName == "RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.CustomEditorAttribute").FirstOrDefault();
                    var editorDirection = propertyInfo.CustomAttributes.Where(o => o.AttributeType.FullName == "RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.EditorDirectionAttribute").FirstOrDefault();

                    if (editorName != null || customEditor != null)
                    {
                        if (editorDirection != null)
                        {
                            var editorNameValue = editorName != null ? editorName.ConstructorArguments.FirstOrDefault().Value.ToString() : null;
                            var customEditorValue = customEditor != null ? customEditor.ConstructorArguments.FirstOrDefault().Value.ToString() : null;
                            var editorDirectionValue = editorDirection.ConstructorArguments.FirstOrDefault().Value.ToString();

                            // Both enum values are parsed by name from attribute text, so the
                            // strings must match ParameterDirection and ParameterType member names
                            // exactly, with case.
                            actCategoryParameter.ParameterDirection = (ParameterDirection)Enum.Parse(typeof(ParameterDirection), editorDirectionValue);

                            if (editorNameValue != null)
                            {
                                actCategoryParameter.ParameterType = (ParameterType)Enum.Parse(typeof(ParameterType), editorNameValue);
                            }

                            // CustomEditor is applied after EditorName and wins: the type becomes
                            // CustomParameter, and the editor HTML is loaded from the activity
                            // assembly's resources.
                            if (customEditorValue != null)
                            {
                                actCategoryParameter.ParameterType = ParameterType.CustomParameter;
                                actCategoryParameter.CustomEditorHtml = this.GetCustomHtmlContent(customEditorValue, currentAssembly);
                            }
                        }
                    }
                }

                // setting type for old - existing activity types
                var editor = propertyInfo.CustomAttributes.Where(o => o.AttributeType.FullName == "System.ComponentModel.EditorAttribute").FirstOrDefault();
                if (editor != null)
                {
                    // The older Editor attribute is checked after the new-implementation settings.
                    // A known editor type name overwrites ParameterType and ParameterDirection,
                    // while an unknown name leaves them as they were.
                    switch (editor.ConstructorArguments.FirstOrDefault().Value.ToString())
                    {
                        case "RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor":
                            actCategoryParameter.ParameterType = ParameterType.Dropdown;
                            actCategoryParameter.ParameterDirection = ParameterDirection.In;
                            break;
                        case "RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor":
                            actCategoryParameter.ParameterType = ParameterType.Dropdown;
                            actCategoryParameter.ParameterDirection = ParameterDirection.Out;
                            break;
                        case "RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor":
                            actCategoryParameter.ParameterType = ParameterType.DropdownYesNo;
                            actCategoryParameter.ParameterDirection = ParameterDirection.In;
                            break;
                        case "RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseWithoutTextBoxEditor":
                            actCategoryParameter.ParameterType = ParameterType.DropdownTrueFalse;
                            actCategoryParameter.ParameterDirection = ParameterDirection.In;
                            break;
                        case "RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.GenericOutArgumentQuickBindingEditor":
                            actCategoryParameter.ParameterType = ParameterType.Dropdown;
                            actCategoryParameter.ParameterDirection = ParameterDirection.Out;
                            break;
                        case "RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.GenericInArgumentQuickBindingEditor":
                            actCategoryParameter.ParameterType = ParameterType.Dropdown;
                            actCategoryParameter.ParameterDirection = ParameterDirection.In;
                            break;
                        case "RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ApprovalBehaviorEditor":
                            actCategoryParameter.ParameterType = ParameterType.DropdownApprovalBehavior;
                            actCategoryParameter.ParameterDirection = ParameterDirection.In;
                            break;
                        case "RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ApprovalDenyActionEditor":
                            actCategoryParameter.ParameterType = ParameterType.DropdownApprovalDenyAction;
                            actCategoryParameter.ParameterDirection = ParameterDirection.In;
                            break;
                        case "RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ApprovalRolesEditor":
                            actCategoryParameter.ParameterType = ParameterType.DropdownApprovalRoles;
                            actCategoryParameter.ParameterDirection = ParameterDirection.In;
                            break;
                    }
                }

                // Every parameter gets OrderIndex 0, just like the categories, so there is no
                // ranking within a category.
                actCategoryParameter.OrderIndex = 0;

                var isVisibleOnDesigner = false;
                // The flag ends up true only when Browsable(false) is present. Such properties are
                // left out of every category, while a Browsable(true) or missing attribute keeps
                // the property.
                if (browsable != null)
                {
                    if (browsable.ConstructorArguments.FirstOrDefault().Value.ToString().ToLower() == "false")
                    {
                        isVisibleOnDesigner = true;
                    }
                }
                if (!isVisibleOnDesigner)
                {
                    actCategoryParameter.Guid = Guid.NewGuid();

                    if (parameterCategory != null)
                    {
                        // Matches the property's Category name case-insensitively against the
                        // categories built earlier. If nothing matches, the parameter is dropped
                        // without error.
                        var category = result.Categories.FirstOrDefault(o => o.Name.ToLower() == parameterCategory.ConstructorArguments.FirstOrDefault().Value.ToString().ToLower());
                        category?.Parameters.Add(actCategoryParameter);
                    }
                    else
                    {
                        // An uncategorized property goes to an existing category named "misc" in
                        // any case, including one declared by a Category attribute. If none
                        // exists, a new Misc category is created once and reused by later
                        // properties.
                        var category = result.Categories.FirstOrDefault(o => o.Name.ToLower() == "misc");
                        if (category != null)
                        {
                            category.Parameters.Add(actCategoryParameter);
                        }
                        else
                        {
                            var cat = this.CreateMiscCategory();
                            cat.Parameters.Add(actCategoryParameter);
                            result.Categories.Add(cat);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Creates the misc category.
        /// </summary>
        /// <returns></returns>
        private ActivityCategoryProperties CreateMiscCategory()
        {
            // Builds a new, empty "Misc" category with a fresh Guid. The caller adds it to the
            // result.
            var category = new ActivityCategoryProperties()
            {
                Guid = Guid.NewGuid(),
                Name = "Misc",
                DisplayName = "Misc",
                Description = "Misc",
                OrderIndex = 0,
                Parameters = new List<ActivityCategoryParameterProperties>()
            };
            return category;

        }

        /// <summary>
        /// Gets the custom HTML content.
        /// </summary>
        /// <param name="fullNamespace">The full namespace.</param>
        /// <param name="currentAssembly">The current assembly.</param>
        /// <returns></returns>
        private string GetCustomHtmlContent(string fullNamespace, string currentAssembly)
        {
            string customHtmlContent = "";
            try
            {
                // Looks for an assembly already in the AppDomain whose full name equals
                // currentAssembly, ignoring case, and opens the named manifest resource. Any
                // failure, such as no such assembly or resource, lands in the catch.
                using (var stream = AppDomain.CurrentDomain.GetAssemblies().First(ase => ase.FullName.Equals(currentAssembly, StringComparison.InvariantCultureIgnoreCase)).GetManifestResourceStream(fullNamespace))
                {
                    using (var readStream = new StreamReader(stream))
                    {
                        var resultstring = readStream.ReadToEnd();
                        customHtmlContent = resultstring;
                    }
                }
            }
            catch(Exception ex)
            {
                // Errors are logged, and the method returns an empty string, so the designer
                // receives no custom HTML instead of an exception.
                this._logger.Error(ex, "GetCustomHtmlContent()");
                Console.WriteLine("GetCustomHtmlContent()", ex);
            }
            return customHtmlContent;

        }
    }
}
