/*
 * Event handlers for a parameter-editing window. Many buttons open an external source editor (WMI,
 * SSH, PowerShell) on a text control in one of several sections. The JavaScript section adds and
 * removes workflow variables through ServiceInterface, then rebuilds the list and both combo boxes
 * from fresh service data. Radio buttons in the time picker switch the default-date options on and
 * off, and the min/max row boxes check each other on every key release. Focus handlers record the
 * active control in txtSelectedTextBox, pwdSelectedTextBox or txtSelectedEditor, so later
 * dependency insertion through EnableInsertDependecyButtons knows its target.
 */
using MahApps.Metro.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RALVIDOR.Flowster.Administrator.Classes;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.HelpWindows;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgEditParameters.xaml
    /// </summary>
    public partial class dlgEditParameters : MetroWindow, System.ComponentModel.INotifyPropertyChanged
    {
        #region GRID
        private void btnWMIEditor_Click(object sender, RoutedEventArgs e)
        {
            // Each editor button passes a window title, the control whose text is edited, a short
            // language key and a dlgExternalEditor.Results value to the shared
            // DisplaySourceEditor. The handlers differ only in these arguments.
            DisplaySourceEditor("WMI Editor", CB_txtWMIQuery, "wmi", dlgExternalEditor.Results.Multiple, "");
        }
        #endregion

        #region RESULTSGRID
        private void gridbtSSHEdit_Click(object sender, RoutedEventArgs e)
        {
            // The grid handlers all pass Results.Grid, which sets them apart from the CB_ controls
            // that use Results.Multiple.
            DisplaySourceEditor("SSH Editor", gridCB_txtSSHQuery, "ssh", dlgExternalEditor.Results.Grid, "");
        }
        private void gridbtnWMIEdit_Click(object sender, RoutedEventArgs e)
        {
            DisplaySourceEditor("WMI Editor", gridCB_txtWMIQuery, "wmi", dlgExternalEditor.Results.Grid, "");
        }
        private void gridbtnPsEdit_Click(object sender, RoutedEventArgs e)
        {
            DisplaySourceEditor("POWERSHELL Editor", gridPS_txtScript, "ps", dlgExternalEditor.Results.Grid, "");
        }
        private void btnCBSSHEditor_Click(object sender, RoutedEventArgs e)
        {
            // Although it sits in this region, this handler targets CB_txtSSHQuery with
            // Results.Multiple, in the same way as btnWMIEditor_Click.
            DisplaySourceEditor("SSH Editor", CB_txtSSHQuery, "ssh", dlgExternalEditor.Results.Multiple, "");
        }
        #endregion

        #region Active Directory User
        private void externalPSEditorClick(object sender, RoutedEventArgs e)
        {
            // The AD user editors pass Results.ADUS and edit the ADUS_ script boxes for
            // PowerShell, WMI and SSH.
            DisplaySourceEditor("POWERSHELL Editor", ADUS_txtScript, "ps", dlgExternalEditor.Results.ADUS, "");
        }
        private void externalWMIEditorClick(object sender, RoutedEventArgs e)
        {
            DisplaySourceEditor("WMI Editor", ADUS_txtScriptWMI, "wmi", dlgExternalEditor.Results.ADUS, "");
        }
        private void externalSSHEditorClick(object sender, RoutedEventArgs e)
        {
            DisplaySourceEditor("SSH Editor", ADUS_txtScriptSSH, "ssh", dlgExternalEditor.Results.ADUS, "");
        }
        #endregion
        #region PRESELECTION
        private void btnEditPSPres_Click(object sender, RoutedEventArgs e)
        {
            // The preselection editors pass Results.Preselection.
            DisplaySourceEditor("POWERSHELL Editor", Preselect_txtScript, "ps", dlgExternalEditor.Results.Preselection, "");
        }
        private void btnEditWMIPres_Click(object sender, RoutedEventArgs e)
        {
            DisplaySourceEditor("WMI Editor", Preselect_txtScriptWMI, "wmi", dlgExternalEditor.Results.Preselection, "");
        }
        private void btnTestSSHPreselect_Click(object sender, RoutedEventArgs e)
        {
            // Despite its name, this handler only opens the SSH editor on Preselect_txtScriptSSH,
            // just like its neighbours.
            DisplaySourceEditor("SSH Editor", Preselect_txtScriptSSH, "ssh", dlgExternalEditor.Results.Preselection, "");
        }
        #endregion
        #region RESULTSGRID
        #region RESULTSGRID CHECKBOXES

        private void resetCustomGUI(object sender, RoutedEventArgs e)
        {
            // The reset runs only when the user answers Yes. Any other answer leaves the stored
            // GUI and the local properties untouched.
            if (MessageBox.Show(LMC.Phrase["Are you sure you want to reset Custom GUI?"], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters],MessageBoxButton.YesNo,MessageBoxImage.Asterisk)==MessageBoxResult.Yes)
            {
                // The stored values for the current timestamp are overwritten with -1, an empty
                // GUI string and the width "80" passed as text. The next lines set the same width
                // and empty GUI locally so the dialog matches what was saved.
                ServiceInterface.SaveParametersCustomGUI(this.selectedTimestamp.ID_Timestamp, -1, "", "80");
                CustomGUIWIdth = 80;
                CustomParametersGUI = "";
                cb_saveGUI.IsChecked = false;
               
            }
        }
        #endregion

        #region TIMEPICKER
        private void TP_txtDefaultDate_TextChanged(object sender, TextChangedEventArgs e)
        {
            // UpdateSource pushes the text into its bound source on every change, instead of
            // waiting for the TextBox's default lost-focus update.
            TP_txtDefaultDate.GetBindingExpression(TextBox.TextProperty).UpdateSource();
        }
        private void rbTimePicker_Checked(object sender, RoutedEventArgs e)
        {

        }
        #endregion

        #region JAVASCRIPT

        private void btnAddVariable_Click(object sender, RoutedEventArgs e)
        {
            // The parameter's chosen output and input variables are captured before the combo
            // sources are replaced, so they can be reapplied afterwards.
            int employedOutput = selectedParameter.OutputVariable;
            int employedInput = selectedParameter.InputVariable;

            // The space check runs before the empty check, so a name made only of spaces shows
            // this message rather than being ignored.
            if (txtAddJSVar.Text.Contains(" "))
            {
                MessageBox.Show(LMC.Phrase["Variable cannot contain spaces"]);
                return; //if variable had one or more spaces we do not add it
            }

            // Empty text does nothing, with no message.
            if (txtAddJSVar.Text != "")
            {

                // The duplicate check ignores case and compares against names freshly fetched from
                // the service. For example, an existing "Total" blocks adding "total".
                if (ServiceInterface.GetJSVariablesForWorkflow(selectedTimestamp.ID_Timestamp).Any(x => x.Name.ToLower().Equals(txtAddJSVar.Text.ToLower())) == false)
                {
                    ServiceInterface.AddJsVariable(selectedTimestamp.ID_Timestamp, txtAddJSVar.Text); //sets the variable into the table DesignerJsVariables


                    // The list is reloaded from the service after the insert, so the view shows
                    // the stored records with their Ids rather than a local copy.
                    List<JavascriptVariable_DTO> jsVariables = ServiceInterface.GetJSVariablesForWorkflow(selectedTimestamp.ID_Timestamp); //recover variables from database to populate comboboxes
                    lvJavascriptVariables.DataContext = jsVariables;

                    List<JavascriptVariable_DTO> jsVariablesForComboboxes = new List<JavascriptVariable_DTO>();
                    // A sentinel entry with Id -1 and Id_Timestamp -1 goes first so the combos can
                    // show "No variable". Both combos are then given the same list instance.
                    jsVariablesForComboboxes.Add(new JavascriptVariable_DTO { Id = -1, Id_Timestamp = -1, Name = LMC.Phrase["No variable"] });
                    jsVariablesForComboboxes.AddRange(jsVariables);

                    cmbJsOutputTo.ItemsSource = jsVariablesForComboboxes;
                    cmbJsInputFrom.ItemsSource = jsVariablesForComboboxes;


                    // The values captured at the start are reapplied so the parameter keeps its
                    // input and output choices after the sources are rebuilt.
                    cmbJsOutputTo.SelectedValue = employedOutput;
                    cmbJsInputFrom.SelectedValue = employedInput;

                    txtAddJSVar.Text = "";
                }
                else
                {
                    MessageBox.Show(LMC.Phrase["Variable already exists"]);
                }

            }


        }

        private void btnRemoveVariable_Click(object sender, RoutedEventArgs e)
        {
            // With no selection in the list, the click does nothing.
            if (lvJavascriptVariables.SelectedItem != null)
            {
                // The variable is deleted by its Id. The list and combos are then rebuilt in the
                // same way as after an add, including the -1 "No variable" entry.
                ServiceInterface.DeleteJsVariable((lvJavascriptVariables.SelectedItem as JavascriptVariable_DTO).Id);

                List<JavascriptVariable_DTO> jsVariables = ServiceInterface.GetJSVariablesForWorkflow(selectedTimestamp.ID_Timestamp); //recover variables from database to populate comboboxes
                lvJavascriptVariables.DataContext = jsVariables;

                List<JavascriptVariable_DTO> jsVariablesForComboboxes = new List<JavascriptVariable_DTO>();
                jsVariablesForComboboxes.Add(new JavascriptVariable_DTO { Id = -1, Id_Timestamp = -1, Name = LMC.Phrase["No variable"] });
                jsVariablesForComboboxes.AddRange(jsVariables);


                cmbJsOutputTo.ItemsSource = jsVariablesForComboboxes;
                cmbJsInputFrom.ItemsSource = jsVariablesForComboboxes;


            }

        }
        private void btnEditScriptJsOutput_Click(object sender, RoutedEventArgs e)
        {
            // The script dialog opens modally on the current OutputScript. Its result is not
            // checked, so whatever editedScript holds when it closes replaces OutputScript.
            dlgScriptJSVar editJsVariable = new dlgScriptJSVar(selectedParameter.OutputScript);
            editJsVariable.ShowDialog();
            selectedParameter.OutputScript = editJsVariable.editedScript;
        }

        private void btnEditScriptJsInput_Click(object sender, RoutedEventArgs e)
        {
            // The input script follows the same pattern: editedScript is written back to
            // InputScript however the dialog was closed.
            dlgScriptJSVar editJsVariable = new dlgScriptJSVar(selectedParameter.InputScript);
            editJsVariable.ShowDialog();
            selectedParameter.InputScript = editJsVariable.editedScript;

        }

        #endregion

        #region Timepicker
        private void TP_rbRendering_Disabled_Checked(object sender, RoutedEventArgs e)
        {
            // A disabled rendering rules out a blank default, so Blank is switched off and Current
            // is selected.
            TP_rbDefault_Blank.IsEnabled = false;
            TP_rbDefault_Current.IsChecked = true;

        }

        private void TP_rbRendering_Hidden_Checked(object sender, RoutedEventArgs e)
        {
            // A hidden rendering is treated the same as a disabled one: Blank is switched off and
            // Current is forced.
            TP_rbDefault_Blank.IsEnabled = false;
            TP_rbDefault_Current.IsChecked = true;
        }

        private void TP_rbRendering_Enabled_Checked(object sender, RoutedEventArgs e)
        {
            // An enabled rendering makes Blank available again but leaves the current default
            // choice as it is.
            TP_rbDefault_Blank.IsEnabled = true;
        }

        private void TP_rbDefault_Blank_Checked(object sender, RoutedEventArgs e)
        {
            // The null check matters because WPF can raise Checked while the XAML is still
            // loading, before TP_txtDefaultDate has been created.
            if (TP_txtDefaultDate != null)
                TP_txtDefaultDate.IsEnabled = false;
        }

        private void TP_rbDefault_Current_Checked(object sender, RoutedEventArgs e)
        {
            if (TP_txtDefaultDate != null)
                TP_txtDefaultDate.IsEnabled = false;
        }

        private void TP_rbDefault_Specify_Checked(object sender, RoutedEventArgs e)
        {
            // Of the three default options, only Specify makes the date box editable.
            if (TP_txtDefaultDate != null)
                TP_txtDefaultDate.IsEnabled = true;
        }
        #endregion

        private void btnHelpColumns_Click(object sender, RoutedEventArgs e)
        {
            // The column help window opens modally, so the editor waits until it is closed.
            hlpGridColumns hlpGrdCols = new hlpGridColumns();
            hlpGrdCols.ShowDialog();
        }

        private void gridAutoSelectUnchecked(object sender, RoutedEventArgs e)
        {
        }

        private void gridAutoSelectChecked(object sender, RoutedEventArgs e)
        {
        }

        private void txtMaxRowsSelected_KeyUp(object sender, KeyEventArgs e)
        {
            // Convert.ToUInt32 throws on empty, non-numeric, negative or overflowing text, and the
            // catch clears the box. For example, "-3" or "abc" is wiped.
            UInt32 max = 0;
            try
            {
                max = Convert.ToUInt32(txtMaxRowsSelected.Text);
                if (txtMinRowsSelected.Text != String.Empty)
                {
                    UInt32 min = Convert.ToUInt32(txtMinRowsSelected.Text == String.Empty ? "0" : txtMinRowsSelected.Text);
                    // The comparison is strict, so equal values pass. For example, max "5" with
                    // min "8" shows the message and clears max, while 8 and 8 is accepted.
                    if (max < min)
                    {
                        MessageBox.Show("The value must be bigger than the min value");
                        txtMaxRowsSelected.Text = "";
                    }
                }
            }
            catch
            {
                txtMaxRowsSelected.Text = "";
            }
        }

        private void txtMinRowsSelected_KeyUp(object sender, KeyEventArgs e)
        {
            UInt32 min = 0;
            try
            {
                // This mirrors the max handler. For example, min "10" with max "4" shows the
                // message and clears min, and text that cannot be parsed is cleared by the catch.
                min = Convert.ToUInt32(txtMinRowsSelected.Text);
                if (txtMaxRowsSelected.Text != String.Empty)
                {
                    UInt32 max = Convert.ToUInt32(txtMaxRowsSelected.Text == String.Empty ? "0" : txtMaxRowsSelected.Text);
                    if (max < min)
                    {
                        MessageBox.Show("The value must be smaller than the max value");
                        txtMinRowsSelected.Text = "";
                    }
                }
            }
            catch
            {
                txtMinRowsSelected.Text = "";
            }
        }

        private void gridStaticFlag_Checked(object sender, RoutedEventArgs e)
        {
        }

        private void gridSDBFlag_Checked(object sender, RoutedEventArgs e)
        {
        }

        private void gridSADFlag_Unchecked(object sender, RoutedEventArgs e)
        {
        }

        private void gridSPSFlag_Checked(object sender, RoutedEventArgs e)
        {
        }

        private void gridSWMIFlag_Checked(object sender, RoutedEventArgs e)
        {
        }

        private void gridSSSHFlag_Checked(object sender, RoutedEventArgs e)
        {
        }




        private void gridStaticFlag_Unchecked(object sender, RoutedEventArgs e)
        {
        }

        private void gridSDBFlag_Unchecked(object sender, RoutedEventArgs e)
        {
        }

        private void gridSADFlag_Unchecked_1(object sender, RoutedEventArgs e)
        {
        }

        private void gridSADFlag_Checked(object sender, RoutedEventArgs e)
        {
        }

        private void gridSPSFlag_Unchecked(object sender, RoutedEventArgs e)
        {
        }

        private void gridSWMIFlag_Unchecked(object sender, RoutedEventArgs e)
        {
        }

        private void gridSSSHFlag_Unchecked(object sender, RoutedEventArgs e)
        {
        }
        #endregion
        #region AD User
        private void ADUS_txtSSHPass_GotFocus(object sender, RoutedEventArgs e)
        {
            // Focus on a password box clears txtSelectedTextBox so only pwdSelectedTextBox is the
            // insertion target. Handled stops the focus event from bubbling further.
            txtSelectedTextBox = null;
            pwdSelectedTextBox = ADUS_txtSSHPass;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }
        private void ADUS_txtPSPass_GotFocus(object sender, RoutedEventArgs e)
        {
            txtSelectedTextBox = null;
            pwdSelectedTextBox = ADUS_txtPSPass;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }
        private void ADUS_txtWMIPass_GotFocus(object sender, RoutedEventArgs e)
        {
            txtSelectedTextBox = null;
            pwdSelectedTextBox = ADUS_txtWMIPass;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void rbADUSMultiple_Checked(object sender, RoutedEventArgs e)
        {
            // The null guard covers Checked firing during loading before multipleMinMax exists.
            // Hidden keeps the panel's layout space, unlike Collapsed.
            if (multipleMinMax != null)
            {
                multipleMinMax.Visibility = Visibility.Visible;
            }
        }

        private void rbADUSSingle_Checked(object sender, RoutedEventArgs e)
        {
            if (multipleMinMax != null)
            {
                multipleMinMax.Visibility = Visibility.Hidden;
            }
        }
        private void Btn_editParamHelp_Click(object sender, RoutedEventArgs e)
        {
            // The description is edited in a help dialog and copied back only when that dialog
            // returns true. Cancelling keeps the old text.
            dlgEditParameterHelp ph = new dlgEditParameterHelp(txtParamDescription.Text);
            if (ph.ShowDialog() == true)
            {
                txtParamDescription.Text = ph.txt_Help.Text;
            }
        }
        private void ADUS_txtWMIUser_GotFocus(object sender, RoutedEventArgs e)
        {
            // Text-box focus handlers set txtSelectedTextBox but leave pwdSelectedTextBox as it
            // was, so a password box focused earlier stays recorded.
            txtSelectedTextBox = ADUS_txtWMIUser;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }
        private void ADUS_txtWMIMachine_GotFocus(object sender, RoutedEventArgs e)
        {
            txtSelectedTextBox = ADUS_txtWMIMachine;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }
        private void ADUS_txtSQLConnection_GotFocus(object sender, RoutedEventArgs e)
        {
            txtSelectedTextBox = ADUS_txtSQLConnection;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }
        private void ADUS_txtSQLCmd_GotFocus(object sender, RoutedEventArgs e)
        {
            txtSelectedTextBox = ADUS_txtSQLCmd;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }
        private void ADUS_txtScriptWMI_GotFocus(object sender, RoutedEventArgs e)
        {
            // Script editors clear both box targets and record txtSelectedEditor instead, so
            // insertion goes to the editor alone.
            txtSelectedTextBox = null;
            pwdSelectedTextBox = null;
            txtSelectedEditor = ADUS_txtScriptWMI;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }
        #endregion
    }
}
