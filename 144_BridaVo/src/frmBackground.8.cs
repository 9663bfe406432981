/*
 * Drives the later pages of the installer wizard: component settings, WebApps settings, SSL,
 * summary, progress and finish. Each Next handler checks the page's fields in order and stops at
 * the first problem with a message box, focusing the offending control. Where remote data is
 * needed, it asks the REST API for tenant ids, licensed execution agent counts and name conflicts,
 * and stores the answers in form fields for later steps. Navigation between tabs follows the
 * _feature flags, so the Back handlers mirror the forward routes. The install handler builds an
 * msiexec command line from a generated transform, runs it and records _setupType, which the
 * finish handler reads to decide its registration and cleanup work.
 */
using NorreLor;
using NorreLor.RestApi;
using NorreLor.ViewModels;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using System.Windows.Forms;

namespace BridaVo
{
    /// <summary>
    /// Main forms
    /// </summary>
    public partial class frmBackground : Form
    {
        /// <summary>
        /// Validates the component settings page in three independent sections, each gated
        /// separately: the execution agent (when its group box is enabled), the web portal (when
        /// its group box is enabled) and the designer workspace (when the designer feature is
        /// selected). Any failed check returns early, leaving the user on this page. Tenant ids and
        /// the portal insert/update decision are written to form fields as a side effect, so later
        /// pages and the install step see them only after this handler has run to completion.
        /// </summary>
        private async void btnComponentsNext_Click(object sender, EventArgs e)
        {
            // The built name only tags the log entries written further down.
            MethodBase _method = MethodBase.GetCurrentMethod();
            string fullMethodName = $"{_method.DeclaringType}.{_method.Name}";

            if (gbExecutionAgent.Enabled == true)
            {
                // An existing group must be picked from the list, while the new-group option
                // instead requires a typed name.
                if (rbExecutionGroupExisting.Checked == true)
                {
                    if (lbExecutionGroupList.SelectedIndex == -1)
                    {
                        MessageBox.Show(@"Please select an execution group from the list before continuing.", @"BridaVo");
                        lbExecutionGroupList.Focus();
                        return;
                    }
                }
                else
                {
                    if (String.IsNullOrEmpty(txtExecutionGroupName.Text.Trim()))
                    {
                        MessageBox.Show(@"Please enter the execution group name before continuing.", @"BridaVo");
                        txtExecutionGroupName.Focus();
                        return;
                    }
                }

                if (String.IsNullOrEmpty(txtInteractiveAgentPort.Text.Trim()))
                {
                    MessageBox.Show(@"Please enter the interactive agent port before continuing.", @"BridaVo");
                    txtInteractiveAgentPort.Focus();
                    return;
                }
                else
                {
                    int portValue;
                    // Port rule: the trimmed text must parse as an Int32 in 1..65535. For example,
                    // "8080" passes, "0" and "70000" parse but fall outside the range, and "80a"
                    // fails to parse.
                    bool isnumerical = Int32.TryParse(txtInteractiveAgentPort.Text.Trim(), out portValue);

                    if (isnumerical == false || (isnumerical == true && (portValue <= 0 || portValue > 65535)))
                    {
                        MessageBox.Show(@"The interactive agent port must be a numerical value in the [1-65535] range.", @"BridaVo");
                        txtInteractiveAgentPort.Focus();
                        return;
                    }
                    else
                    {
                        // The availability probe only runs after the range check passes, so it
                        // never sees a malformed port, and it is handed the trimmed text rather
                        // than the parsed number.
                        if (SystemOperations.CheckPortAvailability(txtInteractiveAgentPort.Text.Trim()) == false)
                        {
                            MessageBox.Show(@"The interactive agent port you entered is already in use. Please revise before continuing.", @"BridaVo");
                            txtInteractiveAgentPort.Focus();
                            return;
                        }
                    }
                }

                #region Execution Agent tenant id
                // The tenant checks run only when the list is both enabled and visible; otherwise
                // the tenant name and id fields keep whatever values they already held.
                if (lbExecutionAgentTenantsList.Enabled == true && lbExecutionAgentTenantsList.Visible == true)
                {
                    RenviRio.DebugFlowster.WriteInfo(fullMethodName, "Entered 'if (lbExecutionAgentTenantsList.Enabled && lbExecutionAgentTenantsList.Visible)'");
                    if (lbExecutionAgentTenantsList.SelectedIndex == -1)
                    {
                        MessageBox.Show(@"Please select the Execution Agent tenant from the list before continuing.", @"BridaVo");
                        lbExecutionAgentTenantsList.Focus();
                        return;
                    }
                    _cmp_ExecutionAgentTenantName = lbExecutionAgentTenantsList.SelectedItem.ToString();
                    // The display name is translated to a tenant id here, and every later call in
                    // this block passes that id as a string.
                    _cmp_ExecutionAgentTenantId = await RestApiCalls.GetTenantIdForTenantName(_cmp_mainRestApiAddress, _cmp_ExecutionAgentTenantName, txtRSAKeysPath.Text.Trim());

                    // -1 acts as a sentinel. If the licence query throws, the value stays -1, and
                    // even after the +1 adjustment below it is only 0, so the page still blocks.
                    int availableExecutionAgents = -1;
                    try
                    {
                        availableExecutionAgents = await RestApiCalls.CMP_CheckAvailableExecutionAgents(_cmp_mainRestApiAddress, _cmp_ExecutionAgentTenantId.ToString(), txtRSAKeysPath.Text.Trim());
                    }
                    catch (Exception ex)
                    {
                        RenviRio.DebugFlowster.WriteException(ex, fullMethodName, $"failed to check for available execution agents");
                    }
                    RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"available execution agents for tenant '{_cmp_ExecutionAgentTenantName}' with id '{_cmp_ExecutionAgentTenantId}' is '{availableExecutionAgents}'");

                    //check if there is already an execution agent for this machine
                    ExecutionAgentInstallerVM currentMachineExecutionAgent = await RestApiCalls.CMP_GetExecutionAgentParametersForLocalMachine(_cmp_mainRestApiAddress, _localHostName, _localIP, _cmp_ExecutionAgentTenantId.ToString(), txtRSAKeysPath.Text.Trim());
                    Boolean executionAgentForCurrentMachineExists = false;
                    // A record is counted as this machine's own agent only when one comes back and
                    // its name is not "default", compared case-insensitively; a null result leaves
                    // the flag false.
                    if (currentMachineExecutionAgent != null && currentMachineExecutionAgent.ExecutionAgentName.ToLower() != @"default")
                    {
                        executionAgentForCurrentMachineExists = true;
                    }

                    //if an execution agent for this machine exists, then the available agents number the API returns will need to be increased by 1 to take the existing record into account
                    if (executionAgentForCurrentMachineExists == true)
                    {
                        // Worked example: the API reports 0 free agents, but this machine already
                        // owns agent "AGENT1", so the count becomes 1 and the user may continue.
                        // With no own record, 0 stays 0 and the page blocks.
                        availableExecutionAgents++;
                    }

                    // Anything below 1 means no licence slot is available for this machine, so the
                    // user is sent back to the tenant list.
                    if (availableExecutionAgents < 1)
                    {
                        MessageBox.Show(@"The maximum licensed number of execution agents for this tenant has been reached.", @"BridaVo");
                        lbExecutionAgentTenantsList.Focus();
                        return;
                    }
                }
                #endregion
            }

