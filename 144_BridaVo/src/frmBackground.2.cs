/*
 * Sets up the setup wizard's main window. The constructor first loads each setting into a private
 * field, using a registry value from Utils.GetFSRegistryValue when one exists and a built-in
 * default otherwise. It then creates the controls and copies those fields into them. Whether the
 * machine is in a domain decides if the LDAP and domain superadmin options are usable. One of
 * three paths follows: maintenance mode opens the maintenance tab and may force an uninstall; an
 * upgrade works out which features were installed before and re-reads database and endpoint
 * settings; a new install fills each page with defaults.
 */
using NorreLor;
using NorreLor.ViewModels;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace BridaVo
{
    public partial class frmBackground : Form
    {
        /// <summary>
        /// All field defaults are assigned before InitializeComponent, and all control work comes
        /// after it, so the fields already hold their final starting values when the controls are
        /// filled from them.
        /// </summary>
        public frmBackground()
        {
            // The setup type starts as "installnew" on every construction. The non-upgrade branch
            // at the end tests this value, so with nothing changing it in between, that branch
            // always fills the controls with new-install defaults.
            _setupType = "installnew";
            _ipCount = 1;
            _currentUser = SystemOperations.GetCurrentUser();
            // Each feature flag is on only when its registry value is exactly "1". The default
            // "0", a missing key or any other text leaves the feature off.
            _featureCore = Utils.GetFSRegistryValue("FEATURE_CORE", "0") == "1";
            _featureDesigner = Utils.GetFSRegistryValue("FEATURE_DESIGNER", "0") == "1";
            _featureExecutionAgent = Utils.GetFSRegistryValue("FEATURE_EXECUTIONAGENT", "0") == "1";
            _featureWebPortal = Utils.GetFSRegistryValue("FEATURE_WEBPORTAL", "0") == "1";
            _featureWebApps = Utils.GetFSRegistryValue("FEATURE_WEBAPPS", "0") == "1";
            // The extra-engine flag has two sources. For example, CMP_ExtraEngine "0" together
            // with EngineType "Existing" still gives true, because the engine type is lowercased
            // before it is compared with "existing".
            _featureExtraEngine = Utils.GetFSRegistryValue("CMP_ExtraEngine", "0") == "1" || Utils.GetFSRegistryValue("EngineType", "new").ToLower() == "existing";
            // The four maintenance feature lists start empty and are not filled by this
            // constructor.
            _maintenanceFeaturesInitialSnapshot = new List<string>();
            _maintenanceFeaturesToBeRemoved = new List<string>();
            _maintenanceFeaturesToBeAdded = new List<string>();
            _maintenanceFeaturesToBeReinstalled = new List<string>();
            // The legacy flags all start false. Only the upgrade path below, for an installed
            // engine older than 5.0, can set them to true.
            _legacyFeatureCore = false;
            _legacyFeatureAdministrator = false;
            _legacyFeatureExecutionAgent = false;
            _legacyFeaturePortal = false;
            _legacyFeatureWebApps = false;
            _legacyExtraEngine = false;
            // The SQL instance falls back to whatever Utils.CurrentMachineSqlInstance returns for
            // the "SQLSERVER[\\INSTANCE]" pattern. The upgrade path compares against that same
            // call to decide whether a stored instance is only this default.
            _sqlServerInstance = Utils.GetFSRegistryValue("SqlServerInstance", Utils.CurrentMachineSqlInstance("SQLSERVER[\\INSTANCE]"));
            _sqlAuthentication = Utils.GetFSRegistryValue("SqlAuthentication", "windows");
            _mainDatabaseName = Utils.GetFSRegistryValue("MainDatabaseName", "FlowsterMain");
            _tenantDatabaseName = Utils.GetFSRegistryValue("TenantDatabaseName", "FlowsterTenant");
            _mainDBExists = false;
            _tenantDBExists = false;
            _existingDbType = "0";
            _superAdminExists = false;
            _superadminType = "custom";
            // The superadmin pair starts as two empty strings, alongside a superadmin type of
            // "custom".
            _superadminDuo = new ValueTuple<string, string>(string.Empty, string.Empty);
            _dbExists = 0;
            _tenantName = Utils.GetFSRegistryValue("TenantName", "DefaultTenant");
            // Votes and every port below are kept as strings, not numbers. They go straight into
            // text boxes, and no range check is made here.
            _votes4Active = Utils.GetFSRegistryValue("VotesForActive", "1");
            _restApiPortHttp = Utils.GetFSRegistryValue("RestApiPortHttp", "5500");
            _restApiPortHttps = Utils.GetFSRegistryValue("RestApiPortHttps", "5501");
            _compatibilityPort = Utils.GetFSRegistryValue("CompatibilityPort", "5900");
            _loggingPort = Utils.GetFSRegistryValue("LoggingPort", "5800");
            _eventPort = Utils.GetFSRegistryValue("EventPort", "5400");
            _instanceExists = false;
            // Each view-model field gets a fresh, empty instance. Only the name, description and
            // port fields next to it receive registry or default values.
            _restApiInfo = new WebPortalInstallerVM();
            _restAPIClientName = Utils.GetFSRegistryValue("RestApiClientName", "FSRestAPI");
            _restAPIClientDesc = Utils.GetFSRegistryValue("RestApiClientDescription", "Flowster Studio RestAPI Client");
            // The REST API client user starts as the current user. Its password and hash start
            // empty.
            _restAPIClientUser = SystemOperations.GetCurrentUser();
            _restAPIClientPassword = string.Empty;
            _restAPIClientHash = string.Empty;
            _firstFlowsterInstance = new FlowsterInstanceVM();
            _flowsterInstanceName = Utils.GetFSRegistryValue("FlowsterInstanceName", "DefaultFSInstance");
            _flowsterInstanceDesc = Utils.GetFSRegistryValue("FlowsterInstanceDescription", "Default Flowster Studio instance");
            _flowsterInstanceFolderName = Utils.GetFSRegistryValue("FlowsterInstanceFolderName", "DefaultFSInstanceFolder");
            _flowsterInstanceFolderDesc = Utils.GetFSRegistryValue("FlowsterInstanceFolderDescription", "Default Flowster Studio instance folder");
            _centralizedRepoPath = Utils.GetFSRegistryValue("CentralizedRepositoryPath", "c:\\CentralizedRepositoryPath");
            _executionAgentData = new ExecutionAgentInstallerVM();
            // The registry value is read up to three times with the same default. If it is empty
            // or "0", the name becomes the hostname plus "_ExGrp". For example, on host APP01 with
            // no key set, the name is "APP01_ExGrp"; a stored "0" gives the same result.
            _executionGroupName = ((!string.IsNullOrEmpty(Utils.GetFSRegistryValue("ExecutionGroupName", SystemOperations.ReturnLocalMachineHostname() + "_ExGrp")) && Utils.GetFSRegistryValue("ExecutionGroupName", SystemOperations.ReturnLocalMachineHostname() + "_ExGrp") != "0") ? Utils.GetFSRegistryValue("ExecutionGroupName", SystemOperations.ReturnLocalMachineHostname() + "_ExGrp") : (SystemOperations.ReturnLocalMachineHostname() + "_ExGrp"));
            // The agent name copies whatever _localHostName holds when the constructor body runs.
            // This constructor does not assign it.
            _executionAgentName = _localHostName;
            _interactiveAgentPort = Utils.GetFSRegistryValue("InteractiveAgentPort", "5701");
            _webPortalInfo = new WebPortalInstallerVM();
            _webPortalName = Utils.GetFSRegistryValue("WebPortalName", "Portal");
            _webPortalDescription = Utils.GetFSRegistryValue("WebPortalDescription", "Flowster Studio Portal");
            _webPortalHash = string.Empty;
            _webPortalPortHTTP = Utils.GetFSRegistryValue("WebPortalPortHTTP", "443");
            // The default has the form \\<local IP>\C$\FlowsterNetworkShare.
            _webPortalNetworkShare = Utils.GetFSRegistryValue("WebPortalNetworkShare", "\\\\" + _localIP + "\\C$\\FlowsterNetworkShare");
            // Both the web portal and the web apps start in "insert" mode. This constructor never
            // switches either one to update.
            _webPortalInsertUpdate = "insert";
            _sikuliPath = "C:\\users\\AppData\\Roaming\\Sikulix";
            // On a default Windows setup this resolves under C:\ProgramData, giving
            // C:\ProgramData\Flowster Solutions\Flowster Studio\Designer.
            _designerWorkspaceFolder = Utils.GetFSRegistryValue("DesignerWorkspaceFolder", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Flowster Solutions\\Flowster Studio\\Designer");
            _webAppsInfo = new WebPortalInstallerVM();
            _webAppsName = Utils.GetFSRegistryValue("WebAppsName", "WebApps");
            _webAppsDescription = Utils.GetFSRegistryValue("WebAppsDescription", "Flowster Studio WebApps");
            _webAppsHash = string.Empty;
            _webAppsPortHTTP = Utils.GetFSRegistryValue("WebAppsPortHTTP", "5008");
            _webAppsInsertUpdate = "insert";
            _cmp_mainRestApiAddress = Utils.GetFSRegistryValue("CMP_MainRestApiAddress", "https://:5500");
            _cmp_mainRestApiRSAKeysFilePath = Utils.GetFSRegistryValue("CMP_MainRestApiRSAKeysPath", "");
            // The string "0" marks the protocol and host as unset. The protocol check before
            // choosing a combo-box index relies on this marker.
            _mainRestApiProtocol = "0";
            _maineRestApiHost = "0";
            _mainRestApiPort = "5500";
            _cmp_LoggingLoadBalancer = "0";
            _cmp_WebPortalLoadBalancer = "0";
            _cmp_WebAppsLoadBalancer = "0";
            _cmp_platformGuid = string.Empty;
            // The tenant id starts at 1. The per-component tenant ids start at 0, with empty
            // names.
            _cmp_tenantsDictionary = new Dictionary<int, string>();
            _cmp_tenantName = string.Empty;
            _cmp_tenantId = 1;
            _cmp_ExecutionAgentTenantName = string.Empty;
            _cmp_ExecutionAgentTenantId = 0;
            _cmp_WebPortalTenantName = string.Empty;
            _cmp_WebPortalTenantId = 0;
            _cmp_WebAppsTenantName = string.Empty;
            _cmp_WebAppsTenantId = 0;
            _cmp_loggingServiceList = new List<string>();
            _cmp_loggingServiceEndpoint = string.Empty;
            // The custom certificate path starts as null, not an empty string.
            _customCertificatePathName = null;
            _welcomeBackFromFeatures = false;
            _cleanupLegacyWorkflows = false;
            components = null;
            MethodBase currentMethod = MethodInfo.GetCurrentMethod();
            // Produces the log source name from the declaring type's full name and ".ctor", e.g.
            // "BridaVo.frmBackground..ctor".
            string fcterrCapt = $"{currentMethod?.DeclaringType}.{currentMethod?.Name}";
            // Every control used after this call is touched only after InitializeComponent has
            // run.
            InitializeComponent();
            pictBanner.BringToFront();
            pictBanner.Cursor = Cursors.SizeAll;
            // The version label uses the last key of Utils._flowsterStudioProductCodes. If there
            // are no keys, LastOrDefault gives null and the label reads just "v. ".
            lblProductVersion.Text = "v. " + Utils._flowsterStudioProductCodes.Keys.LastOrDefault();
            lblProductVersion.BringToFront();
            // USERDOMAIN is lowercased for the NetBIOS domain text box. On a machine outside a
            // domain, Windows puts the machine name here, which is why the radio button is
            // relabelled "Machine name:" in the non-domain branch.
            _domainNetBIOS = Environment.GetEnvironmentVariable("USERDOMAIN").ToLower();
            if (_isMachineInDomain)
            {
                RenviRio.DebugFlowster.WriteInfo(fcterrCapt, "isMachineInDomain: " + _isMachineInDomain.ToString());
                // The fully qualified domain comes from USERDNSDOMAIN only when the machine is in
                // a domain. Otherwise it is set to empty so that the Trim call further down has a
                // string to work on.
                _domainFQ = Environment.GetEnvironmentVariable("USERDNSDOMAIN").ToLower();
                // In a domain, the LDAP connection starts enabled and checked with _adUser filled
                // in. Domain authentication and the AD superadmin option also become available.
                gbLdapConnection.Enabled = true;
                chbUseLdapConnection.Checked = true;
                txtADUser.Text = _adUser;
                gbDomainAuth.Enabled = true;
                rbAdSuperadmin.Enabled = true;
            }
            else
            {
                RenviRio.DebugFlowster.WriteInfo(fcterrCapt, "isMachineInDomain: " + _isMachineInDomain.ToString());
                _domainFQ = string.Empty;
                // Outside a domain, LDAP starts unchecked. Domain authentication and the AD
                // superadmin option are locked off.
                gbLdapConnection.Enabled = false;
                chbUseLdapConnection.Checked = false;
                gbDomainAuth.Enabled = false;
                rbUseNetBiosAuth.Text = "Machine name:";
                rbAdSuperadmin.Enabled = false;
            }
            // The LDAP checkbox is enabled exactly when its group box is enabled, as decided by
            // the domain branch above.
            if (gbLdapConnection.Enabled)
            {
                chbUseLdapConnection.Enabled = true;
            }
            else
            {
                chbUseLdapConnection.Enabled = false;
            }
            txtNetBiosDomainName.Text = _domainNetBIOS.Trim();
            txtFQDomainName.Text = _domainFQ.Trim();
            // Maintenance mode skips every feature and settings default below. It only prepares
            // the maintenance page and selects it.
            if (_maintenanceMode)
            {
                // The "product_version" placeholder in the maintenance question becomes the same
                // last product-code key used for the version label.
                lblMaintenanceQuestion.Text = lblMaintenanceQuestion.Text.Replace("product_version", Utils._flowsterStudioProductCodes.Keys.LastOrDefault());
                RenviRio.DebugFlowster.WriteInfo(fcterrCapt, "working directory: " + Environment.CurrentDirectory);
                // Uninstall is forced, and Change disabled, in two cases. The first is a working
                // directory under windows\system or windows\immersivecontrolpanel, checked
                // case-insensitively. The second is an installed engine version that differs from
                // the newest product-code key once both pass through Utils.NormalizeVersion with
                // 4. For example, an installed 5.1 against a newest 5.2 forces uninstall.
                if (Environment.CurrentDirectory.ToLower().Contains("windows\\system") || Environment.CurrentDirectory.ToLower().Contains("windows\\immersivecontrolpanel") || (!string.IsNullOrEmpty(Utils._installedEngineVersion.Key) && string.Compare(Utils.NormalizeVersion(Utils._installedEngineVersion.Key, 4), Utils.NormalizeVersion(Utils._flowsterStudioProductCodes.Keys.LastOrDefault<string>(), 4)) != 0))
                {
                    rbMaintenanceUninstall.Checked = true;
                    rbMaintenanceChange.Enabled = false;
                }
                tabControl1.SelectedTab = tabMaintenance;
            }
            else
            {
                // This first upgrade block only picks feature checkboxes and main REST API
                // controls. A second check of the same flag further down fills the text fields.
                if (_upgradeCondition)
                {
                    // String comparison with "5.0" decides between a 5.x-style install and an
                    // older or missing one. For example, "5.2" sorts at or after "5.0", while
                    // "4.9" sorts before it.
                    if (!string.IsNullOrEmpty(Utils._installedEngineVersion.Key) && string.Compare(Utils._installedEngineVersion.Key, "5.0", false) >= 0)
                    {
                        // For a 5.0-or-later install, each feature checkbox mirrors the FEATURE_*
                        // registry flag read into its field at the start of the constructor.
                        if (_featureDesigner)
                        {
                            chbFeatureDesigner.Checked = true;
                        }
                        else
                        {
                            chbFeatureDesigner.Checked = false;
                        }
                        if (_featureExecutionAgent)
                        {
                            chbFeatureExecutionAgent.Checked = true;
                        }
                        else
                        {
                            chbFeatureExecutionAgent.Checked = false;
                        }
                        if (_featureWebApps)
                        {
                            chbFeatureWebApps.Checked = true;
                        }
                        else
                        {
                            chbFeatureWebApps.Checked = false;
                        }
                        if (_featureWebPortal)
                        {
                            chbFeatureWebPortal.Checked = true;
                        }
                        else
                        {
                            chbFeatureWebPortal.Checked = false;
                        }
                        // With the core installed, the main REST API group opens only if an
                        // additional engine is installed. Without the core, the group is always
                        // opened, so the components can point at a main engine on another machine.
                        if (_featureCore)
                        {
                            chbFeatureCore.Checked = true;
                            if (_featureExtraEngine)
                            {
                                chbAdditionalEngine.Checked = true;
                                gbMainRestAPI.Enabled = true;
                                cbMainRestAPIProtocol.Enabled = true;
                                lblMainRestAPIEndpoint1.Enabled = true;
                                txtMainRestAPIHost.Enabled = true;
                                lblMainRestAPIEndpoint2.Enabled = true;
                                txtMainRestAPIPort.Enabled = true;
                            }
                            else
                            {
                                chbAdditionalEngine.Checked = false;
                                gbMainRestAPI.Enabled = false;
                            }
                        }
                        else
                        {
                            chbFeatureCore.Checked = false;
                            gbMainRestAPI.Enabled = true;
                            cbMainRestAPIProtocol.Enabled = true;
                            lblMainRestAPIEndpoint1.Enabled = true;
                            txtMainRestAPIHost.Enabled = true;
                            lblMainRestAPIEndpoint2.Enabled = true;
                            txtMainRestAPIPort.Enabled = true;
                        }
                    }
                    else
                    {
                        // Older engine branch: the version text is non-empty, not "0", and sorts
                        // below "5.0". An empty or "0" version falls to the legacy-components
                        // check further down.
                        if (!string.IsNullOrEmpty(Utils._installedEngineVersion.Key) && Utils._installedEngineVersion.Key != "0" && string.Compare(Utils._installedEngineVersion.Key, "5.0", false) < 0)
                        {
                            // EngineType defaults to "new". With that value, the old install is
                            // treated as its own core engine, and each legacy feature is then
                            // inferred.
                            if (Utils.GetFSRegistryValue("EngineType", "new").ToLower() == "new")
                            {
                                _legacyFeatureCore = true;
                                _legacyExtraEngine = false;
                                // A feature counts as installed if its FEATURESTATE_* value is "1"
                                // or if any installed legacy component's Value contains the
                                // matching word, compared in lowercase. The registry default is
                                // "1", so a missing key alone marks the feature as installed.
                                if (Utils.GetFSRegistryValue("FEATURESTATE_ADMIN", "1").ToLower() == "1" || (_installedLegacyComponents.Where(x => x.Value.ToLower().Contains("administrator")) != null && _installedLegacyComponents.Where(x => x.Value.ToLower().Contains("administrator")).Count() > 0))
                                {
                                    _legacyFeatureAdministrator = true;
                                }
                                else
                                {
                                    _legacyFeatureAdministrator = false;
                                }
                                if (Utils.GetFSRegistryValue("FEATURESTATE_RUNTIMEEXEC", "1").ToLower() == "1" || (_installedLegacyComponents.Where(x => x.Value.ToLower().Contains("execution agent")) != null && _installedLegacyComponents.Where(x => x.Value.ToLower().Contains("execution agent")).Count() > 0))
                                {
                                    _legacyFeatureExecutionAgent = true;
                                }
                                else
                                {
                                    _legacyFeatureExecutionAgent = false;
                                }
                                if (Utils.GetFSRegistryValue("FEATURESTATE_USERPORTAL", "1").ToLower() == "1" || (_installedLegacyComponents.Where(x => x.Value.ToLower().Contains("portal")) != null && _installedLegacyComponents.Where(x => x.Value.ToLower().Contains("portal")).Count() > 0))
                                {
                                    _legacyFeaturePortal = true;
                                }
                                else
                                {
                                    _legacyFeaturePortal = false;
                                }
                                if (Utils.GetFSRegistryValue("FEATURESTATE_WEBAPPS", "1").ToLower() == "1" || (_installedLegacyComponents.Where(x => x.Value.ToLower().Contains("webapps")) != null && _installedLegacyComponents.Where(x => x.Value.ToLower().Contains("webapps")).Count() > 0))
                                {
                                    _legacyFeatureWebApps = true;
                                }
                                else
                                {
                                    _legacyFeatureWebApps = false;
                                }
                                if (_legacyFeatureCore)
                                {
                                    chbFeatureCore.Checked = true;
                                    if (_legacyExtraEngine)
                                    {
                                        chbAdditionalEngine.Checked = true;
                                        gbMainRestAPI.Enabled = true;
                                    }
                                    else
                                    {
                                        chbAdditionalEngine.Checked = false;
                                        gbMainRestAPI.Enabled = false;
                                        // Legacy features map onto the current checkboxes. The
                                        // administrator component turns on the designer, and
                                        // either the administrator or the portal turns on the web
                                        // portal.
                                        chbFeatureDesigner.Checked = _legacyFeatureAdministrator;
                                        chbFeatureExecutionAgent.Checked = _legacyFeatureExecutionAgent;
                                        chbFeatureWebPortal.Checked = _legacyFeatureAdministrator || _legacyFeaturePortal;
                                        chbFeatureWebApps.Checked = _legacyFeatureWebApps;
                                    }
                                }
                            }
                            // An "existing" engine type means the old install was an additional
                            // engine. Core and additional engine are checked, the core box is
                            // locked, and the main REST API group opens for the remote engine's
                            // address.
                            if (Utils.GetFSRegistryValue("EngineType", "new").ToLower() == "existing")
                            {
                                _legacyFeatureCore = true;
                                _legacyExtraEngine = true;
                                chbFeatureCore.Checked = true;
                                chbFeatureCore.Enabled = false;
                                chbAdditionalEngine.Checked = true;
                                gbMainRestAPI.Enabled = true;
                                // Each feature checkbox is set from whether any legacy component
                                // name contains the matching word. For example, a component named
                                // "Web Portal" checks the web portal box but not the web apps box.
                                CheckBox checkBox = chbFeatureDesigner;
                                bool isChecked;
                                if (_installedLegacyComponents.Where(x => x.Value.ToLower().Contains("administrator")) != null)
                                {
                                    isChecked = _installedLegacyComponents.Where(x => x.Value.ToLower().Contains("administrator")).Count() > 0;
                                }
                                else
                                {
                                    isChecked = false;
                                }
                                checkBox.Checked = isChecked;
                                checkBox = chbFeatureExecutionAgent;
                                if (_installedLegacyComponents.Where(x => x.Value.ToLower().Contains("execution agent")) != null)
                                {
                                    isChecked = _installedLegacyComponents.Where(x => x.Value.ToLower().Contains("execution agent")).Count() > 0;
                                }
                                else
                                {
                                    isChecked = false;
                                }
                                checkBox.Checked = isChecked;
                                checkBox = chbFeatureWebApps;
                                if (_installedLegacyComponents.Where(x => x.Value.ToLower().Contains("webapps")) != null)
                                {
                                    isChecked = _installedLegacyComponents.Where(x => x.Value.ToLower().Contains("webapps")).Count() > 0;
                                }
                                else
                                {
                                    isChecked = false;
                                }
                                checkBox.Checked = isChecked;
                                checkBox = chbFeatureWebPortal;
                                // The web portal box is checked for either a "portal" or an
                                // "administrator" component, matching the legacy mapping used for
                                // the "new" engine type.
                                if (_installedLegacyComponents.Where(x => x.Value.ToLower().Contains("portal")) != null || _installedLegacyComponents.Where(x => x.Value.ToLower().Contains("administrator")) != null)
                                {
                                    isChecked = _installedLegacyComponents.Where(x => x.Value.ToLower().Contains("portal")).Count() > 0 || _installedLegacyComponents.Where(x => x.Value.ToLower().Contains("administrator")).Count() > 0;
                                }
                                else
                                {
                                    isChecked = false;
                                }
                                checkBox.Checked = isChecked;
                            }
                            else
                            {
                                // Any EngineType other than "existing", including "new", clears
                                // the extra-engine legacy flag.
                                _legacyExtraEngine = false;
                            }
                        }
                        else
                        {
                            // This branch is reached only with an empty or "0" engine version, so
                            // hasLegacyComponentsOnly comes down to whether any legacy components
                            // are listed.
                            int count = _installedLegacyComponents.Count;
                            bool hasLegacyComponentsOnly;
                            if (Utils._installedEngineVersion.Key == "0" || string.IsNullOrEmpty(Utils._installedEngineVersion.Key))
                            {
                                hasLegacyComponentsOnly = (count > 0);
                            }
                            else
                            {
                                hasLegacyComponentsOnly = false;
                            }
                            if (hasLegacyComponentsOnly)
                            {
                                // With only legacy components and no engine, neither the core nor
                                // the additional engine is checked. The main REST API group opens
                                // so the components can reach an engine elsewhere, and each
                                // feature box follows the component names as in the branch above.
                                chbFeatureCore.Checked = false;
                                chbAdditionalEngine.Checked = false;
                                gbMainRestAPI.Enabled = true;
                                CheckBox checkBox = chbFeatureDesigner;
                                bool isChecked;
                                if (_installedLegacyComponents.Where(x => x.Value.ToLower().Contains("administrator")) != null)
                                {
                                    isChecked = _installedLegacyComponents.Where(x => x.Value.ToLower().Contains("administrator")).Count() > 0;
                                }
                                else
                                {
                                    isChecked = false;
                                }
                                checkBox.Checked = isChecked;
                                checkBox = chbFeatureExecutionAgent;
                                if (_installedLegacyComponents.Where(x => x.Value.ToLower().Contains("execution agent")) != null)
                                {
                                    isChecked = _installedLegacyComponents.Where(x => x.Value.ToLower().Contains("execution agent")).Count() > 0;
                                }
                                else
                                {
                                    isChecked = false;
                                }
                                checkBox.Checked = isChecked;
                                checkBox = chbFeatureWebApps;
                                if (_installedLegacyComponents.Where(x => x.Value.ToLower().Contains("webapps")) != null)
                                {
                                    isChecked = _installedLegacyComponents.Where(x => x.Value.ToLower().Contains("webapps")).Count() > 0;
                                }
                                else
                                {
                                    isChecked = false;
                                }
                                checkBox.Checked = isChecked;
                                checkBox = chbFeatureWebPortal;
                                if (_installedLegacyComponents.Where(x => x.Value.ToLower().Contains("portal")) != null || _installedLegacyComponents.Where(x => x.Value.ToLower().Contains("administrator")) != null)
                                {
                                    isChecked = _installedLegacyComponents.Where(x => x.Value.ToLower().Contains("portal")).Count() > 0 || _installedLegacyComponents.Where(x => x.Value.ToLower().Contains("administrator")).Count() > 0;
                                }
                                else
                                {
                                    isChecked = false;
                                }
                                checkBox.Checked = isChecked;
                            }
                        }
                    }
                    // The cursor is reset to the arrow once feature detection ends.
                    Cursor.Current = Cursors.Arrow;
                }
                // Every page title gets the "- upgrade" suffix, and each settings page is filled
                // from the values gathered so far.
                if (_upgradeCondition)
                {
                    lblMaintenanceTitle.Text = "Initial settings - upgrade";
                    lblFeaturesTitle.Text = "Flowster features - upgrade";
                    lblSQLTitle.Text = "Database settings - upgrade";
                    lblUsersTitle.Text = "Flowster Studio users - upgrade";
                    lblEngineSettingsTitle.Text = "Flowster Studio engine settings - upgrade";
                    lblComponentSettingsTitle.Text = "Flowster Studio components settings - upgrade";
                    lblComponentSettings1Title.Text = "Flowster Studio components settings - upgrade";
                    lblSSLTitle.Text = "Flowster Studio SSL certificate settings - upgrade";
                    lblSummaryTitle.Text = "Ready to install - upgrade";
                    txtInstalldir.Text = _installDir;
                    // The condition is true when an additional engine exists or when the core is
                    // absent, meaning the components need a main engine address. A core-only
                    // install takes the else branch and unchecks the additional engine.
                    if (_featureExtraEngine || (!_featureExtraEngine && !_featureCore))
                    {
                        if (_featureExtraEngine)
                        {
                            chbAdditionalEngine.Checked = true;
                        }
                        if (!string.IsNullOrWhiteSpace(_cmp_mainRestApiAddress) && _cmp_mainRestApiAddress != "0" && _cmp_mainRestApiAddress != "https://:5500")
                        {
                            _mainRestApiProtocol = _cmp_mainRestApiAddress.Split(':')[0];
                            _maineRestApiHost = _cmp_mainRestApiAddress.Split(':')[1].Replace("//", string.Empty);
                            _mainRestApiPort = _cmp_mainRestApiAddress.Split(':').LastOrDefault<string>();
                        }
                        else
                        {
                            _mainRestApiProtocol = Utils.GetFSRegistryValue("CurrentAdministrationEndpoint", "https://:5500").Split(':').FirstOrDefault<string>();
                            _maineRestApiHost = Utils.GetFSRegistryValue("MainEngineAdministration", "https://:5500").ToLower().Replace("http://", "").Replace("https://", "").Split(':').FirstOrDefault<string>();
                            _mainRestApiPort = Utils.GetFSRegistryValue("RALVIDORWebApiPort", "5500");
                        }
                        // The protocol selects the matching combo-box item. A blank or "0"
                        // protocol selects index 1, and a protocol not found among the items gives
                        // IndexOf -1, which leaves nothing selected.
                        cbMainRestAPIProtocol.SelectedIndex = (!string.IsNullOrWhiteSpace(_mainRestApiProtocol) && _mainRestApiProtocol != "0") ? cbMainRestAPIProtocol.Items.IndexOf(_mainRestApiProtocol) : 1;
                        txtMainRestAPIHost.Text = _maineRestApiHost;
                        txtMainRestAPIPort.Text = _mainRestApiPort;
                        // The RSA keys path is shown only when it is not blank and not "0".
                        if (!string.IsNullOrWhiteSpace(_cmp_mainRestApiRSAKeysFilePath) && _cmp_mainRestApiRSAKeysFilePath.Trim() != "0")
                        {
                            txtRSAKeysPath.Text = _cmp_mainRestApiRSAKeysFilePath.Trim();
                        }
                    }
                    else
                    {
                        chbAdditionalEngine.Checked = false;
                    }
                    // SQL user, password and the install-only option are usable only when SQL
                    // authentication is chosen instead of Windows authentication.
                    if (rbSQLWindowsAuthentication.Checked)
                    {
                        lblSQLUser.Enabled = false;
                        txtSQLUser.Enabled = false;
                        lblSQLPassword.Enabled = false;
                        txtSQLPassword.Enabled = false;
                        chbSQLAuthInstallOnly.Enabled = false;
                    }
                    else
                    {
                        lblSQLUser.Enabled = true;
                        txtSQLUser.Enabled = true;
                        lblSQLPassword.Enabled = true;
                        txtSQLPassword.Enabled = true;
                        chbSQLAuthInstallOnly.Enabled = true;
                    }
                    // Before 5.0, the SQL instance and database names come from the older keys
                    // DBServerName, MasterDatabaseName and DefaultDBName. They replace the values
                    // read at the start of the constructor.
                    if (string.Compare(Utils._installedEngineVersion.Key, "5.0", false) < 0)
                    {
                        RenviRio.DebugFlowster.WriteInfo(fcterrCapt, "Upgrade from Flowster Studio " + Utils._installedEngineVersion.Key + ". Getting SQL data.");
                        RenviRio.DebugFlowster.WriteInfo(fcterrCapt, "current _sqlServerInstance value is " + _sqlServerInstance);
                        _sqlServerInstance = Utils.GetFSRegistryValue("DBServerName", Utils.CurrentMachineSqlInstance("SQLSERVER[\\INSTANCE]"));
                        _mainDatabaseName = Utils.GetFSRegistryValue("MasterDatabaseName", "FlowsterMain");
                        _tenantDatabaseName = Utils.GetFSRegistryValue("DefaultDBName", "FlowsterTenant");
                    }
                    else
                    {
                        RenviRio.DebugFlowster.WriteInfo(fcterrCapt, "Upgrade from Flowster Studio " + Utils._installedEngineVersion.Key + ". Getting SQL data.");
                        RenviRio.DebugFlowster.WriteInfo(fcterrCapt, "current _sqlServerInstance value is " + _sqlServerInstance);
                        // A 5.x instance that equals the machine default or
                        // "(localhost)\sqlexpress" is rebuilt from SQLMAIN_SERVER and
                        // SQLMAIN_INSTANCE. For example, "DB01" and "SQL2019" give "DB01\SQL2019".
                        // An instance of "" or "0" gives just "DB01".
                        if (_sqlServerInstance.ToLower() == Utils.CurrentMachineSqlInstance("SQLSERVER[\\INSTANCE]").ToLower() || _sqlServerInstance.ToLower() == "(localhost)\\sqlexpress")
                        {
                            string sqlMainServer = Utils.GetFSRegistryValue("SQLMAIN_SERVER", "SQLSERVER");
                            string sqlMainInstance = Utils.GetFSRegistryValue("SQLMAIN_INSTANCE", "INSTANCE");
                            if (sqlMainInstance != null && sqlMainInstance != "" && sqlMainInstance != "0")
                            {
                                _sqlServerInstance = sqlMainServer + "\\" + sqlMainInstance;
                            }
                            else
                            {
                                _sqlServerInstance = sqlMainServer;
                            }
                        }
                        else
                        {
                            // Any other instance value is replaced by the
                            // Utils.CurrentMachineSqlInstance result.
                            _sqlServerInstance = Utils.CurrentMachineSqlInstance("SQLSERVER[\\INSTANCE]");
                        }
                        // SQLMAIN_DATABASE is read only while the main database name still has its
                        // built-in default, so a value from MainDatabaseName is kept.
                        if (_mainDatabaseName == "FlowsterMain")
                        {
                            _mainDatabaseName = Utils.GetFSRegistryValue("SQLMAIN_DATABASE", "FlowsterMain");
                        }
                    }
                    txtMSSQLServerInstance.Text = _sqlServerInstance;
                    txtSQLMainDatabase.Text = _mainDatabaseName;
                    txtSQLTenantDatabase.Text = _tenantDatabaseName;
                    // On upgrade in a domain, the AD user box shows the current user. This
                    // replaces the _adUser value set earlier in the constructor.
                    if (_isMachineInDomain)
                    {
                        txtLDAPServer.Text = _ldapServer;
                        txtADUser.Text = _currentUser;
                    }
                    else
                    {
                        txtLDAPServer.Text = string.Empty;
                        txtADUser.Text = string.Empty;
                    }
                    txtServiceUser.Text = _currentUser;
                    cbSearchBy.SelectedIndex = 0;
                    txtTenantName.Text = _tenantName;
                    txtActiveTaskVotes.Text = _votes4Active;
                    // An additional engine below 5.0 keeps its REST API HTTP port in
                    // RALVIDORWebApiPort; without that key the current value stays.
                    if (_featureExtraEngine && string.Compare(Utils._installedEngineVersion.Key, "5.0", false) < 0)
                    {
                        _restApiPortHttp = Utils.GetFSRegistryValue("RALVIDORWebApiPort", _restApiPortHttp);
                    }
                    txtRestAPIPortHttp.Text = _restApiPortHttp;
                    txtLoggingPort.Text = _loggingPort;
                    txtCompatibilityPort.Text = _compatibilityPort;
                    txtRestAPIClientName.Text = _restAPIClientName.Trim();
                    txtRestAPIClientDesc.Text = _restAPIClientDesc.Trim();
                    txtRestAPIClientUser.Text = _restAPIClientUser.Trim();
                    // An instance name containing "already exists" resets the instance name, its
                    // description, the folder name and the folder description together to their
                    // built-in defaults.
                    if (_flowsterInstanceName.ToLower().Contains("already exists"))
                    {
                        _flowsterInstanceName = "DefaultFSInstance";
                        _flowsterInstanceDesc = "Default Flowster Studio instance";
                        _flowsterInstanceFolderName = "DefaultFSInstanceFolder";
                        _flowsterInstanceFolderDesc = "Default Flowster Studio instance folder";
                    }
                    txtFlowsterInstanceName.Text = _flowsterInstanceName.Trim();
                    txtFlowsterInstanceDesc.Text = _flowsterInstanceDesc;
                    txtFlowsterInstanceFolderName.Text = _flowsterInstanceFolderName;
                    txtFlowsterInstanceFolderDesc.Text = _flowsterInstanceFolderDesc;
                    txtCentralizedRepoPath.Text = _centralizedRepoPath;
                    txtExecutionGroupName.Text = _executionGroupName;
                    txtExecAgentName.Text = _executionAgentName;
                    txtInteractiveAgentPort.Text = _interactiveAgentPort;
                    txtWebPortalName.Text = _webPortalName;
                    txtWebPortalDescription.Text = _webPortalDescription;
                    txtWebPortalPortHTTP.Text = _webPortalPortHTTP;
                    txtWebPortalNetworkShare.Text = _webPortalNetworkShare;
                    cbWebPortalAuthentication.SelectedIndex = 0;
                    txtDesignerWorkspacePath.Text = _designerWorkspaceFolder;
                    txtWebAppsName.Text = _webAppsName;
                    txtWebAppsDescription.Text = _webAppsDescription;
                    txtWebAppsPortHTTP.Text = _webAppsPortHTTP;
                    cbWebAppsAuthentication.SelectedIndex = 0;
                    // Upgrades start with the existing SSL certificate kept.
                    rbSSLCertificateKeepExisting.Checked = true;
                }
                else
                {
                    // A new install disables the main REST API group and unchecks the additional
                    // engine. It selects protocol index 1 and shows the default port, then fills
                    // every page from the constructor defaults with a custom superadmin chosen.
                    if (_setupType.ToLower() == "installnew")
                    {
                        lblMaintenanceTitle.Text = "Initial settings";
                        lblFeaturesTitle.Text = "Flowster features";
                        lblSQLTitle.Text = "Database settings";
                        lblUsersTitle.Text = "Flowster Studio users";
                        lblEngineSettingsTitle.Text = "Flowster Studio engine settings";
                        lblComponentSettingsTitle.Text = "Flowster Studio components settings";
                        lblComponentSettings1Title.Text = "Flowster Studio components settings";
                        lblSSLTitle.Text = "Flowster Studio SSL certificate settings";
                        lblSummaryTitle.Text = "Ready to install";
                        chbAdditionalEngine.Checked = false;
                        cbMainRestAPIProtocol.SelectedIndex = 1;
                        txtMainRestAPIPort.Text = _mainRestApiPort;
                        gbMainRestAPI.Enabled = false;
                        txtInstalldir.Text = _installDir;
                        if (rbSQLWindowsAuthentication.Checked)
                        {
                            lblSQLUser.Enabled = false;
                            txtSQLUser.Enabled = false;
                            lblSQLPassword.Enabled = false;
                            txtSQLPassword.Enabled = false;
                            chbSQLAuthInstallOnly.Enabled = false;
                        }
                        else
                        {
                            lblSQLUser.Enabled = true;
                            txtSQLUser.Enabled = true;
                            lblSQLPassword.Enabled = true;
                            txtSQLPassword.Enabled = true;
                            chbSQLAuthInstallOnly.Enabled = true;
                        }
                        txtMSSQLServerInstance.Text = _sqlServerInstance;
                        txtSQLMainDatabase.Text = _mainDatabaseName;
                        txtSQLTenantDatabase.Text = _tenantDatabaseName;
                        // Outside a domain the LDAP server box is cleared. Unlike the upgrade
                        // path, the AD user box is left unchanged here.
                        if (_isMachineInDomain)
                        {
                            txtLDAPServer.Text = _ldapServer;
                        }
                        else
                        {
                            txtLDAPServer.Text = string.Empty;
                        }
                        txtServiceUser.Text = _currentUser;
                        rbCustomSuperadmin.Checked = true;
                        cbSearchBy.SelectedIndex = 0;
                        txtTenantName.Text = _tenantName;
                        txtActiveTaskVotes.Text = _votes4Active;
                        txtRestAPIPortHttp.Text = _restApiPortHttp;
                        txtLoggingPort.Text = _loggingPort;
                        txtCompatibilityPort.Text = _compatibilityPort;
                        txtRestAPIClientName.Text = _restAPIClientName.Trim();
                        txtRestAPIClientDesc.Text = _restAPIClientDesc.Trim();
                        txtRestAPIClientUser.Text = _restAPIClientUser.Trim();
                        txtFlowsterInstanceName.Text = _flowsterInstanceName.Trim();
                        txtFlowsterInstanceDesc.Text = _flowsterInstanceDesc;
                        txtFlowsterInstanceFolderName.Text = _flowsterInstanceFolderName;
                        txtFlowsterInstanceFolderDesc.Text = _flowsterInstanceFolderDesc;
                        txtCentralizedRepoPath.Text = _centralizedRepoPath;
                        txtExecutionGroupName.Text = _executionGroupName;
                        txtExecAgentName.Text = _executionAgentName;
                        txtInteractiveAgentPort.Text = _interactiveAgentPort;
                        txtWebPortalName.Text = _webPortalName;
                        txtWebPortalDescription.Text = _webPortalDescription;
                        txtWebPortalPortHTTP.Text = _webPortalPortHTTP;
                        txtWebPortalNetworkShare.Text = _webPortalNetworkShare;
                        cbWebPortalAuthentication.SelectedIndex = 0;
                        txtDesignerWorkspacePath.Text = _designerWorkspaceFolder;
                        txtWebAppsName.Text = _webAppsName;
                        txtWebAppsDescription.Text = _webAppsDescription;
                        txtWebAppsPortHTTP.Text = _webAppsPortHTTP;
                        cbWebAppsAuthentication.SelectedIndex = 0;
                    }
                }
                // Both the upgrade and the new-install paths place these tenant-list labels, list
                // boxes and the web apps panel at fixed pixel positions. They then open on the
                // features tab.
                lblExecutionAgentTenantsList.Location = new Point(17, 20);
                lbExecutionAgentTenantsList.Location = new Point(155, 20);
                lblWebPortalTenantsList.Location = new Point(17, 20);
                lbWebPortalTenantsList.Location = new Point(130, 20);
                pnlWebApps.Location = new Point(48, 96);
                tabControl1.SelectedTab = tabFeatures;
            }
        }
    }
}
