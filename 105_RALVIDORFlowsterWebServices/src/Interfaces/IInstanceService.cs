using RALVIDOR.Flowster.DAL.TenantLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.FlowsterInstances;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using Microsoft.AspNetCore.Http;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.Web.Services.Interfaces
{
    /// <summary>
    /// Contract for tenants, runtime instances, agents and workflow staging. Every member returns a
    /// Task.
    /// </summary>
    public interface IInstanceService
    {
        /// <summary>
        /// Returns instances grouped into folders; GetFlowsterInstancesList returns the flat list
        /// of instances instead.
        /// </summary>
        Task<List<CInstanceFolder>> GetFlowsterInstances();
        Task<List<CInstance>> GetFlowsterInstancesList();
        /// <summary>
        /// Item1 is the instance to add and Item2 its folder. The result is an int, not a success
        /// flag.
        /// </summary>
        Task<int> AddFlowsterInstance(Tuple<CInstance, CInstanceFolder> data);
        Task<bool> EditFlowsterInstance(CInstance data);
        Task<bool> DeleteFlowsterInstance(CInstance data);
        Task<int> AddFolderInstance(CInstanceFolder data);
        Task<bool> EditFolderInstance(CInstanceFolder data);
        Task<bool> DeleteFolderInstance(CInstanceFolder data);
        Task<List<TenantDto>> GetTenantDtos();
        /// <summary>
        /// Both Add mappings take a whole list for one tenant, while the Remove calls take a single
        /// user or group.
        /// </summary>
        Task<bool> AddTenantUsersMapping(List<User> usersToAdd, int tenantId);
        Task<bool> AddTenantGroupsMapping(List<Group> groupsToAdd, int tenantId);
        Task<bool> RemoveUserFromTenant(User userToRemove, int tenantId);
        Task<bool> RemoveGroupFromTenant(Group groupToRemove, int tenantId);
        /// <summary>
        /// providerClientId defaults to null, so callers with only a client hash can omit it.
        /// </summary>
        Task<List<TenantDto>> LoginBasedTenantDtos(string clientHash, string providerClientId = null);
        /// <summary>
        /// Takes the same parameters as LoginBasedTenantDtos, with providerClientId also defaulting
        /// to null.
        /// </summary>
        Task<List<TenantDto>> LoginBasedAdminTenantDtos(string clientHash, string providerClientId = null);

        Task<List<Agents>> GetUnassignedAgents();
        Task<bool> AddTenantAgentMapping(Agents agentToMap, int tenantId);
        /// <summary>
        /// Removes by agent id, whereas AddTenantAgentMapping takes a whole Agents object.
        /// </summary>
        Task<bool> RemoveTenantAgentMapping(int agentId, int tenantId);
        /// <summary>
        /// Gets the available data sources.
        /// </summary>
        Task<List<string>> GetDataSources();
        /// <summary>
        /// Method for validating if newly added Tenant Options are valid e.g.New Database can be connected
        /// </summary>
        Task<TenantDatabaseEnum> ValidateNewTenantDatabaseConnection(NewTenantDatabaseConnectionVM newTenant);
        /// <summary>
        /// Uses the same connection view model as ValidateNewTenantDatabaseConnection.
        /// </summary>
        Task<List<string>> GetSQLDatabases(NewTenantDatabaseConnectionVM newTenant);
        Task<bool> TestLdapConnection(LdapConnectionVM ldapConnection);

        /// <summary>
        /// Adds New Tenant method - Validates Inputs And Adds if all Criteria is valid
        /// </summary>
        Task<TenantDatabaseEnum> AddNewTenant((NewTenantDatabaseVM, int?) data);

        /// <summary>
        /// Reports its outcome as a TenantDatabaseEnum, the same result type AddNewTenant uses,
        /// rather than a bool.
        /// </summary>
        Task<TenantDatabaseEnum> DeleteTenant(int tenantId);

        /// <summary>
        /// This and the next two members take a whole TenantDto and return a string rather than a
        /// success flag.
        /// </summary>
        Task<string> TestTenantDbConnection(TenantDto tenantDto);

        Task<string> InformationSaveChanges(TenantDto tenantDto);

        Task<string> ApplyCentralStoragePath(TenantDto tenantDto);

        Task<CInstance> GetFlowsterInstance(int id);

        /// <summary>
        /// Get the name of the tenant by its Id
        /// </summary>
        Task<string> GetTenantNameById(int tenantId);

        /// <summary>
        /// Get the id of the tenant by its name
        /// </summary>
        Task<string> GetTenantIdByName(string name);

        /// <summary>
        /// Insert binding to the Flowster Application Runtimes
        /// </summary>
        Task<string> InsertRuntimeBinding((int TenantId, string Name, string Description, string HostName, string IpAddress, string Port, string LicenseKey, int ServerType) data);

        /// <summary>
        /// Remove runtime binding from FlowsterApplicationRuntimes
        /// </summary>
        Task<string> RemoveRuntimeBinding((string LicenseKey, int TenantId) data);

        /// <summary>
        /// Returns Workflow Categories used for staging upload
        /// </summary>
        Task<List<WorkflowCategoryDto>> GetCategories(string parentName = "");

        /// <summary>
        /// Gets global variables to be used when populating the dropdown lists.
        /// </summary>
        Task<List<CVariableDto>> GetMatchingGlobalVariables(List<string> names);

        /// <summary>
        /// Gets global variable attributes to be used when populating the dropdown lists.
        /// </summary>
        Task<List<VariableAttributeDto>> GetMatchingGVAttributes(List<string> names);

        /// <summary>
        /// Gets workflow snippets to be used when populating the dropdown lists.
        /// </summary>
        Task<List<WfSnippetDto>> GetMatchingWorkflowSnippets(List<string> names);

        /// <summary>
        /// Gets scripts to be used when populating the dropdown lists.
        /// </summary>
        Task<List<CScriptVersionDto>> GetMatchingScripts(List<string> names);

        /// <summary>
        /// Gets the timestamp global variable by id.
        /// </summary>
        Task<List<CVariableDto>> GetTimestampGlobalVariablesById(int id);

        /// <summary>
        /// Checks if creating an additional workflow will exceed the workflow limit.
        /// </summary>
        Task<bool> CheckWorkflowLimit();

        /// <summary>
        /// Get limit for workflows.
        /// </summary>
        Task<int> GetWorkflowLimit();

        /// <summary>
        /// Get limit for tenants.
        /// </summary>
        Task<int> GetTenantsLimit();

        /// <summary>
        /// Creates a workflow timestamp and returns the timestamp ID.
        /// </summary>
        Task<int> CreateWorkflow(WorkflowTimestampDto timestamp);

        /// <summary>
        /// Loads the profile for the selected workflow.
        /// </summary>
        Task<bool> LoadProfileForWorkflow(int timestampId);

        /// <summary>
        /// Saves the profile for the selected workflow.
        /// </summary>
        Task<bool> SaveProfile(WorkflowProfileDto profile);

        /// <summary>
        /// Adds a global variables folder.
        /// </summary>
        Task<bool> AddGlobalVariableFolder(CFolderDto folder);

        /// <summary>
        /// Edit a global variable with the given id.
        /// </summary>
        Task<bool> EditGlobalVariable(CVariableDto variable);

        /// <summary>
        /// Adds a global variable to the selected folder with group permissions.
        /// </summary>
        Task<bool> AddGlobalVariable(KeyValuePair<CVariableDto, List<int>> variable);

        /// <summary>
        /// Tries to publish the timestamp
        /// </summary>
        Task<bool> MakeTimestampActive(int timestampId);

        /// <summary>
        /// Repairs broken links for workflow snippets.
        /// </summary>
        Task<bool> RepairBrokenLinksToSnippets(List<int> ids);
        /// <summary>
        /// Takes no arguments.
        /// </summary>
        Task<bool> CreateCacheForUsers();
        Task<int> GetExecutionAgentsLimit();
        Task<ScheduledWfForStaging> GetScheduledWf(int scheduledWfId);
        /// <summary>
        /// AddScheduledWf returns a bool while SaveScheduledWorkflow returns an int, though both
        /// take a ScheduledWfForStaging.
        /// </summary>
        Task<bool> AddScheduledWf(ScheduledWfForStaging scheduledWfDetails);
        Task<int> SaveScheduledWorkflow(ScheduledWfForStaging scheduledWfDetails);
        /// <summary>
        /// Returns the same type as GetTenantDtos.
        /// </summary>
        Task<List<TenantDto>> GetAllTenants();
        Task<WorkflowCategoryDto> GetWorkflowCategoryById(int categoryId);
        Task<WorkflowCategoryDto> GetStagingCategoryByName(string categoryName);
        /// <summary>
        /// Takes only a user id, so the caller never supplies the flag's new value.
        /// </summary>
        Task<bool> ToggleIsMasterForTenantUser(int userId);
        /// <summary>
        /// Takes the whole list of reporting parameters for one timestamp and returns an int.
        /// </summary>
        Task<int> SaveLoggingView(int timestampId, List<ReportingParameter> reportingParameters);
    }
}