            if (gbWebPortal.Enabled == true)
            {
                if (String.IsNullOrEmpty(txtWebPortalName.Text.Trim()))
                {
                    MessageBox.Show(@"Please enter the portal name before continuing.", @"BridaVo");
                    txtWebPortalName.Focus();
                    return;
                }

                if (String.IsNullOrEmpty(txtWebPortalDescription.Text.Trim()))
                {
                    MessageBox.Show(@"Please enter the portal description before continuing.", @"BridaVo");
                    txtWebPortalDescription.Focus();
                    return;
                }

                if (String.IsNullOrEmpty(txtWebPortalPortHTTP.Text.Trim()))
                {
                    MessageBox.Show(@"Please enter the portal port before continuing.", @"BridaVo");
                    txtWebPortalPortHTTP.Focus();
                    return;
                }
                else
                {
                    int portValue;
                    bool isnumerical = Int32.TryParse(txtWebPortalPortHTTP.Text.Trim(), out portValue);

                    if (isnumerical == false || (isnumerical == true && (portValue <= 0 || portValue > 65535)))
                    {
                        MessageBox.Show(@"The Portal port must be a numerical value in the [1-65535] range.", @"BridaVo");
                        txtWebPortalPortHTTP.Focus();
                        return;
                    }
                    else
                    {
                        if (SystemOperations.CheckPortAvailability(txtWebPortalPortHTTP.Text.Trim()) == false)
                        {
                            MessageBox.Show(@"The Portal port you entered is already in use. Please revise before continuing.", @"BridaVo");
                            txtWebPortalPortHTTP.Focus();
                            return;
                        }
                    }
                }

                #region WebPortal tenant id
                // The same enabled-and-visible gate as the execution agent tenant applies. Because
                // the id resolved here is passed to the portal name check below, this block has to
                // run first.
                if (lbWebPortalTenantsList.Enabled == true && lbWebPortalTenantsList.Visible == true)
                {
                    RenviRio.DebugFlowster.WriteInfo(fullMethodName, "Entered 'if (lbWebPortalTenantsList.Enabled == true && lbWebPortalTenantsList.Visible == true)'");
                    if (lbWebPortalTenantsList.SelectedIndex == -1)
                    {
                        MessageBox.Show(@"Please select the WebPortal tenant from the list before continuing.", @"BridaVo");
                        lbWebPortalTenantsList.Focus();
                        return;
                    }
                    _cmp_WebPortalTenantName = lbWebPortalTenantsList.SelectedItem.ToString();
                    _cmp_WebPortalTenantId = await RestApiCalls.GetTenantIdForTenantName(_cmp_mainRestApiAddress, _cmp_WebPortalTenantName, txtRSAKeysPath.Text.Trim());
                }
                #endregion

                #region WebPortal Name check
                // Defaults to "insert". When core is installed without the extra engine, the API
                // check is skipped entirely and _webPortalInsertUpdate is left untouched by this
                // handler.
                string portalNameChecker = "insert";

                if (_featureCore == false
                    || _featureExtraEngine == true)
                {
                    // The server is asked about the portal name together with this host's name and
                    // IP and the resolved tenant id, so the answer can tell a name owned by this
                    // machine apart from one owned elsewhere.
                    portalNameChecker = await RestApiCalls.CMP_ServicePortalNameExists(_cmp_mainRestApiAddress, txtWebPortalName.Text.Trim(), _localHostName, _localIP, _cmp_WebPortalTenantId.ToString(), txtRSAKeysPath.Text.Trim());
                    // The answers are compared in lower case. "disallow" stops the wizard, while
                    // "insert" or "update" is stored for the install step. Any other answer is
                    // neither stored nor treated as an error, so the page carries on.
                    if (portalNameChecker.ToLower() == "disallow")
                    {
                        MessageBox.Show(@"The WebPortal name you have entered already exists in the database and is assigned to another machine. Please enter a different WebPortal name before continuing.", @"BridaVo");
                        txtWebPortalName.Focus();
                        return;
                    }
                    else if (portalNameChecker.ToLower() == @"insert" || portalNameChecker.ToLower() == @"update")
                        _webPortalInsertUpdate = portalNameChecker;
                }
                #endregion

                // The network share is checked last, after the remote name check, so an empty
                // share is only reported once the portal name has been accepted.
                if (String.IsNullOrEmpty(txtWebPortalNetworkShare.Text.Trim()))
                {
                    MessageBox.Show(@"Please enter the portal network share before continuing.", @"BridaVo");
                    txtWebPortalNetworkShare.Focus();
                    return;
                }
            }

