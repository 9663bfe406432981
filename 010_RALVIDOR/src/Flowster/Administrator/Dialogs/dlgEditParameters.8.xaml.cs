/*
 * Handles the parameter editor's buttons and inputs that test or fill parameter sources: LDAP
 * paths, custom value lists, SQL connections and queries, PowerShell scripts, Active Directory
 * locations and VMware servers. Preview and test actions pass the typed text through
 * getTestValues, which replaces %...% placeholders with the test values of dependency items and
 * global variables, so the services receive concrete data. Passwords travel encrypted. The PWD=
 * tail of a SQL connection string is decrypted only for the connection dialog or a preview, and it
 * is encrypted again before it is written back. Script and VMware passwords are encrypted before
 * they reach the service. Custom-list editing keeps its mode in bCBEditing, and the old VMware
 * section saves the last URL, user and encrypted password in VMP_sUrl, VMP_sUser and VMP_sPass so
 * that picking a VM can fetch its attributes.
 */
using RALVIDOR.Flowster.Administrator.Classes;
using RALVIDOR.Flowster.Administrator.HelpWindows;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using RALVIDOR.Flowster.Administrator.AdministrationService;

using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;
using System.Security;
using RALVIDOR.Helpers.Cryptography;
using MahApps.Metro.Controls;


namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgEditParameters.xaml
    /// </summary>
    public partial class dlgEditParameters : MetroWindow, INotifyPropertyChanged
    {
        #region ConnectionString

        /// <summary>
        /// Picks a domain and checks that its stored credentials can bind over LDAP. It then opens
        /// a directory picker and writes the chosen entry's path into CB_txtADLDAP. ADP_btnBrowseOU
        /// repeats the same steps for the AD location field.
        /// </summary>
        private void CB_BrowseAD_Click(object sender, RoutedEventArgs e)
        {
            dlgChooseDomain Dialog = new dlgChooseDomain(false);
            Dialog.ShowDialog();

            // Cancelling or closing the domain chooser leaves DialogResult null or false, and the
            // field stays unchanged.
            if (Dialog.DialogResult == null || Dialog.DialogResult.Value == false)
                return;

            AdministrationService.ADDomain selectedDomain = ServiceInterface.GetLDAPValue(Dialog.selectedDomain);

            // 636 is used as the port unless an SSL domain's LDAP string carries its own; a
            // non-SSL domain is tested with this value too.
            string port = "636";
            string server = selectedDomain.LDAP.ToLower().Replace("ldap://", "");
            if (selectedDomain.UseSSL && server.Contains(":"))
            {
                port = server.Split(':').Last();
                if (port.Contains('/'))
                {
                    int extraIndex = port.IndexOf("/");
                    if (extraIndex > 0)
                        port = port.Substring(0, extraIndex);
                }
            }

            // Removes ":port" from the host text, so the example becomes "host/dc=x"; when the
            // string holds no such port, server is unchanged.
            server = server.Replace(":" + port, "");


            var finalUser = selectedDomain.Username.Split('\\').Last();
            // Convert.ToInt32 throws on a port that is not numeric, and that exception is not
            // caught in this method.
            if (!ServiceInterface.TestLDAPConnection(finalUser, selectedDomain.Password, selectedDomain.FQDN, server, Convert.ToInt32(port), selectedDomain.UseSSL))
            {
                // A failed bind shows the MG73 warning and the picker is never opened.
                MessageBox.Show(LMC.Word["MG73", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            // The picker receives a domain object fetched again through GetLDAPValue for the same
            // selection.
            dlgADPicker Dialog2 = new dlgADPicker(ServiceInterface.GetLDAPValue(Dialog.selectedDomain));
            bool? dr = Dialog2.ShowDialog();
            if (dr.HasValue && dr.Value)
            {
                CustomDirectoryEntry entry = Dialog2.DirectoryEntryResult;

                CB_txtADLDAP.Text = entry.Path;
            }
        }

        #endregion

        #region Custom List Tools

        /// <summary>
        /// Adds the typed display name and value to the custom list. It then keeps the display-name
        /// box selected so the next pair can be entered at once, and stores the parameter.
        /// </summary>
        private void CB_btnAddCustomValue_Click(object sender, RoutedEventArgs e)
        {
            // Both boxes must hold non-blank text; whitespace-only input counts as empty and shows
            // MG60.
            if (String.IsNullOrWhiteSpace(CB_txtCustomValue.Text) || String.IsNullOrWhiteSpace(CB_txtCustomDispName.Text))
            {
                MessageBox.Show(LMC.Word["MG60", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            #region Add the Custom Value

            CB_AddCustomValue();

            #endregion

            #region Select the previous entered display name

            CB_txtCustomDispName.Focus();
            CB_txtCustomDispName.SelectAll();

            #endregion

            #region Update the SelectedParameter
            // Runs after the list change so the stored parameter includes the new pair.
            SaveSelectedParameter(false);

            #endregion
        }

        /// <summary>
        /// Remove and Edit are enabled only while a row is selected.
        /// </summary>
        private void CB_lbxCustom_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            #region Managging the enabled/disabled controls

            if (CB_lbxCustom.SelectedIndex > -1)
            {
                CB_btnRemoveCustomValue.IsEnabled = true;
                CB_btnEditCustomValue.IsEnabled = true;
            }
            else
            {
                CB_btnRemoveCustomValue.IsEnabled = false;
                CB_btnEditCustomValue.IsEnabled = false;
            }

            #endregion

            // SelectionChanged bubbles in WPF; marking it handled keeps containing selectors such
            // as a TabControl from reacting to the list box's selection.
            e.Handled = true;
        }

        /// <summary>
        /// One button toggles two modes through bCBEditing. The first click loads the selected pair
        /// into the text boxes and turns the button into "Save". The second click validates the
        /// input and swaps the old pair for the edited one.
        /// </summary>
        private void CB_btnEditCustomValue_Click(object sender, RoutedEventArgs e)
        {
            #region If Editing custom value

            if (bCBEditing)
            {
                if (String.IsNullOrWhiteSpace(CB_txtCustomValue.Text) || String.IsNullOrWhiteSpace(CB_txtCustomDispName.Text))
                {
                    MessageBox.Show(LMC.Word["MG60", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }

                CB_btnEditCustomValue.Content = "Edit";
                bCBEditing = false;
                CB_btnAddCustomValue.IsEnabled = true;
                // The old pair is removed before the edited pair is added, so an edit is a removal
                // followed by the same add step the Add button uses.
                CB_RemoveSelectedCustomValue();
                CB_AddCustomValue();
            }
            #endregion
            #region If not Editing Custom values
            else
            {
                if (CB_lbxCustom.SelectedIndex >= 0)
                {
                    CB_btnEditCustomValue.Content = "Save";
                    bCBEditing = true;
                    // Add and Remove are locked while editing so the list does not change under
                    // the pair being edited.
                    CB_btnAddCustomValue.IsEnabled = false;
                    CB_btnRemoveCustomValue.IsEnabled = false;
                    iCBEditIndex = CB_lbxCustom.SelectedIndex;
                    // Items are KeyValuePair<string, string> with the display name as Key and the
                    // stored value as Value.
                    KeyValuePair<string, string> pPair = (KeyValuePair<string, string>)CB_lbxCustom.SelectedItem;
                    CB_txtCustomDispName.Text = pPair.Key;
                    CB_txtCustomValue.Text = pPair.Value;

                    CB_txtCustomDispName.Focus();
                    CB_txtCustomDispName.SelectAll();
                }
            }

            #endregion
        }

        private void CB_btnRemoveCustomValue_Click(object sender, RoutedEventArgs e)
        {
            CB_RemoveSelectedCustomValue();
        }

        #endregion

        #region Database Tools

        /// <summary>
        /// Opens the connection dialog with a readable copy of the current connection string and
        /// writes the result back with its password encrypted again.
        /// </summary>
        private void CB_btnSetSQLCn_Click(object sender, RoutedEventArgs e)
        {
            dlgDatabaseConnection Dialog;
            var currentString = "";
            // Everything after the last "PWD=" is taken as the password, so PWD must be the final
            // pair. Example: "Server=S;UID=u;PWD=xyz" splits into "Server=S;UID=u;PWD=" and "xyz".
            if (getTestValues(CB_txtSQLConnection.Text).Contains("PWD="))
            {
                currentString = getTestValues(CB_txtSQLConnection.Text);
                int idx = currentString.LastIndexOf("PWD=");
                // When "PWD=" ends the string there is no password text, and the string is passed
                // on as it stands.
                if (idx + 4 < currentString.Length)
                {
                    var subs = currentString.Substring(idx + 4);
                    currentString = currentString.Remove(idx + 4);
                    if (!string.IsNullOrWhiteSpace(subs))
                    {
                        try
                        {
                            // If decryption throws, the text stays as it was; a password typed in
                            // plain text is shown unchanged.
                            subs = ServiceInterface.DecryptString(subs);
                        }
                        catch { }
                    }
                    currentString += subs;
                }
                Dialog = new dlgDatabaseConnection(currentString);

            }
            else
                Dialog = new dlgDatabaseConnection(CB_txtSQLConnection.Text);

            // A cancelled dialog leaves CB_txtSQLConnection untouched.
            var dr = Dialog.ShowDialog();

            if (dr.HasValue == true && dr.Value == true)
            {
                if (Dialog.sCnString.Contains("PWD="))
                {
                    string finalString = "";
                    finalString = Dialog.sCnString;
                    int idx = finalString.LastIndexOf("PWD=");
                    if (idx + 4 < finalString.Length)

                    {
                        var subs = finalString.Substring(idx + 4);
                        finalString = finalString.Remove(idx + 4);
                        if (!string.IsNullOrWhiteSpace(subs))
                        {
                            // Only non-blank password text is encrypted, so an empty or whitespace
                            // tail is kept as it is after "PWD=".
                            subs = ServiceInterface.EncryptString(subs);
                        }
                        finalString += subs;
                    }
                    CB_txtSQLConnection.Text = finalString;
                }
                else
                    CB_txtSQLConnection.Text = Dialog.sCnString;
            }
        }

        /// <summary>
        /// Runs the query against the connection after placeholder substitution and lists each
        /// returned string. The password tail is decrypted here only for the call and is never
        /// written back to the text box.
        /// </summary>
        private void CB_btnPreviewDB_Click(object sender, RoutedEventArgs e)
        {
            CB_lbxDB.Items.Clear();

            if (getTestValues(CB_txtSQLConnection.Text).Contains("PWD="))
            {
                string tempReplacedConnectionString = this.getTestValues(CB_txtSQLConnection.Text);

                int index = tempReplacedConnectionString.LastIndexOf("PWD=");
                if (index + 4 < tempReplacedConnectionString.Length)
                {
                    var pass = tempReplacedConnectionString.Substring(index + 4);
                    tempReplacedConnectionString = tempReplacedConnectionString.Remove(index + 4);
                    // A tail that fails to decrypt is sent as it is.
                    try
                    {
                        if (!string.IsNullOrWhiteSpace(pass))
                            pass = ServiceInterface.DecryptString(pass);
                    }
                    catch { }
                    tempReplacedConnectionString += pass;
                }

                // The query text gets the same placeholder substitution as the connection string.
                string finalQuery = getTestValues(CB_txtSQLCmd.Text);
                List<string> previewResult = ServiceInterface.PreviewDBValues(tempReplacedConnectionString, finalQuery);
                foreach (string previewResult_loopVar in previewResult)
                {
                    CB_lbxDB.Items.Add(previewResult_loopVar);
                }
            }

            else
            {
                // Without "PWD=" the substituted connection string goes straight to the service.
                string finalQuery = getTestValues(CB_txtSQLCmd.Text);
                List<string> previewResult = ServiceInterface.PreviewDBValues(getTestValues(CB_txtSQLConnection.Text), finalQuery);
                foreach (var previewResult_loopVar in previewResult)
                {
                    CB_lbxDB.Items.Add(previewResult_loopVar);
                }
            }
        }

        #endregion

        #region Help Buttons

        /// <summary>
        /// Help windows open with Show, not ShowDialog, so they stay open beside the editor while
        /// it remains usable.
        /// </summary>
        private void CB_btnLDAPExample_Click(object sender, RoutedEventArgs e)
        {
            hlpLDAP HelpDialog = new hlpLDAP();
            HelpDialog.Show();
        }

        private void CB_btnFilterExample_Click(object sender, RoutedEventArgs e)
        {
            hlpLDAPFilter HelpDialog = new hlpLDAPFilter();
            HelpDialog.Show();
        }

        private void btn_ADUS_PropHelper_Click(object sender, RoutedEventArgs e)
        {
            MessageBox.Show(LMC.Phrase["If the Selected Property is distinguishedName, in Portal the Search will work only if the full name is specified, because the wild cards are not allowed in DN attributes like distinguishedName."], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        #endregion

        #region Preview AD Button

        /// <summary>
        /// Lists each result pair of the AD preview as "first - second". The query uses the
        /// substituted LDAP path and filter plus the two property names exactly as typed in the
        /// combo boxes.
        /// </summary>
        private void CB_btnPreviewAD_Click(object sender, RoutedEventArgs e)
        {
            CB_lbxAD.Items.Clear();

            string _Filter = getTestValues(CB_txtADFilter.Text);

            var result = ServiceInterface.PreviewADValuesWithDisplay(getTestValues(CB_txtADLDAP.Text), _Filter, "", cmbDispPropFromAd.Text, cmbSentPropFromAd.Text);
            foreach (var item in result)
            {
                CB_lbxAD.Items.Add(item.Item1 + " - " + item.Item2);
            }
        }

        #endregion

        #region Help Buttons

        private void btnPsHint_Click(object sender, RoutedEventArgs e)
        {
            hlpPowerShell hpw = new hlpPowerShell();
            hpw.Show();
        }

        private void btnWMIHint_Click(object sender, RoutedEventArgs e)
        {
            hlpWMI hpw = new hlpWMI();
            hpw.Show();
        }

        private void btnSQLHint_Click(object sender, RoutedEventArgs e)
        {
            hlpSQLShell hsql = new hlpSQLShell();
            hsql.Show();
        }
        #endregion

        #region Tools

        /// <summary>
        /// Runs the script on the given machine as the given user and lists each output line. Every
        /// field is substituted first, and the password is TripleDES-encrypted with the key from
        /// ServiceInterface.GetString(GlobalData.Instance.lsb) before it leaves the window.
        /// </summary>
        private void PS_btnTestScript_Click(object sender, RoutedEventArgs e)
        {
            CB_lbxPS.Items.Clear();

            List<string> LBResults = ServiceInterface.RunPSScriptToList(getTestValues(PS_txtScript.Text), getTestValues(ATB_txtPSMachineCombo.Text),
                        getTestValues(ATB_txtPSUserCombo.Text), Encrypt.TripleDES(getTestValues(ATB_txtPSPassCombo.Password),
                        ServiceInterface.GetString(GlobalData.Instance.lsb)));
            foreach (string LBResults_loopVar in LBResults)
            {
                CB_lbxPS.Items.Add(LBResults_loopVar);
            }
        }

        /// <summary>
        /// Turns placeholder text into test text in two passes. First, "%X%" becomes the TestValue
        /// of the dependency item whose Value is X. Then "%#Name#%" and "%#Name.Attr#%" become a
        /// global variable's value or attribute value.
        /// </summary>
        private string getTestValues(string restultedScript)
        {
            foreach (DependencyValue depVal in lbx_DepList.Items)
            {
                // Example: with a dependency whose Value is "Server" and TestValue is "SRV1",
                // "ping %Server%" becomes "ping SRV1". Replace is case-sensitive and swaps every
                // occurrence.
                restultedScript = restultedScript.Replace("%" + depVal.Value + "%", depVal.TestValue);
            }
            foreach (var item in this.treeGlobalVariables.Items)
            {
                // Every tree item is expected to be a CVariable; any other item gives null here,
                // and the next line throws.
                CVariable currentVariable = item as CVariable;
                restultedScript = restultedScript.Replace("%#" + currentVariable.Name + "#%", currentVariable.Value);
                currentVariable.Attributes.ForEach(att =>
                {
                    // Password-type attributes are decrypted with the same key used for script
                    // passwords, so the substituted text holds the readable password.
                    restultedScript = restultedScript.Replace("%#" + currentVariable.Name + "." + att.Name + "#%", att.Type == "password" ? Decrypt.TripleDES(att.Value, ServiceInterface.GetString(GlobalData.Instance.lsb)) : att.Value);
                });
            }

            return restultedScript;
        } 
        #endregion

        #region Active Directory

        /// <summary>
        /// The two radio buttons switch which group is visible, so only one group shows at a time.
        /// </summary>
        private void ADP_rbStandard_Checked(object sender, RoutedEventArgs e)
        {
            ADP_grpStandard.Visibility = System.Windows.Visibility.Visible;
            ADP_grpAdvanced.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void ADP_rbAdvanced_Checked(object sender, RoutedEventArgs e)
        {
            ADP_grpStandard.Visibility = System.Windows.Visibility.Collapsed;
            ADP_grpAdvanced.Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// Previews objects of the chosen class at the location. Nothing happens without a type, or
        /// when the location is empty after substitution.
        /// </summary>
        private void ADP_btnPreview_Click(object sender, RoutedEventArgs e)
        {
            if (ADP_cbObjectType.SelectedIndex < 0)
                return;
            if (String.IsNullOrEmpty(getTestValues(ADP_txtLocation.Text)))
                return;

            ADP_lbxPreview.Items.Clear();

            // Example: a selected value "user" gives the filter "(objectClass=user)".
            var nFilter = string.Format("(objectClass={0})", ADP_cbObjectType.SelectedValue.ToString());
            List<string> previewResult = ServiceInterface.PreviewADValues(getTestValues(ADP_txtLocation.Text), nFilter, "");
            foreach (var previewResult_loopVar in previewResult)
            {
                ADP_lbxPreview.Items.Add(previewResult_loopVar);
            }
        }

        /// <summary>
        /// Same preview for the advanced mode, using the selected domain row's Value. A missing
        /// selection or an empty Value stops it before the list is cleared.
        /// </summary>
        private void ADP_Av_btnPreview_Click(object sender, RoutedEventArgs e)
        {
            if (ADP_Adv_cbObjectType.SelectedIndex < 0)
                return;
            if (ADP_Adv_lvwDomains.SelectedItem == null || String.IsNullOrEmpty((ADP_Adv_lvwDomains.SelectedItem as ADPDomainItem).Value))
                return;
            ADP_Adv_lbxPreview.Items.Clear();

            var nFilter = string.Format("(objectClass={0})", ADP_Adv_cbObjectType.SelectedValue.ToString());
            List<string> previewResult = ServiceInterface.PreviewADValues(getTestValues((ADP_Adv_lvwDomains.SelectedItem as ADPDomainItem).Value), nFilter, "");
            foreach (var previewResult_loopVar in previewResult)
            {
                ADP_Adv_lbxPreview.Items.Add(previewResult_loopVar);
            }
        }

        /// <summary>
        /// Both text boxes must be non-empty; unlike the custom list checks, whitespace is accepted
        /// here.
        /// </summary>
        private void ADP_Adv_btnAdd_Click(object sender, RoutedEventArgs e)
        {
            if (String.IsNullOrEmpty(ADP_Adv_txtDisp.Text))
                return;
            if (String.IsNullOrEmpty(ADP_Adv_txtValue.Text))
                return;
            ADPDomainItem itm = new ADPDomainItem();
            itm.Display = ADP_Adv_txtDisp.Text;
            itm.Value = ADP_Adv_txtValue.Text;
            ADP_Adv_lvwDomains.Items.Add(itm);

            ADP_Adv_txtDisp.Text = "";
            ADP_Adv_txtValue.Text = "";

            ADP_Adv_txtDisp.Focus();
        }

        /// <summary>
        /// Moves the row back into the text boxes and removes it from the list. The change is
        /// stored only when Add is clicked again; leaving it unsaved drops the row.
        /// </summary>
        private void ADP_Adv_btnEdit_Click(object sender, RoutedEventArgs e)
        {
            if (ADP_Adv_lvwDomains.SelectedIndex < 0)
                return;
            ADPDomainItem itm = ADP_Adv_lvwDomains.SelectedItem as ADPDomainItem;
            ADP_Adv_txtDisp.Text = itm.Display;
            ADP_Adv_txtValue.Text = itm.Value;
            ADP_Adv_lvwDomains.Items.Remove(itm);

            ADP_Adv_txtDisp.Focus();
        }

        private void ADP_Adv_btnRemove_Click(object sender, RoutedEventArgs e)
        {
            ADP_Adv_lvwDomains.Items.Remove(ADP_Adv_lvwDomains.SelectedItem);
        }

        /// <summary>
        /// Makes the selected row the only default: all flags are cleared first, then the selected
        /// one is set.
        /// </summary>
        private void ADP_Adv_btnSetDefault_Click(object sender, RoutedEventArgs e)
        {
            if (ADP_Adv_lvwDomains.SelectedIndex < 0)
                return;

            foreach (var item in ADP_Adv_lvwDomains.Items)
                (item as ADPDomainItem).IsDefault = false;

            (ADP_Adv_lvwDomains.SelectedItem as ADPDomainItem).IsDefault = true;
            // Refresh rebuilds the list view so the changed IsDefault values are shown.
            ADP_Adv_lvwDomains.Items.Refresh();
        }


        /// <summary>
        /// Same checks as CB_BrowseAD, except that the chosen path is passed through getTestValues
        /// before it fills ADP_txtLocation.
        /// </summary>
        private void ADP_btnBrowseOU_Click(object sender, RoutedEventArgs e)
        {
            dlgChooseDomain Dialog = new dlgChooseDomain(false);
            Dialog.ShowDialog();

            if (Dialog.DialogResult == null || Dialog.DialogResult.Value == false)
                return;

            AdministrationService.ADDomain selectedDomain = ServiceInterface.GetLDAPValue(Dialog.selectedDomain);

            string port = "636";
            string server = selectedDomain.LDAP.ToLower().Replace("ldap://", "");
            if (selectedDomain.UseSSL && server.Contains(":"))
            {
                port = server.Split(':').Last();
                if (port.Contains('/'))
                {
                    int extraIndex = port.IndexOf("/");
                    if (extraIndex > 0)
                        port = port.Substring(0, extraIndex);
                }
            }

            server = server.Replace(":" + port, "");


            var finalUser = selectedDomain.Username.Split('\\').Last();
            if (!ServiceInterface.TestLDAPConnection(finalUser, selectedDomain.Password, selectedDomain.FQDN, server, Convert.ToInt32(port), selectedDomain.UseSSL))
            {
                MessageBox.Show(LMC.Word["MG73", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            dlgADPicker Dialog2 = new dlgADPicker(ServiceInterface.GetLDAPValue(Dialog.selectedDomain));
            bool? dr = Dialog2.ShowDialog();
            if (dr.HasValue && dr.Value)
            {
                CustomDirectoryEntry entry = Dialog2.DirectoryEntryResult;

                ADP_txtLocation.Text = getTestValues(entry.Path);
            }
        }

        #endregion

        #region Old VMWare

        /// <summary>
        /// Builds "http(s)://server/sdk" from the form, appends ":port" when a port is given, and
        /// reports the result through VMP_ValidateConnection.
        /// </summary>
        private void VMP_btnTestConnection_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(VMP_txtServer.Text))
            {
                MessageBox.Show(LMC.Word["MG74", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
                // An empty server reports (false, false). Once a test has run, the first argument
                // is true and the second carries the outcome.
                VMP_ValidateConnection(false, false);
                return;
            }
            string sProtocol, sUrl, sUser, sPass;
            if ((bool)VMP_rbHTTP.IsChecked)
                sProtocol = "http";
            else
                sProtocol = "https";
            sUrl = sProtocol + "://" + getTestValues(VMP_txtServer.Text) + "/sdk";

            if (!string.IsNullOrEmpty(VMP_txtPort.Text))
                sUrl = sUrl + ":" + getTestValues(VMP_txtPort.Text);

            sUser = getTestValues(VMP_txtUser.Text);
            sPass = getTestValues(VMP_txtPass.Password);

            try
            {
                // The password is encrypted before it is sent. Any exception from the test is
                // logged and shown as a failed connection.
                VMP_ValidateConnection(true, ServiceInterface.TestVMConnection(sUrl, sUser, ServiceInterface.EncryptString(sPass)));
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "VMP_btnTestConnection_Click");
                VMP_ValidateConnection(true, false);
            }
        }

        // VMP_sUrl, VMP_sUser and VMP_sPass stand in Bramelia/Administrator/Dialogs/dlgEditParameters.xaml.cs.

        private void VMP_btnGetVMList_Click(object sender, RoutedEventArgs e)
        {
            // Here the protocol comes from VMP_rbSecHTTP: checked means https, unchecked means
            // http.
            string sProtocol, sUrl, sUser, sPass;
            if ((bool)VMP_rbSecHTTP.IsChecked)
                sProtocol = "https";
            else
                sProtocol = "http";
            sUrl = sProtocol + "://" + getTestValues(VMP_txtServer.Text) + "/sdk";
            if (!string.IsNullOrEmpty(VMP_txtPort.Text))
                sUrl = sUrl + ":" + getTestValues(VMP_txtPort.Text);
            sUser = getTestValues(VMP_txtUser.Text);

            // These fields are saved before the list loads, because setting SelectedIndex below
            // fires VMP_cmbVMList_SelectionChanged, which needs them to fetch attributes.
            VMP_sUrl = sUrl;
            VMP_sUser = sUser;
            VMP_sPass = ServiceInterface.EncryptString(getTestValues(VMP_txtPass.Password));

            List<VMItem> CynoTec;
            // With VM_FullPath checked, the folder text goes in as a full path and the folder
            // argument is empty; otherwise it goes in as the folder and the path is empty.
            if ((bool)VM_FullPath.IsChecked)
                CynoTec = ServiceInterface.GetVMList(sUrl, sUser, ServiceInterface.EncryptString(getTestValues(VMP_txtPass.Password)), string.Empty, getTestValues(VMP_txtFolderOrPath.Text), (bool)VMP_chkRecursive.IsChecked, (bool)VMP_chkTemplates.IsChecked);
            else
                CynoTec = ServiceInterface.GetVMList(sUrl, sUser, ServiceInterface.EncryptString(getTestValues(VMP_txtPass.Password)), getTestValues(VMP_txtFolderOrPath.Text), string.Empty, (bool)VMP_chkRecursive.IsChecked, (bool)VMP_chkTemplates.IsChecked);

            VMP_cmbVMList.ItemsSource = CynoTec;
            VMP_cmbVMList.DisplayMemberPath = "Name";

            // The attribute fields are shown and the first VM is selected only when at least one
            // VM came back; an empty list leaves them as they were.
            if (CynoTec.Count > 0)
            {
                this.lblAttr.Visibility = System.Windows.Visibility.Visible;
                VMP_txtTemplateAttributes.Visibility = System.Windows.Visibility.Visible;
                label14.Visibility = System.Windows.Visibility.Visible;
                VMP_txtVMAttr.Visibility = System.Windows.Visibility.Visible;
                VMP_cmbVMList.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Only digit keys on the main row or the keypad, and Space, get through; every other key
        /// is marked handled and the text box ignores it.
        /// </summary>
        private void VMP_txtPort_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            e.Handled = true;
            if (e.Key <= Key.NumPad9 && e.Key >= Key.NumPad0)
                e.Handled = false;
            if (e.Key <= Key.D9 && e.Key >= Key.D0)
                e.Handled = false;
            if (e.Key.Equals(Key.Space))
                e.Handled = false;
        }

        /// <summary>
        /// Validates the port on every change. A value above 65535, a leading zero or text that
        /// cannot be parsed clears the box and shows an error.
        /// </summary>
        private void VMP_txtPort_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                var finalStr = getTestValues(VMP_txtPort.Text);
                // Parses only so that bad text throws early. For example, "80 80" throws
                // FormatException and "99999999999" throws OverflowException, and both land in the
                // catch.
                if (finalStr != "") { Convert.ToInt32(finalStr); }

                // Example: "70000" parses but exceeds 65535, so the box is cleared.
                if (finalStr != "" && Convert.ToInt32(finalStr) > 65535)
                {
                    MessageBox.Show(LMC.Word["MG75", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
                    // Clearing the text fires this handler again with an empty string, which
                    // passes every check.
                    VMP_txtPort.Text = "";
                    VMP_txtPort.Focus();
                    VMP_txtPort.SelectAll();
                }
                // The leading-zero check reads the raw text, so "0" and "080" are both rejected.
                if (VMP_txtPort.Text != "" && VMP_txtPort.Text[0] == '0')
                {
                    MessageBox.Show(LMC.Word["MG76", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
                    VMP_txtPort.Text = "";
                    VMP_txtPort.Focus();
                    VMP_txtPort.SelectAll();
                }
            }
            catch (Exception exc)
            {
                Logging.LogException(exc, "VMP_txtPort_TextChanged");
                MessageBox.Show(LMC.Word["MG77", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
                VMP_txtPort.Text = "";
                VMP_txtPort.Focus();
                VMP_txtPort.SelectAll();
            }
        }

        /// <summary>
        /// Fills the attribute box for the chosen VM using the connection saved by
        /// VMP_btnGetVMList. Without a selection, or without a saved URL, user and password, the
        /// box is emptied.
        /// </summary>
        private void VMP_cmbVMList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (VMP_cmbVMList.SelectedIndex < 0)
            {
                VMP_txtTemplateAttributes.Text = "";
                return;
            }
            if (string.IsNullOrEmpty(VMP_sUrl) || string.IsNullOrEmpty(VMP_sUser) || string.IsNullOrEmpty(VMP_sPass))
            {
                VMP_txtTemplateAttributes.Text = "";
                return;
            }

            if (VMP_cmbVMList.SelectedItem is VMItem)
            {
                VMItem itm = VMP_cmbVMList.SelectedItem as VMItem;
                var attrs = ServiceInterface.GetVMAttributeList(VMP_sUrl, VMP_sUser, VMP_sPass, itm.Id);
                string res = "";
                foreach (var item in attrs)
                {
                    // Every attribute is followed by ", ", so ["a","b"] becomes "a, b, ".
                    res += item + ", ";
                }
                VMP_txtTemplateAttributes.Text = res;
            }
        }

        #endregion

        #region New VMWare HP Picker

        /// <summary>
        /// Empties the datacenter list by giving it a new empty source, and clears the chosen
        /// datacenter text.
        /// </summary>
        private void btn_clearDatacenters_Clicked(object sender, RoutedEventArgs e)
        {
            VMwareHP_cmbDatacenters.ItemsSource = new List<string>();
            txt_SelectedDatacenter.Text = "";
        }

        private void btn_hostPickerHelp_Click(object sender, RoutedEventArgs e)
        {
            MessageBox.Show(LMC.Word["MG315", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["help", LMC.TranslateTypes.UpperFirstLetters],
                MessageBoxButton.OK, MessageBoxImage.Question);
        }

        /// <summary>
        /// Runs the same connection test as the old VMware section, but reads the VMwareHP_ fields.
        /// It reports through the same VMP_ValidateConnection, so both sections share one result
        /// display.
        /// </summary>
        private void VMwareHP_btnTestConnection_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(VMwareHP_txtServer.Text))
            {
                MessageBox.Show(LMC.Phrase["Please enter a valid server"], "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                VMP_ValidateConnection(false, false);
                return;
            }
            string sProtocol, sUrl, sUser, sPass;
            if ((bool)VMwareHP_rbHTTP.IsChecked)
                sProtocol = "http";
            else
                sProtocol = "https";
            sUrl = sProtocol + "://" + getTestValues(VMwareHP_txtServer.Text) + "/sdk";

            if (!string.IsNullOrEmpty(VMwareHP_txtPort.Text))
                sUrl = sUrl + ":" + getTestValues(VMwareHP_txtPort.Text);

            sUser = getTestValues(VMwareHP_txtUser.Text);
            sPass = getTestValues(VMwareHP_txtPass.Password);

            try
            {
                VMP_ValidateConnection(true, ServiceInterface.TestVMConnection(sUrl, sUser, ServiceInterface.EncryptString(sPass)));
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "VMwareHP_btnTestConnection_Click");
                VMP_ValidateConnection(true, false);
            }
        } 
        #endregion
    }
}
