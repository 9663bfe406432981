/*
 * Lets a user try out parameter sources and edit their layout. Preview buttons read values from
 * text boxes through getTestValues, send them to ServiceInterface queries for SQL, Active
 * Directory, WMI and SSH, and list the returned strings in preview list boxes. GotFocus handlers
 * store the focused text box or script editor in the shared txtSelectedTextBox, pwdSelectedTextBox
 * and txtSelectedEditor fields and enable the dependency-insert buttons, so a later insert goes
 * into that control. SSH previews depend on the _sshClientConnected and _hasCertificate3 flags,
 * which only the connect and certificate buttons set, so a connection must be made before a
 * preview. editParametersUI splits the stored CustomParametersGUI XML into fragments keyed by id
 * for dlgEditCustomGUI, and DisplaySourceEditor opens dlgExternalEditor, whose RunScript event
 * DlgEditor_RunScript routes to the matching test handler and result control.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Ionic.Zip;
using MahApps.Metro.Controls;
using Microsoft.Exchange.WebServices.Data;
using Microsoft.Win32;


using System.Xml.Serialization;
using System.Xml;

using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Highlighting;
using System.Data.SqlClient;
using System.Data;
using RALVIDOR.Flowster.Administrator.Classes;
using RALVIDOR.Flowster.Administrator.Dialogs;

using RALVIDOR.Flowster.Administrator.AdministrationService;

using System.ComponentModel;
using System.Drawing.Design;
using System.ServiceModel;

using System.Net.Sockets;

using System.Xaml;
using ICSharpCode.AvalonEdit.CodeCompletion;
using RALVIDOR.Flowster.Administrator.Properties;


using System.Xml.XPath;
using System.Xml.Schema;
using System.Xml.Linq;


using System.Security.Cryptography.X509Certificates;
using System.ComponentModel.DataAnnotations;



namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    public partial class dlgEditParameters : MetroWindow, INotifyPropertyChanged
    {
        /// <summary>
        /// Fills the SQL preselection preview list with rows from ServiceInterface.PreviewDBValues.
        /// When the resolved connection string contains "PWD=", everything after the last "PWD=" is
        /// treated as an encrypted password, decrypted and appended back before the query runs.
        /// </summary>
        private void btnPreviewDBPreselect_Click(object sender, RoutedEventArgs e)
        {
            // The list is cleared up front, so a query that returns no rows leaves it empty
            // instead of showing the previous results.
            lstPreviewDBPreselect.Items.Clear();
            string getConnectionString = "";


            // The connection text is resolved through getTestValues here and again in each branch,
            // so every use sees the same substituted string.
            if (getTestValues(Preselect_txtSQLConnection.Text).Contains("PWD="))
            {
                getConnectionString = getTestValues(Preselect_txtSQLConnection.Text);

                // LastIndexOf picks the final "PWD=". For "Server=s;UID=u;PWD=abc" it returns 15,
                // so the password starts at index 19 and is "abc", and the prefix kept is
                // "Server=s;UID=u;PWD=". Anything after the password, such as another key, also
                // becomes part of connStringPass.
                int pwdIndex = getConnectionString.LastIndexOf("PWD=");

                // When "PWD=" ends the string there is nothing to split off, so the connection
                // string is passed on unchanged.
                if (pwdIndex + 4 < getConnectionString.Length)
                {
                    string connStringPass = getConnectionString.Substring(pwdIndex + 4); //has to be decrypted first

                    // Remove keeps the text up to and including "PWD=", so the decrypted password
                    // can be appended directly.
                    getConnectionString = getConnectionString.Remove(pwdIndex + 4);

                    try
                    {
                        // Blank passwords are not sent to DecryptString. If decryption throws,
                        // connStringPass keeps its encrypted text and the original string is
                        // rebuilt.
                        if (!string.IsNullOrWhiteSpace(connStringPass))
                        {
                            connStringPass = ServiceInterface.DecryptString(connStringPass);
                        }
                    }
                    catch { }

                    // Rebuilds the connection string as the prefix plus the password, either
                    // decrypted or as it was on failure.
                    getConnectionString += connStringPass;
                }

                string sqlCmd = getTestValues(Preselect_txtSQLCmd.Text);

                List<string> previewDBValue = ServiceInterface.PreviewDBValues(getConnectionString, sqlCmd);

                if (previewDBValue.Count > 0)
                {
                    foreach (string val in previewDBValue)
                    {
                        lstPreviewDBPreselect.Items.Add(val);
                    }
                }
            }
            else
            {
                // Without "PWD=" the resolved connection string goes to the service exactly as
                // typed, with no password handling.
                var sqlCmd = getTestValues(Preselect_txtSQLCmd.Text);
                List<string> previewDBValue = ServiceInterface.PreviewDBValues(getTestValues(Preselect_txtSQLConnection.Text), sqlCmd);

                if (previewDBValue.Count > 0)
                {
                    foreach (string val in previewDBValue)
                    {
                        lstPreviewDBPreselect.Items.Add(val);
                    }
                }
            }
        }

        /// <summary>
        /// The GotFocus handlers below follow one pattern. They record the focused control as the
        /// target for dependency insertion, then enable the insert buttons.
        /// </summary>
        private void Preselect_txtADLDAP_GotFocus(object sender, RoutedEventArgs e)
        {
            #region AD User Selection
            // txtSelectedTextBox is the field the insert buttons write into, so the last text box
            // to get focus receives the inserted dependency.
            txtSelectedTextBox = Preselect_txtADLDAP;
            EnableInsertDependecyButtons(true);
            // Marking the routed GotFocus event as handled keeps parent elements from reacting to
            // the same focus change.
            e.Handled = true;
            #endregion
        }

        /// <summary>
        /// Lets the user pick a domain, tests its LDAP connection with the stored credentials, then
        /// opens an AD picker. The chosen entry's path is written into the LDAP text box.
        /// </summary>
        private void Preselect_BrowseAD_Click(object sender, RoutedEventArgs e)
        {
            dlgChooseDomain dlgCD = new dlgChooseDomain(false);
            dlgCD.ShowDialog();

            // Both false and null (closed without a result) end the flow here.
            if (dlgCD.DialogResult != true)
                return;

            ADDomain toDomain = ServiceInterface.GetLDAPValue(dlgCD.selectedDomain);

            // Default port. It is replaced only when SSL is on and the LDAP address holds an
            // explicit port.
            string port = "636";

            string actualLDAP = toDomain.LDAP.ToLower().Replace("ldap://", "");
            if (toDomain.UseSSL && actualLDAP.Contains(':'))
            {
                port = actualLDAP.Split(':').Last();
                if (port.Contains('/'))
                {
                    var slashIndex = port.IndexOf("/");
                    // slashIndex > 0 keeps the port from being cut to an empty string when the
                    // text after the colon starts with a slash.
                    if (slashIndex > 0)
                    {
                        port = port.Substring(0, slashIndex);
                    }
                }
            }

            // Takes the ":port" part out of the address, giving "dc.corp.local/dc=corp" in the
            // trace above. With the default port, an explicit ":636" is removed the same way.
            actualLDAP = actualLDAP.Replace(":" + port, "");

            // Only the part of the username after the last backslash is sent, so "CORP\admin"
            // becomes "admin". Convert.ToInt32 throws a FormatException if the extracted port is
            // not numeric.
            if (!ServiceInterface.TestLDAPConnection(toDomain.Username.Split('\\').Last(), toDomain.Password, toDomain.FQDN, actualLDAP, Convert.ToInt32(port), toDomain.UseSSL))
            {
                MessageBox.Show(LMC.Word["MG73", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            dlgADPicker dlgAD = new dlgADPicker(ServiceInterface.GetLDAPValue(dlgCD.selectedDomain));
            bool? dlgResult = dlgAD.ShowDialog();

            // Only an explicit true result from the picker writes a path. Cancel or close leaves
            // the text box as it was.
            if (dlgResult.HasValue && dlgResult.Value)
            {
                CustomDirectoryEntry resEntry = dlgAD.DirectoryEntryResult;
                // The picked path goes through getTestValues before it fills the text box.
                this.Preselect_txtADLDAP.Text = getTestValues(resEntry.Path);
            }
        }

        private void Preselect_txtADFilter_GotFocus(object sender, RoutedEventArgs e)
        {
            #region AD User Selection
            txtSelectedTextBox = Preselect_txtADFilter;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
            #endregion
        }

        private void Preselect_txtADAttrib_GotFocus(object sender, RoutedEventArgs e)
        {
            #region AD User Selection
            txtSelectedTextBox = Preselect_txtADAttrib;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
            #endregion
        }

        /// <summary>
        /// Checks the chosen attribute against the current AD schema and then lists the values
        /// PreviewADValues returns for the LDAP path, filter and attribute.
        /// </summary>
        private void Preselect_btnPreviewAD_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // If the schema cannot be read, the empty catch below skips the check and the
                // preview still runs.
                var props = System.DirectoryServices.ActiveDirectory.ActiveDirectorySchema.GetCurrentSchema().FindAllProperties();
                var chosenAttrib = getTestValues(Preselect_txtADAttrib.Text).ToLower();

                bool valTestOK = false;
                foreach (var prop in props)
                {
                    // Both sides are lowercased, so the attribute name matches without regard to
                    // case.
                    if (chosenAttrib.Equals(prop.ToString().ToLower()))
                    {
                        valTestOK = true;
                        break;
                    }
                }

                // If no schema property matches, an info message is shown and no query is sent.
                if (!valTestOK)
                {
                    MessageBox.Show(LMC.Word["MG72", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["info", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }

            }
            catch { }

            Preselect_lbxAD.Items.Clear();

            // Used as the returned attribute when the attribute text box is empty.
            string attribute = "distinguishedName";

            // This tests the raw text box content, while the value actually used is the resolved
            // one.
            if (!string.IsNullOrEmpty(Preselect_txtADAttrib.Text))
            {
                attribute = getTestValues(Preselect_txtADAttrib.Text);
            }

            List<string> res = ServiceInterface.PreviewADValues(getTestValues(Preselect_txtADLDAP.Text), getTestValues(Preselect_txtADFilter.Text), attribute);

            if (res.Count > 0)
            {
                foreach (string domangeUsername in res)
                {
                    Preselect_lbxAD.Items.Add(domangeUsername);
                }
            }
        }

        private void Preselect_txtWMIUser_GotFocus(object sender, RoutedEventArgs e)
        {
            #region AD User Selection
            txtSelectedTextBox = Preselect_txtWMIUser;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
            #endregion
        }

        private void Preselect_txtWMIMachine_GotFocus(object sender, RoutedEventArgs e)
        {
            #region AD User Selection
            txtSelectedTextBox = Preselect_txtWMIMachine;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
            #endregion
        }

        /// <summary>
        /// Script editors clear both the text box and password box targets, so dependency inserts
        /// go only into the editor.
        /// </summary>
        private void Preselect_txtScriptWMI_GotFocus(object sender, RoutedEventArgs e)
        {
            #region AD User Selection
            txtSelectedTextBox = null;
            pwdSelectedTextBox = null;
            txtSelectedEditor = Preselect_txtScriptWMI;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
            #endregion
        }

        /// <summary>
        /// Runs the WMI query with the resolved user, password (read from the password box),
        /// machine and script text, and lists each returned string.
        /// </summary>
        private void btnPreviewWMIPreselect_Click(object sender, RoutedEventArgs e)
        {
            lstPreviewWMIPreselect.Items.Clear();
            List<string> previewWMIValue = ServiceInterface.EvaluateWMIQueryToList(getTestValues(Preselect_txtWMIUser.Text),
                                                                                   getTestValues(Preselect_txtWMIPass.Password),
                                                                                   getTestValues(Preselect_txtWMIMachine.Text),
                                                                                   getTestValues(Preselect_txtScriptWMI.Text));
            foreach (var wmiResult in previewWMIValue)
            {
                lstPreviewWMIPreselect.Items.Add(wmiResult);
            }

        }

        private void Preselect_txtSSHUser_GotFocus(object sender, RoutedEventArgs e)
        {
            #region AD User Selection
            txtSelectedTextBox = Preselect_txtSSHUser;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
            #endregion
        }

        private void Preselect_txtSSHMachine_GotFocus(object sender, RoutedEventArgs e)
        {
            #region AD User Selection
            txtSelectedTextBox = Preselect_txtSSHMachine;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
            #endregion
        }

        /// <summary>
        /// Toggles SSH certificate login. In the set state it loads the certificate from a file or
        /// from the pasted text, depending on the checkbox, and tests it with
        /// SSHConnectWithCertificate on port 22. In the clear state it disconnects and resets the
        /// flags and controls.
        /// </summary>
        private void btnConnectionCertificatePreselect_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog dlgg = new OpenFileDialog();
            dlgg.Title = (string)new Translate("Choose the linux ssh certificate");

            Button button = (Button)sender;

            // The set path runs only when no certificate is active and the button text matches the
            // "Set certificate" phrase, compared in lowercase.
            if (!_hasCertificate3 && button.Content.ToString().ToLower() == LMC.Phrase["Set certificate"].ToLower())
            {
                // The file dialog is used only when the from-content checkbox is unchecked.
                // Cancelling the dialog ends the click without any change.
                if (chkFromContentPreselect.IsChecked == false)
                {
                    var showDialog = dlgg.ShowDialog();
                    if (showDialog.Value)
                    {

                        // The file content is stored in SSHCertificateContent before the
                        // connection test, so it stays there even if the test fails.
                        SSHCertificateContent = File.ReadAllText(dlgg.FileName);
                        if (ServiceInterface.SSHConnectWithCertificate(getTestValues(Preselect_txtSSHMachine.Text), getTestValues(Preselect_txtSSHUser.Text), 22, getTestValues(Preselect_txtSSHPass.Password), SSHCertificateContent))
                        {
                            // A successful certificate login disables the password connect button
                            // and sets both flags, which lets the SSH preview run.
                            Preselect_btnConnectionSSHHint.IsEnabled = false;
                            _sshClientConnected = true;
                            _hasCertificate3 = true;
                            TranslateControlsContent.TranslateButtonContent(btnConnectionCertificatePreselect, "certificate was set");
                            button.Content = LMC.Phrase["Clear certificate"];

                            MessageBox.Show((string)new Translate("Connection succesfully established"));
                        }
                        else
                        {
                            // On failure both flags are cleared, so the SSH preview keeps asking
                            // for a connection test.
                            Preselect_btnConnectionSSHHint.IsEnabled = true;
                            _hasCertificate3 = false;
                            _sshClientConnected = false;
                            TranslateControlsContent.TranslateButtonContent(btnConnectionCertificatePreselect, "set certificate");

                            MessageBox.Show((string)new Translate("Connection failed"));
                        }
                    }
                }
                // Pasted-content path: the text is resolved through getTestValues and tested the
                // same way as a file.
                if (chkFromContentPreselect.IsChecked == true)
                {
                    SSHCertificateContent = getTestValues(txtCertContentSSHPreselect.Text);
                    if (ServiceInterface.SSHConnectWithCertificate(getTestValues(Preselect_txtSSHMachine.Text), getTestValues(Preselect_txtSSHUser.Text), 22, getTestValues(Preselect_txtSSHPass.Password), SSHCertificateContent))
                    {
                        Preselect_btnConnectionSSHHint.IsEnabled = false;
                        _sshClientConnected = true;
                        _hasCertificate3 = true;
                        TranslateControlsContent.TranslateButtonContent(btnConnectionCertificatePreselect, "certificate was set");
                        button.Content = LMC.Phrase["Clear certificate"];

                        MessageBox.Show((string)new Translate("Connection succesfully established"));
                    }
                    else
                    {
                        Preselect_btnConnectionSSHHint.IsEnabled = true;
                        _hasCertificate3 = false;
                        _sshClientConnected = false;
                        TranslateControlsContent.TranslateButtonContent(btnConnectionCertificatePreselect, "set certificate");

                        MessageBox.Show((string)new Translate("Connection failed"));
                    }
                }
            }
            else if (_hasCertificate3 || button.Content.ToString().ToLower() != LMC.Phrase["Set certificate"])
            {
                // Clear path. Resetting the flags and calling SSHDisconnect means a new
                // certificate or password connect is needed before the next preview.
                SSHCertificateContent = "";
                _hasCertificate3 = false;
                _sshClientConnected = false;
                button.Content = LMC.Phrase["Set certificate"];

                ServiceInterface.SSHDisconnect();

                Preselect_btnConnectionSSHHint.IsEnabled = true;
                txtCertContentSSHPreselect.Text = "";
                // Unchecking raises chkFromContentPreselect_Unchecked, which disables the
                // pasted-content box again.
                chkFromContentPreselect.IsChecked = false;
            }
        }

        /// <summary>
        /// Runs the SSH script over the existing connection and lists the results. It only works
        /// after a connect or certificate click has set _sshClientConnected.
        /// </summary>
        private void btnPreviewSSHPreselect_Click(object sender, RoutedEventArgs e)
        {
            lstPreviewSSHPreselect.Items.Clear();
            try
            {
                if (_sshClientConnected)
                {
                    string valueAsCmd = getTestValues(Preselect_txtScriptSSH.Text);
                    // TestSSHCmd returns the raw output text, and GetListResults turns it into the
                    // list items shown.
                    string txtResult = TestSSHCmd(valueAsCmd);

                    var listResult = GetListResults(txtResult);

                    foreach (var wmiResult in listResult)
                    {
                        lstPreviewSSHPreselect.Items.Add(wmiResult);
                    }
                }
                else
                {
                    MessageBox.Show(LMC.Phrase["Please test connection first."]);
                }
            }
            catch
            {
                MessageBox.Show(LMC.Word["MG83", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void Preselect_txtScriptSSH_GotFocus(object sender, RoutedEventArgs e)
        {
            #region AD User Selection
            txtSelectedTextBox = null;
            pwdSelectedTextBox = null;

            txtSelectedEditor = Preselect_txtScriptSSH;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
            #endregion
        }

        /// <summary>
        /// The pasted-certificate box can be edited only while the checkbox is checked.
        /// </summary>
        private void chkFromContentPreselect_Checked(object sender, RoutedEventArgs e)
        {
            txtCertContentSSHPreselect.IsEnabled = true;
        }

        private void chkFromContentPreselect_Unchecked(object sender, RoutedEventArgs e)
        {
            txtCertContentSSHPreselect.IsEnabled = false;
        }

        /// <summary>
        /// Password-based SSH connect. It does nothing while a certificate is active, so
        /// certificate and password logins do not overlap.
        /// </summary>
        private void Preselect_btnConnectionSSHHint_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!_hasCertificate3)
                {
                    // The result is kept in _sshClientConnected, which the SSH preview checks.
                    // isCBKeyboardInteractive is passed on unchanged.
                    _sshClientConnected = ServiceInterface.SSHConnect(getTestValues(Preselect_txtSSHMachine.Text), getTestValues(Preselect_txtSSHUser.Text), getTestValues(Preselect_txtSSHPass.Password), isCBKeyboardInteractive);
                    if (_sshClientConnected)
                    {
                        MessageBox.Show(LMC.Word["MG80", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["info", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                    else
                    {
                        MessageBox.Show(LMC.Word["MG81", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
            catch
            {
                MessageBox.Show(LMC.Word["MG82", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        #region Help functions to save and load the parameter list

        /// <summary>
        /// Scrolls the outer viewer by the raw wheel delta. One notch up gives a Delta of 120 and
        /// lowers the offset by 120. Marking the event handled keeps inner controls from scrolling
        /// as well.
        /// </summary>
        private void ListViewScrollViewer_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            ScrollViewer scv = (ScrollViewer)sender;
            scv.ScrollToVerticalOffset(scv.VerticalOffset - e.Delta);
            e.Handled = true;
        }

        /// <summary>
        /// These radio buttons are kept mutually exclusive by hand: each click unchecks the other
        /// options.
        /// </summary>
        private void rb_auto_Click(object sender, RoutedEventArgs e)
        {
            rb_navi.IsChecked = false;
        }

        private void rb_navi_Click(object sender, RoutedEventArgs e)
        {
            rb_auto.IsChecked = false;
        }

        private void rb_naviPerGroup_Click(object sender, RoutedEventArgs e)
        {
            // The per-group option clears both other options.
            rb_navi.IsChecked = false;
            rb_auto.IsChecked = false;
        }

        /// <summary>
        /// edits the UI for the selected parameters
        /// </summary>
        private void editParametersUI(object sender, RoutedEventArgs e)
        {
            // A selected parameter (ID not -1) is saved first, and a failed save stops the GUI
            // editor from opening.
            if (selectedParameter.ID != -1)
                if (SaveSelectedParameter(false) == false)
                    return;


            // The dialog gets the current width as a string. A new width is read back only when
            // the dialog is confirmed.
            dlgEditCustomGUI dlgEd = new dlgEditCustomGUI(this.CustomGUIWIdth.ToString());

            int? idParamGroup = null;

            if (ParamGroups.Count == 1) { idParamGroup = null; }

            // With idParamGroup null, this keeps the parameters whose ID_WF_Parameter_Group is
            // null, sorted by OrderIndex. They are the input for the GUI builders below.
            List<WorkflowParameter_DTO> currentParams = wf_parameters.Where(a => a.ID_WF_Parameter_Group == idParamGroup || (a.ID_WF_Parameter_Group == null && idParamGroup == null)).OrderBy(a => a.OrderIndex).ToList();

            dlgEd.wf_param_groups = ParamGroups;

            // The dialog itself gets every parameter in OrderIndex order, not only the ungrouped
            // ones.
            dlgEd.wf_parameters = wf_parameters.OrderBy(a => a.OrderIndex).ToList();

            string ww = CustomParametersGUI;
            // Exactly one of the two blocks runs. This one uses stored layout XML when it exists
            // and no parameter changed the GUI mode. The block at 563 covers every other case.
            if (ww != null && ww != "" && _editParamGUIHasChanged == false)
            {
                XmlDocument doc = new XmlDocument();
                // The stored layout is a series of sibling elements, so it is wrapped in <root> to
                // give LoadXml the single root it needs. Malformed content throws an XmlException.
                doc.LoadXml("<root>" + ww + "</root>");

                XmlNode root = doc.FirstChild;

                //step 0, find selected group if and substitute the current parameters with the specified group within the control
                int catchALL = 0;
                string foundGroupXmlString = "";
                if (root != null && root.FirstChild != null)
                {

                    // Searches for an element with id="-1" and uses its inner XML as the layout
                    // for the ungrouped parameters. Nodes without attributes throw inside the try
                    // and are skipped.
                    foreach (XmlNode xdd in root.ChildNodes)
                    {
                        try
                        {
                            XmlAttribute idATT = xdd.Attributes.Cast<XmlAttribute>().FirstOrDefault(a => a.Name == "id" && a.Value == "-1");
                            if (idATT != null)
                            {
                                foundGroupXmlString = xdd.InnerXml;
                                catchALL = -1;
                                break;
                            }
                        }
                        catch { }
                    }
                    // If an id -1 element was found, the GUI is rebuilt from its saved content.
                    // Otherwise a default GUI is built from the current parameters.
                    if (catchALL == -1)
                    {
                        CustomGUIHelper.RebuildContentGUI(foundGroupXmlString, currentParams);
                    }
                    else
                    {
                        CustomGUIHelper.BuildParametersGUI(currentParams);
                    }
                }
                //step 1, get each control label from the control xml
                Dictionary<int, string> outData = new Dictionary<int, string>();
                // Maps each element's numeric id to its inner XML. A repeated id keeps the last
                // one, so two elements with id="3" and content "A" then "B" leave outData[3] =
                // "B".
                foreach (XmlNode xdd in doc.FirstChild.ChildNodes)
                {
                    XmlAttribute idATT = xdd.Attributes.Cast<XmlAttribute>().FirstOrDefault(a => a.Name == "id");
                    if (idATT != null)
                    {
                        int paramId = -1;
                        paramId = Convert.ToInt32(idATT.Value);
                        if (outData.ContainsKey(paramId))
                        {
                            outData[paramId] = xdd.InnerXml;
                        }
                        else
                        {
                            outData.Add(paramId, xdd.InnerXml);
                        }
                    }
                }

                //step 2 transpose
                dlgEd.groupGUI = outData;

                //step 3 open dlg box allow custom gui to be saved
                if (dlgEd.ShowDialog() == true)
                {
                    string modGUIState = dlgEd.GUIContent;

                    string modStartTaskWidth = dlgEd.StartTaskWidth;

                    // A blank width from the dialog becomes 80.
                    this.CustomGUIWIdth = Convert.ToInt32(string.IsNullOrWhiteSpace(modStartTaskWidth) ? "80" : modStartTaskWidth);

                    // The GUI is marked as changed only when the returned XML differs from the
                    // stored string, so confirming without edits sets no flag.
                    if (modGUIState != ww)
                    {
                        this.CustomParametersGUI = modGUIState;
                        _customGUIHasChanged = true;
                    }
                    //if nothing changed done.
                }
            }

            // No stored layout, or parameters changed the GUI mode: a default GUI is built from
            // the ungrouped parameters and the dialog opens without group fragments.
            if (ww == null || ww == "" || _editParamGUIHasChanged == true)
            {
                // if no content of custom ui exist, construct new, only from available parameters in the this wizard
                // same for param that changed from custom ui to default ui

                CustomGUIHelper.BuildParametersGUI(currentParams);

                if (dlgEd.ShowDialog() == true)
                {
                    string modGUIState = dlgEd.GUIContent;

                    // The result is always stored and flagged as changed. Clearing
                    // _editParamGUIHasChanged means the next call takes the stored-XML path.
                    this.CustomParametersGUI = modGUIState;
                    _customGUIHasChanged = true;
                    _editParamGUIHasChanged = false;
                    try
                    {
                        // A blank or non-numeric width falls back to 80 here instead of throwing.
                        this.CustomGUIWIdth = Convert.ToInt32(string.IsNullOrWhiteSpace(dlgEd.StartTaskWidth) ? "80" : dlgEd.StartTaskWidth);
                    }
                    catch
                    {
                        this.CustomGUIWIdth = 80;
                    }
                }
            }
        }

        #endregion

        private void customGUIChecked(object sender, RoutedEventArgs e)
        {
            // The custom-GUI editor button is usable only while custom GUI is checked.
            btnEditCustomUI.IsEnabled = true;
        }

        private void customGUIUnChecked(object sender, RoutedEventArgs e)
        {
            btnEditCustomUI.IsEnabled = false;
        }

        private void gridReadonlyChecked(object sender, RoutedEventArgs e)
        {

        }

        private void gridReadOnlyUnchecked(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Like the other editor focus handlers, this makes the WMI query editor the only insert
        /// target.
        /// </summary>
        private void WMI_txtScript_GotFocus(object sender, RoutedEventArgs e)
        {
            txtSelectedTextBox = null;
            pwdSelectedTextBox = null;
            txtSelectedEditor = ATB_txtWMIQuery;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        private void WMI_CBScript_GotFocus(object sender, RoutedEventArgs e)
        {
            txtSelectedTextBox = null;
            pwdSelectedTextBox = null;
            txtSelectedEditor = CB_txtWMIQuery;
            EnableInsertDependecyButtons(true);
            e.Handled = true;
        }

        /// <summary>
        /// The three toolbar editors open with the default Single result type, so test runs go to
        /// the single-value result boxes.
        /// </summary>
        private void btnSSHEditor_Click(object sender, RoutedEventArgs e)
        {
            DisplaySourceEditor("SSH Editor", ATB_txtSSHQuery, "ssh");
        }

        private void btnPsTXTEditor_Click(object sender, RoutedEventArgs e)
        {
            DisplaySourceEditor("POWERSHELL Editor", ATB_txtScript, "ps");
        }

        private void btnWMITXTWMIEditor_Click(object sender, RoutedEventArgs e)
        {
            DisplaySourceEditor("WMI Editor", ATB_txtWMIQuery, "wmi");
        }

        /// <summary>
        /// Opens the external script editor with the global variables and the current dependency
        /// list, loaded with inputText when it is given or else with the editor's text. On OK the
        /// edited text is written back into editor, so editor must not be null on that path.
        /// </summary>
        private void DisplaySourceEditor(string wTitle, ICSharpCode.AvalonEdit.TextEditor editor, string languageType, dlgExternalEditor.Results resultType = dlgExternalEditor.Results.Single, string inputText = "")
        {
            dlgExternalEditor dEditor = new dlgExternalEditor();
            dEditor.variables = GetGlobalVariables();
            // Cast throws InvalidCastException if lbx_DepList holds items that are not
            // DependencyValue.
            dEditor.dependencies = this.lbx_DepList.ItemsSource.Cast<DependencyValue>().ToList();
            if (inputText != "")
            {
                dEditor.EditorContent = inputText;
            }
            else
            if (editor != null)
            {
                dEditor.EditorContent = editor.Text;
            }
            dEditor.WindowTitle = wTitle;
            dEditor.ResultType = resultType;
            dEditor.LanguageName = languageType;
            
            // Connects the editor's run action to DlgEditor_RunScript, so test runs inside the
            // editor use this dialog's handlers and result controls.
            dEditor.RunScript += new dlgExternalEditor.TestScriptHandler(DlgEditor_RunScript);

            if (dEditor.ShowDialog().Value)
            {
                string editorContent = dEditor.EditorContent;
                editor.Text = editorContent;
                dEditor.RunScript -= new dlgExternalEditor.TestScriptHandler(DlgEditor_RunScript);
            }
        }

        /// <summary>
        /// Runs a script from the external editor through this dialog. It copies back the editor's
        /// dependency list, chooses the target by result type and language, writes the editor text
        /// into that tab's control, calls that tab's test handler with null arguments, then hands
        /// the result control to the editor to show.
        /// </summary>
        private void DlgEditor_RunScript(string langType, dlgExternalEditor.Results type, ListView depList, dlgExternalEditor dEditor)
        {
            // The editor's dependency list replaces this dialog's list first, so the test runs
            // with any dependencies changed in the editor.
            this.lbx_DepList.ItemsSource = depList.ItemsSource;
            // Multiple writes to the combo-box tabs, and the editor mirrors the list results.
            if (type == dlgExternalEditor.Results.Multiple)
            {
                if (langType == "ps")
                {
                    PS_txtScript.Text = dEditor.EditorContent;
                    this.PS_btnTestScript_Click(null, null);
                    dEditor.CallComboTestControl(CB_lbxPS);
                }
                else
                if (langType == "wmi")
                {
                    CB_txtWMIQuery.Text = dEditor.EditorContent;
                    this.CB_btnTestWMIQuery_Click(null, null);
                    dEditor.CallComboTestControl(CB_lbxWMI);
                }
                else
                if (langType == "ssh")
                {
                    CB_txtSSHQuery.Text = dEditor.EditorContent;
                    this.CB_ExecuteSSHQuery(null, null);
                    dEditor.CallComboTestControl(CB_lbxSSH);
                }
            }
            else
            if (type == dlgExternalEditor.Results.Single)
            {
                if (langType == "ps")
                {
                    ATB_txtScript.Text = dEditor.EditorContent;
                    this.ATB_btnTestScript_Click(null, null);
                    dEditor.CallTextTestControl(ATB_txtResult);
                }
                else
                if (langType == "wmi")
                {
                    ATB_txtWMIQuery.Text = dEditor.EditorContent;
                    this.ATB_btnTestWMIQuery_Click(null, null);
                    dEditor.CallTextTestControl(ATB_txtWMIResult);
                }
                else
                if (langType == "ssh")
                {
                    ATB_txtSSHQuery.Text = dEditor.EditorContent;
                    this.ATB_btnTestSSHQuery_Click(null, null);
                    dEditor.CallTextTestControl(ATB_txtSSHResult);
                }
            }
            else
            if (type == dlgExternalEditor.Results.Grid)
            {
                if (langType == "ps")
                {
                    gridPS_txtScript.Text = dEditor.EditorContent;
                    this.gridPS_btnTestScript_Click(null, null);
                    dEditor.CallGridControl(gridResultsPS);
                }
                else
                if (langType == "wmi")
                {
                    gridCB_txtWMIQuery.Text = dEditor.EditorContent;
                    this.gridCB_btnTestWMIQuery_Click(null, null);
                    dEditor.CallGridControl(gridResultsWMI);
                }
                else
                if (langType == "ssh")
                {
                    gridCB_txtSSHQuery.Text = dEditor.EditorContent;
                    this.gridCB_ExecuteSSHQuery(null, null);
                    dEditor.CallGridControl(gridResultsSSH);
                }
            }
            else
            if (type == dlgExternalEditor.Results.ADUS)
            {
                if (langType == "ps")
                {
                    ADUS_txtScript.Text = dEditor.EditorContent;
                    this.btnPreviewPS_Click(null, null);
                    dEditor.CallComboTestControl(lstPreviewPS);
                }
                else
                if (langType == "wmi")
                {
                    ADUS_txtScriptWMI.Text = dEditor.EditorContent;
                    this.btnPreviewWMI_Click(null, null);
                    dEditor.CallComboTestControl(lstPreviewWMI);
                }
                else
                if (langType == "ssh")
                {
                    ADUS_txtScriptSSH.Text = dEditor.EditorContent;
                    this.btnPreviewSSH_Click(null, null);
                    dEditor.CallComboTestControl(lstPreviewSSH);
                }
            }
            else
             if (type == dlgExternalEditor.Results.Preselection)
            {
                if (langType == "ps")
                {
                    Preselect_txtScript.Text = dEditor.EditorContent;
                    this.btnPreviewPSPreselect_Click(null, null);
                    dEditor.CallComboTestControl(lstPreviewPSPreselect);
                }
                else
                if (langType == "wmi")
                {
                    Preselect_txtScriptWMI.Text = dEditor.EditorContent;
                    this.btnPreviewWMIPreselect_Click(null, null);
                    dEditor.CallComboTestControl(lstPreviewWMIPreselect);
                }
                else
                if (langType == "ssh")
                {
                    Preselect_txtScriptSSH.Text = dEditor.EditorContent;
                    this.btnPreviewSSHPreselect_Click(null, null);
                    dEditor.CallComboTestControl(lstPreviewSSHPreselect);
                }
            }
        }

        /// <summary>
        /// The PowerShell combo editor uses the Multiple result type, so test runs fill CB_lbxPS.
        /// </summary>
        private void btnEditor_Click(object sender, RoutedEventArgs e)
        {
            DisplaySourceEditor("POWERSHELL Editor", PS_txtScript, "ps", dlgExternalEditor.Results.Multiple);
        }       
    }
   
}
