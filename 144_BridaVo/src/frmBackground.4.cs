/*
 * Handles the Next button on the maintenance page of a setup wizard form: it checks that an option
 * is chosen, then prepares either the change (modify) path or the uninstall path and switches
 * tabs. On the change path, unless the user is coming back from the features page, it stops eight
 * Windows services and works out which features an installed engine or legacy components have.
 * Feature checkboxes and the main REST API endpoint controls are then set from the _feature*
 * fields. Text boxes on the later pages are filled from fields and registry values read through
 * Utils.GetFSRegistryValue. Which path runs depends on _changeCondition and _uninstallCondition,
 * not on which radio button is checked.
 */
using RenviRio;
using Microsoft.Deployment.WindowsInstaller;
using System;
using System.Data;
using System.DirectoryServices;
using System.IO.Compression;
using System.Linq;
using System.Net.Cache;
using System.Net.Security;
using System.Reflection;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.ServiceProcess;
using System.Windows.Forms;

namespace BridaVo
{
    public partial class frmBackground : Form
    {
        private void btnMaintenanceNext_Click(object sender, EventArgs e)
        {
            // The reflected method info gives the step name used to tag every log entry below,
            // e.g. "BridaVo.frmBackground.btnMaintenanceNext_Click".
            MethodBase methodInfo = MethodBase.GetCurrentMethod();
            string stepName = $"{methodInfo.DeclaringType}.{methodInfo.Name}";

            // If neither radio button is checked, the wizard stays on this page. Once either is
            // checked, the branch taken is decided by the _changeCondition and _uninstallCondition
            // fields.
            if ((!rbMaintenanceUninstall.Checked) && (!rbMaintenanceChange.Checked))
            {
                // The dialog is modal, so focus returns to the maintenance panel only after the
                // user dismisses it.
                MessageBox.Show("Please select an option before continuing.", "BridaVo");
                pnlMaintenance.Focus();
            }
            else
            {
                #region modify option
                // Change path: covers detecting the installed state, setting the feature
                // checkboxes, filling the later pages and moving to the features tab.
                if (_changeCondition == true) // Change (v3.0.0.0+)
                {
                    // Records the chosen setup type as "change". The uninstall path below stores
                    // "uninstall" instead.
                    _setupType = "change";
                    // Makes the Back button on the features page visible and usable, so the user
                    // can return to this page.
                    btnFeaturesBack.Visible = true;
                    btnFeaturesBack.Enabled = true;

                    // The service stops and installed-state detection run only when the user has
                    // not come back from the features page. On a return visit, everything from the
                    // feature checkboxes onward is rebuilt from the fields again.
                    if (_welcomeBackFromFeatures == false)
                    {
                        #region Change condition     
                        // Stop services
                        Cursor.Current = Cursors.WaitCursor;
                        // The wait cursor set just above stays until the detection below finishes,
                        // when the arrow cursor is restored.
                        DebugFlowster.WriteInfo(stepName, $"Found Flowster Engine version {Utils._installedEngineVersion.Key}. Attempting to stop Flowster Studio vNext services.");
                        // Each call passes a service name, its process name and a number. That
                        // number is 5 for every service except the REST API one, which gets 10,
                        // and that call runs last.
                        Utils.StopService("FlowsterWebPortalService", "RALVIDOR.Flowster.Web.exe", 5);
                        Utils.StopService("FlowsterWebAppsService", "WebApps.exe", 5);
                        Utils.StopService("FlowsterInteractiveAgent", "InteractiveAgentService.exe", 5);
                        Utils.StopService("FlowsterExecutionAgentService", "ExecutionAgent.exe", 5);
                        Utils.StopService("FlowsterSchedulingService", "ScheduledWorkflows.exe", 5);
                        Utils.StopService("FlowsterCompatibilityService", "CompatibilityService.exe", 5);
                        Utils.StopService("FlowsterPlatformHealthApiService", "PlatformHealth.LoggingService.exe", 5);
                        Utils.StopService("FlowsterRestApiService", "RestApi.exe", 10);
                        DebugFlowster.WriteInfo(stepName, "Finished stopping Flowster Studio vNext services.");

                        #region new version
                        // Installed version keys are compared as strings against "5.0". For
                        // example, "5.2" compares greater and takes this branch, while "4.1"
                        // compares less and takes the legacy branch below.
                        if ((string.Compare(Utils._installedEngineVersion.Key, "5.0") >= 0) && (!string.IsNullOrEmpty(Utils._installedEngineVersion.Key)))
                        {
                            // Each installed feature checks its box and adds a lowercase tag to
                            // _maintenanceFeaturesInitialSnapshot, so the feature set found at the
                            // start is on record. A feature that is not installed just clears its
                            // box.
                            if (_featureDesigner)
                            {
                                chbFeatureDesigner.Checked = true;
                                _maintenanceFeaturesInitialSnapshot.Add("designer");
                            }
                            else chbFeatureDesigner.Checked = false;
                            if (_featureExecutionAgent)
                            {
                                chbFeatureExecutionAgent.Checked = true;
                                _maintenanceFeaturesInitialSnapshot.Add("executionagent");
                            }
                            else chbFeatureExecutionAgent.Checked = false;
                            if (_featureWebApps)
                            {
                                chbFeatureWebApps.Checked = true;
                                _maintenanceFeaturesInitialSnapshot.Add("webapps");
                            }
                            else chbFeatureWebApps.Checked = false;
                            if (_featureWebPortal)
                            {
                                chbFeatureWebPortal.Checked = true;
                                _maintenanceFeaturesInitialSnapshot.Add("webportal");
                            }
                            else chbFeatureWebPortal.Checked = false;
                            // The main REST API group is disabled only when core is installed
                            // without the extra engine. With the extra engine, or with no core,
                            // these installs reach a main REST API elsewhere, so the endpoint
                            // fields are enabled.
                            if (_featureCore)
                            {
                                chbFeatureCore.Checked = true;
                                _maintenanceFeaturesInitialSnapshot.Add("core");
                                //v4.1.0.0
                                if (_featureExtraEngine)
                                {
                                    // The extra engine enables the whole REST API group: protocol
                                    // combo, host and port fields, and their labels.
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
                                // Without the core feature, the install has to point at a main
                                // REST API, so the endpoint controls are enabled even though core
                                // is unchecked.
                                chbFeatureCore.Checked = false;
                                gbMainRestAPI.Enabled = true;
                                cbMainRestAPIProtocol.Enabled = true;
                                lblMainRestAPIEndpoint1.Enabled = true;
                                txtMainRestAPIHost.Enabled = true;
                                lblMainRestAPIEndpoint2.Enabled = true;
                                txtMainRestAPIPort.Enabled = true;
                            }
                        }
                        #endregion
                        else
                        #region new version and legacy version components
                        {
                            // v4.0.1.0        
                            if ((!string.IsNullOrEmpty(Utils._installedEngineVersion.Key)) && (Utils._installedEngineVersion.Key != "0") && (string.Compare(Utils._installedEngineVersion.Key, "5.0") < 0)) //a legacy version of FS has been found
                            {
                                #region reading installed Flowster vNext engine
                                // An EngineType of "new", which is also the default when the value
                                // is missing, means a legacy install with its own core engine and
                                // no extra engine.
                                if (Utils.GetFSRegistryValue("EngineType", "new").ToLower() == "new")
                                {
                                    _legacyFeatureCore = true;
                                    _legacyExtraEngine = false;
                                    // A legacy feature counts as present when its FEATURESTATE
                                    // registry value is "1" or any installed component's value
                                    // contains the keyword, matched in lowercase. Because each
                                    // registry value defaults to "1", a missing value marks the
                                    // feature as present.
                                    if ((Utils.GetFSRegistryValue("FEATURESTATE_ADMIN", "1").ToLower() == "1") || (_installedLegacyComponents.Where(x => x.Value.ToLower().Contains("administrator")) != null && _installedLegacyComponents.Where(x => x.Value.ToLower().Contains("administrator")).Count() > 0))
                                        _legacyFeatureAdministrator = true;
                                    else
                                        _legacyFeatureAdministrator = false;
                                    if ((Utils.GetFSRegistryValue("FEATURESTATE_RUNTIMEEXEC", "1").ToLower() == "1") || (_installedLegacyComponents.Where(x => x.Value.ToLower().Contains("execution agent")) != null && _installedLegacyComponents.Where(x => x.Value.ToLower().Contains("execution agent")).Count() > 0))
                                        _legacyFeatureExecutionAgent = true;
                                    else
                                        _legacyFeatureExecutionAgent = false;
                                    if ((Utils.GetFSRegistryValue("FEATURESTATE_USERPORTAL", "1").ToLower() == "1") || (_installedLegacyComponents.Where(x => x.Value.ToLower().Contains("portal")) != null && _installedLegacyComponents.Where(x => x.Value.ToLower().Contains("portal")).Count() > 0))
                                        _legacyFeaturePortal = true;
                                    else
                                        _legacyFeaturePortal = false;
                                    if ((Utils.GetFSRegistryValue("FEATURESTATE_WEBAPPS", "1").ToLower() == "1") || (_installedLegacyComponents.Where(x => x.Value.ToLower().Contains("webapps")) != null && _installedLegacyComponents.Where(x => x.Value.ToLower().Contains("webapps")).Count() > 0))
                                        _legacyFeatureWebApps = true;
                                    else
                                        _legacyFeatureWebApps = false;
                                    // _legacyExtraEngine was set false a few lines above, so this
                                    // inner test takes the else branch, which unchecks the extra
                                    // engine and mirrors the legacy feature flags onto the
                                    // checkboxes.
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
                                            chbFeatureDesigner.Checked = _legacyFeatureAdministrator ? true : false;
                                            chbFeatureExecutionAgent.Checked = _legacyFeatureExecutionAgent ? true : false;
                                            // The web portal box is checked when either the
                                            // administrator or the portal feature was found. It
                                            // stays clear only when both are absent.
                                            chbFeatureWebPortal.Checked = ((_legacyFeatureAdministrator == false) && (_legacyFeaturePortal == false)) ? false : true;
                                            chbFeatureWebApps.Checked = _legacyFeatureWebApps ? true : false;
                                        }
                                    }
                                }
                                // An EngineType of "existing" marks a legacy extra engine attached
                                // to another main engine. Core is shown checked and locked, the
                                // extra engine box is checked, and the feature boxes come only
                                // from the installed component names, not the registry flags.
                                if (Utils.GetFSRegistryValue("EngineType", "new").ToLower() == "existing")
                                {
                                    _legacyFeatureCore = true;
                                    _legacyExtraEngine = true;
                                    chbFeatureCore.Checked = true; chbFeatureCore.Enabled = false;
                                    chbAdditionalEngine.Checked = true;
                                    gbMainRestAPI.Enabled = true;
                                    chbFeatureDesigner.Checked = (_installedLegacyComponents.Where(x => x.Value.ToLower().Contains("administrator")) != null && _installedLegacyComponents.Where(x => x.Value.ToLower().Contains("administrator")).Count() > 0) ? true : false;
                                    chbFeatureExecutionAgent.Checked = (_installedLegacyComponents.Where(x => x.Value.ToLower().Contains("execution agent")) != null && _installedLegacyComponents.Where(x => x.Value.ToLower().Contains("execution agent")).Count() > 0) ? true : false;
                                    chbFeatureWebApps.Checked = (_installedLegacyComponents.Where(x => x.Value.ToLower().Contains("webapps")) != null && _installedLegacyComponents.Where(x => x.Value.ToLower().Contains("webapps")).Count() > 0) ? true : false;
                                    // Stays unchecked only when no component value contains
                                    // "portal" or "administrator". For example, a list holding
                                    // only an "execution agent" entry clears the box.
                                    chbFeatureWebPortal.Checked = ((_installedLegacyComponents.Where(x => x.Value.ToLower().Contains("portal")) == null) && (_installedLegacyComponents.Where(x => x.Value.ToLower().Contains("administrator")) == null) || (_installedLegacyComponents.Where(x => x.Value.ToLower().Contains("portal")).Count() <= 0) && (_installedLegacyComponents.Where(x => x.Value.ToLower().Contains("administrator")).Count() <= 0)) ? false : true;
                                }
                                else _legacyExtraEngine = false;
                            }
                            #endregion
                            else
                            #region No FS vNext or legacy engine. Check for legacy components
                            {
                                // Runs when no engine version was found (empty or "0") but legacy
                                // components exist. Core and extra engine are unchecked and the
                                // REST API group is enabled, because these components need a main
                                // endpoint.
                                if ((Utils._installedEngineVersion.Key == "0" || string.IsNullOrEmpty(Utils._installedEngineVersion.Key)) && _installedLegacyComponents.Count > 0)
                                {
                                    chbFeatureCore.Checked = false;
                                    chbAdditionalEngine.Checked = false;
                                    gbMainRestAPI.Enabled = true;
                                    chbFeatureDesigner.Checked = (_installedLegacyComponents.Where(x => x.Value.ToLower().Contains("administrator")) != null && _installedLegacyComponents.Where(x => x.Value.ToLower().Contains("administrator")).Count() > 0) ? true : false;
                                    chbFeatureExecutionAgent.Checked = (_installedLegacyComponents.Where(x => x.Value.ToLower().Contains("execution agent")) != null && _installedLegacyComponents.Where(x => x.Value.ToLower().Contains("execution agent")).Count() > 0) ? true : false;
                                    chbFeatureWebApps.Checked = (_installedLegacyComponents.Where(x => x.Value.ToLower().Contains("webapps")) != null && _installedLegacyComponents.Where(x => x.Value.ToLower().Contains("webapps")).Count() > 0) ? true : false;
                                    chbFeatureWebPortal.Checked = ((_installedLegacyComponents.Where(x => x.Value.ToLower().Contains("portal")) == null) && (_installedLegacyComponents.Where(x => x.Value.ToLower().Contains("administrator")) == null) || (_installedLegacyComponents.Where(x => x.Value.ToLower().Contains("portal")).Count() <= 0) && (_installedLegacyComponents.Where(x => x.Value.ToLower().Contains("administrator")).Count() <= 0)) ? false : true;
                                }
                            }
                            #endregion
                        }
                        #endregion
                        Cursor.Current = Cursors.Arrow;
                        // The domain names are read from their text boxes with surrounding
                        // whitespace removed.
                        _domainNetBIOS = txtNetBiosDomainName.Text.Trim();
                        _domainFQ = txtFQDomainName.Text.Trim();
                        #endregion
                    } // if (welcomeBackFromFeatures == false)

                    #region Maintenance Mode: Change condition: set installed features
                    // These assignments run on every change pass, including a return from the
                    // features page, so the checkboxes always end up matching the _feature* fields
                    // whatever the detection above set.
                    if (_featureDesigner) chbFeatureDesigner.Checked = true; else chbFeatureDesigner.Checked = false;
                    if (_featureExecutionAgent) chbFeatureExecutionAgent.Checked = true; else chbFeatureExecutionAgent.Checked = false;
                    if (_featureWebApps) chbFeatureWebApps.Checked = true; else chbFeatureWebApps.Checked = false;
                    if (_featureWebPortal) chbFeatureWebPortal.Checked = true; else chbFeatureWebPortal.Checked = false;

                    if (_featureCore)
                    {
                        chbFeatureCore.Checked = true;
                        // When core is installed, the extra engine checkbox is locked, so the user
                        // cannot switch between a main engine and an extra engine in change mode.
                        chbAdditionalEngine.Enabled = false;
                        //v4.1.0.0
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
                    #endregion

                    #region Maintenance Mode: Change condition: set page titles, read values
                    // Titles            
                    lblMaintenanceTitle.Text = "Initial settings - change";
                    // Every page title gets the "- change" suffix, so later pages show that they
                    // are in modify mode.
                    lblFeaturesTitle.Text = "Flowster features - change";
                    lblSQLTitle.Text = "Database settings - change";
                    lblUsersTitle.Text = "Flowster Studio users - change";
                    lblEngineSettingsTitle.Text = "Flowster Studio engine settings - change";
                    lblComponentSettingsTitle.Text = "Flowster Studio components settings - change";
                    lblComponentSettings1Title.Text = "Flowster Studio components settings - change";
                    lblSSLTitle.Text = "Flowster Studio SSL certificate settings - change";
                    lblSummaryTitle.Text = "Ready to install - change";

                    txtInstalldir.Text = _installDir;
                    // The main REST API address is needed when an extra engine is installed, or
                    // when neither core nor extra engine is. Only an install with core alone skips
                    // this block.
                    if (_featureExtraEngine || (!_featureExtraEngine && !_featureCore)) //core feature won't appear in Change mode
                    {
                        //v4.1.0.0
                        if (_featureExtraEngine) chbAdditionalEngine.Checked = true;
                        if (!string.IsNullOrWhiteSpace(_cmp_mainRestApiAddress) && _cmp_mainRestApiAddress != "0" && _cmp_mainRestApiAddress != "https://:5500")
                        {
                            _mainRestApiProtocol = _cmp_mainRestApiAddress.Split(':')[0];
                            _maineRestApiHost = _cmp_mainRestApiAddress.Split(':')[1].Replace("//", string.Empty);
                            _mainRestApiPort = _cmp_mainRestApiAddress.Split(':').LastOrDefault();
                        }
                        else
                        {
                            _mainRestApiProtocol = Utils.GetFSRegistryValue("CurrentAdministrationEndpoint", "https://:5500").Split(':').FirstOrDefault();
                            _maineRestApiHost = Utils.GetFSRegistryValue("MainEngineAdministration", "https://:5500").ToLower().Replace("http://", "").Replace("https://", "").Split(':').FirstOrDefault();
                            _mainRestApiPort = Utils.GetFSRegistryValue("RALVIDORWebApiPort", "5500");
                        }
                        // Selects the combo item that matches the protocol text. An empty or "0"
                        // protocol selects index 1. A protocol not in the list makes IndexOf
                        // return -1, which leaves no item selected.
                        cbMainRestAPIProtocol.SelectedIndex = (!string.IsNullOrWhiteSpace(_mainRestApiProtocol) && _mainRestApiProtocol != "0") ? cbMainRestAPIProtocol.Items.IndexOf(_mainRestApiProtocol) : 1;
                        txtMainRestAPIHost.Text = _maineRestApiHost;
                        txtMainRestAPIPort.Text = _mainRestApiPort;
                        // The RSA keys path text box is filled only when a real path is stored.
                        // "0" and blank values leave it as it is.
                        if (!string.IsNullOrWhiteSpace(_cmp_mainRestApiRSAKeysFilePath) && _cmp_mainRestApiRSAKeysFilePath.Trim() != "0")
                        {
                            txtRSAKeysPath.Text = _cmp_mainRestApiRSAKeysFilePath.Trim();
                        }
                    }
                    else chbAdditionalEngine.Checked = false;

                    //v4.2.0.0
                    if (rbSQLWindowsAuthentication.Checked)
                    {
                        // With Windows authentication selected, the SQL user, password and
                        // install-only controls are disabled. With SQL authentication they are
                        // enabled.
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

                    // v4.0.0.0
                    if (string.Compare(Utils._installedEngineVersion.Key, "5.0") < 0)
                    {
                        // Installs older than 5.0 take the server, main database and tenant
                        // database names from the legacy registry values. Each has a default when
                        // the value is missing.
                        DebugFlowster.WriteInfo(stepName, $"Upgrade from Flowster Studio {Utils._installedEngineVersion.Key}. Getting SQL data.");
                        DebugFlowster.WriteInfo(stepName, $"current _sqlServerInstance value is {_sqlServerInstance}");
                        _sqlServerInstance = Utils.GetFSRegistryValue("DBServerName", Utils.CurrentMachineSqlInstance("SQLSERVER[\\INSTANCE]"));
                        _mainDatabaseName = Utils.GetFSRegistryValue("MasterDatabaseName", "FlowsterMain");
                        _tenantDatabaseName = Utils.GetFSRegistryValue("DefaultDBName", "FlowsterTenant");
                    }
                    else
                    {
                        DebugFlowster.WriteInfo(stepName, $"Upgrade from Flowster Studio {Utils._installedEngineVersion.Key}. Getting SQL data.");
                        DebugFlowster.WriteInfo(stepName, $"current _sqlServerInstance value is {_sqlServerInstance}");

                        // A server field that still holds the machine default, or the
                        // (localhost)\sqlexpress value, is replaced from SQLMAIN_SERVER and
                        // SQLMAIN_INSTANCE, compared case-insensitively. Any other value is reset
                        // to the machine default.
                        if (_sqlServerInstance.ToLower() == Utils.CurrentMachineSqlInstance("SQLSERVER[\\INSTANCE]").ToLower() || _sqlServerInstance.ToLower() == @"(localhost)\sqlexpress")
                        {
                            var sqlServerMain = Utils.GetFSRegistryValue("SQLMAIN_SERVER", "SQLSERVER");
                            var sqlInstanceMain = Utils.GetFSRegistryValue("SQLMAIN_INSTANCE", "INSTANCE");
                            // An empty or "0" instance gives just the server name. Otherwise the
                            // result is server\instance, e.g. "DB1" and "SQL2019" give
                            // "DB1\SQL2019".
                            if (string.IsNullOrEmpty(sqlInstanceMain) || sqlInstanceMain == "0") _sqlServerInstance = sqlServerMain;
                            else _sqlServerInstance = $@"{sqlServerMain}\{sqlInstanceMain}";
                        }
                        else _sqlServerInstance = Utils.CurrentMachineSqlInstance("SQLSERVER[\\INSTANCE]");


                        // The stored main database name is read only while the field still holds
                        // the default "FlowsterMain", so a name set earlier is kept.
                        if (_mainDatabaseName == "FlowsterMain")
                        {
                            _mainDatabaseName = Utils.GetFSRegistryValue("SQLMAIN_DATABASE", "FlowsterMain");
                        }
                    }
                    // The SQL page shows the server and database names settled above.
                    txtMSSQLServerInstance.Text = _sqlServerInstance;
                    txtSQLMainDatabase.Text = _mainDatabaseName;
                    txtSQLTenantDatabase.Text = _tenantDatabaseName;
                    // The LDAP server and AD user fields are filled only on a domain-joined
                    // machine. Otherwise they are cleared.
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
                    // The service account defaults to the current user whether or not the machine
                    // is in a domain.
                    txtServiceUser.Text = _currentUser;
                    cbSearchBy.SelectedIndex = 0;
                    txtTenantName.Text = _tenantName;
                    txtActiveTaskVotes.Text = _votes4Active;
                    // For a legacy extra engine, the HTTP port comes from RALVIDORWebApiPort, keeping
                    // the current value as the default.
                    if (_featureExtraEngine && string.Compare(Utils._installedEngineVersion.Key, "5.0") < 0)
                    {
                        _restApiPortHttp = Utils.GetFSRegistryValue("RALVIDORWebApiPort", _restApiPortHttp);
                    }
                    txtRestAPIPortHttp.Text = _restApiPortHttp;
                    txtLoggingPort.Text = _loggingPort;
                    txtCompatibilityPort.Text = _compatibilityPort;
                    txtEventPort.Text = _eventPort;
                    txtRestAPIClientName.Text = _restAPIClientName.Trim();
                    txtRestAPIClientDesc.Text = _restAPIClientDesc.Trim();
                    txtRestAPIClientUser.Text = _restAPIClientUser.Trim();
                    // If the instance name holds an "already exists" text, matched
                    // case-insensitively, the instance name, its description and its folder name
                    // and description are all reset together to the defaults.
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
                    // Both authentication combos start on their first item every time this page is
                    // prepared.
                    cbWebPortalAuthentication.SelectedIndex = 0;
                    txtDesignerWorkspacePath.Text = _designerWorkspaceFolder;
                    txtWebAppsName.Text = _webAppsName;
                    txtWebAppsDescription.Text = _webAppsDescription;
                    txtWebAppsPortHTTP.Text = _webAppsPortHTTP;
                    cbWebAppsAuthentication.SelectedIndex = 0;
                    // Moving to the features tab ends the change path. The remaining pages have
                    // already been filled above.
                    tabControl1.SelectedTab = tabFeatures;
                    #endregion
                }
                #endregion
                else
                #region uninstall option
                {
                    /***Użytkownik będzie chciał usunąć wszystko, co nie powinno zrobić problemów w przyszłości podczas instalacji nowej wersji***/
                    #region Uninstall
                    if (_uninstallCondition == true)
                    {
                        // Records the setup type as "uninstall". A stored RSA keys path of "0"
                        // counts as none, so the uninstall text box is left blank.
                        _setupType = "uninstall";
                        if (_cmp_mainRestApiRSAKeysFilePath.Trim() == "0") _cmp_mainRestApiRSAKeysFilePath = string.Empty;
                        txtRsaKeysPathUninstall.Text = _cmp_mainRestApiRSAKeysFilePath.Trim();
                        tabControl1.SelectedTab = tabUninstall;

                        // A core-only install (core without the extra engine) offers removal of
                        // main database data and disables the RSA path panel and the web entry
                        // options. Any other install does the opposite for the first two and
                        // enables each web entry option only when that feature is installed.
                        if (_featureCore && !_featureExtraEngine)
                        {
                            chbRemoveMainDbData.Enabled = true;
                            pnlRsaKeysPathUninstall.Enabled = false;
                            chbRemoveWebAppsEntry.Enabled = false;
                            chbRemoveWebPortalEntry.Enabled = false;
                        }
                        else
                        {
                            chbRemoveMainDbData.Enabled = false;
                            pnlRsaKeysPathUninstall.Enabled = true;

                            if (_featureWebPortal)
                            {
                                chbRemoveWebPortalEntry.Enabled = true;
                            }
                            else
                            {
                                chbRemoveWebPortalEntry.Enabled = false;
                            }

                            if (_featureWebApps)
                            {
                                chbRemoveWebAppsEntry.Enabled = true;
                            }
                            else
                            {
                                chbRemoveWebAppsEntry.Enabled = false;
                            }
                        }
                    } //if (uninstallCondition == true)
                    #endregion
                    // Whenever the change path was not taken, the wizard ends on the uninstall
                    // tab, even if _uninstallCondition is false.
                    tabControl1.SelectedTab = tabUninstall;
                }
                #endregion
            }
        }

    }
}
