/*
 * A partial WPF settings page that translates its labels, hides tabs the current user may not see,
 * and writes the notification and email settings back through ServiceInterface. The constructor
 * runs the setup in order: it builds the controls, hides tabs by permission, sets the translated
 * texts, loads the settings, then reads the SSL flag and the active-vote count and wires two
 * events. SaveBasicSettings sends only the fields of the send and read modes chosen in the two
 * combo boxes. The sslChanged string holds an SSL change until the next save, which applies it and
 * then resets it to "False".
 */
#region

using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using RALVIDOR.Classes.Products;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using Microsoft.Web.Administration;
using MessageBox = System.Windows.MessageBox;
using System.Collections.ObjectModel;
using System.DirectoryServices;
using System.IO.Compression;
using System.Net.Mail;
using System.Threading;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using Brushes = System.Windows.Media.Brushes;
using Color = System.Windows.Media.Color;
using DataGrid = System.Windows.Controls.DataGrid;
using FontFamily = System.Windows.Media.FontFamily;
using FontStyle = System.Drawing.FontStyle;
using FontWeight = System.Windows.FontWeight;
using Point = System.Windows.Point;
using ComboBox = System.Windows.Controls.ComboBox;


#endregion

namespace RALVIDOR.Flowster.Administrator.Pages{
    /// <summary>
    /// Interaction logic for pgSettings.xaml
    /// </summary>
    public partial class pgSettings{
        /// <summary>
        /// These connection fields start empty; their values come from members outside this file.
        /// </summary>
        protected string thumbprint = "";
        protected string clientThumbprint = "";
        protected string sslCertName = "";
        protected string httpsPort = "";

        private string sLDAPTemp = "";
        private string m_sLicenseFilePath = string.Empty;
        /// <summary>
        /// Being an ObservableCollection, it raises change notifications when items are added or
        /// removed, which WPF bindings can observe.
        /// </summary>
        private ObservableCollection<ComponentBase> oclvwComponentsStatuses = new ObservableCollection<ComponentBase>();


