/*
 * Copies the state of the parameter editor's controls into selectedParameter, the workflow
 * parameter being edited, and reports whether the result may be kept. The display name, the
 * optional flag and the script input and output variables are written first. Then a block per
 * control kind rebuilds the parameter's DataSource, Config and CustomValue lists, its
 * DefaultValue, DataSourceType and ControlTypeID; the block is chosen by which radio button is
 * checked, or by tab index 7 for the password block. Some checks return false at once, while
 * others show a message, keep writing and only turn the final result false. Closing steps append
 * description, regex and visibility entries to whatever Config the control block left, and when
 * nothing has failed CanConvert decides the result and a changed control type may rewrite
 * CustomParametersGUI. State shared with the rest of the dialog includes wf_parameters,
 * _isNotSelected, _customGUIHasChanged, the _hasCertificate flags and SSHCertificateContent.
 */
using RALVIDOR.Flowster.Administrator.Classes;
using MahApps.Metro.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.ServiceModel;
using RALVIDOR.Helpers.Cryptography;
using System.Windows.Input;
using System.Globalization;

using RALVIDOR.Flowster.Administrator.AdministrationService;
using System.Text.RegularExpressions;
using Microsoft.VisualBasic;
using System.Windows.Media.Animation;

using RALVIDOR.Flowster.Administrator.Dialogs;
using System.Data;
using TranslateTypes = RALVIDOR.Flowster.Administrator.Classes.LMC.TranslateTypes;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    using System;
    using System.Data;
    using System.Windows;
    using System.Windows.Markup;

    /// <summary>
    /// Interaction logic for dlgEditParameters.xaml
    /// </summary>
    public partial class dlgEditParameters : MetroWindow, INotifyPropertyChanged
    {
        /// <summary>
        /// Returns true only when every check passed and CanConvert agreed. With isStartup true,
        /// the empty-name check is skipped and the display name text is not copied, so a call made
        /// while the dialog is still being filled can store the other settings without prompting
        /// the user. An early return of false leaves selectedParameter half written: fields and
        /// lists changed by earlier steps stay changed, and neither CanConvert nor the custom GUI
        /// rebuild runs. Callers that need the previous state must keep their own copy.
        /// </summary>
        public bool SaveSelectedParameter(bool isStartup = false)
        {
            // Captured before any block can reassign ControlTypeID. The last step compares it with
            // the new type to decide whether CustomParametersGUI must be rebuilt, so this line has
            // to stay ahead of every section below; moved later, the old and new types would
            // always match and the rebuild would never happen.
            CustomControlType oldCustomControlType = selectedParameter.ControlTypeID;

            // Soft-failure flag. Checks that only warn set it to false and let the method keep
            // writing the remaining settings, so the user can see several messages from one save.
            // It is returned at the end, and only while it is still true does CanConvert get to
            // decide the final answer.
            bool returner = true;
            // Tracks only whether another parameter already uses the typed display name. It blocks
            // the DisplayName copy below but is never folded into the returned value, so a
            // duplicate name on its own does not make the save fail.
            bool returner2 = true;

            // An empty name is a hard failure outside startup. Nothing has been written to
            // selectedParameter yet at this point, so returning here leaves the parameter exactly
            // as it was.
            if(txtParamDisplayName.Text == "" && !isStartup)
            {
                System.Windows.MessageBox.Show(LMC.Phrase["Parameter display name cannot be empty!"]);
                return false;
            }

            // Compares the typed name with every other parameter in wf_parameters, skipping the
            // one being edited by matching ID. An empty name never counts as a duplicate. Example:
            // with parameters A (ID 1) and B (ID 2), renaming B to A's display name makes the loop
            // hit A, set returner2 to false and leave B with its previous DisplayName, while the
            // loop still runs to the end of the list.
            foreach (var item in wf_parameters)
            {
                if (selectedParameter.ID != item.ID)
                {
                    if (item.DisplayName == txtParamDisplayName.Text && txtParamDisplayName.Text != "")
                    {

                        // _isNotSelected swallows the warning for one duplicate hit and is then
                        // reset, so a second matching parameter in the same loop, or the next
                        // save, shows the message again.
                        if (!_isNotSelected)
                        {
                            System.Windows.MessageBox.Show(LMC.Word["MG53", TranslateTypes.UpperFirstLetters]);
                        }
                        else
                        {
                            _isNotSelected = false;
                        }
                        returner2 = false;
                    }

                }
            }

            // The name is copied only when it is unique and the call is not a startup call; a
            // duplicate keeps the old name while every other setting below is still saved.
            if (returner2 && !isStartup)
            {
                selectedParameter.DisplayName = txtParamDisplayName.Text;
            }
            // IsChecked is a nullable bool, so a null (indeterminate) check box counts as not
            // optional, the same as an unticked one.
            if (chkOptional.IsChecked == true)
            {
                selectedParameter.IsOptional = true;
            }
            else
            {
                selectedParameter.IsOptional = false;
            }

            // The variable IDs are overwritten only when a selection exists; with nothing selected
            // the IDs stored earlier stay in place. The cast expects SelectedValue to hold a boxed
            // int and throws InvalidCastException for any other type, which this method does not
            // catch.
            if (cmbJsOutputTo.SelectedValue != null)
            {
                selectedParameter.OutputVariable = (int)cmbJsOutputTo.SelectedValue;
            }

            if (cmbJsInputFrom.SelectedValue != null)
            {
                selectedParameter.InputVariable = (int)cmbJsInputFrom.SelectedValue;
            }

            // Reset on every save; only the password block further down sets it back to true, so
            // switching a parameter from the password type to any other type clears the flag
            // automatically.
            selectedParameter.IsPassword = false;

            #region TextBox Adding
            // The control blocks below are separate if statements, not an else-if chain. Most of
            // them empty Config and DataSource before writing, so if more than one of their
            // conditions held in the same call, the later block would replace what the earlier one
            // wrote. Within the text box section the sub-tab index selects one of six sources.
            if (rbTextBox.IsChecked == true)
            {
                #region Normal TextBox
                // Tab 0 writes a plain text box, but only when TB_radNormal is checked; with that
                // button unchecked this tab changes nothing and the parameter keeps its earlier
                // lists, type and default.
                if (tabctrlATBType.SelectedIndex == 0)
                {
                    if (TB_radNormal.IsChecked == true)
                    {
                        // Config is rebuilt from scratch so that entries from another control type
                        // cannot survive. Rows is stored as the raw text of TB_txtRowCount without
                        // parsing, and each flag is stored as the string "true" or "false".
                        selectedParameter.Config.Clear();
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "Rows", Value = TB_txtRowCount.Text });
                        // The default is assigned before it is checked, so when the warning below
                        // fires the empty text is already stored; the warning only turns the
                        // result false.
                        selectedParameter.DefaultValue = TB_txtNormalDefaultValue.Text;
                        if (TB_chkNormalDefaultValue.IsChecked == true && TB_txtNormalDefaultValue.Text == "")
                        {
                            System.Windows.MessageBox.Show(LMC.Word["MG54", TranslateTypes.UpperFirstLetters], LMC.Word["warning", TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Exclamation);
                            returner = false;
                        }
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "Hidden", Value = TB_chkHidden.IsChecked == true ? "true" : "false" });
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "ReadOnly", Value = TB_chkReadOnly.IsChecked == true ? "true" : "false" });
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "AdValidation", Value = TB_chkadval.IsChecked == true ? "true" : "false" });
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "AdAutocomplete", Value = TB_chkadauto.IsChecked == true ? "true" : "false" });
                        // ADValDomain holds the selected domain's ToString text, or an empty
                        // string when no domain is chosen, so the key is written on every save of
                        // a plain text box.
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "ADValDomain", Value = cmbDomains.SelectedValue == null ? "" : cmbDomains.SelectedValue.ToString() });
                        // A plain text box has no data source: the list is emptied and the type
                        // set to None, dropping any SQL, AD or script settings left from an
                        // earlier type.
                        selectedParameter.DataSource.Clear();
                        selectedParameter.DataSourceType = DataSourceType.None;
                        selectedParameter.ControlTypeID = CustomControlType.TextBox;
                    }
                }
                #endregion
                #region SQL TextBox
                // Tab 1 feeds the text box from a SQL command. The command and the connection
                // string are checked separately, so both messages can appear in one save, and the
                // data source is still built from the empty text before the result turns false.
                if (tabctrlATBType.SelectedIndex == 1)
                {
                    selectedParameter.DefaultValue = "";
                    selectedParameter.DataSourceType = DataSourceType.SQL;

                    // Filled only after the two checks; the DTO is created first so that the
                    // checks and the assignments below work on the same object whatever the
                    // outcome.
                    var sqlC = new WF_Parameter_SQL_DataSource_DTO();
                    if (ATB_txtSQLCmd.Text == "")
                    {
                        System.Windows.MessageBox.Show(LMC.Word["MG55", TranslateTypes.UpperFirstLetters], LMC.Word["warning", TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        returner = false;
                    }
                    if (ATB_txtSQLConnection.Text == "")
                    {
                        System.Windows.MessageBox.Show(LMC.Word["MG56", TranslateTypes.UpperFirstLetters], LMC.Word["warning", TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        returner = false;
                    }
                    sqlC.Command = ATB_txtSQLCmd.Text;
                    sqlC.ConnectionString = ATB_txtSQLConnection.Text;
                    // Every data source built in the text box section carries ID_Control_Type 1.
                    // The ID_DataSourceType written next to DataSourceType.SQL here is 1, and the
                    // AD, PowerShell, WMI and SSH tabs below pair 2, 4, 7 and 8 with their types.
                    sqlC.ID_Control_Type = 1;
                    sqlC.ID_DataSourceType = 1;
                    sqlC.ID_WorkflowParameter = selectedParameter.ID;
                    // DataSource is cleared and then given exactly one entry, so a text box holds
                    // a single query source after any of tabs 1 to 5.
                    selectedParameter.DataSource.Clear();
                    selectedParameter.DataSource.Add(sqlC);
                    selectedParameter.Config.Clear();
                    selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "Hidden", Value = ATB_chkDBHidden.IsChecked == true ? "true" : "false" });
                    // DBRows is whatever ConvertNoRows returns for txtRows.Text, turned into text
                    // by concatenating it with an empty string; the other tabs store their own
                    // rows entry under a different key the same way.
                    selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "DBRows", Value = "" + ConvertNoRows(txtRows.Text) });
                    selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "ReadOnly", Value = ATB_chkDBReadOnly.IsChecked == true ? "true" : "false" });
                    selectedParameter.ControlTypeID = CustomControlType.TextBox;
                }
                #endregion
                #region AD TextBox
                // Tab 2 reads values from Active Directory. As on every source-backed tab, the
                // default-value text box is not read and DefaultValue is forced to the empty
                // string.
                if (tabctrlATBType.SelectedIndex == 2)
                {
                    selectedParameter.DefaultValue = "";
                    selectedParameter.DataSourceType = DataSourceType.AD;

                    var adC = new WF_Parameter_AD_DataSource_DTO();
                    // An empty LDAP path falls back to the LDAP setting fetched through
                    // ServiceInterface, and the text box itself is updated, so the dialog then
                    // shows the path that was saved. No message is shown and the result is not
                    // affected.
                    if (ATB_txtADLDAP.Text == "")
                    {
                        ATB_txtADLDAP.Text = ServiceInterface.GetSettingValue(SETTING.LDAP);
                    }
                    adC.ID_Control_Type = 1;
                    adC.ID_DataSourceType = 2;
                    adC.ID_WF_Parameter = selectedParameter.ID;
                    adC.LDAP = ATB_txtADLDAP.Text;
                    // The text of ATB_txtADAttrib is stored as ADObjectType, and the filter text
                    // is stored unchanged, empty or not; neither is checked.
                    adC.ADObjectType = ATB_txtADAttrib.Text;
                    adC.Filter = ATB_txtADFilter.Text;
                    selectedParameter.DataSource.Clear();
                    selectedParameter.DataSource.Add(adC);
                    selectedParameter.Config.Clear();
                    selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "Hidden", Value = ATB_chkADHidden.IsChecked == true ? "true" : "false" });
                    selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "ADRows", Value = "" + ConvertNoRows(txtADRows.Text) });
                    selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "ReadOnly", Value = ATB_chkADReadOnly.IsChecked == true ? "true" : "false" });
                    selectedParameter.ControlTypeID = CustomControlType.TextBox;
                }
                #endregion
                #region Powershell TextBox
                // Tab 3 runs a PowerShell script on the machine named in ATB_txtPSMachine with the
                // given user. Here the data source is added before the empty-script check; the
                // check only shows a message and clears the flag, so the stored state is the same
                // as if it ran first.
                if (tabctrlATBType.SelectedIndex == 3)
                {
                    selectedParameter.DefaultValue = "";
                    selectedParameter.DataSourceType = DataSourceType.PS;

                    var psC = new WF_Parameter_Powershell_DTO();
                    psC.ID_Control_Type = 1;
                    psC.ID_DataSourceType = 4;
                    psC.ID_WF_Parameter = selectedParameter.ID;
                    psC.Script = ATB_txtScript.Text;
                    psC.Servername = ATB_txtPSMachine.Text;
                    psC.Username = ATB_txtPSUser.Text;
                    // The PasswordBox text is encrypted with Encrypt.TripleDES before it is
                    // stored; the key is the string ServiceInterface.GetString returns for
                    // GlobalData.Instance.lsb. The same key expression is used for every script,
                    // WMI and SSH password in this method, so all of those stored passwords share
                    // one key.
                    psC.Password = Encrypt.TripleDES(ATB_txtPSPass.Password, ServiceInterface.GetString(GlobalData.Instance.lsb));
                    selectedParameter.DataSource.Clear();
                    selectedParameter.DataSource.Add(psC);
                    if (ATB_txtScript.Text == "")
                    {
                        System.Windows.MessageBox.Show(LMC.Word["MG57", TranslateTypes.UpperFirstLetters], LMC.Word["warning", TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        returner = false;
                    }
                    selectedParameter.Config.Clear();
                    selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "Hidden", Value = ATB_chkPSHidden.IsChecked == true ? "true" : "false" });
                    selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "PSRows", Value = "" + ConvertNoRows(txtPSRows.Text) });
                    selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "ReadOnly", Value = ATB_chkPSReadOnly.IsChecked == true ? "true" : "false" });
                    // PSMultipleValues is written only by this tab; the other text box source tabs
                    // store Hidden, their own rows entry and ReadOnly.
                    selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "PSMultipleValues", Value = ATB_chkPSMultipleRows.IsChecked == true ? "true" : "false" });
                    selectedParameter.ControlTypeID = CustomControlType.TextBox;
                }
                #endregion
                #region WMI TextBox
                // Tab 4 queries WMI. User, encrypted password and target machine are stored as
                // given, even when empty; only an empty query triggers a warning.
                if (tabctrlATBType.SelectedIndex == 4)
                {
                    selectedParameter.DefaultValue = "";
                    selectedParameter.DataSourceType = DataSourceType.WMI;

                    var WMIC = new WF_Parameter_WMI_DataSource_DTO();
                    if (ATB_txtWMIQuery.Text == "")
                    {
                        System.Windows.MessageBox.Show(LMC.Word["MG58", TranslateTypes.UpperFirstLetters], LMC.Word["warning", TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        returner = false;
                    }
                    WMIC.Query = ATB_txtWMIQuery.Text;
                    WMIC.Username = ATB_txtWMIUser.Text;
                    WMIC.Password = Encrypt.TripleDES(ATB_txtWMIPass.Password, ServiceInterface.GetString(GlobalData.Instance.lsb));
                    WMIC.Machine = ATB_txtWMIMachine.Text;
                    WMIC.ID_Control_Type = 1;
                    WMIC.ID_DataSourceType = 7;
                    WMIC.ID_WorkflowParameter = selectedParameter.ID;
                    selectedParameter.DataSource.Clear();
                    selectedParameter.DataSource.Add(WMIC);
                    selectedParameter.Config.Clear();
                    selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "Hidden", Value = ATB_chkWMIHidden.IsChecked == true ? "true" : "false" });
                    selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "WMIRows", Value = "" + ConvertNoRows(txtWMIRows.Text) });
                    selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "ReadOnly", Value = ATB_chkWMIReadOnly.IsChecked == true ? "true" : "false" });
                    selectedParameter.ControlTypeID = CustomControlType.TextBox;
                }
                #endregion
                #region SSH TextBox
                // Tab 5 runs a command over SSH. The certificate text comes from the shared
                // SSHCertificateContent, but only when _hasCertificate is set; otherwise an empty
                // string is stored. The combobox and grid SSH tabs test _hasCertificate1, the AD
                // users selector _hasCertificate2 and the preselection _hasCertificate3, all
                // against the same content field.
                if (tabctrlATBType.SelectedIndex == 5)
                {
                    selectedParameter.DefaultValue = "";
                    selectedParameter.DataSourceType = DataSourceType.SSH;

                    // The empty-command check runs before the fields are filled, but it only
                    // warns, so the DTO is completed and stored either way.
                    var SSHC = new WF_Parameter_SSH_DTO();
                    if (ATB_txtSSHQuery.Text == "")
                    {
                        System.Windows.MessageBox.Show(LMC.Word["MG59", TranslateTypes.UpperFirstLetters], LMC.Word["warning", TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        returner = false;
                    }
                    SSHC.Script = ATB_txtSSHQuery.Text;
                    SSHC.Host = ATB_txtSSHMachine.Text;
                    SSHC.Username = ATB_txtSSHUser.Text;
                    SSHC.Password = Encrypt.TripleDES(ATB_txtSSHPass.Password, ServiceInterface.GetString(GlobalData.Instance.lsb));
                    if (_hasCertificate)
                    {
                        SSHC.Certificate = SSHCertificateContent;
                    }
                    else
                    {
                        SSHC.Certificate = "";
                    }
                    SSHC.ID_Control_Type = 1;
                    SSHC.ID_DataSourceType = 8;
                    SSHC.ID_WF_Parameter = selectedParameter.ID;
                    selectedParameter.DataSource.Clear();
                    selectedParameter.DataSource.Add(SSHC);
                    selectedParameter.Config.Clear();
                    selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "Hidden", Value = ATB_chkSSHHidden.IsChecked == true ? "true" : "false" });
                    selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "SSHRows", Value = "" + ConvertNoRows(txtsshRows.Text) });

                    // GVCertificate and Interactivity are optional entries: each is added only
                    // when its check box is ticked, so an absent key is the only form in which
                    // "off" is stored.
                    if (chkFromContent.IsChecked.Value)
                    {
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "GVCertificate", Value = txtCertContent.Text });
                    }

                    if (chkKeyboardInteractive.IsChecked.Value)
                    {
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "Interactivity",Value="true" });
                    }

                    // ReadOnly is added after the optional entries, so the order of Config entries
                    // for this tab depends on which boxes were ticked.
                    selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "ReadOnly", Value = ATB_chkSSHReadOnly.IsChecked == true ? "true" : "false" });
                    selectedParameter.ControlTypeID = CustomControlType.TextBox;
                }
                #endregion
            }
            #endregion

            #region ComboBox Adding
            // Every combobox tab starts by emptying DefaultValue, DataSource, Config and
            // CustomValue and setting ControlTypeID to ComboBox, so the preselection step after
            // the tabs appends to a clean Config and builds DefaultValue from the empty string.
            if (rbComboBox.IsChecked == true)
            {
                #region Custom ComboBox
                if (tabctrlType.SelectedIndex == 0)
                {
                    selectedParameter.DefaultValue = "";
                    selectedParameter.DataSource.Clear();
                    selectedParameter.Config.Clear();
                    selectedParameter.ControlTypeID = CustomControlType.ComboBox;
                    selectedParameter.CustomValue.Clear();
                    // The two radio buttons choose between a drop-down (IsComboBox "true") and a
                    // list (IsComboBox "false"); only the list form gets selection-count limits.
                    if (tabCustom_radioButtonCombo.IsChecked == true)
                    {
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "IsComboBox", Value = "true" });
                    }
                    if (tabCustom_radioButtonList.IsChecked == true)
                    {
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "IsComboBox", Value = "false" });
                        // Min/max counts are checked only when both are given. Example: min 3 and
                        // max 2 fail the first test; min 0 and max 4 fail the second; min 2 and
                        // max 5 pass. Either failure returns false at once, after Config and
                        // CustomValue have already been cleared. With only one value given neither
                        // test runs, so a lone min of 0 is stored as it is.
                        if (txtItemsMin.Value != null && txtItemsMax.Value != null)
                        {
                            if (txtItemsMin.Value > txtItemsMax.Value)
                            {
                                MessageBox.Show(LMC.Phrase["Minimum selected items count cannot be higher than maximum selected items count."]);
                                return false;
                            }
                            if (txtItemsMax.Value <= 0 || txtItemsMin.Value <= 0)
                            {
                                MessageBox.Show(LMC.Phrase["Minimum/Maximum selected items count cannot be zero or less than zero."]);
                                return false;
                            }
                        }

                        // Each limit is stored on its own when present, as the text of the numeric
                        // control's value; a missing limit simply has no entry.
                        if (txtItemsMin.Value != null)
                        {
                            selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "configMinListSelect", Value = txtItemsMin.Value.ToString() });
                        }
                        if (txtItemsMax.Value != null)
                        {
                            selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "configMaxListSelect", Value = txtItemsMax.Value.ToString() });
                        }
                    }
                    // Custom values live in CustomValue rather than DataSource, so the source type
                    // is None. Each list box item is cast to KeyValuePair<string,string>: the key
                    // becomes the displayed text and the value the submitted value, and an item of
                    // any other type makes the cast throw.
                    selectedParameter.DataSourceType = DataSourceType.None;
                    foreach (var item in CB_lbxCustom.Items)
                    {
                        var cusVal = new WF_Parameter_Value_DTO();
                        cusVal.ID_WF_Parameter = selectedParameter.ID;
                        cusVal.Display_Value = ((KeyValuePair<string, string>)item).Key;
                        cusVal.Value = ((KeyValuePair<string, string>)item).Value;
                        selectedParameter.CustomValue.Add(cusVal);
                    }

                    // The empty-list check runs after the loop, so an empty list still saves the
                    // cleared state and only turns the result false.
                    if (CB_lbxCustom.Items.Count == 0)
                    {
                        System.Windows.MessageBox.Show(LMC.Word["MG60", TranslateTypes.UpperFirstLetters], LMC.Word["warning", TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        returner = false;
                    }
                }
                #endregion

                #region Database ComboBox
                // Tab 1 fills the combobox from SQL. ID_Control_Type is 2 for every data source
                // created in the combobox section, whatever the source.
                if (tabctrlType.SelectedIndex == 1)
                {
                    selectedParameter.DefaultValue = "";
                    selectedParameter.DataSource.Clear();
                    selectedParameter.Config.Clear();
                    selectedParameter.ControlTypeID = CustomControlType.ComboBox;
                    selectedParameter.CustomValue.Clear();
                    selectedParameter.DataSourceType = DataSourceType.SQL;

                    // Same two empty-text warnings as the SQL text box, with their own message
                    // keys; both can fire in one save.
                    var sqlC = new WF_Parameter_SQL_DataSource_DTO();
                    if (CB_txtSQLCmd.Text == "")
                    {
                        System.Windows.MessageBox.Show(LMC.Word["MG61", TranslateTypes.UpperFirstLetters], LMC.Word["warning", TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        returner = false;
                    }
                    if (CB_txtSQLConnection.Text == "")
                    {
                        System.Windows.MessageBox.Show(LMC.Word["MG62", TranslateTypes.UpperFirstLetters], LMC.Word["warning", TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        returner = false;
                    }
                    sqlC.Command = CB_txtSQLCmd.Text;
                    sqlC.ConnectionString = CB_txtSQLConnection.Text;
                    sqlC.ID_Control_Type = 2;
                    sqlC.ID_DataSourceType = 1;
                    sqlC.ID_WorkflowParameter = selectedParameter.ID;
                    selectedParameter.DataSource.Add(sqlC);
                    if (tabDB_radioButtonCombo.IsChecked == true)
                    {
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "IsComboBox", Value = "true" });
                    }
                    if (tabDB_radioButtonList.IsChecked == true)
                    {
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "IsComboBox", Value = "false" });
                        // The same txtItemsMin and txtItemsMax controls are read by every combobox
                        // tab, so the limits and their checks are identical whichever source tab
                        // is active.
                        if (txtItemsMin.Value != null && txtItemsMax.Value != null)
                        {
                            if (txtItemsMin.Value > txtItemsMax.Value)
                            {
                                MessageBox.Show(LMC.Phrase["Minimum selected items count cannot be higher than maximum selected items count."]);
                                return false;
                            }
                            if (txtItemsMax.Value <= 0 || txtItemsMin.Value <= 0)
                            {
                                MessageBox.Show(LMC.Phrase["Minimum/Maximum selected items count cannot be zero or less than zero."]);
                                return false;
                            }
                        }

                        if (txtItemsMin.Value != null)
                        {
                            selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "configMinListSelect", Value = txtItemsMin.Value.ToString() });
                        }
                        if (txtItemsMax.Value != null)
                        {
                            selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "configMaxListSelect", Value = txtItemsMax.Value.ToString() });
                        }
                    }
                }
                #endregion
                #region AD ComboBox
                // Tab 2 reads AD values. ADObjectType is stored empty here, and an empty LDAP path
                // again falls back to the LDAP setting and is written back into CB_txtADLDAP.
                if (tabctrlType.SelectedIndex == 2)
                {
                    selectedParameter.DefaultValue = "";
                    selectedParameter.DataSource.Clear();
                    selectedParameter.Config.Clear();
                    selectedParameter.ControlTypeID = CustomControlType.ComboBox;
                    selectedParameter.CustomValue.Clear();
                    selectedParameter.DataSourceType = DataSourceType.AD;

                    var adC = new WF_Parameter_AD_DataSource_DTO();
                    if (CB_txtADLDAP.Text == "")
                    {
                        CB_txtADLDAP.Text = ServiceInterface.GetSettingValue(SETTING.LDAP);
                    }
                    adC.ID_Control_Type = 2;
                    adC.ID_DataSourceType = 2;
                    adC.ID_WF_Parameter = selectedParameter.ID;
                    adC.LDAP = CB_txtADLDAP.Text;
                    adC.ADObjectType = "";
                    adC.Filter = CB_txtADFilter.Text;
                    selectedParameter.DataSource.Add(adC);
                    if (tabAD_radioButtonCombo.IsChecked == true)
                    {
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "IsComboBox", Value = "true" });
                    }
                    if (tabAD_radioButtonList.IsChecked == true)
                    {
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "IsComboBox", Value = "false" });
                        if (txtItemsMin.Value != null && txtItemsMax.Value != null)
                        {
                            if (txtItemsMin.Value > txtItemsMax.Value)
                            {
                                MessageBox.Show(LMC.Phrase["Minimum selected items count cannot be higher than maximum selected items count."]);
                                return false;
                            }
                            if (txtItemsMax.Value <= 0 || txtItemsMin.Value <= 0)
                            {
                                MessageBox.Show(LMC.Phrase["Minimum/Maximum selected items count cannot be zero or less than zero."]);
                                return false;
                            }
                        }

                        if (txtItemsMin.Value != null)
                        {
                            selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "configMinListSelect", Value = txtItemsMin.Value.ToString() });
                        }
                        if (txtItemsMax.Value != null)
                        {
                            selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "configMaxListSelect", Value = txtItemsMax.Value.ToString() });
                        }
                    }

                    // DisplayValueType and SentValueType store the Content text of the selected
                    // ComboBoxItem in each AD property box. The casts expect both boxes to hold
                    // ComboBoxItem entries with a selection; a missing selection throws here,
                    // before the remaining entries and the preselection step run.
                    selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "DisplayValueType", Value = ((ComboBoxItem)cmbDispPropFromAd.SelectedItem).Content.ToString() });
                    selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "SentValueType", Value = ((ComboBoxItem)cmbSentPropFromAd.SelectedItem).Content.ToString() });
                }
                #endregion
                #region Powershell ComboBox
                // Tab 3 runs a PowerShell script with the remote machine and credentials taken
                // from the controls ending in Combo; the password goes through the shared
                // TripleDES call.
                if (tabctrlType.SelectedIndex == 3)
                {
                    selectedParameter.DefaultValue = "";
                    selectedParameter.DataSource.Clear();
                    selectedParameter.Config.Clear();
                    selectedParameter.ControlTypeID = CustomControlType.ComboBox;
                    selectedParameter.CustomValue.Clear();
                    selectedParameter.DataSourceType = DataSourceType.PS;

                    // The script text is copied before the empty check, so an empty script is
                    // stored and only produces a warning and a false result.
                    var psC = new WF_Parameter_Powershell_DTO();
                    psC.ID_Control_Type = 2;
                    psC.ID_DataSourceType = 4;
                    psC.ID_WF_Parameter = selectedParameter.ID;
                    psC.Script = PS_txtScript.Text;
                    psC.Username = ATB_txtPSUserCombo.Text;
                    psC.Password = Encrypt.TripleDES(ATB_txtPSPassCombo.Password, ServiceInterface.GetString(GlobalData.Instance.lsb));
                    psC.Servername = ATB_txtPSMachineCombo.Text;
                    if (PS_txtScript.Text == "")
                    {
                        System.Windows.MessageBox.Show(LMC.Word["MG63", TranslateTypes.UpperFirstLetters], LMC.Word["warning", TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        returner = false;
                    }
                    selectedParameter.DataSource.Add(psC);
                    if (tabPS_radioButtonCombo.IsChecked == true)
                    {
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "IsComboBox", Value = "true" });
                    }
                    if (tabPS_radioButtonList.IsChecked == true)
                    {
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "IsComboBox", Value = "false" });
                        if (txtItemsMin.Value != null && txtItemsMax.Value != null)
                        {
                            if (txtItemsMin.Value > txtItemsMax.Value)
                            {
                                MessageBox.Show(LMC.Phrase["Minimum selected items count cannot be higher than maximum selected items count."]);
                                return false;
                            }
                            if (txtItemsMax.Value <= 0 || txtItemsMin.Value <= 0)
                            {
                                MessageBox.Show(LMC.Phrase["Minimum/Maximum selected items count cannot be zero or less than zero."]);
                                return false;
                            }
                        }

                        if (txtItemsMin.Value != null)
                        {
                            selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "configMinListSelect", Value = txtItemsMin.Value.ToString() });
                        }
                        if (txtItemsMax.Value != null)
                        {
                            selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "configMaxListSelect", Value = txtItemsMax.Value.ToString() });
                        }
                    }
                }
                #endregion
                #region WMI ComboBox
                // Tab 4 queries WMI with optional machine and credentials; only an empty query
                // warns.
                if (tabctrlType.SelectedIndex == 4)
                {
                    selectedParameter.DefaultValue = "";
                    selectedParameter.DataSource.Clear();
                    selectedParameter.Config.Clear();
                    selectedParameter.ControlTypeID = CustomControlType.ComboBox;
                    selectedParameter.CustomValue.Clear();
                    selectedParameter.DataSourceType = DataSourceType.WMI;

                    // The machine and user are copied even when empty; no check covers them.
                    var WMIC = new WF_Parameter_WMI_DataSource_DTO();
                    if (CB_txtWMIQuery.Text == "")
                    {
                        System.Windows.MessageBox.Show(LMC.Word["MG64", TranslateTypes.UpperFirstLetters], LMC.Word["warning", TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        returner = false;
                    }
                    WMIC.Query = CB_txtWMIQuery.Text;
                    WMIC.Machine = CB_txtWMIMachine.Text;
                    WMIC.Username = CB_txtWMIUser.Text;
                    WMIC.Password = Encrypt.TripleDES(CB_txtWMIPass.Password, ServiceInterface.GetString(GlobalData.Instance.lsb));
                    WMIC.ID_Control_Type = 2;
                    WMIC.ID_DataSourceType = 7;
                    WMIC.ID_WorkflowParameter = selectedParameter.ID;
                    selectedParameter.DataSource.Add(WMIC);

                    if (tabWMI_radioButtonCombo.IsChecked == true)
                    {
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "IsComboBox", Value = "true" });
                    }
                    if (tabWMI_radioButtonList.IsChecked == true)
                    {
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "IsComboBox", Value = "false" });
                        if (txtItemsMin.Value != null && txtItemsMax.Value != null)
                        {
                            if (txtItemsMin.Value > txtItemsMax.Value)
                            {
                                MessageBox.Show(LMC.Phrase["Minimum selected items count cannot be higher than maximum selected items count."]);
                                return false;
                            }
                            if (txtItemsMax.Value <= 0 || txtItemsMin.Value <= 0)
                            {
                                MessageBox.Show(LMC.Phrase["Minimum/Maximum selected items count cannot be zero or less than zero."]);
                                return false;
                            }
                        }

                        if (txtItemsMin.Value != null)
                        {
                            selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "configMinListSelect", Value = txtItemsMin.Value.ToString() });
                        }
                        if (txtItemsMax.Value != null)
                        {
                            selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "configMaxListSelect", Value = txtItemsMax.Value.ToString() });
                        }
                    }
                }
                #endregion
                #region SSH ComboBox
                // Tab 5 runs an SSH command. The certificate text depends on _hasCertificate1, and
                // unlike the text box SSH tab, GVCertificate is always added here from
                // txtCertContent1, even when that text is empty.
                if (tabctrlType.SelectedIndex == 5)
                {
                    selectedParameter.DefaultValue = "";
                    selectedParameter.DataSource.Clear();
                    selectedParameter.Config.Clear();
                    selectedParameter.ControlTypeID = CustomControlType.ComboBox;
                    selectedParameter.CustomValue.Clear();
                    selectedParameter.DataSourceType = DataSourceType.SSH;

                    // Same empty-command warning as the text box SSH tab, under a separate message
                    // key.
                    var SSHC = new WF_Parameter_SSH_DTO();
                    if (CB_txtSSHQuery.Text == "")
                    {
                        System.Windows.MessageBox.Show(LMC.Word["MG65", TranslateTypes.UpperFirstLetters], LMC.Word["warning", TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        returner = false;
                    }
                    SSHC.Script = CB_txtSSHQuery.Text;
                    SSHC.Host = CB_txtSSHMachine.Text;
                    if (_hasCertificate1)
                    {
                        SSHC.Certificate = SSHCertificateContent;
                    }
                    else
                    {
                        SSHC.Certificate = "";
                    }
                    SSHC.Username = CB_txtSSHUser.Text;
                    SSHC.Password = Encrypt.TripleDES(CB_txtSSHPass.Password, ServiceInterface.GetString(GlobalData.Instance.lsb));
                    SSHC.ID_Control_Type = 2;
                    SSHC.ID_DataSourceType = 8;
                    SSHC.ID_WF_Parameter = selectedParameter.ID;
                    selectedParameter.DataSource.Add(SSHC);

                    if (tabSSH_radioButtonCombo.IsChecked == true)
                    {
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "IsComboBox", Value = "true" });
                    }
                    if (tabSSH_radioButtonList.IsChecked == true)
                    {
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "IsComboBox", Value = "false" });
                        if (txtItemsMin.Value != null && txtItemsMax.Value != null)
                        {
                            if (txtItemsMin.Value > txtItemsMax.Value)
                            {
                                MessageBox.Show(LMC.Phrase["Minimum selected items count cannot be higher than maximum selected items count."]);
                                return false;
                            }
                            if (txtItemsMax.Value <= 0 || txtItemsMin.Value <= 0)
                            {
                                MessageBox.Show(LMC.Phrase["Minimum/Maximum selected items count cannot be zero or less than zero."]);
                                return false;
                            }
                        }

                        if (txtItemsMin.Value != null)
                        {
                            selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "configMinListSelect", Value = txtItemsMin.Value.ToString() });
                        }
                        if (txtItemsMax.Value != null)
                        {
                            selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "configMaxListSelect", Value = txtItemsMax.Value.ToString() });
                        }
                    }

                    selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "GVCertificate", Value = txtCertContent1.Text });

                    // Interactivity is added only when the keyboard-interactive box is ticked.
                    if (chkKeyboardInteractiveCB.IsChecked.Value)
                    {
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "Interactivity",Value = "true"});
                    }
                }
                #endregion
                // Preselection applies to whichever combobox tab ran above. HasPreselection is
                // written on every combobox save, "true" or "false", and cmbPreselectiontype picks
                // one of six ways to supply the preselected values: a static list, or PowerShell,
                // SQL, AD, WMI or SSH settings stored as Config entries.
                if (chkPreselection.IsChecked == true)
                {
                    selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "HasPreselection", Value = "true" });
                    if (cmbPreselectiontype.SelectedIndex == 0)
                    {
                        // The static preselection joins the list items into DefaultValue with '»'
                        // between them. Example: items "red" and "blue" give "red»blue»", and
                        // TrimEnd then removes the separator at the end to leave "red»blue".
                        // TrimEnd removes every trailing '»', including one that ends the last
                        // item itself. The foreach casts each item to string, so the list has to
                        // hold strings.
                        foreach (string item in lbxStaticPreselection.Items)
                        {
                            selectedParameter.DefaultValue += item + "»";
                        }
                        selectedParameter.DefaultValue = selectedParameter.DefaultValue.ToString().TrimEnd('»');
                    }
                    else if (cmbPreselectiontype.SelectedIndex == 1)
                    {
                        // Script-based preselection stores its settings as named Config entries
                        // instead of a data source. Passwords go through the same TripleDES call
                        // as the data-source passwords, and the "" + prefix turns a null value
                        // into an empty string.
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "PSUser", Value = "" + Preselect_txtPSUser.Text });
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "PSPass", Value = "" + Encrypt.TripleDES(Preselect_txtPSPass.Password, ServiceInterface.GetString(GlobalData.Instance.lsb)) });
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "PSMachine", Value = "" + Preselect_txtPSMachine.Text });
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "PSText", Value = "" + Preselect_txtScript.Text });
                    }
                    else if (cmbPreselectiontype.SelectedIndex == 2)
                    {
                        // SQL preselection stores the connection string and command as entered;
                        // nothing here checks them for empty text.
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "DBCon", Value = "" + Preselect_txtSQLConnection.Text });
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "DBCommand", Value = "" + Preselect_txtSQLCmd.Text });
                    }
                    else if (cmbPreselectiontype.SelectedIndex == 3)
                    {
                        // AD preselection stores path, attribute and filter as entered, without
                        // the LDAP-setting fallback used by the AD source tabs.
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "PADLdap", Value = "" + Preselect_txtADLDAP.Text });
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "PADAttribute", Value = "" + Preselect_txtADAttrib.Text });
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "PADFilter", Value = "" + Preselect_txtADFilter.Text });
                    }
                    else if (cmbPreselectiontype.SelectedIndex == 4)
                    {
                        // WMI preselection keeps query, user, encrypted password and machine under
                        // short keys that exist only for the preselection.
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "PWMIQ", Value = "" + Preselect_txtScriptWMI.Text });
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "PWMIU", Value = "" + Preselect_txtWMIUser.Text });
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "PWMIP", Value = "" + Encrypt.TripleDES(Preselect_txtWMIPass.Password, ServiceInterface.GetString(GlobalData.Instance.lsb)) });
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "PWMIM", Value = "" + Preselect_txtWMIMachine.Text });
                    }
                    else if (cmbPreselectiontype.SelectedIndex == 5)
                    {
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "PSSHH", Value = "" + Preselect_txtSSHMachine.Text });
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "PSSHU", Value = "" + Preselect_txtSSHUser.Text });
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "PSSHP", Value = "" + Encrypt.TripleDES(Preselect_txtSSHPass.Password, ServiceInterface.GetString(GlobalData.Instance.lsb)) });
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "PSSHS", Value = "" + Preselect_txtScriptSSH.Text });
                        // PSSHSC holds the shared SSHCertificateContent only when _hasCertificate3
                        // is set, and an empty string otherwise.
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "PSSHSC", Value = _hasCertificate3 == true ? SSHCertificateContent : "" });
                    }
                }
                else
                {
                    // With preselection off only the false marker is written; the preselection
                    // controls are not read at all.
                    selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "HasPreselection", Value = "false" });
                }
            }
            #endregion

            #region AD Picker
            // AD picker: the standard form stores a single LDAP location, and the advanced form
            // stores one AD data source per domain row. ID_Control_Type is 3 throughout, and
            // IsStandard records which form was saved.
            if (rbADP.IsChecked == true)
            {
                if (ADP_rbStandard.IsChecked == true)
                {
                    selectedParameter.DefaultValue = "";
                    selectedParameter.DataSource.Clear();
                    selectedParameter.Config.Clear();
                    selectedParameter.ControlTypeID = CustomControlType.ADPicker;
                    selectedParameter.CustomValue.Clear();
                    selectedParameter.DataSourceType = DataSourceType.AD;

                    var adC = new WF_Parameter_AD_DataSource_DTO();
                    // An empty location is filled from getTestValues applied to the LDAP setting,
                    // and an empty display name from the fixed text "Selected Location"; both are
                    // written back into their text boxes before being stored.
                    if (ADP_txtLocation.Text == "")
                    {
                        ADP_txtLocation.Text = getTestValues(ServiceInterface.GetSettingValue(SETTING.LDAP));
                    }
                    if (ADP_txtDispLocation.Text == "")
                    {
                        ADP_txtDispLocation.Text = "Selected Location";
                    }
                    adC.ID_Control_Type = 3;
                    adC.ID_DataSourceType = 2;
                    adC.ID_WF_Parameter = selectedParameter.ID;
                    // ADObjectType is set only when an object type is selected; otherwise the new
                    // DTO keeps its default value.
                    if (ADP_cbObjectType.SelectedValue != null)
                    {
                        adC.ADObjectType = ADP_cbObjectType.SelectedValue.ToString();
                    }
                    adC.LDAP_DisplayName = ADP_txtDispLocation.Text;
                    adC.LDAP = ADP_txtLocation.Text;
                    selectedParameter.DataSource.Add(adC);
                    if (ADP_rbStandard.IsChecked == true)
                    {
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "IsStandard", Value = "true" });
                    }
                }
                else if (ADP_rbAdvanced.IsChecked == true)
                {
                    selectedParameter.DefaultValue = "";
                    selectedParameter.DataSource.Clear();
                    selectedParameter.Config.Clear();
                    selectedParameter.ControlTypeID = CustomControlType.ADPicker;
                    selectedParameter.CustomValue.Clear();
                    selectedParameter.DataSourceType = DataSourceType.AD;

                    // Each row of ADP_Adv_lvwDomains becomes its own data source, cast to
                    // ADPDomainItem, whose Display and Value give the LDAP display name and path.
                    // An empty list stores no data source at all. IsDefault is only ever set to
                    // true here, so unflagged rows keep the DTO's default.
                    foreach (var item in ADP_Adv_lvwDomains.Items)
                    {
                        var adC = new WF_Parameter_AD_DataSource_DTO();
                        adC.ID_Control_Type = 3;
                        adC.ID_DataSourceType = 2;
                        adC.ID_WF_Parameter = selectedParameter.ID;
                        // The same selected object type from ADP_Adv_cbObjectType is applied to
                        // every domain row.
                        if (ADP_Adv_cbObjectType.SelectedValue != null)
                        {
                            adC.ADObjectType = ADP_Adv_cbObjectType.SelectedValue.ToString();
                        }
                        adC.LDAP_DisplayName = ((ADPDomainItem)item).Display;
                        var itemVal = ((ADPDomainItem)item).Value;
                        adC.LDAP = itemVal;
                        if (((ADPDomainItem)item).IsDefault == true)
                            adC.IsDefault = true;
                        selectedParameter.DataSource.Add(adC);
                    }
                    if (ADP_rbAdvanced.IsChecked == true)
                    {
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "IsStandard", Value = "false" });
                    }
                }
            }
            #endregion

            #region VceMachine Picker
            // VM picker: the sub-tab chooses the kind of host, with ID_DataSourceType 3, 5 or 6
            // for tabs 0, 1 and 2. Each tab adds exactly one data source and then its rendering
            // and ShowGetInfo entries.
            if (rbVMP.IsChecked == true)
            {
                selectedParameter.DefaultValue = "";
                selectedParameter.DataSource.Clear();
                selectedParameter.Config.Clear();
                selectedParameter.ControlTypeID = CustomControlType.VMPicker;
                selectedParameter.CustomValue.Clear();
                selectedParameter.DataSourceType = DataSourceType.VM;

                if (VMPickerSubTab.SelectedIndex == 0)
                {
                    var vmC = new WF_Parameter_VMPicker_DataSource_DTO();
                    vmC.ID_Control_Type = 4;
                    vmC.ID_DataSourceType = 3;
                    vmC.ID_WF_Parameter = selectedParameter.ID;
                    vmC.Server = VMP_txtServer.Text;
                    // Secure is set only when one of the two protocol buttons is checked; with
                    // neither, the DTO keeps its default.
                    if (VMP_rbHTTP.IsChecked == true)
                    {
                        vmC.Secure = false;
                    }
                    else if (VMP_rbSecHTTP.IsChecked == true)
                    {
                        vmC.Secure = true;
                    }

                    // The port is parsed with Convert.ToInt32 only when text is present.
                    // Non-numeric text such as "80a" throws FormatException, which this method
                    // does not catch, so the save stops with the lists already cleared and the
                    // parameter half written.
                    if (VMP_txtPort.Text != string.Empty)
                    {
                        vmC.Port = Convert.ToInt32(VMP_txtPort.Text);
                    }
                    // Recursive and Templates are only ever set to true; an unticked box leaves
                    // the DTO default.
                    if (VMP_chkRecursive.IsChecked == true)
                    {
                        vmC.Recursive = true;
                    }
                    if (VMP_chkTemplates.IsChecked == true)
                    {
                        vmC.Templates = true;
                    }
                    vmC.User = VMP_txtUser.Text;
                    // VM picker passwords go through ServiceInterface.EncryptString, not the
                    // Encrypt.TripleDES call used for script, WMI and SSH sources, so the two
                    // kinds of stored password are produced differently.
                    vmC.Pass = ServiceInterface.EncryptString(VMP_txtPass.Password);
                    // One text box serves two fields: with VM_FullPath checked its text is stored
                    // as FullPath, otherwise as FolderID, and the other field is left unset.
                    if (VM_FullPath.IsChecked == true)
                    {
                        vmC.FullPath = VMP_txtFolderOrPath.Text;
                    }
                    else
                    {
                        vmC.FolderID = VMP_txtFolderOrPath.Text;
                    }
                    vmC.Attributes = VMP_txtVMAttr.Text;
                    selectedParameter.DataSource.Add(vmC);
                    // IsDropDown and IsTable are each written only when their radio button is
                    // checked. ShowGetInfo is written as "true" or "false" whenever the check box
                    // is not in the null state.
                    if (VMP_rbRenderCombo.IsChecked == true)
                    {
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "IsDropDown", Value = "true" });
                    }
                    if (VMP_rbRenderGrid.IsChecked == true)
                    {
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "IsTable", Value = "true" });
                    }
                    if (VMP_chkShowGetInfo.IsChecked == true)
                    {
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "ShowGetInfo", Value = "true" });
                    }
                    else if (VMP_chkShowGetInfo.IsChecked == false)
                    {
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "ShowGetInfo", Value = "false" });
                    }
                }

                if (VMPickerSubTab.SelectedIndex == 1)
                {
                    // Tab 1 has no port, protocol or folder fields; only server, credentials and
                    // attributes are stored.
                    var vmC = new WF_Parameter_VMPicker_DataSource_DTO();
                    vmC.ID_Control_Type = 4;
                    vmC.ID_DataSourceType = 5;
                    vmC.ID_WF_Parameter = selectedParameter.ID;
                    vmC.Server = VMP_txtServerHV.Text;
                    vmC.User = VMP_txtUserHV.Text;
                    vmC.Pass = ServiceInterface.EncryptString(VMP_txtPassHV.Password);
                    vmC.Attributes = VMP_txtVMAttrHV.Text;
                    selectedParameter.DataSource.Add(vmC);
                    if (VMP_rbRenderComboHV.IsChecked == true)
                    {
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "IsDropDown", Value = "true" });
                    }
                    if (VMP_rbRenderGridHV.IsChecked == true)
                    {
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "IsTable", Value = "true" });
                    }
                    if (VMP_chkShowGetInfoHV.IsChecked == true)
                    {
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "ShowGetInfo", Value = "true" });
                    }
                    else if (VMP_chkShowGetInfoHV.IsChecked == false)
                    {
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "ShowGetInfo", Value = "false" });
                    }
                }

                if (VMPickerSubTab.SelectedIndex == 2)
                {
                    // Tab 2 always stores its folder or path text as FullPath and parses its
                    // optional port like tab 0, with the same FormatException on non-numeric text.
                    var vmC = new WF_Parameter_VMPicker_DataSource_DTO();
                    vmC.ID_Control_Type = 4;
                    vmC.ID_DataSourceType = 6;
                    vmC.ID_WF_Parameter = selectedParameter.ID;
                    vmC.Server = VMP_txtServerXD.Text;
                    if (VMP_txtPortXD.Text != string.Empty)
                    {
                        vmC.Port = Convert.ToInt32(VMP_txtPortXD.Text);
                    }
                    vmC.User = VMP_txtUserXD.Text;
                    vmC.Pass = ServiceInterface.EncryptString(VMP_txtPassXD.Password);
                    vmC.FullPath = VMP_txtFolderOrPathXD.Text;
                    vmC.Attributes = VMP_txtVMAttrXD.Text;
                    selectedParameter.DataSource.Add(vmC);
                    if (VMP_rbRenderComboXD.IsChecked == true)
                    {
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "IsDropDown", Value = "true" });
                    }
                    if (VMP_rbRenderGridXD.IsChecked == true)
                    {
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "IsTable", Value = "true" });
                    }
                    if (VMP_chkShowGetInfoXD.IsChecked == true)
                    {
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "ShowGetInfo", Value = "true" });
                    }
                    else if (VMP_chkShowGetInfoXD.IsChecked == false)
                    {
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "ShowGetInfo", Value = "false" });
                    }
                }
            }
            #endregion

            #region VMwareHostPicker
            // VMware host picker: one data source with ID_Control_Type 11 and ID_DataSourceType 9,
            // holding server, protocol, optional port, credentials and the datacenter text. This
            // block adds no Config entries of its own.
            if (rbVMwareHP.IsChecked == true)
            {
                selectedParameter.DefaultValue = "";
                selectedParameter.DataSource.Clear();
                selectedParameter.Config.Clear();
                selectedParameter.ControlTypeID = CustomControlType.VMwareHostPicker;
                selectedParameter.CustomValue.Clear();
                selectedParameter.DataSourceType = DataSourceType.VMwareHostPicker;

                var vmC = new WF_Parameter_VMwareHostPicker_DataSource_DTO();
                vmC.ID_Control_Type = 11;
                vmC.ID_DataSourceType = 9;
                vmC.ID_WF_Parameter = selectedParameter.ID;
                vmC.Server = VMwareHP_txtServer.Text;

                if (VMwareHP_rbHTTP.IsChecked == true)
                {
                    vmC.Secure = false;
                }
                else if (VMwareHP_rbSecHTTP.IsChecked == true)
                {
                    vmC.Secure = true;
                }

                // Same port handling as the VM picker: parsed only when present, and non-numeric
                // text throws out of the method.
                if (VMwareHP_txtPort.Text != string.Empty)
                {
                    vmC.Port = Convert.ToInt32(VMwareHP_txtPort.Text);
                }

                vmC.User = VMwareHP_txtUser.Text;
                vmC.Pass = ServiceInterface.EncryptString(VMwareHP_txtPass.Password);
                vmC.Datacenter = txt_SelectedDatacenter.Text;
                selectedParameter.DataSource.Add(vmC);
            }
            #endregion

            #region DateTime Picher
            // Date picker. Bounds, the today flag and the time flag are handled in the try below,
            // where any parse failure is a hard failure; the default and rendering choices follow,
            // where a bad default date is only a soft failure.
            if (rbDTP.IsChecked == true)
            {
                selectedParameter.DefaultValue = "";
                selectedParameter.DataSource.Clear();
                selectedParameter.Config.Clear();
                selectedParameter.ControlTypeID = CustomControlType.DateTimePicker;
                selectedParameter.CustomValue.Clear();
                selectedParameter.DataSourceType = DataSourceType.None;
                // Every ParseExact here uses RALVIDOR.Helpers.Constants.DefaultDateFormat with the invariant
                // culture, so the expected text does not depend on the machine's regional
                // settings. A parse failure anywhere in this block jumps to the catch, which
                // clears both bounds and fails the save.
                try
                {
                    if (CheckMinMax.IsChecked.Value)
                    {
                        // The min value is stored before the max text is parsed; if the max text
                        // fails to parse, the catch below clears both.
                        DateTime success = DateTime.ParseExact(chckMinInterval.Text, RALVIDOR.Helpers.Constants.DefaultDateFormat, CultureInfo.InvariantCulture);
                        selectedParameter.MinDateValue = success;
                        DateTime success2 = DateTime.ParseExact(chckMaxInterval.Text, RALVIDOR.Helpers.Constants.DefaultDateFormat, CultureInfo.InvariantCulture);
                        selectedParameter.MaxDateValue = success2;
                        // Both bounds are assigned before they are compared, so when min is later
                        // than max the method returns false with those values still stored.
                        // Example: min on the 20th and max on the 10th of the same month fail;
                        // equal dates pass, because only a strictly greater min is rejected.
                        if (success > success2)
                        {
                            System.Windows.MessageBox.Show(LMC.Phrase["Min date must be smaller than max date"], LMC.Word["error", TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
                            return false;
                        }
                    }
                    else
                    {
                        selectedParameter.MinDateValue = null;
                        selectedParameter.MaxDateValue = null;
                    }
                    // Today is a nullable flag: true when the box is ticked, null rather than
                    // false otherwise.
                    if (chkToday.IsChecked == true)
                    {
                        selectedParameter.Today = true;
                    }
                    else
                    {
                        selectedParameter.Today = null;
                    }
                    // Clearing Config again here leaves IsTime as the first entry, ahead of the
                    // default and rendering entries added below.
                    if (chkTime.IsChecked == true)
                    {
                        var timeP = new WF_Parameter_Config_DTO();
                        timeP.ID_WF_Parameter = selectedParameter.ID;
                        timeP.Name = "IsTime";
                        timeP.Value = "true";
                        selectedParameter.Config.Clear();
                        selectedParameter.Config.Add(timeP);
                    }
                    else
                    {
                        var timeP = new WF_Parameter_Config_DTO();
                        timeP.ID_WF_Parameter = selectedParameter.ID;
                        timeP.Name = "IsTime";
                        timeP.Value = "false";
                        selectedParameter.Config.Clear();
                        selectedParameter.Config.Add(timeP);
                    }
                }
                catch
                {
                    System.Windows.MessageBox.Show(LMC.Phrase["Please check your date format"], LMC.Word["error", TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
                    selectedParameter.MinDateValue = null;
                    selectedParameter.MaxDateValue = null;
                    return false;
                }
                // A specified default is parsed with the same format as the bounds. The range test
                // runs only when the bounds were set above; without them any well-formed date is
                // accepted.
                if (DP_rbDefault_Specify.IsChecked == true)
                {
                    try
                    {
                        var dateStr = DateTime.ParseExact(DP_txtDefaultDate.Text, RALVIDOR.Helpers.Constants.DefaultDateFormat, CultureInfo.InvariantCulture);
                        if (selectedParameter.MinDateValue != null && selectedParameter.MaxDateValue != null)
                        {
                            if (selectedParameter.MinDateValue > dateStr ||
                           dateStr > selectedParameter.MaxDateValue)
                            {
                                System.Windows.MessageBox.Show(LMC.Phrase["Min date must be smaller than selected date or selected date must be smaller than max date"], LMC.Word["error", TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
                                return false;
                            }
                        }
                        // With Today ticked, the default may not lie before the current calendar
                        // day: year, then month, then day are compared, ignoring the time of day.
                        // Example: on the 10th of a month, the 9th of that month is rejected, the
                        // 10th and later days are accepted, and any day of a later month passes.
                        if (chkToday.IsChecked.HasValue && chkToday.IsChecked.Value)
                        {
                            bool result = true;
                            if (dateStr.Year < DateTime.Now.Year)
                            {
                                result = false;
                            }
                            else
                            {
                                if (dateStr.Year == DateTime.Now.Year)
                                {
                                    if (dateStr.Month < DateTime.Now.Month)
                                    {
                                        result = false;
                                    }
                                    else if (dateStr.Month == DateTime.Now.Month)
                                    {
                                        if (dateStr.Day < DateTime.Now.Day)
                                            result = false;
                                    }
                                }
                            }
                            if (!result)
                            {
                                System.Windows.MessageBox.Show(LMC.Phrase["Specify value must be greater than actual date"], LMC.Word["error", TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
                                return false;
                            }
                        }
                        // DefaultValue is written in the invariant day/month/year form, with the
                        // time appended when chkTime is ticked, and a SpecificValue entry marks
                        // the choice.
                        selectedParameter.DefaultValue = chkTime.IsChecked.Value ? dateStr.ToString("dd/MM/yyyy hh:mm", CultureInfo.InvariantCulture) : dateStr.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
                        var dpC = new WF_Parameter_Config_DTO();
                        dpC.ID_WF_Parameter = selectedParameter.ID;
                        dpC.Name = "SpecificValue";
                        dpC.Value = "true";
                        selectedParameter.Config.Add(dpC);
                    }
                    catch (Exception ex)
                    {
                        Logging.LogException(ex, "Save DatePicker");
                        var dpC = new WF_Parameter_Config_DTO();
                        dpC.ID_WF_Parameter = selectedParameter.ID;
                        dpC.Name = "CurrentValue";
                        dpC.Value = "true";
                        selectedParameter.Config.Add(dpC);
                        System.Windows.MessageBox.Show(LMC.Word["MG66", TranslateTypes.UpperFirstLetters]);
                        returner = false;
                    }
                }
                // The current-date default is checked against the bounds using DateTime.Now, time
                // of day included, so a max bound at midnight of the current day already counts as
                // passed.
                if (DP_rbDefault_Current.IsChecked == true)
                {
                    var dpC = new WF_Parameter_Config_DTO();
                    dpC.ID_WF_Parameter = selectedParameter.ID;
                    dpC.Name = "CurrentValue";
                    dpC.Value = "true";
                    if (selectedParameter.MinDateValue != null && selectedParameter.MaxDateValue != null)
                    {
                        if (selectedParameter.MinDateValue > DateTime.Now ||
                        DateTime.Now > selectedParameter.MaxDateValue)
                        {
                            System.Windows.MessageBox.Show(LMC.Phrase["Min date must be smaller than selected date or selected date must be smaller than max date"], LMC.Word["error", TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
                            return false;
                        }
                    }
                    selectedParameter.Config.Add(dpC);
                }
                // The blank, current and specified choices each add their own entry; the three
                // rendering radio buttons below work the same way, so Config holds one entry per
                // checked button.
                if (DP_rbDefault_Blank.IsChecked == true)
                {
                    var dpC = new WF_Parameter_Config_DTO();
                    dpC.ID_WF_Parameter = selectedParameter.ID;
                    dpC.Name = "BlankValue";
                    dpC.Value = "true";
                    selectedParameter.DefaultValue = "";
                    selectedParameter.Config.Add(dpC);
                }
                if (DP_rbRendering_Enabled.IsChecked == true)
                {
                    var dpC = new WF_Parameter_Config_DTO();
                    dpC.ID_WF_Parameter = selectedParameter.ID;
                    dpC.Name = "RenderingEnabled";
                    dpC.Value = "true";
                    selectedParameter.Config.Add(dpC);
                }
                if (DP_rbRendering_Disabled.IsChecked == true)
                {
                    var dpC = new WF_Parameter_Config_DTO();
                    dpC.ID_WF_Parameter = selectedParameter.ID;
                    dpC.Name = "RenderingDisabled";
                    dpC.Value = "true";
                    selectedParameter.Config.Add(dpC);
                }
                if (DP_rbRendering_Hidden.IsChecked == true)
                {
                    var dpC = new WF_Parameter_Config_DTO();
                    dpC.ID_WF_Parameter = selectedParameter.ID;
                    dpC.Name = "RenderingHidden";
                    dpC.Value = "true";
                    selectedParameter.Config.Add(dpC);
                }
            }
            #endregion

            #region FileBrowser
            // The file browser keeps no settings of its own: its lists are emptied and its type
            // set, so its only Config entries are the common ones appended near the end of the
            // method.
            if (rbFileBrowser.IsChecked == true)
            {
                selectedParameter.DefaultValue = "";
                selectedParameter.DataSource.Clear();
                selectedParameter.Config.Clear();
                selectedParameter.ControlTypeID = CustomControlType.FileBrowser;
                selectedParameter.CustomValue.Clear();
                selectedParameter.DataSourceType = DataSourceType.None;
            }
            #endregion

            #region LoggedUser
            // Logged-user parameters write IsHidden as "true" or "false" on every save.
            if (rbLoggedUser.IsChecked == true)
            {
                selectedParameter.DefaultValue = "";
                selectedParameter.DataSource.Clear();
                selectedParameter.Config.Clear();
                selectedParameter.ControlTypeID = CustomControlType.LoggedUser;
                selectedParameter.CustomValue.Clear();
                selectedParameter.DataSourceType = DataSourceType.None;
                if (LU_chkHidden.IsChecked == true)
                {
                    var dpC = new WF_Parameter_Config_DTO();
                    dpC.ID_WF_Parameter = selectedParameter.ID;
                    dpC.Name = "IsHidden";
                    dpC.Value = "true";
                    selectedParameter.Config.Add(dpC);
                }
                else
                {
                    var dpC = new WF_Parameter_Config_DTO();
                    dpC.ID_WF_Parameter = selectedParameter.ID;
                    dpC.Name = "IsHidden";
                    dpC.Value = "false";
                    selectedParameter.Config.Add(dpC);
                }
            }
            #endregion

            #region ADUsersSelector
            // AD users selector: a Selection entry, optional AutoSearch and AllowDuplicates, an
            // optional MinMax count, then a source chosen by cmbADUStype with ID_Control_Type 12,
            // and finally the same preselection options as the combobox.
            if (rbADUSelector.IsChecked == true)
            {
                selectedParameter.DefaultValue = "";
                selectedParameter.DataSource.Clear();
                selectedParameter.Config.Clear();
                selectedParameter.ControlTypeID = CustomControlType.ADUsersSelector;
                selectedParameter.CustomValue.Clear();

                var strMS = new WF_Parameter_Config_DTO();
                strMS.ID_WF_Parameter = selectedParameter.ID;
                strMS.Name = "Selection";
                // Anything other than the single button, including a null state, stores
                // "multiple".
                if (rbADUSSingle.IsChecked == true)
                {
                    strMS.Value = "single";
                }
                else
                {
                    strMS.Value = "multiple";
                }
                selectedParameter.Config.Add(strMS);

                // AutoSearch and AllowDuplicates are added only when ticked, so the value written
                // is "true"; an unticked box leaves no entry at all.
                if (autoSearch.IsChecked == true)
                {
                    var autoS = new WF_Parameter_Config_DTO();
                    autoS.ID_WF_Parameter = selectedParameter.ID;
                    autoS.Name = "AutoSearch";
                    if (autoSearch.IsChecked == true)
                    {
                        autoS.Value = "true";
                    }
                    else
                    {
                        autoS.Value = "false";
                    }
                    selectedParameter.Config.Add(autoS);
                }

                if (allowDuplicates.IsChecked == true)
                {
                    var autoS = new WF_Parameter_Config_DTO();
                    autoS.ID_WF_Parameter = selectedParameter.ID;
                    autoS.Name = "AllowDuplicates";
                    if (allowDuplicates.IsChecked == true)
                    {
                        autoS.Value = "true";
                    }
                    else
                    {
                        autoS.Value = "false";
                    }
                    selectedParameter.Config.Add(autoS);
                }

                // Counts are parsed one at a time, an unparsable or empty box leaving -1.
                // Examples: 2 and 5 store "2;5"; 2 and empty store "2;"; empty and 5 store ";5"; 7
                // and 3 show a message and store nothing without changing the result; both empty
                // clear both boxes. A typed -1 is treated the same as an empty box, and the stored
                // text is the box text, not the parsed number.
                if (rbADUSMultiple.IsChecked == true)
                {
                    var minmaxItemsCount = new WF_Parameter_Config_DTO();
                    minmaxItemsCount.ID_WF_Parameter = selectedParameter.ID;
                    minmaxItemsCount.Name = "MinMax";
                    int minR = -1;
                    int maxR = -1;
                    try
                    {
                        // Each parse has its own empty catch so that a bad min does not stop the
                        // max from being read.
                        try { minR = Convert.ToInt32(adusMin.Text); }
                        catch { }
                        try { maxR = Convert.ToInt32(adusMax.Text); }
                        catch { }

                        if (minR <= maxR && minR != -1 && maxR != -1)
                        {
                            minmaxItemsCount.Value = adusMin.Text + ";" + adusMax.Text;
                            selectedParameter.Config.Add(minmaxItemsCount);
                        }
                        else if (minR > maxR && minR != -1 && maxR != -1)
                        {
                            MessageBox.Show("Min value must be less than max value", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                        else if (minR != -1 && maxR == -1)
                        {
                            minmaxItemsCount.Value = adusMin.Text + ";";
                            selectedParameter.Config.Add(minmaxItemsCount);
                        }
                        else if (minR == -1 && maxR != -1)
                        {
                            minmaxItemsCount.Value = ";" + adusMax.Text;
                            selectedParameter.Config.Add(minmaxItemsCount);
                        }
                        else if (maxR == -1 && minR == -1)
                        {
                            adusMin.Text = "";
                            adusMax.Text = "";
                        }
                    }
                    catch
                    {
                        adusMin.Text = "";
                        adusMax.Text = "";
                    }
                }

                // Source 0 reads from AD. The property name is the SelectionBoxItem of
                // cmbADUSprop, cast to string, and the LDAP entries are concatenated with a ';'
                // after each one. Example: two paths a and b give "a;b;". Each selected role
                // becomes a CustomValue whose display text and value are the same string.
                if (cmbADUStype.SelectedIndex == 0)
                {
                    selectedParameter.DataSourceType = DataSourceType.AD;
                    selectedParameter.ADUSProp = (string)cmbADUSprop.SelectionBoxItem;
                    string str = "";
                    foreach (string item in txtLDAPADUS.Items)
                    {
                        str += item + ";";
                    }
                    selectedParameter.LDAP = str;
                    selectedParameter.ADFilter = ADUS_txtADFilter.Text;

                    foreach (var item in lbxSelRoles.Items)
                    {
                        var cusVal = new WF_Parameter_Value_DTO();
                        cusVal.ID_WF_Parameter = selectedParameter.ID;
                        cusVal.Display_Value = item.ToString();
                        cusVal.Value = (string)item;
                        selectedParameter.CustomValue.Add(cusVal);
                    }
                }
                else if (cmbADUStype.SelectedIndex == 1)
                {
                    // Source 1 is a static list of users stored in CustomValue, display and value
                    // identical; each item is cast to string, so the list has to hold strings.
                    selectedParameter.DataSourceType = DataSourceType.None;
                    foreach (var item in lbxStaticUsers.Items)
                    {
                        var cusVal = new WF_Parameter_Value_DTO();
                        cusVal.ID_WF_Parameter = selectedParameter.ID;
                        cusVal.Display_Value = item.ToString();
                        cusVal.Value = (string)item;
                        selectedParameter.CustomValue.Add(cusVal);
                    }
                }
                else if (cmbADUStype.SelectedIndex == 2)
                {
                    // Sources 2 to 5 use the same DTOs, key expression and empty-text warnings as
                    // the other sections, each stamped with ID_Control_Type 12.
                    selectedParameter.DataSourceType = DataSourceType.PS;

                    var psC = new WF_Parameter_Powershell_DTO();
                    psC.ID_Control_Type = 12;
                    psC.ID_DataSourceType = 4;
                    psC.ID_WF_Parameter = selectedParameter.ID;
                    psC.Script = ADUS_txtScript.Text;
                    psC.Username = ADUS_txtPSUser.Text;
                    psC.Password = Encrypt.TripleDES(ADUS_txtPSPass.Password, ServiceInterface.GetString(GlobalData.Instance.lsb));
                    psC.Servername = ADUS_txtPSMachine.Text;
                    if (ADUS_txtScript.Text == "")
                    {
                        System.Windows.MessageBox.Show(LMC.Word["MG63", TranslateTypes.UpperFirstLetters], LMC.Word["warning", TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        returner = false;
                    }
                    selectedParameter.DataSource.Add(psC);
                }
                else if (cmbADUStype.SelectedIndex == 3)
                {
                    selectedParameter.DataSourceType = DataSourceType.SSH;

                    var SSHC = new WF_Parameter_SSH_DTO();
                    if (ADUS_txtScriptSSH.Text == "")
                    {
                        System.Windows.MessageBox.Show(LMC.Word["MG65", TranslateTypes.UpperFirstLetters], LMC.Word["warning", TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        returner = false;
                    }
                    SSHC.Script = ADUS_txtScriptSSH.Text;
                    SSHC.Host = ADUS_txtSSHMachine.Text;
                    // _hasCertificate2 decides whether the shared certificate content is stored
                    // for this selector's SSH source.
                    if (_hasCertificate2)
                    {
                        SSHC.Certificate = SSHCertificateContent;
                    }
                    else
                    {
                        SSHC.Certificate = "";
                    }
                    SSHC.Username = ADUS_txtSSHUser.Text;
                    SSHC.Password = Encrypt.TripleDES(ADUS_txtSSHPass.Password, ServiceInterface.GetString(GlobalData.Instance.lsb));
                    SSHC.ID_Control_Type = 12;
                    SSHC.ID_DataSourceType = 8;
                    SSHC.ID_WF_Parameter = selectedParameter.ID;
                    // The certificate text entry is added only when the from-content box is
                    // ticked.
                    if (chkFromContentADUS.IsChecked.Value)
                    {
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "GVCertificate", Value = txtCertContentSSH.Text });
                    }

                    selectedParameter.DataSource.Add(SSHC);
                }
                else if (cmbADUStype.SelectedIndex == 4)
                {
                    // SQL source with the same two warnings, and the same message keys, as the
                    // combobox SQL tab.
                    selectedParameter.DataSourceType = DataSourceType.SQL;

                    var sqlC = new WF_Parameter_SQL_DataSource_DTO();
                    if (ADUS_txtSQLCmd.Text == "")
                    {
                        System.Windows.MessageBox.Show(LMC.Word["MG61", TranslateTypes.UpperFirstLetters], LMC.Word["warning", TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        returner = false;
                    }
                    if (ADUS_txtSQLConnection.Text == "")
                    {
                        System.Windows.MessageBox.Show(LMC.Word["MG62", TranslateTypes.UpperFirstLetters], LMC.Word["warning", TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        returner = false;
                    }
                    sqlC.Command = ADUS_txtSQLCmd.Text;
                    sqlC.ConnectionString = ADUS_txtSQLConnection.Text;
                    sqlC.ID_Control_Type = 12;
                    sqlC.ID_DataSourceType = 1;
                    sqlC.ID_WorkflowParameter = selectedParameter.ID;
                    selectedParameter.DataSource.Add(sqlC);
                }
                else if (cmbADUStype.SelectedIndex == 5)
                {
                    // The WMI source reuses the text box WMI warning key and stores machine and
                    // credentials as given.
                    selectedParameter.DefaultValue = "";
                    selectedParameter.DataSourceType = DataSourceType.WMI;

                    var WMIC = new WF_Parameter_WMI_DataSource_DTO();
                    if (ADUS_txtScriptWMI.Text == "")
                    {
                        System.Windows.MessageBox.Show(LMC.Word["MG58", TranslateTypes.UpperFirstLetters], LMC.Word["warning", TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        returner = false;
                    }
                    WMIC.Query = ADUS_txtScriptWMI.Text;
                    WMIC.Username = ADUS_txtWMIUser.Text;
                    WMIC.Password = Encrypt.TripleDES(ADUS_txtWMIPass.Password, ServiceInterface.GetString(GlobalData.Instance.lsb));
                    WMIC.Machine = ADUS_txtWMIMachine.Text;
                    WMIC.ID_Control_Type = 12;
                    WMIC.ID_DataSourceType = 7;
                    WMIC.ID_WorkflowParameter = selectedParameter.ID;
                    selectedParameter.DataSource.Clear();
                    selectedParameter.DataSource.Add(WMIC);
                }

                //Add preselection

                if (chkPreselection.IsChecked == true)
                {
                    // Same six preselection kinds, keys and '»' joining as the combobox copy;
                    // DefaultValue starts from the empty string set at the top of this block.
                    selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "HasPreselection", Value = "true" });
                    if (cmbPreselectiontype.SelectedIndex == 0)
                    {
                        foreach (string item in lbxStaticPreselection.Items)
                        {
                            selectedParameter.DefaultValue += item + "»";
                        }
                        selectedParameter.DefaultValue = selectedParameter.DefaultValue.ToString().TrimEnd('»');
                    }
                    else if (cmbPreselectiontype.SelectedIndex == 1)
                    {
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "PSUser", Value = "" + Preselect_txtPSUser.Text });
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "PSPass", Value = "" + Encrypt.TripleDES(Preselect_txtPSPass.Password, ServiceInterface.GetString(GlobalData.Instance.lsb)) });
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "PSMachine", Value = "" + Preselect_txtPSMachine.Text });
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "PSText", Value = "" + Preselect_txtScript.Text });
                    }
                    else if (cmbPreselectiontype.SelectedIndex == 2)
                    {
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "DBCon", Value = "" + Preselect_txtSQLConnection.Text });
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "DBCommand", Value = "" + Preselect_txtSQLCmd.Text });
                    }
                    else if (cmbPreselectiontype.SelectedIndex == 3)
                    {
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "PADLdap", Value = "" + Preselect_txtADLDAP.Text });
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "PADAttribute", Value = "" + Preselect_txtADAttrib.Text });
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "PADFilter", Value = "" + Preselect_txtADFilter.Text });
                    }
                    else if (cmbPreselectiontype.SelectedIndex == 4)
                    {
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "PWMIQ", Value = "" + Preselect_txtScriptWMI.Text });
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "PWMIU", Value = "" + Preselect_txtWMIUser.Text });
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "PWMIP", Value = "" + Encrypt.TripleDES(Preselect_txtWMIPass.Password, ServiceInterface.GetString(GlobalData.Instance.lsb)) });
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "PWMIM", Value = "" + Preselect_txtWMIMachine.Text });
                    }
                    else if (cmbPreselectiontype.SelectedIndex == 5)
                    {
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "PSSHH", Value = "" + Preselect_txtSSHMachine.Text });
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "PSSHU", Value = "" + Preselect_txtSSHUser.Text });
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "PSSHP", Value = "" + Encrypt.TripleDES(Preselect_txtSSHPass.Password, ServiceInterface.GetString(GlobalData.Instance.lsb)) });
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "PSSHS", Value = "" + Preselect_txtScriptSSH.Text });
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "PSSHSC", Value = _hasCertificate3 == true ? SSHCertificateContent : "" });
                    }
                }
                else
                {
                    selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "HasPreselection", Value = "false" });
                }
            }
            #endregion

            #region Slider
            // Slider: numeric or text form chosen by cmbSlider. In the numeric form the three
            // values are stored as raw text without parsing, so the only check is that none is
            // empty; a missing one warns and fails softly while the empty strings are still
            // written.
            if (rbSlider.IsChecked == true)
            {
                selectedParameter.DefaultValue = "";
                selectedParameter.DataSource.Clear();
                selectedParameter.Config.Clear();
                selectedParameter.ControlTypeID = CustomControlType.Slider;
                selectedParameter.CustomValue.Clear();
                selectedParameter.DataSourceType = DataSourceType.None;
                if (cmbSlider.SelectedIndex == 0)
                {
                    if (minVAL.Text == "" || maxVAL.Text == "" || stepVAL.Text == "")
                    {
                        System.Windows.MessageBox.Show(LMC.Phrase["Please fill in all the required values!"]);
                        returner = false;
                    }
                    // Example: min "0", max "100" and step "5" are stored as three text entries
                    // alongside IsNumeric; nothing checks that min is below max or that step is
                    // positive.
                    selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "IsNumeric", Value = "true" });
                    selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "MinVal", Value = minVAL.Text });
                    selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "MaxVal", Value = maxVAL.Text });
                    selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "StepVal", Value = stepVAL.Text });
                }
                else
                {
                    // Text form: each list item is a KeyValuePair whose key is shown and whose
                    // value is submitted; an empty list fails softly.
                    if (lbxSliderText.Items.Count == 0)
                    {
                        System.Windows.MessageBox.Show(LMC.Phrase["Please add at least one pair of values!"]);
                        returner = false;
                    }
                    selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "IsText", Value = "true" });
                    foreach (KeyValuePair<string, string> item in lbxSliderText.Items)
                    {
                        var cusVal = new WF_Parameter_Value_DTO();
                        cusVal.ID_WF_Parameter = selectedParameter.ID;
                        cusVal.Display_Value = ((KeyValuePair<string, string>)item).Key;
                        cusVal.Value = ((KeyValuePair<string, string>)item).Value;
                        selectedParameter.CustomValue.Add(cusVal);
                    }
                }
            }
            #endregion
            #region CheckBox
            // IsHidden and ReadOnly are written on every check box save; DefaultValue is "true" or
            // "false" from the two radio buttons and stays empty if neither is checked.
            if (rbCheckBox.IsChecked == true)
            {
                selectedParameter.DefaultValue = "";
                selectedParameter.DataSource.Clear();
                selectedParameter.Config.Clear();
                selectedParameter.ControlTypeID = CustomControlType.CheckBox;
                selectedParameter.CustomValue.Clear();
                selectedParameter.DataSourceType = DataSourceType.None;
                if (chkCBHidden.IsChecked == true)
                {
                    var dpC = new WF_Parameter_Config_DTO();
                    dpC.ID_WF_Parameter = selectedParameter.ID;
                    dpC.Name = "IsHidden";
                    dpC.Value = "true";
                    selectedParameter.Config.Add(dpC);
                }
                else
                {
                    var dpC = new WF_Parameter_Config_DTO();
                    dpC.ID_WF_Parameter = selectedParameter.ID;
                    dpC.Name = "IsHidden";
                    dpC.Value = "false";
                    selectedParameter.Config.Add(dpC);
                }

                var RO = new WF_Parameter_Config_DTO();
                RO.ID_WF_Parameter = selectedParameter.ID;
                RO.Name = "ReadOnly";
                RO.Value = (chkCBReadOnly.IsChecked == true) ? "true" : "false";
                selectedParameter.Config.Add(RO);

                if (chkRBTrue.IsChecked == true)
                {
                    selectedParameter.DefaultValue = "true";
                }
                else if (chkRBFalse.IsChecked == true)
                {
                    selectedParameter.DefaultValue = "false";
                }
            }
            #endregion

            #region Password
            // The password block is chosen by tab index 7 of tabCtrlConfig, not by a radio button.
            // Mismatched entries fail at once, before anything in this block is changed.
            if (tabCtrlConfig.SelectedIndex == 7)
            {
                if (PB_passConfirm.Password != PB_passPassword.Password)
                {
                    System.Windows.MessageBox.Show(LMC.Word["MG67", TranslateTypes.UpperFirstLetters]);
                    return false;
                }

                // The default is stored encrypted through ServiceInterface.EncryptString, the same
                // call the VM pickers use for their passwords.
                selectedParameter.DefaultValue = ServiceInterface.EncryptString(PB_passPassword.Password);
                selectedParameter.DataSource.Clear();
                selectedParameter.Config.Clear();
                selectedParameter.ControlTypeID = CustomControlType.PasswordBox;
                selectedParameter.CustomValue.Clear();
                selectedParameter.IsPassword = true;
                selectedParameter.DataSourceType = DataSourceType.None;

                // Hiding needs a default value. The two boxes already match at this point, so both
                // being empty is the same as no password; returning here leaves DefaultValue and
                // the lists already changed above.
                if (PB_chkHide.IsChecked == true)
                {
                    if (String.IsNullOrEmpty(PB_passConfirm.Password) && String.IsNullOrEmpty(PB_passPassword.Password))
                    {
                        System.Windows.MessageBox.Show(LMC.Word["MG68", TranslateTypes.UpperFirstLetters]);
                        return false;
                    }

                    var dpC = new WF_Parameter_Config_DTO();
                    dpC.ID_WF_Parameter = selectedParameter.ID;
                    dpC.Name = "IsHidden";
                    dpC.Value = "true";
                    selectedParameter.Config.Add(dpC);
                }
                else
                {
                    var dpC = new WF_Parameter_Config_DTO();
                    dpC.ID_WF_Parameter = selectedParameter.ID;
                    dpC.Name = "IsHidden";
                    dpC.Value = "false";
                    selectedParameter.Config.Add(dpC);
                }
            }
            #endregion

            #region Grid
            // Grid: Config is cleared once for all grid tabs, then the separator, read-only and
            // auto-select entries come first, followed by the tab's own entries.
            if (rbGrid.IsChecked == true)
            {
                selectedParameter.Config.Clear();
                string separator = ",";
                // The separator must be a single character: empty text becomes "," and any longer
                // text is replaced by "," after a message, without failing the save. Example: ";"
                // is kept, ";;" is stored as ",".
                if (gridSeparator.Text.Length == 0)
                {
                    gridSeparator.Text = separator;
                }
                if (gridSeparator.Text.Length > 1)
                {
                    System.Windows.MessageBox.Show("Only char type is accepted", "error", MessageBoxButton.OK, MessageBoxImage.Error);
                    gridSeparator.Text = separator;
                }
                else
                {
                    separator = gridSeparator.Text;
                }
                selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "MatrixSeparator", Value = separator });
                // GetValueOrDefault turns a null check state into false, and ToLower gives "true"
                // or "false".
                selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "GridIsReadonly", Value = gridReadOnlyChk.IsChecked.GetValueOrDefault().ToString().ToLower() });
                selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "GridAutoSelect", Value = gridAutoSelect.IsChecked.GetValueOrDefault().ToString().ToLower() });
                if (gridtabctrlType.SelectedIndex == 0)
                {
                    selectedParameter.DefaultValue = "";
                    // remove comma from last
                    selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "MatrixValue", Value = gridCB_txtCustomValue.Text.TrimEnd(',') });


                    // MultiSelect stores the text of bool?.ToString(): "True", "False", or an
                    // empty string when the state is null; the test below lowercases it before
                    // comparing.
                    WF_Parameter_Config_DTO MultiSelect = new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "MultiSelect", Value = gridStaticFlag.IsChecked.ToString() };
                    if (MultiSelect.Value.ToLower() == "true")
                    {
                        // Row-count limits are written only for multi-select grids with at least
                        // one box filled, as "max;min". An empty max becomes 99 and an empty min
                        // 0. Example: max empty and min 2 give "99;2"; max 5 and min empty give
                        // "5;0". The text is stored without parsing.
                        if (!String.IsNullOrWhiteSpace(txtMaxRowsSelected.Text) || !String.IsNullOrWhiteSpace(txtMinRowsSelected.Text))
                        {
                            WF_Parameter_Config_DTO NumOfSelectedRows = new WF_Parameter_Config_DTO
                            {
                                ID_WF_Parameter = selectedParameter.ID,
                                Name = "GridMaxNumberOfSelectedRows",
                                Value = (txtMaxRowsSelected.Text == String.Empty ? "99" : txtMaxRowsSelected.Text) + ";" + (txtMinRowsSelected.Text == String.Empty ? "0" : txtMinRowsSelected.Text)
                            };
                            selectedParameter.Config.Add(NumOfSelectedRows);
                        }
                    }
                    // The static grid adds Interactivity only when ticked, and its column list
                    // loses trailing commas the same way as the values.
                    if (gridchkKeyboardInteractiveCB.IsChecked.Value)
                    {
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "Interactivity",Value="true" });
                    }
                    var gridColumns = new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "GridColumns", Value = gridColumnsStatic.Text.TrimEnd(',') };
                    selectedParameter.Config.Add(gridColumns);
                    selectedParameter.Config.Add(MultiSelect);
                    selectedParameter.DataSourceType = DataSourceType.None;
                    selectedParameter.ControlTypeID = CustomControlType.Grid;
                }

                // The SQL grid stores the command text twice: in the data source and as the
                // MatrixValue entry.
                if (gridtabctrlType.SelectedIndex == 1)
                {
                    selectedParameter.DefaultValue = "";
                    selectedParameter.DataSourceType = DataSourceType.SQL;

                    var sqlC = new WF_Parameter_SQL_DataSource_DTO();
                    if (gridCB_txtSQLCmd.Text == "")
                    {
                        System.Windows.MessageBox.Show(LMC.Word["MG55", TranslateTypes.UpperFirstLetters], LMC.Word["warning", TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        returner = false;
                    }
                    if (gridCB_txtSQLConnection.Text == "")
                    {
                        System.Windows.MessageBox.Show(LMC.Word["MG56", TranslateTypes.UpperFirstLetters], LMC.Word["warning", TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        returner = false;
                    }
                    sqlC.Command = gridCB_txtSQLCmd.Text;
                    sqlC.ConnectionString = gridCB_txtSQLConnection.Text;
                    sqlC.ID_Control_Type = 14;
                    sqlC.ID_DataSourceType = 2;
                    sqlC.ID_WorkflowParameter = selectedParameter.ID;

                    var gridColumns = new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "GridColumns", Value = gridColumnsDatabase.Text.TrimEnd(',') };

                    // remove comma from last
                    selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "MatrixValue", Value = gridCB_txtSQLCmd.Text.TrimEnd(',') });

                    // MultiSelect is added before the row limits here, so its entry precedes
                    // GridMaxNumberOfSelectedRows in Config.
                    var MultiSelect = new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "MultiSelect", Value = gridSDBFlag.IsChecked.ToString() };
                    selectedParameter.Config.Add(MultiSelect);
                    if (MultiSelect.Value.ToLower() == "true")
                    {
                        if (!String.IsNullOrWhiteSpace(txtMaxRowsSelected.Text) || !String.IsNullOrWhiteSpace(txtMinRowsSelected.Text))
                        {
                            WF_Parameter_Config_DTO NumOfSelectedRows = new WF_Parameter_Config_DTO
                            {
                                ID_WF_Parameter = selectedParameter.ID,
                                Name = "GridMaxNumberOfSelectedRows",
                                Value = (txtMaxRowsSelected.Text == String.Empty ? "99" : txtMaxRowsSelected.Text) + ";" + (txtMinRowsSelected.Text == String.Empty ? "0" : txtMinRowsSelected.Text)
                            };
                            selectedParameter.Config.Add(NumOfSelectedRows);
                        }
                    }
                    selectedParameter.ControlTypeID = CustomControlType.Grid;
                    selectedParameter.DataSourceType = DataSourceType.SQL;
                    selectedParameter.Config.Add(gridColumns);
                    selectedParameter.DataSource.Clear();
                    selectedParameter.DataSource.Add(sqlC);
                }

                // The AD grid fills an empty LDAP path from the setting, writes it back into the
                // text box, and stores it both as the data source path and as MatrixValue.
                if (gridtabctrlType.SelectedIndex == 2)
                {
                    selectedParameter.DefaultValue = "";
                    selectedParameter.DataSourceType = DataSourceType.AD;

                    var adC = new WF_Parameter_AD_DataSource_DTO();
                    if (gridCB_txtADLDAP.Text == "")
                    {
                        gridCB_txtADLDAP.Text = ServiceInterface.GetSettingValue(SETTING.LDAP);
                    }
                    adC.ID_Control_Type = 14;
                    adC.ID_DataSourceType = 2;
                    adC.ID_WF_Parameter = selectedParameter.ID;
                    adC.LDAP = gridCB_txtADLDAP.Text;
                    adC.Filter = ATB_txtADFilter.Text;



                    var gridColumns = new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "GridColumns", Value = gridColumnsAD.Text.TrimEnd(',') };

                    selectedParameter.Config.Add(gridColumns);

                    selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "MatrixValue", Value = gridCB_txtADLDAP.Text.TrimEnd(',') });

                    var MultiSelect = new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "MultiSelect", Value = gridSADFlag.IsChecked.ToString() };
                    selectedParameter.Config.Add(MultiSelect);
                    selectedParameter.DataSource.Clear();
                    if (MultiSelect.Value.ToLower() == "true")
                    {
                        if (!String.IsNullOrWhiteSpace(txtMaxRowsSelected.Text) || !String.IsNullOrWhiteSpace(txtMinRowsSelected.Text))
                        {
                            WF_Parameter_Config_DTO NumOfSelectedRows = new WF_Parameter_Config_DTO
                            {
                                ID_WF_Parameter = selectedParameter.ID,
                                Name = "GridMaxNumberOfSelectedRows",
                                Value = (txtMaxRowsSelected.Text == String.Empty ? "99" : txtMaxRowsSelected.Text) + ";" + (txtMinRowsSelected.Text == String.Empty ? "0" : txtMinRowsSelected.Text)
                            };
                            selectedParameter.Config.Add(NumOfSelectedRows);
                        }
                    }
                    selectedParameter.DataSource.Add(adC);
                    selectedParameter.ControlTypeID = CustomControlType.Grid;
                    selectedParameter.DataSourceType = DataSourceType.AD;
                }

                // The PowerShell grid adds all its entries before the empty-script check, so a
                // missing script fails softly with everything already stored.
                if (gridtabctrlType.SelectedIndex == 3)
                {
                    selectedParameter.DefaultValue = "";
                    selectedParameter.DataSourceType = DataSourceType.PS;

                    var psC = new WF_Parameter_Powershell_DTO();
                    psC.ID_Control_Type = 14;
                    psC.ID_DataSourceType = 4;
                    psC.ID_WF_Parameter = selectedParameter.ID;
                    psC.Script = gridPS_txtScript.Text;
                    psC.Servername = gridATB_txtPSMachineCombo.Text;
                    psC.Username = gridATB_txtPSUserCombo.Text;
                    psC.Password = Encrypt.TripleDES(gridATB_txtPSPassCombo.Password, ServiceInterface.GetString(GlobalData.Instance.lsb));
                    selectedParameter.DataSource.Clear();
                    selectedParameter.DataSource.Add(psC);

                    var gridColumns = new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "GridColumns", Value = gridColumnsPS.Text.TrimEnd(',') };

                    // remove comma from last
                    selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "MatrixValue", Value = gridPS_txtScript.Text.TrimEnd(',') });


                    // The same shared txtMaxRowsSelected and txtMinRowsSelected boxes feed the row
                    // limits of every grid source.
                    var MultiSelect = new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "MultiSelect", Value = gridSPSFlag.IsChecked.ToString() };
                    selectedParameter.Config.Add(MultiSelect);
                    selectedParameter.Config.Add(gridColumns);

                    if (MultiSelect.Value.ToLower() == "true")
                    {
                        if (!String.IsNullOrWhiteSpace(txtMaxRowsSelected.Text) || !String.IsNullOrWhiteSpace(txtMinRowsSelected.Text))
                        {
                            WF_Parameter_Config_DTO NumOfSelectedRows = new WF_Parameter_Config_DTO
                            {
                                ID_WF_Parameter = selectedParameter.ID,
                                Name = "GridMaxNumberOfSelectedRows",
                                Value = (txtMaxRowsSelected.Text == String.Empty ? "99" : txtMaxRowsSelected.Text) + ";" + (txtMinRowsSelected.Text == String.Empty ? "0" : txtMinRowsSelected.Text)
                            };
                            selectedParameter.Config.Add(NumOfSelectedRows);
                        }
                    }
                    selectedParameter.ControlTypeID = CustomControlType.Grid;
                    selectedParameter.DataSourceType = DataSourceType.PS;
                    if (gridPS_txtScript.Text == "")
                    {
                        System.Windows.MessageBox.Show(LMC.Word["MG57", TranslateTypes.UpperFirstLetters], LMC.Word["warning", TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        returner = false;
                    }
                    selectedParameter.ControlTypeID = CustomControlType.Grid;
                }

                if (gridtabctrlType.SelectedIndex == 4)
                {
                    selectedParameter.DefaultValue = "";
                    selectedParameter.DataSourceType = DataSourceType.WMI;

                    var WMIC = new WF_Parameter_WMI_DataSource_DTO();
                    if (gridCB_txtWMIQuery.Text == "")
                    {
                        System.Windows.MessageBox.Show(LMC.Word["MG58", TranslateTypes.UpperFirstLetters], LMC.Word["warning", TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        returner = false;
                    }
                    WMIC.Query = gridCB_txtWMIQuery.Text;
                    WMIC.Username = gridCB_txtWMIUser.Text;
                    WMIC.Password = Encrypt.TripleDES(ATB_txtWMIPass.Password, ServiceInterface.GetString(GlobalData.Instance.lsb));
                    WMIC.Machine = gridCB_txtWMIMachine.Text;
                    WMIC.ID_Control_Type = 1;
                    WMIC.ID_DataSourceType = 7;
                    WMIC.ID_WorkflowParameter = selectedParameter.ID;

                    var gridColumns = new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "GridColumns", Value = gridColumnsWMI.Text.TrimEnd(',') };
                    selectedParameter.Config.Add(gridColumns);

                    // remove comma from last
                    selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "MatrixValue", Value = gridCB_txtWMIMachine.Text.TrimEnd(',') });

                    var MultiSelect = new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "MultiSelect", Value = gridSWMIFlag.IsChecked.ToString() };
                    selectedParameter.Config.Add(MultiSelect);
                    selectedParameter.DataSource.Clear();
                    selectedParameter.DataSource.Add(WMIC);
                    if (MultiSelect.Value.ToLower() == "true")
                    {
                        if (!String.IsNullOrWhiteSpace(txtMaxRowsSelected.Text) || !String.IsNullOrWhiteSpace(txtMinRowsSelected.Text))
                        {
                            WF_Parameter_Config_DTO NumOfSelectedRows = new WF_Parameter_Config_DTO
                            {
                                ID_WF_Parameter = selectedParameter.ID,
                                Name = "GridMaxNumberOfSelectedRows",
                                Value = (txtMaxRowsSelected.Text == String.Empty ? "99" : txtMaxRowsSelected.Text) + ";" + (txtMinRowsSelected.Text == String.Empty ? "0" : txtMinRowsSelected.Text)
                            };
                            selectedParameter.Config.Add(NumOfSelectedRows);
                        }
                    }
                    selectedParameter.ControlTypeID = CustomControlType.Grid;
                    selectedParameter.DataSourceType = DataSourceType.WMI;
                }

                // The SSH grid reads _hasCertificate1, the flag it shares with the combobox SSH
                // tab, and stores either GVCertificate or Interactivity depending on the
                // keyboard-interactive box, never both.
                if (gridtabctrlType.SelectedIndex == 5)
                {
                    selectedParameter.DefaultValue = "";
                    selectedParameter.DataSourceType = DataSourceType.SSH;

                    var SSHC = new WF_Parameter_SSH_DTO();
                    if (gridCB_txtSSHQuery.Text == "")
                    {
                        System.Windows.MessageBox.Show(LMC.Word["MG59", TranslateTypes.UpperFirstLetters], LMC.Word["warning", TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        returner = false;
                    }
                    SSHC.Script = gridCB_txtSSHQuery.Text;
                    SSHC.Host = gridCB_txtSSHMachine.Text;

                    if (_hasCertificate1)
                    {
                        SSHC.Certificate = SSHCertificateContent;
                    }
                    else
                    {
                        SSHC.Certificate = "";
                    }
                    SSHC.Username = gridCB_txtSSHUser.Text;
                    SSHC.Password = Encrypt.TripleDES(gridCB_txtSSHPass.Password, ServiceInterface.GetString(GlobalData.Instance.lsb));
                    SSHC.ID_Control_Type = 14;
                    SSHC.ID_DataSourceType = 8;
                    SSHC.ID_WF_Parameter = selectedParameter.ID;

                    var gridColumns = new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "GridColumns", Value = gridColumnsSSH.Text.TrimEnd(',') };

                    selectedParameter.Config.Add(gridColumns);

                    selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "MatrixValue", Value = gridCB_txtSSHQuery.Text.TrimEnd(',') });

                    var MultiSelect = new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "MultiSelect", Value = gridSSSHFlag.IsChecked.ToString() };
                    selectedParameter.Config.Add(MultiSelect);
                    if (!gridchkKeyboardInteractiveCB.IsChecked.Value)
                    {
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "GVCertificate", Value = gridtxtCertContent1.Text });
                    }
                    else
                    {
                        selectedParameter.Config.Add(new WF_Parameter_Config_DTO { ID_WF_Parameter = selectedParameter.ID, Name = "Interactivity", Value = "true" });
                    }
                    selectedParameter.DataSource.Clear();
                    if (MultiSelect.Value.ToLower() == "true")
                    {
                        if (!String.IsNullOrWhiteSpace(txtMaxRowsSelected.Text) || !String.IsNullOrWhiteSpace(txtMinRowsSelected.Text))
                        {
                            WF_Parameter_Config_DTO NumOfSelectedRows = new WF_Parameter_Config_DTO
                            {
                                ID_WF_Parameter = selectedParameter.ID,
                                Name = "GridMaxNumberOfSelectedRows",
                                Value = (txtMaxRowsSelected.Text == String.Empty ? "99" : txtMaxRowsSelected.Text) + ";" + (txtMinRowsSelected.Text == String.Empty ? "0" : txtMinRowsSelected.Text)
                            };
                            selectedParameter.Config.Add(NumOfSelectedRows);
                        }
                    }

                    selectedParameter.DataSource.Add(SSHC);
                    selectedParameter.ControlTypeID = CustomControlType.Grid;
                    selectedParameter.DataSourceType = DataSourceType.SSH;
                }
            }
            #endregion

            #region SystemInfo

            // System info stores the combo's selected index as text, so no selection gives "-1".
            // Only Config is reset here; DataSource, CustomValue and DefaultValue keep what they
            // held before.
            if (rbSystemInfo.IsChecked != null)
            {
                if (rbSystemInfo.IsChecked.Value)
                {
                    selectedParameter.Config.Clear();
                    WF_Parameter_Config_DTO infoCat = new WF_Parameter_Config_DTO
                    {
                        ID_WF_Parameter = selectedParameter.ID,
                        Name = "SystemInfoIndex",
                        Value = Strings.Trim(systemInfoCombo.SelectedIndex.ToString())
                    };

                    selectedParameter.DataSourceType = DataSourceType.None;
                    selectedParameter.ControlTypeID = CustomControlType.SystemInfo;
                    selectedParameter.Config.Add(infoCat);
                    // IsHidden is the lowercased bool? text: "true", "false", or empty when the
                    // check box is null.
                    WF_Parameter_Config_DTO infoHidden = new WF_Parameter_Config_DTO
                    {
                        ID_WF_Parameter = selectedParameter.ID,
                        Name = "IsHidden",
                        Value = SI_chkHidden.IsChecked.ToString().ToLower() ?? "false"
                    };
                    selectedParameter.Config.Add(infoHidden);
                }
            }


            #endregion

            #region TimePicker
            // Time picker: each of the three default choices adds its own entry when checked, then
            // each checked rendering button adds one, as in the date picker.
            if (rbTimePicker.IsChecked != null)
            {
                if (rbTimePicker.IsChecked.Value)
                {
                    selectedParameter.DefaultValue = "";
                    selectedParameter.DataSource.Clear();
                    selectedParameter.Config.Clear();
                    selectedParameter.ControlTypeID = CustomControlType.TimePicker;
                    selectedParameter.CustomValue.Clear();
                    selectedParameter.DataSourceType = DataSourceType.None;
                    if (TP_rbDefault_Current.IsChecked != null)
                    {
                        if (TP_rbDefault_Current.IsChecked.Value)
                        {
                            WF_Parameter_Config_DTO TPcurrDtcf = new WF_Parameter_Config_DTO
                            {
                                ID_WF_Parameter = selectedParameter.ID,
                                Name = "CurrentTime",
                                Value = "true"
                            };
                            selectedParameter.Config.Add(TPcurrDtcf);
                        }
                    }
                    if (TP_rbDefault_Blank.IsChecked != null)
                    {
                        if (TP_rbDefault_Blank.IsChecked.Value)
                        {
                            WF_Parameter_Config_DTO TPblankDtcg = new WF_Parameter_Config_DTO
                            {
                                ID_WF_Parameter = selectedParameter.ID,
                                Name = "BlankTime",
                                Value = "true"
                            };
                            selectedParameter.Config.Add(TPblankDtcg);
                        }
                    }
                    if (TP_rbDefault_Specify.IsChecked != null)
                    {
                        if (TP_rbDefault_Specify.IsChecked.Value)
                        {
                            WF_Parameter_Config_DTO TPspecDtci = new WF_Parameter_Config_DTO
                            {
                                ID_WF_Parameter = selectedParameter.ID,
                                Name = "SpecificTime"
                            };
                            // The specific time must match HH:mm:ss on a 24-hour clock; parsing
                            // only validates, and the original text is what gets stored. Example:
                            // "14:05:00" is accepted and stored, while "25:00:00" fails and
                            // returns false at once.
                            string sT = TP_txtDefaultDate.Text;
                            try
                            {
                                DateTime.ParseExact(sT, "HH:mm:ss", CultureInfo.InvariantCulture);
                                TPspecDtci.Value = sT;
                                selectedParameter.DefaultValue = sT;
                            }
                            catch
                            {
                                System.Windows.MessageBox.Show(LMC.Phrase["Please enter a correct format (hh:mm:ss)"], LMC.Word["error", TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
                                return false;
                            }
                            selectedParameter.Config.Add(TPspecDtci);
                        }

                    }
                    if (TP_rbRendering_Enabled.IsChecked == true)
                    {
                        var dpC = new WF_Parameter_Config_DTO();
                        dpC.ID_WF_Parameter = selectedParameter.ID;
                        dpC.Name = "RenderingEnabled";
                        dpC.Value = "true";
                        selectedParameter.Config.Add(dpC);
                    }
                    if (TP_rbRendering_Disabled.IsChecked == true)
                    {
                        var dpC = new WF_Parameter_Config_DTO();
                        dpC.ID_WF_Parameter = selectedParameter.ID;
                        dpC.Name = "RenderingDisabled";
                        dpC.Value = "true";
                        selectedParameter.Config.Add(dpC);
                    }
                    if (TP_rbRendering_Hidden.IsChecked == true)
                    {
                        var dpC = new WF_Parameter_Config_DTO();
                        dpC.ID_WF_Parameter = selectedParameter.ID;
                        dpC.Name = "RenderingHidden";
                        dpC.Value = "true";
                        selectedParameter.Config.Add(dpC);
                    }
                }
            }
            #endregion

            #region CloudParameter
            // Cloud parameter: the sub-tab picks one provider. A marker entry names it, and the
            // provider's client ID, access token, or client ID and secret are stored as entered.
            // Nothing here is checked for empty values.
            if (rbCP.IsChecked == true)
            {
                if (tabCloudParameterSubTab.SelectedIndex == 0)
                {
                    selectedParameter.DefaultValue = "";
                    selectedParameter.DataSource.Clear();
                    selectedParameter.Config.Clear();
                    selectedParameter.ControlTypeID = CustomControlType.CloudParam;
                    selectedParameter.CustomValue.Clear();
                    selectedParameter.DataSourceType = DataSourceType.None;
                    var CP = new WF_Parameter_Config_DTO();
                    CP.ID_WF_Parameter = selectedParameter.ID;
                    CP.Name = "SkyDrive";
                    CP.Value = "true";
                    selectedParameter.Config.Add(CP);

                    var cpCID = new WF_Parameter_Config_DTO();
                    cpCID.ID_WF_Parameter = selectedParameter.ID;
                    cpCID.Name = "ClientID";
                    cpCID.Value = txtCPCI.Text;
                    selectedParameter.Config.Add(cpCID);
                }

                if (tabCloudParameterSubTab.SelectedIndex == 1)
                {
                    selectedParameter.DefaultValue = "";
                    selectedParameter.DataSource.Clear();
                    selectedParameter.Config.Clear();
                    selectedParameter.ControlTypeID = CustomControlType.CloudParam;
                    selectedParameter.CustomValue.Clear();
                    selectedParameter.DataSourceType = DataSourceType.None;
                    var CP = new WF_Parameter_Config_DTO();
                    CP.ID_WF_Parameter = selectedParameter.ID;
                    CP.Name = "Dropbox";
                    CP.Value = "true";
                    selectedParameter.Config.Add(CP);

                    var cpAccessToken = new WF_Parameter_Config_DTO();
                    cpAccessToken.ID_WF_Parameter = selectedParameter.ID;
                    cpAccessToken.Name = "AccessToken";
                    cpAccessToken.Value = txtCPDropBoxAccessToken.Text;
                    selectedParameter.Config.Add(cpAccessToken);
                }
                if (tabCloudParameterSubTab.SelectedIndex == 2)
                {
                    selectedParameter.DefaultValue = "";
                    selectedParameter.DataSource.Clear();
                    selectedParameter.Config.Clear();
                    selectedParameter.ControlTypeID = CustomControlType.CloudParam;
                    selectedParameter.CustomValue.Clear();
                    selectedParameter.DataSourceType = DataSourceType.None;
                    var CP = new WF_Parameter_Config_DTO();
                    CP.ID_WF_Parameter = selectedParameter.ID;
                    CP.Name = "GoogleDrive";
                    CP.Value = "true";
                    selectedParameter.Config.Add(CP);

                    var cpClID = new WF_Parameter_Config_DTO();
                    cpClID.ID_WF_Parameter = selectedParameter.ID;
                    cpClID.Name = "Client_ID";
                    cpClID.Value = txtCPCID.Text;
                    selectedParameter.Config.Add(cpClID);

                    var cpSecId = new WF_Parameter_Config_DTO();
                    cpSecId.ID_WF_Parameter = selectedParameter.ID;
                    cpSecId.Name = "Client_Secret";
                    cpSecId.Value = txtCPCSE.Text;
                    selectedParameter.Config.Add(cpSecId);
                }

            }
            #endregion

            // DisplayDescription is written in both branches, as "true" or "false"; the
            // description text is kept only when the box is ticked and is emptied otherwise.
            if (chkDescription.IsChecked == true)
            {
                selectedParameter.Description = txtParamDescription.Text;
                var decC = new WF_Parameter_Config_DTO();
                decC.ID_WF_Parameter = selectedParameter.ID;
                decC.Name = "DisplayDescription";
                decC.Value = chkDescription.IsChecked == true ? "true" : "false";
                selectedParameter.Config.Add(decC);
            }
            else
            {
                selectedParameter.Description = string.Empty;
                var decC = new WF_Parameter_Config_DTO();
                decC.ID_WF_Parameter = selectedParameter.ID;
                decC.Name = "DisplayDescription";
                decC.Value = chkDescription.IsChecked == true ? "true" : "false";
                selectedParameter.Config.Add(decC);
            }

            // The regex pattern and its sample text are added only when a non-blank pattern
            // exists, whatever control type was chosen above.
            if (!string.IsNullOrWhiteSpace(TB_txtRegExGlobal.Text))
            {
                var regExC = new WF_Parameter_Config_DTO();
                regExC.ID_WF_Parameter = selectedParameter.ID;
                regExC.Name = "Regex";
                regExC.Value = TB_txtRegExGlobal.Text;
                selectedParameter.Config.Add(regExC);

                var regExText = new WF_Parameter_Config_DTO();
                regExText.ID_WF_Parameter = selectedParameter.ID;
                regExText.Name = "Regex Textbox Value";
                regExText.Value = TB_txtRegExTestGlobal.Text;
                selectedParameter.Config.Add(regExText);
            }

            // A non-blank visibility expression is stored verbatim; blank text adds no entry.
            if (!string.IsNullOrWhiteSpace(txtVisiblityExpression.Text))
            {
                var visiblityExp = new WF_Parameter_Config_DTO();
                visiblityExp.ID_WF_Parameter = selectedParameter.ID;
                visiblityExp.Name = "VisibilityExpression";
                visiblityExp.Value = txtVisiblityExpression.Text;
                selectedParameter.Config.Add(visiblityExp);
            }

            // CanConvert runs only when no soft check failed, and its answer becomes the result.
            // The custom GUI is rebuilt only when that succeeded, _customGUIHasChanged is set and
            // the control type differs from the one captured at the start;
            // RebuildContentByParameterType gets the parameter's Name with the old and new types,
            // and its return replaces CustomParametersGUI.
            if (returner)
            {
                returner = CanConvert();
                if (returner == true && _customGUIHasChanged)
                {
                    if (oldCustomControlType != selectedParameter.ControlTypeID)
                        CustomParametersGUI = CustomGUIHelper.RebuildContentByParameterType(CustomParametersGUI, selectedParameter.Name, oldCustomControlType, selectedParameter.ControlTypeID);
                }
            }

            return returner;
        }
    }
}
