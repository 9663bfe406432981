/*
 * Starts the WPF designer and holds the static state the rest of the program reads. Startup
 * resolves local folders, reads the REST API address from a config copied to a machine-wide
 * folder, and can switch engine autodiscovery off. It then shows the login dialog and, after a
 * successful login, loads admin status, permissions and license before opening the main window.
 * The global-variable tree, snippets and file-repository tree are cached in static members; each
 * refresh method is guarded by a finished flag that a static event handler sets back to true. A
 * one-minute timer re-reads the license and rewrites the window title, and errors go through
 * ErrorHasOccurred, which raises ErrorTracked and may write a debug log.
 */
using RALVIDOR.Base;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Designer.Classes;
using RALVIDOR.Flowster.Designer.Dialogs;
using RALVIDOR.Flowster.Designer.Enums;
using RALVIDOR.Flowster.Designer.Models;
using RALVIDOR.Flowster.Designer.Services;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Licenses;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Permissions;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Helpers;
using RALVIDOR.Products;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using System.Xml.Linq;

namespace RALVIDOR.Flowster.Designer
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : System.Windows.Application
    {
        /// <summary>
        /// Set to true in the completion handler of the startup worker. That worker only queues the
        /// Repository construction on the UI scheduler, so the flag can become true before the
        /// repository exists.
        /// </summary>
        public static bool Initialized = false;

        /// <summary>
        /// Shown only after a successful login; on a failed login it is closed and the process
        /// exits.
        /// </summary>
        public static Dialogs.SplashScreen splasher;
        internal static MainWindow mainWindow;
        /// <summary>
        /// Raised by RefreshGlobalVariablesTree with true as sender; the subscription made at
        /// startup sets refreshFinished back to true so the next refresh can run.
        /// </summary>
        public static event EventHandler GVRefreshCallback;
        /// <summary>
        /// Raised only through RefreshParamGroupsAndRolesFinished, with the refresh target passed
        /// as the sender.
        /// </summary>
        public static event EventHandler ParamGroupsRefreshCallback;
        public static event EventHandler SnippetsRefreshCallback;
        public static event EventHandler FileRepositoryRefreshCallback;
        /// <summary>
        /// Filled by the startup background work with the Id of the user's first UserGroup group;
        /// stays null when there is none.
        /// </summary>
        public static int? DefaultAssigningGrp { get; private set; }

        /// <summary>
        /// Holds only root folders (empty ParentName); nested folders are reachable through their
        /// parents' SubFolders and Items. Replaced by a new collection on each refresh.
        /// </summary>
        public static ObservableCollection<CFolderDto> GVariablesTree { get; private set; }
        public static List<WfSnippet> WfSnippets { get; private set; }
        /// <summary>
        /// Built on the UI thread by a task that the startup BackgroundWorker queues.
        /// </summary>
        internal static Repository repository { get; set; }

        /// <summary>
        /// Reset to false in Init, then taken from a machine-level environment variable. TryParse
        /// writes false when the value is not a valid boolean.
        /// </summary>
        public static bool EditMode = false;

        /// <summary>
        /// Flat list of every variable from every folder, rebuilt alongside GVariablesTree and
        /// wrapped with its type.
        /// </summary>
        public static List<GlobalVariableWithTypeModel> GlobalVariablesList { get; set; }

        private static string _RestApiAddress;

        public static ObservableCollection<CScriptFolderDto> FileRepositoryTree { get; private set; }
        public static string InstallPath { get; set; } = null;
        /// <summary>
        /// Simple name of the calling assembly; used as the base name of the log file and passed to
        /// login and to every debug log write.
        /// </summary>
        internal static string CurrentAppHash = Assembly.GetCallingAssembly().GetName().Name;

        public static List<string> ParamGroups { get; internal set; }
        public static List<string> AvailableTenants { get; internal set; }
        public static List<string> Roles { get; internal set; }

        /// <summary>
        /// The setter adds a trailing slash so later code can append relative routes directly. For
        /// example, "server/api" is stored as "server/api/", a value already ending in '/' is kept
        /// as is, and null stays null. An empty string becomes "/", because LastOrDefault returns
        /// '\0' for an empty sequence.
        /// </summary>
        public static string RestApiAddress
        {
            get => _RestApiAddress;
            set
            {
                if (value != null && value.LastOrDefault() != '/')
                {
                    value += "/";
                }
                _RestApiAddress = value;
            }
        }

        /// <summary>
        /// Instance fields created in Application_Startup before anything else uses them; the timer
        /// tick, SyncActivitiesLibrary and SearchPermissionForUser depend on them being set.
        /// </summary>
        private UsersService _usersService;
        private ScriptsService _scriptsService;
        private GlobalVariablesService _globalVariablesService;
        private WfManagementService _wfManagementService;
        private PermissionsService _permissionsService;
        private ParametersService _parametersService;
        /// <summary>
        /// Every read rebuilds the path. On the first read, when the shared copy does not exist,
        /// the executable's own config is copied into the shared Designer folder under
        /// CommonApplicationData, creating the folder if needed. Later reads return a map to that
        /// copy, so edits to it survive replacing the executable's config.
        /// </summary>
        public static ExeConfigurationFileMap DesignerConfigurationFileMap
        {
            get
            {
                var pathToConfigDesignerFile =
                    Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                        "Flowster Solutions", "Flowster Studio", "Designer", "Designer.exe.config");
                if (!File.Exists(pathToConfigDesignerFile))
                {
                    var configExe = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                    if (!Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                        "Flowster Solutions", "Flowster Studio", "Designer")))
                    {
                        Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                        "Flowster Solutions", "Flowster Studio", "Designer"));
                    }
                    File.Copy(configExe.FilePath, pathToConfigDesignerFile);
                }
                return new ExeConfigurationFileMap
                {
                    ExeConfigFilename = pathToConfigDesignerFile
                };
            }
        }
        
        /// <summary>
        /// Reads the file fresh on every access. Because UncheckedLibrariesPath creates an empty
        /// file when it is missing, the first read returns an empty array instead of throwing.
        /// </summary>
        public static string[] UncheckedActivityLibraries
        {
            get
            {
                return File.ReadAllLines(UncheckedLibrariesPath);
            }
        }

        public static event ErrorTrackingHandler ErrorTracked;
        public static string TemporaryTaskPath { get; set; }
        public static string BackupTemporaryTaskPath { get; set; }
        public static string CustomActivitiesPath { get; private set; }
        public static string ActivitiesPath { get; private set; }

        private static string _UncheckedLibrariesPath;
        /// <summary>
        /// Recomputes the path on each read and makes sure the folder and the file exist. A missing
        /// file is created empty; Dispose releases the handle so the file can be opened again right
        /// away.
        /// </summary>
        public static string UncheckedLibrariesPath
        {
            get {
                _UncheckedLibrariesPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), 
                    "Flowster Solutions", "Flowster Studio", "Designer",
                    "UncheckedActivityLibraries.txt");
                if (!File.Exists(_UncheckedLibrariesPath))
                {
                    if (!Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                        "Flowster Solutions", "Flowster Studio", "Designer")))
                    {
                        Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                        "Flowster Solutions", "Flowster Studio", "Designer"));
                    }

                    File.Create(_UncheckedLibrariesPath).Dispose();
                }

                return _UncheckedLibrariesPath;
            }
        }

        private static string _SettingsPath;
        /// <summary>
        /// Same pattern as UncheckedLibrariesPath: the folder and an empty Settings.config are
        /// created when missing, so GetSettings always finds a file.
        /// </summary>
        public static string SettingsPath
        {
            get
            {
                _SettingsPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions",
                    "Flowster Studio", "Designer", "Settings.config");
                if (!File.Exists(_SettingsPath))
                {
                    if (!Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                        "Flowster Solutions", "Flowster Studio", "Designer")))
                    {
                        Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                        "Flowster Solutions", "Flowster Studio", "Designer"));
                    }

                    File.Create(_SettingsPath).Dispose();
                }
                return _SettingsPath;
            }
        }

        /// <summary>
        /// Built by SearchPermissionForUser: every bool property starts true and may be narrowed by
        /// the user's group configurations.
        /// </summary>
        public static PermissionDto Permission { get; private set; }
        public static bool IsDesignerBasic { get; private set; }

        /// <summary>
        /// Set once during login. It short-circuits the permission search and is passed to the
        /// global-variable service calls.
        /// </summary>
        private static bool isSuperAdmin = false;

        public class Item
        {
            public bool chooseEngine;
            public string accentColor;
        }

        /// <summary>
        /// Signature of ErrorTracked. Subscribers receive the message text and the type "error".
        /// </summary>
        public delegate void ErrorTrackingHandler(ErrorTrack errorTrack);

        /// <summary>
        /// Order matters here: Init sets the paths, the services are created, the config supplies
        /// the API address, and login must succeed before permissions, license, timers and the main
        /// window are set up.
        /// </summary>
        private async void Application_Startup(object sender, StartupEventArgs e)
        {
            IsDesignerBasic = false;

            Init();

            splasher = new Dialogs.SplashScreen();
            _usersService = new UsersService();
            _scriptsService = new ScriptsService();
            _globalVariablesService = new GlobalVariablesService();
            _permissionsService = new PermissionsService(_usersService);
            _wfManagementService = new WfManagementService();
            _parametersService = new ParametersService();

            // Wraps the settings in a synchronized instance so the login dialog and this method
            // share one thread-safe object.
            var settings = (RALVIDOR.Flowster.Designer.Properties.Settings)SettingsBase.Synchronized(new RALVIDOR.Flowster.Designer.Properties.Settings());
            Thread.Sleep(5000);

            // Opens the shared copy produced by DesignerConfigurationFileMap, not the executable's
            // own config.
            var config = ConfigurationManager.OpenMappedExeConfiguration(DesignerConfigurationFileMap, ConfigurationUserLevel.None);
            var appSettings = config.AppSettings.Settings;

            // An address already set is kept; the config value is used only when none is set and
            // the key exists.
            if (string.IsNullOrWhiteSpace(RestApiAddress) && appSettings["RestApiAddress"] != null)
                RestApiAddress = appSettings["RestApiAddress"].Value;

            var engineListFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions",
                "Flowster Studio", "Designer", "discoveredengines");

            // When engine choice at startup is enabled, the machine-wide list of discovered
            // engines is copied into the user's roaming folder, overwriting any older copy. The
            // user's settings XML is then given autodiscover=false.
            if (settings.ChooseEngineStartup == true)
            {
                if (File.Exists(engineListFilePath))
                {
                    var destinationEngineListFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                        "FlowsterSolutions") + "\\discoveredengines";

                    File.Copy(engineListFilePath, destinationEngineListFilePath, true);
                    // install path flowstersolutions config autodiscover as false, in case something is still wrong
                    var installpath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                        "FlowsterSolutions");

                    var settingsFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                        "FlowsterSolutions") + "\\settings";

                    if (!File.Exists(settingsFilePath))
                    {
                        // No per-user settings file yet: a minimal document is written with
                        // autodiscover set to false.
                        XDocument.Parse("<root><autodiscover>false</autodiscover></root>").Save(installpath + "\\settings");
                    }
                    else
                    {
                        XDocument xDoc = null;
                        using (var fs = File.OpenRead(installpath + "\\settings"))
                        {
                            xDoc = XDocument.Load(fs);
                            fs.Close();
                        }

                        // Adds a root element when the loaded document has none, so the element
                        // lookups below have something to work on.
                        if (xDoc.Root == null)
                            xDoc.Add(new XElement("root"));

                        // Overwrites an existing autodiscover element or adds one, so the file
                        // ends with exactly one value of false under root.
                        if (xDoc.Root.Element("autodiscover") != null)
                        {
                            xDoc.Root.Element("autodiscover").Value = "false";
                        }
                        else
                        {
                            xDoc.Root.Add(new XElement("autodiscover", "false"));
                        }

                        xDoc.Save(installpath + "\\settings");
                    }
                }
            }

            var username = WindowsIdentity.GetCurrent().Name;
            var isAdmin = false;
            var login = new Login(_usersService, settings, CurrentAppHash, username);
            // Both conditions must hold: the dialog returned true and a positive user id was
            // stored. Anything else closes the splash and exits with code 1.
            if (login.ShowDialog() == true && GlobalData.Instance.UserId > 0)
            {
                splasher.Show();
                // Libraries are synchronized only when the user ticked the option in the login
                // dialog.
                if (login.cb_syncLibraries.IsChecked == true)
                {
                    splasher.SetMessage("Synchronizing Activity Libraries...");
                    await SyncActivitiesLibrary();
                }

                // The domain name has the form "DOMAIN\name". Splitting on the backslash gives
                // name as the last part and DOMAIN as the first; without a backslash both parts
                // equal the whole string.
                var user = HttpClientService.GetUserDomain().Split('\\').Last();
                var domain = HttpClientService.GetUserDomain().Split('\\').First();
                splasher.BringIntoView();
                GlobalData.Instance.LoggedInUser = user;
                GlobalData.Instance.LoggedInDomain = domain;

                // A super admin or master is treated as admin without the group check; other users
                // are admin only if the group-admin query says so.
                isSuperAdmin = await _usersService.UserIsSuperAdminOrMaster(GlobalData.Instance.LoggedInUser,
                                                                                    GlobalData.Instance.LoggedInDomain);

                if (!isSuperAdmin)
                    isAdmin = await _usersService.IsUserAdminInGroup(HttpClientService.GetUserDomain());
                else
                    isAdmin = true;

                splasher.SetMessage(LMC.Phrase["searching_permissions"] + "...");

                // The permission search reads isSuperAdmin, so it has to run after the admin
                // checks above.
                await SearchPermissionForUser(user, domain);

                GlobalData.Instance.License = await _permissionsService.GetLicense();

            }
            else
            {
                splasher.Close();
                Environment.Exit(1);
            }

            //overall app callbacks:
            GVRefreshCallback += App_GVRefreshCallback;
            // These subscriptions reset the finished flags of the refresh methods. Without them,
            // RefreshGlobalVariablesTree and RefreshFileRepositoryTree would run only once.
            SnippetsRefreshCallback += App_SnippetsRefreshCallback;
            FileRepositoryRefreshCallback += App_FileRepositoryRefreshCallback;

            // DoWork runs on a pool thread but only queues the Repository construction onto the UI
            // scheduler captured just before, so Repository is built on the UI thread.
            using (BackgroundWorker worker = new BackgroundWorker())
            {
                var uiContext = TaskScheduler.FromCurrentSynchronizationContext();

                worker.DoWork += (a, b) =>
                {
                    _ = Task.Factory.StartNew(() =>
                    {
                        repository = new Repository(false);
                    }, CancellationToken.None, TaskCreationOptions.None, uiContext);
                };

                worker.RunWorkerCompleted += (a, b) =>
                {
                    Initialized = true;
                };

                worker.RunWorkerAsync();
            }

            // Re-reads the license and retitles the window every minute. The direct call below
            // performs the first update immediately instead of waiting a minute.
            var dispatcherTimer = new DispatcherTimer();
            dispatcherTimer.Tick += dispatcherTimer_Tick;
            dispatcherTimer.Interval = new TimeSpan(0, 1, 0);
            dispatcherTimer.Start();
            dispatcherTimer_Tick(null, null);

            // Registered only after login, so exceptions thrown during login and the splash phase
            // are not routed through this handler.
            Current.DispatcherUnhandledException += AppDispatcherUnhandledException;

            // isAdmin is fixed at this point and passed to the main window.
            mainWindow = new MainWindow(_scriptsService, _globalVariablesService, _wfManagementService, _parametersService, isAdmin);
            mainWindow.Show();
            mainWindow.BringIntoView();

            // In the basic edition only the banner is started; the background loading of snippets,
            // variables and groups below is skipped.
            if (IsDesignerBasic)
            {
                await mainWindow.StartBanner();
            }
            else
            {
                try
                {

                    using (var bw = new BackgroundWorker())
                    {
                        // Loads snippets, the global-variable folders and the default assigning
                        // group in the background. The handler is async, so DoWork returns at its
                        // first await.
                        bw.DoWork += async (a, b) =>
                        {
                            await RefreshWorkflowSnippets();
                            var globalVariables = new GlobalVariablesService();
                            await globalVariables.GetGVFolders(isSuperAdmin);

                            var groups = await _usersService.GetGroupsForUser(GlobalData.Instance.LoggedInUser, GlobalData.Instance.LoggedInDomain, false);
                            // The first group of type UserGroup becomes the default assigning group.
                            // If there is none, DefaultAssigningGrp stays null.
                            var group = groups?.Where(x => x.GroupType == GroupTypeEnum.UserGroup).FirstOrDefault();

                            if (group != null)
                            {
                                DefaultAssigningGrp = (group as GroupUserBaseDto).Id;
                            }
                        };

                        // Runs after DoWork returns and rebuilds the global-variable and
                        // file-repository trees. Each call returns at once if its finished flag is
                        // false.
                        bw.RunWorkerCompleted += async (a, b) =>
                        {
                            await RefreshGlobalVariablesTree();
                            await RefreshFileRepositoryTree();
                        };

                        bw.RunWorkerAsync();
                    }
                }
                catch (Exception ex)
                {
                    ErrorHasOccurred(ex);
                }
            }
        }

        /// <summary>
        /// Fetches the license again and then rebuilds the title from it through GetBaseTitle.
        /// </summary>
        private async void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            GlobalData.Instance.License = await _permissionsService.GetLicense();

            string defaultTitle = "FLOWSTER STUDIO - Designer";
            var srt_index = mainWindow.Title.IndexOf(defaultTitle);
            // Keeps whatever precedes the default title and replaces everything from it onward.
            // The title must contain "FLOWSTER STUDIO - Designer", because IndexOf returns -1
            // otherwise and Substring(0, -1) throws.
            mainWindow.Title = mainWindow.Title.Substring(0, srt_index)
                                    + Convert.ToString(GetBaseTitle());
        }

        /// <summary>
        /// Maps the current license status to a fixed title string; any status not listed falls
        /// back to the plain default title.
        /// </summary>
        public static string GetBaseTitle()
        {
            switch (GlobalData.Instance.License.Status)
            {
                case LicenseStatusEnum.Licensed:
                    return "FLOWSTER STUDIO - Designer - Licensed";
                case LicenseStatusEnum.Trial:
                    return "FLOWSTER STUDIO - Designer - Trial";
                case LicenseStatusEnum.Unlicensed:
                    return "FLOWSTER STUDIO - Designer - Unlicensed";
                case LicenseStatusEnum.LicensedWithCulpritTraffic:
                    return "FLOWSTER STUDIO - Designer - Unlicesed corrupt";
                case LicenseStatusEnum.UnlicensedByTaskLimit:
                    return "FLOWSTER STUDIO - Designer - Unlicensed tasks limit reached";
                case LicenseStatusEnum.UnlicensedByOperationsLimit:
                    return "FLOWSTER STUDIO - Designer - Unlicensed operations limit reached";
                case LicenseStatusEnum.TaskLimitReached:
                    return "FLOWSTER STUDIO - Designer - Unlicensed limit reached";
                case LicenseStatusEnum.Expired:
                    return "FLOWSTER STUDIO - Designer - Unlicensed - No file present";
                default:
                    return "FLOWSTER STUDIO - Designer";
            }
        }

        /// <summary>
        /// Sets refreshSnippetsFinished back to true when SnippetsRefreshCallback is raised.
        /// </summary>
        private void App_SnippetsRefreshCallback(object sender, EventArgs e)
        {
            refreshSnippetsFinished = true;
        }
        /// <summary>
        /// The finished flags start true so the first refresh of each kind is allowed to run.
        /// </summary>
        private static bool refreshSnippetsFinished = true;

        public static void App_GVRefreshCallback(object sender, EventArgs e)
        {
            refreshFinished = true;
        }

        private static bool refreshFinished = true;
        private static bool refreshFileRepositoryTreeFinished = true;

        public static void App_FileRepositoryRefreshCallback(object sender, EventArgs e)
        {
            refreshFileRepositoryTreeFinished = true;
        }

        /// <summary>
        /// Must run before any code that reads InstallPath, ActivitiesPath or the temporary task
        /// folders.
        /// </summary>
        private void Init()
        {
            EditMode = false;
            // The install folder is the folder holding the executing assembly; CodeBase is a URI,
            // so it is converted to a local path first.
            InstallPath = new DirectoryInfo(Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath)).FullName;

            ActivitiesPath = Path.Combine(InstallPath, "Activity Library");
            // Uses the standalone custom library path when MainWindow says so; otherwise uses the
            // Custom subfolder under the install's Activity Library.
            CustomActivitiesPath = RALVIDOR.Flowster.Designer.MainWindow.CustomALStandalone ? RALVIDOR.Flowster.Designer.MainWindow.CustomActivityLibraryPath : Path.Combine(InstallPath, "Activity Library", "Custom");

            // Per-user folders for temporary tasks and their backups; both are created here if
            // missing.
            TemporaryTaskPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "FlowsterSolutions\\Temporary Tasks");
            BackupTemporaryTaskPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "FlowsterSolutions\\Temporary Tasks - Backup");

            if (!Directory.Exists(TemporaryTaskPath))
            {
                Directory.CreateDirectory(TemporaryTaskPath);
            }
            if (!Directory.Exists(BackupTemporaryTaskPath))
            {
                Directory.CreateDirectory(BackupTemporaryTaskPath);
            }
            var edit = Environment.GetEnvironmentVariable("FlowsterDesignerEdit", EnvironmentVariableTarget.Machine);
            if (!string.IsNullOrEmpty(edit))
            {
                Boolean.TryParse(edit, out EditMode);
            }
        }

        /// <summary>
        /// Returns false when an explicit or inherited Deny rule for the current user or one of
        /// their groups covers WriteData. Otherwise returns true only if such an Allow rule exists.
        /// A missing path makes GetAttributes throw, and every exception yields false.
        /// </summary>
        public static bool HasWritePermissionOnPath(string path)
        {
            try
            {
                var attr = File.GetAttributes(path);
                AuthorizationRuleCollection rules;

                if (attr.HasFlag(FileAttributes.Directory))
                {
                    var ds = Directory.GetAccessControl(path);
                    if (ds == null) return false;

                    // Asks for explicit and inherited rules, with identities given as SIDs so they
                    // can be compared with the token's user and group SIDs.
                    rules = ds.GetAccessRules(true, true, typeof(SecurityIdentifier));
                    if (rules == null) return false;
                }
                else
                {
                    var fs = File.GetAccessControl(path);
                    if (fs == null) return false;

                    rules = fs.GetAccessRules(true, true, typeof(SecurityIdentifier));
                    if (rules == null) return false;
                }

                var identity = WindowsIdentity.GetCurrent();
                var groups = identity.Groups;
                var sidCurrentUser = identity.User.Value;


                // Deny is checked first so that it wins over any Allow rule, whatever order the
                // rules come in.
                if (rules.OfType<FileSystemAccessRule>().Any((r) =>
                {
                    // A rule applies when its SID is one of the user's group SIDs or the user's
                    // own SID.
                    if (groups.Contains(r.IdentityReference) == true || r.IdentityReference.Value == sidCurrentUser)
                    {
                        if (r.AccessControlType == AccessControlType.Deny)
                        {
                            // The rule's rights must contain the WriteData bit. A rule granting
                            // FullControl passes, because FullControl includes WriteData.
                            return
                            (r.FileSystemRights & FileSystemRights.WriteData) ==
                            FileSystemRights.WriteData;
                        }
                    }
                    return false;
                }))
                    return false;

                // Reached only when no applicable Deny rule matched; some applicable Allow rule
                // must grant WriteData.
                return rules.OfType<FileSystemAccessRule>().Any((r) =>
                {
                    if (groups.Contains(r.IdentityReference) == true || r.IdentityReference.Value == sidCurrentUser)
                    {
                        if (r.AccessControlType == AccessControlType.Allow)
                        {
                            return
                            (r.FileSystemRights & FileSystemRights.WriteData) ==
                            FileSystemRights.WriteData;
                        }
                    }
                    return false;
                });
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns a default Settings when the file cannot be deserialized, for example the empty
        /// file SettingsPath creates. The exception is reported through ErrorHasOccurred and the
        /// default instance is kept.
        /// </summary>
        internal static Settings GetSettings()
        {
            Settings currSetting = new Settings();
            if (File.Exists(SettingsPath))
            {
                using (FileStream reader = File.Open(SettingsPath, FileMode.Open, FileAccess.Read))
                {
                    try
                    {
                        currSetting = new DataContractSerializer(typeof(Settings)).ReadObject(reader) as Settings;
                    }
                    catch (Exception ex)
                    {
                        ErrorHasOccurred(ex);
                    }
                }
            }
            return currSetting;
        }

        /// <summary>
        /// Brings the local Activity Library in line with the central repository. Local DLLs with
        /// no matching repository path are deleted, then every repository file is downloaded and
        /// overwrites its local copy. Per-file failures are logged or ignored, and the method
        /// returns true in every case.
        /// </summary>
        public async Task<bool> SyncActivitiesLibrary()
        {
            var designerPath = new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName;

            var repositoryFiles = await _wfManagementService.GetCentralizedRepositoryFiles();

            var localActivitiesDir = new DirectoryInfo(Path.Combine(designerPath, "Activity Library"));
            if (!localActivitiesDir.Exists)
                Directory.CreateDirectory(localActivitiesDir.FullName);

            await Task.Run(async () =>
            {
                var files = Directory.GetFiles(localActivitiesDir.FullName, "*.dll", SearchOption.AllDirectories);
                // A local DLL is kept only when some repository path ends with the local path's
                // part starting at "Activity Library". For example, ...\Activity
                // Library\Custom\a.dll is kept if some repository entry ends in Activity
                // Library\Custom\a.dll. Failed deletions are ignored.
                files.Where(l => !repositoryFiles.Any(x => x.Item1.EndsWith(l.Substring(l.IndexOf("Activity Library"))))).ToList().ForEach(x =>
                {
                    try
                    {
                        File.Delete(x);
                    }
                    catch { }
                });

                // The root carries a trailing separator so the prefix check below cannot match a
                // sibling folder whose name merely begins with the same text.
                var localActivitiesRoot = localActivitiesDir.FullName.EndsWith(Path.DirectorySeparatorChar.ToString())
                    ? localActivitiesDir.FullName
                    : localActivitiesDir.FullName + Path.DirectorySeparatorChar;

                foreach (var repositoryFile in repositoryFiles)
                {
                    try
                    {
                        // Skips "Activity Library" (16 characters) plus one separator to get the
                        // relative part; for example ...\Activity Library\Custom\a.dll gives
                        // Custom\a.dll. GetFullPath resolves ".." segments, so entries that
                        // resolve outside the local root are skipped.
                        var localFullPath = Path.GetFullPath(Path.Combine(localActivitiesDir.FullName, repositoryFile.Item1.Substring(repositoryFile.Item1.IndexOf("Activity Library") + 17)));
                        if (!localFullPath.StartsWith(localActivitiesRoot, StringComparison.OrdinalIgnoreCase))
                            continue;
                        var fileBytes = await _wfManagementService.GetCentralizedRepositoryFile(repositoryFile.Item1);

                        // Creates any missing subfolders of the target file before writing.
                        Directory.CreateDirectory(Path.GetDirectoryName(localFullPath));

                        // FileMode.Create truncates an existing file, so each download fully
                        // replaces the local copy.
                        using (var stream = new FileStream(localFullPath, FileMode.Create))
                        {
                            await stream.WriteAsync(fileBytes, 0, fileBytes.Length);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The failure is logged and the loop moves on to the next repository file.
                        DebugLogFile.WriteError(ex, nameof(App) + ".xaml.cs", LogTypeEnum.Error, CurrentAppHash, GlobalData.Instance.PlatformGuid);
                    }
                }
            });

            return true;
        }

        /// <summary>
        /// Every bool property of Permission starts true. Super admins keep all of them. Users with
        /// no matching configuration also keep all true. Otherwise each flag becomes the OR of that
        /// flag across every configuration linked to one of the user's groups.
        /// </summary>
        public async Task SearchPermissionForUser(string user, string domain)
        {
            var configurations = new List<PermissionDto>();
            var permissionService = new PermissionsService(_usersService);
            Permission = new PermissionDto();

            foreach (PropertyInfo prop in Permission.GetType().GetProperties())
            {
                if (prop.PropertyType == typeof(bool))
                {
                    prop.SetValue(Permission, true);
                }
            }

            // Fetched before the super-admin check, so the call is made even when its result is
            // not used.
            var permissions = await permissionService.GetPermisssions();

            if (isSuperAdmin)
                return;

            var userGroups = await _usersService.GetGroupsForUser(user, domain, true);

            // A configuration applies when its IdGroup contains the Id of any group the user
            // belongs to.
            foreach (var permission in permissions)
            {
                if (userGroups.Any(x => permission.IdGroup.Contains(x.Id)))
                    configurations.Add(permission);
            }

            if (configurations.Count == 0)
                return;

            // For example, with two matching configurations where one has a flag true and the
            // other false, the flag ends up true.
            foreach (PropertyInfo property in Permission.GetType().GetProperties())
            {
                if (property.PropertyType == typeof(bool))
                {
                    var roleExist = configurations.Any((roles) =>
                    {
                        // Reads the property of the same name from the configuration's runtime
                        // type and casts it to bool.
                        return (bool)roles.GetType().GetProperty(property.Name).GetValue(roles, null);
                    });
                    property.SetValue(Permission, roleExist);
                }
            }
        }

        /// <summary>
        /// ErrorHasOccurred already raises ErrorTracked with the short message, and this handler
        /// raises it again with the full exception text. Setting Handled keeps WPF from ending the
        /// process; any failure inside the handler is swallowed.
        /// </summary>
        private void AppDispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            try
            {
                ErrorHasOccurred(e.Exception, Environment.NewLine + "Designer will close.");
                if (ErrorTracked != null)
                {
                    ErrorTracked(new ErrorTrack
                    {
                        Message = e.Exception.ToString(),
                        ErrorType = "error"
                    });
                }

                e.Handled = true;
            }
            catch { }
        }

        /// <summary>
        /// ErrorTracked receives only "An error has occurred: " plus the message, before
        /// inner-exception details and extra are appended. The debug log is written only when the
        /// write check on the shared log file path passes.
        /// </summary>
        internal static void ErrorHasOccurred(Exception ex, string extra)
        {
            string error = "An error has occurred: " + ex.Message;

            if (ErrorTracked != null)
            {
                ErrorTracked(new ErrorTrack
                {
                    Message = error,
                    ErrorType = "error"
                });
            }

            if (ex.InnerException != null)
            {
                error += Environment.NewLine + "Aditional info: " + ex.InnerException.Message;
            }
            error += extra;

            // The log file sits under the shared folder and is named after CurrentAppHash; if it
            // does not exist yet, the write check returns false.
            if (HasWritePermissionOnPath(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions",
                "Flowster Studio", CurrentAppHash + ".log")))
            {
                DebugLogFile.WriteError(ex, nameof(App) + ".xaml.cs", LogTypeEnum.Error, CurrentAppHash, GlobalData.Instance.PlatformGuid);
            }
        }

        /// <summary>
        /// Same as the two-argument overload with nothing appended.
        /// </summary>
        internal static void ErrorHasOccurred(Exception ex)
        {
            ErrorHasOccurred(ex, string.Empty);
        }

        /// <summary>
        /// Does nothing when there is no main window, when it is standalone, or while an earlier
        /// refresh has not finished. The flag is set back to true by App_GVRefreshCallback when
        /// GVRefreshCallback is raised at the end.
        /// </summary>
        public static async Task RefreshGlobalVariablesTree()
        {
            if (mainWindow != null && !mainWindow.IsStandalone && refreshFinished == true)
            {
                refreshFinished = false;
                try
                {
                    mainWindow.tb_loadingGVTree.Visibility = Visibility.Visible;
                    GlobalVariablesService gvService = new GlobalVariablesService();

                    // New collections replace the old ones instead of being cleared, so code
                    // holding the previous instances keeps the old data.
                    GVariablesTree = new ObservableCollection<CFolderDto>();
                    GlobalVariablesList = new List<GlobalVariableWithTypeModel>();
                    var folders = await gvService.GetGVFolders(isSuperAdmin);

                    foreach (var folder in folders)
                    {
                        var vars = await gvService.GetGlobalVariablesForFolderName(folder.Name, isSuperAdmin);
                        var vars_ = vars.Select((o) => new GlobalVariableWithTypeModel(o)).ToList();

                        GlobalVariablesList.AddRange(vars_);

                        folder.Variables = vars;

                        // A folder's Items becomes its existing items followed by its variables,
                        // then gains child folders below.
                        var folderAndVars = folder.Items.ToList();
                        folderAndVars.AddRange(vars);
                        folder.Items = folderAndVars;

                        // An empty ParentName marks a root folder. Otherwise the folder is
                        // attached to the first folder with that name; if no folder has that name,
                        // it is left out of the tree.
                        if (folder.ParentName != "")
                        {
                            var parentFolder = folders.FirstOrDefault(x => x.Name == folder.ParentName);
                            if (parentFolder != null)
                            {
                                parentFolder.SubFolders.Add(folder);
                                parentFolder.Items.Add(folder);
                            }
                        }
                        else
                        {
                            GVariablesTree.Add(folder);
                        }

                        // Adds to Items the child folders already attached to SubFolders when this
                        // folder is reached.
                        foreach (var subFolder in folder.SubFolders)
                        {
                            folder.Items.Add(subFolder);
                        }
                    }

                    mainWindow.tb_loadingGVTree.Visibility = Visibility.Collapsed;
                    // Raised only after the whole tree is built and the loading indicator is
                    // hidden.
                    GVRefreshCallback?.Invoke(true, new EventArgs());
                }
                catch (Exception ex)
                {
                    ErrorHasOccurred(ex);
                    mainWindow.tb_loadingGVTree.Visibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Runs under the same guard as the tree refresh. Here the flag is also set back to true
        /// directly after the callback, so it does not rely on the subscription alone.
        /// </summary>
        public static async Task RefreshWorkflowSnippets()
        {
            if (mainWindow != null && !mainWindow.IsStandalone && refreshSnippetsFinished == true)
            {
                refreshSnippetsFinished = false;

                WfManagementService wfService = new WfManagementService();

                WfSnippets = (await wfService.GetWorkflowSnippets()).Select(x => new WfSnippet
                {
                    ID = x.Id,
                    Name = x.Name,
                    Parameters = x.Parameters
                }).ToList();

                SnippetsRefreshCallback?.Invoke(true, new EventArgs());

                refreshSnippetsFinished = true;
                return;
            }
        }

        /// <summary>
        /// Only raises ParamGroupsRefreshCallback, passing the target, possibly null, as the
        /// sender.
        /// </summary>
        public static void RefreshParamGroupsAndRolesFinished(RefreshTarget? type)
        {
            ParamGroupsRefreshCallback?.Invoke(type, new EventArgs());
        }

        /// <summary>
        /// Rebuilds the tree of folders the current user may see. Its flag is set back to true only
        /// by App_FileRepositoryRefreshCallback, which is subscribed at startup.
        /// </summary>
        public static async Task RefreshFileRepositoryTree()
        {
            if (mainWindow != null && !mainWindow.IsStandalone && refreshFileRepositoryTreeFinished == true)
            {
                refreshFileRepositoryTreeFinished = false;

                ScriptsService wfService = new ScriptsService();

                var tree = await wfService.GetFileRepositoryTreeForUser(GlobalData.Instance.UserId);

                FileRepositoryTree = new ObservableCollection<CScriptFolderDto>();

                foreach (var folder in tree)
                {
                    FileRepositoryTree.Add(folder);
                }

                FileRepositoryRefreshCallback?.Invoke(true, new EventArgs());
            }
        }
    }
}
