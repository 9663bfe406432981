/*
 * Edits the settings of one workflow parameter in a window whose tabs each set up one control
 * type, such as a text box, a date picker or a VMware host picker. The port box for the VMware
 * host is checked on each key and on each text change, and the connection fields are turned into a
 * URL and credentials to ask the administration service for datacenters. Focus handlers record
 * which text box or editor is being edited in txtSelectedTextBox, pwdSelectedTextBox and
 * txtSelectedEditor. EnableInsertDependecyButtons reads those fields to decide whether dependency
 * and global-variable insertion is offered, and the insert button writes a %name% token at the
 * caret. The order of parameters within a group is changed by swapping OrderIndex values with a
 * neighbour and saving both through ServiceInterface.
 */
using MahApps.Metro.Controls;
using RALVIDOR.Flowster.Administrator.Classes;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using System.ComponentModel;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgEditParameters.xaml
    /// </summary>
    public partial class dlgEditParameters : MetroWindow, INotifyPropertyChanged
    {
        #region VMware-HP
        /// <summary>
        /// Marks every key as handled first, then clears the flag only for top-row digits, numeric
        /// keypad digits and Space, so any other key is blocked from this box.
        /// </summary>
        private void VMwareHP_txtPort_KeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = true;

            //only allow numbers
            if ((e.Key >= Key.D0 && e.Key <= Key.D9) || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9))
                e.Handled = false;

            //and the space key
            if (e.Key.Equals(Key.Space))
                e.Handled = false;
        }
        /// <summary>
        /// Rejects ports above 65535 and text that starts with '0'. Each rejection shows a message,
        /// empties the box and puts focus back on it. Emptying the box raises TextChanged again,
        /// but empty text passes every check, so the handler does not repeat.
        /// </summary>
        private void VMwareHP_txtPort_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                string sTmpTest = getTestValues(VMwareHP_txtPort.Text);
                // The result is discarded. The call only forces a FormatException or
                // OverflowException for text that is not a whole number or that is too long for an
                // int, which sends control to the catch block below.
                if (sTmpTest != "")
                    Convert.ToInt32(sTmpTest);
                // Example: "70000" parses to 70000, which is greater than 65535, so the error is
                // shown and the box is cleared. "65535" is accepted.
                if (sTmpTest != "") // 1- 65,535
                {
                    // 1- 65,535
                    if (Convert.ToInt32(sTmpTest) > 65535)
                    {
                        MessageBox.Show(LMC.Phrase["Port range excedeed."], "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        VMwareHP_txtPort.Text = "";
                        VMwareHP_txtPort.Focus();
                        VMwareHP_txtPort.SelectAll();
                    }
                }

                // This check uses the raw box text, not the value from getTestValues. So "0" and
                // "080" are both rejected, because a port can't have a leading zero.
                if (VMwareHP_txtPort.Text != "" && VMwareHP_txtPort.Text[0] == '0')
                {
                    MessageBox.Show(LMC.Phrase["Value cannot start with 0."], "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    VMwareHP_txtPort.Text = "";
                    VMwareHP_txtPort.Focus();
                    VMwareHP_txtPort.SelectAll();
                }
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "VMwareHP_txtPort_TextChanged");
                MessageBox.Show(LMC.Word["MG77", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
                VMwareHP_txtPort.Text = "";
                VMwareHP_txtPort.Focus();
                VMwareHP_txtPort.SelectAll();
            }
        }

        /// <summary>
        /// Builds the SDK URL from the protocol radio button, the server and an optional port, and
        /// stores the URL, the user and the encrypted password in the VMwareHP_ fields. It then
        /// fills the datacenter combo box with the list returned by
        /// ServiceInterface.GetDatacenters.
        /// </summary>
        private void VMwareHP_btnGetDatacenters_Click(object sender, RoutedEventArgs e)
        {
            VMwareHP_sUrl = ((VMwareHP_rbSecHTTP.IsChecked == true) ? "https" : "http") + "://" + getTestValues(VMwareHP_txtServer.Text) + "/sdk";
            if (!String.IsNullOrEmpty(VMwareHP_txtPort.Text))
                VMwareHP_sUrl += ":" + getTestValues(VMwareHP_txtPort.Text);

            string sTmpUser = getTestValues(VMwareHP_txtUser.Text);
            VMwareHP_sUser = sTmpUser;
            // The password is passed through ServiceInterface.EncryptString before it is stored in
            // VMwareHP_sPass, and again before it is handed to GetDatacenters.
            VMwareHP_sPass = ServiceInterface.EncryptString(getTestValues(VMwareHP_txtPass.Password));
            List<string> datacenters = new List<string>();

            if (VM_FullPath.IsChecked == true)
            {
                datacenters = ServiceInterface.GetDatacenters(VMwareHP_sUrl, sTmpUser, ServiceInterface.EncryptString(getTestValues(VMwareHP_txtPass.Password)));
            }
            else
            {
                datacenters = ServiceInterface.GetDatacenters(VMwareHP_sUrl, sTmpUser, ServiceInterface.EncryptString(getTestValues(VMwareHP_txtPass.Password)));
            }

            // The first datacenter is selected when any are returned. An empty list leaves the
            // combo box with nothing selected.
            VMwareHP_cmbDatacenters.ItemsSource = datacenters;
            if (datacenters.Count > 0)
                VMwareHP_cmbDatacenters.SelectedIndex = 0;
        }

        #endregion

        #region Date Picker

        /// <summary>
        /// The three default-date radio buttons decide whether the date text box can be edited. It
        /// is enabled only when "Specify" is checked.
        /// </summary>
        private void DP_rbDefault_Blank_Checked(object sender, RoutedEventArgs e)
        {
            DP_txtDefaultDate.IsEnabled = false;
        }

        private void DP_rbDefault_Current_Checked(object sender, RoutedEventArgs e)
        {
            DP_txtDefaultDate.IsEnabled = false;
        }

        private void DP_rbDefault_Specify_Checked(object sender, RoutedEventArgs e)
        {
            DP_txtDefaultDate.IsEnabled = true;
        }

        private void DP_rbRendering_Enabled_Checked(object sender, RoutedEventArgs e)
        {
            DP_rbDefault_Blank.IsEnabled = true;
        }

        /// <summary>
        /// When rendering is Disabled or Hidden, a blank default date is not allowed. A checked
        /// Blank option is therefore moved to Current before Blank is disabled, so a disabled
        /// option is never left selected.
        /// </summary>
        private void DP_rbRendering_Disabled_Checked(object sender, RoutedEventArgs e)
        {
            if (DP_rbDefault_Blank.IsChecked == true)
                DP_rbDefault_Current.IsChecked = true;
            DP_rbDefault_Blank.IsEnabled = false;
        }

        private void DP_rbRendering_Hidden_Checked(object sender, RoutedEventArgs e)
        {
            if (DP_rbDefault_Blank.IsChecked == true)
                DP_rbDefault_Current.IsChecked = true;
            DP_rbDefault_Blank.IsEnabled = false;
        }

        /// <summary>
        /// TextBox.Text normally writes back to its binding source only when the box loses focus.
        /// Pushing the value on every change keeps the bound default date up to date while it is
        /// typed.
        /// </summary>
        private void DP_txtDefaultDate_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Only because want the load of parameters
            BindingExpression expression = DP_txtDefaultDate.GetBindingExpression(TextBox.TextProperty);
            expression.UpdateSource();
        }
        #endregion

        #region passwordbox edit event handles
        private void PB_chkHide_Checked(object sender, RoutedEventArgs e)
        {
            PB_passConfirm.IsEnabled = true;
            PB_passPassword.IsEnabled = true;
        }

        /// <summary>
        /// Unchecking the option disables both password boxes and empties them, so no earlier
        /// password or confirmation stays behind once the fields are turned off.
        /// </summary>
        private void PB_chkHide_Unchecked(object sender, RoutedEventArgs e)
        {
            PB_passConfirm.IsEnabled = false;
            PB_passPassword.IsEnabled = false;
            PB_passConfirm.Password = "";
            PB_passPassword.Password = "";
        }
        #endregion
        /// <summary>
        /// Keeps the control-type radio buttons matching the selected tab. Tab index 0 checks
        /// rbTextBox, and so on up to index 15, which checks rbTimePicker. The order of the cases
        /// has to match the order of the tabs, and any index outside 0–15 changes nothing.
        /// </summary>
        private void tabCtrlConfig_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            switch (tabCtrlConfig.SelectedIndex)
            {
                case 0:
                    rbTextBox.IsChecked = true;
                    break;
                case 1:
                    rbComboBox.IsChecked = true;
                    break;
                case 2:
                    rbADP.IsChecked = true;
                    break;
                case 3:
                    rbVMP.IsChecked = true;
                    break;
                case 4:
                    rbDTP.IsChecked = true;
                    break;
                case 5:
                    rbFileBrowser.IsChecked = true;
                    break;
                case 6:
                    rbLoggedUser.IsChecked = true;
                    break;
                case 7:
                    rbPB.IsChecked = true;
                    break;
                case 8:
                    rbCP.IsChecked = true;
                    break;
                case 9:
                    rbCheckBox.IsChecked = true;
                    break;
                case 10:
                    rbVMwareHP.IsChecked = true;
                    break;
                case 11:
                    rbADUSelector.IsChecked = true;
                    break;
                case 12:
                    rbSlider.IsChecked = true;
                    break;
                case 13:
                    rbGrid.IsChecked = true;
                    break;
                case 14:
                    rbSystemInfo.IsChecked = true;
                    break;
                case 15:
                    rbTimePicker.IsChecked = true;
                    break;
            }
        }

        private void rbAddDep_Checked(object sender, RoutedEventArgs e)
        {
        }

        private void rbRemoveDep_Checked(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Applies a change to the dependencies. The list view is refreshed and the parameter is
        /// saved before the dependency values and the dependency combo box are rebuilt from the
        /// saved state. The script text handler is then run again with null arguments to
        /// re-evaluate the current script.
        /// </summary>
        private void btnApplyDepAction_Click(object sender, RoutedEventArgs e)
        {
            lvParamList.Items.Refresh();
            btnSave();
            refreshDependecyValues();
            RefreshDependencyCombo();
            saveOnSelectionChanged();


            ATB_txtScript_TextChanged(null,null);

            // When the parameter depends on any other parameter, the script read-only and hidden
            // options are cleared.
            if (selectedParameter.DependsOn.Count != 0)
            {
                ATB_chkPSReadOnly.IsChecked = false;
                ATB_chkPSHidden.IsChecked = false;
            }
                

        }
        
        /// <summary>
        /// Inserts the dependency selected in lbx_DepList, wrapped as %value%, at the caret of the
        /// tracked text box or editor. A tracked text box takes precedence over a tracked editor.
        /// </summary>
        private void btnInsertDependency_Click(object sender, RoutedEventArgs e)
        {
            if (txtSelectedTextBox != null)
            {
                if (lbx_DepList.SelectedIndex >= 0 && lbx_DepList.SelectedItem is DependencyValue)
                {
                    // The text is split at SelectionStart only, so any selected text is kept after
                    // the inserted token. Example: text "ab" with the caret at 1 and the value "X"
                    // becomes "a%X%b".
                    string sTextBeforeSelection = txtSelectedTextBox.Text.Substring(0, txtSelectedTextBox.SelectionStart);
                    string sTextAfterSelection = txtSelectedTextBox.Text.Substring(txtSelectedTextBox.SelectionStart, txtSelectedTextBox.Text.Length - txtSelectedTextBox.SelectionStart);
                    DependencyValue dv = (lbx_DepList.SelectedItem as DependencyValue);
                    txtSelectedTextBox.Text = sTextBeforeSelection + "%" + dv.Value.ToString() + "%" + sTextAfterSelection;
                    EnableInsertDependecyButtons(false);
                }
            }
            else if (txtSelectedEditor != null)
            {
                if (lbx_DepList.SelectedIndex >= 0 && lbx_DepList.SelectedItem is DependencyValue)
                {
                    string sTextBeforeSelection = txtSelectedEditor.Text.Substring(0, txtSelectedEditor.SelectionStart);
                    string sTextAfterSelection = txtSelectedEditor.Text.Substring(txtSelectedEditor.SelectionStart, txtSelectedEditor.Text.Length - txtSelectedEditor.SelectionStart);
                    DependencyValue dv = (lbx_DepList.SelectedItem as DependencyValue);
                    txtSelectedEditor.Text = sTextBeforeSelection + "%" + dv.Value.ToString() + "%" + sTextAfterSelection;
                    EnableInsertDependecyButtons(false);
                    // After an insert into an editor, the editor is no longer tracked, so a second
                    // click does nothing until an editor gets focus again.
                    txtSelectedEditor = null;
                }
            }
        }
        /// <summary>
        /// With false, all four insertion controls are disabled. With true, the dependency list and
        /// its button are enabled only when a text box or editor is tracked and the list has items.
        /// The global-variable tree and its button follow the same rule, but a tracked password box
        /// also counts.
        /// </summary>
        public void EnableInsertDependecyButtons(bool bEnable)
        {
            if (bEnable)
            {
                if (txtSelectedTextBox != null)
                {
                    if (lbx_DepList.Items.Count > 0)
                    {
                        lbx_DepList.IsEnabled = true;
                        btnInsertDependency.IsEnabled = true;
                    }
                    else
                    {
                        lbx_DepList.IsEnabled = false;
                        btnInsertDependency.IsEnabled = false;
                    }
                }
                else if (txtSelectedEditor != null)
                {
                    if (lbx_DepList.Items.Count > 0)
                    {
                        lbx_DepList.IsEnabled = true;
                        btnInsertDependency.IsEnabled = true;
                    }
                    else
                    {
                        lbx_DepList.IsEnabled = false;
                        btnInsertDependency.IsEnabled = false;
                    }
                }
                else
                {
                    lbx_DepList.IsEnabled = false;
                    btnInsertDependency.IsEnabled = false;
                }
                //Enable Globals
                if (txtSelectedTextBox != null)
                {
                    if (treeGlobalVariables.Items.Count > 0)
                    {
                        treeGlobalVariables.IsEnabled = true;
                        btnInsertGlobalVariable.IsEnabled = true;

                    }
                    else
                    {
                        treeGlobalVariables.IsEnabled = false;
                        btnInsertGlobalVariable.IsEnabled = false;
                    }
                }
                else  if (pwdSelectedTextBox != null)
                {
                    if (treeGlobalVariables.Items.Count > 0)
                    {
                        treeGlobalVariables.IsEnabled = true;
                        btnInsertGlobalVariable.IsEnabled = true;

                    }
                    else
                    {
                        treeGlobalVariables.IsEnabled = false;
                        btnInsertGlobalVariable.IsEnabled = false;
                    }
                }
                else if (txtSelectedEditor != null)
                {
                    if (treeGlobalVariables.Items.Count > 0)
                    {
                        treeGlobalVariables.IsEnabled = true;
                        btnInsertGlobalVariable.IsEnabled = true;

                    }
                    else
                    {
                        treeGlobalVariables.IsEnabled = false;
                        btnInsertGlobalVariable.IsEnabled = false;
                    }
                }
                else
                {
                    treeGlobalVariables.IsEnabled = false;
                    btnInsertGlobalVariable.IsEnabled = false;
                }
            }
            else
            {
                lbx_DepList.IsEnabled = false;
                btnInsertDependency.IsEnabled = false;
                treeGlobalVariables.IsEnabled = false;
                btnInsertGlobalVariable.IsEnabled = false;
                
            }
        }

        /// <summary>
        /// Each GotFocus handler records its control as the insertion target and then updates the
        /// buttons. Marking the routed event handled stops it bubbling to ancestor handlers such as
        /// Grid_GotFocus, which would turn the buttons off again.
        /// </summary>
        private void ATB_txtSQLCmd_GotFocus(object sender, RoutedEventArgs e)
        {

            txtSelectedTextBox = ATB_txtSQLCmd;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void ATB_txtADFilter_GotFocus(object sender, RoutedEventArgs e)
        {
            txtSelectedTextBox = ATB_txtADFilter;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        /// <summary>
        /// Editor targets clear both text-box fields first, because a non-null txtSelectedTextBox
        /// would otherwise take precedence over the editor when inserting.
        /// </summary>
        private void ATB_txtWMIQuery_GotFocus(object sender, RoutedEventArgs e)
        {
            txtSelectedTextBox = null;
            pwdSelectedTextBox = null;
            txtSelectedEditor = ATB_txtWMIQuery;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void ATB_txtADAttrib_GotFocus(object sender, RoutedEventArgs e)
        {
            txtSelectedTextBox = ATB_txtADAttrib;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void ADP_txtLocation_GotFocus(object sender, RoutedEventArgs e)
        {
            txtSelectedTextBox = ADP_txtLocation;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void ADP_txtDispLocation_GotFocus(object sender, RoutedEventArgs e)
        {
            txtSelectedTextBox = ADP_txtDispLocation;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        /// <summary>
        /// This field becomes the tracked text box, but the buttons are turned off, so no
        /// dependency or global variable can be inserted into it.
        /// </summary>
        private void ADP_Adv_txtDisp_GotFocus(object sender, RoutedEventArgs e)
        {
            txtSelectedTextBox = ADP_Adv_txtDisp;
            EnableInsertDependecyButtons(false);
            e.Handled = true;
        }

        private void ADP_Adv_txtValue_GotFocus(object sender, RoutedEventArgs e)
        {
            txtSelectedTextBox = ADP_Adv_txtValue;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void CB_txtSQLCmd_GotFocus(object sender, RoutedEventArgs e)
        {
            txtSelectedTextBox = CB_txtSQLCmd;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void CB_txtADFilter_GotFocus(object sender, RoutedEventArgs e)
        {
            txtSelectedTextBox = CB_txtADFilter;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        /// <summary>
        /// Unlike the ATB editors, this handler does not clear txtSelectedTextBox. If a text box is
        /// still tracked, it keeps precedence when inserting.
        /// </summary>
        private void CB_txtWMIQuery_GotFocus(object sender, RoutedEventArgs e)
        {

            txtSelectedEditor = CB_txtWMIQuery;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void VMP_txtServer_GotFocus(object sender, RoutedEventArgs e)
        {
            txtSelectedTextBox = VMP_txtServer;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void VMwareHP_txtServer_GotFocus(object sender, RoutedEventArgs e)
        {
            txtSelectedTextBox = VMwareHP_txtServer;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void VMP_txtUser_GotFocus(object sender, RoutedEventArgs e)
        {
            txtSelectedTextBox = VMP_txtUser;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void VMwareHP_txtUser_GotFocus(object sender, RoutedEventArgs e)
        {
            txtSelectedTextBox = VMwareHP_txtUser;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void VMP_txtFolderOrPath_GotFocus(object sender, RoutedEventArgs e)
        {
            txtSelectedTextBox = VMP_txtFolderOrPath;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void VMP_txtVMAttr_GotFocus(object sender, RoutedEventArgs e)
        {
            txtSelectedTextBox = VMP_txtVMAttr;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void ATB_txtScript_GotFocus(object sender, RoutedEventArgs e)
        {
            txtSelectedTextBox = null;
            pwdSelectedTextBox = null;
            txtSelectedEditor = ATB_txtScript;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void PS_txtScript_GotFocus(object sender, RoutedEventArgs e)
        {
            txtSelectedTextBox = null;
            pwdSelectedTextBox = null;
            txtSelectedEditor = PS_txtScript;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        /// <summary>
        /// Focus moving to the insert button, the dependency list or the save-test-values button
        /// keeps the buttons enabled, so the tracked target survives the click that uses it.
        /// </summary>
        private void btnInsertDependency_GotFocus(object sender, RoutedEventArgs e)
        {
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        /// <summary>
        /// Focus leaving the grid, or landing on a grid child that did not handle GotFocus,
        /// disables insertion.
        /// </summary>
        private void Grid_LostFocus(object sender, RoutedEventArgs e)
        {
            EnableInsertDependecyButtons(false);
        }

        private void Grid_GotFocus(object sender, RoutedEventArgs e)
        {
            // The global-variable filter box is exempt, so typing a filter does not disable the
            // insertion controls that the filter serves.
            TextBox tb = (e.OriginalSource as TextBox);
            if (tb != null && tb.Name == "txtFilterGV")
                return;
            EnableInsertDependecyButtons(false);

        }

        private void lbx_DepList_GotFocus(object sender, RoutedEventArgs e)
        {
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void btnSaveTestValues_GotFocus(object sender, RoutedEventArgs e)
        {
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }



        // Move buttons of the parameter list
        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            MoveParamUp();
        }

        private void MenuItem_Click_1(object sender, RoutedEventArgs e)
        {
            MoveParamDown();
        }

        /// <summary>
        /// Works only within the group selected in lv_ParamsGrp. A group ID of -1 stands for
        /// parameters that have no group. A parameter whose OrderIndex is 1 or lower is treated as
        /// already first.
        /// </summary>
        private void MoveParamUp()
        {
            if (selectedParameter == null)
                return;

            var selGrp = lv_ParamsGrp.SelectedItem as WorkflowParameterGroup;

            var query = (selGrp.ID == -1 ? wf_parameters.Where(x => x.ID_WF_Parameter_Group == null) : wf_parameters.Where(x => x.ID_WF_Parameter_Group == selGrp.ID));
            var paramToMoveUP = query.FirstOrDefault(x => x.ID == selectedParameter.ID);
            if (paramToMoveUP != null && paramToMoveUP.OrderIndex > 1)
            {
                // The previous parameter is the one with the highest OrderIndex below the selected
                // one. Example: with indices 1, 3 and 5, moving 5 up swaps it with 3, giving 3 and
                // 5 to the two parameters, so gaps in the numbering are kept.
                var prevParam = query.OrderByDescending(x => x.OrderIndex).FirstOrDefault(x => x.OrderIndex < paramToMoveUP.OrderIndex);
                if (prevParam != null)
                {
                    int iOrigOrder = prevParam.OrderIndex;
                    prevParam.OrderIndex = paramToMoveUP.OrderIndex;
                    paramToMoveUP.OrderIndex = iOrigOrder;
                    // selectedParameter also gets the new index, so the first service call saves
                    // the moved parameter's position and the second saves its neighbour's.
                    selectedParameter.OrderIndex = paramToMoveUP.OrderIndex;
                    ServiceInterface.SetParameterOrderIndex(selectedParameter.ID, selectedParameter.OrderIndex);
                    ServiceInterface.SetParameterOrderIndex(prevParam.ID, prevParam.OrderIndex);
                    //Now to order the list of params
                    query = query.OrderBy(key => key.OrderIndex).ToList();
                    lvParamList.ItemsSource = query;
                }
            }
        }

        /// <summary>
        /// Mirrors MoveParamUp. The next parameter is the one with the lowest OrderIndex above the
        /// selected one. When there is none, the parameter is already last and nothing changes.
        /// </summary>
        private void MoveParamDown()
        {
            if (selectedParameter == null)
                return;

            var selGrp = lv_ParamsGrp.SelectedItem as WorkflowParameterGroup;

            var query = (selGrp.ID == -1 ? wf_parameters.Where(x => x.ID_WF_Parameter_Group == null) : wf_parameters.Where(x => x.ID_WF_Parameter_Group == selGrp.ID));
            var paramToMoveDown = query.FirstOrDefault(x => x.ID == selectedParameter.ID);
            if (paramToMoveDown != null)
            {
                var nextParam = query.OrderBy(x => x.OrderIndex).FirstOrDefault(x => x.OrderIndex > paramToMoveDown.OrderIndex);
                if (nextParam != null)
                {
                    // Example: with indices 2 and 4, moving the parameter at 2 down gives it 4 and
                    // gives its neighbour 2. Both new values are then saved.
                    int iOrigOrder = paramToMoveDown.OrderIndex;
                    paramToMoveDown.OrderIndex = nextParam.OrderIndex;
                    nextParam.OrderIndex = iOrigOrder;
                    selectedParameter.OrderIndex = paramToMoveDown.OrderIndex;
                    ServiceInterface.SetParameterOrderIndex(selectedParameter.ID, selectedParameter.OrderIndex);
                    ServiceInterface.SetParameterOrderIndex(nextParam.ID, nextParam.OrderIndex);
                    //Now to order the list of params
                    query = query.OrderBy(key => key.OrderIndex).ToList();
                    lvParamList.ItemsSource = query;

                }
            }
        }
        
        #region Default value focus
        
        private void TB_txtNormalDefaultValue_Focused(object sender, RoutedEventArgs e)
        {
                          
        }

      
        #endregion

        //For Parameter DATABASE Hidden and Readonly check boxes to be enabled/disabled in case of there is dependence fields
        private void ATB_txtSQLCmd_TextChanged(object sender, TextChangedEventArgs e)
        {
            
            
                // The lazy pattern takes the shortest text between two percent signs. For "a %X% b
                // %Y%" it yields "%X%" and "%Y%", and removing the '%' characters leaves the names
                // X and Y.
                string someStr = ATB_txtSQLCmd.Text;
                string pattern = @"%(.*?)%";
                MatchCollection result =  Regex.Matches(someStr, pattern);
                bool Flag = false;
            foreach (var item in result)
            {
                string nameResult = item.ToString().Replace("%","");
                    
                    // Flag is set when any name matches the Value of any entry in the parameter's
                    // DependsOn list. An empty query or an empty list leaves it false.
                    foreach (var dependsItem in selectedParameter.DependsOn)
                    {
                        if (dependsItem.Value == nameResult)
                        {
                        Flag=true;
                      }

                    }
                    
            }

            // A query that refers to a dependency locks the database read-only and hidden options.
            // Otherwise both options stay available.
            if(Flag==true){
                ATB_chkDBReadOnly.IsEnabled = false;
                ATB_chkDBHidden.IsEnabled = false;

            }else{
                
                ATB_chkDBReadOnly.IsEnabled = true;
                ATB_chkDBHidden.IsEnabled = true;
            }
        }

        //For Parameter WMI  Hidden and Readonly check boxes to be enabled/disabled in case of there is dependence fields
        private void ATB_txtWMIQuery_TextChanged(object sender, EventArgs e)
        {


            // Works the same way as the database query check, but reads the WMI query text and
            // switches the WMI read-only and hidden options.
            string someStr = ATB_txtWMIQuery.Text;
                string pattern = @"%(.*?)%";
                MatchCollection result =  Regex.Matches(someStr, pattern);
                bool Flag = false;
            foreach (var item in result)
            {
                string nameResult = item.ToString().Replace("%","");
                    
                    foreach (var dependsItem in selectedParameter.DependsOn)
                    {
                        if (dependsItem.Value == nameResult)
                        {
                        Flag=true;
                      }

                    }
                    
            }

            // Any %name% token that matches a dependency disables both WMI options. With no match,
            // both are enabled again.
            if(Flag==true){
                ATB_chkWMIReadOnly.IsEnabled = false;
                ATB_chkWMIHidden.IsEnabled = false;

            }else{
                
                ATB_chkWMIReadOnly.IsEnabled = true;
                ATB_chkWMIHidden.IsEnabled = true;
            }

        }
        
        

        
    }
}
