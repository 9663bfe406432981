/*
 * Holds the shared state of a setup form as public fields: setup type and user, chosen and legacy
 * features, maintenance feature lists, SQL and database settings, service ports, portal, agent and
 * engine values, custom instance endpoints with tenant names and IDs, and a certificate pair. The
 * five mode flags are static properties, so every instance of the form reads and writes the same
 * values, while the remaining fields belong to one form instance. ExitInstaller asks the user for
 * confirmation and closes the form only on a Yes answer.
 */
using NorreLor.ViewModels;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BridaVo
{
    public partial class frmBackground : Form
    {
        // Common
        public string _setupType;
        public int _ipCount;
        public string _currentUser;
        /// <summary>
        /// Features
        /// </summary>
        public static bool _maintenanceMode { get; set; }
        public static bool _uninstallCondition { get; set; }
        public static bool _upgradeCondition { get; set; }
        public static bool _changeCondition { get; set; }
        public static bool _debug { get; set; }
        public bool _featureCore;
        public bool _featureDesigner;
        public bool _featureExecutionAgent;
        public bool _featureWebPortal;
        public bool _featureWebApps;
        public bool _featureExtraEngine;
        /// <summary>
        /// Four separate lists with no initializer in this declaration; a caller that adds to one
        /// must first make sure it has been created.
        /// </summary>
        public List<string> _maintenanceFeaturesInitialSnapshot;
        public List<string> _maintenanceFeaturesToBeRemoved;
        public List<string> _maintenanceFeaturesToBeAdded;
        public List<string> _maintenanceFeaturesToBeReinstalled;
        public bool _legacyFeatureCore;
        public bool _legacyFeatureAdministrator;
        public bool _legacyFeatureExecutionAgent;
        public bool _legacyFeaturePortal;
        public bool _legacyFeatureWebApps;
        public bool _legacyExtraEngine;
        /// <summary>
        ///SQL
        /// </summary>
        public string _sqlServerInstance;
        public string _sqlAuthentication;
        public string _mainDatabaseName;
        public string _tenantDatabaseName;
        public bool _mainDBExists;
        public bool _tenantDBExists;
        public string _existingDbType;
        public bool _superAdminExists;
        public string _superadminType; // ad or custom
        /// <summary>
        /// Tuple with unnamed items, so callers reach the two strings only as Item1 and Item2, and
        /// nothing in the type records which one comes first.
        /// </summary>
        public (string, string) _superadminDuo;
        public int _dbExists;
        public string _tenantName;
        public string _votes4Active;
        public string _restApiPortHttp;
        public string _restApiPortHttps;
        public string _compatibilityPort;
        public string _loggingPort;
        public string _eventPort;
        public bool _instanceExists;
        /// <summary>
        /// WebPortal Installer values
        /// </summary>
        public WebPortalInstallerVM _restApiInfo;
        public string _restAPIClientName;
        public string _restAPIClientDesc;
        public string _restAPIClientUser;
        public string _restAPIClientPassword;
        public string _restAPIClientHash;
        /// <summary>
        /// Engine values
        /// </summary>
        public FlowsterInstanceVM _firstFlowsterInstance;
        public string _flowsterInstanceName;
        public string _flowsterInstanceDesc;
        public string _flowsterInstanceFolderName;
        public string _flowsterInstanceFolderDesc;
        public string _centralizedRepoPath;
        /// <summary>
        /// ExecutionAgent Installer values
        /// </summary>
        public ExecutionAgentInstallerVM _executionAgentData;
        public string _executionGroupName;
        public string _executionAgentName;
        public string _interactiveAgentPort;
        /// <summary>
        /// Web Server Inst
        /// </summary>
        public WebPortalInstallerVM _webPortalInfo;
        public string _webPortalName;
        public string _webPortalDescription;
        public string _webPortalHash;
        public string _webPortalPortHTTP;
        public string _webPortalNetworkShare;
        public string _webPortalInsertUpdate;
        public string _sikuliPath;
        public string _designerWorkspaceFolder;
        /// <summary>
        /// Web Apps
        /// </summary>
        public WebPortalInstallerVM _webAppsInfo;
        public string _webAppsName;
        public string _webAppsDescription;
        public string _webAppsHash;
        public string _webAppsPortHTTP;
        public string _webAppsInsertUpdate;
        /// <summary>
        /// Custom Instance
        /// </summary>
        public string _cmp_mainRestApiAddress;
        public string _cmp_mainRestApiRSAKeysFilePath;
        public string _mainRestApiProtocol;
        public string _maineRestApiHost;
        public string _mainRestApiPort;
        public string _cmp_LoggingLoadBalancer;
        public string _cmp_WebPortalLoadBalancer;
        public string _cmp_WebAppsLoadBalancer;
        public string _cmp_platformGuid;
        /// <summary>
        /// Keyed by integer tenant ID with a string value; the name and ID pairs below are held as
        /// plain copies rather than links into this dictionary, so changing one does not update the
        /// other.
        /// </summary>
        public Dictionary<int, string> _cmp_tenantsDictionary;
        public string _cmp_tenantName;
        public int _cmp_tenantId;
        public string _cmp_ExecutionAgentTenantName;
        public int _cmp_ExecutionAgentTenantId;
        public string _cmp_WebPortalTenantName;
        public int _cmp_WebPortalTenantId;
        public string _cmp_WebAppsTenantName;
        public int _cmp_WebAppsTenantId;
        public List<string> _cmp_loggingServiceList;
        public string _cmp_loggingServiceEndpoint;
        /// <summary>
        /// Certificates
        /// </summary>
        public Tuple<string, string> _customCertificatePathName;
        private bool _welcomeBackFromFeatures;
        private bool _cleanupLegacyWorkflows;

        private bool mouseDown;
        private Point lastLocation;

        /// <summary>
        /// Shows a modal Yes/No box that blocks until the user answers. Only DialogResult.Yes calls
        /// Close; any other result returns and leaves the form open with its state untouched. Close
        /// raises the form's FormClosing event, so a handler for that event could still cancel the
        /// close.
        /// </summary>
        private void ExitInstaller()
        {
            DialogResult result = MessageBox.Show("Are you sure you want to abort the current setup?", "BridaVo", MessageBoxButtons.YesNo);

            if (result == DialogResult.Yes) this.Close();
        }
    }
}