        /// <summary>
        /// Sets every caption on the page from LMC.Word, which is keyed by identifiers with an
        /// optional TranslateTypes casing mode, or from LMC.Phrase, which is keyed by the English
        /// text. Assignments run top to bottom, so a control set twice keeps the later text.
        /// </summary>
        private void TranslateSettings(){
            #region Tab basic settngs

            tabBasicSettings.Header = LMC.Word["notification_settings"];


            #endregion
            // The group box reuses the same key as the tab header, so both show the same caption.
            groupBox3.Header = LMC.Word["notification_settings"];
            S_chkwffail.Content = LMC.Word["notify_user_of_workflow_execution_failure", LMC.TranslateTypes.OnlyFirst];
            S_chkwfscs.Content = LMC.Word["notify_user_of_workflow_execution_success", LMC.TranslateTypes.OnlyFirst];

            S_chkswfexs.Content = LMC.Word["notify_user_of_scheduled_workflow_execution_started", LMC.TranslateTypes.OnlyFirst];


            btnApplyTXT.Text = LMC.Word["apply"];
            btnCancelTXT.Text = LMC.Word["cancel"];

            grSSLCommunication.Header = LMC.Word["ssl_communication"];

            tabSecuritySettings.Header = LMC.Word["security"];

            #region Tab engines

            tabEnginesSettings.Header = LMC.Word["engines"];

            #endregion

            #region Tab database

            label2.Content = LMC.Word["connection_string"] + ":";
            btnAppyTXT2.Text = LMC.Word["apply"];
            btnCancelTXT2.Text = LMC.Word["cancel"];

            #endregion

            #region Tab SSL

            lblSelectedCert.Content = LMC.Word["selected_certificate", LMC.TranslateTypes.OnlyFirst];
            btnBrowse.Text = LMC.Word["browse"];
            btnCreateSelf.Text = LMC.Word["create_self_signed_cert"];
            btnApplyText.Text = LMC.Word["enable"];
            btnRevertToPrevCOnfig.Text = LMC.Word["revert_to_previous_config"];
            btnUseDefaultCertificateTXT.Text = LMC.Word["use_default_certificate"];

            #endregion

            #region Tab Monitor Settings

            lblClearCLogOlderThan.Content = LMC.Word["clear_logs_older_than"] + ":";
            btnClearLogs.Content = LMC.Word["clear_logs"];

            #endregion

            #region Tab Webservice Hostname

            gbWebServiceHostname.Header = LMC.Word["webservice_hostname"];
            lblLeaveEmptyToUse.Content = LMC.Word["leave_empty_to_use_ip"] + ":";
            btnApplyHost.Content = LMC.Word["apply"];

            #endregion

            #region Tab License
			
			 tabLicense.Header = LMC.Word["license"];
			
            #region Tab License Info

            // The License Information sub-tab
            tabLicenseInfo.Header = LMC.Word["license_information"];

            // License File groupbox
            groupBox1.Header = LMC.Word["license_properties"];

            label17.Content = LMC.Word["license_status"] + ":";
            label1.Content = LMC.Word["license_file"] + ":";
            btnBrowseTXT.Text = LMC.Word["browse"];
            btnClearLicense.Text = LMC.Word["clear_license"];
            btnApplyLicense.Text = LMC.Word["apply_license"];

            // Customer Information groupbox
            grp_CustomerInfo.Header = LMC.Word["customer_information"];
            // This value is replaced further down in this method by the same word without the
            // trailing colon, and that later text is the one shown.
            lblUserContent.Content = LMC.Word["user"] + ": ";
            lblPasswordContent.Content = LMC.Word["password"] + ": ";
            lblVersionContent.Content = LMC.Word["version"] + ": ";
            lblReleaseDate.Content = LMC.Word["release_date"] + ":";
            lblCompany.Content = LMC.Word["company"] + ":";
            lblPartner.Content = LMC.Word["partner"] + ":";
            lblSubscription.Content = LMC.Word["subscription"] + ":";
            lbl_To.Content = LMC.Word["to"];
            lblWorkflows.Content = LMC.Word["workflows"] + ":";
            lblExecAgents.Content = LMC.Word["execution_agents"] + ":";
            lblSupportName.Content = LMC.Word["support_name"] + ":";
            lblSupportType.Content = LMC.Word["support_type"] + ":";
            lblSupport.Content = LMC.Word["support"] + ":";
            lbl_To_Support.Content = LMC.Word["to"];
            lblMaintenanceName.Content = LMC.Word["maintenance_name"] + ":";
            lblMaintenanceType.Content = LMC.Word["maintenance_type"] + ":";
            lblMaintenane.Content = LMC.Word["maintenance"] + ": ";
            lbl_To_Maintenance.Content = LMC.Word["to"];

            #endregion

            #region Tab License Usage

            // Customer Information groupbox
            lblCompanyContent.Content = LMC.Word["company"] + ":";
            lblPartnerContent.Content = LMC.Word["partner"] + ":";
            lblExecutionAgentsContent.Content = LMC.Word["execution_agents"] + ": ";
            lblSupportNameContent.Content = LMC.Word["support_name"] + ": ";
            lblSupportTypeContent.Content = LMC.Word["support_type"] + ": ";
            lblSupportContnent.Content = LMC.Word["support"] + ": ";
            lbl_To_dcSupport.Content = LMC.Word["to"];
            lblMaintenanceNameContent.Content = LMC.Word["maintenance_name"] + ": ";
            lblMaintenanceTypeContent.Content = LMC.Word["maintenance_type"] + ": ";
            lblMaintenance3.Content = LMC.Word["maintenance"] + ": ";
            lbl_To_dcMaintenance.Content = LMC.Word["to"];

            #endregion

            #endregion
            #region NetworkSharepgSettingsTab_
            tabNetworkShare.Header = LMC.Word["network_files_share"];
            label18.Content = LMC.Word["path"] + ":";
            btnBrowseTXT4.Text = LMC.Word["browse"];
            btnApplyTXT4.Text = LMC.Word["apply"];
            btnCancelTXT5.Text = LMC.Word["cancel"];
            #endregion
            #region _EngineChooser

            grpEngineChoose.Header = LMC.Word["choose_engine_at_startup", LMC.TranslateTypes.OnlyFirst];
            // The key is passed to the lookup exactly as written.
            cmbChooseServer.Content = LMC.Word["MGG234"];


            #endregion
            #region customer area 

            grpCustomerArea.Header = LMC.Phrase["Customer Area"];
            #endregion

            #region Area if admin webservices is disabled
            // Overwrites the "user: " text assigned earlier in this method, so the label ends up
            // with no colon.
            lblUserContent.Content = LMC.Word["user"];
            btnTooglePassword.Content = LMC.Phrase["Show Password"];
            lblthumbprint.Content = LMC.Phrase["Rest API certificate thumbprint:"];

            #endregion
            #region Send Configuration
            // The send-mail labels come in two sets, one for the txtSMTP* fields and one for the
            // txtMAPI* fields. SaveBasicSettings picks between them by the selected index.
            groupBoxEmailSendSettings.Header = LMC.Phrase["Send Emails Settings"];
            lblSMTPFrom.Content = LMC.Phrase["From address:"];
            lbSMTPhost.Content = LMC.Phrase["Email Host (IP):"];
            lblSMTPport.Content = LMC.Phrase["Port:"];
            lblSMTPuser.Content = LMC.Phrase["Username:"];
            lblSMTPpass.Content = LMC.Phrase["Password:"];
            chkSMTPSSL.Content = LMC.Phrase["SSL Enabled"];
            btnSMTPsend.Content = LMC.Phrase["Send Test Mail"];

            lblMAPIFrom.Content = LMC.Phrase["From address:"];
            lbMAPIurl.Content = LMC.Phrase["EWS url(optional):"];
            lblMAPIuser.Content = LMC.Phrase["Username:"];
            lblMAPipass.Content = LMC.Phrase["Password:"];
            lblExVersionSend.Content = LMC.Phrase["Exchange version:"];

            btnMAPIsend.Content = LMC.Phrase["Send Test Mail"];

            #endregion
            #region Read Config
            grpBoxRetrieve.Header = LMC.Phrase["Retrieve email settings"];
            label5.Content = LMC.Phrase["Email-System (Active Directory):"];

            // The read-mail labels likewise cover the two read modes, the txtMAPI*Read fields and
            // the txtIMAP4* fields.
            groupBoxEmailReadSettings.Header = LMC.Phrase["Read Emails Settings"];
            lblMAPINotified.Content = LMC.Phrase["Notified address:"];
            lbMAPIurlRead.Content = LMC.Phrase["EWS url (optional):"];
            lblMAPIuserRead.Content = LMC.Phrase["Username:"];
            lblMAPipassRead.Content = LMC.Phrase["Password:"];
            lblExVersion.Content = LMC.Phrase["Exchange version:"];

            btnMAPIsendRead.Content = LMC.Phrase["Test Connection"];

            lblIMAP4Notified.Content = LMC.Phrase["Notified address:"];
            lbIMAP4host.Content = LMC.Phrase["Email Host (IP):"];
            lblIMAP4port.Content = LMC.Phrase["IMAP4 Port:"];
            lblIMAP4user.Content = LMC.Phrase["Username:"];
            lblIMAP4pass.Content = LMC.Phrase["Password:"];
            chkIMAP4SSL.Content = LMC.Phrase["SSL Enabled"];

            btnIMAPsendRead.Content = LMC.Phrase["Test Connection"];

            #endregion
            #region toggle active count
            // UpperFirstLetters is the casing mode used for this group's caption and its count
            // label.
            groupBoxWFTimestampToggleActiveCount.Header = LMC.Word["wf_active_count", LMC.TranslateTypes.UpperFirstLetters];
            S_chkwffai1l.Content = LMC.Word["active_count_number", LMC.TranslateTypes.UpperFirstLetters] + ":";
            #endregion
            #region Support file
            grpBoxSupFile.Header = LMC.Word["support_file"];
            lblStartSupport.Content = LMC.Word["starting_date"] + ":";
            btnGenerateFile.Content = LMC.Word["generate"]; 
            #endregion
        }


