/*
 * Runs a wizard that copies one workflow timestamp, with its scripts, nested snippets, global
 * variables and profiles, from the local administration service to one or more tenants of another
 * instance over a REST session. The constructor loads the source workflow data in the background.
 * Next on page 1 opens the session and lists the instance's tenants. Next on page 2 loads each
 * chosen tenant's categories and checks which names already exist there. Next on page 3 turns the
 * user's choices into Summary, either per tenant or copied from one "same for all" tenant, and
 * btnStart then walks Summary and issues the create, add and edit calls. RestAPISession, the
 * Selected* fields and Summary are the state these steps pass along, so the pages must run in
 * order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.Net;
using RALVIDOR.Flowster.Administrator.Classes;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.RALVIDORRestAPI;
using System.Xml;
using RALVIDOR.Helpers.Cryptography;
using System.Xml.Linq;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using MahApps.Metro.Controls;
using System.Web.Script.Serialization;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgStageToFlowsterInstance.xaml
    /// </summary>
    public partial class dlgStageToFlowsterInstance : MetroWindow, INotifyPropertyChanged
    {

        /// <summary>
        /// Created by GetTenants for the instance chosen on page 1 and used by every REST call in
        /// this window, so none of the getters or the staging code can run before page 1 has
        /// completed.
        /// </summary>
        private RALVIDORRestAPISession RestAPISession;
        /// <summary>
        /// Progress list shown while data loads. Each entry pairs a tenant ID with an Operation
        /// text, and the loaders find their own entry by tenant ID plus a substring such as
        /// "Scripts" to set Done. The list is replaced by an empty one when loading ends, so it is
        /// only filled while work is running.
        /// </summary>
        public List<ToDoItemModel> ToDos { get; set; }
        /// <summary>
        /// Filled by the constructor's background worker and announced in its completion handler.
        /// </summary>
        public List<CInstance> Instances { get; set; }
        /// <summary>
        /// Tenants of the chosen instance, excluding the one whose name matches the local current
        /// tenant. The getters also look tenant names up here with First for their error messages,
        /// so any tenantId passed to them must belong to this list.
        /// </summary>
        public List<Tenant_DTO> Tenants { get; set; }
        /// <summary>
        /// One model per tenant ticked on page 2. It carries both the loaded data and the user's
        /// page-3 choices (destination category, conflict actions, profiles, same-for-all flag).
        /// </summary>
        public List<TenantModel> SelectedTenants { get; set; }
        /// <summary>
        /// Full timestamp reloaded by ID in the constructor. Every tenant gets its own clone of it,
        /// because btnStart changes the parent category, source fields and ID on each copy.
        /// </summary>
        private WorkflowTimestamp SelectedWf;
        /// <summary>
        /// Template list of the workflow's own scripts, each cloned and labelled with the workflow
        /// filename as its Source. It is cloned again per tenant on page 2.
        /// </summary>
        private List<ScriptModel> SelectedScripts;
        /// <summary>
        /// Top-level snippets of the workflow. GetSnippetsTree expands each into a tree, and
        /// GetMatchingSnippets returns an empty list without a request while this list is empty.
        /// </summary>
        private List<WfSnippet> SelectedSnippets;
        /// <summary>
        /// Template list of the workflow's global variables, labelled with the workflow filename
        /// like the scripts.
        /// </summary>
        private List<GVModel> SelectedGlobalVariables;
        /// <summary>
        /// Built by Next on page 3 and read by btnStart. Each entry is a filtered copy of a tenant
        /// model that holds only profiles, scripts, global variables and snippets that are not
        /// skipped.
        /// </summary>
        public List<TenantModel> Summary { get; private set; }
        /// <summary>
        /// Latest loader thread started by Next on page 2 or 3. btnPrevious aborts it, and it is
        /// not cleared after it finishes.
        /// </summary>
        private Thread bgThread;
        /// <summary>
        /// Set by a mouse press on the category tree so TreeView_SelectedItemChanged can tell a
        /// user click from a selection change raised without one. The handler resets it on each
        /// use.
        /// </summary>
        private bool IsSelected = false;

        #region Conflict actions
        /// <summary>
        /// Choices offered for conflicting scripts and global variables. The code compares the
        /// chosen strings against TenantModel.ConflictAction names with Contains or !=, so these
        /// texts must stay equal to those enum names.
        /// </summary>
        public List<string> ConflictActions
        {
            get { return _conflictActions; }
            set
            {
                _conflictActions = value;
                OnPropertyChanged("ConflictActions");

            }
        }
        /// <summary>
        /// Choices offered for conflicting snippets. btnStart uploads a conflicting snippet only
        /// when its Action contains "Add", so "Skip" or a null-free but different text leaves it
        /// out.
        /// </summary>
        public List<string> SnippetConflictActions
        {
            get { return _snippetConflictActions; }
            set
            {
                _snippetConflictActions = value;
                OnPropertyChanged("SnippetConflictActions");

            }
        }

        #endregion

        #region PropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged for the given name. Many lists here are replaced or changed in
        /// place without a setter, so the code calls this by hand after each such change, including
        /// from loader threads.
        /// </summary>
        public void OnPropertyChanged(string Name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(Name));
            }
        }
        #endregion
        /// <summary>
        /// Wizard page number. It starts at 1. The Next handlers add 1 only while it is below 5, so
        /// it never goes past 5, and btnPrevious and the error paths lower it.
        /// </summary>
        public int CurrentPageNb
        {
            get
            {
                return _CurrentPageNb;
            }
            set
            {
                _CurrentPageNb = value;
                OnPropertyChanged("CurrentPageNb");
            }
        }

        private int _CurrentPageNb = 1;
        private List<string> _conflictActions = new List<string> { "Overwrite", "Skip" };
        private List<string> _snippetConflictActions = new List<string> { "Add", "Skip" };

        /// <summary>
        /// Takes the workflow to stage and the scripts it uses. Only wf.ID_Timestamp and
        /// wf.Filename are read from the workflow; the full timestamp is fetched again from the
        /// service.
        /// </summary>
        public dlgStageToFlowsterInstance(WorkflowTimestamp wf, List<CScript> scripts)

        {
            // DataContext is set before InitializeComponent so the XAML bindings resolve against
            // this window as soon as they are created.
            this.DataContext = this;
            InitializeComponent();

            // Get local flowster instances and workflow details
            using (BackgroundWorker _bw = new BackgroundWorker())
            {
                // Runs off the UI thread. Scripts and global variables are wrapped with Conflict
                // false, Action null and the workflow filename as Source. These are the defaults
                // that the page-2 loader later merges with the values from snippets.
                _bw.DoWork += new DoWorkEventHandler(
                delegate (object a, DoWorkEventArgs b)
                {
                    Instances = ServiceInterface.GetFlowsterInstancesList();
                    SelectedWf = ServiceInterface.GetWorkflowTimestamp(wf.ID_Timestamp);
                    SelectedScripts = scripts.Select(x => new ScriptModel(ObjectCopier.CloneObject(x), false, null, wf.Filename)).ToList();
                    SelectedSnippets = ServiceInterface.GetSnippetsForWorkflow(wf.ID_Timestamp);
                    SelectedGlobalVariables = ServiceInterface.GetTimestampGlobalVariablesById(wf.ID_Timestamp).Select(x => new GVModel(ObjectCopier.CloneObject(x), false, null, wf.Filename)).ToList();
                });
                // Runs back on the UI thread. Only Instances is announced here, and the spinner
                // shown while loading is turned off.
                _bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(
                delegate (object a, RunWorkerCompletedEventArgs b)
                {
                    OnPropertyChanged("Instances");
                    ui_loading.IsActive = false;
                });
                _bw.RunWorkerAsync();
            }
        }

        #region Handlers
        /// <summary>
        /// Drives the wizard forward according to CurrentPageNb: page 1 loads tenants, page 2 loads
        /// the per-tenant data, and page 3 builds Summary. On other pages nothing happens.
        /// Validation failures show a message and stay on the page.
        /// </summary>
        private async void btnNext_Click(object sender, RoutedEventArgs e)
        {
            switch (CurrentPageNb)
            {
                case 1:
                    if (lv_instances.SelectedItem == null)
                    {
                        System.Windows.MessageBox.Show("Please select an instance in order to get it's tenants", "Info", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        return;
                    }
                    else
                    {
                        // The old tenant list is cleared and announced so that tenants of a
                        // previous instance vanish while the new ones load. Next stays disabled
                        // until the worker completes, which blocks a second click.
                        Tenants?.Clear();
                        OnPropertyChanged("Tenants");
                        btnNext.IsEnabled = false;
                        using (BackgroundWorker _bw = new BackgroundWorker())
                        {
                            ui_loading.IsActive = true;
                            // The selected instance is read here on the UI thread, because the
                            // worker delegate below must not touch the list control.
                            CInstance selectedInstance = lv_instances.SelectedItem as CInstance;
                            _bw.DoWork += new DoWorkEventHandler(
                            delegate (object a, DoWorkEventArgs b)
                            {
                                // GetTenants sets RestAPISession and Tenants. If an exception
                                // occurs it sets Tenants to an empty list, which leads to the "No
                                // tenants" message below instead of moving on.
                                GetTenants(selectedInstance);
                            });
                            _bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(
                            delegate (object a, RunWorkerCompletedEventArgs b)
                            {
                                OnPropertyChanged("Tenants");
                                ui_loading.IsActive = false;
                                btnNext.IsEnabled = true;
                                if (!Tenants.Any())
                                {
                                    System.Windows.MessageBox.Show("No tenants could be found for the specified Instance", "Info", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                }
                                else
                                {
                                    // Moves to page 2 only when at least one tenant was returned.
                                    CurrentPageNb += CurrentPageNb < 5 ? 1 : 0;
                                }
                            });
                            _bw.RunWorkerAsync();
                        }
                    }
                    break;
                case 2:
                    // Page 2: at least one tenant must be ticked before the loading starts.
                    if (lv_tenants.SelectedItems == null || lv_tenants.SelectedItems.Count == 0)
                    {
                        System.Windows.MessageBox.Show("Please select at least one tenant in order to continue", "Info", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        return;
                    }
                    else
                    {
                        // The tenant tabs are hidden while loading. FinalizeLoading makes them
                        // visible again only when no error occurred, so a failed load leaves them
                        // hidden.
                        tc_tenants.Visibility = Visibility.Collapsed;
                        OnPropertyChanged("SelectedTenants");
                        // Selected items are turned into new TenantModel objects, so going back
                        // and forth rebuilds them and drops any earlier page-3 choices.
                        SelectedTenants = lv_tenants.SelectedItems.OfType<Tenant_DTO>().Select(x => new TenantModel { TenantName = x.Name, Tenant = x }).ToList();
                        ui_loading.IsActive = true;
                        btnNext.IsEnabled = false;
                        // Five progress entries per tenant, one per loading stage below. For
                        // example, three tenants give 15 entries. Each stage later finds its entry
                        // by tenant ID and a word from this text.
                        ToDos = new List<ToDoItemModel>();
                        foreach (TenantModel item in SelectedTenants)
                        {
                            ToDos.Add(new ToDoItemModel(item.Tenant.ID, "Load Categories for Tenant: " + item.Tenant.Name));
                            ToDos.Add(new ToDoItemModel(item.Tenant.ID, "Load Snippets for Tenant: " + item.Tenant.Name));
                            ToDos.Add(new ToDoItemModel(item.Tenant.ID, "Load Scripts for Tenant: " + item.Tenant.Name));
                            ToDos.Add(new ToDoItemModel(item.Tenant.ID, "Load Global Variables for Tenant: " + item.Tenant.Name));
                            ToDos.Add(new ToDoItemModel(item.Tenant.ID, "Load Profiles for Tenant: " + item.Tenant.Name));
                        }
                        OnPropertyChanged("ToDos");
                        #region Working with Threads
                        bgThread = null;
                        bgThread = new Thread(new ParameterizedThreadStart((o) =>
                        {
                            bool hadErrors = false;
                            CurrentPageNb += CurrentPageNb < 5 ? 1 : 0;
                            try
                            {
                                Parallel.ForEach(SelectedTenants, item =>
                                {
                                    // Fresh clone of the workflow for this tenant, so btnStart can
                                    // change each tenant's copy on its own.
                                    item.Timestamp = new WorkflowTimestampModel(ObjectCopier.CloneObject(SelectedWf));
                                    // .Result blocks until the categories arrive. With throwError
                                    // true, a failure is raised to the catch below and stops the
                                    // whole load instead of showing one box per tenant. Only the
                                    // top level is sorted here; subcategories are sorted inside
                                    // GetSubCategoriesRecursively.
                                    item.Categories = GetCategoriesForUser(item.Tenant.ID, true).Result.OrderBy(x => x.Base.OrderIndex).ToList();
                                    ToDoItemModel ToDoCategories = ToDos.FirstOrDefault(x => x.ID == item.Tenant.ID && x.Operation.Contains("Categories"));
                                    if (ToDoCategories != null)
                                    {
                                        ToDoCategories.Done = true;
                                    }

                                    OnPropertyChanged("ToDos");


                                    // One tree per top-level snippet. Besides building the tree,
                                    // GetSnippetsTree fills item.SnippetScripts and
                                    // item.SnippetGVs, which the script and global-variable steps
                                    // below read, so this step must run first.
                                    item.Snippets = SelectedSnippets.Select(x =>
                                    {
                                        return GetSnippetsTree(item, x.ID, item.Tenant.ID, true);
                                    }).ToList();

                                    ToDoItemModel ToDoSnippets = ToDos.FirstOrDefault(x => x.ID == item.Tenant.ID && x.Operation.Contains("Snippets"));
                                    if (ToDoSnippets != null)
                                    {
                                        ToDoSnippets.Done = true;
                                    }

                                    OnPropertyChanged("ToDos");
                                    #region Scripts
                                    // Per-tenant clones of the workflow scripts, so Conflict and
                                    // Action can differ between tenants.
                                    List<ScriptModel> scripts = new List<ScriptModel>();

                                    SelectedScripts.ForEach(x =>
                                    {
                                        scripts.Add(ObjectCopier.CloneObject(x));
                                    });

                                    // Merges scripts found in snippets by name. If the name
                                    // already exists and its Source does not yet contain the
                                    // snippet's label, the label is appended on a new line. For
                                    // example, "A" from "Main.xaml" plus "A" from "S (Snippet)"
                                    // becomes one entry with Source "Main.xaml" and "S (Snippet)"
                                    // on two lines. Otherwise a clone of the snippet script is
                                    // added.
                                    item.SnippetScripts.ForEach(x =>
                                    {
                                        ScriptModel currentScript = scripts.FirstOrDefault(g => g.Script.Name == x.Script.Name);
                                        if (currentScript != null && !currentScript.Source.Contains(x.Source))
                                        {
                                            currentScript.Source = currentScript.Source + Environment.NewLine + x.Source;
                                        }
                                        else
                                        {
                                            scripts.Add(ObjectCopier.CloneObject(x));
                                        }
                                    });

                                    // Asks the target tenant which of these script names it
                                    // already has; .Result blocks, and a failure goes to the catch
                                    // because throwError is true.
                                    item.MatchingScripts = GetMatchingScripts(scripts, item.Tenant.ID, true).Result;
                                    // A script is marked Conflict when the tenant already has a
                                    // script with the same name. Page 3 then offers Overwrite or
                                    // Skip for it, and btnStart edits or ignores it accordingly.
                                    item.Scripts = scripts.Select(x =>
                                    {
                                        x.Conflict = item.MatchingScripts.Any(m => m.Name == x.Script.Name);
                                        return x;
                                    }).ToList();

                                    ToDoItemModel ToDoScripts = ToDos.FirstOrDefault(x => x.ID == item.Tenant.ID && x.Operation.Contains("Scripts"));
                                    if (ToDoScripts != null)
                                    {
                                        ToDoScripts.Done = true;
                                    }

                                    OnPropertyChanged("ToDos");
                                    #endregion

                                    #region Global variables
                                    // Union followed by DistinctBy on the variable name keeps the
                                    // first entry per name, so a workflow variable wins over a
                                    // snippet variable of the same name. Each kept entry is cloned
                                    // for this tenant.
                                    List<GVModel> gvs = SelectedGlobalVariables.Union(item.SnippetGVs).DistinctBy(x => x.Variable.Name).Select(x => ObjectCopier.CloneObject(x)).ToList();
                                    // For variables that were kept, the Source labels of
                                    // same-named snippet variables are appended once each, so the
                                    // page shows every workflow and snippet that uses the
                                    // variable.
                                    item.SnippetGVs.ForEach(x =>
                                    {
                                        GVModel currentGv = gvs.FirstOrDefault(g => g.Variable.Name == x.Variable.Name);
                                        if (currentGv != null && !currentGv.Source.Contains(x.Source))
                                        {
                                            currentGv.Source = currentGv.Source + Environment.NewLine + x.Source;
                                        }
                                    });

                                    // Same check as for scripts: the names are posted and the
                                    // tenant's matches are returned.
                                    item.MatchingGVs = GetMatchingGVs(gvs, item.Tenant.ID, true).Result;

                                    item.GlobalVariables = gvs.Select(x =>
                                    {
                                        x.Conflict = item.MatchingGVs.Any(m => m.Name == x.Variable.Name);
                                        return x;
                                    }).ToList();

                                    ToDoItemModel ToDoGVs = ToDos.FirstOrDefault(x => x.ID == item.Tenant.ID && x.Operation.Contains("Global Variables"));
                                    if (ToDoGVs != null)
                                    {
                                        ToDoGVs.Done = true;
                                    }

                                    OnPropertyChanged("ToDos");
                                    #endregion

                                    #region Profiles
                                    // Profiles are read from the local service by the workflow's
                                    // display name and version name (the timestamp's grandparent
                                    // and parent). Every tenant gets the same profiles, each
                                    // wrapped in its own ProfileModel.
                                    List<WorkflowProfile> flowsterProfiles = ServiceInterface.GetProfilesForWorkflow(item.Timestamp.WorkflowTimestamp.Parent.Parent.DisplayName, item.Timestamp.WorkflowTimestamp.Parent.VersionName);
                                    item.Profiles = new List<ProfileModel>();
                                    foreach (WorkflowProfile prof in flowsterProfiles)
                                    {
                                        item.Profiles.Add(new ProfileModel(prof));
                                    }

                                    ToDoItemModel ToDoProfiles = ToDos.FirstOrDefault(x => x.ID == item.Tenant.ID && x.Operation.Contains("Profiles"));
                                    if (ToDoProfiles != null)
                                    {
                                        ToDoProfiles.Done = true;
                                    }
                                    OnPropertyChanged("ToDos");
                                    #endregion

                                });
                            }
                            catch (Exception ex)
                            {
                                // The message box is shown through the application dispatcher
                                // because this runs on the loader thread. Parallel.ForEach wraps
                                // the failure in an AggregateException, and .Result wraps the
                                // getter's exception in another one. InnerException.InnerException
                                // therefore reaches the getter's own text with the tenant name,
                                // and ex.Message is the fallback when that chain is shorter.
                                System.Windows.Application.Current.Dispatcher.Invoke(
                                () =>
                                {
                                    System.Windows.MessageBox.Show(ex.InnerException?.InnerException?.Message ?? ex.Message, "Info", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                });
                                // Returns to page 2 so the user can change the tenant selection
                                // and try again.
                                CurrentPageNb -= 1;
                                hadErrors = true;
                            }

                            FinalizeLoading(hadErrors);
                        }));
                        bgThread.IsBackground = true;
                        bgThread.Start(ToDos);
                        #endregion
                    }
                    break;
                case 3:
                    // Page 3. Names of tenants that are left out because the destination category
                    // is missing; filled on the loader thread and reported at the end.
                    List<string> skippedTenants = new List<string>();
                    // The first tenant with SameForAll set is the template. Its destination,
                    // actions and profile choices are copied to every other selected tenant.
                    var sameForAllTenant = SelectedTenants.FirstOrDefault(x => x.SameForAll);
                    if (sameForAllTenant != null)
                    {
                        // The template must have a destination category before anything is copied.
                        if (sameForAllTenant.DestinationCategory == null)
                        {
                            System.Windows.MessageBox.Show("Destination category was not selected for: " + sameForAllTenant.Tenant.Name, "Info", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                            return;
                        }

                        ui_loading.IsActive = true;
                        btnNext.IsEnabled = false;
                        tc_tenants.Visibility = Visibility.Collapsed;

                        bgThread = null;
                        bgThread = new Thread(new ParameterizedThreadStart((o) =>
                        {
                            // A tenant is skipped when no category with the template's destination
                            // name exists anywhere in its category tree. The search is recursive
                            // and matches the exact name.
                            foreach (TenantModel item in SelectedTenants)
                            {
                                if (GetCategoryByName(item.Categories, sameForAllTenant.DestinationCategory.Name) == null)
                                {
                                    skippedTenants.Add(item.Tenant.Name);
                                }
                            }

                            // Tenants that get a copied entry: all those not skipped, except the
                            // template itself, which gets its own entry just below.
                            List<TenantModel> toDoTenants = SelectedTenants.Where(x => !skippedTenants.Contains(x.Tenant.Name) && x.Tenant.Name != sameForAllTenant.Tenant.Name).ToList();

                            Dispatcher.Invoke(() =>
                            {
                                ToDos = new List<ToDoItemModel>();
                                foreach (TenantModel item in toDoTenants)
                                {
                                    ToDos.Add(new ToDoItemModel(item.Tenant.ID, "Load Snippets for Tenant: " + item.Tenant.Name));
                                    ToDos.Add(new ToDoItemModel(item.Tenant.ID, "Load Scripts for Tenant: " + item.Tenant.Name));
                                    ToDos.Add(new ToDoItemModel(item.Tenant.ID, "Load Global Variables for Tenant: " + item.Tenant.Name));
                                }
                                OnPropertyChanged("ToDos");
                            }, System.Windows.Threading.DispatcherPriority.Background);



                            #region Building summary
                            Summary = new List<TenantModel>();
                            // The template's own summary entry is a clone with only the selected
                            // profiles and the scripts and variables whose Action is not "Skip".
                            // SnippetsList flattens the snippet tree and drops entries whose
                            // Action contains "Skip".
                            TenantModel summaryTenant = ObjectCopier.CloneObject(sameForAllTenant);
                            summaryTenant.DestinationCategory = ObjectCopier.CloneObject(sameForAllTenant.DestinationCategory);
                            summaryTenant.Profiles = sameForAllTenant.Profiles.Where(c => c.IsSelected).ToList();
                            summaryTenant.GlobalVariables = sameForAllTenant.GlobalVariables.Where(c => c.Action != TenantModel.ConflictAction.Skip.ToString()).ToList();
                            summaryTenant.Scripts = sameForAllTenant.Scripts.Where(c => c.Action != TenantModel.ConflictAction.Skip.ToString()).ToList();
                            // The snippet tree is taken from the template itself, not from its
                            // clone, so this entry and the template share that tree object.
                            summaryTenant.Snippets = sameForAllTenant.Snippets;
                            summaryTenant.SnippetsList = GetAllSnippetsRecursively(summaryTenant.Snippets).Where(g => !(g.Action).Contains(TenantModel.ConflictAction.Skip.ToString()));

                            Summary.Add(summaryTenant);
                            // The page moves forward before the copies for the other tenants are
                            // built. The error path below moves it back.
                            CurrentPageNb += CurrentPageNb < 5 ? 1 : 0;
                            #endregion

                            #region Adding workflow

                            try
                            {
                                // Each remaining tenant gets a new model built from the template's
                                // choices: a cloned tenant, a clone of the template's destination
                                // category, a fresh clone of the workflow and the template's
                                // MakeActive flag.
                                Parallel.ForEach(toDoTenants, item =>
                                {
                                    TenantModel newTenant = new TenantModel();
                                    newTenant.TenantName = item.Tenant.Name;
                                    newTenant.Tenant = ObjectCopier.CloneObject(item.Tenant);
                                    newTenant.DestinationCategory = ObjectCopier.CloneObject(sameForAllTenant.DestinationCategory);
                                    newTenant.Timestamp = new WorkflowTimestampModel(ObjectCopier.CloneObject(SelectedWf));
                                    newTenant.MakeActive = sameForAllTenant.MakeActive;

                                    #region Snippets
                                    // The template's snippet tree is deep-cloned together with
                                    // each node's Conflict and Action. Unlike scripts and
                                    // variables below, snippet conflicts are not checked again
                                    // against this tenant.
                                    List<SnippetModel> snippets = GetNewClonedSnippets(sameForAllTenant.Snippets);

                                    newTenant.Snippets = snippets;
                                    newTenant.SnippetsList = GetAllSnippetsRecursively(newTenant.Snippets).Where(g => !(g.Action).Contains(TenantModel.ConflictAction.Skip.ToString()));
                                    ToDoItemModel ToDoSnippets = ToDos.FirstOrDefault(x => x.ID == item.Tenant.ID && x.Operation.Contains("Snippets"));

                                    if (ToDoSnippets != null)
                                    {
                                        ToDoSnippets.Done = true;
                                    }

                                    OnPropertyChanged("ToDos");
                                    #endregion

                                    #region Scripts
                                    // Only scripts the template did not skip are copied. Conflict
                                    // is then worked out again against this tenant, while the
                                    // Action chosen on the template is kept, so "Overwrite"
                                    // applies wherever the name turns out to exist.
                                    List<ScriptModel> scripts = GetNewClonedScripts(sameForAllTenant.Scripts.Where(c => c.Action != TenantModel.ConflictAction.Skip.ToString()).ToList());

                                    newTenant.MatchingScripts = GetMatchingScripts(scripts, item.Tenant.ID, true).Result;
                                    newTenant.Scripts = scripts.Select(x =>
                                    {
                                        x.Conflict = newTenant.MatchingScripts.Any(m => m.Name == x.Script.Name);
                                        return x;
                                    }).ToList();

                                    ToDoItemModel ToDoScripts = ToDos.FirstOrDefault(x => x.ID == item.Tenant.ID && x.Operation.Contains("Scripts"));
                                    if (ToDoScripts != null)
                                    {
                                        ToDoScripts.Done = true;
                                    }

                                    OnPropertyChanged("ToDos");
                                    #endregion

                                    #region Global variables
                                    // Global variables follow the same rule as scripts:
                                    // non-skipped entries are copied and Conflict is worked out
                                    // again for this tenant.
                                    List<GVModel> gvs = GetNewClonedGVs(sameForAllTenant.GlobalVariables.Where(c => c.Action != TenantModel.ConflictAction.Skip.ToString()).ToList());

                                    newTenant.MatchingGVs = GetMatchingGVs(gvs, item.Tenant.ID, true).Result;
                                    newTenant.GlobalVariables = gvs.Select(x =>
                                    {
                                        x.Conflict = newTenant.MatchingGVs.Any(m => m.Name == x.Variable.Name);
                                        return x;
                                    }).ToList();

                                    ToDoItemModel ToDoGVs = ToDos.FirstOrDefault(x => x.ID == item.Tenant.ID && x.Operation.Contains("Global Variables"));
                                    if (ToDoGVs != null)
                                    {
                                        ToDoGVs.Done = true;
                                    }

                                    OnPropertyChanged("ToDos");
                                    #endregion

                                    #region Profiles
                                    // The selected ProfileModel objects themselves are reused, so
                                    // all copied tenants share them with the template.
                                    List<ProfileModel> profilesModel = sameForAllTenant.Profiles.Where(c => c.IsSelected).ToList();

                                    newTenant.Profiles = profilesModel;

                                    #endregion
                                    Summary.Add(newTenant);
                                });
                            }
                            catch (Exception ex)
                            {
                                System.Windows.Application.Current.Dispatcher.Invoke(
                                () =>
                                {
                                    System.Windows.MessageBox.Show(ex.InnerException?.InnerException?.Message ?? ex.Message, "Info", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                });
                                // On failure the page returns to 3 and the skipped list is
                                // cleared, so only the error message is shown and not the skip
                                // notice.
                                CurrentPageNb -= 1;
                                skippedTenants.Clear();
                            }
                            #endregion
                            // Final UI update, waited for by the loader thread: Summary is
                            // announced, the progress list is emptied and the user is told which
                            // tenants were left out.
                            Dispatcher.Invoke(() =>
                            {
                                OnPropertyChanged("Summary");
                                ToDos = new List<ToDoItemModel>();
                                OnPropertyChanged("ToDos");
                                if (skippedTenants.Any())
                                {
                                    // One skipped tenant gives a single-line message; several give
                                    // a list with one name per line.
                                    if (skippedTenants.Count == 1)
                                    {
                                        System.Windows.MessageBox.Show("Destination category was not found for tenant: '" + skippedTenants.First() + "'." +
                                            "The staging to this tenant will be skipped.", "Info", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                    }
                                    else
                                    {
                                        System.Windows.MessageBox.Show("Destination category was not found for tenants: " +
                                        Environment.NewLine + Environment.NewLine +
                                        string.Join(Environment.NewLine, skippedTenants) +
                                        Environment.NewLine + Environment.NewLine +
                                        "The staging to these tenants will be skipped.", "Info", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                                    }
                                }

                                btnNext.IsEnabled = true;
                                ui_loading.IsActive = false;
                            }, System.Windows.Threading.DispatcherPriority.Background);
                        }));
                        bgThread.IsBackground = true;
                        bgThread.Start(ToDos);
                    }
                    else
                    {
                        // Per-tenant mode: every selected tenant must have its own destination
                        // category, and all missing ones are named in one message.
                        IEnumerable<TenantModel> noDestTenants = SelectedTenants.Where(x => x.DestinationCategory == null);
                        if (noDestTenants.Any())
                        {
                            System.Windows.MessageBox.Show("Destination category was not selected for: " + string.Join(",", noDestTenants.Select(x => x.Tenant.Name)), "Info", MessageBoxButton.OK, MessageBoxImage.Exclamation);

                        }
                        else
                        {
                            // In per-tenant mode Summary is built at once on the UI thread, using
                            // the same filters as the template branch but applied to each tenant's
                            // own clone.
                            Summary = new List<TenantModel>();
                            #region Building summary
                            SelectedTenants.ForEach(selTenant =>
                            {
                                TenantModel summaryTenant = ObjectCopier.CloneObject(selTenant);
                                summaryTenant.Profiles = summaryTenant.Profiles.Where(c => c.IsSelected).ToList();
                                summaryTenant.GlobalVariables = summaryTenant.GlobalVariables.Where(c => c.Action != TenantModel.ConflictAction.Skip.ToString()).ToList();
                                summaryTenant.Scripts = summaryTenant.Scripts.Where(c => c.Action != TenantModel.ConflictAction.Skip.ToString()).ToList();
                                summaryTenant.Snippets = summaryTenant.Snippets;
                                summaryTenant.SnippetsList = GetAllSnippetsRecursively(summaryTenant.Snippets).Where(g => !(g.Action).Contains(TenantModel.ConflictAction.Skip.ToString()));
                                Summary.Add(summaryTenant);
                            });
                            OnPropertyChanged("Summary");
                            CurrentPageNb += CurrentPageNb < 5 ? 1 : 0;
                            #endregion
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Depth-first search of a category tree. Each node is checked before its subcategories,
        /// and the Base of the first exact name match is returned, or null if none matches. For
        /// example, with Root containing "Ops", searching "Ops" checks Root, then recurses into its
        /// subcategories and returns Ops.Base.
        /// </summary>
        private WorkflowCategory GetCategoryByName(List<WorkflowCategoryModel> categories, string name)
        {
            foreach (WorkflowCategoryModel item in categories)
            {
                if (item.Base.Name == name)
                {
                    return item.Base;
                }

                var cat = GetCategoryByName(item.WorkflowSubCategories, name);
                if (cat != null)
                {
                    return cat;
                }
            }

            return null;
        }
        #region GetNewCloned objects
        /// <summary>
        /// Builds separate ScriptModel copies: the script object is deep-cloned with ObjectCopier,
        /// while Conflict, Action and Source are carried over. Later per-tenant changes to Conflict
        /// or Script.ID therefore do not reach the template list.
        /// </summary>
        private List<ScriptModel> GetNewClonedScripts(List<ScriptModel> list)
        {
            return list.Select(x => new ScriptModel(ObjectCopier.CloneObject(x.Script), x.Conflict, x.Action, x.Source)
            {
                Script = ObjectCopier.CloneObject(x.Script),
                Source = x.Source
            }).ToList();
        }
        /// <summary>
        /// Same copying as for scripts, applied to global-variable models and their Variable
        /// objects.
        /// </summary>
        private List<GVModel> GetNewClonedGVs(List<GVModel> list)
        {
            return list.Select(x => new GVModel(ObjectCopier.CloneObject(x.Variable), x.Conflict, x.Action, x.Source)
            {
                Variable = ObjectCopier.CloneObject(x.Variable),
                Source = x.Source
            }).ToList();
        }

        /// <summary>
        /// Recursive deep copy of a snippet tree. The snippet, its timestamp and the child list are
        /// cloned at every level, so each tenant can strip source fields from its own timestamps in
        /// btnStart. Items must be non-null on every node for the recursion.
        /// </summary>
        private List<SnippetModel> GetNewClonedSnippets(List<SnippetModel> snippets)
        {
            return snippets.Select(x => new SnippetModel(ObjectCopier.CloneObject(x.Snippet), x.Conflict, x.Action)
            {
                Snippet = ObjectCopier.CloneObject(x.Snippet),
                SnippetTimestamp = ObjectCopier.CloneObject(x.SnippetTimestamp),
                Source = x.Source,
                Items = GetNewClonedSnippets(x.Items)
            }).ToList();
        }
        #endregion
        /// <summary>
        /// Goes back one page while above page 1. If a loader thread was ever started, it is
        /// aborted (any exception from Abort is swallowed) and FinalizeLoading resets the progress
        /// list and buttons. Because bgThread is never cleared, this also happens after the thread
        /// has already finished.
        /// </summary>
        private void btnPrevious_Click(object sender, RoutedEventArgs e)
        {
            if (CurrentPageNb > 1)
            {
                if (bgThread != null)
                {
                    try { bgThread.Abort(); } catch { }
                    FinalizeLoading(false);
                }
                CurrentPageNb -= 1;
                btnNext.IsEnabled = true;
            }
        }

        /// <summary>
        /// UI clean-up after loading, run on the UI thread. Dispatcher.Invoke blocks the calling
        /// loader thread until it is done. The tenant tabs are shown and the first one selected
        /// only when hadErrors is false.
        /// </summary>
        private void FinalizeLoading(bool hadErrors)
        {
            Dispatcher.Invoke(() =>
            {
                ToDos = new List<ToDoItemModel>();
                OnPropertyChanged("ToDos");
                OnPropertyChanged("SelectedTenants");
                if (!hadErrors)
                {
                    tc_tenants.Visibility = Visibility.Visible;
                    tc_tenants.SelectedIndex = 0;
                }
                ui_loading.IsActive = false;
                btnNext.IsEnabled = true;
            }, System.Windows.Threading.DispatcherPriority.Background);

        }

        #region Getters
        /// <summary>
        /// Returns the target tenant's global variables whose names match those given. An empty
        /// input returns an empty list without a request. Otherwise a JSON array of names, for
        /// example ["A","B"], is posted. A non-OK status becomes an exception carrying the response
        /// body. throwError then decides between rethrowing with the tenant name, or showing a
        /// message and returning an empty list.
        /// </summary>
        private async Task<List<CVariable>> GetMatchingGVs(List<GVModel> gvs, int tenantId, bool throwError)
        {
            try
            {
                if (!gvs.Any())
                {
                    return new List<CVariable>();
                }
                JavaScriptSerializer js = new JavaScriptSerializer();
                // Raised to the maximum so large payloads are not rejected by the serializer's
                // default length limit; the other serializers in this file set the same value.
                js.MaxJsonLength = Int32.MaxValue;
                string szBody = js.Serialize(gvs.Select(x => x.Variable.Name));
                KeyValuePair<System.Net.HttpStatusCode, string> response = await RestAPISession.Invoke("CheckMatchingGlobalVariables/" + tenantId, RALVIDORRestAPISession.InvokeMethod.POST, szBody);
                if (response.Key != System.Net.HttpStatusCode.OK)
                {
                    throw new Exception(response.Value);
                }
                else
                {
                    return js.Deserialize<List<CVariable>>(response.Value);
                }
            }
            catch (Exception ex)
            {
                if (throwError)
                {
                    throw new Exception("Could not get the matching global variables for Tenant: '" + Tenants.First(x => x.ID == tenantId).Name + "'. Error:" + ex.Message);
                }
                else
                {
                    System.Windows.Application.Current.Dispatcher.Invoke(
                () =>
                {
                    System.Windows.MessageBox.Show("Could not get the matching global variables for Tenant: '" + Tenants.First(x => x.ID == tenantId).Name + "'. Error:" + ex.Message);
                });
                    return new List<CVariable>();
                }
            }
        }
        /// <summary>
        /// Same pattern as GetMatchingGVs for snippet names. The early return checks
        /// SelectedSnippets rather than snippetNames, so a workflow without top-level snippets
        /// skips the request whatever names are passed.
        /// </summary>
        private async Task<List<WfSnippet>> GetMatchingSnippets(IEnumerable<string> snippetNames, int tenantId, bool throwError)
        {
            try
            {
                if (!SelectedSnippets.Any())
                {
                    return new List<WfSnippet>();
                }

                JavaScriptSerializer js = new JavaScriptSerializer();
                js.MaxJsonLength = Int32.MaxValue;
                string szBody = js.Serialize(snippetNames);
                KeyValuePair<System.Net.HttpStatusCode, string> response = await RestAPISession.Invoke("CheckMatchingWorkflowSnippets/" + tenantId, RALVIDORRestAPISession.InvokeMethod.POST, szBody);
                if (response.Key != System.Net.HttpStatusCode.OK)
                {
                    throw new Exception(response.Value);
                }
                else
                {
                    return js.Deserialize<List<WfSnippet>>(response.Value);
                }
            }
            catch (Exception ex)
            {
                if (throwError)
                {
                    throw new Exception("Could not get the matching snippets for Tenant: '" + Tenants.First(x => x.ID == tenantId).Name + "'. Error:" + ex.Message);
                }
                else
                {
                    System.Windows.Application.Current.Dispatcher.Invoke(
                () =>
                {
                    System.Windows.MessageBox.Show("Could not get the matching snippets for Tenant: '" + Tenants.First(x => x.ID == tenantId).Name + "'. Error:" + ex.Message);
                });
                    return new List<WfSnippet>();
                }
            }
        }

        /// <summary>
        /// Same pattern as GetMatchingGVs for script names. The result is compared by Name with
        /// each ScriptModel to set Conflict, and btnStart takes the target script ID from it on
        /// Overwrite.
        /// </summary>
        private async Task<List<CScript>> GetMatchingScripts(List<ScriptModel> scripts, int tenantId, bool throwError)
        {
            try
            {
                if (!scripts.Any())
                {
                    return new List<CScript>();
                }

                JavaScriptSerializer js = new JavaScriptSerializer();
                js.MaxJsonLength = Int32.MaxValue;
                string szBody = js.Serialize(scripts.Select(x => x.Script.Name));
                KeyValuePair<System.Net.HttpStatusCode, string> response = await RestAPISession.Invoke("CheckMatchingWorkflowScripts/" + tenantId, RALVIDORRestAPISession.InvokeMethod.POST, szBody);
                if (response.Key != System.Net.HttpStatusCode.OK)
                {
                    throw new Exception(response.Value);
                }
                else
                {
                    return js.Deserialize<List<CScript>>(response.Value);
                }
            }
            catch (Exception ex)
            {
                if (throwError)
                {
                    throw new Exception("Could not get the matching scripts for Tenant: '" + Tenants.First(x => x.ID == tenantId).Name + "'. Error:" + ex.Message);
                }
                else
                {
                    System.Windows.Application.Current.Dispatcher.Invoke(
                () =>
                {
                    System.Windows.MessageBox.Show("Could not get the matching scripts for Tenant: '" + Tenants.First(x => x.ID == tenantId).Name + "'. Error:" + ex.Message);
                });
                    return new List<CScript>();
                }
            }
        }

        /// <summary>
        /// Runs on the background worker. It opens the REST session for the instance with its URL,
        /// credentials and GUID, and this session is used by all later calls. When the session
        /// reports no connection, only a message is shown and Tenants is left as the caller cleared
        /// it.
        /// </summary>
        private void GetTenants(CInstance cInstance)
        {
            try
            {
                RestAPISession = new RALVIDORRestAPISession(cInstance.URL, "Assets", cInstance.APIUser, cInstance.Password, cInstance.GUID);
                if (!RestAPISession.IsConnected)
                {
                    System.Windows.MessageBox.Show("Could not connect to the flowster RestAPI. Please check the user credentials and client hash");
                }
                else
                {
                    // .Result blocks the worker thread until the tenant list arrives.
                    KeyValuePair<System.Net.HttpStatusCode, string> response = RestAPISession.Invoke("Tenants", RALVIDORRestAPISession.InvokeMethod.GET, null).Result;
                    if (response.Key != System.Net.HttpStatusCode.OK)
                    {
                        throw new Exception(response.Value);
                    }
                    else
                    {
                        JavaScriptSerializer js = new JavaScriptSerializer();
                        js.MaxJsonLength = Int32.MaxValue;
                        // The local current tenant is found by ID in the local service, and
                        // tenants with the same name are removed from the target list. The filter
                        // compares names, not IDs, because the IDs belong to different instances.
                        Tenant_DTO currentTenant = ServiceInterface.GetTenants().Where(x => x.ID == GlobalData.Instance.tenantId).FirstOrDefault();
                        Tenants = js.Deserialize<List<Tenant_DTO>>(response.Value).Where(x => x.Name != currentTenant.Name).ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                // On any exception Tenants becomes an empty list, so the caller's Any check shows
                // the "No tenants" message.
                Tenants = new List<Tenant_DTO>();
                System.Windows.MessageBox.Show("Could not get Tenants. Error:" + ex.Message);
            }
        }
        /// <summary>
        /// Loads the tenant's categories as a flat list and builds trees from it. Each category
        /// with ParentID -1 becomes a root, and GetSubCategoriesRecursively attaches its
        /// descendants. The error detail is dropped; the rethrown or shown message names only the
        /// tenant.
        /// </summary>
        private async Task<List<WorkflowCategoryModel>> GetCategoriesForUser(int tenantId, bool throwError)
        {
            try
            {
                KeyValuePair<System.Net.HttpStatusCode, string> response = await RestAPISession.Invoke("Categories/" + tenantId, RALVIDORRestAPISession.InvokeMethod.GET, null);
                if (response.Key != System.Net.HttpStatusCode.OK)
                {
                    throw new Exception(response.Value);
                }
                else
                {
                    JavaScriptSerializer js = new JavaScriptSerializer();
                    js.MaxJsonLength = Int32.MaxValue;
                    List<WorkflowCategory> cats = js.Deserialize<List<WorkflowCategory>>(response.Value);
                    List<WorkflowCategoryModel> return_Value = new List<WorkflowCategoryModel>();
                    cats.Where(x => x.ParentID == -1).ToList().ForEach(pCat =>
                    {
                        WorkflowCategoryModel item = new WorkflowCategoryModel(pCat);
                        WorkflowCategoryModel retItem = GetSubCategoriesRecursively(item, cats);
                        return_Value.Add(retItem);
                    });
                    return return_Value;
                }
            }
            catch (Exception)
            {
                if (throwError)
                {
                    throw new Exception("Could not get the categories for Tenant: '" + Tenants.First(x => x.ID == tenantId).Name + "'.");
                }
                else
                {
                    System.Windows.Application.Current.Dispatcher.Invoke(
                () =>
                {
                    System.Windows.MessageBox.Show("Could not get the categories for Tenant: '" + Tenants.First(x => x.ID == tenantId).Name + "'.");
                });
                    return new List<WorkflowCategoryModel>();
                }
            }
        }

        /// <summary>
        /// Looks a category up by exact name in the tenant's flat category list, at any depth, and
        /// returns the first match. On any failure it shows a message and returns null rather than
        /// throwing.
        /// </summary>
        private async Task<WorkflowCategory> GetCategoryByName(int tenantId, string name)
        {
            try
            {
                KeyValuePair<System.Net.HttpStatusCode, string> response = await RestAPISession.Invoke("Categories/" + tenantId, RALVIDORRestAPISession.InvokeMethod.GET, null);
                if (response.Key != System.Net.HttpStatusCode.OK)
                {
                    throw new Exception(response.Value);
                }
                else
                {
                    JavaScriptSerializer js = new JavaScriptSerializer();
                    js.MaxJsonLength = Int32.MaxValue;
                    List<WorkflowCategory> cats = js.Deserialize<List<WorkflowCategory>>(response.Value);
                    return cats.Where(x => x.Name == name).FirstOrDefault();
                }
            }
            catch (Exception)
            {
                System.Windows.Application.Current.Dispatcher.Invoke(
                () =>
                {
                    System.Windows.MessageBox.Show("Could not get the categories for Tenant: '" + Tenants.First(x => x.ID == tenantId).Name + "'. ");
                });
                return null;
            }
        }

        /// <summary>
        /// Attaches every category whose ParentID equals this node's ID, sorted by OrderIndex, and
        /// recurses into each child. IsNodeExpanded is true only for nodes with children. For
        /// example, rows (1, parent -1), (2, parent 1) and (3, parent 2) give 1→2→3, with 1 and 2
        /// expanded. The ParentID links must form a tree, otherwise the recursion does not end.
        /// </summary>
        private WorkflowCategoryModel GetSubCategoriesRecursively(WorkflowCategoryModel item, List<WorkflowCategory> categories)
        {
            List<WorkflowCategoryModel> items = categories.Where(x => x.ParentID == item.Base.ID_Category).Select(x => new WorkflowCategoryModel(x)).OrderBy(x => x.Base.OrderIndex).ToList();
            foreach (WorkflowCategoryModel subCat in items)
            {
                WorkflowCategoryModel retItem = GetSubCategoriesRecursively(subCat, categories);
                item.WorkflowSubCategories.Add(retItem);
            }
            item.IsNodeExpanded = items.Any();
            return item;
        }
        #endregion

        #region GUI Handlers
        private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
        }
        /// <summary>
        /// Stages every Summary entry on a background worker. The Progress object is created here
        /// on the UI thread, so each Report posts the bar update back to it. Any exception stops
        /// the rest of the run, including the remaining tenants.
        /// </summary>
        private async void btnStart_Click(object sender, RoutedEventArgs e)
        {
            btnStart.IsEnabled = false;
            progressBar.Visibility = Visibility.Visible;
            IProgress<int> progress = new Progress<int>(value => { progressBar.Value = value; });
            bool hadErrors = false;
            using (BackgroundWorker _bw = new BackgroundWorker())
            {
                _bw.DoWork += new DoWorkEventHandler(
                delegate (object a, DoWorkEventArgs b)
                {
                    try
                    {
                        var serializer = new JavaScriptSerializer();
                        serializer.MaxJsonLength = Int32.MaxValue;

                        // Number of steps used to size the progress bar. The third term counts one
                        // per tenant. For example, two tenants, one with MakeActive and one with
                        // profiles, three snippets, one variable and two scripts give
                        // 2+1+2+1+3+1+2 = 12.
                        int totalWork = Summary.Count() +
                                        Summary.Count(x => x.MakeActive) +
                                        Summary.Select(x => x.Profiles.Where(p => p.IsSelected)).Count() +
                                        Summary.Count(x => x.Profiles.Any(p => p.IsSelected)) +
                                        Summary.SelectMany(x => x.SnippetsList).Count() +
                                        Summary.SelectMany(x => x.GlobalVariables.Where(g => !(g.Action).Contains(TenantModel.ConflictAction.Skip.ToString()))).Count() +
                                        Summary.SelectMany(x => x.Scripts.Where(g => !(g.Action).Contains(TenantModel.ConflictAction.Skip.ToString()))).Count();
                        int i = 0;
                        // Integer division: 100 / 12 gives 8, so the bar stops short of 100 until
                        // the completion handler reports 100. It also gives 0 once there are more
                        // than 100 steps.
                        int incrementer = 100 / totalWork;

                        foreach (TenantModel item in Summary)
                        {
                            //Check Tenant limitations
                            KeyValuePair<System.Net.HttpStatusCode, string> response = RestAPISession.Invoke("CheckWorkflowLimit/" + item.Tenant.ID, RALVIDORRestAPISession.InvokeMethod.POST, null).Result;
                            // The limit check's body is read as a bool. When it is false the
                            // tenant is skipped with a message and none of its steps advance the
                            // bar.
                            if (!serializer.Deserialize<bool>(response.Value))
                            {
                                System.Windows.MessageBox.Show("License limit reached for Tenant: " + item.Tenant.Name + ". Transfer of the selected workflow was skipped for this particular tenant.");
                                continue;
                            }

                            // Assigning the destination category to the workflow
                            if (item.DestinationCategory.IsSnippetCategory)
                            {
                                // IsSnippet on the staged timestamp follows the destination
                                // category, so placing the workflow in a snippet category stages
                                // it as a snippet.
                                item.Timestamp.WorkflowTimestamp.IsSnippet = true;
                            }
                            else
                            {
                                item.Timestamp.WorkflowTimestamp.IsSnippet = false;
                            }

                            // Moves the workflow under the chosen category: the timestamp's parent
                            // is the version, its parent the display name, and that one's parent
                            // the category.
                            item.Timestamp.WorkflowTimestamp.Parent.Parent.Parent = item.DestinationCategory;
                            // The source is sent as its own string next to the timestamp. The
                            // source fields are nulled so the serialized timestamp does not carry
                            // them, user groups are emptied and the time is converted to UTC.
                            string szSource = item.Timestamp.WorkflowTimestamp.Source.ToString();
                            item.Timestamp.WorkflowTimestamp.Source = null;
                            item.Timestamp.WorkflowTimestamp.SourceTestMode = null;
                            item.Timestamp.WorkflowTimestamp.CleanedSource = null;
                            item.Timestamp.WorkflowTimestamp.UsersGroups = new List<GroupUserBase>();
                            item.Timestamp.WorkflowTimestamp.Timestamp = item.Timestamp.WorkflowTimestamp.Timestamp.ToUniversalTime();
                            string szBody = serializer.Serialize(new KeyValuePair<WorkflowTimestamp, string>(item.Timestamp.WorkflowTimestamp, szSource));

                            LogWorkProgress(String.Format("Creating Workflow {0} ...", item.Timestamp.WorkflowTimestamp.Parent.Parent.DisplayName));

                            // Creates the workflow in the tenant under the logged-in domain and
                            // user. A non-OK status throws, which ends the whole staging run.
                            KeyValuePair<System.Net.HttpStatusCode, string> result = RestAPISession.Invoke("CreateWorkflow/" + item.Tenant.ID + "/" + GlobalData.Instance.loggedinDomain + "/" + GlobalData.Instance.loggedinUser, RALVIDORRestAPISession.InvokeMethod.POST, szBody).Result;
                            if (result.Key != HttpStatusCode.OK)
                            {
                                throw new Exception(result.Value);
                            }


                            i += incrementer;
                            progress.Report(i);
                            item.Timestamp.Completed = true;
                            // The response body is the new timestamp ID. Profiles, scripts,
                            // variables, snippets and activation run only when it is greater than
                            // zero.
                            int id_Timestamp = serializer.Deserialize<int>(result.Value);
                            if (id_Timestamp > 0)
                            {

                                #region Profiles
                                foreach (ProfileModel profile in item.Profiles.Where(p => p.IsSelected))
                                {
                                    // Each profile's XML is fetched from the local service just
                                    // before sending.
                                    profile.Profile.SerializedXML = ServiceInterface.GetProfileById(profile.Profile.ID).SerializedXML;
                                    szBody = serializer.Serialize(profile.Profile);
                                    LogWorkProgress(String.Format("Saving profile {0} for {1}...", profile.Profile, item.Timestamp.WorkflowTimestamp.Filename));
                                    RestAPISession.Invoke("SaveProfile/" + item.Tenant.ID, RALVIDORRestAPISession.InvokeMethod.POST, szBody).Wait();
                                    i += incrementer;
                                    progress.Report(i);
                                    profile.Completed = true;
                                }

                                if (item.Profiles.Where(p => p.IsSelected).Any())
                                {
                                    LogWorkProgress(String.Format("Loading last profile for {0} ...", item.Timestamp.WorkflowTimestamp.Filename));
                                    // After all selected profiles are saved, the target loads a
                                    // profile for the new timestamp once, so this counts as one
                                    // progress step.
                                    RestAPISession.Invoke("LoadProfileForWorkflow/" + id_Timestamp + "/" + item.Tenant.ID, RALVIDORRestAPISession.InvokeMethod.POST, null).Wait();
                                    i += incrementer;
                                    progress.Report(i);
                                }
                                #endregion
                                #region Scripts
                                foreach (ScriptModel x in item.Scripts)
                                {
                                    // Non-conflicting scripts are created from scratch: folder
                                    // chain, then script, then version, then the mapping to the
                                    // new timestamp.
                                    if (!x.Conflict)
                                    {
                                        //recursively create folder
                                        CScriptFolder parentScriptFolder = ServiceInterface.GetFolderById(x.Script.FolderID);
                                        if (!string.IsNullOrWhiteSpace(parentScriptFolder.ParentID))
                                        {
                                            // Creates the folder's ancestors in the target first.
                                            // ParentID is replaced with the new ID of the nearest
                                            // parent, returned as a string, or "-1" if that add
                                            // failed.
                                            parentScriptFolder.ParentID = CreateScriptFolderStructureRecursive(parentScriptFolder.ParentID, item.Tenant.ID).Result;
                                        }
                                        szBody = serializer.Serialize(parentScriptFolder);
                                        KeyValuePair<System.Net.HttpStatusCode, string> responseFolder = RestAPISession.Invoke("AddScriptFolder/" + item.Tenant.ID, RALVIDORRestAPISession.InvokeMethod.POST, szBody).Result;
                                        // A failed folder add yields -1, which is still used as
                                        // FolderID for the version and the cloned script.
                                        int createScriptFolderId = responseFolder.Key == HttpStatusCode.OK ? serializer.Deserialize<int>(responseFolder.Value) : -1;
                                        // The script version is found inside the folder's
                                        // ScriptVersions by VersionID and moved to the new folder
                                        // before it is posted.
                                        CScriptVersion version = parentScriptFolder.ScriptVersions.FirstOrDefault(s => s.ID == x.Script.VersionID);
                                        version.FolderID = createScriptFolderId;
                                        szBody = serializer.Serialize(version);
                                        KeyValuePair<System.Net.HttpStatusCode, string> responseScript = RestAPISession.Invoke("AddScript/" + item.Tenant.ID, RALVIDORRestAPISession.InvokeMethod.POST, szBody).Result;
                                        int newScriptVersionId = responseScript.Key == HttpStatusCode.OK ? serializer.Deserialize<int>(responseScript.Value) : -1;

                                        LogWorkProgress(String.Format("Adding script {0} for {1} ...", x.Script.Name, item.Timestamp.WorkflowTimestamp.Filename));
                                        // The script is cloned with the new folder and version
                                        // IDs. AddScriptVersion returns the change-set ID, which
                                        // becomes the script ID used for the timestamp mapping and
                                        // the activation toggle.
                                        CScript clonedScript = ObjectCopier.CloneObject(x.Script);
                                        clonedScript.FolderID = createScriptFolderId;
                                        clonedScript.VersionID = newScriptVersionId;
                                        szBody = serializer.Serialize(clonedScript);
                                        KeyValuePair<System.Net.HttpStatusCode, string> responseChangeSet = RestAPISession.Invoke("AddScriptVersion/" + item.Tenant.ID, RALVIDORRestAPISession.InvokeMethod.POST, szBody).Result;
                                        int changeSetId = serializer.Deserialize<int>(responseChangeSet.Value);
                                        clonedScript.ID = changeSetId;
                                        szBody = serializer.Serialize(clonedScript);
                                        RestAPISession.Invoke("AddScriptTimestampMapping/" + changeSetId + "/" + id_Timestamp + "/" + item.Tenant.ID, RALVIDORRestAPISession.InvokeMethod.POST, szBody).Wait();
                                        RestAPISession.Invoke("ToggleScriptActive/" + item.Tenant.ID, RALVIDORRestAPISession.InvokeMethod.POST, szBody).Wait();
                                        i += incrementer;
                                        progress.Report(i);
                                    }
                                    else
                                    {
                                        // A conflicting script is sent only when its Action
                                        // contains "Overwrite". The local ID is swapped for the
                                        // target script's ID so that the edit and the timestamp
                                        // mapping hit the existing script.
                                        if (x.Action.Contains(TenantModel.ConflictAction.Overwrite.ToString()))
                                        {
                                            x.Script.ID = item.MatchingScripts.First(m => m.Name == x.Script.Name).ID;
                                            szBody = serializer.Serialize(x.Script);
                                            LogWorkProgress(String.Format("Editing script {0} for {1} ...", x.Script.Name, item.Timestamp.WorkflowTimestamp.Filename));
                                            RestAPISession.Invoke("EditScriptVersion/" + item.Tenant.ID, RALVIDORRestAPISession.InvokeMethod.POST, szBody).Wait();
                                            RestAPISession.Invoke("AddScriptTimestampMapping/" + x.Script.ID + "/" + id_Timestamp + "/" + item.Tenant.ID, RALVIDORRestAPISession.InvokeMethod.POST, szBody).Wait();
                                            i += incrementer;
                                            progress.Report(i);
                                        }
                                    }
                                    x.Completed = true;
                                }
                                #endregion
                                #region Global variables

                                // Folders for new global variables are created one by one before
                                // the parallel upload, so each variable's FolderID holds the
                                // target folder ID (or -1) before it is posted.
                                foreach (GVModel x in item.GlobalVariables)
                                {
                                    if (!x.Conflict)
                                    {
                                        CFolder createdFolder = ServiceInterface.GetGVFolderByName(x.Variable.FolderName);
                                        createdFolder.AssignedAdminGroups = new List<int>();
                                        if (!String.IsNullOrWhiteSpace(createdFolder.ParentName))
                                        {
                                            // Creates the folder's ancestors in the target
                                            // top-down; the value returned is not used here.
                                            CreateGVFolderStructureRecursive(createdFolder.ParentName, item.Tenant.ID).Wait();
                                        }
                                        szBody = serializer.Serialize(createdFolder);
                                        KeyValuePair<System.Net.HttpStatusCode, string> responseGVFolder = RestAPISession.Invoke("AddGlobalVariableFolder/" + item.Tenant.ID, RALVIDORRestAPISession.InvokeMethod.POST, szBody).Result;
                                        int newFolderId = responseGVFolder.Key == HttpStatusCode.OK ? serializer.Deserialize<int>(responseGVFolder.Value) : -1;
                                        x.Variable.FolderID = newFolderId;
                                    }
                                }

                                // Parallel.ForEach with an async lambda returns as soon as each
                                // lambda reaches its first await and does not wait for the REST
                                // replies. The loop after it waits on the Completed flags instead.
                                Parallel.ForEach(item.GlobalVariables, async x =>
                                {
                                    if (!x.Conflict)
                                    {
                                        LogWorkProgress(String.Format("Adding global variable {0} for {1} ...", x.Variable.Name, item.Timestamp.WorkflowTimestamp.Filename));
                                        szBody = serializer.Serialize(new KeyValuePair<CVariable, List<int>>(x.Variable, new List<int>()));
                                        KeyValuePair<System.Net.HttpStatusCode, string> response = await RestAPISession.Invoke("AddGlobalVariable/" + item.Tenant.ID, RALVIDORRestAPISession.InvokeMethod.POST, szBody);
                                        if (response.Key == HttpStatusCode.OK)
                                        {
                                            int gvId = serializer.Deserialize<int>(response.Value);
                                        }
                                        i += incrementer;
                                        progress.Report(i);
                                    }
                                    else
                                    {
                                        // A conflicting variable is edited only when its Action
                                        // contains "Overwrite", using the target variable's ID
                                        // taken from MatchingGVs by name.
                                        if (x.Action.Contains(TenantModel.ConflictAction.Overwrite.ToString()))
                                        {
                                            LogWorkProgress(String.Format("Editing global variable {0} for {1} ...", x.Variable.Name, item.Timestamp.WorkflowTimestamp.Filename));
                                            x.Variable.ID = item.MatchingGVs.First(m => m.Name == x.Variable.Name).ID;
                                            szBody = serializer.Serialize(x.Variable);
                                            await RestAPISession.Invoke("EditGlobalVariable/" + item.Tenant.ID, RALVIDORRestAPISession.InvokeMethod.POST, szBody);
                                            i += incrementer;
                                            progress.Report(i);
                                        }
                                    }
                                    x.Completed = true;
                                });
                                // Spins until every variable has set Completed. Variables that are
                                // neither new nor overwritten still set Completed, so they do not
                                // hold the loop.
                                while (!item.GlobalVariables.All(x => x.Completed))
                                {
                                }


                                #endregion
                                #region Snippets
                                // Seeded with the new workflow's ID and extended with each staged
                                // snippet's ID. Because of the seed the list is never empty, so
                                // the repair request below is always sent.
                                List<int> idsToRepair = new List<int> { id_Timestamp };
                                foreach (SnippetModel x in item.SnippetsList)
                                {
                                    // A snippet that already exists in the tenant is staged only
                                    // when its Action contains "Add"; snippets without a conflict
                                    // are always staged.
                                    if (x.Conflict && !x.Action.Contains(TenantModel.ConflictAction.Add.ToString()))
                                    {
                                        continue;
                                    }

                                    LogWorkProgress(String.Format("Adding workflow snippet {0} ...", x.Snippet.Name));
                                    // Each snippet is created as its own workflow, with the same
                                    // source stripping and UTC conversion as the main workflow,
                                    // and its new timestamp is made active at once.
                                    string szSnippetSource = x.SnippetTimestamp.Source.ToString();

                                    x.SnippetTimestamp.Source = null;
                                    x.SnippetTimestamp.SourceTestMode = null;
                                    x.SnippetTimestamp.CleanedSource = null;
                                    x.SnippetTimestamp.UsersGroups = new List<GroupUserBase>();
                                    x.SnippetTimestamp.Timestamp = x.SnippetTimestamp.Timestamp.ToUniversalTime();
                                    szBody = serializer.Serialize(new KeyValuePair<WorkflowTimestamp, string>(x.SnippetTimestamp, szSnippetSource));
                                    KeyValuePair<System.Net.HttpStatusCode, string> responseSnippet = RestAPISession.Invoke("CreateWorkflow/" + item.Tenant.ID + "/" + GlobalData.Instance.loggedinDomain + "/" + GlobalData.Instance.loggedinUser, RALVIDORRestAPISession.InvokeMethod.POST, szBody).Result;
                                    int snippetId = serializer.Deserialize<int>(responseSnippet.Value);
                                    RestAPISession.Invoke("MakeTimestampActive/" + item.Tenant.ID + "/" + snippetId, RALVIDORRestAPISession.InvokeMethod.POST, null).Wait();
                                    idsToRepair.Add(snippetId);
                                    i += incrementer;
                                    progress.Report(i);
                                    x.Completed = true;
                                }
                                if (idsToRepair.Any())
                                {
                                    szBody = serializer.Serialize(idsToRepair);
                                    RestAPISession.Invoke("RepairBrokenLinksToSnippets/" + item.Tenant.ID, RALVIDORRestAPISession.InvokeMethod.POST, szBody).Wait();
                                }
                                #endregion
                                //Make Active if the case
                                if (item.MakeActive)
                                {
                                    // The new ID is stored on the staged timestamp before it is
                                    // activated in the target.
                                    item.Timestamp.WorkflowTimestamp.ID_Timestamp = id_Timestamp;
                                    LogWorkProgress(String.Format("Making timestamp active {0} ...", item.Timestamp.WorkflowTimestamp.Filename));
                                    RestAPISession.Invoke("MakeTimestampActive/" + item.Tenant.ID + "/" + id_Timestamp, RALVIDORRestAPISession.InvokeMethod.POST, null).Wait();
                                    i += incrementer;
                                    progress.Report(i);
                                }
                                // Started without waiting for its result, as the last call for
                                // each staged tenant.
                                RestAPISession.Invoke("CreateCacheForUsers/" + item.Tenant.ID, RALVIDORRestAPISession.InvokeMethod.POST, null);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception ends the run. The user sees a generic message and the full
                        // exception goes to the log.
                        hadErrors = true;
                        System.Windows.Application.Current.Dispatcher.Invoke(
                                () =>
                                {
                                    System.Windows.MessageBox.Show("An error has occured during staging, the process has been stopped. Please check the Platform Monitor Debug Logs and the flowster RestAPI service.");
                                });
                        Logging.LogException(ex, "Stage to flowster instance");
                    }
                });
                _bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(
                delegate (object a, RunWorkerCompletedEventArgs b)
                {
                    // After an error the dialog still closes with DialogResult true; the error
                    // message has already been shown.
                    if (hadErrors)
                    {
                        this.DialogResult = true;
                        this.Close();
                        return;
                    }
                    try
                    {
                        // Fills the bar, because the integer increments may not add up to 100.
                        progress.Report(100);
                        this.txt_progressDetails.Text = "Workflow staging complete";
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }

                    // The box offers only OK, so the dialog closes once it is dismissed.
                    if (System.Windows.MessageBox.Show("Finished Staging", "Info", MessageBoxButton.OK, MessageBoxImage.Information) == MessageBoxResult.OK)
                    {
                        this.DialogResult = true;
                        this.Close();
                    }
                });
                _bw.RunWorkerAsync();
            }
        }
        #endregion

        /// <summary>
        /// Flattens a snippet tree into clones. All nodes of one level are added first, then each
        /// node's subtree in turn. For example, [A with child A1, B] gives A, B, A1. Each returned
        /// clone keeps its own cloned children.
        /// </summary>
        private List<SnippetModel> GetAllSnippetsRecursively(List<SnippetModel> snippets)
        {
            List<SnippetModel> ret = new List<SnippetModel>();
            ret.AddRange(GetNewClonedSnippets(snippets));

            foreach (SnippetModel item in snippets)
            {
                if (item.Items.Any())
                {
                    ret.AddRange(GetAllSnippetsRecursively(item.Items));
                }
            }
            return ret;
        }

        /// <summary>
        /// Builds the model for one snippet and, recursively, the snippets it uses. It finds the
        /// display name, takes the first version that has a default timestamp and reloads that
        /// timestamp. Conflict is set when the target already has a snippet with that name. It
        /// returns null when the display name, default timestamp or reloaded timestamp is missing.
        /// </summary>
        private SnippetModel GetSnippetsTree(TenantModel item, int snippetID, int tenantId, bool throwError)
        {
            WorkflowDisplayName dn = ServiceInterface.GetWorkflowDisplayName(snippetID);

            if (dn != null)
            {
                WorkflowTimestamp defWfTimestamp = dn.WorkflowVersions
                                                    .Where(v => v.WorkflowTimestamps.Any(t => t.IsDefault))
                                                    .Select(v => v.WorkflowTimestamps.FirstOrDefault(t => t.IsDefault))
                                                    .FirstOrDefault();
                if (defWfTimestamp != null)
                {
                    var wf = ServiceInterface.GetWorkflowTimestamp(defWfTimestamp.ID_Timestamp);
                    if (wf != null)
                    {
                        string src = wf.Source.ToString();
                        List<WfSnippet> matching = GetMatchingSnippets(new List<string>() { dn.DisplayName }, tenantId, throwError).Result;
                        SnippetModel retItem = new SnippetModel(new WfSnippet() { ID = dn.ID_WorkflowDisplayName, Name = dn.DisplayName, Source = src }, matching.Any(), null);
                        retItem.SnippetTimestamp = wf;
                        // The snippet's variables are recorded on the tenant with Source "<name>
                        // (Snippet)". An existing entry of the same name gets that label appended
                        // once.
                        ServiceInterface.GetTimestampGlobalVariablesById(wf.ID_Timestamp).ForEach(x =>
                        {
                            GVModel gvmodel = item.SnippetGVs.FirstOrDefault(s => s.Variable.Name == x.Name);
                            if (gvmodel != null && !gvmodel.Source.Contains(dn.DisplayName + " (Snippet)"))
                            {
                                gvmodel.Source = gvmodel.Source + Environment.NewLine + dn.DisplayName + " (Snippet)";
                            }
                            else
                            {
                                item.SnippetGVs.Add(new GVModel(x, false, null, dn.DisplayName + " (Snippet)"));
                            }
                        });
                        // The snippet's scripts are collected the same way into
                        // item.SnippetScripts, which the page-2 loader later merges with the
                        // workflow scripts.
                        ServiceInterface.GetAllScriptsForTimestamp(wf.ID_Timestamp).ForEach(x =>
                        {
                            ScriptModel scrModel = item.SnippetScripts.FirstOrDefault(s => s.Script.Name == x.Name);
                            if (scrModel != null && !scrModel.Source.Contains(dn.DisplayName + " (Snippet)"))
                            {
                                scrModel.Source = scrModel.Source + Environment.NewLine + dn.DisplayName + " (Snippet)";
                            }
                            else
                            {
                                item.SnippetScripts.Add(new ScriptModel(x, false, null, dn.DisplayName + " (Snippet)"));
                            }
                        });

                        XmlDocument xDoc = new XmlDocument();
                        xDoc.PreserveWhitespace = true;
                        xDoc.LoadXml(src);
                        // When the source's first EncryptedData element is present, the document
                        // is decrypted in place with the key string from
                        // ServiceInterface.GetString, before it is searched for nested snippets.
                        if (xDoc.GetElementsByTagName("EncryptedData")[0] != null && xDoc.GetElementsByTagName("EncryptedData")[0].Name == "EncryptedData")
                        {
                            Decrypt.RijndaelSymetricKeyDecrypt(xDoc, ServiceInterface.GetString(GlobalData.Instance.msb));
                        }
                        // Takes the ID attribute of every element with local name WfSnippet, at
                        // any depth. int.Parse below throws if an ID is missing or not a number,
                        // and with throwError true such failures reach the page-2 catch.
                        IEnumerable<string> snippets = XElement.Load(new XmlNodeReader(xDoc)).Descendants()
                                                                  .Where(d => d.Name.LocalName == "WfSnippet")
                                                                  .Select(x => x.Attributes().Where(a => a.Name == "ID").Select(a => a.Value).FirstOrDefault());
                        if (snippets.Any())
                        {
                            foreach (string snippetId in snippets)
                            {
                                SnippetModel nestedModel = GetSnippetsTree(item, int.Parse(snippetId), tenantId, true);
                                retItem.Items.Add(nestedModel);
                            }
                        }
                        return retItem;
                    }
                }
            }

            return null;
        }
        /// <summary>
        /// Creates a global-variable folder chain in the target from the top down. Each call loads
        /// the folder by name, recurses on its ParentName, stores the result back in ParentName and
        /// posts the folder. A blank name posts nothing and returns an empty string.
        /// </summary>
        private async Task<string> CreateGVFolderStructureRecursive(string parentName, int tenantId)
        {
            if (!String.IsNullOrWhiteSpace(parentName))
            {
                CFolder parentFolder = ServiceInterface.GetGVFolderByName(parentName);
                parentFolder.AssignedAdminGroups = new List<int>();
                parentFolder.ParentName = await CreateGVFolderStructureRecursive(parentFolder.ParentName, tenantId);
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                serializer.MaxJsonLength = Int32.MaxValue;
                string szBody = serializer.Serialize(parentFolder);
                KeyValuePair<System.Net.HttpStatusCode, string> response = await RestAPISession.Invoke("AddGlobalVariableFolder/" + tenantId, RALVIDORRestAPISession.InvokeMethod.POST, szBody);
                return parentFolder.ParentName;
            }
            return String.Empty;
        }

        /// <summary>
        /// Creates a script folder chain in the target. A blank or non-numeric parentId returns an
        /// empty string. Otherwise the folder is loaded, its own parent chain is created first, and
        /// its ParentID becomes the new parent ID before the post. For example, local 12 → 5 → root
        /// posts 5 (say new ID 40), then 12 with ParentID "40", and returns 12's new ID.
        /// </summary>
        private async Task<string> CreateScriptFolderStructureRecursive(string parentId, int tenantId)
        {
            int parentIdInt = -1;
            if (!String.IsNullOrWhiteSpace(parentId) && int.TryParse(parentId, out parentIdInt))
            {
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                serializer.MaxJsonLength = Int32.MaxValue;
                var parentFolder = ServiceInterface.GetFolderById(parentIdInt);
                parentFolder.ParentID = await CreateScriptFolderStructureRecursive(parentFolder.ParentID, tenantId);
                string szBody = serializer.Serialize(parentFolder);
                KeyValuePair<System.Net.HttpStatusCode, string> response = await RestAPISession.Invoke("AddScriptFolder/" + tenantId, RALVIDORRestAPISession.InvokeMethod.POST, szBody);
                int resultObjectId = response.Key == HttpStatusCode.OK ? serializer.Deserialize<int>(response.Value) : -1;
                return resultObjectId.ToString();

            }
            return String.Empty;
        }

        /// <summary>
        /// Shows a progress message from any thread. Invoke waits until the UI thread has updated
        /// the text.
        /// </summary>
        private void LogWorkProgress(string msg)
        {
            Dispatcher.Invoke(() => { this.txt_progressDetails.Text = msg; }, System.Windows.Threading.DispatcherPriority.Background);
        }
        #endregion


        /// <summary>
        /// Closes without setting DialogResult.
        /// </summary>
        private void btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        #region Category selection
        /// <summary>
        /// Acts only after a mouse press on the tree. Then the clicked category, cloned with its
        /// workflow list emptied, becomes the current tab tenant's destination. The user is first
        /// asked to confirm if it already holds a workflow with the same display name. Changes not
        /// caused by a click are undone when the tenant has no destination yet.
        /// </summary>
        private void TreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            WorkflowCategoryModel category = ((sender as TreeView)?.SelectedItem as WorkflowCategoryModel);
            TenantModel Tenant = (tc_tenants.SelectedItem as TenantModel);
            if (IsSelected)
            {
                IsSelected = false;
                if (Tenant != null && category != null)
                {
                    // Compares against the source workflow's display name, two parents up from
                    // SelectedWf, so the constructor's load must have finished.
                    if (category.Base.WorkflowsDisplayName.Any(x => x.DisplayName == SelectedWf.Parent.Parent.DisplayName))
                    {
                        if (System.Windows.MessageBox.Show("The selected category already contains a workflow with this name. Do you want to add a new timestamp to this workflow?", "Warning", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                        {
                            // Declining clears the tree selection and leaves the tenant's previous
                            // destination unchanged.
                            category.IsSelected = false;
                            return;
                        }
                    }

                    WorkflowCategory clonedCategory = ObjectCopier.CloneObject(category.Base);
                    clonedCategory.WorkflowsDisplayName = new List<WorkflowDisplayName>();
                    Tenant.DestinationCategory = clonedCategory;
                    OnPropertyChanged("SelectedTenants");
                }
            }
            else
            {
                if (Tenant != null && Tenant.DestinationCategory == null && category != null)
                {
                    category.IsSelected = false;
                }
            }
        }

        private void TreeView_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            IsSelected = true;
        }

        #endregion

        /// <summary>
        /// Hides every tab except the current tenant's and renames its tab, so one set of choices
        /// stands for all selected tenants. Tenants are told apart by name.
        /// </summary>
        private void cb_sameForAll_Checked(object sender, RoutedEventArgs e)
        {
            TenantModel selTenant = tc_tenants.SelectedItem as TenantModel;
            SelectedTenants.Where(x => x.Tenant.Name != selTenant.Tenant.Name).ToList().ForEach(x =>
            {
                x.Visibility = Visibility.Collapsed;
            });

            selTenant.TenantName = "All selected Tenants";
        }

        /// <summary>
        /// Shows all tenant tabs again and gives the checkbox's own tenant back its real name.
        /// </summary>
        private void cb_sameForAll_Unchecked(object sender, RoutedEventArgs e)
        {
            SelectedTenants.ForEach(x =>
            {
                x.Visibility = Visibility.Visible;
            });

            TenantModel selTenant = (sender as CheckBox).DataContext as TenantModel;
            if (selTenant != null)
            {
                selTenant.TenantName = selTenant.Tenant.Name;
            }
        }
    }
}
