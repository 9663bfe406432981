/*
 * Wraps the FlowsterInstance controller of the REST API for the web layer. Each method builds a
 * relative route, sends one GET, POST, PUT or DELETE through the inherited HttpClientService
 * helpers, and returns the deserialized reply. Every method catches any exception, including an
 * HttpClient timeout, and returns a fallback value instead of throwing. Callers must therefore
 * read failure from the value itself: an empty list, null, false, -1, 0,
 * TenantDatabaseEnum.Exception or an error sentence. The base client's settings are fixed at
 * construction, taken either from the current request or from a supplied AppSettings.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.FlowsterInstances;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Newtonsoft.Json;
using Microsoft.AspNetCore.Http;
using RALVIDOR.Flowster.Web.Services.Extensions;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;

namespace RALVIDOR.Flowster.Web.Services.Services
{
    /// <summary>
    /// Both constructors hand settings to HttpClientService. In the three-argument one, the ??
    /// short-circuits, so the current HttpContext is only read when appSettings is null. That lets
    /// it be built without touching the request when settings are given.
    /// </summary>
    public class InstanceService : HttpClientService, IInstanceService
    {
        /// <summary>
        /// ActivatorUtilitiesConstructor makes ActivatorUtilities choose this two-argument
        /// constructor when it creates the service, not the three-argument overload. Settings are
        /// then always those of the current request's HttpContext.
        /// </summary>
        [Microsoft.Extensions.DependencyInjection.ActivatorUtilitiesConstructor]
        public InstanceService(HttpClient httpClient, Microsoft.AspNetCore.Http.IHttpContextAccessor contextAccessor)
            : base(httpClient, contextAccessor.HttpContext.GetAppSettings())
        {
        }

        /// <summary>
        /// A client for another instance: its own settings (the instance's address and hash) in
        /// place of the session's.
        /// </summary>
        public InstanceService(HttpClient httpClient, Microsoft.AspNetCore.Http.IHttpContextAccessor contextAccessor, RALVIDOR.Flowster.Web.Infrastructure.Models.AppSettings appSettings)
            : base(httpClient, appSettings ?? contextAccessor.HttpContext.GetAppSettings())
        {
        }

        /// <summary>
        /// POSTs with no body and returns the folders with their instances. Whatever PostAsync
        /// returns, including null, is passed through without a fallback; only an exception
        /// produces the empty list. An empty result can therefore mean either no folders or a
        /// failed call.
        /// </summary>
        public async Task<List<CInstanceFolder>> GetFlowsterInstances()
        {
            var route = "api/FlowsterInstance/GetFlowsterInstances";

            try
            {
                var foldersWithInstances = await PostAsync<List<CInstanceFolder>>(route);
                return foldersWithInstances;
            }
            catch (Exception)
            {
                // In case of faliure return an empty list
                return new List<CInstanceFolder>();
            }
        }

        /// <summary>
        /// Same flow as GetFlowsterInstances, but the reply is deserialized as CInstance items
        /// instead of CInstanceFolder groups. It has the same empty-list fallback and the same
        /// pass-through of a null reply.
        /// </summary>
        public async Task<List<CInstance>> GetFlowsterInstancesList()
        {
            var route = "api/FlowsterInstance/GetFlowsterInstancesList";

            try
            {
                var foldersWithInstances = await PostAsync<List<CInstance>>(route);
                return foldersWithInstances;
            }
            catch (Exception)
            {
                // In case of faliure return an empty list
                return new List<CInstance>();
            }
        }

        /// <summary>
        /// The instance and its folder travel together as one Tuple body. The server's int is
        /// returned unchanged, while any exception gives -1, so callers should treat -1 as failure.
        /// </summary>
        public async Task<int> AddFlowsterInstance(Tuple<CInstance, CInstanceFolder> data)
        {
            var route = "api/FlowsterInstance/AddFlowsterInstance";

            try
            {
                var result = await PostAsync<int>(route, data);
                return result;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// The whole CInstance is posted. False stands both for a negative answer from the server
        /// and for a thrown exception, and the caller cannot tell them apart.
        /// </summary>
        public async Task<bool> EditFlowsterInstance(CInstance data)
        {
            var route = "api/FlowsterInstance/EditFlowsterInstance";

            try
            {
                var result = await PostAsync<bool>(route, data);
                return result;
            }
            catch (Exception)
            {
                // In case of faliure return false
                return false;
            }
        }

        /// <summary>
        /// Same convention as EditFlowsterInstance: the full CInstance is posted, not just an
        /// identifier, and false covers both refusal and exception.
        /// </summary>
        public async Task<bool> DeleteFlowsterInstance(CInstance data)
        {
            var route = "api/FlowsterInstance/DeleteFlowsterInstance";

            try
            {
                var result = await PostAsync<bool>(route, data);
                return result;
            }
            catch (Exception)
            {
                // In case of faliure return false
                return false;
            }
        }

        /// <summary>
        /// Folder counterpart of AddFlowsterInstance. The server's int is returned, or -1 after an
        /// exception.
        /// </summary>
        public async Task<int> AddFolderInstance(CInstanceFolder data)
        {
            var route = "api/FlowsterInstance/AddFolderInstance";

            try
            {
                var result = await PostAsync<int>(route, data);
                return result;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// Posts the full CInstanceFolder. False after an exception, the same value as a negative
        /// reply.
        /// </summary>
        public async Task<bool> EditFolderInstance(CInstanceFolder data)
        {
            var route = "api/FlowsterInstance/EditFolderInstance";

            try
            {
                var result = await PostAsync<bool>(route, data);
                return result;
            }
            catch (Exception)
            {
                // In case of faliure return false
                return false;
            }
        }

        /// <summary>
        /// Same body and fallback as EditFolderInstance, against the delete route.
        /// </summary>
        public async Task<bool> DeleteFolderInstance(CInstanceFolder data)
        {
            var route = "api/FlowsterInstance/DeleteFolderInstance";

            try
            {
                var result = await PostAsync<bool>(route,data);
                return result;
            }
            catch (Exception)
            {
                // In case of faliure return false
                return false;
            }
        }

        /// <summary>
        /// Unlike the instance lists, a null reply is coalesced into an empty list. Together with
        /// the catch, this means the caller never receives null from this method.
        /// </summary>
        public async Task<List<TenantDto>> GetTenantDtos()
        {
            string route = "api/FlowsterInstance/Tenants";
            try
            {
                var tenants = await GetAsync<List<TenantDto>>(route);

                return tenants ?? new List<TenantDto>();
            }
            catch
            {
                return new List<TenantDto>();
            }
        }


        /// <summary>
        /// The client hash and the optional provider client id are sent as a Tuple of two strings.
        /// When providerClientId is omitted, its null default is sent as the second item. The
        /// result is non-null on every path, as in GetTenantDtos.
        /// </summary>
        public async Task<List<TenantDto>> LoginBasedTenantDtos(string clientHash, string providerClientId = null)
        {
            string route = "api/FlowsterInstance/LoginBasedTenantDtos";
            try
            {
                var tenants = await PostAsync<List<TenantDto>>(route, new Tuple<string, string>(clientHash, providerClientId));

                return tenants ?? new List<TenantDto>();
            }
            catch
            {
                return new List<TenantDto>();
            }
        }

        /// <summary>
        /// Identical to LoginBasedTenantDtos in body, null coalescing and fallback; only the route
        /// differs.
        /// </summary>
        public async Task<List<TenantDto>> LoginBasedAdminTenantDtos(string clientHash, string providerClientId = null)
        {
            string route = "api/FlowsterInstance/LoginBasedAdminTenantDtos";
            try
            {
                var tenants = await PostAsync<List<TenantDto>>(route, new Tuple<string, string>(clientHash, providerClientId));

                return tenants ?? new List<TenantDto>();
            }
            catch
            {
                return new List<TenantDto>();
            }
        }

        /// <summary>
        /// The interpolated route has no placeholders, so it is effectively a constant. The flow
        /// and the non-null guarantee match GetTenantDtos.
        /// </summary>
        public async Task<List<TenantDto>> GetAllTenants()
        {
            string route = $"api/FlowsterInstance/GetAllTenants";
            try
            {
                var tenants = await GetAsync<List<TenantDto>>(route);

                return tenants ?? new List<TenantDto>();
            }
            catch
            {
                return new List<TenantDto>();
            }
        }

        /// <summary>
        /// Sends the user list and the tenant id as a Tuple&lt;List&lt;User&gt;, int&gt; built by
        /// Tuple.Create. False means either the server declined or an exception was thrown.
        /// </summary>
        public async Task<bool> AddTenantUsersMapping(List<User> usersToAdd, int tenantId)
        {
            var route = "api/FlowsterInstance/AddTenantUsersMapping";

            try
            {
                var data = Tuple.Create(usersToAdd, tenantId);
                var boolResult = await PostAsync<bool>(route, data);
                return boolResult;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Group counterpart of AddTenantUsersMapping, with the same Tuple shape and the same false
        /// fallback.
        /// </summary>
        public async Task<bool> AddTenantGroupsMapping(List<Group> groupsToAdd, int tenantId)
        {
            var route = "api/FlowsterInstance/AddTenantGroupsMapping";

            try
            {
                var data = Tuple.Create(groupsToAdd, tenantId);

                var boolResult = await PostAsync<bool>(route, data);
                return boolResult;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The user id is placed in the URL path and the PUT carries no body. The server's bool is
        /// returned, and false also after an exception.
        /// </summary>
        public async Task<bool> ToggleIsMasterForTenantUser(int userId)
        {
            var route = $"api/FlowsterInstance/ToggleIsMasterForTenantUser/{userId}";

            try
            {
                var boolResult = await PutAsync<bool>(route);
                return boolResult;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Posts a single user with the tenant id as a Tuple. It returns false on exception, like
        /// the mapping methods above.
        /// </summary>
        public async Task<bool> RemoveUserFromTenant(User userToRemove, int tenantId)
        {
            var route = "api/FlowsterInstance/RemoveUserFromTenant";

            try
            {
                var data = Tuple.Create(userToRemove, tenantId);
                var boolResult = await PostAsync<bool>(route, data);
                return boolResult;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Group counterpart of RemoveUserFromTenant, using the same Tuple body and fallback.
        /// </summary>
        public async Task<bool> RemoveGroupFromTenant(Group groupToRemove, int tenantId)
        {
            var route = "api/FlowsterInstance/RemoveGroupFromTenant";

            try
            {
                var data = Tuple.Create(groupToRemove, tenantId);
                var boolResult = await PostAsync<bool>(route, data);
                return boolResult;
            }
            catch (Exception)
            {
                return false;
            }
        }
        
        /// <summary>
        /// The GET result is returned directly, so a null reply is not replaced. Only an exception
        /// yields the empty list.
        /// </summary>
        public async Task<List<Agents>> GetUnassignedAgents()
        {
            var route = "api/FlowsterInstance/GetUnassignedAgents";

            try
            {
                return await GetAsync<List<Agents>>(route);
            }
            catch (Exception)
            {
                return new List<Agents>();
            } 
        }

        /// <summary>
        /// Posts the whole Agents object paired with the tenant id. RemoveTenantAgentMapping, by
        /// contrast, needs only the two ids.
        /// </summary>
        public async Task<bool> AddTenantAgentMapping(Agents agentToMap, int tenantId)
        {
            var route = "api/FlowsterInstance/AddTenantAgentMapping";

            try
            {
                return await PostAsync<bool>(route, Tuple.Create(agentToMap, tenantId));
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Both ids travel as a Tuple&lt;int, int&gt; body rather than in the URL. False after an
        /// exception.
        /// </summary>
        public async Task<bool> RemoveTenantAgentMapping(int agentId, int tenantId)
        {
            var route = "api/FlowsterInstance/RemoveTenantAgentMapping";

            try
            {
                return await PostAsync<bool>(route, Tuple.Create(agentId, tenantId));
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// A null reply passes through unchanged, and only an exception yields an empty list, as in
        /// GetUnassignedAgents.
        /// </summary>
        public async Task<List<string>> GetDataSources()
        {
            var route = "api/FlowsterInstance/GetDataSources";

            try
            {
                var sources = await GetAsync<List<string>>(route);
                return sources;
            }
            catch (Exception)
            {
                return new List<string>();
            }
        }

        /// <summary>
        /// TenantDatabaseEnum.Exception is the local fallback for any thrown error. A caller cannot
        /// distinguish that case from a server reply carrying the same enum value.
        /// </summary>
        public async Task<TenantDatabaseEnum> ValidateNewTenantDatabaseConnection(NewTenantDatabaseConnectionVM newTenant)
        {
            var route = "api/FlowsterInstance/ValidateNewTenantDatabaseConnection";

            try
            {
                return await PostAsync<TenantDatabaseEnum>(route,newTenant);
            }
            catch (Exception)
            {
                return TenantDatabaseEnum.Exception;
            }
        }

        /// <summary>
        /// Posts the same NewTenantDatabaseConnectionVM used by ValidateNewTenantDatabaseConnection
        /// and returns the list of names the server sends back. An exception gives an empty list.
        /// </summary>
        public async Task<List<string>> GetSQLDatabases(NewTenantDatabaseConnectionVM newTenant)
        {
            var route = "api/FlowsterInstance/GetSQLDatabases";

            try
            {
                return await PostAsync<List<string>>(route, newTenant);
            }
            catch (Exception)
            {
                // In case of failure return empty list
                return new List<string>();
            }
        }

        /// <summary>
        /// The LDAP view model is posted as the body. False means either a negative test result or
        /// an exception.
        /// </summary>
        public async Task<bool> TestLdapConnection(LdapConnectionVM ldapConnection)
        {
            var route = "api/FlowsterInstance/TestLDAPConnection";
            try
            {
                return await PostAsync<bool>(route, ldapConnection);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The (NewTenantDatabaseVM, int?) argument is a ValueTuple posted as one body, and its
        /// second element may be null. Failures map to TenantDatabaseEnum.Exception, as in the
        /// validation call.
        /// </summary>
        public async Task<TenantDatabaseEnum> AddNewTenant((NewTenantDatabaseVM, int?) data)
        {
            var route = "api/FlowsterInstance/AddNewTenant";

            try
            {
                return await PostAsync<TenantDatabaseEnum>(route,data);
            }
            catch (Exception)
            {
                return TenantDatabaseEnum.Exception;
            }
        }

        /// <summary>
        /// The tenant id goes in the query string of a DELETE request, not in a body. Any exception
        /// becomes TenantDatabaseEnum.Exception.
        /// </summary>
        public async Task<TenantDatabaseEnum> DeleteTenant(int tenantId)
        {
            var route = $"api/FlowsterInstance/DeleteTenant?tenantId={tenantId}";

            try
            {
                return await DeleteAsync<TenantDatabaseEnum>(route);
            }
            catch (Exception)
            {
                return TenantDatabaseEnum.Exception;
            }
        }

        /// <summary>
        /// On success the server's string is returned, and on failure a sentence is built from the
        /// exception's Message. Both are plain strings, so callers cannot tell them apart by type.
        /// For example, a timeout yields the fixed prefix followed by that exception's message.
        /// </summary>
        public async Task<string> InformationSaveChanges(TenantDto tenantDto)
        {
            var route = "api/FlowsterInstance/InformationSaveChanges";

            try
            {
                var result = await PostAsync<string>(route, tenantDto);
                return result;
            }
            catch (Exception ex)
            {
                return "Failed to save tenant information changes because " + ex.Message;
            }
        }

        /// <summary>
        /// Same string-result convention as InformationSaveChanges: either the server's text or a
        /// prefixed exception message.
        /// </summary>
        public async Task<string> TestTenantDbConnection(TenantDto tenantDto)
        {
            var route = "api/FlowsterInstance/TestTenantDbConnection";

            try
            {
                var result = await PostAsync<string>(route, tenantDto);
                return result;
            }
            catch (Exception ex)
            {
                return "Failed to check tenant connection because " + ex.Message;
            }
        }

        /// <summary>
        /// Same string-result convention as InformationSaveChanges, with its own prefix for the
        /// failure sentence.
        /// </summary>
        public async Task<string> ApplyCentralStoragePath(TenantDto tenantDto)
        {
            var route = "api/FlowsterInstance/ApplyCentralStoragePath";

            try
            {
                var result = await PostAsync<string>(route, tenantDto);
                return result;
            }
            catch (Exception ex)
            {
                return "Failed to save the new Central Storage Path because " + ex.Message;
            }
        }

        #region Flowster Register 

        /// <summary>
        /// The element names of this eight-element ValueTuple exist only at compile time. At run
        /// time the eighth element, ServerType, sits in the nested Rest field, which is the shape
        /// any reflection-based serializer sees.
        /// </summary>
        public async Task<string> InsertRuntimeBinding((int TenantId, string Name, string Description, string HostName, string IpAddress, string Port, string LicenseKey, int ServerType) data)
        {
            var route = "api/FlowsterInstance/InsertRuntimeBinding";

            try
            {
                return await PostAsync<string>(route, data);
                
            }
            catch (System.Exception ex)
            {
                return "Failed to insert agent " + ex.Message;
            }
        }

        /// <summary>
        /// The binding is identified by license key and tenant id in a two-element ValueTuple. An
        /// exception becomes a prefixed message string, as in InsertRuntimeBinding.
        /// </summary>
        public async Task<string> RemoveRuntimeBinding((string LicenseKey, int TenantId) data)
        {
            var route = "api/FlowsterInstance/RemoveRuntimeBinding";
            try
            {
                return await PostAsync<string>(route, data);
            }
            catch (System.Exception ex)
            {
                return "Failed to remove agent " + ex.Message;
            }
        }

        #endregion


        /// <summary>
        /// The id is placed in the URL path. Null after any exception, so a null result may mean
        /// either no such instance or a failed call.
        /// </summary>
        public async Task<CInstance> GetFlowsterInstance(int id)
        {
            var route = $"api/FlowsterInstance/GetFlowsterInstance/{id}";

            try
            {
                var data = await GetAsync<CInstance>(route);
                return data;
            }
            catch
            {
                // In case of failure return null
                return null;
            }
        }

        /// <summary>
        /// The tenant id is placed in the path. The name string is returned as received, or null
        /// after an exception.
        /// </summary>
        public async Task<string> GetTenantNameById(int tenantId)
        {
            var route = $"api/FlowsterInstance/GetTenantNameById/{tenantId}";

            try
            {
                var name = await GetAsync<string>(route);
                return name;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// The name is appended to the route by plain concatenation. The reply is read as a string,
        /// not an int, and is null after an exception.
        /// </summary>
        public async Task<string> GetTenantIdByName(string name)
        {
            var route = $"api/FlowsterInstance/GetTenantIdByName/" + name;

            try
            {
                var data = await GetAsync<string>(route);
                return data;
            }
            catch
            {
                return null;
            }
        }

        #region Stagings

        /// <summary>
        /// The parent name is posted as the request body rather than in the URL, and the default
        /// value is still posted when no argument is given. An exception gives an empty list.
        /// </summary>
        public async Task<List<WorkflowCategoryDto>> GetCategories(string parentName = "")
        {
            var route = $"api/FlowsterInstance/GetStagingDestinationCategories";

            try
            {
                var data = await PostAsync<List<WorkflowCategoryDto>>(route, parentName);
                return data;
            }
            catch
            {
                return new List<WorkflowCategoryDto>();
            }
        }

        /// <summary>
        /// The category name is sent as the POST body. Null after an exception, which looks the
        /// same as a null reply.
        /// </summary>
        public async Task<WorkflowCategoryDto> GetStagingCategoryByName(string categoryName)
        {
            var route = $"api/FlowsterInstance/GetStagingCategoryByName";
            try
            {
                var cat = await PostAsync<WorkflowCategoryDto>(route, categoryName);
                return cat;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Uses the GetStagingCategoryById route, with the id in the path. Null after an exception.
        /// </summary>
        public async Task<WorkflowCategoryDto> GetWorkflowCategoryById(int categoryId)
        {
            var route = $"api/FlowsterInstance/GetStagingCategoryById/{categoryId}";

            try
            {
                var cat = await GetAsync<WorkflowCategoryDto>(route);
                return cat;
            }
            catch
            {
                return null;
            }
        }

        #endregion Stagings End

        #region Master Values
        /// <summary>
        /// Posts the whole names list in one request and returns whatever matches the server sends
        /// back. A null reply passes through, and only an exception yields the empty list. The
        /// three methods below follow the same pattern with their own result types.
        /// </summary>
        public async Task<List<WfSnippetDto>> GetMatchingWorkflowSnippets(List<string> names)
        {
            var route = $"api/FlowsterInstance/CheckMatchingWorkflowSnippets";

            try
            {
                var data = await PostAsync<List<WfSnippetDto>>(route, names);
                return data;
            }
            catch
            {
                // In case of failure return empty list
                return new List<WfSnippetDto>();
            }
        }

        public async Task<List<CVariableDto>> GetMatchingGlobalVariables(List<string> names)
        {
            var route = $"api/FlowsterInstance/CheckMatchingGlobalVariables";

            try
            {
                var data = await PostAsync<List<CVariableDto>>(route, names);
                return data;
            }
            catch
            {
                // In case of failure return empty list
                return new List<CVariableDto>();
            }
        }

        public async Task<List<VariableAttributeDto>> GetMatchingGVAttributes(List<string> names)
        {
            var route = $"api/FlowsterInstance/GetMatchingGVAttributes";
            try
            {
                var data = await PostAsync<List<VariableAttributeDto>>(route, names);
                return data;
            }
            catch
            {
                // In case of failure return empty list
                return new List<VariableAttributeDto>();
            }
        }

        public async Task<List<CScriptVersionDto>> GetMatchingScripts(List<string> names)
        {
            var route = $"api/FlowsterInstance/CheckMatchingWorkflowScripts";

            try
            {
                var data = await PostAsync<List<CScriptVersionDto>>(route, names);
                return data;
            }
            catch
            {
                // In case of failure return empty list
                return new List<CScriptVersionDto>();
            }
        }

        /// <summary>
        /// The id is appended to the path via ToString(). This method uses GET, unlike the
        /// name-based matching methods, which POST a list.
        /// </summary>
        public async Task<List<CVariableDto>> GetTimestampGlobalVariablesById(int id)
        {
            var route = $"api/FlowsterInstance/GetTimestampGlobalVariablesById/" + id.ToString();

            try
            {
                var data = await GetAsync<List<CVariableDto>>(route);
                return data;
            }
            catch
            {
                // In case of failure return empty list
                return new List<CVariableDto>();
            }
        }
        #endregion Master Values End

        #region Workflow

        /// <summary>
        /// POSTs with a null body. False after an exception, the same value as a negative server
        /// answer.
        /// </summary>
        public async Task<bool> CheckWorkflowLimit()
        {
            var route = $"api/FlowsterInstance/CheckWorkflowLimit";
            try
            {
                var result = await PostAsync<bool>(route, null);
                return result;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// Returns the server's int, or -1 after an exception, so -1 must be treated as failure.
        /// </summary>
        public async Task<int> CreateWorkflow(WorkflowTimestampDto timestamp)
        {
            var route = $"api/FlowsterInstance/CreateWorkflow";

            try
            {
                var result = await PostAsync<int>(route, timestamp);
                return result;
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// PUT with the timestamp id in the path and no body. False after an exception.
        /// </summary>
        public async Task<bool> LoadProfileForWorkflow(int timestampId)
        {
            var route = $"api/FlowsterInstance/LoadProfileForWorkflow/{timestampId}";

            try
            {
                var result = await PutAsync<bool>(route);
                return result;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Posts the profile DTO. False covers both refusal and exception.
        /// </summary>
        public async Task<bool> SaveProfile(WorkflowProfileDto profile)
        {
            var route = $"api/FlowsterInstance/SaveProfile";

            try
            {
                var result = await PostAsync<bool>(route, profile);
                return result;
            }
            catch
            {
                return false;
            }
        }

        #endregion

        #region Global Variables

        public async Task<bool> AddGlobalVariableFolder(CFolderDto folder)
        {
            var route = $"api/FlowsterInstance/AddGlobalVariableFolder";

            try
            {
                var result = await PostAsync<bool>(route, folder);
                return true;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// Posts the edited variable. False after an exception, the same as a negative answer.
        /// </summary>
        public async Task<bool> EditGlobalVariable(CVariableDto variable)
        {
            var route = $"api/FlowsterInstance/EditGlobalVariable";

            try
            {
                var result = await PostAsync<bool>(route, variable);
                return result;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The KeyValuePair bundles the variable with a list of ints, and both go in one POST body.
        /// </summary>
        public async Task<bool> AddGlobalVariable(KeyValuePair<CVariableDto, List<int>> variable)
        {
            var route = $"api/FlowsterInstance/AddGlobalVariable";
            try
            {
                var result = await PostAsync<bool>(route, variable);
                return result;
            }
            catch
            {
                return false;
            }
        }

        #endregion

        #region Staging Admin Panel

        /// <summary>
        /// PUT with the timestamp id in the path and no body. False after an exception.
        /// </summary>
        public async Task<bool> MakeTimestampActive(int timestampId)
        {
            var route = $"api/FlowsterInstance/MakeTimestampActive/{timestampId}";

            try
            {
                var result = await PutAsync<bool>(route);
                return result;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The ids list is posted as the body. False after an exception.
        /// </summary>
        public async Task<bool> RepairBrokenLinksToSnippets(List<int> ids)
        {
            var route = $"api/FlowsterInstance/RepairBrokenLinksToSnippets";

            try
            {
                var result = await PostAsync<bool>(route, ids);
                return result;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// POSTs with a null body and returns the server's bool, or false after an exception.
        /// </summary>
        public async Task<bool> CreateCacheForUsers()
        {
            var route = $"api/FlowsterInstance/CreateCacheForUsers";

            try
            {
                var result = await PostAsync<bool>(route, null);
                return result;
            }
            catch
            {
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Returns 0 after an exception, so a zero limit from the server and a failed call look the
        /// same. GetTenantsLimit and GetExecutionAgentsLimit below share this convention.
        /// </summary>
        public async Task<int> GetWorkflowLimit()
        {
            var route = $"api/FlowsterInstance/GetWorkflowLimit";

            try
            {
                var result = await PostAsync<int>(route, null);
                return result;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Same null-body POST and 0 fallback as GetWorkflowLimit.
        /// </summary>
        public async Task<int> GetTenantsLimit()
        {
            var route = $"api/FlowsterInstance/GetTenantsLimit";

            try
            {
                var result = await PostAsync<int>(route, null);
                return result;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Same null-body POST and 0 fallback as GetWorkflowLimit.
        /// </summary>
        public async Task<int> GetExecutionAgentsLimit()
        {
            var route = $"api/FlowsterInstance/GetExecutionAgentsLimit";

            try
            {
                var result = await PostAsync<int>(route, null);
                return result;
            }
            catch
            {
                return 0;
            }
        }


        /// <summary>
        /// GET with the id in the path. Null after an exception.
        /// </summary>
        public async Task<ScheduledWfForStaging> GetScheduledWf(int scheduledWfId)
        {
            var route = $"api/FlowsterInstance/GetScheduledWf/{scheduledWfId}";

            try
            {
                var result = await GetAsync<ScheduledWfForStaging>(route);
                return result;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns only the server's success flag. SaveScheduledWorkflow posts the same
        /// ScheduledWfForStaging type but returns an int.
        /// </summary>
        public async Task<bool> AddScheduledWf(ScheduledWfForStaging scheduledWfDetails)
        {
            var route = "api/FlowsterInstance/AddScheduledWf";
            try
            {
                var result = await PostAsync<bool>(route, scheduledWfDetails);
                return result;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The int the server returns is passed back, or -1 after an exception.
        /// </summary>
        public async Task<int> SaveScheduledWorkflow(ScheduledWfForStaging scheduledWfDetails)
        {
            var route = "api/FlowsterInstance/SaveScheduledWorkflow";

            try
            {
                var scheduledWfId = await PostAsync<int>(route, scheduledWfDetails);

                return scheduledWfId;
            }
            catch
            {
                return -1;
            }
        }


        /// <summary>
        /// The timestamp id goes in the path and the reporting parameters in the body. The returned
        /// int is -1 after an exception.
        /// </summary>
        public async Task<int> SaveLoggingView(int timestampId, List<ReportingParameter> reportingParameters)
        {
            var route = $"api/FlowsterInstance/SaveLoggingView/{timestampId}";

            try
            {
                var loggingViewId = await PostAsync<int>(route, reportingParameters);

                return loggingViewId;
            }
            catch
            {
                return -1;
            }
        }
    }
}