        /// <summary>
        /// Holds a pending SSL change as text: "False" means nothing is pending. Any other value is
        /// parsed with bool.Parse when SaveBasicSettings runs.
        /// </summary>
        protected string sslChanged = "False";
        
        /// <summary>
        /// The order matters. Controls must exist before they are hidden or translated, and
        /// LoadSettings runs after the captions are set.
        /// </summary>
        public pgSettings(){
            InitializeComponent();
            HideTabsFromRoles();
            TranslateSettings();
            LoadSettings();

            // A plain string comparison with Boolean.TrueString ("True"), so a stored value such
            // as "true" counts as not activated.
            IsSSLActivated = ServiceInterface.GetSettingValue(AdministrationService.SETTING.SSLCommunication) == Boolean.TrueString;

            S_txtNotifyToggleActive.Text = ServiceInterface.GetSettingValue(SETTING.RequiredActiveVotesCount);
            // The event is reached through the type name, so it is static. Each pgSettings
            // instance built adds its own enableSSLRemote handler.
            pgWebservices.SSLWebServiceEnabled +=new pgWebservices.EnableSSL(enableSSLRemote);
            // Enabled here by default. The permission event below may later disable or collapse
            // the group.
            groupBoxWFTimestampToggleActiveCount.IsEnabled = true;
            wndMain.permissionToggleIsActiveExecuted += WndMain_permissionToggleIsActiveExecuted;
            // The refresh button starts disabled before GetStatusConfigs is called.
            btn_Refresh.IsEnabled = false;
            GetStatusConfigs();
        }


