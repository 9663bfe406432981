namespace BridaVo
{
    public partial class frmBackground : System.Windows.Forms.Form
    {
        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBackground));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabMaintenance = new System.Windows.Forms.TabPage();
            this.lblMaintenanceQuestion = new System.Windows.Forms.Label();
            this.pnlMaintenance = new System.Windows.Forms.Panel();
            this.rbMaintenanceUninstall = new System.Windows.Forms.RadioButton();
            this.rbMaintenanceChange = new System.Windows.Forms.RadioButton();
            this.btnMaintenanceNext = new System.Windows.Forms.Button();
            this.btnMaintenanceCancel = new System.Windows.Forms.Button();
            this.lblMaintenanceTitle = new System.Windows.Forms.Label();
            this.tabFeatures = new System.Windows.Forms.TabPage();
            this.btnInstalldirBrowse = new System.Windows.Forms.Button();
            this.txtInstalldir = new System.Windows.Forms.TextBox();
            this.lblDestinationFolder = new System.Windows.Forms.Label();
            this.gbMainRestAPI = new System.Windows.Forms.GroupBox();
            this.btnRSAKeysBrowse = new System.Windows.Forms.Button();
            this.txtRSAKeysPath = new System.Windows.Forms.TextBox();
            this.lblRSAKeysPath = new System.Windows.Forms.Label();
            this.pnlTenantsList = new System.Windows.Forms.Panel();
            this.btnGetTenantsList = new System.Windows.Forms.Button();
            this.lbTenantsList = new System.Windows.Forms.ListBox();
            this.lblTenantsList = new System.Windows.Forms.Label();
            this.pnlLoggingServices = new System.Windows.Forms.Panel();
            this.pnlLoggingLB = new System.Windows.Forms.Panel();
            this.txtLoggingManualInput = new System.Windows.Forms.TextBox();
            this.rbLoggingManualInput = new System.Windows.Forms.RadioButton();
            this.rbLoggingRetrieve = new System.Windows.Forms.RadioButton();
            this.cbLoggingServices = new System.Windows.Forms.ComboBox();
            this.btnGetLoggingServices = new System.Windows.Forms.Button();
            this.lblLoggingServices = new System.Windows.Forms.Label();
            this.txtMainRestAPIPort = new System.Windows.Forms.TextBox();
            this.txtMainRestAPIHost = new System.Windows.Forms.TextBox();
            this.cbMainRestAPIProtocol = new System.Windows.Forms.ComboBox();
            this.lblMainRestAPIEndpoint1 = new System.Windows.Forms.Label();
            this.lblMainRestAPIEndpoint2 = new System.Windows.Forms.Label();
            this.chbFeatureWebApps = new System.Windows.Forms.CheckBox();
            this.btnFeaturesBack = new System.Windows.Forms.Button();
            this.btnFeaturesNext = new System.Windows.Forms.Button();
            this.btnFeaturesCancel = new System.Windows.Forms.Button();
            this.lblFeaturesTitle = new System.Windows.Forms.Label();
            this.chbAdditionalEngine = new System.Windows.Forms.CheckBox();
            this.chbFeatureWebPortal = new System.Windows.Forms.CheckBox();
            this.chbFeatureExecutionAgent = new System.Windows.Forms.CheckBox();
            this.chbFeatureDesigner = new System.Windows.Forms.CheckBox();
            this.chbFeatureCore = new System.Windows.Forms.CheckBox();
            this.lblFlowsterStudioFeatures = new System.Windows.Forms.Label();
            this.tabSQL = new System.Windows.Forms.TabPage();
            this.chbSQLAuthInstallOnly = new System.Windows.Forms.CheckBox();
            this.btnSQLTenantDBBrowse = new System.Windows.Forms.Button();
            this.btnSQLMainDBBrowse = new System.Windows.Forms.Button();
            this.btnSQLServerBrowse = new System.Windows.Forms.Button();
            this.btnSQLBack = new System.Windows.Forms.Button();
            this.btnSQLNext = new System.Windows.Forms.Button();
            this.btnSQLCancel = new System.Windows.Forms.Button();
            this.txtSQLTenantDatabase = new System.Windows.Forms.TextBox();
            this.txtSQLMainDatabase = new System.Windows.Forms.TextBox();
            this.lblSQLTenantDatabase = new System.Windows.Forms.Label();
            this.lblSQLMainDatabase = new System.Windows.Forms.Label();
            this.txtSQLPassword = new System.Windows.Forms.TextBox();
            this.lblSQLPassword = new System.Windows.Forms.Label();
            this.txtSQLUser = new System.Windows.Forms.TextBox();
            this.lblSQLUser = new System.Windows.Forms.Label();
            this.rbSQLAuthentication = new System.Windows.Forms.RadioButton();
            this.rbSQLWindowsAuthentication = new System.Windows.Forms.RadioButton();
            this.lblSQLAuthenticationType = new System.Windows.Forms.Label();
            this.txtMSSQLServerInstance = new System.Windows.Forms.TextBox();
            this.lblMSSQLServerInstance = new System.Windows.Forms.Label();
            this.lblSQLTitle = new System.Windows.Forms.Label();
            this.tabUsers = new System.Windows.Forms.TabPage();
            this.gbLdapConnection = new System.Windows.Forms.GroupBox();
            this.chbUseLdapConnection = new System.Windows.Forms.CheckBox();
            this.pnlLdapConnection = new System.Windows.Forms.Panel();
            this.lblLDAPServer = new System.Windows.Forms.Label();
            this.txtADPassword = new System.Windows.Forms.TextBox();
            this.chbLdapSSL = new System.Windows.Forms.CheckBox();
            this.lblADPassword = new System.Windows.Forms.Label();
            this.txtLDAPServer = new System.Windows.Forms.TextBox();
            this.txtADUser = new System.Windows.Forms.TextBox();
            this.lblAdSite = new System.Windows.Forms.Label();
            this.lblADUser = new System.Windows.Forms.Label();
            this.txtAdSite = new System.Windows.Forms.TextBox();
            this.gbServiceUser = new System.Windows.Forms.GroupBox();
            this.lblServiceUser = new System.Windows.Forms.Label();
            this.txtServiceUser = new System.Windows.Forms.TextBox();
            this.lblLogOnAsAService = new System.Windows.Forms.Label();
            this.lblServiceUserPassword = new System.Windows.Forms.Label();
            this.txtServiceUserPassword = new System.Windows.Forms.TextBox();
            this.gbDomainAuth = new System.Windows.Forms.GroupBox();
            this.lblDomainFormatWarning = new System.Windows.Forms.Label();
            this.txtFQDomainName = new System.Windows.Forms.TextBox();
            this.txtNetBiosDomainName = new System.Windows.Forms.TextBox();
            this.rbUseNetBiosAuth = new System.Windows.Forms.RadioButton();
            this.rbUseFQDNAuth = new System.Windows.Forms.RadioButton();
            this.gbSuperadmin = new System.Windows.Forms.GroupBox();
            this.pnlSuperadminCustom = new System.Windows.Forms.Panel();
            this.txtCustomSuperadminDisplayName = new System.Windows.Forms.TextBox();
            this.lblCustomSuperadminDisplayName = new System.Windows.Forms.Label();
            this.txtCustomSuperadminEmail = new System.Windows.Forms.TextBox();
            this.lblCustomSuperadminEmail = new System.Windows.Forms.Label();
            this.txtCustomSuperadminPasswordConfirm = new System.Windows.Forms.TextBox();
            this.lblCustomSuperadminPasswordConfirm = new System.Windows.Forms.Label();
            this.txtCustomSuperadminPassword = new System.Windows.Forms.TextBox();
            this.lblCustomSuperadminPassword = new System.Windows.Forms.Label();
            this.txtCustomSuperadminUsername = new System.Windows.Forms.TextBox();
            this.lblCustomSuperadminUsername = new System.Windows.Forms.Label();
            this.rbAdSuperadmin = new System.Windows.Forms.RadioButton();
            this.rbCustomSuperadmin = new System.Windows.Forms.RadioButton();
            this.pnlSuperadminAD = new System.Windows.Forms.Panel();
            this.lbSuperAdminList = new System.Windows.Forms.ListBox();
            this.lblSearchBy = new System.Windows.Forms.Label();
            this.cbSearchBy = new System.Windows.Forms.ComboBox();
            this.lblUserFilter = new System.Windows.Forms.Label();
            this.txtUserFilter = new System.Windows.Forms.TextBox();
            this.btnSuperadminFilter = new System.Windows.Forms.Button();
            this.lblUsersSeparator = new System.Windows.Forms.Label();
            this.btnUsersBack = new System.Windows.Forms.Button();
            this.btnUsersNext = new System.Windows.Forms.Button();
            this.btnUsersCancel = new System.Windows.Forms.Button();
            this.lblUsersTitle = new System.Windows.Forms.Label();
            this.tabEngineSettings = new System.Windows.Forms.TabPage();
            this.lblEventPort = new System.Windows.Forms.Label();
            this.txtEventPort = new System.Windows.Forms.TextBox();
            this.cbDefaultTenantLanguage = new System.Windows.Forms.ComboBox();
            this.lblDefaultTenantLanguage = new System.Windows.Forms.Label();
            this.txtTenantName = new System.Windows.Forms.TextBox();
            this.lblTenantName = new System.Windows.Forms.Label();
            this.chbCentralizedRepoOverwrite = new System.Windows.Forms.CheckBox();
            this.txtCompatibilityPort = new System.Windows.Forms.TextBox();
            this.lblCompatibilityPort = new System.Windows.Forms.Label();
            this.gbRestApi = new System.Windows.Forms.GroupBox();
            this.lblRestAPIClientName = new System.Windows.Forms.Label();
            this.lblRestAPIClientDesc = new System.Windows.Forms.Label();
            this.lblRestAPIUser = new System.Windows.Forms.Label();
            this.lblRestAPIPassword = new System.Windows.Forms.Label();
            this.txtRestAPIClientName = new System.Windows.Forms.TextBox();
            this.txtRestAPIClientPassword = new System.Windows.Forms.TextBox();
            this.txtRestAPIClientDesc = new System.Windows.Forms.TextBox();
            this.txtRestAPIClientUser = new System.Windows.Forms.TextBox();
            this.gbDefaultInstance = new System.Windows.Forms.GroupBox();
            this.lblFlowsterInstanceName = new System.Windows.Forms.Label();
            this.lblFlowsterInstanceDesc = new System.Windows.Forms.Label();
            this.lblFlowsterInstanceFolderName = new System.Windows.Forms.Label();
            this.lblFlowsterInstanceFolderDesc = new System.Windows.Forms.Label();
            this.txtFlowsterInstanceFolderDesc = new System.Windows.Forms.TextBox();
            this.txtFlowsterInstanceName = new System.Windows.Forms.TextBox();
            this.txtFlowsterInstanceFolderName = new System.Windows.Forms.TextBox();
            this.txtFlowsterInstanceDesc = new System.Windows.Forms.TextBox();
            this.btnCentralizedRepoPathBrowse = new System.Windows.Forms.Button();
            this.txtCentralizedRepoPath = new System.Windows.Forms.TextBox();
            this.lblCentralizedRepoPath = new System.Windows.Forms.Label();
            this.txtActiveTaskVotes = new System.Windows.Forms.TextBox();
            this.lblActiveTaskVotes = new System.Windows.Forms.Label();
            this.lblEngineGeneralSettingsSubtitle = new System.Windows.Forms.Label();
            this.lblEngineSettingsSeparator = new System.Windows.Forms.Label();
            this.lblEnginePortsSubtitle = new System.Windows.Forms.Label();
            this.txtRestAPIPortHttp = new System.Windows.Forms.TextBox();
            this.txtLoggingPort = new System.Windows.Forms.TextBox();
            this.lblRestAPIPort = new System.Windows.Forms.Label();
            this.lblLoggingPort = new System.Windows.Forms.Label();
            this.btnEngineBack = new System.Windows.Forms.Button();
            this.btnEngineNext = new System.Windows.Forms.Button();
            this.btnEngineCancel = new System.Windows.Forms.Button();
            this.lblEngineSettingsTitle = new System.Windows.Forms.Label();
            this.tabComponentSettings = new System.Windows.Forms.TabPage();
            this.pnlDesignerWorkspacePath = new System.Windows.Forms.Panel();
            this.lblDesignerWorkspaceLocation = new System.Windows.Forms.Label();
            this.txtDesignerWorkspacePath = new System.Windows.Forms.TextBox();
            this.btnDesignerWorkspacePathBrowse = new System.Windows.Forms.Button();
            this.gbWebPortal = new System.Windows.Forms.GroupBox();
            this.pnlWebPortal = new System.Windows.Forms.Panel();
            this.cbWebPortalAuthentication = new System.Windows.Forms.ComboBox();
            this.lblWebPortalAuthentication = new System.Windows.Forms.Label();
            this.lblPortalName = new System.Windows.Forms.Label();
            this.lblPortalDescription = new System.Windows.Forms.Label();
            this.txtWebPortalNetworkShare = new System.Windows.Forms.TextBox();
            this.lblPortalPort = new System.Windows.Forms.Label();
            this.txtWebPortalPortHTTP = new System.Windows.Forms.TextBox();
            this.txtWebPortalDescription = new System.Windows.Forms.TextBox();
            this.lblPortalNetworkShare = new System.Windows.Forms.Label();
            this.txtWebPortalName = new System.Windows.Forms.TextBox();
            this.lbWebPortalTenantsList = new System.Windows.Forms.ListBox();
            this.lblWebPortalTenantsList = new System.Windows.Forms.Label();
            this.gbExecutionAgent = new System.Windows.Forms.GroupBox();
            this.pnlExecutionAgent = new System.Windows.Forms.Panel();
            this.lbExecutionGroupList = new System.Windows.Forms.ListBox();
            this.rbExecutionGroupExisting = new System.Windows.Forms.RadioButton();
            this.rbExecutionGroupNew = new System.Windows.Forms.RadioButton();
            this.txtExecAgentName = new System.Windows.Forms.TextBox();
            this.txtExecutionGroupName = new System.Windows.Forms.TextBox();
            this.lblExecAgentName = new System.Windows.Forms.Label();
            this.lblInteractiveAgentPort = new System.Windows.Forms.Label();
            this.txtInteractiveAgentPort = new System.Windows.Forms.TextBox();
            this.lbExecutionAgentTenantsList = new System.Windows.Forms.ListBox();
            this.lblExecutionAgentTenantsList = new System.Windows.Forms.Label();
            this.btnComponentsBack = new System.Windows.Forms.Button();
            this.btnComponentsNext = new System.Windows.Forms.Button();
            this.btnComponentsCancel = new System.Windows.Forms.Button();
            this.lblComponentSettingsTitle = new System.Windows.Forms.Label();
            this.tabComponentSettings1 = new System.Windows.Forms.TabPage();
            this.pnlWebApps = new System.Windows.Forms.Panel();
            this.cbWebAppsAuthentication = new System.Windows.Forms.ComboBox();
            this.lblWebAppsAuthentication = new System.Windows.Forms.Label();
            this.txtWebAppsDescription = new System.Windows.Forms.TextBox();
            this.txtWebAppsName = new System.Windows.Forms.TextBox();
            this.lblWebAppsDescription = new System.Windows.Forms.Label();
            this.lblWebAppsName = new System.Windows.Forms.Label();
            this.lblWebAppsPorts = new System.Windows.Forms.Label();
            this.txtWebAppsPortHTTP = new System.Windows.Forms.TextBox();
            this.lbWebAppsTenantsList = new System.Windows.Forms.ListBox();
            this.lblWebAppsTenantsList = new System.Windows.Forms.Label();
            this.btnComponents1Back = new System.Windows.Forms.Button();
            this.btnComponents1Next = new System.Windows.Forms.Button();
            this.btnComponents1Cancel = new System.Windows.Forms.Button();
            this.lblWebAppsSubtitle = new System.Windows.Forms.Label();
            this.lblComponentSettings1Title = new System.Windows.Forms.Label();
            this.tabSSL = new System.Windows.Forms.TabPage();
            this.rbSSLCertificateKeepExisting = new System.Windows.Forms.RadioButton();
            this.pnlCustomSSLCert = new System.Windows.Forms.Panel();
            this.lblSSLCertificateCustomPath = new System.Windows.Forms.Label();
            this.txtSSLCertificateCustomPath = new System.Windows.Forms.TextBox();
            this.btnSSLCertificateCustomBrowse = new System.Windows.Forms.Button();
            this.lblSSLCertificateCustomPassword = new System.Windows.Forms.Label();
            this.txtSSLCertificateCustomThumbprint = new System.Windows.Forms.TextBox();
            this.txtSSLCertificateCustomPassword = new System.Windows.Forms.TextBox();
            this.lblSSLCertificateCustomThumbprint = new System.Windows.Forms.Label();
            this.btnSSLBack = new System.Windows.Forms.Button();
            this.btnSSLNext = new System.Windows.Forms.Button();
            this.btnSSLCancel = new System.Windows.Forms.Button();
            this.rbSSLCertificateCustom = new System.Windows.Forms.RadioButton();
            this.rbSSLCertificateDefault = new System.Windows.Forms.RadioButton();
            this.lblSSLTitle = new System.Windows.Forms.Label();
            this.tabSummary = new System.Windows.Forms.TabPage();
            this.btnCreateMst = new System.Windows.Forms.Button();
            this.chbSchUseStrongCrypto = new System.Windows.Forms.CheckBox();
            this.gbEngineSelect = new System.Windows.Forms.GroupBox();
            this.pnlDNSRecordsAddress = new System.Windows.Forms.Panel();
            this.chbUseDNSRecords = new System.Windows.Forms.CheckBox();
            this.lblDNSRecordsAddress = new System.Windows.Forms.Label();
            this.txtDNSRecordsAddress = new System.Windows.Forms.TextBox();
            this.lbWebPortalEngineSelectHint = new System.Windows.Forms.Label();
            this.chbEngineSelect = new System.Windows.Forms.CheckBox();
            this.chbRepairPersistableWorkflows = new System.Windows.Forms.CheckBox();
            this.btnSummaryBack = new System.Windows.Forms.Button();
            this.btnInstall = new System.Windows.Forms.Button();
            this.btnSummaryCancel = new System.Windows.Forms.Button();
            this.lblSummaryTitle = new System.Windows.Forms.Label();
            this.tabProgress = new System.Windows.Forms.TabPage();
            this.lblProgressTitle = new System.Windows.Forms.Label();
            this.tabComplete = new System.Windows.Forms.TabPage();
            this.btnFinish = new System.Windows.Forms.Button();
            this.lblCompleteMessage = new System.Windows.Forms.Label();
            this.lblCompleteTitle = new System.Windows.Forms.Label();
            this.tabFailed = new System.Windows.Forms.TabPage();
            this.linkMsiexecExitCodeReference = new System.Windows.Forms.LinkLabel();
            this.lblFailedMessage = new System.Windows.Forms.Label();
            this.btnFailedExit = new System.Windows.Forms.Button();
            this.lblFailedTitle = new System.Windows.Forms.Label();
            this.tabUninstall = new System.Windows.Forms.TabPage();
            this.btnUninstallBack = new System.Windows.Forms.Button();
            this.chbRemoveWebAppsEntry = new System.Windows.Forms.CheckBox();
            this.chbRemoveWebPortalEntry = new System.Windows.Forms.CheckBox();
            this.chbUnbindServiceSslCertificates = new System.Windows.Forms.CheckBox();
            this.pnlRsaKeysPathUninstall = new System.Windows.Forms.Panel();
            this.btnRsaKeysPathUninstall = new System.Windows.Forms.Button();
            this.txtRsaKeysPathUninstall = new System.Windows.Forms.TextBox();
            this.lblRsaKeysPathUninstall = new System.Windows.Forms.Label();
            this.chbRemoveMainDbData = new System.Windows.Forms.CheckBox();
            this.lblUninstallTitle = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnUninstall = new System.Windows.Forms.Button();
            this.btnUninstCancel = new System.Windows.Forms.Button();
            this.pictBanner = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.lblProductVersion = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabMaintenance.SuspendLayout();
            this.pnlMaintenance.SuspendLayout();
            this.tabFeatures.SuspendLayout();
            this.gbMainRestAPI.SuspendLayout();
            this.pnlTenantsList.SuspendLayout();
            this.pnlLoggingServices.SuspendLayout();
            this.pnlLoggingLB.SuspendLayout();
            this.tabSQL.SuspendLayout();
            this.tabUsers.SuspendLayout();
            this.gbLdapConnection.SuspendLayout();
            this.pnlLdapConnection.SuspendLayout();
            this.gbServiceUser.SuspendLayout();
            this.gbDomainAuth.SuspendLayout();
            this.gbSuperadmin.SuspendLayout();
            this.pnlSuperadminCustom.SuspendLayout();
            this.pnlSuperadminAD.SuspendLayout();
            this.tabEngineSettings.SuspendLayout();
            this.gbRestApi.SuspendLayout();
            this.gbDefaultInstance.SuspendLayout();
            this.tabComponentSettings.SuspendLayout();
            this.pnlDesignerWorkspacePath.SuspendLayout();
            this.gbWebPortal.SuspendLayout();
            this.pnlWebPortal.SuspendLayout();
            this.gbExecutionAgent.SuspendLayout();
            this.pnlExecutionAgent.SuspendLayout();
            this.tabComponentSettings1.SuspendLayout();
            this.pnlWebApps.SuspendLayout();
            this.tabSSL.SuspendLayout();
            this.pnlCustomSSLCert.SuspendLayout();
            this.tabSummary.SuspendLayout();
            this.gbEngineSelect.SuspendLayout();
            this.pnlDNSRecordsAddress.SuspendLayout();
            this.tabProgress.SuspendLayout();
            this.tabComplete.SuspendLayout();
            this.tabFailed.SuspendLayout();
            this.tabUninstall.SuspendLayout();
            this.pnlRsaKeysPathUninstall.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictBanner)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabControl1.Controls.Add(this.tabMaintenance);
            this.tabControl1.Controls.Add(this.tabFeatures);
            this.tabControl1.Controls.Add(this.tabSQL);
            this.tabControl1.Controls.Add(this.tabUsers);
            this.tabControl1.Controls.Add(this.tabEngineSettings);
            this.tabControl1.Controls.Add(this.tabComponentSettings);
            this.tabControl1.Controls.Add(this.tabComponentSettings1);
            this.tabControl1.Controls.Add(this.tabSSL);
            this.tabControl1.Controls.Add(this.tabSummary);
            this.tabControl1.Controls.Add(this.tabProgress);
            this.tabControl1.Controls.Add(this.tabComplete);
            this.tabControl1.Controls.Add(this.tabFailed);
            this.tabControl1.Controls.Add(this.tabUninstall);
            this.tabControl1.Location = new System.Drawing.Point(1, 1);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(750, 450);
            this.tabControl1.TabIndex = 2;
            this.tabControl1.TabStop = false;
            // 
            // tabMaintenance
            // 
            this.tabMaintenance.Controls.Add(this.lblMaintenanceQuestion);
            this.tabMaintenance.Controls.Add(this.pnlMaintenance);
            this.tabMaintenance.Controls.Add(this.btnMaintenanceNext);
            this.tabMaintenance.Controls.Add(this.btnMaintenanceCancel);
            this.tabMaintenance.Controls.Add(this.lblMaintenanceTitle);
            this.tabMaintenance.Location = new System.Drawing.Point(4, 25);
            this.tabMaintenance.Name = "tabMaintenance";
            this.tabMaintenance.Padding = new System.Windows.Forms.Padding(3);
            this.tabMaintenance.Size = new System.Drawing.Size(742, 421);
            this.tabMaintenance.TabIndex = 0;
            this.tabMaintenance.Text = "maint";
            this.tabMaintenance.UseVisualStyleBackColor = true;
            // 
            // lblMaintenanceQuestion
            // 
            this.lblMaintenanceQuestion.AutoSize = true;
            this.lblMaintenanceQuestion.Location = new System.Drawing.Point(40, 79);
            this.lblMaintenanceQuestion.Name = "lblMaintenanceQuestion";
            this.lblMaintenanceQuestion.Size = new System.Drawing.Size(624, 13);
            this.lblMaintenanceQuestion.TabIndex = 3;
            this.lblMaintenanceQuestion.Text = "Flowster Studio product_version is installed. The current installer will allow y" +
    "ou to uninstall the current version or change its features.";
            // 
            // pnlMaintenance
            // 
            this.pnlMaintenance.Controls.Add(this.rbMaintenanceUninstall);
            this.pnlMaintenance.Controls.Add(this.rbMaintenanceChange);
            this.pnlMaintenance.Location = new System.Drawing.Point(43, 120);
            this.pnlMaintenance.Name = "pnlMaintenance";
            this.pnlMaintenance.Size = new System.Drawing.Size(220, 68);
            this.pnlMaintenance.TabIndex = 2;
            // 
            // rbMaintenanceUninstall
            // 
            this.rbMaintenanceUninstall.AutoSize = true;
            this.rbMaintenanceUninstall.Location = new System.Drawing.Point(19, 36);
            this.rbMaintenanceUninstall.Name = "rbMaintenanceUninstall";
            this.rbMaintenanceUninstall.Size = new System.Drawing.Size(65, 17);
            this.rbMaintenanceUninstall.TabIndex = 1;
            this.rbMaintenanceUninstall.TabStop = true;
            this.rbMaintenanceUninstall.Text = "Uninstall";
            this.rbMaintenanceUninstall.UseVisualStyleBackColor = true;
            this.rbMaintenanceUninstall.CheckedChanged += new System.EventHandler(this.rbMaintenanceUninstall_CheckedChanged);
            // 
            // rbMaintenanceChange
            // 
            this.rbMaintenanceChange.AutoSize = true;
            this.rbMaintenanceChange.Location = new System.Drawing.Point(19, 13);
            this.rbMaintenanceChange.Name = "rbMaintenanceChange";
            this.rbMaintenanceChange.Size = new System.Drawing.Size(155, 17);
            this.rbMaintenanceChange.TabIndex = 0;
            this.rbMaintenanceChange.TabStop = true;
            this.rbMaintenanceChange.Text = "Change current deployment";
            this.rbMaintenanceChange.UseVisualStyleBackColor = true;
            this.rbMaintenanceChange.CheckedChanged += new System.EventHandler(this.rbMaintenanceChange_CheckedChanged);
            // 
            // btnMaintenanceNext
            // 
            this.btnMaintenanceNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMaintenanceNext.Location = new System.Drawing.Point(558, 391);
            this.btnMaintenanceNext.Name = "btnMaintenanceNext";
            this.btnMaintenanceNext.Size = new System.Drawing.Size(85, 25);
            this.btnMaintenanceNext.TabIndex = 0;
            this.btnMaintenanceNext.Text = "Next";
            this.btnMaintenanceNext.UseVisualStyleBackColor = true;
            this.btnMaintenanceNext.Click += new System.EventHandler(this.btnMaintenanceNext_Click);
            // 
            // btnMaintenanceCancel
            // 
            this.btnMaintenanceCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMaintenanceCancel.Location = new System.Drawing.Point(649, 391);
            this.btnMaintenanceCancel.Name = "btnMaintenanceCancel";
            this.btnMaintenanceCancel.Size = new System.Drawing.Size(85, 25);
            this.btnMaintenanceCancel.TabIndex = 1;
            this.btnMaintenanceCancel.Text = "Cancel";
            this.btnMaintenanceCancel.UseVisualStyleBackColor = true;
            this.btnMaintenanceCancel.Click += new System.EventHandler(this.btnWelcomeCancel_Click);
            // 
            // lblMaintenanceTitle
            // 
            this.lblMaintenanceTitle.AutoSize = true;
            this.lblMaintenanceTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMaintenanceTitle.Location = new System.Drawing.Point(20, 30);
            this.lblMaintenanceTitle.Name = "lblMaintenanceTitle";
            this.lblMaintenanceTitle.Size = new System.Drawing.Size(185, 24);
            this.lblMaintenanceTitle.TabIndex = 0;
            this.lblMaintenanceTitle.Text = "Maintenance options";
            // 
            // tabFeatures
            // 
            this.tabFeatures.Controls.Add(this.btnInstalldirBrowse);
            this.tabFeatures.Controls.Add(this.txtInstalldir);
            this.tabFeatures.Controls.Add(this.lblDestinationFolder);
            this.tabFeatures.Controls.Add(this.gbMainRestAPI);
            this.tabFeatures.Controls.Add(this.chbFeatureWebApps);
            this.tabFeatures.Controls.Add(this.btnFeaturesBack);
            this.tabFeatures.Controls.Add(this.btnFeaturesNext);
            this.tabFeatures.Controls.Add(this.btnFeaturesCancel);
            this.tabFeatures.Controls.Add(this.lblFeaturesTitle);
            this.tabFeatures.Controls.Add(this.chbAdditionalEngine);
            this.tabFeatures.Controls.Add(this.chbFeatureWebPortal);
            this.tabFeatures.Controls.Add(this.chbFeatureExecutionAgent);
            this.tabFeatures.Controls.Add(this.chbFeatureDesigner);
            this.tabFeatures.Controls.Add(this.chbFeatureCore);
            this.tabFeatures.Controls.Add(this.lblFlowsterStudioFeatures);
            this.tabFeatures.Location = new System.Drawing.Point(4, 25);
            this.tabFeatures.Name = "tabFeatures";
            this.tabFeatures.Padding = new System.Windows.Forms.Padding(3);
            this.tabFeatures.Size = new System.Drawing.Size(742, 421);
            this.tabFeatures.TabIndex = 1;
            this.tabFeatures.Text = "features";
            this.tabFeatures.UseVisualStyleBackColor = true;
            // 
            // btnInstalldirBrowse
            // 
            this.btnInstalldirBrowse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInstalldirBrowse.Location = new System.Drawing.Point(649, 360);
            this.btnInstalldirBrowse.Name = "btnInstalldirBrowse";
            this.btnInstalldirBrowse.Size = new System.Drawing.Size(85, 25);
            this.btnInstalldirBrowse.TabIndex = 26;
            this.btnInstalldirBrowse.Text = "Browse...";
            this.btnInstalldirBrowse.UseVisualStyleBackColor = true;
            this.btnInstalldirBrowse.Click += new System.EventHandler(this.btnInstalldirBrowse_Click);
            // 
            // txtInstalldir
            // 
            this.txtInstalldir.Location = new System.Drawing.Point(133, 362);
            this.txtInstalldir.Name = "txtInstalldir";
            this.txtInstalldir.Size = new System.Drawing.Size(507, 20);
            this.txtInstalldir.TabIndex = 27;
            this.toolTip1.SetToolTip(this.txtInstalldir, "Folder path where the main FLOWSTER Studio files will be installed. Can be edited" +
        " manually or browsed for via the adjacent button.");
            // 
            // lblDestinationFolder
            // 
            this.lblDestinationFolder.AutoSize = true;
            this.lblDestinationFolder.Location = new System.Drawing.Point(35, 365);
            this.lblDestinationFolder.Name = "lblDestinationFolder";
            this.lblDestinationFolder.Size = new System.Drawing.Size(92, 13);
            this.lblDestinationFolder.TabIndex = 32;
            this.lblDestinationFolder.Text = "Destination folder:";
            // 
            // gbMainRestAPI
            // 
            this.gbMainRestAPI.Controls.Add(this.btnRSAKeysBrowse);
            this.gbMainRestAPI.Controls.Add(this.txtRSAKeysPath);
            this.gbMainRestAPI.Controls.Add(this.lblRSAKeysPath);
            this.gbMainRestAPI.Controls.Add(this.pnlTenantsList);
            this.gbMainRestAPI.Controls.Add(this.pnlLoggingServices);
            this.gbMainRestAPI.Controls.Add(this.txtMainRestAPIPort);
            this.gbMainRestAPI.Controls.Add(this.txtMainRestAPIHost);
            this.gbMainRestAPI.Controls.Add(this.cbMainRestAPIProtocol);
            this.gbMainRestAPI.Controls.Add(this.lblMainRestAPIEndpoint1);
            this.gbMainRestAPI.Controls.Add(this.lblMainRestAPIEndpoint2);
            this.gbMainRestAPI.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbMainRestAPI.Location = new System.Drawing.Point(298, 96);
            this.gbMainRestAPI.Name = "gbMainRestAPI";
            this.gbMainRestAPI.Size = new System.Drawing.Size(436, 258);
            this.gbMainRestAPI.TabIndex = 14;
            this.gbMainRestAPI.TabStop = false;
            this.gbMainRestAPI.Text = "Main RestAPI connection";
            // 
            // btnRSAKeysBrowse
            // 
            this.btnRSAKeysBrowse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRSAKeysBrowse.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRSAKeysBrowse.Location = new System.Drawing.Point(339, 67);
            this.btnRSAKeysBrowse.Name = "btnRSAKeysBrowse";
            this.btnRSAKeysBrowse.Size = new System.Drawing.Size(85, 23);
            this.btnRSAKeysBrowse.TabIndex = 17;
            this.btnRSAKeysBrowse.Text = "Browse...";
            this.btnRSAKeysBrowse.UseVisualStyleBackColor = true;
            this.btnRSAKeysBrowse.Click += new System.EventHandler(this.btnRSAKeysBrowse_Click);
            // 
            // txtRSAKeysPath
            // 
            this.txtRSAKeysPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRSAKeysPath.Location = new System.Drawing.Point(20, 69);
            this.txtRSAKeysPath.Name = "txtRSAKeysPath";
            this.txtRSAKeysPath.Size = new System.Drawing.Size(313, 20);
            this.txtRSAKeysPath.TabIndex = 18;
            // 
            // lblRSAKeysPath
            // 
            this.lblRSAKeysPath.AutoSize = true;
            this.lblRSAKeysPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRSAKeysPath.Location = new System.Drawing.Point(17, 52);
            this.lblRSAKeysPath.Name = "lblRSAKeysPath";
            this.lblRSAKeysPath.Size = new System.Drawing.Size(179, 13);
            this.lblRSAKeysPath.TabIndex = 28;
            this.lblRSAKeysPath.Text = "Custom RSAKeys file path (optional):";
            // 
            // pnlTenantsList
            // 
            this.pnlTenantsList.Controls.Add(this.btnGetTenantsList);
            this.pnlTenantsList.Controls.Add(this.lbTenantsList);
            this.pnlTenantsList.Controls.Add(this.lblTenantsList);
            this.pnlTenantsList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlTenantsList.Location = new System.Drawing.Point(20, 100);
            this.pnlTenantsList.Name = "pnlTenantsList";
            this.pnlTenantsList.Size = new System.Drawing.Size(410, 63);
            this.pnlTenantsList.TabIndex = 19;
            // 
            // btnGetTenantsList
            // 
            this.btnGetTenantsList.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGetTenantsList.Location = new System.Drawing.Point(319, 2);
            this.btnGetTenantsList.Name = "btnGetTenantsList";
            this.btnGetTenantsList.Size = new System.Drawing.Size(85, 23);
            this.btnGetTenantsList.TabIndex = 19;
            this.btnGetTenantsList.Text = "Get";
            this.btnGetTenantsList.UseVisualStyleBackColor = true;
            this.btnGetTenantsList.Click += new System.EventHandler(this.btnGetTenantsList_Click);
            // 
            // lbTenantsList
            // 
            this.lbTenantsList.FormattingEnabled = true;
            this.lbTenantsList.Location = new System.Drawing.Point(77, 2);
            this.lbTenantsList.Name = "lbTenantsList";
            this.lbTenantsList.Size = new System.Drawing.Size(236, 56);
            this.lbTenantsList.TabIndex = 20;
            this.toolTip1.SetToolTip(this.lbTenantsList, "Main FLOWSTER Studio tenants list. Used for retrieving parameter values for progr" +
        "ession through the installer. Press the adjacent \"Get\" button to retrieve.");
            // 
            // lblTenantsList
            // 
            this.lblTenantsList.AutoSize = true;
            this.lblTenantsList.Location = new System.Drawing.Point(3, 7);
            this.lblTenantsList.Name = "lblTenantsList";
            this.lblTenantsList.Size = new System.Drawing.Size(64, 13);
            this.lblTenantsList.TabIndex = 0;
            this.lblTenantsList.Text = "Tenants list:";
            // 
            // pnlLoggingServices
            // 
            this.pnlLoggingServices.Controls.Add(this.pnlLoggingLB);
            this.pnlLoggingServices.Controls.Add(this.lblLoggingServices);
            this.pnlLoggingServices.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlLoggingServices.Location = new System.Drawing.Point(20, 169);
            this.pnlLoggingServices.Name = "pnlLoggingServices";
            this.pnlLoggingServices.Size = new System.Drawing.Size(410, 83);
            this.pnlLoggingServices.TabIndex = 20;
            // 
            // pnlLoggingLB
            // 
            this.pnlLoggingLB.Controls.Add(this.txtLoggingManualInput);
            this.pnlLoggingLB.Controls.Add(this.rbLoggingManualInput);
            this.pnlLoggingLB.Controls.Add(this.rbLoggingRetrieve);
            this.pnlLoggingLB.Controls.Add(this.cbLoggingServices);
            this.pnlLoggingLB.Controls.Add(this.btnGetLoggingServices);
            this.pnlLoggingLB.Location = new System.Drawing.Point(6, 25);
            this.pnlLoggingLB.Name = "pnlLoggingLB";
            this.pnlLoggingLB.Size = new System.Drawing.Size(398, 55);
            this.pnlLoggingLB.TabIndex = 21;
            // 
            // txtLoggingManualInput
            // 
            this.txtLoggingManualInput.Location = new System.Drawing.Point(115, 33);
            this.txtLoggingManualInput.Name = "txtLoggingManualInput";
            this.txtLoggingManualInput.Size = new System.Drawing.Size(282, 20);
            this.txtLoggingManualInput.TabIndex = 25;
            this.toolTip1.SetToolTip(this.txtLoggingManualInput, "Manual input for Flowster Studio Platform Health endpoint or load balancer.");
            // 
            // rbLoggingManualInput
            // 
            this.rbLoggingManualInput.AutoSize = true;
            this.rbLoggingManualInput.Location = new System.Drawing.Point(13, 33);
            this.rbLoggingManualInput.Name = "rbLoggingManualInput";
            this.rbLoggingManualInput.Size = new System.Drawing.Size(89, 17);
            this.rbLoggingManualInput.TabIndex = 24;
            this.rbLoggingManualInput.Text = "Manual input:";
            this.toolTip1.SetToolTip(this.rbLoggingManualInput, "To be selected if one wants to input the main FLOWSTER Studio Logging Service ad" +
        "dress manually (can be direct endpoint or a previously setup load balancer).");
            this.rbLoggingManualInput.UseVisualStyleBackColor = true;
            this.rbLoggingManualInput.CheckedChanged += new System.EventHandler(this.rbLoggingInput_CheckedChanged);
            // 
            // rbLoggingRetrieve
            // 
            this.rbLoggingRetrieve.AutoSize = true;
            this.rbLoggingRetrieve.Checked = true;
            this.rbLoggingRetrieve.Location = new System.Drawing.Point(13, 5);
            this.rbLoggingRetrieve.Name = "rbLoggingRetrieve";
            this.rbLoggingRetrieve.Size = new System.Drawing.Size(68, 17);
            this.rbLoggingRetrieve.TabIndex = 21;
            this.rbLoggingRetrieve.TabStop = true;
            this.rbLoggingRetrieve.Text = "Retrieve:";
            this.toolTip1.SetToolTip(this.rbLoggingRetrieve, resources.GetString("rbLoggingRetrieve.ToolTip"));
            this.rbLoggingRetrieve.UseVisualStyleBackColor = true;
            this.rbLoggingRetrieve.CheckedChanged += new System.EventHandler(this.rbLoggingRetrieve_CheckedChanged);
            // 
            // cbLoggingServices
            // 
            this.cbLoggingServices.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbLoggingServices.FormattingEnabled = true;
            this.cbLoggingServices.Location = new System.Drawing.Point(115, 5);
            this.cbLoggingServices.Name = "cbLoggingServices";
            this.cbLoggingServices.Size = new System.Drawing.Size(192, 21);
            this.cbLoggingServices.TabIndex = 23;
            this.toolTip1.SetToolTip(this.cbLoggingServices, "The retrieved list of Logging services attached to the selected FLOWSTER Studio R" +
        "estAPI. If the list is comprised of a single element, it will be preselected in" +
        " the combobox.");
            // 
            // btnGetLoggingServices
            // 
            this.btnGetLoggingServices.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGetLoggingServices.Location = new System.Drawing.Point(313, 3);
            this.btnGetLoggingServices.Name = "btnGetLoggingServices";
            this.btnGetLoggingServices.Size = new System.Drawing.Size(85, 23);
            this.btnGetLoggingServices.TabIndex = 22;
            this.btnGetLoggingServices.Text = "Get";
            this.btnGetLoggingServices.UseVisualStyleBackColor = true;
            this.btnGetLoggingServices.Click += new System.EventHandler(this.btnGetLoggingServices_Click);
            // 
            // lblLoggingServices
            // 
            this.lblLoggingServices.AutoSize = true;
            this.lblLoggingServices.Location = new System.Drawing.Point(3, 6);
            this.lblLoggingServices.Name = "lblLoggingServices";
            this.lblLoggingServices.Size = new System.Drawing.Size(132, 13);
            this.lblLoggingServices.TabIndex = 36;
            this.lblLoggingServices.Text = "Attached logging services:";
            // 
            // txtMainRestAPIPort
            // 
            this.txtMainRestAPIPort.BackColor = System.Drawing.SystemColors.Window;
            this.txtMainRestAPIPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMainRestAPIPort.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtMainRestAPIPort.Location = new System.Drawing.Point(369, 25);
            this.txtMainRestAPIPort.Name = "txtMainRestAPIPort";
            this.txtMainRestAPIPort.Size = new System.Drawing.Size(50, 20);
            this.txtMainRestAPIPort.TabIndex = 16;
            this.toolTip1.SetToolTip(this.txtMainRestAPIPort, "The main Flowster Studio RestAPI communication port.");
            // 
            // txtMainRestAPIHost
            // 
            this.txtMainRestAPIHost.BackColor = System.Drawing.SystemColors.Window;
            this.txtMainRestAPIHost.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMainRestAPIHost.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtMainRestAPIHost.Location = new System.Drawing.Point(98, 25);
            this.txtMainRestAPIHost.Name = "txtMainRestAPIHost";
            this.txtMainRestAPIHost.Size = new System.Drawing.Size(261, 20);
            this.txtMainRestAPIHost.TabIndex = 15;
            this.toolTip1.SetToolTip(this.txtMainRestAPIHost, "The main Flowster Studio RestAPI machine address only (IP/FQDN).");
            // 
            // cbMainRestAPIProtocol
            // 
            this.cbMainRestAPIProtocol.BackColor = System.Drawing.SystemColors.Window;
            this.cbMainRestAPIProtocol.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbMainRestAPIProtocol.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbMainRestAPIProtocol.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cbMainRestAPIProtocol.FormattingEnabled = true;
            this.cbMainRestAPIProtocol.Items.AddRange(new object[] {
            "http",
            "https"});
            this.cbMainRestAPIProtocol.Location = new System.Drawing.Point(21, 25);
            this.cbMainRestAPIProtocol.Name = "cbMainRestAPIProtocol";
            this.cbMainRestAPIProtocol.Size = new System.Drawing.Size(56, 21);
            this.cbMainRestAPIProtocol.TabIndex = 14;
            this.toolTip1.SetToolTip(this.cbMainRestAPIProtocol, "The communication protocol of the main Flowster Studio RestAPI (http/https).");
            // 
            // lblMainRestAPIEndpoint1
            // 
            this.lblMainRestAPIEndpoint1.AutoSize = true;
            this.lblMainRestAPIEndpoint1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMainRestAPIEndpoint1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblMainRestAPIEndpoint1.Location = new System.Drawing.Point(78, 28);
            this.lblMainRestAPIEndpoint1.Name = "lblMainRestAPIEndpoint1";
            this.lblMainRestAPIEndpoint1.Size = new System.Drawing.Size(20, 13);
            this.lblMainRestAPIEndpoint1.TabIndex = 25;
            this.lblMainRestAPIEndpoint1.Text = "://";
            // 
            // lblMainRestAPIEndpoint2
            // 
            this.lblMainRestAPIEndpoint2.AutoSize = true;
            this.lblMainRestAPIEndpoint2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMainRestAPIEndpoint2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblMainRestAPIEndpoint2.Location = new System.Drawing.Point(360, 28);
            this.lblMainRestAPIEndpoint2.Name = "lblMainRestAPIEndpoint2";
            this.lblMainRestAPIEndpoint2.Size = new System.Drawing.Size(10, 13);
            this.lblMainRestAPIEndpoint2.TabIndex = 27;
            this.lblMainRestAPIEndpoint2.Text = ":";
            // 
            // chbFeatureWebApps
            // 
            this.chbFeatureWebApps.AutoSize = true;
            this.chbFeatureWebApps.Checked = true;
            this.chbFeatureWebApps.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbFeatureWebApps.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chbFeatureWebApps.Location = new System.Drawing.Point(45, 207);
            this.chbFeatureWebApps.Name = "chbFeatureWebApps";
            this.chbFeatureWebApps.Size = new System.Drawing.Size(145, 17);
            this.chbFeatureWebApps.TabIndex = 12;
            this.chbFeatureWebApps.Text = "Flowster Studio WebApps";
            this.toolTip1.SetToolTip(this.chbFeatureWebApps, "If checked, the installer will deploy the WebApps FLOWSTER component.");
            this.chbFeatureWebApps.UseVisualStyleBackColor = true;
            // 
            // btnFeaturesBack
            // 
            this.btnFeaturesBack.Enabled = false;
            this.btnFeaturesBack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFeaturesBack.Location = new System.Drawing.Point(473, 391);
            this.btnFeaturesBack.Name = "btnFeaturesBack";
            this.btnFeaturesBack.Size = new System.Drawing.Size(85, 25);
            this.btnFeaturesBack.TabIndex = 2;
            this.btnFeaturesBack.Text = "Back";
            this.btnFeaturesBack.UseVisualStyleBackColor = true;
            this.btnFeaturesBack.Visible = false;
            this.btnFeaturesBack.Click += new System.EventHandler(this.btnFeaturesBack_Click);
            // 
            // btnFeaturesNext
            // 
            this.btnFeaturesNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFeaturesNext.Location = new System.Drawing.Point(558, 391);
            this.btnFeaturesNext.Name = "btnFeaturesNext";
            this.btnFeaturesNext.Size = new System.Drawing.Size(85, 25);
            this.btnFeaturesNext.TabIndex = 0;
            this.btnFeaturesNext.Text = "Next";
            this.btnFeaturesNext.UseVisualStyleBackColor = true;
            this.btnFeaturesNext.Click += new System.EventHandler(this.btnFeaturesNext_Click);
            // 
            // btnFeaturesCancel
            // 
            this.btnFeaturesCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFeaturesCancel.Location = new System.Drawing.Point(649, 391);
            this.btnFeaturesCancel.Name = "btnFeaturesCancel";
            this.btnFeaturesCancel.Size = new System.Drawing.Size(85, 25);
            this.btnFeaturesCancel.TabIndex = 1;
            this.btnFeaturesCancel.Text = "Cancel";
            this.btnFeaturesCancel.UseVisualStyleBackColor = true;
            this.btnFeaturesCancel.Click += new System.EventHandler(this.btnFeaturesCancel_Click);
            // 
            // lblFeaturesTitle
            // 
            this.lblFeaturesTitle.AutoSize = true;
            this.lblFeaturesTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFeaturesTitle.Location = new System.Drawing.Point(20, 30);
            this.lblFeaturesTitle.Name = "lblFeaturesTitle";
            this.lblFeaturesTitle.Size = new System.Drawing.Size(336, 24);
            this.lblFeaturesTitle.TabIndex = 13;
            this.lblFeaturesTitle.Text = "Flowster features and destination folder";
            // 
            // chbAdditionalEngine
            // 
            this.chbAdditionalEngine.AutoSize = true;
            this.chbAdditionalEngine.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chbAdditionalEngine.Location = new System.Drawing.Point(274, 73);
            this.chbAdditionalEngine.Name = "chbAdditionalEngine";
            this.chbAdditionalEngine.Size = new System.Drawing.Size(180, 17);
            this.chbAdditionalEngine.TabIndex = 13;
            this.chbAdditionalEngine.Text = "Flowster Studio Additional Engine";
            this.toolTip1.SetToolTip(this.chbAdditionalEngine, "If checked, the installer will deploy an Additional Core (Engine) FLOWSTER compon" +
        "ent, and the database changes will be done via an already existing Flowster Stu" +
        "dio RestAPI (area enabled below).");
            this.chbAdditionalEngine.UseVisualStyleBackColor = true;
            this.chbAdditionalEngine.CheckedChanged += new System.EventHandler(this.chbAdditionalEngine_CheckedChanged);
            // 
            // chbFeatureWebPortal
            // 
            this.chbFeatureWebPortal.AutoSize = true;
            this.chbFeatureWebPortal.Checked = true;
            this.chbFeatureWebPortal.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbFeatureWebPortal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chbFeatureWebPortal.Location = new System.Drawing.Point(45, 182);
            this.chbFeatureWebPortal.Name = "chbFeatureWebPortal";
            this.chbFeatureWebPortal.Size = new System.Drawing.Size(148, 17);
            this.chbFeatureWebPortal.TabIndex = 11;
            this.chbFeatureWebPortal.Text = "Flowster Studio WebPortal";
            this.toolTip1.SetToolTip(this.chbFeatureWebPortal, "If checked, the installer will deploy the Portal FLOWSTER component.");
            this.chbFeatureWebPortal.UseVisualStyleBackColor = true;
            this.chbFeatureWebPortal.CheckedChanged += new System.EventHandler(this.chbFeatureWebPortal_CheckedChanged);
            // 
            // chbFeatureExecutionAgent
            // 
            this.chbFeatureExecutionAgent.AutoSize = true;
            this.chbFeatureExecutionAgent.Checked = true;
            this.chbFeatureExecutionAgent.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbFeatureExecutionAgent.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chbFeatureExecutionAgent.Location = new System.Drawing.Point(45, 157);
            this.chbFeatureExecutionAgent.Name = "chbFeatureExecutionAgent";
            this.chbFeatureExecutionAgent.Size = new System.Drawing.Size(176, 17);
            this.chbFeatureExecutionAgent.TabIndex = 10;
            this.chbFeatureExecutionAgent.Text = "Flowster Studio Execution Agent";
            this.toolTip1.SetToolTip(this.chbFeatureExecutionAgent, "If checked, the installer will deploy the Execution Agent FLOWSTER component.");
            this.chbFeatureExecutionAgent.UseVisualStyleBackColor = true;
            this.chbFeatureExecutionAgent.CheckedChanged += new System.EventHandler(this.chbFeatureExecutionAgent_CheckedChanged);
            // 
            // chbFeatureDesigner
            // 
            this.chbFeatureDesigner.AutoSize = true;
            this.chbFeatureDesigner.Checked = true;
            this.chbFeatureDesigner.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbFeatureDesigner.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chbFeatureDesigner.Location = new System.Drawing.Point(45, 132);
            this.chbFeatureDesigner.Name = "chbFeatureDesigner";
            this.chbFeatureDesigner.Size = new System.Drawing.Size(140, 17);
            this.chbFeatureDesigner.TabIndex = 9;
            this.chbFeatureDesigner.Text = "Flowster Studio Designer";
            this.toolTip1.SetToolTip(this.chbFeatureDesigner, "If checked, the installer will deploy the Designer FLOWSTER component.");
            this.chbFeatureDesigner.UseVisualStyleBackColor = true;
            // 
            // chbFeatureCore
            // 
            this.chbFeatureCore.AutoSize = true;
            this.chbFeatureCore.Checked = true;
            this.chbFeatureCore.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbFeatureCore.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chbFeatureCore.Location = new System.Drawing.Point(45, 107);
            this.chbFeatureCore.Name = "chbFeatureCore";
            this.chbFeatureCore.Size = new System.Drawing.Size(156, 17);
            this.chbFeatureCore.TabIndex = 8;
            this.chbFeatureCore.Text = "Flowster Studio Engine Core";
            this.toolTip1.SetToolTip(this.chbFeatureCore, "If checked, the installer will deploy the Core (Engine) FLOWSTER component and t" +
        "he \"Connect to existing Flowster Studio RestApi\" area is disabled.");
            this.chbFeatureCore.UseVisualStyleBackColor = true;
            this.chbFeatureCore.CheckedChanged += new System.EventHandler(this.chbFeatureCore_CheckedChanged);
            // 
            // lblFlowsterStudioFeatures
            // 
            this.lblFlowsterStudioFeatures.AutoSize = true;
            this.lblFlowsterStudioFeatures.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFlowsterStudioFeatures.Location = new System.Drawing.Point(35, 77);
            this.lblFlowsterStudioFeatures.Name = "lblFlowsterStudioFeatures";
            this.lblFlowsterStudioFeatures.Size = new System.Drawing.Size(148, 13);
            this.lblFlowsterStudioFeatures.TabIndex = 7;
            this.lblFlowsterStudioFeatures.Text = "Flowster Studio features:";
            // 
            // tabSQL
            // 
            this.tabSQL.Controls.Add(this.chbSQLAuthInstallOnly);
            this.tabSQL.Controls.Add(this.btnSQLTenantDBBrowse);
            this.tabSQL.Controls.Add(this.btnSQLMainDBBrowse);
            this.tabSQL.Controls.Add(this.btnSQLServerBrowse);
            this.tabSQL.Controls.Add(this.btnSQLBack);
            this.tabSQL.Controls.Add(this.btnSQLNext);
            this.tabSQL.Controls.Add(this.btnSQLCancel);
            this.tabSQL.Controls.Add(this.txtSQLTenantDatabase);
            this.tabSQL.Controls.Add(this.txtSQLMainDatabase);
            this.tabSQL.Controls.Add(this.lblSQLTenantDatabase);
            this.tabSQL.Controls.Add(this.lblSQLMainDatabase);
            this.tabSQL.Controls.Add(this.txtSQLPassword);
            this.tabSQL.Controls.Add(this.lblSQLPassword);
            this.tabSQL.Controls.Add(this.txtSQLUser);
            this.tabSQL.Controls.Add(this.lblSQLUser);
            this.tabSQL.Controls.Add(this.rbSQLAuthentication);
            this.tabSQL.Controls.Add(this.rbSQLWindowsAuthentication);
            this.tabSQL.Controls.Add(this.lblSQLAuthenticationType);
            this.tabSQL.Controls.Add(this.txtMSSQLServerInstance);
            this.tabSQL.Controls.Add(this.lblMSSQLServerInstance);
            this.tabSQL.Controls.Add(this.lblSQLTitle);
            this.tabSQL.Location = new System.Drawing.Point(4, 25);
            this.tabSQL.Name = "tabSQL";
            this.tabSQL.Padding = new System.Windows.Forms.Padding(3);
            this.tabSQL.Size = new System.Drawing.Size(742, 421);
            this.tabSQL.TabIndex = 2;
            this.tabSQL.Text = "sql";
            this.tabSQL.UseVisualStyleBackColor = true;
            // 
            // chbSQLAuthInstallOnly
            // 
            this.chbSQLAuthInstallOnly.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.chbSQLAuthInstallOnly.Enabled = false;
            this.chbSQLAuthInstallOnly.Location = new System.Drawing.Point(66, 206);
            this.chbSQLAuthInstallOnly.Name = "chbSQLAuthInstallOnly";
            this.chbSQLAuthInstallOnly.Size = new System.Drawing.Size(619, 30);
            this.chbSQLAuthInstallOnly.TabIndex = 9;
            this.chbSQLAuthInstallOnly.Text = "Only use SQL Server Authentication for installation  (if checked, the product ser" +
    "vices will use Windows Authentication via the Runtime User to connect to the Fl" +
    "owster Studio databases)";
            this.toolTip1.SetToolTip(this.chbSQLAuthInstallOnly, resources.GetString("chbSQLAuthInstallOnly.ToolTip"));
            this.chbSQLAuthInstallOnly.UseVisualStyleBackColor = true;
            // 
            // btnSQLTenantDBBrowse
            // 
            this.btnSQLTenantDBBrowse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSQLTenantDBBrowse.Location = new System.Drawing.Point(431, 294);
            this.btnSQLTenantDBBrowse.Name = "btnSQLTenantDBBrowse";
            this.btnSQLTenantDBBrowse.Size = new System.Drawing.Size(80, 25);
            this.btnSQLTenantDBBrowse.TabIndex = 12;
            this.btnSQLTenantDBBrowse.Text = "Browse...";
            this.btnSQLTenantDBBrowse.UseVisualStyleBackColor = true;
            this.btnSQLTenantDBBrowse.Click += new System.EventHandler(this.btnSQLTenantDBBrowse_Click);
            // 
            // btnSQLMainDBBrowse
            // 
            this.btnSQLMainDBBrowse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSQLMainDBBrowse.Location = new System.Drawing.Point(431, 264);
            this.btnSQLMainDBBrowse.Name = "btnSQLMainDBBrowse";
            this.btnSQLMainDBBrowse.Size = new System.Drawing.Size(80, 25);
            this.btnSQLMainDBBrowse.TabIndex = 10;
            this.btnSQLMainDBBrowse.Text = "Browse...";
            this.btnSQLMainDBBrowse.UseVisualStyleBackColor = true;
            this.btnSQLMainDBBrowse.Click += new System.EventHandler(this.btnSQLMainDBBrowse_Click);
            // 
            // btnSQLServerBrowse
            // 
            this.btnSQLServerBrowse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSQLServerBrowse.Location = new System.Drawing.Point(431, 64);
            this.btnSQLServerBrowse.Name = "btnSQLServerBrowse";
            this.btnSQLServerBrowse.Size = new System.Drawing.Size(80, 25);
            this.btnSQLServerBrowse.TabIndex = 3;
            this.btnSQLServerBrowse.Text = "Browse...";
            this.btnSQLServerBrowse.UseVisualStyleBackColor = true;
            this.btnSQLServerBrowse.Click += new System.EventHandler(this.btnSQLServerBrowse_Click);
            // 
            // btnSQLBack
            // 
            this.btnSQLBack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSQLBack.Location = new System.Drawing.Point(473, 391);
            this.btnSQLBack.Name = "btnSQLBack";
            this.btnSQLBack.Size = new System.Drawing.Size(85, 25);
            this.btnSQLBack.TabIndex = 2;
            this.btnSQLBack.Text = "Back";
            this.btnSQLBack.UseVisualStyleBackColor = true;
            this.btnSQLBack.Click += new System.EventHandler(this.btnSQLBack_Click);
            // 
            // btnSQLNext
            // 
            this.btnSQLNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSQLNext.Location = new System.Drawing.Point(558, 391);
            this.btnSQLNext.Name = "btnSQLNext";
            this.btnSQLNext.Size = new System.Drawing.Size(85, 25);
            this.btnSQLNext.TabIndex = 0;
            this.btnSQLNext.Text = "Next";
            this.btnSQLNext.UseVisualStyleBackColor = true;
            this.btnSQLNext.Click += new System.EventHandler(this.btnSQLNext_Click);
            // 
            // btnSQLCancel
            // 
            this.btnSQLCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSQLCancel.Location = new System.Drawing.Point(649, 391);
            this.btnSQLCancel.Name = "btnSQLCancel";
            this.btnSQLCancel.Size = new System.Drawing.Size(85, 25);
            this.btnSQLCancel.TabIndex = 1;
            this.btnSQLCancel.Text = "Cancel";
            this.btnSQLCancel.UseVisualStyleBackColor = true;
            this.btnSQLCancel.Click += new System.EventHandler(this.btnSQLCancel_Click);
            // 
            // txtSQLTenantDatabase
            // 
            this.txtSQLTenantDatabase.Location = new System.Drawing.Point(175, 297);
            this.txtSQLTenantDatabase.Name = "txtSQLTenantDatabase";
            this.txtSQLTenantDatabase.Size = new System.Drawing.Size(250, 20);
            this.txtSQLTenantDatabase.TabIndex = 13;
            this.toolTip1.SetToolTip(this.txtSQLTenantDatabase, "The name of the default (initial) FLOWSTER Studio tenant database. Enter manually" +
        " or select one from the selected SQL Server via the adjacent Browse button.");
            // 
            // txtSQLMainDatabase
            // 
            this.txtSQLMainDatabase.Location = new System.Drawing.Point(175, 267);
            this.txtSQLMainDatabase.Name = "txtSQLMainDatabase";
            this.txtSQLMainDatabase.Size = new System.Drawing.Size(250, 20);
            this.txtSQLMainDatabase.TabIndex = 11;
            this.toolTip1.SetToolTip(this.txtSQLMainDatabase, "The name of the FLOWSTER Studio Main (master) database. Enter manually or select o" +
        "ne from the selected SQL Server via the adjacent Browse button.");
            // 
            // lblSQLTenantDatabase
            // 
            this.lblSQLTenantDatabase.AutoSize = true;
            this.lblSQLTenantDatabase.Location = new System.Drawing.Point(33, 300);
            this.lblSQLTenantDatabase.Name = "lblSQLTenantDatabase";
            this.lblSQLTenantDatabase.Size = new System.Drawing.Size(133, 13);
            this.lblSQLTenantDatabase.TabIndex = 25;
            this.lblSQLTenantDatabase.Text = "Flowster Tenant database:";
            // 
            // lblSQLMainDatabase
            // 
            this.lblSQLMainDatabase.AutoSize = true;
            this.lblSQLMainDatabase.Location = new System.Drawing.Point(33, 270);
            this.lblSQLMainDatabase.Name = "lblSQLMainDatabase";
            this.lblSQLMainDatabase.Size = new System.Drawing.Size(122, 13);
            this.lblSQLMainDatabase.TabIndex = 24;
            this.lblSQLMainDatabase.Text = "Flowster Main database:";
            // 
            // txtSQLPassword
            // 
            this.txtSQLPassword.Location = new System.Drawing.Point(370, 177);
            this.txtSQLPassword.Name = "txtSQLPassword";
            this.txtSQLPassword.PasswordChar = '●';
            this.txtSQLPassword.Size = new System.Drawing.Size(200, 20);
            this.txtSQLPassword.TabIndex = 8;
            this.toolTip1.SetToolTip(this.txtSQLPassword, "The SQL Server authentication password.");
            // 
            // lblSQLPassword
            // 
            this.lblSQLPassword.AutoSize = true;
            this.lblSQLPassword.Location = new System.Drawing.Point(248, 180);
            this.lblSQLPassword.Name = "lblSQLPassword";
            this.lblSQLPassword.Size = new System.Drawing.Size(113, 13);
            this.lblSQLPassword.TabIndex = 22;
            this.lblSQLPassword.Text = "SQL Server password:";
            // 
            // txtSQLUser
            // 
            this.txtSQLUser.Location = new System.Drawing.Point(370, 152);
            this.txtSQLUser.Name = "txtSQLUser";
            this.txtSQLUser.Size = new System.Drawing.Size(200, 20);
            this.txtSQLUser.TabIndex = 7;
            this.toolTip1.SetToolTip(this.txtSQLUser, "The SQL Server authentication user.");
            // 
            // lblSQLUser
            // 
            this.lblSQLUser.AutoSize = true;
            this.lblSQLUser.Location = new System.Drawing.Point(248, 155);
            this.lblSQLUser.Name = "lblSQLUser";
            this.lblSQLUser.Size = new System.Drawing.Size(88, 13);
            this.lblSQLUser.TabIndex = 20;
            this.lblSQLUser.Text = "SQL Server user:";
            // 
            // rbSQLAuthentication
            // 
            this.rbSQLAuthentication.AutoSize = true;
            this.rbSQLAuthentication.Location = new System.Drawing.Point(50, 153);
            this.rbSQLAuthentication.Name = "rbSQLAuthentication";
            this.rbSQLAuthentication.Size = new System.Drawing.Size(150, 17);
            this.rbSQLAuthentication.TabIndex = 6;
            this.rbSQLAuthentication.Text = "SQL Server authentication";
            this.toolTip1.SetToolTip(this.rbSQLAuthentication, "To be selected if one wants to connect to the selected Database Server using SQL " +
        "Server authentication.");
            this.rbSQLAuthentication.UseVisualStyleBackColor = true;
            // 
            // rbSQLWindowsAuthentication
            // 
            this.rbSQLWindowsAuthentication.AutoSize = true;
            this.rbSQLWindowsAuthentication.Checked = true;
            this.rbSQLWindowsAuthentication.Location = new System.Drawing.Point(50, 130);
            this.rbSQLWindowsAuthentication.Name = "rbSQLWindowsAuthentication";
            this.rbSQLWindowsAuthentication.Size = new System.Drawing.Size(139, 17);
            this.rbSQLWindowsAuthentication.TabIndex = 5;
            this.rbSQLWindowsAuthentication.TabStop = true;
            this.rbSQLWindowsAuthentication.Text = "Windows authentication";
            this.toolTip1.SetToolTip(this.rbSQLWindowsAuthentication, "To be selected if one wants to connect to the selected SQL Server using Windows " +
        "authentication (will use the identity that\'s currently running the installer).");
            this.rbSQLWindowsAuthentication.UseVisualStyleBackColor = true;
            this.rbSQLWindowsAuthentication.CheckedChanged += new System.EventHandler(this.rbSQLWindowsAuthentication_CheckedChanged);
            // 
            // lblSQLAuthenticationType
            // 
            this.lblSQLAuthenticationType.AutoSize = true;
            this.lblSQLAuthenticationType.Location = new System.Drawing.Point(33, 100);
            this.lblSQLAuthenticationType.Name = "lblSQLAuthenticationType";
            this.lblSQLAuthenticationType.Size = new System.Drawing.Size(158, 13);
            this.lblSQLAuthenticationType.TabIndex = 17;
            this.lblSQLAuthenticationType.Text = "SQL Server authentication type:";
            // 
            // txtMSSQLServerInstance
            // 
            this.txtMSSQLServerInstance.Location = new System.Drawing.Point(175, 67);
            this.txtMSSQLServerInstance.Name = "txtMSSQLServerInstance";
            this.txtMSSQLServerInstance.Size = new System.Drawing.Size(250, 20);
            this.txtMSSQLServerInstance.TabIndex = 4;
            this.txtMSSQLServerInstance.Text = "(localhost)\\sqlexpress";
            this.toolTip1.SetToolTip(this.txtMSSQLServerInstance, "Input/browse for the SQL Server (Instance) where the FLOWSTER Studio main and ini" +
        "tial tenant databases will be deployed.");
            // 
            // lblMSSQLServerInstance
            // 
            this.lblMSSQLServerInstance.AutoSize = true;
            this.lblMSSQLServerInstance.Location = new System.Drawing.Point(33, 70);
            this.lblMSSQLServerInstance.Name = "lblMSSQLServerInstance";
            this.lblMSSQLServerInstance.Size = new System.Drawing.Size(127, 13);
            this.lblMSSQLServerInstance.TabIndex = 15;
            this.lblMSSQLServerInstance.Text = "MS SQL Server instance:";
            // 
            // lblSQLTitle
            // 
            this.lblSQLTitle.AutoSize = true;
            this.lblSQLTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSQLTitle.Location = new System.Drawing.Point(20, 30);
            this.lblSQLTitle.Name = "lblSQLTitle";
            this.lblSQLTitle.Size = new System.Drawing.Size(156, 24);
            this.lblSQLTitle.TabIndex = 14;
            this.lblSQLTitle.Text = "Database settings";
            // 
            // tabUsers
            // 
            this.tabUsers.Controls.Add(this.gbLdapConnection);
            this.tabUsers.Controls.Add(this.gbServiceUser);
            this.tabUsers.Controls.Add(this.gbDomainAuth);
            this.tabUsers.Controls.Add(this.gbSuperadmin);
            this.tabUsers.Controls.Add(this.lblUsersSeparator);
            this.tabUsers.Controls.Add(this.btnUsersBack);
            this.tabUsers.Controls.Add(this.btnUsersNext);
            this.tabUsers.Controls.Add(this.btnUsersCancel);
            this.tabUsers.Controls.Add(this.lblUsersTitle);
            this.tabUsers.Location = new System.Drawing.Point(4, 25);
            this.tabUsers.Name = "tabUsers";
            this.tabUsers.Padding = new System.Windows.Forms.Padding(3);
            this.tabUsers.Size = new System.Drawing.Size(742, 421);
            this.tabUsers.TabIndex = 3;
            this.tabUsers.Text = "users";
            this.tabUsers.UseVisualStyleBackColor = true;
            // 
            // gbLdapConnection
            // 
            this.gbLdapConnection.Controls.Add(this.chbUseLdapConnection);
            this.gbLdapConnection.Controls.Add(this.pnlLdapConnection);
            this.gbLdapConnection.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbLdapConnection.Location = new System.Drawing.Point(28, 64);
            this.gbLdapConnection.Name = "gbLdapConnection";
            this.gbLdapConnection.Size = new System.Drawing.Size(355, 176);
            this.gbLdapConnection.TabIndex = 55;
            this.gbLdapConnection.TabStop = false;
            this.gbLdapConnection.Text = "LDAP connection";
            // 
            // chbUseLdapConnection
            // 
            this.chbUseLdapConnection.AutoSize = true;
            this.chbUseLdapConnection.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chbUseLdapConnection.Location = new System.Drawing.Point(10, 21);
            this.chbUseLdapConnection.Name = "chbUseLdapConnection";
            this.chbUseLdapConnection.Size = new System.Drawing.Size(133, 17);
            this.chbUseLdapConnection.TabIndex = 3;
            this.chbUseLdapConnection.Text = "Use LDAP Connection";
            this.chbUseLdapConnection.UseVisualStyleBackColor = true;
            this.chbUseLdapConnection.CheckedChanged += new System.EventHandler(this.chbUseLdapConnection_CheckedChanged);
            // 
            // pnlLdapConnection
            // 
            this.pnlLdapConnection.Controls.Add(this.lblLDAPServer);
            this.pnlLdapConnection.Controls.Add(this.txtADPassword);
            this.pnlLdapConnection.Controls.Add(this.chbLdapSSL);
            this.pnlLdapConnection.Controls.Add(this.lblADPassword);
            this.pnlLdapConnection.Controls.Add(this.txtLDAPServer);
            this.pnlLdapConnection.Controls.Add(this.txtADUser);
            this.pnlLdapConnection.Controls.Add(this.lblAdSite);
            this.pnlLdapConnection.Controls.Add(this.lblADUser);
            this.pnlLdapConnection.Controls.Add(this.txtAdSite);
            this.pnlLdapConnection.Location = new System.Drawing.Point(1, 44);
            this.pnlLdapConnection.Name = "pnlLdapConnection";
            this.pnlLdapConnection.Size = new System.Drawing.Size(354, 135);
            this.pnlLdapConnection.TabIndex = 43;
            // 
            // lblLDAPServer
            // 
            this.lblLDAPServer.AutoSize = true;
            this.lblLDAPServer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLDAPServer.Location = new System.Drawing.Point(6, 10);
            this.lblLDAPServer.Name = "lblLDAPServer";
            this.lblLDAPServer.Size = new System.Drawing.Size(70, 13);
            this.lblLDAPServer.TabIndex = 35;
            this.lblLDAPServer.Text = "LDAP server:";
            // 
            // txtADPassword
            // 
            this.txtADPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtADPassword.Location = new System.Drawing.Point(82, 101);
            this.txtADPassword.Name = "txtADPassword";
            this.txtADPassword.PasswordChar = '●';
            this.txtADPassword.Size = new System.Drawing.Size(267, 20);
            this.txtADPassword.TabIndex = 8;
            // 
            // chbLdapSSL
            // 
            this.chbLdapSSL.AutoSize = true;
            this.chbLdapSSL.Checked = true;
            this.chbLdapSSL.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbLdapSSL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chbLdapSSL.Location = new System.Drawing.Point(82, 32);
            this.chbLdapSSL.Name = "chbLdapSSL";
            this.chbLdapSSL.Size = new System.Drawing.Size(68, 17);
            this.chbLdapSSL.TabIndex = 5;
            this.chbLdapSSL.Text = "Use SSL";
            this.toolTip1.SetToolTip(this.chbLdapSSL, "If checked, a secure LDAP connection will be used for Active Directory operations" +
        ".");
            this.chbLdapSSL.UseVisualStyleBackColor = true;
            this.chbLdapSSL.CheckedChanged += new System.EventHandler(this.chbLdapSSL_CheckedChanged);
            // 
            // lblADPassword
            // 
            this.lblADPassword.AutoSize = true;
            this.lblADPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblADPassword.Location = new System.Drawing.Point(6, 104);
            this.lblADPassword.Name = "lblADPassword";
            this.lblADPassword.Size = new System.Drawing.Size(56, 13);
            this.lblADPassword.TabIndex = 41;
            this.lblADPassword.Text = "Password:";
            // 
            // txtLDAPServer
            // 
            this.txtLDAPServer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLDAPServer.Location = new System.Drawing.Point(82, 7);
            this.txtLDAPServer.Name = "txtLDAPServer";
            this.txtLDAPServer.Size = new System.Drawing.Size(267, 20);
            this.txtLDAPServer.TabIndex = 4;
            this.toolTip1.SetToolTip(this.txtLDAPServer, "The LDAP endpoint that will be used by FLOWSTER Studio for Active Directory opera" +
        "tions.");
            // 
            // txtADUser
            // 
            this.txtADUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtADUser.Location = new System.Drawing.Point(82, 79);
            this.txtADUser.Name = "txtADUser";
            this.txtADUser.Size = new System.Drawing.Size(267, 20);
            this.txtADUser.TabIndex = 7;
            // 
            // lblAdSite
            // 
            this.lblAdSite.AutoSize = true;
            this.lblAdSite.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAdSite.Location = new System.Drawing.Point(6, 56);
            this.lblAdSite.Name = "lblAdSite";
            this.lblAdSite.Size = new System.Drawing.Size(70, 13);
            this.lblAdSite.TabIndex = 37;
            this.lblAdSite.Text = "AD Site (opt):";
            // 
            // lblADUser
            // 
            this.lblADUser.AutoSize = true;
            this.lblADUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblADUser.Location = new System.Drawing.Point(6, 82);
            this.lblADUser.Name = "lblADUser";
            this.lblADUser.Size = new System.Drawing.Size(50, 13);
            this.lblADUser.TabIndex = 39;
            this.lblADUser.Text = "AD User:";
            // 
            // txtAdSite
            // 
            this.txtAdSite.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAdSite.Location = new System.Drawing.Point(82, 53);
            this.txtAdSite.Name = "txtAdSite";
            this.txtAdSite.Size = new System.Drawing.Size(267, 20);
            this.txtAdSite.TabIndex = 6;
            this.toolTip1.SetToolTip(this.txtAdSite, "The name of the Active Directory Site that will be used (optional).");
            // 
            // gbServiceUser
            // 
            this.gbServiceUser.Controls.Add(this.lblServiceUser);
            this.gbServiceUser.Controls.Add(this.txtServiceUser);
            this.gbServiceUser.Controls.Add(this.lblLogOnAsAService);
            this.gbServiceUser.Controls.Add(this.lblServiceUserPassword);
            this.gbServiceUser.Controls.Add(this.txtServiceUserPassword);
            this.gbServiceUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbServiceUser.Location = new System.Drawing.Point(395, 64);
            this.gbServiceUser.Name = "gbServiceUser";
            this.gbServiceUser.Size = new System.Drawing.Size(339, 112);
            this.gbServiceUser.TabIndex = 54;
            this.gbServiceUser.TabStop = false;
            this.gbServiceUser.Text = "Service user";
            // 
            // lblServiceUser
            // 
            this.lblServiceUser.AutoSize = true;
            this.lblServiceUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblServiceUser.Location = new System.Drawing.Point(6, 25);
            this.lblServiceUser.Name = "lblServiceUser";
            this.lblServiceUser.Size = new System.Drawing.Size(69, 13);
            this.lblServiceUser.TabIndex = 45;
            this.lblServiceUser.Text = "Service user:";
            // 
            // txtServiceUser
            // 
            this.txtServiceUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtServiceUser.Location = new System.Drawing.Point(84, 22);
            this.txtServiceUser.Name = "txtServiceUser";
            this.txtServiceUser.Size = new System.Drawing.Size(245, 20);
            this.txtServiceUser.TabIndex = 13;
            this.toolTip1.SetToolTip(this.txtServiceUser, "The user that will actively run the FLOWSTER Studio services. Must be in the [dom" +
        "ain/machineName]\\[username] format. Field prefilled with the currently running " +
        "identity.");
            // 
            // lblLogOnAsAService
            // 
            this.lblLogOnAsAService.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLogOnAsAService.Location = new System.Drawing.Point(6, 75);
            this.lblLogOnAsAService.Name = "lblLogOnAsAService";
            this.lblLogOnAsAService.Size = new System.Drawing.Size(320, 30);
            this.lblLogOnAsAService.TabIndex = 52;
            this.lblLogOnAsAService.Text = "WARNING: The Flowster Studio Service User must be granted Log On As a Service rig" +
    "hts before proceeding with the installation.";
            // 
            // lblServiceUserPassword
            // 
            this.lblServiceUserPassword.AutoSize = true;
            this.lblServiceUserPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblServiceUserPassword.Location = new System.Drawing.Point(6, 47);
            this.lblServiceUserPassword.Name = "lblServiceUserPassword";
            this.lblServiceUserPassword.Size = new System.Drawing.Size(56, 13);
            this.lblServiceUserPassword.TabIndex = 47;
            this.lblServiceUserPassword.Text = "Password:";
            // 
            // txtServiceUserPassword
            // 
            this.txtServiceUserPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtServiceUserPassword.Location = new System.Drawing.Point(84, 44);
            this.txtServiceUserPassword.Name = "txtServiceUserPassword";
            this.txtServiceUserPassword.PasswordChar = '●';
            this.txtServiceUserPassword.Size = new System.Drawing.Size(245, 20);
            this.txtServiceUserPassword.TabIndex = 14;
            this.toolTip1.SetToolTip(this.txtServiceUserPassword, "The runtime user password.");
            // 
            // gbDomainAuth
            // 
            this.gbDomainAuth.Controls.Add(this.lblDomainFormatWarning);
            this.gbDomainAuth.Controls.Add(this.txtFQDomainName);
            this.gbDomainAuth.Controls.Add(this.txtNetBiosDomainName);
            this.gbDomainAuth.Controls.Add(this.rbUseNetBiosAuth);
            this.gbDomainAuth.Controls.Add(this.rbUseFQDNAuth);
            this.gbDomainAuth.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbDomainAuth.Location = new System.Drawing.Point(28, 255);
            this.gbDomainAuth.Name = "gbDomainAuth";
            this.gbDomainAuth.Size = new System.Drawing.Size(355, 122);
            this.gbDomainAuth.TabIndex = 53;
            this.gbDomainAuth.TabStop = false;
            this.gbDomainAuth.Text = "Domain format for portal authentication";
            // 
            // lblDomainFormatWarning
            // 
            this.lblDomainFormatWarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDomainFormatWarning.Location = new System.Drawing.Point(7, 72);
            this.lblDomainFormatWarning.Name = "lblDomainFormatWarning";
            this.lblDomainFormatWarning.Size = new System.Drawing.Size(342, 42);
            this.lblDomainFormatWarning.TabIndex = 20;
            this.lblDomainFormatWarning.Text = "WARNING: Opting for the FQDN domain format when installing the main engine on a n" +
    "ew databse will cause the Flowster Studio portals to not login with Windows auth" +
    "entication.";
            // 
            // txtFQDomainName
            // 
            this.txtFQDomainName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFQDomainName.Location = new System.Drawing.Point(107, 44);
            this.txtFQDomainName.Name = "txtFQDomainName";
            this.txtFQDomainName.Size = new System.Drawing.Size(242, 20);
            this.txtFQDomainName.TabIndex = 12;
            // 
            // txtNetBiosDomainName
            // 
            this.txtNetBiosDomainName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNetBiosDomainName.Location = new System.Drawing.Point(107, 22);
            this.txtNetBiosDomainName.Name = "txtNetBiosDomainName";
            this.txtNetBiosDomainName.Size = new System.Drawing.Size(242, 20);
            this.txtNetBiosDomainName.TabIndex = 10;
            // 
            // rbUseNetBiosAuth
            // 
            this.rbUseNetBiosAuth.AutoSize = true;
            this.rbUseNetBiosAuth.Checked = true;
            this.rbUseNetBiosAuth.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbUseNetBiosAuth.Location = new System.Drawing.Point(9, 22);
            this.rbUseNetBiosAuth.Name = "rbUseNetBiosAuth";
            this.rbUseNetBiosAuth.Size = new System.Drawing.Size(92, 17);
            this.rbUseNetBiosAuth.TabIndex = 9;
            this.rbUseNetBiosAuth.TabStop = true;
            this.rbUseNetBiosAuth.Text = "Use NetBIOS:";
            this.toolTip1.SetToolTip(this.rbUseNetBiosAuth, "To be selected if one wants the FLOWSTER components (e.g. WebApps, Portal) login " +
        "to be done using the short domain name.");
            this.rbUseNetBiosAuth.UseVisualStyleBackColor = true;
            // 
            // rbUseFQDNAuth
            // 
            this.rbUseFQDNAuth.AutoSize = true;
            this.rbUseFQDNAuth.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbUseFQDNAuth.Location = new System.Drawing.Point(9, 44);
            this.rbUseFQDNAuth.Name = "rbUseFQDNAuth";
            this.rbUseFQDNAuth.Size = new System.Drawing.Size(80, 17);
            this.rbUseFQDNAuth.TabIndex = 11;
            this.rbUseFQDNAuth.Text = "Use FQDN:";
            this.toolTip1.SetToolTip(this.rbUseFQDNAuth, "To be selected if one wants the FLOWSTER components (e.g. WebApps, Portal) login" +
        " to be done using the full domain name.");
            this.rbUseFQDNAuth.UseVisualStyleBackColor = true;
            // 
            // gbSuperadmin
            // 
            this.gbSuperadmin.Controls.Add(this.pnlSuperadminCustom);
            this.gbSuperadmin.Controls.Add(this.rbAdSuperadmin);
            this.gbSuperadmin.Controls.Add(this.rbCustomSuperadmin);
            this.gbSuperadmin.Controls.Add(this.pnlSuperadminAD);
            this.gbSuperadmin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbSuperadmin.Location = new System.Drawing.Point(395, 182);
            this.gbSuperadmin.Name = "gbSuperadmin";
            this.gbSuperadmin.Size = new System.Drawing.Size(339, 195);
            this.gbSuperadmin.TabIndex = 50;
            this.gbSuperadmin.TabStop = false;
            this.gbSuperadmin.Text = "System superadmin";
            this.toolTip1.SetToolTip(this.gbSuperadmin, "FLOWSTER Studio Superadmin area. The superadmin is the FLOWSTER user with the mos" +
        "t privileges.");
            // 
            // pnlSuperadminCustom
            // 
            this.pnlSuperadminCustom.Controls.Add(this.txtCustomSuperadminDisplayName);
            this.pnlSuperadminCustom.Controls.Add(this.lblCustomSuperadminDisplayName);
            this.pnlSuperadminCustom.Controls.Add(this.txtCustomSuperadminEmail);
            this.pnlSuperadminCustom.Controls.Add(this.lblCustomSuperadminEmail);
            this.pnlSuperadminCustom.Controls.Add(this.txtCustomSuperadminPasswordConfirm);
            this.pnlSuperadminCustom.Controls.Add(this.lblCustomSuperadminPasswordConfirm);
            this.pnlSuperadminCustom.Controls.Add(this.txtCustomSuperadminPassword);
            this.pnlSuperadminCustom.Controls.Add(this.lblCustomSuperadminPassword);
            this.pnlSuperadminCustom.Controls.Add(this.txtCustomSuperadminUsername);
            this.pnlSuperadminCustom.Controls.Add(this.lblCustomSuperadminUsername);
            this.pnlSuperadminCustom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlSuperadminCustom.Location = new System.Drawing.Point(6, 44);
            this.pnlSuperadminCustom.Name = "pnlSuperadminCustom";
            this.pnlSuperadminCustom.Size = new System.Drawing.Size(327, 145);
            this.pnlSuperadminCustom.TabIndex = 56;
            // 
            // txtCustomSuperadminDisplayName
            // 
            this.txtCustomSuperadminDisplayName.Location = new System.Drawing.Point(104, 103);
            this.txtCustomSuperadminDisplayName.Name = "txtCustomSuperadminDisplayName";
            this.txtCustomSuperadminDisplayName.Size = new System.Drawing.Size(220, 20);
            this.txtCustomSuperadminDisplayName.TabIndex = 21;
            // 
            // lblCustomSuperadminDisplayName
            // 
            this.lblCustomSuperadminDisplayName.AutoSize = true;
            this.lblCustomSuperadminDisplayName.Location = new System.Drawing.Point(5, 106);
            this.lblCustomSuperadminDisplayName.Name = "lblCustomSuperadminDisplayName";
            this.lblCustomSuperadminDisplayName.Size = new System.Drawing.Size(73, 13);
            this.lblCustomSuperadminDisplayName.TabIndex = 8;
            this.lblCustomSuperadminDisplayName.Text = "Display name:";
            // 
            // txtCustomSuperadminEmail
            // 
            this.txtCustomSuperadminEmail.Location = new System.Drawing.Point(104, 78);
            this.txtCustomSuperadminEmail.Name = "txtCustomSuperadminEmail";
            this.txtCustomSuperadminEmail.Size = new System.Drawing.Size(220, 20);
            this.txtCustomSuperadminEmail.TabIndex = 20;
            // 
            // lblCustomSuperadminEmail
            // 
            this.lblCustomSuperadminEmail.AutoSize = true;
            this.lblCustomSuperadminEmail.Location = new System.Drawing.Point(5, 81);
            this.lblCustomSuperadminEmail.Name = "lblCustomSuperadminEmail";
            this.lblCustomSuperadminEmail.Size = new System.Drawing.Size(38, 13);
            this.lblCustomSuperadminEmail.TabIndex = 6;
            this.lblCustomSuperadminEmail.Text = "E-mail:";
            // 
            // txtCustomSuperadminPasswordConfirm
            // 
            this.txtCustomSuperadminPasswordConfirm.Location = new System.Drawing.Point(104, 53);
            this.txtCustomSuperadminPasswordConfirm.Name = "txtCustomSuperadminPasswordConfirm";
            this.txtCustomSuperadminPasswordConfirm.PasswordChar = '●';
            this.txtCustomSuperadminPasswordConfirm.Size = new System.Drawing.Size(220, 20);
            this.txtCustomSuperadminPasswordConfirm.TabIndex = 19;
            // 
            // lblCustomSuperadminPasswordConfirm
            // 
            this.lblCustomSuperadminPasswordConfirm.AutoSize = true;
            this.lblCustomSuperadminPasswordConfirm.Location = new System.Drawing.Point(5, 56);
            this.lblCustomSuperadminPasswordConfirm.Name = "lblCustomSuperadminPasswordConfirm";
            this.lblCustomSuperadminPasswordConfirm.Size = new System.Drawing.Size(93, 13);
            this.lblCustomSuperadminPasswordConfirm.TabIndex = 4;
            this.lblCustomSuperadminPasswordConfirm.Text = "Confirm password:";
            // 
            // txtCustomSuperadminPassword
            // 
            this.txtCustomSuperadminPassword.Location = new System.Drawing.Point(104, 31);
            this.txtCustomSuperadminPassword.Name = "txtCustomSuperadminPassword";
            this.txtCustomSuperadminPassword.PasswordChar = '●';
            this.txtCustomSuperadminPassword.Size = new System.Drawing.Size(220, 20);
            this.txtCustomSuperadminPassword.TabIndex = 18;
            // 
            // lblCustomSuperadminPassword
            // 
            this.lblCustomSuperadminPassword.AutoSize = true;
            this.lblCustomSuperadminPassword.Location = new System.Drawing.Point(5, 34);
            this.lblCustomSuperadminPassword.Name = "lblCustomSuperadminPassword";
            this.lblCustomSuperadminPassword.Size = new System.Drawing.Size(56, 13);
            this.lblCustomSuperadminPassword.TabIndex = 2;
            this.lblCustomSuperadminPassword.Text = "Password:";
            // 
            // txtCustomSuperadminUsername
            // 
            this.txtCustomSuperadminUsername.Location = new System.Drawing.Point(104, 5);
            this.txtCustomSuperadminUsername.Name = "txtCustomSuperadminUsername";
            this.txtCustomSuperadminUsername.Size = new System.Drawing.Size(220, 20);
            this.txtCustomSuperadminUsername.TabIndex = 17;
            // 
            // lblCustomSuperadminUsername
            // 
            this.lblCustomSuperadminUsername.AutoSize = true;
            this.lblCustomSuperadminUsername.Location = new System.Drawing.Point(5, 8);
            this.lblCustomSuperadminUsername.Name = "lblCustomSuperadminUsername";
            this.lblCustomSuperadminUsername.Size = new System.Drawing.Size(58, 13);
            this.lblCustomSuperadminUsername.TabIndex = 0;
            this.lblCustomSuperadminUsername.Text = "Username:";
            // 
            // rbAdSuperadmin
            // 
            this.rbAdSuperadmin.AutoSize = true;
            this.rbAdSuperadmin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbAdSuperadmin.Location = new System.Drawing.Point(95, 19);
            this.rbAdSuperadmin.Name = "rbAdSuperadmin";
            this.rbAdSuperadmin.Size = new System.Drawing.Size(63, 17);
            this.rbAdSuperadmin.TabIndex = 16;
            this.rbAdSuperadmin.TabStop = true;
            this.rbAdSuperadmin.Text = "AD user";
            this.rbAdSuperadmin.UseVisualStyleBackColor = true;
            this.rbAdSuperadmin.CheckedChanged += new System.EventHandler(this.rbAdSuperadmin_CheckedChanged);
            // 
            // rbCustomSuperadmin
            // 
            this.rbCustomSuperadmin.AutoSize = true;
            this.rbCustomSuperadmin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbCustomSuperadmin.Location = new System.Drawing.Point(6, 19);
            this.rbCustomSuperadmin.Name = "rbCustomSuperadmin";
            this.rbCustomSuperadmin.Size = new System.Drawing.Size(83, 17);
            this.rbCustomSuperadmin.TabIndex = 15;
            this.rbCustomSuperadmin.TabStop = true;
            this.rbCustomSuperadmin.Text = "Custom user";
            this.rbCustomSuperadmin.UseVisualStyleBackColor = true;
            this.rbCustomSuperadmin.CheckedChanged += new System.EventHandler(this.rbCustomSuperadmin_CheckedChanged);
            // 
            // pnlSuperadminAD
            // 
            this.pnlSuperadminAD.Controls.Add(this.lbSuperAdminList);
            this.pnlSuperadminAD.Controls.Add(this.lblSearchBy);
            this.pnlSuperadminAD.Controls.Add(this.cbSearchBy);
            this.pnlSuperadminAD.Controls.Add(this.lblUserFilter);
            this.pnlSuperadminAD.Controls.Add(this.txtUserFilter);
            this.pnlSuperadminAD.Controls.Add(this.btnSuperadminFilter);
            this.pnlSuperadminAD.Location = new System.Drawing.Point(6, 44);
            this.pnlSuperadminAD.Name = "pnlSuperadminAD";
            this.pnlSuperadminAD.Size = new System.Drawing.Size(327, 145);
            this.pnlSuperadminAD.TabIndex = 40;
            this.pnlSuperadminAD.Visible = false;
            // 
            // lbSuperAdminList
            // 
            this.lbSuperAdminList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbSuperAdminList.FormattingEnabled = true;
            this.lbSuperAdminList.Location = new System.Drawing.Point(71, 58);
            this.lbSuperAdminList.Name = "lbSuperAdminList";
            this.lbSuperAdminList.Size = new System.Drawing.Size(245, 82);
            this.lbSuperAdminList.Sorted = true;
            this.lbSuperAdminList.TabIndex = 24;
            this.toolTip1.SetToolTip(this.lbSuperAdminList, "The Active Directory search result list.");
            // 
            // lblSearchBy
            // 
            this.lblSearchBy.AutoSize = true;
            this.lblSearchBy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSearchBy.Location = new System.Drawing.Point(5, 8);
            this.lblSearchBy.Name = "lblSearchBy";
            this.lblSearchBy.Size = new System.Drawing.Size(58, 13);
            this.lblSearchBy.TabIndex = 37;
            this.lblSearchBy.Text = "Search by:";
            // 
            // cbSearchBy
            // 
            this.cbSearchBy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbSearchBy.FormattingEnabled = true;
            this.cbSearchBy.Items.AddRange(new object[] {
            "sAMAccountName",
            "name",
            "displayName",
            "userPrincipalName"});
            this.cbSearchBy.Location = new System.Drawing.Point(71, 5);
            this.cbSearchBy.Name = "cbSearchBy";
            this.cbSearchBy.Size = new System.Drawing.Size(245, 21);
            this.cbSearchBy.TabIndex = 22;
            this.toolTip1.SetToolTip(this.cbSearchBy, "The Active Directory object type the filter will search for.");
            // 
            // lblUserFilter
            // 
            this.lblUserFilter.AutoSize = true;
            this.lblUserFilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUserFilter.Location = new System.Drawing.Point(5, 35);
            this.lblUserFilter.Name = "lblUserFilter";
            this.lblUserFilter.Size = new System.Drawing.Size(54, 13);
            this.lblUserFilter.TabIndex = 39;
            this.lblUserFilter.Text = "User filter:";
            // 
            // txtUserFilter
            // 
            this.txtUserFilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtUserFilter.Location = new System.Drawing.Point(71, 32);
            this.txtUserFilter.Name = "txtUserFilter";
            this.txtUserFilter.Size = new System.Drawing.Size(155, 20);
            this.txtUserFilter.TabIndex = 8;
            this.toolTip1.SetToolTip(this.txtUserFilter, "The actual string filter used to search the Active Directory for. Must be at leas" +
        "t 2 characters long.");
            // 
            // btnSuperadminFilter
            // 
            this.btnSuperadminFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSuperadminFilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSuperadminFilter.Location = new System.Drawing.Point(231, 29);
            this.btnSuperadminFilter.Name = "btnSuperadminFilter";
            this.btnSuperadminFilter.Size = new System.Drawing.Size(85, 25);
            this.btnSuperadminFilter.TabIndex = 23;
            this.btnSuperadminFilter.Text = "Search";
            this.btnSuperadminFilter.UseVisualStyleBackColor = true;
            this.btnSuperadminFilter.Click += new System.EventHandler(this.btnSuperadminFilter_Click);
            // 
            // lblUsersSeparator
            // 
            this.lblUsersSeparator.BackColor = System.Drawing.Color.DimGray;
            this.lblUsersSeparator.Location = new System.Drawing.Point(389, 57);
            this.lblUsersSeparator.Name = "lblUsersSeparator";
            this.lblUsersSeparator.Size = new System.Drawing.Size(1, 320);
            this.lblUsersSeparator.TabIndex = 43;
            this.lblUsersSeparator.Text = "label13";
            // 
            // btnUsersBack
            // 
            this.btnUsersBack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUsersBack.Location = new System.Drawing.Point(473, 391);
            this.btnUsersBack.Name = "btnUsersBack";
            this.btnUsersBack.Size = new System.Drawing.Size(85, 25);
            this.btnUsersBack.TabIndex = 2;
            this.btnUsersBack.Text = "Back";
            this.btnUsersBack.UseVisualStyleBackColor = true;
            this.btnUsersBack.Click += new System.EventHandler(this.btnUsersBack_Click);
            // 
            // btnUsersNext
            // 
            this.btnUsersNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUsersNext.Location = new System.Drawing.Point(558, 391);
            this.btnUsersNext.Name = "btnUsersNext";
            this.btnUsersNext.Size = new System.Drawing.Size(85, 25);
            this.btnUsersNext.TabIndex = 0;
            this.btnUsersNext.Text = "Next";
            this.btnUsersNext.UseVisualStyleBackColor = true;
            this.btnUsersNext.Click += new System.EventHandler(this.btnUsersNext_Click);
            // 
            // btnUsersCancel
            // 
            this.btnUsersCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUsersCancel.Location = new System.Drawing.Point(649, 391);
            this.btnUsersCancel.Name = "btnUsersCancel";
            this.btnUsersCancel.Size = new System.Drawing.Size(85, 25);
            this.btnUsersCancel.TabIndex = 1;
            this.btnUsersCancel.Text = "Cancel";
            this.btnUsersCancel.UseVisualStyleBackColor = true;
            this.btnUsersCancel.Click += new System.EventHandler(this.btnUsersCancel_Click);
            // 
            // lblUsersTitle
            // 
            this.lblUsersTitle.AutoSize = true;
            this.lblUsersTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUsersTitle.Location = new System.Drawing.Point(20, 30);
            this.lblUsersTitle.Name = "lblUsersTitle";
            this.lblUsersTitle.Size = new System.Drawing.Size(190, 24);
            this.lblUsersTitle.TabIndex = 15;
            this.lblUsersTitle.Text = "Flowster Studio users";
            // 
            // tabEngineSettings
            // 
            this.tabEngineSettings.Controls.Add(this.lblEventPort);
            this.tabEngineSettings.Controls.Add(this.txtEventPort);
            this.tabEngineSettings.Controls.Add(this.cbDefaultTenantLanguage);
            this.tabEngineSettings.Controls.Add(this.lblDefaultTenantLanguage);
            this.tabEngineSettings.Controls.Add(this.txtTenantName);
            this.tabEngineSettings.Controls.Add(this.lblTenantName);
            this.tabEngineSettings.Controls.Add(this.chbCentralizedRepoOverwrite);
            this.tabEngineSettings.Controls.Add(this.txtCompatibilityPort);
            this.tabEngineSettings.Controls.Add(this.lblCompatibilityPort);
            this.tabEngineSettings.Controls.Add(this.gbRestApi);
            this.tabEngineSettings.Controls.Add(this.gbDefaultInstance);
            this.tabEngineSettings.Controls.Add(this.btnCentralizedRepoPathBrowse);
            this.tabEngineSettings.Controls.Add(this.txtCentralizedRepoPath);
            this.tabEngineSettings.Controls.Add(this.lblCentralizedRepoPath);
            this.tabEngineSettings.Controls.Add(this.txtActiveTaskVotes);
            this.tabEngineSettings.Controls.Add(this.lblActiveTaskVotes);
            this.tabEngineSettings.Controls.Add(this.lblEngineGeneralSettingsSubtitle);
            this.tabEngineSettings.Controls.Add(this.lblEngineSettingsSeparator);
            this.tabEngineSettings.Controls.Add(this.lblEnginePortsSubtitle);
            this.tabEngineSettings.Controls.Add(this.txtRestAPIPortHttp);
            this.tabEngineSettings.Controls.Add(this.txtLoggingPort);
            this.tabEngineSettings.Controls.Add(this.lblRestAPIPort);
            this.tabEngineSettings.Controls.Add(this.lblLoggingPort);
            this.tabEngineSettings.Controls.Add(this.btnEngineBack);
            this.tabEngineSettings.Controls.Add(this.btnEngineNext);
            this.tabEngineSettings.Controls.Add(this.btnEngineCancel);
            this.tabEngineSettings.Controls.Add(this.lblEngineSettingsTitle);
            this.tabEngineSettings.Location = new System.Drawing.Point(4, 25);
            this.tabEngineSettings.Name = "tabEngineSettings";
            this.tabEngineSettings.Padding = new System.Windows.Forms.Padding(3);
            this.tabEngineSettings.Size = new System.Drawing.Size(742, 421);
            this.tabEngineSettings.TabIndex = 4;
            this.tabEngineSettings.Text = "engineSetts";
            this.tabEngineSettings.UseVisualStyleBackColor = true;
            // 
            // lblEventPort
            // 
            this.lblEventPort.AutoSize = true;
            this.lblEventPort.Location = new System.Drawing.Point(38, 254);
            this.lblEventPort.Name = "lblEventPort";
            this.lblEventPort.Size = new System.Drawing.Size(75, 13);
            this.lblEventPort.TabIndex = 93;
            this.lblEventPort.Text = "Event service:";
            // 
            // txtEventPort
            // 
            this.txtEventPort.Location = new System.Drawing.Point(185, 253);
            this.txtEventPort.Name = "txtEventPort";
            this.txtEventPort.Size = new System.Drawing.Size(96, 20);
            this.txtEventPort.TabIndex = 92;
            this.toolTip1.SetToolTip(this.txtEventPort, "Event service default port.");
            this.txtEventPort.Text = "5400";
            // 
            // cbDefaultTenantLanguage
            // 
            this.cbDefaultTenantLanguage.FormattingEnabled = true;
            this.cbDefaultTenantLanguage.Items.AddRange(new object[] {
            "en-US",
            "de-DE"});
            this.cbDefaultTenantLanguage.Location = new System.Drawing.Point(185, 278);
            this.cbDefaultTenantLanguage.Name = "cbDefaultTenantLanguage";
            this.cbDefaultTenantLanguage.Size = new System.Drawing.Size(96, 21);
            this.cbDefaultTenantLanguage.TabIndex = 8;
            // 
            // lblDefaultTenantLanguage
            // 
            this.lblDefaultTenantLanguage.AutoSize = true;
            this.lblDefaultTenantLanguage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDefaultTenantLanguage.Location = new System.Drawing.Point(33, 281);
            this.lblDefaultTenantLanguage.Name = "lblDefaultTenantLanguage";
            this.lblDefaultTenantLanguage.Size = new System.Drawing.Size(148, 13);
            this.lblDefaultTenantLanguage.TabIndex = 91;
            this.lblDefaultTenantLanguage.Text = "Default tenant language:";
            // 
            // txtTenantName
            // 
            this.txtTenantName.Location = new System.Drawing.Point(130, 91);
            this.txtTenantName.Name = "txtTenantName";
            this.txtTenantName.Size = new System.Drawing.Size(151, 20);
            this.txtTenantName.TabIndex = 3;
            this.toolTip1.SetToolTip(this.txtTenantName, "The FLOWSTER Studio default (initial) tenant name.");
            // 
            // lblTenantName
            // 
            this.lblTenantName.AutoSize = true;
            this.lblTenantName.Location = new System.Drawing.Point(40, 94);
            this.lblTenantName.Name = "lblTenantName";
            this.lblTenantName.Size = new System.Drawing.Size(73, 13);
            this.lblTenantName.TabIndex = 90;
            this.lblTenantName.Text = "Tenant name:";
            // 
            // chbCentralizedRepoOverwrite
            // 
            this.chbCentralizedRepoOverwrite.AutoSize = true;
            this.chbCentralizedRepoOverwrite.Location = new System.Drawing.Point(33, 310);
            this.chbCentralizedRepoOverwrite.Name = "chbCentralizedRepoOverwrite";
            this.chbCentralizedRepoOverwrite.Size = new System.Drawing.Size(222, 17);
            this.chbCentralizedRepoOverwrite.TabIndex = 9;
            this.chbCentralizedRepoOverwrite.Text = "Update existing centralized repository files";
            this.toolTip1.SetToolTip(this.chbCentralizedRepoOverwrite, "If checked, the FLOWSTER Studio centralized repository files will be overwritten " +
        "with the ones in this installation.");
            this.chbCentralizedRepoOverwrite.UseVisualStyleBackColor = true;
            // 
            // txtCompatibilityPort
            // 
            this.txtCompatibilityPort.Location = new System.Drawing.Point(185, 226);
            this.txtCompatibilityPort.Name = "txtCompatibilityPort";
            this.txtCompatibilityPort.Size = new System.Drawing.Size(96, 20);
            this.txtCompatibilityPort.TabIndex = 7;
            this.toolTip1.SetToolTip(this.txtCompatibilityPort, "The FLOWSTER Studio Compatibility service communication port.");
            // 
            // lblCompatibilityPort
            // 
            this.lblCompatibilityPort.AutoSize = true;
            this.lblCompatibilityPort.Location = new System.Drawing.Point(39, 229);
            this.lblCompatibilityPort.Name = "lblCompatibilityPort";
            this.lblCompatibilityPort.Size = new System.Drawing.Size(105, 13);
            this.lblCompatibilityPort.TabIndex = 86;
            this.lblCompatibilityPort.Text = "Compatibility service:";
            // 
            // gbRestApi
            // 
            this.gbRestApi.Controls.Add(this.lblRestAPIClientName);
            this.gbRestApi.Controls.Add(this.lblRestAPIClientDesc);
            this.gbRestApi.Controls.Add(this.lblRestAPIUser);
            this.gbRestApi.Controls.Add(this.lblRestAPIPassword);
            this.gbRestApi.Controls.Add(this.txtRestAPIClientName);
            this.gbRestApi.Controls.Add(this.txtRestAPIClientPassword);
            this.gbRestApi.Controls.Add(this.txtRestAPIClientDesc);
            this.gbRestApi.Controls.Add(this.txtRestAPIClientUser);
            this.gbRestApi.Location = new System.Drawing.Point(315, 70);
            this.gbRestApi.Name = "gbRestApi";
            this.gbRestApi.Size = new System.Drawing.Size(382, 129);
            this.gbRestApi.TabIndex = 82;
            this.gbRestApi.TabStop = false;
            this.gbRestApi.Text = "RestAPI client settings";
            // 
            // lblRestAPIClientName
            // 
            this.lblRestAPIClientName.AutoSize = true;
            this.lblRestAPIClientName.Location = new System.Drawing.Point(14, 27);
            this.lblRestAPIClientName.Name = "lblRestAPIClientName";
            this.lblRestAPIClientName.Size = new System.Drawing.Size(68, 13);
            this.lblRestAPIClientName.TabIndex = 61;
            this.lblRestAPIClientName.Text = "Client name: ";
            // 
            // lblRestAPIClientDesc
            // 
            this.lblRestAPIClientDesc.AutoSize = true;
            this.lblRestAPIClientDesc.Location = new System.Drawing.Point(14, 52);
            this.lblRestAPIClientDesc.Name = "lblRestAPIClientDesc";
            this.lblRestAPIClientDesc.Size = new System.Drawing.Size(90, 13);
            this.lblRestAPIClientDesc.TabIndex = 62;
            this.lblRestAPIClientDesc.Text = "Client description:";
            // 
            // lblRestAPIUser
            // 
            this.lblRestAPIUser.AutoSize = true;
            this.lblRestAPIUser.Location = new System.Drawing.Point(14, 77);
            this.lblRestAPIUser.Name = "lblRestAPIUser";
            this.lblRestAPIUser.Size = new System.Drawing.Size(72, 13);
            this.lblRestAPIUser.TabIndex = 63;
            this.lblRestAPIUser.Text = "RestAPI user:";
            // 
            // lblRestAPIPassword
            // 
            this.lblRestAPIPassword.AutoSize = true;
            this.lblRestAPIPassword.Location = new System.Drawing.Point(14, 102);
            this.lblRestAPIPassword.Name = "lblRestAPIPassword";
            this.lblRestAPIPassword.Size = new System.Drawing.Size(97, 13);
            this.lblRestAPIPassword.TabIndex = 64;
            this.lblRestAPIPassword.Text = "RestAPI password:";
            // 
            // txtRestAPIClientName
            // 
            this.txtRestAPIClientName.Location = new System.Drawing.Point(132, 24);
            this.txtRestAPIClientName.Name = "txtRestAPIClientName";
            this.txtRestAPIClientName.Size = new System.Drawing.Size(242, 20);
            this.txtRestAPIClientName.TabIndex = 12;
            this.toolTip1.SetToolTip(this.txtRestAPIClientName, "The FLOWSTER Studio RestAPI client name. Only deployed with the first FLOWSTER St" +
        "udio Main Engine installation.\r\n* either the Name or Description must contain th" +
        "e \"restapi\" particle");
            // 
            // txtRestAPIClientPassword
            // 
            this.txtRestAPIClientPassword.Location = new System.Drawing.Point(132, 99);
            this.txtRestAPIClientPassword.Name = "txtRestAPIClientPassword";
            this.txtRestAPIClientPassword.PasswordChar = '●';
            this.txtRestAPIClientPassword.Size = new System.Drawing.Size(242, 20);
            this.txtRestAPIClientPassword.TabIndex = 15;
            this.toolTip1.SetToolTip(this.txtRestAPIClientPassword, "The FLOWSTER Studio RestAPI client password. Only deployed with the first FLOWSTE" +
        "R Studio Main Engine installation.");
            // 
            // txtRestAPIClientDesc
            // 
            this.txtRestAPIClientDesc.Location = new System.Drawing.Point(132, 49);
            this.txtRestAPIClientDesc.Name = "txtRestAPIClientDesc";
            this.txtRestAPIClientDesc.Size = new System.Drawing.Size(242, 20);
            this.txtRestAPIClientDesc.TabIndex = 13;
            this.toolTip1.SetToolTip(this.txtRestAPIClientDesc, "The FLOWSTER Studio RestAPI client description. Only deployed with the first FLOW" +
        "STER Studio Main Engine installation.\r\n* either the Name or Description must co" +
        "ntain the \"restapi\" particle");
            // 
            // txtRestAPIClientUser
            // 
            this.txtRestAPIClientUser.Location = new System.Drawing.Point(132, 74);
            this.txtRestAPIClientUser.Name = "txtRestAPIClientUser";
            this.txtRestAPIClientUser.Size = new System.Drawing.Size(242, 20);
            this.txtRestAPIClientUser.TabIndex = 14;
            this.toolTip1.SetToolTip(this.txtRestAPIClientUser, "The FLOWSTER Studio RestAPI client user. Only deployed with the first FLOWSTER St" +
        "udio Main Engine installation.");
            // 
            // gbDefaultInstance
            // 
            this.gbDefaultInstance.Controls.Add(this.lblFlowsterInstanceName);
            this.gbDefaultInstance.Controls.Add(this.lblFlowsterInstanceDesc);
            this.gbDefaultInstance.Controls.Add(this.lblFlowsterInstanceFolderName);
            this.gbDefaultInstance.Controls.Add(this.lblFlowsterInstanceFolderDesc);
            this.gbDefaultInstance.Controls.Add(this.txtFlowsterInstanceFolderDesc);
            this.gbDefaultInstance.Controls.Add(this.txtFlowsterInstanceName);
            this.gbDefaultInstance.Controls.Add(this.txtFlowsterInstanceFolderName);
            this.gbDefaultInstance.Controls.Add(this.txtFlowsterInstanceDesc);
            this.gbDefaultInstance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbDefaultInstance.Location = new System.Drawing.Point(315, 205);
            this.gbDefaultInstance.Name = "gbDefaultInstance";
            this.gbDefaultInstance.Size = new System.Drawing.Size(382, 127);
            this.gbDefaultInstance.TabIndex = 81;
            this.gbDefaultInstance.TabStop = false;
            this.gbDefaultInstance.Text = "Default Flowster Instance settings";
            // 
            // lblFlowsterInstanceName
            // 
            this.lblFlowsterInstanceName.AutoSize = true;
            this.lblFlowsterInstanceName.Location = new System.Drawing.Point(14, 27);
            this.lblFlowsterInstanceName.Name = "lblFlowsterInstanceName";
            this.lblFlowsterInstanceName.Size = new System.Drawing.Size(83, 13);
            this.lblFlowsterInstanceName.TabIndex = 70;
            this.lblFlowsterInstanceName.Text = "Instance name: ";
            // 
            // lblFlowsterInstanceDesc
            // 
            this.lblFlowsterInstanceDesc.AutoSize = true;
            this.lblFlowsterInstanceDesc.Location = new System.Drawing.Point(14, 52);
            this.lblFlowsterInstanceDesc.Name = "lblFlowsterInstanceDesc";
            this.lblFlowsterInstanceDesc.Size = new System.Drawing.Size(105, 13);
            this.lblFlowsterInstanceDesc.TabIndex = 71;
            this.lblFlowsterInstanceDesc.Text = "Instance description:";
            // 
            // lblFlowsterInstanceFolderName
            // 
            this.lblFlowsterInstanceFolderName.AutoSize = true;
            this.lblFlowsterInstanceFolderName.Location = new System.Drawing.Point(14, 77);
            this.lblFlowsterInstanceFolderName.Name = "lblFlowsterInstanceFolderName";
            this.lblFlowsterInstanceFolderName.Size = new System.Drawing.Size(109, 13);
            this.lblFlowsterInstanceFolderName.TabIndex = 72;
            this.lblFlowsterInstanceFolderName.Text = "Instance folder name:";
            // 
            // lblFlowsterInstanceFolderDesc
            // 
            this.lblFlowsterInstanceFolderDesc.AutoSize = true;
            this.lblFlowsterInstanceFolderDesc.Location = new System.Drawing.Point(14, 102);
            this.lblFlowsterInstanceFolderDesc.Name = "lblFlowsterInstanceFolderDesc";
            this.lblFlowsterInstanceFolderDesc.Size = new System.Drawing.Size(134, 13);
            this.lblFlowsterInstanceFolderDesc.TabIndex = 73;
            this.lblFlowsterInstanceFolderDesc.Text = "Instance folder description:";
            // 
            // txtFlowsterInstanceFolderDesc
            // 
            this.txtFlowsterInstanceFolderDesc.Location = new System.Drawing.Point(154, 99);
            this.txtFlowsterInstanceFolderDesc.Name = "txtFlowsterInstanceFolderDesc";
            this.txtFlowsterInstanceFolderDesc.Size = new System.Drawing.Size(220, 20);
            this.txtFlowsterInstanceFolderDesc.TabIndex = 19;
            this.toolTip1.SetToolTip(this.txtFlowsterInstanceFolderDesc, "The FLOWSTER Studio Default Instance Folder description. Only deployed with the f" +
        "irst FLOWSTER Studio Main Engine installation.\r\n");
            // 
            // txtFlowsterInstanceName
            // 
            this.txtFlowsterInstanceName.Location = new System.Drawing.Point(154, 24);
            this.txtFlowsterInstanceName.Name = "txtFlowsterInstanceName";
            this.txtFlowsterInstanceName.Size = new System.Drawing.Size(220, 20);
            this.txtFlowsterInstanceName.TabIndex = 16;
            this.toolTip1.SetToolTip(this.txtFlowsterInstanceName, "The FLOWSTER Studio Default Instance name. Only deployed with the first FLOWSTER" +
        " Studio Main Engine installation.");
            // 
            // txtFlowsterInstanceFolderName
            // 
            this.txtFlowsterInstanceFolderName.Location = new System.Drawing.Point(154, 74);
            this.txtFlowsterInstanceFolderName.Name = "txtFlowsterInstanceFolderName";
            this.txtFlowsterInstanceFolderName.Size = new System.Drawing.Size(220, 20);
            this.txtFlowsterInstanceFolderName.TabIndex = 18;
            this.toolTip1.SetToolTip(this.txtFlowsterInstanceFolderName, "The FLOWSTER Studio Default Instance Folder name. Only deployed with the first FL" +
        "OWSTER Studio Main Engine installation.\r\n");
            // 
            // txtFlowsterInstanceDesc
            // 
            this.txtFlowsterInstanceDesc.Location = new System.Drawing.Point(154, 49);
            this.txtFlowsterInstanceDesc.Name = "txtFlowsterInstanceDesc";
            this.txtFlowsterInstanceDesc.Size = new System.Drawing.Size(220, 20);
            this.txtFlowsterInstanceDesc.TabIndex = 17;
            this.toolTip1.SetToolTip(this.txtFlowsterInstanceDesc, "The FLOWSTER Studio Default Instance description. Only deployed with the first FL" +
        "OWSTER Studio Main Engine installation.\r\n");
            // 
            // btnCentralizedRepoPathBrowse
            // 
            this.btnCentralizedRepoPathBrowse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCentralizedRepoPathBrowse.Location = new System.Drawing.Point(605, 349);
            this.btnCentralizedRepoPathBrowse.Name = "btnCentralizedRepoPathBrowse";
            this.btnCentralizedRepoPathBrowse.Size = new System.Drawing.Size(85, 25);
            this.btnCentralizedRepoPathBrowse.TabIndex = 10;
            this.btnCentralizedRepoPathBrowse.Text = "Browse...";
            this.btnCentralizedRepoPathBrowse.UseVisualStyleBackColor = true;
            this.btnCentralizedRepoPathBrowse.Click += new System.EventHandler(this.btnCentralizedRepoPathBrowse_Click);
            // 
            // txtCentralizedRepoPath
            // 
            this.txtCentralizedRepoPath.Location = new System.Drawing.Point(180, 352);
            this.txtCentralizedRepoPath.Name = "txtCentralizedRepoPath";
            this.txtCentralizedRepoPath.Size = new System.Drawing.Size(419, 20);
            this.txtCentralizedRepoPath.TabIndex = 11;
            this.toolTip1.SetToolTip(this.txtCentralizedRepoPath, "The folder path of the FLOWSTER Studio centralized repository path.");
            // 
            // lblCentralizedRepoPath
            // 
            this.lblCentralizedRepoPath.AutoSize = true;
            this.lblCentralizedRepoPath.Location = new System.Drawing.Point(40, 355);
            this.lblCentralizedRepoPath.Name = "lblCentralizedRepoPath";
            this.lblCentralizedRepoPath.Size = new System.Drawing.Size(134, 13);
            this.lblCentralizedRepoPath.TabIndex = 78;
            this.lblCentralizedRepoPath.Text = "Centralized repository path:";
            // 
            // txtActiveTaskVotes
            // 
            this.txtActiveTaskVotes.Location = new System.Drawing.Point(225, 115);
            this.txtActiveTaskVotes.Name = "txtActiveTaskVotes";
            this.txtActiveTaskVotes.Size = new System.Drawing.Size(56, 20);
            this.txtActiveTaskVotes.TabIndex = 4;
            this.toolTip1.SetToolTip(this.txtActiveTaskVotes, "The number of votes required to turn a FLOWSTER Studio task (workflow) active.");
            // 
            // lblActiveTaskVotes
            // 
            this.lblActiveTaskVotes.AutoSize = true;
            this.lblActiveTaskVotes.Location = new System.Drawing.Point(40, 118);
            this.lblActiveTaskVotes.Name = "lblActiveTaskVotes";
            this.lblActiveTaskVotes.Size = new System.Drawing.Size(185, 13);
            this.lblActiveTaskVotes.TabIndex = 54;
            this.lblActiveTaskVotes.Text = "Number of votes to turn a task active:";
            // 
            // lblEngineGeneralSettingsSubtitle
            // 
            this.lblEngineGeneralSettingsSubtitle.AutoSize = true;
            this.lblEngineGeneralSettingsSubtitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEngineGeneralSettingsSubtitle.Location = new System.Drawing.Point(30, 70);
            this.lblEngineGeneralSettingsSubtitle.Name = "lblEngineGeneralSettingsSubtitle";
            this.lblEngineGeneralSettingsSubtitle.Size = new System.Drawing.Size(99, 13);
            this.lblEngineGeneralSettingsSubtitle.TabIndex = 53;
            this.lblEngineGeneralSettingsSubtitle.Text = "General settings";
            // 
            // lblEngineSettingsSeparator
            // 
            this.lblEngineSettingsSeparator.BackColor = System.Drawing.Color.DimGray;
            this.lblEngineSettingsSeparator.Location = new System.Drawing.Point(300, 70);
            this.lblEngineSettingsSeparator.Name = "lblEngineSettingsSeparator";
            this.lblEngineSettingsSeparator.Size = new System.Drawing.Size(1, 260);
            this.lblEngineSettingsSeparator.TabIndex = 52;
            // 
            // lblEnginePortsSubtitle
            // 
            this.lblEnginePortsSubtitle.AutoSize = true;
            this.lblEnginePortsSubtitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEnginePortsSubtitle.Location = new System.Drawing.Point(30, 151);
            this.lblEnginePortsSubtitle.Name = "lblEnginePortsSubtitle";
            this.lblEnginePortsSubtitle.Size = new System.Drawing.Size(124, 13);
            this.lblEnginePortsSubtitle.TabIndex = 51;
            this.lblEnginePortsSubtitle.Text = "Communication ports";
            // 
            // txtRestAPIPortHttp
            // 
            this.txtRestAPIPortHttp.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtRestAPIPortHttp.Location = new System.Drawing.Point(185, 176);
            this.txtRestAPIPortHttp.Name = "txtRestAPIPortHttp";
            this.txtRestAPIPortHttp.Size = new System.Drawing.Size(96, 20);
            this.txtRestAPIPortHttp.TabIndex = 5;
            this.toolTip1.SetToolTip(this.txtRestAPIPortHttp, "The FLOWSTER Studio RestAPI service communication port.");
            // 
            // txtLoggingPort
            // 
            this.txtLoggingPort.Location = new System.Drawing.Point(185, 201);
            this.txtLoggingPort.Name = "txtLoggingPort";
            this.txtLoggingPort.Size = new System.Drawing.Size(96, 20);
            this.txtLoggingPort.TabIndex = 6;
            this.toolTip1.SetToolTip(this.txtLoggingPort, "The FLOWSTER Studio Logging (PlatformHealth) service communication port.");
            // 
            // lblRestAPIPort
            // 
            this.lblRestAPIPort.AutoSize = true;
            this.lblRestAPIPort.Location = new System.Drawing.Point(39, 179);
            this.lblRestAPIPort.Name = "lblRestAPIPort";
            this.lblRestAPIPort.Size = new System.Drawing.Size(83, 13);
            this.lblRestAPIPort.TabIndex = 42;
            this.lblRestAPIPort.Text = "RestAPI service";
            // 
            // lblLoggingPort
            // 
            this.lblLoggingPort.AutoSize = true;
            this.lblLoggingPort.Location = new System.Drawing.Point(39, 204);
            this.lblLoggingPort.Name = "lblLoggingPort";
            this.lblLoggingPort.Size = new System.Drawing.Size(85, 13);
            this.lblLoggingPort.TabIndex = 39;
            this.lblLoggingPort.Text = "Logging service:";
            // 
            // btnEngineBack
            // 
            this.btnEngineBack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEngineBack.Location = new System.Drawing.Point(473, 391);
            this.btnEngineBack.Name = "btnEngineBack";
            this.btnEngineBack.Size = new System.Drawing.Size(85, 25);
            this.btnEngineBack.TabIndex = 36;
            this.btnEngineBack.Text = "Back";
            this.btnEngineBack.UseVisualStyleBackColor = true;
            this.btnEngineBack.Click += new System.EventHandler(this.btnEngineBack_Click);
            // 
            // btnEngineNext
            // 
            this.btnEngineNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEngineNext.Location = new System.Drawing.Point(558, 391);
            this.btnEngineNext.Name = "btnEngineNext";
            this.btnEngineNext.Size = new System.Drawing.Size(85, 25);
            this.btnEngineNext.TabIndex = 34;
            this.btnEngineNext.Text = "Next";
            this.btnEngineNext.UseVisualStyleBackColor = true;
            this.btnEngineNext.Click += new System.EventHandler(this.btnEngineNext_Click);
            // 
            // btnEngineCancel
            // 
            this.btnEngineCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEngineCancel.Location = new System.Drawing.Point(649, 391);
            this.btnEngineCancel.Name = "btnEngineCancel";
            this.btnEngineCancel.Size = new System.Drawing.Size(85, 25);
            this.btnEngineCancel.TabIndex = 35;
            this.btnEngineCancel.Text = "Cancel";
            this.btnEngineCancel.UseVisualStyleBackColor = true;
            this.btnEngineCancel.Click += new System.EventHandler(this.btnEngineCancel_Click);
            // 
            // lblEngineSettingsTitle
            // 
            this.lblEngineSettingsTitle.AutoSize = true;
            this.lblEngineSettingsTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEngineSettingsTitle.Location = new System.Drawing.Point(20, 30);
            this.lblEngineSettingsTitle.Name = "lblEngineSettingsTitle";
            this.lblEngineSettingsTitle.Size = new System.Drawing.Size(271, 24);
            this.lblEngineSettingsTitle.TabIndex = 16;
            this.lblEngineSettingsTitle.Text = "Flowster Studio engine settings";
            // 
            // tabComponentSettings
            // 
            this.tabComponentSettings.Controls.Add(this.pnlDesignerWorkspacePath);
            this.tabComponentSettings.Controls.Add(this.gbWebPortal);
            this.tabComponentSettings.Controls.Add(this.gbExecutionAgent);
            this.tabComponentSettings.Controls.Add(this.btnComponentsBack);
            this.tabComponentSettings.Controls.Add(this.btnComponentsNext);
            this.tabComponentSettings.Controls.Add(this.btnComponentsCancel);
            this.tabComponentSettings.Controls.Add(this.lblComponentSettingsTitle);
            this.tabComponentSettings.Location = new System.Drawing.Point(4, 25);
            this.tabComponentSettings.Name = "tabComponentSettings";
            this.tabComponentSettings.Padding = new System.Windows.Forms.Padding(3);
            this.tabComponentSettings.Size = new System.Drawing.Size(742, 421);
            this.tabComponentSettings.TabIndex = 5;
            this.tabComponentSettings.Text = "compSetts";
            this.tabComponentSettings.UseVisualStyleBackColor = true;
            // 
            // pnlDesignerWorkspacePath
            // 
            this.pnlDesignerWorkspacePath.Controls.Add(this.lblDesignerWorkspaceLocation);
            this.pnlDesignerWorkspacePath.Controls.Add(this.txtDesignerWorkspacePath);
            this.pnlDesignerWorkspacePath.Controls.Add(this.btnDesignerWorkspacePathBrowse);
            this.pnlDesignerWorkspacePath.Location = new System.Drawing.Point(17, 348);
            this.pnlDesignerWorkspacePath.Name = "pnlDesignerWorkspacePath";
            this.pnlDesignerWorkspacePath.Size = new System.Drawing.Size(710, 33);
            this.pnlDesignerWorkspacePath.TabIndex = 76;
            // 
            // lblDesignerWorkspaceLocation
            // 
            this.lblDesignerWorkspaceLocation.AutoSize = true;
            this.lblDesignerWorkspaceLocation.Location = new System.Drawing.Point(17, 9);
            this.lblDesignerWorkspaceLocation.Name = "lblDesignerWorkspaceLocation";
            this.lblDesignerWorkspaceLocation.Size = new System.Drawing.Size(147, 13);
            this.lblDesignerWorkspaceLocation.TabIndex = 40;
            this.lblDesignerWorkspaceLocation.Text = "Designer workspace location:";
            // 
            // txtDesignerWorkspacePath
            // 
            this.txtDesignerWorkspacePath.Location = new System.Drawing.Point(169, 6);
            this.txtDesignerWorkspacePath.Name = "txtDesignerWorkspacePath";
            this.txtDesignerWorkspacePath.Size = new System.Drawing.Size(420, 20);
            this.txtDesignerWorkspacePath.TabIndex = 17;
            this.toolTip1.SetToolTip(this.txtDesignerWorkspacePath, "The FLOWSTER Studio Designer Workspace folder path.");
            // 
            // btnDesignerWorkspacePathBrowse
            // 
            this.btnDesignerWorkspacePathBrowse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDesignerWorkspacePathBrowse.Location = new System.Drawing.Point(599, 3);
            this.btnDesignerWorkspacePathBrowse.Name = "btnDesignerWorkspacePathBrowse";
            this.btnDesignerWorkspacePathBrowse.Size = new System.Drawing.Size(85, 25);
            this.btnDesignerWorkspacePathBrowse.TabIndex = 16;
            this.btnDesignerWorkspacePathBrowse.Text = "Browse...";
            this.btnDesignerWorkspacePathBrowse.UseVisualStyleBackColor = true;
            this.btnDesignerWorkspacePathBrowse.Click += new System.EventHandler(this.btnDesignerWorkspacePathBrowse_Click);
            // 
            // gbWebPortal
            // 
            this.gbWebPortal.Controls.Add(this.pnlWebPortal);
            this.gbWebPortal.Controls.Add(this.lbWebPortalTenantsList);
            this.gbWebPortal.Controls.Add(this.lblWebPortalTenantsList);
            this.gbWebPortal.Location = new System.Drawing.Point(370, 74);
            this.gbWebPortal.Name = "gbWebPortal";
            this.gbWebPortal.Size = new System.Drawing.Size(364, 256);
            this.gbWebPortal.TabIndex = 75;
            this.gbWebPortal.TabStop = false;
            this.gbWebPortal.Text = "WebPortal";
            // 
            // pnlWebPortal
            // 
            this.pnlWebPortal.Controls.Add(this.cbWebPortalAuthentication);
            this.pnlWebPortal.Controls.Add(this.lblWebPortalAuthentication);
            this.pnlWebPortal.Controls.Add(this.lblPortalName);
            this.pnlWebPortal.Controls.Add(this.lblPortalDescription);
            this.pnlWebPortal.Controls.Add(this.txtWebPortalNetworkShare);
            this.pnlWebPortal.Controls.Add(this.lblPortalPort);
            this.pnlWebPortal.Controls.Add(this.txtWebPortalPortHTTP);
            this.pnlWebPortal.Controls.Add(this.txtWebPortalDescription);
            this.pnlWebPortal.Controls.Add(this.lblPortalNetworkShare);
            this.pnlWebPortal.Controls.Add(this.txtWebPortalName);
            this.pnlWebPortal.Location = new System.Drawing.Point(5, 15);
            this.pnlWebPortal.Name = "pnlWebPortal";
            this.pnlWebPortal.Size = new System.Drawing.Size(357, 146);
            this.pnlWebPortal.TabIndex = 72;
            // 
            // cbWebPortalAuthentication
            // 
            this.cbWebPortalAuthentication.FormattingEnabled = true;
            this.cbWebPortalAuthentication.Items.AddRange(new object[] {
            "forms",
            "windows"});
            this.cbWebPortalAuthentication.Location = new System.Drawing.Point(125, 104);
            this.cbWebPortalAuthentication.Name = "cbWebPortalAuthentication";
            this.cbWebPortalAuthentication.Size = new System.Drawing.Size(95, 21);
            this.cbWebPortalAuthentication.TabIndex = 15;
            this.toolTip1.SetToolTip(this.cbWebPortalAuthentication, "The FLOWSTER Studio Portal Client authentication (forms/windows).");
            // 
            // lblWebPortalAuthentication
            // 
            this.lblWebPortalAuthentication.AutoSize = true;
            this.lblWebPortalAuthentication.Location = new System.Drawing.Point(12, 107);
            this.lblWebPortalAuthentication.Name = "lblWebPortalAuthentication";
            this.lblWebPortalAuthentication.Size = new System.Drawing.Size(78, 13);
            this.lblWebPortalAuthentication.TabIndex = 70;
            this.lblWebPortalAuthentication.Text = "Authentication:";
            // 
            // lblPortalName
            // 
            this.lblPortalName.AutoSize = true;
            this.lblPortalName.Location = new System.Drawing.Point(12, 7);
            this.lblPortalName.Name = "lblPortalName";
            this.lblPortalName.Size = new System.Drawing.Size(66, 13);
            this.lblPortalName.TabIndex = 54;
            this.lblPortalName.Text = "Portal name:";
            // 
            // lblPortalDescription
            // 
            this.lblPortalDescription.AutoSize = true;
            this.lblPortalDescription.Location = new System.Drawing.Point(12, 32);
            this.lblPortalDescription.Name = "lblPortalDescription";
            this.lblPortalDescription.Size = new System.Drawing.Size(91, 13);
            this.lblPortalDescription.TabIndex = 55;
            this.lblPortalDescription.Text = "Portal description:";
            // 
            // txtWebPortalNetworkShare
            // 
            this.txtWebPortalNetworkShare.Location = new System.Drawing.Point(125, 79);
            this.txtWebPortalNetworkShare.Name = "txtWebPortalNetworkShare";
            this.txtWebPortalNetworkShare.Size = new System.Drawing.Size(225, 20);
            this.txtWebPortalNetworkShare.TabIndex = 14;
            this.toolTip1.SetToolTip(this.txtWebPortalNetworkShare, "The FLOWSTER Studio Portal Client network share.");
            // 
            // lblPortalPort
            // 
            this.lblPortalPort.AutoSize = true;
            this.lblPortalPort.Location = new System.Drawing.Point(12, 57);
            this.lblPortalPort.Name = "lblPortalPort";
            this.lblPortalPort.Size = new System.Drawing.Size(58, 13);
            this.lblPortalPort.TabIndex = 56;
            this.lblPortalPort.Text = "Portal port:";
            // 
            // txtWebPortalPortHTTP
            // 
            this.txtWebPortalPortHTTP.Location = new System.Drawing.Point(125, 53);
            this.txtWebPortalPortHTTP.Name = "txtWebPortalPortHTTP";
            this.txtWebPortalPortHTTP.Size = new System.Drawing.Size(95, 20);
            this.txtWebPortalPortHTTP.TabIndex = 13;
            this.toolTip1.SetToolTip(this.txtWebPortalPortHTTP, "The FLOWSTER Studio Portal Service communication port.");
            // 
            // txtWebPortalDescription
            // 
            this.txtWebPortalDescription.Location = new System.Drawing.Point(125, 29);
            this.txtWebPortalDescription.Name = "txtWebPortalDescription";
            this.txtWebPortalDescription.Size = new System.Drawing.Size(225, 20);
            this.txtWebPortalDescription.TabIndex = 12;
            this.toolTip1.SetToolTip(this.txtWebPortalDescription, "The FLOWSTER Studio Portal Client description.");
            // 
            // lblPortalNetworkShare
            // 
            this.lblPortalNetworkShare.AutoSize = true;
            this.lblPortalNetworkShare.Location = new System.Drawing.Point(12, 82);
            this.lblPortalNetworkShare.Name = "lblPortalNetworkShare";
            this.lblPortalNetworkShare.Size = new System.Drawing.Size(107, 13);
            this.lblPortalNetworkShare.TabIndex = 62;
            this.lblPortalNetworkShare.Text = "Portal network share:";
            // 
            // txtWebPortalName
            // 
            this.txtWebPortalName.Location = new System.Drawing.Point(125, 4);
            this.txtWebPortalName.Name = "txtWebPortalName";
            this.txtWebPortalName.Size = new System.Drawing.Size(225, 20);
            this.txtWebPortalName.TabIndex = 11;
            this.toolTip1.SetToolTip(this.txtWebPortalName, "The FLOWSTER Studio Portal Client name.");
            // 
            // lbWebPortalTenantsList
            // 
            this.lbWebPortalTenantsList.FormattingEnabled = true;
            this.lbWebPortalTenantsList.Location = new System.Drawing.Point(130, 181);
            this.lbWebPortalTenantsList.Name = "lbWebPortalTenantsList";
            this.lbWebPortalTenantsList.Size = new System.Drawing.Size(225, 56);
            this.lbWebPortalTenantsList.TabIndex = 10;
            this.toolTip1.SetToolTip(this.lbWebPortalTenantsList, "Select the FLOWSTER Studio Tenant this additional Portal component should be atta" +
        "ched to.");
            // 
            // lblWebPortalTenantsList
            // 
            this.lblWebPortalTenantsList.AutoSize = true;
            this.lblWebPortalTenantsList.Location = new System.Drawing.Point(17, 181);
            this.lblWebPortalTenantsList.Name = "lblWebPortalTenantsList";
            this.lblWebPortalTenantsList.Size = new System.Drawing.Size(73, 13);
            this.lblWebPortalTenantsList.TabIndex = 53;
            this.lblWebPortalTenantsList.Text = "Select tenant:";
            // 
            // gbExecutionAgent
            // 
            this.gbExecutionAgent.Controls.Add(this.pnlExecutionAgent);
            this.gbExecutionAgent.Controls.Add(this.lbExecutionAgentTenantsList);
            this.gbExecutionAgent.Controls.Add(this.lblExecutionAgentTenantsList);
            this.gbExecutionAgent.Location = new System.Drawing.Point(17, 74);
            this.gbExecutionAgent.Name = "gbExecutionAgent";
            this.gbExecutionAgent.Size = new System.Drawing.Size(347, 256);
            this.gbExecutionAgent.TabIndex = 74;
            this.gbExecutionAgent.TabStop = false;
            this.gbExecutionAgent.Text = "Execution Agent";
            // 
            // pnlExecutionAgent
            // 
            this.pnlExecutionAgent.Controls.Add(this.lbExecutionGroupList);
            this.pnlExecutionAgent.Controls.Add(this.rbExecutionGroupExisting);
            this.pnlExecutionAgent.Controls.Add(this.rbExecutionGroupNew);
            this.pnlExecutionAgent.Controls.Add(this.txtExecAgentName);
            this.pnlExecutionAgent.Controls.Add(this.txtExecutionGroupName);
            this.pnlExecutionAgent.Controls.Add(this.lblExecAgentName);
            this.pnlExecutionAgent.Controls.Add(this.lblInteractiveAgentPort);
            this.pnlExecutionAgent.Controls.Add(this.txtInteractiveAgentPort);
            this.pnlExecutionAgent.Location = new System.Drawing.Point(5, 15);
            this.pnlExecutionAgent.Name = "pnlExecutionAgent";
            this.pnlExecutionAgent.Size = new System.Drawing.Size(340, 161);
            this.pnlExecutionAgent.TabIndex = 56;
            // 
            // lbExecutionGroupList
            // 
            this.lbExecutionGroupList.FormattingEnabled = true;
            this.lbExecutionGroupList.Location = new System.Drawing.Point(150, 7);
            this.lbExecutionGroupList.Name = "lbExecutionGroupList";
            this.lbExecutionGroupList.Size = new System.Drawing.Size(186, 69);
            this.lbExecutionGroupList.TabIndex = 5;
            // 
            // rbExecutionGroupExisting
            // 
            this.rbExecutionGroupExisting.AutoSize = true;
            this.rbExecutionGroupExisting.Location = new System.Drawing.Point(9, 7);
            this.rbExecutionGroupExisting.Name = "rbExecutionGroupExisting";
            this.rbExecutionGroupExisting.Size = new System.Drawing.Size(143, 17);
            this.rbExecutionGroupExisting.TabIndex = 4;
            this.rbExecutionGroupExisting.TabStop = true;
            this.rbExecutionGroupExisting.Text = "Existing execution group:";
            this.rbExecutionGroupExisting.UseVisualStyleBackColor = true;
            this.rbExecutionGroupExisting.CheckedChanged += new System.EventHandler(this.rbExecutionGroupExisting_CheckedChanged);
            // 
            // rbExecutionGroupNew
            // 
            this.rbExecutionGroupNew.AutoSize = true;
            this.rbExecutionGroupNew.Location = new System.Drawing.Point(9, 80);
            this.rbExecutionGroupNew.Name = "rbExecutionGroupNew";
            this.rbExecutionGroupNew.Size = new System.Drawing.Size(129, 17);
            this.rbExecutionGroupNew.TabIndex = 6;
            this.rbExecutionGroupNew.TabStop = true;
            this.rbExecutionGroupNew.Text = "New execution group:";
            this.rbExecutionGroupNew.UseVisualStyleBackColor = true;
            this.rbExecutionGroupNew.CheckedChanged += new System.EventHandler(this.rbExecutionGroupNew_CheckedChanged);
            // 
            // txtExecAgentName
            // 
            this.txtExecAgentName.Enabled = false;
            this.txtExecAgentName.Location = new System.Drawing.Point(150, 109);
            this.txtExecAgentName.Name = "txtExecAgentName";
            this.txtExecAgentName.Size = new System.Drawing.Size(186, 20);
            this.txtExecAgentName.TabIndex = 8;
            this.toolTip1.SetToolTip(this.txtExecAgentName, "The FLOWSTER Studio Execution Agent name for the currently deployed Execution Age" +
        "nt. Hardcoded to the current machine name. Information purpose only.");
            // 
            // txtExecutionGroupName
            // 
            this.txtExecutionGroupName.Location = new System.Drawing.Point(150, 79);
            this.txtExecutionGroupName.Name = "txtExecutionGroupName";
            this.txtExecutionGroupName.Size = new System.Drawing.Size(186, 20);
            this.txtExecutionGroupName.TabIndex = 7;
            this.toolTip1.SetToolTip(this.txtExecutionGroupName, "The FLOWSTER Studio Execution Group name for the currently deployed Execution Agen" +
        "t.");
            // 
            // lblExecAgentName
            // 
            this.lblExecAgentName.AutoSize = true;
            this.lblExecAgentName.Enabled = false;
            this.lblExecAgentName.Location = new System.Drawing.Point(12, 112);
            this.lblExecAgentName.Name = "lblExecAgentName";
            this.lblExecAgentName.Size = new System.Drawing.Size(116, 13);
            this.lblExecAgentName.TabIndex = 45;
            this.lblExecAgentName.Text = "Execution agent name:";
            // 
            // lblInteractiveAgentPort
            // 
            this.lblInteractiveAgentPort.AutoSize = true;
            this.lblInteractiveAgentPort.Location = new System.Drawing.Point(12, 137);
            this.lblInteractiveAgentPort.Name = "lblInteractiveAgentPort";
            this.lblInteractiveAgentPort.Size = new System.Drawing.Size(111, 13);
            this.lblInteractiveAgentPort.TabIndex = 48;
            this.lblInteractiveAgentPort.Text = "Interactive agent port:";
            // 
            // txtInteractiveAgentPort
            // 
            this.txtInteractiveAgentPort.Location = new System.Drawing.Point(150, 134);
            this.txtInteractiveAgentPort.Name = "txtInteractiveAgentPort";
            this.txtInteractiveAgentPort.Size = new System.Drawing.Size(135, 20);
            this.txtInteractiveAgentPort.TabIndex = 9;
            this.toolTip1.SetToolTip(this.txtInteractiveAgentPort, "The FLOWSTER Studio Interactive Agent port for the currently deployed Execution A" +
        "gent.");
            // 
            // lbExecutionAgentTenantsList
            // 
            this.lbExecutionAgentTenantsList.FormattingEnabled = true;
            this.lbExecutionAgentTenantsList.Location = new System.Drawing.Point(154, 181);
            this.lbExecutionAgentTenantsList.Name = "lbExecutionAgentTenantsList";
            this.lbExecutionAgentTenantsList.Size = new System.Drawing.Size(187, 56);
            this.lbExecutionAgentTenantsList.TabIndex = 3;
            this.toolTip1.SetToolTip(this.lbExecutionAgentTenantsList, "Select the FLOWSTER Studio Tenant this additional Execution Agent component shoul" +
        "d be attached to.");
            this.lbExecutionAgentTenantsList.SelectedIndexChanged += new System.EventHandler(this.lbExecutionAgentTenantsList_SelectedIndexChanged);
            // 
            // lblExecutionAgentTenantsList
            // 
            this.lblExecutionAgentTenantsList.AutoSize = true;
            this.lblExecutionAgentTenantsList.Location = new System.Drawing.Point(17, 181);
            this.lblExecutionAgentTenantsList.Name = "lblExecutionAgentTenantsList";
            this.lblExecutionAgentTenantsList.Size = new System.Drawing.Size(73, 13);
            this.lblExecutionAgentTenantsList.TabIndex = 51;
            this.lblExecutionAgentTenantsList.Text = "Select tenant:";
            // 
            // btnComponentsBack
            // 
            this.btnComponentsBack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnComponentsBack.Location = new System.Drawing.Point(473, 391);
            this.btnComponentsBack.Name = "btnComponentsBack";
            this.btnComponentsBack.Size = new System.Drawing.Size(85, 25);
            this.btnComponentsBack.TabIndex = 73;
            this.btnComponentsBack.Text = "Back";
            this.btnComponentsBack.UseVisualStyleBackColor = true;
            this.btnComponentsBack.Click += new System.EventHandler(this.btnComponentsBack_Click);
            // 
            // btnComponentsNext
            // 
            this.btnComponentsNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnComponentsNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnComponentsNext.Location = new System.Drawing.Point(558, 391);
            this.btnComponentsNext.Name = "btnComponentsNext";
            this.btnComponentsNext.Size = new System.Drawing.Size(85, 25);
            this.btnComponentsNext.TabIndex = 71;
            this.btnComponentsNext.Text = "Next";
            this.btnComponentsNext.UseVisualStyleBackColor = true;
            this.btnComponentsNext.Click += new System.EventHandler(this.btnComponentsNext_Click);
            // 
            // btnComponentsCancel
            // 
            this.btnComponentsCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnComponentsCancel.Location = new System.Drawing.Point(649, 391);
            this.btnComponentsCancel.Name = "btnComponentsCancel";
            this.btnComponentsCancel.Size = new System.Drawing.Size(85, 25);
            this.btnComponentsCancel.TabIndex = 72;
            this.btnComponentsCancel.Text = "Cancel";
            this.btnComponentsCancel.UseVisualStyleBackColor = true;
            this.btnComponentsCancel.Click += new System.EventHandler(this.btnComponentsCancel_Click);
            // 
            // lblComponentSettingsTitle
            // 
            this.lblComponentSettingsTitle.AutoSize = true;
            this.lblComponentSettingsTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblComponentSettingsTitle.Location = new System.Drawing.Point(20, 30);
            this.lblComponentSettingsTitle.Name = "lblComponentSettingsTitle";
            this.lblComponentSettingsTitle.Size = new System.Drawing.Size(317, 24);
            this.lblComponentSettingsTitle.TabIndex = 17;
            this.lblComponentSettingsTitle.Text = "Flowster Studio components settings";
            // 
            // tabComponentSettings1
            // 
            this.tabComponentSettings1.Controls.Add(this.pnlWebApps);
            this.tabComponentSettings1.Controls.Add(this.lbWebAppsTenantsList);
            this.tabComponentSettings1.Controls.Add(this.lblWebAppsTenantsList);
            this.tabComponentSettings1.Controls.Add(this.btnComponents1Back);
            this.tabComponentSettings1.Controls.Add(this.btnComponents1Next);
            this.tabComponentSettings1.Controls.Add(this.btnComponents1Cancel);
            this.tabComponentSettings1.Controls.Add(this.lblWebAppsSubtitle);
            this.tabComponentSettings1.Controls.Add(this.lblComponentSettings1Title);
            this.tabComponentSettings1.Location = new System.Drawing.Point(4, 25);
            this.tabComponentSettings1.Name = "tabComponentSettings1";
            this.tabComponentSettings1.Padding = new System.Windows.Forms.Padding(3);
            this.tabComponentSettings1.Size = new System.Drawing.Size(742, 421);
            this.tabComponentSettings1.TabIndex = 11;
            this.tabComponentSettings1.Text = "compSetts1";
            this.tabComponentSettings1.UseVisualStyleBackColor = true;
            // 
            // pnlWebApps
            // 
            this.pnlWebApps.Controls.Add(this.cbWebAppsAuthentication);
            this.pnlWebApps.Controls.Add(this.lblWebAppsAuthentication);
            this.pnlWebApps.Controls.Add(this.txtWebAppsDescription);
            this.pnlWebApps.Controls.Add(this.txtWebAppsName);
            this.pnlWebApps.Controls.Add(this.lblWebAppsDescription);
            this.pnlWebApps.Controls.Add(this.lblWebAppsName);
            this.pnlWebApps.Controls.Add(this.lblWebAppsPorts);
            this.pnlWebApps.Controls.Add(this.txtWebAppsPortHTTP);
            this.pnlWebApps.Location = new System.Drawing.Point(48, 185);
            this.pnlWebApps.Name = "pnlWebApps";
            this.pnlWebApps.Size = new System.Drawing.Size(360, 109);
            this.pnlWebApps.TabIndex = 77;
            // 
            // cbWebAppsAuthentication
            // 
            this.cbWebAppsAuthentication.FormattingEnabled = true;
            this.cbWebAppsAuthentication.Items.AddRange(new object[] {
            "forms",
            "windows"});
            this.cbWebAppsAuthentication.Location = new System.Drawing.Point(161, 80);
            this.cbWebAppsAuthentication.Name = "cbWebAppsAuthentication";
            this.cbWebAppsAuthentication.Size = new System.Drawing.Size(95, 21);
            this.cbWebAppsAuthentication.TabIndex = 7;
            this.toolTip1.SetToolTip(this.cbWebAppsAuthentication, "The FLOWSTER Studio WebApps Client authentication (forms/windows).");
            // 
            // lblWebAppsAuthentication
            // 
            this.lblWebAppsAuthentication.AutoSize = true;
            this.lblWebAppsAuthentication.Location = new System.Drawing.Point(9, 83);
            this.lblWebAppsAuthentication.Name = "lblWebAppsAuthentication";
            this.lblWebAppsAuthentication.Size = new System.Drawing.Size(78, 13);
            this.lblWebAppsAuthentication.TabIndex = 73;
            this.lblWebAppsAuthentication.Text = "Authentication:";
            // 
            // txtWebAppsDescription
            // 
            this.txtWebAppsDescription.Location = new System.Drawing.Point(161, 31);
            this.txtWebAppsDescription.Name = "txtWebAppsDescription";
            this.txtWebAppsDescription.Size = new System.Drawing.Size(190, 20);
            this.txtWebAppsDescription.TabIndex = 5;
            this.toolTip1.SetToolTip(this.txtWebAppsDescription, "The FLOWSTER Studio WebApps Client description.");
            // 
            // txtWebAppsName
            // 
            this.txtWebAppsName.Location = new System.Drawing.Point(161, 5);
            this.txtWebAppsName.Name = "txtWebAppsName";
            this.txtWebAppsName.Size = new System.Drawing.Size(190, 20);
            this.txtWebAppsName.TabIndex = 4;
            this.toolTip1.SetToolTip(this.txtWebAppsName, "The FLOWSTER Studio WebApps client name.");
            // 
            // lblWebAppsDescription
            // 
            this.lblWebAppsDescription.AutoSize = true;
            this.lblWebAppsDescription.Location = new System.Drawing.Point(9, 33);
            this.lblWebAppsDescription.Name = "lblWebAppsDescription";
            this.lblWebAppsDescription.Size = new System.Drawing.Size(139, 13);
            this.lblWebAppsDescription.TabIndex = 60;
            this.lblWebAppsDescription.Text = "WebApps client description:";
            // 
            // lblWebAppsName
            // 
            this.lblWebAppsName.AutoSize = true;
            this.lblWebAppsName.Location = new System.Drawing.Point(9, 8);
            this.lblWebAppsName.Name = "lblWebAppsName";
            this.lblWebAppsName.Size = new System.Drawing.Size(114, 13);
            this.lblWebAppsName.TabIndex = 58;
            this.lblWebAppsName.Text = "WebApps client name:";
            // 
            // lblWebAppsPorts
            // 
            this.lblWebAppsPorts.AutoSize = true;
            this.lblWebAppsPorts.Location = new System.Drawing.Point(9, 58);
            this.lblWebAppsPorts.Name = "lblWebAppsPorts";
            this.lblWebAppsPorts.Size = new System.Drawing.Size(78, 13);
            this.lblWebAppsPorts.TabIndex = 43;
            this.lblWebAppsPorts.Text = "WebApps port:";
            // 
            // txtWebAppsPortHTTP
            // 
            this.txtWebAppsPortHTTP.Location = new System.Drawing.Point(161, 55);
            this.txtWebAppsPortHTTP.Name = "txtWebAppsPortHTTP";
            this.txtWebAppsPortHTTP.Size = new System.Drawing.Size(95, 20);
            this.txtWebAppsPortHTTP.TabIndex = 6;
            this.toolTip1.SetToolTip(this.txtWebAppsPortHTTP, "The FLOWSTER Studio WebApps service communication port.");
            // 
            // lbWebAppsTenantsList
            // 
            this.lbWebAppsTenantsList.FormattingEnabled = true;
            this.lbWebAppsTenantsList.Location = new System.Drawing.Point(209, 96);
            this.lbWebAppsTenantsList.Name = "lbWebAppsTenantsList";
            this.lbWebAppsTenantsList.Size = new System.Drawing.Size(190, 82);
            this.lbWebAppsTenantsList.TabIndex = 3;
            this.toolTip1.SetToolTip(this.lbWebAppsTenantsList, "Select the FLOWSTER Studio Tenant this additional WebApps component should be att" +
        "ached to.");
            // 
            // lblWebAppsTenantsList
            // 
            this.lblWebAppsTenantsList.AutoSize = true;
            this.lblWebAppsTenantsList.Location = new System.Drawing.Point(57, 96);
            this.lblWebAppsTenantsList.Name = "lblWebAppsTenantsList";
            this.lblWebAppsTenantsList.Size = new System.Drawing.Size(73, 13);
            this.lblWebAppsTenantsList.TabIndex = 75;
            this.lblWebAppsTenantsList.Text = "Select tenant:";
            // 
            // btnComponents1Back
            // 
            this.btnComponents1Back.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnComponents1Back.Location = new System.Drawing.Point(473, 391);
            this.btnComponents1Back.Name = "btnComponents1Back";
            this.btnComponents1Back.Size = new System.Drawing.Size(85, 25);
            this.btnComponents1Back.TabIndex = 72;
            this.btnComponents1Back.Text = "Back";
            this.btnComponents1Back.UseVisualStyleBackColor = true;
            this.btnComponents1Back.Click += new System.EventHandler(this.btnComponents1Back_Click);
            // 
            // btnComponents1Next
            // 
            this.btnComponents1Next.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnComponents1Next.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnComponents1Next.Location = new System.Drawing.Point(558, 391);
            this.btnComponents1Next.Name = "btnComponents1Next";
            this.btnComponents1Next.Size = new System.Drawing.Size(85, 25);
            this.btnComponents1Next.TabIndex = 70;
            this.btnComponents1Next.Text = "Next";
            this.btnComponents1Next.UseVisualStyleBackColor = true;
            this.btnComponents1Next.Click += new System.EventHandler(this.btnComponents1Next_Click);
            // 
            // btnComponents1Cancel
            // 
            this.btnComponents1Cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnComponents1Cancel.Location = new System.Drawing.Point(649, 391);
            this.btnComponents1Cancel.Name = "btnComponents1Cancel";
            this.btnComponents1Cancel.Size = new System.Drawing.Size(85, 25);
            this.btnComponents1Cancel.TabIndex = 71;
            this.btnComponents1Cancel.Text = "Cancel";
            this.btnComponents1Cancel.UseVisualStyleBackColor = true;
            this.btnComponents1Cancel.Click += new System.EventHandler(this.btnComponents1Cancel_Click);
            // 
            // lblWebAppsSubtitle
            // 
            this.lblWebAppsSubtitle.AutoSize = true;
            this.lblWebAppsSubtitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWebAppsSubtitle.Location = new System.Drawing.Point(33, 70);
            this.lblWebAppsSubtitle.Name = "lblWebAppsSubtitle";
            this.lblWebAppsSubtitle.Size = new System.Drawing.Size(61, 13);
            this.lblWebAppsSubtitle.TabIndex = 59;
            this.lblWebAppsSubtitle.Text = "WebApps";
            // 
            // lblComponentSettings1Title
            // 
            this.lblComponentSettings1Title.AutoSize = true;
            this.lblComponentSettings1Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblComponentSettings1Title.Location = new System.Drawing.Point(20, 30);
            this.lblComponentSettings1Title.Name = "lblComponentSettings1Title";
            this.lblComponentSettings1Title.Size = new System.Drawing.Size(317, 24);
            this.lblComponentSettings1Title.TabIndex = 18;
            this.lblComponentSettings1Title.Text = "Flowster Studio components settings";
            // 
            // tabSSL
            // 
            this.tabSSL.Controls.Add(this.rbSSLCertificateKeepExisting);
            this.tabSSL.Controls.Add(this.pnlCustomSSLCert);
            this.tabSSL.Controls.Add(this.btnSSLBack);
            this.tabSSL.Controls.Add(this.btnSSLNext);
            this.tabSSL.Controls.Add(this.btnSSLCancel);
            this.tabSSL.Controls.Add(this.rbSSLCertificateCustom);
            this.tabSSL.Controls.Add(this.rbSSLCertificateDefault);
            this.tabSSL.Controls.Add(this.lblSSLTitle);
            this.tabSSL.Location = new System.Drawing.Point(4, 25);
            this.tabSSL.Name = "tabSSL";
            this.tabSSL.Padding = new System.Windows.Forms.Padding(3);
            this.tabSSL.Size = new System.Drawing.Size(742, 421);
            this.tabSSL.TabIndex = 12;
            this.tabSSL.Text = "SSL";
            this.tabSSL.UseVisualStyleBackColor = true;
            // 
            // rbSSLCertificateKeepExisting
            // 
            this.rbSSLCertificateKeepExisting.AutoSize = true;
            this.rbSSLCertificateKeepExisting.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rbSSLCertificateKeepExisting.Location = new System.Drawing.Point(40, 223);
            this.rbSSLCertificateKeepExisting.Name = "rbSSLCertificateKeepExisting";
            this.rbSSLCertificateKeepExisting.Size = new System.Drawing.Size(487, 17);
            this.rbSSLCertificateKeepExisting.TabIndex = 77;
            this.rbSSLCertificateKeepExisting.TabStop = true;
            this.rbSSLCertificateKeepExisting.Text = "Keep existing SSL certificates (the default certificate will be used if no certif" +
    "icate is bound to a port)";
            this.rbSSLCertificateKeepExisting.UseVisualStyleBackColor = true;
            this.rbSSLCertificateKeepExisting.CheckedChanged += new System.EventHandler(this.rbSSLCertificateKeepExisting_CheckedChanged);
            // 
            // pnlCustomSSLCert
            // 
            this.pnlCustomSSLCert.Controls.Add(this.lblSSLCertificateCustomPath);
            this.pnlCustomSSLCert.Controls.Add(this.txtSSLCertificateCustomPath);
            this.pnlCustomSSLCert.Controls.Add(this.btnSSLCertificateCustomBrowse);
            this.pnlCustomSSLCert.Controls.Add(this.lblSSLCertificateCustomPassword);
            this.pnlCustomSSLCert.Controls.Add(this.txtSSLCertificateCustomThumbprint);
            this.pnlCustomSSLCert.Controls.Add(this.txtSSLCertificateCustomPassword);
            this.pnlCustomSSLCert.Controls.Add(this.lblSSLCertificateCustomThumbprint);
            this.pnlCustomSSLCert.Enabled = false;
            this.pnlCustomSSLCert.Location = new System.Drawing.Point(66, 128);
            this.pnlCustomSSLCert.Name = "pnlCustomSSLCert";
            this.pnlCustomSSLCert.Size = new System.Drawing.Size(629, 80);
            this.pnlCustomSSLCert.TabIndex = 76;
            // 
            // lblSSLCertificateCustomPath
            // 
            this.lblSSLCertificateCustomPath.AutoSize = true;
            this.lblSSLCertificateCustomPath.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblSSLCertificateCustomPath.Location = new System.Drawing.Point(3, 9);
            this.lblSSLCertificateCustomPath.Name = "lblSSLCertificateCustomPath";
            this.lblSSLCertificateCustomPath.Size = new System.Drawing.Size(81, 13);
            this.lblSSLCertificateCustomPath.TabIndex = 27;
            this.lblSSLCertificateCustomPath.Text = "Certificate path:";
            // 
            // txtSSLCertificateCustomPath
            // 
            this.txtSSLCertificateCustomPath.BackColor = System.Drawing.SystemColors.Window;
            this.txtSSLCertificateCustomPath.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtSSLCertificateCustomPath.Location = new System.Drawing.Point(118, 5);
            this.txtSSLCertificateCustomPath.Name = "txtSSLCertificateCustomPath";
            this.txtSSLCertificateCustomPath.Size = new System.Drawing.Size(411, 20);
            this.txtSSLCertificateCustomPath.TabIndex = 6;
            this.toolTip1.SetToolTip(this.txtSSLCertificateCustomPath, "File path to the custom PFX certificate. Enter manually or use the adjacent Brows" +
        "e button.");
            // 
            // btnSSLCertificateCustomBrowse
            // 
            this.btnSSLCertificateCustomBrowse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSSLCertificateCustomBrowse.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnSSLCertificateCustomBrowse.Location = new System.Drawing.Point(535, 2);
            this.btnSSLCertificateCustomBrowse.Name = "btnSSLCertificateCustomBrowse";
            this.btnSSLCertificateCustomBrowse.Size = new System.Drawing.Size(90, 24);
            this.btnSSLCertificateCustomBrowse.TabIndex = 5;
            this.btnSSLCertificateCustomBrowse.Text = "Browse...";
            this.btnSSLCertificateCustomBrowse.UseVisualStyleBackColor = true;
            this.btnSSLCertificateCustomBrowse.Click += new System.EventHandler(this.btnSSLCertificateCustomBrowse_Click);
            // 
            // lblSSLCertificateCustomPassword
            // 
            this.lblSSLCertificateCustomPassword.AutoSize = true;
            this.lblSSLCertificateCustomPassword.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblSSLCertificateCustomPassword.Location = new System.Drawing.Point(3, 34);
            this.lblSSLCertificateCustomPassword.Name = "lblSSLCertificateCustomPassword";
            this.lblSSLCertificateCustomPassword.Size = new System.Drawing.Size(105, 13);
            this.lblSSLCertificateCustomPassword.TabIndex = 30;
            this.lblSSLCertificateCustomPassword.Text = "Certificate password:";
            // 
            // txtSSLCertificateCustomThumbprint
            // 
            this.txtSSLCertificateCustomThumbprint.BackColor = System.Drawing.SystemColors.Window;
            this.txtSSLCertificateCustomThumbprint.Enabled = false;
            this.txtSSLCertificateCustomThumbprint.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtSSLCertificateCustomThumbprint.Location = new System.Drawing.Point(118, 56);
            this.txtSSLCertificateCustomThumbprint.Name = "txtSSLCertificateCustomThumbprint";
            this.txtSSLCertificateCustomThumbprint.Size = new System.Drawing.Size(280, 20);
            this.txtSSLCertificateCustomThumbprint.TabIndex = 8;
            this.txtSSLCertificateCustomThumbprint.Visible = false;
            // 
            // txtSSLCertificateCustomPassword
            // 
            this.txtSSLCertificateCustomPassword.BackColor = System.Drawing.SystemColors.Window;
            this.txtSSLCertificateCustomPassword.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtSSLCertificateCustomPassword.Location = new System.Drawing.Point(118, 31);
            this.txtSSLCertificateCustomPassword.Name = "txtSSLCertificateCustomPassword";
            this.txtSSLCertificateCustomPassword.PasswordChar = '●';
            this.txtSSLCertificateCustomPassword.Size = new System.Drawing.Size(280, 20);
            this.txtSSLCertificateCustomPassword.TabIndex = 7;
            this.toolTip1.SetToolTip(this.txtSSLCertificateCustomPassword, "Custom PFX SSL certificate password.");
            // 
            // lblSSLCertificateCustomThumbprint
            // 
            this.lblSSLCertificateCustomThumbprint.AutoSize = true;
            this.lblSSLCertificateCustomThumbprint.Enabled = false;
            this.lblSSLCertificateCustomThumbprint.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblSSLCertificateCustomThumbprint.Location = new System.Drawing.Point(3, 59);
            this.lblSSLCertificateCustomThumbprint.Name = "lblSSLCertificateCustomThumbprint";
            this.lblSSLCertificateCustomThumbprint.Size = new System.Drawing.Size(109, 13);
            this.lblSSLCertificateCustomThumbprint.TabIndex = 32;
            this.lblSSLCertificateCustomThumbprint.Text = "Certificate thumbprint:";
            this.lblSSLCertificateCustomThumbprint.Visible = false;
            // 
            // btnSSLBack
            // 
            this.btnSSLBack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSSLBack.Location = new System.Drawing.Point(473, 391);
            this.btnSSLBack.Name = "btnSSLBack";
            this.btnSSLBack.Size = new System.Drawing.Size(85, 25);
            this.btnSSLBack.TabIndex = 75;
            this.btnSSLBack.Text = "Back";
            this.btnSSLBack.UseVisualStyleBackColor = true;
            this.btnSSLBack.Click += new System.EventHandler(this.btnSSLBack_Click);
            // 
            // btnSSLNext
            // 
            this.btnSSLNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSSLNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSSLNext.Location = new System.Drawing.Point(558, 391);
            this.btnSSLNext.Name = "btnSSLNext";
            this.btnSSLNext.Size = new System.Drawing.Size(85, 25);
            this.btnSSLNext.TabIndex = 73;
            this.btnSSLNext.Text = "Next";
            this.btnSSLNext.UseVisualStyleBackColor = true;
            this.btnSSLNext.Click += new System.EventHandler(this.btnSSLNext_Click);
            // 
            // btnSSLCancel
            // 
            this.btnSSLCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSSLCancel.Location = new System.Drawing.Point(649, 391);
            this.btnSSLCancel.Name = "btnSSLCancel";
            this.btnSSLCancel.Size = new System.Drawing.Size(85, 25);
            this.btnSSLCancel.TabIndex = 74;
            this.btnSSLCancel.Text = "Cancel";
            this.btnSSLCancel.UseVisualStyleBackColor = true;
            this.btnSSLCancel.Click += new System.EventHandler(this.btnSSLCancel_Click);
            // 
            // rbSSLCertificateCustom
            // 
            this.rbSSLCertificateCustom.AutoSize = true;
            this.rbSSLCertificateCustom.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rbSSLCertificateCustom.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbSSLCertificateCustom.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbSSLCertificateCustom.Location = new System.Drawing.Point(40, 105);
            this.rbSSLCertificateCustom.Name = "rbSSLCertificateCustom";
            this.rbSSLCertificateCustom.Size = new System.Drawing.Size(152, 17);
            this.rbSSLCertificateCustom.TabIndex = 4;
            this.rbSSLCertificateCustom.TabStop = true;
            this.rbSSLCertificateCustom.Text = "Use custom SSL certificate";
            this.toolTip1.SetToolTip(this.rbSSLCertificateCustom, "To be selected if one wants to use a custom PFX SSL Certificate to attach to the" +
        " service ports for https communication.");
            this.rbSSLCertificateCustom.UseVisualStyleBackColor = true;
            this.rbSSLCertificateCustom.CheckedChanged += new System.EventHandler(this.rbSSLCertificateCustom_CheckedChanged);
            // 
            // rbSSLCertificateDefault
            // 
            this.rbSSLCertificateDefault.AutoSize = true;
            this.rbSSLCertificateDefault.BackColor = System.Drawing.SystemColors.Control;
            this.rbSSLCertificateDefault.Checked = true;
            this.rbSSLCertificateDefault.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rbSSLCertificateDefault.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbSSLCertificateDefault.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbSSLCertificateDefault.Location = new System.Drawing.Point(40, 80);
            this.rbSSLCertificateDefault.Name = "rbSSLCertificateDefault";
            this.rbSSLCertificateDefault.Size = new System.Drawing.Size(263, 17);
            this.rbSSLCertificateDefault.TabIndex = 3;
            this.rbSSLCertificateDefault.TabStop = true;
            this.rbSSLCertificateDefault.Text = "Use default SSL certificate (deployed with product)";
            this.toolTip1.SetToolTip(this.rbSSLCertificateDefault, "To be selected if one wants to use the PFX SSL Certificate deployed with this ins" +
        "taller to attach to the service ports for https communication.");
            this.rbSSLCertificateDefault.UseVisualStyleBackColor = false;
            this.rbSSLCertificateDefault.CheckedChanged += new System.EventHandler(this.rbSSLCertificateDefault_CheckedChanged);
            // 
            // lblSSLTitle
            // 
            this.lblSSLTitle.AutoSize = true;
            this.lblSSLTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSSLTitle.Location = new System.Drawing.Point(20, 30);
            this.lblSSLTitle.Name = "lblSSLTitle";
            this.lblSSLTitle.Size = new System.Drawing.Size(329, 24);
            this.lblSSLTitle.TabIndex = 19;
            this.lblSSLTitle.Text = "Flowster Studio SSL certificate settings";
            // 
            // tabSummary
            // 
            this.tabSummary.Controls.Add(this.btnCreateMst);
            this.tabSummary.Controls.Add(this.chbSchUseStrongCrypto);
            this.tabSummary.Controls.Add(this.gbEngineSelect);
            this.tabSummary.Controls.Add(this.chbRepairPersistableWorkflows);
            this.tabSummary.Controls.Add(this.btnSummaryBack);
            this.tabSummary.Controls.Add(this.btnInstall);
            this.tabSummary.Controls.Add(this.btnSummaryCancel);
            this.tabSummary.Controls.Add(this.lblSummaryTitle);
            this.tabSummary.Location = new System.Drawing.Point(4, 25);
            this.tabSummary.Name = "tabSummary";
            this.tabSummary.Padding = new System.Windows.Forms.Padding(3);
            this.tabSummary.Size = new System.Drawing.Size(742, 421);
            this.tabSummary.TabIndex = 8;
            this.tabSummary.Text = "summary";
            this.tabSummary.UseVisualStyleBackColor = true;
            // 
            // btnCreateMst
            // 
            this.btnCreateMst.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCreateMst.Location = new System.Drawing.Point(473, 391);
            this.btnCreateMst.Name = "btnCreateMst";
            this.btnCreateMst.Size = new System.Drawing.Size(85, 25);
            this.btnCreateMst.TabIndex = 57;
            this.btnCreateMst.Text = "Create MST";
            this.btnCreateMst.UseVisualStyleBackColor = true;
            this.btnCreateMst.Click += new System.EventHandler(this.btnCreateMst_Click);
            // 
            // chbSchUseStrongCrypto
            // 
            this.chbSchUseStrongCrypto.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.chbSchUseStrongCrypto.Location = new System.Drawing.Point(43, 225);
            this.chbSchUseStrongCrypto.Name = "chbSchUseStrongCrypto";
            this.chbSchUseStrongCrypto.Size = new System.Drawing.Size(691, 17);
            this.chbSchUseStrongCrypto.TabIndex = 7;
            this.chbSchUseStrongCrypto.Text = "Enable the TLSv1.1 and TLSv1.2 protocols for .NET. Required to communicate with S" +
    "ystems like VMWare vCenter Server.";
            this.toolTip1.SetToolTip(this.chbSchUseStrongCrypto, "If checked, the installer will enable the TLS 1.1 and TLS 1.2 protocol for .NET.");
            this.chbSchUseStrongCrypto.UseVisualStyleBackColor = true;
            this.chbSchUseStrongCrypto.Visible = false;
            // 
            // gbEngineSelect
            // 
            this.gbEngineSelect.Controls.Add(this.pnlDNSRecordsAddress);
            this.gbEngineSelect.Controls.Add(this.lbWebPortalEngineSelectHint);
            this.gbEngineSelect.Controls.Add(this.chbEngineSelect);
            this.gbEngineSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbEngineSelect.Location = new System.Drawing.Point(43, 82);
            this.gbEngineSelect.Name = "gbEngineSelect";
            this.gbEngineSelect.Size = new System.Drawing.Size(547, 130);
            this.gbEngineSelect.TabIndex = 55;
            this.gbEngineSelect.TabStop = false;
            this.gbEngineSelect.Text = "Engine selection (Designer setting)";
            // 
            // pnlDNSRecordsAddress
            // 
            this.pnlDNSRecordsAddress.Controls.Add(this.chbUseDNSRecords);
            this.pnlDNSRecordsAddress.Controls.Add(this.lblDNSRecordsAddress);
            this.pnlDNSRecordsAddress.Controls.Add(this.txtDNSRecordsAddress);
            this.pnlDNSRecordsAddress.Location = new System.Drawing.Point(12, 73);
            this.pnlDNSRecordsAddress.Name = "pnlDNSRecordsAddress";
            this.pnlDNSRecordsAddress.Size = new System.Drawing.Size(471, 46);
            this.pnlDNSRecordsAddress.TabIndex = 58;
            // 
            // chbUseDNSRecords
            // 
            this.chbUseDNSRecords.AutoSize = true;
            this.chbUseDNSRecords.Enabled = false;
            this.chbUseDNSRecords.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chbUseDNSRecords.Location = new System.Drawing.Point(0, 3);
            this.chbUseDNSRecords.Name = "chbUseDNSRecords";
            this.chbUseDNSRecords.Size = new System.Drawing.Size(236, 17);
            this.chbUseDNSRecords.TabIndex = 5;
            this.chbUseDNSRecords.Text = "Use DNS records for engine server selection";
            this.toolTip1.SetToolTip(this.chbUseDNSRecords, "If checked, the Degner/Portal will use a predefined list of DNS records as the FL" +
        "OWSTER Studio Engines list.");
            this.chbUseDNSRecords.UseVisualStyleBackColor = true;
            this.chbUseDNSRecords.CheckedChanged += new System.EventHandler(this.chbUseDNSRecords_CheckedChanged);
            // 
            // lblDNSRecordsAddress
            // 
            this.lblDNSRecordsAddress.AutoSize = true;
            this.lblDNSRecordsAddress.Enabled = false;
            this.lblDNSRecordsAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDNSRecordsAddress.Location = new System.Drawing.Point(33, 25);
            this.lblDNSRecordsAddress.Name = "lblDNSRecordsAddress";
            this.lblDNSRecordsAddress.Size = new System.Drawing.Size(111, 13);
            this.lblDNSRecordsAddress.TabIndex = 53;
            this.lblDNSRecordsAddress.Text = "DNS records address:";
            // 
            // txtDNSRecordsAddress
            // 
            this.txtDNSRecordsAddress.Enabled = false;
            this.txtDNSRecordsAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDNSRecordsAddress.Location = new System.Drawing.Point(150, 22);
            this.txtDNSRecordsAddress.Name = "txtDNSRecordsAddress";
            this.txtDNSRecordsAddress.Size = new System.Drawing.Size(319, 20);
            this.txtDNSRecordsAddress.TabIndex = 6;
            this.toolTip1.SetToolTip(this.txtDNSRecordsAddress, "The DNS Records address that contains the FLOWSTER Studio Engines.");
            // 
            // lbWebPortalEngineSelectHint
            // 
            this.lbWebPortalEngineSelectHint.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbWebPortalEngineSelectHint.Location = new System.Drawing.Point(9, 25);
            this.lbWebPortalEngineSelectHint.Name = "lbWebPortalEngineSelectHint";
            this.lbWebPortalEngineSelectHint.Size = new System.Drawing.Size(500, 16);
            this.lbWebPortalEngineSelectHint.TabIndex = 55;
            this.lbWebPortalEngineSelectHint.Text = "These options will not have effect on user profiles that had previously configure" +
    "d Engine Selection";
            // 
            // chbEngineSelect
            // 
            this.chbEngineSelect.AutoSize = true;
            this.chbEngineSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chbEngineSelect.Location = new System.Drawing.Point(12, 50);
            this.chbEngineSelect.Name = "chbEngineSelect";
            this.chbEngineSelect.Size = new System.Drawing.Size(209, 17);
            this.chbEngineSelect.TabIndex = 4;
            this.chbEngineSelect.Text = "Enable engine server selection on start";
            this.toolTip1.SetToolTip(this.chbEngineSelect, "Checking this will result in displaying a list of FLOWSTER Studio engines when st" +
        "arting the Designer or Portal.");
            this.chbEngineSelect.UseVisualStyleBackColor = true;
            this.chbEngineSelect.CheckedChanged += new System.EventHandler(this.chbEngineSelect_CheckedChanged);
            // 
            // chbRepairPersistableWorkflows
            // 
            this.chbRepairPersistableWorkflows.AutoSize = true;
            this.chbRepairPersistableWorkflows.Enabled = false;
            this.chbRepairPersistableWorkflows.Location = new System.Drawing.Point(178, 59);
            this.chbRepairPersistableWorkflows.Name = "chbRepairPersistableWorkflows";
            this.chbRepairPersistableWorkflows.Size = new System.Drawing.Size(556, 17);
            this.chbRepairPersistableWorkflows.TabIndex = 3;
            this.chbRepairPersistableWorkflows.Text = "Repair persistable workflows (NOTE: time consuming, depending on the number of w" +
    "orkflows in Flowster Studio).";
            this.chbRepairPersistableWorkflows.UseVisualStyleBackColor = true;
            this.chbRepairPersistableWorkflows.Visible = false;
            // 
            // btnSummaryBack
            // 
            this.btnSummaryBack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSummaryBack.Location = new System.Drawing.Point(382, 391);
            this.btnSummaryBack.Name = "btnSummaryBack";
            this.btnSummaryBack.Size = new System.Drawing.Size(85, 25);
            this.btnSummaryBack.TabIndex = 2;
            this.btnSummaryBack.Text = "Back";
            this.btnSummaryBack.UseVisualStyleBackColor = true;
            this.btnSummaryBack.Click += new System.EventHandler(this.btnSummaryBack_Click);
            // 
            // btnInstall
            // 
            this.btnInstall.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInstall.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnInstall.Location = new System.Drawing.Point(558, 391);
            this.btnInstall.Name = "btnInstall";
            this.btnInstall.Size = new System.Drawing.Size(85, 25);
            this.btnInstall.TabIndex = 0;
            this.btnInstall.Text = "Install";
            this.btnInstall.UseVisualStyleBackColor = true;
            this.btnInstall.Click += new System.EventHandler(this.btnInstall_Click);
            // 
            // btnSummaryCancel
            // 
            this.btnSummaryCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSummaryCancel.Location = new System.Drawing.Point(649, 391);
            this.btnSummaryCancel.Name = "btnSummaryCancel";
            this.btnSummaryCancel.Size = new System.Drawing.Size(85, 25);
            this.btnSummaryCancel.TabIndex = 40;
            this.btnSummaryCancel.Text = "Cancel";
            this.btnSummaryCancel.UseVisualStyleBackColor = true;
            this.btnSummaryCancel.Click += new System.EventHandler(this.btnSummaryCancel_Click);
            // 
            // lblSummaryTitle
            // 
            this.lblSummaryTitle.AutoSize = true;
            this.lblSummaryTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSummaryTitle.Location = new System.Drawing.Point(20, 30);
            this.lblSummaryTitle.Name = "lblSummaryTitle";
            this.lblSummaryTitle.Size = new System.Drawing.Size(150, 24);
            this.lblSummaryTitle.TabIndex = 19;
            this.lblSummaryTitle.Text = "Ready to install...";
            // 
            // tabProgress
            // 
            this.tabProgress.Controls.Add(this.lblProgressTitle);
            this.tabProgress.Location = new System.Drawing.Point(4, 25);
            this.tabProgress.Name = "tabProgress";
            this.tabProgress.Padding = new System.Windows.Forms.Padding(3);
            this.tabProgress.Size = new System.Drawing.Size(742, 421);
            this.tabProgress.TabIndex = 6;
            this.tabProgress.Text = "progress";
            this.tabProgress.UseVisualStyleBackColor = true;
            // 
            // lblProgressTitle
            // 
            this.lblProgressTitle.AutoSize = true;
            this.lblProgressTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProgressTitle.Location = new System.Drawing.Point(20, 30);
            this.lblProgressTitle.Name = "lblProgressTitle";
            this.lblProgressTitle.Size = new System.Drawing.Size(97, 24);
            this.lblProgressTitle.TabIndex = 18;
            this.lblProgressTitle.Text = "Installing...";
            // 
            // tabComplete
            // 
            this.tabComplete.Controls.Add(this.btnFinish);
            this.tabComplete.Controls.Add(this.lblCompleteMessage);
            this.tabComplete.Controls.Add(this.lblCompleteTitle);
            this.tabComplete.Location = new System.Drawing.Point(4, 25);
            this.tabComplete.Name = "tabComplete";
            this.tabComplete.Padding = new System.Windows.Forms.Padding(3);
            this.tabComplete.Size = new System.Drawing.Size(742, 421);
            this.tabComplete.TabIndex = 7;
            this.tabComplete.Text = "complete";
            this.tabComplete.UseVisualStyleBackColor = true;
            // 
            // btnFinish
            // 
            this.btnFinish.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFinish.Location = new System.Drawing.Point(649, 391);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new System.Drawing.Size(85, 25);
            this.btnFinish.TabIndex = 41;
            this.btnFinish.Text = "Finish";
            this.btnFinish.UseVisualStyleBackColor = true;
            this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
            // 
            // lblCompleteMessage
            // 
            this.lblCompleteMessage.AutoSize = true;
            this.lblCompleteMessage.Location = new System.Drawing.Point(33, 75);
            this.lblCompleteMessage.Name = "lblCompleteMessage";
            this.lblCompleteMessage.Size = new System.Drawing.Size(194, 13);
            this.lblCompleteMessage.TabIndex = 20;
            this.lblCompleteMessage.Text = "Thank you for installing Flowster Studio.";
            // 
            // lblCompleteTitle
            // 
            this.lblCompleteTitle.AutoSize = true;
            this.lblCompleteTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompleteTitle.Location = new System.Drawing.Point(20, 30);
            this.lblCompleteTitle.Name = "lblCompleteTitle";
            this.lblCompleteTitle.Size = new System.Drawing.Size(142, 24);
            this.lblCompleteTitle.TabIndex = 19;
            this.lblCompleteTitle.Text = "Setup complete";
            // 
            // tabFailed
            // 
            this.tabFailed.Controls.Add(this.linkMsiexecExitCodeReference);
            this.tabFailed.Controls.Add(this.lblFailedMessage);
            this.tabFailed.Controls.Add(this.btnFailedExit);
            this.tabFailed.Controls.Add(this.lblFailedTitle);
            this.tabFailed.Location = new System.Drawing.Point(4, 25);
            this.tabFailed.Name = "tabFailed";
            this.tabFailed.Padding = new System.Windows.Forms.Padding(3);
            this.tabFailed.Size = new System.Drawing.Size(742, 421);
            this.tabFailed.TabIndex = 9;
            this.tabFailed.Text = "failed";
            this.tabFailed.UseVisualStyleBackColor = true;
            // 
            // linkMsiexecExitCodeReference
            // 
            this.linkMsiexecExitCodeReference.AutoSize = true;
            this.linkMsiexecExitCodeReference.LinkVisited = true;
            this.linkMsiexecExitCodeReference.Location = new System.Drawing.Point(33, 95);
            this.linkMsiexecExitCodeReference.Name = "linkMsiexecExitCodeReference";
            this.linkMsiexecExitCodeReference.Size = new System.Drawing.Size(174, 13);
            this.linkMsiexecExitCodeReference.TabIndex = 40;
            this.linkMsiexecExitCodeReference.TabStop = true;
            this.linkMsiexecExitCodeReference.Text = "MSDN msiexec exit code reference";
            this.linkMsiexecExitCodeReference.Visible = false;
            this.linkMsiexecExitCodeReference.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkMsiexecExitCodeReference_LinkClicked);
            // 
            // lblFailedMessage
            // 
            this.lblFailedMessage.AutoSize = true;
            this.lblFailedMessage.Location = new System.Drawing.Point(33, 75);
            this.lblFailedMessage.Name = "lblFailedMessage";
            this.lblFailedMessage.Size = new System.Drawing.Size(148, 13);
            this.lblFailedMessage.TabIndex = 39;
            this.lblFailedMessage.Text = "Msiexec failed with exit code: ";
            // 
            // btnFailedExit
            // 
            this.btnFailedExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFailedExit.Location = new System.Drawing.Point(649, 391);
            this.btnFailedExit.Name = "btnFailedExit";
            this.btnFailedExit.Size = new System.Drawing.Size(85, 25);
            this.btnFailedExit.TabIndex = 38;
            this.btnFailedExit.Text = "Exit";
            this.btnFailedExit.UseVisualStyleBackColor = true;
            this.btnFailedExit.Click += new System.EventHandler(this.btnFailedExit_Click);
            // 
            // lblFailedTitle
            // 
            this.lblFailedTitle.AutoSize = true;
            this.lblFailedTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFailedTitle.Location = new System.Drawing.Point(20, 30);
            this.lblFailedTitle.Name = "lblFailedTitle";
            this.lblFailedTitle.Size = new System.Drawing.Size(108, 24);
            this.lblFailedTitle.TabIndex = 20;
            this.lblFailedTitle.Text = "Setup failed";
            // 
            // tabUninstall
            // 
            this.tabUninstall.Controls.Add(this.btnUninstallBack);
            this.tabUninstall.Controls.Add(this.chbRemoveWebAppsEntry);
            this.tabUninstall.Controls.Add(this.chbRemoveWebPortalEntry);
            this.tabUninstall.Controls.Add(this.chbUnbindServiceSslCertificates);
            this.tabUninstall.Controls.Add(this.pnlRsaKeysPathUninstall);
            this.tabUninstall.Controls.Add(this.chbRemoveMainDbData);
            this.tabUninstall.Controls.Add(this.lblUninstallTitle);
            this.tabUninstall.Controls.Add(this.label3);
            this.tabUninstall.Controls.Add(this.btnUninstall);
            this.tabUninstall.Controls.Add(this.btnUninstCancel);
            this.tabUninstall.Location = new System.Drawing.Point(4, 25);
            this.tabUninstall.Name = "tabUninstall";
            this.tabUninstall.Padding = new System.Windows.Forms.Padding(3);
            this.tabUninstall.Size = new System.Drawing.Size(742, 421);
            this.tabUninstall.TabIndex = 10;
            this.tabUninstall.Text = "uninst";
            this.tabUninstall.UseVisualStyleBackColor = true;
            // 
            // btnUninstallBack
            // 
            this.btnUninstallBack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUninstallBack.Location = new System.Drawing.Point(473, 391);
            this.btnUninstallBack.Name = "btnUninstallBack";
            this.btnUninstallBack.Size = new System.Drawing.Size(85, 25);
            this.btnUninstallBack.TabIndex = 76;
            this.btnUninstallBack.Text = "Back";
            this.btnUninstallBack.UseVisualStyleBackColor = true;
            this.btnUninstallBack.Click += new System.EventHandler(this.btnUninstallBack_Click);
            // 
            // chbRemoveWebAppsEntry
            // 
            this.chbRemoveWebAppsEntry.AutoSize = true;
            this.chbRemoveWebAppsEntry.Location = new System.Drawing.Point(37, 251);
            this.chbRemoveWebAppsEntry.Name = "chbRemoveWebAppsEntry";
            this.chbRemoveWebAppsEntry.Size = new System.Drawing.Size(353, 17);
            this.chbRemoveWebAppsEntry.TabIndex = 49;
            this.chbRemoveWebAppsEntry.Text = "Remove additional Flowster Studio WebApps entry from the database";
            this.chbRemoveWebAppsEntry.UseVisualStyleBackColor = true;
            // 
            // chbRemoveWebPortalEntry
            // 
            this.chbRemoveWebPortalEntry.AutoSize = true;
            this.chbRemoveWebPortalEntry.Location = new System.Drawing.Point(37, 228);
            this.chbRemoveWebPortalEntry.Name = "chbRemoveWebPortalEntry";
            this.chbRemoveWebPortalEntry.Size = new System.Drawing.Size(356, 17);
            this.chbRemoveWebPortalEntry.TabIndex = 48;
            this.chbRemoveWebPortalEntry.Text = "Remove additional Flowster Studio WebPortal entry from the database";
            this.chbRemoveWebPortalEntry.UseVisualStyleBackColor = true;
            // 
            // chbUnbindServiceSslCertificates
            // 
            this.chbUnbindServiceSslCertificates.AutoSize = true;
            this.chbUnbindServiceSslCertificates.Location = new System.Drawing.Point(37, 205);
            this.chbUnbindServiceSslCertificates.Name = "chbUnbindServiceSslCertificates";
            this.chbUnbindServiceSslCertificates.Size = new System.Drawing.Size(255, 17);
            this.chbUnbindServiceSslCertificates.TabIndex = 47;
            this.chbUnbindServiceSslCertificates.Text = "Unbind Flowster Studio services SSL Certificates";
            this.chbUnbindServiceSslCertificates.UseVisualStyleBackColor = true;
            // 
            // pnlRsaKeysPathUninstall
            // 
            this.pnlRsaKeysPathUninstall.Controls.Add(this.btnRsaKeysPathUninstall);
            this.pnlRsaKeysPathUninstall.Controls.Add(this.txtRsaKeysPathUninstall);
            this.pnlRsaKeysPathUninstall.Controls.Add(this.lblRsaKeysPathUninstall);
            this.pnlRsaKeysPathUninstall.Location = new System.Drawing.Point(26, 120);
            this.pnlRsaKeysPathUninstall.Name = "pnlRsaKeysPathUninstall";
            this.pnlRsaKeysPathUninstall.Size = new System.Drawing.Size(554, 62);
            this.pnlRsaKeysPathUninstall.TabIndex = 46;
            // 
            // btnRsaKeysPathUninstall
            // 
            this.btnRsaKeysPathUninstall.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRsaKeysPathUninstall.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRsaKeysPathUninstall.Location = new System.Drawing.Point(459, 22);
            this.btnRsaKeysPathUninstall.Name = "btnRsaKeysPathUninstall";
            this.btnRsaKeysPathUninstall.Size = new System.Drawing.Size(85, 23);
            this.btnRsaKeysPathUninstall.TabIndex = 43;
            this.btnRsaKeysPathUninstall.Text = "Browse...";
            this.btnRsaKeysPathUninstall.UseVisualStyleBackColor = true;
            this.btnRsaKeysPathUninstall.Click += new System.EventHandler(this.btnRsaKeysPathUninstall_Click);
            // 
            // txtRsaKeysPathUninstall
            // 
            this.txtRsaKeysPathUninstall.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRsaKeysPathUninstall.Location = new System.Drawing.Point(11, 24);
            this.txtRsaKeysPathUninstall.Name = "txtRsaKeysPathUninstall";
            this.txtRsaKeysPathUninstall.Size = new System.Drawing.Size(442, 20);
            this.txtRsaKeysPathUninstall.TabIndex = 44;
            // 
            // lblRsaKeysPathUninstall
            // 
            this.lblRsaKeysPathUninstall.AutoSize = true;
            this.lblRsaKeysPathUninstall.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRsaKeysPathUninstall.Location = new System.Drawing.Point(8, 7);
            this.lblRsaKeysPathUninstall.Name = "lblRsaKeysPathUninstall";
            this.lblRsaKeysPathUninstall.Size = new System.Drawing.Size(179, 13);
            this.lblRsaKeysPathUninstall.TabIndex = 45;
            this.lblRsaKeysPathUninstall.Text = "Custom RSAKeys file path (optional):";
            // 
            // chbRemoveMainDbData
            // 
            this.chbRemoveMainDbData.AutoSize = true;
            this.chbRemoveMainDbData.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.chbRemoveMainDbData.Location = new System.Drawing.Point(37, 76);
            this.chbRemoveMainDbData.Name = "chbRemoveMainDbData";
            this.chbRemoveMainDbData.Size = new System.Drawing.Size(526, 30);
            this.chbRemoveMainDbData.TabIndex = 3;
            this.chbRemoveMainDbData.Text = "Remove local machine related data from the Flowster Studio databases\r\nNOTE: only" +
    " check this option if you intend to reinstall the Flowster Studio Main engine o" +
    "n a different server";
            this.toolTip1.SetToolTip(this.chbRemoveMainDbData, resources.GetString("chbRemoveMainDbData.ToolTip"));
            this.chbRemoveMainDbData.UseVisualStyleBackColor = true;
            // 
            // lblUninstallTitle
            // 
            this.lblUninstallTitle.AutoSize = true;
            this.lblUninstallTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUninstallTitle.Location = new System.Drawing.Point(20, 30);
            this.lblUninstallTitle.Name = "lblUninstallTitle";
            this.lblUninstallTitle.Size = new System.Drawing.Size(168, 24);
            this.lblUninstallTitle.TabIndex = 42;
            this.lblUninstallTitle.Text = "Ready to remove...";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(16, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(0, 24);
            this.label3.TabIndex = 41;
            // 
            // btnUninstall
            // 
            this.btnUninstall.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUninstall.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUninstall.Location = new System.Drawing.Point(558, 391);
            this.btnUninstall.Name = "btnUninstall";
            this.btnUninstall.Size = new System.Drawing.Size(85, 25);
            this.btnUninstall.TabIndex = 40;
            this.btnUninstall.Text = "UNINSTALL";
            this.btnUninstall.UseVisualStyleBackColor = true;
            this.btnUninstall.Click += new System.EventHandler(this.btnUninstall_Click);
            // 
            // btnUninstCancel
            // 
            this.btnUninstCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUninstCancel.Location = new System.Drawing.Point(649, 391);
            this.btnUninstCancel.Name = "btnUninstCancel";
            this.btnUninstCancel.Size = new System.Drawing.Size(85, 25);
            this.btnUninstCancel.TabIndex = 39;
            this.btnUninstCancel.Text = "Cancel";
            this.btnUninstCancel.UseVisualStyleBackColor = true;
            this.btnUninstCancel.Click += new System.EventHandler(this.btnUninstCancel_Click);
            // 
            // pictBanner
            // 
            this.pictBanner.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.pictBanner.Image = global::BridaVo.Properties.Resources._header_silver_32_wMargin_FSS;
            this.pictBanner.Location = new System.Drawing.Point(0, 0);
            this.pictBanner.Name = "pictBanner";
            this.pictBanner.Size = new System.Drawing.Size(752, 40);
            this.pictBanner.TabIndex = 3;
            this.pictBanner.TabStop = false;
            this.pictBanner.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictBanner_MouseDown);
            this.pictBanner.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictBanner_MouseMove);
            this.pictBanner.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictBanner_MouseUp);
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 10000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.ReshowDelay = 100;
            // 
            // lblProductVersion
            // 
            this.lblProductVersion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            this.lblProductVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProductVersion.ForeColor = System.Drawing.Color.Silver;
            this.lblProductVersion.Location = new System.Drawing.Point(696, 20);
            this.lblProductVersion.Name = "lblProductVersion";
            this.lblProductVersion.Size = new System.Drawing.Size(53, 13);
            this.lblProductVersion.TabIndex = 41;
            this.lblProductVersion.Text = "product_version";
            // 
            // frmBackground
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(752, 452);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.pictBanner);
            this.Controls.Add(this.lblProductVersion);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmBackground";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BridaVo";
            this.tabControl1.ResumeLayout(false);
            this.tabMaintenance.ResumeLayout(false);
            this.tabMaintenance.PerformLayout();
            this.pnlMaintenance.ResumeLayout(false);
            this.pnlMaintenance.PerformLayout();
            this.tabFeatures.ResumeLayout(false);
            this.tabFeatures.PerformLayout();
            this.gbMainRestAPI.ResumeLayout(false);
            this.gbMainRestAPI.PerformLayout();
            this.pnlTenantsList.ResumeLayout(false);
            this.pnlTenantsList.PerformLayout();
            this.pnlLoggingServices.ResumeLayout(false);
            this.pnlLoggingServices.PerformLayout();
            this.pnlLoggingLB.ResumeLayout(false);
            this.pnlLoggingLB.PerformLayout();
            this.tabSQL.ResumeLayout(false);
            this.tabSQL.PerformLayout();
            this.tabUsers.ResumeLayout(false);
            this.tabUsers.PerformLayout();
            this.gbLdapConnection.ResumeLayout(false);
            this.gbLdapConnection.PerformLayout();
            this.pnlLdapConnection.ResumeLayout(false);
            this.pnlLdapConnection.PerformLayout();
            this.gbServiceUser.ResumeLayout(false);
            this.gbServiceUser.PerformLayout();
            this.gbDomainAuth.ResumeLayout(false);
            this.gbDomainAuth.PerformLayout();
            this.gbSuperadmin.ResumeLayout(false);
            this.gbSuperadmin.PerformLayout();
            this.pnlSuperadminCustom.ResumeLayout(false);
            this.pnlSuperadminCustom.PerformLayout();
            this.pnlSuperadminAD.ResumeLayout(false);
            this.pnlSuperadminAD.PerformLayout();
            this.tabEngineSettings.ResumeLayout(false);
            this.tabEngineSettings.PerformLayout();
            this.gbRestApi.ResumeLayout(false);
            this.gbRestApi.PerformLayout();
            this.gbDefaultInstance.ResumeLayout(false);
            this.gbDefaultInstance.PerformLayout();
            this.tabComponentSettings.ResumeLayout(false);
            this.tabComponentSettings.PerformLayout();
            this.pnlDesignerWorkspacePath.ResumeLayout(false);
            this.pnlDesignerWorkspacePath.PerformLayout();
            this.gbWebPortal.ResumeLayout(false);
            this.gbWebPortal.PerformLayout();
            this.pnlWebPortal.ResumeLayout(false);
            this.pnlWebPortal.PerformLayout();
            this.gbExecutionAgent.ResumeLayout(false);
            this.gbExecutionAgent.PerformLayout();
            this.pnlExecutionAgent.ResumeLayout(false);
            this.pnlExecutionAgent.PerformLayout();
            this.tabComponentSettings1.ResumeLayout(false);
            this.tabComponentSettings1.PerformLayout();
            this.pnlWebApps.ResumeLayout(false);
            this.pnlWebApps.PerformLayout();
            this.tabSSL.ResumeLayout(false);
            this.tabSSL.PerformLayout();
            this.pnlCustomSSLCert.ResumeLayout(false);
            this.pnlCustomSSLCert.PerformLayout();
            this.tabSummary.ResumeLayout(false);
            this.tabSummary.PerformLayout();
            this.gbEngineSelect.ResumeLayout(false);
            this.gbEngineSelect.PerformLayout();
            this.pnlDNSRecordsAddress.ResumeLayout(false);
            this.pnlDNSRecordsAddress.PerformLayout();
            this.tabProgress.ResumeLayout(false);
            this.tabProgress.PerformLayout();
            this.tabComplete.ResumeLayout(false);
            this.tabComplete.PerformLayout();
            this.tabFailed.ResumeLayout(false);
            this.tabFailed.PerformLayout();
            this.tabUninstall.ResumeLayout(false);
            this.tabUninstall.PerformLayout();
            this.pnlRsaKeysPathUninstall.ResumeLayout(false);
            this.pnlRsaKeysPathUninstall.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictBanner)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
