/*
 * Moves stored administration settings between the settings service and the controls of a WPF
 * settings page, in both directions. Page_Loaded calls InitializeTabs, which runs LoadSettings
 * (basic, SQL and log-clearing loaders plus the logout option) and then DisplayLicense before
 * clearing every dirty flag and sslChanged. Change handlers only set m_bDirtyBasicSettings. Apply
 * buttons check the input and write values back with ServiceInterface.SetSettingValue, and cancel
 * buttons reload from the service. The SSL loader keeps its thumbprint, port, certificate name and
 * client certificate in page fields so they outlast the load, and IsPortAvailable checks a port
 * against the machine's current TCP listeners and connections.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using System.Security.Cryptography.X509Certificates;
using RALVIDOR.Flowster.Administrator.Classes;

namespace RALVIDOR.Flowster.Administrator.Pages
{
    /// <summary>
    /// Interaction logic for pgSettings.xaml
    /// </summary>
    public partial class pgSettings
    {
        /// <summary>
        /// Fills the email, LDAP, network share, webservice host, workflow notification and SSL
        /// controls from the stored settings. Filling a text box raises its change handler, which
        /// sets m_bDirtyBasicSettings. The flag is therefore cleared only at the end, so a fresh
        /// load is not reported as unsaved edits.
        /// </summary>
        public void LoadBasicSettings()
        {
            #region email settings

            // Clearing first keeps reloads from piling up duplicate entries, because the cancel
            // button calls this method again.
            S_cmbEmailSystem.Items.Clear();
            S_cmbEmailSystem.Items.Add("exchange");
            S_cmbEmailSystem.Items.Add("mail");
            S_cmbEmailSystem.Items.Add("email");


            var sEmailSystem = ServiceInterface.GetSettingValue(AdministrationService.SETTING.email_system);
            // IndexOf returns -1 when the stored value is not one of the three items.
            // SelectedIndex -1 then clears the selection and the raw value is written as the combo
            // text, so a stored "smtp" still shows as "smtp".
            var iSelectedIndexSystem = S_cmbEmailSystem.Items.IndexOf(sEmailSystem);
            S_cmbEmailSystem.SelectedIndex = iSelectedIndexSystem;
            if (iSelectedIndexSystem < 0)
            {
                S_cmbEmailSystem.Text = sEmailSystem;
            }



            var sSendType = ServiceInterface.GetSettingValue(AdministrationService.SETTING.email_type);
            var sReadType = ServiceInterface.GetSettingValue(AdministrationService.SETTING.email_type_read);
            // Send type "0" is SMTP and "1" is Exchange. Any other value, including an empty one,
            // falls to the last branch, which selects the first mode and leaves its fields
            // unfilled.
            if (sSendType == "0") //send smtp
            {
                // Resetting to -1 before choosing the index makes the selection change every time,
                // even when that index was already selected before a reload.
                emailSendConfigurationType.SelectedIndex = -1;
                emailSendConfigurationType.SelectedIndex = 0;
                // SMTP and Exchange read the same from-address, username and password keys, so
                // only the boxes of the active send mode are filled.
                txtSMTPFromAddress.Text = ServiceInterface.GetSettingValue(AdministrationService.SETTING.email_fromAddress);
                txtSMTPHost.Text = ServiceInterface.GetSettingValue(AdministrationService.SETTING.email_host);
                txtSMTPport.Text = ServiceInterface.GetSettingValue(AdministrationService.SETTING.email_port);
                // An empty or null setting becomes "false". Any other text goes to bool.Parse,
                // which accepts "true" or "false" in any letter case and throws on anything else.
                chkSMTPSSL.IsChecked = bool.Parse(string.IsNullOrEmpty(ServiceInterface.GetSettingValue(AdministrationService.SETTING.email_ssl)) ? "false" : ServiceInterface.GetSettingValue(AdministrationService.SETTING.email_ssl));
                txtSMTPuser.Text = ServiceInterface.GetSettingValue(AdministrationService.SETTING.email_username);
                // The password is stored encrypted and is decrypted only to fill the password box.
                txtSMTPpass.Password = ServiceInterface.DecryptString(ServiceInterface.GetSettingValue(AdministrationService.SETTING.email_password));

            }
            else if (sSendType == "1") //send exchange
            {
                emailSendConfigurationType.SelectedIndex = -1;
                emailSendConfigurationType.SelectedIndex = 1;
                txtMAPIFromAddress.Text = ServiceInterface.GetSettingValue(AdministrationService.SETTING.email_fromAddress);
                txtMAPIurl.Text = ServiceInterface.GetSettingValue(AdministrationService.SETTING.email_ews_url);
                txtMAPIuser.Text = ServiceInterface.GetSettingValue(AdministrationService.SETTING.email_username);
                txtMAPipass.Password = ServiceInterface.DecryptString(ServiceInterface.GetSettingValue(AdministrationService.SETTING.email_password));
                // Same fallback as the email system combo: an unknown version string is shown as
                // text with no item selected.
                var sEmailExchangeVersion = ServiceInterface.GetSettingValue(AdministrationService.SETTING.email_exchange_version_send);
                var iSelectedIndex = exchangeVersionReadSend.Items.IndexOf(sEmailExchangeVersion);
                exchangeVersionReadSend.SelectedIndex = iSelectedIndex;
                if (iSelectedIndex < 0)
                {
                    exchangeVersionReadSend.Text = sEmailExchangeVersion;
                }
            }
            else
            {
                emailSendConfigurationType.SelectedIndex = -1;
                emailSendConfigurationType.SelectedIndex = 0;
            }

            // The read codes differ from the send codes: here "0" means Exchange and "1" means
            // IMAP4. The admin notification address goes to whichever read panel is active.
            if (sReadType == "0") //read exchange
            {
                emailReadConfigurationType.SelectedIndex = -1;
                emailReadConfigurationType.SelectedIndex = 0;
                txtMAPINotifiedAddress.Text = ServiceInterface.GetSettingValue(AdministrationService.SETTING.NotifyAdminEmail);
                txtMAPIurlRead.Text = ServiceInterface.GetSettingValue(AdministrationService.SETTING.email_ews_url_read);
                txtMAPIuserRead.Text = ServiceInterface.GetSettingValue(AdministrationService.SETTING.email_user_read);
                txtMAPipassRead.Password = ServiceInterface.DecryptString(ServiceInterface.GetSettingValue(AdministrationService.SETTING.email_password_read));
                var sEmailExchangeVersion = ServiceInterface.GetSettingValue(AdministrationService.SETTING.email_exchange_version_read);
                var iSelectedIndex = exchangeVersionReadSend.Items.IndexOf(sEmailExchangeVersion);
                exchangeVersionRead.SelectedIndex = iSelectedIndex;
                if (iSelectedIndex < 0)
                {
                    exchangeVersionRead.Text = sEmailExchangeVersion;
                }
            }
            else if (sReadType == "1") //read imap4
            {
                emailReadConfigurationType.SelectedIndex = -1;
                emailReadConfigurationType.SelectedIndex = 1;
                txtIMAP4NotifiedAddress.Text = ServiceInterface.GetSettingValue(AdministrationService.SETTING.NotifyAdminEmail);
                txtIMAP4Host.Text = ServiceInterface.GetSettingValue(AdministrationService.SETTING.email_host_imap_read);
                txtIMAP4port.Text = ServiceInterface.GetSettingValue(AdministrationService.SETTING.email_port_imap_read);
                // Same empty-to-false rule as the SMTP SSL box.
                chkIMAP4SSL.IsChecked = bool.Parse(string.IsNullOrEmpty(ServiceInterface.GetSettingValue(AdministrationService.SETTING.email_ssl_imap_read)) ? "false" : ServiceInterface.GetSettingValue(AdministrationService.SETTING.email_ssl_imap_read));
                txtIMAP4user.Text = ServiceInterface.GetSettingValue(AdministrationService.SETTING.email_username_imap_read);
                txtIMAP4pass.Password = ServiceInterface.DecryptString(ServiceInterface.GetSettingValue(AdministrationService.SETTING.email_password_imap_read));
            }
            else
            {
                emailReadConfigurationType.SelectedIndex = -1;
                emailReadConfigurationType.SelectedIndex = 0;
            }
            #endregion

            // These three values load whatever email modes are stored.
            S_txtLDAP.Text = ServiceInterface.GetSettingValue(AdministrationService.SETTING.LDAP);
            S_txtNetworkShare.Text = ServiceInterface.GetSettingValue(AdministrationService.SETTING.NetworkShare);
            txtWebserviceHost.Text = ServiceInterface.GetSettingValue(AdministrationService.SETTING.ShowWebserviceHost);

            #region workflow notification settings
            // Only the exact lowercase "true" ticks these boxes, so a stored "True" or an empty
            // value leaves them unticked.
            if (ServiceInterface.GetSettingValue(AdministrationService.SETTING.NotifyWfSuccess) == "true")
            {
                S_chkwfscs.IsChecked = true;
            }
            else
            {
                S_chkwfscs.IsChecked = false;
            }

            if (ServiceInterface.GetSettingValue(AdministrationService.SETTING.NotifyWfFail) == "true")
            {
                S_chkwffail.IsChecked = true;
            }
            else
            {
                S_chkwffail.IsChecked = false;
            }

            if (ServiceInterface.GetSettingValue(AdministrationService.SETTING.NotifyWfSchedule) == "true")
            {
                S_chkswfexs.IsChecked = true;
            }
            else
            {
                S_chkswfexs.IsChecked = false;
            }
            #endregion
            #region ssl settings

            // Kept in fields rather than locals so the values outlive this load.
            thumbprint = ServiceInterface.GetSettingValue(AdministrationService.SETTING.SSLThumbprint);
            clientThumbprint = ServiceInterface.GetSettingValue(AdministrationService.SETTING.SSLClientThumbprint);
            httpsPort = ServiceInterface.GetSettingValue(AdministrationService.SETTING.HttpsPort);
            sslCertName = ServiceInterface.GetSettingValue(AdministrationService.SETTING.SSLCertName);
            var clientStoreNam = ServiceInterface.GetSettingValue(AdministrationService.SETTING.SSLClientStoreName);
            var clientStoreLoc = ServiceInterface.GetSettingValue(AdministrationService.SETTING.SSLClientStoreLocation);

            if (ServiceInterface.GetAPIEndpoint().ToLower().Contains("https"))
                btnEnDisRestAPISSL.Content = LMC.Phrase["Disable Rest API SSL"];
            else
                btnEnDisRestAPISSL.Content = LMC.Phrase["Enable Rest API SSL"];

            // This compares against Boolean.TrueString, which is "True" with a capital T. A stored
            // lowercase "true" counts as off here, unlike the notification flags above.
            if (ServiceInterface.GetSettingValue(AdministrationService.SETTING.SSLCommunication) == Boolean.TrueString)
            {
                this.grSSLCommunication.Header = LMC.Word["ssl_communication_on", LMC.TranslateTypes.UpperFirstLetters];
                btnApplyText.Text = LMC.Word["disable", LMC.TranslateTypes.UpperFirstLetters];
                // Cancel is available only while SSL communication is off.
                btnCancelSecurity.IsEnabled = false;
            }
            else
            {
                btnApplyText.Text = LMC.Word["enable", LMC.TranslateTypes.UpperFirstLetters];
                this.grSSLCommunication.Header = LMC.Word["ssl_communication_off", LMC.TranslateTypes.UpperFirstLetters];
                btnCancelSecurity.IsEnabled = true;
            }

            // Only the exact text "CurrentUser" picks the user store. Any other value, including
            // "currentuser", uses LocalMachine.
            if (clientStoreLoc.Equals("CurrentUser"))
            {
                clientStoreLocation = StoreLocation.CurrentUser;
            }
            else
            {
                clientStoreLocation = StoreLocation.LocalMachine;
            }

            // Each accepted name maps to the StoreName member of the same name. An empty or
            // unlisted name, such as "Disallowed", falls back to My.
            switch (clientStoreNam)
            {
                case "Root":
                    clientStoreName = StoreName.Root;
                    break;
                case "AuthRoot":
                    clientStoreName = StoreName.AuthRoot;
                    break;
                case "CertificateAuthority":
                    clientStoreName = StoreName.CertificateAuthority;
                    break;
                case "My":
                    clientStoreName = StoreName.My;
                    break;
                case "TrustedPeople":
                    clientStoreName = StoreName.TrustedPeople;
                    break;
                case "TrustedPublisher":
                    clientStoreName = StoreName.TrustedPublisher;
                    break;
                default:
                    clientStoreName = StoreName.My;
                    break;
            }

            X509Store store = new X509Store(clientStoreName, clientStoreLocation);
            // OpenExistingOnly makes the open fail rather than create a store that does not exist.
            store.Open(OpenFlags.OpenExistingOnly);

            // Passing false for validOnly also returns expired or untrusted certificates, so any
            // certificate with the stored thumbprint is found.
            X509Certificate2Collection collection = store.Certificates.Find(
              X509FindType.FindByThumbprint, clientThumbprint, false);

            // When nothing matches, clientCertificate keeps whatever it held before. It is not
            // cleared on reload.
            if (collection.Count > 0)
            {
                clientCertificate = collection[0];
            }
            // The store is closed once the search is done. The certificate taken from the
            // collection stays with the field.
            store.Close();

            s_txtHttpsPort.Text = httpsPort;

            // With no stored name, the label keeps its previous content.
            if (sslCertName != "")
            {
                lblSelectedCertName.Content = sslCertName;
            }
            #endregion
            // Cleared here because filling the controls above fired the change handlers that set
            // it.
            m_bDirtyBasicSettings = false;

            sslChanged = "False";

            // The button text is used as the SSL state: the certificate, port and
            // default-certificate controls can be edited only while the button offers "enable",
            // that is, while SSL is off. The comparison uses the same translated lookup that set
            // the text.
            if (btnApplyText.Text != LMC.Word["disable", LMC.TranslateTypes.UpperFirstLetters])
            {
                btnClientCert.IsEnabled = true;
                s_txtHttpsPort.IsEnabled = true;
                btnUseDefaultCertificate.IsEnabled = true;
            }
            else
            {
                btnClientCert.IsEnabled = false;
                s_txtHttpsPort.IsEnabled = false;
                btnUseDefaultCertificate.IsEnabled = false;
            }
        }

        /// <summary>
        /// No SQL controls are filled here. The method only clears the SQL dirty flag.
        /// </summary>
        protected void LoadSQLSettings()
        {
            m_bDirtySQL = false;
        }

        /// <summary>
        /// Runs the basic, SQL and log-clearing loaders in that order, then sets the logout option.
        /// Only the exact lowercase "true" ticks that box.
        /// </summary>
        protected void LoadSettings()
        {
            LoadBasicSettings();
            LoadSQLSettings();
            LoadLogClearing();
            if (ServiceInterface.GetSettingValue(AdministrationService.SETTING.hideLogout) == "true")
            {
                hideLogout.IsChecked = true;
            }
            else
            {
                hideLogout.IsChecked = false;
            }
        }

        /// <summary>
        /// When clearing is on, options "1" to "4" tick the matching radio button and any other
        /// option leaves the buttons as they are. The stored value must be an integer string,
        /// because int.Parse throws otherwise; for example, "45" sets the slider to 45.0. When
        /// clearing is off, the controls show option 1 and 30.
        /// </summary>
        public void LoadLogClearing()
        {
            if (ServiceInterface.GetSettingValue(AdministrationService.SETTING.clearLogs) == "true")
            {
                clearLogs.IsChecked = true;
                var sOption = ServiceInterface.GetSettingValue(AdministrationService.SETTING.xOptionLogs);
                if (sOption == "1")
                    clearLogso1.IsChecked = true;
                else if (sOption == "2")
                    clearLogso2.IsChecked = true;
                else if (sOption == "3")
                    clearLogso3.IsChecked = true;
                else if (sOption == "4")
                    clearLogso4.IsChecked = true;
                var sValue = ServiceInterface.GetSettingValue(AdministrationService.SETTING.xValueLogs);
                logsxValue.Value = (Double)int.Parse(sValue);
            }
            else
            {
                clearLogs.IsChecked = false;
                clearLogso1.IsChecked = true;
                logsxValue.Value = (Double)30;
            }
        }

        /// <summary>
        /// Each ticked option writes xOptionLogs in turn, so if several were ticked the last one (4
        /// over 1) would be stored. If none is ticked, the stored option stays unchanged. Turning
        /// clearing off writes only clearLogs and keeps the old option and value. The confirmation
        /// appears whatever SetSettingValue returned.
        /// </summary>
        void ButtonLogs_Click(object sender, RoutedEventArgs e)
        {
            if (clearLogs.IsChecked == true)
            {
                ServiceInterface.SetSettingValue(AdministrationService.SETTING.clearLogs, "true");
                if (clearLogso1.IsChecked == true)
                    ServiceInterface.SetSettingValue(AdministrationService.SETTING.xOptionLogs, "1");
                if (clearLogso2.IsChecked == true)
                    ServiceInterface.SetSettingValue(AdministrationService.SETTING.xOptionLogs, "2");
                if (clearLogso3.IsChecked == true)
                    ServiceInterface.SetSettingValue(AdministrationService.SETTING.xOptionLogs, "3");
                if (clearLogso4.IsChecked == true)
                    ServiceInterface.SetSettingValue(AdministrationService.SETTING.xOptionLogs, "4");
                // The slider's Double is stored through ToString, so 30.0 is written as "30".
                ServiceInterface.SetSettingValue(AdministrationService.SETTING.xValueLogs, logsxValue.Value.ToString());
            }
            else
            {
                ServiceInterface.SetSettingValue(AdministrationService.SETTING.clearLogs, "false");
            }
            MessageBox.Show(LMC.Phrase["Automatic Log clear options were modified!"], LMC.Word["info", LMC.TranslateTypes.UpperFirstLetters], System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
        }

        /// <summary>
        /// The flags are cleared again after DisplayLicense so that nothing the loads or the
        /// license display triggered is taken for pending edits.
        /// </summary>
        protected void InitializeTabs()
        {
            LoadSettings();
            DisplayLicense();

            m_bDirtyBasicSettings = false;
            m_bDirtyGroups = false;
            m_bDirtySQL = false;
            sslChanged = "False";
        }

        public Dictionary<DateTime, int> trafficLog { get; set; }

        /// <summary>
        /// Applies the theme before filling the tabs. On screens 1000 pixels tall or less, the
        /// license and data-centre groups start collapsed. The engine-choice box is set only for
        /// the exact strings "false" and "true"; any other value leaves it untouched.
        /// </summary>
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
            Logger.TraceEvent(System.Diagnostics.TraceEventType.Information, 11111, "pgSettings::Page_Loaded() - Start");
            InitializeTabs();
            Logger.TraceEvent(System.Diagnostics.TraceEventType.Information, 11111, "pgSettings::Page_Loaded() - Finished initializing tabs.");
            if (SystemParameters.PrimaryScreenHeight <= 1000)
            {
                grp_LicenseType.IsExpanded = false;
                grp_DatacoreDCenter.IsExpanded = false;
            }
            if (Properties.Settings.Default.ChooseEngineStartup == "false")
            {
                cmbChooseServer.IsChecked = false;
            }
            else if (Properties.Settings.Default.ChooseEngineStartup == "true")
            {
                cmbChooseServer.IsChecked = true;
            }
        }

        /// <summary>
        /// The enum value is used directly as the tab index, so the enum order must match the order
        /// of the tabs.
        /// </summary>
        public void SetPage(PGSETTINGS_TAB tab)
        {
            this.tabctrlSettings.SelectedIndex = Convert.ToInt32(tab);
        }


        /// <summary>
        /// Returns a snapshot taken at call time, and only TCP is checked. The port can still be
        /// taken between this check and its use.
        /// </summary>
        public bool IsPortAvailable(int port)
        {
            bool isAvailable = true;

            // Evaluate current system tcp connections. This is the same information provided
            // by the netstat command line application, just in .Net strongly-typed object
            // form.  We will look through the list, and if our port we would like to use
            // in our TcpClient is occupied, we will set isAvailable to false.
            IPGlobalProperties ipGlobalProperties =
                IPGlobalProperties.GetIPGlobalProperties();
            TcpConnectionInformation[] tcpConnInfoArray =
                ipGlobalProperties.GetActiveTcpConnections();

            // Listeners are checked separately because a port that is bound but has no connection
            // yet appears only in this list.
            IPEndPoint[] tcpListenerArray = ipGlobalProperties.GetActiveTcpListeners();
            foreach (IPEndPoint tcpListener in tcpListenerArray)
            {
                if (tcpListener.Port == port)
                {
                    isAvailable = false;
                    break;
                }
            }


            // This loop runs even after a listener match; it can only confirm false, never turn
            // the result back to true.
            foreach (TcpConnectionInformation tcpi in tcpConnInfoArray)
            {
                if (tcpi.LocalEndPoint.Port == port)
                {
                    isAvailable = false;
                    break;
                }
            }

            return isAvailable;
        }

        #region basic settings
        /// <summary>
        /// These handlers only mark the basic settings as changed. Nothing is saved until Apply.
        /// </summary>
        private void S_txtNotifyAdminEmail_TextChanged(object sender, TextChangedEventArgs e)
        {
            m_bDirtyBasicSettings = true;
        }

        private void S_txtEmailAccount_TextChanged(object sender, TextChangedEventArgs e)
        {
            m_bDirtyBasicSettings = true;
        }

        private void S_cmbEmailSystem_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_bDirtyBasicSettings = true;


        }

        private void S_chkSSL_Checked(object sender, RoutedEventArgs e)
        {
            m_bDirtyBasicSettings = true;
        }

        private void S_chkSSL_Unchecked(object sender, RoutedEventArgs e)
        {
            m_bDirtyBasicSettings = true;
        }

        private void S_txtEmailUser_TextChanged(object sender, TextChangedEventArgs e)
        {
            m_bDirtyBasicSettings = true;
        }

        private void S_txtEmailPass_PasswordChanged(object sender, RoutedEventArgs e)
        {
            m_bDirtyBasicSettings = true;
        }

        private void btnApplyBasic_Click(object sender, RoutedEventArgs e)
        {
            if (!String.IsNullOrEmpty(txtMAPINotifiedAddress.Text) && !System.Text.RegularExpressions.Regex.IsMatch(txtMAPINotifiedAddress.Text, @"^([0-9a-zA-Z]([-\.\w]*[0-9a-zA-Z])*@([0-9a-zA-Z][-\w]*[0-9a-zA-Z]\.)+[a-zA-Z]{2,9})$"))
            {
                MessageBox.Show(LMC.Word["MG220", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
                txtMAPINotifiedAddress.Focus();
                txtMAPINotifiedAddress.SelectAll();
                return;
            }

            if (!String.IsNullOrEmpty(txtSMTPFromAddress.Text) && !System.Text.RegularExpressions.Regex.IsMatch(txtSMTPFromAddress.Text, @"^([0-9a-zA-Z]([-\.\w]*[0-9a-zA-Z])*@([0-9a-zA-Z][-\w]*[0-9a-zA-Z]\.)+[a-zA-Z]{2,9})$"))
            {
                MessageBox.Show(LMC.Phrase["Address cannot be empty."], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
                txtSMTPFromAddress.Focus();
                txtSMTPFromAddress.SelectAll();
                return;
            }
            if (!String.IsNullOrEmpty(txtMAPIFromAddress.Text) && !System.Text.RegularExpressions.Regex.IsMatch(txtMAPIFromAddress.Text, @"^([0-9a-zA-Z]([-\.\w]*[0-9a-zA-Z])*@([0-9a-zA-Z][-\w]*[0-9a-zA-Z]\.)+[a-zA-Z]{2,9})$"))
            {
                MessageBox.Show(LMC.Phrase["Address cannot be empty."], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
                txtMAPIFromAddress.Focus();
                txtMAPIFromAddress.SelectAll();
                return;
            }

            #region notify fail
            // The three notification flags are written before SaveBasicSettings runs, so they are
            // stored even when that save reports failure.
            if (S_chkwffail.IsChecked == true)
            {
                ServiceInterface.SetSettingValue(AdministrationService.SETTING.NotifyWfFail, "true");
            }
            else
            {
                ServiceInterface.SetSettingValue(AdministrationService.SETTING.NotifyWfFail, "false");
            }
            #endregion

            #region notify success
            if (S_chkwfscs.IsChecked == true)
            {
                ServiceInterface.SetSettingValue(AdministrationService.SETTING.NotifyWfSuccess, "true");
            }
            else
            {
                ServiceInterface.SetSettingValue(AdministrationService.SETTING.NotifyWfSuccess, "false");
            }
            #endregion

            #region notify schedule success
            if (S_chkswfexs.IsChecked == true)
            {
                ServiceInterface.SetSettingValue(AdministrationService.SETTING.NotifyWfSchedule, "true");
            }
            else
            {
                ServiceInterface.SetSettingValue(AdministrationService.SETTING.NotifyWfSchedule, "false");
            }
            #endregion

            // The success or failure message depends only on the value SaveBasicSettings returns.
            if (SaveBasicSettings())
            {
                MessageBox.Show(LMC.Word["MG222", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["success", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else
            {
                MessageBox.Show(LMC.Word["MG223", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["failed", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Asterisk);

            }
        }

        /// <summary>
        /// Reloads every basic and SSL control from storage, dropping unsaved edits and clearing
        /// the dirty flag.
        /// </summary>
        private void btnCancelBasic_Click(object sender, RoutedEventArgs e)
        {
            LoadBasicSettings();
        }
        #endregion

        #region LDAP
        private void S_txtLDAP_TextChanged(object sender, TextChangedEventArgs e)
        {
            m_bDirtyBasicSettings = true;
        }

        /// <summary>
        /// Reloads only the LDAP box. Its TextChanged handler then sets the basic dirty flag again.
        /// </summary>
        private void btnCancelLDAP_Click(object sender, RoutedEventArgs e)
        {
            S_txtLDAP.Text = ServiceInterface.GetSettingValue(AdministrationService.SETTING.LDAP);
        }

        private void btnApplyLDAP_Click(object sender, RoutedEventArgs e)
        {
            if (ServiceInterface.SetSettingValue(AdministrationService.SETTING.LDAP, S_txtLDAP.Text.ToLower().Replace("ldap", "LDAP")))
            {
                MessageBox.Show(LMC.Word["MG222", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["success", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else
            {
                MessageBox.Show(LMC.Word["MG223", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["failed", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// Remembers the text when the box gains focus, so LostFocus can put it back.
        /// </summary>
        private void S_txtLDAP_GotFocus(object sender, RoutedEventArgs e)
        {
            sLDAPTemp = S_txtLDAP.Text;
        }

        /// <summary>
        /// Leaving the box empty shows an error and restores the text held when focus arrived.
        /// </summary>
        private void S_txtLDAP_LostFocus(object sender, RoutedEventArgs e)
        {
            if (String.IsNullOrEmpty(S_txtLDAP.Text))
            {
                MessageBox.Show(LMC.Word["MG224", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
                S_txtLDAP.Text = sLDAPTemp;
            }
        }
        #endregion
    }
}
