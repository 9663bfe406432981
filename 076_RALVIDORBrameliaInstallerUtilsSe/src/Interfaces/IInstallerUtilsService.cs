using RALVIDOR.Flowster.InstallerUtilsService.ViewModels;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.InstallerUtilsService.Interfaces
{
    /// <summary>
    /// The installer operations that the REST API's InstallerController exposes anonymously.
    /// </summary>
    public interface IInstallerUtilsService
    {
        string GetPlatformGuid();
        string GetConnectionString();
        int GetTenantIdForTenantName(string tenantName);
        int InsertNewExecutionAgent(string executionAgentEndpoint, string executionAgentName, string executionGroupName, string localHostname, string localIp, int tenantId);
        bool RemoveNewExecutionAgent(string executionAgentEndpoint);
        int InsertNewWebPortal(string portalName, string portalDescription, string portalHash, string localAddress, string portalPort, string portalNetworkShare, string localProtocol, string localMachineName, string localIp, string platformGuid, string webPortalAddressForCAllback, string insertUpdate);
        int InsertNewWebApps(string portalName, string portalDescription, string portalHash, string localAddress, string portalPort, string localProtocol, string localMachineName, string localIp, string platformGuid, string webAppsAddressForCallback, string insertUpdate);
        bool RemoveNewServicePortal(int servicePortalId, string localIp, string localHostname);
        bool InsertExtraEngineComponentsEntries(string extraRestApiPort, string extraCompatibilityPort, string extraLoggingPort, string extraEventPort, string platformGuid, string localIp, string localMachineName, string localProtocol, string localAddress);
        bool RemoveExtraEngineComponentsEntries(string localIp, string localHostname);
        Dictionary<int, string> GetTenantsDictionary();
        List<string> GetLoggingServicesList();
        string GetCentralizedRepositoryPath();
        string CMP_ServicePortalNameExists((string, string, string) portalParametersForValidation);
        WebPortalInstallerVM CMP_GetServicePortalParametersForLocalMachine((string, string, string) structure);
        ExecutionAgentInstallerVM CMP_GetExecutionAgentParametersForLocalMachine((string, string) structure);
        Dictionary<int, string> GetTenantsConnectionStringsAndIds();
        int CMP_WebPortal_MigrateCSS(string installdir);
        bool CMP_WebPortal_UpdatePortalType_RemoveNotNullUserId();
        bool CMP_WebPortal_UpdatePortalTypeCssTemplate();
        bool CMP_WebPortal_UpdateCustomThemeCss();
        int CMP_CheckAvailableExecutionAgents();
        List<string> CMP_GetExecutionGroups();
        bool CMP_Upgrade_SaveServicePortalSettingsToFile(int servicePortalId, string localHostname, string portalType);
        bool CMP_Upgrade_RestoreServicePortalSettingsFromFile(string localHostname, string portalType);
    }
}
