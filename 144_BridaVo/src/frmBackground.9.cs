/*
 * Event handlers for an installer wizard form, operating mostly on the form's own controls and on
 * fields shared across the partial class. Uninstall runs msiexec with public properties built from
 * the uninstall page checkboxes; before that, on a main engine, it asks the main database about
 * other machines and lets the user cancel. The remaining handlers fill path boxes from browse
 * dialogs, validate Active Directory credentials and search users, and keep dependent controls
 * enabled or disabled as options change. Tenants and then logging services are fetched over the
 * REST API through static URL and key fields, and the tenant fetch must run first because it sets
 * the address and tenant map the second call reuses. The last handler writes either a transform
 * file or a command-line text file, depending on the selected feature flags.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Deployment.WindowsInstaller;
using System.Diagnostics;
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;
using System.IO;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Security;
using System.Security.AccessControl;
using System.Security.Cryptography.X509Certificates;
using System.ServiceProcess;
using System.Windows.Forms;
using NorreLor;
using static NorreLor.RestApi.Communication;

namespace BridaVo
{
    public partial class frmBackground : Form
    {
        /// <summary>
        /// Runs one of three msiexec uninstall paths: main engine with other machines found (prompt
        /// first), main engine with none found, or a non-main installation with its own property
        /// set. Each path blocks the UI thread until msiexec exits, then shows the complete or
        /// failed tab based on the exit code.
        /// </summary>
        private void btnUninstall_Click(object sender, EventArgs e)
        {
            // The qualified method name only tags the main-engine log entries; the msiexec log
            // lines below use the form's type name instead.
            var methodBase = System.Reflection.MethodBase.GetCurrentMethod();
            var fullMethodName = $"{methodBase.DeclaringType}.{methodBase.Name}";
            // The progress tab is shown before msiexec runs, because the UI thread stays blocked
            // in WaitForExit until the uninstall finishes.
            lblProgressTitle.Text = "Uninstalling...";
            tabControl1.SelectedTab = tabProgress;
            Cursor.Current = Cursors.WaitCursor;
            // Starts at 0 and is overwritten by msiexec's exit code on every path that reaches the
            // success check, so the initial value never decides the outcome.
            int iExitCode = 0;

            // The setup type is recorded before any branch, so it stays "uninstall" even when the
            // user cancels at the prompt.
            _setupType = "uninstall";

            RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"isMainEngine: {SystemOperations.IsMainEngine()}");

            // The main-engine decision is evaluated twice, once for the log line and once here.
            if (SystemOperations.IsMainEngine())
            {
                //flowster studio engines search
                string sqlImportantConnServer = Utils.GetFSRegistryValue("SQLMAIN_SERVER", "");
                // Each main database connection setting is read from the registry with an
                // empty-string default, so a missing value reaches the check as "".
                string sqlImportantConnInstance = Utils.GetFSRegistryValue("SQLMAIN_INSTANCE", "");
                string sqlImportantConnDatabase = Utils.GetFSRegistryValue("SQLMAIN_DATABASE", "");
                string sqlImportantConnUsername = Utils.GetFSRegistryValue("SQLMAIN_USERNAME", "");
                string sqlImportantConnPassword = Utils.GetFSRegistryValue("SQLMAIN_PASSWORD", "");
                // The local host name and IP go to the database check with the connection
                // settings; the returned entries are the machine names shown to the user in the
                // prompt below.
                List<string> results = SQLOperations.ExecuteDatabaseCheck_51_AllTenants_AdditionalEntries(sqlImportantConnServer, sqlImportantConnInstance, sqlImportantConnDatabase, sqlImportantConnUsername, sqlImportantConnPassword, _localHostName, _localIP);
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"addition component endpoints found pointing to machines: {string.Join(", ", results.ToArray())}");

                // An empty result skips the prompt and goes straight to the second branch, which
                // runs the same msiexec call without asking.
                if ((results != null) && (results.Count() > 0))
                {
                    // Alert the user to the count of extra engines that might exist outside the current machine
                    string messageAdditionalEngines = string.Empty;
                    // Only the sentence wording differs by count. For example, ["SRV1","SRV2"] is
                    // joined as "SRV1, SRV2" in the plural message.
                    if (results.Count() == 1)
                    {
                        messageAdditionalEngines = $"There following machine contains additional Flowster Studio installations: {results[0]}. It is advised to uninstall those components before removing the main engine. Would you like to continue with the current uninstall?";
                    }
                    else
                    {
                        messageAdditionalEngines = $"There following machines contain additional Flowster Studio installations: {string.Join(", ", results.ToArray())}. It is advised to uninstall those components before removing the main engine. Would you like to continue with the current uninstall?";
                    }

                    if (!string.IsNullOrWhiteSpace(messageAdditionalEngines))
                    {
                        var dialogResult = MessageBox.Show(messageAdditionalEngines
                                   , "BridaVo"
                                   , System.Windows.Forms.MessageBoxButtons.YesNo);

                        // Choosing No calls ExitInstaller and then returns the wizard to the
                        // uninstall tab, so nothing is passed to msiexec.
                        if (dialogResult == DialogResult.No)
                        {
                            ExitInstaller();
                            tabControl1.SelectedTab = tabUninstall;
                            return;
                        }
                    }
                    // Each option becomes "1" only when its checkbox is both enabled and checked.
                    // A checked but disabled box still yields "0".
                    string removeMainDbData = (chbRemoveMainDbData.Enabled && chbRemoveMainDbData.Checked) ? "1" : "0";
                    // While the panel is enabled, the trimmed text is passed even if empty; while
                    // it is disabled, the literal "0" is passed as the key path.
                    string rsaKeysPath = (pnlRsaKeysPathUninstall.Enabled) ? txtRsaKeysPathUninstall.Text.Trim() : "0";
                    string extSqlDatabaseChk_unbindSslCert = (chbUnbindServiceSslCertificates.Enabled && chbUnbindServiceSslCertificates.Checked) ? "1" : "0";

                    try
                    {
                        // The window stays visible, and ErrorDialog asks the shell to show its own
                        // error box if msiexec cannot be started.
                        System.Diagnostics.ProcessStartInfo PSIstartInfo = new System.Diagnostics.ProcessStartInfo("msiexec.exe");
                        PSIstartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
                        PSIstartInfo.CreateNoWindow = false;
                        PSIstartInfo.ErrorDialog = true;
                        PSIstartInfo.WorkingDirectory = System.Environment.CurrentDirectory.ToString();
                        RenviRio.DebugFlowster.WriteInfo(GetType().FullName, $"working directory set to {PSIstartInfo.WorkingDirectory}");
                        RenviRio.DebugFlowster.WriteInfo(GetType().FullName, $"current productcode: {_currentProductCode}");

                        // /x removes the product identified by the stored product code, and
                        // /passive shows progress without prompts. Example with defaults: "/x
                        // {code} DBREMOVEMAINENGINEDATA=0 RSAKEYSPATH=0 UNBINDSSLCERT=0 /passive".
                        PSIstartInfo.Arguments = $"/x {_currentProductCode} DBREMOVEMAINENGINEDATA={removeMainDbData} RSAKEYSPATH={rsaKeysPath} UNBINDSSLCERT={extSqlDatabaseChk_unbindSslCert} /passive";

                        Process PSIprocess = new Process();
                        PSIprocess.StartInfo = PSIstartInfo;
                        // Start and WaitForExit run synchronously on the UI thread, so the form
                        // does not repaint or take input until msiexec returns.
                        PSIprocess.Start();
                        PSIprocess.WaitForExit();
                        iExitCode = PSIprocess.ExitCode;
                    }
                    catch (Exception exmsiexec)
                    {
                        // Only a failure to launch the process lands here; a launched msiexec that
                        // fails instead reports a nonzero exit code handled below.
                        RenviRio.DebugFlowster.WriteException(exmsiexec, GetType().FullName, $"could not run windows installer process");
                        tabControl1.SelectedTab = tabFailed;
                        return;
                    }

                    // Zero is the only value treated as success; any other exit code goes to the
                    // failed tab.
                    if (iExitCode == 0) //success
                    {
                        tabControl1.SelectedTab = tabComplete;
                        lblCompleteTitle.Text = "Uninstall complete";
                        lblCompleteMessage.Text = string.Empty;
                        Cursor.Current = Cursors.Arrow; 
                        btnFinish.Focus();
                    }
                    else //failed
                    {
                        tabControl1.SelectedTab = tabFailed;
                        // The raw exit code is shown and the reference link is revealed, so the
                        // user can look up its meaning from the failed tab.
                        lblFailedMessage.Text = string.Format("Msiexec failed with exit code: {0}", iExitCode);
                        linkMsiexecExitCodeReference.Visible = true;
                        Cursor.Current = Cursors.Arrow; 
                        btnFailedExit.Focus();
                    }

                }
                else
                {
                    // Same properties and msiexec call as the branch above. This branch is reached
                    // only when the database check found no other machines, so no prompt is shown.
                    string removeMainDbData = (chbRemoveMainDbData.Enabled && chbRemoveMainDbData.Checked) ? "1" : "0";
                    string rsaKeysPath = (pnlRsaKeysPathUninstall.Enabled) ? txtRsaKeysPathUninstall.Text.Trim() : "0";
                    string extSqlDatabaseChk_unbindSslCert = (chbUnbindServiceSslCertificates.Enabled && chbUnbindServiceSslCertificates.Checked) ? "1" : "0";

                    try
                    {
                        System.Diagnostics.ProcessStartInfo PSIstartInfo = new System.Diagnostics.ProcessStartInfo("msiexec.exe");
                        PSIstartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
                        PSIstartInfo.CreateNoWindow = false;
                        PSIstartInfo.ErrorDialog = true;
                        PSIstartInfo.WorkingDirectory = System.Environment.CurrentDirectory.ToString();
                        RenviRio.DebugFlowster.WriteInfo(GetType().FullName, $"working directory set to {PSIstartInfo.WorkingDirectory}");
                        RenviRio.DebugFlowster.WriteInfo(GetType().FullName, $"current productcode: {_currentProductCode}");

                        PSIstartInfo.Arguments = $"/x {_currentProductCode} DBREMOVEMAINENGINEDATA={removeMainDbData} RSAKEYSPATH={rsaKeysPath} UNBINDSSLCERT={extSqlDatabaseChk_unbindSslCert} /passive";

                        Process PSIprocess = new Process();
                        PSIprocess.StartInfo = PSIstartInfo;
                        PSIprocess.Start();
                        PSIprocess.WaitForExit();
                        iExitCode = PSIprocess.ExitCode;
                    }
                    catch (Exception exmsiexec)
                    {
                        RenviRio.DebugFlowster.WriteException(exmsiexec, GetType().FullName, $"could not run windows installer process");
                        tabControl1.SelectedTab = tabFailed;
                        return;
                    }

                    if (iExitCode == 0) //success
                    {
                        tabControl1.SelectedTab = tabComplete;
                        lblCompleteTitle.Text = "Uninstall complete";
                        lblCompleteMessage.Text = string.Empty;
                        Cursor.Current = Cursors.Arrow;
                        btnFinish.Focus();
                    }
                    else //failed
                    {
                        tabControl1.SelectedTab = tabFailed;
                        lblFailedMessage.Text = string.Format("Msiexec failed with exit code: {0}", iExitCode);
                        linkMsiexecExitCodeReference.Visible = true;
                        Cursor.Current = Cursors.Arrow;
                        btnFailedExit.Focus();
                    }
                }
            }
            else //not main engine
            {
                try
                {
                    // A non-main installation uninstalls without any database check or prompt.
                    System.Diagnostics.ProcessStartInfo PSIstartInfo = new System.Diagnostics.ProcessStartInfo("msiexec.exe");
                    PSIstartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
                    PSIstartInfo.CreateNoWindow = false;
                    PSIstartInfo.ErrorDialog = true;
                    PSIstartInfo.WorkingDirectory = System.Environment.CurrentDirectory.ToString();
                    RenviRio.DebugFlowster.WriteInfo(GetType().FullName, $"working directory set to {PSIstartInfo.WorkingDirectory}");
                    RenviRio.DebugFlowster.WriteInfo(GetType().FullName, $"current productcode: {_currentProductCode}");

                    //uninstall additional engine
                    string unbindSslCert = (chbUnbindServiceSslCertificates.Enabled && chbUnbindServiceSslCertificates.Checked) ? "1" : "0";
                    string webportalRemoveClientReg = (chbRemoveWebPortalEntry.Enabled && chbRemoveWebPortalEntry.Checked) ? "1" : "0";
                    string webappsRemoveClientReg = (chbRemoveWebAppsEntry.Enabled && chbRemoveWebAppsEntry.Checked) ? "1" : "0";
                    // This path passes the SSL unbind flag plus the two client-registration
                    // removal flags, not the main database and key path properties used for the
                    // main engine.
                    PSIstartInfo.Arguments = $"/x {_currentProductCode} UNBINDSSLCERT={unbindSslCert} WEBAPPSREMOVECLIENT={webappsRemoveClientReg} WEBPORTALREMOVECLIENT={webportalRemoveClientReg} /passive";

                    Process PSIprocess = new Process();
                    PSIprocess.StartInfo = PSIstartInfo;
                    PSIprocess.Start();
                    PSIprocess.WaitForExit();
                    iExitCode = PSIprocess.ExitCode;
                }
                catch (Exception exmsiexec)
                {
                    RenviRio.DebugFlowster.WriteException(exmsiexec, GetType().FullName, $"could not run windows installer process");
                    tabControl1.SelectedTab = tabFailed;
                    return;
                }

                // Same result handling as the main-engine branches: 0 shows the complete tab, and
                // anything else shows the exit code on the failed tab.
                if (iExitCode == 0) //success
                {
                    tabControl1.SelectedTab = tabComplete;
                    lblCompleteTitle.Text = "Uninstall complete";
                    lblCompleteMessage.Text = string.Empty;
                    Cursor.Current = Cursors.Arrow;
                    btnFinish.Focus();
                }
                else //failed
                {
                    tabControl1.SelectedTab = tabFailed;
                    lblFailedMessage.Text = string.Format("Msiexec failed with exit code: {0}", iExitCode);
                    linkMsiexecExitCodeReference.Visible = true;
                    Cursor.Current = Cursors.Arrow;
                    btnFailedExit.Focus();
                }
            }

        }
        private void btnCentralizedRepoPathBrowse_Click(object sender, EventArgs e)
        {
            Browse_CentralizedRepositoryPath();
        }

        /// <summary>
        /// The dialog opens at the current text box path. Cancel leaves the text unchanged, and the
        /// method returns whatever the text box holds afterwards; the click handler ignores that
        /// value.
        /// </summary>
        private string Browse_CentralizedRepositoryPath()
        {
            var folderDlgCentralizedRepoPath = new FolderBrowserDialog();
            folderDlgCentralizedRepoPath.Description = "Flowster Studio Centralized Repository Path";
            folderDlgCentralizedRepoPath.SelectedPath = txtCentralizedRepoPath.Text;

            if (folderDlgCentralizedRepoPath.ShowDialog() == DialogResult.OK)
                txtCentralizedRepoPath.Text = folderDlgCentralizedRepoPath.SelectedPath;

            return txtCentralizedRepoPath.Text;
        }

        private void btnDesignerWorkspacePathBrowse_Click(object sender, EventArgs e)
        {
            Browse_DesignerWorkspacePath();
        }

        /// <summary>
        /// Same pattern as the repository browse: the dialog is seeded from the text box, written
        /// back only on OK, and the current text is returned.
        /// </summary>
        private string Browse_DesignerWorkspacePath()
        {
            var folderDlgDesignerWorkspacePath = new FolderBrowserDialog();
            folderDlgDesignerWorkspacePath.Description = "Flowster Studio Designer Workspace Path";
            folderDlgDesignerWorkspacePath.SelectedPath = txtDesignerWorkspacePath.Text;

            if (folderDlgDesignerWorkspacePath.ShowDialog() == DialogResult.OK)
                txtDesignerWorkspacePath.Text = folderDlgDesignerWorkspacePath.SelectedPath;

            return txtDesignerWorkspacePath.Text;
        }

        private void btnSSLCertificateCustomBrowse_Click(object sender, EventArgs e)
        {
            SSLCertificateFileBrowse();
        }

        /// <summary>
        /// Only .pfx files are offered, starting from the process's current directory, and only one
        /// file can be chosen.
        /// </summary>
        private void SSLCertificateFileBrowse()
        {
            var fileDlgSSLCertificate = new OpenFileDialog();
            fileDlgSSLCertificate.InitialDirectory = Environment.CurrentDirectory;
            fileDlgSSLCertificate.Filter = "pfx files (*.pfx)|*.pfx";
            fileDlgSSLCertificate.FilterIndex = 1;
            fileDlgSSLCertificate.Multiselect = false;

            if (fileDlgSSLCertificate.ShowDialog() == DialogResult.OK)
            {
                txtSSLCertificateCustomPath.Text = fileDlgSSLCertificate.FileName;

                // The full path and the bare file name are both kept in the shared tuple. Cancel
                // leaves the tuple and the text box as they were.
                _customCertificatePathName = new Tuple<string, string>(fileDlgSSLCertificate.FileName, fileDlgSSLCertificate.SafeFileName);
            }
        }

        private void btnSuperadminFilter_Click(object sender, EventArgs e)
        {
            // The filter is trimmed first, so " a " counts as one character and is rejected.
            if (txtUserFilter.Text.Trim().Length < 2)
            {
                MessageBox.Show("Please enter at least 2 characters in the user filter field.", "BridaVo");
                txtUserFilter.Focus();
                return;
            }

            if (string.IsNullOrWhiteSpace(txtADUser.Text))
            {
                MessageBox.Show("Please enter an AD User before continuing.", "BridaVo");
                txtADUser.Focus();
                return;
            }

            if (!txtADUser.Text.Trim().Contains("\\") && !txtADUser.Text.Trim().Contains("@"))
            {
                MessageBox.Show("The AD user must be in UPN or [domain\\username] format. Please revise before continuing.", "BridaVo");
                txtADUser.Focus();
                return;
            }

            // The password is checked for blank but passed untrimmed to both directory calls.
            if(string.IsNullOrWhiteSpace(txtADPassword.Text))
            {
                MessageBox.Show("Please provide an AD user password before continuing.", "BridaVo");
                txtADPassword.Focus();
                return;
            }

            string tmpActiveDirectoryServer = txtLDAPServer.Text.ToUpper().Replace("LDAP://", "").Replace("LDAPS://", "").Trim();
            string ldapHostOnly = tmpActiveDirectoryServer.Trim();
            // The validation result is a string, and only a case-insensitive "true" passes. Any
            // other text, including an error message, is treated as a failed login.
            if (ActiveDirectory.ValidateAdUserCredentials(ldapHostOnly, txtADUser.Text.Trim(), txtADPassword.Text, _ldapUseSSL).ToLower() != "true")
            {
                MessageBox.Show("The AD user could not be authenticated to the selected Active Directory. Please revise before continuing.", "BridaVo");
                txtADUser.Focus();
                return;
            }

            // The list is cleared only after all checks pass, so a rejected filter leaves the
            // previous results visible.
            lbSuperAdminList.Items.Clear();

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // The user search receives the full uppercased server text, scheme included,
                // unlike the credential check above. It uses the selected search-by option and the
                // same SSL flag.
                var users = ActiveDirectory.GetADUsers(txtUserFilter.Text.Trim(), txtLDAPServer.Text.ToUpper().Trim(), cbSearchBy.SelectedItem.ToString(), txtADUser.Text.Trim(), txtADPassword.Text, _ldapUseSSL);

                // Each returned pair is shown as "Value (Key)". A pair with key "k" and value "v"
                // appears as "v (k)".
                foreach (var user in users) lbSuperAdminList.Items.Add($"{user.Value} ({user.Key})");

                Cursor.Current = Cursors.Arrow;
            }
            catch (Exception exUsers)
            {
                RenviRio.DebugFlowster.WriteException(exUsers, GetType().FullName, "Could not retrieve AD users list");
                // On any search failure the list holds a single "not retrieved" entry, and the
                // exception goes to the log.
                lbSuperAdminList.Items.Add("not retrieved");
            }
        }

        private void linkMsiexecExitCodeReference_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the Windows Installer exit code reference page in the default browser, using
            // the shell to handle the address.
            System.Diagnostics.Process.Start(@"https://msdn.microsoft.com/en-us/library/windows/desktop/aa376931(v=vs.85).aspx");
        }

        private void chbEngineSelect_CheckedChanged(object sender, EventArgs e)
        {
            // The DNS records option can be used only while engine selection is on. The address
            // controls are enabled only when both boxes are checked.
            if (chbEngineSelect.Checked)
            {
                chbUseDNSRecords.Enabled = true;
                if (chbUseDNSRecords.Checked)
                {
                    lblDNSRecordsAddress.Enabled = true;
                    txtDNSRecordsAddress.Enabled = true;
                }
                else
                {
                    lblDNSRecordsAddress.Enabled = false;
                    txtDNSRecordsAddress.Enabled = false;
                }
            }
            else
            {
                // Turning engine selection off disables the DNS controls without clearing the DNS
                // checkbox. Turning it back on restores the address controls from that box's
                // state.
                chbUseDNSRecords.Enabled = false;
                lblDNSRecordsAddress.Enabled = false;
                txtDNSRecordsAddress.Enabled = false;
            }
        }

        private void chbUseDNSRecords_CheckedChanged(object sender, EventArgs e)
        {
            // Mirrors the inner branch of the engine selector handler, keeping the address label
            // and text box tied to this checkbox.
            if (chbUseDNSRecords.Checked)
            {
                lblDNSRecordsAddress.Enabled = true;
                txtDNSRecordsAddress.Enabled = true;
            }
            else
            {
                lblDNSRecordsAddress.Enabled = false;
                txtDNSRecordsAddress.Enabled = false;
            }
        }

        private void chbFeatureCore_CheckedChanged(object sender, EventArgs e)
        {
            // Without the core feature, the install must connect to an existing main REST API, so
            // that group and its fields are enabled, and the additional-engine option is disabled
            // (not unchecked).
            if (!chbFeatureCore.Checked) // not main engine
            {
                chbAdditionalEngine.Enabled = false;
                gbMainRestAPI.Enabled = true;
                cbMainRestAPIProtocol.Enabled = true;
                lblMainRestAPIEndpoint1.Enabled = true;
                txtMainRestAPIHost.Enabled = true;
                lblMainRestAPIEndpoint2.Enabled = true;
                txtMainRestAPIPort.Enabled = true;

                // The logging controls are re-synced only if the logging panel is already enabled.
                // In "retrieve" mode the combo box and fetch button are active; otherwise only the
                // manual input box is.
                if(pnlLoggingServices.Enabled)
                {
                    if(rbLoggingRetrieve.Checked)
                    {
                        cbLoggingServices.Enabled = true;
                        btnGetLoggingServices.Enabled = true;
                        txtLoggingManualInput.Enabled = false;
                    }
                    else
                    {
                        cbLoggingServices.Enabled = false;
                        btnGetLoggingServices.Enabled = false;
                        txtLoggingManualInput.Enabled = true;
                    }
                }
            }
            else
            {
                // With core selected, the REST API group is disabled. The additional-engine option
                // is allowed only when the shared change flag is not set.
                if (_changeCondition) chbAdditionalEngine.Enabled = false;
                else chbAdditionalEngine.Enabled = true;

                gbMainRestAPI.Enabled = false;
            }

        }

        /// <summary>
        /// The logging panel stays enabled while the execution agent or the web portal is checked.
        /// This handler and the web portal one use the same rule from each side.
        /// </summary>
        private void chbFeatureExecutionAgent_CheckedChanged(object sender, EventArgs e)
        {
            if (chbFeatureExecutionAgent.Checked)
            {
                pnlLoggingServices.Enabled = true;
                if (rbLoggingRetrieve.Checked)
                {
                    cbLoggingServices.Enabled = true;
                    btnGetLoggingServices.Enabled = true;
                    txtLoggingManualInput.Enabled = false;
                }
                else
                {
                    cbLoggingServices.Enabled = false;
                    btnGetLoggingServices.Enabled = false;
                    txtLoggingManualInput.Enabled = true;
                }

            } else
            {
                // Unchecking the agent disables the panel only if the web portal is also
                // unchecked; otherwise the panel stays on and its inner controls follow the radio
                // choice.
                if (!chbFeatureWebPortal.Checked) pnlLoggingServices.Enabled = false;
                else
                {
                    pnlLoggingServices.Enabled = true;
                    if (rbLoggingRetrieve.Checked)
                    {
                        cbLoggingServices.Enabled = true;
                        btnGetLoggingServices.Enabled = true;
                        txtLoggingManualInput.Enabled = false;
                    }
                    else
                    {
                        cbLoggingServices.Enabled = false;
                        btnGetLoggingServices.Enabled = false;
                        txtLoggingManualInput.Enabled = true;
                    }
                }
            }
        }

        private void chbFeatureWebPortal_CheckedChanged(object sender, EventArgs e)
        {
            // Mirror of the execution agent handler with the roles of the two checkboxes swapped.
            if (chbFeatureWebPortal.Checked)
            {
                pnlLoggingServices.Enabled = true;
                if (rbLoggingRetrieve.Checked)
                {
                    cbLoggingServices.Enabled = true;
                    btnGetLoggingServices.Enabled = true;
                    txtLoggingManualInput.Enabled = false;
                }
                else
                {
                    cbLoggingServices.Enabled = false;
                    btnGetLoggingServices.Enabled = false;
                    txtLoggingManualInput.Enabled = true;
                }
            }
            else
            {
                // The panel is disabled only when neither feature remains checked.
                if (!chbFeatureExecutionAgent.Checked) pnlLoggingServices.Enabled = false;
                else
                {
                    pnlLoggingServices.Enabled = true;
                    if (rbLoggingRetrieve.Checked)
                    {
                        cbLoggingServices.Enabled = true;
                        btnGetLoggingServices.Enabled = true;
                        txtLoggingManualInput.Enabled = false;
                    }
                    else
                    {
                        cbLoggingServices.Enabled = false;
                        btnGetLoggingServices.Enabled = false;
                        txtLoggingManualInput.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Async so the REST call does not block the UI. It fills the tenant list and stores the
        /// address and tenant map that the logging services fetch reuses, so it must run before
        /// that handler.
        /// </summary>
        private async void btnGetTenantsList_Click(object sender, EventArgs e)
        {
            System.Reflection.MethodBase _method = System.Reflection.MethodBase.GetCurrentMethod();
            string fullMethodName = $"{_method.DeclaringType}.{_method.Name}";

            Cursor.Current = Cursors.WaitCursor;
            // The button stays disabled during the await to block overlapping requests, and each
            // exit path below turns it back on.
            btnGetTenantsList.Enabled = false;

            // All four tenant lists are emptied, although only the first is refilled here.
            lbTenantsList.Items.Clear();
            lbExecutionAgentTenantsList.Items.Clear();
            lbWebPortalTenantsList.Items.Clear();
            lbWebAppsTenantsList.Items.Clear();

            if (string.IsNullOrEmpty(txtMainRestAPIHost.Text.Trim()) || string.IsNullOrEmpty(txtMainRestAPIPort.Text.Trim()))
            {
                MessageBox.Show("You have opted to connect to an exiting Flowster RestApi service via its endpoint but did not provide the host/port. Please revise before continuing.", "BridaVo");
                btnGetTenantsList.Enabled = true;
                if (string.IsNullOrEmpty(txtMainRestAPIHost.Text.Trim())) txtMainRestAPIHost.Focus();
                else txtMainRestAPIPort.Focus();
                return;
            }

            int value;
            bool isnumerical = Int32.TryParse(txtMainRestAPIPort.Text.Trim(), out value);
            // TryParse rejects non-numeric text, and the range check rejects out-of-port values.
            // "abc" and "70000" are refused, and "443" passes.
            if (!isnumerical || (isnumerical && (value < 1 || value>65535)))
            {
                MessageBox.Show("The Flowster RestApi port must be a numerical value in the [1-65535] range.", "BridaVo");
                btnGetTenantsList.Enabled = true;
                txtMainRestAPIPort.Focus();
                return;
            }

            try
            {
                _cmp_mainRestApiAddress = $"{cbMainRestAPIProtocol.SelectedItem}://{txtMainRestAPIHost.Text.Trim()}:{txtMainRestAPIPort.Text.Trim()}";
                // The static URL is shared by every later call through the communication class;
                // this handler and the logging fetch both set it before calling.
                NorreLor.RestApi.Communication.restApiUrl = _cmp_mainRestApiAddress;
                string rsaKeysPath = string.Empty;
                // A key path of "0" or blank means no key file, and the static key fields are left
                // as they were.
                if (txtRSAKeysPath.Text.Trim() == "0") rsaKeysPath = string.Empty; else rsaKeysPath = txtRSAKeysPath.Text.Trim();
                if (!string.IsNullOrWhiteSpace(rsaKeysPath))
                {
                    (string MyPrivateKey, string MyPublicKey)? rsaKeys = NorreLor.StringOperations.GetRSAKeysFromFile(rsaKeysPath);
                    // Both keys are read from the file, decrypted, and stored in the static sender
                    // fields for later requests. A null result throws on .Value and ends up in the
                    // catch below as a connection error.
                    NorreLor.RestApi.Sender._myRsaKeys = NorreLor.StringOperations.DecryptString(rsaKeys.Value.MyPrivateKey);
                    NorreLor.RestApi.Sender._receiversPublicKey = NorreLor.StringOperations.DecryptString(rsaKeys.Value.MyPublicKey);
                }

                // The POST has no body and no extra argument, and the response is deserialized as
                // a map from tenant id to tenant name.
                _cmp_tenantsDictionary = await NorreLor.RestApi.Communication.CallAsync<Dictionary<int, string>>("/api/Installer/GetTenantsDictionary", NorreLor.RestApi.MethodEnum.POST, null, null);

                string tenantsListAsString = string.Empty;
                foreach (KeyValuePair<int, string> tenant in _cmp_tenantsDictionary) tenantsListAsString += $"{tenant.Key},{tenant.Value}";

                // Only tenant names go into the list box; the logging fetch maps the selected name
                // back to its id through the same dictionary.
                foreach(KeyValuePair<int, string> tenant in _cmp_tenantsDictionary) {
                    lbTenantsList.Items.Add(tenant.Value);
                }

                // A single tenant is selected automatically, so the logging fetch can run without
                // a manual pick.
                if (lbTenantsList.Items.Count == 1)
                {
                    lbTenantsList.SelectedIndex = 0;
                }

                btnGetTenantsList.Enabled = true;
                Cursor.Current = Cursors.Arrow;
            }
            catch (Exception exception)
            {
                // On any failure the map is replaced by one placeholder entry {0, "notRetrieved"},
                // which is also listed. Selecting it later resolves to tenant id 0.
                if (_cmp_tenantsDictionary != null) _cmp_tenantsDictionary.Clear();
                _cmp_tenantsDictionary = new Dictionary<int, string>{
                    {0, "notRetrieved"},
                };
                MessageBox.Show("Flowster Studio RestAPI connection error. Reason:" + Environment.NewLine + exception.Message.ToString(), "BridaVo");
                lbTenantsList.Items.Add(_cmp_tenantsDictionary.FirstOrDefault().Value);
                btnGetTenantsList.Enabled = true;
                Cursor.Current = Cursors.Arrow;
            }
        }

        private void btnPingRestApiEndpoint_Click(object sender, EventArgs e)
        {
            var methodBase = System.Reflection.MethodBase.GetCurrentMethod();
            var fullMethodName = $"{methodBase.DeclaringType}.{methodBase.Name}";
            try {
                // The URL is built from the current fields without the port checks used by the
                // tenant fetch, and any exception from the ping is only logged.
                if (!PingRestApiServer($"{cbMainRestAPIProtocol.SelectedItem}://{txtMainRestAPIHost.Text.Trim()}:{txtMainRestAPIPort.Text.Trim()}")) return;
            }
            catch (Exception ex){             
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "failed to ping restapi server");
            }
        }

        /// <summary>
        /// Needs a selected tenant and an address set by a previous tenant fetch. It resolves the
        /// tenant id and asks the REST API for that tenant's logging service endpoints.
        /// </summary>
        private async void btnGetLoggingServices_Click(object sender, EventArgs e)
        {
            System.Reflection.MethodBase _method = System.Reflection.MethodBase.GetCurrentMethod();
            string fullMethodName = $"{_method.DeclaringType}.{_method.Name}";
            Cursor.Current = Cursors.WaitCursor;

            cbLoggingServices.Items.Clear();

            // Without a selection the user is prompted and the handler returns before any request
            // is made.
            if (lbTenantsList.SelectedIndex == -1)
            {
                MessageBox.Show("Please select a tenant from the list above before continuing.", "BridaVo");
                lbTenantsList.Focus();
                return;
            }

            // Reverse lookup from the displayed name to its id; no break is used, so with
            // duplicate names the last match wins. With no match, the id keeps its earlier value.
            foreach (KeyValuePair<int, string> tenantDict in _cmp_tenantsDictionary)
            {
                if (tenantDict.Value == lbTenantsList.SelectedItem.ToString()) _cmp_tenantId = tenantDict.Key;
            }

            try
            {
                // The address stored by the tenant fetch is reused instead of the current text
                // boxes, so host or port edits made since then have no effect here.
                NorreLor.RestApi.Communication.restApiUrl = _cmp_mainRestApiAddress;

                string rsaKeysPath = string.Empty;
                if (txtRSAKeysPath.Text.Trim() == "0") rsaKeysPath = string.Empty; else rsaKeysPath = txtRSAKeysPath.Text.Trim();
                if (!string.IsNullOrWhiteSpace(rsaKeysPath))
                {
                    (string MyPrivateKey, string MyPublicKey)? rsaKeys = NorreLor.StringOperations.GetRSAKeysFromFile(rsaKeysPath);
                    NorreLor.RestApi.Sender._myRsaKeys = NorreLor.StringOperations.DecryptString(rsaKeys.Value.MyPrivateKey);
                    NorreLor.RestApi.Sender._receiversPublicKey = NorreLor.StringOperations.DecryptString(rsaKeys.Value.MyPublicKey);
                }

                // The tenant id is sent as a string in the last argument, and the response is a
                // plain list of endpoint strings.
                _cmp_loggingServiceList = await NorreLor.RestApi.Communication.CallAsync<List<string>>("/api/Installer/GetLoggingServicesList", NorreLor.RestApi.MethodEnum.POST, null, _cmp_tenantId.ToString());

                string loggingListAsString = string.Empty;

                // An empty list is shown as a single "notRetrieved" choice, which the auto-select
                // below then picks.
                if (!(_cmp_loggingServiceList.Count > 0))
                {
                    loggingListAsString = "notRetrieved";
                    cbLoggingServices.Items.Clear();
                    cbLoggingServices.Items.Add("notRetrieved");
                }
                else
                {
                    foreach (string loggingEndpoint in _cmp_loggingServiceList)
                    {
                        // Builds a comma list for the log only. ["a","b"] gives "a,b," and then
                        // "a,b" after the trailing comma is removed.
                        loggingListAsString = $"{loggingListAsString}{loggingEndpoint},";
                        cbLoggingServices.Items.Add(loggingEndpoint);
                    }
                    loggingListAsString = loggingListAsString.Trim().TrimEnd(',');
                }

                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"retrieved logging services list: {loggingListAsString}");

                // A single entry, including the placeholder, is selected automatically.
                if (cbLoggingServices.Items.Count == 1) cbLoggingServices.SelectedIndex = 0;
            }
            catch (Exception exception)
            {
                // Failures are only logged; the combo box keeps whatever was added before the
                // exception.
                RenviRio.DebugFlowster.WriteException(exception, fullMethodName, "failed to retrieve logging services list");
            }

            Cursor.Current = Cursors.Arrow;

        }

        /// <summary>
        /// These three radio buttons select the certificate source, and the custom path panel is
        /// enabled only while "custom" is checked. This handler and the keep-existing one act only
        /// when they become checked.
        /// </summary>
        private void rbSSLCertificateDefault_CheckedChanged(object sender, EventArgs e)
        {
            if (rbSSLCertificateDefault.Checked) pnlCustomSSLCert.Enabled = false;
        }

        /// <summary>
        /// The custom handler sets the panel state both ways, so switching away from custom
        /// disables the panel from here as well.
        /// </summary>
        private void rbSSLCertificateCustom_CheckedChanged(object sender, EventArgs e)
        {
            if (rbSSLCertificateCustom.Checked) pnlCustomSSLCert.Enabled = true;
            else pnlCustomSSLCert.Enabled = false;
        }

        private void rbSSLCertificateKeepExisting_CheckedChanged(object sender, EventArgs e)
        {
            if (rbSSLCertificateKeepExisting.Checked) pnlCustomSSLCert.Enabled = false;
        }

        /// <summary>
        /// Sets the shared SSL flag used by both directory calls and rewrites the server text to
        /// match.
        /// </summary>
        private void chbLdapSSL_CheckedChanged(object sender, EventArgs e)
        {
            if(chbLdapSSL.Checked)
            {
                _ldapUseSSL = true;
                txtLDAPServer.Text = $"{txtLDAPServer.Text}:636";
            }
            else
            {
                _ldapUseSSL = false;
                txtLDAPServer.Text = $"LDAP://{txtLDAPServer.Text.ToUpper().Replace("LDAP://", "").Replace("LDAPS://", "").Split(':')[0]}";
            }
        }

        /// <summary>
        /// Writes the install configuration for the selected features: a command-line text file
        /// when the shared change flag is set, otherwise a transform file.
        /// </summary>
        private void btnCreateMst_Click(object sender, EventArgs e)
        {
            // A DNS records address is required only while the DNS option is both enabled and
            // checked.
            if(chbUseDNSRecords.Enabled && chbUseDNSRecords.Checked)
            {
                if(string.IsNullOrEmpty(txtDNSRecordsAddress.Text.Trim()))
                {
                    MessageBox.Show("You have opted to use DNS records for the engines list that will be displayed on the engine selector, but did not provide a DNS records address. Please revise before continuing.");
                    txtDNSRecordsAddress.Focus();
                    return;
                }
            }

            if (_featureCore && !_featureExtraEngine)
            {
                // Main engine alone: with the change flag set, the main engine argument text is
                // written to a file in the current directory; otherwise the main engine transform
                // is generated.
                if (_changeCondition)
                {
                    string filePath = System.IO.Path.Combine(System.Environment.CurrentDirectory, "FlowsterStudioMainCommandArgs.txt");
                    string fileContent = GenerateCommandLineMainEngineChange("CreateCmd");
                    // The text file is written only if it does not exist yet, so an existing file
                    // keeps its earlier contents.
                    if (!File.Exists(filePath))
                    {
                        File.Create(filePath).Dispose();
                        File.WriteAllText(filePath, fileContent);
                    }
                }
                else GenerateMstMainEngineInstall("CreateMst", "FlowsterStudioCoreTransform.mst");
            }
            else if (_featureExtraEngine || ((!_featureCore) && !_featureExtraEngine && (_featureDesigner || _featureExecutionAgent || _featureWebApps || _featureWebPortal)))
            {
                // Reached for an additional engine, or for any component selection without core.
                // If core is off and no component or extra engine is selected, neither branch runs
                // and nothing is written.
                if (_changeCondition)
                {
                    string filePath = System.IO.Path.Combine(System.Environment.CurrentDirectory, "FlowsterStudioComponentsCommandArgs.txt");
                    string fileContent = GenerateCommandLineComponentsChange("CreateCmd");
                    // Same write-once rule as the main engine branch: an existing components
                    // argument file is left unchanged.
                    if (!File.Exists(filePath))
                    {
                        File.Create(filePath).Dispose();
                        File.WriteAllText(filePath, fileContent);
                    }
                }
                else GenerateMstComponentsInstall("CreateMst", "FlowsterStudioComponentsTransform.mst");
            }
        }
    }
}
