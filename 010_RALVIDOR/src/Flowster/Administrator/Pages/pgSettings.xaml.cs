using System.ComponentModel;
using System.IO.Compression;
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using System.Windows.Controls;
using System.Drawing.Imaging;
using System.ServiceModel;
using System.Activities.Statements;

using System.Security;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Security.Cryptography;

using Microsoft.Win32;
using Microsoft.Exchange.WebServices.Data;

using Microsoft.VisualBasic;


using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using MahApps.Metro.Native;

using RALVIDOR.Flowster.Administrator.Dialogs;

using System.Activities;
using System.Activities.Debugger;
using System.Activities.XamlIntegration;
using System.Activities.Core.Presentation;
using System.Activities.Presentation;
using System.Activities.Presentation.Debug;



namespace RALVIDOR.Flowster.Administrator.Pages
{
    /// <summary>
    /// Interaction logic for pgSettings.xaml
    /// </summary>
    public partial class pgSettings : Page
    {
        /// <summary>
        /// These dirty flags all start false and only become true when something sets them.
        /// </summary>
        protected bool m_bDirtyBasicSettings = false;
        protected bool m_bDirtyGroups = false;
        protected bool m_bDirtySQL = false;

        /// <summary>
        /// SSL staff
        /// </summary>
        /// 
        protected StoreName serviceStoreName = StoreName.My;
        /// <summary>
        /// The service certificate is looked up in the personal store of the local computer by
        /// default. This is the machine-wide store, not the current user's store, so changing its
        /// contents needs rights over that store.
        /// </summary>
        protected StoreLocation serviceStoreLocation = StoreLocation.LocalMachine;
        protected StoreName clientStoreName = StoreName.My;
        /// <summary>
        /// The client certificate defaults to the same store and location as the service
        /// certificate, so both searches cover one store unless one of these is changed.
        /// </summary>
        protected StoreLocation clientStoreLocation = StoreLocation.LocalMachine;
        /// <summary>
        /// Both certificates stay null until one is chosen, so any code that reads them must handle
        /// null.
        /// </summary>
        protected X509Certificate2 serviceCertificate = null;
        protected X509Certificate2 clientCertificate = null;

        public RALVIDOR.Flowster.Administrator.Dialogs.dlgCertificateSelection dlgCert = null;
        /// <summary>
        /// This is static, so the value is shared by every instance of this page rather than held
        /// per page. It starts as false.
        /// </summary>
        public static bool IsSSLActivated { get; set; }

        /// <summary>
        /// These private flags start false and the dialog starts null. Code that reads them before
        /// they are assigned sees those defaults.
        /// </summary>
        private bool badPort = false;
        private bool WaitFor_Input = false;
        // dialog stands in the piece Bramelia/Administrator/Pages/pgSettings.xaml.cs.
        private bool result = false;

