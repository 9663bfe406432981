using NorreLor;
using NorreLor.ViewModels;
using RenviRio;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Windows.Forms;

namespace BridaVo
{
    /// <summary>
    /// Background form
    /// </summary>
    public partial class frmBackground : Form
    {
        #region RETRIEVE INSTANCE'S PARAMETERS

        /// <summary>
        /// Gets the parameters from vNext database.
        /// </summary>
        /// <param name="mainServer">The main server.</param>
        /// <param name="maindb">The maindb.</param>
        /// <param name="tenantdb">The tenantdb.</param>
        /// <param name="auth">The auth.</param>
        /// <param name="user">The user.</param>
        /// <param name="pass">The pass.</param>
        private void GetParametersFromVNextDatabase(string mainServer, string maindb, string tenantdb,
            string auth, string user, string pass)
        {
            // get the name of the method
            MethodBase method = MethodBase.GetCurrentMethod();
            // The declaring type and method name, used as the log source, for example
            // "BridaVo.frmBackground.GetParametersFromVNextDatabase".
            string methodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);

            // "SQL01\INST" gives server "SQL01" and instance "INST". "SQL01" with no backslash
            // gives an empty instance.
            string server = mainServer.Split('\\')[0];
            string instance = mainServer.Contains("\\") && (!string.IsNullOrEmpty(mainServer.Split('\\')[1]) || mainServer.Split('\\')[1] == "0") ? mainServer.Split('\\')[1] : string.Empty;


            #region DEFAULT TENANT

            #region Get main DB parameters

            // superadmin from tenant db
            try
            {
                (string, string) superadminTenant = SQLOperations.GetSuperadmin_Tenant(server, instance, tenantdb, auth, user, pass);
                // "notRetrieved" is the value that means no superadmin was found; the custom
                // superadmin group is then enabled. Setting SelectedIndex to 0 on an empty list
                // throws ArgumentOutOfRangeException, which the catch below only logs.
                if (superadminTenant.Item1 == "notRetrieved")
                {
                    //custom superadmin
                    // select custom superadmin option
                    gbSuperadmin.Enabled = true;
                    // select the first item in the list as the default list
                    lbSuperAdminList.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, "BridaVo.frmBackground.GetParametersFromDatabaseVNext", "Failed to retrieve superadmin from tenant db. Value set to string.empty");
            }

            // tenant name from current database (overwrites the textbox created above)
            try
            {
                // The current textbox text is passed to the query, and the textbox is only
                // overwritten with a non-empty result, so an empty answer keeps the value already
                // shown.
                _tenantName = SQLOperations.GetTenantNameForTenantDatabaseName_Main(server, instance, auth, user, pass, maindb, tenantdb, (txtTenantName.Text));
                if (!string.IsNullOrEmpty(_tenantName))
                    txtTenantName.Text = _tenantName;
                DebugFlowster.WriteInfo("BridaVo.frmBackground.GetParametersFromDatabase", "_tenantName retrieved from existing db: " + _tenantName);
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, "BridaVo.frmBackground.GetParametersFromDatabase", "Failed to retrieve _tenantName existing db. value set to existing value or default: " + _tenantName);
            }

