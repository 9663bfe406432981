/*
 * Drives the feature-selection step of the installer wizard: it reads which components are ticked,
 * works out what a maintenance change must add, remove or reinstall, and stops running services
 * before an upgrade. It then chooses between two paths. A first Core install (Core without the
 * extra engine) goes to the SQL tab, and every other case joins an existing tenant through the
 * main REST API. That second path fills the per-component tenant lists, execution groups and
 * portal details before moving to the Users or Component Settings tab. The form fields it writes
 * (feature flags, tenant IDs, hashes, addresses) are shared with later wizard steps.
 */
using NorreLor;
using NorreLor.RestApi;
using RenviRio;
using Microsoft.Deployment.WindowsInstaller;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Cryptography.X509Certificates;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Security.Principal;

namespace BridaVo
{
    public partial class frmBackground : Form
    {
        /// <summary>
        /// Async void click handler, so exceptions from the awaited REST calls are not returned to
        /// a caller. Each validation failure shows a message, focuses the offending control and
        /// returns. The tab does not change then, but any fields and controls already updated above
        /// that point keep their new values.
        /// </summary>
        private async void btnFeaturesNext_Click(object sender, EventArgs e)
        {
            // The method name built here is passed as the source label to every DebugFlowster call
            // in this handler.
            System.Reflection.MethodBase _method = System.Reflection.MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", _method.DeclaringType, _method.Name);

            // The tenant name is required only while its textbox is enabled. Trim makes a
            // whitespace-only entry count as empty.
            if (string.IsNullOrEmpty(txtTenantName.Text.Trim()) && txtTenantName.Enabled)
            {
                MessageBox.Show("Please enter the tenant name before continuing.", "BridaVo");
                txtTenantName.Focus();
                return;
            }

            // The six feature flags are stored before any other check runs, so everything below,
            // and the later wizard steps, read these fields rather than the checkboxes.
            _featureCore = chbFeatureCore.Checked ? true : false;
            _featureExtraEngine = chbAdditionalEngine.Checked ? true : false;
            _featureDesigner = chbFeatureDesigner.Checked ? true : false;
            _featureExecutionAgent = chbFeatureExecutionAgent.Checked ? true : false;
            _featureWebPortal = chbFeatureWebPortal.Checked ? true : false;
            _featureWebApps = chbFeatureWebApps.Checked ? true : false;

            // In maintenance (change) mode the current selection is compared against the features
            // found at start. The snapshot uses lowercase keys, while the three result lists use
            // capitalised names. The extra engine is not part of this comparison.
            if (_changeCondition)
            {
                // The lists are cleared first so that pressing Next again after going back
                // rebuilds them instead of adding duplicate entries.
                _maintenanceFeaturesToBeAdded.Clear();
                _maintenanceFeaturesToBeReinstalled.Clear();
                _maintenanceFeaturesToBeRemoved.Clear();

                DebugFlowster.WriteInfo(fullMethodName, "_maintenanceFeaturesInitialSnapshot: " + string.Join(", ", _maintenanceFeaturesInitialSnapshot.ToArray()));

                // Removed means installed before but now unticked. For example, snapshot {core,
                // designer} with Designer and WebApps ticked gives Removed [Core], Added [WebApps]
                // and Reinstalled [Designer].
                if (!_featureCore && _maintenanceFeaturesInitialSnapshot.Contains("core"))
                    _maintenanceFeaturesToBeRemoved.Add("Core");
                if (!_featureDesigner && _maintenanceFeaturesInitialSnapshot.Contains("designer"))
                    _maintenanceFeaturesToBeRemoved.Add("Designer");
                if (!_featureExecutionAgent && _maintenanceFeaturesInitialSnapshot.Contains("executionagent"))
                    _maintenanceFeaturesToBeRemoved.Add("ExecutionAgent");
                if (!_featureWebApps && _maintenanceFeaturesInitialSnapshot.Contains("webapps"))
                    _maintenanceFeaturesToBeRemoved.Add("WebApps");
                if (!_featureWebPortal && _maintenanceFeaturesInitialSnapshot.Contains("webportal"))
                    _maintenanceFeaturesToBeRemoved.Add("WebPortal");

                DebugFlowster.WriteInfo(fullMethodName, "_maintenanceFeaturesToBeRemoved: " + string.Join(", ", _maintenanceFeaturesToBeRemoved.ToArray()));

                // Added means ticked now but absent from the snapshot.
                if (_featureCore && !_maintenanceFeaturesInitialSnapshot.Contains("core"))
                    _maintenanceFeaturesToBeAdded.Add("Core");
                if (_featureDesigner && !_maintenanceFeaturesInitialSnapshot.Contains("designer"))
                    _maintenanceFeaturesToBeAdded.Add("Designer");
                if (_featureExecutionAgent && !_maintenanceFeaturesInitialSnapshot.Contains("executionagent"))
                    _maintenanceFeaturesToBeAdded.Add("ExecutionAgent");
                if (_featureWebApps && !_maintenanceFeaturesInitialSnapshot.Contains("webapps"))
                    _maintenanceFeaturesToBeAdded.Add("WebApps");
                if (_featureWebPortal && !_maintenanceFeaturesInitialSnapshot.Contains("webportal"))
                    _maintenanceFeaturesToBeAdded.Add("WebPortal");

                DebugFlowster.WriteInfo(fullMethodName, "_maintenanceFeaturesToBeAdded: " + string.Join(", ", _maintenanceFeaturesToBeAdded.ToArray()));

                // Reinstalled means ticked and already present, so each of the five features ends
                // up in at most one list, or in none if it is neither ticked nor installed.
                if (_featureCore && _maintenanceFeaturesInitialSnapshot.Contains("core"))
                    _maintenanceFeaturesToBeReinstalled.Add("Core");
                if (_featureDesigner && _maintenanceFeaturesInitialSnapshot.Contains("designer"))
                    _maintenanceFeaturesToBeReinstalled.Add("Designer");
                if (_featureExecutionAgent && _maintenanceFeaturesInitialSnapshot.Contains("executionagent"))
                    _maintenanceFeaturesToBeReinstalled.Add("ExecutionAgent");
                if (_featureWebApps && _maintenanceFeaturesInitialSnapshot.Contains("webapps"))
                    _maintenanceFeaturesToBeReinstalled.Add("WebApps");
                if (_featureWebPortal && _maintenanceFeaturesInitialSnapshot.Contains("webportal"))
                    _maintenanceFeaturesToBeReinstalled.Add("WebPortal");

                DebugFlowster.WriteInfo(fullMethodName, "_maintenanceFeaturesToBeReinstalled: " + string.Join(", ", _maintenanceFeaturesToBeReinstalled.ToArray()));
            }

            // For Core, the LDAP server box is prefilled only on a domain-joined machine. When
            // LDAP over SSL is enabled, ":636" (the standard LDAPS port) is appended before
            // upper-casing. Outside a domain the box is blanked.
            if (_featureCore)
            {
                if (_isMachineInDomain)
                {
                    _ldapServer = _ldapUseSSL ? (ActiveDirectory.GetLDAPURL() + ":636").ToUpper() : ActiveDirectory.GetLDAPURL().ToUpper();
                    txtLDAPServer.Text = _ldapServer;
                }
                else
                {
                    txtLDAPServer.Text = string.Empty;
                }
            }

            // The double negation simplifies to Core OR Designer OR ExecutionAgent, so the
            // PowerShell check is skipped when only the web components or the extra engine are
            // selected.
            if (!(!_featureCore && !_featureDesigner) || _featureExecutionAgent)
            {
                string powershellVersion = SystemOperations.Prerequisites_PowershellVersion();
                // Case-insensitive text comparison against "3.0": a reported "2.0" sorts lower and
                // triggers the warning, while "5.1" does not. The warning never stops the wizard.
                if (string.Compare(powershellVersion, "3.0", true) < 0)
                {
                    MessageBox.Show("Warning: The minimum PowerShell version supported by the Flowster Studio activities is 3.0. The current installation will continue.", "BridaVo");
                }
            }

            // On upgrade, the running services are stopped before anything else here, under a wait
            // cursor. Which set of service and executable names is used depends on the installed
            // engine version key.
            if (_upgradeCondition)
            {
                Cursor.Current = Cursors.WaitCursor;
                // Versions are compared as text. A key below "5.0", such as "4.2", selects the
                // legacy service names, and anything else selects the vNext names. The two sets
                // differ, e.g. "FlowsterRestAPIService" against "FlowsterRestApiService".
                if (string.Compare(Utils._installedEngineVersion.Key, "5.0") < 0) // If WorkflowAutomationEngine older than 5.0
                {
                    DebugFlowster.WriteInfo(fullMethodName, "Found Flowster Engine version " + Utils._installedEngineVersion.Key + ". Attempting to stop Flowster Studio Legacy services.");

                    // Each call names a service and its executable. All legacy services get the
                    // same third argument of 5.
                    Utils.StopService("FlowsterInteractiveAgent", "InteractiveAgentService.exe", 5);
                    Utils.StopService("FlowsterExecutionAgent", "FlowsterExecutionAgent.exe", 5);
                    Utils.StopService("FlowsterEmailTrigger", "FlowsterEmailTrigger.exe", 5);
                    Utils.StopService("FlowsterExecutionController", "FlowsterExecutionController.exe", 5);
                    Utils.StopService("FlowsterScheduling", "FlowsterScheduling.exe", 5);
                    Utils.StopService("FlowsterRestAPIService", "FlowsterRestAPIService.exe", 5);
                    Utils.StopService("FlowsterEngineService", "FlowsterEngineService.exe", 5);
                    Utils.StopService("FlowsterLoggingService", "FlowsterLoggingService.exe", 5);

                    DebugFlowster.WriteInfo(fullMethodName, "Finished stopping Flowster Studio Legacy services.");
                }
                else // If WorkflowAutomationEngine >= 5.0
                {
                    DebugFlowster.WriteInfo(fullMethodName, "Found Flowster Engine version " + Utils._installedEngineVersion.Key + ". Attempting to stop Flowster Studio vNext services.");

                    // The vNext set also covers the web portal, web apps, compatibility and
                    // platform health services. The REST API service is stopped last and is the
                    // only one given 10 instead of 5.
                    Utils.StopService("FlowsterWebPortalService", "RALVIDOR.Flowster.Web.exe", 5);
                    Utils.StopService("FlowsterWebAppsService", "WebApps.exe", 5);
                    Utils.StopService("FlowsterInteractiveAgent", "InteractiveAgentService.exe", 5);
                    Utils.StopService("FlowsterExecutionAgentService", "ExecutionAgent.exe", 5);
                    Utils.StopService("FlowsterSchedulingService", "ScheduledWorkflows.exe", 5);
                    Utils.StopService("FlowsterCompatibilityService", "CompatibilityService.exe", 5);
                    Utils.StopService("FlowsterPlatformHealthApiService", "PlatformHealth.LoggingService.exe", 5);
                    Utils.StopService("FlowsterRestApiService", "RestApi.exe", 10);

                    DebugFlowster.WriteInfo(fullMethodName, "Finished stopping Flowster Studio vNext services.");
                }

                // The same text comparison is repeated, so only legacy (pre-"5.0") installs also
                // stop their IIS websites, and only for the web features ticked now.
                if (string.Compare(Utils._installedEngineVersion.Key, "5.0") < 0) // If WorkflowAutomationEngine older than 5.0
                {
                    DebugFlowster.WriteInfo(fullMethodName, "legacy upgrade check. stopping iis sites");

                    if (_featureWebPortal)
                        SystemOperations.Legacy_StopIISWebsite("Portal");
                    if (_featureWebApps)
                        SystemOperations.Legacy_StopIISWebsite("WebApps");
                }

                // && binds tighter than ||, so this reads as two alternatives, both requiring
                // legacy components to be present. (A) No engine version is recorded ("0" or
                // empty). (B) A version below "5.0" is recorded and the extra engine is ticked.
                // Either way, tenant IDs come from the legacy component registry values,
                // defaulting to "0".
                if ((Utils._installedEngineVersion.Key == "0" || string.IsNullOrEmpty(Utils._installedEngineVersion.Key)) && _installedLegacyComponents.Count > 0 || (Utils._installedEngineVersion.Key != "0" && !string.IsNullOrEmpty(Utils._installedEngineVersion.Key) && string.Compare(Utils._installedEngineVersion.Key, "5.0") < 0 && _featureExtraEngine && _installedLegacyComponents.Count > 0))
                {
                    if (_featureExecutionAgent)
                    {
                        DebugFlowster.WriteInfo(fullMethodName, "Getting legacy Execution Agent tenantId");
                        string _cmp_ExecutionAgentTenantIdString = Utils.GetFSRegistryValue_LegacyComponent("executionagent", "TenantId", "0");
                        // int.TryParse writes 0 to the out field when the text does not parse, so
                        // an unreadable registry value leaves the tenant ID at 0. That matches the
                        // "0" default for a missing value.
                        int.TryParse(_cmp_ExecutionAgentTenantIdString, out _cmp_ExecutionAgentTenantId);
                    }

                    if (_featureWebPortal)
                    {
                        DebugFlowster.WriteInfo(fullMethodName, "Getting legacy WebPortal tenantId");
                        string _cmpWebPortalTenantIdString = Utils.GetFSRegistryValue_LegacyComponent("webportal", "TenantId", "0");
                        int.TryParse(_cmpWebPortalTenantIdString, out _cmp_WebPortalTenantId);
                    }

                    if (_featureWebApps)
                    {
                        DebugFlowster.WriteInfo(fullMethodName, "Getting legacy WebApps tenantId");
                        string _cmp_WebAppsTenantIdString = Utils.GetFSRegistryValue_LegacyComponent("webapps", "TenantId", "0");
                        int.TryParse(_cmp_WebAppsTenantIdString, out _cmp_WebAppsTenantId);
                    }
                }
                else if ((Utils._installedEngineVersion.Key == "0" || string.IsNullOrEmpty(Utils._installedEngineVersion.Key)) && _installedLegacyComponents.Count > 0 || (Utils._installedEngineVersion.Key != "0" && !string.IsNullOrEmpty(Utils._installedEngineVersion.Key) && string.Compare(Utils._installedEngineVersion.Key, "5.0") >= 0))
                {
                    if (_featureExecutionAgent)
                    {
                        DebugFlowster.WriteInfo(fullMethodName, "Getting vnext Execution Agent tenantId");
                        string _cmp_ExecutionAgentTenantIdString = Utils.GetFSRegistryValue("CMP_EXECUTIONAGENTTENANTID", "-1");
                        int.TryParse(_cmp_ExecutionAgentTenantIdString, out _cmp_ExecutionAgentTenantId);
                    }

                    if (_featureWebPortal)
                    {
                        DebugFlowster.WriteInfo(fullMethodName, "Getting vnext WebPortal tenantId");
                        string _cmpWebPortalTenantIdString = Utils.GetFSRegistryValue("CMP_WEBPORTALTENANTID", "-1");
                        int.TryParse(_cmpWebPortalTenantIdString, out _cmp_WebPortalTenantId);
                    }

                    if (_featureWebApps)
                    {
                        DebugFlowster.WriteInfo(fullMethodName, "Getting vnext WebApps tenantId");
                        string _cmp_WebAppsTenantIdString = Utils.GetFSRegistryValue("CMP_WEBAPPSTENANTID", "-1");
                        int.TryParse(_cmp_WebAppsTenantIdString, out _cmp_WebAppsTenantId);
                    }
                }
            }

            // A Core install without the extra engine creates a new platform, so the SQL tab comes
            // next. Every other selection, including Core with the extra engine, falls to the else
            // branch and attaches to an existing tenant.
            if (_featureCore && !_featureExtraEngine)
            {
                if (_isMachineInDomain)
                {
                    DebugFlowster.WriteInfo(fullMethodName, "isMachineInDomain: " + _isMachineInDomain.ToString());

                    // The DNS domain is taken from the USERDNSDOMAIN environment variable and
                    // lower-cased. Outside a domain the LDAP and domain-auth groups are disabled,
                    // and the NetBIOS option is relabelled to use the machine name.
                    _domainFQ = Environment.GetEnvironmentVariable("USERDNSDOMAIN").ToLower();
                    gbLdapConnection.Enabled = true;
                    gbDomainAuth.Enabled = true;
                    rbAdSuperadmin.Enabled = true;
                }
                else
                {
                    DebugFlowster.WriteInfo(fullMethodName, "isMachineInDomain: " + _isMachineInDomain.ToString());

                    _domainFQ = string.Empty;
                    gbLdapConnection.Enabled = false;
                    gbDomainAuth.Enabled = false;
                    rbUseNetBiosAuth.Text = "Machine name:";
                    rbAdSuperadmin.Enabled = false;
                }

                // The default tenant language is only chosen when a new tenant is created, so it
                // is enabled here and reset to the first entry. The else branch disables it.
                lblDefaultTenantLanguage.Enabled = true;
                cbDefaultTenantLanguage.Enabled = true;
                cbDefaultTenantLanguage.SelectedIndex = 0;

                if (_featureDesigner)
                    gbEngineSelect.Enabled = true;
                else
                    gbEngineSelect.Enabled = false;

                gbWebPortal.Enabled = _featureWebPortal ? true : false;
                gbExecutionAgent.Enabled = _featureExecutionAgent ? true : false;

                // The per-component tenant pickers are hidden in this branch. The component will
                // use the tenant being created, so there is nothing to choose.
                lblExecutionAgentTenantsList.Enabled = false;
                lblExecutionAgentTenantsList.Visible = false;
                lbExecutionAgentTenantsList.Enabled = false;
                lbExecutionAgentTenantsList.Visible = false;

                lblWebPortalTenantsList.Enabled = false;
                lblWebPortalTenantsList.Visible = false;
                lbWebPortalTenantsList.Enabled = false;
                lbWebPortalTenantsList.Visible = false;

                lblWebAppsTenantsList.Enabled = false;
                lblWebAppsTenantsList.Visible = false;
                lbWebAppsTenantsList.Enabled = false;
                lbWebAppsTenantsList.Visible = false;

                if (_featureExecutionAgent)
                {
                    // Reads the interactive agent port from the existing install directory, with
                    // "5701" passed as the fallback value.
                    _interactiveAgentPort = ServiceOperations.GetLegacyInteractiveAgentPort(txtInstalldir.Text.Trim(), "5701");
                    txtInteractiveAgentPort.Text = _interactiveAgentPort;
                }

                // When upgrading or changing a version at or above "5.0" while the tenant database
                // box still holds the default "flowstertenant" (any case), the real first tenant
                // database name is fetched from the main database.
                if ((_upgradeCondition || _changeCondition) && string.Compare(Utils._installedEngineVersion.Key, "5.0") >= 0)
                {
                    if (txtSQLTenantDatabase.Text.Trim().ToLower() == "flowstertenant")
                    {
                        // The instance text is split on the backslash: "SQL01\INST" gives server
                        // "SQL01" and instance "INST", while "SQL01" gives an empty instance.
                        string sqlServer = txtMSSQLServerInstance.Text.Trim().Split('\\')[0];
                        string sqlInstance = txtMSSQLServerInstance.Text.Trim().Contains("\\") ? txtMSSQLServerInstance.Text.Trim().Split('\\')[1] : string.Empty;

                        string sqlUser = Utils.GetFSRegistryValue("SQLMAIN_USERNAME", "sa");
                        string sqlAuth = "windows";
                        string sqlPass = "0";
                        string sqlPassDecr = "0";

                        // SQL authentication is chosen whenever the stored user name is non-empty
                        // and not "0". Otherwise Windows authentication is selected and the user
                        // and password stay at their initial values.
                        if (!string.IsNullOrEmpty(sqlUser) && sqlUser != "0")
                        {
                            sqlAuth = "sql";
                            sqlPass = Utils.GetFSRegistryValue("SQLMAIN_PASSWORD", "0");

                            try
                            {
                                // If the decrypted text contains "noDecr", the stored value is
                                // used as it is. If decryption throws, the stored value is also
                                // used, after logging. Either way the password box receives a
                                // value.
                                sqlPassDecr = StringOperations.DecryptString(sqlPass).Contains("noDecr") ? sqlPass : StringOperations.DecryptString(sqlPass);
                            }
                            catch (Exception ex)
                            {
                                DebugFlowster.WriteException(ex, fullMethodName, "failed to decrypt sql password");
                                sqlPassDecr = sqlPass;
                            }

                            rbSQLAuthentication.Checked = true;
                            txtSQLUser.Text = sqlUser;
                            txtSQLPassword.Text = sqlPassDecr;
                        }
                        else
                        {
                            rbSQLWindowsAuthentication.Checked = true;
                        }

                        DebugFlowster.WriteInfo(fullMethodName, "we are here");

                        // The lookup receives the current tenant database text, and its trimmed
                        // result replaces the box contents.
                        txtSQLTenantDatabase.Text = SQLOperations.GetFirstTenantDatabaseName_Main(sqlServer, sqlInstance, sqlAuth, sqlUser, sqlPassDecr, txtSQLMainDatabase.Text.Trim(), txtSQLTenantDatabase.Text.Trim()).Trim();
                    }
                }

                // In change mode the WebApps panel is moved to (48,96) on the settings page. The
                // else branch places it at (48,180).
                if (_changeCondition && _featureWebApps)
                {
                    pnlWebApps.Location = new System.Drawing.Point(48, 96);
                }

                tabControl1.SelectedTab = tabSQL;
            }
            else
            {
                // Joining an existing tenant requires a selection in the main tenant list before
                // anything else in this branch runs.
                if (lbTenantsList.SelectedIndex == -1)
                {
                    MessageBox.Show("Please select a tenant from the list above before continuing.", "BridaVo");
                    lbTenantsList.Focus();
                    return;
                }

                // The Execution Agent and Web Portal panels share the position (5,78) on the
                // settings page.
                pnlExecutionAgent.Location = new System.Drawing.Point(5, 78);
                pnlWebPortal.Location = new System.Drawing.Point(5, 78);
                pnlWebApps.Location = new System.Drawing.Point(48, 180);

                // In change mode the tenant-list labels and lists are repositioned, and the
                // component tenant IDs are reloaded from the CMP_* registry values, with -1 for a
                // missing value and 0 for unparsable text.
                if (_changeCondition)
                {
                    lblExecutionAgentTenantsList.Location = new System.Drawing.Point(17, 20);
                    lbExecutionAgentTenantsList.Location = new System.Drawing.Point(155, 20);
                    lblWebPortalTenantsList.Location = new System.Drawing.Point(17, 20);
                    lbWebPortalTenantsList.Location = new System.Drawing.Point(130, 20);

                    if (_featureExecutionAgent)
                    {
                        DebugFlowster.WriteInfo(fullMethodName, "Getting vnext Execution Agent tenantId");
                        string _cmp_ExecutionAgentTenantIdString = Utils.GetFSRegistryValue("CMP_EXECUTIONAGENTTENANTID", "-1");
                        int.TryParse(_cmp_ExecutionAgentTenantIdString, out _cmp_ExecutionAgentTenantId);
                    }

                    if (_featureWebPortal)
                    {
                        DebugFlowster.WriteInfo(fullMethodName, "Getting vnext WebPortal tenantId");
                        string _cmpWebPortalTenantIdString = Utils.GetFSRegistryValue("CMP_WEBPORTALTENANTID", "-1");
                        int.TryParse(_cmpWebPortalTenantIdString, out _cmp_WebPortalTenantId);
                    }

                    if (_featureWebApps)
                    {
                        DebugFlowster.WriteInfo(fullMethodName, "Getting vnext WebApps tenantId");
                        string _cmp_WebAppsTenantIdString = Utils.GetFSRegistryValue("CMP_WEBAPPSTENANTID", "-1");
                        int.TryParse(_cmp_WebAppsTenantIdString, out _cmp_WebAppsTenantId);
                    }
                }

                lblDefaultTenantLanguage.Enabled = false;
                cbDefaultTenantLanguage.Enabled = false;

                // Host and port are both required. Focus goes to the host box if it is the empty
                // one, and otherwise to the port box.
                if (string.IsNullOrEmpty(txtMainRestAPIHost.Text.Trim()) || string.IsNullOrEmpty(txtMainRestAPIPort.Text.Trim()))
                {
                    MessageBox.Show("Please fill in the Flowster Studio RestApi details before continuing.", "BridaVo");
                    if (string.IsNullOrEmpty(txtMainRestAPIHost.Text.Trim()))
                        txtMainRestAPIHost.Focus();
                    else
                        txtMainRestAPIPort.Focus();
                    return;
                }

                bool isnumerical = int.TryParse(txtMainRestAPIPort.Text.Trim(), out int value);

                // The port must parse as an int in 1..65535: "8080" passes, while "0", "70000" and
                // "abc" are rejected.
                if (!isnumerical || (isnumerical && (value < 1 || value > 65535)))
                {
                    MessageBox.Show("The Flowster RestApi port must be a numerical value in the [1-65535] range.", "BridaVo");
                    txtMainRestAPIPort.Focus();
                    return;
                }

                _cmp_mainRestApiAddress = $"{cbMainRestAPIProtocol.SelectedItem}://{txtMainRestAPIHost.Text.Trim()}:{txtMainRestAPIPort.Text.Trim()}";
                _cmp_tenantName = lbTenantsList.SelectedItem.ToString();
                _cmp_tenantId = await RestApiCalls.GetTenantIdForTenantName(_cmp_mainRestApiAddress, _cmp_tenantName, txtRSAKeysPath.Text.Trim());

                // Attaching to an existing tenant turns off the LDAP and domain-auth groups and
                // unticks the LDAP connection option.
                gbLdapConnection.Enabled = false;
                chbUseLdapConnection.Checked = false;
                gbDomainAuth.Enabled = false;

                // The three per-component tenant lists are shown and emptied, then refilled from
                // _cmp_tenantsDictionary. A list is only filled when its feature is ticked, so an
                // unticked component's list stays empty.
                lblExecutionAgentTenantsList.Enabled = true;
                lblExecutionAgentTenantsList.Visible = true;
                lbExecutionAgentTenantsList.Enabled = true;
                lbExecutionAgentTenantsList.Visible = true;
                lbExecutionAgentTenantsList.Items.Clear();

                lblWebPortalTenantsList.Enabled = true;
                lblWebPortalTenantsList.Visible = true;
                lbWebPortalTenantsList.Enabled = true;
                lbWebPortalTenantsList.Visible = true;
                lbWebPortalTenantsList.Items.Clear();

                lblWebAppsTenantsList.Enabled = true;
                lblWebAppsTenantsList.Visible = true;
                lbWebAppsTenantsList.Enabled = true;
                lbWebAppsTenantsList.Visible = true;
                lbWebAppsTenantsList.Items.Clear();

                foreach (KeyValuePair<int, string> tenant in _cmp_tenantsDictionary)
                {
                    if (_featureExecutionAgent)
                    {
                        lbExecutionAgentTenantsList.Items.Add(tenant.Value);
                    }
                    if (_featureWebPortal)
                    {
                        lbWebPortalTenantsList.Items.Add(tenant.Value);
                    }
                    if (_featureWebApps)
                    {
                        lbWebAppsTenantsList.Items.Add(tenant.Value);
                    }
                }

                // On a fresh install the Execution Agent inherits the main tenant ID. On upgrade
                // or change it keeps the ID read from the registry above.
                if (_featureExecutionAgent)
                {
                    if (!_upgradeCondition && !_changeCondition)
                    {
                        _cmp_ExecutionAgentTenantId = _cmp_tenantId;
                    }

                    // A single tenant is selected automatically. Otherwise the stored ID is used
                    // only if it is neither 0 nor -1, the values left by an unparsable or missing
                    // registry entry.
                    if (lbExecutionAgentTenantsList.Items.Count == 1)
                    {
                        lbExecutionAgentTenantsList.SelectedIndex = 0;
                    }
                    else
                    {
                        if (_cmp_ExecutionAgentTenantId != 0 && _cmp_ExecutionAgentTenantId != -1)
                        {
                            // Maps the ID to its name through the dictionary. ListBox.FindString
                            // then returns the first item starting with that text, ignoring case,
                            // or -1 when none does, and -1 leaves the list unselected.
                            int index = lbExecutionAgentTenantsList.FindString(_cmp_tenantsDictionary.Where(x => x.Key == _cmp_ExecutionAgentTenantId).Select(x => x.Value).FirstOrDefault());
                            if (index >= 0)
                                lbExecutionAgentTenantsList.SetSelected(index, true);
                        }
                    }
                }

                // Same selection rules as the Execution Agent, applied to the Web Portal tenant
                // list and ID.
                if (_featureWebPortal)
                {
                    if (!_upgradeCondition && !_changeCondition)
                    {
                        _cmp_WebPortalTenantId = _cmp_tenantId;
                    }

                    if (lbWebPortalTenantsList.Items.Count == 1)
                    {
                        lbWebPortalTenantsList.SelectedIndex = 0;
                    }
                    else
                    {
                        if (_cmp_WebPortalTenantId != 0 && _cmp_WebPortalTenantId != -1)
                        {
                            int index = lbWebPortalTenantsList.FindString(_cmp_tenantsDictionary.Where(x => x.Key == _cmp_WebPortalTenantId).Select(x => x.Value).FirstOrDefault());
                            if (index >= 0)
                                lbWebPortalTenantsList.SetSelected(index, true);
                        }
                    }
                }

                // Same selection rules again, for the WebApps tenant list and ID.
                if (_featureWebApps)
                {
                    if (!_upgradeCondition && !_changeCondition)
                    {
                        _cmp_WebAppsTenantId = _cmp_tenantId;
                    }

                    if (lbWebAppsTenantsList.Items.Count == 1)
                    {
                        lbWebAppsTenantsList.SelectedIndex = 0;
                    }
                    else
                    {
                        if (_cmp_WebAppsTenantId != 0 && _cmp_WebAppsTenantId != -1)
                        {
                            int index = lbWebAppsTenantsList.FindString(_cmp_tenantsDictionary.Where(x => x.Key == _cmp_WebAppsTenantId).Select(x => x.Value).FirstOrDefault());
                            if (index >= 0)
                                lbWebAppsTenantsList.SetSelected(index, true);
                        }
                    }
                }

                // For components that talk to the main REST API, the tenant choice and the logging
                // endpoint are validated first. Then the REST address is set and the centralized
                // repository path is fetched.
                if (_featureExecutionAgent || _featureDesigner || _featureWebPortal || _featureExtraEngine)
                {
                    if (_featureExecutionAgent || _featureDesigner || _featureWebPortal)
                    {
                        if (lbTenantsList.SelectedIndex == -1)
                        {
                            MessageBox.Show("Please select a tenant from the list before continuing.", "BridaVo");
                            lbTenantsList.Focus();
                            return;
                        }

                        if (_featureExecutionAgent || _featureWebPortal)
                        {
                            // The logging endpoint comes either from the retrieved list, which
                            // needs a selection, or from manual input, which must be non-blank.
                            if (rbLoggingRetrieve.Checked)
                            {
                                if (cbLoggingServices.SelectedIndex == -1)
                                {
                                    MessageBox.Show("Please select a Flowster Studio Logging (Platform Health) endpoint from the list before continuing.", "BridaVo");
                                    cbLoggingServices.Focus();
                                    return;
                                }
                            }
                            else
                            {
                                if (string.IsNullOrWhiteSpace(txtLoggingManualInput.Text.Trim()))
                                {
                                    MessageBox.Show("Please input a Flowster Studio Logging (Platform Health) endpoint/load balancer before continuing.", "BridaVo");
                                    cbLoggingServices.Focus();
                                    return;
                                }
                                else if (!txtLoggingManualInput.Text.Trim().ToLower().StartsWith("https://"))
                                {
                                    MessageBox.Show("The Logging (Platform Health) load balancer (manual input) endpoint must be preceeded by https://. Please revise before continuing.", "BridaVo");
                                    txtLoggingManualInput.Focus();
                                    return;
                                }
                            }
                        }
                    }

                    // The address is rebuilt and assigned to Communication.restApiUrl before the
                    // CallAsync below, which is given only a relative API path.
                    _cmp_mainRestApiAddress = $"{cbMainRestAPIProtocol.SelectedItem}://{txtMainRestAPIHost.Text.Trim()}:{txtMainRestAPIPort.Text.Trim()}";
                    Communication.restApiUrl = _cmp_mainRestApiAddress;

                    string rsaKeysPath = string.Empty;

                    if (txtRSAKeysPath.Text.Trim() == "0")
                        rsaKeysPath = string.Empty;

                    if (!string.IsNullOrWhiteSpace(rsaKeysPath))
                    {
                        (string, string)? rsaKeys = StringOperations.GetRSAKeysFromFile(rsaKeysPath);
                        Sender._myRsaKeys = StringOperations.DecryptString(rsaKeys.Value.Item1);
                        Sender._receiversPublicKey = StringOperations.DecryptString(rsaKeys.Value.Item2);
                    }

                    _centralizedRepoPath = await Communication.CallAsync<string>("/api/Installer/GetCentralizedRepositoryPath", MethodEnum.GET, (object)null, (string)null);
                    DebugFlowster.WriteInfo(fullMethodName, "retrieved _centralizedRepoPath: " + _centralizedRepoPath);

                    // An empty or null response leaves whatever is already in the repository path
                    // box.
                    if (!string.IsNullOrEmpty(_centralizedRepoPath))
                        txtCentralizedRepoPath.Text = _centralizedRepoPath;

                    _cmp_tenantName = lbTenantsList.SelectedItem.ToString();

                    if (_featureDesigner)
                        gbEngineSelect.Enabled = true;
                    else
                        gbEngineSelect.Enabled = false;
                }

                // Second stage for components that register with an existing tenant. It repeats
                // the tenant and logging checks, since WebApps alone does not pass through the
                // block above. It then loads per-machine settings from the REST API and locks the
                // platform-level options.
                if (_featureExtraEngine || _featureExecutionAgent || _featureWebPortal || _featureWebApps)
                {
                    if (lbTenantsList.SelectedIndex == -1)
                    {
                        MessageBox.Show("Please select a tenant from the list before continuing.", "BridaVo");
                        lbTenantsList.Focus();
                        return;
                    }

                    if (_featureExecutionAgent || _featureWebPortal)
                    {
                        if (rbLoggingRetrieve.Checked)
                        {
                            if (cbLoggingServices.SelectedIndex == -1)
                            {
                                MessageBox.Show("Please select a Flowster Studio Logging (Platform Health) endpoint from the list before continuing.", "BridaVo");
                                cbLoggingServices.Focus();
                                return;
                            }
                        }
                        else
                        {
                            if (string.IsNullOrWhiteSpace(txtLoggingManualInput.Text.Trim()))
                            {
                                MessageBox.Show("Please input a Flowster Studio Logging (Platform Health) endpoint/load balancer before continuing.", "BridaVo");
                                cbLoggingServices.Focus();
                                return;
                            }
                            else if (!txtLoggingManualInput.Text.Trim().ToLower().StartsWith("https://"))
                            {
                                MessageBox.Show("The Logging (Platform Health) load balancer (manual input) endpoint must be preceeded by https://. Please revise before continuing.", "BridaVo");
                                cbLoggingServices.Focus();
                                return;
                            }
                        }
                    }

                    // If fetching execution groups throws, the inner exception (when present) is
                    // logged and the empty list is kept. That leads to the new-group mode below.
                    if (_featureExecutionAgent)
                    {
                        List<string> executionGroupsList = new List<string>();

                        try
                        {
                            executionGroupsList = await RestApiCalls.CMP_GetExecutionGroups(_cmp_mainRestApiAddress, _cmp_ExecutionAgentTenantId.ToString(), txtRSAKeysPath.Text.Trim());
                        }
                        catch (Exception ex)
                        {
                            if (ex.InnerException != null)
                                DebugFlowster.WriteException(ex.InnerException, fullMethodName, "failed to get execution groups list");
                            else
                                DebugFlowster.WriteException(ex, fullMethodName, "failed to get execution groups list");
                        }

                        // Looks up any agent already registered for this host name and IP under
                        // the agent's tenant.
                        var currentMachineExecutionAgent = await RestApiCalls.CMP_GetExecutionAgentParametersForLocalMachine(_cmp_mainRestApiAddress, _localHostName, _localIP, _cmp_ExecutionAgentTenantId.ToString(), txtRSAKeysPath.Text.Trim());

                        // An existing non-"default" agent prefills the group name, falling back to
                        // _executionGroupName when the agent has no group.
                        if (currentMachineExecutionAgent != null && currentMachineExecutionAgent.ExecutionAgentName.ToLower() != "default")
                        {
                            txtExecutionGroupName.Text = currentMachineExecutionAgent.ExecutionGroupName == null ? _executionGroupName : currentMachineExecutionAgent.ExecutionGroupName;

                            if (executionGroupsList.Any(x => x.Equals(currentMachineExecutionAgent.ExecutionGroupName, StringComparison.InvariantCultureIgnoreCase)))
                            {
                                lbExecutionGroupList.SelectedItem = currentMachineExecutionAgent.ExecutionGroupName;
                            }
                        }

                        // With groups available, the list is refilled and existing-group mode is
                        // chosen. A single group is auto-selected. Otherwise the machine's group
                        // is selected through IndexOf, and an index of -1 clears the selection
                        // when the group is not listed.
                        if (executionGroupsList.Count > 0)
                        {
                            lbExecutionGroupList.Items.Clear();

                            foreach (string executionGroup in executionGroupsList)
                                lbExecutionGroupList.Items.Add(executionGroup);

                            rbExecutionGroupExisting.Checked = true;
                            lbExecutionGroupList.Enabled = true;

                            if (lbExecutionGroupList.Items.Count == 1)
                            {
                                lbExecutionGroupList.SelectedIndex = 0;
                            }
                            else
                            {
                                if (currentMachineExecutionAgent != null)
                                    lbExecutionGroupList.SelectedIndex = lbExecutionGroupList.Items.IndexOf(currentMachineExecutionAgent.ExecutionGroupName);
                            }

                            txtExecutionGroupName.Enabled = false;
                        }
                        else
                        {
                            rbExecutionGroupNew.Checked = true;
                            txtExecutionGroupName.Enabled = true;
                            rbExecutionGroupExisting.Enabled = false;
                            lbExecutionGroupList.Enabled = false;
                        }

                        // Makes the enabled state of the name box and the list match whichever
                        // radio button the steps above left checked.
                        if (rbExecutionGroupNew.Checked)
                        {
                            txtExecutionGroupName.Enabled = true;
                            lbExecutionGroupList.Enabled = false;
                        }
                        else
                        {
                            txtExecutionGroupName.Enabled = false;
                            lbExecutionGroupList.Enabled = true;
                        }

                        _interactiveAgentPort = ServiceOperations.GetLegacyInteractiveAgentPort(txtInstalldir.Text.Trim(), "5701");
                        txtInteractiveAgentPort.Text = _interactiveAgentPort;
                    }

                    // WebApps and Web Portal details use the same lookup, told apart by the
                    // "webapps" or "portal" type string. A non-"default" match prefills name,
                    // description and port, and keeps its hash in a field for later steps. The
                    // portal also restores its network share.
                    if (_featureWebApps)
                    {
                        var currentMachineWebApps = await RestApiCalls.CMP_GetWebPortalParametersForLocalMachine(_cmp_mainRestApiAddress, "webapps", _localHostName, _localIP, _cmp_WebAppsTenantId.ToString(), txtRSAKeysPath.Text.Trim());

                        if (currentMachineWebApps != null && currentMachineWebApps.PortalName.ToLower() != "default")
                        {
                            txtWebAppsName.Text = currentMachineWebApps.PortalName;
                            txtWebAppsDescription.Text = currentMachineWebApps.PortalDescription;
                            txtWebAppsPortHTTP.Text = currentMachineWebApps.PortalPort;
                            _webAppsHash = currentMachineWebApps.PortalHash;
                        }
                    }

                    if (_featureWebPortal)
                    {
                        var currentMachineWebPortal = await RestApiCalls.CMP_GetWebPortalParametersForLocalMachine(_cmp_mainRestApiAddress, "portal", _localHostName, _localIP, _cmp_WebPortalTenantId.ToString(), txtRSAKeysPath.Text.Trim());

                        if (currentMachineWebPortal != null && currentMachineWebPortal.PortalName.ToLower() != "default")
                        {
                            txtWebPortalName.Text = currentMachineWebPortal.PortalName;
                            txtWebPortalDescription.Text = currentMachineWebPortal.PortalDescription;
                            txtWebPortalPortHTTP.Text = currentMachineWebPortal.PortalPort;
                            _webPortalHash = currentMachineWebPortal.PortalHash;
                            txtWebPortalNetworkShare.Text = currentMachineWebPortal.PortalNetworkShare;
                        }
                    }

                    // Platform-level settings (superadmin, tenant name, task votes, REST API,
                    // default instance, repository path) belong to the existing tenant, so they
                    // are disabled and cleared. Only the groups for the ticked components stay
                    // enabled.
                    _cmp_tenantName = lbTenantsList.SelectedItem.ToString();

                    lblUsersTitle.Text = "Flowster Studio service user";
                    gbSuperadmin.Enabled = false;
                    lblEngineGeneralSettingsSubtitle.Enabled = false;
                    lblTenantName.Enabled = false;
                    txtTenantName.Enabled = false;
                    txtTenantName.Text = string.Empty;
                    lblActiveTaskVotes.Enabled = false;
                    txtActiveTaskVotes.Enabled = false;
                    txtActiveTaskVotes.Text = string.Empty;
                    chbCentralizedRepoOverwrite.Enabled = false;
                    gbRestApi.Enabled = false;
                    gbDefaultInstance.Enabled = false;
                    lblCentralizedRepoPath.Enabled = false;
                    txtCentralizedRepoPath.Enabled = false;
                    btnCentralizedRepoPathBrowse.Enabled = false;
                    gbExecutionAgent.Enabled = _featureExecutionAgent ? true : false;
                    gbWebPortal.Enabled = _featureWebPortal ? true : false;
                    pnlDesignerWorkspacePath.Enabled = _featureDesigner ? true : false;

                    if (_featureDesigner)
                        gbEngineSelect.Enabled = true;
                    else
                        gbEngineSelect.Enabled = false;

                    // The strong-crypto option is unticked and disabled only when none of Core,
                    // Designer, Execution Agent or Web Portal is ticked, leaving WebApps or the
                    // extra engine alone. Otherwise it is ticked and enabled.
                    if (!_featureCore && !_featureDesigner && !_featureExecutionAgent && !_featureWebPortal)
                    {
                        chbSchUseStrongCrypto.Checked = false;
                        chbSchUseStrongCrypto.Enabled = false;
                    }
                    else
                    {
                        chbSchUseStrongCrypto.Checked = true;
                        chbSchUseStrongCrypto.Enabled = true;
                    }

                    // The destination folder must be non-empty and pass Utils.IsPathValid before
                    // the wizard moves to the Users tab.
                    if (string.IsNullOrEmpty(txtInstalldir.Text.Trim()))
                    {
                        MessageBox.Show("Please enter a value/select a path for the Destination folder before continuing.", "BridaVo");
                        txtInstalldir.Focus();
                        return;
                    }

                    if (!Utils.IsPathValid(txtInstalldir.Text.Trim()))
                    {
                        MessageBox.Show("Only alphanumerical characters and spaces are allowed in the destination path folder names. Please revise before continuing.", "BridaVo");
                        txtInstalldir.Focus();
                        return;
                    }

                    tabControl1.SelectedTab = tabUsers;
                }
                else
                {
                    // Reaching here means Core, the extra engine, Execution Agent, Web Portal and
                    // WebApps are all unticked. Designer alone goes straight to Component Settings
                    // after the same destination folder checks, and no ticked feature at all is
                    // rejected.
                    if (_featureDesigner)
                    {
                        gbExecutionAgent.Enabled = _featureExecutionAgent ? true : false;
                        gbWebPortal.Enabled = _featureWebPortal ? true : false;
                        pnlDesignerWorkspacePath.Enabled = _featureDesigner ? true : false;
                        gbEngineSelect.Enabled = true;

                        if (string.IsNullOrEmpty(txtInstalldir.Text.Trim()))
                        {
                            MessageBox.Show("Please enter a value/select a path for the Destination folder before continuing.", "BridaVo");
                            txtInstalldir.Focus();
                            return;
                        }

                        if (!Utils.IsPathValid(txtInstalldir.Text.Trim()))
                        {
                            MessageBox.Show("Only alphanumerical characters and spaces are allowed in the destination path folder names. Please revise before continuing.", "BridaVo");
                            txtInstalldir.Focus();
                            return;
                        }

                        tabControl1.SelectedTab = tabComponentSettings;
                    }
                    else
                    {
                        MessageBox.Show("At least one feature must be selected before continuing.", "BridaVo");
                        chbFeatureCore.Focus();
                        return;
                    }
                }
            }
        }
    }
}