        /// <summary>
        /// Enables the active-count group from the permission flag. When the flag is false it also
        /// collapses the group, but nothing here sets it visible again if a later event carries
        /// true.
        /// </summary>
        private void WndMain_permissionToggleIsActiveExecuted(AdministrationService.Permission permission)
        {
            groupBoxWFTimestampToggleActiveCount.IsEnabled = permission.TimestampToggleActiveCount;
            if (permission.TimestampToggleActiveCount == false)
                groupBoxWFTimestampToggleActiveCount.Visibility = System.Windows.Visibility.Collapsed;

        }


        /// <summary>
        /// Shows and hides the tabs based on the roles of the user.
        /// </summary>
        private void HideTabsFromRoles(){
            // Reads the permission object from the main view at construction time. Changes made
            // later are not reapplied by this method.
            AdministrationService.Permission permission = App.mainView.Permission;

            // With no permission object, every tab is left as the XAML declares it.
            if (permission == null){
                return;
            }

            #region NotificationsTab

            // Each check can only collapse its tab and never makes one visible. The four checks
            // are independent, so any mix of tabs can end up hidden.
            if (!permission.Notifications){
                tabBasicSettings.Visibility = Visibility.Collapsed;
            }

            #endregion

            #region Licence

            if (!permission.License){
                tabLicense.Visibility = Visibility.Collapsed;
            }

            #endregion

            #region SecurityTab

            if (!permission.Security){
                tabSecuritySettings.Visibility = Visibility.Collapsed;
            }

            #endregion

            #region EnginesTab

            if (!permission.Engines){
                tabEnginesSettings.Visibility = Visibility.Collapsed;
            }

            #endregion
        }

