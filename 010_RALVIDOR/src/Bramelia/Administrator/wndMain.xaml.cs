/*
 * Main administrator window: it builds one instance of every administration page, moves two frames
 * between them from ribbon and application-menu handlers, and shows contextual ribbon tabs for the
 * current selection. At load it applies the theme, checks the license, translates every label
 * through LMC, hides ribbon items that the logged-in user's merged Permission does not grant,
 * starts a one-minute license and connection timer, and starts a thread that fills in cleaned
 * workflow sources. Most ribbon buttons forward to handlers on the page instances, so createPages
 * must run before any handler or ApplyPermission touches a page field. Switching tenant resets the
 * pages' loaded flags and reapplies the accent color.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Navigation;
using System.Windows.Shapes;
using System.Threading.Tasks;

using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using RALVIDOR.Flowster.Administrator.Dialogs;
using RALVIDOR.Flowster.Administrator.Pages;

using RALVIDOR.Flowster.Common.Communication;

using MahApps.Metro;
using MahApps.Metro.Controls;

using System.Windows.Controls.Ribbon;

namespace RALVIDOR.Flowster.Administrator
{
    public partial class wndMain : MetroWindow
    {
        /// <summary>
        /// Raised from ApplyPermission only when Permission.Checkout is false, passing the merged
        /// permission object. Because the event is static, subscribers from any page or window
        /// instance receive it. Handlers run synchronously on the UI thread before ApplyPermission
        /// goes on to its next check.
        /// </summary>
        public static event ExecutePermission permissionExecuted;
        public delegate void ExecutePermission(Permission permission);

        /// <summary>
        /// Raised from ApplyPermission when TimestampApprovalActive is false. Like the other two
        /// permission events it is static, so subscriptions are not tied to one window instance. A
        /// null check before the call covers the case where nobody has subscribed.
        /// </summary>
        public static event ExecutePermissionIsActive permissionIsActiveExecuted;
        public delegate void ExecutePermissionIsActive(Permission permission);

        /// <summary>
        /// Raised from ApplyPermission when TimestampToggleActiveCount is false. It passes the same
        /// Permission object the window holds, so a subscriber that reads other flags sees the
        /// merged values computed by SearchPermissionForUser.
        /// </summary>
        public static event ExecutePermissionToggleIsActive permissionToggleIsActiveExecuted;
        public delegate void ExecutePermissionToggleIsActive(Permission permission);
        
        /// <summary>
        /// Names of running background jobs. Any non-empty content turns on the status-bar progress
        /// ring through BackgroundTasks_CollectionChanged. The property is static and each
        /// constructor call replaces it with a fresh collection, so the change handler is attached
        /// only to the newest collection.
        /// </summary>
        public static ObservableCollection<string> backgroundTasks { get; set; }

        /// <summary>
        /// One page instance per area. All of them are built together in createPages and reused on
        /// every navigation, so page state such as loaded flags survives between visits until
        /// switchTenantChange resets it. Every field stays null until createPages runs.
        /// </summary>
        internal pgWorkflows workflowsPage;
        internal pgService serviceStatusPage;
        internal pgWebservices webservicesPage;
        internal pgGroups groupsPage;
        internal pgReporting reportingPage;
        /// <summary>
        /// A second pgReporting instance, built with true in createPages. The running-workflows
        /// button navigates to it, while reportingPage is used for the execution logs.
        /// </summary>
        internal pgReporting runningWorkflowsPage;
        internal pgScheduled scheduledPage;
        internal pgDashboard dashBoardPage;
        internal pgExecutionAgents executionAgentsPage;
        internal pgApprovalRoles pgRoles;
        internal pgPermissions PagePermissions;
        internal pgSettings pageSettings;
        internal pgGlobalVariables pageGlobalVariables;
        internal pgFlowsterInstances pageFlowsterInstances;
        internal pgScriptsManagement pageScriptsManagement;
        internal pgClients pgServicePortals;
        internal pgDomains pgDomains;
        internal pgSessions pgSessions;
        internal pgTenants pgTenants;

        /// <summary>
        /// Set by SearchPermissionForUser when no permission configuration matches the user.
        /// ApplyPermission then collapses nearly every ribbon item, even though every flag on
        /// Permission is still true. It is static, so every instance shares it, and nothing here
        /// resets it to false.
        /// </summary>
        private static bool _noConfigurationFound;

        /// <summary>
        /// Creates the background-task collection before InitializeComponent, makes the window its
        /// own DataContext and hooks navigation on frameMain. Only the exact argument "-enableSSL"
        /// sets isSSL; any other text, including the default "", leaves it false.
        /// </summary>
        public wndMain(string args = "")
        {
            backgroundTasks = new ObservableCollection<string>();
            backgroundTasks.CollectionChanged += BackgroundTasks_CollectionChanged;
            InitializeComponent();
            // With the window as DataContext, XAML bindings that give no explicit source resolve
            // against this window's members.
            this.DataContext = this;
            // Each navigation in frameMain first saves the workflow tree when the frame is leaving
            // pgWorkflows, then hides all contextual tabs. As a result, contextual tabs from the
            // previous page never stay visible after a navigation.
            this.frameMain.Navigating += frameMain_Navigating;

            if (args == "-enableSSL")
                isSSL = true;
        }

        private void BackgroundTasks_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The ring is on while at least one task name is present. For example, adding one
            // entry turns it on and removing the last entry turns it off. A Reset that empties the
            // collection also raises this event and ends with the ring off.
            if (backgroundTasks.Any())
            {
                this.pr_backgroundTasks.IsActive = true;
                return;
            }
            this.pr_backgroundTasks.IsActive = false;
        }

        #region "Ribbon Control Contexts"

        public enum RibbonType
        {
            None = 0,
            Workflow = 4,           //I made this to be 4,5 and the others base on application tabs count
            Category = 5,
            Approval = 6,
            SecurityGroup = 7,
            ServicePortal = 8,
            Folder = 9,
            Scripts = 10,
            InstanceFolder = 11,
            FlowsterInstance = 12
        };

        /// <summary>
        /// Hides all contextual groups first, so at most one group is visible afterwards. It then
        /// shows the group for the given context and selects the ribbon tab whose index equals the
        /// enum's numeric value. Example: RibbonType.Approval is 6, so approvalRoleContextTabGroup
        /// becomes visible and SelectedIndex becomes 6. None, or any value outside 4 to 12, leaves
        /// every group hidden and the current tab selection unchanged.
        /// </summary>
        public void SetRibbonContext(RibbonType Context)
        {
            // The enum value serves both as the switch key and as the tab index, so reordering the
            // ribbon tabs means renumbering RibbonType to match.
            int t = (int)Context;
            this.HideAllContextRibbon();
            
            switch (t)
            {
                case 4:
                    this.workflowContextTabGroup.Visibility = System.Windows.Visibility.Visible;
                    this.uiribbonControl.SelectedIndex = t;
                    break;
                case 5:
                    this.workflowCategoryContextTabGroup.Visibility = System.Windows.Visibility.Visible;
                    this.uiribbonControl.SelectedIndex = t;
                    break;
                case 6:
                    this.approvalRoleContextTabGroup.Visibility = System.Windows.Visibility.Visible;
                    this.uiribbonControl.SelectedIndex = t;
                    break;
                case 7:
                    this.securityGroupContextTabGroup.Visibility = System.Windows.Visibility.Visible;
                    this.uiribbonControl.SelectedIndex = t;
                    break;
                case 8:
                    this.clientAppContextTabGroup.Visibility = System.Windows.Visibility.Visible;
                    this.uiribbonControl.SelectedIndex = t;
                    break;
                case 9:
                    this.FolderContextTabGroup.Visibility = System.Windows.Visibility.Visible;
                    this.uiribbonControl.SelectedIndex = t;
                    break;
                case 10:
                    this.ScriptsContextTabGroup.Visibility = System.Windows.Visibility.Visible;
                    this.uiribbonControl.SelectedIndex = t;
                    break;
                case 11:
                    this.FlowsterInstanceContextTabGroup.Visibility = Visibility.Visible;
                    this.uiribbonControl.SelectedIndex = t;
                    break;
                case 12:
                    this.InstanceFolderContextTabGroup.Visibility = Visibility.Visible;
                    this.uiribbonControl.SelectedIndex = t;
                    break;

                default:
                    break;
            }
        }

        
        /// <summary>
        /// Toggles only the import/export group. The ShowFor methods below also set this group, so
        /// whichever call runs last decides whether it is visible.
        /// </summary>
        public void ShowImportExport(bool val)
        {
            if (!val)
                this.importExportGroup.Visibility = System.Windows.Visibility.Collapsed;
            else
                this.importExportGroup.Visibility = System.Windows.Visibility.Visible;
        }
        /// <summary>
        /// Ribbon layout for a selected folder: lblFolder, lblAddSubfolder, lblAddScriptVersion and
        /// the import/export group are shown, and lblAddScript is collapsed. ShowForScript and
        /// ShowForVersion set the same five controls, so each call fully overrides the previous
        /// layout.
        /// </summary>
        public void ShowForFolder()
        {
            this.lblFolder.Visibility = System.Windows.Visibility.Visible;
            this.lblAddSubfolder.Visibility = System.Windows.Visibility.Visible;
            this.lblAddScriptVersion.Visibility = System.Windows.Visibility.Visible;
            this.lblAddScript.Visibility = System.Windows.Visibility.Collapsed;
            this.importExportGroup.Visibility = System.Windows.Visibility.Visible;
        }
        /// <summary>
        /// For a selected script, all five controls are collapsed and the ribbon group offers none
        /// of these actions.
        /// </summary>
        public void ShowForScript()
        {
            this.lblFolder.Visibility = System.Windows.Visibility.Collapsed;
            this.lblAddSubfolder.Visibility = Visibility.Collapsed;
            this.lblAddScriptVersion.Visibility = Visibility.Collapsed;
            this.lblAddScript.Visibility = Visibility.Collapsed;
            this.importExportGroup.Visibility = Visibility.Collapsed;
        }
        /// <summary>
        /// For a selected version, lblAddScript is the only one of the five controls left visible.
        /// </summary>
        public void ShowForVersion()
        {
            this.lblFolder.Visibility = Visibility.Collapsed;
            this.lblAddSubfolder.Visibility = Visibility.Collapsed;
            this.lblAddScriptVersion.Visibility = Visibility.Collapsed;
            this.lblAddScript.Visibility = Visibility.Visible;
            this.importExportGroup.Visibility = Visibility.Collapsed;
        }
        /// <summary>
        /// Collapses all nine contextual tab groups. It runs on every frameMain navigation and at
        /// the start of SetRibbonContext. A new contextual group must be added here as well, or it
        /// will stay visible across navigations.
        /// </summary>
        public void HideAllContextRibbon()
        {
            this.workflowContextTabGroup.Visibility = Visibility.Collapsed;
            this.workflowCategoryContextTabGroup.Visibility = Visibility.Collapsed;
            this.FlowsterInstanceContextTabGroup.Visibility = Visibility.Collapsed;
            this.InstanceFolderContextTabGroup.Visibility = Visibility.Collapsed;
            this.approvalRoleContextTabGroup.Visibility = Visibility.Collapsed;
            this.securityGroupContextTabGroup.Visibility = Visibility.Collapsed;
            this.clientAppContextTabGroup.Visibility = Visibility.Collapsed;
            this.FolderContextTabGroup.Visibility = Visibility.Collapsed;
            this.ScriptsContextTabGroup.Visibility = Visibility.Collapsed;
        }

        #endregion

        #region "Pages Initialization"

        /// <summary>
        /// Builds every page once. The ribbon handlers, InitializePages (which navigates to
        /// workflowsPage) and ApplyPermission (which reaches into pgTenants' buttons) all
        /// dereference these fields. If they are used before this method runs, they throw
        /// NullReferenceException.
        /// </summary>
        public void createPages()
        {
            pageSettings = new pgSettings();
            workflowsPage = new pgWorkflows();
            serviceStatusPage = new pgService();
            webservicesPage = new pgWebservices();
            groupsPage = new pgGroups();
            reportingPage = new pgReporting();
            // Same page type as reportingPage. The instance built with true is the one
            // tlbRunningWorkflows_Click navigates to.
            runningWorkflowsPage = new pgReporting(true);
            dashBoardPage = new pgDashboard();
            executionAgentsPage = new pgExecutionAgents();
            pgRoles = new pgApprovalRoles();
            pgServicePortals = new pgClients();
            scheduledPage = new pgScheduled();

            //Assets            
            pageGlobalVariables = new pgGlobalVariables();
            pageFlowsterInstances = new pgFlowsterInstances();
            pageScriptsManagement = new pgScriptsManagement();

            //MultiTenancy
            pgDomains = new pgDomains();
            pgSessions = new pgSessions();
            pgTenants = new pgTenants();

            //Permissions
            PagePermissions = new pgPermissions();
        }

        /// <summary>
        /// Set in the constructor from the "-enableSSL" argument. InitializePages reads it to open
        /// the security settings page on ribbon tab 1 at start-up.
        /// </summary>
        private bool isSSL;

        /// <summary>
        /// Any license status other than Trial or Licensed locks the UI: the license page is opened
        /// through tlbLicense_Click, the ribbon is disabled and LockedUnlicensedMode is set, and
        /// this branch skips translation entirely. Otherwise the workflows frame replaces
        /// frameMain, the first ribbon tab is selected, and the database language type is fetched
        /// before TranslateAdmin so the labels use it. License is read as it stands, because in
        /// Window_Loaded this method runs before the first timer tick refreshes it.
        /// </summary>
        public void InitializePages()
        {
            if (GlobalData.Instance.License.Status != Constants.LicenseStatus.Trial && GlobalData.Instance.License.Status != Constants.LicenseStatus.Licensed)
            {

                //Show License Page
                this.tlbLicense_Click(null, null);
                // With the whole ribbon disabled, including its application menu, the license page
                // is the only place the user can stay.
                this.uiribbonControl.IsEnabled = false;
                GlobalData.Instance.LockedUnlicensedMode = true;

            }
            else
            {

                // Two frames share the content area: frameWorkflows permanently holds
                // workflowsPage, and frameMain hosts every other page. Each navigation handler
                // shows one frame and collapses the other.
                this.frameMain.Visibility = System.Windows.Visibility.Collapsed;
                this.frameWorkflows.Visibility = System.Windows.Visibility.Visible;
                this.frameWorkflows.Navigate(workflowsPage);
                this.uiribbonControl.SelectedIndex = 0;
                this.lblPageTitle.Content = LMC.Word["portal_page", LMC.TranslateTypes.UpperFirstLetters]; //"Portal page";
                this.uiribbonControl.IsEnabled = true;

                //Get Database Language Type
                LMC.LanguageType = ServiceInterface.GetLanguageType();

                //Translate gui
                TranslateAdmin();

                // Selects ribbon tab 1 and opens the security tab of pageSettings. This replaces
                // the workflows view set just above.
                if (isSSL)
                {
                    this.uiribbonControl.SelectedIndex = 1;
                    tlbSecuritySettings_Click(null, null);
                }

            }

        }

        /// <summary>
        /// Pushes translated text into every ribbon tab, group, button, menu item and status-bar
        /// label. LMC.Word takes a key and a casing mode; LMC.Phrase takes a single string key.
        /// Several controls are assigned more than once and the last assignment wins. For example,
        /// ui_SecurityBtn.Label ends as the "security" word rather than "security_settings", and
        /// ui_WorkflowUploadBtn.Label ends as Phrase["Import"]. When adding a control, check that
        /// no later line overwrites it.
        /// </summary>
        private void TranslateAdmin()
        {
            //Ribbon Tabs
            this.uiribbonTabHome.Header = LMC.Word["home", LMC.TranslateTypes.UpperFirstLetters];
            this.uiribbonTabHome.ToolTip = LMC.Word["home", LMC.TranslateTypes.UpperFirstLetters];
            this.uiribbonTabSettings.Header = LMC.Word["settings", LMC.TranslateTypes.UpperFirstLetters];
            this.uiribbonTabSettings.ToolTip = LMC.Word["settings", LMC.TranslateTypes.UpperFirstLetters];
            this.uiribbonTabReporting.Header = LMC.Word["reporting", LMC.TranslateTypes.UpperFirstLetters];
            this.uiribbonTabReporting.ToolTip = LMC.Word["reporting", LMC.TranslateTypes.UpperFirstLetters];
            this.uiribbonTabHelp.Header = LMC.Word["help", LMC.TranslateTypes.UpperFirstLetters];
            this.uiribbonTabHelp.ToolTip = LMC.Word["help", LMC.TranslateTypes.UpperFirstLetters];
            
            //Home tab
            this.ui_WorkflowNewBtn.Label = LMC.Word["new", LMC.TranslateTypes.UpperFirstLetters]; //"New";
            this.ui_WorkflowNewBtn.ToolTip = LMC.Word["create_a_new_task", LMC.TranslateTypes.UpperFirstLetters]; //"Create a new task";
            this.ui_WorkflowUploadBtn.Label =  LMC.Word["import", LMC.TranslateTypes.UpperFirstLetters]; //"Upload";
            this.ui_WorkflowUploadBtn.ToolTip = LMC.Word["upload_a_new_task", LMC.TranslateTypes.UpperFirstLetters]; //"Upload a new task";
            this.ui_approvalRolesGr.Header = LMC.Word["approval_roles", LMC.TranslateTypes.UpperFirstLetters]; //"Approval roles";
            this.ui_ApprovalRoleCreationBtn.Label = LMC.Word["new", LMC.TranslateTypes.UpperFirstLetters]; //"New";
            this.ui_ApprovalRoleCreationBtn.ToolTip = LMC.Word["create_a_new_role", LMC.TranslateTypes.UpperFirstLetters]; //"Create a new role";
            this.ui_ClientAppsPageBtn.Label = LMC.Word["integrator_page", LMC.TranslateTypes.UpperFirstLetters]; //"Integrator page";
            this.ui_ClientAppsPageBtn.ToolTip = LMC.Word["go_to_client_apps", LMC.TranslateTypes.UpperFirstLetters]; //"Go to Client Apps";
            this.ui_AddClientBtn.Label = LMC.Word["add_client_app", LMC.TranslateTypes.UpperFirstLetters]; //"Add Client App";
            this.ui_AddClientBtn.ToolTip = LMC.Word["add_client_app", LMC.TranslateTypes.UpperFirstLetters]; //"Add Client App";
            this.ui_webServiceGr.Header = LMC.Word["web_services", LMC.TranslateTypes.UpperFirstLetters]; //"Web Services";
            this.ui_webServicesPageBtn.Label = LMC.Word["web_services_page", LMC.TranslateTypes.UpperFirstLetters]; //"Web Services Page";
            this.ui_webServicesPageBtn.ToolTip = LMC.Word["go_to_web_services_page", LMC.TranslateTypes.UpperFirstLetters]; //"Go to Web Services page";


            //Settings Tab
            this.uiribbonTabSettings.Header = LMC.Word["settings", LMC.TranslateTypes.UpperFirstLetters]; //"Settings";
            this.ui_GroupsRibbonGr.Header = LMC.Word["groups", LMC.TranslateTypes.UpperFirstLetters]; // Groups;
            this.ui_SecurityGroupsPageBtn.Label = LMC.Word["security_groups_page", LMC.TranslateTypes.UpperFirstLetters]; //"Security Groups Page";
            this.ui_SecurityGroupsPageBtn.ToolTip = LMC.Word["go_to_security_groups_page", LMC.TranslateTypes.UpperFirstLetters]; //"Go to security groups page";
            this.ui_AddGroupBtn.Label = LMC.Word["add_new_group", LMC.TranslateTypes.UpperFirstLetters]; //"Add New Group";
            this.ui_AddGroupBtn.ToolTip = LMC.Word["add_new_group", LMC.TranslateTypes.UpperFirstLetters]; //"Add New Group";
            this.ui_PermissionsPage.Label = LMC.Word["permissions_page", LMC.TranslateTypes.UpperFirstLetters]; //"Permissions page";
            this.ui_WSSArolesGr.Header = LMC.Word["permissions", LMC.TranslateTypes.UpperFirstLetters]; //"Permissions";
            this.ui_PermissionsPage.ToolTip = LMC.Word["go_to_permissions_page", LMC.TranslateTypes.UpperFirstLetters]; //"Go to permissions page";
            this.ui_Assets.Header = LMC.Phrase["Assets"]; // "Assets";
            this.ui_GlobalVariables.Label = LMC.Word["global_variables", LMC.TranslateTypes.UpperFirstLetters]; // "Global Variables";
            this.ui_GlobalVariables.ToolTip = LMC.Word["global_variables", LMC.TranslateTypes.UpperFirstLetters]; // "Global Variables";
            this.ui_ScriptsManagement.ToolTip = LMC.Word["scripts_management", LMC.TranslateTypes.UpperFirstLetters]; // "Scripts Management";
            this.ui_ScriptsManagement.Label = LMC.Word["scripts_management", LMC.TranslateTypes.UpperFirstLetters]; // "Scripts Management";
            this.ui_OtherSettingsGr.Header = LMC.Word["other_settings", LMC.TranslateTypes.UpperFirstLetters]; // "Other Settings";
            this.ui_GeneralBtn.Label = LMC.Word["notifications", LMC.TranslateTypes.UpperFirstLetters]; // "Notifications";
            this.ui_GeneralBtn.ToolTip = LMC.Word["notifications", LMC.TranslateTypes.UpperFirstLetters]; // "Notifications";
            this.ui_SecurityBtn.Label = LMC.Word["security_settings", LMC.TranslateTypes.UpperFirstLetters]; // "Security Settings";
            this.ui_SecurityBtn.ToolTip = LMC.Word["security_settings", LMC.TranslateTypes.UpperFirstLetters]; // "Security Settings";
            this.ui_PlatformHealthBtn.Label = LMC.Word["platform_monitor", LMC.TranslateTypes.UpperFirstLetters]; // "Platform Monitor"
            this.ui_PlatformHealthBtn.ToolTip = LMC.Word["platform_monitor", LMC.TranslateTypes.UpperFirstLetters]; // "Platform Monitor"

            this.ui_ManageAgents.Label = LMC.Word["execution_groups_and_agents", LMC.TranslateTypes.UpperFirstLetters]; // "Execution Groups and Agents";
            this.ui_ManageAgents.ToolTip = LMC.Word["execution_groups_and_agents", LMC.TranslateTypes.UpperFirstLetters]; // "Execution Groups and Agents";

            // These repeat the permissions-page assignments made earlier in the Settings block,
            // and for ui_SecurityBtn they replace the earlier label with the shorter "security"
            // word.
            this.ui_PermissionsPage.Label = LMC.Word["permissions_page", LMC.TranslateTypes.UpperFirstLetters]; // "Permissions page";
            this.ui_PermissionsPage.ToolTip = LMC.Word["go_to_permissions_page", LMC.TranslateTypes.UpperFirstLetters]; // "Go to permissions page";
            this.ui_SecurityBtn.Label = LMC.Word["security", LMC.TranslateTypes.UpperFirstLetters]; // "Security";
            this.ui_LicenseBtn.Label = LMC.Word["license", LMC.TranslateTypes.UpperFirstLetters]; // "License";
            this.ui_LicenseBtn.ToolTip = LMC.Word["license_settings", LMC.TranslateTypes.UpperFirstLetters]; // "License Settings";

            this.ui_Multitenancy.Header = LMC.Word["multitenancy", LMC.TranslateTypes.UpperFirstLetters]; // "Multitenancy";
            this.ui_DomainsBtn.Label = LMC.Word["domains", LMC.TranslateTypes.UpperFirstLetters]; // "Domains";
            this.ui_DomainsBtn.ToolTip = LMC.Word["domains", LMC.TranslateTypes.UpperFirstLetters]; // "Domains";

            this.ui_Language.Header = LMC.Word["internationalization", LMC.TranslateTypes.UpperFirstLetters]; // "Internationalization";
            this.ui_LanguageBtn.Label = LMC.Word["internationalization", LMC.TranslateTypes.UpperFirstLetters]; // "Internationalization";
            this.ui_LanguageBtn.ToolTip = LMC.Word["internationalization", LMC.TranslateTypes.UpperFirstLetters]; // "Internationalization";

            //Context Ribbon Help
            this.uiAboutLabel.Label = LMC.Word["about", LMC.TranslateTypes.UpperFirstLetters];
            // The tooltip gets "..." appended to the translated word, while the label does not;
            // the same pair is set again further down with the same result.
            this.uiAboutLabel.ToolTip = LMC.Word["about", LMC.TranslateTypes.UpperFirstLetters]+"...";
            this.uiDocumentationLabel.Label = LMC.Word["documentation", LMC.TranslateTypes.UpperFirstLetters];
            this.uiDocumentationLabel.ToolTip = LMC.Word["documentation", LMC.TranslateTypes.UpperFirstLetters];

            //Context Ribbon Workflows
            this.uiOrganization.Header = LMC.Word["organization", LMC.TranslateTypes.UpperFirstLetters];
            this.lblAssignToCategory.Label = LMC.Word["assign_to_category", LMC.TranslateTypes.UpperFirstLetters];
            this.uiGroupOperations.Header = LMC.Word["operations", LMC.TranslateTypes.UpperFirstLetters];

            //Context Ribbon Category

            this.uiCategoryOperations.Header = LMC.Word["category_operations", LMC.TranslateTypes.UpperFirstLetters];
            this.uiGroupOrganization.Header = LMC.Word["organization", LMC.TranslateTypes.UpperFirstLetters];
            this.lblMoveUp.Label = LMC.Word["move_up", LMC.TranslateTypes.UpperFirstLetters];
            this.lblMoveDown.Label = LMC.Word["move_down", LMC.TranslateTypes.UpperFirstLetters];
            this.lblMoveUp.ToolTip = LMC.Word["move_up", LMC.TranslateTypes.UpperFirstLetters];
            this.lblMoveDown.ToolTip = LMC.Word["move_down", LMC.TranslateTypes.UpperFirstLetters];
            this.uiCategoryOperations.Header = LMC.Word["category_operations", LMC.TranslateTypes.UpperFirstLetters];
            this.lblAddNewCategory.Label = LMC.Word["add_new_category", LMC.TranslateTypes.UpperFirstLetters];
            this.lblAddNewCategory.ToolTip = LMC.Word["add_new_category", LMC.TranslateTypes.UpperFirstLetters];
            this.lblRemoveCategory.Label = LMC.Word["remove_category", LMC.TranslateTypes.UpperFirstLetters];
            this.lblRemoveCategory.ToolTip = LMC.Word["remove_category", LMC.TranslateTypes.UpperFirstLetters];
            this.lblAddSubCategory.Label = LMC.Word["add_subcategory", LMC.TranslateTypes.UpperFirstLetters];
            this.lblAddSubCategory.ToolTip = LMC.Word["add_subcategory", LMC.TranslateTypes.UpperFirstLetters];
            this.lblAssignTimestampRights.Label = LMC.Word["assign_timestamp_rights", LMC.TranslateTypes.UpperFirstLetters];
            this.lblAssignTimestampRights.ToolTip = LMC.Word["assign_timestamp_rights", LMC.TranslateTypes.UpperFirstLetters];
            this.lblEditCategory.Label = LMC.Word["edit_category", LMC.TranslateTypes.UpperFirstLetters];
            this.lblEditCategory.ToolTip = LMC.Word["edit_category", LMC.TranslateTypes.UpperFirstLetters];

            this.ui_tools_newWorkflow_btn.Label = LMC.Word["new_task", LMC.TranslateTypes.UpperFirstLetters];
            this.ui_tools_newWorkflow_btn.ToolTip = LMC.Word["new_task", LMC.TranslateTypes.UpperFirstLetters];
            this.ui_tools_importWorkflow_btn.Label = LMC.Word["import_task", LMC.TranslateTypes.UpperFirstLetters];
            this.ui_WorkflowsUploadBtn.Label = LMC.Word["import_tasks", LMC.TranslateTypes.UpperFirstLetters];
            this.ui_tools_importWorkflow_btn.ToolTip = LMC.Word["import_task", LMC.TranslateTypes.UpperFirstLetters];
            this.ui_WorkflowsUploadBtn.ToolTip = LMC.Word["import_tasks", LMC.TranslateTypes.UpperFirstLetters];
            this.ui_lblExportCategoryTasks.Label = LMC.Word["export_category_tasks", LMC.TranslateTypes.UpperFirstLetters];
            this.ui_lblExportCategoryTasks.ToolTip = LMC.Word["export_category_tasks", LMC.TranslateTypes.UpperFirstLetters];

            //Folder operations and Assets
            this.lblFolder.Label = LMC.Word["add_folder", LMC.TranslateTypes.UpperFirstLetters];
            this.lblExport.Label = LMC.Phrase["Export"];
            this.lblExport.ToolTip = LMC.Phrase["Export"];
            this.lblAddSubfolder.Label = LMC.Word["add_subfolder", LMC.TranslateTypes.UpperFirstLetters];
            this.lblAddScript.Label = LMC.Phrase["Add version"];

            this.lblFolder.ToolTip = LMC.Word["add_folder", LMC.TranslateTypes.UpperFirstLetters];
            this.lblAddSubfolder.ToolTip = LMC.Word["add_subfolder", LMC.TranslateTypes.UpperFirstLetters];
            this.lblAddScript.ToolTip = LMC.Phrase["Add version"];

            //Status bar
            this.lbl_backgroundTaks.Content = LMC.Phrase["Background Tasks"] + ":";

            //Window and page titles
            this.lblPageTitle.Content = LMC.Word["portal_page", LMC.TranslateTypes.UpperFirstLetters]; //"Portal page";

            //Approval Roles Contextual Tab
            this.ui_newRole_tools_btn.Label = LMC.Word["new_role", LMC.TranslateTypes.UpperFirstLetters];
            this.ui_editRole_tools_btn.Label = LMC.Word["edit_role", LMC.TranslateTypes.UpperFirstLetters];
            this.ui_delete_role.Label = LMC.Word["delete_role", LMC.TranslateTypes.UpperFirstLetters];
            this.ui_newRole_tools_btn.ToolTip = LMC.Word["new_role", LMC.TranslateTypes.UpperFirstLetters];
            this.ui_editRole_tools_btn.ToolTip = LMC.Word["edit_role", LMC.TranslateTypes.UpperFirstLetters];
            this.ui_delete_role.ToolTip = LMC.Word["delete_role", LMC.TranslateTypes.UpperFirstLetters];
            this.lblAddChild.Label = LMC.Word["add_child", LMC.TranslateTypes.UpperFirstLetters];
            this.ui_DeleteGroupBtn.Label = LMC.Word["delete_group", LMC.TranslateTypes.UpperFirstLetters];
            this.lblAddChild.ToolTip = LMC.Word["add_child", LMC.TranslateTypes.UpperFirstLetters];
            this.ui_DeleteGroupBtn.ToolTip = LMC.Word["delete_group", LMC.TranslateTypes.UpperFirstLetters];
            this.uiSecurityGroupOperations.Header = LMC.Word["operations", LMC.TranslateTypes.UpperFirstLetters];
            this.lblOperationsClient.Header = LMC.Word["operations", LMC.TranslateTypes.UpperFirstLetters];
            this.ui_RemoveClientBtn.Label = LMC.Word["remove_client_app", LMC.TranslateTypes.UpperFirstLetters];
            this.ui_RemoveClientBtn.ToolTip = LMC.Word["remove_client_app", LMC.TranslateTypes.UpperFirstLetters];
            this.ui_addSettings.Label = LMC.Word["add_setting", LMC.TranslateTypes.UpperFirstLetters];
            this.ui_addSettings.ToolTip = LMC.Word["add_setting", LMC.TranslateTypes.UpperFirstLetters];
            this.ui_removeSettings.Label = LMC.Word["remove_settings", LMC.TranslateTypes.UpperFirstLetters];
            this.ui_editRights.Label = LMC.Word["edit_rights", LMC.TranslateTypes.UpperFirstLetters];
            this.ui_editRights.ToolTip = LMC.Word["edit_rights", LMC.TranslateTypes.UpperFirstLetters];
            this.folderOperations.Header = LMC.Word["operations", LMC.TranslateTypes.UpperFirstLetters];
            this.lblAddFolder.Label = LMC.Word["add_folder", LMC.TranslateTypes.UpperFirstLetters];
            this.lblAddSubFolder.Label = LMC.Word["add_subfolder", LMC.TranslateTypes.UpperFirstLetters];
            this.lblAddGlobalVariable.Label = LMC.Word["add_global_variable", LMC.TranslateTypes.UpperFirstLetters];
            this.lblAddFolder.ToolTip = LMC.Word["add_folder", LMC.TranslateTypes.UpperFirstLetters];
            this.lblAddSubFolder.ToolTip = LMC.Word["add_subfolder", LMC.TranslateTypes.UpperFirstLetters];
            this.lblAddGlobalVariable.ToolTip = LMC.Word["add_global_variable", LMC.TranslateTypes.UpperFirstLetters];
            this.ui_workflowReportGr.Header = LMC.Word["task_reports", LMC.TranslateTypes.UpperFirstLetters];
            this.ui_DashboardBtn.Label = LMC.Word["dashboard", LMC.TranslateTypes.UpperFirstLetters];
            this.ui_ExecutionLogsBtn.Label = LMC.Word["execution_logs", LMC.TranslateTypes.UpperFirstLetters];
            this.ui_RunningWorkflowsBtn.Label = LMC.Word["running_workflows", LMC.TranslateTypes.UpperFirstLetters];
            this.ui_RunningWorkflowsBtn.ToolTip = LMC.Word["running_workflows", LMC.TranslateTypes.UpperFirstLetters];
            this.ui_ScheduledWfsBtn.Label = LMC.Word["scheduled_tasks", LMC.TranslateTypes.UpperFirstLetters];
            this.ui_ScheduledWfsBtn.ToolTip = LMC.Word["scheduled_tasks", LMC.TranslateTypes.UpperFirstLetters];
            this.ui_DashboardBtn.ToolTip = LMC.Word["dashboard", LMC.TranslateTypes.UpperFirstLetters];
            this.ui_ExecutionLogsBtn.ToolTip = LMC.Word["execution_logs", LMC.TranslateTypes.UpperFirstLetters];
            this.ui_RolesPageBtn.Label = LMC.Word["approval_roles_page", LMC.TranslateTypes.UpperFirstLetters];

            this.ui_NewMenu.Header = LMC.Word["new", LMC.TranslateTypes.UpperFirstLetters];
            this.ui_webserviceMenu.Header = LMC.Word["web_services_page", LMC.TranslateTypes.UpperFirstLetters];
            this.ui_workflowsMenu.Header = LMC.Word["portal_page", LMC.TranslateTypes.UpperFirstLetters];
            this.ui_workflowsMenu.ToolTip = LMC.Word["portal_page", LMC.TranslateTypes.UpperFirstLetters];
            this.ui_clientAppsMenu.Header = LMC.Word["integrator_page", LMC.TranslateTypes.UpperFirstLetters];
            this.ui_webserviceLogs.Header = LMC.Word["execution_logs", LMC.TranslateTypes.UpperFirstLetters];
            this.ui_securityGroupsMenu.Header = LMC.Word["security_groups_page", LMC.TranslateTypes.UpperFirstLetters];
            this.ui_approvalRolesMenu.Header = LMC.Word["approval_roles_page", LMC.TranslateTypes.UpperFirstLetters];
            this.exitMenuItem.Header = LMC.Word["exit", LMC.TranslateTypes.UpperFirstLetters];

            //WorkflowContextTab
            this.uiOrganization.Header = LMC.Word["organization", LMC.TranslateTypes.UpperFirstLetters];
            this.lblAssignToCategory.Label = LMC.Word["assign_to_category", LMC.TranslateTypes.UpperFirstLetters];
            this.lblAssignToCategory.ToolTip = LMC.Word["assign_to_category", LMC.TranslateTypes.UpperFirstLetters];
            this.uiGroupOperations.Header = LMC.Word["operations", LMC.TranslateTypes.UpperFirstLetters];
            this.lblEdit.Label = LMC.Word["edit", LMC.TranslateTypes.UpperFirstLetters];
            this.lblEdit.ToolTip = LMC.Word["edit", LMC.TranslateTypes.UpperFirstLetters];
            this.lblDelete.Label = LMC.Word["delete", LMC.TranslateTypes.UpperFirstLetters];
            this.lblDelete.ToolTip = LMC.Word["delete", LMC.TranslateTypes.UpperFirstLetters];
            this.uiRibbonButtonCompare.ToolTip = LMC.Word["compare", LMC.TranslateTypes.UpperFirstLetters];
            this.uiRibbonButtonClone.ToolTip = LMC.Word["clone_workflow", LMC.TranslateTypes.UpperFirstLetters];
            this.uiRibbonButtonCompare.Label = LMC.Word["compare", LMC.TranslateTypes.UpperFirstLetters];
            this.uiRibbonButtonClone.Label = LMC.Word["clone", LMC.TranslateTypes.UpperFirstLetters];

            // The status text is the translated prefix, a space, and the IP that
            // ServiceInterface.GetIP returns for the endpoint currently connected.
            this.lbl_wndMainStatus.Content = LMC.Phrase["Connected to engine on"] + " " + (ServiceInterface.DefaultConnectionEndpoint == "" ? ServiceInterface.GetIP(ServiceInterface.EndpointConnected) : ServiceInterface.GetIP(ServiceInterface.EndpointConnected));
            // Status-bar texts use TranslateTypes.OnlyFirst, whereas most ribbon labels use
            // UpperFirstLetters.
            this.lbl_wndMainActiveSessionsText.Content = LMC.Word["active_sessions", LMC.TranslateTypes.OnlyFirst];
            this.lbl_wndMainActiveSessionsText.ToolTip = LMC.Word["active_sessions_tooltip", LMC.TranslateTypes.OnlyFirst];
            this.uiAboutLabel.Label = LMC.Word["about", LMC.TranslateTypes.UpperFirstLetters];
            this.uiDocumentationLabel.Label = LMC.Word["documentation", LMC.TranslateTypes.UpperFirstLetters];
            this.lblTasksPage.ToolTip= LMC.Word["go_to_tasks_page", LMC.TranslateTypes.UpperFirstLetters];
            this.lblTasksPage.Label = LMC.Word["portal_page", LMC.TranslateTypes.UpperFirstLetters];

            this.ui_RolesPageBtn.ToolTip = LMC.Word["go_to_roles_page", LMC.TranslateTypes.UpperFirstLetters];

            this.ui_AddClientBtn.ToolTip = LMC.Word["add_client_app", LMC.TranslateTypes.UpperFirstLetters];

            //Scheduled Wfs
            this.ui_ScheduledWfsBtn.Label = LMC.Word["scheduled_tasks", LMC.TranslateTypes.UpperFirstLetters]; //"Scheduled tasks";

            //MultiTenancy 
            this.ui_SessionsBtn.Label = LMC.Word["admin_sessions", LMC.TranslateTypes.UpperFirstLetters]; // "Admin sessions
            this.ui_SessionsBtn.ToolTip = LMC.Word["admin_sessions", LMC.TranslateTypes.UpperFirstLetters];

            this.uiAboutLabel.Label = LMC.Word["about", LMC.TranslateTypes.UpperFirstLetters];
            this.uiAboutLabel.ToolTip = LMC.Word["about", LMC.TranslateTypes.UpperFirstLetters] + "...";

            //Operations Group Header
            this.taskOperationsGroup.Header = LMC.Word["task_operations", LMC.TranslateTypes.UpperFirstLetters];

            //Approval Roles Contextual Tab
            this.grpOperationsHeader.Header = LMC.Word["operations", LMC.TranslateTypes.UpperFirstLetters];

            //Status Bar
            this.lbl_wndMainRefreshRightsText.Content = LMC.Word["update_rights", LMC.TranslateTypes.OnlyFirst];

            this.ui_TenantsBtn.Label = LMC.Phrase["Manage tenants"];
            this.ui_TenantsBtn.ToolTip = LMC.Phrase["Manage tenants"];

            // The group header uses the key "Appearance " with a trailing space, which is a
            // different key from "Appearance" used for the button.
            this.ui_Appearance.Header = LMC.Phrase["Appearance "];
            this.ui_AppearanceBtn.Label = LMC.Phrase["Appearance"];
            this.ui_AppearanceBtn.ToolTip = LMC.Phrase["Appearance"];

            //Workflows
            this.ui_WorkflowUploadBtn.Label = LMC.Phrase["Import"];
            // This sets Content and then overwrites the ToolTip assigned earlier from the
            // "import_task" word with the phrase value.
            this.ui_tools_importWorkflow_btn.Content = LMC.Phrase["Import Task"];
            this.ui_tools_importWorkflow_btn.ToolTip = LMC.Phrase["Import Task"];

            //Asset import/export
            this.importExportGroup.Header = LMC.Phrase["Import"] + "/" + LMC.Phrase["Export"];
            this.lblExportScript.Label = LMC.Phrase["Export Scripts"];
            this.lblImportScript.Label = LMC.Phrase["Import Scripts"];
            this.lblExportScript.ToolTip = LMC.Phrase["Export Scripts"];
            this.lblImportScript.ToolTip = LMC.Phrase["Import Scripts"];

            // Ten spaces on each side pad the contextual tab headers and make them wider; removing
            // the padding changes the tab widths.
            this.WorkflowContextTab.Header = "          " + LMC.Phrase["Task Timestamp"] + "          ";
            this.WorkflowCategoryContextTab.Header = "          " + LMC.Phrase["Task Category"] + "          ";
            this.FolderContextTab.Header = "          " + LMC.Phrase["Folder"] + "          ";
            this.ScriptsContextTab.Header = "          " + LMC.Phrase["Scripts"] + "          ";
            this.lblCheckOutReadOnly.Label = LMC.Phrase["Check out Read Only"];
            this.uiRibbonButtonCheckOut.Label = LMC.Phrase["Check out"];
            this.lblActiveTenant.Content = LMC.Phrase["Active tenant"];
            this.lblAddScriptVersion.Label = LMC.Word["add_script", LMC.TranslateTypes.UpperFirstLetters];
            this.operationsScriptRibbonGrp.Header = LMC.Word["operations", LMC.TranslateTypes.UpperFirstLetters];
        }

        #endregion

        /// <summary>
        /// Asks the service to check the security groups' children for the logged-in domain. No
        /// result is read here.
        /// </summary>
        public void FindInexistingUsers()
        {
            ServiceInterface.CheckSecurityGroupChildren(GlobalData.Instance.loggedinDomain);
        }

        /// <summary>
        /// Scans every process for one that has the same process name as this one but a different
        /// Id. On the first match it shows a single translated warning and stops scanning. It
        /// closes neither instance, and with no match it does nothing.
        /// </summary>
        public void SearchRunningInstances()
        {
            var currentProcess = System.Diagnostics.Process.GetCurrentProcess();
            var currentProcessName = currentProcess.ProcessName;
            var currentProcessId = currentProcess.Id;
            var processes = System.Diagnostics.Process.GetProcesses();
            foreach (var process in processes)
            {
                if (process.ProcessName == currentProcessName && process.Id != currentProcessId)
                {
                    MessageBox.Show(string.Format(LMC.Word["MG313", LMC.TranslateTypes.UpperFirstLetters], "Administrator"), LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                    break;
                }
            }
        }

        /// <summary>
        /// Merged permission for the current user, built by SearchPermissionForUser. While it is
        /// null, ApplyPermission refreshes the tenant view and then returns without hiding
        /// anything.
        /// </summary>
        public Permission Permission { get; set; }
        /// <summary>
        /// Index of the active tenant in the switcher's item list, computed in RefreshTenantsView.
        /// It is -1 when the current tenant id is not among the listed tenants.
        /// </summary>
        private int firstSelectedIndex = -1;

        /// <summary>
        /// Only collapses items; nothing here makes an item visible again, so a second call with a
        /// more generous Permission does not restore what was hidden. RefreshTenantsView runs first
        /// because the final settings-tab check reads ui_TenantsBtn's visibility, which that method
        /// sets. Individual buttons are handled before their groups and tabs. ui_OtherSettingsGr
        /// and ui_Assets must be collapsed before the settings-tab check reads them.
        /// </summary>
        public void ApplyPermission()
        {
            RefreshTenantsView();

            if (this.Permission == null)
                return;

            //Home
            if (!this.Permission.NewWorkflow && !this.Permission.UploadNewWorkflow && !this.Permission.CreateNewApprovalRole && !this.Permission.WorkflowPage || _noConfigurationFound)
                this.ui_NewMenu.Visibility = System.Windows.Visibility.Collapsed;
            if (!this.Permission.AddClient || _noConfigurationFound)
                this.ui_AddClientBtn.Visibility = System.Windows.Visibility.Collapsed;
            if (!this.Permission.AddNewGroup || _noConfigurationFound)
                this.ui_AddGroupBtn.Visibility = System.Windows.Visibility.Collapsed;
            if (!this.Permission.ClientAppsPage || _noConfigurationFound)
            {
                this.ui_ClientAppsPageBtn.Visibility = System.Windows.Visibility.Collapsed;
                this.ui_clientAppsMenu.Visibility = System.Windows.Visibility.Collapsed;
            }
            if (!this.Permission.CreateNewApprovalRole || _noConfigurationFound)
            {
                this.ui_ApprovalRoleCreationBtn.Visibility = System.Windows.Visibility.Collapsed;
                this.ui_newApprovalRoleMenu.Visibility = System.Windows.Visibility.Collapsed;
                this.ui_newRole_tools_btn.Visibility = System.Windows.Visibility.Collapsed;
            }
            // Database is tested without _noConfigurationFound. With no matching configuration
            // every flag stays true, so ui_FlowsterInstances is not collapsed by this check in
            // that case.
            if (!this.Permission.Database)
                this.ui_FlowsterInstances.Visibility = System.Windows.Visibility.Collapsed;
            if (!this.Permission.DeleteGroup || _noConfigurationFound)
                this.ui_DeleteGroupBtn.Visibility = System.Windows.Visibility.Collapsed;
            if (!this.Permission.Notifications || _noConfigurationFound)
                this.ui_GeneralBtn.Visibility = System.Windows.Visibility.Collapsed;
            if (!this.Permission.License || _noConfigurationFound)
                this.ui_LicenseBtn.Visibility = System.Windows.Visibility.Collapsed;
            if (!this.Permission.PlatformHealth || _noConfigurationFound)
                this.ui_PlatformHealthBtn.Visibility = System.Windows.Visibility.Collapsed;
            // Assets collapses only when all three asset flags are false. For example, a user with
            // GlobalVariables alone keeps the group, and ui_ScriptsManagement inside it is
            // collapsed separately below.
            if((!this.Permission.ScriptsManagement && !this.Permission.Database && !this.Permission.GlobalVariables) || _noConfigurationFound)
                this.ui_Assets.Visibility = System.Windows.Visibility.Collapsed;
            if (!this.Permission.ExecutionAgents || _noConfigurationFound)
                this.ui_ManageAgents.Visibility = System.Windows.Visibility.Collapsed;
            if (!this.Permission.RemoveClient || _noConfigurationFound)
                this.ui_RemoveClientBtn.Visibility = System.Windows.Visibility.Collapsed;
            if (!this.Permission.RolesPage || _noConfigurationFound)
            {
                this.ui_RolesPageBtn.Visibility = System.Windows.Visibility.Collapsed;
                this.ui_approvalRolesMenu.Visibility = System.Windows.Visibility.Collapsed;
            }
            if (!this.Permission.Security || _noConfigurationFound)
                this.ui_SecurityBtn.Visibility = System.Windows.Visibility.Collapsed;
            if (!this.Permission.Engines || _noConfigurationFound)
                this.ui_Engines.Visibility = System.Windows.Visibility.Collapsed;
            if (!this.Permission.SecurityGroupsPage || _noConfigurationFound)
            {
                this.ui_SecurityGroupsPageBtn.Visibility = System.Windows.Visibility.Collapsed;
                this.ui_securityGroupsMenu.Visibility = System.Windows.Visibility.Collapsed;
            }
            // Without the workflow page, the workflows frame is hidden and frameMain is shown with
            // a null Uri navigation. This replaces the workflows view that InitializePages
            // displayed.
            if (!this.Permission.WorkflowPage || _noConfigurationFound)
            {
                this.ui_newCategoryMenu.Visibility = System.Windows.Visibility.Collapsed;
                this.ui_WorkflowGroup.Visibility = System.Windows.Visibility.Collapsed;
                this.ui_workflowsMenu.Visibility = System.Windows.Visibility.Collapsed;
                this.frameWorkflows.Visibility = System.Windows.Visibility.Collapsed;
                this.frameMain.Visibility = System.Windows.Visibility.Visible;
                this.frameMain.Navigate((Uri)null);
            }
            if (!this.Permission.Dashboard || _noConfigurationFound)
                this.ui_DashboardBtn.Visibility = System.Windows.Visibility.Collapsed;
            if (!this.Permission.RunningWorkflows || _noConfigurationFound)
                this.ui_RunningWorkflowsBtn.Visibility = System.Windows.Visibility.Collapsed;
            if (!this.Permission.AdminSessions || _noConfigurationFound)
                this.ui_SessionsBtn.Visibility = System.Windows.Visibility.Collapsed;
            if (!this.Permission.ExecutionLogs || _noConfigurationFound)
            {
                this.ui_ExecutionLogsBtn.Visibility = System.Windows.Visibility.Collapsed;
                this.ui_webserviceLogs.Visibility = System.Windows.Visibility.Collapsed;
            }
            //Exists a checkout button
            if (!this.Permission.Checkout)
            {
                this.uiRibbonButtonCheckOut.Visibility = System.Windows.Visibility.Collapsed;

                if (permissionExecuted != null)
                    permissionExecuted(this.Permission);
            }

            if (!this.Permission.TimestampApprovalActive)
            {
                if (permissionIsActiveExecuted != null)
                    permissionIsActiveExecuted(this.Permission);
            }

            if (!this.Permission.TimestampToggleActiveCount)
            {
                if (permissionToggleIsActiveExecuted != null)
                    permissionToggleIsActiveExecuted(this.Permission);
            }

            if (!this.Permission.ScheduledTasks || _noConfigurationFound)
                this.ui_ScheduledWfsBtn.Visibility = System.Windows.Visibility.Collapsed;
            if (!this.Permission.UploadNewWorkflow || _noConfigurationFound)
            {
                this.ui_WorkflowUploadBtn.Visibility = System.Windows.Visibility.Collapsed;
                this.ui_WorkflowsUploadBtn.Visibility = System.Windows.Visibility.Collapsed;
                this.ui_ImportWorkflowMenu.Visibility = System.Windows.Visibility.Collapsed;

                this.ui_tools_importWorkflow_btn.Visibility = System.Windows.Visibility.Collapsed;
            }
            if (!this.Permission.NewWorkflow || _noConfigurationFound)
            {
                this.ui_newWorkflowMenu.Visibility = System.Windows.Visibility.Collapsed;
                this.ui_WorkflowNewBtn.Visibility = System.Windows.Visibility.Collapsed;
                this.ui_tools_newWorkflow_btn.Visibility = System.Windows.Visibility.Collapsed;
            }
            // These checks reach into pgTenants' buttons, so createPages must already have run,
            // otherwise they throw NullReferenceException.
            if (!this.Permission.ChangeTenantInfo || _noConfigurationFound)
            {
                this.pgTenants.btnEditTenant.Visibility = System.Windows.Visibility.Collapsed;
            }
            if (!this.Permission.AddTenantAgent || _noConfigurationFound)
            {
                this.pgTenants.btnAddAgent.Visibility = System.Windows.Visibility.Collapsed;
            }
            if (!this.Permission.RemoveTenantAgent || _noConfigurationFound)
            {
                this.pgTenants.btnRemoveAgentt.Visibility = System.Windows.Visibility.Collapsed;
            }
            if (!this.Permission.AddTenantUser || _noConfigurationFound)
            {
                this.pgTenants.btnAddUser.Visibility = System.Windows.Visibility.Collapsed;
            }
            if (!this.Permission.RemoveTenantUser || _noConfigurationFound)
            {
                this.pgTenants.btnRemoveUser.Visibility = System.Windows.Visibility.Collapsed;
            }
            if (!this.Permission.CentralStorageSave || _noConfigurationFound)
            {
                this.pgTenants.btnBrowseNSPath.Visibility = System.Windows.Visibility.Collapsed;
                this.pgTenants.btnApply.Visibility = System.Windows.Visibility.Collapsed;
            }
            if (!this.Permission.WebServicesPage || _noConfigurationFound)
            {
                this.ui_webServicesPageBtn.Visibility = System.Windows.Visibility.Collapsed;
                this.ui_webServiceGr.Visibility = System.Windows.Visibility.Collapsed;
                this.ui_webserviceMenu.Visibility = System.Windows.Visibility.Collapsed;
            }
            if (!this.Permission.PermissionsPage || _noConfigurationFound)
            {
                this.ui_PermissionsPage.Visibility = System.Windows.Visibility.Collapsed;
                this.ui_WSSArolesGr.Visibility = System.Windows.Visibility.Collapsed;
            }
            if (!this.Permission.Domains || _noConfigurationFound)
            {
                this.ui_DomainsBtn.Visibility = System.Windows.Visibility.Collapsed;
            }
            if ((!this.Permission.SecurityGroupsPage && !this.Permission.AddNewGroup) || _noConfigurationFound)
            {
                this.ui_GroupsRibbonGr.Visibility = System.Windows.Visibility.Collapsed;
            }
            if ((!this.Permission.ClientAppsPage && !this.Permission.AddClient && !this.Permission.RemoveClient)|| _noConfigurationFound)
            {
                this.ui_ClientAppsPageGroup.Visibility = System.Windows.Visibility.Collapsed;
            }
            // Other Settings collapses only when all seven flags are false. For example, a user
            // whose only true flag among them is DesignPool keeps the group visible.
            if ((!this.Permission.License && 
                !this.Permission.Notifications && 
                !this.Permission.Security && 
                !this.Permission.Engines && 
                !this.Permission.PlatformHealth && 
                !this.Permission.ExecutionAgents && 
                !this.Permission.DesignPool) 
                || _noConfigurationFound)
            {
                this.ui_OtherSettingsGr.Visibility = System.Windows.Visibility.Collapsed;
            }
            if (!this.Permission.GlobalVariables || _noConfigurationFound)
            {
                this.ui_GlobalVariables.Visibility = System.Windows.Visibility.Collapsed;
            }
            if (!this.Permission.ScriptsManagement || _noConfigurationFound)
            {
                this.ui_ScriptsManagement.Visibility = System.Windows.Visibility.Collapsed;
            }
            if(!this.Permission.Appearance || _noConfigurationFound)
            {
                this.ui_Appearance.Visibility = System.Windows.Visibility.Collapsed;
                this.ui_AppearanceBtn.Visibility = System.Windows.Visibility.Collapsed;
            }
            if(!this.Permission.Internationalization || _noConfigurationFound)
            {
                this.ui_Language.Visibility = System.Windows.Visibility.Collapsed;
                this.ui_LanguageBtn.Visibility = System.Windows.Visibility.Collapsed;
            }
            if (!this.Permission.HighAvailability || _noConfigurationFound)
            {
                this.ui_HighAvailability.Visibility = System.Windows.Visibility.Collapsed;
                this.ui_HighAvailabilityBtn.Visibility = System.Windows.Visibility.Collapsed;
            }
            if ((!this.Permission.CreateNewApprovalRole && !this.Permission.RolesPage) || _noConfigurationFound)
            {
                this.ui_approvalRolesGr.Visibility = System.Windows.Visibility.Collapsed;
            }
            // The Home tab is hidden only when none of the four page flags is set, or when no
            // configuration was found.
            if ((!this.Permission.WorkflowPage && !this.Permission.RolesPage && !this.Permission.ClientAppsPage && !this.Permission.WebServicesPage) || _noConfigurationFound)
            {
                this.uiribbonTabHome.Visibility = System.Windows.Visibility.Collapsed;
            }
            // The settings tab is considered for hiding only when ui_TenantsBtn is collapsed.
            // RefreshTenantsView leaves it collapsed when there are no tenants and
            // ShowTenantsSwitch is false. Example: zero tenants and Domains false collapses
            // Multitenancy. If the listed page flags are also false and both groups were collapsed
            // above, the settings tab goes too.
            if (this.ui_TenantsBtn.Visibility == System.Windows.Visibility.Collapsed)
            {
                if (!this.Permission.Domains)
                {
                    this.ui_Multitenancy.Visibility = System.Windows.Visibility.Collapsed;
                }
                if ((!this.Permission.SecurityGroupsPage && !this.Permission.PermissionsPage && !this.Permission.Internationalization && !this.Permission.Appearance && !this.Permission.Domains && this.ui_OtherSettingsGr.Visibility == System.Windows.Visibility.Collapsed && this.ui_Assets.Visibility == System.Windows.Visibility.Collapsed) || _noConfigurationFound)
                {
                    this.uiribbonTabSettings.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
            // The reporting tab and its report group hide when all five reporting flags are false.
            // The outer parentheses also wrap the ||, so _noConfigurationFound alone is enough.
            if ((!this.Permission.ExecutionLogs && !this.Permission.Dashboard && !this.Permission.ScheduledTasks && !this.Permission.RunningWorkflows && !this.Permission.AdminSessions || _noConfigurationFound))
            {
                this.uiribbonTabReporting.Visibility = System.Windows.Visibility.Collapsed;
                this.ui_workflowReportGr.Visibility = System.Windows.Visibility.Collapsed;
            }
}

        /// <summary>
        /// Permission records whose group contains the user. SearchPermissionForUser fills the list
        /// and ConfigurationsIsOneTrue reads it. Entries are only appended, so a second search
        /// merges the earlier matches with the new ones.
        /// </summary>
        private List<Permission> configurations = new List<Permission>();

        /// <summary>
        /// Starts from a Permission with every public bool property set to true, so a super admin
        /// (early return) keeps full flags. A user with no match also keeps them, but is restricted
        /// through _noConfigurationFound instead. Otherwise each role from GetPermisssionsAccess is
        /// kept when ParsePermissionRecursive finds the user in its ID_Group, and each bool becomes
        /// the OR over the kept roles. Example: AddClient true in one role and false in another
        /// gives true. Reflection covers every bool property, so new flags need no change here.
        /// </summary>
        public void SearchPermissionForUser()
        {
            this.Permission = new Permission();
            PropertyInfo[] props = this.Permission.GetType().GetProperties();

            foreach (PropertyInfo prop in props)
            {
                if (prop.PropertyType == typeof(bool))
                {
                    prop.SetValue(this.Permission, true, null);
                }
            }

            var curUser = GlobalData.Instance.loggedinUser;
            var curDomain = GlobalData.Instance.loggedinDomain;
            var roles = ServiceInterface.GetPermisssionsAccess();
            // Called only for its effect; its return value is not used here.
            ServiceInterface.GetAllGroups();

            // Super admins return before roles are evaluated, leaving every flag true and
            // _noConfigurationFound untouched.
            if (ServiceInterface.UserIsSuperAdmin())
            {
                return;
            }

            foreach (Permission r in roles)
            {
                if (ServiceInterface.ParsePermissionRecursive(curUser, curDomain, r.ID_Group))
                {
                    configurations.Add(r);
                }
            }

            if (configurations.Count == 0)
            {
                // Hides the permissions group immediately; ApplyPermission hides it again later
                // through the flag.
                ui_WSSArolesGr.Visibility = Visibility.Collapsed;
                _noConfigurationFound = true;
                return;
            }

            // This second pass reuses the props array from the first pass, so it writes exactly
            // the same bool properties that were defaulted to true.
            foreach (PropertyInfo prop in props)
            {
                if (prop.PropertyType == typeof(bool))
                {
                    Boolean val = ConfigurationsIsOneTrue(prop.Name);
                    prop.SetValue(this.Permission, val, null);
                }
            }
        }

        /// <summary>
        /// Returns true when at least one collected configuration has the named bool property set.
        /// With an empty list it returns false, but SearchPermissionForUser returns before calling
        /// it in that case. The cast requires a bool property, which the caller's type filter
        /// guarantees.
        /// </summary>
        private bool ConfigurationsIsOneTrue(string propertyName)
        {
            return configurations.Where(roles => (bool)roles.GetType().GetProperty(propertyName).GetValue(roles, null)).Any();
        }


        #region "RibbonApplicationMenu Methods"

        /// <summary>
        /// Menu path for creating a task. It checks the license workflow limit first and formats
        /// the warning with License.MaxWorkflows. The dialog receives the workflows tree by ref. On
        /// OK the new timestamp is created, and only an id above -1 starts the designer in
        /// check-out mode, passing the new timestamp's IsSnippet flag. It behaves the same as
        /// tlbNewWorkflow_Click.
        /// </summary>
        private void mnuMain_File_New_Workflow_Click(object sender, RoutedEventArgs e)
        {
            if (!ServiceInterface.CheckWorkflowLimit())
            {
                MessageBox.Show(string.Format(LMC.Word["MG282", LMC.TranslateTypes.UpperFirstLetters], GlobalData.Instance.License.MaxWorkflows), LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            var dlg = new dlgNewWorkflow(ref this.workflowsPage.W_treeWorkflows);
            dlg.ShowDialog();

            if (dlg.DialogResult == true)
            {
                int ID_Timestamp = ServiceInterface.CreateWorkflowTimestamp(dlg.newWfTimespamp, false);
                if(ID_Timestamp > -1)
                    DesignerCommunication.Instance().StartDesigner(ID_Timestamp, CommandLineArguments.CheckOut, true, dlg.newWfTimespamp.IsSnippet);
            }
        }
        /// <summary>
        /// Menu import: creates a timestamp from the uploaded workflow's Base, tells
        /// DesignerCommunication a workflow was received, then loads its profile. Unlike
        /// tlbImportWorkflow_Click, it imports no execution logs and loads the profile after the
        /// notification instead of before.
        /// </summary>
        private void mnuMain_File_Import_Workflow_Click(object sender, RoutedEventArgs e)
        {
            if (!ServiceInterface.CheckWorkflowLimit())
            {
                MessageBox.Show(string.Format(LMC.Word["MG282", LMC.TranslateTypes.UpperFirstLetters], GlobalData.Instance.License.MaxWorkflows), LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            var dlg = new dlgUploadEditWorkflow(ref this.workflowsPage.W_treeWorkflows);
            dlg.ShowDialog();

            if (dlg.DialogResult == true)
            {
                int ID_Timestamp = ServiceInterface.CreateWorkflowTimestamp(dlg.selectedWorkflow.Base, false);
                DesignerCommunication.Instance().OnWorkflowReceived(new workflowReceivedEventArg(ID_Timestamp, true, false, -1, true));
                ServiceInterface.LoadProfileForWorkflow(ID_Timestamp);
            }
        }
        /// <summary>
        /// Like the other forwarding handlers, it calls the page's handler with null sender and
        /// event arguments.
        /// </summary>
        private void mnuMain_File_Import_Workflows_Click(object sender, RoutedEventArgs e)
        {
            this.workflowsPage.ui_menuCategoryImportWorkflows_Click(null, null);
        }
        /// <summary>
        /// Opens the approval roles page without calling LoadApprovalRoles, unlike
        /// tlbNewRole_Click, then triggers the page's new-role handler.
        /// </summary>
        private void mnuMain_File_New_Role_Click(object sender, RoutedEventArgs e)
        {
            this.frameWorkflows.Visibility = System.Windows.Visibility.Collapsed;
            this.frameMain.Visibility = System.Windows.Visibility.Visible;
            this.frameMain.Navigate(this.pgRoles);
            this.lblPageTitle.Content = LMC.Word["approval_roles", LMC.TranslateTypes.UpperFirstLetters];
            this.pgRoles.Button_Click_new(null, null);
        }
        private void mnuMain_File_New_Category_Click(object sender, RoutedEventArgs e)
        {
            this.workflowsPage.ui_menuCategoryAddNew_Click(null, null);
        }
        /// <summary>
        /// Returns to the workflows frame: reloads the page's scripts and hides frameMain. No
        /// Navigate call happens, so frameMain_Navigating and its tree save do not run.
        /// </summary>
        private void mnuMain_File_Workflows_Click(object sender, RoutedEventArgs e)
        {
            this.frameWorkflows.Visibility = System.Windows.Visibility.Visible;
            this.workflowsPage.ReloadScripts();
            this.frameMain.Visibility = System.Windows.Visibility.Collapsed;
            this.lblPageTitle.Content = LMC.Word["portal_page", LMC.TranslateTypes.UpperFirstLetters]; //"Work page";
        }
        /// <summary>
        /// Hover text for the application menu's side panel; the matching Leave handler hides and
        /// clears it. The Roles, Groups, Clients and Exit handlers change only the text, so the
        /// panel stays as visible or hidden as the last Enter or Leave handler that set visibility
        /// left it.
        /// </summary>
        private void RibbonApplicationMenuItem_MouseEnter_Workflows(object sender, MouseEventArgs e)
        {
            this.uiribbonAppMenuAuxPanelText.Visibility = Visibility.Visible;
            this.uiribbonAppMenuAuxPanelText.Text = " " + LMC.Word["go_to_portal_page", LMC.TranslateTypes.UpperFirstLetters] + ".";
        }
        private void RibbonApplicationMenuItem_MouseLeave_Workflows(object sender, MouseEventArgs e)
        {
            this.uiribbonAppMenuAuxPanelText.Visibility = Visibility.Collapsed;
            this.uiribbonAppMenuAuxPanelText.Text = "";
        }
        private void RibbonApplicationMenuItem_MouseEnter_Webservice(object sender, MouseEventArgs e)
        {
            this.uiribbonAppMenuAuxPanelText.Visibility = Visibility.Visible;
            this.uiribbonAppMenuAuxPanelText.Text = " " + LMC.Word["go_to_webservice_page", LMC.TranslateTypes.UpperFirstLetters] + ".";
        }
        private void RibbonApplicationMenuItem_MouseLeave_Webservice(object sender, MouseEventArgs e)
        {
            this.uiribbonAppMenuAuxPanelText.Visibility = Visibility.Collapsed;
            this.uiribbonAppMenuAuxPanelText.Text = "";
        }

        private void RibbonApplicationMenuItem_MouseEnter_Logs(object sender, MouseEventArgs e)
        {
            this.uiribbonAppMenuAuxPanelText.Visibility = Visibility.Visible;
            this.uiribbonAppMenuAuxPanelText.Text = " " + LMC.Word["go_to_execution_logs_page", LMC.TranslateTypes.UpperFirstLetters] + ".";
        }
        private void RibbonApplicationMenuItem_MouseLeave_Logs(object sender, MouseEventArgs e)
        {
            this.uiribbonAppMenuAuxPanelText.Visibility = Visibility.Collapsed;
            this.uiribbonAppMenuAuxPanelText.Text = "";
        }

        /// <summary>
        /// Standard navigation: hide the workflows frame, show frameMain, call the page's loader
        /// with true, navigate, and set the translated title. The loader runs before Navigate, so
        /// the data call finishes before the page is displayed.
        /// </summary>
        private void mnuMain_File_Roles_Click(object sender, RoutedEventArgs e)
        {
            this.frameWorkflows.Visibility = Visibility.Collapsed;
            this.frameMain.Visibility = Visibility.Visible;
            this.pgRoles.LoadApprovalRoles(true);
            this.frameMain.Navigate(this.pgRoles);
            this.lblPageTitle.Content = LMC.Word["approval_roles", LMC.TranslateTypes.UpperFirstLetters]; //"Approval roles";
        }
        private void RibbonApplicationMenuItem_MouseEnter_Roles(object sender, MouseEventArgs e)
        {
            this.uiribbonAppMenuAuxPanelText.Text = " " + LMC.Word["go_to_approval_roles_page", LMC.TranslateTypes.UpperFirstLetters] + ".";
        }
        private void RibbonApplicationMenuItem_MouseLeave_Roles(object sender, MouseEventArgs e)
        {
            this.uiribbonAppMenuAuxPanelText.Text = "";
        }
        /// <summary>
        /// Same pattern as tlbGroups_Click: the groups page initializes its groups before it is
        /// shown.
        /// </summary>
        private void mnuMain_File_User_Groups_Click(object sender, RoutedEventArgs e)
        {
            this.frameWorkflows.Visibility = Visibility.Collapsed;
            this.frameMain.Visibility = Visibility.Visible;
            this.groupsPage.InitializeGroups(true);
            this.frameMain.Navigate(this.groupsPage);
            this.lblPageTitle.Content = LMC.Word["security_groups", LMC.TranslateTypes.UpperFirstLetters]; //"Security groups";
        }
        private void RibbonApplicationMenuItem_MouseEnter_Groups(object sender, MouseEventArgs e)
        {
            this.uiribbonAppMenuAuxPanelText.Text = LMC.Word["go_to_security_groups_page", LMC.TranslateTypes.UpperFirstLetters] + ".";
        }
        private void RibbonApplicationMenuItem_MouseLeave_Groups(object sender, MouseEventArgs e)
        {
            this.uiribbonAppMenuAuxPanelText.Text = "";
        }

        /// <summary>
        /// Same pattern as tlbClients_Click: the clients list is fetched before the integrator page
        /// is shown.
        /// </summary>
        private void mnuMain_File_Clients_Click(object sender, RoutedEventArgs e)
        {
            this.frameWorkflows.Visibility = Visibility.Collapsed;
            this.frameMain.Visibility = Visibility.Visible;
            this.pgServicePortals.GetClients(true);
            this.frameMain.Navigate(this.pgServicePortals);
            this.lblPageTitle.Content = LMC.Word["integrator_page", LMC.TranslateTypes.UpperFirstLetters]; //"Integrator page";
        }
        private void RibbonApplicationMenuItem_MouseEnter_Clients(object sender, MouseEventArgs e)
        {
            this.uiribbonAppMenuAuxPanelText.Text = LMC.Word["go_to_integrator_page", LMC.TranslateTypes.UpperFirstLetters] + " .";
        }
        private void RibbonApplicationMenuItem_MouseLeave_Clients(object sender, MouseEventArgs e)
        {
            this.uiribbonAppMenuAuxPanelText.Text = "";
        }
        /// <summary>
        /// Closing goes through Window_Closing, so open designers can still cancel the exit.
        /// </summary>
        private void mnuMain_File_Exit_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        private void RibbonApplicationMenuItem_MouseEnter_Exit(object sender, MouseEventArgs e)
        {
            this.uiribbonAppMenuAuxPanelText.Text = LMC.Word["exit_the_application", LMC.TranslateTypes.UpperFirstLetters];
        }
        private void RibbonApplicationMenuItem_MouseLeave_Exit(object sender, MouseEventArgs e)
        {
            this.uiribbonAppMenuAuxPanelText.Text = "";
        }

        #endregion

        #region "Home Tools"

        /// <summary>
        /// Ribbon path for a new task, the same as mnuMain_File_New_Workflow_Click. A rejected
        /// limit check shows the warning and opens no dialog.
        /// </summary>
        private void tlbNewWorkflow_Click(object sender, RoutedEventArgs e)
        {
            if (!ServiceInterface.CheckWorkflowLimit())
            {
                MessageBox.Show(string.Format(LMC.Word["MG282", LMC.TranslateTypes.UpperFirstLetters], GlobalData.Instance.License.MaxWorkflows), LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            var dlg = new dlgNewWorkflow(ref this.workflowsPage.W_treeWorkflows);
            dlg.ShowDialog();

            if (dlg.DialogResult == true)
            {
                int ID_Timestamp = ServiceInterface.CreateWorkflowTimestamp(dlg.newWfTimespamp, false);
                if(ID_Timestamp > -1)
                    DesignerCommunication.Instance().StartDesigner(ID_Timestamp, CommandLineArguments.CheckOut, true, dlg.newWfTimespamp.IsSnippet);
            }
        }
        /// <summary>
        /// Toolbar import: after the timestamp is created, any logs held by the upload control are
        /// imported for it. The Value of the result lists the logs that failed; they are reduced to
        /// distinct "Domain\account" strings and shown in one message. Example: failed logs for
        /// D\a, D\a and D\b produce two lines. The profile is loaded before the received
        /// notification is raised.
        /// </summary>
        private void tlbImportWorkflow_Click(object sender, RoutedEventArgs e)
        {
            if (!ServiceInterface.CheckWorkflowLimit())
            {
                MessageBox.Show(string.Format(LMC.Word["MG282", LMC.TranslateTypes.UpperFirstLetters], GlobalData.Instance.License.MaxWorkflows), LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            var dlg = new dlgUploadEditWorkflow(ref this.workflowsPage.W_treeWorkflows);
            dlg.ShowDialog();

            if (dlg.DialogResult == true)
            {
                int ID_Timestamp = ServiceInterface.CreateWorkflowTimestamp(dlg.selectedWorkflow.Base, false);
                if(dlg.ui_uploadControl1.wfLogsObj.Any())
                {
                    KeyValuePair<bool, List<AdministrationService.WorkflowLog>> result = ServiceInterface.ImportLogsForTimestamp(ID_Timestamp, dlg.ui_uploadControl1.wfLogsObj);
                    if(result.Value.Any())
                    {
                        string warning = "Import Logs failed for the following users: " + System.Environment.NewLine;
                        // Distinct removes repeated users, so a user with several failed logs is
                        // listed once.
                        IEnumerable<string> userDomains = result.Value.Select(x => x.Domain + "\\" + x.sAmAccountName).Distinct();
                        new CustomMessageBox(warning + string.Join(System.Environment.NewLine, userDomains), LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters]).ShowDialog();
                    }
                }

                ServiceInterface.LoadProfileForWorkflow(ID_Timestamp);
                DesignerCommunication.Instance().OnWorkflowReceived(new workflowReceivedEventArg(ID_Timestamp, true, false, -1, true));
            }
        }
        /// <summary>
        /// Same as mnuMain_File_Workflows_Click: only frame visibility changes and scripts reload,
        /// with no navigation.
        /// </summary>
        private void tlbWorkflows_Click(object sender, RoutedEventArgs e)
        {
            this.frameWorkflows.Visibility = Visibility.Visible;
            this.workflowsPage.ReloadScripts();
            this.frameMain.Visibility = Visibility.Collapsed;
            this.lblPageTitle.Content = LMC.Word["portal_page", LMC.TranslateTypes.UpperFirstLetters];
        }
        /// <summary>
        /// Loads the approval roles before navigating, then triggers the new-role handler on the
        /// loaded page.
        /// </summary>
        private void tlbNewRole_Click(object sender, RoutedEventArgs e)
        {
            this.frameWorkflows.Visibility = Visibility.Collapsed;
            this.frameMain.Visibility = Visibility.Visible;
            this.pgRoles.LoadApprovalRoles(true);
            this.frameMain.Navigate(this.pgRoles);
            this.lblPageTitle.Content = LMC.Word["approval_roles", LMC.TranslateTypes.UpperFirstLetters]; //"Approval roles";
            this.pgRoles.Button_Click_new(null, null);
        }
        private void tlbRoles_Click(object sender, RoutedEventArgs e)
        {
            this.frameWorkflows.Visibility = Visibility.Collapsed;
            this.frameMain.Visibility = Visibility.Visible;
            this.pgRoles.LoadApprovalRoles(true);
            this.frameMain.Navigate(this.pgRoles);
            this.lblPageTitle.Content = LMC.Word["approval_roles", LMC.TranslateTypes.UpperFirstLetters]; //"Approval roles";
        }
        private void tlbClients_Click(object sender, RoutedEventArgs e)
        {
            this.frameWorkflows.Visibility = Visibility.Collapsed;
            this.frameMain.Visibility = Visibility.Visible;
            this.pgServicePortals.GetClients(true);
            this.frameMain.Navigate(this.pgServicePortals);
            this.lblPageTitle.Content = LMC.Word["integrator_page", LMC.TranslateTypes.UpperFirstLetters]; //"Integrator page";
        }
        /// <summary>
        /// Opens the integrator page with a fresh clients fetch, then triggers the page's
        /// add-client handler.
        /// </summary>
        private void tlbAddClient_Click(object sender, RoutedEventArgs e)
        {
            this.frameWorkflows.Visibility = Visibility.Collapsed;
            this.frameMain.Visibility = Visibility.Visible;
            this.pgServicePortals.GetClients(true);
            this.frameMain.Navigate(this.pgServicePortals);
            this.lblPageTitle.Content = LMC.Word["integrator_page", LMC.TranslateTypes.UpperFirstLetters]; //"Integrator page";
            this.pgServicePortals.btnAddClient_Click(null, null);
        }
        /// <summary>
        /// The web services page initializes before navigation; its _webservicesAlreadyLoaded flag
        /// is the one switchTenantChange clears for this page.
        /// </summary>
        private void tlbWebservices_Click(object sender, RoutedEventArgs e)
        {
            this.frameWorkflows.Visibility = Visibility.Collapsed;
            this.frameMain.Visibility = Visibility.Visible;
            this.webservicesPage.InitializeWebservices(true);
            this.frameMain.Navigate(this.webservicesPage);
            this.lblPageTitle.Content = LMC.Word["web_services", LMC.TranslateTypes.UpperFirstLetters]; //"Web Services";
        }
        
        #endregion

        #region "Settings Tools"

        private void tlbGroups_Click(object sender, RoutedEventArgs e)
        {
            this.frameWorkflows.Visibility = Visibility.Collapsed;
            this.frameMain.Visibility = Visibility.Visible;
            this.groupsPage.InitializeGroups(true);
            this.frameMain.Navigate(this.groupsPage);
            this.lblPageTitle.Content = LMC.Word["security_groups", LMC.TranslateTypes.UpperFirstLetters]; //"Security groups";
        }
        /// <summary>
        /// Opens the security groups page with its groups initialized, then triggers the add-group
        /// handler.
        /// </summary>
        private void tlbAddGroup_Click(object sender, RoutedEventArgs e)
        {
            this.frameWorkflows.Visibility = Visibility.Collapsed;
            this.frameMain.Visibility = Visibility.Visible;
            this.groupsPage.InitializeGroups(true);
            this.frameMain.Navigate(this.groupsPage);
            this.lblPageTitle.Content = LMC.Word["security_groups", LMC.TranslateTypes.UpperFirstLetters]; //"Security groups";
            this.groupsPage.btnAddGroup_Click(null, null);
        }      

        /// <summary>
        /// Permissions are reloaded with true before the page is shown; switchTenantChange clears
        /// this page's _alreadyLoaded flag.
        /// </summary>
        private void tlbRolesConfig_Click(object sender, RoutedEventArgs e)
        {
            this.frameWorkflows.Visibility = Visibility.Collapsed;
            this.frameMain.Visibility = Visibility.Visible;
            this.PagePermissions.ReloadPermissions(true);
            this.frameMain.Navigate(this.PagePermissions);
            this.lblPageTitle.Content = LMC.Word["permissions", LMC.TranslateTypes.UpperFirstLetters]; //"Permissions";
        }
        /// <summary>
        /// Selects the basic-settings tab before navigating and loads the basic settings after
        /// navigating. The other pageSettings buttons only switch the tab.
        /// </summary>
        private void tlbGeneralSettings_Click(object sender, RoutedEventArgs e)
        {
            this.frameWorkflows.Visibility = Visibility.Collapsed;
            this.frameMain.Visibility = Visibility.Visible;
            this.pageSettings.SetPage(PGSETTINGS_TAB.TAB_BASICSETTINGS);
            this.frameMain.Navigate(this.pageSettings);
            this.lblPageTitle.Content = LMC.Word["basic_settings", LMC.TranslateTypes.UpperFirstLetters];
            this.pageSettings.LoadBasicSettings();
        }
        /// <summary>
        /// Global variables are loaded before navigation; the folder buttons on the contextual tab
        /// forward to this same page instance.
        /// </summary>
        private void tlbGlobalVariables_Click(object sender, RoutedEventArgs e)
        {
            this.frameWorkflows.Visibility = Visibility.Collapsed;
            this.frameMain.Visibility = Visibility.Visible;
            this.pageGlobalVariables.LoadGlobalVariablesData(true);
            this.frameMain.Navigate(this.pageGlobalVariables);
            this.lblPageTitle.Content = LMC.Word["global_variables", LMC.TranslateTypes.UpperFirstLetters];
        }
        private void tlbScriptsManagement_Click(object sender, RoutedEventArgs e)
        {
            this.frameWorkflows.Visibility = Visibility.Collapsed;
            this.frameMain.Visibility = Visibility.Visible;
            this.pageScriptsManagement.Initialize(true);
            this.frameMain.Navigate(this.pageScriptsManagement);
            this.lblPageTitle.Content = LMC.Word["scripts_management", LMC.TranslateTypes.UpperFirstLetters];
        }
        /// <summary>
        /// Starts SqlEditor.exe from the Administrator folder under the install path read from
        /// settings, and only when that file exists. When it is missing nothing is shown.
        /// </summary>
        private void tlbDatabaseSettings_Click(object sender, RoutedEventArgs e)
        {
            string applicationPath = ServiceInterface.GetSettingValue(SETTING.INSTALLPATH);

            var fileInfo = new System.IO.FileInfo(System.IO.Path.Combine(applicationPath, "Administrator", "SqlEditor.exe"));
            if (fileInfo.Exists)
            {
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(System.IO.Path.Combine(applicationPath, "Administrator", "SqlEditor.exe")));
            }
        }
        /// <summary>
        /// Same settings page, different tab. InitializePages also calls this with null arguments
        /// when isSSL is set.
        /// </summary>
        private void tlbSecuritySettings_Click(object sender, RoutedEventArgs e)
        {
            this.frameWorkflows.Visibility = Visibility.Collapsed;
            this.frameMain.Visibility = Visibility.Visible;
            this.pageSettings.SetPage(PGSETTINGS_TAB.TAB_SECURITY);
            this.frameMain.Navigate(this.pageSettings);
            this.lblPageTitle.Content = LMC.Word["security_settings", LMC.TranslateTypes.UpperFirstLetters];
        }
        /// <summary>
        /// InitializePages calls this with null arguments when the license status is neither Trial
        /// nor Licensed.
        /// </summary>
        private void tlbLicense_Click(object sender, RoutedEventArgs e)
        {
            this.frameWorkflows.Visibility = Visibility.Collapsed;
            this.frameMain.Visibility = Visibility.Visible;
            this.pageSettings.SetPage(PGSETTINGS_TAB.TAB_LICENSE);
            this.frameMain.Navigate(this.pageSettings);
            this.lblPageTitle.Content = LMC.Word["license_settings", LMC.TranslateTypes.UpperFirstLetters];
        }

        #endregion

        #region "Reporting Tools"

        /// <summary>
        /// Page_Loaded is called directly after navigating, so the dashboard runs it on every click
        /// in addition to any Loaded handling.
        /// </summary>
        private void tlbReporting_Click(object sender, RoutedEventArgs e)
        {
            this.frameWorkflows.Visibility = Visibility.Collapsed;
            this.frameMain.Visibility = Visibility.Visible;
            this.frameMain.Navigate(this.dashBoardPage);
            this.dashBoardPage.Page_Loaded(null, null);
            this.lblPageTitle.Content = LMC.Word["dashboard", LMC.TranslateTypes.UpperFirstLetters]; //"Dashboard";
        }
        private void tlbExecutionLogs_Click(object sender, RoutedEventArgs e)
        {
            this.frameWorkflows.Visibility = Visibility.Collapsed;
            this.frameMain.Visibility = Visibility.Visible;
            this.reportingPage.ReloadWorkflowsData(true);
            this.frameMain.Navigate(this.reportingPage);
            this.lblPageTitle.Content = LMC.Word["execution_logs", LMC.TranslateTypes.UpperFirstLetters]; //"Execution Logs";
        }
        /// <summary>
        /// The running workflows and scheduled pages are navigated to without a reload call, so
        /// they show whatever their own loading provides.
        /// </summary>
        private void tlbRunningWorkflows_Click(object sender, RoutedEventArgs e)
        {
            this.frameWorkflows.Visibility = Visibility.Collapsed;
            this.frameMain.Visibility = Visibility.Visible;
            this.frameMain.Navigate(this.runningWorkflowsPage);
            this.lblPageTitle.Content = LMC.Word["running_workflows", LMC.TranslateTypes.UpperFirstLetters]; //"Running Workflows";
        }
        /// <summary>
        /// Agent data is initialized before navigation; switchTenantChange clears this page's
        /// _alreadyLoaded flag on a tenant switch.
        /// </summary>
        private void tlbExecutionAgents_Click(object sender, RoutedEventArgs e)
        {
            this.frameWorkflows.Visibility = Visibility.Collapsed;
            this.frameMain.Visibility = Visibility.Visible;
            this.executionAgentsPage.InitilializeData(true);
            this.frameMain.Navigate(this.executionAgentsPage);
            this.lblPageTitle.Content = LMC.Word["execution_groups_and_agents", LMC.TranslateTypes.UpperFirstLetters]; //"Execution Groups and Agents";
        }
        private void tlbScheduledWfs_Click(object sender, RoutedEventArgs e)
        {
            this.frameWorkflows.Visibility = Visibility.Collapsed;
            this.frameMain.Visibility = Visibility.Visible;
            this.frameMain.Navigate(this.scheduledPage);
            this.lblPageTitle.Content = LMC.Word["scheduled_tasks", LMC.TranslateTypes.UpperFirstLetters];
        } 
        /// <summary>
        /// The title here is a fixed English string rather than a translated one.
        /// </summary>
        private void tlbSesssions_Click(object sender, RoutedEventArgs e)
        {
            this.frameWorkflows.Visibility = Visibility.Collapsed;
            this.frameMain.Visibility = Visibility.Visible;
            this.frameMain.Navigate(this.pgSessions);
            this.lblPageTitle.Content = "Admin Sessions";
        }

        #endregion

        #region "Help Tools"

        /// <summary>
        /// The about dialog is modal, so the main window stays inactive until it closes.
        /// </summary>
        private void tlbAbout_Click(object sender, RoutedEventArgs e)
        {
            var aboutDialog = new dlgAbout();
            aboutDialog.ShowDialog();
        }
        /// <summary>
        /// The documentation window is modeless (Show), so this window deactivates and may blur.
        /// The Closed handler, subscribed after Show, clears the blur when the window closes.
        /// </summary>
        private void tlbDocumentation_Click(object sender, RoutedEventArgs e)
        {
            var doc = new dlgDocumentation();
            doc.Show();
            doc.Closed += doc_Closed;
        }
        private void doc_Closed(object sender, EventArgs e)
        {
            this.ClearEffect();
        }
        /// <summary>
        /// Starts PlatformHealth.exe from the install path, if present, with the argument
        /// "AccentName " followed by the current accent name.
        /// </summary>
        private void tlbPHealth_Click(object sender, RoutedEventArgs e)
        {
            string applicationPath = ServiceInterface.GetSettingValue(SETTING.INSTALLPATH);

            var fileInfo = new System.IO.FileInfo(System.IO.Path.Combine(applicationPath, "Administrator", "PlatformHealth.exe"));
            if (fileInfo.Exists)
            {
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(System.IO.Path.Combine(applicationPath, "Administrator", "PlatformHealth.exe"), "AccentName " + GlobalData.Instance.AccentName));
            }
        }

        #endregion

        /// <summary>
        /// The modal role dialog runs first, and the roles page is reloaded and shown afterwards
        /// whatever the dialog result was. The title is a fixed English string.
        /// </summary>
        private void FSM_NewRole()
        {
            var dlg = new dlgRole();
            dlg.ShowDialog();

            this.frameWorkflows.Visibility = Visibility.Collapsed;
            this.frameMain.Visibility = Visibility.Visible;
            this.pgRoles.LoadApprovalRoles(true);
            this.frameMain.Navigate(this.pgRoles);
            this.lblPageTitle.Content = "Approval Roles";
        }

        #region "Workflow Tools"

        private void tlbWorkflowUp_Click(object sender, RoutedEventArgs e)
        {

        }
        private void tlbWorkflowDown_Click(object sender, RoutedEventArgs e)
        {

        }
        /// <summary>
        /// The contextual workflow and category buttons only forward to the matching workflowsPage
        /// handler with null sender and arguments.
        /// </summary>
        private void tlbWorkflowAssign_Click(object sender, RoutedEventArgs e)
        {
            this.workflowsPage.ui_menuTimestampAssignCategory_Click(null, null);
        }
        private void tlbWorkflowEdit_Click(object sender, RoutedEventArgs e)
        {
            this.workflowsPage.W_btnEditWorkflow_Click(null, null);
        }
        private void tblStageToFlowsterInstance_Click(object sender, RoutedEventArgs e)
        {
            this.workflowsPage.ui_menuStageToFlowsterInstance_Click(null, null);
        }
        private void tlbWorkflowDelete_Click(object sender, RoutedEventArgs e)
        {
            this.workflowsPage.W_btnDelWorkflow_Click(null, null);
        }
        private void tlbWorkflowExport_Click(object sender, RoutedEventArgs e)
        {
            this.workflowsPage.ui_menuExportClick(null, null);
        }
        private void tlbWorkflowCheckOutRO_Click(object sender, RoutedEventArgs e)
        {
            this.workflowsPage.ui_menuCheckoutReadOnlyClick(null, null);
        }
        private void tlbWorkflowCheckOut_Click(object sender, RoutedEventArgs e)
        {
            this.workflowsPage.ui_menuCheckoutClick(null, null);
        }

        #endregion

        #region "Category Tools"

        private void tlbCategoryUp_Click(object sender, RoutedEventArgs e)
        {
            this.workflowsPage.ui_menuCategoryMoveUp_Click(null, null);
        }
        private void tlbCategoryDown_Click(object sender, RoutedEventArgs e)
        {
            this.workflowsPage.ui_menuCategoryMoveDown_Click(null, null);
        }
        private void tlbCategoryAdd_Click(object sender, RoutedEventArgs e)
        {
            this.workflowsPage.ui_menuCategoryAddNew_Click(null, null);
        }
        private void tlbCategoryEdit_Click(object sender, RoutedEventArgs e)
        {
            this.workflowsPage.ui_menuCategoryEdit_Click(null, null);
        }
        private void tlbCategoryRemove_Click(object sender, RoutedEventArgs e)
        {
            this.workflowsPage.ui_menuCategoryDelete_Click(null, null);
        }
        private void tlbCategoryAddWorkflow_Click(object sender, RoutedEventArgs e)
        {
            this.workflowsPage.ui_menuCategoryNewWorkflow_Click(null, null);
        }
        private void tlbCategoryImportWorkflow_Click(object sender, RoutedEventArgs e)
        {
            this.workflowsPage.ui_menuCategoryImportWorkflow_Click(null, null);
        }
        private void tlbCategoryExportWorkflow_Click(object sender, RoutedEventArgs e)
        {
            this.workflowsPage.ui_menuCategoryExport_Click(null, null);
        }

        #endregion

        #region "Approval Roles Tools"

        /// <summary>
        /// The approval-role contextual buttons forward to pgRoles, the same instance the roles
        /// page shows.
        /// </summary>
        private void tlbApprovalRoleNew_Click(object sender, RoutedEventArgs e)
        {
            this.pgRoles.Button_Click_new(null, null);
        }
        private void tlbApprovalRoleEdit_Click(object sender, RoutedEventArgs e)
        {
            this.pgRoles.Button_Click_edit(null, null);
        }
        private void tlbApprovalRoleDelete_Click(object sender, RoutedEventArgs e)
        {
            this.pgRoles.Button_Click_delete(null, null);
        }

        #endregion

        #region "Security Groups Tools"

        /// <summary>
        /// The security-group contextual buttons forward to groupsPage handlers.
        /// </summary>
        private void tlbGroupAddChild_Click(object sender, RoutedEventArgs e)
        {
            this.groupsPage.btnAddUser_Click(null, null);
        }
        private void tlbDeleteGroup_Click(object sender, RoutedEventArgs e)
        {
            this.groupsPage.btnDeleteSelected_Click(null, null);
        }

        #endregion

        #region "Client Apps Tools"

        /// <summary>
        /// The client-app contextual buttons forward to pgServicePortals, the instance the
        /// integrator page shows.
        /// </summary>
        private void tlbRemoveClient_Click(object sender, RoutedEventArgs e)
        {
            this.pgServicePortals.btnRemoveClient_Click(null, null);
        }
        private void tlbClientSettingAdd_Click(object sender, RoutedEventArgs e)
        {
            this.pgServicePortals.btnAddSetting_Click(null, null);
        }
        private void tlbClientSettingRemove_Click(object sender, RoutedEventArgs e)
        {
            this.pgServicePortals.btnRemoveSetting_Click(null, null);
        }
        private void tlbClientEditRights_Click(object sender, RoutedEventArgs e)
        {
            this.pgServicePortals.btnEditRights_Click(null, null);
        }

        #endregion 

        /// <summary>
        /// Depth-first, pre-order walk of the visual tree that collects every descendant of type T
        /// at any depth, excluding parent itself. Example: parent has children A and C, and A has
        /// child B, all DockPanels, so the list is A, B, C. It only sees elements whose templates
        /// are already applied, so before the first layout it may return an empty list.
        /// </summary>
        public List<T> GetChildrenOfType<T>(DependencyObject parent) where T : DependencyObject
        {
            var finalList = new List<T>();
            var childrenCount = VisualTreeHelper.GetChildrenCount(parent);
            for (var i = 0; i < childrenCount; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                if (child is T)
                    finalList.Add((T)child);
                finalList.AddRange(GetChildrenOfType<T>(child));
            }
            return finalList;
        }

        /// <summary>
        /// Reacts only to height changes: a minimized ribbon hides the page title, and any other
        /// height shows it again.
        /// </summary>
        private void uiribbonControl_SizeChanged( object sender, SizeChangedEventArgs e )
        {
            if ( e.HeightChanged )
            {
                if ( uiribbonControl.IsMinimized )
                {
                    lblPageTitle.Visibility = Visibility.Collapsed;
                    return;
                }
                lblPageTitle.Visibility = Visibility.Visible;
            }

        }
        /// <summary>
        /// Load sequence: theme, ribbon tweak, pages, permissions, timer, title size, session
        /// count, then the source-cleaning thread. Pages and Permission must already be prepared,
        /// because InitializePages navigates to workflowsPage and ApplyPermission reads Permission.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);

            // Collapses the last DockPanel in the depth-first walk of the ribbon's visual tree.
            // Last throws InvalidOperationException if the ribbon template contains no DockPanel.
            var theScrollBar = GetChildrenOfType<DockPanel>(uiribbonControl).Last();
            theScrollBar.Visibility = Visibility.Collapsed;

            // InitializePages runs before ApplyPermission, so permission-driven frame changes,
            // such as a missing WorkflowPage permission, override the default workflows view.
            InitializePages();
            this.ApplyPermission();

            // The timer ticks every minute on the UI thread. The direct call does the first
            // license refresh immediately instead of a minute later.
            var dispatcherTimer = new System.Windows.Threading.DispatcherTimer();
            dispatcherTimer.Tick += new EventHandler(dispatcherTimer_Tick);
            dispatcherTimer.Interval = new TimeSpan(0, 1, 0);
            dispatcherTimer.Start();
            dispatcherTimer_Tick(null, null);

            // Primary screens up to 1440 units wide get a 16-point page title.
            if (SystemParameters.PrimaryScreenWidth <= 1440)
                this.lblPageTitle.FontSize = 16;

            // Counts sessions whose Status contains the literal in-progress text; the same query
            // runs when the active-sessions panel is clicked.
            lbl_wndMainActiveSessions.Content = ServiceInterface.GetAdminSessions().Where(x => x.Status.Contains("Session is currently in progress")).ToList().Count;
            

            // CleanSources runs on its own thread. A new Thread is a foreground thread by default,
            // so the process does not end until the thread finishes.
            Thread cleanThread = new Thread(CleanSources);
            cleanThread.Start();
        }

        /// <summary>
        /// Repeats fetch-and-clean until a fetch returns nothing, or until the number fetched
        /// equals the number of distinct ids that have failed so far. Example: 5 fetched and 2
        /// throw; if the next fetch returns 2, the counts match and the loop stops. The stop test
        /// compares counts only. Each successful item gets its encrypted cleaned source and is
        /// saved. Any exception from the fetch itself ends the whole run and is logged.
        /// </summary>
        private static void CleanSources()
        {
            try
            {
                List<WorkflowTimestamp> wfTimestamps = new List<WorkflowTimestamp>();
                List<int> failedTimestamps = new List<int>();
                do
                {
                    wfTimestamps = ServiceInterface.GetNotCleanedWfTimestamps(true);
                    if (failedTimestamps.Count == wfTimestamps.Count)
                        break;

                    foreach (WorkflowTimestamp wf in wfTimestamps)
                    {
                        try
                        {
                            wf.CleanedSource = ServiceInterface.GetAndEncryptCleanedSource(wf.Source.ToString());
                            ServiceInterface.EditWorkflowTimestamp(wf);
                        }
                        catch (Exception ex)
                        {
                            // Each failed id is recorded once, so the same timestamp failing on
                            // several passes does not inflate the failure count used by the stop
                            // test.
                            if (!failedTimestamps.Contains(wf.ID_Timestamp))
                                failedTimestamps.Add(wf.ID_Timestamp);
                            Logging.LogException(ex, "Cleaning sources error");
                        }
                    }
                }
                while (wfTimestamps.Any());
                wfTimestamps = null;
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "Cleaning sources error main");
            }
        }
        
        /// <summary>
        /// More than one tenant shows the switcher and its label, filled with tenant id to name
        /// pairs. Any tenant at all shows the Tenants button. ShowTenantsSwitch forces the license
        /// and tenants buttons visible, and super admins always get the license button.
        /// ApplyPermission calls this first, so its later License check can still collapse the
        /// license button.
        /// </summary>
        public void RefreshTenantsView()
        {

            int tenantCount = ServiceInterface.GetTenantsCount();

            if (tenantCount > 1)
            {
                this.switchTenantDrpBtn.Visibility = Visibility.Visible;
                lblActiveTenant.Visibility = Visibility.Visible;
                Dictionary<int, string> dictionary = ServiceInterface.GetTenants().ToDictionary(x => x.ID, x => x.Name);
                this.switchTenantDrpBtn.ItemsSource = dictionary;
                this.switchTenantDrpBtn.Items.Refresh();
                // The index is the position of the current tenant id in the dictionary's key
                // order. Example: ids 1, 2, 3 with tenantId 3 give index 2. Only an index above
                // zero sets autoChange. Setting SelectedIndex raises switchTenantChange, which
                // then skips the switch and clears the flag.
                firstSelectedIndex = dictionary.Keys.ToList().IndexOf(GlobalData.Instance.tenantId);
                if (firstSelectedIndex > 0)
                    GlobalData.Instance.autoChange = true;
                this.switchTenantDrpBtn.SelectedIndex = firstSelectedIndex;
            }
            else
            {
                this.switchTenantDrpBtn.Visibility = Visibility.Collapsed;
                lblActiveTenant.Visibility = Visibility.Collapsed;
            }

            if (tenantCount > 0)
            {
                ui_TenantsBtn.Visibility = Visibility.Visible;
            }
            else
            {
                ui_TenantsBtn.Visibility = Visibility.Collapsed;
            }

            if (ServiceInterface.ShowTenantsSwitch())
            {
                this.ui_LicenseBtn.Visibility = Visibility.Visible;
                this.ui_TenantsBtn.Visibility = Visibility.Visible;
            }

            if (ServiceInterface.UserIsSuperAdmin())
            {
                this.ui_LicenseBtn.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Every tick reloads the license into GlobalData, tests the service connection and sets
        /// the window title from the license status. Any status without its own case gets the plain
        /// title. The workflow-limit checks and InitializePages read the license this tick stores.
        /// </summary>
        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            GlobalData.Instance.License = ServiceInterface.GetLicense();

            ServiceInterface.TestConnection();

            switch (GlobalData.Instance.License.Status)
            {
                case Constants.LicenseStatus.Licensed:
                    this.Title = "FLOWSTER STUDIO - Administrator - Licensed";
                    break;

                case Constants.LicenseStatus.Trial:
                    this.Title = "FLOWSTER STUDIO - Administrator - Trial";
                    break;

                case Constants.LicenseStatus.Unlicensed:
                    this.Title = "FLOWSTER STUDIO - Administrator - Unlicensed";
                    break;

                case Constants.LicenseStatus.UnlicensedBad:
                    this.Title = "FLOWSTER STUDIO - Administrator - Unlicesed corrupt";
                    break;

                case Constants.LicenseStatus.UnlicensedLimitMaxWorkflowsReached:
                    this.Title = "FLOWSTER STUDIO - Administrator - Unlicensed limit reached";
                    break;

                case Constants.LicenseStatus.UnlicensedOperationsLimitReached:
                    this.Title = "FLOWSTER STUDIO - Administrator - Unlicensed operations limit reached";
                    break;

                case Constants.LicenseStatus.UnlicensedTasksLimitReached:
                    this.Title = "FLOWSTER STUDIO - Administrator - Unlicensed tasks limit reached";
                    break;

                case Constants.LicenseStatus.UnlicensedNoFilePresent:
                    this.Title = "FLOWSTER STUDIO - Administrator - Unlicensed - No file present";
                    break;

                default:
                    this.Title = "FLOWSTER STUDIO - Administrator";
                    break;
            }
        }
        /// <summary>
        /// Activation always removes the blur and the overlay, including after a modal dialog
        /// closes.
        /// </summary>
        private void window_Activated(object sender, EventArgs e)
        {
            ClearEffect();
        }
        /// <summary>
        /// Blurs only when more than one MetroWindow is open, a count that includes this window.
        /// Switching to an unrelated application with no dialog open leaves the window clear.
        /// </summary>
        private void window_Deactivated(object sender, EventArgs e)
        {
            if (Application.Current.Windows.OfType<MetroWindow>().Count() > 1)
                ApplyEffect();
        }
        /// <summary>
        /// A radius-4 blur plus a visible overlay that covers the window content while another
        /// window has focus.
        /// </summary>
        private void ApplyEffect()
        {
            var blur = new System.Windows.Media.Effects.BlurEffect();
            blur.Radius = 4.0;
            this.UI_OverlayDisable.Visibility = Visibility.Visible;
            this.Effect = blur;
        }
        private void ClearEffect()
        {
            this.UI_OverlayDisable.Visibility = Visibility.Collapsed;
            this.Effect = null;
        }

        /// <summary>
        /// Forces software rendering for this window's HWND, which exists at this point. The base
        /// call comes after the change.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            HwndSource hwndSource = PresentationSource.FromVisual(this) as HwndSource;
            if (hwndSource != null)
            {
                hwndSource.CompositionTarget.RenderMode = RenderMode.SoftwareOnly;
            }
            base.OnSourceInitialized(e);
        }
        /// <summary>
        /// If designers are open, a No answer cancels the close and leaves everything running.
        /// Otherwise the designers are closed, and the admin session is ended when its id is not
        /// -1.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (DesignerCommunication.designers_Openned())
            {
                if (MessageBox.Show(LMC.Word["MG314", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.YesNo) == MessageBoxResult.No)
                {
                    e.Cancel = true;
                    return;
                }
            }

            DesignerCommunication.designers_Close();
            if (GlobalData.Instance.sessionID != -1)
                ServiceInterface.EndSession(GlobalData.Instance.sessionID);
        }
        /// <summary>
        /// Saves the workflow tree when the frame's current content is pgWorkflows, then hides the
        /// contextual tabs on every navigation, whatever page is next.
        /// </summary>
        private void frameMain_Navigating(object sender, NavigatingCancelEventArgs e)
        {
            if (sender is Frame)
            {
                var obj = sender as Frame;
                if (obj.NavigationService.Content is pgWorkflows)
                {
                    this.workflowsPage.SaveTree();
                }
            }

            this.HideAllContextRibbon();
        }   

        /// <summary>
        /// F5 refreshes both frames, whichever one is visible.
        /// </summary>
        private void frame_keyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {

            if (e.Key == Key.F5)
            {
                this.frameMain.NavigationService.Refresh();
                this.frameWorkflows.NavigationService.Refresh();
            }
        }
        private void tlbCategoryAddSub(object sender, RoutedEventArgs e)
        {
            this.workflowsPage.ui_menuSubCategoryAddNew_Click(null, null);
        }

        private void tlbCategoryExp(object sender, RoutedEventArgs e)
        {
            this.workflowsPage.ui_menuCategoryExport_Click(null, null);
        }

        /// <summary>
        /// Focus clears the menu's items and shows menuRight. Losing focus adds one placeholder
        /// object back and hides menuRight again.
        /// </summary>
        private void ui_NewMenu_GotFocus(object sender, RoutedEventArgs e)
        {
            ui_NewMenu.Items.Clear();
            this.menuRight.Visibility = Visibility.Visible;
        }

        private void ui_NewMenu_LostFocus(object sender, RoutedEventArgs e)
        {
            this.ui_NewMenu.Items.Add(new object());
            this.menuRight.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// The folder contextual buttons forward to pageGlobalVariables.
        /// </summary>
        private void tlbFolderAdd_Click(object sender, RoutedEventArgs e)
        {
            this.pageGlobalVariables.btnAddFolder_Click(null, null);
        }

        private void tlbFolderSubFolderAdd_Click(object sender, RoutedEventArgs e)
        {
            this.pageGlobalVariables.ui_fldContext_AddSubFolder(null, null);
        }

        private void tlbFolderGlobalVarAdd_Click(object sender, RoutedEventArgs e)
        {
            this.pageGlobalVariables.ui_fldContext_AddVariable(null, null);
        }

        private void tlbCategoryAddRights(object sender, RoutedEventArgs e)
        {
            this.workflowsPage.ui_MenuItemAssignRightsTimestamp_Click(null, null);
        }

        /// <summary>
        /// The script contextual buttons forward to pageScriptsManagement, whose ribbon layout
        /// ShowForFolder, ShowForScript and ShowForVersion switch.
        /// </summary>
        private void tlbScriptFolderAdd_Click(object sender, RoutedEventArgs e)
        {
            this.pageScriptsManagement.btnAddFolder_Click(null, null);
        }

        private void tlbScriptFolderSubFolderAdd_Click(object sender, RoutedEventArgs e)
        {
            this.pageScriptsManagement.ui_fldContext_AddSubFolder(null, null);
        }

        private void tlbScriptFolderScriptAdd_Click(object sender, RoutedEventArgs e)
        {
            this.pageScriptsManagement.ui_fldContext_AddScript(null, null);
        }

        /// <summary>
        /// Domains are reloaded before navigation; the title is a fixed English string.
        /// </summary>
        private void ui_DomainsBtn_Click(object sender, RoutedEventArgs e)
        {
            this.frameWorkflows.Visibility = Visibility.Collapsed;
            this.frameMain.Visibility = Visibility.Visible;
            this.pgDomains.ReloadDomains(true);
            this.frameMain.Navigate(this.pgDomains);
            this.lblPageTitle.Content = "Domains";
        }

        /// <summary>
        /// The tenants page is navigated to without any reload call.
        /// </summary>
        private void ui_TenantsBtn_Click(object sender, RoutedEventArgs e)
        {
            this.frameWorkflows.Visibility = Visibility.Collapsed;
            this.frameMain.Visibility = Visibility.Visible;

            this.frameMain.Navigate(this.pgTenants);
            this.lblPageTitle.Content = LMC.Phrase["Tenants"];
        }

        /// <summary>
        /// Remembers the language before the dialog and shows an info message only when OK was
        /// pressed and the language type changed. Labels are not re-translated here.
        /// </summary>
        private void ui_LanguageBtn_Click(object sender, RoutedEventArgs e)
        {
            string LangType = LMC.LanguageType;
            dlgInternalization d = new dlgInternalization();
            if (d.ShowDialog().Value) //User pressed Ok button
            {
                if (LangType != d.LanguageType)
                    MessageBox.Show(LMC.Word["settings_error_msg65893", LMC.TranslateTypes.UpperFirstLetters], "Info", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        private void ui_CloneBtn(object sender, RoutedEventArgs e)
        {
            this.workflowsPage.ui_menuCloneWorkflow_Click(null, null);
        }

        private void tlbWorkflowCompare_Click(object sender, RoutedEventArgs e)
        {
            this.workflowsPage.ui_menuWorkflowCompare_Click(null, null);
        }

        /// <summary>
        /// Recounts in-progress admin sessions with the same query used at load.
        /// </summary>
        private void stack_ActiveSessions_OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            lbl_wndMainActiveSessions.Content = ServiceInterface.GetAdminSessions().Where(x => x.Status.Contains("Session is currently in progress")).ToList().Count;
        }

        /// <summary>
        /// Turns on App.mainView's progress ring and updates the user's groups on a
        /// BackgroundWorker thread. The completion handler turns the ring off.
        /// </summary>
        private void stack_RefreshRights_MouseDown(object sender, MouseButtonEventArgs e)
        {
            App.mainView.progressRing.IsActive = true;
            BackgroundWorker bgw = new BackgroundWorker();
            bgw.DoWork += bgw_DoWork;
            bgw.RunWorkerCompleted += bgw_RunWorkerCompleted;
            bgw.RunWorkerAsync();
        }

        /// <summary>
        /// The ring is switched off through the application dispatcher at Background priority.
        /// </summary>
        void bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                App.mainView.progressRing.IsActive = false;
            }), System.Windows.Threading.DispatcherPriority.Background);
        }

        void bgw_DoWork(object sender, DoWorkEventArgs e)
        {
            ServiceInterface.UpdateGroupsForUser();
        }

        /// <summary>
        /// Ignored while autoChange is set by RefreshTenantsView. On a user choice it stores the
        /// new tenant id, clears each page's loaded flag, refreshes both frames and reapplies the
        /// accent color. autoChange is cleared on every call.
        /// </summary>
        private void switchTenantChange(object sender, SelectionChangedEventArgs e)
        {
            if (!GlobalData.Instance.autoChange)
            {
                var item = (KeyValuePair<int, string>)switchTenantDrpBtn.SelectedItem;
                int selectedTenantID = item.Key;
                GlobalData.Instance.tenantId = selectedTenantID;


                MessageBox.Show(LMC.Phrase["Selected tenant Database is now active. Press ok to refresh the data."]);

                // Clearing these flags makes each page load its data again against the newly
                // selected tenant.
                pgServicePortals._alreadyLoaded = false;
                pgRoles._alreadyLoadedApprovalRoles = false;
                pgDomains._alreadyLoaded = false;
                executionAgentsPage._alreadyLoaded = false;
                pageGlobalVariables._alreadyLoaded = false;
                groupsPage._alreadyLoaded = false;
                PagePermissions._alreadyLoaded = false;
                pageScriptsManagement._alreadyLoaded = false;
                webservicesPage._webservicesAlreadyLoaded = false;
                this.frameMain.NavigationService.Refresh();
                this.frameWorkflows.NavigationService.Refresh();

                // Accent color precedence: the user's color, then the tenant's accent setting,
                // then accentColor from settings.json under the common application data folder,
                // and finally "Green". A non-empty value at any step stops the search.
                string strTenantColor = ServiceInterface.GetSettingValue(SETTING.tenantAccentColor);
                string strUserColor = ServiceInterface.GetUserColor();
                if (strUserColor != "")
                    GlobalData.Instance.AccentName = strUserColor;
                else
                {
                    if (strTenantColor != "")
                        GlobalData.Instance.AccentName = strTenantColor;
                    else
                    {
                        string filePath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions", "Flowster Studio", "Administrator", "settings.json");
                        if (File.Exists(filePath))
                        {
                            using (StreamReader file = new StreamReader(filePath))
                            {
                                var json = file.ReadToEnd();
                                var jsonObj = Newtonsoft.Json.JsonConvert.DeserializeObject<Item>(json);
                                GlobalData.Instance.AccentName = jsonObj.accentColor.ToString();
                            }
                        }
                        else
                            GlobalData.Instance.AccentName = "Green";

                    }
                }

                // First throws InvalidOperationException when no accent has the chosen name, for
                // example an unknown color stored in settings.
                var theme = ThemeManagerModified.Accents
                    .First(x => x.Name == GlobalData.Instance.AccentName);

                AppTheme themex = ThemeManagerModified.GetAppTheme("BaseLight");

                ThemeManagerModified.ChangeAppStyle(Application.Current, theme, themex);

                // The style is applied both to the application and to App.mainView, and then the
                // main view's frames are refreshed.
                ThemeManagerModified.ChangeAppStyle(App.mainView, theme, themex);
                App.mainView.frameMain.Refresh();
                App.mainView.frameWorkflows.Refresh();
            }
            // Cleared on every call, so only the one selection change after RefreshTenantsView is
            // skipped.
            GlobalData.Instance.autoChange = false;
        }

        private void tlbScriptVersionAdd_Click(object sender, RoutedEventArgs e)
        {
            this.pageScriptsManagement.ui_fldContext_AddVersion(null, null);

        }

        private void tlbScriptImport_Click(object sender, RoutedEventArgs e)
        {
            this.pageScriptsManagement.ui_fldContext_ImportScript(null, null);

        }

        private void tlbScriptExport_Click(object sender, RoutedEventArgs e)
        {
            this.pageScriptsManagement.ui_fldContext_ExportScript(null, null);

        }
        /// <summary>
        /// The high availability dialog is modal; nothing is refreshed when it closes.
        /// </summary>
        private void ui_HighAvailabilityBtn_Click(object sender, RoutedEventArgs e)
        {
            dlgHighAvailability d = new dlgHighAvailability();
            d.ShowDialog();
        }

        /// <summary>
        /// The appearance dialog is modal; nothing here reapplies the theme after it closes.
        /// </summary>
        private void ui_AppearanceBtn_Click(object sender, RoutedEventArgs e)
        {
            dlgAppearance a = new dlgAppearance();
            a.ShowDialog();
        }

        /// <summary>
        /// Selects the engines tab of pageSettings before navigating, the same pattern as the
        /// security and license buttons.
        /// </summary>
        private void ui_Engines_Click(object sender, RoutedEventArgs e)
        {
            this.frameWorkflows.Visibility = Visibility.Collapsed;
            this.frameMain.Visibility = Visibility.Visible;
            this.pageSettings.SetPage(PGSETTINGS_TAB.TAB_ENGINES);
            this.frameMain.Navigate(this.pageSettings);
            this.lblPageTitle.Content = LMC.Word["engines", LMC.TranslateTypes.UpperFirstLetters];
        }
        
        /// <summary>
        /// The instances page is shown without a reload call; the buttons below forward its folder
        /// and instance actions.
        /// </summary>
        private void tlbFlowsterInstances_Click(object sender, RoutedEventArgs e)
        {
            this.frameWorkflows.Visibility = Visibility.Collapsed;
            this.frameMain.Visibility = Visibility.Visible;
            this.frameMain.Navigate(this.pageFlowsterInstances);
            this.lblPageTitle.Content = LMC.Phrase["Flowster instances"];
        }

        private void lblEditF_Click(object sender, RoutedEventArgs e)
        {
            this.pageFlowsterInstances.headerEditFolder_Click(null, null);
        }

        private void lblDeleteF_Click(object sender, RoutedEventArgs e)
        {
            this.pageFlowsterInstances.btnDeleteSelected_Click(null, null);
        }

        private void lblAddSf_Click(object sender, RoutedEventArgs e)
        {
            this.pageFlowsterInstances.headerAddSubFolder_Click(null, null);
        }

        private void lblAddI_Click(object sender, RoutedEventArgs e)
        {
            this.pageFlowsterInstances.headerAddinstance_Click(null, null);

        }

        private void lblEditFInstance_Click(object sender, RoutedEventArgs e)
        {
            this.pageFlowsterInstances.headerEditInstance_Click(null, null);
        }

        private void lblDeleteFInstance_Click(object sender, RoutedEventArgs e)
        {
            this.pageFlowsterInstances.headerDeleteInstance_Click(null, null);

        }
        
    }
}
