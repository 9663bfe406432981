/*
 * Code-behind for a parameter-editing dialog: its handlers switch which input controls are visible
 * for each parameter kind, keep the custom combo-box value list, and let the user try a source out
 * (a regex, an SQL query, an LDAP search, a PowerShell script or a WMI query) through
 * ServiceInterface before anything is saved. Most field text goes through getTestValues before it
 * reaches the service. SQL connection strings are stored with the text after their last "PWD="
 * encrypted by the service. That text is decrypted before the connection dialog opens or a preview
 * runs, and encrypted again when the dialog returns. Dependency test values and the final
 * parameter list are written back through ServiceInterface.
 */
using RALVIDOR.Helpers.Cryptography;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.DirectoryServices.ActiveDirectory;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using RALVIDOR.Flowster.Administrator.HelpWindows;
using MahApps.Metro.Controls;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
#pragma warning disable CS1591
#pragma warning disable CS1570

    #region Parameters dialogs
    /// <summary>
    ///	dlgEditParameters.xaml - dlgEditParameters
    /// </summary>
    public partial class dlgEditParameters: MetroWindow, INotifyPropertyChanged, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
    {
        /// <summary>
        /// Saves every entry of wf_parameters and, right after each save, records that parameter's
        /// ID against timestampID. If a call throws, the loop stops: parameters already handled
        /// stay saved and linked, and the rest are left untouched.
        /// </summary>
        public void UpdateParameters()
        {
            foreach(WorkflowParameter_DTO p in wf_parameters)
            {
                ServiceInterface.SaveParameter(p);
                ServiceInterface.AddGVToWFTimestamp(timestampID, p.ID);
            }
        }
        private void CB_AddCustomValue()
        {
            // Both the display name and the value must hold non-whitespace text; otherwise the
            // method quietly does nothing.
            if(String.IsNullOrWhiteSpace(CB_txtCustomValue.Text) == false)
            {
                if(String.IsNullOrWhiteSpace(CB_txtCustomDispName.Text) == false)
                {
                    // A pair counts as a duplicate only when name and value both match. So
                    // ("Yes","1") next to ("Yes","2") is accepted, but a second ("Yes","1") is
                    // not.
                    bool exist = false;
                    foreach(KeyValuePair<string, string> kvp in CB_lbxCustom.Items)
                    {
                        if(kvp.Key == CB_txtCustomDispName.Text)
                            if(kvp.Value == CB_txtCustomValue.Text)
                            {
                                exist = true;
                                break;
                            }
                    }
                    // The input boxes are cleared only after a successful add, so on a duplicate
                    // the text stays for the user to correct.
                    if(exist == false)
                    {
                        CB_lbxCustom.Items.Add(new KeyValuePair<string, string>(CB_txtCustomDispName.Text, CB_txtCustomValue.Text));
                        CB_txtCustomDispName.Text = "";
                        CB_txtCustomValue.Text = "";
                    }
                }
            }
        }
        private void CB_RemoveSelectedCustomValue()
        {
            // SelectedIndex is -1 when nothing is selected, so the call is a no-op without a
            // selection.
            if(CB_lbxCustom.SelectedIndex >= 0)
            {
                CB_lbxCustom.Items.RemoveAt(CB_lbxCustom.SelectedIndex);
            }
        }
        /// <summary>
        /// With bValidate true, shows one localized info message for a valid connection and another
        /// for an invalid one. With bValidate false, no message appears and the test button caption
        /// is reset to its localized default.
        /// </summary>
        private void VMP_ValidateConnection(bool bValidate, bool bValid)
        {
            if(bValidate)
            {
                if(bValid)
                {
                    MessageBox.Show(LMC.Word["MG69", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["info", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
                else
                {
                    MessageBox.Show(LMC.Word["MG70", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["info", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
            else
            {
                VMP_btnTestConnectionHV.Content = LMC.Word["test_connection", LMC.TranslateTypes.UpperFirstLetters];
            }
        }
        private void RefreshDependencyCombo()
        {
        }

        #region case 0
        private void chkDescription_Checked(object sender, RoutedEventArgs e)
        {
            txtParamDescription.IsEnabled = true;
            btn_editParamHelp.IsEnabled = true;
        }

        /// <summary>
        /// Unchecking clears the description as well as disabling it, so a description does not
        /// survive toggling the box off and on.
        /// </summary>
        private void chkDescription_Unchecked(object sender, RoutedEventArgs e)
        {
            txtParamDescription.Text = string.Empty;
            txtParamDescription.IsEnabled = false;
            btn_editParamHelp.IsEnabled = false;
        }

        /// <summary>
        /// Normal text mode offers the AD auto-fill and AD validation options, unticked, hides
        /// every regex control and offers the default-value checkbox again.
        /// </summary>
        private void TB_radNormal_Checked(object sender, RoutedEventArgs e)
        {
            TB_chkadauto.IsChecked = false;
            TB_chkadauto.Visibility = Visibility.Visible;
            TB_chkadval.IsChecked = false;
            TB_chkadval.Visibility = Visibility.Visible;
            stpDomainValidation.Visibility = Visibility.Visible;
            label_txtregex.Visibility = Visibility.Hidden;
            TB_txtRegEx.Visibility = Visibility.Hidden;
            label_txtRegexTest.Visibility = Visibility.Hidden;
            TB_txtRegExTest.Visibility = Visibility.Hidden;
            TB_btnTest.Visibility = Visibility.Hidden;
            TB_btnExamples.Visibility = Visibility.Hidden;
            TB_chkNormalDefaultValue.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// A fixed default value rules out AD auto-fill and validation: both are unticked and
        /// hidden. Read-only and hidden flags are offered only in this state, and the default text
        /// starts empty.
        /// </summary>
        private void TB_chkNormalDefaultValue_Checked(object sender, RoutedEventArgs e)
        {
            TB_chkadauto.IsChecked = false;
            TB_chkadauto.Visibility = Visibility.Hidden;
            TB_chkadval.IsChecked = false;
            TB_chkadval.Visibility = Visibility.Hidden;
            stpDomainValidation.Visibility = Visibility.Hidden;
            TB_chkReadOnly.Visibility = Visibility.Visible;
            TB_chkReadOnly.IsEnabled = true;
            TB_chkHidden.Visibility = Visibility.Visible;
            TB_chkHidden.IsEnabled = true;
            TB_txtNormalDefaultValue.Text = String.Empty;
            TB_txtNormalDefaultValue.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Mirrors the Checked handler. The default text is cleared, so a value typed before
        /// unticking is discarded.
        /// </summary>
        private void TB_chkNormalDefaultValue_Unchecked(object sender, RoutedEventArgs e)
        {
            TB_chkadauto.IsChecked = false;
            TB_chkadauto.Visibility = Visibility.Visible;
            TB_chkadval.IsChecked = false;
            TB_chkadval.Visibility = Visibility.Visible;
            stpDomainValidation.Visibility = Visibility.Visible;
            TB_chkReadOnly.Visibility = Visibility.Hidden;
            TB_chkHidden.Visibility = Visibility.Hidden;
            TB_txtNormalDefaultValue.Text = String.Empty;
            TB_txtNormalDefaultValue.Visibility = Visibility.Hidden;
        }

        private void TB_radRegEx_Checked(object sender, RoutedEventArgs e)
        {
            // Unticking the default-value box first raises its Unchecked handler if it was ticked,
            // and that handler shows the AD controls again. The lines after it must therefore run
            // afterwards to hide them for regex mode.
            TB_chkNormalDefaultValue.IsChecked = false;
            TB_chkadauto.IsChecked = false;
            TB_chkadauto.Visibility = Visibility.Hidden;
            TB_chkadval.IsChecked = false;
            TB_chkadval.Visibility = Visibility.Hidden;
            stpDomainValidation.Visibility = Visibility.Hidden;
            label_txtregex.Visibility = Visibility.Visible;
            TB_txtRegEx.Visibility = Visibility.Visible;
            label_txtRegexTest.Visibility = Visibility.Visible;
            TB_txtRegExTest.Visibility = Visibility.Visible;
            TB_btnTest.Visibility = Visibility.Visible;
            TB_btnExamples.Visibility = Visibility.Visible;
            TB_chkNormalDefaultValue.Visibility = Visibility.Hidden;
            TB_chkReadOnly.Visibility = Visibility.Hidden;
            TB_chkHidden.Visibility = Visibility.Hidden;
            TB_txtNormalDefaultValue.Visibility = Visibility.Hidden;
            TB_txtNormalDefaultValue.Text = String.Empty;
        }

        private void TB_btnExamples_Click(object sender, RoutedEventArgs e)
        {
            hlpRegex helpWindow = new hlpRegex();
            helpWindow.Show();
        }

        /// <summary>
        /// Every key is swallowed unless it passes one of the tests below, so the box accepts only
        /// digits and spaces. In WPF's Key enum, 34–43 are D0–D9 on the main row and 74–83 are
        /// NumPad0–NumPad9. Letters, punctuation and editing keys such as Backspace fall outside
        /// these ranges and are blocked.
        /// </summary>
        private void TB_txtRowCount_KeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = true;
            if((int)e.Key < 44 && (int)e.Key > 33)
            {
                e.Handled = false; //Digits
            }
            if((int)e.Key < 84 && (int)e.Key > 73)
            {
                e.Handled = false; //Numpad
            }
            if(e.Key.Equals(Key.Space))
            {
                e.Handled = false;
            }
        }

        private void TB_btnTest_Click(object sender, RoutedEventArgs e)
        {
            // Both the test text and the pattern must be non-empty; otherwise the button leaves
            // the current colour as it is.
            if(String.IsNullOrEmpty(TB_txtRegExTest.Text))
            {
                return;
            }
            if(String.IsNullOrEmpty(TB_txtRegEx.Text))
            {
                return;
            }
            try
            {
                // IsMatch finds the pattern anywhere in the text unless it is anchored. For
                // example, "\d+" matches "ab12" but "^\d+$" does not. An invalid pattern makes
                // Regex throw, and its message is shown in the catch below.
                if(Regex.IsMatch(TB_txtRegExTest.Text, TB_txtRegEx.Text))
                {
                    TB_ValidateRegExBox(true, true);
                }
                else
                {
                    TB_ValidateRegExBox(true, false);
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// bValidating true paints the test box green or red and changes the label to match. False
        /// only resets the background to white and leaves the label's last result text in place.
        /// </summary>
        private void TB_ValidateRegExBox(bool bValidating, bool bValue)
        {
            if(bValidating)
            {
                if(bValue)
                {
                    label_txtRegexTest.Content = "Test value ok:";
                    TB_txtRegExTest.Background = Brushes.Green;
                }
                else
                {
                    label_txtRegexTest.Content = "Test value not ok:";
                    TB_txtRegExTest.Background = Brushes.Red;
                }
            }
            else
            {
                TB_txtRegExTest.Background = new SolidColorBrush(System.Windows.Media.Colors.White);
            }
        }

        /// <summary>
        /// Same logic as TB_ValidateRegExBox, applied to the global regex test controls.
        /// </summary>
        private void TB_ValidateRegExBoxGlobal(bool bValidating, bool bValue)
        {
            if(bValidating)
            {
                if(bValue)
                {
                    label_txtRegexTestGlobal.Content = "Test value ok:";
                    TB_txtRegExTestGlobal.Background = Brushes.Green;
                }
                else
                {
                    label_txtRegexTestGlobal.Content = "Test value not ok:";
                    TB_txtRegExTestGlobal.Background = Brushes.Red;
                }
            }
            else
            {
                TB_txtRegExTestGlobal.Background = new SolidColorBrush(System.Windows.Media.Colors.White);
            }
        }

        /// <summary>
        /// Any edit of the test value drops the green/red result colour, since that result no
        /// longer applies to the new text.
        /// </summary>
        private void TB_txtRegExTest_TextChanged(object sender, TextChangedEventArgs e)
        {
            this.TB_ValidateRegExBox(false, false);
        }
        #endregion

        #region case 3 Sql parameters
        /// <summary>
        /// Before the connection dialog opens, everything after the last "PWD=" is treated as the
        /// stored encrypted password, so the password has to be the final key in the string. For
        /// "Server=s;UID=u;PWD=xyz", "xyz" is decrypted and put back after "PWD=".
        /// </summary>
        private void ATB_btnSetSQLCn_Click(object sender, RoutedEventArgs e)
        {
            dlgDatabaseConnection dlg;
            if(this.ATB_txtSQLConnection.Text.Contains("PWD="))
            {
                string value = getTestValues(this.ATB_txtSQLConnection.Text);
                int pwdLoc = value.LastIndexOf("PWD=");
                // When "PWD=" ends the string there is no password text, this test fails, and the
                // string goes to the dialog unchanged.
                if(pwdLoc + 4 < value.Length)
                {
                    string pwd = value.Substring(pwdLoc + 4);
                    value = value.Remove(pwdLoc + 4);
                    if(!String.IsNullOrWhiteSpace(pwd))
                    {
                        try
                        {
                            // If decryption throws, the catch ignores it and the text after "PWD="
                            // is passed to the dialog as it was stored.
                            pwd = ServiceInterface.DecryptString(pwd);
                        }
                        catch
                        {

                        }
                    }
                    value += pwd;
                }
                dlg = new dlgDatabaseConnection(value);
            }
            else
            {
                dlg = new dlgDatabaseConnection(this.ATB_txtSQLConnection.Text);
            }
            // Only a confirmed dialog changes the field. The returned string is split at its last
            // "PWD=" the same way, and the plain password is encrypted before the field is
            // written.
            if(dlg.ShowDialog() == true)
            {
                string value = "";
                if(dlg.sCnString.Contains("PWD="))
                {
                    value = dlg.sCnString;
                    int pwdLoc = value.LastIndexOf("PWD=");
                    if(pwdLoc + 4 < value.Length)
                    {
                        string pwd = value.Substring(pwdLoc + 4);
                        value = value.Remove(pwdLoc + 4);
                        if(!String.IsNullOrWhiteSpace(pwd))
                        {
                            pwd = ServiceInterface.EncryptString(pwd);
                        }
                        value += pwd;
                    }
                    this.ATB_txtSQLConnection.Text = value;
                }
                else
                {
                    this.ATB_txtSQLConnection.Text = dlg.sCnString;
                }
            }
        }

        /// <summary>
        /// Works like ATB_btnSetSQLCn_Click on the ADUS field. Here the raw field text is used
        /// without getTestValues, and DecryptString is not wrapped in a try, so an exception from
        /// it leaves this handler.
        /// </summary>
        private void ADUS_btnSetSQLCn_Click(object sender, RoutedEventArgs e)
        {
            dlgDatabaseConnection dlg;
            if(this.ADUS_txtSQLConnection.Text.Contains("PWD="))
            {
                string value = ADUS_txtSQLConnection.Text;
                int pwdLoc = value.LastIndexOf("PWD=");
                if(pwdLoc + 4 < value.Length)
                {
                    string pwd = value.Substring(pwdLoc + 4);
                    value = value.Remove(pwdLoc + 4);
                    if(!String.IsNullOrWhiteSpace(pwd))
                    {
                        pwd = ServiceInterface.DecryptString(pwd);
                    }
                    value += pwd;
                }
                dlg = new dlgDatabaseConnection(value);
            }
            else
            {
                dlg = new dlgDatabaseConnection(this.ADUS_txtSQLConnection.Text);
            }
            if(dlg.ShowDialog() == true)
            {
                string value = "";
                if(dlg.sCnString.Contains("PWD="))
                {
                    value = dlg.sCnString;
                    int pwdLoc = value.LastIndexOf("PWD=");
                    if(pwdLoc + 4 < value.Length)
                    {
                        string pwd = value.Substring(pwdLoc + 4);
                        value = value.Remove(pwdLoc + 4);
                        if(!String.IsNullOrWhiteSpace(pwd))
                        {
                            pwd = ServiceInterface.EncryptString(pwd);
                        }
                        value += pwd;
                    }
                    this.ADUS_txtSQLConnection.Text = value;
                }
                else
                {
                    this.ADUS_txtSQLConnection.Text = dlg.sCnString;
                }
            }
        }

        /// <summary>
        /// Clears the earlier preview before it runs the query, so the list never shows stale
        /// results.
        /// </summary>
        private void ATB_btnPreviewDB_Click(object sender, RoutedEventArgs e)
        {
            this.ATB_lbxDB.Items.Clear();
            string connection = "";
            // Uses the same last-"PWD=" split as the connection button, decrypting the password
            // before the connection string goes to PreviewDBValues.
            if(getTestValues(this.ATB_txtSQLConnection.Text).Contains("PWD="))
            {
                connection = getTestValues(this.ATB_txtSQLConnection.Text);
                int pwdLoc = connection.LastIndexOf("PWD=");
                if(pwdLoc + 4 < connection.Length)
                {
                    string pwd = connection.Substring(pwdLoc + 4);
                    connection = connection.Remove(pwdLoc + 4);
                    try
                    {
                        if(!String.IsNullOrWhiteSpace(pwd))
                        {
                            pwd = ServiceInterface.DecryptString(pwd);
                        }
                    }
                    catch
                    {
                    }
                    connection += pwd;
                }
                string command = getTestValues(this.ATB_txtSQLCmd.Text);
                var values = ServiceInterface.PreviewDBValues(connection, command);
                // Only the first returned value is listed, and an empty result leaves the list
                // empty.
                if(values.Count > 0)
                {
                    this.ATB_lbxDB.Items.Add(values[0]);
                }
            }
            else
            {
                string command = getTestValues(this.ATB_txtSQLCmd.Text);
                var values = ServiceInterface.PreviewDBValues(getTestValues(this.ATB_txtSQLConnection.Text), command);
                if(values.Count > 0)
                {
                    this.ATB_lbxDB.Items.Add(values[0]);
                }
            }
        }
        #endregion

        #region case 4 Active Directory
        private void btn_ATBAD_LDAPExample_Click(object sender, RoutedEventArgs e)
        {
            hlpLDAP helpWindow = new hlpLDAP();
            helpWindow.Show();
        }

        private void btn_ATBAD_FilterExample_Click(object sender, RoutedEventArgs e)
        {
            hlpLDAPFilter helpWindow = new hlpLDAPFilter();
            helpWindow.Show();
        }

        private void ATB_btnPreviewAD_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The attribute name is checked against every property in the current AD schema,
                // case-insensitively. An unknown name shows a localized message and stops the
                // preview.
                ReadOnlyActiveDirectorySchemaPropertyCollection activeDirectoryProperties = System.DirectoryServices.ActiveDirectory.ActiveDirectorySchema.GetCurrentSchema().FindAllProperties();
                string attribValue = getTestValues(this.ATB_txtADAttrib.Text).ToLower();
                bool found = false;
                foreach(var item in activeDirectoryProperties)
                {
                    if(attribValue.Equals(item.ToString().ToLower()))
                    {
                        found = true;
                        break;
                    }
                }

                // Returning inside the try skips the preview. If reading the schema throws
                // instead, the empty catch drops the check and the preview below still runs.
                if(!found)
                {
                    MessageBox.Show(LMC.Word["MG72", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["info", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }
            }

            catch
            {
            }

            this.ATB_lbxAD.Items.Clear();
            // "distinguishedName" is the attribute requested when the attribute box is empty.
            string attrib = "distinguishedName";
            if(!String.IsNullOrEmpty(this.ATB_txtADAttrib.Text))
            {
                attrib = getTestValues(this.ATB_txtADAttrib.Text);
            }
            var values = ServiceInterface.PreviewADValues(getTestValues(this.ATB_txtADLDAP.Text), getTestValues(this.ATB_txtADFilter.Text), attrib);
            // As with the SQL preview, only the first value returned by PreviewADValues is shown.
            if(values.Count > 0)
            {
                this.ATB_lbxAD.Items.Add(values[0]);
            }
        }
        #endregion

        #region case 7 Powershell parameters
        private void ATB_btnTestScript_Click(object sender, RoutedEventArgs e)
        {
            // The password goes through getTestValues and then Encrypt.TripleDES, with a key
            // obtained from ServiceInterface.GetString(GlobalData.Instance.lsb), before the script
            // runs. Whatever the service returns replaces the result box, which scrolls to its end
            // so the latest output is visible.
            this.ATB_txtResult.Text = ServiceInterface.RunPSScript(getTestValues(this.ATB_txtScript.Text), getTestValues(this.ATB_txtPSMachine.Text), getTestValues(this.ATB_txtPSUser.Text), Encrypt.TripleDES(getTestValues(this.ATB_txtPSPass.Password), ServiceInterface.GetString(GlobalData.Instance.lsb)));
            this.ATB_txtResult.ScrollToEnd();
        }
        #endregion

        #region case 8 Custom Parameters
        private void ATB_btnTestWMIQuery_Click(object sender, RoutedEventArgs e)
        {
            // User, password, machine and query each pass through getTestValues, and the service's
            // text result replaces the result box.
            this.ATB_txtWMIResult.Text = ServiceInterface.EvaluateWMIQueryToString(getTestValues(this.ATB_txtWMIUser.Text), getTestValues(this.ATB_txtWMIPass.Password), getTestValues(this.ATB_txtWMIMachine.Text), getTestValues(this.ATB_txtWMIQuery.Text));
            this.ATB_txtWMIResult.ScrollToEnd();
        }

        private void ATB_BrowseAD_Click(object sender, RoutedEventArgs e)
        {
            var domainSelector = new dlgChooseDomain(false);
            domainSelector.ShowDialog();
            // Closing or cancelling the domain chooser ends the handler without changing anything.
            if(domainSelector.DialogResult != true)
            {
                return;
            }
            var ad = ServiceInterface.GetLDAPValue(domainSelector.selectedDomain);
            string port = "636";
            string domain = ad.LDAP.ToLower().Replace("ldap://", "");
            if(ad.UseSSL && domain.Contains(":"))
            {
                port = domain.Split(':').Last();
                if(port.Contains("/"))
                {
                    int index = port.IndexOf("/");
                    if(index > 0)
                        port = port.Substring(0, index);
                }
            }
            domain = domain.Replace(":" + port, "");
            if(!ServiceInterface.TestLDAPConnection(ad.Username.Split('\\').Last(), ad.Password, ad.FQDN, domain, Convert.ToInt32(port), ad.UseSSL))
            {
                MessageBox.Show(LMC.Word["MG73", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            dlgADPicker dlg;
            // The domain's LDAP settings are fetched again here for the picker, separately from
            // the copy used for the connection test above.
            dlg = new dlgADPicker(ServiceInterface.GetLDAPValue(domainSelector.selectedDomain));
            bool? result = dlg.ShowDialog();
            if(result == true)
            {
                var selectedEntry = dlg.DirectoryEntryResult;
                // The chosen entry's path goes through getTestValues before it replaces the LDAP
                // field.
                this.ATB_txtADLDAP.Text = getTestValues(selectedEntry.Path);
            }
        }
        #endregion

        #region Dependency control
        /// <summary>
        /// Writes the test value of each listed dependency back through the service. An item is
        /// handled only when selectedParameter.DependsOn has an entry whose Value equals the item's
        /// Value. The first such entry's Key is used as the dependency ID, so later entries with
        /// the same Value are ignored.
        /// </summary>
        private void saveOnSelectionChanged()
        {
            try
            {
                foreach(var item in lbx_DepList.Items.OfType<DependencyValue>().ToList())
                {
                    try
                    {
                        if(selectedParameter.DependsOn != null && selectedParameter.DependsOn.Count(a => a.Value.Equals(item.Value)) > 0)
                        {
                            var depPair = selectedParameter.DependsOn.First(a => a.Value.Equals(item.Value));
                            var res = ServiceInterface.GetTestValue(depPair.Key);
                            // An existing stored value is updated only when its text differs,
                            // which avoids needless service writes. When nothing is stored yet, a
                            // new record is built from the selected parameter and inserted.
                            if(res != null && res.TestValue != item.TestValue)
                            {
                                res.TestValue = item.TestValue;
                                ServiceInterface.UpdateTestValue(res);
                            }
                            else if(res == null)
                            {
                                res = new ParameterTestValue() { DependencyID = depPair.Key, WFID = selectedParameter.WFID, ID = selectedParameter.ID, TestValue = item.TestValue, ExtensionData = selectedParameter.ExtensionData };
                                ServiceInterface.InsertTestValue(res);
                            }
                        }
                    }
                    catch(Exception)
                    {

                    }
                }
            }
            catch
            {
            }
        }
        #endregion
    }
    #endregion
#pragma warning restore CS1591
#pragma warning restore CS1570
}
