/*
 * Part of the parameter-editing window: it loads the window's data, switches the editor between
 * parameters, resets the editing controls and fills preview grids. On load it reads the custom GUI
 * settings, attaches PowerShell and Bash syntax highlighting to the script editors and lists the
 * ungrouped parameters in order. It also fills the domain, object-type and global-variable sources
 * and disables the editing panel until a parameter is chosen. Selecting a parameter saves the
 * previously selected one before showing the new one. That step relies on shared state:
 * selectedParameter (ID -1 on startup), bHandleParamIndexChange, comesFromDepCombo, startup and
 * msgTimestamp. ClearPanel returns every editor to its default, and FillGridResults turns
 * delimited test output into rows of a DataGrid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using RALVIDOR.Flowster.Administrator.UserControls;
using ICSharpCode.AvalonEdit.Highlighting;
using ICSharpCode.AvalonEdit.Highlighting.Xshd;
using MahApps.Metro.Controls;
using Microsoft.CSharp.RuntimeBinder;
using Newtonsoft.Json;

using System.Reflection;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;
using System.Windows.Interop;
using System.Runtime.InteropServices;
using System.Windows.Media.Effects;
using System.Windows.Shell;
using System.Windows.Media.Animation;
using System.Windows.Forms;
using System.Windows.Automation;
namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Lógica de interacción para dlgEditParameters.xaml
    /// </summary>
    public partial class dlgEditParameters : MetroWindow, System.ComponentModel.INotifyPropertyChanged, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
    {
        /// <summary>
        /// Rebuilds the group list but keeps its first entry, then appends the groups the service
        /// returns for the current timestamp. The list must hold at least one entry, since Count -
        /// 1 would otherwise be negative.
        /// </summary>
        public void RefreshParamGroups()
        {
            // Removes everything from index 1 onward, so the entry at index 0 stays at the top of
            // the list.
            this.ParamGroups.RemoveRange(1, this.ParamGroups.Count - 1);
            this.ParamGroups.AddRange(RALVIDOR.Flowster.Administrator.Classes.ServiceInterface.GetParameterGroups(timestampID));
            // Items.Refresh is needed because a plain List raises no change notifications, so the
            // list view would not show the new groups on its own.
            this.lv_ParamsGrp.Items.Refresh();
        }

        public List<WorkflowParameter_DTO> WFParametersRetrieved { get; set; }

        /// <summary>
        /// Sets up the window before first use. It reads the custom GUI content and width, builds a
        /// default profile name and loads syntax highlighting. It then binds the parameter, domain,
        /// object-type and variable sources and leaves the editing panel disabled until a parameter
        /// is selected.
        /// </summary>
        private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
        {
            //Custom GUI Settings
            string guicontent = ServiceInterface.GetCustomGUI(timestampID);
            this.CustomParametersGUI = guicontent;

            // When stored GUI content exists, the save checkbox starts ticked and the content
            // counts as changed, so it is carried along by the rest of the dialog.
            if (!string.IsNullOrEmpty(guicontent))
            {
                this.cb_saveGUI.IsChecked = true;
                this._customGUIHasChanged = true;
            }
            else
            {
                this.cb_saveGUI.IsChecked = false;
            }
            this.CustomGUIWIdth = ServiceInterface.CustomGUIWidth(timestampID);

            // The profile name is the timestamp's file name plus a minute-level timestamp; "hh" in
            // the format gives the hour on a 12-hour clock.
            this.txt_ProfileName.Text = this.selectedTimestamp.Filename + "_" + DateTime.Now.ToString("yyyyMMddhhmm");
            Classes.AdministratorThemeManager.ApplyTheme(this);
            var assembly = Assembly.GetExecutingAssembly();

            var resourceName = "RALVIDOR.Flowster.Administrator.Resources.PowerShell.xshd";

            // The embedded PowerShell definition is read into its own highlighting object for each
            // of the three editors. Every load reads a fresh stream because reading consumes the
            // stream.
            using (Stream stream = assembly.GetManifestResourceStream(resourceName))
            using (StreamReader reader = new StreamReader(stream))
            {
                using (var xmlreader = new System.Xml.XmlTextReader(reader))
                {
                    ATB_txtScript.SyntaxHighlighting = ICSharpCode.AvalonEdit.Highlighting.Xshd.HighlightingLoader.Load(xmlreader, ICSharpCode.AvalonEdit.Highlighting.HighlightingManager.Instance);
                    xmlreader.Close();
                }
            }
            using (Stream stream = assembly.GetManifestResourceStream(resourceName))
            using (StreamReader reader = new StreamReader(stream))
            {
                using (System.Xml.XmlTextReader xmlreader = new System.Xml.XmlTextReader(reader))
                {
                    PS_txtScript.SyntaxHighlighting = ICSharpCode.AvalonEdit.Highlighting.Xshd.HighlightingLoader.Load(xmlreader, ICSharpCode.AvalonEdit.Highlighting.HighlightingManager.Instance);
                    xmlreader.Close();
                }
            }
            using (Stream stream = assembly.GetManifestResourceStream(resourceName))
            using (StreamReader reader = new StreamReader(stream))
            {
                using (System.Xml.XmlTextReader xmlreader = new System.Xml.XmlTextReader(reader))
                {
                    Preselect_txtScript.SyntaxHighlighting = ICSharpCode.AvalonEdit.Highlighting.Xshd.HighlightingLoader.Load(xmlreader, ICSharpCode.AvalonEdit.Highlighting.HighlightingManager.Instance);
                    xmlreader.Close();
                }
            }

            var assemblybash = Assembly.GetExecutingAssembly();

            var resourceNamebash = "RALVIDOR.Flowster.Administrator.Resources.BashScript.xshd";

            // The Bash definition is loaded the same way, once for each of the three SSH script
            // editors.
            using (Stream stream = assemblybash.GetManifestResourceStream(resourceNamebash))
            using (StreamReader reader = new StreamReader(stream))
            {
                using (var xmlreader = new System.Xml.XmlTextReader(reader))
                {
                    ATB_txtSSHQuery.SyntaxHighlighting = ICSharpCode.AvalonEdit.Highlighting.Xshd.HighlightingLoader.Load(xmlreader, ICSharpCode.AvalonEdit.Highlighting.HighlightingManager.Instance);
                    xmlreader.Close();
                }
            }
            using (Stream stream = assemblybash.GetManifestResourceStream(resourceNamebash))
            using (StreamReader reader = new StreamReader(stream))
            {
                using (System.Xml.XmlTextReader xmlreader = new System.Xml.XmlTextReader(reader))
                {
                    CB_txtSSHQuery.SyntaxHighlighting = ICSharpCode.AvalonEdit.Highlighting.Xshd.HighlightingLoader.Load(xmlreader, ICSharpCode.AvalonEdit.Highlighting.HighlightingManager.Instance);
                    xmlreader.Close();
                }
            }
            using (Stream stream = assemblybash.GetManifestResourceStream(resourceNamebash))
            using (StreamReader reader = new StreamReader(stream))
            {
                using (System.Xml.XmlTextReader xmlreader = new System.Xml.XmlTextReader(reader))
                {
                    Preselect_txtScriptSSH.SyntaxHighlighting = ICSharpCode.AvalonEdit.Highlighting.Xshd.HighlightingLoader.Load(xmlreader, ICSharpCode.AvalonEdit.Highlighting.HighlightingManager.Instance);
                    xmlreader.Close();
                }
            }


            // ID -1 marks the startup state. The selection handler skips saving while
            // selectedParameter still carries it, and the startup flag is only cleared once a real
            // parameter has been selected.
            selectedParameter.ID = -1; //indicates it is the first change of lvparamlist item that is triggered on startup of window

            // Only parameters without a group are listed here, sorted by OrderIndex. The source is
            // a deferred LINQ query, so it is evaluated again whenever the view re-enumerates it.
            this.lvParamList.ItemsSource = wf_parameters.Where(x => !x.ID_WF_Parameter_Group.HasValue).OrderBy(x => x.OrderIndex);

            // evitando el broken binding error de Combo
            List<RALVIDOR.Flowster.Administrator.AdministrationService.ADDomain> DomainList = ServiceInterface.GetADDomains(false);
            // The extra domain has an empty FQDN, so a parameter with no domain still matches an
            // item in the combo.
            DomainList.Add(new ADDomain() { FQDN = "" });
            this.cmbDomains.ItemsSource = DomainList;

            // Both the editing panel and the dependency insert buttons stay disabled until the
            // selection handler picks a parameter.
            EnablePanel(false);
            EnableInsertDependecyButtons(false);

            Dictionary<string, string> objectTypes = new Dictionary<string, string>();

            // The keys are Active Directory object class names, which become the SelectedValue,
            // and the values are the labels shown in the combo.
            objectTypes.Add("user", "User");
            objectTypes.Add("group", "Group");
            objectTypes.Add("computer", "Machine");
            objectTypes.Add("organizationalUnit", "OU");

            // The same dictionary feeds both the standard and the advanced object-type combos, so
            // both offer the same four choices.
            ADP_cbObjectType.ItemsSource = objectTypes;
            ADP_cbObjectType.DisplayMemberPath = "Value";
            ADP_cbObjectType.SelectedValuePath = "Key";
            ADP_Adv_cbObjectType.ItemsSource = objectTypes;
            ADP_Adv_cbObjectType.DisplayMemberPath = "Value";
            ADP_Adv_cbObjectType.SelectedValuePath = "Key";


            // The height is set to 800 only on screens taller than 800. On smaller screens the
            // designed height is left as it is.
            if (System.Windows.SystemParameters.PrimaryScreenHeight > 800)
            {
                this.Height = 800;
            }

            string sUser = GlobalData.Instance.loggedinUser;
            // A super admin sees every global variable, while other users only get the variables
            // the service returns for their login name.
            if (ServiceInterface.UserIsSuperAdmin())
            {
                List<CVariable> globalVariables = ServiceInterface.GetVariables();
                this.treeGlobalVariables.ItemsSource = globalVariables;

            }
            else
            {
                List<CVariable> globalVariables = ServiceInterface.GetVariables(sUser);
                this.treeGlobalVariables.ItemsSource = globalVariables;
            }

            // The slider text list is bound to lbxItems, the same collection that ClearPanel
            // empties.
            lbxSliderText.ItemsSource = lbxItems;

        }

        /// <summary>
        /// Switches the editor to the newly selected parameter after saving the previous one. A
        /// failed save puts the old selection back. Example: with A shown, picking B saves A; if
        /// that save returns false, the selection goes back to A and A is shown again.
        /// </summary>
        private void lvParamList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A selection change within 500 ms of the last one is undone by reselecting
            // selectedParameter. The timestamp is renewed so that the reselection's own event also
            // lands inside the window.
            if ((System.DateTime.Now - msgTimestamp).TotalMilliseconds < 500)
            {
                this.lvParamList.SelectedItem = selectedParameter;
                msgTimestamp = DateTime.Now;
                return;
            }

            msgTimestamp = DateTime.Now;

            saveOnSelectionChanged();

            // The first event after load, or after a failed save, only shows selectedParameter and
            // arms the flag. Nothing is saved and the current selection is not taken over on this
            // pass.
            if (bHandleParamIndexChange == false && comesFromDepCombo == false)
            {
                bHandleParamIndexChange = true;
                DisplaySelectedParameter(false);
                return;
            }
            else
            {
                // The flag is consumed here, so a change coming from the dependency combo skips
                // only the display-only branch once.
                comesFromDepCombo = false;
                // The save is skipped while selectedParameter still carries the -1 startup ID,
                // because no real parameter has been edited yet.
                if (selectedParameter.ID != -1)
                {
                    save = SaveSelectedParameter(startup);
                    if (save == false)
                    {
                        // Resetting the flag and restoring the old item means the event raised by
                        // that restore goes through the display-only branch again.
                        bHandleParamIndexChange = false;
                        this.lvParamList.SelectedItem = selectedParameter;
                    }
                }
                // When nothing is selected, the panel is just disabled and selectedParameter keeps
                // pointing at the last item.
                if (this.lvParamList.SelectedItem != null)
                {
                    selectedParameter = (RALVIDOR.Flowster.Administrator.AdministrationService.WorkflowParameter_DTO)this.lvParamList.SelectedItem;
                    EnablePanel(true);
                    DisplaySelectedParameter(false);
                }
                else
                {
                    EnablePanel(false);
                }
            }
            // The startup flag passed to SaveSelectedParameter stays true until a parameter with a
            // real ID has been handled once.
            if (selectedParameter.ID != -1)
            {
                startup = false;
            }

        }

        /// <summary>
        /// Turns the main editing controls on or off together. ClearPanel disables the description
        /// box and help button again on its own.
        /// </summary>
        private void EnablePanel(bool bEnable)
        {
            this.border_ParamConfig.IsEnabled = bEnable;
            this.tabCtrlConfig.IsEnabled = bEnable;
            this.chkOptional.IsEnabled = bEnable;
            this.txtParamDisplayName.IsEnabled = bEnable;
            this.txtParamDescription.IsEnabled = bEnable;
            this.btn_editParamHelp.IsEnabled = bEnable;
            this.chkDescription.IsEnabled = bEnable;
        }

        /// <summary>
        /// Returns every editor in the dialog to its default state, so values left from one
        /// parameter do not carry over to the next. Most boxes become empty, but a few take
        /// defaults: row count "1", WMI machine "localhost", AD attribute "distinguishedName", grid
        /// separator "," and several radio buttons checked.
        /// </summary>
        private void ClearPanel()
        {
            // Index -1 leaves no configuration tab selected.
            this.tabCtrlConfig.SelectedIndex = -1;
            this.chkOptional.IsChecked = false;
            this.chkDescription.IsChecked = false;
            this.txtParamDescription.IsEnabled = false;
            this.txtParamDescription.Text = string.Empty;
            this.btn_editParamHelp.IsEnabled = false;

            ATB_txtSSHMachine.Text = "";
            ATB_txtSSHPass.Password = "";
            ATB_txtSSHQuery.Text = "";
            ATB_txtSSHResult.Text = "";
            ATB_txtSSHUser.Text = "";
            // The SSH certificate content and all three certificate flags are reset, so the next
            // parameter starts without a stored certificate.
            SSHCertificateContent = "";
            _hasCertificate = false;
            _hasCertificate1 = false;
            _hasCertificate3 = false;

            CB_txtSSHMachine.Text = "";
            CB_txtSSHPass.Password = "";
            CB_txtSSHQuery.Text = "";
            CB_txtSSHUser.Text = "";
            // The SSH list is filled through ItemsSource, so it is detached rather than cleared.
            // Items.Clear cannot be used while an ItemsSource is set.
            if (CB_lbxSSH.Items != null && CB_lbxSSH.Items.Count > 0)
                            CB_lbxSSH.ItemsSource = null;
            chkFromContent1.IsChecked = false;
            txtCertContent1.Text = "";
            chkFromContent.IsChecked =false;
            txtCertContent.Text = "";

            ATB_chkSSHReadOnly.IsChecked = false;
            ATB_chkSSHHidden.IsChecked = false;


            txtAddPreselection.Text = "";
            this.lbxStaticPreselection.Items.Clear();
            Preselect_txtPSUser.Text = "";
            Preselect_txtPSPass.Password = "";
            Preselect_txtPSMachine.Text = "";
            Preselect_txtScript.Text = "";
            Preselect_txtSQLConnection.Text = "";
            Preselect_txtSQLCmd.Text = "";
            Preselect_txtADLDAP.Text = "";
            Preselect_txtADAttrib.Text = "";
            Preselect_txtADFilter.Text = "";
            Preselect_txtScriptWMI.Text = "";

            Preselect_txtWMIUser.Text = "";
            Preselect_txtWMIPass.Password = "";
            Preselect_txtWMIMachine.Text = "";
            Preselect_txtSSHMachine.Text = "";
            Preselect_txtSSHUser.Text = "";
            Preselect_txtSSHPass.Password = "";
            Preselect_txtScriptSSH.Text = "";

            this.chkPreselection.IsChecked = false;
            // The preselection type falls back to its first entry.
            this.cmbPreselectiontype.SelectedIndex = 0;

            TB_txtRegExTestGlobal.Text = "";
            TB_txtRegExGlobal.Text = "";

            txtVisiblityExpression.Text = "";

            //panel 1:
            rbTextBox.IsChecked = false;
            rbComboBox.IsChecked = false;
            rbADP.IsChecked = false;
            rbVMP.IsChecked = false;
            rbVMwareHP.IsChecked = false;
            rbDTP.IsChecked = false;
            rbFileBrowser.IsChecked = false;
            rbLoggedUser.IsChecked = false;
            rbPB.IsChecked = false;
            rbADUSelector.IsChecked = false;
            rbSlider.IsChecked = false;
            rbGrid.IsChecked = false;

            //panel 2:
                //textbox:
                ATB_chkPSMultipleRows.IsChecked = false;
                lbxSelRoles.Items.Clear();
                //slider:
                lbxItems.Clear();
                minVAL.Text = "";
                maxVAL.Text = "";
                stepVAL.Text = "";
                dispVAL.Text = "";
                sentVAL.Text = "";
                //trinary:
                TB_chkadauto.IsChecked = false;
                TB_chkadval.IsChecked = false;

            //panel 3:
                //textbox:
                TB_radNormal.IsChecked = true;
                // A text parameter defaults to a single row with no default value, and its
                // default-value box is collapsed until enabled.
                TB_txtRowCount.Text = "1";
                TB_chkNormalDefaultValue.IsChecked = false;
                TB_txtNormalDefaultValue.Text = String.Empty;
                TB_txtNormalDefaultValue.Visibility = Visibility.Collapsed;
                TB_radRegEx.IsChecked = false;
                TB_txtRegEx.Text = String.Empty;


                ATB_lbxAD.Items.Clear();
                ATB_lbxDB.Items.Clear();
                ATB_txtADFilter.Text = String.Empty;
                ATB_txtADLDAP.Text = String.Empty;
                ATB_txtResult.Text = String.Empty;
                ATB_txtScript.Text = String.Empty;
                ATB_txtSQLCmd.Text = String.Empty;
                ATB_txtSQLConnection.Text = String.Empty;
                ATB_txtWMIMachine.Text = "localhost";
                ATB_txtWMIUser.Text = String.Empty;
                ATB_txtWMIPass.Password = String.Empty;
                ATB_txtWMIQuery.Text = String.Empty;
                ATB_txtADAttrib.Text = "distinguishedName";
                //panel 4:
                TB_chkReadOnly.IsChecked = false;
                // The read-only and hidden checkboxes of the text editor are also disabled, not
                // only cleared.
                TB_chkReadOnly.IsEnabled = false;
                ATB_chkDBReadOnly.IsChecked = false;
                ATB_chkADReadOnly.IsChecked = false;
                ATB_chkPSReadOnly.IsChecked = false;
                ATB_chkWMIReadOnly.IsChecked = false;
                TB_chkHidden.IsChecked = false;
                TB_chkHidden.IsEnabled = false;
                ATB_chkDBHidden.IsChecked = false;
                ATB_chkADHidden.IsChecked = false;
                ATB_chkPSHidden.IsChecked = false;
                ATB_chkWMIHidden.IsChecked = false;
                //custom panel:
                CB_lbxCustom.Items.Clear();
                tabctrlType.SelectedIndex = 0;
                CB_txtCustomValue.Text = String.Empty;
                CB_txtCustomDispName.Text = String.Empty;
                CB_lbxDB.Items.Clear();

                CB_lbxAD.Items.Clear();
                CB_lbxWMI.Items.Clear();
                CB_lbxPS.Items.Clear();
                CB_txtSQLConnection.Text = String.Empty;
                CB_txtSQLCmd.Text = String.Empty;

                CB_txtWMIMachine.Text = "localhost";
                CB_txtWMIUser.Text = String.Empty;
                CB_txtWMIPass.Password = String.Empty;
                CB_txtWMIQuery.Text = String.Empty;

                CB_txtADLDAP.Text = String.Empty;
                CB_txtADFilter.Text = String.Empty;
            //ADP panel

                ADP_rbStandard.IsChecked = true;

                // Each object-type combo selects its first entry when it has one and shows no
                // selection otherwise.
                if (ADP_cbObjectType.Items.Count > 0)
                {
                    ADP_cbObjectType.SelectedIndex = 0;
                } else
                    {
                    ADP_cbObjectType.SelectedIndex = -1;
                    }

                if (ADP_Adv_cbObjectType.Items.Count > 0)
                {
                    ADP_Adv_cbObjectType.SelectedIndex = 0;
                }
                else
                {
                    ADP_Adv_cbObjectType.SelectedIndex = -1;
                }
            
                ADP_txtLocation.Text = "";
                ADP_txtDispLocation.Text = "";
                ADP_lbxPreview.Items.Clear();
                ADP_Adv_txtDisp.Text = "";
                ADP_Adv_txtValue.Text = "";
                ADP_Adv_lvwDomains.Items.Clear();
                ADP_Adv_lbxPreview.Items.Clear();
            //VMP panel
                VMP_rbHTTP.IsChecked = true;
                VMP_rbSecHTTP.IsChecked = false;
                VMP_chkRecursive.IsChecked = true;
                VM_FullPath.IsChecked = true;
                VMP_txtFolderOrPath.Text = String.Empty;
                VMP_txtPass.Password = String.Empty;
                VMP_txtPort.Text = String.Empty;
                VMP_txtServer.Text = String.Empty;
                VMP_txtUser.Text = String.Empty;
                VMP_txtVMAttr.Text = String.Empty;
                VMP_txtTemplateAttributes.Text = String.Empty;
                VMP_rbRenderCombo.IsChecked = true;
                VMP_chkShowGetInfo.IsChecked = false;

                VMP_txtServerHV.Text = String.Empty;
                VMP_txtUserHV.Text = String.Empty;
                VMP_txtPassHV.Password = String.Empty;
            //Xen
                VMP_txtServerXD.Text = String.Empty;
                VMP_txtPortXD.Text = String.Empty;
                VMP_txtUserXD.Text = String.Empty;
                VMP_txtPassXD.Password = String.Empty;

            // The VM list and the datacenter list get new empty lists instead of null, so their
            // combos stay bound to a source.
            VMP_cmbVMList.ItemsSource = new List<RALVIDOR.Flowster.Administrator.AdministrationService.VMItem>();
            //VMwareHP panel
                VMwareHP_rbHTTP.IsChecked = true;
                VMwareHP_rbSecHTTP.IsChecked = false;
                VMwareHP_txtPass.Password = String.Empty;
                VMwareHP_txtServer.Text = String.Empty;
                VMwareHP_txtUser.Text = String.Empty;
                VMwareHP_txtPort.Text = String.Empty;
                txt_SelectedDatacenter.Text = String.Empty;
                VMwareHP_cmbDatacenters.ItemsSource = new List<string>();

            //PSNEW panel
            PS_txtScript.Text = "";

            //LOGGED IN USER PANEL
            LU_chkHidden.IsChecked = true;

            PB_chkHide.IsChecked = false;
            PB_passPassword.Password = String.Empty;
            // Both password boxes are emptied and disabled until the hide option enables them
            // again.
            PB_passPassword.IsEnabled = false;
            PB_passConfirm.Password = String.Empty;
            PB_passConfirm.IsEnabled = false;

            //CPCI
            txtCPCI.Text = String.Empty;

            //DROP BOX
            //text box:
            txtCPDropBoxAccessToken.Text = String.Empty;

            //Date Time Picker
            DP_rbDefault_Current.IsChecked = true;
            DP_rbRendering_Enabled.IsChecked = true;
            DP_txtDefaultDate.Text = "";
            DP_rbDefault_Blank.IsChecked = false;
            DP_rbDefault_Specify.IsChecked = false;
            DP_txtDefaultDate.Text = "";
            CheckMinMax.IsChecked = false;
            DP_txtDefaultDate.Text = "";
            chkToday.IsChecked = false;
            DP_rbRendering_Enabled.IsChecked = true;
            DP_rbRendering_Disabled.IsChecked = false;
            DP_rbRendering_Hidden.IsChecked = false;
            chkTime.IsChecked = false;

            //Check Box
            chkRBFalse.IsChecked = true;
            chkCBHidden.IsChecked = false;
            chkCBReadOnly.IsChecked = false;

            //AdU Selector
            txtLDAPADUS.Items.Clear();
            ADUS_txtADFilter.Text = "";
            lbxSelRoles.Items.Clear();
            lbxAvRoles.Items.Clear();
            txtAddUser.Text = "";
            lbxStaticUsers.Items.Clear();
            ADUS_txtPSUser.Text = "";
            ADUS_txtPSPass.Password = "";
            ADUS_txtPSMachine.Text = "";
            ADUS_txtScript.Text = "";
            ADUS_txtSSHUser.Text = "";
            ADUS_txtSSHPass.Password = "";
            ADUS_txtSSHMachine.Text = "";
            txtCertContentSSH.Text = "";
            ADUS_txtScriptSSH.Text = "";
            ADUS_txtSQLConnection.Text = "";
            ADUS_txtSQLCmd.Text = "";
            ADUS_txtWMIUser.Text = "";
            ADUS_txtWMIPass.Password = "";
            ADUS_txtWMIMachine.Text = "";
            ADUS_txtScriptWMI.Text = "";

            // The AD user selector source type falls back to its first entry.
            cmbADUStype.SelectedIndex = 0;

            // The SSH connection state is reset, so the next parameter's SSH test starts without a
            // connection.
            _sshClientConnected = false;

            txtMaxRowsSelected.Text = "";
            txtMinRowsSelected.Text = "";

            gridATB_txtPSMachineCombo.Clear();
            gridATB_txtPSPassCombo.Clear();
            gridATB_txtPSUserCombo.Clear();

            GridCB_txtADFilter.Clear();
            gridCB_txtADLDAP.Clear();
            gridStaticFlag.IsChecked = false;
            gridCB_txtCustomValue.Text = "";
            gridColumnsStatic.Text = "";
            gridColumnsDatabase.Text = "";
            gridSDBFlag.IsChecked = false;
            gridCB_txtSQLConnection.Text = "";

            gridCB_txtSQLCmd.Text = "";
            gridSPSFlag.IsChecked = false;
            gridColumnsPS.Text = "";
            gridColumnsWMI.Text = "";
            gridSWMIFlag.IsChecked = false;
            gridCB_txtWMIUser.Text = "";
            gridCB_txtWMIPass.Clear();
            gridCB_txtWMIMachine.Text = "";
            gridCB_txtWMIQuery.Text = "";
            gridCB_txtSSHUser.Text = "";
            gridCB_txtSSHPass.Clear();
            gridCB_txtSSHMachine.Text = "";
            gridchkKeyboardInteractiveCB.IsChecked = false;
            gridchkFromContent1.IsChecked = false;
            gridtxtCertContent1.Text = "";

            gridResultsWMI.Items.Clear();
            gridResults.Items.Clear();
            gridResultsAD.Items.Clear();
            gridResultsPS.Items.Clear();
            gridResultsSSH.Items.Clear();
            gridResultsDB.Items.Clear();
            gridSSSHFlag.IsChecked = false;
            // The separator box goes back to a comma, which FillGridResults also uses when the box
            // is empty.
            gridSeparator.Text = ",";

            gridReadOnlyChk.IsChecked = false;
            gridAutoSelect.IsChecked = false;


            TP_txtDefaultDate.Text = "";
            TP_rbDefault_Current.IsChecked = true;
            TP_rbRendering_Enabled.IsChecked = true;

            // The item limit boxes take a nullable Value, and null leaves them without a limit.
            txtItemsMax.Value = null;
            txtItemsMin.Value = null;

            adusMin.Text = "";
            adusMax.Text = "";

            autoSearch.IsChecked = false;
            allowDuplicates.IsChecked = false;
    }

        /// <summary>
        /// Splits test output into named columns and shows it as rows of the given grid. It uses
        /// the separator box, the column-name box and the service's CSV reader. Any exception stops
        /// the filling without a message, leaving whatever was added so far.
        /// </summary>
        private void FillGridResults(System.Windows.Controls.DataGrid gridResultData, System.Windows.Controls.TextBox gridColumns, string data)
        {
            try
            {
                gridResultData.Items.Clear();
                gridResultData.Columns.Clear();
                gridResultData.IsReadOnly = true;

                var separator = ",";
                // An empty separator box is filled with ",". A value longer than one character
                // shows an error and is replaced by ",", so the separator used here is always a
                // single character.
                if (gridSeparator.Text.Length == 0)
                {
                    gridSeparator.Text = separator;
                }
                if (gridSeparator.Text.Length > 1)
                {
                    System.Windows.MessageBox.Show("Only char type is accepted", "error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                    gridSeparator.Text = separator;
                }
                else
                {
                    separator = gridSeparator.Text;
                }

                if (string.IsNullOrEmpty(separator)) return;

                // Line breaks count as separators and trailing separators are trimmed. Example:
                // "Name\r\nAge\r\n" with "," becomes "Name,Age," then "Name,Age", giving the
                // columns Name and Age.
                List<string> columnNames = gridColumns.Text.Replace(Environment.NewLine, separator).TrimEnd(separator[0]).Split(new string[] { separator }, StringSplitOptions.RemoveEmptyEntries).ToList();

                // The test data gets the same newline handling plus one closing separator. It is
                // then passed to the service's CSV reader along with the column names.
                var resultValues = RALVIDOR.Flowster.Administrator.Classes.ServiceInterface.CSVReader(getTestValues(data).Replace(Environment.NewLine, separator) + separator, columnNames);

                // A null result from the reader leaves the grid empty, with no columns.
                if (resultValues == null)
                {
                    return;
                }

                List<string> newvalues = new List<string>();

                if (resultValues.Count > 0)
                {
                    int maxrowscount;
                    foreach (var value in columnNames)
                    {
                        DataGridTextColumn textCol = new System.Windows.Controls.DataGridTextColumn();
                        textCol.Header = value;
                        // Spaces in a column name become underscores in the binding path, matching
                        // the keys written on each row below.
                        textCol.Binding = new System.Windows.Data.Binding(value.Replace(' ', '_'));
                        newvalues.Add(value.Replace(' ', '_'));
                        gridResultData.Columns.Add(textCol);
                    }

                    // The number of rows is the length of the longest value list across the
                    // columns.
                    maxrowscount = 0;

                    for (int Index = 0; Index < newvalues.Count; Index++)
                    {
                        if (resultValues.Keys.Count > Index)
                        {
                            string key = resultValues.Keys.ElementAt(Index);
                            if (resultValues[key].Count > maxrowscount)
                            {
                                maxrowscount = resultValues[newvalues[Index]].Count;
                            }
                        }
                    }



                    for (int Index = 0; Index < maxrowscount; Index++)
                    {
                        // Each row is an ExpandoObject, which implements IDictionary<string,
                        // object>, so columns can be added by name. The grid's bindings then
                        // resolve those names as members.
                        dynamic row = new ExpandoObject();
                        for (int i = 0; i < newvalues.Count; i++)
                        {
                            string key = newvalues[i].Replace(' ', '_');
                            // A column missing from the result is left off the row, and a column
                            // shorter than the longest gets "" for the extra rows. Example: Name
                            // with 3 values and Age with 2 give 3 rows, and the third row's Age is
                            // empty.
                            if (resultValues.ContainsKey(key))
                            {
                                ((IDictionary<String, Object>)row)[key] = resultValues[key].Count > Index ? resultValues[key][Index] : "";
                            }
                        }
                        gridResultData.Items.Add(row);
                    }
                    
                }
            }
            catch
            {

            }
        }
    }
}
