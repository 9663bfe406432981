using System;
using System.Collections.Generic;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.InstallerUtilsService.Interfaces;
using RALVIDOR.Flowster.InstallerUtilsService.ViewModels;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace RALVIDOR.Flowster.RestApi.Controllers
{
    [Route("api/[controller]")]
    [AllowAnonymous]
    [ApiExplorerSettings(IgnoreApi = true)]
    public class InstallerController : ControllerBase
    {
        private FlowsterContext _flowsterContext;
        private IInstallerUtilsService _installerUtilsService;

        public InstallerController(FlowsterContext flowsterContext, IInstallerUtilsService installerUtilsService)
        {
            _flowsterContext = flowsterContext;
            _installerUtilsService = installerUtilsService;
        }

        /// <summary>
        /// Gets the platform global unique identifier.
        /// </summary>
        /// <returns>System.String.</returns>
        /// <exception cref="Exception"></exception>
        [HttpGet]
        [Route("GetPlatformGuid")]
        [AllowAnonymous]
        public string GetPlatformGuid()
        {
            try
            {
                string result = _installerUtilsService.GetPlatformGuid();
                return result;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>  /// Gets the connection string.  /// </summary>  /// <returns>System.String.</returns>  
        /// <exception cref="Exception"></exception>
        [HttpGet]
        [Route("GetConnectionString")]
        [AllowAnonymous]
        public string GetConnectionString()
        {
            try
            {
                string result = _installerUtilsService.GetConnectionString();
                return result;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }


        //******************INSTALLER.TENANTS*******************************:


        /// <summary>
        /// Gets the tenants dictionary.
        /// </summary>
        /// <returns>Dictionary&lt;System.Int32, System.String&gt;.</returns>
        /// <exception cref="Exception"></exception>
        [HttpPost]
        [Route("GetTenantsDictionary")]
        [AllowAnonymous]
        public Dictionary<int, string> GetTenantsDictionary()
        {
            Dictionary<int, string> result = new Dictionary<int, string>();
            try
            {
                result = _installerUtilsService.GetTenantsDictionary();
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Gets the tenants connection strings and ids.
        /// </summary>
        /// <returns>Dictionary&lt;System.Int32, System.String&gt;.</returns>
        /// <exception cref="Exception"></exception>
        [HttpPost]
        [Route("GetTenantsConnectionStringsAndIds")]
        [AllowAnonymous]
        public Dictionary<int, string> GetTenantsConnectionStringsAndIds()
        {
            Dictionary<int, string> result = new Dictionary<int, string>();
            try
            {
                result = _installerUtilsService.GetTenantsConnectionStringsAndIds();
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return result;
        }


        /// <summary>
        /// Gets the tenant identifier for tenant name.
        /// </summary>
        /// <param name="tenantName">Name of the tenant.</param>
        /// <returns>System.Int32.</returns>
        /// <exception cref="Exception"></exception>
        [HttpPost]
        [Route("GetTenantIdForTenantName")]
        [AllowAnonymous]
        public int GetTenantIdForTenantName([FromBody] string tenantName)
        {
            try
            {
                int result = _installerUtilsService.GetTenantIdForTenantName(tenantName);
                return result;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }


        /// <summary>
        /// Gets the logging services list.
        /// </summary>
        /// <returns>List&lt;System.String&gt;.</returns>
        /// <exception cref="Exception"></exception>
        [HttpPost]
        [Route("GetLoggingServicesList")]
        [AllowAnonymous]
        public List<string> GetLoggingServicesList()
        {
            List<string> result = new List<string>();
            try
            {
                result = _installerUtilsService.GetLoggingServicesList();
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return result;
        }


        // handle engine components installs/uninstall (extra files):

        /// <summary>
        /// Inserts the extra engine components entries.
        /// </summary>
        /// <param name="structure">The structure.</param>
        /// <returns>System.Boolean.</returns>
        /// <exception cref="Exception"></exception>
        [HttpPost]
        [Route("InsertExtraEngineComponentsEntries")]
        [AllowAnonymous]
        public bool InsertExtraEngineComponentsEntries([FromBody] (string installDate, string configChangedDate, string authenticationServiceChangedDate, string workflowServiceChangedDate, string tenantId, string clientIP, string clientName, string installpath, string localConnectionString) structure)
        {
            var result = false;
            try
            {
                result = _installerUtilsService.InsertExtraEngineComponentsEntries(structure.installDate, structure.configChangedDate, structure.authenticationServiceChangedDate, structure.workflowServiceChangedDate, structure.tenantId, structure.clientIP, structure.clientName, structure.installpath, structure.localConnectionString);
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return result;
        }


        //******************EXECUTION_AGENT.INSTALL:*******************************
        /// <summary>
        /// Inserts the new execution agent.
        /// </summary>
        /// <param name="executionAgentInput">The execution agent input.</param>
        /// <returns>System.Int32.</returns>
        /// <exception cref="Exception"></exception>
        [HttpPost]
        [Route("InsertNewExecutionAgent")]
        [AllowAnonymous]
        public int InsertNewExecutionAgent([FromBody] ExecutionAgentInstallerVM executionAgentInput)
        {
            var executionAgentAddress = executionAgentInput.ExecutionAgentAddress;
            var executionAgentName = executionAgentInput.ExecutionAgentName;
            var executionGroupName = executionAgentInput.ExecutionGroupName;
            var localHostname = executionAgentInput.LocalHostname;
            var localIp = executionAgentInput.LocalIp;
            var tenantId = executionAgentInput.TenantId;
            int result = -1;
            try
            {
                result = _installerUtilsService.InsertNewExecutionAgent(executionAgentAddress, executionAgentName, executionGroupName, localHostname, localIp, tenantId);
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return result;
        }


        //******************SERVICE_PORTAL.INSTALL:*******************************
        /// <summary>
        /// Inserts the new web portal.
        /// </summary>
        /// <param name="webPortalInput">The web portal input.</param>
        /// <returns>System.Int32.</returns>
        /// <exception cref="Exception"></exception>
        [HttpPost]
        [Route("InsertNewWebPortal")]
        [AllowAnonymous]
        public int InsertNewWebPortal([FromBody] WebPortalInstallerVM webPortalInput)
        {
            var portalName = webPortalInput.PortalName;
            var portalDescription = webPortalInput.PortalDescription;
            var portalHash = webPortalInput.PortalHash;
            var localAddress = webPortalInput.LocalAddress;
            var portalPort = webPortalInput.PortalPort;
            var portalNetworkShare = webPortalInput.PortalNetworkShare;
            var localProtocol = webPortalInput.LocalProtocol;
            var localMachineName = webPortalInput.LocalMachineName;
            var localIP = webPortalInput.LocalIP;
            var platformGuid = webPortalInput.PlatformGuid;
            var servicePortalAddressForCallback = webPortalInput.ServicePortalAddressForCallback;
            var insertUpdate = webPortalInput.InsertUpdate;
            int result = -1;
            try
            {
                result = _installerUtilsService.InsertNewWebPortal(portalName, portalDescription, portalHash, localAddress, portalPort, portalNetworkShare, localProtocol, localMachineName, localIP, platformGuid, servicePortalAddressForCallback, insertUpdate);
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return result;
        }

        // have separate installer for web-apps (platform services):


        /// <summary>
        /// Inserts the new web apps.
        /// </summary>
        /// <param name="webAppsInput">The web apps input.</param>
        /// <returns>System.Int32.</returns>
        /// <exception cref="Exception"></exception>
        [HttpPost]
        [Route("InsertNewWebApps")]
        [AllowAnonymous]
        public int InsertNewWebApps([FromBody] WebPortalInstallerVM webAppsInput)
        {
            var portalName = webAppsInput.PortalName;
            var portalDescription = webAppsInput.PortalDescription;
            var portalHash = webAppsInput.PortalHash;
            var localAddress = webAppsInput.LocalAddress;
            var portalPort = webAppsInput.PortalPort;
            var localProtocol = webAppsInput.LocalProtocol;
            var localMachineName = webAppsInput.LocalMachineName;
            var localIP = webAppsInput.LocalIP;
            var platformGuid = webAppsInput.PlatformGuid;
            var servicePortalAddressForCallback = webAppsInput.ServicePortalAddressForCallback;
            var insertUpdate = webAppsInput.InsertUpdate;
            int result = -1;
            try
            {
                result = _installerUtilsService.InsertNewWebApps(portalName, portalDescription, portalHash, localAddress, portalPort, localProtocol, localMachineName, localIP, platformGuid, servicePortalAddressForCallback, insertUpdate);
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return result;
        }

        // handle engine components installs/uninstall (extra files):

        /// <summary>
        /// Removes the extra engine components entries.
        /// </summary>
        /// <param name="structure">The structure.</param>
        /// <returns>System.Boolean.</returns>
        /// <exception cref="Exception"></exception>
        [HttpPost]
        [Route("RemoveExtraEngineComponentsEntries")]
        [AllowAnonymous]
        public bool RemoveExtraEngineComponentsEntries([FromBody] (string installDate, string tenantId) structure)
        {
            var result = false;
            try
            {
                result = _installerUtilsService.RemoveExtraEngineComponentsEntries(structure.installDate, structure.tenantId);
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return result;
        }


        //******************EXECUTION_AGENT.UNINSTALL:*******************************
        /// <summary>
        /// Removes the new execution agent.
        /// </summary>
        /// <param name="executionAgentEndpoint">The execution agent endpoint.</param>
        /// <returns>System.Boolean.</returns>
        /// <exception cref="Exception"></exception>
        [HttpPost]
        [Route("RemoveNewExecutionAgent")]
        [AllowAnonymous]
        public bool RemoveNewExecutionAgent([FromBody] string executionAgentEndpoint)
        {
            var result = false;
            try
            {
                result = _installerUtilsService.RemoveNewExecutionAgent(executionAgentEndpoint);
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return result;
        }


        /// <summary>
        /// Removes the new service portal.
        /// </summary>
        /// <param name="structure">The structure.</param>
        /// <returns>System.Boolean.</returns>
        /// <exception cref="Exception"></exception>
        [HttpPost]
        [Route("RemoveNewServicePortal")]
        [AllowAnonymous]
        public bool RemoveNewServicePortal([FromBody] (int tenantId, string localAddress, string portalPort) structure)
        {
            var result = false;
            var tenantId = structure.tenantId;
            var localAddress = structure.localAddress;
            var portalPort = structure.portalPort;
            try
            {
                result = _installerUtilsService.RemoveNewServicePortal(tenantId, localAddress, portalPort);
            }
            catch (Exception ex)
            {

                throw ex;
            }
            return result;
        }


        //******************NEW_INSTALLER_UTILS.LIBRARY:*******************************

        /// <summary>
        /// Gets the centralized repository path.
        /// </summary>
        /// <returns>System.String.</returns>
        /// <exception cref="Exception"></exception>
        [HttpPost]
        [Route("GetCentralizedRepositoryPath")]
        [AllowAnonymous]
        public string GetCentralizedRepositoryPath()
        {
            try
            {
                string result = _installerUtilsService.GetCentralizedRepositoryPath();
                return result;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }


        //******************UPGRADE_LIBRARY:*******************************
        //******************SERVICE_PORTAL:***********************

        // CMP: chk on given/user-entered service portal name to not exist already:

        /// <summary>
        /// CMP_s the name of the service portal exists.
        /// </summary>
        /// <param name="portalParametersForValidation">The portal parameters for validation.</param>
        /// <returns>System.String.</returns>
        /// <exception cref="Exception"></exception>
        [HttpPost]
        [Route("CMP_ServicePortalNameExists")]
        [AllowAnonymous]
        public string CMP_ServicePortalNameExists([FromBody] (string currentSpName, string currentSpEndpoint, string sqlConnectString) portalParametersForValidation)
        {
            try
            {
                string result = _installerUtilsService.CMP_ServicePortalNameExists(portalParametersForValidation);
                return result;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        // CMP: get existing parameters for local machine:

        /// <summary>
        /// CMP_s the get service portal parameters for local machine.
        /// </summary>
        /// <param name="structure">The structure.</param>
        /// <returns>RALVIDOR.Flowster.InstallerUtilsService.ViewModels.WebPortalInstallerVM.</returns>
        /// <exception cref="Exception"></exception>
        [HttpPost]
        [Route("CMP_GetServicePortalParametersForLocalMachine")]
        [AllowAnonymous]
        public WebPortalInstallerVM CMP_GetServicePortalParametersForLocalMachine([FromBody] (string localIP, string localMachineName, string localProtocol) structure)
        {
            try
            {
                WebPortalInstallerVM result = _installerUtilsService.CMP_GetServicePortalParametersForLocalMachine(structure);
                return result;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        //******************EXECUTION_AGENT:**********************:

        /// <summary>
        /// CMP_s the get execution agent parameters for local machine.
        /// </summary>
        /// <param name="structure">The structure.</param>
        /// <returns>RALVIDOR.Flowster.InstallerUtilsService.ViewModels.ExecutionAgentInstallerVM.</returns>
        /// <exception cref="Exception"></exception>
        [HttpPost]
        [Route("CMP_GetExecutionAgentParametersForLocalMachine")]
        [AllowAnonymous]
        public ExecutionAgentInstallerVM CMP_GetExecutionAgentParametersForLocalMachine([FromBody] (string localIP, string localMachineName) structure)
        {
            try
            {
                ExecutionAgentInstallerVM result = _installerUtilsService.CMP_GetExecutionAgentParametersForLocalMachine(structure);
                return result;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }


        // CMP: chk available ExecutionAgents to configure for (if 0, then need to install an EA):

        /// <summary>
        /// CMP_s the check available execution agents.
        /// </summary>
        /// <returns>System.Int32.</returns>
        /// <exception cref="Exception"></exception>
        [HttpPost]
        [Route("CMP_CheckAvailableExecutionAgents")]
        [AllowAnonymous]
        public int CMP_CheckAvailableExecutionAgents()
        {
            try
            {
                return _installerUtilsService.CMP_CheckAvailableExecutionAgents();
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// CMP_s the get execution groups.
        /// </summary>
        /// <returns>List&lt;System.String&gt;.</returns>
        /// <exception cref="Exception"></exception>
        [HttpPost]
        [Route("CMP_GetExecutionGroups")]
        [AllowAnonymous]
        public List<string> CMP_GetExecutionGroups()
        {
            try
            {
                return _installerUtilsService.CMP_GetExecutionGroups();
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }


        // CMP: copy custom css file from (old) previous version of service portal into new service portal: '_PortalTemplates' dir (temp):

        /// <summary>
        /// CMP_s the web portal migrate CSS.
        /// </summary>
        /// <param name="installdir">The installdir.</param>
        /// <returns>System.Int32.</returns>
        /// <exception cref="Exception"></exception>
        [HttpPost]
        [Route("CMP_WebPortal_MigrateCSS")]
        [AllowAnonymous]
        public int CMP_WebPortal_MigrateCSS([FromBody] string installdir)
        {
            try
            {
                return _installerUtilsService.CMP_WebPortal_MigrateCSS(installdir);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }


        // (1-time) service portal upgrades install: remove NOT NULL value in columns: Users_User_ID in *_PortalType table:

        /// <summary>
        /// CMP_s the web portal update portal type remove not null user identifier.
        /// </summary>
        /// <returns>System.Boolean.</returns>
        /// <exception cref="Exception"></exception>
        [HttpPost]
        [Route("CMP_WebPortal_UpdatePortalType_RemoveNotNullUserId")]
        [AllowAnonymous]
        public bool CMP_WebPortal_UpdatePortalType_RemoveNotNullUserId()
        {
            try
            {
                return _installerUtilsService.CMP_WebPortal_UpdatePortalType_RemoveNotNullUserId();
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }


        // (1-time) service portal upgrades install: update css template columns in *_PortalType table:

        /// <summary>
        /// CMP_s the web portal update portal type css template.
        /// </summary>
        /// <returns>System.Boolean.</returns>
        /// <exception cref="Exception"></exception>
        [HttpPost]
        [Route("CMP_WebPortal_UpdatePortalTypeCssTemplate")]
        [AllowAnonymous]
        public bool CMP_WebPortal_UpdatePortalTypeCssTemplate()
        {
            try
            {
                return _installerUtilsService.CMP_WebPortal_UpdatePortalTypeCssTemplate();
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }


        // copy saved CustomTheme custom.css in upgrade-source version portal into a temp state dir to copy after the _PortalTemplate/ dir copy:

        /// <summary>
        /// CMP_s the web portal update custom theme CSS.
        /// </summary>
        /// <returns>System.Boolean.</returns>
        /// <exception cref="Exception"></exception>
        [HttpPost]
        [Route("CMP_WebPortal_UpdateCustomThemeCss")]
        [AllowAnonymous]
        public bool CMP_WebPortal_UpdateCustomThemeCss()
        {
            try
            {
                return _installerUtilsService.CMP_WebPortal_UpdateCustomThemeCss();
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }


        // upgrade install: add Upgrade parms to temporary structure-state (json):

        /// <summary>
        /// CMP_s the upgrade save service portal settings to file.
        /// </summary>
        /// <param name="structure">The structure.</param>
        /// <returns>System.Boolean.</returns>
        /// <exception cref="Exception"></exception>
        [HttpPost]
        [Route("CMP_Upgrade_SaveServicePortalSettingsToFile")]
        [AllowAnonymous]
        public bool CMP_Upgrade_SaveServicePortalSettingsToFile([FromBody] (int upgradeTenantId, string upgradeCompatChoice, string upgradeSourceVersion) structure)
        {
            try
            {
                return _installerUtilsService.CMP_Upgrade_SaveServicePortalSettingsToFile(structure.upgradeTenantId, structure.upgradeCompatChoice, structure.upgradeSourceVersion);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }


        // upgrade install: restore Upgrade parms from file into variables at time of use:

        /// <summary>
        /// CMP_s the upgrade restore service portal settings from file.
        /// </summary>
        /// <param name="structure">The structure.</param>
        /// <returns>System.Boolean.</returns>
        /// <exception cref="Exception"></exception>
        [HttpPost]
        [Route("CMP_Upgrade_RestoreServicePortalSettingsFromFile")]
        [AllowAnonymous]
        public bool CMP_Upgrade_RestoreServicePortalSettingsFromFile([FromBody] (string currentSpName, string currentSpEndpoint) structure)
        {
            try
            {
                return _installerUtilsService.CMP_Upgrade_RestoreServicePortalSettingsFromFile(structure.currentSpName, structure.currentSpEndpoint);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

    }
}
