/*
 * Builds a Windows Installer transform (.mst) that carries the setup choices made on this form.
 * GenerateMstComponentsInstall reads feature flags, form controls and fields set elsewhere on the
 * form into string values, using "0" for anything the chosen features do not need, and assembles
 * the ADDLOCAL feature list. It copies the base msi to a temporary file, writes the values into
 * the copy's Property table, and has the Windows Installer library compare the copy with the
 * untouched original to produce the transform. The temporary copy is then deleted and the
 * transform's path is returned for the caller to use.
 */
using RenviRio;
using Microsoft.Deployment.WindowsInstaller;
using Microsoft.Win32;
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.ServiceProcess;
using System.Windows.Forms;
using wf = System.Windows.Forms;

namespace BridaVo
{
    public partial class frmBackground : Form
    {
        /// <summary>
        /// Returns the full path of the transform in the current working directory, named by
        /// mstFileNameOnly. The path is returned even when building the transform failed, because
        /// those errors are caught and only logged, so a caller that needs the file has to check
        /// that it exists. callingFrom is compared case-insensitively with "install" to decide
        /// whether PREREQUISITESCHECKED is set. A null callingFrom throws inside the try block and
        /// is logged like any other failure, so no transform is written in that case.
        /// </summary>
        public string GenerateMstComponentsInstall(string callingFrom, string mstFileNameOnly = "FlowsterStudioComponentsTransform.mst")
        {
            System.Reflection.MethodBase mb = System.Reflection.MethodBase.GetCurrentMethod();
            // The header has the form "Namespace.Class.Method", built by reflection, and prefixes
            // every log entry written by this method.
            string logHeader = string.Format("{0}.{1}", mb.DeclaringType, mb.Name);

            // A null, empty or whitespace-only name falls back to the default, so the transform
            // always gets a file name.
            if (string.IsNullOrWhiteSpace(mstFileNameOnly))
            {
                mstFileNameOnly = "FlowsterStudioComponentsTransform.mst";
            }

            // The wait cursor stays up for the whole build. It is restored near the end only when
            // execution reaches that line, so an exception thrown outside the two try blocks
            // leaves it showing.
            Cursor.Current = Cursors.WaitCursor;

            // Every property value starts as "0", and that is what gets written for any setting
            // the selected features do not use. The load-balancer flags and addresses for the REST
            // API, logging, web apps and web portal are not assigned again in this method, so they
            // are always written as "0".
            string primaryRestApiUseLoadBalancer = "0";
            string primaryRestApiLoadBalancer = "0";
            string primaryLoggingApiUseLoadBalancer = "0";
            string engineSelect = "0";
            string primaryLoggingApiLoadBalancer = "0";
            string primaryLoggingEndpointFromDiscovery = "0";
            string executionAgentTenant = "0";
            string executionAgentExecutionGroup = "0";
            string executionAgentName = "0";
            string executionAgentInteractivePort = "0";
            string webPortalTenant = "0";
            string webPortalName = "0";
            string webPortalDescription = "0";
            string webPortalPortHTTP = "0";
            string webPortalNetworkShare = "0";
            // The authentication and insert/update values default to "forms" and "insert" rather
            // than "0". They are replaced only when the matching web feature is selected.
            string webPortalAuthentication = "forms";
            string webPortalInsertUpdate = "insert";
            string webPortalHash = "0";
            string webPortalUseLoadBalancer = "0";
            string webPortalLoadBalancer = "0";
            string webAppsTenant = "0";
            string webAppsName = "0";
            string webAppsDescription = "0";
            string webAppsPortHTTP = "0";
            string webAppsAuthentication = "forms";
            string webAppsInsertUpdate = "insert";
            string webAppsHash = "0";
            string webAppsUseLoadBalancer = "0";
            string webAppsLoadBalancer = "0";
            string schUseStrongCrypto = "0";
            string executionAgentAssignTenant = "0";

            // Comma-separated feature list for the ADDLOCAL property. Each selected feature
            // appends "Name," and the trailing comma is trimmed before the list is written.
            string addlocal = string.Empty;

            // The extra-engine option puts Core first in the feature list. It also sets the value
            // that is written as EXTRAENGINE to "1".
            if (_featureExtraEngine)
            {
                addlocal = "Core,";
                executionAgentAssignTenant = "1";
            }

            // The protocol combo box must have a selected item. A null selection throws here,
            // before any try block, so the exception reaches the caller.
            string primaryRestApiProtocol = cbMainRestAPIProtocol.SelectedItem.ToString();
            // Host and port are trimmed, and blank text becomes "0". For example, "  api01 "
            // becomes "api01" and "   " becomes "0".
            string primaryRestApiHost = string.IsNullOrWhiteSpace(txtMainRestAPIHost.Text.Trim()) ? "0" : txtMainRestAPIHost.Text.Trim();
            string primaryRestApiPort = string.IsNullOrWhiteSpace(txtMainRestAPIPort.Text.Trim()) ? "0" : txtMainRestAPIPort.Text.Trim();
            // The RSA keys path is used untrimmed. Only an empty or whitespace-only path is
            // replaced with "0".
            string rsaKeysPath = !string.IsNullOrWhiteSpace(txtRSAKeysPath.Text) ? txtRSAKeysPath.Text : "0";
            string primaryLoggingEndpoint = "0";

            // The logging endpoint is read only when the execution agent or the web portal is
            // being installed; with neither selected it stays "0". When retrieval is chosen, the
            // logging services combo box must have a selected item; otherwise the manual text box
            // is used, trimmed.
            if (_featureExecutionAgent || _featureWebPortal)
            {
                if (rbLoggingRetrieve.Checked)
                    primaryLoggingEndpoint = cbLoggingServices.SelectedItem.ToString();
                else
                    primaryLoggingEndpoint = txtLoggingManualInput.Text.Trim();
            }

            // "1" when the FQDN authentication option is checked, otherwise "0".
            string useFQDNAuth = "0";

            if (rbUseFQDNAuth.Checked)
            {
                useFQDNAuth = "1";
            }

            // The install directory is taken as typed, trimmed, with no fallback to "0". It is
            // later added to the Property table by INSERT rather than UPDATE.
            string installpath = txtInstalldir.Text.Trim();
            string domainFQ = "0";
            string domainNetBIOS = "0";

            // The fully qualified domain name is written only when the machine is domain-joined;
            // otherwise DOMAINFQ stays "0". The NetBIOS name is copied from the stored field in
            // both branches.
            if (_isMachineInDomain)
            {
                domainFQ = _domainFQ;
                domainNetBIOS = _domainNetBIOS;
            }
            else
            {
                domainNetBIOS = _domainNetBIOS;
            }

            // The service user name is trimmed. The password is not trimmed, so leading or
            // trailing spaces stay part of it. Each apostrophe in the password is replaced with
            // the text APOSTROPHEPH, and an empty box gives "0".
            string serviceUser = txtServiceUser.Text.Trim();
            string supass = "0";
            if (!string.IsNullOrEmpty(txtServiceUserPassword.Text))
                supass = txtServiceUserPassword.Text.Replace("'", "APOSTROPHEPH");

            // These three ports are trimmed text taken as typed. No numeric check is made here.
            string restAPIPort = txtRestAPIPortHttp.Text.Trim();
            string loggingPort = txtLoggingPort.Text.Trim();
            string compatibilityPort = txtCompatibilityPort.Text.Trim();
            // If none of the three certificate choices is checked, the option stays empty and the
            // name, path and password stay "0". The three checks below are separate ifs, so if
            // more than one were checked, the last one checked in code order would win.
            string sslCertificateOption = string.Empty;
            string sslCertificateName = "0";
            string sslCertificatePath = "0";
            string sslCertificatePassword = "0";

            // The default certificate uses a fixed file name and password and has no path.
            if (rbSSLCertificateDefault.Checked)
            {
                sslCertificateOption = "default";
                sslCertificatePath = "0";
                sslCertificateName = "FlowsterStudioDefaultCert.pfx";
                sslCertificatePassword = "<default-certificate-password>";
            }

            // For a custom certificate the path comes from the text box, trimmed, with apostrophes
            // replaced by APOSTROPHEPH. The name comes from _customCertificatePathName.Item2 when
            // that tuple is set; otherwise it comes from the same text box. The password is used
            // untrimmed, with the same apostrophe replacement.
            if (rbSSLCertificateCustom.Checked)
            {
                RenviRio.DebugFlowster.WriteInfo(string.Format("{0}.{1}","BridaVo.frmBackground", "ComposeFullInstallMsiArgs"), "setting customCertificate properties");
                sslCertificateOption = "custom";
                sslCertificatePath = txtSSLCertificateCustomPath.Text.Trim().Replace("'", "APOSTROPHEPH");
                if (_customCertificatePathName != null)
                {
                    sslCertificateName = _customCertificatePathName.Item2.Replace("'", "APOSTROPHEPH");
                }
                else
                {
                    if (Path.GetFileName(txtSSLCertificateCustomPath.Text.Trim()) != null)
                        sslCertificateName = txtSSLCertificateCustomPath.Text.Trim().Replace("'", "APOSTROPHEPH");
                    else
                        sslCertificateName = "0";
                }

                sslCertificatePassword = txtSSLCertificateCustomPassword.Text.Replace("'", "APOSTROPHEPH");
            }

            // Keeping the existing certificate writes the same fixed name and password as the
            // default choice. Only the SSLCERTIFICATEUSED value, "existing" versus "default",
            // tells the two apart.
            if (rbSSLCertificateKeepExisting.Checked)
            {
                sslCertificateOption = "existing";
                sslCertificatePath = "0";
                sslCertificateName = "FlowsterStudioDefaultCert.pfx";
                sslCertificatePassword = "<default-certificate-password>";
            }

            // The strong-crypto check box maps to "1" when checked and "0" when not.
            if (chbSchUseStrongCrypto.Checked) schUseStrongCrypto = "1"; else schUseStrongCrypto = "0";

            string centralRepoPath = "0";

            // The designer, the execution agent and the extra engine use the central repository
            // path. For any other feature combination it stays "0".
            if (_featureDesigner || _featureExecutionAgent || _featureExtraEngine)
                centralRepoPath = txtCentralizedRepoPath.Text.Trim();

            string designerWorkspacePath = "0";

            // The designer adds its feature and sets the workspace path. The engine-selection
            // options are read only for the designer, and only when their group box is enabled.
            if (_featureDesigner)
            {
                addlocal += "Designer,";
                // Trailing backslashes are trimmed and exactly one is appended. Both "C:\Work\\"
                // and "C:\Work" become "C:\Work\".
                designerWorkspacePath = txtDesignerWorkspacePath.Text.Trim().TrimEnd(new char[] { '\\' }) + "\\";
                if (gbEngineSelect.Enabled)
                {
                    if (chbEngineSelect.Checked) engineSelect = "1";

                    // A checked DNS-records box sets the value written as USEDNSRECORDS to "1" and
                    // stores the address written as DNSRECADDR. Otherwise both stay "0".
                    if (chbUseDNSRecords.Checked)
                    {
                        primaryLoggingApiLoadBalancer = "1";
                        primaryLoggingEndpointFromDiscovery = txtDNSRecordsAddress.Text.Trim();
                    }
                }
            }
            // For the execution agent, the group name comes either from the existing-group list,
            // which must then have a selected item, or from the new-group name box. Both sources
            // have apostrophes replaced with APOSTROPHEPH. The agent name and interactive port are
            // trimmed text.
            if (_featureExecutionAgent)
            {
                addlocal += "ExecutionAgent,";

                if (lbExecutionAgentTenantsList.SelectedIndex != -1)
                {
                    executionAgentTenant = lbExecutionAgentTenantsList.SelectedItem.ToString();
                }

                if (rbExecutionGroupExisting.Checked)
                    executionAgentExecutionGroup = lbExecutionGroupList.SelectedItem.ToString().Replace("'", "APOSTROPHEPH");
                else
                    executionAgentExecutionGroup = txtExecutionGroupName.Text.Trim().Replace("'", "APOSTROPHEPH");

                executionAgentName = txtExecAgentName.Text.Trim();
                executionAgentInteractivePort = txtInteractiveAgentPort.Text.Trim();
            }
            // For web apps, the name and description are trimmed and have apostrophes replaced.
            // The authentication combo box must have a selected item. An empty or null stored hash
            // becomes "0". _webAppsInsertUpdate must be non-null because it is trimmed.
            if (_featureWebApps)
            {
                addlocal += "WebApps,";

                if (lbWebAppsTenantsList.SelectedIndex != -1)
                {
                    webAppsTenant = lbWebAppsTenantsList.SelectedItem.ToString();
                }

                webAppsName = txtWebAppsName.Text.Trim().Replace("'", "APOSTROPHEPH");
                webAppsDescription = txtWebAppsDescription.Text.Trim().Replace("'", "APOSTROPHEPH");
                webAppsPortHTTP = txtWebAppsPortHTTP.Text.Trim();
                webAppsAuthentication = cbWebAppsAuthentication.SelectedItem.ToString();
                webAppsHash = !string.IsNullOrEmpty(_webAppsHash) ? _webAppsHash : "0";
                webAppsInsertUpdate = _webAppsInsertUpdate.Trim();
            }
            // Web portal values follow the same rules as web apps and add a network share, which
            // also has apostrophes replaced. _webPortalInsertUpdate must be non-null because it is
            // trimmed.
            if (_featureWebPortal)
            {
                addlocal += "WebPortal,";

                if (lbWebPortalTenantsList.SelectedIndex != -1)
                {
                    webPortalTenant = lbWebPortalTenantsList.SelectedItem.ToString();
                }

                webPortalName = txtWebPortalName.Text.Trim().Replace("'", "APOSTROPHEPH");
                webPortalDescription = txtWebPortalDescription.Text.Trim().Replace("'", "APOSTROPHEPH");
                webPortalPortHTTP = txtWebPortalPortHTTP.Text.Trim();
                webPortalNetworkShare = txtWebPortalNetworkShare.Text.Trim().Replace("'", "APOSTROPHEPH");
                webPortalAuthentication = cbWebPortalAuthentication.SelectedItem.ToString();
                webPortalHash = !string.IsNullOrEmpty(_webPortalHash) ? _webPortalHash : "0";
                webPortalInsertUpdate = _webPortalInsertUpdate.Trim();
            }

            string LegacyAdministratorPc = "0";
            string LegacyExecutionAgentPc = "0";
            string LegacyWebPortalPc = "0";
            string LegacyWebAppsPc = "0";

            // Each legacy value is the Key of the first entry, in enumeration order, whose
            // lower-cased Value contains the search text; "0" means no entry matched. For example,
            // an entry with Key "A" and Value "Old Web Portal" sets LegacyWebPortalPc to "A" and
            // leaves the other three at "0". One entry can match more than one search.
            if (_installedLegacyComponents.Count > 0)
            {
                LegacyAdministratorPc = _installedLegacyComponents.Where(x => x.Value.ToLower().Contains("administrator")).Select(x => x.Key).FirstOrDefault() ?? "0";
                LegacyExecutionAgentPc = _installedLegacyComponents.Where(x => x.Value.ToLower().Contains("execution agent")).Select(x => x.Key).FirstOrDefault() ?? "0";
                LegacyWebPortalPc = _installedLegacyComponents.Where(x => x.Value.ToLower().Contains("portal")).Select(x => x.Key).FirstOrDefault() ?? "0";
                LegacyWebAppsPc = _installedLegacyComponents.Where(x => x.Value.ToLower().Contains("webapps")).Select(x => x.Key).FirstOrDefault() ?? "0";
            }

            // Example: with the extra engine, the designer and the web portal selected,
            // "Core,Designer,WebPortal," becomes "Core,Designer,WebPortal".
            addlocal = addlocal.TrimEnd(new char[] { ',' });

            // All three files live in the process's current working directory, which need not be
            // the executable's folder. A trailing backslash is trimmed first, so "C:\Setup\" and
            // "C:\Setup" both give "C:\Setup\tempMsi.msi".
            var originalMsiFile = Environment.CurrentDirectory.TrimEnd(new char[] { '\\' }) + "\\Flowster Studio.msi";
            var copiedMsiFile = Environment.CurrentDirectory.TrimEnd(new char[] { '\\' }) + "\\tempMsi.msi";
            var mstFile = Environment.CurrentDirectory.TrimEnd(new char[] { '\\' }) + "\\" + mstFileNameOnly;

            RenviRio.DebugFlowster.WriteInfo(logHeader, string.Format("original msi: {0}, \n\r temporary msi: {1}, \n\r mst file: {2}", originalMsiFile, copiedMsiFile, mstFile));

            // The copy is the file that gets edited, so the original stays unchanged as the
            // reference for the comparison. Overwrite is allowed, so a temporary file left from an
            // earlier call is replaced. A missing original throws here, outside the try block, and
            // the exception reaches the caller.
            File.Copy(originalMsiFile, copiedMsiFile, true);

            try
            {
                RenviRio.DebugFlowster.WriteInfo(logHeader, "in try");

                // The original is opened read-only to serve as the base. The copy is opened in
                // direct mode, so each Execute changes it in place. Both are disposed when the
                // using blocks end, which closes them before the temporary file is deleted below.
                using (var baseDatabase = new Database(originalMsiFile, DatabaseOpenMode.ReadOnly))
                {
                    RenviRio.DebugFlowster.WriteInfo(logHeader, "in 1st using");
                    using (var updatedDatabase = new Database(copiedMsiFile, DatabaseOpenMode.Direct))
                    {
                        // Each value is bound to the "?" placeholder through a one-field Record
                        // instead of being placed in the SQL text. ADDLOCAL is added with INSERT,
                        // so the base msi must not already contain that property. An existing row
                        // would make the insert throw, which sends control to the catch block
                        // below with no transform written.
                        updatedDatabase.Execute("INSERT INTO `Property` (`Property`.`Property`, `Property`.`Value`) VALUES ('ADDLOCAL', ?)", new Record(addlocal));

                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added ADDLOCAL from install: " + addlocal);

                        // PREREQUISITESCHECKED is set to "1" only for the "install" caller. For
                        // other callers it keeps whatever the base msi holds.
                        if (callingFrom.ToLower() == "install")
                        {
                            updatedDatabase.Execute(string.Format("Update `Property` Set `Property`.`Value` = '1' WHERE `Property`.`Property` = 'PREREQUISITESCHECKED'"));
                            RenviRio.DebugFlowster.WriteInfo(logHeader, "added PREREQUISITESCHECKED: 1");
                        }

                        // Each UPDATE changes a value only where the property already has a row in
                        // the Property table. A property the base msi does not define is left out
                        // of the transform without any error.
                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'MAINRESTAPIPROTOCOL'", new Record(primaryRestApiProtocol));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added MAINRESTAPIPROTOCOL: " + primaryRestApiProtocol);

                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'MAINRESTAPIHOST'", new Record(primaryRestApiHost));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added MAINRESTAPIHOST: " + primaryRestApiHost);

                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'MAINRESTAPIPORT'", new Record(primaryRestApiPort));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added MAINRESTAPIPORT: " + primaryRestApiPort);

                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'RSAKEYSPATH'", new Record(rsaKeysPath));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added RSAKEYSPATH: " + rsaKeysPath);

                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'MAINRESTAPIUSELB'", new Record(primaryRestApiUseLoadBalancer));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added MAINRESTAPIUSELB: " + primaryRestApiUseLoadBalancer);

                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'MAINRESTAPILOADBALANCER'", new Record(primaryRestApiLoadBalancer));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added MAINRESTAPILOADBALANCER: " + primaryRestApiLoadBalancer);

                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'MAINLOGGINGUSELB'", new Record(primaryLoggingApiUseLoadBalancer));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added MAINLOGGINGUSELB: " + primaryLoggingApiUseLoadBalancer);

                        // The Property row updated here is LOGGINGADDRESS, filled from the logging
                        // endpoint chosen earlier, or "0".
                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'LOGGINGADDRESS'", new Record(primaryLoggingEndpoint));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added MAINLOGGINGADDRESS: " + primaryLoggingEndpoint);

                        // The tenant name is taken from _cmp_tenantName as-is. It has no "0"
                        // fallback, unlike the per-component tenant names further down.
                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'TENANTNAME'", new Record(_cmp_tenantName));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added TENANTNAME: " + _cmp_tenantName);

                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'EXTRAENGINE'", new Record(executionAgentAssignTenant));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added EXTRAENGINE: " + executionAgentAssignTenant);

                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'USEFQDNAUTH'", new Record(useFQDNAuth));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added USEFQDNAUTH: " + useFQDNAuth);

                        // INSTALLPATH is added with INSERT, like ADDLOCAL, so the same rule
                        // applies: the property must be absent from the base msi.
                        updatedDatabase.Execute("INSERT INTO `Property` (`Property`.`Property`, `Property`.`Value`) VALUES ('INSTALLPATH', ?)", new Record(installpath));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added INSTALLPATH: " + installpath);

                        // LOCALPROTOCOL is always https, whatever protocol was chosen for the main
                        // REST API.
                        updatedDatabase.Execute(string.Format("Update `Property` Set `Property`.`Value` = '{0}' WHERE `Property`.`Property` = 'LOCALPROTOCOL'", "https"));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added LOCALPROTOCOL: https");

                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'DOMAINFQ'", new Record(domainFQ));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added DOMAINFQ: " + domainFQ);

                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'DOMAINNETBIOS'", new Record(domainNetBIOS));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added DOMAINNETBIOS: " + domainNetBIOS);

                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'SERVICEUSER'", new Record(serviceUser));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added SERVICEUSER: " + serviceUser);

                        // Only the log entry hides the password. The value itself still goes into
                        // the Property data that ends up in the transform, and the same applies to
                        // SSLCERTPASS below.
                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'SUPASS'", new Record(supass));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added SUPASS: value hidden");

                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'RESTAPIPORT'", new Record(restAPIPort));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added RESTAPIPORT: " + restAPIPort);

                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'LOGGINGPORT'", new Record(loggingPort));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added LOGGINGPORT: " + loggingPort);

                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'COMPATIBILITYPORT'", new Record(compatibilityPort));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added COMPATIBILITYPORT: " + compatibilityPort);

                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'SSLCERTIFICATEUSED'", new Record(sslCertificateOption));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added SSLCERTIFICATEUSED: " + sslCertificateOption);

                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'SSLCERTNAME'", new Record(sslCertificateName));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added SSLCERTNAME: " + sslCertificateName);

                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'SSLCERTPATH'", new Record(sslCertificatePath));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added SSLCERTPATH: " + sslCertificatePath);

                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'SSLCERTPASS'", new Record(sslCertificatePassword));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added SSLCERTPASS: value hidden");

                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'SCHUSESTRONGCRYPTO'", new Record(schUseStrongCrypto));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added SCHUSESTRONGCRYPTO: " + schUseStrongCrypto);

                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'DESIGNERWORKSPACEPATH'", new Record(designerWorkspacePath));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added DESIGNERWORKSPACEPATH: " + designerWorkspacePath);

                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'ENGINESELECT'", new Record(engineSelect));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added ENGINESELECT: " + engineSelect);

                        // USEDNSRECORDS and DNSRECADDR are filled from
                        // primaryLoggingApiLoadBalancer and primaryLoggingEndpointFromDiscovery.
                        // Only the designer's DNS-records option sets these two values.
                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'USEDNSRECORDS'", new Record(primaryLoggingApiLoadBalancer));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added USEDNSRECORDS: " + primaryLoggingApiLoadBalancer);

                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'DNSRECADDR'", new Record(primaryLoggingEndpointFromDiscovery));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added DNSRECADDR: " + primaryLoggingEndpointFromDiscovery);

                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'EXECUTIONGROUPNAME'", new Record(executionAgentExecutionGroup));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added EXECUTIONGROUPNAME: " + executionAgentExecutionGroup);

                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'EXECUTIONAGENTNAME'", new Record(executionAgentName));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added EXECUTIONAGENTNAME: " + executionAgentName);

                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'INTERACTIVEAGENTPORT'", new Record(executionAgentInteractivePort));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added INTERACTIVEAGENTPORT: " + executionAgentInteractivePort);

                        // Tenant names fall back to "0" when null or empty. Tenant ids are turned
                        // into text with Convert.ToString.
                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'EXECUTIONAGENTTENANTNAME'", new Record(!string.IsNullOrEmpty(_cmp_ExecutionAgentTenantName) ? _cmp_ExecutionAgentTenantName : "0"));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added EXECUTIONAGENTTENANTNAME: " + (!string.IsNullOrEmpty(_cmp_ExecutionAgentTenantName) ? _cmp_ExecutionAgentTenantName : "0"));

                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'EXECUTIONAGENTTENANTID'", new Record(Convert.ToString(_cmp_ExecutionAgentTenantId)));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, string.Format("added EXECUTIONAGENTTENANTID: {0}", _cmp_ExecutionAgentTenantId));

                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'CENTRALREPOPATH'", new Record(centralRepoPath));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added CENTRALREPOPATH: " + centralRepoPath);

                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'WEBAPPSNAME'", new Record(webAppsName));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added WEBAPPSNAME: " + webAppsName);

                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'WEBAPPSDESCRIPTION'", new Record(webAppsDescription));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added WEBAPPSDESCRIPTION: " + webAppsDescription);

                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'WEBAPPSPORT'", new Record(webAppsPortHTTP));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added WEBAPPSPORT: " + webAppsPortHTTP);

                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'WEBAPPSAUTHENTICATION'", new Record(webAppsAuthentication));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added WEBAPPSAUTHENTICATION: " + webAppsAuthentication);

                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'WEBAPPSINSERTUPDATE'", new Record(webAppsInsertUpdate));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added WEBAPPSINSERTUPDATE: " + webAppsInsertUpdate);

                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'WEBAPPSHASH'", new Record(webAppsHash));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added WEBAPPSHASH: " + webAppsHash);

                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'WEBAPPSTENANTNAME'", new Record(!string.IsNullOrEmpty(_cmp_WebAppsTenantName) ? _cmp_WebAppsTenantName : "0"));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added WEBAPPSTENANTNAME: " + (!string.IsNullOrEmpty(_cmp_WebAppsTenantName) ? _cmp_WebAppsTenantName : "0"));

                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'WEBAPPSTENANTID'", new Record(Convert.ToString(_cmp_WebAppsTenantId)));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, string.Format("added WEBAPPSTENANTID: {0}", _cmp_WebAppsTenantId));

                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'WEBAPPSUSELB'", new Record(webAppsUseLoadBalancer));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added WEBAPPSUSELB: " + webAppsUseLoadBalancer);

                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'WEBAPPSLOADBALANCER'", new Record(webAppsLoadBalancer));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added WEBAPPSLOADBALANCER: " + webAppsLoadBalancer);

                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'WEBPORTALNAME'", new Record(webPortalName));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added WEBPORTALNAME: " + webPortalName);

                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'WEBPORTALDESCRIPTION'", new Record(webPortalDescription));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added WEBPORTALDESCRIPTION: " + webPortalDescription);

                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'WEBPORTALPORT'", new Record(webPortalPortHTTP));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added WEBPORTALPORT: " + webPortalPortHTTP);

                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'WEBPORTALNETWORKSHARE'", new Record(webPortalNetworkShare));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added WEBPORTALNETWORKSHARE: " + webPortalNetworkShare);

                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'WEBPORTALAUTHENTICATION'", new Record(webPortalAuthentication));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added WEBPORTALAUTHENTICATION: " + webPortalAuthentication);

                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'WEBPORTALHASH'", new Record(webPortalHash));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added WEBPORTALHASH: " + webPortalHash);

                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'WEBPORTALTENANTNAME'", new Record(!string.IsNullOrEmpty(_cmp_WebPortalTenantName) ? _cmp_WebPortalTenantName : "0"));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added WEBPORTALTENANTNAME: " + (!string.IsNullOrEmpty(_cmp_WebPortalTenantName) ? _cmp_WebPortalTenantName : "0"));

                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'WEBPORTALTENANTID'", new Record(Convert.ToString(_cmp_WebPortalTenantId)));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, string.Format("added WEBPORTALTENANTID: {0}", _cmp_WebPortalTenantId));

                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'WEBPORTALINSERTUPDATE'", new Record(webPortalInsertUpdate));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added WEBPORTALINSERTUPDATE: " + webPortalInsertUpdate);

                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'WEBPORTALUSELB'", new Record(webPortalUseLoadBalancer));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added WEBPORTALUSELB: " + webPortalUseLoadBalancer);

                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'WEBPORTALLOADBALANCER'", new Record(webPortalLoadBalancer));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added WEBPORTALLOADBALANCER: " + webPortalLoadBalancer);

                        // The four legacy values are the keys found by the lookups earlier, or "0"
                        // where nothing matched.
                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'LEGACYADMINISTRATORPC'", new Record(LegacyAdministratorPc));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added LEGACYADMINISTRATORPC: " + LegacyAdministratorPc);

                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'LEGACYEXECUTIONAGENTPC'", new Record(LegacyExecutionAgentPc));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added LEGACYEXECUTIONAGENTPC: " + LegacyExecutionAgentPc);

                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'LEGACYPORTALPC'", new Record(LegacyWebPortalPc));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added LEGACYPORTALPC: " + LegacyWebPortalPc);

                        updatedDatabase.Execute("Update `Property` Set `Property`.`Value` = ? WHERE `Property`.`Property` = 'LEGACYWEBAPPSPC'", new Record(LegacyWebAppsPc));
                        RenviRio.DebugFlowster.WriteInfo(logHeader, "added LEGACYWEBAPPSPC: " + LegacyWebAppsPc);

                        // GenerateTransform compares the edited copy with the read-only original
                        // and writes only the differences, namely the property rows set above, to
                        // mstFile. The summary information is then added. TransformErrors.None
                        // suppresses no errors when the transform is applied, and
                        // TransformValidations.None sets no conditions on the package it is
                        // applied to.
                        updatedDatabase.GenerateTransform(baseDatabase, mstFile);

                        updatedDatabase.CreateTransformSummaryInfo(baseDatabase, mstFile, TransformErrors.None, TransformValidations.None);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, from opening the databases through writing the summary information,
                // is logged and swallowed. The method still goes on to delete the copy and return
                // the transform path.
                RenviRio.DebugFlowster.WriteException(ex, logHeader, "failed to create/populate mst");
            }

            try
            {
                // This step runs whether or not the transform was built. The databases are already
                // closed by the using blocks, so the copy is no longer held open. A failed delete
                // is only logged.
                File.Delete(copiedMsiFile);
            }
            catch (Exception ex)
            {
                RenviRio.DebugFlowster.WriteException(ex, logHeader, "Failed to delete temporary msi file.");
            }

            // Puts back the normal cursor that replaced the wait cursor shown at the start.
            Cursor.Current = Cursors.Arrow;

            // This is the same path that was passed to GenerateTransform, returned whether or not
            // that call succeeded.
            return mstFile;
        }
    }
}
