/*
 * Handlers for part of the parameter editor dialog. They keep each parameter's dependency list in
 * step with a multi-select list box, open and close certificate-based SSH connections on three
 * configuration tabs, filter the global variables tree after a search delay, and move the selected
 * parameter into or out of a parameter group. The handlers share the dialog's fields:
 * selectedParameter and the wf_parameters collection, the per-tab certificate flags together with
 * the common _sshClientConnected flag and SSHCertificateContent, and the
 * _customGUIHasChanged/_editParamGUIHasChanged pair. Group moves renumber OrderIndex in every
 * affected group and then call lv_ParamsGrp_SelectionChanged to refresh the lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using RALVIDOR.Flowster.Administrator.Classes;
using MahApps.Metro.Controls;
using System.Security;
using System.Security.Cryptography;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Properties;
using Microsoft.Win32;
using System.Windows.Threading;
using WFP = RALVIDOR.Flowster.Administrator.AdministrationService;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgEditParameters.xaml
    /// </summary>
    public partial class dlgEditParameters : MetroWindow, INotifyPropertyChanged
    {
        #region Datagrid Depends Column Selectors

        /// <summary>
        /// ListBox Dependencies selection changed event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListBoxDep_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Marks that this change started in a dependency list box; it is set before
            // DisplaySelectedParameter and the list view selection change below run.
            comesFromDepCombo = true;
            ListBox listBOX = (ListBox)sender;
            IEnumerable<string> selList = listBOX.SelectedItems.Cast<string>();
            IEnumerable<string> allList = listBOX.Items.Cast<string>();
            // The list box's Name is matched against parameter names, so each dependency list box
            // must carry the name of the parameter whose DependsOn it edits.
            var wfPar = wf_parameters.Where(a => a.Name == listBOX.Name).FirstOrDefault();
            var lvDepP = (WorkflowParameter_DTO)lvParamList.SelectedItem;
            // Collects every item that is not selected, as candidates for removal; with items A, B
            // and C and only B selected, A and C end up here.
            List<string> falseSelectedValues = new List<string>();
            foreach (string n in allList)
            {
                if (!selList.Contains(n))
                {
                    falseSelectedValues.Add(n);
                }
            }
            // When the list box belongs to a parameter other than the one being edited, the editor
            // first switches to that parameter and redisplays it.
            if (selectedParameter.ID != wfPar.ID)
            {
                selectedParameter = wfPar;
                _isNotSelected = true;
                DisplaySelectedParameter(true);
                // Checks the radio button that matches the control type. Only one branch can run,
                // and a control type not listed here leaves the radio buttons unchanged.
                if (selectedParameter.ControlTypeID == CustomControlType.ADPicker)
                {
                    rbADP.IsChecked = true;
                }
                else if (selectedParameter.ControlTypeID == CustomControlType.TextBox)
                {
                    rbTextBox.IsChecked = true;
                }
                else if (selectedParameter.ControlTypeID == CustomControlType.DateTimePicker)
                {
                    rbDTP.IsChecked = true;
                }
                else if (selectedParameter.ControlTypeID == CustomControlType.ADUsersSelector)
                {
                    rbADUSelector.IsChecked = true;
                }
                else if (selectedParameter.ControlTypeID == CustomControlType.CheckBox)
                {
                    rbCheckBox.IsChecked = true;
                }
                else if (selectedParameter.ControlTypeID == CustomControlType.CloudParam)
                {
                    rbCP.IsChecked = true;
                }
                else if (selectedParameter.ControlTypeID == CustomControlType.ComboBox)
                {
                    rbComboBox.IsChecked = true;
                }
                else if (selectedParameter.ControlTypeID == CustomControlType.FileBrowser)
                {
                    rbFileBrowser.IsChecked = true;
                }
                else if (selectedParameter.ControlTypeID == CustomControlType.LoggedUser)
                {
                    rbLoggedUser.IsChecked = true;
                }
                else if (selectedParameter.ControlTypeID == CustomControlType.VMPicker)
                {
                    rbVMP.IsChecked = true;
                }
                else if (selectedParameter.ControlTypeID == CustomControlType.Slider)
                {
                    rbSlider.IsChecked = true;
                }
                else if (selectedParameter.ControlTypeID == CustomControlType.Grid)
                {
                    rbGrid.IsChecked = true;
                }

                // The list view selection moves to the new parameter only when CanConvert()
                // returns true.
                if (CanConvert())
                {
                    lvParamList.SelectedItem = selectedParameter;
                }

            }

            if (wfPar != null)
            {
                if (falseSelectedValues != null)
                {
                    foreach (string c in falseSelectedValues)
                    {
                        // List items may contain spaces, while DependsOn values are compared
                        // without them, so every lookup strips spaces first; an item "Start Date"
                        // matches the value "StartDate".
                        if (wfPar.DependsOn.ContainsValue(c.Replace(" ", "")))
                        {
                            wfPar.DependsOn.ContainsValue(c.Replace(" ", ""));
                            var dep = wf_parameters.Where(a => a.Name == c.Replace(" ", "")).FirstOrDefault();
                            // Entries are removed by key, and FindDepIdByName supplies the key
                            // under which the dependency parameter is stored in DependsOn.
                            wfPar.DependsOn.Remove(FindDepIdByName(dep, wfPar.DependsOn));
                        }
                    }

                    // Adds each selected item that is not yet a dependency. The key is the ID of
                    // the parameter found by the space-stripped name, and the value is that name.
                    foreach (string item in selList)
                    {
                        if (!wfPar.DependsOn.ContainsValue(item.Replace(" ", "")))
                        {
                            var dep = wf_parameters.Where(a => a.Name == item.Replace(" ", "")).FirstOrDefault();
                            wfPar.DependsOn.Add(dep.ID, item.Replace(" ", ""));
                        }
                    }
                }

            }
        }
        #endregion

        #region SSH Certificate

        /// <summary>
        /// Toggles the certificate for the first SSH tab. The handler decides between setting and
        /// clearing from _hasCertificate and the button caption. The certificate comes from a file
        /// or from pasted text, depending on chkFromContent.
        /// </summary>
        private void btnConnectionCertificate_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog choofdlog = new OpenFileDialog();
            choofdlog.Title = new Translate("Choose the linux ssh certificate");
            Button button = (Button)sender;

            // The caption is compared case-insensitively with the localised "Set certificate"
            // phrase, so the set path runs only while no certificate is held and the caption still
            // offers setting one.
            if (!_hasCertificate && button.Content.ToString().ToLower() == LMC.Phrase["Set certificate"].ToLower())
            {
                // With the checkbox clear, a file dialog opens; if it is cancelled nothing
                // changes.
                if (chkFromContent.IsChecked == false && choofdlog.ShowDialog() == true)
                {
                    // The whole file is read as text into SSHCertificateContent, a field that the
                    // other two tabs' handlers also write.
                    SSHCertificateContent = System.IO.File.ReadAllText(choofdlog.FileName);
                    // Machine, user and password each pass through getTestValues before the
                    // connection is attempted on the standard SSH port 22.
                    if (ServiceInterface.SSHConnectWithCertificate(getTestValues(ATB_txtSSHMachine.Text), getTestValues(ATB_txtSSHUser.Text), 22, getTestValues(ATB_txtSSHPass.Password), SSHCertificateContent) == true)
                    {
                        // On success the hint button is disabled and the caption switches to
                        // "Clear certificate", so the next click takes the clearing branch.
                        btnConnectionSSHHint.IsEnabled = false;
                        _sshClientConnected = true;
                        _hasCertificate = true;
                        TranslateControlsContent.TranslateButtonContent(btnConnectionCertificate, "certificate was set");
                        button.Content = LMC.Phrase["Clear certificate"];
                        MessageBox.Show(new Translate("Connection succesfully established"));
                    }
                    else
                    {
                        // On failure the flags are reset and the hint button is enabled again,
                        // leaving the tab ready for another attempt.
                        btnConnectionSSHHint.IsEnabled = true;
                        _hasCertificate = false;
                        _sshClientConnected = false;
                        TranslateControlsContent.TranslateButtonContent(btnConnectionCertificate, "set certificate");
                        MessageBox.Show(new Translate("Connection failed"));
                    }
                }
                else if (chkFromContent.IsChecked == true)
                {
                    // Pasted mode: the certificate text comes from txtCertContent through
                    // getTestValues instead of a file.
                    SSHCertificateContent = getTestValues(txtCertContent.Text);
                    if (ServiceInterface.SSHConnectWithCertificate(getTestValues(ATB_txtSSHMachine.Text), getTestValues(ATB_txtSSHUser.Text), 22, getTestValues(ATB_txtSSHPass.Password), SSHCertificateContent) == true)
                    {
                        btnConnectionSSHHint.IsEnabled = false;
                        _sshClientConnected = true;
                        _hasCertificate = true;
                        TranslateControlsContent.TranslateButtonContent(btnConnectionCertificate, "certificate was set");
                        button.Content = LMC.Phrase["Clear certificate"];
                        MessageBox.Show(new Translate("Connection succesfully established"));
                    }
                    else
                    {
                        btnConnectionSSHHint.IsEnabled = true;
                        _hasCertificate = false;
                        _sshClientConnected = false;
                        TranslateControlsContent.TranslateButtonContent(btnConnectionCertificate, "set certificate");
                        MessageBox.Show(new Translate("Connection failed"));
                    }
                }
            }
            else if (_hasCertificate || button.Content.ToString().ToLower() != LMC.Phrase["Set certificate"])
            {
                SSHCertificateContent = "";
                _hasCertificate = false;
                _sshClientConnected = false;
                button.Content = LMC.Phrase["Set certificate"];
                // The disconnect goes through the same ServiceInterface that all three tabs use to
                // connect.
                ServiceInterface.SSHDisconnect();
                btnConnectionSSHHint.IsEnabled = true;
                chkFromContent.IsChecked = false;
            }
        }

        /// <summary>
        /// Same set/clear flow for the CB tab. It uses _hasCertificate1, the CB_ fields and
        /// txtCertContent1, and its clearing branch also empties the pasted text box.
        /// </summary>
        private void btnConnectionCertificateCB_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog choofdlog = new OpenFileDialog();
            choofdlog.Title = new Translate("Choose the linux ssh certificate");
            Button button = (Button)sender;

            if (!_hasCertificate1 && button.Content.ToString().ToLower() == LMC.Phrase["Set certificate"].ToLower())
            {
                // The file dialog is shown only when the pasted-content checkbox is clear, and
                // cancelling it leaves the state untouched.
                if (chkFromContent1.IsChecked == false )
                {
                    if (choofdlog.ShowDialog() == true)
                    {
                        // SSHCertificateContent is overwritten here, replacing any certificate
                        // text stored by another tab.
                        SSHCertificateContent = System.IO.File.ReadAllText(choofdlog.FileName);
                        if (ServiceInterface.SSHConnectWithCertificate(getTestValues(CB_txtSSHMachine.Text), getTestValues(CB_txtSSHUser.Text), 22, getTestValues(CB_txtSSHPass.Password), SSHCertificateContent) == true)
                        {
                            CB_btnConnectionSSHHint.IsEnabled = false;
                            _sshClientConnected = true;
                            _hasCertificate1 = true;
                            // The translated caption is applied to btnConnectionCertificate1 by
                            // name, and the next line then sets the clicked button's own caption.
                            TranslateControlsContent.TranslateButtonContent(btnConnectionCertificate1, "certificate was set");
                            button.Content = LMC.Phrase["Clear certificate"];
                            MessageBox.Show(new Translate("Connection succesfully established"));
                        }
                        else
                        {
                            CB_btnConnectionSSHHint.IsEnabled = true;
                            _hasCertificate1 = false;
                            _sshClientConnected = false;
                            TranslateControlsContent.TranslateButtonContent(btnConnectionCertificate1, "set certificate");
                            MessageBox.Show(new Translate("Connection failed"));
                        }
                    }
                }
                else if (chkFromContent1.IsChecked == true)
                {           
                    // Pasted mode for this tab reads txtCertContent1.
                    SSHCertificateContent = getTestValues(txtCertContent1.Text);
                    if (ServiceInterface.SSHConnectWithCertificate(getTestValues(CB_txtSSHMachine.Text), getTestValues(CB_txtSSHUser.Text), 22, getTestValues(CB_txtSSHPass.Password), SSHCertificateContent) == true)
                    {
                        CB_btnConnectionSSHHint.IsEnabled = false;
                        _sshClientConnected = true;
                        _hasCertificate1 = true;
                        TranslateControlsContent.TranslateButtonContent(btnConnectionCertificate1, "certificate was set");
                        button.Content = LMC.Phrase["Clear certificate"];
                        MessageBox.Show(new Translate("Connection succesfully established"));
                    }
                    else
                    {
                        CB_btnConnectionSSHHint.IsEnabled = true;
                        _hasCertificate1 = false;
                        _sshClientConnected = false;
                        TranslateControlsContent.TranslateButtonContent(btnConnectionCertificate1, "set certificate");
                        MessageBox.Show(new Translate("Connection failed"));
                    }
                }
            }
            else if (_hasCertificate1 || button.Content.ToString().ToLower() != LMC.Phrase["Set certificate"])
            {
                // Besides resetting the flag and caption, clearing empties txtCertContent1 so the
                // pasted certificate is not reused.
                SSHCertificateContent = "";
                _hasCertificate1 = false;
                _sshClientConnected = false;
                button.Content = LMC.Phrase["Set certificate"];
                ServiceInterface.SSHDisconnect();
                CB_btnConnectionSSHHint.IsEnabled = true;
                txtCertContent1.Text = "";
                chkFromContent1.IsChecked = false;
            }
        }
        /// <summary>
        /// Same set/clear flow for the ADUS tab, using _hasCertificate2, the ADUS_ fields and
        /// txtCertContentSSH for pasted certificates.
        /// </summary>
        private void btnConnectionCertificateADUS_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog choofdlog = new OpenFileDialog();
            choofdlog.Title = new Translate("Choose the linux ssh certificate");
            Button button = (Button)sender;

            if (!_hasCertificate2 && button.Content.ToString().ToLower() == LMC.Phrase["Set certificate"].ToLower())
            {
                if (chkFromContentADUS.IsChecked == false)
                {
                    if (choofdlog.ShowDialog() == true)
                    {
                        // The file's full text becomes the certificate passed to the connection
                        // call below.
                        SSHCertificateContent = System.IO.File.ReadAllText(choofdlog.FileName);
                        if (ServiceInterface.SSHConnectWithCertificate(getTestValues(ADUS_txtSSHMachine.Text), getTestValues(ADUS_txtSSHUser.Text), 22, getTestValues(ADUS_txtSSHPass.Password), SSHCertificateContent) == true)
                        {
                            ADUS_btnConnectionSSHHint.IsEnabled = false;
                            _sshClientConnected = true;
                            _hasCertificate2 = true;
                            TranslateControlsContent.TranslateButtonContent(btnConnectionCertificateADUS, "certificate was set");
                            button.Content = LMC.Phrase["Clear certificate"];
                            MessageBox.Show(new Translate("Connection succesfully established"));
                        }
                        else
                        {
                            ADUS_btnConnectionSSHHint.IsEnabled = true;
                            _hasCertificate2 = false;
                            _sshClientConnected = false;
                            TranslateControlsContent.TranslateButtonContent(btnConnectionCertificateADUS, "set certificate");
                            MessageBox.Show(new Translate("Connection failed"));
                        }
                    }
                }
                else if (chkFromContentADUS.IsChecked == true)
                {
                    // Pasted mode for this tab reads txtCertContentSSH.
                    SSHCertificateContent = getTestValues(txtCertContentSSH.Text);
                    if (ServiceInterface.SSHConnectWithCertificate(getTestValues(ADUS_txtSSHMachine.Text), getTestValues(ADUS_txtSSHUser.Text), 22, getTestValues(ADUS_txtSSHPass.Password), SSHCertificateContent) == true)
                    {
                        ADUS_btnConnectionSSHHint.IsEnabled = false;
                        _sshClientConnected = true;
                        _hasCertificate2 = true;
                        TranslateControlsContent.TranslateButtonContent(btnConnectionCertificateADUS, "certificate was set");
                        button.Content = LMC.Phrase["Clear certificate"];
                        MessageBox.Show(new Translate("Connection succesfully established"));
                    }
                    else
                    {
                        ADUS_btnConnectionSSHHint.IsEnabled = true;
                        _hasCertificate2 = false;
                        _sshClientConnected = false;
                        TranslateControlsContent.TranslateButtonContent(btnConnectionCertificateADUS, "set certificate");
                        MessageBox.Show(new Translate("Connection failed"));
                    }
                }
            }
            else if (_hasCertificate2 || button.Content.ToString().ToLower() != LMC.Phrase["Set certificate"])
            {
                // Clearing resets this tab's flag and the shared connection flag, then empties the
                // pasted text and unticks the checkbox.
                SSHCertificateContent = "";
                _hasCertificate2 = false;
                _sshClientConnected = false;
                button.Content = LMC.Phrase["Set certificate"];
                ServiceInterface.SSHDisconnect();
                ADUS_btnConnectionSSHHint.IsEnabled = true;
                txtCertContentSSH.Text = "";
                chkFromContentADUS.IsChecked = false;
            }
        }

        #endregion


        #region GlobalVariables Filter

        /// <summary>
        /// searchtextbox timer tick event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SearchTextBoxTimer_Tick(object sender, EventArgs e)
        {
            // Installs a filter on the default view of the tree's items source. With empty text,
            // every attribute is made visible and each item is kept. Otherwise attribute
            // visibility follows a case-insensitive substring match, and a variable is kept when
            // any attribute or its own name matches. For example, the filter "mail" keeps variable
            // "User" and shows its attribute "Email".
            CollectionViewSource.GetDefaultView(treeGlobalVariables.ItemsSource).Filter = obj =>
            {
                if (String.IsNullOrEmpty(txtFilterGV.Text))
                {
                    (obj as CVariable).Attributes.ForEach(x => x.IsVisible = true);
                    return true;
                }
                else if (obj is CVariable)
                {
                    (obj as CVariable).Attributes.ForEach(x => x.IsVisible = x.Name.ToLower().Contains(txtFilterGV.Text.ToLower()));


                    // A variable whose name does not match still stays in the tree when at least
                    // one of its attributes matches, so matching attributes stay reachable.
                    if ((obj as CVariable).Attributes.Any(x => x.Name.ToLower().Contains(txtFilterGV.Text.ToLower())))
                    {
                        return true;
                    }

                    return (obj as CVariable).Name.ToLower().Contains(txtFilterGV.Text.ToLower());
                }

                // When the filter text is not empty, items that are not CVariable are hidden.
                return false;
            };

            // The timer fires only once: after the filter is installed it is stopped, disposed and
            // the field is set to null.
            SearchTextBoxTimer.Stop();
            SearchTextBoxTimer.Dispose();
            SearchTextBoxTimer = null;
        }

        /// <summary>
        /// when we set the focus to the searchtextbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtFilterGV_GotFocus(object sender, RoutedEventArgs e)
        {
            // The tree is enabled only while the search box has focus and is disabled again when
            // focus leaves.
            treeGlobalVariables.IsEnabled = true;
        }

        /// <summary>
        /// when we lost focus of the searchtextbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtFilterGV_LostFocus(object sender, RoutedEventArgs e)
        {
            treeGlobalVariables.IsEnabled = false;
        }

        #endregion

        #region AssignGroup
       

        /// <summary>
        /// Menu: assign a group
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mi_AssignGroup_click(object sender, RoutedEventArgs e)
        {
            // Does nothing when no parameter is selected in lvParamList.
            var wf_Param = lvParamList.SelectedItem as WorkflowParameter_DTO;

            if (wf_Param != null)
            {
                // Shows a warning instead of the assignment dialog when lv_ParamsGrp holds fewer
                // than two entries.
                if (lv_ParamsGrp.Items.Count < 2)
                {
                    MessageBox.Show(LMC.Phrase["Please create a parameter group before trying to assign it"], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters],
                                    MessageBoxButton.OK,
                                    MessageBoxImage.Exclamation);
                }
                else
                {
                    var wfSelectedGrp = lv_ParamsGrp.SelectedItem as WorkflowParameterGroup;
                    dlgAssignParameterToGroup dlgAssign = new dlgAssignParameterToGroup(wf_Param, wfSelectedGrp);

                    // window_Deactivated is called with null arguments before the modal dialog
                    // opens.
                    window_Deactivated(null, null);
                    if (dlgAssign.ShowDialog() == true)
                    {
                        // The old group is remembered so that it can be renumbered after the
                        // parameter leaves it.
                        var idOldGrp = wf_Param.ID_WF_Parameter_Group;

                        // Appends the parameter to the end of the target group. The count is taken
                        // before the group ID changes, so a target holding 3 parameters gives
                        // OrderIndex 4.
                        wf_Param.OrderIndex = wf_parameters.Where(x => x.ID_WF_Parameter_Group == dlgAssign.wfParamGrpId).Count() + 1;
                        wf_Param.ID_WF_Parameter_Group = dlgAssign.wfParamGrpId;

                        // Renumbers the ungrouped parameters from 1 in their current order,
                        // closing gaps; indexes 1, 3 and 4 become 1, 2 and 3.
                        int i = 1;
                        foreach (var wfP in wf_parameters.OrderBy(x => x.OrderIndex).Where(x => x.ID_WF_Parameter_Group == null))
                        {
                            wfP.OrderIndex = i;
                            i++;
                        }

                        // Renumbers the old group in the same way, closing the gap left by the
                        // moved parameter.
                        i = 1;
                        foreach (var wfP in wf_parameters.OrderBy(x => x.OrderIndex).Where(x => x.ID_WF_Parameter_Group == idOldGrp))
                        {
                            wfP.OrderIndex = i;
                            i++;
                        }

                        // Re-runs the group selection handler with null arguments to refresh the
                        // displayed lists.
                        lv_ParamsGrp_SelectionChanged(null, null);
                    }

                    // If the custom GUI was flagged as changed, the user is warned, and the flag
                    // is then moved to _editParamGUIHasChanged.
                    if (_customGUIHasChanged)
                    {
                        MessageBox.Show(LMC.Phrase["After changing in edit parameters, custom GUI has been changed. Please edit also in Edit Custom GUI"], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters],
                                            MessageBoxButton.OK,
                                            MessageBoxImage.Exclamation);

                        _customGUIHasChanged = false;
                        _editParamGUIHasChanged = true;
                    }
                }
            }
        }
        /// <summary>
        /// Menu: unassign a group
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void mi_UnassignGroup_click(object sender, RoutedEventArgs e)
        {
            // Removes the selected parameter from its group. The service is told first, and then
            // the local list is updated to match.
            var wf_Param = lvParamList.SelectedItem as WorkflowParameter_DTO;

            if (wf_Param != null)
            {
                var idOldGrp = wf_Param.ID_WF_Parameter_Group;
                ServiceInterface.UnassignParameterGroup(wf_Param.ID);

                // Places the parameter at the end of the ungrouped parameters, counting them
                // before its own group ID is cleared; with 5 ungrouped parameters it gets
                // OrderIndex 6.
                wf_Param.OrderIndex = wf_parameters.Where(x => x.ID_WF_Parameter_Group == null).Count() + 1;
                wf_Param.ID_WF_Parameter_Group = null;

                // Closes any gaps in the ungrouped ordering and then in the old group, in the same
                // way as the assign handler.
                int i = 1;
                foreach (var wfP in wf_parameters.OrderBy(x => x.OrderIndex).Where(x => x.ID_WF_Parameter_Group == null))
                {
                    wfP.OrderIndex = i;
                    i++;
                }

                i = 1;
                foreach (var wfP in wf_parameters.OrderBy(x => x.OrderIndex).Where(x => x.ID_WF_Parameter_Group == idOldGrp))
                {
                    wfP.OrderIndex = i;
                    i++;
                }
                lv_ParamsGrp_SelectionChanged(null, null);

                // Same custom GUI warning and flag hand-over as after an assignment.
                if (_customGUIHasChanged)
                {
                    MessageBox.Show(LMC.Phrase["After changing in edit parameters, custom GUI has been changed. Please edit also in Edit Custom GUI"], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters],
                                        MessageBoxButton.OK,
                                        MessageBoxImage.Exclamation);

                    _customGUIHasChanged = false;
                    _editParamGUIHasChanged = true;
                }
            }
        }
        /// <summary>
        /// Checking the AD users selector radio button switches the configuration tab control to
        /// the page at index 11.
        /// </summary>
        private void rbADUSelector_Checked(object sender, RoutedEventArgs e)
        {
            tabCtrlConfig.SelectedIndex = 11;
        }
        #endregion

    }
}
