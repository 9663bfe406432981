/*
 * Event handlers for a dialog that configures and tests data sources for a parameter: SQL,
 * LDAP/Active Directory, PowerShell, WMI and SSH, plus a static list of preselected values. The
 * GotFocus handlers record the focused input in shared selection fields (txtSelectedTextBox,
 * pwdSelectedTextBox, txtSelectedEditor) and enable the insert-dependency buttons. The preview and
 * test handlers pass each field through getTestValues, call ServiceInterface, flatten the rows
 * into one delimited string and hand it to FillGridResults for display. SSH handlers share
 * _sshClientConnected, _hasCertificate1 and SSHCertificateContent, so a query only runs after a
 * plain or certificate connection has succeeded. Stored SQL connection strings keep the password
 * encrypted after "PWD=" and are decrypted before use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.DirectoryServices;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using RALVIDOR.Flowster.Administrator.HelpWindows;
using Microsoft.Win32;
using MahApps.Metro.Controls;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgEditParameters.xaml
    /// </summary>
    public partial class dlgEditParameters : MetroWindow, INotifyPropertyChanged
    {
        #region CB SQL

        /// <summary>
        /// Opens the SQL help window without blocking (Show rather than ShowDialog), so the user
        /// can keep editing the query while reading it.
        /// </summary>
        private void gridBtnSQLHint_Click(object sender, RoutedEventArgs e)
        {
            hlpSQLShell sqlHint = new hlpSQLShell();
            sqlHint.Show();
        }

        private void gridCB_btnPreviewDB_Click(object sender, RoutedEventArgs e)
        {
            String sqlConn = "";
            // The password branch is chosen on the test-substituted connection string, so a "PWD="
            // brought in by getTestValues also counts.
            if (getTestValues(gridCB_txtSQLConnection.Text).Contains("PWD="))
            {
                sqlConn = getTestValues(gridCB_txtSQLConnection.Text);
                // Everything after the last "PWD=" is taken as the password, so the password is
                // expected to be the final key. For "Server=s;PWD=abc", i points at "PWD=", pwd
                // becomes "abc" and the prefix "Server=s;PWD=" is kept.
                int i = sqlConn.LastIndexOf("PWD=");
                // When "PWD=" ends the string (i + 4 == Length), there is no password to decrypt,
                // and sqlConn is used unchanged.
                if (i + 4 < sqlConn.Length)
                {
                    String pwd = sqlConn.Substring(i + 4);
                    sqlConn = sqlConn.Remove(i + 4);
                    // If decryption throws, pwd keeps the raw text after "PWD=", and that text is
                    // appended back unchanged.
                    try
                    {
                        if (!String.IsNullOrWhiteSpace(pwd))
                            pwd = ServiceInterface.DecryptString(pwd);
                    }
                    catch
                    {
                    }
                    // Rebuilds the connection string with the plain-text password, because
                    // PreviewDBValues receives the string as is.
                    sqlConn += pwd;
                }
                String sSql = getTestValues(gridCB_txtSQLCmd.Text);
                List<String> sResults = new List<String>();

                // Each value returned by the service becomes one comma-joined entry, so the grid
                // receives a single flat "v1,v2,v3" string.
                foreach (var item in ServiceInterface.PreviewDBValues(sqlConn, sSql))
                {
                    sResults.Add(item);
                }

                FillGridResults(gridResultsDB, gridColumnsDatabase, String.Join(",", sResults));
            }
            else
            {
                // No "PWD=" in the string means there is nothing to decrypt, and the
                // test-substituted connection text is passed straight through.
                String sSql = getTestValues(gridCB_txtSQLCmd.Text);
                List<String> sResults = new List<String>();

                foreach (var item in ServiceInterface.PreviewDBValues(getTestValues(gridCB_txtSQLConnection.Text), sSql))
                {
                    sResults.Add(item);
                }
                FillGridResults(gridResultsDB, gridColumnsDatabase, String.Join(",", sResults));
            }
        }

        #endregion CB SQL

        #region CB LDAP

        private void gridCB_btnLDAPExample_Click(object sender, RoutedEventArgs e)
        {
            hlpLDAP ldapHint = new hlpLDAP();
            ldapHint.Show();
        }

        private void gridCB_BrowseAD_Click(object sender, RoutedEventArgs e)
        {
            // The false argument is passed to the domain chooser's constructor. Cancelling the
            // chooser (any result other than true) ends the handler before any LDAP lookup.
            dlgChooseDomain domainDialog = new dlgChooseDomain(false);
            domainDialog.ShowDialog();
            if (domainDialog.DialogResult != true) return;
            ADDomain ldapInfo = ServiceInterface.GetLDAPValue(domainDialog.selectedDomain);
            // The port defaults to 636 and is only replaced when the domain uses SSL and its LDAP
            // string carries an explicit ":port".
            string port = "636";
            string host = ldapInfo.LDAP.ToLower().Replace("ldap://", "");
            if (ldapInfo.UseSSL && host.Contains(':'))
            {
                // Takes the text after the last colon as the port. For "srv:3269/dc=x", port
                // becomes "3269/dc=x" and is then cut at the slash to "3269".
                port = host.Split(':').Last();
                // A slash at index 0 fails the lastINdex > 0 test, so the port text is left
                // unchanged in that case.
                if (port.Contains('/'))
                {
                    var lastINdex = port.IndexOf("/");
                    if (lastINdex > 0)
                        port = port.Substring(0, lastINdex);
                }
            }
            // Removes ":port" from the host. In the example "srv:3269/dc=x" becomes "srv/dc=x",
            // and any path after the port stays in the host.
            host = host.Replace(":" + port, "");
            var username = ldapInfo.Username.Split('\\').Last();
            // The connection is tested before the picker opens. On failure a warning is shown and
            // the picker never appears. Convert.ToInt32 requires the extracted port text to be
            // numeric.
            if (!ServiceInterface.TestLDAPConnection(username, ldapInfo.Password, ldapInfo.FQDN, host, Convert.ToInt32(port), ldapInfo.UseSSL))
            {
                MessageBox.Show(LMC.Word["MG73", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            // The domain's LDAP values are fetched again here and passed to the picker, rather
            // than reusing ldapInfo.
            dlgADPicker adPicker = new dlgADPicker(ServiceInterface.GetLDAPValue(domainDialog.selectedDomain));
            var dr = adPicker.ShowDialog();
            // ShowDialog returns a nullable bool, so both the null check and the cast are needed
            // before the chosen entry's Path is copied into the LDAP field.
            if (dr != null && (bool)dr)
            {
                CustomDirectoryEntry dirEntry = adPicker.DirectoryEntryResult;
                gridCB_txtADLDAP.Text = dirEntry.Path;
            }
        }

        private void gridCB_txtADFilter_GotFocus(object sender, RoutedEventArgs e)
        {
            // Records the filter box as the insertion target. e.Handled stops the routed GotFocus
            // event from bubbling to parent handlers that could overwrite the selection.
            txtSelectedTextBox = GridCB_txtADFilter;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void gridCB_btnFilterExample_Click(object sender, RoutedEventArgs e)
        {
            hlpLDAPFilter filterHint = new hlpLDAPFilter();
            filterHint.Show();
        }

        private void gridCB_btnPreviewAD_Click(object sender, RoutedEventArgs e)
        {
            String sADFilter = getTestValues(GridCB_txtADFilter.Text);
            String sUnit = "";

            // Passes the display and sent property names from the two combo boxes. Each result is
            // a pair, with Item1 and Item2 read in that order.
            foreach (var item in ServiceInterface.PreviewADValuesWithDisplay(getTestValues(gridCB_txtADLDAP.Text), sADFilter, "", cmbDispPropFromAd.Text, cmbSentPropFromAd.Text))
            {
                // Appends both values of every pair followed by a comma, so two results give
                // "d1,s1,d2,s2," with a trailing comma.
                sUnit = sUnit + item.Item1 + "," + item.Item2 + ",";
            }

            FillGridResults(gridResultsAD, gridColumnsAD, sUnit);
        }

        private void gridbtn_DisplayPropertyHelp_Click(object sender, RoutedEventArgs e)
        {
            MessageBox.Show(LMC.Word["MG84", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["help", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Question);
        }

        #endregion CB LDAP

        #region CB PowerShell

        /// <summary>
        /// Only enables the insert buttons and leaves the selection fields as they were.
        /// </summary>
        private void gridATB_txtPSPassCombo_GotFocus(object sender, RoutedEventArgs e)
        {
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void gridATB_txtPSMachineCombo_GotFocus(object sender, RoutedEventArgs e)
        {
            txtSelectedTextBox = gridATB_txtPSMachineCombo;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void gridPS_txtScript_GotFocus(object sender, RoutedEventArgs e)
        {
            // Both single-line targets are cleared so the multi-line script editor is the only
            // selected input while it has focus.
            txtSelectedTextBox = null;
            pwdSelectedTextBox = null;
            txtSelectedEditor = gridPS_txtScript;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void gridbtnPsHint_Click(object sender, RoutedEventArgs e)
        {
            hlpPowerShell psHint = new hlpPowerShell();
            psHint.Show();
        }

        /// <summary>
        /// Test PowerShell Script  -- run the PSCript
        /// </summary>
        private void gridPS_btnTestScript_Click(object sender, RoutedEventArgs e)
        {
            // Any exception in the test, including an empty separator box, is swallowed, and the
            // result grid is left as it was.
            try
            {
                // The column names are split on the first character of the separator box, and the
                // whole separator text is passed to the service. The password is
                // TripleDES-encrypted with a key string that ServiceInterface.GetString builds
                // from GlobalData.Instance.lsb.
                List<String> PsResults = ServiceInterface.RunPSScriptToListGrid(getTestValues(gridPS_txtScript.Text), gridColumnsPS.Text.Split(gridSeparator.Text[0]).ToList(), gridSeparator.Text, getTestValues(gridATB_txtPSMachineCombo.Text), getTestValues(gridATB_txtPSUserCombo.Text), Encrypt.TripleDES(getTestValues(gridATB_txtPSPassCombo.Password), ServiceInterface.GetString(GlobalData.Instance.lsb)));
                String sUnit = "";

                // Each result line is followed by the separator text, so results "a" and "b" with
                // separator ";" give "a;b;".
                foreach (var item in PsResults)
                {
                    sUnit = sUnit + item + gridSeparator.Text;
                }
                FillGridResults(gridResultsPS, gridColumnsPS, sUnit);
            }
            catch
            {
            }
        }

        #endregion CB PowerShell

        #region CBWMI

        private void gridCB_txtWMIUser_GotFocus(object sender, RoutedEventArgs e)
        {
            txtSelectedTextBox = gridCB_txtWMIUser;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        /// <summary>
        /// Enables the insert buttons without changing which text box is selected.
        /// </summary>
        private void gridCB_txtWMIPass_GotFocus(object sender, RoutedEventArgs e)
        {
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void gridbtnConnectionWMIHint_Click(object sender, RoutedEventArgs e)
        {
            MessageBox.Show(LMC.Word["MG79", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["info", LMC.TranslateTypes.UpperFirstLetters]);
        }

        private void gridCB_txtWMIQuery_GotFocus(object sender, RoutedEventArgs e)
        {
            txtSelectedTextBox = null;
            pwdSelectedTextBox = null;
            // The WMI query box is treated as an editor target, so the text and password
            // selections are cleared first, as in the other editor handlers.
            txtSelectedEditor = gridCB_txtWMIQuery;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void gridbtnWMIHint_Click(object sender, RoutedEventArgs e)
        {
            hlpWMI wmiHint = new hlpWMI();
            wmiHint.Show();
        }

        private void gridCB_btnTestWMIQuery_Click(object sender, RoutedEventArgs e)
        {
            // User, password, machine and query each pass through getTestValues before the service
            // runs the query. Each returned line is then comma-joined with a trailing comma for
            // the grid.
            List<String> wmiResults = ServiceInterface.EvaluateWMIQueryToList(getTestValues(gridCB_txtWMIUser.Text), getTestValues(gridCB_txtWMIPass.Password), getTestValues(gridCB_txtWMIMachine.Text), getTestValues(gridCB_txtWMIQuery.Text));
            String sUnit = "";

            foreach (var item in wmiResults)
            {
                sUnit = sUnit + item + ",";
            }

            FillGridResults(gridResultsWMI, gridColumnsWMI, sUnit);
        }

        #endregion CBWMI

        #region CB SSH

        private void gridCB_txtSSHUser_GotFocus(object sender, RoutedEventArgs e)
        {
            // The SSH user box becomes the text insertion target.
            txtSelectedTextBox = gridCB_txtSSHUser;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void gridCB_txtSSHPass_GotFocus(object sender, RoutedEventArgs e)
        {
            txtSelectedTextBox = null;
            // The SSH password box is tracked in pwdSelectedTextBox instead of txtSelectedTextBox,
            // so insertions target the PasswordBox.
            pwdSelectedTextBox = gridCB_txtSSHPass;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void gridCB_txtSSHMachine_GotFocus(object sender, RoutedEventArgs e)
        {
            txtSelectedTextBox = gridCB_txtSSHMachine;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void gridbtnCOMBOOConnectionSSHHint_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                    // A plain user/password connection is only attempted while no certificate
                    // connection is active. Otherwise the click does nothing.
                    if (_hasCertificate1 == false)
                    {
                        // The result is stored in _sshClientConnected, which
                        // gridCB_ExecuteSSHQuery checks before running a query. The
                        // keyboard-interactive flag is passed along with the credentials.
                        _sshClientConnected = ServiceInterface.SSHConnect(getTestValues(gridCB_txtSSHMachine.Text),  getTestValues(gridCB_txtSSHUser.Text),  getTestValues(gridCB_txtSSHPass.Password), isCBKeyboardInteractive);
                        if (_sshClientConnected)
                            MessageBox.Show(LMC.Word["MG80", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["info", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        else
                            MessageBox.Show(LMC.Word["MG81", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
                    }
            }
            catch
            {
                // Any exception from the connection attempt shows an error message, and
                // _sshClientConnected is not updated.
                MessageBox.Show(LMC.Word["MG82", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void gridbtnConnectionCertificateCB_Click(object sender, RoutedEventArgs e)
        {
            // Configure open file dialog box
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            // The button acts as a toggle. Its current caption, compared case-insensitively with
            // the translated "Set certificate" phrase, together with _hasCertificate1, decides
            // between connecting and clearing.
            dlg.Title = new Translate("Choose the linux ssh certificate");
            var selSender = ((System.Windows.Controls.Button)sender);
            if (_hasCertificate1 == false && selSender.Content.ToString().ToLower() == LMC.Phrase["Set certificate"].ToLower())
            {
                // Without "from content" checked, the certificate is read from a file chosen in
                // the open dialog. Cancelling the dialog leaves all state unchanged.
                if (gridchkFromContent1.IsChecked == false)
                {
                    // Show open file dialog box
                    Nullable<bool> result = dlg.ShowDialog();

                    // Process open file dialog box results
                    if (result == true)
                    {
                        // Open document
                        SSHCertificateContent = File.ReadAllText(dlg.FileName);
                        // The certificate connection always uses port 22, with the machine, user
                        // and password fields as typed after test substitution.
                        if (ServiceInterface.SSHConnectWithCertificate(getTestValues(gridCB_txtSSHMachine.Text),  getTestValues(gridCB_txtSSHUser.Text), 22, getTestValues(gridCB_txtSSHPass.Password), SSHCertificateContent))
                        {
                            // On success the plain connect button is disabled, both flags are set,
                            // and the caption switches to "Clear certificate" so the next click
                            // takes the clearing branch.
                            gridCB_btnConnectionSSHHint.IsEnabled = false;
                            _sshClientConnected = true;
                            _hasCertificate1 = true;
                            TranslateControlsContent.TranslateButtonContent(gridbtnConnectionCertificate1, "certificate was set");
                            selSender.Content = LMC.Phrase["Clear certificate"];
                            MessageBox.Show(new Translate("Connection succesfully established"));
                        }
                        else
                        {
                            // On failure the flags are reset and the plain connect button is
                            // re-enabled, so a password connection can still be tried.
                            gridCB_btnConnectionSSHHint.IsEnabled = true;
                            _hasCertificate1 = false;
                            _sshClientConnected = false;
                            TranslateControlsContent.TranslateButtonContent(gridbtnConnectionCertificate1, "set certificate");
                            MessageBox.Show(new Translate("Connection failed"));
                        }
                    }
                }
                // When "from content" is checked, the certificate text comes from the content box
                // instead of a file. The two checks are separate ifs, but only one matches because
                // the first never changes IsChecked.
                if (gridchkFromContent1.IsChecked == true)
                {
                    SSHCertificateContent = getTestValues(gridtxtCertContent1.Text);
                    if (ServiceInterface.SSHConnectWithCertificate(getTestValues(gridCB_txtSSHMachine.Text), getTestValues(gridCB_txtSSHUser.Text), 22, getTestValues(gridCB_txtSSHPass.Password), SSHCertificateContent))
                    {
                        gridCB_btnConnectionSSHHint.IsEnabled = false;
                        _sshClientConnected = true;
                        _hasCertificate1 = true;
                        TranslateControlsContent.TranslateButtonContent(gridbtnConnectionCertificate1, "certificate was set");
                        selSender.Content = LMC.Phrase["Clear certificate"];
                        MessageBox.Show(new Translate("Connection succesfully established"));
                    }
                    else
                    {
                        gridCB_btnConnectionSSHHint.IsEnabled = true;
                        _hasCertificate1 = false;
                        _sshClientConnected = false;
                        TranslateControlsContent.TranslateButtonContent(gridbtnConnectionCertificate1, "set certificate");
                        MessageBox.Show(new Translate("Connection failed"));
                    }
                }
            }
            else if (_hasCertificate1 == true || selSender.Content.ToString().ToLower() != LMC.Phrase["Set certificate"])
            {
                // Clearing discards the certificate text, resets both flags, disconnects the SSH
                // session and restores the controls, so the next click starts a fresh connection.
                SSHCertificateContent = "";
                _hasCertificate1 = false;
                _sshClientConnected = false;
                selSender.Content = LMC.Phrase["Set certificate"];
                ServiceInterface.SSHDisconnect();
                gridCB_btnConnectionSSHHint.IsEnabled = true;
                gridtxtCertContent1.Text = "";
                gridchkFromContent1.IsChecked = false;
            }
        }

        // isCBKeyboardInteractive stands in dlgEditParameters.3.cs with the other SSH flags.

        private void gridchkKeyboardInteractiveCB_Checked(object sender, RoutedEventArgs e)
        {
            // Keyboard-interactive login excludes certificates. Both certificate flags are cleared
            // and the certificate button and content checkbox are disabled.
            isCBKeyboardInteractive = true;
            _hasCertificate1 = false;
            _hasCertificate2 = false;
            gridbtnConnectionCertificate1.IsEnabled = false;
            gridchkFromContent1.IsEnabled = false;
            gridchkFromContent1.IsChecked = false;
        }

        private void gridchkKeyboardInteractiveCB_UnChecked(object sender, RoutedEventArgs e)
        {
            // Unchecking re-enables the certificate controls but does not restore the certificate
            // flags, so a certificate must be set again.
            isCBKeyboardInteractive = false;
            gridbtnConnectionCertificate1.IsEnabled = true;
            gridchkFromContent1.IsEnabled = true;
        }

        private void gridchkFromContent1_Checked(object sender, RoutedEventArgs e)
        {
            // Entering a certificate as text and keyboard-interactive login exclude each other, so
            // each checkbox disables the other while it is checked.
            gridtxtCertContent1.IsEnabled = true;
            gridchkKeyboardInteractiveCB.IsEnabled = false;
        }

        private void gridchkFromContent1_Unchecked(object sender, RoutedEventArgs e)
        {
            gridtxtCertContent1.IsEnabled = false;
            gridchkKeyboardInteractiveCB.IsEnabled = true;
        }

        private void gridtxtCertContent1_gotFocus(object sender, RoutedEventArgs e)
        {
            // The certificate content box becomes the insertion target, so dependency values can
            // be inserted into the certificate text.
            txtSelectedTextBox = gridtxtCertContent1;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void gridCB_txtSSHQuery_GotFocus(object sender, RoutedEventArgs e)
        {
            txtSelectedTextBox = null;
            pwdSelectedTextBox = null;
            // The SSH query box becomes the editor target, with the single-line and password
            // selections cleared.
            txtSelectedEditor = gridCB_txtSSHQuery;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void gridbtnSSHHint_Click(object sender, RoutedEventArgs e)
        {
            // This help window is modal (ShowDialog), unlike the other help windows, which are
            // opened with Show.
            hlpSSHCombo sshquery = new hlpSSHCombo();
            sshquery.ShowDialog();
        }

        private void gridCB_ExecuteSSHQuery(object sender, RoutedEventArgs e)
        {
            try
            {
                // Nothing runs unless a plain or certificate connection has set
                // _sshClientConnected, and a click without a connection gives no message.
                if (_sshClientConnected)
                {
                    // The test button is disabled while the command runs, and its output string
                    // goes to FillGridResults as the other sources' results do.
                    gridCB_btnTestSSHQuery.IsEnabled = false;
                    String dr = TestSSHCmd(getTestValues(gridCB_txtSSHQuery.Text));
                    FillGridResults(gridResultsSSH, gridColumnsSSH, dr);
                    gridCB_btnTestSSHQuery.IsEnabled = true;
                }
            }
            catch
            {
                // Any exception from the command or the grid fill is reported with an error
                // message.
                MessageBox.Show(LMC.Word["MG83", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        #endregion CB SSH

        #region Shared

        private void gridCB_txtSQLCmd_GotFocus(object sender, RoutedEventArgs e)
        {
            // The SQL command box becomes the insertion target for the insert-dependency buttons.
            txtSelectedTextBox = gridCB_txtSQLCmd;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void gridCB_txtADLDAP_Focused(object sender, RoutedEventArgs e)
        {
            // The LDAP path box becomes the insertion target, so it can be typed into as well as
            // filled by the AD browser.
            txtSelectedTextBox = gridCB_txtADLDAP;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void rbGrid_Checked(object sender, RoutedEventArgs e)
        {
          
        }

        #endregion Shared

        private void gridATB_txtPSUserCombo_GotFocus(object sender, RoutedEventArgs e)
        {
            txtSelectedTextBox = gridATB_txtPSUserCombo;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void gridCB_txtWMIMachine_GotFocus(object sender, RoutedEventArgs e)
        {
            txtSelectedTextBox = gridCB_txtWMIMachine;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void systemInfoCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The combo's selected index is passed to the service as is. No selection gives -1.
            String userinfo = ServiceInterface.GetUserInfoByIP((int)systemInfoCombo.SelectedIndex);
            txtSystemInfo.Text = userinfo;
        }

        private void rbSystemInfo_Checked(object sender, RoutedEventArgs e)
        {
          
        }

        private void btnAddPreselection_Click(object sender, RoutedEventArgs e)
        {
            // Empty input and duplicates are rejected with a message. Contains compares strings
            // with their own Equals, so "A" and "a" count as different values.
            if (txtAddPreselection.Text != "")
            {
                if (!lbxStaticPreselection.Items.Contains(txtAddPreselection.Text))
                {
                    // The input box is cleared only after a value has been added, so a rejected
                    // value stays in the box for editing.
                    lbxStaticPreselection.Items.Add(txtAddPreselection.Text);
                    txtAddPreselection.Text = "";
                }
                else MessageBox.Show(LMC.Phrase["Value already exists."]);
            }
            else MessageBox.Show(LMC.Phrase["You cannot add an empty value."]);
        }

        private void btnRemoveSelectedPreselection_Click(object sender, RoutedEventArgs e)
        {
            // The selection is copied to an array first, because removing items while enumerating
            // the live SelectedItems collection would change the collection being iterated.
            foreach (var item in lbxStaticPreselection.SelectedItems.Cast<object>().ToArray())
            {
                lbxStaticPreselection.Items.Remove(item);
            }
        }

        private void cmbPreselectiontype_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged can fire while the XAML is still loading, before the panels are
            // assigned. The null check avoids touching them then.
            if (stpPreselectTextSource == null)
                return;
            // Index 0 to 5 shows exactly one panel: static text, PowerShell, database, AD, WMI or
            // SSH. Any other index, such as -1, leaves visibility unchanged.
            if (cmbPreselectiontype.SelectedIndex == 0)
            {
                stpPreselectTextSource.Visibility = Visibility.Visible;
                stpPanelPsPreselect.Visibility = Visibility.Collapsed;
                stpDBSourcePreselect.Visibility = Visibility.Collapsed;
                stpPanelADPreselect.Visibility = Visibility.Collapsed;
                stpPanelWMIPreselect.Visibility = Visibility.Collapsed;
                stpGridSSHPreselect.Visibility = Visibility.Collapsed;
            }
            else if (cmbPreselectiontype.SelectedIndex == 1)
            {
                stpPreselectTextSource.Visibility = Visibility.Collapsed;
                stpPanelPsPreselect.Visibility = Visibility.Visible;
                stpDBSourcePreselect.Visibility = Visibility.Collapsed;
                stpPanelADPreselect.Visibility = Visibility.Collapsed;
                stpPanelWMIPreselect.Visibility = Visibility.Collapsed;
                stpGridSSHPreselect.Visibility = Visibility.Collapsed;
            }
            else if (cmbPreselectiontype.SelectedIndex == 2)
            {
                stpPreselectTextSource.Visibility = Visibility.Collapsed;
                stpPanelPsPreselect.Visibility = Visibility.Collapsed;
                stpDBSourcePreselect.Visibility = Visibility.Visible;
                stpPanelADPreselect.Visibility = Visibility.Collapsed;
                stpPanelWMIPreselect.Visibility = Visibility.Collapsed;
                stpGridSSHPreselect.Visibility = Visibility.Collapsed;
            }
            else if (cmbPreselectiontype.SelectedIndex == 3)
            {
                stpPreselectTextSource.Visibility = Visibility.Collapsed;
                stpPanelPsPreselect.Visibility = Visibility.Collapsed;
                stpDBSourcePreselect.Visibility = Visibility.Collapsed;
                stpPanelADPreselect.Visibility = Visibility.Visible;
                stpPanelWMIPreselect.Visibility = Visibility.Collapsed;
                stpGridSSHPreselect.Visibility = Visibility.Collapsed;
            }
            else if (cmbPreselectiontype.SelectedIndex == 4)
            {
                stpPreselectTextSource.Visibility = Visibility.Collapsed;
                stpPanelPsPreselect.Visibility = Visibility.Collapsed;
                stpDBSourcePreselect.Visibility = Visibility.Collapsed;
                stpPanelADPreselect.Visibility = Visibility.Collapsed;
                stpPanelWMIPreselect.Visibility = Visibility.Visible;
                stpGridSSHPreselect.Visibility = Visibility.Collapsed;
            }
            else if (cmbPreselectiontype.SelectedIndex == 5)
            {
                stpPreselectTextSource.Visibility = Visibility.Collapsed;
                stpPanelPsPreselect.Visibility = Visibility.Collapsed;
                stpDBSourcePreselect.Visibility = Visibility.Collapsed;
                stpPanelADPreselect.Visibility = Visibility.Collapsed;
                stpPanelWMIPreselect.Visibility = Visibility.Collapsed;
                stpGridSSHPreselect.Visibility = Visibility.Visible;
            }
        }

        private void Preselect_txtPSUser_GotFocus(object sender, RoutedEventArgs e)
        {
            txtSelectedTextBox = Preselect_txtPSUser;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void Preselect_txtPSMachine_GotFocus(object sender, RoutedEventArgs e)
        {
            txtSelectedTextBox = Preselect_txtPSMachine;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void Preselect_txtScript_GotFocus(object sender, RoutedEventArgs e)
        {
            txtSelectedTextBox = null;
            pwdSelectedTextBox = null;
            // The preselection script box becomes the editor target, with the single-line and
            // password selections cleared.
            txtSelectedEditor = Preselect_txtScript;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void Preselect_txtSQLConnection_GotFocus(object sender, RoutedEventArgs e)
        {
            txtSelectedTextBox = Preselect_txtSQLConnection;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void Preselect_btnSetSQLCn_Click(object sender, RoutedEventArgs e)
        {
            dlgDatabaseConnection dlgDbCn;
            string encryptedPwd = "";
            // Before the connection dialog opens, the password after the last "PWD=" is decrypted,
            // so the dialog shows plain text. Unlike the preview handler, no catch surrounds
            // DecryptString here.
            if (Preselect_txtSQLConnection.Text.Contains("PWD="))
            {
                encryptedPwd = Preselect_txtSQLConnection.Text;
                int i = encryptedPwd.LastIndexOf("PWD=");
                // As in the preview, a "PWD=" at the very end leaves the string unchanged.
                if (i + 4 < encryptedPwd.Length)
                {
                    String pwd = encryptedPwd.Substring(i + 4);
                    encryptedPwd = encryptedPwd.Remove(i + 4);
                    if (!String.IsNullOrWhiteSpace(pwd))
                        pwd = ServiceInterface.DecryptString(pwd);
                    encryptedPwd += pwd;
                }
                dlgDbCn = new dlgDatabaseConnection(encryptedPwd);
            }
            else
            {
                dlgDbCn = new dlgDatabaseConnection(Preselect_txtSQLConnection.Text);
            }

            // Only an OK result (true) writes back to the field. Cancel or close keeps the stored
            // string.
            bool? dresult = dlgDbCn.ShowDialog();
            if (dresult == true)
            {
                string decryptedPwd = "";
                // Reverses the earlier step: the password after the last "PWD=" is encrypted
                // again, so the text box always stores it encrypted. For "…;PWD=abc" only "abc" is
                // replaced by its encrypted form.
                if (dlgDbCn.sCnString.Contains("PWD="))
                {
                    decryptedPwd = dlgDbCn.sCnString;
                    int i = decryptedPwd.LastIndexOf("PWD=");
                    if (i + 4 < decryptedPwd.Length)
                    {
                        String pwd = decryptedPwd.Substring(i + 4);
                        decryptedPwd = decryptedPwd.Remove(i + 4);
                        if (!String.IsNullOrWhiteSpace(pwd))
                            pwd = ServiceInterface.EncryptString(pwd);
                        decryptedPwd += pwd;
                    }
                    Preselect_txtSQLConnection.Text = decryptedPwd;
                }
                else
                {
                    // A returned string without "PWD=" has no password to protect and is stored as
                    // is.
                    Preselect_txtSQLConnection.Text = dlgDbCn.sCnString;
                }
            }
        }

        private void Preselect_txtSQLCmd_GotFocus(object sender, RoutedEventArgs e)
        {
            txtSelectedTextBox = Preselect_txtSQLCmd;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void btnPreviewPSPreselect_Click(object sender, RoutedEventArgs e)
        {
            // The list is cleared first so each preview shows only the latest run. The password is
            // encrypted the same way as in the grid PowerShell test, and each returned line
            // becomes one list item.
            lstPreviewPSPreselect.Items.Clear();
            foreach (var item in ServiceInterface.RunPSScriptToList(getTestValues(Preselect_txtScript.Text), getTestValues(Preselect_txtPSMachine.Text), getTestValues(Preselect_txtPSUser.Text), Encrypt.TripleDES(getTestValues(Preselect_txtPSPass.Password), ServiceInterface.GetString(GlobalData.Instance.lsb))))
            {
                lstPreviewPSPreselect.Items.Add(item);
            }
        }
    }
}
