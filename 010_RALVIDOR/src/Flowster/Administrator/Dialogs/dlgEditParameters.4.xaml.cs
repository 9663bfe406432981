/*
 * Copies one workflow parameter definition, held in the selectedParameter field, into the controls
 * of the parameter editor window so it can be edited. It first fills the settings every parameter
 * shares: name, description, regex, visibility expression, optional flag and the input and output
 * script variables. It then runs the block whose control type equals ControlTypeID. That block
 * selects a page of tabCtrlConfig and, where the type has data sources, a sub-tab chosen by
 * DataSourceType, and fills it from the first DataSource entry and from Config name/value entries.
 * SSH branches may open a connection and update the shared certificate state fields. The method
 * ends by running refreshDependecyValues through the dispatcher.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.DirectoryServices;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Forms;

namespace RALVIDOR.Flowster.Administrator.Dialogs {
    public partial class dlgEditParameters : MahApps.Metro.Controls.MetroWindow, System.ComponentModel.INotifyPropertyChanged, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector {

        /// <summary>
        /// Populates the editor from selectedParameter, which must be set and have a non-null
        /// Config list before the call. The notClear argument is read in one place only, the static
        /// ComboBox branch. There, false empties CB_lbxCustom before the parameter's custom values
        /// are added, and true keeps its current items and appends the values after them. Every
        /// other branch ignores notClear. The method does not return a value; its results are the
        /// control states it sets and the SSH connection fields it assigns.
        /// </summary>
        public void DisplaySelectedParameter(bool notClear = false)
        {
            // The display name is written before ClearPanel runs. Many branches below set a check
            // box or radio button only when a flag is "true" and never set it back to false. For
            // those controls the false case is whatever state they hold after this reset, so the
            // reset has to come before any branch-specific assignment.
            this.txtParamDisplayName.Text = this.selectedParameter.DisplayName;
            this.ClearPanel();
            // Only a description that differs from the empty string turns on the description check
            // box and help button and fills the text. Otherwise those three controls keep the
            // state they had after the reset.
            if (this.selectedParameter.Description != string.Empty)
            {
                this.chkDescription.IsEnabled = true;
                this.btn_editParamHelp.IsEnabled = true;
                this.chkDescription.IsChecked = new bool?(true);
                this.txtParamDescription.Text = this.selectedParameter.Description;
            }
            // Config is a list of WF_Parameter_Config_DTO name/value pairs, matched by exact,
            // case-sensitive name. Any tests whether the key exists, and Where(...).First() then
            // reads the first entry with that name. If a parameter carries two "Regex" entries,
            // only the earlier one in the list reaches the text box.
            if (this.selectedParameter.Config.Any<WF_Parameter_Config_DTO>((WF_Parameter_Config_DTO x) => x.Name.Equals("Regex")))
            {
                this.TB_txtRegExGlobal.Text = this.selectedParameter.Config.Where<WF_Parameter_Config_DTO>((WF_Parameter_Config_DTO x) => x.Name.Equals("Regex")).First<WF_Parameter_Config_DTO>().Value;
            }
            // The "Regex Textbox Value" entry fills the companion box of the global regex test. It
            // is read independently of "Regex", so either entry can be present without the other.
            if (this.selectedParameter.Config.Any<WF_Parameter_Config_DTO>((WF_Parameter_Config_DTO x) => x.Name.Equals("Regex Textbox Value")))
            {
                this.TB_txtRegExTestGlobal.Text = this.selectedParameter.Config.Where<WF_Parameter_Config_DTO>((WF_Parameter_Config_DTO x) => x.Name.Equals("Regex Textbox Value")).First<WF_Parameter_Config_DTO>().Value;
            }
            // The visibility expression is copied verbatim. Nothing here parses or validates it.
            if (this.selectedParameter.Config.Any<WF_Parameter_Config_DTO>((WF_Parameter_Config_DTO x) => x.Name.Equals("VisibilityExpression")))
            {
                this.txtVisiblityExpression.Text = this.selectedParameter.Config.Where<WF_Parameter_Config_DTO>((WF_Parameter_Config_DTO x) => x.Name.Equals("VisibilityExpression")).First<WF_Parameter_Config_DTO>().Value;
            }
            // Both outcomes are assigned explicitly, so the optional box always reflects
            // IsOptional whatever its earlier state. Many of the flags further down do not work
            // this way.
            if (this.selectedParameter.IsOptional)
            {
                this.chkOptional.IsChecked = new bool?(true);
            }
            else
            {
                this.chkOptional.IsChecked = new bool?(false);
            }
            // The ItemsSource of cmbJsOutputTo must already be a List<JavascriptVariable_DTO> when
            // this runs, because the as-cast yields null for any other source and Any then throws.
            // The stored OutputVariable is selected only when some item's Id equals it. Otherwise
            // index 0 is selected. For example, an id that no longer exists in the list falls back
            // to the first entry, not to an empty selection.
            if ((this.cmbJsOutputTo.ItemsSource as List<JavascriptVariable_DTO>).Any<JavascriptVariable_DTO>((JavascriptVariable_DTO x) => x.Id.Equals(this.selectedParameter.OutputVariable)))
            {
                this.cmbJsOutputTo.SelectedValue =
                this.selectedParameter.OutputVariable;
            }
            else
            {
                this.cmbJsOutputTo.SelectedIndex = 0;
            }
            // Same lookup as for the output variable, run against cmbJsInputFrom with
            // InputVariable. An unknown or missing id falls back to the first item in the list.
            if ((this.cmbJsInputFrom.ItemsSource as List<JavascriptVariable_DTO>).Any<JavascriptVariable_DTO>(
            (JavascriptVariable_DTO x) => x.Id.Equals(this.selectedParameter.InputVariable)))
            {
                this.cmbJsInputFrom.SelectedValue =
                this.selectedParameter.InputVariable;
            }
            else
            {
                this.cmbJsInputFrom.SelectedIndex = 0;
            }
            // TextBox parameters use page 0 of tabCtrlConfig. Within it, tabctrlATBType has one
            // sub-tab per data source kind: 0 for the plain text box, then SQL 1, AD 2, PS 3, WMI
            // 4 and SSH 5. Any other DataSourceType value also shows sub-tab 0 with nothing else
            // filled.
            if (this.selectedParameter.ControlTypeID == CustomControlType.TextBox)
            {
                this.rbTextBox.IsChecked = new bool?(true);
                this.tabCtrlConfig.SelectedIndex = 0;
                DataSourceType dataSourceType = this.selectedParameter.DataSourceType;
                // The raw enum value 0 is tested through an int cast. That value selects the plain
                // text box, which has no external data source, so all of its settings come from
                // DefaultValue and Config.
                if ((int)dataSourceType == 0)
                {
                    this.tabctrlATBType.SelectedIndex = 0;
                    this.TB_radNormal.IsChecked = new bool?(true);
                    // The default value box is checked and filled only when DefaultValue exists
                    // and its string form is not empty. A null default and an empty one both leave
                    // the box cleared.
                    if (this.selectedParameter.DefaultValue != null && this.selectedParameter.DefaultValue.ToString() != string.Empty)
                    {
                        this.TB_chkNormalDefaultValue.IsChecked = new bool?(true);
                        this.TB_txtNormalDefaultValue.Text = this.selectedParameter.DefaultValue.ToString();
                    }
                    // Hidden and ReadOnly count only when the stored value is exactly "true".
                    // Values such as "True" or "1" leave the boxes in their cleared state.
                    if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("Hidden") && x.Value == "true"))
                    {
                        this.TB_chkHidden.IsChecked = new bool?(true);
                    }
                    if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("ReadOnly") && x.Value == "true"))
                    {
                        this.TB_chkReadOnly.IsChecked = new bool?(true);
                    }
                    // This test runs after the Hidden and ReadOnly checks and undoes them whenever
                    // DefaultValue is non-null but empty. For example, Hidden "true" with an empty
                    // default ends with Hidden unchecked. Moving this test above the two checks
                    // would let the config flags win.
                    if (this.selectedParameter.DefaultValue != null && this.selectedParameter.DefaultValue.ToString() == string.Empty)
                    {
                        this.TB_chkHidden.IsChecked = new bool?(false);
                        this.TB_chkReadOnly.IsChecked = new bool?(false);
                    }
                    // The "Rows" entry goes into the row-count box as text. It is not converted to
                    // a number here.
                    if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("Rows")))
                    {
                        this.TB_txtRowCount.Text = this.selectedParameter.Config.Where((WF_Parameter_Config_DTO x) => x.Name.Equals("Rows")).First<WF_Parameter_Config_DTO>().Value;
                    }
                    // AD autocomplete and AD validation both read the domain from the single
                    // "ADValDomain" entry into cmbDomains. When both flags are "true", the second
                    // block writes the same value again. A missing domain entry selects the empty
                    // string. The empty catch discards any exception from setting SelectedValue,
                    // and the check box stays ticked.
                    if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("AdAutocomplete") && x.Value == "true"))
                    {
                        this.TB_chkadauto.IsChecked = new bool?(true);
                        try
                        {
                            WF_Parameter_Config_DTO wf_Parameter_Config_DTO = (from WF_Parameter_Config_DTO x in this.selectedParameter.Config
                                                                               where x.Name == "ADValDomain"
                                                                               select x).FirstOrDefault<WF_Parameter_Config_DTO>();
                            if (wf_Parameter_Config_DTO != null)
                            {
                                this.cmbDomains.SelectedValue = wf_Parameter_Config_DTO.Value;
                            }
                            else
                            {
                                this.cmbDomains.SelectedValue = "";
                            }
                        }
                        catch
                        {
                        }
                    }
                    // Mirrors the autocomplete block for the validation flag, using the same
                    // "ADValDomain" lookup and the same cmbDomains fallback to the empty string.
                    if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("AdValidation") && x.Value == "true"))
                    {
                        this.TB_chkadval.IsChecked = new bool?(true);
                        try
                        {
                            WF_Parameter_Config_DTO wf_Parameter_Config_DTO = (from WF_Parameter_Config_DTO x in this.selectedParameter.Config
                                                                               where x.Name == "ADValDomain"
                                                                               select x).FirstOrDefault<WF_Parameter_Config_DTO>();
                            if (wf_Parameter_Config_DTO != null)
                            {
                                this.cmbDomains.SelectedValue = wf_Parameter_Config_DTO.Value;
                            }
                            else
                            {
                                this.cmbDomains.SelectedValue = "";
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                else if (dataSourceType == DataSourceType.SQL)
                {
                    // The SQL source is read from the first DataSource entry, guarded by Count > 0
                    // so that First() has an element. The entry must be a
                    // WF_Parameter_SQL_DataSource_DTO, because the cast throws otherwise. With no
                    // entries, only the sub-tab changes and the hidden, read-only and rows
                    // settings stay unread as well.
                    this.tabctrlATBType.SelectedIndex = 1;
                    if (this.selectedParameter.DataSource.Count > 0)
                    {
                        this.ATB_txtSQLConnection.Text = ((WF_Parameter_SQL_DataSource_DTO)this.selectedParameter.DataSource.First<object>()).ConnectionString;
                        this.ATB_txtSQLCmd.Text = ((WF_Parameter_SQL_DataSource_DTO)this.selectedParameter.DataSource.First<object>()).Command;
                        if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("Hidden") && x.Value == "true"))
                        {
                            this.ATB_chkDBHidden.IsChecked = new bool?(true);
                        }
                        if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("ReadOnly") && x.Value == "true"))
                        {
                            this.ATB_chkDBReadOnly.IsChecked = new bool?(true);
                        }
                        // The rows key for this source is "DBRows", not the "Rows" key of the
                        // plain text box. The Any test needs a non-null value, and the text is
                        // then taken from the first entry with that name.
                        if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("DBRows") && x.Value != null))
                        {
                            this.txtRows.Text = this.selectedParameter.Config.First((WF_Parameter_Config_DTO a) => a.Name == "DBRows").Value;
                        }
                    }
                }
                else if (dataSourceType == DataSourceType.AD)
                {
                    // The AD sub-tab takes three fields from the first entry: LDAP path, object
                    // type (shown in the attribute box) and filter. Its rows key is "ADRows".
                    this.tabctrlATBType.SelectedIndex = 2;
                    if (this.selectedParameter.DataSource.Count > 0)
                    {
                        this.ATB_txtADLDAP.Text = ((WF_Parameter_AD_DataSource_DTO)this.selectedParameter.DataSource.First<object>()).LDAP;
                        this.ATB_txtADAttrib.Text = ((WF_Parameter_AD_DataSource_DTO)this.selectedParameter.DataSource.First<object>()).ADObjectType;
                        this.ATB_txtADFilter.Text = ((WF_Parameter_AD_DataSource_DTO)this.selectedParameter.DataSource.First<object>()).Filter;
                        if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("Hidden") && x.Value == "true"))
                        {
                            this.ATB_chkADHidden.IsChecked = new bool?(true);
                        }
                        if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("ReadOnly") && x.Value == "true"))
                        {
                            this.ATB_chkADReadOnly.IsChecked = new bool?(true);
                        }
                        if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("ADRows") && x.Value != null))
                        {
                            this.txtADRows.Text = this.selectedParameter.Config.First((WF_Parameter_Config_DTO a) => a.Name == "ADRows").Value;
                        }
                    }
                }
                else if (dataSourceType == DataSourceType.PS)
                {
                    // The PowerShell password is stored encrypted and is decrypted with
                    // Decrypt.TripleDES. The key is the string ServiceInterface.GetString returns
                    // for GlobalData.Instance.lsb. Every data-source password in this method uses
                    // that same call. Preselection, VM picker and password-box secrets go through
                    // ServiceInterface.DecryptString instead, so each field has to keep the
                    // routine that matches how it was stored.
                    this.tabctrlATBType.SelectedIndex = 3;
                    if (this.selectedParameter.DataSource.Count > 0)
                    {
                        this.ATB_txtScript.Text = ((WF_Parameter_Powershell_DTO)this.selectedParameter.DataSource.First<object>()).Script;
                        this.ATB_txtPSUser.Text = ((WF_Parameter_Powershell_DTO)this.selectedParameter.DataSource.First<object>()).Username;
                        this.ATB_txtPSMachine.Text = ((WF_Parameter_Powershell_DTO)this.selectedParameter.DataSource.First<object>()).Servername;
                        this.ATB_txtPSPass.Password = Decrypt.TripleDES(((WF_Parameter_Powershell_DTO)this.selectedParameter.DataSource.First<object>()).Password, ServiceInterface.GetString(GlobalData.Instance.lsb));
                        if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("Hidden") && x.Value == "true"))
                        {
                            this.ATB_chkPSHidden.IsChecked = new bool?(true);
                        }
                        if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("ReadOnly") && x.Value == "true"))
                        {
                            this.ATB_chkPSReadOnly.IsChecked = new bool?(true);
                        }
                        if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("PSRows") && x.Value != null))
                        {
                            this.txtPSRows.Text = this.selectedParameter.Config.First((WF_Parameter_Config_DTO a) => a.Name == "PSRows").Value;
                        }
                        // Multiple-row output needs two things: a "PSMultipleValues" entry with a
                        // non-null value somewhere in Config, and "true" as the value of the first
                        // entry with that name. Any other value leaves the box cleared.
                        if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("PSMultipleValues") && x.Value != null) && this.selectedParameter.Config.First((WF_Parameter_Config_DTO a) => a.Name == "PSMultipleValues").Value == "true")
                        {
                            this.ATB_chkPSMultipleRows.IsChecked = new bool?(true);
                        }
                    }
                }
                else if (dataSourceType == DataSourceType.WMI)
                {
                    // The WMI sub-tab reads user, TripleDES-decrypted password, machine and query
                    // from the first entry. The flags then follow the same Hidden, ReadOnly and
                    // rows pattern, with the rows key "WMIRows".
                    this.tabctrlATBType.SelectedIndex = 4;
                    if (this.selectedParameter.DataSource.Count > 0)
                    {
                        this.ATB_txtWMIUser.Text = ((WF_Parameter_WMI_DataSource_DTO)this.selectedParameter.DataSource.First<object>()).Username;
                        this.ATB_txtWMIPass.Password = Decrypt.TripleDES(((WF_Parameter_WMI_DataSource_DTO)this.selectedParameter.DataSource.First<object>()).Password, ServiceInterface.GetString(GlobalData.Instance.lsb));
                        this.ATB_txtWMIMachine.Text = ((WF_Parameter_WMI_DataSource_DTO)this.selectedParameter.DataSource.First<object>()).Machine;
                        this.ATB_txtWMIQuery.Text = ((WF_Parameter_WMI_DataSource_DTO)this.selectedParameter.DataSource.First<object>()).Query;
                        if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("Hidden") && x.Value == "true"))
                        {
                            this.ATB_chkWMIHidden.IsChecked = new bool?(true);
                        }
                        if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("ReadOnly") && x.Value == "true"))
                        {
                            this.ATB_chkWMIReadOnly.IsChecked = new bool?(true);
                        }
                        if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("WMIRows") && x.Value != null))
                        {
                            this.txtWMIRows.Text = this.selectedParameter.Config.First((WF_Parameter_Config_DTO a) => a.Name == "WMIRows").Value;
                        }
                    }
                }
                else if (dataSourceType == DataSourceType.SSH)
                {
                    // The SSH sub-tab reads its fields from the first entry and stores the
                    // certificate in the shared SSHCertificateContent field. When a certificate is
                    // present, the method immediately calls SSHConnectWithCertificate on port 22.
                    // Host, user and password are passed through getTestValues, so selecting such
                    // a parameter includes that connection attempt.
                    this.tabctrlATBType.SelectedIndex = 5;
                    if (this.selectedParameter.DataSource.Count > 0)
                    {
                        this.ATB_txtSSHUser.Text = ((WF_Parameter_SSH_DTO)this.selectedParameter.DataSource.First<object>()).Username;
                        this.ATB_txtSSHPass.Password = Decrypt.TripleDES(((WF_Parameter_SSH_DTO)this.selectedParameter.DataSource.First<object>()).Password, ServiceInterface.GetString(GlobalData.Instance.lsb));
                        this.ATB_txtSSHMachine.Text = ((WF_Parameter_SSH_DTO)this.selectedParameter.DataSource.First<object>()).Host;
                        this.SSHCertificateContent = ((WF_Parameter_SSH_DTO)this.selectedParameter.DataSource.First<object>()).Certificate;
                        if (!string.IsNullOrEmpty(this.SSHCertificateContent))
                        {
                            bool connected = ServiceInterface.SSHConnectWithCertificate(this.getTestValues(this.ATB_txtSSHMachine.Text), this.getTestValues(this.ATB_txtSSHUser.Text), 22, this.getTestValues(this.ATB_txtSSHPass.Password), this.SSHCertificateContent);
                            // The connect result drives three pieces of state together.
                            // _sshClientConnected and _hasCertificate both take the result, and
                            // the hint button is disabled on success and enabled on failure. The
                            // button label is then chosen from _hasCertificate, so a success shows
                            // "Clear certificate" and a failure shows "Set certificate".
                            if (connected)
                            {
                                this._sshClientConnected = true;
                                this._hasCertificate = true;
                                this.btnConnectionSSHHint.IsEnabled = false;
                                TranslateControlsContent.TranslateButtonContent(this.btnConnectionCertificate, this._hasCertificate ? "Clear certificate" : "Set certificate");
                            }
                            else
                            {
                                this._sshClientConnected = false;
                                this._hasCertificate = false;
                                this.btnConnectionSSHHint.IsEnabled = true;
                                TranslateControlsContent.TranslateButtonContent(this.btnConnectionCertificate, this._hasCertificate ? "Clear certificate" : "Set certificate");
                            }
                        }
                        else
                        {
                            // Without a stored certificate, this branch leaves _hasCertificate as
                            // it was. The label therefore follows the value from whatever set it
                            // last, and SSHDisconnect is called instead of a connect.
                            TranslateControlsContent.TranslateButtonContent(this.btnConnectionCertificate, this._hasCertificate ? "Clear certificate" : "Set certificate");
                            this.btnConnectionSSHHint.IsEnabled = true;
                            ServiceInterface.SSHDisconnect();
                        }
                        // The script is filled after the connection step. Neither the connection
                        // attempt nor the label logic reads this box, so its position does not
                        // matter for them.
                        this.ATB_txtSSHQuery.Text = ((WF_Parameter_SSH_DTO)this.selectedParameter.DataSource.First<object>()).Script;
                        if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("Hidden") && x.Value == "true"))
                        {
                            this.ATB_chkSSHHidden.IsChecked = new bool?(true);
                        }
                        if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("ReadOnly") && x.Value == "true"))
                        {
                            this.ATB_chkSSHReadOnly.IsChecked = new bool?(true);
                        }
                        // A non-empty "GVCertificate" entry ticks the from-content box and shows
                        // its text in txtCertContent. This happens whether or not the connection
                        // above succeeded.
                        if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("GVCertificate") && x.Value != ""))
                        {
                            WF_Parameter_Config_DTO wf_Parameter_Config_DTO = (from WF_Parameter_Config_DTO x in this.selectedParameter.Config
                                                                               where x.Name == "GVCertificate"
                                                                               select x).FirstOrDefault<WF_Parameter_Config_DTO>();
                            if (wf_Parameter_Config_DTO != null)
                            {
                                this.chkFromContent.IsChecked = new bool?(true);
                                this.txtCertContent.Text = wf_Parameter_Config_DTO.Value;
                            }
                        }
                        // The "Interactivity" entry works as a presence flag: any non-empty value
                        // ticks the keyboard-interactive box. The value itself is not shown
                        // anywhere.
                        if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("Interactivity") && x.Value != ""))
                        {
                            WF_Parameter_Config_DTO wf_Parameter_Config_DTO = (from WF_Parameter_Config_DTO x in this.selectedParameter.Config
                                                                               where x.Name == "Interactivity"
                                                                               select x).FirstOrDefault<WF_Parameter_Config_DTO>();
                            if (wf_Parameter_Config_DTO != null)
                            {
                                this.chkKeyboardInteractive.IsChecked = new bool?(true);
                            }
                        }
                        // "SSHRows" gives the row count for the SSH sub-tab, with the same
                        // non-null test as the other rows keys.
                        if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("SSHRows") && x.Value != null))
                        {
                            this.txtsshRows.Text = this.selectedParameter.Config.First((WF_Parameter_Config_DTO a) => a.Name == "SSHRows").Value;
                        }
                    }
                }
                else
                {
                    // An unrecognised DataSourceType keeps the TextBox page but falls back to the
                    // plain sub-tab without reading any source data.
                    this.tabctrlATBType.SelectedIndex = 0;
                }
            }
            // SystemInfo uses page 14. "SystemInfoIndex" is converted with Convert.ToInt32 and
            // used twice: as the combo selection, and as the argument to GetUserInfoByIP, whose
            // result fills the preview text. For example, "2" selects item 2 and shows
            // GetUserInfoByIP(2). A non-numeric value throws, and the empty catch then skips the
            // preview and the hidden flag as well.
            if (this.selectedParameter.ControlTypeID == CustomControlType.SystemInfo)
            {
                this.rbSystemInfo.IsChecked = new bool?(true);
                this.tabCtrlConfig.SelectedIndex = 14;
                WF_Parameter_Config_DTO wf_Parameter_Config_DTO = this.selectedParameter.Config.FirstOrDefault((WF_Parameter_Config_DTO a) => a.Name == "SystemInfoIndex");
                if (wf_Parameter_Config_DTO != null)
                {
                    try
                    {
                        int index = Convert.ToInt32(wf_Parameter_Config_DTO.Value);
                        this.systemInfoCombo.SelectedIndex = index;
                        this.txtSystemInfo.Text = ServiceInterface.GetUserInfoByIP(index);
                        // This control type reads its hidden flag from "IsHidden", while the text
                        // box sub-tabs use "Hidden". Both outcomes are assigned, so the box always
                        // matches the stored flag.
                        if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) =>
                        x.Name.Equals("IsHidden") && x.Value == "true"))
                        {
                            this.SI_chkHidden.IsChecked =
                            new bool?(true);
                        }
                        else
                        {
                            this.SI_chkHidden.IsChecked =
                            new bool?(false);
                        }
                    }
                    catch
                    {
                    }
                }
            }
            // The Grid page (13) is filled inside a single try with an empty catch. An exception
            // at any step silently ends the grid setup, and every control after that point keeps
            // its cleared state. Because of this, grid settings that were shown depend on where an
            // error happened.
            if (this.selectedParameter.ControlTypeID == CustomControlType.Grid)
            {
                try
                {
                    this.rbGrid.IsChecked = new bool?(true);
                    this.tabCtrlConfig.SelectedIndex = 13;

                    WF_Parameter_Config_DTO wf_Parameter_Config_DTO = this.selectedParameter.Config.FirstOrDefault((WF_Parameter_Config_DTO a) =>
                       a.Name == "MatrixSeparator");
                    // The separator box starts at "," and is overwritten only when a
                    // "MatrixSeparator" entry exists. A grid with no stored separator is therefore
                    // shown with a comma.
                    this.gridSeparator.Text = ",";
                    if (wf_Parameter_Config_DTO != null)
                    {
                        this.gridSeparator.Text = wf_Parameter_Config_DTO.Value;
                    }

                    WF_Parameter_Config_DTO wf_Parameter_Config_DTO_readOnly = this.selectedParameter.Config.FirstOrDefault((WF_Parameter_Config_DTO a) =>
                    a.Name == "GridIsReadonly");
                    if (wf_Parameter_Config_DTO_readOnly != null)
                    {
                        // The grid flags compare after ToLower, so "True" and "TRUE" count. The
                        // TextBox flags above need exactly "true".
                        this.gridReadOnlyChk.IsChecked = new bool?(wf_Parameter_Config_DTO_readOnly.Value.ToLower() == "true");
                    }

                    WF_Parameter_Config_DTO wf_Parameter_Config_DTO_autoSelect = this.selectedParameter.Config.FirstOrDefault((WF_Parameter_Config_DTO a) =>
                    a.Name == "GridAutoSelect");
                    if (wf_Parameter_Config_DTO_autoSelect != null)
                    {
                        this.gridAutoSelect.IsChecked = new bool?(wf_Parameter_Config_DTO_autoSelect.Value.ToLower() == "true");
                    }

                    // isMultiSelect becomes true only in the source branch that finds MultiSelect
                    // set. It is read after all source branches to decide whether the stored row
                    // limits are shown.
                    bool isMultiSelect = false;
                    this.tabCtrlConfig.SelectedIndex = 13;
                    DataSourceType dataSourceType = this.selectedParameter.DataSourceType;
                    // For the static grid, the raw "MatrixValue" text fills the custom value box
                    // and the "GridColumns" text fills the column box. The column box is filled
                    // before FillGridResults receives it together with the grid control and the
                    // raw matrix text.
                    if ((int)dataSourceType == 0)
                    {
                        this.gridtabctrlType.SelectedIndex = 0;
                        WF_Parameter_Config_DTO wf_Parameter_Config_DTO_customValue = this.selectedParameter.Config.FirstOrDefault((WF_Parameter_Config_DTO a) =>
                        a.Name == "MatrixValue");
                        this.gridCB_txtCustomValue.Text = wf_Parameter_Config_DTO_customValue != null ? wf_Parameter_Config_DTO_customValue.Value : "";

                        WF_Parameter_Config_DTO wf_Parameter_Config_DTO_columns = this.selectedParameter.Config.FirstOrDefault((WF_Parameter_Config_DTO a) =>
                        a.Name == "GridColumns");
                        // Each grid source branch has its own multi-select box, and this one is
                        // for the static source. Both outcomes are assigned, and isMultiSelect is
                        // raised only when the box is ticked.
                        if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("MultiSelect") && x.Value.ToLower() == "true"))
                        {
                            this.gridStaticFlag.IsChecked = new bool?(true);
                            isMultiSelect = true;
                        }
                        else
                        {
                            this.gridStaticFlag.IsChecked = new bool?(false);
                        }

                        if (wf_Parameter_Config_DTO_columns != null)
                        {
                            this.gridColumnsStatic.Text = wf_Parameter_Config_DTO_columns.Value;
                        }
                        this.FillGridResults(this.gridResults, this.gridColumnsStatic, wf_Parameter_Config_DTO_customValue.Value);
                    }
                    else if (dataSourceType == DataSourceType.SQL)
                    {
                        // The SQL grid source takes connection string and command from the first
                        // data source entry, and its columns from "GridColumns" into the
                        // database-specific column box.
                        this.gridtabctrlType.SelectedIndex = 1;
                        if (this.selectedParameter.DataSource.Count > 0)
                        {
                            this.gridCB_txtSQLConnection.Text = ((WF_Parameter_SQL_DataSource_DTO)this.selectedParameter.DataSource.First<object>()).ConnectionString;
                            this.gridCB_txtSQLCmd.Text = ((WF_Parameter_SQL_DataSource_DTO)this.selectedParameter.DataSource.First<object>()).Command;
                            if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("MultiSelect") && x.Value.ToLower() == "true"))
                            {
                                this.gridSDBFlag.IsChecked = new bool?(true);
                                isMultiSelect = true;
                            }
                            else
                            {
                                this.gridSDBFlag.IsChecked = new bool?(false);
                            }
                            WF_Parameter_Config_DTO wf_Parameter_Config_DTO_columns = this.selectedParameter.Config.FirstOrDefault((WF_Parameter_Config_DTO a) => a.Name == "GridColumns");
                            if (wf_Parameter_Config_DTO_columns != null)
                            {
                                this.gridColumnsDatabase.Text = wf_Parameter_Config_DTO_columns.Value;
                            }
                        }
                    }
                    else if (dataSourceType == DataSourceType.AD)
                    {
                        // For the AD grid source, columns go to the AD column box, and LDAP path
                        // and filter come from the first entry. The two property combos map stored
                        // attribute names to positions: the display combo uses displayName 0,
                        // sAMAccountName 1, distinguishedName 2 and name 3.
                        this.gridtabctrlType.SelectedIndex = 2;
                        if (this.selectedParameter.DataSource.Count > 0)
                        {
                            WF_Parameter_Config_DTO wf_Parameter_Config_DTO_columns = this.selectedParameter.Config.FirstOrDefault((WF_Parameter_Config_DTO a) => a.Name == "GridColumns");
                            if (wf_Parameter_Config_DTO_columns != null)
                            {
                                this.gridColumnsAD.Text = wf_Parameter_Config_DTO_columns.Value;
                            }
                            this.gridCB_txtADLDAP.Text = ((WF_Parameter_AD_DataSource_DTO)this.selectedParameter.DataSource.First<object>()).LDAP;
                            this.GridCB_txtADFilter.Text = ((WF_Parameter_AD_DataSource_DTO)this.selectedParameter.DataSource.First<object>()).Filter;
                            if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("MultiSelect") && x.Value.ToLower() == "true"))
                            {
                                this.gridSADFlag.IsChecked = new bool?(true);
                                isMultiSelect = true;
                            }
                            else
                            {
                                this.gridSADFlag.IsChecked = new bool?(false);
                            }
                            if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("DisplayValueType")))
                            {
                                string value = this.selectedParameter.Config.Where((WF_Parameter_Config_DTO x) => x.Name == "DisplayValueType").First<WF_Parameter_Config_DTO>().Value;
                                if (value == "name")
                                {
                                    this.gridcmbDispPropFromAd.SelectedIndex = 3;
                                }
                                else if (value == "distinguishedName")
                                {
                                    this.gridcmbDispPropFromAd.SelectedIndex = 2;
                                }
                                else if (value == "sAMAccountName")
                                {
                                    this.gridcmbDispPropFromAd.SelectedIndex = 1;
                                }
                                else if (value == "displayName")
                                {
                                    this.gridcmbDispPropFromAd.SelectedIndex = 0;
                                }
                            }
                            // The sent-value combo lists the same names in a different order:
                            // sAMAccountName 0, distinguishedName 1, name 2 and displayName 3. For
                            // example, "name" selects index 3 in the display combo but index 2
                            // here. A value outside the four names leaves the selection unchanged.
                            if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("SentValueType")))
                            {
                                string value = this.selectedParameter.Config.Where((WF_Parameter_Config_DTO x) => x.Name == "SentValueType").First<WF_Parameter_Config_DTO>().Value;
                                if (value == "name")
                                {
                                    this.gridcmbSentPropFromAd.SelectedIndex = 2;
                                }
                                else if (value == "distinguishedName")
                                {
                                    this.gridcmbSentPropFromAd.SelectedIndex = 1;
                                }
                                else if (value == "sAMAccountName")
                                {
                                    this.gridcmbSentPropFromAd.SelectedIndex = 0;
                                }
                                else if (value == "displayName")
                                {
                                    this.gridcmbSentPropFromAd.SelectedIndex = 3;
                                }
                            }
                        }
                    }
                    else if (dataSourceType == DataSourceType.PS)
                    {
                        // The PowerShell grid source fills user, machine, TripleDES-decrypted
                        // password and script from the first entry, plus the PowerShell column box
                        // from "GridColumns".
                        this.gridtabctrlType.SelectedIndex = 3;
                        if (this.selectedParameter.DataSource.Count > 0)
                        {
                            WF_Parameter_Config_DTO wf_Parameter_Config_DTO_columns = this.selectedParameter.Config.FirstOrDefault((WF_Parameter_Config_DTO a) => a.Name == "GridColumns");
                            if (wf_Parameter_Config_DTO_columns != null)
                            {
                                this.gridColumnsPS.Text = wf_Parameter_Config_DTO_columns.Value;
                            }
                            this.gridATB_txtPSUserCombo.Text = ((WF_Parameter_Powershell_DTO)this.selectedParameter.DataSource.First<object>()).Username;
                            this.gridATB_txtPSMachineCombo.Text = ((WF_Parameter_Powershell_DTO)this.selectedParameter.DataSource.First<object>()).Servername;
                            this.gridATB_txtPSPassCombo.Password = Decrypt.TripleDES(((WF_Parameter_Powershell_DTO)this.selectedParameter.DataSource.First<object>()).Password, ServiceInterface.GetString(GlobalData.Instance.lsb));
                            this.gridPS_txtScript.Text = ((WF_Parameter_Powershell_DTO)this.selectedParameter.DataSource.First<object>()).Script;
                            if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("MultiSelect") && x.Value.ToLower() == "true"))
                            {
                                this.gridSPSFlag.IsChecked = new bool?(true);
                                isMultiSelect = true;
                            }
                            else
                            {
                                this.gridSPSFlag.IsChecked = new bool?(false);
                            }
                        }
                    }
                    else if (dataSourceType == DataSourceType.WMI)
                    {
                        // The WMI grid source fills user, TripleDES-decrypted password, machine
                        // and query from the first entry, plus the WMI column box.
                        this.gridtabctrlType.SelectedIndex = 4;
                        if (this.selectedParameter.DataSource.Count > 0)
                        {
                            WF_Parameter_Config_DTO wf_Parameter_Config_DTO_columns = this.selectedParameter.Config.FirstOrDefault((WF_Parameter_Config_DTO a) => a.Name == "GridColumns");
                            if (wf_Parameter_Config_DTO_columns != null)
                            {
                                this.gridColumnsWMI.Text = wf_Parameter_Config_DTO_columns.Value;
                            }
                            this.gridCB_txtWMIUser.Text = ((WF_Parameter_WMI_DataSource_DTO)this.selectedParameter.DataSource.First<object>()).Username;
                            this.gridCB_txtWMIPass.Password = Decrypt.TripleDES(((WF_Parameter_WMI_DataSource_DTO)this.selectedParameter.DataSource.First<object>()).Password, ServiceInterface.GetString(GlobalData.Instance.lsb));
                            this.gridCB_txtWMIMachine.Text = ((WF_Parameter_WMI_DataSource_DTO)this.selectedParameter.DataSource.First<object>()).Machine;
                            this.gridCB_txtWMIQuery.Text = ((WF_Parameter_WMI_DataSource_DTO)this.selectedParameter.DataSource.First<object>()).Query;
                            if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("MultiSelect") && x.Value.ToLower() == "true"))
                            {
                                this.gridSWMIFlag.IsChecked = new bool?(true);
                                isMultiSelect = true;
                            }
                            else
                            {
                                this.gridSWMIFlag.IsChecked = new bool?(false);
                            }
                        }
                    }
                    else if (dataSourceType == DataSourceType.SSH)
                    {
                        // The SSH grid source shares SSHCertificateContent and _sshClientConnected
                        // with the other SSH branches, and _hasCertificate1 with the ComboBox SSH
                        // branch. Unlike the TextBox SSH branch, it reads "GVCertificate" only
                        // when a certificate is stored and "Interactivity" only when none is.
                        this.gridtabctrlType.SelectedIndex = 5;
                        if (this.selectedParameter.DataSource.Count > 0)
                        {
                            WF_Parameter_Config_DTO wf_Parameter_Config_DTO_columns = this.selectedParameter.Config.FirstOrDefault((WF_Parameter_Config_DTO a) => a.Name == "GridColumns");
                            if (wf_Parameter_Config_DTO_columns != null)
                            {
                                this.gridColumnsSSH.Text = wf_Parameter_Config_DTO_columns.Value;
                            }
                            this.gridCB_txtSSHUser.Text = ((WF_Parameter_SSH_DTO)this.selectedParameter.DataSource.First<object>()).Username;
                            this.gridCB_txtSSHPass.Password = Decrypt.TripleDES(((WF_Parameter_SSH_DTO)this.selectedParameter.DataSource.First<object>()).Password, ServiceInterface.GetString(GlobalData.Instance.lsb));
                            this.gridCB_txtSSHMachine.Text = ((WF_Parameter_SSH_DTO)this.selectedParameter.DataSource.First<object>()).Host;
                            this.gridCB_txtSSHQuery.Text = ((WF_Parameter_SSH_DTO)this.selectedParameter.DataSource.First<object>()).Script;


                            this.SSHCertificateContent = ((WF_Parameter_SSH_DTO)this.selectedParameter.DataSource.First<object>()).Certificate;
                            if (!string.IsNullOrEmpty(this.SSHCertificateContent))
                            {
                                // As in the TextBox SSH branch, a stored certificate triggers a
                                // connection attempt on port 22, using the grid's own host, user
                                // and password boxes passed through getTestValues.
                                bool connected = ServiceInterface.SSHConnectWithCertificate(this.getTestValues(this.gridCB_txtSSHMachine.Text), this.getTestValues(this.gridCB_txtSSHUser.Text), 22, this.getTestValues(this.gridCB_txtSSHPass.Password), this.SSHCertificateContent);
                                // On success, _hasCertificate1 and the connected flag are set, the
                                // grid hint button is disabled and the grid certificate button
                                // reads "Clear certificate". On failure, both flags are cleared
                                // and the label reads "Set certificate".
                                if (connected)
                                {
                                    this._sshClientConnected = true;
                                    this._hasCertificate1 = true;
                                    this.gridCB_btnConnectionSSHHint.IsEnabled = false;
                                    TranslateControlsContent.TranslateButtonContent(this.gridbtnConnectionCertificate1, this._hasCertificate1 ? "Clear certificate" : "Set certificate");
                                }
                                else
                                {
                                    this._sshClientConnected = false;
                                    this._hasCertificate1 = false;
                                    this.gridCB_btnConnectionSSHHint.IsEnabled = true;
                                    TranslateControlsContent.TranslateButtonContent(this.gridbtnConnectionCertificate1, this._hasCertificate1 ? "Clear certificate" : "Set certificate");
                                }
                                // The stored certificate content is shown in the grid's
                                // from-content controls only inside this branch, where a
                                // certificate exists.
                                if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("GVCertificate") && x.Value != ""))
                                {
                                    WF_Parameter_Config_DTO wf_Parameter_Config_DTO_certificate = (from WF_Parameter_Config_DTO x in this.selectedParameter.Config
                                                                                                   where x.Name == "GVCertificate"
                                                                                                   select x).FirstOrDefault<WF_Parameter_Config_DTO>();
                                    if (wf_Parameter_Config_DTO_certificate != null)
                                    {
                                        this.gridchkFromContent1.IsChecked = new bool?(true);
                                        this.gridtxtCertContent1.Text = wf_Parameter_Config_DTO_certificate.Value;
                                    }
                                }
                            }
                            else
                            {
                                // With no certificate, the grid certificate button label is chosen
                                // from _hasCertificate, which this branch does not assign.
                                // SSHDisconnect is then called.
                                TranslateControlsContent.TranslateButtonContent(this.gridbtnConnectionCertificate1, this._hasCertificate ? "Clear certificate" : "Set certificate");
                                this.gridCB_btnConnectionSSHHint.IsEnabled = true;
                                ServiceInterface.SSHDisconnect();

                                // The keyboard-interactive box of the grid SSH source is restored
                                // only in this no-certificate branch, from any non-empty
                                // "Interactivity" value.
                                if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("Interactivity") && x.Value != ""))
                                {
                                    WF_Parameter_Config_DTO wf_Parameter_Config_DTO_interactivity = (from WF_Parameter_Config_DTO x in this.selectedParameter.Config
                                                                                                     where x.Name == "Interactivity"
                                                                                                     select x).FirstOrDefault<WF_Parameter_Config_DTO>();
                                    if (wf_Parameter_Config_DTO_interactivity != null)
                                    {
                                        this.gridchkKeyboardInteractiveCB.IsChecked = new bool?(true);
                                    }
                                }
                            }
                            // The SSH grid multi-select check runs after the certificate handling,
                            // so a failed connection does not stop the flag from being restored.
                            if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("MultiSelect") && x.Value.ToLower() == "true"))
                            {
                                this.gridSSSHFlag.IsChecked = new bool?(true);
                                isMultiSelect = true;
                            }
                            else
                            {
                                this.gridSSSHFlag.IsChecked = new bool?(false);
                            }
                        }
                    }
                    else
                    {
                        this.gridtabctrlType.SelectedIndex = 0;
                    }
                    // "GridMaxNumberOfSelectedRows" stores the limits as "max;min" and is shown
                    // only when the active source had multi-select set. For example, "10;2" gives
                    // max 10 and min 2. A value without ';' fills the max box first, and then
                    // indexing the second part throws, so the inner catch leaves the min box as it
                    // was.
                    WF_Parameter_Config_DTO wf_Parameter_Config_DTO_Max_Selected_Rows = this.selectedParameter.Config.FirstOrDefault((WF_Parameter_Config_DTO a) => a.Name == "GridMaxNumberOfSelectedRows");
                    if (wf_Parameter_Config_DTO_Max_Selected_Rows != null && isMultiSelect)
                    {
                        try
                        {
                            this.txtMaxRowsSelected.Text = wf_Parameter_Config_DTO_Max_Selected_Rows.Value.Split(new char[] { ';' })[0];
                            this.txtMinRowsSelected.Text = wf_Parameter_Config_DTO_Max_Selected_Rows.Value.Split(new char[] { ';' })[1];
                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {
                }
            }
            // ComboBox parameters use page 1. The "configMinListSelect" and "configMaxListSelect"
            // entries are loaded only when "IsComboBox" is exactly "false", which is list mode.
            // They are parsed with double.Parse into the numeric boxes, so a stored "3" becomes
            // 3.0.
            if (this.selectedParameter.ControlTypeID == CustomControlType.ComboBox)
            {
                this.rbComboBox.IsChecked = new bool?(true);
                this.tabCtrlConfig.SelectedIndex = 1;
                if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("configMinListSelect")) && this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("IsComboBox") && x.Value == "false"))
                {
                    this.txtItemsMin.Value = new double?(double.Parse(this.selectedParameter.Config.Where((WF_Parameter_Config_DTO x) => x.Name == "configMinListSelect").First<WF_Parameter_Config_DTO>().Value));
                }
                if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("configMaxListSelect")) && this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("IsComboBox") && x.Value == "false"))
                {
                    this.txtItemsMax.Value = new double?(double.Parse(this.selectedParameter.Config.Where((WF_Parameter_Config_DTO x) => x.Name == "configMaxListSelect").First<WF_Parameter_Config_DTO>().Value));
                }
                DataSourceType dataSourceType = this.selectedParameter.DataSourceType;
                // The raw value 0 selects the static source (sub-tab 0). Each custom value is
                // added as a KeyValuePair with Display_Value as the key and Value as the value, so
                // the list keeps both the shown text and the submitted value.
                if ((int)dataSourceType == 0)
                {
                    this.tabctrlType.SelectedIndex = 0;
                    // With notClear false, the list is emptied first. With true, existing entries
                    // stay and the parameter's values are appended, so calling the method twice
                    // with true lists each value twice.
                    if (!notClear)
                    {
                        this.CB_lbxCustom.Items.Clear();
                    }
                    foreach (WF_Parameter_Value_DTO customValue in this.selectedParameter.CustomValue)
                    {
                        this.CB_lbxCustom.Items.Add(new KeyValuePair<string, string>(customValue.Display_Value, customValue.Value));
                    }
                    // "IsComboBox" chooses between combo and list rendering. "true" ticks the
                    // combo radio and "false" the list radio. When the entry is missing or holds
                    // another value, neither radio is touched.
                    if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("IsComboBox") && x.Value == "true"))
                    {
                        this.tabCustom_radioButtonCombo.IsChecked =
                        new bool?(true);
                    }
                    else if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("IsComboBox") && x.Value == "false"))
                    {
                        this.tabCustom_radioButtonList.IsChecked =
                        new bool?(true);
                    }
                }
                else if (dataSourceType == DataSourceType.SQL)
                {
                    // The SQL combo source fills connection and command from the first entry and
                    // restores the combo-or-list choice the same way as the static source.
                    this.tabctrlType.SelectedIndex = 1;
                    if (this.selectedParameter.DataSource.Count > 0)
                    {
                        this.CB_txtSQLConnection.Text = ((WF_Parameter_SQL_DataSource_DTO)this.selectedParameter.DataSource.First<object>()).ConnectionString;
                        this.CB_txtSQLCmd.Text = ((WF_Parameter_SQL_DataSource_DTO)this.selectedParameter.DataSource.First<object>()).Command;
                        if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("IsComboBox") && x.Value == "true"))
                        {
                            this.tabDB_radioButtonCombo.IsChecked =
                            new bool?(true);
                        }
                        else if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("IsComboBox") && x.Value == "false"))
                        {
                            this.tabDB_radioButtonList.IsChecked =
                            new bool?(true);
                        }
                    }
                }
                else if (dataSourceType == DataSourceType.AD)
                {
                    // The AD combo source uses the same mapping as the AD grid. The display combo
                    // has displayName 0, sAMAccountName 1, distinguishedName 2 and name 3. The
                    // sent-value combo has sAMAccountName 0, distinguishedName 1, name 2 and
                    // displayName 3.
                    this.tabctrlType.SelectedIndex = 2;
                    if (this.selectedParameter.DataSource.Count > 0)
                    {
                        this.CB_txtADLDAP.Text = ((WF_Parameter_AD_DataSource_DTO)this.selectedParameter.DataSource.First<object>()).LDAP;
                        this.CB_txtADFilter.Text = ((WF_Parameter_AD_DataSource_DTO)this.selectedParameter.DataSource.First<object>()).Filter;
                        if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("IsComboBox") && x.Value == "true"))
                        {
                            this.tabAD_radioButtonCombo.IsChecked =
                            new bool?(true);
                        }
                        else if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("IsComboBox") && x.Value == "false"))
                        {
                            this.tabAD_radioButtonList.IsChecked =
                            new bool?(true);
                        }
                        if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("DisplayValueType")))
                        {
                            string value = this.selectedParameter.Config.Where((WF_Parameter_Config_DTO x) => x.Name == "DisplayValueType").First<WF_Parameter_Config_DTO>().Value;
                            if (value == "name")
                            {
                                this.cmbDispPropFromAd.SelectedIndex = 3;
                            }
                            else if (value == "distinguishedName")
                            {
                                this.cmbDispPropFromAd.SelectedIndex = 2;
                            }
                            else if (value == "sAMAccountName")
                            {
                                this.cmbDispPropFromAd.SelectedIndex = 1;
                            }
                            else if (value == "displayName")
                            {
                                this.cmbDispPropFromAd.SelectedIndex = 0;
                            }
                        }
                        if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("SentValueType")))
                        {
                            string value = this.selectedParameter.Config.Where((WF_Parameter_Config_DTO x) => x.Name == "SentValueType").First<WF_Parameter_Config_DTO>().Value;
                            if (value == "name")
                            {
                                this.cmbSentPropFromAd.SelectedIndex = 2;
                            }
                            else if (value == "distinguishedName")
                            {
                                this.cmbSentPropFromAd.SelectedIndex = 1;
                            }
                            else if (value == "sAMAccountName")
                            {
                                this.cmbSentPropFromAd.SelectedIndex = 0;
                            }
                            else if (value == "displayName")
                            {
                                this.cmbSentPropFromAd.SelectedIndex = 3;
                            }
                        }
                    }
                }
                else if (dataSourceType == DataSourceType.PS)
                {
                    // The PowerShell combo source reads its fields from the first entry and
                    // decrypts the password with the same TripleDES key as the other data sources.
                    this.tabctrlType.SelectedIndex = 3;
                    if (this.selectedParameter.DataSource.Count > 0)
                    {
                        this.ATB_txtPSUserCombo.Text = ((WF_Parameter_Powershell_DTO)this.selectedParameter.DataSource.First<object>()).Username;
                        this.ATB_txtPSMachineCombo.Text = ((WF_Parameter_Powershell_DTO)this.selectedParameter.DataSource.First<object>()).Servername;
                        this.ATB_txtPSPassCombo.Password = Decrypt.TripleDES(((WF_Parameter_Powershell_DTO)this.selectedParameter.DataSource.First<object>()).Password, ServiceInterface.GetString(GlobalData.Instance.lsb));
                        this.PS_txtScript.Text = ((WF_Parameter_Powershell_DTO)this.selectedParameter.DataSource.First<object>()).Script;
                        if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("IsComboBox") && x.Value == "true"))
                        {
                            this.tabPS_radioButtonCombo.IsChecked =
                            new bool?(true);
                        }
                        else if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("IsComboBox") && x.Value == "false"))
                        {
                            this.tabPS_radioButtonList.IsChecked =
                            new bool?(true);
                        }
                    }
                }
                else if (dataSourceType == DataSourceType.WMI)
                {
                    // The WMI combo source reads user, decrypted password, machine and query from
                    // the first entry, then restores the combo-or-list choice.
                    this.tabctrlType.SelectedIndex = 4;
                    if (this.selectedParameter.DataSource.Count > 0)
                    {
                        this.CB_txtWMIUser.Text = ((WF_Parameter_WMI_DataSource_DTO)this.selectedParameter.DataSource.First<object>()).Username;
                        this.CB_txtWMIPass.Password = Decrypt.TripleDES(((WF_Parameter_WMI_DataSource_DTO)this.selectedParameter.DataSource.First<object>()).Password, ServiceInterface.GetString(GlobalData.Instance.lsb));
                        this.CB_txtWMIMachine.Text = ((WF_Parameter_WMI_DataSource_DTO)this.selectedParameter.DataSource.First<object>()).Machine;
                        this.CB_txtWMIQuery.Text = ((WF_Parameter_WMI_DataSource_DTO)this.selectedParameter.DataSource.First<object>()).Query;
                        if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("IsComboBox") && x.Value == "true"))
                        {
                            this.tabWMI_radioButtonCombo.IsChecked =
                            new bool?(true);
                        }
                        else if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("IsComboBox") && x.Value == "false"))
                        {
                            this.tabWMI_radioButtonList.IsChecked =
                            new bool?(true);
                        }
                    }
                }
                else if (dataSourceType == DataSourceType.SSH)
                {
                    // The SSH combo source shares _hasCertificate1 with the SSH grid source. Here
                    // "GVCertificate" and "Interactivity" are restored whether or not a
                    // certificate is stored, after the connection step.
                    this.tabctrlType.SelectedIndex = 5;
                    if (this.selectedParameter.DataSource.Count > 0)
                    {
                        this.CB_txtSSHUser.Text = ((WF_Parameter_SSH_DTO)this.selectedParameter.DataSource.First<object>()).Username;
                        this.CB_txtSSHPass.Password = Decrypt.TripleDES(((WF_Parameter_SSH_DTO)this.selectedParameter.DataSource.First<object>()).Password, ServiceInterface.GetString(GlobalData.Instance.lsb));
                        this.CB_txtSSHMachine.Text = ((WF_Parameter_SSH_DTO)this.selectedParameter.DataSource.First<object>()).Host;
                        this.CB_txtSSHQuery.Text = ((WF_Parameter_SSH_DTO)this.selectedParameter.DataSource.First<object>()).Script;
                        this.SSHCertificateContent = ((WF_Parameter_SSH_DTO)this.selectedParameter.DataSource.First<object>()).Certificate;
                        if (!string.IsNullOrEmpty(this.SSHCertificateContent))
                        {
                            bool connected = ServiceInterface.SSHConnectWithCertificate(this.getTestValues(this.CB_txtSSHMachine.Text), this.getTestValues(this.CB_txtSSHUser.Text), 22, this.getTestValues(this.CB_txtSSHPass.Password), this.SSHCertificateContent);
                            // The connection result sets _sshClientConnected and _hasCertificate1
                            // together. It enables the hint button only on failure and sets the
                            // certificate button label from the flag just assigned.
                            if (connected)
                            {
                                this._sshClientConnected = true;
                                this._hasCertificate1 = true;
                                this.CB_btnConnectionSSHHint.IsEnabled = false;
                                TranslateControlsContent.TranslateButtonContent(this.btnConnectionCertificate1, this._hasCertificate1 ? "Clear certificate" : "Set certificate");
                            }
                            else
                            {
                                this._sshClientConnected = false;
                                this._hasCertificate1 = false;
                                this.CB_btnConnectionSSHHint.IsEnabled = true;
                                TranslateControlsContent.TranslateButtonContent(this.btnConnectionCertificate1, this._hasCertificate1 ? "Clear certificate" : "Set certificate");
                            }
                        }
                        else
                        {
                            // Without a stored certificate, this label is chosen from
                            // _hasCertificate rather than _hasCertificate1. The branch then calls
                            // SSHDisconnect.
                            TranslateControlsContent.TranslateButtonContent(this.btnConnectionCertificate1, this._hasCertificate ? "Clear certificate" : "Set certificate");
                            this.CB_btnConnectionSSHHint.IsEnabled = true;
                            ServiceInterface.SSHDisconnect();
                        }

                        if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("GVCertificate") && x.Value != ""))
                        {
                            WF_Parameter_Config_DTO wf_Parameter_Config_DTO = (from WF_Parameter_Config_DTO x in this.selectedParameter.Config
                                                                               where x.Name == "GVCertificate"
                                                                               select x).FirstOrDefault<WF_Parameter_Config_DTO>();
                            if (wf_Parameter_Config_DTO != null)
                            {
                                this.chkFromContent1.IsChecked = new bool?(true);
                                this.txtCertContent1.Text = wf_Parameter_Config_DTO.Value;
                            }
                        }
                        if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("Interactivity") && x.Value != ""))
                        {
                            WF_Parameter_Config_DTO wf_Parameter_Config_DTO = (from WF_Parameter_Config_DTO x in this.selectedParameter.Config
                                                                               where x.Name == "Interactivity"
                                                                               select x).FirstOrDefault<WF_Parameter_Config_DTO>();
                            if (wf_Parameter_Config_DTO != null)
                            {
                                this.chkKeyboardInteractiveCB.IsChecked = new bool?(true);
                            }
                        }
                        if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("IsComboBox") && x.Value == "true"))
                        {
                            this.tabSSH_radioButtonCombo.IsChecked =
                            new bool?(true);
                        }
                        else if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("IsComboBox") && x.Value == "false"))
                        {
                            this.tabSSH_radioButtonList.IsChecked =
                            new bool?(true);
                        }
                    }
                }
                else
                {
                    this.tabctrlType.SelectedIndex = 0;
                }
                // The preselection type is decided by the first key found, in a fixed order.
                // "PSUser" gives 1 (PowerShell), "DBCon" 2 (SQL), "PADLdap" 3 (AD), "PWMIQ" 4
                // (WMI) and "PSSHH" 5 (SSH); otherwise it is static (0). The companion entries of
                // the chosen type are read with First and must all exist. The passwords among them
                // are decrypted with ServiceInterface.DecryptString, not TripleDES.
                if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("HasPreselection") && x.Value == "true"))
                {
                    this.chkPreselection.IsChecked =
                    new bool?(true);
                    if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("PSUser")))
                    {
                        this.Preselect_txtPSUser.Text = this.selectedParameter.Config.Where((WF_Parameter_Config_DTO x) => x.Name == "PSUser").First<WF_Parameter_Config_DTO>().Value;
                        this.Preselect_txtPSPass.Password = ServiceInterface.DecryptString(this.selectedParameter.Config.Where((WF_Parameter_Config_DTO x) => x.Name == "PSPass").First<WF_Parameter_Config_DTO>().Value);
                        this.Preselect_txtPSMachine.Text = this.selectedParameter.Config.Where((WF_Parameter_Config_DTO x) => x.Name == "PSMachine").First<WF_Parameter_Config_DTO>().Value;
                        this.Preselect_txtScript.Text = this.selectedParameter.Config.Where((WF_Parameter_Config_DTO x) => x.Name == "PSText").First<WF_Parameter_Config_DTO>().Value;
                        this.cmbPreselectiontype.SelectedIndex = 1;
                    }
                    else if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("DBCon")))
                    {
                        this.Preselect_txtSQLConnection.Text = this.selectedParameter.Config.Where((WF_Parameter_Config_DTO x) => x.Name == "DBCon").First<WF_Parameter_Config_DTO>().Value;
                        this.Preselect_txtSQLCmd.Text = this.selectedParameter.Config.Where((WF_Parameter_Config_DTO x) => x.Name == "DBCommand").First<WF_Parameter_Config_DTO>().Value;
                        this.cmbPreselectiontype.SelectedIndex = 2;
                    }
                    else if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("PADLdap")))
                    {
                        this.Preselect_txtADLDAP.Text = this.selectedParameter.Config.Where((WF_Parameter_Config_DTO x) => x.Name == "PADLdap").First<WF_Parameter_Config_DTO>().Value;
                        this.Preselect_txtADAttrib.Text = this.selectedParameter.Config.Where((WF_Parameter_Config_DTO x) => x.Name == "PADAttribute").First<WF_Parameter_Config_DTO>().Value;
                        this.Preselect_txtADFilter.Text = this.selectedParameter.Config.Where((WF_Parameter_Config_DTO x) => x.Name == "PADFilter").First<WF_Parameter_Config_DTO>().Value;
                        this.cmbPreselectiontype.SelectedIndex = 3;
                    }
                    else if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("PWMIQ")))
                    {
                        this.Preselect_txtScriptWMI.Text = this.selectedParameter.Config.Where((WF_Parameter_Config_DTO x) => x.Name == "PWMIQ").First<WF_Parameter_Config_DTO>().Value;
                        this.Preselect_txtWMIUser.Text = this.selectedParameter.Config.Where((WF_Parameter_Config_DTO x) => x.Name == "PWMIU").First<WF_Parameter_Config_DTO>().Value;
                        this.Preselect_txtWMIPass.Password = ServiceInterface.DecryptString(this.selectedParameter.Config.Where((WF_Parameter_Config_DTO x) => x.Name == "PWMIP").First<WF_Parameter_Config_DTO>().Value);
                        this.Preselect_txtWMIMachine.Text = this.selectedParameter.Config.Where((WF_Parameter_Config_DTO x) => x.Name == "PWMIM").First<WF_Parameter_Config_DTO>().Value;
                        this.cmbPreselectiontype.SelectedIndex = 4;
                    }
                    else if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("PSSHH")))
                    {
                        this.Preselect_txtSSHMachine.Text = this.selectedParameter.Config.Where((WF_Parameter_Config_DTO x) => x.Name == "PSSHH").First<WF_Parameter_Config_DTO>().Value;
                        this.Preselect_txtSSHUser.Text = this.selectedParameter.Config.Where((WF_Parameter_Config_DTO x) => x.Name == "PSSHU").First<WF_Parameter_Config_DTO>().Value;
                        this.Preselect_txtSSHPass.Password = ServiceInterface.DecryptString(this.selectedParameter.Config.Where((WF_Parameter_Config_DTO x) => x.Name == "PSSHP").First<WF_Parameter_Config_DTO>().Value);
                        this.Preselect_txtScriptSSH.Text = this.selectedParameter.Config.Where((WF_Parameter_Config_DTO x) => x.Name == "PSSHS").First<WF_Parameter_Config_DTO>().Value;
                        // The SSH preselection keeps its certificate under "PSSHSC" and writes it
                        // into the shared SSHCertificateContent. It tracks its own state in
                        // _hasCertificate3 and its own hint and certificate buttons, but updates
                        // the same _sshClientConnected field as every other SSH branch.
                        this.SSHCertificateContent = this.selectedParameter.Config.Where((WF_Parameter_Config_DTO x) => x.Name == "PSSHSC").First<WF_Parameter_Config_DTO>().Value;
                        if (!string.IsNullOrEmpty(this.SSHCertificateContent))
                        {
                            bool connected = ServiceInterface.SSHConnectWithCertificate(this.getTestValues(this.Preselect_txtSSHMachine.Text), this.getTestValues(this.Preselect_txtSSHUser.Text), 22, this.getTestValues(this.Preselect_txtSSHPass.Password), this.SSHCertificateContent);
                            if (connected)
                            {
                                this._sshClientConnected = true;
                                this._hasCertificate3 = true;
                                this.Preselect_btnConnectionSSHHint.IsEnabled = false;
                                TranslateControlsContent.TranslateButtonContent(this.btnConnectionCertificatePreselect, this._hasCertificate3 ? "Clear certificate" : "Set certificate");
                            }
                            else
                            {
                                this._sshClientConnected = false;
                                this._hasCertificate3 = false;
                                this.Preselect_btnConnectionSSHHint.IsEnabled = true;
                                TranslateControlsContent.TranslateButtonContent(this.btnConnectionCertificatePreselect, this._hasCertificate3 ? "Clear certificate" : "Set certificate");
                            }
                        }
                        else
                        {
                            TranslateControlsContent.TranslateButtonContent(this.btnConnectionCertificatePreselect, this._hasCertificate3 ? "Clear certificate" : "Set certificate");
                            this.Preselect_btnConnectionSSHHint.IsEnabled = true;
                            ServiceInterface.SSHDisconnect();
                        }
                        // The preselection type combo is set only after the connection handling,
                        // so the SSH preselection page is selected whatever the connect result.
                        this.cmbPreselectiontype.SelectedIndex = 5;
                    }
                    else
                    {
                        // A static preselection is rebuilt from DefaultValue split on '»', with
                        // each piece becoming one list item. For example, "a»b" gives two items,
                        // "a" and "b". An empty default gives a single empty item because Split
                        // always returns at least one element.
                        string[] array = this.selectedParameter.DefaultValue.ToString().Split(new char[]
                        {
                            '»'
                        });
                        this.lbxStaticPreselection.Items.Clear();
                        foreach (string item in array)
                        {
                            this.lbxStaticPreselection.Items.Add(item);
                        }
                        this.cmbPreselectiontype.SelectedIndex = 0;
                    }
                }
                else
                {
                    this.chkPreselection.IsChecked =
                    new bool?(false);
                }
            }
            // ADPicker uses page 2. When "IsStandard" is "true", the standard view reads object
            // type, display location and LDAP path from the first entry only. Any other value
            // selects the advanced view instead.
            if (this.selectedParameter.ControlTypeID == CustomControlType.ADPicker)
            {
                this.tabCtrlConfig.SelectedIndex = 2;
                if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("IsStandard") && x.Value == "true"))
                {
                    this.ADP_rbStandard.IsChecked = new bool?(true);
                    if (this.selectedParameter.DataSource != null && this.selectedParameter.DataSource.Count > 0)
                    {
                        this.ADP_cbObjectType.SelectedValue = ((WF_Parameter_AD_DataSource_DTO)this.selectedParameter.DataSource.First<object>()).ADObjectType;
                        this.ADP_txtDispLocation.Text = ((WF_Parameter_AD_DataSource_DTO)this.selectedParameter.DataSource.First<object>()).LDAP_DisplayName;
                        this.ADP_txtLocation.Text = ((WF_Parameter_AD_DataSource_DTO)this.selectedParameter.DataSource.First<object>()).LDAP;
                    }
                }
                else
                {
                    // In advanced mode, the object type comes from the first entry. Then every
                    // data source entry becomes one ADPDomainItem in the domain list, with its
                    // display name, LDAP path and default mark. IsDefault is compared with true,
                    // so false and null both leave the item unmarked.
                    if (this.selectedParameter.DataSource.Count > 0)
                    {
                        this.ADP_Adv_cbObjectType.SelectedValue = ((WF_Parameter_AD_DataSource_DTO)this.selectedParameter.DataSource.First<object>()).ADObjectType;
                    }
                    this.ADP_rbAdvanced.IsChecked = new bool?(true);
                    foreach (object dataSource in this.selectedParameter.DataSource)
                    {
                        ADPDomainItem aDPDomainItem = new ADPDomainItem();
                        aDPDomainItem.Display = ((WF_Parameter_AD_DataSource_DTO)dataSource).LDAP_DisplayName;
                        aDPDomainItem.Value = ((WF_Parameter_AD_DataSource_DTO)dataSource).LDAP;
                        if (((WF_Parameter_AD_DataSource_DTO)dataSource).IsDefault == true)
                        {
                            aDPDomainItem.IsDefault = true;
                        }
                        this.ADP_Adv_lvwDomains.Items.Add(aDPDomainItem);
                    }
                }
            }
            // VMPicker uses page 3 and looks up up to three sources by ID_DataSourceType: 3, 5 and
            // 6. They fill sub-tabs 0, 1 and 2 respectively. Each source found sets
            // VMPickerSubTab, so the last one present decides which is visible. For example,
            // entries 3 and 6 leave sub-tab 2 showing. The predicate casts every entry to the VM
            // picker DTO type.
            if (this.selectedParameter.ControlTypeID == CustomControlType.VMPicker)
            {
                this.tabCtrlConfig.SelectedIndex = 3;
                WF_Parameter_VMPicker_DataSource_DTO wF_Parameter_VMPicker_DataSource_DTO = (WF_Parameter_VMPicker_DataSource_DTO)this.selectedParameter.DataSource.FirstOrDefault((object a) => ((WF_Parameter_VMPicker_DataSource_DTO)a).ID_DataSourceType == 3);
                if (wF_Parameter_VMPicker_DataSource_DTO != null)
                {
                    this.VMPickerSubTab.SelectedIndex = 0;
                    this.VMP_txtServer.Text = wF_Parameter_VMPicker_DataSource_DTO.Server;
                    // Secure is compared with false and with true separately, so a null value
                    // leaves both protocol radios in their cleared state.
                    if (wF_Parameter_VMPicker_DataSource_DTO.Secure == false)
                    {
                        this.VMP_rbHTTP.IsChecked = new bool?(true);
                    }
                    else if (wF_Parameter_VMPicker_DataSource_DTO.Secure == true)
                    {
                        this.VMP_rbSecHTTP.IsChecked = new bool?(true);
                    }
                    this.VMP_txtPort.Text = wF_Parameter_VMPicker_DataSource_DTO.Port.ToString();
                    if (wF_Parameter_VMPicker_DataSource_DTO.Recursive == true)
                    {
                        this.VMP_chkRecursive.IsChecked = new bool?(true);
                    }
                    else
                    {
                        this.VMP_chkRecursive.IsChecked = new bool?(false);
                    }
                    if (wF_Parameter_VMPicker_DataSource_DTO.Templates == true)
                    {
                        this.VMP_chkTemplates.IsChecked = new bool?(true);
                    }
                    else
                    {
                        this.VMP_chkTemplates.IsChecked = new bool?(false);
                    }
                    this.VMP_txtUser.Text = wF_Parameter_VMPicker_DataSource_DTO.User;
                    this.VMP_txtPass.Password = ServiceInterface.DecryptString(wF_Parameter_VMPicker_DataSource_DTO.Pass);
                    // FolderID takes precedence: when it is non-empty it selects the folder-id
                    // radio, and FullPath is shown only when FolderID is empty. Both share the
                    // same text box.
                    if (!string.IsNullOrEmpty(wF_Parameter_VMPicker_DataSource_DTO.FolderID))
                    {
                        this.VM_FolderID.IsChecked = new bool?(true);
                        this.VMP_txtFolderOrPath.Text = wF_Parameter_VMPicker_DataSource_DTO.FolderID;
                    }
                    else if (!string.IsNullOrEmpty(wF_Parameter_VMPicker_DataSource_DTO.FullPath))
                    {
                        this.VM_FullPath.IsChecked = new bool?(true);
                        this.VMP_txtFolderOrPath.Text = wF_Parameter_VMPicker_DataSource_DTO.FullPath;
                    }
                    this.VMP_txtVMAttr.Text = wF_Parameter_VMPicker_DataSource_DTO.Attributes;
                    // "IsDropDown" and "IsTable" are read independently and only ever tick their
                    // radios. When both are "true", the table radio is assigned last.
                    if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("IsDropDown") && x.Value == "true"))
                    {
                        this.VMP_rbRenderCombo.IsChecked = new bool?(true);
                    }
                    if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("IsTable") && x.Value == "true"))
                    {
                        this.VMP_rbRenderGrid.IsChecked = new bool?(true);
                    }
                    if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("ShowGetInfo") && x.Value == "true"))
                    {
                        this.VMP_chkShowGetInfo.IsChecked = new bool?(true);
                    }
                    else
                    {
                        this.VMP_chkShowGetInfo.IsChecked = new bool?(false);
                    }
                }
                // The source with ID_DataSourceType 5 fills the second sub-tab: server, user and a
                // password decrypted with ServiceInterface.DecryptString.
                WF_Parameter_VMPicker_DataSource_DTO wF_Parameter_VMPicker_DataSource_DTO_hv = (WF_Parameter_VMPicker_DataSource_DTO)this.selectedParameter.DataSource.FirstOrDefault((object a) => ((WF_Parameter_VMPicker_DataSource_DTO)a).ID_DataSourceType == 5);
                if (wF_Parameter_VMPicker_DataSource_DTO_hv != null)
                {
                    this.VMPickerSubTab.SelectedIndex = 1;
                    this.VMP_txtServerHV.Text = wF_Parameter_VMPicker_DataSource_DTO_hv.Server;
                    this.VMP_txtUserHV.Text = wF_Parameter_VMPicker_DataSource_DTO_hv.User;
                    this.VMP_txtPassHV.Password = ServiceInterface.DecryptString(wF_Parameter_VMPicker_DataSource_DTO_hv.Pass);
                }
                // The source with ID_DataSourceType 6 fills the third sub-tab. Its port passes
                // through getTestValues before display, unlike the port of the first sub-tab.
                WF_Parameter_VMPicker_DataSource_DTO wF_Parameter_VMPicker_DataSource_DTO_xd = (WF_Parameter_VMPicker_DataSource_DTO)this.selectedParameter.DataSource.FirstOrDefault((object a) => ((WF_Parameter_VMPicker_DataSource_DTO)a).ID_DataSourceType == 6);
                if (wF_Parameter_VMPicker_DataSource_DTO_xd != null)
                {
                    this.VMPickerSubTab.SelectedIndex = 2;
                    this.VMP_txtServerXD.Text = wF_Parameter_VMPicker_DataSource_DTO_xd.Server;
                    this.VMP_txtPortXD.Text = getTestValues(wF_Parameter_VMPicker_DataSource_DTO_xd.Port.ToString());
                    this.VMP_txtUserXD.Text = wF_Parameter_VMPicker_DataSource_DTO_xd.User;
                    this.VMP_txtPassXD.Password = ServiceInterface.DecryptString(wF_Parameter_VMPicker_DataSource_DTO_xd.Pass);
                    this.VMP_txtFolderOrPathXD.Text = wF_Parameter_VMPicker_DataSource_DTO_xd.FullPath;
                }
            }
            // The host picker uses page 10 and reads the source whose ID_DataSourceType is 9. It
            // restores server, protocol, port, user, the DecryptString-decrypted password and the
            // datacenter name. As with the VM picker, a null Secure leaves both protocol radios
            // alone.
            if (this.selectedParameter.ControlTypeID == CustomControlType.VMwareHostPicker)
            {
                this.rbVMwareHP.IsChecked = new bool?(true);
                this.tabCtrlConfig.SelectedIndex = 10;
                var p = (WF_Parameter_VMwareHostPicker_DataSource_DTO)this.selectedParameter.DataSource.FirstOrDefault((object a) => ((WF_Parameter_VMwareHostPicker_DataSource_DTO)a).ID_DataSourceType == 9);
                if (p != null)
                {
                    this.VMwareHP_txtServer.Text = p.Server;
                    if (p.Secure == false)
                    {
                        this.VMwareHP_rbHTTP.IsChecked = new bool?(true);
                    }
                    else if (p.Secure == true)
                    {
                        this.VMwareHP_rbSecHTTP.IsChecked = new bool?(true);
                    }
                    this.VMwareHP_txtPort.Text = p.Port.ToString();
                    this.VMwareHP_txtUser.Text = p.User;
                    this.VMwareHP_txtPass.Password = ServiceInterface.DecryptString(p.Pass);
                    this.txt_SelectedDatacenter.Text = p.Datacenter;
                }

            }
            if (this.selectedParameter.ControlTypeID == CustomControlType.DateTimePicker)
            {
                this.rbDTP.IsChecked = new bool?(true);
                this.tabCtrlConfig.SelectedIndex = 4;
                // Min and max dates are shown only as a pair. They are formatted with
                // RALVIDOR.Helpers.Constants.DefaultDateFormat in the invariant culture, so the text does not
                // depend on the machine's locale.
                if (this.selectedParameter.MinDateValue.HasValue && this.selectedParameter.MaxDateValue.HasValue)
                {
                    this.chckMinInterval.Text = this.selectedParameter.MinDateValue.Value.ToString(RALVIDOR.Helpers.Constants.DefaultDateFormat, System.Globalization.CultureInfo.InvariantCulture);
                    this.chckMaxInterval.Text = this.selectedParameter.MaxDateValue.Value.ToString(RALVIDOR.Helpers.Constants.DefaultDateFormat, System.Globalization.CultureInfo.InvariantCulture);
                    this.CheckMinMax.IsChecked = new bool?(true);
                }
                else
                {
                    this.CheckMinMax.IsChecked = new bool?(false);
                }
                // Today is a nullable flag. Only a stored true ticks the box; false and null both
                // clear it.
                bool? today = this.selectedParameter.Today;
                if (today.HasValue && today.Value)
                {
                    this.chkToday.IsChecked = new bool?(true);
                }
                else
                {
                    this.chkToday.IsChecked = new bool?(false);
                }
                // This test uses Contains instead of Equals, so any config name that includes
                // "IsTime" counts when its value is "true".
                if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Contains("IsTime") && x.Value == "true"))
                {
                    this.chkTime.IsChecked = new bool?(true);
                }
                else
                {
                    this.chkTime.IsChecked = new bool?(false);
                }
                // With "SpecificValue" set, the default date text is the part of DefaultValue
                // before its first space, which drops a trailing time part. For example, "D T" is
                // shown as "D", and a value with no space is shown whole.
                if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("SpecificValue") && x.Value == "true"))
                {
                    this.DP_rbDefault_Specify.IsChecked = new bool?(true);
                    if (this.selectedParameter.DefaultValue.ToString() != string.Empty)
                    {
                        int spaceIndex = this.selectedParameter.DefaultValue.ToString().IndexOf(" ");
                        if (spaceIndex > -1)
                        {
                            this.DP_txtDefaultDate.Text = this.selectedParameter.DefaultValue.ToString().Substring(0, spaceIndex);
                        }
                        else
                        {
                            this.DP_txtDefaultDate.Text = this.selectedParameter.DefaultValue.ToString();
                        }
                    }
                }
                // The three default-mode flags and the three rendering flags are each checked in
                // order and only ever tick a radio. When several are "true", the last assignment
                // in each group is applied last.
                if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("CurrentValue") && x.Value == "true"))
                {
                    this.DP_rbDefault_Current.IsChecked = new bool?(true);
                }
                if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("BlankValue") && x.Value == "true"))
                {
                    this.DP_rbDefault_Blank.IsChecked = new bool?(true);
                }
                if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("RenderingEnabled") && x.Value == "true"))
                {
                    this.DP_rbRendering_Enabled.IsChecked = new bool?(true);
                }
                if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("RenderingDisabled") && x.Value == "true"))
                {
                    this.DP_rbRendering_Disabled.IsChecked = new bool?(true);
                }
                if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("RenderingHidden") && x.Value == "true"))
                {
                    this.DP_rbRendering_Hidden.IsChecked = new bool?(true);
                }
            }
            // FileBrowser only switches to page 5. It has no settings of its own to restore here.
            if (this.selectedParameter.ControlTypeID == CustomControlType.FileBrowser)
            {
                this.tabCtrlConfig.SelectedIndex = 5;
            }
            // LoggedUser uses page 6 and restores its "IsHidden" flag with both outcomes assigned.
            if (this.selectedParameter.ControlTypeID == CustomControlType.LoggedUser)
            {
                this.tabCtrlConfig.SelectedIndex = 6;
                if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("IsHidden") && x.Value == "true"))
                {
                    this.LU_chkHidden.IsChecked =
                    new bool?(true);
                }
                else
                {
                    this.LU_chkHidden.IsChecked =
                    new bool?(false);
                }
            }
            // ADUsersSelector uses page 11. "Selection" equal to "single" ticks single mode, and
            // any other or missing value ticks multiple mode. AutoSearch and AllowDuplicates are
            // assigned in both directions.
            if (this.selectedParameter.ControlTypeID == CustomControlType.ADUsersSelector)
            {
                this.tabCtrlConfig.SelectedIndex = 11;
                if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("Selection") && x.Value == "single"))
                {
                    this.rbADUSSingle.IsChecked = new bool?(true);
                }
                else
                {
                    this.rbADUSMultiple.IsChecked = new bool?(true);
                }
                if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("AutoSearch") && x.Value == "true"))
                {
                    this.autoSearch.IsChecked = new bool?(true);
                }
                else
                {
                    this.autoSearch.IsChecked = new bool?(false);
                }
                if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("AllowDuplicates") && x.Value == "true"))
                {
                    this.allowDuplicates.IsChecked = new bool?(true);
                }
                else
                {
                    this.allowDuplicates.IsChecked = new bool?(false);
                }
                // "MinMax" is stored as "min;max", which is the reverse of the grid's "max;min"
                // order. For example, "1;5" sets min 1 and max 5. The value is split once per
                // part.
                if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("MinMax") && !string.IsNullOrWhiteSpace(x.Value)))
                {
                    WF_Parameter_Config_DTO wf_Parameter_Config_DTO = this.selectedParameter.Config.FirstOrDefault((WF_Parameter_Config_DTO a) => a.Name == "MinMax");
                    if (wf_Parameter_Config_DTO != null)
                    {
                        string value = wf_Parameter_Config_DTO.Value;
                        string min = value.Split(new char[]
                        {
                            ';'
                        })[0];
                        string max = value.Split(new char[]
                        {
                            ';'
                        })[1];
                        this.adusMin.Text = min;
                        this.adusMax.Text = max;
                    }
                }
                // For the AD source, LDAP may hold several paths joined by ';'. Empty pieces are
                // skipped, so "a;b;" adds "a" and "b". A value without ';' is added whole. The
                // LDAP list is appended to without being emptied in this method.
                if (this.selectedParameter.DataSourceType == DataSourceType.AD)
                {
                    this.cmbADUStype.SelectedIndex = 0;
                    if (!string.IsNullOrEmpty(this.selectedParameter.LDAP))
                    {
                        if (this.selectedParameter.LDAP.Contains(";"))
                        {
                            string[] array = this.selectedParameter.LDAP.Split(new char[]
                            {
                                ';'
                            });
                            foreach (string item in array)
                            {
                                if (!string.IsNullOrEmpty(item))
                                {
                                    this.txtLDAPADUS.Items.Add(item);
                                }
                            }
                        }
                        else
                        {
                            this.txtLDAPADUS.Items.Add(this.selectedParameter.LDAP);
                        }
                    }
                    this.ADUS_txtADFilter.Text = this.selectedParameter.ADFilter;
                    // The property combo starts at displayName (0) and then maps sAMAccountName to
                    // 1, distinguishedName to 2 and name to 3. An unknown or null ADUSProp stays
                    // at 0.
                    this.cmbADUSprop.SelectedIndex = 0;
                    if (this.selectedParameter.ADUSProp == "displayName")
                    {
                        this.cmbADUSprop.SelectedIndex = 0;
                    }
                    else if (this.selectedParameter.ADUSProp == "sAMAccountName")
                    {
                        this.cmbADUSprop.SelectedIndex = 1;
                    }
                    else if (this.selectedParameter.ADUSProp == "distinguishedName")
                    {
                        this.cmbADUSprop.SelectedIndex = 2;
                    }
                    else if (this.selectedParameter.ADUSProp == "name")
                    {
                        this.cmbADUSprop.SelectedIndex = 3;
                    }
                    // The roles list is emptied first and then refilled with the Value of each
                    // custom value. The display text is not kept here, unlike the combo box list.
                    this.lbxSelRoles.Items.Clear();
                    foreach (WF_Parameter_Value_DTO role in this.selectedParameter.CustomValue)
                    {
                        this.lbxSelRoles.Items.Add(role.Value);
                    }
                }
                else if ((int)this.selectedParameter.DataSourceType == 0)
                {
                    // For the static source (raw value 0), each custom value's Value is appended
                    // to the static users list, which this branch does not empty first.
                    this.cmbADUStype.SelectedIndex = 1;
                    foreach (WF_Parameter_Value_DTO user in this.selectedParameter.CustomValue)
                    {
                        this.lbxStaticUsers.Items.Add(user.Value);
                    }
                }
                else if (this.selectedParameter.DataSourceType == DataSourceType.PS)
                {
                    // The remaining AD user selector sources (PowerShell 2, SSH 3, SQL 4, WMI 5)
                    // read DataSource.First() without a count check. A parameter with one of these
                    // source types needs at least one data source entry.
                    this.cmbADUStype.SelectedIndex = 2;
                    this.ADUS_txtPSUser.Text = ((WF_Parameter_Powershell_DTO)this.selectedParameter.DataSource.First<object>()).Username;
                    this.ADUS_txtPSMachine.Text = ((WF_Parameter_Powershell_DTO)this.selectedParameter.DataSource.First<object>()).Servername;
                    this.ADUS_txtPSPass.Password = Decrypt.TripleDES(((WF_Parameter_Powershell_DTO)this.selectedParameter.DataSource.First<object>()).Password, ServiceInterface.GetString(GlobalData.Instance.lsb));
                    this.ADUS_txtScript.Text = ((WF_Parameter_Powershell_DTO)this.selectedParameter.DataSource.First<object>()).Script;
                }
                else if (this.selectedParameter.DataSourceType == DataSourceType.SSH)
                {
                    this.cmbADUStype.SelectedIndex = 3;
                    this.ADUS_txtSSHUser.Text = ((WF_Parameter_SSH_DTO)this.selectedParameter.DataSource.First<object>()).Username;
                    this.ADUS_txtSSHPass.Password = Decrypt.TripleDES(((WF_Parameter_SSH_DTO)this.selectedParameter.DataSource.First<object>()).Password, ServiceInterface.GetString(GlobalData.Instance.lsb));
                    this.ADUS_txtSSHMachine.Text = ((WF_Parameter_SSH_DTO)this.selectedParameter.DataSource.First<object>()).Host;
                    this.ADUS_txtScriptSSH.Text = ((WF_Parameter_SSH_DTO)this.selectedParameter.DataSource.First<object>()).Script;
                    // The SSH source here uses _hasCertificate2 and the ADUS buttons.
                    // "GVCertificate" is restored only when the connection succeeds, so a failed
                    // connect leaves the certificate content box cleared.
                    this.SSHCertificateContent = ((WF_Parameter_SSH_DTO)this.selectedParameter.DataSource.First<object>()).Certificate;
                    if (!string.IsNullOrEmpty(this.SSHCertificateContent))
                    {
                        bool connected = ServiceInterface.SSHConnectWithCertificate(this.getTestValues(this.ADUS_txtSSHMachine.Text), this.getTestValues(this.ADUS_txtSSHUser.Text), 22, this.getTestValues(this.ADUS_txtSSHPass.Password), this.SSHCertificateContent);
                        if (connected)
                        {
                            this._sshClientConnected = true;
                            this._hasCertificate2 = true;
                            this.ADUS_btnConnectionSSHHint.IsEnabled = false;
                            TranslateControlsContent.TranslateButtonContent(this.btnConnectionCertificateADUS, this._hasCertificate2 ? "Clear certificate" : "Set certificate");
                            if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("GVCertificate") && x.Value != ""))
                            {
                                WF_Parameter_Config_DTO wf_Parameter_Config_DTO = (from WF_Parameter_Config_DTO x in this.selectedParameter.Config
                                                                                   where x.Name == "GVCertificate"
                                                                                   select x).FirstOrDefault<WF_Parameter_Config_DTO>();
                                if (wf_Parameter_Config_DTO != null)
                                {
                                    this.chkFromContentADUS.IsChecked = new bool?(true);
                                    this.txtCertContentSSH.Text = wf_Parameter_Config_DTO.Value;
                                }
                            }
                        }
                        else
                        {
                            this._sshClientConnected = false;
                            this._hasCertificate2 = false;
                            this.ADUS_btnConnectionSSHHint.IsEnabled = true;
                            TranslateControlsContent.TranslateButtonContent(this.btnConnectionCertificateADUS, this._hasCertificate2 ? "Clear certificate" : "Set certificate");
                        }
                    }
                    else
                    {
                        TranslateControlsContent.TranslateButtonContent(this.btnConnectionCertificateADUS, this._hasCertificate2 ? "Clear certificate" : "Set certificate");
                        this.ADUS_btnConnectionSSHHint.IsEnabled = true;
                        ServiceInterface.SSHDisconnect();
                    }
                }
                else if (this.selectedParameter.DataSourceType == DataSourceType.SQL)
                {
                    this.cmbADUStype.SelectedIndex = 4;
                    this.ADUS_txtSQLConnection.Text = ((WF_Parameter_SQL_DataSource_DTO)this.selectedParameter.DataSource.First<object>()).ConnectionString;
                    this.ADUS_txtSQLCmd.Text = ((WF_Parameter_SQL_DataSource_DTO)this.selectedParameter.DataSource.First<object>()).Command;
                }
                else if (this.selectedParameter.DataSourceType == DataSourceType.WMI)
                {
                    this.cmbADUStype.SelectedIndex = 5;
                    this.ADUS_txtWMIUser.Text = ((WF_Parameter_WMI_DataSource_DTO)this.selectedParameter.DataSource.First<object>()).Username;
                    this.ADUS_txtWMIPass.Password = Decrypt.TripleDES(((WF_Parameter_WMI_DataSource_DTO)this.selectedParameter.DataSource.First<object>()).Password, ServiceInterface.GetString(GlobalData.Instance.lsb));
                    this.ADUS_txtWMIMachine.Text = ((WF_Parameter_WMI_DataSource_DTO)this.selectedParameter.DataSource.First<object>()).Machine;
                    this.ADUS_txtScriptWMI.Text = ((WF_Parameter_WMI_DataSource_DTO)this.selectedParameter.DataSource.First<object>()).Query;
                }
                // Repeats the ComboBox preselection logic for this control type, with the same key
                // order and indices: PowerShell 1, SQL 2, AD 3, WMI 4, SSH 5, otherwise static 0.
                // It uses the same shared preselection controls and _hasCertificate3.
                if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("HasPreselection") && x.Value == "true"))
                {
                    this.chkPreselection.IsChecked =
                    new bool?(true);
                    if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("PSUser")))
                    {
                        this.Preselect_txtPSUser.Text = this.selectedParameter.Config.Where((WF_Parameter_Config_DTO x) => x.Name == "PSUser").First<WF_Parameter_Config_DTO>().Value;
                        this.Preselect_txtPSPass.Password = ServiceInterface.DecryptString(this.selectedParameter.Config.Where((WF_Parameter_Config_DTO x) => x.Name == "PSPass").First<WF_Parameter_Config_DTO>().Value);
                        this.Preselect_txtPSMachine.Text = this.selectedParameter.Config.Where((WF_Parameter_Config_DTO x) => x.Name == "PSMachine").First<WF_Parameter_Config_DTO>().Value;
                        this.Preselect_txtScript.Text = this.selectedParameter.Config.Where((WF_Parameter_Config_DTO x) => x.Name == "PSText").First<WF_Parameter_Config_DTO>().Value;
                        this.cmbPreselectiontype.SelectedIndex = 1;
                    }
                    else if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("DBCon")))
                    {
                        this.Preselect_txtSQLConnection.Text = this.selectedParameter.Config.Where((WF_Parameter_Config_DTO x) => x.Name == "DBCon").First<WF_Parameter_Config_DTO>().Value;
                        this.Preselect_txtSQLCmd.Text = this.selectedParameter.Config.Where((WF_Parameter_Config_DTO x) => x.Name == "DBCommand").First<WF_Parameter_Config_DTO>().Value;
                        this.cmbPreselectiontype.SelectedIndex = 2;
                    }
                    else if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("PADLdap")))
                    {
                        this.Preselect_txtADLDAP.Text = this.selectedParameter.Config.Where((WF_Parameter_Config_DTO x) => x.Name == "PADLdap").First<WF_Parameter_Config_DTO>().Value;
                        this.Preselect_txtADAttrib.Text = this.selectedParameter.Config.Where((WF_Parameter_Config_DTO x) => x.Name == "PADAttribute").First<WF_Parameter_Config_DTO>().Value;
                        this.Preselect_txtADFilter.Text = this.selectedParameter.Config.Where((WF_Parameter_Config_DTO x) => x.Name == "PADFilter").First<WF_Parameter_Config_DTO>().Value;
                        this.cmbPreselectiontype.SelectedIndex = 3;
                    }
                    else if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("PWMIQ")))
                    {
                        this.Preselect_txtScriptWMI.Text = this.selectedParameter.Config.Where((WF_Parameter_Config_DTO x) => x.Name == "PWMIQ").First<WF_Parameter_Config_DTO>().Value;
                        this.Preselect_txtWMIUser.Text = this.selectedParameter.Config.Where((WF_Parameter_Config_DTO x) => x.Name == "PWMIU").First<WF_Parameter_Config_DTO>().Value;
                        this.Preselect_txtWMIPass.Password = ServiceInterface.DecryptString(this.selectedParameter.Config.Where((WF_Parameter_Config_DTO x) => x.Name == "PWMIP").First<WF_Parameter_Config_DTO>().Value);
                        this.Preselect_txtWMIMachine.Text = this.selectedParameter.Config.Where((WF_Parameter_Config_DTO x) => x.Name == "PWMIM").First<WF_Parameter_Config_DTO>().Value;
                        this.cmbPreselectiontype.SelectedIndex = 4;
                    }
                    else if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("PSSHH")))
                    {
                        this.Preselect_txtSSHMachine.Text = this.selectedParameter.Config.Where((WF_Parameter_Config_DTO x) => x.Name == "PSSHH").First<WF_Parameter_Config_DTO>().Value;
                        this.Preselect_txtSSHUser.Text = this.selectedParameter.Config.Where((WF_Parameter_Config_DTO x) => x.Name == "PSSHU").First<WF_Parameter_Config_DTO>().Value;
                        this.Preselect_txtSSHPass.Password = ServiceInterface.DecryptString(this.selectedParameter.Config.Where((WF_Parameter_Config_DTO x) => x.Name == "PSSHP").First<WF_Parameter_Config_DTO>().Value);
                        this.Preselect_txtScriptSSH.Text = this.selectedParameter.Config.Where((WF_Parameter_Config_DTO x) => x.Name == "PSSHS").First<WF_Parameter_Config_DTO>().Value;
                        this.SSHCertificateContent = this.selectedParameter.Config.Where((WF_Parameter_Config_DTO x) => x.Name == "PSSHSC").First<WF_Parameter_Config_DTO>().Value;
                        if (!string.IsNullOrEmpty(this.SSHCertificateContent))
                        {
                            bool connected = ServiceInterface.SSHConnectWithCertificate(this.getTestValues(this.Preselect_txtSSHMachine.Text), this.getTestValues(this.Preselect_txtSSHUser.Text), 22, this.getTestValues(this.Preselect_txtSSHPass.Password), this.SSHCertificateContent);
                            if (connected)
                            {
                                this._sshClientConnected = true;
                                this._hasCertificate3 = true;
                                this.Preselect_btnConnectionSSHHint.IsEnabled = false;
                                TranslateControlsContent.TranslateButtonContent(this.btnConnectionCertificatePreselect, this._hasCertificate3 ? "Clear certificate" : "Set certificate");
                            }
                            else
                            {
                                this._sshClientConnected = false;
                                this._hasCertificate3 = false;
                                this.Preselect_btnConnectionSSHHint.IsEnabled = true;
                                TranslateControlsContent.TranslateButtonContent(this.btnConnectionCertificatePreselect, this._hasCertificate3 ? "Clear certificate" : "Set certificate");
                            }
                        }
                        else
                        {
                            TranslateControlsContent.TranslateButtonContent(this.btnConnectionCertificatePreselect, this._hasCertificate3 ? "Clear certificate" : "Set certificate");
                            this.Preselect_btnConnectionSSHHint.IsEnabled = true;
                            ServiceInterface.SSHDisconnect();
                        }
                        this.cmbPreselectiontype.SelectedIndex = 5;
                    }
                    else
                    {
                        // As in the ComboBox branch, the static preselection is DefaultValue split
                        // on '»', one list item per piece, after the list is emptied.
                        string[] array = this.selectedParameter.DefaultValue.ToString().Split(new char[]
                        {
                            '»'
                        });
                        this.lbxStaticPreselection.Items.Clear();
                        foreach (string item in array)
                        {
                            this.lbxStaticPreselection.Items.Add(item);
                        }
                        this.cmbPreselectiontype.SelectedIndex = 0;
                    }
                }
                else
                {
                    this.chkPreselection.IsChecked =
                    new bool?(false);
                }
            }
            // Slider uses page 12. The item list and the three value boxes are emptied first, so
            // values from a previously shown slider do not remain when this parameter lacks them.
            if (this.selectedParameter.ControlTypeID == CustomControlType.Slider)
            {
                this.tabCtrlConfig.SelectedIndex = 12;
                this.lbxItems.Clear();
                this.maxVAL.Text = "";
                this.minVAL.Text = "";
                this.stepVAL.Text = "";
                // Numeric sliders select mode 0 and read "MaxVal", "MinVal" and "StepVal" in that
                // order. If one is missing, First throws and the catch stops there. For example, a
                // missing "MinVal" leaves max filled while min and step stay empty.
                if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("IsNumeric") && x.Value == "true"))
                {
                    this.cmbSlider.SelectedIndex = 0;
                    try
                    {
                        this.maxVAL.Text = this.selectedParameter.Config.Where((WF_Parameter_Config_DTO x) => x.Name.Equals("MaxVal")).First<WF_Parameter_Config_DTO>().Value;
                        this.minVAL.Text = this.selectedParameter.Config.Where((WF_Parameter_Config_DTO x) => x.Name.Equals("MinVal")).First<WF_Parameter_Config_DTO>().Value;
                        this.stepVAL.Text = this.selectedParameter.Config.Where((WF_Parameter_Config_DTO x) => x.Name.Equals("StepVal")).First<WF_Parameter_Config_DTO>().Value;
                    }
                    catch
                    {
                    }
                }
                else
                {
                    // Any other "IsNumeric" value selects list mode 1, and each custom value is
                    // added as a Display_Value/Value pair.
                    this.cmbSlider.SelectedIndex = 1;
                    foreach (WF_Parameter_Value_DTO customValue in this.selectedParameter.CustomValue)
                    {
                        this.lbxItems.Add(new KeyValuePair<string, string>(customValue.Display_Value, customValue.Value));
                    }
                }
            }
            // CheckBox uses page 9. Hidden and ReadOnly are both assigned in both directions, from
            // "IsHidden" and "ReadOnly".
            if (this.selectedParameter.ControlTypeID == CustomControlType.CheckBox)
            {
                this.tabCtrlConfig.SelectedIndex = 9;
                if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("IsHidden") && x.Value == "true"))
                {
                    this.chkCBHidden.IsChecked = new bool?(true);
                }
                else
                {
                    this.chkCBHidden.IsChecked = new bool?(false);
                }
                if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) =>
                x.Name.Equals("ReadOnly") && x.Value == "true"))
                {
                    this.chkCBReadOnly.IsChecked = new bool?(true);
                }
                else
                {
                    this.chkCBReadOnly.IsChecked = new bool?(false);
                }

                // The default is compared as text. Only "true" selects the true radio, and "false"
                // as well as any other value selects the false radio.
                string defaultValue = this.selectedParameter.DefaultValue.ToString();

                if (defaultValue == "true")
                {
                    this.chkRBTrue.IsChecked = new bool?(true);
                }
                else if (defaultValue == "false")
                {
                    this.chkRBFalse.IsChecked = new bool?(true);
                }
                else
                {
                    this.chkRBFalse.IsChecked = new bool?(true);
                }
            }
            // PasswordBox uses page 7. When "IsHidden" is "true", the stored default is decrypted
            // with DecryptString into both the password and confirm boxes, so they start equal.
            // Otherwise both boxes are set to the empty string and the two check controls are
            // cleared.
            if (this.selectedParameter.ControlTypeID == CustomControlType.PasswordBox)
            {
                this.tabCtrlConfig.SelectedIndex = 7;
                if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("IsHidden") && x.Value == "true"))
                {
                    this.rbPB.IsChecked = new bool?(true);
                    this.PB_chkHide.IsChecked = new bool?(true);
                    this.PB_passPassword.Password = ServiceInterface.DecryptString(this.selectedParameter.DefaultValue.ToString());
                    this.PB_passConfirm.Password = ServiceInterface.DecryptString(this.selectedParameter.DefaultValue.ToString());
                }
                else
                {
                    this.rbPB.IsChecked = new bool?(false);
                    this.PB_chkHide.IsChecked = new bool?(false);
                    this.PB_passConfirm.Password = (this.PB_passPassword.Password = string.Empty);
                }
            }
            // CloudParam uses page 8 and checks "SkyDrive", "Dropbox" and "GoogleDrive" in that
            // order. Each flag that is "true" sets the sub-tab and fills its own fields: SkyDrive
            // sets 0 with "ClientID", Dropbox sets 1 with "AccessToken", GoogleDrive sets 0 with
            // "Client_ID" and "Client_Secret". When several are true, the last one sets the
            // sub-tab.
            if (this.selectedParameter.ControlTypeID == CustomControlType.CloudParam)
            {
                this.tabCtrlConfig.SelectedIndex = 8;
                if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("SkyDrive") && x.Value == "true"))
                {
                    this.tabCloudParameterSubTab.SelectedIndex = 0;
                    if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("ClientID")))
                    {
                        this.txtCPCI.Text = this.selectedParameter.Config.Where((WF_Parameter_Config_DTO x) => x.Name.Equals("ClientID")).First<WF_Parameter_Config_DTO>().Value;
                    }
                }
                if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("Dropbox") && x.Value == "true"))
                {
                    this.tabCloudParameterSubTab.SelectedIndex = 1;
                    if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("AccessToken")))
                    {
                        this.txtCPDropBoxAccessToken.Text = this.selectedParameter.Config.Where((WF_Parameter_Config_DTO x) => x.Name.Equals("AccessToken")).First<WF_Parameter_Config_DTO>().Value;
                    }
                }
                if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("GoogleDrive") && x.Value == "true"))
                {
                    this.tabCloudParameterSubTab.SelectedIndex = 0;
                    if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("Client_ID")))
                    {
                        this.txtCPCID.Text = this.selectedParameter.Config.Where((WF_Parameter_Config_DTO x) => x.Name.Equals("Client_ID")).First<WF_Parameter_Config_DTO>().Value;
                    }
                    if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("Client_Secret")))
                    {
                        this.txtCPCSE.Text = this.selectedParameter.Config.Where((WF_Parameter_Config_DTO x) => x.Name.Equals("Client_Secret")).First<WF_Parameter_Config_DTO>().Value;
                    }
                }
            }
            // TimePicker uses page 15. A non-blank "SpecificTime" is shown as text as stored. The
            // blank default here is keyed "BlankTime", while the date picker uses "BlankValue";
            // "CurrentValue" and the rendering keys are the same for both.
            if (this.selectedParameter.ControlTypeID == CustomControlType.TimePicker)
            {
                this.rbTimePicker.IsChecked = new bool?(true);
                this.tabCtrlConfig.SelectedIndex = 15;
                if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("SpecificTime") && !string.IsNullOrWhiteSpace(x.Value)))
                {
                    this.TP_rbDefault_Specify.IsChecked = new bool?(true);
                    this.TP_txtDefaultDate.Text = this.selectedParameter.Config.FirstOrDefault((WF_Parameter_Config_DTO a) =>
                    a.Name == "SpecificTime").Value;
                }
                if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("CurrentValue") && x.Value == "true"))
                {
                    this.TP_rbDefault_Current.IsChecked = new bool?(true);
                }
                if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("BlankTime") && x.Value == "true"))
                {
                    this.TP_rbDefault_Blank.IsChecked = new bool?(true);
                }
                if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("RenderingEnabled") && x.Value == "true"))
                {
                    this.TP_rbRendering_Enabled.IsChecked = new bool?(true);
                }
                if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("RenderingDisabled") && x.Value == "true"))
                {
                    this.TP_rbRendering_Disabled.IsChecked = new bool?(true);
                }
                if (this.selectedParameter.Config.Any((WF_Parameter_Config_DTO x) => x.Name.Equals("RenderingHidden") && x.Value == "true"))
                {
                    this.TP_rbRendering_Hidden.IsChecked = new bool?(true);
                }
            }
            // refreshDependecyValues is queued on the application dispatcher at Background
            // priority through Invoke, which waits until the delegate has run. Work waiting at
            // higher priority, such as binding and layout caused by the control changes above, is
            // processed before it.
            System.Windows.Application.Current.Dispatcher.Invoke(new Action(delegate
            {
                this.refreshDependecyValues();
            }), System.Windows.Threading.DispatcherPriority.Background, new object[0]);
        }

    }
}