        /// <summary>
        /// The control fields below have no initializers, so each one is null until it is assigned.
        /// Code that runs before the controls exist must not use them.
        /// </summary>
        internal MetroTabControl tabctrlSettings;
        internal TabItem tabBasicSettings;
        internal GroupBox groupBoxEmailSendSettings;
        internal ComboBox emailSendConfigurationType;
        internal Grid gridSMTP;
        internal Label lblSMTPFrom;
        internal TextBox txtSMTPFromAddress;
        internal Label lbSMTPhost;
        internal TextBox txtSMTPHost;
        internal Label lblSMTPport;
        /// <summary>
        /// The port is held as free text, so it must be parsed and checked against the TCP range 1
        /// to 65535 before use.
        /// </summary>
        internal TextBox txtSMTPport;
        internal Label lblSMTPuser;
        internal TextBox txtSMTPuser;
        internal Label lblSMTPpass;
        /// <summary>
        /// The Password of a PasswordBox is not a dependency property, so it cannot be data-bound.
        /// It has to be read from the control and written to the control directly.
        /// </summary>
        internal PasswordBox txtSMTPpass;
        internal CheckBox chkSMTPSSL;
        internal Button btnSMTPsend;
        internal Button hlpSMTP;
        internal Grid gridMAPI;
        internal Label lblMAPIFrom;
        internal TextBox txtMAPIFromAddress;
        internal Label lbMAPIurl;
        internal TextBox txtMAPIurl;
        internal Label lblMAPIuser;
        internal TextBox txtMAPIuser;
        internal Label lblMAPipass;
        internal PasswordBox txtMAPipass;
        internal Label lblExVersionSend;
        internal ComboBox exchangeVersionReadSend;
        internal Button btnMAPIsend;
        internal Button hlpMAPI;
        internal GroupBox grpBoxRetrieve;
        internal Grid gridEmailSystem;
        internal Label label5;
        internal ComboBox S_cmbEmailSystem;
        internal Button btnHelpADemail;
        internal GroupBox groupBoxEmailReadSettings;
        internal ComboBox emailReadConfigurationType;
        internal Grid gridMAPIRead;
        internal Label lblMAPINotified;
        internal TextBox txtMAPINotifiedAddress;
        internal Label lbMAPIurlRead;
        internal TextBox txtMAPIurlRead;
        internal Label lblMAPIuserRead;
        internal TextBox txtMAPIuserRead;
        internal Label lblMAPipassRead;
        internal PasswordBox txtMAPipassRead;
        internal Label lblExVersion;
        internal ComboBox exchangeVersionRead;
        internal Button btnMAPIsendRead;
        internal Button btnHelpMAPi;
        internal Grid gridIMAP4Read;
        internal Label lblIMAP4Notified;
        internal TextBox txtIMAP4NotifiedAddress;
        internal Label lbIMAP4host;
        internal TextBox txtIMAP4Host;
        /// <summary>
        /// Like the SMTP port, this is text and must be parsed and range-checked before it is used.
        /// </summary>
        internal Label lblIMAP4port;
        internal TextBox txtIMAP4port;
        internal Label lblIMAP4user;
        internal TextBox txtIMAP4user;
        internal Label lblIMAP4pass;
        internal PasswordBox txtIMAP4pass;
        internal CheckBox chkIMAP4SSL;
        internal Button btnIMAPsendRead;
        internal Button btnHelpIMAP4;
        internal GroupBox groupBox3;
        internal CheckBox S_chkwffail;
        internal CheckBox S_chkwfscs;
        internal CheckBox S_chkswfexs;
        internal GroupBox groupBoxWFTimestampToggleActiveCount;
        internal TextBox S_txtNotifyToggleActive;
        internal Label S_chkwffai1l;
        internal Button btnApplyBasic1;
        internal TextBlock btnApplyTX1T;
        internal Button btnApplyBasic;
        internal TextBlock btnApplyTXT;
        internal Button btnCancelBasic;
        internal TextBlock btnCancelTXT;
        internal TabItem tabSecuritySettings;
        internal GroupBox groupBox4;
        internal Label label2;
        internal TextBox S_txtLDAP;
        internal Button btnApplyLDAP;
        internal TextBlock btnAppyTXT2;
        internal Button btnCancelLDAP;
        internal TextBlock btnCancelTXT2;
        internal GroupBox grSSLCommunication;
        internal Label lblSelectedCert;
        internal Label lblSelectedCertName;
        internal Button btnClientCert;
        internal TextBlock btnBrowse;
        internal Button btnGenerateSSC;
        internal TextBlock btnCreateSelf;
        internal Label label25;
        /// <summary>
        /// The HTTPS port is also free text. An empty or non-numeric entry has to be handled before
        /// it is used as a port number.
        /// </summary>
        internal TextBox s_txtHttpsPort;
        internal Label lblthumbprint;
        internal TextBox txtRestThumbprint;
        internal Button btnEnDisRestAPISSL;
        internal Button btnApplySecurity;
        internal TextBlock btnApplyText;
        internal Button btnCancelSecurity;
        internal TextBlock btnRevertToPrevCOnfig;
        internal Button btnUseDefaultCertificate;
        internal TextBlock btnUseDefaultCertificateTXT;
        internal Label lblClearCLogOlderThan;
        /// <summary>
        /// SelectedDate is a nullable DateTime and is null while no date is picked. A cleanup based
        /// on this picker needs a rule for that case.
        /// </summary>
        internal DatePicker dtpLogs;
        internal Button btnClearLogs;
        internal CheckBox clearLogs;
        internal RadioButton clearLogso1;
        internal RadioButton clearLogso2;
        internal RadioButton clearLogso3;
        internal RadioButton clearLogso4;
        /// <summary>
        /// This MahApps control exposes its value as a nullable double. An empty box gives null,
        /// and a whole number has to be converted from the double.
        /// </summary>
        internal NumericUpDown logsxValue;
        internal GroupBox gbWebServiceHostname;
        internal Label lblLeaveEmptyToUse;
        internal TextBox txtWebserviceHost;
        internal Button btnApplyHost;
        internal GroupBox grpBoxSupFile;
        internal Label lblStartSupport;
        /// <summary>
        /// As with the log date, SelectedDate is null until a date is picked.
        /// </summary>
        internal DatePicker dtpSupportFile;
        internal Button btnGenerateFile;
        internal GroupBox grpPortalLogout;
        internal CheckBox hideLogout;
        internal TabItem tabLicense;
        internal MetroTabControl licenseTabCtrl;
        internal TabItem tabLicenseInfo;
        internal GroupBox groupBox1;
        internal Label label17;
        internal TextBox S_txtCurrentLicense;
        internal Label label1;
        internal TextBox S_txtLicenseFile;
        internal Button S_btnBrowseLic;
        internal TextBlock btnBrowseTXT;
        internal Button S_btnClearLicense;
        internal TextBlock btnClearLicense;
        internal Button S_btnApplyLicense;
        internal TextBlock btnApplyLicense;
        internal GroupBox grp_CustomerInfo;
        internal TextBlock txt_CIName;
        internal GroupBox grpCustomerArea;
        internal System.Windows.Documents.Hyperlink txt_CALink;
        internal TextBlock link_Name;
        internal Label lblUserContent;
        internal TextBox txt_CAUser;
        internal Label lblPasswordContent;
        internal TextBox txt_CAPassword;
        internal Button btnTooglePassword;
        internal Expander grp_LicenseType;
        internal Label lblVersionContent;
        internal TextBox txt_Version;
        internal Label lblReleaseDate;
        internal TextBox txt_ReleaseDate;
        internal Label lblCompany;
        internal TextBox txt_Company;
        internal Label lblPartner;
        internal TextBox txt_Partner;
        internal Label lblSubscription;
        internal TextBox txt_SubscriptionStart;
        internal Label lbl_To;
        internal TextBox txt_SubscriptionEnd;
        internal Label lblWorkflows;
        internal TextBox txt_Workflows;
        internal Label lblExecAgents;
        internal TextBox txt_ExecutionAgents;
        internal Label lblSupportName;
        internal TextBox txt_SupportName;
        internal Label lblSupportType;
        internal TextBox txt_SupportType;
        internal Label lblSupport;
        internal TextBox txt_SupportStart;
        internal Label lbl_To_Support;
        internal TextBox txt_SupportEnd;
        internal Label lblMaintenanceName;
        internal TextBox txt_MaintenanceName;
        internal Label lblMaintenanceType;
        internal TextBox txt_MaintenanceType;
        internal Label lblMaintenane;
        internal TextBox txt_MaintenanceStart;
        internal Label lbl_To_Maintenance;
        internal TextBox txt_MaintenanceEnd;
        internal Expander grp_DatacoreDCenter;
        internal ItemsControl lv_FeaturePacks;
        internal Label lblCompanyContent;
        internal TextBox txt_dcCompany;
        internal Label lblPartnerContent;
        internal TextBox txt_dcPartner;
        internal Label lblExecutionAgentsContent;
        internal TextBox txt_dcExecutionAgents;
        internal Label lblSupportNameContent;
        internal TextBox txt_dcSupportName;
        internal Label lblSupportTypeContent;
        internal TextBox txt_dcSupportType;
        internal Label lblSupportContnent;
        internal TextBox txt_dcSupportStart;
        internal Label lbl_To_dcSupport;
        internal TextBox txt_dcSupportEnd;
        internal Label lblMaintenanceNameContent;
        internal TextBox txt_dcMaintenanceName;
        internal Label lblMaintenanceTypeContent;
        internal TextBox txt_dcMaintenanceType;
        internal Label lblMaintenance3;
        internal TextBox txt_dcMaintenanceStart;
        internal Label lbl_To_dcMaintenance;
        internal TextBox txt_dcMaintenanceEnd;
        internal TabItem tabEnginesSettings;
        internal GroupBox grpEngineChoose;
        internal CheckBox cmbChooseServer;
        internal GroupBox sslPlatformStatus;
        internal Grid Container;
        internal TreeView lvwComponentsStatuses;
        internal Button btn_Refresh;
        internal ProgressRing ui_loading;
        internal TreeView lvwDiscoveredComponentsStatuses;
        internal StackPanel stckShow;
        internal TextBlock stckShow1;
        internal TextBlock stckShow2;
        internal TextBlock stckShow3;
        internal TextBlock stckShow4;
        internal TextBlock stckShow5;
        internal ListView LibrariesRuntime;
        internal TextBox txtnetsh;
        internal Button changeCert;
        internal TabItem tabNetworkShare;
        internal Label label18;
        internal TextBox S_txtNetworkShare;
        internal Button S_btnBrowseNetworkShare;
        internal TextBlock btnBrowseTXT4;
        internal Button S_btnApplyNetworkShare;
        internal TextBlock btnApplyTXT4;
        internal Button S_btnCancelNetworkShare;
        internal TextBlock btnCancelTXT5;
    }
}
