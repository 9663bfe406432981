/*
 * Event handlers for one part of the parameter editing window. They move roles between an
 * available list and a selected list, and fill the available list from a directory search. They
 * also collect LDAP paths after a connection test, edit the display/sent pairs of a slider, and
 * toggle the certificate content boxes. Parameter groups are reordered through ServiceInterface,
 * and parameters are dragged onto groups. The handlers share the window's state: wf_parameters
 * holds every parameter with its group and OrderIndex, lbxItems holds the slider pairs, and
 * txtSelectedTextBox is the target for dependency inserts. startPoint is written by
 * PreviewMouseDown and must be set before MouseMove reads it. Each handler that changes parameter
 * grouping sets save and renumbers OrderIndex so every group stays numbered 1..n.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using RALVIDOR.Flowster.Administrator.Classes;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using System.IO;
using Microsoft.Win32;
using System.Windows.Input;
using MahApps.Metro.Controls;
using NCalc;
using _VALUE = System.Tuple<string, string, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>, System.Collections.Generic.List<string>, System.Collections.Generic.List<RALVIDOR.Flowster.Administrator.AdministrationService.WorkflowParameter_DTO>>;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Documents;
using System.DirectoryServices;
using System.Windows.Controls.Primitives;
using static RALVIDOR.Flowster.Administrator.Classes.LMC;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Activities.Presentation;
using Microsoft.VisualBasic.CompilerServices;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    public partial class dlgEditParameters : MetroWindow, INotifyPropertyChanged
    {
        private void rbSlider_Checked(object sender, RoutedEventArgs e)
        {
            tabCtrlConfig.SelectedIndex = 12;
        }

        private void btnAddSel_Click(object sender, RoutedEventArgs e)
        {
            // Copies only the highlighted roles. Items already in the selected list are skipped,
            // so pressing the button twice adds no duplicates.
            foreach (Object selectedItem in lbxAvRoles.SelectedItems)
            {
                if (!lbxSelRoles.Items.Contains(selectedItem))
                {
                    lbxSelRoles.Items.Add(selectedItem);
                }
            }
            // Clears the highlight so the next pick starts fresh. The copied items stay in the
            // available list as well.
            lbxAvRoles.UnselectAll();
        }

        private void btnAddSelAll_Click(object sender, RoutedEventArgs e)
        {
            // Same as btnAddSel_Click but walks every item in the available list rather than just
            // the highlighted ones.
            foreach (Object selectedItem in lbxAvRoles.Items)
            {
                if (!lbxSelRoles.Items.Contains(selectedItem))
                {
                    lbxSelRoles.Items.Add(selectedItem);
                }
            }
            lbxAvRoles.UnselectAll();
        }

        private void btnRemSel_Click(object sender, RoutedEventArgs e)
        {
            // Each pass removes the first selected item. Removing an item from Items also drops it
            // from SelectedItems, so the count falls and the loop ends once none are left.
            while (lbxSelRoles.SelectedItems.Count > 0)
            {
                int index = lbxSelRoles.Items.IndexOf(lbxSelRoles.SelectedItem);
                lbxSelRoles.Items.RemoveAt(index);
            }
        }

        private void btnRemSelAll_Click(object sender, RoutedEventArgs e)
        {
            lbxSelRoles.Items.Clear();
        }

        private void btn_AssignParameters_Click(object sender, RoutedEventArgs e)
        {
            var selectedPramGroup = lv_ParamsGrp.SelectedItem as WorkflowParameterGroup;
            if (selectedPramGroup != null)
            {
                // The dialog gets wf_parameters by reference and the chosen group. Its
                // UnassignedParameters and AssignedParameters lists are applied back onto
                // wf_parameters by ID below.
                AssignParametersDialog dlg = new AssignParametersDialog(selectedPramGroup, ref wf_parameters);
                window_Deactivated(null, null);
                if (dlg.ShowDialog() == true)
                {
                    dlg.UnassignedParameters.ForEach(x =>
                    {
                        // First throws if the dialog returns an ID that is not in wf_parameters. A
                        // null group marks the parameter as ungrouped.
                        wf_parameters.First(p => p.ID == x.ID).ID_WF_Parameter_Group = null;
                    });
                    dlg.AssignedParameters.ForEach(x =>
                    {
                        wf_parameters.First(p => p.ID == x.ID).ID_WF_Parameter_Group = selectedPramGroup.ID;
                    });

                    // Renumbers the ungrouped parameters 1..n, keeping their old relative order.
                    // For example, indices 2,5,7 become 1,2,3. OrderBy is stable, so equal old
                    // indices keep list order.
                    int currentIndex = 1;
                    foreach (var parameter in wf_parameters.OrderBy(x => x.OrderIndex).Where(x => x.ID_WF_Parameter_Group == null))
                    {
                        parameter.OrderIndex = currentIndex;
                        currentIndex++;
                    }

                    // Renumbers the chosen group the same way. Parameters that were just assigned
                    // keep their old OrderIndex, so they slot in by that value. For example, a
                    // group with 1,2 that gains a parameter whose old index was 1 ends up as
                    // 1,2,3, with the tie broken by list order.
                    currentIndex = 1;
                    foreach (var parameter in wf_parameters.OrderBy(x => x.OrderIndex).Where(x => x.ID_WF_Parameter_Group == selectedPramGroup.ID))
                    {
                        parameter.OrderIndex = currentIndex;
                        currentIndex++;
                    }

                    save = true;
                    // Called directly with null arguments so the parameter list for the selected
                    // group is rebuilt from the updated wf_parameters.
                    lv_ParamsGrp_SelectionChanged(null, null);
                }
            }
            else
            {
                System.Windows.MessageBox.Show(LMC.Phrase["Please select a parameter group "], LMC.Word["warning", TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        private void btn_ADUS_Search(object sender, RoutedEventArgs e)
        {
            // The available list is emptied before each search, so it shows only the results of
            // this query.
            lbxAvRoles.Items.Clear();
            var testValues = getTestValues(ADUS_txtADFilter.Text);
            // Searches under the LDAP path selected in txtLDAPADUS, using the values built from
            // the filter text. The property chosen in cmbADUSprop is passed in both property
            // positions. Only Item1 of each result is listed.
            foreach (var entryResult in ServiceInterface.PreviewADValuesWithDisplay((String)txtLDAPADUS.SelectedItem, testValues, "", cmbADUSprop.Text, cmbADUSprop.Text))
            {
                lbxAvRoles.Items.Add(entryResult.Item1);
            }
        }

        private void ADUS_BrowseAD_Click(object sender, RoutedEventArgs e)
        {
            dlgChooseDomain dlgDomain = new dlgChooseDomain(false);
            dlgDomain.ShowDialog();
            // Cancelling or closing the domain chooser ends here, with no connection test.
            if (dlgDomain.DialogResult != true)
            {
                return;
            }

            ADDomain domain = ServiceInterface.GetLDAPValue(dlgDomain.selectedDomain);
            // Starts from 636. It is replaced only when SSL is on and the address carries a port
            // after a colon.
            string port = "636";

            var ldap = domain.LDAP.ToLower().Replace("ldap://", "");
            if (domain.UseSSL && ldap.Contains(":"))
            {
                // Takes the text after the last colon and, if it has a path, keeps only the part
                // before the first slash. For example, "3269/dc=a" gives "3269".
                port = ldap.Split(':').Last();
                if (port.Contains("/"))
                {
                    int ind = port.IndexOf("/");
                    if (ind > 0)
                    {
                        port = port.Substring(0, ind);
                    }
                }
            }

            // Removes ":port" from the address, so "host:3269/dc=a" becomes "host/dc=a". Without
            // SSL, only a literal ":636" would be removed.
            ldap = ldap.Replace(":" + port, "");

            if (!ServiceInterface.TestLDAPConnection(domain.Username.Split('\\').Last(), domain.Password, domain.FQDN, ldap, Convert.ToInt32(port), domain.UseSSL))
            {
                System.Windows.MessageBox.Show(LMC.Word["MG73", TranslateTypes.UpperFirstLetters], LMC.Word["warning", TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            // The picker is opened only after the test connection succeeds, and it gets a freshly
            // fetched domain value.
            var dlg = new dlgADPicker(ServiceInterface.GetLDAPValue(dlgDomain.selectedDomain));
            var result = dlg.ShowDialog();
            if (result.HasValue && result.Value)
            {
                var directoryEntry = dlg.DirectoryEntryResult;
                List<String> comboboxItems = new System.Collections.Generic.List<string>();
                // The combo items are copied into a string list so the new path can be checked
                // against them with an exact, case-sensitive match.
                foreach (string item in txtLDAPADUS.Items)
                {
                    comboboxItems.Add(item);
                }

                if (!comboboxItems.Contains(directoryEntry.Path))
                {
                    txtLDAPADUS.Items.Add(directoryEntry.Path);
                }
                else
                {
                    System.Windows.MessageBox.Show(LMC.Phrase["LDAP already exists in list"], LMC.Word["error", TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        private void NumberValidationTextBox(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            // Matches any run of non-digit characters. Setting Handled rejects the typed text, so
            // "7" gets through while "-" or "7a" is blocked.
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("[^0-9]+");
            e.Handled = regex.IsMatch(e.Text);
        }

        private void cmbSliderSelChanged_Changed(object sender, SelectionChangedEventArgs e)
        {
            // Index 0 shows the numeric slider panel. Every other index shows the text panel with
            // its display/sent pairs.
            if (cmbSlider.SelectedIndex == 0)
            {
                stpSliderNumeric.Visibility = Visibility.Visible;
                stpSliderText.Visibility = Visibility.Collapsed;
            }
            else
            {
                stpSliderNumeric.Visibility = Visibility.Collapsed;
                stpSliderText.Visibility = Visibility.Visible;
            }
        }

        private void btnSliderAdd_click(object sender, RoutedEventArgs e)
        {
            // Both fields must be non-empty before a pair is added. A value of only spaces still
            // passes these checks.
            if (dispVAL.Text == "")
            {
                MessageBox.Show((string)new Translate("Display value cannot be empty!"));
                return;
            }
            if (sentVAL.Text == "")
            {
                MessageBox.Show((string)new Translate("Sent value cannot be empty!"));
                return;
            }

            var itemToAdd = new System.Collections.Generic.KeyValuePair<string, string>(dispVAL.Text, sentVAL.Text);

            // The new pair goes to the end of lbxItems, which UpClick, DownClick and RemoveClick
            // reorder and trim by the index selected in lbxSliderText.
            lbxItems.Add(itemToAdd);
            dispVAL.Text = "";
            sentVAL.Text = "";

        }

        private void txtCertContent_GotFocus(object sender, RoutedEventArgs e)
        {
            // Records this box as the target for the dependency insert buttons. Handled stops the
            // focus event from bubbling further up.
            txtSelectedTextBox = txtCertContent;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void txtCertContent1_gotFocus(object sender, RoutedEventArgs e)
        {
            txtSelectedTextBox = txtCertContent1;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void txtCertContentSSH_gotFocus(object sender, RoutedEventArgs e)
        {
            txtSelectedTextBox = txtCertContentSSH;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void chkFromContent1_Checked(object sender, RoutedEventArgs e)
        {
            // Pasted content and keyboard-interactive login are kept mutually exclusive: enabling
            // the content box disables the keyboard option.
            txtCertContent1.IsEnabled = true;
            chkKeyboardInteractiveCB.IsEnabled = false;
        }

        private void chkFromContent1_Unchecked(object sender, RoutedEventArgs e)
        {
            txtCertContent1.IsEnabled = false;
            chkKeyboardInteractiveCB.IsEnabled = true;
            // Unchecking also clears the pasted content, so it does not linger while the box is
            // disabled.
            txtCertContent1.Text = "";
        }

        private void chkFromContentADUS_Checked(object sender, RoutedEventArgs e)
        {
            txtCertContentSSH.IsEnabled = true;
        }

        private void chkFromContentADUS_Unchecked(object sender, RoutedEventArgs e)
        {
            txtCertContentSSH.IsEnabled = false;
        }

        private void chkFromContent_Unchecked(object sender, RoutedEventArgs e)
        {
            txtCertContent.IsEnabled = false;
            chkKeyboardInteractive.IsEnabled = true;
            // Same pairing as chkFromContent1_Unchecked, applied to the first content box and its
            // keyboard-interactive option.
            txtCertContent.Text = "";
        }

        private void chkFromContent_Checked(object sender, RoutedEventArgs e)
        {
            txtCertContent.IsEnabled = true;
            chkKeyboardInteractive.IsEnabled = false;
        }

        private void chkTodayCheck(object sender, RoutedEventArgs e)
        {
            // Checking this box unchecks CheckMinMax. Unchecking it changes nothing.
            CheckMinMax.IsChecked = false;
        }

        private void chkTodayUncheck(object sender, RoutedEventArgs e)
        {
        }
        
        private void ADUS_BrowseADRemove_Click(object sender, RoutedEventArgs e)
        {
            // The selected paths are copied into a separate list first, because removing items
            // while enumerating SelectedItems would change the collection being iterated.
            var listBox = txtLDAPADUS.SelectedItems;

            List<String> selectedItems = new System.Collections.Generic.List<string>();
            foreach (String comboItem in listBox)
            {
                selectedItems.Add(comboItem);
            }

            if (selectedItems.Count > 0)
            {
                if (MessageBox.Show(LMC.Phrase["Are you sure you want to delete the selected LDAP(s)?"], LMC.Phrase["Question"], MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    foreach (String item in selectedItems)
                    {
                        // Removes each path by value. Nothing is sent to the service here; only
                        // the list control changes.
                        txtLDAPADUS.Items.Remove(item);
                    }
                }
            }
            else
            {
                System.Windows.MessageBox.Show(LMC.Phrase["Please select at least one item in order to delete"], LMC.Word["error", TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void sp_dependencyOptions_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // When the group list holds one item or none, rb_auto is forced on whenever the
            // options panel changes its enabled state.
            if (lv_ParamsGrp.Items.Count <= 1)
            {
                rb_auto.IsChecked = true;
            }
        }

        private void UpClick(object sender, RoutedEventArgs e)
        {
            int index = lbxSliderText.SelectedIndex;
            // Index 0 cannot move up, and -1 (no selection) fails the same test. Moving is done by
            // removing and re-inserting, so index 2 goes to 1 and the selection follows it.
            if (index > 0)
            {
                var temp = lbxItems[index];
                lbxItems.RemoveAt(index);
                lbxItems.Insert(index - 1, temp);
                lbxSliderText.SelectedIndex = index - 1;
            }
        }

        private void DownClick(object sender, RoutedEventArgs e)
        {
            int index = lbxSliderText.SelectedIndex;
            // Skips when nothing is selected or the item is already last. For example, with 4
            // pairs, index 3 stays put.
            if (index != -1 && index + 1 < lbxItems.Count)
            {
                var temp = lbxItems[index];
                lbxItems.RemoveAt(index);
                lbxItems.Insert(index + 1, temp);
                lbxSliderText.SelectedIndex = index + 1;
            }
        }

        private void RemoveClick(object sender, RoutedEventArgs e)
        {
            int index = lbxSliderText.SelectedIndex;
            // Removes the selected pair. No selection (-1) does nothing.
            if (index != -1)
                lbxItems.RemoveAt(index);
        }

        private void MoveParamGrpUp_Click(object sender, RoutedEventArgs e)
        {
            // The move buttons need more than two entries in lv_ParamsGrp; a count of two or fewer
            // shows the warning and stops.
            if (lv_ParamsGrp.Items.Count <= 2)
            {
                System.Windows.MessageBox.Show(LMC.Phrase["You must have at least 2 Parameter Groups in order to perform a move operation"], LMC.Word["warning", TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            WorkflowParameterGroup selectedGrp = lv_ParamsGrp.SelectedItem as WorkflowParameterGroup;
            if (selectedGrp != null)
            {
                // The service reorders the group, and RefreshParamGroups reloads ParamGroups. The
                // old selected object is then no longer in the list, so it is matched again by ID.
                ServiceInterface.MoveParameterGroupUP(selectedGrp.ID);
                RefreshParamGroups();

                lv_ParamsGrp.SelectedItem = ParamGroups.First(x => x.ID == selectedGrp.ID);//I must put these lines because in same cases the click is not registered, so the selection is not set
                lv_ParamsGrp_SelectionChanged(null, null);
            }
        }

        private void MoveParamGrpDown_Click(object sender, RoutedEventArgs e)
        {
            if (lv_ParamsGrp.Items.Count <= 2)
            {
                System.Windows.MessageBox.Show(LMC.Phrase["You must have at least 2 Parameter Groups in order to perform a move operation"], LMC.Word["warning", TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            WorkflowParameterGroup selectedGrp = lv_ParamsGrp.SelectedItem as WorkflowParameterGroup;
            if (selectedGrp != null)
            {
                // Mirror of MoveParamGrpUp_Click, using the service's move down. First throws if
                // the refreshed groups lack the ID.
                ServiceInterface.MoveParameterGroupDown(selectedGrp.ID);
                RefreshParamGroups();

                lv_ParamsGrp.SelectedItem = ParamGroups.First(x => x.ID == selectedGrp.ID);//I must put these lines because in same cases the click is not registered, so the selection is not set
                lv_ParamsGrp_SelectionChanged(null, null);
            }
        }

        private void TB_btnTestGlobal_Click(object sender, RoutedEventArgs e)
        {
            // An empty test text or an empty pattern ends the test with no message.
            if (string.IsNullOrEmpty(TB_txtRegExTestGlobal.Text))
                return;
            if (string.IsNullOrEmpty(TB_txtRegExGlobal.Text))
                return;

            try
            {
                // A malformed pattern makes Regex.IsMatch throw. The catch shows that error text
                // instead of a result.
                if (System.Text.RegularExpressions.Regex.IsMatch(TB_txtRegExTestGlobal.Text, TB_txtRegExGlobal.Text))
                {
                    // The second argument carries whether the test text matched the pattern.
                    TB_ValidateRegExBoxGlobal(true, true);
                }
                else
                {
                    TB_ValidateRegExBoxGlobal(true, false);
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);
            }
        }

        private void lvParamList_PreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The drag start point is measured relative to lvParamListParent. MouseMove compares
            // it with the current position and hit tests at it.
            startPoint = e.GetPosition(lvParamListParent);
        }

        private void lvParamList_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
        }

        private void lvParamList_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (lvParamList.SelectedItem != null && startPoint.X >= 0)//the second condition is for the situation when a different named parameter is dragged and dropped from nothing
            {
                var selectedParam = lvParamList.SelectedItem as WorkflowParameter_DTO;

                // Reads DataContext by reflection from whatever element raised the event. If that
                // element is bound to the parameter already selected, no drag starts.
                var from_title = e.OriginalSource.GetType().GetProperty("DataContext").GetValue(e.OriginalSource);
                if (from_title != null)
                {
                    var opaa = from_title as WorkflowParameter_DTO;
                    if (opaa != null)
                    {
                        if (selectedParam.ID == opaa.ID)
                        {
                            return;
                        }
                    }
                }

                var mousePos = e.GetPosition(null);
                var diff = startPoint - mousePos;

                // A drag starts only with the left button held and the pointer moved past the
                // system drag threshold on either axis.
                if (e.LeftButton == MouseButtonState.Pressed && (Math.Abs(diff.X) > System.Windows.SystemParameters.MinimumHorizontalDragDistance || Math.Abs(diff.Y) > System.Windows.SystemParameters.MinimumVerticalDragDistance))
                {
                    // Only a press on a ScrollViewer, TextBlock, Image or Border inside
                    // lvParamList can start a drag. Other controls, such as editors, keep the
                    // mouse.
                    var tester = System.Windows.Media.VisualTreeHelper.HitTest(lvParamList, startPoint);

                    if (tester != null && tester.VisualHit is System.Windows.FrameworkElement)
                    {
                        if (tester.VisualHit is System.Windows.Controls.ScrollViewer || tester.VisualHit is System.Windows.Controls.TextBlock || tester.VisualHit is System.Windows.Controls.Image || tester.VisualHit is System.Windows.Controls.Border)
                        {
                            if (sender is DataGrid)
                            {
                                var cell = (sender as DataGrid).CurrentCell;
                                try
                                {
                                    // A press in the dependency column of a DataGrid does not
                                    // drag. The catch absorbs a header that is not a string, and
                                    // the drag then goes ahead.
                                    if (cell.Column != null && cell.Column.Header != null && (string)cell.Column.Header == LMC.Word["depends_on", TranslateTypes.UpperFirstLetters])
                                    {
                                        return;
                                    }
                                }
                                catch { }
                            }

                            var data = new DataObject();
                            // Stores the selected parameter under DragDropHelper's format key. The
                            // group WrapPanels read it on drop.
                            data.SetData(DragDropHelper.WorkflowItemTypeNameFormat, selectedParam);

                            // DoDragDrop runs until the drop completes or is cancelled.
                            DragDrop.DoDragDrop((DependencyObject)e.OriginalSource, data, DragDropEffects.Move);
                        }
                    }
                }
            }
        }

        private void lv_ParamsGrp_Drop(object sender, DragEventArgs e)
        {
            if (sender is WrapPanel)
            {
                // The drop target's DataContext gives the group. The group with ID -1 stands for
                // "no group" and maps to a null group ID below.
                var selectedPramGroup = (sender as WrapPanel).DataContext as WorkflowParameterGroup;
                if (selectedPramGroup != null)
                {
                    var crPar = lvParamList.SelectedItem as WorkflowParameter_DTO;
                    if (crPar != null)
                    {
                        var idOldGrp = crPar.ID_WF_Parameter_Group;

                        int? idNewGrp = null;
                        if (selectedPramGroup.ID != -1)
                        {
                            idNewGrp = selectedPramGroup.ID;
                        }

                        // Dropping onto the group the parameter already belongs to only shows a
                        // message. No service call is made.
                        if (idOldGrp == idNewGrp)
                        {
                            System.Windows.MessageBox.Show(LMC.Phrase["The selected parameter is already in the group: "] + selectedPramGroup.Name);
                            return;
                        }

                        if (_customGUIHasChanged)
                        {
                            // When a custom GUI is set, regrouping clears CustomParametersGUI and
                            // flips the two change flags, so the custom GUI must be edited again.
                            System.Windows.MessageBox.Show(LMC.Phrase["After changing in edit parameters, custom GUI has been changed. Please edit also in Edit Custom GUI"], LMC.Word["warning", TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                            CustomParametersGUI = "";
                            _customGUIHasChanged = false;
                            _editParamGUIHasChanged = true;
                        }

                        if (selectedPramGroup.ID == -1)
                        {
                            ServiceInterface.UnassignParameterGroup(crPar.ID);
                            // The new index is computed before the group changes, so the parameter
                            // is not yet counted. With 3 ungrouped parameters, it gets 4 and lands
                            // last.
                            crPar.OrderIndex = wf_parameters.Count(x => x.ID_WF_Parameter_Group == null) + 1;
                            crPar.ID_WF_Parameter_Group = null;
                        }
                        else
                        {
                            ServiceInterface.AssignParameterGroup(crPar.ID, selectedPramGroup.ID);
                            // Same placement in the target group: with 2 members there, the moved
                            // parameter becomes 3.
                            crPar.OrderIndex = wf_parameters.Count(x => x.ID_WF_Parameter_Group == selectedPramGroup.ID) + 1;
                            crPar.ID_WF_Parameter_Group = selectedPramGroup.ID;
                        }

                        int currentIndex = 1;
                        // Renumbers the ungrouped parameters 1..n. When the drop target was "no
                        // group", this includes the parameter that just landed at the end.
                        foreach (var parameter in wf_parameters.OrderBy(x => x.OrderIndex).Where(x => x.ID_WF_Parameter_Group == null))
                        {
                            parameter.OrderIndex = currentIndex;
                            currentIndex++;
                        }

                        currentIndex = 1;
                        // Closes the gap left in the old group. For example, 1,2,3 with 2 moved
                        // out leaves 1,3, which becomes 1,2.
                        foreach (var parameter in wf_parameters.OrderBy(x => x.OrderIndex).Where(x => x.ID_WF_Parameter_Group == idOldGrp))
                        {
                            parameter.OrderIndex = currentIndex;
                            currentIndex++;
                        }

                        save = true;
                        // The selection is reset to a placeholder with ID -1, and the list is
                        // rebound to the old group, where the moved parameter no longer shows.
                        selectedParameter = new WorkflowParameter_DTO() { ID = -1 };
                        lvParamList.SelectedItem = null;

                        lvParamList.ItemsSource = wf_parameters.Where(x => x.ID_WF_Parameter_Group == idOldGrp).OrderBy(x => x.OrderIndex);
                    }
                }
            }
        }
    }
}