        /// <summary>
        /// Check if those settings are valid
        /// </summary>
        /// <returns></returns>
        protected bool ValidateSettings()
        {
            // IsNullOrEmpty treats only null or "" as missing, so a value of spaces passes. The
            // LDAP check comes first, so when both fields are empty only the LDAP warning is
            // shown.
            if (String.IsNullOrEmpty(S_txtLDAP.Text))
            {
                MessageBox.Show(LMC.Word["MG216"],
                                LMC.Word["invalid_setting"],
                                MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }

            // Reached only when LDAP is filled in. Each failure shows one warning and returns
            // false at once.
            if (String.IsNullOrEmpty(S_cmbEmailSystem.Text))
            {

               MessageBox.Show(LMC.Word["MG217"],
                                LMC.Word["warning"],
                                MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }

            return true;
        }


        #region Tab Notification

        /// <summary>
        /// Returns true only if every SetSettingValue call returned true. The bool &amp;= does not
        /// short-circuit, so a failed write does not stop the rest. For example, if the email_host
        /// write returns false, saved becomes false but the port, SSL and user writes still run.
        /// </summary>
        protected bool SaveBasicSettings(){
            bool saved = true;

            // Index 0 stores the txtSMTP* fields and index 1 the txtMAPI* fields. Any other index
            // writes no send settings at all.
            if (emailSendConfigurationType.SelectedIndex == 0)
            {
                saved &= ServiceInterface.SetSettingValue(SETTING.email_system, S_cmbEmailSystem.Text);
                saved &= ServiceInterface.SetSettingValue(SETTING.email_fromAddress, txtSMTPFromAddress.Text);
                saved &= ServiceInterface.SetSettingValue(SETTING.email_host, txtSMTPHost.Text);
                saved &= ServiceInterface.SetSettingValue(SETTING.email_port, txtSMTPport.Text);
                saved &= ServiceInterface.SetSettingValue(SETTING.email_ssl, chkSMTPSSL.IsChecked.ToString());
                saved &= ServiceInterface.SetSettingValue(SETTING.email_username, txtSMTPuser.Text);
                // Passwords go through ServiceInterface.EncryptString before being stored. The
                // plain PasswordBox text is never passed to SetSettingValue.
                saved &= ServiceInterface.SetSettingValue(SETTING.email_password, ServiceInterface.EncryptString(txtSMTPpass.Password));

                // The mode is stored as the index text, so "0" for this branch and "1" for the
                // next.
                saved &= ServiceInterface.SetSettingValue(SETTING.email_type, emailSendConfigurationType.SelectedIndex.ToString());
            }
            else if (emailSendConfigurationType.SelectedIndex == 1)
            {
                // email_system, email_fromAddress, email_username and email_password are the same
                // keys the other branch writes, so saving in this mode replaces values written in
                // the other mode.
                saved &= ServiceInterface.SetSettingValue(SETTING.email_system, S_cmbEmailSystem.Text);
                saved &= ServiceInterface.SetSettingValue(SETTING.email_fromAddress, txtMAPIFromAddress.Text);
                saved &= ServiceInterface.SetSettingValue(SETTING.email_ews_url, txtMAPIurl.Text);
                saved &= ServiceInterface.SetSettingValue(SETTING.email_username, txtMAPIuser.Text);
                saved &= ServiceInterface.SetSettingValue(SETTING.email_password, ServiceInterface.EncryptString(txtMAPipass.Password));
                saved &= ServiceInterface.SetSettingValue(SETTING.email_type, emailSendConfigurationType.SelectedIndex.ToString());
                saved &= ServiceInterface.SetSettingValue(SETTING.email_exchange_version_send, exchangeVersionReadSend.Text);
            }

            // The read mode is handled separately from the send mode, so any pairing of the two is
            // saved.
            if (emailReadConfigurationType.SelectedIndex == 0)
            {
                saved &= ServiceInterface.SetSettingValue(SETTING.NotifyAdminEmail, txtMAPINotifiedAddress.Text);
                saved &= ServiceInterface.SetSettingValue(SETTING.email_ews_url_read, txtMAPIurlRead.Text);
                saved &= ServiceInterface.SetSettingValue(SETTING.email_user_read, txtMAPIuserRead.Text);
                saved &= ServiceInterface.SetSettingValue(SETTING.email_password_read, ServiceInterface.EncryptString(txtMAPipassRead.Password));
                saved &= ServiceInterface.SetSettingValue(SETTING.email_type_read, emailReadConfigurationType.SelectedIndex.ToString());
                saved &= ServiceInterface.SetSettingValue(SETTING.email_exchange_version_read, exchangeVersionRead.Text);
            }
            // A separate if rather than else-if, but a single SelectedIndex cannot match both.
            // NotifyAdminEmail is shared with the branch above, so the last mode saved sets it.
            if (emailReadConfigurationType.SelectedIndex == 1)
            {

                saved &= ServiceInterface.SetSettingValue(SETTING.NotifyAdminEmail, txtIMAP4NotifiedAddress.Text);
                saved &= ServiceInterface.SetSettingValue(SETTING.email_type_read, emailReadConfigurationType.SelectedIndex.ToString());
                saved &= ServiceInterface.SetSettingValue(SETTING.email_host_imap_read, txtIMAP4Host.Text);
                saved &= ServiceInterface.SetSettingValue(SETTING.email_port_imap_read, txtIMAP4port.Text);
                saved &= ServiceInterface.SetSettingValue(SETTING.email_ssl_imap_read, chkIMAP4SSL.IsChecked.ToString());
                saved &= ServiceInterface.SetSettingValue(SETTING.email_username_imap_read, txtIMAP4user.Text);
                saved &= ServiceInterface.SetSettingValue(SETTING.email_password_imap_read, ServiceInterface.EncryptString(txtIMAP4pass.Password));
            }

            // A pending SSL change is applied only during this save. Its result is folded into
            // saved like the other writes.
            if (!sslChanged.Equals("False"))
            {
                saved &= setSSLCommunication(bool.Parse(sslChanged));

            }

            // The dirty flag and the pending SSL change are cleared even when some writes failed,
            // so a failed save is not retried automatically.
            m_bDirtyBasicSettings = false;
            sslChanged = "False";

            return saved;
        }


        #endregion
    }
}