            // Designer checks depend on the feature flag rather than on a group box being enabled,
            // unlike the two sections above.
            if (_featureDesigner == true)
            {
                if (String.IsNullOrEmpty(txtDesignerWorkspacePath.Text.Trim()))
                {
                    MessageBox.Show(@"Please enter the designer workspace path before continuing.", @"BridaVo");
                    txtDesignerWorkspacePath.Focus();
                    return;
                }
                else if (Utils.IsPathValid(txtDesignerWorkspacePath.Text.Trim()) == false)
                {
                    MessageBox.Show(@"Only alphanumerical characters and spaces are allowed in the designer workspace path folder names. Please revise before continuing.", @"BridaVo");
                    txtDesignerWorkspacePath.Focus();
                    return;
                }
            }

            // The WebApps settings page is shown only when that feature is selected; otherwise the
            // wizard jumps straight to SSL, which is why the SSL Back handler has to check the
            // same flag.
            if (_featureWebApps == true)
                tabControl1.SelectedTab = tabComponentSettings1;
            else
                tabControl1.SelectedTab = tabSSL;
        }

        /// <summary>
        /// Cancel on every page goes through ExitInstaller rather than Close.
        /// </summary>
        private void btnComponentsCancel_Click(object sender, EventArgs e)
        {
            ExitInstaller();
        }