            // ldap server from tenant database
            string ldapTenant = string.Empty;
            try
            {
                ldapTenant = SQLOperations.GetFirstDomain_Tenant(server, instance, tenantdb, auth, user, pass).ToUpper();
                if (!string.IsNullOrWhiteSpace(ldapTenant) && ldapTenant.ToUpper().StartsWith("LDAP"))
                {
                    _ldapServer = ldapTenant;
                    if (_ldapUseSSL && !_ldapServer.Replace("LDAP://", "").Replace("LDAPS://", "").Contains(":"))
                        _ldapServer += ":636";
                    if (!string.IsNullOrEmpty(_ldapServer) || _ldapServer.ToLower() == "notretrieved")
                        txtLDAPServer.Text = _ldapServer;
                    DebugFlowster.WriteInfo("BridaVo.frmBackground.GetParametersFromDatabase", "_ldapServer retrieved from existing db: " + _ldapServer);
                }
                else
                {
                    DebugFlowster.WriteInfo("BridaVo.frmBackground.GetParametersFromDatabase", "_ldapServer not retrieved from existing database. reason: local installation");
                    // A tenant domain that doesn't start with LDAP counts as a local installation,
                    // so the LDAP connection option is turned off.
                    chbUseLdapConnection.Checked = false;
                }
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, methodName, "Failed to retrieve _ldapServer existing db. value set to existing value or default: string.Empty");
            }
            // ldap credential and ldapsite
            if (!string.IsNullOrWhiteSpace(ldapTenant) && ldapTenant.ToUpper().StartsWith("LDAP"))
            {
                // ldap credential from tenant database
                try
                { 
                    _adUser = SQLOperations.GetFirstDomainAdUser_Tenant(server, instance, tenantdb, auth, user, pass);
                    if (!string.IsNullOrEmpty(_adUser) || _adUser.ToLower() == "notretrieved")
                        txtADUser.Text = _adUser;
                    DebugFlowster.WriteInfo(methodName, "_adUser retrieved from existing db: " + _adUser);
                    // ad password cannot be retrieved from instance (password)
                }
                catch (Exception ex)
                {
                    DebugFlowster.WriteException(ex, methodName, "Failed to retrieve _adUser existing db. value set to existing value or default: " + _adUser);
                }
                // ldap adSite from tenant database
                try
                {
                    _adSite = SQLOperations.GetFirstDomainAdSite_Tenant(server, instance, tenantdb, auth, user, pass);
                    if (!string.IsNullOrEmpty(_adSite) || _adSite.ToLower() == "notretrieved")
                        txtAdSite.Text = _adSite;
                    DebugFlowster.WriteInfo(methodName, "_adSite retrieved from existing db: " + _adSite);
                }
                catch (Exception ex)
                {
                    DebugFlowster.WriteException(ex, methodName, "Failed to retrieve _adSite existing db. value set to existing value or default: string.Empty");
                }
            }

            try
            {
                // The superadmin is queried a second time here; only this result is kept in
                // _superadminDuo, while the first one serves only for the "notRetrieved" check.
                _superadminDuo = SQLOperations.GetSuperadmin_Tenant(server, instance, tenantdb, auth, user, pass);
                DebugFlowster.WriteInfo("BridaVo.frmBackground.GetParametersFromDatabase", "superadmin retrieved from existing db: " + _superadminDuo.Item1);
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, "BridaVo.frmBackground.GetParametersFromDatabase", "Failed to retrieve superadmin existing db. value set to existing value or default: string.Empty");
            }

            // platformGuid from tenant db
            try
            {
                _platformGuid = SQLOperations.GetPlatformGuid_Tenant(server, instance, tenantdb, auth, user, pass);
                DebugFlowster.WriteInfo("BridaVo.frmBackground.GetParametersFromDatabase", "_platformGuid retrieved from existing db: " + _platformGuid);
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, "BridaVo.frmBackground.GetParametersFromDatabase", "Failed to retrieve _platformGuid existing db. value set to existing value or default: string.Empty");
            }

            // restAPIport from tenant database
            try
            {
                // All port reads follow one rule: the query uses a component key ("restapi",
                // "event", "health", "compat", "portal", "webapps") plus this machine's host name
                // and IP. A result that is empty or "notRetrieved" keeps the current field value,
                // and the textbox always shows whichever value the field holds.
                string restapiport = SQLOperations.GetServicePortFromComponents_Tenant(server, instance, tenantdb, auth, user, pass, "restapi", _localHostName, _localIP);
                if (!string.IsNullOrEmpty(restapiport) && restapiport != "notRetrieved")
                    _restApiPortHttp = restapiport;
                txtRestAPIPortHttp.Text = _restApiPortHttp;
                DebugFlowster.WriteInfo("BridaVo.frmBackground.GetParametersFromDatabase", "_restApiPortHttp retrieved from existing db: " + _restApiPortHttp);
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, "BridaVo.frmBackground.GetParametersFromDatabase", "Failed to retrieve _restApiPortHttp existing db. Value set to existing value or default: " + _restApiPortHttp);
            }

            // eventPort from tenant database
            try
            {
                string eventport = SQLOperations.GetServicePortFromComponents_Tenant(server, instance, tenantdb, auth, user, pass, "event", _localHostName, _localIP);
                if (!string.IsNullOrEmpty(eventport) && eventport != "notRetrieved")
                    _eventPort = eventport;
                txtEventPort.Text = _eventPort;
                DebugFlowster.WriteInfo("BridaVo.frmBackground.GetParametersFromDatabase", "_eventPort retrieved from existing db: " + _eventPort);
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, "BridaVo.frmBackground.GetParametersFromDatabase", "Failed to retrieve _eventPort existing db. Value set to existing value or default: " + _eventPort);
                // On failure the event port textbox is also rewritten, so it still shows the
                // existing or default value.
                txtEventPort.Text = _eventPort;
            }

            // restApiUser from tenant database
            try
            {
                string restapiuser = SQLOperations.GetRestApiUser_Tenant(server, instance, tenantdb, auth, user, pass);
                if (!string.IsNullOrEmpty(restapiuser) && restapiuser != "notRetrieved")
                    _restAPIClientUser = restapiuser;
                txtRestAPIClientUser.Text = _restAPIClientUser;
                DebugFlowster.WriteInfo("BridaVo.frmBackground.GetParametersFromDatabase", "_restAPIClientUser retrieved from existing db: " + _restAPIClientUser);
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, "BridaVo.frmBackground.GetParametersFromDatabase", "Failed to retrieve _restAPIClientUser existing db. Value set to existing value or default: " + _restAPIClientUser);
            }

            // loggingPort from tenant database
            try
            {
                string loggingPort = SQLOperations.GetServicePortFromComponents_Tenant(server, instance, tenantdb, auth, user, pass, "health", _localHostName, _localIP);
                if (!string.IsNullOrEmpty(loggingPort) && loggingPort != "notRetrieved")
                    _loggingPort = loggingPort;
                txtLoggingPort.Text = _loggingPort;
                DebugFlowster.WriteInfo("BridaVo.frmBackground.GetParametersFromDatabase", "_loggingPort retrieved from existing db: " + _loggingPort);
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, "BridaVo.frmBackground.GetParametersFromDatabase", "Failed to retrieve _loggingPort existing db. value set to existing value or default: " + _loggingPort);
            }

            // compatibilityPort from tenant database
            try
            {
                string compatibilityPort = SQLOperations.GetServicePortFromComponents_Tenant(server, instance, tenantdb, auth, user, pass, "compat", _localHostName, _localIP);
                if (!string.IsNullOrEmpty(compatibilityPort) && compatibilityPort != "notRetrieved")
                    _compatibilityPort = compatibilityPort;
                txtCompatibilityPort.Text = _compatibilityPort;
                DebugFlowster.WriteInfo("BridaVo.frmBackground.GetParametersFromDatabase", "_compatibilityPort retrieved from existing db: " + _compatibilityPort);
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, "BridaVo.frmBackground.GetParametersFromDatabase", "Failed to retrieve _compatibilityPort existing db. value set to existing value or default: " + _compatibilityPort);
            }

            // votes4Active from Main database
            try
            {
                // The current textbox value is passed as the default, and the textbox is only
                // overwritten with a non-empty result.
                _votes4Active = SQLOperations.GetAppSetting_Main(server, instance, auth, user, pass, tenantdb,
                    "RequiredActiveVotesCount", txtActiveTaskVotes.Text.Trim());
                if (!string.IsNullOrEmpty(_votes4Active))
                    txtActiveTaskVotes.Text = _votes4Active;
                DebugFlowster.WriteInfo("BridaVo.frmBackground.GetParametersFromDatabase", "_votes4Active retrieved from existing db: " + _votes4Active);
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, "BridaVo.frmBackground.GetParametersFromDatabase", "Failed to retrieve _votes4Active existing db. value set to existing value or default: " + _votes4Active);
            }

            // centralizedrepo from main database
            try
            {
                _centralizedRepoPath = SQLOperations.GetAppSetting_Main(server, instance, auth, user, pass, maindb,
                    "CentralizedRepositoryPath", txtCentralizedRepoPath.Text.Trim());
                if (!string.IsNullOrEmpty(_centralizedRepoPath))
                    txtCentralizedRepoPath.Text = _centralizedRepoPath;
                DebugFlowster.WriteInfo("BridaVo.frmBackground.GetParametersFromDatabase", "_centralizedRepoPath retrieved from existing db: " + _centralizedRepoPath);
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, "BridaVo.frmBackground.GetParametersFromDatabase", "Failed to retrieve _centralizedRepoPath existing db. value set to existing value or default: " + _centralizedRepoPath);
            }

            #endregion

            #region INSTANCE/AGENTS

            // instance node name
            try
            {
                // First-instance details are only fetched when an instance exists; otherwise
                // _firstFlowsterInstance keeps its previous value.
                _instanceExists = SQLOperations.CheckInstanceExists_Tenant(server, instance, tenantdb, auth, user, pass);
                if (_instanceExists)
                {
                    _firstFlowsterInstance = SQLOperations.GetFirstFlowsterInstanceInfo_Tenant(server, instance, tenantdb, auth, user, pass);
                }
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, "BridaVo.frmBackground.GetParametersFromDatabase", "Failed to retrieve existing first flowster info");
            }

            // execution group
            try
            {
                // Attention: the execution groups are characterized not only by their name, but also by 
                // registrationIP. In the current case the registration will be made by 
                // local machine and IP => 1 agent will be installed on local machine
                List<string> exGroupsAvailable = SQLOperations.GetExecutionGroupsList_Tenant(server, instance, tenantdb, auth, user, pass);
                DebugFlowster.WriteInfo(methodName, "execution groups list - retrieved (in gui): " + string.Join(", ", exGroupsAvailable.ToArray()));
                // The list is cleared before refilling, so repeated loads don't add duplicates. A
                // single group is selected automatically, while several are left unselected.
                lbExecutionGroupList.Items.Clear();
                foreach (var lstItem in exGroupsAvailable)
                {
                    lbExecutionGroupList.Items.Add(lstItem);
                }
                if (lbExecutionGroupList.Items.Count == 1)
                    lbExecutionGroupList.SelectedIndex = 0;

                // Looks up the group of the agent registered for this machine's host name and IP.
                // The current textbox text is passed along, and a result that is empty or
                // "notretrieved" in any case leaves the radio buttons and the textbox unchanged.
                _executionGroupName = SQLOperations.ExistingLegacyDB_GetExecutionAgentDetail(server, instance, auth,
                    user, pass, tenantdb, _localHostName, _localIP, txtExecutionGroupName.Text.Trim());
                DebugFlowster.WriteInfo(methodName, "execution group name relative to local machine - retrieved (in gui): " + string.Join(", ", exGroupsAvailable.ToArray()));
                if (!string.IsNullOrEmpty(_executionGroupName) && _executionGroupName.ToLower() != "notretrieved")
                {
                    // The match is case-insensitive, and the list's own spelling is selected. A
                    // stored "srv01_exgrp" selects the list item "SRV01_ExGrp". A name that isn't
                    // in the list switches to the new-group option instead.
                    if (exGroupsAvailable.Any(x => x.Equals(_executionGroupName, StringComparison.InvariantCultureIgnoreCase)))
                    {
                        rbExecutionGroupExisting.Checked = true;
                        lbExecutionGroupList.SelectedItem = exGroupsAvailable.FirstOrDefault(x => x.Equals(_executionGroupName, StringComparison.InvariantCultureIgnoreCase));
                    }
                    else
                    {
                        rbExecutionGroupNew.Checked = true;
                    }
                    txtExecutionGroupName.Text = _executionGroupName;
                }
                DebugFlowster.WriteInfo("BridaVo.frmBackground.GetParametersFromDatabase", "_executionGroupName retrieved from existing db: " + _executionGroupName);
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, "BridaVo.frmBackground.GetParametersFromDatabase", "Failed to retrieve _executionGroupName existing db. value set to existing value or default: " + _executionGroupName);
            }

            // interactive mode can be set in main database
            try
            {
                _interactiveAgentPort = SQLOperations.GetAppSetting_Main(server, instance, auth, user, pass,
                    maindb, "MSI_InteractiveAgentPort", txtInteractiveAgentPort.Text.Trim());
                if (!string.IsNullOrEmpty(_interactiveAgentPort))
                    txtInteractiveAgentPort.Text = _interactiveAgentPort;
                DebugFlowster.WriteInfo("BridaVo.frmBackground.GetParametersFromDatabase", "_interactiveAgentPort retrieved from existing db: " + _interactiveAgentPort);
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, "BridaVo.frmBackground.GetParametersFromDatabase", "Failed to retrieve _interactiveAgentPort existing db. value set to existing value or default: " + _interactiveAgentPort);
            }

            // webportal
            try
            {
                _webPortalInfo = SQLOperations.GetServicePortalInfo_Tenant(server, instance, tenantdb, auth, user, pass, "portal", _localHostName, _localIP);
                // Each portal field takes the database value unless it is blank or whitespace, or
                // "notretrieved" in any case; otherwise it keeps its current value. A null value
                // makes Trim throw, and the catch then leaves this and every later portal field
                // untouched.
                _webPortalName = !(string.IsNullOrEmpty(_webPortalInfo.PortalName.Trim())
                        || _webPortalInfo.PortalName.ToLower() == "notretrieved")
                    ? _webPortalInfo.PortalName
                    : _webPortalName;
                txtWebPortalName.Text = _webPortalName;

                _webPortalDescription = !(string.IsNullOrEmpty(_webPortalInfo.PortalDescription.Trim())
                        || _webPortalInfo.PortalDescription.ToLower() == "notretrieved")
                    ? _webPortalInfo.PortalDescription
                    : _webPortalDescription;
                txtWebPortalDescription.Text = _webPortalDescription;

                _webPortalNetworkShare = !(string.IsNullOrEmpty(_webPortalInfo.PortalNetworkShare.Trim())
                        || _webPortalInfo.PortalNetworkShare.ToLower() == "notretrieved")
                    ? _webPortalInfo.PortalNetworkShare
                    : _webPortalNetworkShare;
                txtWebPortalNetworkShare.Text = _webPortalNetworkShare;

                // Unlike the other portal fields, the hash does not keep its previous value on a
                // miss; it falls back to "0" and isn't shown in any textbox.
                _webPortalHash = !(string.IsNullOrEmpty(_webPortalInfo.PortalHash.Trim())
                        || _webPortalInfo.PortalHash.ToLower() == "notretrieved")
                    ? _webPortalInfo.PortalHash
                    : "0";

                // The HTTP port comes from a separate component query with the same "portal" key,
                // not from the portal info.
                string httpPort = SQLOperations.GetServicePortFromComponents_Tenant(server, instance, tenantdb, auth, user, pass, "portal", _localHostName, _localIP);
                _webPortalPortHTTP = !(string.IsNullOrEmpty(httpPort.Trim())
                        || httpPort.ToLower() == "notretrieved")
                    ? httpPort
                    : _webPortalPortHTTP;
                txtWebPortalPortHTTP.Text = _webPortalPortHTTP;
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, "BridaVo.frmBackground.GetParametersFromDatabase", "Failed to retrieve existing webPortal info");
            }

            // designer workspace
            try
            {
                _designerWorkspaceFolder = SQLOperations.GetAppSetting_Main(server, instance, auth, user, pass,
                    maindb, "MSI_DesignerWorkspaceFolder", txtDesignerWorkspacePath.Text.Trim());
                if (!string.IsNullOrEmpty(_designerWorkspaceFolder))
                    txtDesignerWorkspacePath.Text = _designerWorkspaceFolder;
                DebugFlowster.WriteInfo("BridaVo.frmBackground.GetParametersFromDatabase", "_designerWorkspaceFolder retrieved from existing db: " + _designerWorkspaceFolder);
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, "BridaVo.frmBackground.GetParametersFromDatabase", "Failed to retrieve _designerWorkspaceFolder existing db. value set to existing value or default: " + _designerWorkspaceFolder);
            }

            // webApps
            try
            {
                _webAppsInfo = SQLOperations.GetServicePortalInfo_Tenant(server, instance, tenantdb, auth, user, pass, "webapps", _localHostName, _localIP);
                _webAppsName = !(string.IsNullOrEmpty(_webAppsInfo.PortalName.Trim())
                        || _webAppsInfo.PortalName.ToLower() == "notretrieved")
                    ? _webAppsInfo.PortalName
                    : _webAppsName;
                txtWebAppsName.Text = _webAppsName;

                _webAppsDescription = !(string.IsNullOrEmpty(_webAppsInfo.PortalDescription.Trim())
                        || _webAppsInfo.PortalDescription.ToLower() == "notretrieved")
                    ? _webAppsInfo.PortalDescription
                    : _webAppsDescription;
                txtWebAppsDescription.Text = _webAppsDescription;

                _webAppsHash = !(string.IsNullOrEmpty(_webAppsInfo.PortalHash.Trim())
                        || _webAppsInfo.PortalHash.ToLower() == "notretrieved")
                    ? _webAppsInfo.PortalHash
                    : "0";

                string httpPort = SQLOperations.GetServicePortFromComponents_Tenant(server, instance, tenantdb, auth, user, pass, "webapps", _localHostName, _localIP);
                _webAppsPortHTTP = !(string.IsNullOrEmpty(httpPort.Trim())
                        || httpPort.ToLower() == "notretrieved")
                    ? httpPort
                    : _webAppsPortHTTP;
                txtWebAppsPortHTTP.Text = _webAppsPortHTTP;
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, "BridaVo.frmBackground.GetParametersFromDatabase", "Failed to retrieve existing webapps info");
            }

            // rest api client detail
            try
            {
                _restApiInfo = SQLOperations.GetServicePortalInfo_Tenant(server, instance, tenantdb, auth, user, pass, "restapi", _localHostName, _localIP);
                _restAPIClientName = !(string.IsNullOrEmpty(_restApiInfo.PortalName.Trim())
                        || _restApiInfo.PortalName.ToLower() == "notretrieved")
                    ? _restApiInfo.PortalName
                    : _restAPIClientName;
                txtRestAPIClientName.Text = _restAPIClientName;

                _restAPIClientDesc = !(string.IsNullOrEmpty(_restApiInfo.PortalDescription.Trim())
                        || _restApiInfo.PortalDescription.ToLower() == "notretrieved")
                    ? _restApiInfo.PortalDescription
                    : _restAPIClientDesc;
                txtRestAPIClientDesc.Text = _restAPIClientDesc;

                // The REST client hash is stored exactly as returned, with no blank or
                // "notRetrieved" check.
                _restAPIClientHash = _restApiInfo.PortalHash;
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, "BridaVo.frmBackground.GetParametersFromDatabase", "Failed to retrieve existing restapi client info");
            }
            #endregion Instance/Agent

            #endregion Main Tenant

        }

        /// <summary>
        /// Resets the parameters to default values.
        /// </summary>
        private void ResetParametersToDefaultValues()
        {
            // get the name of the method
            MethodBase method = MethodBase.GetCurrentMethod();
            string methodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);
            // assign network settings values to text boxes
            // in case the machine is in domain - the database parameters can be overwritten by a database
            gbLdapConnection.Enabled = _isMachineInDomain;
            // LDAP defaults are only written when the machine is in a domain; otherwise the LDAP
            // fields keep whatever they held.
            if (gbLdapConnection.Enabled)
            {
                _ldapServer = _ldapUseSSL
                    ? (ActiveDirectory.GetLDAPURL() + ":636").ToUpper()
                    : ActiveDirectory.GetLDAPURL().ToUpper();
                txtLDAPServer.Text = _ldapServer;
                _ldapUseSSL = true;
                chbLdapSSL.Checked = _ldapUseSSL;
                _adSite = string.Empty;
                txtAdSite.Text = _adSite;
                _adUser = _currentUser;
                txtADUser.Text = _adUser;
                txtADPassword.Text = string.Empty;

            }

            txtServiceUser.Text = _currentUser;
            txtServiceUserPassword.Text = string.Empty;
            //superadmin from machine
            gbSuperadmin.Enabled = true;
            rbCustomSuperadmin.Checked = true;
            txtCustomSuperadminUsername.Text = string.Empty;
            txtCustomSuperadminPassword.Text = string.Empty;
            txtCustomSuperadminPasswordConfirm.Text = string.Empty;
            txtCustomSuperadminEmail.Text = string.Empty;
            txtCustomSuperadminDisplayName.Text = string.Empty;
            // enable the radio button if the machine is in the domain
            rbAdSuperadmin.Enabled = _isMachineInDomain;
            // Both parts of the superadmin tuple are cleared to empty strings.
            _superadminDuo = new ValueTuple<string, string>(string.Empty, string.Empty);
            // custom superadmin - local superadmin
            lbSuperAdminList.Items.Clear();
            _tenantName = "DefaultTenant";
            txtTenantName.Text = _tenantName;
            _votes4Active = "1";
            txtActiveTaskVotes.Text = _votes4Active;
            // These ports are the values the database read keeps whenever a lookup comes back
            // empty or "notRetrieved", if it runs after this reset.
            _restApiPortHttp = "5500";
            txtRestAPIPortHttp.Text = _restApiPortHttp;
            _loggingPort = "5800";
            txtLoggingPort.Text = _loggingPort;
            _compatibilityPort = "5900";
            txtCompatibilityPort.Text = _compatibilityPort;
            _eventPort = "5400";
            txtEventPort.Text = _eventPort;
            // Setting SelectedIndex to 0 needs at least one item in the combo box, otherwise
            // ArgumentOutOfRangeException is thrown, and nothing here catches it. The same applies
            // to both authentication combo boxes below.
            cbDefaultTenantLanguage.SelectedIndex = 0;
            chbCentralizedRepoOverwrite.Checked = false;
            _centralizedRepoPath = @"c:\CentralizedRepositoryPath";
            // restapi is always installed
            gbRestApi.Enabled = true;
            gbDefaultInstance.Enabled = true;
            // New view models replace any portal, webapps or agent details retrieved earlier.
            _executionAgentData = new ExecutionAgentInstallerVM();
            rbExecutionGroupNew.Checked = true;
            lbExecutionGroupList.Items.Clear();
            // A host named "SRV01" gives the group name "SRV01_ExGrp".
            _executionGroupName = $"{SystemOperations.ReturnLocalMachineHostname()}_ExGrp";
            txtExecutionGroupName.Text = _executionGroupName;
            _interactiveAgentPort = "5701";
            txtInteractiveAgentPort.Text = _interactiveAgentPort;
            _webPortalInfo = new WebPortalInstallerVM();
            _webPortalName = "Portal";
            txtWebPortalName.Text = _webPortalName;
            _webPortalDescription = "Flowster Studio Portal";
            txtWebPortalDescription.Text = _webPortalDescription;
            _webPortalPortHTTP = "443";
            txtWebPortalPortHTTP.Text = _webPortalPortHTTP;
            _webPortalNetworkShare = @"\\" + _localIP + @"\C$\FlowsterNetworkShare";
            txtWebPortalNetworkShare.Text = _webPortalNetworkShare;
            cbWebPortalAuthentication.SelectedIndex = 0;
            // CommonApplicationData is usually C:\ProgramData, which gives C:\ProgramData\Flowster
            // Solutions\Flowster Studio\Designer.
            _designerWorkspaceFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
                                       @"\Flowster Solutions\Flowster Studio\Designer";
            txtDesignerWorkspacePath.Text = _designerWorkspaceFolder;
            _webAppsInfo = new WebPortalInstallerVM();
            _webAppsName = "WebApps";
            txtWebAppsName.Text = _webAppsName;
            _webAppsDescription = "Flowster Studio WebApps";
            txtWebAppsDescription.Text = _webAppsDescription;
            _webAppsPortHTTP = "5008";
            txtWebAppsPortHTTP.Text = _webAppsPortHTTP;
            cbWebAppsAuthentication.SelectedIndex = 0;
        }

        #region FORM-RELATED FUNCTIONS

        /// <summary>
        /// Handles the MouseDown event of the pictBanner control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        private void pictBanner_MouseDown(object sender, MouseEventArgs e)
        {
            // The grab point is stored in banner coordinates; moves are measured against it until
            // the button is released.
            mouseDown = true;
            lastLocation = e.Location;
        }

        /// <summary>
        /// Handles the MouseMove event of the pictBanner control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        private void pictBanner_MouseMove(object sender, MouseEventArgs e)
        {
            if (mouseDown)
            {
                // The new position is the old position plus how far the cursor moved since the
                // grab. e is relative to the banner, which moves with the form, so each move
                // applies only the step since the last one. With the form at (100,100), a grab at
                // (20,10) and the mouse now at (25,14), the form goes to (105,104).
                Location = new Point((Location.X - lastLocation.X) + e.X, (Location.Y - lastLocation.Y) + e.Y);

                // Repaints at once, so the window follows the cursor and doesn't wait for the next
                // paint message.
                Update();
            }
        }

        /// <summary>
        /// Handles the MouseUp event of the pictBanner control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        private void pictBanner_MouseUp(object sender, MouseEventArgs e)
        {
            // Without clearing the flag, the form would keep following the cursor after the button
            // is released.
            mouseDown = false;
        }

        /// <summary>
        /// Pings the remote REST API server.
        /// </summary>
        /// <param name="restApiAddress">The REST API address.</param>
        /// <returns></returns>
        public bool PingRestApiServer(string restApiAddress)
        {
            // Success only means the host answered an ICMP echo, not that the web service is
            // running. A host that blocks ICMP reports unsuccessful even while the service is up.
            Ping pingSender = new Ping();

            // This call blocks the caller until a reply arrives or the default timeout passes. A
            // null or empty address, or a name that can't be resolved, throws instead of returning
            // a status, and nothing here catches it.
            PingReply reply = pingSender.Send(restApiAddress);
            if (reply.Status == IPStatus.Success)
            {
                // Both outcomes show a message box as well as returning the result, so callers
                // shouldn't show their own message for the same ping.
                MessageBox.Show(restApiAddress + @" ping successful.", @"BridaVo");
                return true;
            }
            else
            {
                MessageBox.Show(restApiAddress + @" ping unsuccessful.", @"BridaVo");
                return false;
            }
        }

        #endregion

        #endregion
    }
}
