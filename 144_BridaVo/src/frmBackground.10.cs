/*
 * Reads the settings of an existing installation from its main and tenant SQL databases and
 * preloads them into this form's private fields and input controls, so the user starts from
 * current values rather than defaults. The single method first splits the server string into host
 * and instance parts. It then queries each setting in turn: some helpers take the whole server
 * string and others take the split parts, and the main database serves the app-setting values
 * while the tenant database serves most of the rest. Almost every setting sits in its own
 * try/catch, so a failed lookup is logged and the next one still runs. Results land in private
 * fields, and a matching control is overwritten only when the result is non-empty.
 */
using NorreLor;
using RenviRio;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace BridaVo
{
    public partial class frmBackground : Form
    {
        /// <summary>
        /// Called with the connection details of an existing install. mainServer may be "host" or
        /// "host\instance". maindb supplies app settings and the tenant-name lookup, and tenantdb
        /// supplies the rest. auth, user and pass are passed unchanged to every SQLOperations call.
        /// Nothing is returned: results go straight into private fields and controls.
        /// </summary>
        private void GetParametersFromLegacyDatabase(string mainServer, string maindb, string tenantdb, string auth, string user, string pass)
        {
            // Builds the log source name by reflection, from the declaring type's full name plus
            // the method name. Most log entries below are tagged with it.
            MethodBase currentMethod = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", currentMethod.DeclaringType, currentMethod.Name);

            // Host part of mainServer: "SQL01\INST" gives "SQL01", and a plain "SQL01" gives
            // itself because Split returns the whole string as element 0.
            string server = mainServer.Split('\\')[0];
            // Named instance, taken only when mainServer has a backslash with text after it.
            // "SQL01\INST" gives "INST", while "SQL01\" and "SQL01" give an empty string. Calls
            // below that take server and serverInstance separately use these two values; calls
            // that take mainServer get the unsplit string.
            string serverInstance = (mainServer.Contains(@"\") && (!string.IsNullOrEmpty(mainServer.Split('\\')[1]) || mainServer.Split('\\')[1] == "0")) ? mainServer.Split('\\')[1] : string.Empty;


            //Note: using UseWindowsAuthentication (auth == true) = InstallServer for Superadmin identifier.  This means the server that the databse is on
            //Main 2 tab
            ////superadmin - retrieve via guid "superadmin"
            string superadminidentifier = SQLOperations.ExistingLegacyDB_retrieveSuperAdminMajUpg(mainServer, tenantdb, auth, user, pass);
            // The lookup's "no superadmin" result is the text "notretrieved", compared
            // case-insensitively. This call has no try/catch, so an exception here leaves the
            // method before any other setting is read.
            if (superadminidentifier.ToLower() != "notretrieved")
            {
                // A found identifier becomes the sole, selected list entry, and its group box is
                // locked so it can't be changed.
                gbSuperadmin.Enabled = false;
                lbSuperAdminList.Items.Clear();
                lbSuperAdminList.Items.Add(superadminidentifier);
                lbSuperAdminList.SelectedIndex = 0;
            }
            else
            {
                // Nothing found: the list is emptied and the group box unlocked so the user can
                // supply the identifier.
                gbSuperadmin.Enabled = true;
                lbSuperAdminList.Items.Clear();
            }
            //------------------------
            //Main 1 Server Configuration 
            //------------------------

            ////rest API Configuration
            #region Main 1 Server Configuration 
            try
            {
                // Pattern for the blocks below: the text box's current trimmed value is passed as
                // the fallback, and the result is stored in the field. The text box is overwritten
                // only with a non-empty result. If the call throws, the field keeps whatever it
                // held before, and the catch logs that value.
                _restApiPortHttp = SQLOperations.ExistingLegacyDB_retrieveServicePortalDetail(mainServer, tenantdb, auth, user, pass, _localHostName, _localIP, "restapi", "port", txtRestAPIPortHttp.Text.Trim());
                if (!string.IsNullOrEmpty(_restApiPortHttp)) txtRestAPIPortHttp.Text = _restApiPortHttp;
                DebugFlowster.WriteInfo(fullMethodName, "_restApiPortHttp retrieved from existing db: " + _restApiPortHttp);
            }
            catch (Exception ex) { DebugFlowster.WriteException(ex, fullMethodName, "Failed to retrieve _restApiPortHttp existing db. Value set to existing value or default: " + _restApiPortHttp); }

            try
            {
                // Besides an empty result, the "notretrieved" sentinel is also kept out of the
                // text box, so the user name already shown stays.
                _restAPIClientUser = SQLOperations.ExistingLegacyDB_GetRestApiUser(mainServer, tenantdb, auth, user, pass, txtRestAPIClientUser.Text.Trim());
                if (!string.IsNullOrEmpty(_restAPIClientUser) && _restAPIClientUser.ToLower() != "notretrieved") txtRestAPIClientUser.Text = _restAPIClientUser;
                DebugFlowster.WriteInfo(fullMethodName, "_restAPIClientUser retrieved from existing db: " + _restAPIClientUser);
            }
            catch (Exception ex) { DebugFlowster.WriteException(ex, fullMethodName, "Failed to retrieve _restAPIClientUser existing db. value set to existing value or default: " + _restAPIClientUser); }

            try
            {
                // Hash values use "0" as the fallback and are kept only in their field; no control
                // shows them.
                _restAPIClientHash = SQLOperations.ExistingLegacyDB_retrieveServicePortalDetail(mainServer, tenantdb, auth, user, pass, _localHostName, _localIP, "restapi", "hash", "0");
                DebugFlowster.WriteInfo(fullMethodName, "_restAPIClientHash retrieved from existing db: " + _restAPIClientHash);
            }
            catch (Exception ex) { DebugFlowster.WriteException(ex, fullMethodName, "Failed to retrieve _restAPIClientHash existing db. value set to existing value or default: " + _restAPIClientHash); }

            ////logging configuration
            try
            {
                // Logging port comes from the main database's app settings, using the split server
                // and instance rather than mainServer.
                _loggingPort = SQLOperations.GetAppSetting_Main(server, serverInstance, auth, user, pass, maindb, "MSI_LoggingPort", txtLoggingPort.Text.Trim());
                if (!string.IsNullOrEmpty(_loggingPort)) txtLoggingPort.Text = _loggingPort;
                DebugFlowster.WriteInfo(fullMethodName, "_loggingPort retrieved from existing db: " + _loggingPort);
            }
            catch (Exception ex) { DebugFlowster.WriteException(ex, "BridaVo.frmBackground.GetParametersFromDatabase", "Failed to retrieve _loggingPort existing db. value set to existing value or default: " + _loggingPort); }
            #endregion Main 1 Server Configuration 

            //------------------------
            //Main 2 Secure Database Configuration
            //------------------------
            #region Main 2 Secure Database Configuration
            ////flowster tenant  - use GetAppSetting_Main as 'main' database also contains the original flowster_config values but the 
            ////value obtained is maintained as part of customizer import
            try
            {
                // Same app-setting helper, but pointed at the tenant database to read the
                // active-votes count.
                _votes4Active = SQLOperations.GetAppSetting_Main(server, serverInstance, auth, user, pass, tenantdb, "RequiredActiveVotesCount", txtActiveTaskVotes.Text.Trim());
                if (!string.IsNullOrEmpty(_votes4Active)) txtActiveTaskVotes.Text = _votes4Active;
                DebugFlowster.WriteInfo(fullMethodName, "_votes4Active retrieved from existing db: " + _votes4Active);
            }
            catch (Exception ex) { DebugFlowster.WriteException(ex, fullMethodName, "Failed to retrieve _votes4Active existing db. value set to existing value or default: " + _votes4Active); }

            // Decides whether the four instance details below are read at all. When false, their
            // fields and text boxes keep their current values. Like the superadmin lookup, this
            // call is unguarded, so an exception ends the method here.
            _instanceExists = SQLOperations.ExistingLegacyDB_CheckInstanceExists(mainServer, tenantdb, auth, user, pass);
            DebugFlowster.WriteInfo(fullMethodName, "_instanceExists: " + _instanceExists.ToString());
            if (_instanceExists)
            {
                ////flowster instance name
                #region Flowster Instance Section
                try
                {
                    // Each instance detail is fetched by key from the first instance record, with
                    // the text box's value as the fallback.
                    _flowsterInstanceName = SQLOperations.ExistingLegacyDB_GetFirstInstanceDetail(mainServer, tenantdb, auth, user, pass, "instancename", txtFlowsterInstanceName.Text.Trim());
                    if (!string.IsNullOrEmpty(_flowsterInstanceName)) txtFlowsterInstanceName.Text = _flowsterInstanceName;
                    DebugFlowster.WriteInfo(fullMethodName, "_flowsterInstanceName retrieved from existing db: " + _flowsterInstanceName);
                }
                catch (Exception ex) { DebugFlowster.WriteException(ex, fullMethodName, "Failed to retrieve _flowsterInstanceName existing db. value set to existing value or default: " + _flowsterInstanceName); }

                ////flowster instance desc
                try
                {
                    _flowsterInstanceDesc = SQLOperations.ExistingLegacyDB_GetFirstInstanceDetail(mainServer, tenantdb, auth, user, pass, "instancedescription", txtFlowsterInstanceDesc.Text.Trim());
                    if (!string.IsNullOrEmpty(_flowsterInstanceDesc)) txtFlowsterInstanceDesc.Text = _flowsterInstanceDesc;
                    DebugFlowster.WriteInfo(fullMethodName, "_flowsterInstanceDesc retrieved from existing db: " + _flowsterInstanceDesc);
                }
                catch (Exception ex) { DebugFlowster.WriteException(ex, fullMethodName, "Failed to retrieve _flowsterInstanceDesc existing db. value set to existing value or default: " + _flowsterInstanceDesc); }

                ////instance folder name
                try
                {
                    _flowsterInstanceFolderName = SQLOperations.ExistingLegacyDB_GetFirstInstanceDetail(mainServer, tenantdb, auth, user, pass, "instancefoldername", txtFlowsterInstanceFolderName.Text.Trim());
                    if (!string.IsNullOrEmpty(_flowsterInstanceFolderName)) txtFlowsterInstanceFolderName.Text = _flowsterInstanceFolderName;
                    DebugFlowster.WriteInfo(fullMethodName, "_flowsterInstanceFolderName retrieved from existing db: " + _flowsterInstanceFolderName);
                }
                catch (Exception ex) { DebugFlowster.WriteException(ex, fullMethodName, "Failed to retrieve _flowsterInstanceFolderName existing db. value set to existing value or default: " + _flowsterInstanceFolderName); }

                ////instance folder description
                try
                {
                    _flowsterInstanceFolderDesc = SQLOperations.ExistingLegacyDB_GetFirstInstanceDetail(mainServer, tenantdb, auth, user, pass, "instancefolderdescription", txtFlowsterInstanceFolderDesc.Text.Trim());
                    if (!string.IsNullOrEmpty(_flowsterInstanceFolderDesc)) txtFlowsterInstanceFolderDesc.Text = _flowsterInstanceFolderDesc;
                    DebugFlowster.WriteInfo(fullMethodName, "_flowsterInstanceFolderDesc retrieved from existing db: " + _flowsterInstanceFolderDesc);
                }
                catch (Exception ex) { DebugFlowster.WriteException(ex, fullMethodName, "Failed to retrieve _flowsterInstanceFolderDesc existing db. value set to existing value or default: " + _flowsterInstanceFolderDesc); }
                #endregion Flowster Instance Section
            }

            ////execution group
            try
            {
                // Unlike most calls here, both execution-group lookups take the split server and
                // instance. The agent lookup finds this machine's group by _localHostName and
                // _localIP.
                List<string> executionGroups = SQLOperations.ExistingLegacyDB_GetExecutionGroups(server, serverInstance, auth, user, pass, tenantdb);
                _executionGroupName = SQLOperations.ExistingLegacyDB_GetExecutionAgentDetail(server, serverInstance, auth, user, pass, tenantdb,
                                                                                                    _localHostName, _localIP, txtExecutionGroupName.Text.Trim());
                // The list is rebuilt on each call, so repeated loads don't duplicate entries.
                lbExecutionGroupList.Items.Clear();
                foreach (string group in executionGroups)
                {
                    lbExecutionGroupList.Items.Add(group);
                }
                // A lone group is preselected even when no group name was found for this machine;
                // a match below can replace that selection.
                if (lbExecutionGroupList.Items.Count == 1)
                    lbExecutionGroupList.SelectedIndex = 0;
                // A non-empty name decides the radio choice: a case-insensitive match with a
                // listed group means an existing group, and anything else means a new one. An
                // empty name leaves both radios and the text box untouched. Example: groups
                // "Default" and "Batch" with the name "batch" checks Existing.
                if (!string.IsNullOrEmpty(_executionGroupName))
                {
                    if (executionGroups.Any(x => x.Equals(_executionGroupName, StringComparison.InvariantCultureIgnoreCase)))
                    {
                        rbExecutionGroupExisting.Checked = true;
                        // Selects the list's own spelling, "Batch" in the example, which is an
                        // entry in the listbox. The text box below receives the name exactly as
                        // returned, "batch".
                        lbExecutionGroupList.SelectedItem = executionGroups.FirstOrDefault(x => x.Equals(_executionGroupName, StringComparison.InvariantCultureIgnoreCase));
                    }
                    else
                    {
                        rbExecutionGroupNew.Checked = true;
                    }
                    // Runs in both branches, so the text box always shows the returned name.
                    txtExecutionGroupName.Text = _executionGroupName;
                }

                DebugFlowster.WriteInfo(fullMethodName, "_executionGroupName retrieved from existing db: " + _executionGroupName);
            }
            catch (Exception ex) { DebugFlowster.WriteException(ex, fullMethodName, "Failed to retrieve _executionGroupName existing db. value set to existing value or default: " + _executionGroupName); }
            #endregion Main 2 Secure Database Configuration

            //------------------------
            //Service configuration Configuration 
            //------------------------
            #region Service configuration
            ////interactive agent port
            try
            {
                // Interactive agent port also comes from the main database's app settings.
                _interactiveAgentPort = SQLOperations.GetAppSetting_Main(server, serverInstance, auth, user, pass, maindb, "MSI_InteractiveAgentPort", txtInteractiveAgentPort.Text.Trim());
                // The setting may hold the text "INTERACTIVEAGENTPORTPH" in any letter case. That
                // value is stored in the field but kept out of the text box.
                if (!string.IsNullOrEmpty(_interactiveAgentPort) && _interactiveAgentPort.ToUpper() != "INTERACTIVEAGENTPORTPH") txtInteractiveAgentPort.Text = _interactiveAgentPort;
                // This entry and its catch log under a fixed label instead of fullMethodName, so
                // they appear under a different method name than the rest of this method's
                // entries.
                DebugFlowster.WriteInfo("BridaVo.frmBackground.GetParametersFromDatabase", "_interactiveAgentPort retrieved from existing db: " + _interactiveAgentPort);
            }
            catch (Exception ex) { DebugFlowster.WriteException(ex, "BridaVo.frmBackground.GetParametersFromDatabase", "Failed to retrieve _interactiveAgentPort existing db. value set to existing value or default: " + _interactiveAgentPort); }
            #endregion Service configuration

            //Main 2 tab
            #region Main 2 WebPortal and Web Application Configuration
            #region WebPortal
            try
            {
                // Portal name, description, hash and port are read per machine (_localHostName,
                // _localIP) under the "portal" group. The web-application block repeats this under
                // "webapps".
                _webPortalName = SQLOperations.ExistingLegacyDB_retrieveServicePortalDetail(mainServer, tenantdb, auth, user, pass, _localHostName, _localIP,
                                                                                            "portal", "name", txtWebPortalName.Text.Trim());
                if (!string.IsNullOrEmpty(_webPortalName)) txtWebPortalName.Text = _webPortalName;
                DebugFlowster.WriteInfo(fullMethodName, "_portalName retrieved from existing db: " + _webPortalName);
            }
            catch (Exception ex) { DebugFlowster.WriteException(ex, fullMethodName, "Failed to retrieve _portalName existing db. value set to existing value or default: " + _webPortalName); }

            try
            {
                _webPortalDescription = SQLOperations.ExistingLegacyDB_retrieveServicePortalDetail(mainServer, tenantdb, auth, user, pass, _localHostName, _localIP,
                                                                                                    "portal", "description", txtWebPortalDescription.Text.Trim());
                if (!string.IsNullOrEmpty(_webPortalDescription)) txtWebPortalDescription.Text = _webPortalDescription;
                DebugFlowster.WriteInfo(fullMethodName, "_portalDescription retrieved from existing db: " + _webPortalDescription);
            }
            catch (Exception ex) { DebugFlowster.WriteException(ex, fullMethodName, "Failed to retrieve _portalDescription existing db. value set to existing value or default: " + _webPortalDescription); }

            try
            {
                _webPortalHash = SQLOperations.ExistingLegacyDB_retrieveServicePortalDetail(mainServer, tenantdb, auth, user, pass, _localHostName, _localIP,
                                                                                            "portal", "hash", "0");
                DebugFlowster.WriteInfo(fullMethodName, "_portalHash retrieved from existing db: " + _webPortalHash);
            }
            catch (Exception ex) { DebugFlowster.WriteException(ex, fullMethodName, "Failed to retrieve _portalHash existing db. value set to existing value or default: " + _webPortalHash); }

            try
            {
                // The port lookup passes string.Empty as the fallback instead of the text box's
                // text. Because only a non-empty result reaches the text box, the box keeps its
                // current text when the result is empty.
                _webPortalPortHTTP = SQLOperations.ExistingLegacyDB_retrieveServicePortalDetail(mainServer, tenantdb, auth, user, pass, _localHostName, _localIP,
                                                                                                "portal", "port", string.Empty);
                if (!string.IsNullOrEmpty(_webPortalPortHTTP)) txtWebPortalPortHTTP.Text = _webPortalPortHTTP;
                DebugFlowster.WriteInfo(fullMethodName, "_portalPortHTTP retrieved from existing db: " + _webPortalPortHTTP);
            }
            catch (Exception ex) { DebugFlowster.WriteException(ex, fullMethodName, "Failed to retrieve _portalPortHTTP existing db. value set to existing value or default: " + _webPortalPortHTTP); }



            //network share
            try
            {
                // Network share and designer workspace folder both come from the main database's
                // app settings, with the text boxes as fallbacks.
                _webPortalNetworkShare = SQLOperations.GetAppSetting_Main(server, serverInstance, auth, user, pass, maindb, "MSI_PortalNetworkShare", txtWebPortalNetworkShare.Text.Trim());
                if (!string.IsNullOrEmpty(_webPortalNetworkShare)) txtWebPortalNetworkShare.Text = _webPortalNetworkShare;
                DebugFlowster.WriteInfo(fullMethodName, "_portalNetworkShare retrieved from existing db: " + _webPortalNetworkShare);
            }
            catch (Exception ex) { DebugFlowster.WriteException(ex, fullMethodName, "Failed to retrieve _portalNetworkShare existing db. value set to existing value or default: " + _webPortalNetworkShare); }

            try
            {
                _designerWorkspaceFolder = SQLOperations.GetAppSetting_Main(server, serverInstance, auth, user, pass, maindb, "MSI_DesignerWorkspaceFolder", txtDesignerWorkspacePath.Text.Trim());
                if (!string.IsNullOrEmpty(_designerWorkspaceFolder)) txtDesignerWorkspacePath.Text = _designerWorkspaceFolder;
                DebugFlowster.WriteInfo(fullMethodName, "_designerWorkspaceFolder retrieved from existing db: " + _designerWorkspaceFolder);
            }
            catch (Exception ex) { DebugFlowster.WriteException(ex, fullMethodName, "Failed to retrieve _designerWorkspaceFolder existing db. value set to existing value or default: " + _designerWorkspaceFolder); }
            #endregion WebPortal

            #region Web Applications
            try
            {
                // Same per-machine lookup as the portal, under "webapps".
                _webAppsName = SQLOperations.ExistingLegacyDB_retrieveServicePortalDetail(mainServer, tenantdb, auth, user, pass, _localHostName, _localIP,
                                                                                            "webapps", "name", txtWebAppsName.Text.Trim());
                if (!string.IsNullOrEmpty(_webAppsName)) txtWebAppsName.Text = _webAppsName;
                DebugFlowster.WriteInfo(fullMethodName, "_webAppsName retrieved from existing db: " + _webAppsName);
            }
            catch (Exception ex) { DebugFlowster.WriteException(ex, fullMethodName, "Failed to retrieve _webAppsName existing db. value set to existing value or default: " + _webAppsName); }

            try
            {
                _webAppsDescription = SQLOperations.ExistingLegacyDB_retrieveServicePortalDetail(mainServer, tenantdb, auth, user, pass, _localHostName, _localIP,
                                                                                                    "webapps", "description", txtWebAppsDescription.Text.Trim());
                if (!string.IsNullOrEmpty(_webAppsDescription)) txtWebAppsDescription.Text = _webAppsDescription;
                DebugFlowster.WriteInfo(fullMethodName, "_webAppsDescription retrieved from existing db: " + _webAppsDescription);
            }
            catch (Exception ex) { DebugFlowster.WriteException(ex, fullMethodName, "Failed to retrieve _webAppsDescription existing db. value set to existing value or default: " + _webAppsDescription); }

            try
            {
                _webAppsHash = SQLOperations.ExistingLegacyDB_retrieveServicePortalDetail(mainServer, tenantdb, auth, user, pass, _localHostName, _localIP,
                                                                                            "webapps", "hash", "0");
                DebugFlowster.WriteInfo(fullMethodName, "_webAppsHash retrieved from existing db: " + _webAppsHash);
            }
            catch (Exception ex) { DebugFlowster.WriteException(ex, fullMethodName, "Failed to retrieve _webAppsHash existing db. value set to existing value or default: " + _webAppsHash); }

            try
            {
                // Unlike the portal port, this port passes the text box's current value as its
                // fallback.
                _webAppsPortHTTP = SQLOperations.ExistingLegacyDB_retrieveServicePortalDetail(mainServer, tenantdb, auth, user, pass, _localHostName, _localIP,
                                                                                            "webapps", "port", txtWebAppsPortHTTP.Text.Trim());
                if (!string.IsNullOrEmpty(_webAppsPortHTTP)) txtWebAppsPortHTTP.Text = _webAppsPortHTTP;
                DebugFlowster.WriteInfo(fullMethodName, "_webAppsPortHTTP retrieved from existing db: " + _webAppsPortHTTP);
            }
            catch (Exception ex) { DebugFlowster.WriteException(ex, fullMethodName, "Failed to retrieve _webAppsPortHTTP existing db. value set to existing value or default: " + _webAppsPortHTTP); }
            #endregion Web Applications
            #endregion Main 2 WebPortal and Web Application Configuration

            //------------------------
            //Advanced configuration
            //------------------------

            ////Active Directory Authentication
            #region Advanced 
            #region Advanced 1 Active Directory Authentication
            ////tenant name
            try
            {
                // Looks up, in the main database, the tenant name that belongs to tenantdb. The
                // fallback is the untrimmed text box text, whereas the fallbacks elsewhere are
                // trimmed.
                _tenantName = SQLOperations.GetTenantNameForTenantDatabaseName_Main(server, serverInstance, auth, user, pass, maindb, tenantdb, txtTenantName.Text);
                if (!string.IsNullOrEmpty(_tenantName)) txtTenantName.Text = _tenantName;
                DebugFlowster.WriteInfo(fullMethodName, "_tenantName retrieved from existing db: " + _tenantName);
            }
            catch (Exception ex) { DebugFlowster.WriteException(ex, fullMethodName, "Failed to retrieve _tenantName existing db. value set to existing value or default: " + _tenantName); }

            ////search the external domain settings table
            ////find the ldap path
            try
            {
                // The LDAP and AD-user lookups take their server from txtMSSQLServerInstance
                // instead of mainServer, so they rely on that text box already holding the server.
                // The field's current value is the fallback.
                _ldapServer = SQLOperations.ExistingLegacyDB_GetFirstDomainLDAP(txtMSSQLServerInstance.Text.Trim(), tenantdb, auth, user, pass, _ldapServer);

                if (_ldapUseSSL && !_ldapServer.ToUpper().Replace("LDAP://", "").Replace("LDAPS://", "").Contains(":"))
                    _ldapServer += ":636";

                // The text box takes the value whenever it is non-empty, which includes a
                // "notretrieved" result. An empty value leaves the text box as it was.
                if (!string.IsNullOrEmpty(_ldapServer) || _ldapServer.ToLower() == "notretrieved") txtLDAPServer.Text = _ldapServer;
                DebugFlowster.WriteInfo(fullMethodName, "_ldapServer retrieved from existing db: " + _ldapServer);
            }
            catch (Exception ex) { DebugFlowster.WriteException(ex, fullMethodName, "Failed to retrieve _ldapServer existing db. value set to existing value or default: string.Empty"); }

            ////find the ldap user
            try
            {
                // The current _adUser is passed as the fallback.
                _adUser = SQLOperations.ExistingLegacyDB_GetFirstDomainUser(txtMSSQLServerInstance.Text.Trim(), tenantdb, auth, user, pass, _adUser);

                // The test is on _ldapServer, not _adUser. The AD user text box is written, even
                // with an empty user, whenever the LDAP server value is non-empty, and is left
                // alone otherwise.
                if (!string.IsNullOrEmpty(_ldapServer) || _ldapServer.ToLower() == "notretrieved") txtADUser.Text = _adUser;
                DebugFlowster.WriteInfo(fullMethodName, "_adUser retrieved from existing db: " + _adUser);
            }
            catch (Exception ex) { DebugFlowster.WriteException(ex, fullMethodName, "Failed to retrieve _adUser existing db. value set to existing value or default: " + _adUser); }

            ////find the ldap site
            try
            {
                // AD site uses the split server and instance and passes no fallback value.
                _adSite = SQLOperations.GetFirstDomainAdSite_Tenant(server, serverInstance, tenantdb, auth, user, pass);

                // Same gate as the LDAP server: any non-empty value, the sentinel included,
                // reaches the text box.
                if (!string.IsNullOrEmpty(_adSite) || _adSite.ToLower() == "notretrieved") txtAdSite.Text = _adSite;
                DebugFlowster.WriteInfo(fullMethodName, "_adSite retrieved from existing db: " + _adSite);
            }
            catch (Exception ex) { DebugFlowster.WriteException(ex, fullMethodName, "Failed to retrieve _adSite existing db. value set to existing value or default: string.Empty"); }

            //AD - SuperAdmin Identifier - query tenant

            try
            {
                // Returns a pair whose Item1 is logged as the identifier. Neither part is written
                // to a control here, and the superadmin list filled at the start is left as it
                // was.
                _superadminDuo = SQLOperations.GetSuperadmin_Tenant(server, serverInstance, tenantdb, auth, user, pass);

                DebugFlowster.WriteInfo(fullMethodName, "_superadminDuo.identifier retrieved from existing db: " + _superadminDuo.Item1);
            }
            catch (Exception ex) { DebugFlowster.WriteException(ex, fullMethodName, "Failed to retrieve _superadmin existing db. value set to existing value or default: string.Empty"); }

            #endregion Advanced 1 Active Directory Authentication

            ////Tenant Parameters - Not in Legacy Configurator
            #region Advanced 2 Tenant Parameters

            #endregion Advanced 2 Tenant Parameters
            #endregion Advanced configuration
        }
    }
}