        /// <summary>
        /// Returns to whichever page would have led here: component settings when any of designer,
        /// execution agent or web portal is selected, engine settings when only core applies, and
        /// the users page otherwise.
        /// </summary>
        private void btnComponents1Back_Click(object sender, EventArgs e)
        {
            if (_featureDesigner == true || _featureExecutionAgent == true || _featureWebPortal == true)
                tabControl1.SelectedTab = tabComponentSettings;
            else if (_featureCore == true)
                tabControl1.SelectedTab = tabEngineSettings;
            else
                tabControl1.SelectedTab = tabUsers;
        }

        /// <summary>
        /// Validates the WebApps client page using the same pattern as the web portal section:
        /// required name, description and port, an optional tenant pick, then a server-side name
        /// check before moving on to SSL.
        /// </summary>
        private async void btnComponents1Next_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(txtWebAppsName.Text.Trim()))
            {
                MessageBox.Show(@"Please enter the WebApps client name before continuing.", @"BridaVo");
                txtWebAppsName.Focus();
                return;
            }

            if (String.IsNullOrEmpty(txtWebAppsDescription.Text.Trim()))
            {
                MessageBox.Show(@"Please enter the WebApps client description before continuing.", @"BridaVo");
                txtWebAppsDescription.Focus();
                return;
            }

            if (String.IsNullOrEmpty(txtWebAppsPortHTTP.Text.Trim()))
            {
                MessageBox.Show(@"Please enter the WebApps client port before continuing.", @"BridaVo");
                txtWebAppsPortHTTP.Focus();
                return;
            }
            else
            {
                int portValue;
                // The same 1..65535 rule as the other ports applies, so "65535" passes and "65536"
                // is rejected before the availability probe runs.
                bool isnumerical = Int32.TryParse(txtWebAppsPortHTTP.Text.Trim(), out portValue);

                if (isnumerical == false || (isnumerical == true && (portValue <= 0 || portValue > 65535)))
                {
                    MessageBox.Show(@"The WebApps port must be a numerical value in the [1-65535] range.", @"BridaVo");
                    txtWebAppsPortHTTP.Focus();
                    return;
                }
                else
                {
                    if (SystemOperations.CheckPortAvailability(txtWebAppsPortHTTP.Text.Trim()) == false)
                    {
                        MessageBox.Show(@"The WebApps port you entered is already in use. Please revise before continuing.", @"BridaVo");
                        txtWebAppsPortHTTP.Focus();
                        return;
                    }
                }
            }

            #region WebApps tenant id
            // The tenant id must be resolved before the name check below, which sends
            // _cmp_WebAppsTenantId to the server.
            if (lbWebAppsTenantsList.Enabled == true && lbWebAppsTenantsList.Visible == true)
            {
                if (lbWebAppsTenantsList.SelectedIndex == -1)
                {
                    MessageBox.Show(@"Please select the WebApps tenant from the list before continuing.", @"BridaVo");
                    lbWebAppsTenantsList.Focus();
                    return;
                }
                _cmp_WebAppsTenantName = lbWebAppsTenantsList.SelectedItem.ToString();
                _cmp_WebAppsTenantId = await RestApiCalls.GetTenantIdForTenantName(_cmp_mainRestApiAddress, _cmp_WebAppsTenantName, txtRSAKeysPath.Text.Trim());
            }
            #endregion

            #region WebApps Name check
            // The same flow as the portal name check: skipped for a core-only install, "disallow"
            // blocks, and "insert" or "update" is kept in _webAppsInsertUpdate for the install
            // step.
            string portalNameChecker = "insert";

            if (_featureCore == false
                || _featureExtraEngine == true)
            {
                portalNameChecker = await RestApiCalls.CMP_ServicePortalNameExists(_cmp_mainRestApiAddress, txtWebAppsName.Text.Trim(), _localHostName, _localIP, _cmp_WebAppsTenantId.ToString(), txtRSAKeysPath.Text.Trim());
                if (portalNameChecker.ToLower() == "disallow")
                {
                    MessageBox.Show(@"The WebApps name you have entered already exists in the database and is assigned to another machine. Please enter a different WebApps name before continuing.", @"BridaVo");
                    txtWebAppsName.Focus();
                    return;
                }
                else if (portalNameChecker.ToLower() == @"insert" || portalNameChecker.ToLower() == @"update")
                    _webAppsInsertUpdate = portalNameChecker;
            }
            #endregion
            // Reached only when every check above has passed, since each failure returns early.
            tabControl1.SelectedTab = tabSSL;
        }

        private void btnComponents1Cancel_Click(object sender, EventArgs e)
        {
            ExitInstaller();
        }

        /// <summary>
        /// Mirrors the forward routing. When WebApps is selected, the previous page is WebApps
        /// settings; otherwise the same fallback chain as the WebApps page's Back button applies.
        /// </summary>
        private void btnSSLBack_Click(object sender, EventArgs e)
        {
            if (_featureWebApps == true)
                tabControl1.SelectedTab = tabComponentSettings1;
            else
            {
                if (_featureDesigner == true || _featureExecutionAgent == true || _featureWebPortal == true)
                    tabControl1.SelectedTab = tabComponentSettings;
                else if (_featureCore == true)
                    tabControl1.SelectedTab = tabEngineSettings;
                else
                    tabControl1.SelectedTab = tabUsers;
            }
        }

        /// <summary>
        /// Only the custom certificate option has a requirement here: a non-empty pfx path. Any
        /// other certificate choice moves straight to the summary.
        /// </summary>
        private void btnSSLNext_Click(object sender, EventArgs e)
        {
            // The inner if has no braces around it, so the message and return fire only when the
            // custom option is checked and its path is empty.
            if (rbSSLCertificateCustom.Checked == true)
                if (String.IsNullOrEmpty(txtSSLCertificateCustomPath.Text.Trim()))
                {
                    MessageBox.Show(@"You have opted for a custom certificate but have not browsed for/entered a path to a pfx Please revise before continuing.", @"BridaVo");
                    btnSSLCertificateCustomBrowse.Focus();
                    return;
                }

            tabControl1.SelectedTab = tabSummary;
        }

        private void btnSSLCancel_Click(object sender, EventArgs e)
        {
            ExitInstaller();
        }

        /// <summary>
        /// The summary is always reached from SSL, so Back has a single target.
        /// </summary>
        private void btnSummaryBack_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedTab = tabSSL;
        }

        private void btnSummaryCancel_Click(object sender, EventArgs e)
        {
            ExitInstaller();
        }

        /// <summary>
        /// Runs after the installer process has finished, using _setupType as set by
        /// btnInstall_Click. It always closes the form at the end, whatever the outcome of its
        /// steps.
        /// </summary>
        private void btnFinish_Click(object sender, EventArgs e)
        {
            System.Reflection.MethodBase _method = System.Reflection.MethodBase.GetCurrentMethod();
            string fullMethodName = $"{_method.DeclaringType}.{_method.Name}";

            // The value is lowercased before matching. The "uninstall" branch removes the
            // ProgramData installer files and then unregisters the application, while every other
            // branch registers for uninstall and then copies the installer files. Each step sits
            // in its own try, so a failure is logged and the next step still runs.
            switch (_setupType.ToLower())
            {
                case "installnew":
                    try
                    {
                        Utils.RegisterApplicationForUninstall();
                    }
                    catch (Exception ex)
                    {
                        RenviRio.DebugFlowster.WriteException(ex, fullMethodName, $"failed to register application for uninstall");
                    }

                    try
                    {
                        Utils.CopyInstallerFilesToProgramData();
                    }
                    catch (Exception ex)
                    {
                        RenviRio.DebugFlowster.WriteException(ex, fullMethodName, $"failed to copy installer files to programdata");
                    }
                    break;

                case @"installComponents":
                    try
                    {
                        Utils.RegisterApplicationForUninstall();
                    }
                    catch (Exception ex)
                    {
                        RenviRio.DebugFlowster.WriteException(ex, fullMethodName, $"failed to register application for uninstall");
                    }

                    try
                    {
                        Utils.CopyInstallerFilesToProgramData();
                    }
                    catch (Exception ex)
                    {
                        RenviRio.DebugFlowster.WriteException(ex, this.GetType().FullName, $"failed to copy installer files to programdata");
                    }
                    break;

                case @"uninstall":
                    try
                    {
                        // For uninstall, the files are removed before the registration entry,
                        // which is the reverse of the order used when installing.
                        Utils.RemoveProgramdataInstallerFiles();
                    }
                    catch (Exception ex)
                    {
                        RenviRio.DebugFlowster.WriteException(ex, this.GetType().FullName, $"failed to remove installer files from programdata");
                    }

                    try
                    {
                        Utils.UnregisterAppAfterUninstall();
                    }
                    catch (Exception ex)
                    {
                        RenviRio.DebugFlowster.WriteException(ex, fullMethodName, $"failed to unregister application on uninstall");
                    }
                    break;

                case @"upgrade":
                    try
                    {
                        Utils.RegisterApplicationForUninstall();
                    }
                    catch (Exception ex)
                    {
                        RenviRio.DebugFlowster.WriteException(ex, fullMethodName, $"failed to register application for uninstall");
                    }

                    try
                    {
                        Utils.CopyInstallerFilesToProgramData();
                    }
                    catch (Exception ex)
                    {
                        RenviRio.DebugFlowster.WriteException(ex, this.GetType().FullName, $"failed to copy installer files to programdata");
                    }
                    break;

                default:
                    //register
                    try
                    {
                        Utils.RegisterApplicationForUninstall();
                    }
                    catch (Exception ex)
                    {
                        RenviRio.DebugFlowster.WriteException(ex, fullMethodName, $"failed to register application for uninstall");
                    }

                    try
                    {
                        Utils.CopyInstallerFilesToProgramData();
                    }
                    catch (Exception ex)
                    {
                        RenviRio.DebugFlowster.WriteException(ex, this.GetType().FullName, $"failed to copy installer files to programdata");
                    }
                    break;
            }

            // The form closes even if every registration or copy step above failed, because those
            // failures are only logged.
            Close();
        }

        /// <summary>
        /// The failure page offers no retry; exiting simply closes the form.
        /// </summary>
        private void btnFailedExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnUninstCancel_Click(object sender, EventArgs e)
        {
            ExitInstaller();
        }

        private void btnInstalldirBrowse_Click(object sender, EventArgs e)
        {
            Browse_InstallDir();
        }

        /// <summary>
        /// Opens a folder picker starting at the current install directory text. Only OK overwrites
        /// the textbox, so cancelling keeps the old value. The returned string is the textbox
        /// content either way.
        /// </summary>
        private string Browse_InstallDir()
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.Description = "Flowster Studio Installation Path";
            dlg.SelectedPath = txtInstalldir.Text;
            DialogResult result = dlg.ShowDialog();

            if (result == DialogResult.OK)
            {
                txtInstalldir.Text = dlg.SelectedPath;
            }
            return txtInstalldir.Text;
        }

        /// <summary>
        /// Performs the installation: it runs final checks, uninstalls any legacy components,
        /// chooses between a change install and a fresh install, builds the msiexec arguments, runs
        /// msiexec synchronously and then shows the complete or failed page according to the exit
        /// code. It also sets _setupType for the finish handler.
        /// </summary>
        private void btnInstall_Click(object sender, EventArgs e)
        {
            MethodBase _method = MethodBase.GetCurrentMethod();
            string fullMethodName = $"{_method.DeclaringType}.{_method.Name}";

            // A DNS records address is required only when the checkbox is both enabled and
            // checked.
            if (chbUseDNSRecords.Enabled == true && chbUseDNSRecords.Checked == true)
            {
                if (String.IsNullOrEmpty(txtDNSRecordsAddress.Text.Trim()))
                {
                    MessageBox.Show(@"You have opted to use DNS records for the engines list that will be displayed on the engine selector, but did not provide a DNS records address. Please revise before continuing.");
                    txtDNSRecordsAddress.Focus();
                    return;
                }
            }

            // This notice is informational only; installation continues after it is dismissed.
            if (_cleanupLegacyWorkflows)
            {
                MessageBox.Show(@"The installer has detected you are about to update a legacy Flowster Studio database." + Environment.NewLine + "After the installation is finished, the Flowster Studio services will optimize the workflows, which may cause the system to appear slower for a short amount of time.", @"BridaVo");
            }

            string mstPath = string.Empty;
            lblProgressTitle.Text = "Installing...";
            tabControl1.SelectedTab = tabProgress;
            Cursor.Current = Cursors.WaitCursor;
            // Starts at 0 so that only a real non-zero msiexec exit code routes to the failure
            // page.
            int exitCode = 0;

            try
            {
                // Launches msiexec with a visible window and the error dialog enabled, so Windows
                // can report problems it hits while starting the process.
                ProcessStartInfo info = new ProcessStartInfo("msiexec.exe");
                info.WindowStyle = ProcessWindowStyle.Normal;
                info.CreateNoWindow = false;
                info.ErrorDialog = true;
                // msiexec resolves the relative "Flowster Studio.msi" against this directory, so
                // the package has to sit in the current directory.
                info.WorkingDirectory = Environment.CurrentDirectory.ToString();
                RenviRio.DebugFlowster.WriteInfo($"{this.GetType().FullName}", $"working directory set to " + info.WorkingDirectory);
                // Defaults to OK, so when there are no legacy components, or all of them uninstall
                // cleanly, the install goes ahead without asking the user.
                DialogResult legacyUninstallDialogResult = DialogResult.OK;

                #region Uninstall legacy components
                if (_installedLegacyComponents != null
                    && _installedLegacyComponents.Count > 0)
                {
                    string result = string.Empty;

                    //uninstall legacy components
                    Dictionary<string, int> legacyComponentsUninstallResult = UninstallLegacyComponents();

                    if (legacyComponentsUninstallResult != null)
                    {
                        foreach (KeyValuePair<string, int> kv in legacyComponentsUninstallResult)
                        {
                            // Every product gets one line in the report, whether it succeeded or
                            // failed, so the dialog lists the full outcome.
                            if (kv.Value != 0)
                            {
                                result += $"Product code {kv.Key} failed to uninstall with exit code {kv.Value}. \n\r";
                            }
                            else
                            {
                                result += $"Product code {kv.Key} uninstalled successfully. \n\r";
                            }
                        }

                        // The dialog appears only if some line contains "failed", meaning at least
                        // one non-zero exit code; the user then chooses between continuing with OK
                        // or aborting with Cancel.
                        if (result.ToLower().Contains("failed"))
                            legacyUninstallDialogResult = MessageBox.Show($"Legacy components uninstall result: \n\r + {result}. Pressing OK will continue the current upgrade which may result in failure. \n\rPressing Cancel will abort the current installation.", "BridaVo", MessageBoxButtons.OKCancel);
                    }

                    //remove legacy registry info from GUI folder
                    List<string> removedGuiKeys = Utils.RemoveLegacyGuiRegistry();
                    foreach (string display in removedGuiKeys)
                    {
                        RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"Removed legacy component registry GUI entry for: " + display);
                    }
                }
                #endregion

                // A change to an existing installation sets _setupType to "change". In
                // btnFinish_Click, that value falls to the default branch.
                if (_changeCondition == true)
                {
                    _setupType = @"change";
                    RenviRio.DebugFlowster.WriteInfo(fullMethodName, "entered change if");
                    string mstTransformsPath = string.Empty;
                    string cachedMstPath = Utils.Change_GetOriginalCachedMstPath();
                    RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"cached mst file path: {cachedMstPath}");

                    // The same feature test as the fresh-install branch decides which generator to
                    // use: main-engine for core without the extra engine, and components for
                    // everything else.
                    if (_featureCore == true && _featureExtraEngine == false)
                    {
                        mstTransformsPath = GenerateCommandLineMainEngineChange(@"change");
                    }
                    else
                    {
                        mstTransformsPath = GenerateCommandLineComponentsChange(@"change");
                    }

                    // REINSTALLMODE=vamus is the standard Windows Installer reinstall option set:
                    // re-cache the package, reinstall all files, rewrite machine and user registry
                    // entries, and recreate shortcuts. The transform arguments come back from the
                    // generator already formatted.
                    info.Arguments = $@"/i ""Flowster Studio.msi"" /qb {mstTransformsPath} REINSTALLMODE=vamus";
                }
                else
                {
                    // A fresh core install without the extra engine uses the core transform file.
                    // Its _setupType value, "installNew", matches the lowercased "installnew" case
                    // in btnFinish_Click.
                    if (_featureCore == true && _featureExtraEngine == false)
                    {
                        _setupType = @"installNew";
                        RenviRio.DebugFlowster.WriteInfo(fullMethodName, "entered upgrade if");
                        mstPath = GenerateMstMainEngineInstall(@"install", @"FlowsterStudioCoreTransform.mst");
                        info.Arguments = string.Format($@"/i ""Flowster Studio.msi"" /qb transforms=""{mstPath}""");
                    }
                    else if (_featureExtraEngine == true
                             || (_featureCore == false && _featureExtraEngine == false && (_featureDesigner == true || _featureExecutionAgent == true || _featureWebApps == true || _featureWebPortal == true)))
                    {
                        _setupType = @"installComponents";
                        RenviRio.DebugFlowster.WriteInfo(fullMethodName, "entered installComponentsEngine if");
                        mstPath = GenerateMstComponentsInstall(@"install", @"FlowsterStudioComponentsTransform.mst");

                        // Cancelling the legacy uninstall dialog leads to ExitInstaller instead of
                        // setting arguments for this branch.
                        if (legacyUninstallDialogResult == DialogResult.OK)
                            info.Arguments = string.Format($@"/i ""Flowster Studio.msi"" /qb  transforms=""{mstPath}""");
                        else
                            ExitInstaller();
                    }
                }

                RenviRio.DebugFlowster.WriteInfo(this.GetType().FullName, info.Arguments);
                // The process is started and awaited on the UI thread, so the form is unresponsive
                // until msiexec exits; this is why the wait cursor was set beforehand.
                Process process;
                process = new Process();
                process.StartInfo = info;
                process.Start();
                process.WaitForExit();
                exitCode = process.ExitCode;

            }
            catch (Exception ex)
            {
                // Any exception while preparing or launching msiexec is logged, and the user is
                // sent straight to the failure page without an exit code message.
                RenviRio.DebugFlowster.WriteException(ex, this.GetType().FullName, $"could not run windows installer process");
                tabControl1.SelectedTab = tabFailed;
                return;
            }

            // Exit code 0 leads to the completion page, showing the product version. Any other
            // code leads to the failure page, which displays the number and a reference link, and
            // restores the arrow cursor.
            if (exitCode == 0)
            {
                tabControl1.SelectedTab = tabComplete;
                lblCompleteTitle.Text = "Installation complete";
                lblCompleteMessage.Text = "Thank you for installing Flowster Studio " + _currentProductVersion;
                Cursor.Current = Cursors.Arrow;
                btnFinish.Focus();
            }
            else
            {
                tabControl1.SelectedTab = tabFailed;
                lblFailedMessage.Text = string.Format("Msiexec failed with exit code: {0}", exitCode);
                linkMsiexecExitCodeReference.Visible = true;
                Cursor.Current = Cursors.Arrow;
                btnFailedExit.Focus();
            }
        }
    }
}
