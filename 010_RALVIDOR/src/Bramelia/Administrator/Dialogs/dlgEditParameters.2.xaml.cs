/*
 * Event handlers for the parameter-editing dialog. Text-change handlers scan filter, attribute and
 * script fields for %name% tokens that match the selected parameter's dependencies, and disable
 * the matching read-only and hidden checkboxes when one is found. Click handlers run Hyper-V,
 * XenServer, WMI and SSH connection or query tests through ServiceInterface, and fill VM combo
 * boxes. GotFocus handlers record the last input in the shared fields txtSelectedTextBox,
 * pwdSelectedTextBox and txtSelectedEditor, which the insert-global-variable button then reads in
 * that order. An SSH connection test must succeed and set _sshClientConnected before the SSH query
 * test runs anything.
 */
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls;
using Newtonsoft.Json;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
	public partial class dlgEditParameters : MetroWindow, INotifyPropertyChanged
    {
        private void txtADFilterChanged(object sender, TextChangedEventArgs e)
        {
            // The lazy pattern takes the shortest span between two percent signs, and the matches
            // do not overlap. For example, "%a%b%c%" yields "%a%" and "%c%"; the "b" between them
            // is skipped.
            string pattern = "%(.*?)%";
            var allMatches = Regex.Matches(ATB_txtADFilter.Text, pattern);
            var groupList = new List<string>();
            bool _bvalidate = false;

            if (allMatches != null)
            {
                foreach (var matchItem in allMatches)
                {
                    // Removing every percent sign turns a match such as "%dept%" into "dept" for
                    // comparison with dependency values. A global-variable token "%#X#%" becomes
                    // "#X#", so it only counts if a dependency value is exactly that.
                    var itemProperties = matchItem.ToString().Replace("%", "");

                    // Any single match against any DependsOn value sets the flag. Later matches
                    // cannot clear it again.
                    foreach (var item in selectedParameter.DependsOn)
                        if (item.Value == itemProperties)
                            _bvalidate = true;
                }
            }

            if (_bvalidate)
            {
                ATB_chkADReadOnly.IsEnabled = false;
                ATB_chkADHidden.IsEnabled = false;
            }
            else
            {
                // The checkboxes are shared with ATB_txtADAttribTextChanged. They are re-enabled
                // only if the attribute field has no dependency reference either, so a reference
                // in either field keeps them locked.
                if (!isParamATBAttrib)
                {
                    ATB_chkADReadOnly.IsEnabled = true;
                    ATB_chkADHidden.IsEnabled = true;
                }
            }

            // Stored so that ATB_txtADAttribTextChanged can tell whether this field still holds a
            // dependency reference before it re-enables the shared checkboxes.
            isParamATB = _bvalidate;
        }

        private void ATB_txtScript_TextChanged(object sender, EventArgs e)
        {
            // Same %name% dependency scan as the AD filter, applied to the script text.
            string pattern = "%(.*?)%";
            var allMatches = Regex.Matches(ATB_txtScript.Text, pattern);
            var groupList = new List<string>();
            var _bvalidate = false;

            if (allMatches != null)
            {
                foreach (var matchItem in allMatches)
                {
                    var itemProperties = matchItem.ToString().Replace("%", "");

                    foreach (var item in selectedParameter.DependsOn)
                        if (item.Value == itemProperties)
                            _bvalidate = true;
                }
            }

            if (_bvalidate)
            {
                ATB_chkPSReadOnly.IsEnabled = false;
                ATB_chkPSHidden.IsEnabled = false;
            }
            else
            {
                // No other field shares these checkboxes, so they are re-enabled as soon as the
                // script no longer references a dependency.
                ATB_chkPSReadOnly.IsEnabled = true;
                ATB_chkPSHidden.IsEnabled = true;
            }
        }

        private void ATB_txtADAttribTextChanged(object sender, TextChangedEventArgs e)
        {
            string pattern = "%(.*?)%";
            var allMatches = Regex.Matches(ATB_txtADAttrib.Text, pattern);
            var groupList = new List<string>();
            var _bvalidate = false;

            if (allMatches != null)
            {
                foreach (var matchItem in allMatches)
                {
                    // A match such as "%ou%" is compared as "ou" against each DependsOn value.
                    var itemProperties = matchItem.ToString().Replace("%", "");

                    foreach (var item in selectedParameter.DependsOn)
                        if (item.Value == itemProperties)
                            _bvalidate = true;
                }
            }

            if (_bvalidate)
            {
                ATB_chkADReadOnly.IsEnabled = false;
                ATB_chkADHidden.IsEnabled = false;
            }
            else
            {
                // This mirrors txtADFilterChanged. The filter field's flag must also be clear
                // before the checkboxes are unlocked.
                if (!isParamATB)
                {
                    ATB_chkADReadOnly.IsEnabled = true;
                    ATB_chkADHidden.IsEnabled = true;
                }
            }

            // Read by txtADFilterChanged before it re-enables the same checkboxes.
            isParamATBAttrib = _bvalidate;
        }

        #region Hyperv serivces

        private void VMPHV_btnTestConnection_Click(object sender, RoutedEventArgs e)
        {
            // An empty server field stops the test before any call. VMP_ValidateConnection is then
            // called with false as its first argument, unlike the other outcomes below.
            if (string.IsNullOrEmpty(VMP_txtServerHV.Text)) 
            {
				MessageBox.Show(LMC.Word["MG78", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
				VMP_ValidateConnection(false, false);
				return;
			}
			// Builds a WMI scope path, e.g. server "hv01" gives \\hv01\root\virtualization\v2.
			string targetURI = @"\\" + getTestValues(VMP_txtServerHV.Text) + @"\root\virtualization\v2";
			try
			{
				// The password is encrypted with ServiceInterface.EncryptString before it is sent.
				// The Boolean returned by the service becomes the second argument.
				VMP_ValidateConnection(true, ServiceInterface.TestVMHVConnection(targetURI, getTestValues(VMP_txtUserHV.Text), ServiceInterface.EncryptString(getTestValues(VMP_txtPassHV.Password))));
			}
			catch (Exception ex)
			{
				// Any exception is logged under this handler's name and reported as a failed
				// connection, not rethrown.
				RALVIDOR.Flowster.Administrator.Classes.Logging.LogException(ex, "VMPHV_btnTestConnection_Click");
				VMP_ValidateConnection(true, false);
			}
		}

        #endregion

        #region Xenserver services

        private void VMP_btnTestConnection_ClickXEN(object sender, RoutedEventArgs e)
        {
            // As in the Hyper-V test, a missing server name shows the localized error and skips
            // the call.
            if (string.IsNullOrEmpty(VMP_txtServerXD.Text))
            {
                MessageBox.Show(LMC.Word["MG78", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
                VMP_ValidateConnection(false, false);
                return;
            }

            string protocol;
            if (VMP_rbHTTP.IsChecked == true)
                protocol = "http";
            else
                protocol = "https";
            string targetURImask = @protocol + "://" + getTestValues(VMP_txtServerXD.Text) + "/sdk";
            if (!string.IsNullOrEmpty(VMP_txtPortXD.Text))
            { targetURImask = targetURImask + ":" + getTestValues(VMP_txtPortXD.Text); }
            try
            {
                // The port text goes through Convert.ToInt32, so text that is not a number throws
                // here. The catch below then reports a failed connection.
                VMP_ValidateConnection(true, ServiceInterface.TestVMXenConnection(getTestValues(VMP_txtServerXD.Text), Convert.ToInt32(getTestValues(VMP_txtPortXD.Text)), getTestValues(VMP_txtUserXD.Text), getTestValues(VMP_txtPassXD.Password)));
            }
            catch (Exception ex)
            {
                // Failures are logged and shown as an unsuccessful test rather than propagating
                // out of the click handler.
                RALVIDOR.Flowster.Administrator.Classes.Logging.LogException(ex, "VMP_btnTestConnection_ClickXEN");
                VMP_ValidateConnection(true, false);
            }
        }

        private void VMP_btnGetVMListXEN_Click(object sender, RoutedEventArgs e)
        {
            // The user name and the encrypted password are kept in the VMP_sUser and VMP_sPass
            // fields as well as being used for this call.
            string sUser = getTestValues(VMP_txtUserXD.Text);
            VMP_sUser = sUser;
            VMP_sPass = ServiceInterface.EncryptString(getTestValues(VMP_txtPassXD.Password));
            string sPort = getTestValues(VMP_txtPortXD.Text);
            // The port is converted with Convert.ToInt32 and there is no try/catch in this
            // handler. A conversion or service exception therefore leaves the click handler.
            List<VMItem> VMList = ServiceInterface.GetVMXENList(getTestValues(VMP_txtServerXD.Text), sUser, VMP_sPass, Convert.ToInt32(sPort), getTestValues(VMP_txtFolderOrPathXD.Text), string.Empty, true, true);
            VMP_cmbVMListXD.ItemsSource = VMList; VMP_cmbVMListXD.DisplayMemberPath = "Name";
            // Preselects the first VM only when the service returned at least one; an empty list
            // leaves the combo with no selection.
            if (VMList.Count > 0) { VMP_cmbVMListXD.SelectedIndex = 0; }
        }

        #endregion

        #region Hyperv services

        private void VMP_btnGetVMListHV_Click(object sender, RoutedEventArgs e)
        {
            // The user and encrypted password are stored in the same VMP_sUser and VMP_sPass
            // fields that the XenServer list handler writes.
            string sUser = getTestValues(VMP_txtUserHV.Text);
            VMP_sUser = sUser;
            VMP_sPass = ServiceInterface.EncryptString(getTestValues(VMP_txtPassHV.Password));
            List<VMItem> VMList = new List<VMItem>();
            // Same \\server\root\virtualization\v2 scope as the Hyper-V connection test. The
            // assembled path is passed through getTestValues once more on the next line.
            string scope = @"\\" + getTestValues(VMP_txtServerHV.Text) + @"\root\virtualization\v2";
            VMList = ServiceInterface.GetVMHVList(getTestValues(scope), sUser, ServiceInterface.EncryptString(getTestValues(VMP_txtPassHV.Password)), "", string.Empty, true, true);
            // Items are shown by their Name property, and the first is selected when the list is
            // not empty.
            VMP_cmbVMListHV.ItemsSource = VMList; VMP_cmbVMListHV.DisplayMemberPath = "Name";
            if (VMList.Count > 0) { VMP_cmbVMListHV.SelectedIndex = 0; }
        }

        #endregion

        #region Test WMI Query

        private void CB_btnTestWMIQuery_Click(object sender, RoutedEventArgs e)
        {
            // Cleared first so that repeated tests show only the latest query's rows.
            CB_lbxWMI.Items.Clear();
            // The user, password, machine and query fields are each passed through getTestValues
            // before the call.
            var WMIResult = ServiceInterface.EvaluateWMIQueryToList(getTestValues(CB_txtWMIUser.Text), getTestValues(CB_txtWMIPass.Password), getTestValues(CB_txtWMIMachine.Text), getTestValues(CB_txtWMIQuery.Text));
            foreach (var item in WMIResult)
            { CB_lbxWMI.Items.Add(item); }
        }

        private void btnConnectionWMIHint_Click(object sender, RoutedEventArgs e)
        {
            MessageBox.Show(LMC.Word["MG79", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["info", LMC.TranslateTypes.UpperFirstLetters]);
        }
        #endregion

        #region insert GV

        # region tabsControl SelectedIndexChanged

        private void tabControlVariables_selectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Exactly one insert button is shown for the active tab. Hidden keeps its layout
            // space, and if neither tab is selected both keep their current state.
            if (tabItemGV.IsSelected)
            {
                btnInsertDependency.Visibility = Visibility.Hidden;
                btnInsertGlobalVariable.Visibility = System.Windows.Visibility.Visible;
            }
            if (tabItemDependencies.IsSelected)
            {
                btnInsertDependency.Visibility = Visibility.Visible;
                btnInsertGlobalVariable.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        #endregion

        /// <summary>
        /// Inserts a global-variable token into the field that last took focus. It checks the text
        /// box first, then the password box, then the script editor. A variable becomes "%#Name#%"
        /// and an attribute becomes "%#Variable.Attribute#%".
        /// </summary>
        private void btnInsertGlobalVariable_Click(object sender, RoutedEventArgs e)
        {
            //When there is a textBox its text is inserted in it
            if (txtSelectedTextBox != null)
            {
                //TextBox selected is a global variable
                if (treeGlobalVariables.SelectedItem is CVariable)
                {
                    // Splits at the caret so the token lands where the user was typing. For
                    // example, text "abc" with the caret at 1 and variable "Host" becomes
                    // "a%#Host#%bc".
                    string textBeforeSelection = txtSelectedTextBox.Text.Substring(0, txtSelectedTextBox.SelectionStart);
                    string textAfterSelection = txtSelectedTextBox.Text.Substring(txtSelectedTextBox.SelectionStart, txtSelectedTextBox.Text.Length - txtSelectedTextBox.SelectionStart);
                    var globalVariableTreeSelection = treeGlobalVariables.SelectedItem as CVariable;
                    txtSelectedTextBox.Text = textBeforeSelection + "%#" + globalVariableTreeSelection.Name.ToString() + "#%" + textAfterSelection;

                    //left panel button disabled
                    EnableInsertDependecyButtons(false);
                    // Returns so that a recorded password box or editor target is not also filled
                    // by the same click.
                    return;
                }
                //TextBox selected is a global variable attribute
                else if (treeGlobalVariables.SelectedItem is VariableAttribute)
                {
                    string textBeforeSelection = txtSelectedTextBox.Text.Substring(0, txtSelectedTextBox.SelectionStart);
                    string textAfterSelection = txtSelectedTextBox.Text.Substring(txtSelectedTextBox.SelectionStart, txtSelectedTextBox.Text.Length - txtSelectedTextBox.SelectionStart);
                    var globalVariableTreeSelection = treeGlobalVariables.SelectedItem as VariableAttribute;
                    // An attribute node holds only its parent's ID, so the variable is fetched to
                    // build the "Variable.Attribute" name.
                    var globalVariable = ServiceInterface.GetVariable(globalVariableTreeSelection.ID_GV_Variable);
                    txtSelectedTextBox.Text = textBeforeSelection + "%#" + globalVariable.Name + "." + globalVariableTreeSelection.Name + "#%" + textAfterSelection;

                    //left panel button disabled
                    EnableInsertDependecyButtons(false);
                    return;
                }
            }
            // Reached when no text box is recorded, or when the tree selection is neither a
            // variable nor an attribute.
            if (pwdSelectedTextBox != null)
            {
                if (treeGlobalVariables.SelectedItem is CVariable)
                {
                    var globalVariableTreeSelection = treeGlobalVariables.SelectedItem as CVariable;
                    // A PasswordBox exposes no caret position here, so the whole password is
                    // replaced by the token.
                    pwdSelectedTextBox.Password = "%#" + globalVariableTreeSelection.Name + "#%";

                    //left panel button disabled
                    EnableInsertDependecyButtons(false);
                    // The password target is cleared after one insert, so that box must get focus
                    // again before another insert. The text box target, by contrast, is kept.
                    pwdSelectedTextBox = null;
                    return;
                }
                else if (treeGlobalVariables.SelectedItem is VariableAttribute)
                {
                    var globalVariableTreeSelection = treeGlobalVariables.SelectedItem as VariableAttribute;
                    var globalVariable = ServiceInterface.GetVariable(globalVariableTreeSelection.ID_GV_Variable);
                    pwdSelectedTextBox.Password = "%#" + globalVariable.Name + "." + globalVariableTreeSelection.Name + "#%";

                    //left panel button disabled
                    EnableInsertDependecyButtons(false);
                    pwdSelectedTextBox = null;
                    return;
                }
            }
            // Reached only when neither of the earlier targets took the insert;
            // ATB_txtSSHQuery_GotFocus clears both so the editor gets it.
            if (txtSelectedEditor != null)
            {
                if (treeGlobalVariables.SelectedItem is CVariable)
                {
                    // Same caret split as the text box branch, applied to the SSH query editor.
                    string textBeforeSelection = txtSelectedEditor.Text.Substring(0, txtSelectedEditor.SelectionStart);
                    string textAfterSelection = txtSelectedEditor.Text.Substring(txtSelectedEditor.SelectionStart, txtSelectedEditor.Text.Length - txtSelectedEditor.SelectionStart);
                    var globalVariableTreeSelection = treeGlobalVariables.SelectedItem as CVariable;
                    txtSelectedEditor.Text = textBeforeSelection + "%#" + globalVariableTreeSelection.Name + "#%" + textAfterSelection;
                    
                    //left panel button disabled
                    EnableInsertDependecyButtons(false);
                    // There is no return here because this is the last branch; clearing the editor
                    // target needs a refocus before the next insert.
                    txtSelectedEditor = null;
                }
                //TextBox selected is a global variable attribute
                else if (treeGlobalVariables.SelectedItem is VariableAttribute)
                {
                    string textBeforeSelection = txtSelectedEditor.Text.Substring(0, txtSelectedEditor.SelectionStart);
                    string textAfterSelection = txtSelectedEditor.Text.Substring(txtSelectedEditor.SelectionStart, txtSelectedEditor.Text.Length - txtSelectedEditor.SelectionStart);
                    var globalVariableTreeSelection = treeGlobalVariables.SelectedItem as VariableAttribute;
                    // The attribute's parent variable is looked up by ID, as in the text box
                    // branch.
                    var globalVariable = ServiceInterface.GetVariable(globalVariableTreeSelection.ID_GV_Variable);
                    txtSelectedEditor.Text = textBeforeSelection + "%#" + globalVariable.Name + "." + globalVariableTreeSelection.Name + "#%" + textAfterSelection;

                    //left panel button disabled
                    EnableInsertDependecyButtons(false);
                    txtSelectedEditor = null;
                }
            }
        }
        #endregion

        # region TextBox_GotFocus Managment

        //Get focus for left panel buttons

        private void treeGlobalVariables_GotFocus(object sender, RoutedEventArgs e)
        {
            // Clicking into the tree moves focus away from the recorded field. The buttons are
            // re-enabled while the recorded target is kept. Handled stops the routed GotFocus
            // event from bubbling further up.
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        //Button insert GV
        private void btnInsertGlobalVariable_GotFocus(object sender, RoutedEventArgs e)
        {
            // Focusing the insert button itself also keeps it enabled, so the click that follows
            // still reaches btnInsertGlobalVariable_Click.
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }
        
        //Get focus for Password and Texboxs

        private void PB_passPassword_GotFocus(object sender, RoutedEventArgs e)
        {
            // A password target clears the text box target, because the insert handler checks the
            // text box first and would otherwise write there instead.
            pwdSelectedTextBox = PB_passPassword;
            txtSelectedTextBox = null;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void PB_passConfirm_GotFocus(object sender, RoutedEventArgs e)
        {
            // Same pattern: record this password box, drop any text box target, enable the insert
            // buttons, and stop the event from bubbling.
            pwdSelectedTextBox = PB_passConfirm;
            txtSelectedTextBox = null;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void VMP_txtPass_GotFocus(object sender, RoutedEventArgs e)
        {
            pwdSelectedTextBox = VMP_txtPass;
            txtSelectedTextBox = null;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void VMwareHP_txtPass_GotFocus(object sender, RoutedEventArgs e)
        {
            pwdSelectedTextBox = VMwareHP_txtPass;
            txtSelectedTextBox = null;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void VMP_txtPassHV_GotFocus(object sender, RoutedEventArgs e)
        {
            pwdSelectedTextBox = VMP_txtPassHV;
            txtSelectedTextBox = null;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void VMP_txtPassXD_GotFocus(object sender, RoutedEventArgs e)
        {
            pwdSelectedTextBox = VMP_txtPassXD;
            txtSelectedTextBox = null;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void ATB_txtWMIPass_GotFocus(object sender, RoutedEventArgs e)
        {
            pwdSelectedTextBox = ATB_txtWMIPass;
            txtSelectedTextBox = null;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void CB_txtWMIPass_GotFocus(object sender, RoutedEventArgs e)
        {
            pwdSelectedTextBox = CB_txtWMIPass;
            txtSelectedTextBox = null;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }


        private void VMP_txtServerHV_GotFocus(object sender, RoutedEventArgs e)
        {
            // Text box handlers set only txtSelectedTextBox. Since that target is checked first on
            // insert, it wins over any password or editor target still recorded.
            txtSelectedTextBox = VMP_txtServerHV;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void VMP_txtUserHV_GotFocus(object sender, RoutedEventArgs e)
        {
            txtSelectedTextBox = VMP_txtUserHV;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void VMP_txtServerXD_GotFocus(object sender, RoutedEventArgs e)
        {
            txtSelectedTextBox = VMP_txtServerXD;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void VMP_txtUserXD_GotFocus(object sender, RoutedEventArgs e)
        {
            txtSelectedTextBox = VMP_txtUserXD;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void VMP_txtFolderOrPathXD_GotFocus(object sender, RoutedEventArgs e)
        {
            txtSelectedTextBox = VMP_txtFolderOrPathXD;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void ATB_txtWMIUser_GotFocus(object sender, RoutedEventArgs e)
        {
            txtSelectedTextBox = ATB_txtWMIUser;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void CB_txtWMIUser_GotFocus(object sender, RoutedEventArgs e)
        {
            txtSelectedTextBox = CB_txtWMIUser;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void ATB_txtWMIMachine_GotFocus(object sender, RoutedEventArgs e)
        {
            txtSelectedTextBox = ATB_txtWMIMachine;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void CB_txtWMIMachine_GotFocus(object sender, RoutedEventArgs e)
        {
            txtSelectedTextBox = CB_txtWMIMachine;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void ATB_txSSHUser_GotFocus(object sender, RoutedEventArgs e)
        {
            // The handler's name differs from the field name, but the field recorded is
            // ATB_txtSSHUser.
            txtSelectedTextBox = ATB_txtSSHUser;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void ATB_txtSSHPass_GotFocus(object sender, RoutedEventArgs e)
        {
            pwdSelectedTextBox = ATB_txtSSHPass;
            txtSelectedTextBox = null;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void ATB_txtSSHMachine_GotFocus(object sender, RoutedEventArgs e)
        {
            txtSelectedTextBox = ATB_txtSSHMachine;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        #endregion

        #region Test SSH

        private void btnConnectionSSHHint_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // When _hasCertificate is true, the click does nothing and shows no message.
                if (!_hasCertificate)
                {
                    // The result is stored in the shared _sshClientConnected flag.
                    // ATB_btnTestSSHQuery_Click checks this flag before running a query.
                    _sshClientConnected = ServiceInterface.SSHConnect(getTestValues(ATB_txtSSHMachine.Text), getTestValues(ATB_txtSSHUser.Text), getTestValues(ATB_txtSSHPass.Password), isTxtKeyboardInteractive);
                    if (_sshClientConnected)
                    {
                        System.Windows.MessageBox.Show(LMC.Word["MG80", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["info", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                    else
                        System.Windows.MessageBox.Show(LMC.Word["MG81", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            catch 
            {
                // Any exception from reading fields or connecting shows the localized MG82 error.
                // _sshClientConnected keeps whatever value it had before the call.
                System.Windows.MessageBox.Show(LMC.Word["MG82", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }


        private void btnCOMBOOConnectionSSHHint_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Guarded by _hasCertificate1, and it uses the combo-box SSH fields but writes the
                // same _sshClientConnected flag as the other SSH tests.
                if (!_hasCertificate1)
                {
                    _sshClientConnected = ServiceInterface.SSHConnect(getTestValues(CB_txtSSHMachine.Text), getTestValues(CB_txtSSHUser.Text), getTestValues(CB_txtSSHPass.Password), isCBKeyboardInteractive);
                    if (_sshClientConnected)
                    {
                        System.Windows.MessageBox.Show(LMC.Word["MG80", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["info", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                    else
                        System.Windows.MessageBox.Show(LMC.Word["MG81", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            catch
            {
                System.Windows.MessageBox.Show(LMC.Word["MG82", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void btnSSHConnectionSSHHint_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Guarded by _hasCertificate2. It reads the ADUS_ SSH fields and passes
                // isCBKeyboardInteractive for the interactive-login option.
                if (!_hasCertificate2)
                {
                    _sshClientConnected = ServiceInterface.SSHConnect(getTestValues(ADUS_txtSSHMachine.Text), getTestValues(ADUS_txtSSHUser.Text), getTestValues(ADUS_txtSSHPass.Password), isCBKeyboardInteractive);
                    if (_sshClientConnected)
                    {
                        System.Windows.MessageBox.Show(LMC.Word["MG80", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["info", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                    else
                        System.Windows.MessageBox.Show(LMC.Word["MG81", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            catch
            {
                System.Windows.MessageBox.Show(LMC.Word["MG82", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void btnSSHHint_Click(object sender, RoutedEventArgs e)
        {
            // Opens the SSH help window modally, so this handler returns only after that window is
            // closed.
            Window m_OBjShowSSH = new RALVIDOR.Flowster.Administrator.HelpWindows.hlpSSHCombo();
            m_OBjShowSSH.ShowDialog();
        }

        /// <summary>
        /// Rewrites the file in place, dropping each CR that is directly followed by LF. A lone CR
        /// is kept. For example, bytes 61 0D 0A 62 ("a", CR, LF, "b") become 61 0A 62.
        /// </summary>
        void Dos2Unix(string fileName)
        {
            //read all the data from input file
            byte[] data = File.ReadAllBytes(fileName);

            //overwrite file content
            using (FileStream file = File.OpenWrite(fileName))
            {
                BinaryWriter writer = new BinaryWriter(file);
                // pos is the start of the next block to copy. search is where the next IndexOf
                // scan for a CR begins.
                int pos = 0;
                int pos2;
                int search = 0;
                do
                {
                    //read from data binary arry searching for CR-NL pairs
                    pos2 = Array.IndexOf(data, (byte)13, search);
                    // The bounds check keeps a CR in the last byte from indexing past the end of
                    // the array.
                    if ((pos2 >= 0) && (pos2 + 1 < data.Length) && (data[pos2 + 1] == 10))
                    {
                        // Copies everything up to the CR. pos then points at the LF, so the LF is
                        // kept and the CR is skipped.
                        writer.Write(data, pos, pos2 - pos);
                        pos = pos2 + 1;
                    }
                    // When IndexOf returns -1 this value is unused, because the loop condition
                    // ends the scan.
                    search = pos2 + 1;
                } while (pos2 >= 0);
                // Writes the tail after the last removed CR, or the whole file if none was found.
                writer.Write(data, pos, data.Length - pos);
                // OpenWrite does not truncate, so without this the old trailing bytes would stay
                // past the shorter new content. In the example above, the length is cut from 4 to
                // 3.
                file.SetLength(file.Position);
            }

        }

        /// <summary>
        /// Sends a script to the SSH service through a temporary .sh file. Its line endings are
        /// converted to LF, and the file is always removed afterwards. Returns the service result,
        /// or an empty string if any step throws.
        /// </summary>
        string TestSSHCmd(string cmd)
        {
            //string sSCP為測試目錄內的檔案名稱加上日期計算
            string sSCP = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions", "Flowster Studio", "Administrator", "tmp_" + DateTime.Now.ToString("ddMMyyyyhhss") + ".sh");
			if (System.IO.File.Exists(sSCP))
			{
				System.IO.File.Delete(sSCP);
			}

            string autoResult = "";
			try
			{
				System.IO.File.WriteAllText(sSCP, cmd);
				// The text box content carries CRLF line breaks, so they are turned into LF before
				// the script text is read back and sent.
				Dos2Unix(sSCP);
				autoResult = ServiceInterface.EvaluateSSHScript(System.IO.File.ReadAllText(sSCP));
				//刪除sSCP檔案
				System.IO.File.Delete(sSCP);
			}
			catch 
			{
				// Errors are swallowed after cleanup. The caller cannot tell a failure from an
				// empty script output.
				if(System.IO.File.Exists(sSCP))
					System.IO.File.Delete(sSCP);
			}

            return autoResult;
        }

        private void ATB_txtSSHQuery_GotFocus(object sender, RoutedEventArgs e)
        {
            // Both other targets are cleared so the insert handler, which checks the text box and
            // password box first, reaches the editor branch.
            txtSelectedTextBox = null;
            pwdSelectedTextBox = null;
            txtSelectedEditor = ATB_txtSSHQuery;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void ATB_btnTestSSHQuery_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Runs only after one of the SSH connection tests has set _sshClientConnected.
                // Otherwise the click does nothing.
                if (_sshClientConnected)
                {
                    string script = getTestValues(ATB_txtSSHQuery.Text);
                    // The button is disabled for the duration of the synchronous call. Because
                    // TestSSHCmd catches its own exceptions, the re-enable on the next lines is
                    // reached whenever the call starts.
                    ATB_btnTestSSHQuery.IsEnabled = false;
                    var result = TestSSHCmd(script);
                    ATB_btnTestSSHQuery.IsEnabled = true;
                    // The output is shown under a fixed heading followed by a blank line.
                    ATB_txtSSHResult.Text = "SSH script result\r\n\r\n" + result;
                }
            }
            catch
            {
                System.Windows.MessageBox.Show(LMC.Word["MG83", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        #endregion

        #region VSphere

        private void btn_DisplayPropertyHelp_Click(object sender, RoutedEventArgs e)
        {
            // Shows the localized MG84 text under a help caption with a question icon.
            MessageBox.Show(LMC.Word["MG84", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["help", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Question);
        }

        private void ATB_txtPSUser_GotFocus(object sender, RoutedEventArgs e)
        {
            // Records this field for global-variable insertion, like the other text box focus
            // handlers.
            txtSelectedTextBox = ATB_txtPSUser;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void ATB_txtPSPass_GotFocus(object sender, RoutedEventArgs e)
        {
            // Password targets clear txtSelectedTextBox so the insert handler falls through to the
            // password branch.
            pwdSelectedTextBox = ATB_txtPSPass;
            txtSelectedTextBox = null;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void ATB_txtPSMachine_GotFocus(object sender, RoutedEventArgs e)
        {
            txtSelectedTextBox = ATB_txtPSMachine;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void ATB_txtPSUserCombo_GotFocus(object sender, RoutedEventArgs e)
        {
            // The combo variant of the PowerShell user field is handled the same way as
            // ATB_txtPSUser.
            txtSelectedTextBox = ATB_txtPSUserCombo;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void ATB_txtPSPassCombo_GotFocus(object sender, RoutedEventArgs e)
        {
            // Same password-target pattern for the combo PowerShell password.
            pwdSelectedTextBox = ATB_txtPSPassCombo;
            txtSelectedTextBox = null;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void ATB_txtPSMachineCombo_GotFocus(object sender, RoutedEventArgs e)
        {
            txtSelectedTextBox = ATB_txtPSMachineCombo;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void CB_txtSSHUser_GotFocus(object sender, RoutedEventArgs e)
        {
            // Records the combo SSH user field, which btnCOMBOOConnectionSSHHint_Click reads.
            txtSelectedTextBox = CB_txtSSHUser;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void CB_txtSSHPass_GotFocus(object sender, RoutedEventArgs e)
        {
            // The combo SSH password becomes the insertion target, and any text box target is
            // dropped.
            pwdSelectedTextBox = CB_txtSSHPass;
            txtSelectedTextBox = null;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void CB_txtSSHMachine_GotFocus(object sender, RoutedEventArgs e)
        {
            // Records the combo SSH machine field used by the combo connection test.
            txtSelectedTextBox = CB_txtSSHMachine;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }
        #endregion
    }
}
