/*
 * Builds a Windows Installer transform (.mst) from the settings entered on this setup form, so the
 * installer can later be run with those values already filled in. The method reads the form's
 * controls and several fields filled in earlier, such as domain data, hashes, the chosen
 * superadmin and detected legacy components. It reduces each setting to a string, using "0" to
 * mean not set, and escapes apostrophes in free text with a token. It then copies the installer
 * package in the current directory to a temporary working copy and writes every value into that
 * copy's Property table. Finally it builds a transform from the differences between the copy and
 * the untouched original, deletes the copy and returns the transform's path.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.Deployment.WindowsInstaller;

using RenviRio;
using System.ServiceProcess;
using System.Reflection;
using System.Security.Principal;
using System.IO;
using System.Diagnostics.PerformanceData;

using DE = RenviRio.DebugFlowster;
using System.DirectoryServices;
using WIN = System.Windows;
using System.Management.Instrumentation;
using System.Management;
using System.Runtime.Remoting.Contexts;

namespace BridaVo
{
    public partial class frmBackground : Form
    {
        /// <summary>
        ///  generates the .mst transform as a temporary file
        /// </summary>
        /// <param name="callingFrom">install / reinstall / modify</param>
        /// <param name="mstFileNameOnly">the name of the mst - default to FlowsterStudioCoreTransform.mst</param>
        public string GenerateMstMainEngineInstall(string callingFrom, string mstFileNameOnly = "FlowsterStudioCoreTransform.mst")
        {

            // The full method name is the log source, e.g.
            // "BridaVo.frmBackground.GenerateMstMainEngineInstall".
            System.Reflection.MethodBase currentMethod = System.Reflection.MethodBase.GetCurrentMethod();
            string fqName = string.Format("{0}.{1}", currentMethod.DeclaringType, currentMethod.Name);

            // A null, empty or whitespace-only name falls back to the default file name. The name
            // is later joined to the current directory, so it should be a bare file name and not a
            // path.
            mstFileNameOnly = string.IsNullOrWhiteSpace(mstFileNameOnly) ? "FlowsterStudioCoreTransform.mst" : mstFileNameOnly;
            // The wait cursor is switched back to the arrow just before the method returns. An
            // exception that escapes before that point, for example from File.Copy or a missing
            // list selection, leaves the wait cursor showing.
            Cursor.Current = Cursors.WaitCursor;

            // These flags start as "0". Nothing in this method changes the load balancer and
            // logging address ones, so they are always written as "0". The engine, DNS and
            // strong-crypto ones can be changed further down.
            string lbUseVar = "0";
            string lbAddr = "0";
            string logLbUseVar = "0";
            string optAddress = "0";
            string wp_engineSelect = "0";
            string wp_DNSRecords = "0";
            string wp_DNSRecordsAddress = "0";
            string wp_SchUseStrongCrypto = "0";


            // start building msi properties


            // SET PLATFORM GUID
            string platformGuid = "0";
            // _platformGuid is set elsewhere on the form. When it is null or empty, PLATFORMGUID
            // is written as "0".
            if (!string.IsNullOrEmpty(_platformGuid)) platformGuid = _platformGuid;


            // USE FQDN AUTH            
            string useFQDNAuth = "0";
            // USEFQDNAUTH is "1" only when the FQDN authentication radio button is checked, and
            // "0" otherwise.
            if (rbUseFQDNAuth.Checked)
            {
                useFQDNAuth = "1";
            }
            

            // INSTALL PATH
            string installPath = txtInstalldir.Text.Trim().Replace("'", "APOSTROPHEPH");


            // SQL AUTHENTICATION
            string sqlMainAuthentication = "windows"; // default SQL server authentication
            // These are the Windows authentication defaults. Username and password are "0", and
            // the install-only flag is the text "false". That flag uses "true"/"false" while most
            // other flags in this method use "1"/"0".
            string sqlMainUsername = "0";
            string sqlMainPassword = "0";
            string sqlAuthInstallOnly = "false";
            // Only SQL authentication reads the credential boxes. With Windows authentication
            // selected, whatever is typed in them is ignored.
            if (rbSQLAuthentication.Checked)
            {
                sqlMainAuthentication = "sql";
                sqlMainUsername = txtSQLUser.Text.Trim();
                // The password is not trimmed, unlike the username, so leading and trailing spaces
                // stay part of it. Apostrophes are replaced by the escape token, as for the other
                // free-text values.
                sqlMainPassword = txtSQLPassword.Text.Replace("'", "APOSTROPHEPH");

                // Both conditions are needed. A box that is checked but disabled still leaves
                // SQLAUTHINSTALLONLY as "false".
                if (chbSQLAuthInstallOnly.Enabled && chbSQLAuthInstallOnly.Checked)
                    sqlAuthInstallOnly = "true";
            }



            // GET MAIN SQL SERVER PARAMS
            string fullSQLInstance = txtMSSQLServerInstance.Text.Trim();
            // The instance name stays "0" when the text has no backslash, which means the default
            // instance.
            string sqlInstanceName = "0";
            // Element 0 of the split is the server in every case. For "SRV01\SQLEXPRESS" this
            // gives server "SRV01". For "SRV01" it gives "SRV01" with instance "0". For an empty
            // box it gives an empty server name.
            string sqlInstanceServer = fullSQLInstance.Split('\\')[0];

            // Only the part after the first backslash is kept. For "a\b\c" the instance becomes
            // "b".
            if (fullSQLInstance.Contains("\\"))
                sqlInstanceName = fullSQLInstance.Split('\\')[1];



            // DATABASES
            string mainDatabase = txtSQLMainDatabase.Text.Trim();
            // The main and tenant database names are passed through trimmed and unescaped. An
            // empty box is written as an empty value, not "0".
            string tenantDatabases = txtSQLTenantDatabase.Text.Trim();


            // TENANT NAME
            string tenant = txtTenantName.Text.Trim().Replace("'", "APOSTROPHEPH");


            // USE LDAP CONNECTION
            string useLDAP = chbUseLdapConnection.Checked ? "1" : "0";
            // The LDAP values keep these "0"/false defaults when the LDAP checkbox is off. The
            // LDAP properties are still written to the package either way.
            string aDAddress = "0"; // ad address
            bool aDAddressSSL = false; // is ldap connection on SSL?
            string aDSite = "0"; // ad site
            string aDUser = "0"; // service user/account - to connect to ad for syncronization			
            string aDUserPassword = "0"; // service user/account password

            // Inside this branch each blank box falls back to "0" on its own, so a partly filled
            // LDAP section gives a mix of real values and "0".
            if ( useLDAP == "1" )
            {
                // The server address is trimmed and uppercased. For example, " dc01.corp.local "
                // becomes "DC01.CORP.LOCAL".
                aDAddress = (!string.IsNullOrWhiteSpace(txtLDAPServer.Text.Trim())) ? txtLDAPServer.Text.Trim().ToUpper() : "0";
                // This is a bool. It is written further down as "True" or "False", as produced by
                // bool.ToString, not as "1"/"0".
                aDAddressSSL = chbLdapSSL.Checked;
                aDSite = (!string.IsNullOrEmpty(txtAdSite.Text.Trim())) ? txtAdSite.Text.Trim() : "0";
                aDUser = (!string.IsNullOrWhiteSpace(txtADUser.Text)) ? txtADUser.Text.Trim() : "0";
                // As with the other passwords, the AD password is not trimmed. Only
                // whitespace-only input falls back to "0".
                aDUserPassword = (!string.IsNullOrWhiteSpace(txtADPassword.Text)) ? txtADPassword.Text.Replace("'", "APOSTROPHEPH") : "0";

            }

            // DOMAIN FQ and NETBIOS

            string domainFQ = "0";
            // On a machine outside a domain DOMAINFQ stays "0". DOMAINNETBIOS is copied from
            // _domainNetBIOS in both branches.
            string domainNetBIOS = "0";

            // _isMachineInDomain, _domainFQ and _domainNetBIOS are filled elsewhere on the form
            // before this method runs.
            if (_isMachineInDomain)
            {
                // all fields are populated
                domainFQ = (string.IsNullOrEmpty(_domainFQ)) ? "0" : _domainFQ;
                // The NetBIOS name is copied as it is, with no "0" fallback, unlike the FQ name
                // above.
                domainNetBIOS = _domainNetBIOS;
            }
            else
            {
                // testing done with a non-domain machine
                domainNetBIOS = _domainNetBIOS;
            }

            // SERVICE ACCOUNT
            string serviceUser = txtServiceUser.Text.Trim(); // service account DOMAIN\username
            string serviceUserPass = txtServiceUserPassword.Text.Replace("'", "APOSTROPHEPH"); // service account password


            // SUPERADMIN TYPE
            string superAdminType = rbCustomSuperadmin.Checked ? "custom" : "ad";

            // set superadmin propertis accordingly
            // custom superadmin
            string superAdminUsername = "0";
            // The superadmin fields for the branch that is not selected stay "0". The custom
            // username, password, email and display name, and the AD account name, are all written
            // to the package regardless of type.
            string superAdminPassword = "0";
            string superAdminEmail = "0";
            string superAdminDisplayname = "0";
            
            string superAdminSamaccountname = "0";
            
            // In the custom branch, password and email fall back to "0" when blank. Username and
            // display name are written even when empty.
            if (superAdminType == "custom")
            {
                superAdminUsername = txtCustomSuperadminUsername.Text.Trim().Replace("'", "APOSTROPHEPH");
                superAdminPassword = (!string.IsNullOrWhiteSpace(txtCustomSuperadminPassword.Text)) ? txtCustomSuperadminPassword.Text.Replace("'", "APOSTROPHEPH") : "0";
                superAdminEmail = (!string.IsNullOrWhiteSpace(txtCustomSuperadminEmail.Text)) ? txtCustomSuperadminEmail.Text.Trim().Replace("'", "APOSTROPHEPH") : "0";
                superAdminDisplayname = txtCustomSuperadminDisplayName.Text.Trim().Replace("'", "APOSTROPHEPH");
            }
            else // ad superadmin
            {
                // if the list is enabled get the selected user from it
                if (lbSuperAdminList.Enabled)
                {
                    // Any failure here is logged and the account name stays "0". One such failure
                    // is a null SelectedItem when nothing is selected in the list. Another is an
                    // item text without the expected parentheses.
                    try
                    {
                        // The list entries are read as "Display Name (account)". The account is
                        // the text after the last "(" minus the final character. Example: "Admin
                        // (adm1)" has length 12 and "(" at index 6, so startIndex is 7 and the
                        // length is 12 - 7 - 1 = 4, which gives "adm1".
                        var startIndex = lbSuperAdminList.SelectedItem.ToString().Trim().LastIndexOf("(") + 1;
                        var lengthIndex = lbSuperAdminList.SelectedItem.ToString().Trim().Length - startIndex - 1;

                        superAdminSamaccountname = lbSuperAdminList.SelectedItem.ToString().Trim().Substring(startIndex, lengthIndex);

                    }
                    catch (Exception ex)
                    {
                        // The install goes on after this failure. SUPERADMINSAMACCOUNT is then
                        // written as "0".
                        DebugFlowster.WriteException(ex, this.GetType().FullName, "set superadmin from listbox - nok");
                    }
                }
                else
                    superAdminSamaccountname = _superadminDuo.Item1;

            }



            // OTHER SETTINGS

            // master rest api port
            string restAPIPort = txtRestAPIPortHttp.Text.Trim();
            // logging service port
            string loggingPort = txtLoggingPort.Text.Trim();
            // RC compatibility port
            string compatibilityPort = txtCompatibilityPort.Text.Trim();
            
            // upgrade V2 workflows
            string upgradeV2Workflows = "0";
            // REPAIRPERSISTWFS is "1" only when the repair checkbox is checked.
            if (chbRepairPersistableWorkflows.Checked)
                upgradeV2Workflows = "1";

            // user active task votes
            string taskVotes = !string.IsNullOrEmpty(txtActiveTaskVotes.Text.Trim()) ? txtActiveTaskVotes.Text.Trim() : "1";

            // rest api client
            string rAClientName = txtRestAPIClientName.Text.Trim().Replace("'", "APOSTROPHEPH");
            // Name and description are escaped. The client user is only trimmed.
            string rAClientDesc = txtRestAPIClientDesc.Text.Trim().Replace("'", "APOSTROPHEPH");
            string rAClientUser = txtRestAPIClientUser.Text.Trim();
            // The REST client password falls back to "0" only for whitespace-only input. Otherwise
            // it is kept untrimmed.
            string rAClientPassword = (!string.IsNullOrWhiteSpace(txtRestAPIClientPassword.Text)) ? txtRestAPIClientPassword.Text.Replace("'", "APOSTROPHEPH") : "0";
            // _restAPIClientHash is computed elsewhere. A blank value is written as "0".
            string resApiClientHash = (!string.IsNullOrWhiteSpace(_restAPIClientHash)) ? _restAPIClientHash : "0";

            // instance name
            string instanceName = txtFlowsterInstanceName.Text.Trim().Replace("'", "APOSTROPHEPH");
            // The instance name and description, and the folder values below, are trimmed and
            // escaped. Empty boxes are written as empty values.
            string instanceDesc = txtFlowsterInstanceDesc.Text.Trim().Replace("'", "APOSTROPHEPH");

            // instance folder
            string folderName = txtFlowsterInstanceFolderName.Text.Trim().Replace("'", "APOSTROPHEPH");
            // The folder description follows the same trim-and-escape rule as the folder name.
            string folderDesc = txtFlowsterInstanceFolderDesc.Text.Trim().Replace("'", "APOSTROPHEPH");

            // tenant language
            string defaultLanguage = cbDefaultTenantLanguage.SelectedIndex < 0 ? "en-us" : cbDefaultTenantLanguage.SelectedItem.ToString().ToLower();

            // centralized config repository
            string centralizedRepositoryLocation = txtCentralizedRepoPath.Text.Trim().Replace("'", "APOSTROPHEPH");
            // OVERWRITECENTRALREPO is "1" only when the overwrite box is checked. The repository
            // path is written even if empty.
            string centralizedRepositoryOverwrite = chbCentralizedRepoOverwrite.Checked ? "1" : "0";

            // certificate
            string sslCert = string.Empty;
            // These "0" defaults survive only when no certificate option is checked.
            string sslCertName = "0";
            string sslCertPath = "0";
            string sslCertPass = "0";

            // The three certificate choices are checked independently. With none checked, sslCert
            // stays an empty string while name, path and password stay "0". The default and
            // keep-existing choices both use the fixed file name FlowsterStudioDefaultCert.pfx and
            // no path.
            if (this.rbSSLCertificateDefault.Checked)
            {
                // Default certificate: a fixed file name and no path, with a built-in password
                // value.
                sslCert = "default";
                sslCertPath = "0";
                sslCertName = "FlowsterStudioDefaultCert.pfx";
                sslCertPass = "CHANGE_ME_CERT_PASSWORD";
            }

            // The three checks run one after another without else. If more than one option were
            // checked, the last matching block would win.
            if (this.rbSSLCertificateCustom.Checked)
            {
                DebugFlowster.WriteInfo("BridaVo.frmBackground.ComposeFullInstallMsiArgs", "setting customCertificate properties");

                // Custom certificate: the path box supplies SSLCERTPATH. The name comes from
                // _customCertificatePathName when that tuple is set.
                sslCert = "custom";                						
                sslCertPath = txtSSLCertificateCustomPath.Text.Trim().Replace("'", "APOSTROPHEPH");

                // Item2 of the stored tuple is used as the certificate name, with apostrophes
                // escaped.
                if (_customCertificatePathName != null)
                {										
                    sslCertName = _customCertificatePathName.Item2.Replace("'", "APOSTROPHEPH");
                }
                else
                {					
                    sslCertName = Path.GetFileName(txtSSLCertificateCustomPath.Text.Trim()) != null ? txtSSLCertificateCustomPath.Text.Trim().Replace("'", "APOSTROPHEPH") : "0";
                }

                // The custom certificate password is written untrimmed, even when empty.
                sslCertPass = txtSSLCertificateCustomPassword.Text.Replace("'", "APOSTROPHEPH");
            }

            // The keep-existing option writes the same fixed name and password as the default
            // option, but marks the choice as "existing".
            if (this.rbSSLCertificateKeepExisting.Checked)
            {
                sslCert = "existing";
                sslCertPath = "0";
                sslCertName = "FlowsterStudioDefaultCert.pfx";
                sslCertPass = "CHANGE_ME_CERT_PASSWORD";
            }

            // ssl strong cyphers for schedule
            if (chbSchUseStrongCrypto.Checked)
                wp_SchUseStrongCrypto = "1";
            else
                wp_SchUseStrongCrypto = "0";

            #region feature selection
            // designer
            string desFolder = "0";

            

            // executionagent
            string eaGroupName = "0";
            // Execution agent defaults. These stay "0" unless the ExecutionAgent feature is
            // selected.
            string execAgentName = "0";
            string interActPort = "0";

            // web apps
            string waName = "0";
            string waDescription = "0";
            // WebApps defaults. Authentication defaults to "forms". The WebApps load balancer
            // values are not changed anywhere in this method, so they are always written as "0".
            string waPort = "0";
            string waHash = "0";
            string waAuth = "forms";
            string useWALB = "0";
            string loadBalancerWA = "0";


            // webportal
            string wpName = "0";
            // Web portal defaults. Authentication defaults to "forms", and the portal load
            // balancer values stay "0".
            string wpDescription = "0";
            string wpPort = "0";
            string wpHash = "0";
            string wpNetwShare = "0";
            string wpAuth = "forms";
            string wpLbUseVar = "0";
            string wpLbAddr = "0";

            #endregion

            // Core is always the first feature. Each selected feature appends "Name,", and the
            // trailing comma is removed afterwards. With Designer and WebPortal selected the list
            // becomes "Core,Designer,WebPortal".
            string myFeatures = "Core,";
            if (_featureDesigner)
            {
                myFeatures += "Designer,";

                // Trailing backslashes are removed and exactly one is added back. "C:\Work\\"
                // becomes "C:\Work\". An empty box gives just "\".
                desFolder = txtDesignerWorkspacePath.Text.Trim().TrimEnd('\\') + @"\";
            }

            if (_featureExecutionAgent)
            {
                myFeatures += "ExecutionAgent,";

                // An existing group comes from the list's selection, which is not trimmed. A new
                // group comes from the trimmed text box. Choosing an existing group with nothing
                // selected in the list throws a NullReferenceException outside the try.
                if (rbExecutionGroupExisting.Checked)
                    eaGroupName = lbExecutionGroupList.SelectedItem.ToString().Replace("'", "APOSTROPHEPH");
                else                
                    eaGroupName = txtExecutionGroupName.Text.Trim().Replace("'", "APOSTROPHEPH");

                // The agent name and interactive port are passed as typed, trimmed and
                // unvalidated.
                execAgentName = txtExecAgentName.Text.Trim();
                interActPort = txtInteractiveAgentPort.Text.Trim();
            }

            if (_featureWebApps)
            {
                myFeatures += "WebApps,";

                waName = txtWebAppsName.Text.Trim().Replace("'", "APOSTROPHEPH");
                waDescription = txtWebAppsDescription.Text.Trim().Replace("'", "APOSTROPHEPH");
                waPort = txtWebAppsPortHTTP.Text.Trim();
                // _webAppsHash is computed elsewhere. An empty value is written as "0".
                waHash = (!string.IsNullOrEmpty(_webAppsHash)) ? _webAppsHash : "0";
                
                // A selection is required here. With nothing selected, SelectedItem is null and
                // the call throws before any file is touched.
                waAuth = cbWebAppsAuthentication.SelectedItem.ToString();
            }

            // The portal values, including the engine and DNS flags, are filled only when the
            // WebPortal feature is selected. Otherwise the defaults above are written.
            if (_featureWebPortal)
            {
                myFeatures += "WebPortal,";

                // main features
                wpName = txtWebPortalName.Text.Trim().Replace("'", "APOSTROPHEPH");
                wpDescription = txtWebPortalDescription.Text.Trim().Replace("'", "APOSTROPHEPH");
                wpPort = txtWebPortalPortHTTP.Text.Trim();
                // _webPortalHash is computed elsewhere. An empty value is written as "0".
                wpHash = (!string.IsNullOrEmpty(_webPortalHash)) ? _webPortalHash : "0";

                wpNetwShare = txtWebPortalNetworkShare.Text.Trim().Replace("'", "APOSTROPHEPH");

                // Unlike WebApps, the portal authentication is read from the combo box text, so an
                // empty selection gives an empty string instead of throwing.
                wpAuth = cbWebPortalAuthentication.Text.Trim();

                // The engine and DNS flags are read only while their group box is enabled. A
                // disabled group leaves all three values at "0" whatever the checkboxes show.
                if (gbEngineSelect.Enabled)
                {
                    if (chbEngineSelect.Checked)
                        wp_engineSelect = "1";

                    if (chbUseDNSRecords.Checked)
                    {
                        // The DNS address is taken only together with the DNS flag. Otherwise
                        // DNSRECADDR stays "0".
                        wp_DNSRecords = "1";
                        wp_DNSRecordsAddress = txtDNSRecordsAddress.Text.Trim();
                    }
                }
            }

            // This removes the single trailing comma left by the last feature appended.
            myFeatures = myFeatures.TrimEnd(',');


            // optional - legacy components, uninstall, cleanup workflows

            string legacyAdminPC = "0";
            string legacyEAPC = "0";
            string legacyPortalPC = "0";
            string legacyWebAppsPC = "0";
            // _installedLegacyComponents is filled elsewhere. Each entry's key is written as the
            // legacy product value, chosen by a case-insensitive substring match on the entry's
            // text.
            if (_installedLegacyComponents.Count > 0)
            {
                // administrator

                legacyAdminPC = _installedLegacyComponents.Where(x => x.Value.ToLower().Contains("administrator")).Select(x => x.Key).FirstOrDefault() ?? "0";
                // execution agent

                legacyEAPC = _installedLegacyComponents.Where(x => x.Value.ToLower().Contains("execution agent")).Select(x => x.Key).FirstOrDefault() ?? "0";
                // portal

                legacyPortalPC = _installedLegacyComponents.Where(x => x.Value.ToLower().Contains("portal")).Select(x => x.Key).FirstOrDefault() ?? "0";
                // webapps

                legacyWebAppsPC = _installedLegacyComponents.Where(x => x.Value.ToLower().Contains("webapps")).Select(x => x.Key).FirstOrDefault() ?? "0";
            }

            // cleanup workflows
            string cleanupupLegacyWorkflows = _cleanupLegacyWorkflows.ToString().ToLower();

            // set filepaths of MSI and MST
            string pathToOrig = Environment.CurrentDirectory.TrimEnd('\\') + "\\" + "Flowster Studio.msi";
            // The original package, the temporary copy and the transform all live in the process's
            // current directory. Changing the current directory before this call changes where all
            // three are read and written.
            string pathTemp = Environment.CurrentDirectory.TrimEnd('\\') + "\\" + "tempMsi.msi";
            string msiTransform = Environment.CurrentDirectory.TrimEnd('\\') + "\\" + mstFileNameOnly;

            // The "\n\r" sequences only split this log entry over several lines.
            DE.WriteInfo(fqName, string.Format("original msi: {0}, \n\r temporary msi: {1}, \n\r mst file: {2}", pathToOrig, pathTemp, msiTransform));

            // The working copy overwrites any earlier tempMsi.msi. This call sits outside the try,
            // so a missing original package throws to the caller before any transform work or
            // cleanup.
            File.Copy(pathToOrig, pathTemp, true);

            try
            {
                DE.WriteInfo(fqName, "in try");
                // The original is opened read-only and acts only as the base for the difference.
                // The transform records how the snapshot differs from it.
                using (Database baseDatabase = new Database(pathToOrig, DatabaseOpenMode.ReadOnly)) //pathToOrig is the original untouched .msi
                {
                    DE.WriteInfo(fqName, "in 1st using");
                    // Direct mode writes each Execute straight into the temporary copy, so no
                    // commit call is needed before GenerateTransform.
                    using (Database snapshot = new Database(pathTemp, DatabaseOpenMode.Direct)) //pathTemp is the working copy
                    {
                        DE.WriteInfo(fqName, "in 2nd using");

                        //Add properties
                        snapshot.Execute("INSERT INTO `Property` (`Property`.`Property`, `Property`.`Value`) VALUES ('ADDLOCAL', ?)", new Record(myFeatures));
                        // ADDLOCAL and INSTALLPATH are inserted rather than updated, so the
                        // package is expected not to contain these rows already. Each '?' is
                        // filled from the Record's single field.
                        DE.WriteInfo(fqName, "added ADDLOCAL from install: " + myFeatures);

                        // set "PREREQUISITESCHECKED" as 1 - for install
                        if (callingFrom.ToLower() == "install")
                        {
                            // Only "install", in any letter case, marks prerequisites as checked.
                            // "reinstall", "modify" or any other value leaves the package's own
                            // value. A null callingFrom throws here, and the catch below logs it.
                            snapshot.Execute(string.Format("Update `Property` Set `Property`.`Value` = '1' WHERE `Property`.`Property` = 'PREREQUISITESCHECKED'"));
                            DE.WriteInfo(fqName, "added PREREQUISITESCHECKED: 1");
                        }


                        // All other properties use UPDATE. If a property row is missing from the
                        // package, that UPDATE matches no row and the value is silently not
                        // included in the transform.
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'CLEANUPLEGACYWORKFLOWS'", new Record(cleanupupLegacyWorkflows));
                        DE.WriteInfo(fqName, "added CLEANUPLEGACYWORKFLOWS: " + cleanupupLegacyWorkflows);

                        // EXTRAENGINE is always "0" in this path.
                        snapshot.Execute(string.Format("Update `Property` Set `Property`.`Value` = '0' WHERE `Property`.`Property` = 'EXTRAENGINE'"));
                        DE.WriteInfo(fqName, "added EXTRAENGINE: 0");


                        // platform GUID
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'PLATFORMGUID'", new Record(platformGuid));
                        DE.WriteInfo(fqName, "added PLATFORMGUID: " + platformGuid);

                        // protocol
                        snapshot.Execute(string.Format("Update `Property` Set `Property`.`Value` = '{0}' WHERE `Property`.`Property` = 'LOCALPROTOCOL'", "https"));
                        // The local protocol is always written as https.
                        DE.WriteInfo(fqName, "added LOCALPROTOCOL: https");

                        // fqdn auth
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'USEFQDNAUTH'", new Record(useFQDNAuth));
                        DE.WriteInfo(fqName, "added USEFQDNAUTH: " + useFQDNAuth);

                        // install path
                        snapshot.Execute("INSERT INTO `Property` (`Property`.`Property`, `Property`.`Value`) VALUES ('INSTALLPATH', ?)", new Record(installPath));
                        DE.WriteInfo(fqName, "added INSTALLPATH: " + installPath);


                        // sql parameters
                        // authentication
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'SQLMAIN_AUTHENTICATION'", new Record(sqlMainAuthentication));
                        DE.WriteInfo(fqName, "added SQLMAIN_AUTHENTICATION: " + sqlMainAuthentication);

                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'SQLAUTHINSTALLONLY'", new Record(sqlAuthInstallOnly));
                        DE.WriteInfo(fqName, "added SQLAUTHINSTALLONLY: " + sqlAuthInstallOnly);

                        // username
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'SQLMAIN_USERNAME'", new Record(sqlMainUsername));
                        DE.WriteInfo(fqName, "added SQLMAIN_USERNAME: " + sqlMainUsername);



                        // password
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'SQLMAIN_PASSWORD'", new Record(sqlMainPassword));
                        // Secrets are written to the package in full, but the log line only says
                        // "value hidden".
                        DE.WriteInfo(fqName, "added SQLMAIN_PASSWORD: value hidden");

                        // server
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'SQLMAIN_SERVER'", new Record(sqlInstanceServer));
                        DE.WriteInfo(fqName, "added SQLMAIN_SERVER: " + sqlInstanceServer);

                        // instance
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'SQLMAIN_INSTANCE'", new Record(sqlInstanceName));
                        DE.WriteInfo(fqName, "added SQLMAIN_INSTANCE: " + sqlInstanceName);

                        // database
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'SQLMAIN_DATABASE'", new Record(mainDatabase));
                        DE.WriteInfo(fqName, "added SQLMAIN_DATABASE: " + mainDatabase);

                        // tenant database
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'SQLTENANT_DATABASE'", new Record(tenantDatabases));
                        DE.WriteInfo(fqName, "added SQLTENANT_DATABASE: " + tenantDatabases);

                        // tenant name
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'TENANTNAME'", new Record(tenant));
                        DE.WriteInfo(fqName, "added TENANTNAME: " + tenant);

                        // active task votes
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'TOGGLEACTIVEVOTES'", new Record(taskVotes));
                        DE.WriteInfo(fqName, "added TOGGLEACTIVEVOTES: " + taskVotes);

                        // use ldap
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'USELDAPCONNECTION'", new Record(useLDAP));
                        DE.WriteInfo(fqName, "added USELDAPCONNECTION: " + useLDAP);

                        // server address
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'LDAPURL'", new Record(aDAddress));
                        DE.WriteInfo(fqName, "added LDAPURL: " + aDAddress);

                        // ldap ssl
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'LDAPSSL'", new Record(aDAddressSSL.ToString()));
                        // The value is written as "True" or "False", from bool.ToString.
                        DE.WriteInfo(fqName, string.Format("added LDAPSSL: {0}", aDAddressSSL));

                        // ad site
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'ADSITE'", new Record(aDSite));
                        DE.WriteInfo(fqName, "added ADSITE: " + aDSite);

                        // ad user
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'ADUSER'", new Record(aDUser));
                        DE.WriteInfo(fqName, "added ADUSER: " + aDUser);

                        // ad user password
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'ADUSERPASS'", new Record(aDUserPassword));
                        DE.WriteInfo(fqName, "added ADUSERPASS: hidden");

                        // domain fqdn
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'DOMAINFQ'", new Record(domainFQ));
                        DE.WriteInfo(fqName, "added DOMAINFQ: " + domainFQ);

                        // domain netbios
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'DOMAINNETBIOS'", new Record(domainNetBIOS));
                        DE.WriteInfo(fqName, "added DOMAINNETBIOS: " + domainNetBIOS);

                        // service user
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'SERVICEUSER'", new Record(serviceUser));
                        DE.WriteInfo(fqName, "added SERVICEUSER: " + serviceUser);

                        // svc password
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'SUPASS'", new Record(serviceUserPass));
                        DE.WriteInfo(fqName, "added SUPASS: value hidden");

                        // super admin settings
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'SUPERADMINTYPE'", new Record(superAdminType));
                        DE.WriteInfo(fqName, "added SUPERADMINTYPE: " + superAdminType);

                        // Both the AD account name and the custom superadmin fields are written
                        // every time. The branch not chosen above contributes its "0" defaults.
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'SUPERADMINSAMACCOUNT'", new Record(superAdminSamaccountname));
                        DE.WriteInfo(fqName, "added SUPERADMINSAMACCOUNT: " + superAdminSamaccountname);


                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'SUPERADMINUSERNAME'", new Record(superAdminUsername));
                        DE.WriteInfo(fqName, "added SUPERADMINUSERNAME: " + superAdminUsername);

                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'SUPERADMINPASSWORD'", new Record(superAdminPassword));
                        DE.WriteInfo(fqName, "added SUPERADMINPASSWORD: value hidden");

                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'SUPERADMINEMAIL'", new Record(superAdminEmail));
                        DE.WriteInfo(fqName, "added SUPERADMINEMAIL: " + superAdminEmail);

                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'SUPERADMINDISPLAYNAME'", new Record(superAdminDisplayname));
                        DE.WriteInfo(fqName, "added SUPERADMINDISPLAYNAME: " + superAdminDisplayname);

                        // repair persistable wfs
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'REPAIRPERSISTWFS'", new Record(upgradeV2Workflows));
                        DE.WriteInfo(fqName, "added REPAIRPERSISTWFS: " + upgradeV2Workflows);

                        // rest api port
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'RESTAPIPORT'", new Record(restAPIPort));
                        DE.WriteInfo(fqName, "added RESTAPIPORT: " + restAPIPort);

                        // logging port
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'LOGGINGPORT'", new Record(loggingPort));
                        DE.WriteInfo(fqName, "added LOGGINGPORT: " + loggingPort);

                        // RC port
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'COMPATIBILITYPORT'", new Record(compatibilityPort));
                        DE.WriteInfo(fqName, "added COMPATIBILITYPORT: " + compatibilityPort);

                        // language
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'DEFAULTLANGUAGE'", new Record(defaultLanguage));
                        DE.WriteInfo(fqName, "added DEFAULTLANGUAGE: " + defaultLanguage);

                        // REST API EXTERNAL CLIENT

                        // name
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'RACLIENTNAME'", new Record(rAClientName));
                        DE.WriteInfo(fqName, "added RACLIENTNAME: " + rAClientName);

                        // description
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'RACLIENTDESCRIPTION'", new Record(rAClientDesc));
                        DE.WriteInfo(fqName, "added RACLIENTDESCRIPTION: " + rAClientDesc);

                        // user name
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'RACLIENTUSER'", new Record(rAClientUser));
                        DE.WriteInfo(fqName, "added RACLIENTUSER: " + rAClientUser);

                        // password
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'RACLIENTPASSWORD'", new Record(rAClientPassword));
                        DE.WriteInfo(fqName, "added RACLIENTPASSWORD: value hidden");

                        // password hash
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'RACLIENTHASH'", new Record(resApiClientHash));
                        DE.WriteInfo(fqName, "added RACLIENTHASH: value hidden");

                        // instance name
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'INSTANCENAME'", new Record(instanceName));
                        DE.WriteInfo(fqName, "added INSTANCENAME: " + instanceName);

                        // instance description
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'INSTANCEDESCRIPTION'", new Record(instanceDesc));
                        DE.WriteInfo(fqName, "added INSTANCEDESCRIPTION: " + instanceDesc);

                        // instance folder name
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'INSTANCEFOLDERNAME'", new Record(folderName));
                        DE.WriteInfo(fqName, "added INSTANCEFOLDERNAME: " + folderName);

                        // instance folder description
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'INSTANCEFOLDERDESCRIPTION'", new Record(folderDesc));
                        DE.WriteInfo(fqName, "added INSTANCEFOLDERDESCRIPTION: " + folderDesc);

                        // central configuration repo
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'CENTRALREPOPATH'", new Record(centralizedRepositoryLocation));
                        DE.WriteInfo(fqName, "added CENTRALREPOPATH: " + centralizedRepositoryLocation);

                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'OVERWRITECENTRALREPO'", new Record(centralizedRepositoryOverwrite));
                        DE.WriteInfo(fqName, "added OVERWRITECENTRALREPO: " + centralizedRepositoryOverwrite);

                        // SSL certificates
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'SSLCERTIFICATEUSED'", new Record(sslCert));
                        // With no certificate option checked this writes an empty string, while
                        // name, path and password are written as "0".
                        DE.WriteInfo(fqName, "added SSLCERTIFICATEUSED: " + sslCert);

                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'SSLCERTNAME'", new Record(sslCertName));
                        DE.WriteInfo(fqName, "added SSLCERTNAME: " + sslCertName);

                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'SSLCERTPATH'", new Record(sslCertPath));
                        DE.WriteInfo(fqName, "added SSLCERTPATH: " + sslCertPath);


                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'SSLCERTPASS'", new Record(sslCertPass));
                        DE.WriteInfo(fqName, "added SSLCERTPASS: value hidden");

                        // use selected engines
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'ENGINESELECT'", new Record(wp_engineSelect));
                        DE.WriteInfo(fqName, "added ENGINESELECT: " + wp_engineSelect);

                        //use DNS records
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'USEDNSRECORDS'", new Record(wp_DNSRecords));
                        DE.WriteInfo(fqName, "added USEDNSRECORDS: " + wp_DNSRecords);

                        // DNS adress
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'DNSRECADDR'", new Record(wp_DNSRecordsAddress));
                        DE.WriteInfo(fqName, "added DNSRECADDR: " + wp_DNSRecordsAddress);

                        // use strong crypto
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'SCHUSESTRONGCRYPTO'", new Record(wp_SchUseStrongCrypto));
                        DE.WriteInfo(fqName, "added SCHUSESTRONGCRYPTO: " + wp_SchUseStrongCrypto);

                        // selective installation
                        // master components
                        // restapi LB
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'MAINRESTAPIUSELB'", new Record(lbUseVar));
                        // These load balancer and logging values are always "0" here, as nothing
                        // above changes them.
                        DE.WriteInfo(fqName, "added MAINRESTAPIUSELB: " + lbUseVar);

                        // restapi loadbalancer
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'MAINRESTAPILOADBALANCER'", new Record(lbAddr));
                        DE.WriteInfo(fqName, "added MAINRESTAPILOADBALANCER: " + lbAddr);

                           
                        //MainLoggingUseLB

                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'MAINLOGGINGUSELB'", new Record(logLbUseVar));
                        DE.WriteInfo(fqName, "added MAINLOGGINGUSELB: " + logLbUseVar);

                        // logging address
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'LOGGINGADDRESS'", new Record(optAddress));

                        DE.WriteInfo(fqName, "added LOGGINGADDRESS: " + optAddress);


                        // designer                        

                        //DesignerWorkspacePath
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'DESIGNERWORKSPACEPATH'", new Record(desFolder));
                        // This is "0" unless the Designer feature was selected. In that case the
                        // path ends with a backslash.
                        DE.WriteInfo(fqName, "added DESIGNERWORKSPACEPATH: " + desFolder);


                        // execution group
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'EXECUTIONGROUPNAME'", new Record(eaGroupName));
                        // The execution agent values are written for every install. They are "0"
                        // when the feature is not selected.
                        DE.WriteInfo(fqName, "added EXECUTIONGROUPNAME: " + eaGroupName);

                        // execution agent
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'EXECUTIONAGENTNAME'", new Record(execAgentName));
                        DE.WriteInfo(fqName, "added EXECUTIONAGENTNAME: " + execAgentName);

                        // interactive agent
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'INTERACTIVEAGENTPORT'", new Record(interActPort));
                        DE.WriteInfo(fqName, "added INTERACTIVEAGENTPORT: " + interActPort);

                        // WEBAPPS
                        // name
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'WEBAPPSNAME'", new Record(waName));
                        DE.WriteInfo(fqName, "added WEBAPPSNAME: " + waName);

                        // description
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'WEBAPPSDESCRIPTION'", new Record(waDescription));
                        DE.WriteInfo(fqName, "added WEBAPPSDESCRIPTION: " + waDescription);

                        // port
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'WEBAPPSPORT'", new Record(waPort));
                        DE.WriteInfo(fqName, "added WEBAPPSPORT: " + waPort);

                        // hash
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'WEBAPPSHASH'", new Record(waHash));
                        // waHash is "0" both when WebApps is not selected and when no hash was
                        // computed.
                        DE.WriteInfo(fqName, "added WEBAPPSHASH: " + waHash);


                        // authentication
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'WEBAPPSAUTHENTICATION'", new Record(waAuth));
                        DE.WriteInfo(fqName, "added WEBAPPSAUTHENTICATION: " + waAuth);

                        // WEB PORTAL

                        // loadbalancer
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'WEBPORTALUSELB'", new Record(wpLbUseVar));
                        // The portal load balancer values are always "0" in this method.
                        DE.WriteInfo(fqName, "added WEBPORTALUSELB: " + wpLbUseVar);

                        // loadbalancer address
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'WEBPORTALLOADBALANCER'", new Record(wpLbAddr));
                        DE.WriteInfo(fqName, "added WEBPORTALLOADBALANCER: " + wpLbAddr);

                        // name
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'WEBPORTALNAME'", new Record(wpName));
                        DE.WriteInfo(fqName, "added WEBPORTALNAME: " + wpName);

                        // description
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'WEBPORTALDESCRIPTION'", new Record(wpDescription));
                        DE.WriteInfo(fqName, "added WEBPORTALDESCRIPTION: " + wpDescription);

                        // port
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'WEBPORTALPORT'", new Record(wpPort));
                        DE.WriteInfo(fqName, "added WEBPORTALPORT: " + wpPort);

                        // hash
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'WEBPORTALHASH'", new Record(wpHash));
                        DE.WriteInfo(fqName, "added WEBPORTALHASH: " + wpHash);

                        // shared folder
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'WEBPORTALNETWORKSHARE'", new Record(wpNetwShare));
                        DE.WriteInfo(fqName, "added WEBPORTALNETWORKSHARE: " + wpNetwShare);

                        // authentication
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'WEBPORTALAUTHENTICATION'", new Record(wpAuth));
                        DE.WriteInfo(fqName, "added WEBPORTALAUTHENTICATION: " + wpAuth);


                        // if WebApps*         

                        //use LB
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'WEBAPPSUSELB'", new Record(useWALB));
                        // The WebApps load balancer values are always "0" in this method.
                        DE.WriteInfo(fqName, "added WEBAPPSUSELB: " + useWALB);

                        // LB address
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'WEBAPPSLOADBALANCER'", new Record(loadBalancerWA));
                        DE.WriteInfo(fqName, "added WEBAPPSLOADBALANCER: " + loadBalancerWA);

                        // LEGACY OBJECTS
                        // cleanup legacy administrator

                        // pc name
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'LEGACYADMINISTRATORPC'", new Record(legacyAdminPC));
                        // Each legacy value is either a matched key or "0" when no matching legacy
                        // component was found.
                        DE.WriteInfo(fqName, "added LEGACYADMINISTRATORPC: " + legacyAdminPC);


                        // cleanup legacy executionagent

                        // pc name
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'LEGACYEXECUTIONAGENTPC'", new Record(legacyEAPC));
                        DE.WriteInfo(fqName, "added LEGACYEXECUTIONAGENTPC: " + legacyEAPC);


                        // cleanup previous portal
                        // selected pc
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'LEGACYPORTALPC'", new Record(legacyPortalPC));
                        DE.WriteInfo(fqName, "added LEGACYPORTALPC: " + legacyPortalPC);


                        // cleanup previous webapps
                        // selected pc
                        snapshot.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'LEGACYWEBAPPSPC'", new Record(legacyWebAppsPC));
                        DE.WriteInfo(fqName, "added LEGACYWEBAPPSPC: " + legacyWebAppsPC);


                        //Create _new_ patch with modified .msi in snapshot merged with the intended transformations from baseDatabase                            

                        snapshot.GenerateTransform(baseDatabase, msiTransform);
                        // The summary information lets the transform be applied to the base
                        // package. With TransformErrors.None no apply-time errors are suppressed,
                        // and with TransformValidations.None the target package is not checked.
                        snapshot.CreateTransformSummaryInfo(baseDatabase, msiTransform, TransformErrors.None, TransformValidations.None);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed. The transform may then be missing or stale, yet
                // its path is still returned below.
                DE.WriteException(ex, fqName, "failed to create/populate mst");
            }


            // The temporary copy is removed whether or not the transform was built. The copy was
            // made before the try, so it exists at this point. A failure to delete is only logged.
            try
            {
                // Delete the temp msi file
                File.Delete(pathTemp);
            }
            catch (Exception ex)
            {
                DE.WriteException(ex, fqName, "Failed to delete temporary msi file.");
            }

            // The cursor reset happens only on this normal path through the method.
            Cursor.Current = Cursors.Arrow;

            // The full path of the transform in the current directory is returned even if building
            // it failed. Callers needing certainty should check that the file exists.
            return msiTransform;
        }

    }
}
