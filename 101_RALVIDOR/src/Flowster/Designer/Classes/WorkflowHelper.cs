/*
 * Builds and searches a tree of workflow categories, display names, versions and timestamps, both
 * as DTOs assembled from the management service and as view models shown in a WPF TreeView. It
 * also reads workflow XAML, decrypting it when it holds an EncryptedData element, either to save
 * it again as an encrypted builder document or to list its input arguments with their defaults and
 * annotations. Runtime-group helpers filter the Windows runtime groups down to those of the
 * logged-in user. All helpers are static and share three service instances and the
 * cacherequestpending flag.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.Designer.Models;
using RALVIDOR.Flowster.Designer.Services;
using System;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Validation;
using System.Activities.XamlIntegration;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Xaml;
using System.Xml;
using System.Xml.Linq;
using System.Text.RegularExpressions;
using System.Collections;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ExecutionController;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections.ObjectModel;
using Microsoft.Win32;
using RALVIDOR.Flowster.Administrator.Classes;

namespace RALVIDOR.Flowster.Designer.Classes
{
    /// <summary>
    /// All members are static and share the service instances declared below; the nested types are
    /// the only parts that get instances.
    /// </summary>
    public class WorkflowHelper
    {
        /// <summary>
        /// Serializable so instances are copied by value when passed to and from Work, which
        /// derives from MarshalByRefObject and so can be called through a proxy in another
        /// application domain. Value carries the input XAML in and SentValue carries the result
        /// out; the returned instance leaves Value null.
        /// </summary>
        [Serializable]
        public class OriginalSource
        {
            public string Value { get; set; }
            public string SentValue { get; set; }
        }
        public class Work : MarshalByRefObject
        {
            /// <summary>
            /// Loads the activity library, decrypts the input if needed, loads it as an
            /// ActivityBuilder, writes it back through ViewStateCleaningWriter and encrypts the
            /// output again before returning it in SentValue.
            /// </summary>
            public OriginalSource DoSomething(OriginalSource origSource)
            {
                // Loading the library assemblies into the current domain first lets the activity
                // types referenced by the XAML be resolved when the builder is loaded below.
                LoadNecessaryAssemblies();
                XmlDocument doc = new XmlDocument();
                // Whitespace nodes are kept so the document passes through decryption without its
                // text being reformatted.
                doc.PreserveWhitespace = true;
                doc.LoadXml(origSource.Value);

                // The XmlNodeList indexer gives null when the list is empty, so plain, unencrypted
                // XAML skips decryption and is read as it is.
                if (doc.GetElementsByTagName("EncryptedData")[0] != null && doc.GetElementsByTagName("EncryptedData")[0].Name == "EncryptedData")
                {
                    // Decrypts the document in place; the same key expression is used for
                    // encryption further down, so input and output share one key.
                    Globals.RijndaelSymetricKeyDecrypt(doc, Globals.GetString(Globals.msb));
                }
                // The now plain document is turned into an XElement so that a XamlXmlReader can
                // read it.
                XElement root = XElement.Load(new XmlNodeReader(doc));

                // CreateBuilderReader presents the x:Class activity as an ActivityBuilder; the
                // "as" cast gives null when the root loads as some other type.
                ActivityBuilder activityBuilder = XamlServices.Load(
                    ActivityXamlServices.CreateBuilderReader(
                        new XamlXmlReader(root.CreateReader()))) as ActivityBuilder;

                var settings = new XmlWriterSettings
                {
                    Indent = true
                };

                StringBuilder str = new StringBuilder();
                using (var writer = XmlWriter.Create(str, settings))
                {
                    // The using block disposes the writer, which flushes all output into str
                    // before str is read below. The builder writer turns the ActivityBuilder back
                    // into x:Class XAML.
                    XamlServices.Save(new ViewStateCleaningWriter(ActivityXamlServices.CreateBuilderWriter(new XamlXmlWriter(writer, new XamlSchemaContext()))), activityBuilder);
                }
                // The output is parsed into a new XmlDocument because the encryption helper works
                // on an XmlDocument, not on a string.
                XmlDocument secure_doc = new XmlDocument();
                secure_doc.PreserveWhitespace = true;
                secure_doc.LoadXml(str.ToString());


                // Encrypts only when the saved XAML has an element named Activity, which is the
                // root element a builder writer produces.
                if (secure_doc.GetElementsByTagName("Activity")[0] != null && secure_doc.GetElementsByTagName("Activity")[0].Name == "Activity")
                {
                    Globals.RijndaelSymetricKeyEncrypt(secure_doc, Globals.GetString(Globals.msb));
                }

                // InnerXml serializes the whole document, encrypted or not, as one string.
                string target = secure_doc.InnerXml;
                return new OriginalSource { SentValue = target };
            }

        }

        /// <summary>
        /// Static initializers run in text order, so _usersService already exists when it is handed
        /// to PermissionsService on the next line.
        /// </summary>
        private static readonly UsersService _usersService = new UsersService();
        private static readonly PermissionsService _permissionsService = new PermissionsService(_usersService);
        private static readonly WfManagementService _wfManagementService = new WfManagementService();
        /// <summary>
        /// True while a user-cache rebuild started by AddPermissionCatMapping is in flight; later
        /// calls skip their request until it is reset.
        /// </summary>
        internal static bool cacherequestpending = false;

        /// <summary>
        /// Depth-first search for a version id: at each category it first checks the versions of
        /// its display names, then descends into its subcategories, and returns the first match or
        /// null. Example: id 7 sitting in a subcategory of the second root is found after the whole
        /// first root has been searched.
        /// </summary>
        internal static WorkflowVersionViewModel FindVersion(int id, List<WorkflowCategoryViewModel> items)
        {
            foreach (var item in items)
            {
                foreach (WorkflowDisplayNameViewModel display in item.WorkflowDisplayNamesViewModel)
                {
                    WorkflowVersionViewModel ver = display.WorkflowVersionsViewModel.FirstOrDefault(p => p.Base.IdWorkflowVersion == id);

                    if (ver != null)
                        return ver;
                }
                // Empty subcategory lists are skipped, which saves a recursive call that would
                // find nothing.
                if (item.WorkflowSubCategoriesViewModel.Count > 0)
                {
                    var ver = FindVersion(id, item.WorkflowSubCategoriesViewModel);

                    if (ver != null)
                        return ver;
                }
            }
            return null;
        }

        /// <summary>
        /// Same depth-first order as FindVersion, but it matches display names by
        /// IdWorkflowDisplayName and returns the first hit or null.
        /// </summary>
        internal static WorkflowDisplayNameViewModel FindDisplayName(int id, List<WorkflowCategoryViewModel> items)
        {
            foreach (var item in items)
            {
                WorkflowDisplayNameViewModel display = item.WorkflowDisplayNamesViewModel.FirstOrDefault(p => p.Base.IdWorkflowDisplayName == id);

                if (display != null)
                    return display;

                if (item.WorkflowSubCategoriesViewModel.Count > 0)
                {
                    var ver = FindDisplayName(id, item.WorkflowSubCategoriesViewModel);

                    if (ver != null)
                        return ver;
                }
            }
            return null;
        }

        /// <summary>
        /// Unlike the other finders, this one checks every category on a level before it descends,
        /// so a matching id on a higher level wins over one nested deeper.
        /// </summary>
        internal static WorkflowCategoryViewModel FindCategory(int id, List<WorkflowCategoryViewModel> items)
        {
            WorkflowCategoryViewModel cat = items.FirstOrDefault(p => p.Base.IdCategory == id);

            if (cat != null)
                return cat;

            foreach (var item in items)
            {
                if (item.WorkflowSubCategoriesViewModel.Count > 0)
                {
                    var ver = FindCategory(id, item.WorkflowSubCategoriesViewModel);

                    if (ver != null)
                        return ver;
                }
            }
            return null;
        }

        /// <summary>
        /// Searches timestamps by Base.Id in the same order as FindVersion and returns the DTO
        /// behind the view model; FindWorkflow below returns the view model itself.
        /// </summary>
        internal static WorkflowTimestampDto SearchWorkflow(int id, List<WorkflowCategoryViewModel> items)
        {
            foreach (var item in items)
            {
                foreach (WorkflowDisplayNameViewModel wfDisplayName in item.WorkflowDisplayNamesViewModel)
                {
                    foreach (WorkflowVersionViewModel wfVersion in wfDisplayName.WorkflowVersionsViewModel)
                    {
                        WorkflowTimestampViewModel ime = wfVersion.WorkflowTimestampsViewModel.FirstOrDefault(p => p.Base.Id == id);

                        if (ime != null)
                            return ime.Base;
                    }
                }
                if (item.WorkflowSubCategoriesViewModel.Count > 0)
                {
                    var ver = SearchWorkflow(id, item.WorkflowSubCategoriesViewModel);

                    if (ver != null)
                        return ver;
                }
            }
            return null;
        }

        internal static WorkflowTimestampViewModel FindWorkflow(int id, List<WorkflowCategoryViewModel> items)
        {
            foreach (var item in items)
            {
                foreach (WorkflowDisplayNameViewModel wfDisplayName in item.WorkflowDisplayNamesViewModel)
                {
                    foreach (WorkflowVersionViewModel wfVersion in wfDisplayName.WorkflowVersionsViewModel)
                    {
                        WorkflowTimestampViewModel ime = wfVersion.WorkflowTimestampsViewModel.FirstOrDefault(p => p.Base.Id == id);

                        if (ime != null)
                            return ime;
                    }
                }
                if (item.WorkflowSubCategoriesViewModel.Count > 0)
                {
                    var ver = FindWorkflow(id, item.WorkflowSubCategoriesViewModel);

                    if (ver != null)
                        return ver;
                }
            }
            return null;
        }

        /// <summary>
        /// Fetches all timestamps and the category tree, builds distinct lists of display names and
        /// versions from the timestamps' parent chains, then attaches display names, versions and
        /// timestamps under every category in the tree. Categories come from GetWorkflowsCategory
        /// with all set to false, so only those with a positive OrderIndex are kept.
        /// </summary>
        public static async Task<List<WorkflowCategoryDto>> GetWorkflows(List<int> categoriesToShow = null)
        {
            List<WorkflowVersionDto> versions = new List<WorkflowVersionDto>();
            List<WorkflowDisplayNameDto> displays = new List<WorkflowDisplayNameDto>();
            List<WorkflowCategoryDto> categories = new List<WorkflowCategoryDto>();
            var timestamps = await _wfManagementService.GetWorkflowsTimestampsFiltered(null, null, false, null);
            categories.AddRange(await GetWorkflowsCategory(false, categoriesToShow));
            

            // A timestamp's Parent is its version and Parent.Parent is its display name. The first
            // object seen for each id is kept, so three timestamps of one version give one version
            // and one display name.
            foreach (WorkflowTimestampDto item in timestamps)
            {
                WorkflowDisplayNameDto disp = item.Parent.Parent;
                if (displays?.Where(ds => ds.IdWorkflowDisplayName.Equals(disp.IdWorkflowDisplayName)).FirstOrDefault() == null)
                    displays.Add(disp);

                WorkflowVersionDto vers = item.Parent;
                if (versions?.Where(vs => vs.IdWorkflowVersion.Equals(vers.IdWorkflowVersion)).FirstOrDefault() == null)
                    versions.Add(vers);
            }

            // Each overload recurses into subcategories, so calling them on the roots fills the
            // whole tree. The display names must be attached first, because the versions hang
            // under them and the timestamps under the versions.
            foreach (WorkflowCategoryDto cat in categories)
            {
                AddSubDisps(cat, displays);
                AddSubVers(cat, versions);
                AddSubTimestamp(cat, timestamps);
            }

            return categories;
        }

        /// <summary>
        /// Works on a single view-model category without recursing. Every version under its display
        /// names gets the timestamps whose parent version id matches, skipping any Id that is
        /// already present.
        /// </summary>
        internal static void AddSubTimestamp(WorkflowCategoryViewModel categori, List<WorkflowTimestampDto> timestamps)
        {
            foreach (WorkflowDisplayNameViewModel disp in categori.WorkflowDisplayNamesViewModel)
            {
                foreach (WorkflowVersionViewModel vs in disp.WorkflowVersionsViewModel)
                {
                    var selectedTS = timestamps.Where(ts => ts.Parent.IdWorkflowVersion.Equals(vs.Base.IdWorkflowVersion) && !vs.WorkflowTimestampsViewModel.Any(x => x.Base.Id == ts.Id)).Select(s => new WorkflowTimestampViewModel(s));
                    foreach (var ts in selectedTS)
                    {
                        // Where is evaluated lazily, one timestamp at a time, so this check also
                        // stops a timestamp from being added twice when the same Id appears twice
                        // in timestamps.
                        if (!vs.WorkflowTimestampsViewModel.Any(x => x.Base.Id == ts.Base.Id))
                            vs.WorkflowTimestampsViewModel.Add(ts);
                    }
                }
            }
        }

        /// <summary>
        /// Returns whatever the service returned for the new category. For users who are not super
        /// admins it also starts a rebuild of the users' cache.
        /// </summary>
        internal static async Task<int> CreateCategory(WorkflowCategoryDto workflowCategory, bool isSuperAdmin)
        {
            var returnedValue = await _wfManagementService.CreateWorkflowCategory(workflowCategory);
            if (!isSuperAdmin)
            {
                await AddPermissionCatMapping();
            }
            return returnedValue;
        }

        /// <summary>
        /// Returns true as soon as the background worker has been started, not when the cache
        /// rebuild has finished. The catch covers only setting up and starting the worker, and
        /// false is returned only when that throws.
        /// </summary>
        public static async Task<bool> AddPermissionCatMapping()
        {
            try
            {
                using (BackgroundWorker bw = new BackgroundWorker())
                {
                    bw.DoWork += new DoWorkEventHandler(
                        async delegate (object o, DoWorkEventArgs args)
                        {
                            // The flag is cleared after the awaited request, so a call made while
                            // a rebuild is pending does nothing and a call made afterwards starts
                            // a new one.
                            if (!cacherequestpending)
                            {
                                cacherequestpending = true;
                                await _wfManagementService.CreateCacheForUsers();
                                cacherequestpending = false;
                            }
                        });
                    bw.RunWorkerAsync();
                }
                return true;
            }
            catch (Exception exc)
            {
                App.ErrorHasOccurred(exc, "AddPermissionCatMapping");
            }
            return false;
        }

        /// <summary>
        /// Matches versions to display names by the DisplayName text, not by id, skipping version
        /// ids already present. Afterwards every version with no timestamps gets one built from an
        /// empty WorkflowTimestampDto, so no version node is left without a child.
        /// </summary>
        internal static void AddSubVers(WorkflowCategoryViewModel categori, List<WorkflowVersionViewModel> versions)
        {
            foreach (WorkflowDisplayNameViewModel disp in categori.WorkflowDisplayNamesViewModel)
            {
                foreach (WorkflowVersionViewModel v in versions.Where(vs => vs.Base.Parent.DisplayName == disp.Base.DisplayName))
                {
                    if (!disp.WorkflowVersionsViewModel.Any(x => x.Base.IdWorkflowVersion == v.Base.IdWorkflowVersion))
                        disp.WorkflowVersionsViewModel.Add(v);
                }
                foreach (WorkflowVersionViewModel vs in disp.WorkflowVersionsViewModel)
                {
                    if (vs.WorkflowTimestampsViewModel.Count == 0)
                    {
                        vs.WorkflowTimestampsViewModel.Add(new WorkflowTimestampViewModel(new WorkflowTimestampDto() ));
                    }
                }
            }
        }

        /// <summary>
        /// Attaches the subcategories whose ParentId equals this category's id and the display
        /// names whose parent category id matches, skipping ids already present. Every display name
        /// left without versions then gets one built from an empty WorkflowVersionDto. It does not
        /// recurse.
        /// </summary>
        internal static void AddSubDisps(WorkflowCategoryViewModel cat, List<WorkflowDisplayNameViewModel> displays , List<WorkflowCategoryViewModel> subcats)
        {
            foreach (var i in subcats.Where(ds => ds.Base.ParentId.Equals(cat.Base.IdCategory)))
            {
                if(!cat.WorkflowSubCategoriesViewModel.Any(x=>x.Base.IdCategory==i.Base.IdCategory))
                    cat.WorkflowSubCategoriesViewModel.Add(i);
            }

            foreach (var i in displays.Where(ds => ds.Base.Parent.IdCategory.Equals(cat.Base.IdCategory)))
            {
                if (!cat.WorkflowDisplayNamesViewModel.Any(x => x.Base.IdWorkflowDisplayName == i.Base.IdWorkflowDisplayName))
                    cat.WorkflowDisplayNamesViewModel.Add(i);
            }

            foreach (var disp in cat.WorkflowDisplayNamesViewModel)
            {
                if (disp.WorkflowVersionsViewModel.Count == 0)
                {
                    disp.WorkflowVersionsViewModel.Add(new WorkflowVersionViewModel(new WorkflowVersionDto() ));
                }
            }
                
        }

        /// <summary>
        /// Appends without checking for existing entries, so running it twice over the same tree
        /// lists each display name twice.
        /// </summary>
        internal static void AddSubDisps(WorkflowCategoryDto cat, List<WorkflowDisplayNameDto> displays)
        {
            cat.WorkflowsDisplayName.AddRange(displays.Where(ds => ds.Parent.IdCategory.Equals(cat.IdCategory)));

            if (cat.WorkflowSubCategories.Count > 0)
            {
                foreach (var item in cat.WorkflowSubCategories)
                {
                    AddSubDisps(item, displays);
                }
            }
        }

        /// <summary>
        /// Versions are matched here by the parent display name id, whereas the view-model overload
        /// matches by the DisplayName text.
        /// </summary>
        internal static void AddSubVers(WorkflowCategoryDto categori, List<WorkflowVersionDto> versions)
        {
            foreach (WorkflowDisplayNameDto disp in categori.WorkflowsDisplayName)
            {
                disp.WorkflowVersions.AddRange(versions.Where(vs => vs.Parent.IdWorkflowDisplayName.Equals(disp.IdWorkflowDisplayName)));
            }
            foreach (WorkflowCategoryDto subcategori in categori.WorkflowSubCategories)
            {
                AddSubVers(subcategori, versions);
            }
        }

        internal static void AddSubTimestamp(WorkflowCategoryDto categori, List<WorkflowTimestampDto> timestamps)
        {
            foreach (var disp in categori.WorkflowsDisplayName)
            {
                foreach (var vs in disp.WorkflowVersions)
                {
                    vs.WorkflowTimestamps.AddRange(timestamps.Where(ts => ts.Parent.IdWorkflowVersion.Equals(vs.IdWorkflowVersion) ));
                }
            }
            foreach (WorkflowCategoryDto subcategori in categori.WorkflowSubCategories)
            {
                AddSubTimestamp(subcategori, timestamps);
            }
        }

        /// <summary>
        /// Builds the tree (without a category filter for super admins) and can drop the first root
        /// marked as the snippet category. For non-super-admins it keeps only roots whose id is in
        /// categoriesToShow, so those callers must pass a non-null list. With all set to false, the
        /// tree is then flattened into a list.
        /// </summary>
        internal static async Task<List<WorkflowCategoryDto> > GetCategoriesList(bool all, bool isSuperAdmin, List<int> categoriesToShow, bool withoutSnippets = false)
        {
            var catStructure = await GetWorkflows(isSuperAdmin ? null : categoriesToShow);
            if (withoutSnippets)
            {
                var catForRemove = catStructure.FirstOrDefault(x => x.IsSnippetCategory);
                if (catForRemove != null)
                {
                    catStructure.Remove(catForRemove);
                }
            }
            if (!isSuperAdmin)
            {
                catStructure = catStructure.Where(x => categoriesToShow.Distinct().Contains(x.IdCategory)).ToList();
            }

            if (!all)
            {
                return await GetListOfCats(catStructure.Where(categ => categ.OrderIndex > 0).ToList(), all, isSuperAdmin);
            }

            return await GetListOfCats(catStructure, all, isSuperAdmin);
        }

        /// <summary>
        /// When all is false, this flattens the tree in pre-order, adding each category whose
        /// OrderIndex is positive. It descends into the children of every category, including the
        /// ones it leaves out. Example: root A(1) with children B(0) and C(2) gives [A, C].
        /// </summary>
        public static async Task<List<WorkflowCategoryDto>> GetListOfCats(List<WorkflowCategoryDto> catStructure, bool all, bool isSuperAdmin)
        {
            List<WorkflowCategoryDto> result = new List<WorkflowCategoryDto>();

            foreach (WorkflowCategoryDto root in catStructure)
            {
                if (!all)
                {
                    if (root.OrderIndex > 0)
                        result.Add(root);
                }

                if (root.WorkflowSubCategories.Count > 0)
                {
                    result.AddRange(await GetListOfCats(root.WorkflowSubCategories, all, isSuperAdmin));
                }
            }
            return result;
        }

        /// <summary>
        /// Fetches the full category tree and, if visibleCategories is given, keeps only the roots
        /// whose id is in it. When all is false, each root's subtree is pruned first, then roots
        /// with an OrderIndex of zero or less are dropped.
        /// </summary>
        public static async Task<List<WorkflowCategoryDto>> GetWorkflowsCategory(bool all, IEnumerable<int> visibleCategories = null)
        {
            var cts = await _wfManagementService.GetWorkflowsTree();

            if (visibleCategories != null)
            {
                cts = cts.Where(x => visibleCategories.Contains(x.IdCategory)).ToList();
            }
            if (!all)
            {
                foreach (WorkflowCategoryDto root in cts)
                {
                    if (root.WorkflowSubCategories.Count > 0)
                    {
                        root.WorkflowSubCategories = await RemoveCatsNegativeIndex(root.WorkflowSubCategories, visibleCategories);
                    }
                }
                
                return cts.Where(categ => categ.OrderIndex > 0).ToList();
            }
            
            return cts;
        }

        /// <summary>
        /// Keeps only categories whose OrderIndex is greater than zero, so zero is dropped along
        /// with negative values. With a visibleCategories list, a subcategory also needs its own id
        /// in the list, even when its parent is listed. Each level is filtered before its children
        /// are pruned.
        /// </summary>
        public static async Task<List<WorkflowCategoryDto>> RemoveCatsNegativeIndex(List<WorkflowCategoryDto> subcats, IEnumerable<int> visibleCategories = null)
        {

            subcats = subcats.Where(categ => categ.OrderIndex > 0).ToList();
            if (visibleCategories != null)
            {
                subcats = subcats.Where(x => visibleCategories.Contains(x.IdCategory)).ToList();
            }
            foreach (var cat in subcats)
            {
                if (cat.WorkflowSubCategories.Count > 0)
                {
                    cat.WorkflowSubCategories = await RemoveCatsNegativeIndex(cat.WorkflowSubCategories, visibleCategories);
                }
            }
            return subcats;
        }

        /// <summary>
        /// Fetches one timestamp and makes sure its category, display name and version nodes exist
        /// in the tree, creating the missing ones, then adds the timestamp under its version. The
        /// parent chain runs timestamp, Parent (version), Parent.Parent (display name),
        /// Parent.Parent.Parent (category).
        /// </summary>
        internal static async Task CreateTreeViewWorkflow(int workflowId, TreeView W_treeWorkflows)
        {
            WorkflowTimestampDto tsDto = await _wfManagementService.GetWorkflowTimestamp(workflowId);
            WorkflowCategoryViewModel cat = FindCategory(tsDto.Parent.Parent.Parent.IdCategory, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());

            if (cat == null)
            {
                // A ParentId of -1 marks a root category. Items cannot be added to while
                // ItemsSource is in use, so the current roots are copied, extended and set as a
                // new ItemsSource.
                if (tsDto.Parent.Parent.Parent.ParentId == -1)
                {
                    var list = W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList();
                    list.Add(new WorkflowCategoryViewModel(tsDto.Parent.Parent.Parent, false));
                    W_treeWorkflows.ItemsSource = new ObservableCollection<WorkflowCategoryViewModel>(list);
                }
                else
                {
                    // A non-root category is added under its parent, which must already be in the
                    // tree, since FindCategory gives null otherwise.
                    FindCategory(tsDto.Parent.Parent.Parent.ParentId, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList()).WorkflowSubCategoriesViewModel.Add(new WorkflowCategoryViewModel(tsDto.Parent.Parent.Parent, false));
                }
                // The search is run again so that cat refers to the node that is now in the tree.
                cat = FindCategory(tsDto.Parent.Parent.Parent.IdCategory, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
            }

            WorkflowDisplayNameViewModel disp = FindDisplayName(tsDto.Parent.Parent.IdWorkflowDisplayName, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());

            // FindDisplayName searches the whole tree, not just cat, so an existing node with this
            // id anywhere is reused.
            if (disp == null)
            {
                cat.WorkflowDisplayNamesViewModel.Add(new WorkflowDisplayNameViewModel(tsDto.Parent.Parent));
                disp = FindDisplayName(tsDto.Parent.Parent.IdWorkflowDisplayName, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
            }

            WorkflowVersionViewModel ver = FindVersion(tsDto.Parent.IdWorkflowVersion, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());

            if (ver == null)
            {
                disp.AddVersion(tsDto.Parent);
                ver = FindVersion(tsDto.Parent.IdWorkflowVersion, W_treeWorkflows.Items.OfType<WorkflowCategoryViewModel>().ToList());
            }

            // The timestamp is added without a duplicate check, so calling this twice for one id
            // shows it twice.
            ver.WorkflowTimestampsViewModel.Add(new WorkflowTimestampViewModel(tsDto));

            // Refresh makes the view re-read the collections that were changed in place above.
            W_treeWorkflows.Items.Refresh();
        }

        /// <summary>
        /// Returns the workflow's arguments other than OutArgument&lt;T&gt; (InArgument&lt;T&gt;
        /// and InOutArgument&lt;T&gt; have other base types), each with its type, its default
        /// literal if there is one, and its annotation. Parsing and decryption sit outside the try,
        /// so their exceptions reach the caller. A failure while reading properties is logged, and
        /// the arguments collected so far are returned.
        /// </summary>
        public static List<WorkflowParameterDto> GetWorkflowParameters(string wfSource)
        {
            XmlDocument doc = new XmlDocument();
            doc.PreserveWhitespace = true;
            doc.LoadXml(wfSource);

            if (doc.GetElementsByTagName("EncryptedData")[0] != null && doc.GetElementsByTagName("EncryptedData")[0].Name == "EncryptedData")
            {
                RALVIDOR.Helpers.Cryptography.Decrypt.RijndaelSymetricKeyDecrypt(doc, Globals.GetString(Globals.msb));
            }
           
            var converted_xml = XElement.Load(new XmlNodeReader(doc));
          
            List<WorkflowParameterDto> result = new List<WorkflowParameterDto>();

            try
            {
                // The decrypted XAML is loaded as a DynamicActivity, whose Properties hold the
                // workflow's declared arguments.
                foreach (var p in (ActivityXamlServices.Load(converted_xml.CreateReader()) as DynamicActivity).Properties)
                {
                    // For Argument<T> types the single generic argument is the data type reported
                    // in Type.
                    var types = p.Type.GetGenericArguments();
                    if (p.Type.BaseType.Name != "OutArgument")
                    {
                        if (p.Value != null)
                        {
                            object o = p.Value;
                            dynamic tmp = o;

                            // Only a default whose Expression has a Value property, such as a
                            // literal, yields a value. Other expressions are listed with their
                            // type and name but no value.
                            if (((object)tmp.Expression).GetType().GetProperty("Value") != null)
                            {
                                var asd = new WorkflowParameterDto
                                {
                                    Type = types[0].FullName,
                                    Value = tmp.Expression.Value,
                                    Description = GetAnnotation(converted_xml.ToString(), p.Name),
                                    Name = p.Name
                                };
                                result.Add(asd);


                            }
                            else
                            {
                                var asd = new WorkflowParameterDto
                                {
                                    Type = types[0].FullName,

                                    Description = GetAnnotation(converted_xml.ToString(), p.Name),
                                    Name = p.Name
                                };
                                result.Add(asd);
                            }
                        }
                        else
                        {
                            // An argument without a default is listed only when its type is
                            // generic, so types[0] exists.
                            if (types.Count() > 0)
                            {
                                var asd = new WorkflowParameterDto
                                {
                                    Type = types.Count() > 0 ? types[0].FullName : "",

                                    Description = GetAnnotation(converted_xml.ToString(), p.Name),
                                    Name = p.Name
                                };

                                result.Add(asd);
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                App.ErrorHasOccurred(exc, "ParametersManagement.GetWorkflowParameters()");
            }

            return result;
        }
      
        /// <summary>
        /// Finds the annotation attribute on the x:Property element named Argument in the
        /// serialized XAML and returns an empty string when nothing matches. The text may hold only
        /// letters, digits and spaces, the attributes must appear in the order AnnotationText,
        /// Name, Type, and Argument is inserted into the pattern as it is.
        /// </summary>
        public static string GetAnnotation(string src, string Argument)
        {
            string pattern = "<x:Property sap2010:Annotation.AnnotationText=\"(?<anotation>[0-9a-zA-Z ]*)\" Name=\"" + Argument + "\" Type=\".*\" />";

            return Regex.Match(src, pattern, RegexOptions.Multiline).Groups["anotation"].Value;
        }

        /// <summary>
        /// Resolves the "Activity Library" folder next to the executing assembly and loads the
        /// library's references and assemblies into the current domain.
        /// </summary>
        public static void LoadNecessaryAssemblies()
        {
            var library = new RepositoryActivityLibrary(Path.Combine(new DirectoryInfo(Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath)).FullName, "Activity Library"), true);

            // Both loops run in parallel, so no load may depend on another one finishing first.
            Parallel.ForEach(library.LoadedReferences, refe => Assembly.LoadFile(refe));
            Parallel.ForEach(library.LoadedAssembliesModel, assembli =>
            {
                if (File.Exists(assembli.Path))
                {
                    try
                    {
                        assembli.assemblyType = Assembly.LoadFile(assembli.Path);
                    }
                    catch (Exception)
                    {
                        // If LoadFile throws, the assembly already loaded in this domain with the
                        // same full name is used instead. First throws when there is none.
                        assembli.assemblyType = AppDomain.CurrentDomain.GetAssemblies().Where(ase => ase.FullName.Equals(assembli.FullAssemblyName, StringComparison.InvariantCultureIgnoreCase)).First();
                    }
                }
            });

            GC.Collect();
        }

        /// <summary>
        /// True for super admins or masters. For anyone else it is true only when the user's
        /// filtered runtime-group count equals the total count, that is, when the user has every
        /// Windows runtime group. Example: 5 groups with the user in 3 gives false.
        /// </summary>
        public static async Task<bool> EGWindowsContainsAny()
        {
            if (await _usersService.UserIsSuperAdminOrMaster(GlobalData.Instance.LoggedInUser, GlobalData.Instance.LoggedInDomain))
            {
                return true;
            }

            int windowsCount = (await _wfManagementService.GetWindowsRuntimeGroups()).Count;
            int userWindowsCount = (await GetWindowsRuntimeGroups()).Count;

            if (userWindowsCount == windowsCount)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Null input gives null. The object graph must be serializable for BinaryFormatter;
        /// otherwise the error is logged and null is returned.
        /// </summary>
        public static byte[] ObjectToByteArray(Object obj)
        {
            if (obj == null)
                return null;
            try
            {
                BinaryFormatter bf = new BinaryFormatter();
                using (MemoryStream ms = new MemoryStream())
                {
                    bf.Serialize(ms, obj);
                    // ToArray copies the stream's bytes into an array that stays valid after the
                    // stream is disposed.
                    return ms.ToArray();
                }
            }
            catch (Exception ex)
            {
                App.ErrorHasOccurred(ex, "WorkflowHelper.ObjectToByteArray()");
            }
            return null;
        }

        /// <summary>
        /// Reads the parameter selection from the text after the last "_G{" or "_P{" in a bookmark
        /// name, up to the next "}". "_G{" takes precedence. Example: "Step_G{Main}" sets the group
        /// "Main", and "Step_P{a-b-c}" sets the parameters [a, b, c]. A name with neither marker
        /// returns an empty object.
        /// </summary>
        public static async Task<ParametersObject> GetSelectedParametersFromBookmark(string bookmarkName)
        {
            var parametersObject = new ParametersObject();
           
            if (bookmarkName.Contains("_G{"))
            {
                var bookmarkNameAfterSplit = bookmarkName.Split(new string[] { "_G{" }, StringSplitOptions.None);
                // With no closing brace, Split('}').First() returns the whole rest of the name, so
                // a truncated name still yields its text.
                string textInBraces = bookmarkNameAfterSplit.Last().Split('}').First();
               
                textInBraces = textInBraces.Replace("{", "").Replace("}", "");
                parametersObject.SelectedParameterGroup = textInBraces;
            }
            else if (bookmarkName.Contains("_P{"))
            {
                var bookmarkNameAfterSplit = bookmarkName.Split(new string[] { "_P{" }, StringSplitOptions.None);
                string textInParentheses = bookmarkNameAfterSplit.Last().Split('}').First();
             
                textInParentheses = textInParentheses.Replace("{", "").Replace("}", "");
                parametersObject.SelectedParameters = textInParentheses.Split('-');

            }
            return parametersObject;
        }

       
        /// <summary>
        /// Super admins and masters get the full dictionary. Anyone else gets only the entries
        /// whose value equals the Id of one of the user's runtime groups. Both service calls run
        /// before the role check.
        /// </summary>
        public static async Task<Dictionary<string, int>> GetWindowsRuntimeGroups()
        {
            Dictionary<string, int> returnValue = new Dictionary<string, int>();
            var result = await _wfManagementService.GetWindowsRuntimeGroups();
            var all_groups = await _wfManagementService.GetRuntimeGroupsForUser(GlobalData.Instance.LoggedInUser, GlobalData.Instance.LoggedInDomain);

            if (await _usersService.UserIsSuperAdminOrMaster(GlobalData.Instance.LoggedInUser, GlobalData.Instance.LoggedInDomain))
            {
                return result;

            }
            else
            {
                foreach (var group in result)
                {
                    foreach (var usr_g in all_groups)
                    {
                        if (group.Value == usr_g.Id)
                        {
                            // If the user's group list holds the same Id twice, Add throws because
                            // the key is already present.
                            returnValue.Add(group.Key, group.Value);
                        }
                    }
                }
                return returnValue;
            }
        }
    }
}
