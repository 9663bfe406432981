/*
 * Calls the Tasks, FlowsterInstance and Settings REST endpoints for clients, settings, agents,
 * workflow categories, timestamps, votes, runtimes and durable instances, using the GetAsync,
 * PostAsync, PutAsync and DeleteAsync helpers inherited from HttpClientService. Each method builds
 * a relative route, putting keys into path segments, a query string or a view-model body, then
 * awaits one helper call and hands back the deserialized result. Exceptions never reach the
 * caller: each one becomes a fixed fallback value (false, -1, an empty list, an empty DTO or
 * null). Many handlers print the exception message to the console, while the Settings, runtime and
 * several later category and timestamp methods discard it silently. MoveCategory is the only
 * method with a follow-up step, calling CreateCacheForUsers after its post.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Classes;
using RALVIDOR.Flowster.RestApi.Infrastructure.Helpers;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ExecutionController;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using Agent = RALVIDOR.Flowster.RestApi.Infrastructure.Classes.Agent;
using AgentSetting = RALVIDOR.Flowster.RestApi.Infrastructure.Classes.AgentSetting;

namespace RALVIDOR.Flowster.Web.Services.Services
{
    public partial class TasksService : HttpClientService, ITasksService
    {
        /// <summary>
        /// The workflow GUID is placed in the path as given, so "abc" produces
        /// "api/Tasks/GetAllDurableInstances/abc".
        /// </summary>
        public async Task<List<SystemInstancesTable>> GetAllDurableInstances(string wfGuid)
        {
            var route = $"api/Tasks/GetAllDurableInstances/{wfGuid}";
            // This pre-seeded empty list is what the caller gets when the GET throws, so the
            // failure path can be enumerated without a null check.
            var response = new List<SystemInstancesTable>();

            try
            {
                response = await GetAsync<List<SystemInstancesTable>>(route);
            }
            catch (Exception ex)
            {
                // Only the message is written out; the stack trace is dropped, and the caller
                // receives an ordinary empty list with no sign of the error.
                Console.WriteLine(ex.Message);
            }

            return response;
        }


        /// <summary>
        /// The GUID, numeric id and group child id all travel together in a WorkflowInstanceVM body
        /// rather than in the route.
        /// </summary>
        public async Task<bool> ResumeWorkflowInstance(string wfGuid, int wfId, int idGroupChild)
        {
            var route = $"api/Tasks/ResumeWorkflowInstance";
            var body = new WorkflowInstanceVM
            {
                WfGuid = wfGuid,
                WfId = wfId,
                IdGroupChild = idGroupChild
            };

            // False stands both for the server's negative answer and for a request that threw, so
            // callers cannot tell the two apart from the return value.
            var response = false;
            try
            {
                response = await PostAsync<bool>(route, body);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }

        /// <summary>
        /// Returns runtime groups as id and name pairs; an empty list signals failure.
        /// </summary>
        public async Task<List<KeyValuePair<int, string>>> GetRuntimeGroupsPair()
        {
            var route = $"api/Tasks/GetRuntimeGroupsPair";

            var response = new List<KeyValuePair<int, string>>();
            try
            {
                response = await GetAsync<List<KeyValuePair<int, string>>>(route);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }

        /// <summary>
        /// includeGroupUsers is passed as GetAsync's third argument, with null as the second, so
        /// how the flag reaches the server is decided by that helper; it defaults to false.
        /// </summary>
        public async Task<List<Client>> GetClientsData(bool includeGroupUsers = false)
        {
            var route = $"api/Tasks/GetClientsData";
            var response = new List<Client>();

            try
            {
                response = await GetAsync<List<Client>>(route, null, includeGroupUsers);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }

        /// <summary>
        /// Returns whatever int the server answers with; -1 is the value used when the post throws,
        /// so callers should check for -1 before treating the result as a key.
        /// </summary>
        public async Task<int> InsertNewClient(ClientInfoVM clientInfo)
        {
            var route = $"api/Tasks/InsertNewClient";

            var response = -1;

            try
            {
                response = await PostAsync<int>(route, clientInfo);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }

        /// <summary>
        /// The name is interpolated straight into the query string, so "Acme" gives
        /// "api/Tasks/DeleteClient?clientName=Acme".
        /// </summary>
        public async Task<bool> DeleteClient(string clientName)
        {
            var route = $"api/Tasks/DeleteClient?clientName={clientName}";

            var response = false;
            try
            {
                response = await DeleteAsync<bool>(route);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }

        /// <summary>
        /// The whole SettingInfoVM is the post body; false comes back on failure.
        /// </summary>
        public async Task<bool> InsertNewSetting(SettingInfoVM settingInfo)
        {
            var route = $"api/Tasks/InsertNewSetting";

            var response = false;
            try
            {
                response = await PostAsync<bool>(route, settingInfo);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }

        /// <summary>
        /// Both keys travel in the query string: clientId 4 and settingName "Timeout" give
        /// "api/Tasks/DeleteSetting?clientId=4&amp;settingName=Timeout".
        /// </summary>
        public async Task<bool> DeleteSetting(int clientId, string settingName)
        {
            var route = $"api/Tasks/DeleteSetting?clientId={clientId}&settingName={settingName}";

            var response = false;
            try
            {
                response = await DeleteAsync<bool>(route);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }

        /// <summary>
        /// Posts the same ClientInfoVM type that InsertNewClient uses, but the answer here is a
        /// bool rather than an int.
        /// </summary>
        public async Task<bool> UpdateClient(ClientInfoVM clientInfo)
        {
            var route = $"api/Tasks/UpdateClient";

            var response = false;
            try
            {
                response = await PostAsync<bool>(route, clientInfo);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }



        /// <summary>
        /// Updates take an UpdateSettingVM, a different body type from the SettingInfoVM used for
        /// inserts.
        /// </summary>
        public async Task<bool> UpdateSetting(UpdateSettingVM settingInfo)
        {
            var route = $"api/Tasks/UpdateSetting";

            var response = false;
            try
            {
                response = await PostAsync<bool>(route, settingInfo);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }


        /// <summary>
        /// AgentSetting is the Infrastructure.Classes type selected by the alias at the top, not
        /// any same-named type from the other imported namespaces.
        /// </summary>
        public async Task<bool> InsertAgentSetting(AgentSetting setting)
        {
            var route = $"api/Tasks/InsertAgentSetting";

            var response = false;
            try
            {
                response = await PostAsync<bool>(route, setting);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }

        /// <summary>
        /// Deletion goes through POST with the full setting object as the body, not through
        /// DeleteAsync with route keys as DeleteClient does.
        /// </summary>
        public async Task<bool> DeleteAgentSetting(AgentSetting setting)
        {
            var route = $"api/Tasks/DeleteAgentSetting";

            var response = false;
            try
            {
                response = await PostAsync<bool>(route, setting);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }

        /// <summary>
        /// Issues a GET on a fixed route and returns the int from the server, or -1 when the call
        /// throws.
        /// </summary>
        public async Task<int> GetAgentIdForName(string name)
        {
            var route = $"api/Tasks/GetAgentIdForName";

            var response = -1;
            try
            {
                response = await GetAsync<int>(route);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }

        /// <summary>
        /// Agent resolves through the alias to Infrastructure.Classes.Agent, and the whole object
        /// is posted.
        /// </summary>
        public async Task<bool> UpdateAgent(Agent agent)
        {
            var route = $"api/Tasks/UpdateAgent";

            var response = false;
            try
            {
                response = await PostAsync<bool>(route, agent);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }

        /// <summary>
        /// Posts an AgentSettingInfoVM; false on failure.
        /// </summary>
        public async Task<bool> UpdateAgentSetting(AgentSettingInfoVM agentSetting)
        {
            var route = $"api/Tasks/UpdateAgentSetting";

            var response = false;
            try
            {
                response = await PostAsync<bool>(route, agentSetting);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }

        /// <summary>
        /// Like InsertNewClient, this returns the server's int, with -1 as the failure value.
        /// </summary>
        public async Task<int> InsertAgent(AgentInfoVM agentInfo)
        {
            var route = $"api/Tasks/InsertAgent";

            var response = -1;

            try
            {
                response = await PostAsync<int>(route, agentInfo);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }

        /// <summary>
        /// Both ids go into a query string after a trailing slash: agentId 3 and clientId 9 give
        /// "api/Tasks/DeleteAgent/?agentId=3&amp;clientId=9".
        /// </summary>
        public async Task<bool> DeleteAgent(int agentId, int clientId)
        {
            var route = $"api/Tasks/DeleteAgent/?agentId={agentId}&clientId={clientId}";

            var response = false;
            try
            {
                response = await DeleteAsync<bool>(route);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }

        /// <summary>
        /// Sends the full client configuration in one post; false on failure.
        /// </summary>
        public async Task<bool> SaveClientConfiguration(ClientConfigurationVM configuration)
        {
            var route = $"api/Tasks/SaveClientConfiguration";

            var response = false;
            try
            {
                response = await PostAsync<bool>(route, configuration);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }

        /// <summary>
        /// Wraps the client id and both lists into a ClientRightsVM before posting.
        /// </summary>
        public async Task<bool> UpdateClientRights(int clientId, List<GroupUserBaseDto> users, List<GroupUserBaseDto> groups)
        {
            var route = $"api/Tasks/UpdateClientRights";

            var response = false;
            try
            {
                // The view model is built inside the try block, so an exception from the casts
                // below also ends as a false return.
                var clientRights = new ClientRightsVM();
                clientRights.ClientId = clientId;
                // Cast checks each element at run time. An element that is not a GroupChildDto
                // raises InvalidCastException, and a null list raises ArgumentNullException; both
                // are caught below.
                clientRights.Users = users.Cast<GroupChildDto>().ToList();
                // The same rule applies to groups with GroupContainerDto. Because Cast is
                // deferred, a bad element only fails when ToList enumerates it.
                clientRights.Groups = groups.Cast<GroupContainerDto>().ToList();

                response = await PostAsync<bool>(route, clientRights);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }

        /// <summary>
        /// From here on, the methods return from inside the try block, and the fallback after the
        /// catch is only built when the call threw.
        /// </summary>
        public async Task<List<WorkflowDisplayNameDto>> GetDisplayNamesForCategory(int categoryId)
        {
            var route = $"api/Tasks/GetDisplayNamesForCategory/{categoryId}";

            try
            {
                var response = await GetAsync<List<WorkflowDisplayNameDto>>(route);
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return new List<WorkflowDisplayNameDto>();
        }

        /// <summary>
        /// Lists every info element of a category by id in the path; the overload below narrows the
        /// same data to one user through a POST.
        /// </summary>
        public async Task<List<WorkflowInfoElementDto>> GetInfoElementsForCategory(int categoryId)
        {
            var route = $"api/Tasks/GetInfoElementsForCategory/{categoryId}";

            try
            {
                var response = await GetAsync<List<WorkflowInfoElementDto>>(route);
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return new List<WorkflowInfoElementDto>();
        }

        /// <summary>
        /// The identifier is stored in the Username field of the CategoryUserVM body, and isAdmin
        /// defaults to false.
        /// </summary>
        public async Task<List<WorkflowInfoElementDto>> GetInfoElementsForCategory(int categoryId, int userId, string identifier,
                                                                                    string domain, bool isAdmin = false)
        {
            var route = $"api/Tasks/GetInfoElementsForCategoryByUser";

            try
            {
                var response = await PostAsync<List<WorkflowInfoElementDto>>(route, new CategoryUserVM
                {
                    Domain = domain,
                    CategoryId = categoryId,
                    UserId = userId,
                    Username = identifier,
                    IsAdmin = isAdmin
                });
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return new List<WorkflowInfoElementDto>();
        }

        /// <summary>
        /// On failure this returns a new default WorkflowInfoElementDto rather than null, so a null
        /// check will not reveal a failed call.
        /// </summary>
        public async Task<WorkflowInfoElementDto> GetInfoElement(int id)
        {
            var route = $"api/Tasks/GetInfoElement/{id}";

            try
            {
                var response = await GetAsync<WorkflowInfoElementDto>(route);
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return new WorkflowInfoElementDto();
        }

        /// <summary>
        /// The id is a display-name id and goes into the path of a route named
        /// GetVersionsForDisplayNameId.
        /// </summary>
        public async Task<List<WorkflowVersionDto>> GetVersionsForDisplayName(int id)
        {
            var route = $"api/Tasks/GetVersionsForDisplayNameId/{id}";

            try
            {
                var response = await GetAsync<List<WorkflowVersionDto>>(route);
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return new List<WorkflowVersionDto>();
        }

        public async Task<List<WorkflowTimestampDto>> GetWorkflowTimestampsByVersionId(int versionId, bool hasSource = false,
                                        bool hasScreenshot = false, bool skipForeignKeys = false, bool skipIcon = false)
        {

            // Each flag is written into the path with bool.ToString: versionId 7 with all defaults
            // gives ".../GetWorkflowTimestampsByVersionId/7/False/False/False/False".
            var route = $"api/Tasks/GetWorkflowTimestampsByVersionId/{versionId}/{hasSource}/{hasScreenshot}/{skipForeignKeys}/{skipIcon}";

            try
            {
                var response = await GetAsync<List<WorkflowTimestampDto>>(route);
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return new List<WorkflowTimestampDto>();
        }

       

        /// <summary>
        /// Uses the FlowsterInstance controller and PUT. The body is a
        /// System.Tuple&lt;int,bool&gt;, whose members are exposed as Item1 and Item2.
        /// </summary>
        public async Task<bool> ChangeDefaultWorkflowTimestamp(int timestampId, bool isActive)
        {
            var route = $"api/FlowsterInstance/ChangeDefaultWorkflowTimestamp";
            try
            {
                var response = await PutAsync<bool>(route, new Tuple<int,bool>(timestampId,isActive));
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return false;
        }

        /// <summary>
        /// The body is a value tuple. Its element names exist only at compile time; at run time it
        /// is a ValueTuple whose fields are Item1, Item2 and Item3.
        /// </summary>
        public async Task<bool> InsertActiveVote(int timestampId,string sammacount,DateTime date)
        {
            var route = $"api/FlowsterInstance/InsertActiveVote";
            try
            {
                var response = await PostAsync<bool>(route, (timestampId, sammacount,date));
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Posts the bare timestampId as the body; false on failure.
        /// </summary>
        public async Task<bool> ClearActiveVotes(int timestampId)
        {
            var route = $"api/FlowsterInstance/ClearActiveVotes";
            try
            {
                var response = await PostAsync<bool>(route, timestampId);
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return false;
        }

        /// <summary>
        /// -1 cannot be a real count, so it separates a failed request from a timestamp with zero
        /// votes.
        /// </summary>
        public async Task<int> GetActiveVotesCount(int timestampId)
        {
            var route = $"api/FlowsterInstance/GetActiveVotesCount";
            try
            {
                var response = await PostAsync<int>(route, timestampId);
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return -1;
        }

        /// <summary>
        /// Posts a two-element value tuple (Item1 is timestampId, Item2 is sammacount); false on
        /// failure.
        /// </summary>
        public async Task<bool> UserHasVote(int timestampId,string sammacount)
        {
            var route = $"api/FlowsterInstance/UserHasVote";
            try
            {
                var response = await PostAsync<bool>(route, (timestampId, sammacount));
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return false;
        }

        /// <summary>
        /// The timestamp id is the post body, and an empty list is returned on failure.
        /// </summary>
        public async Task<List<WfTimestampActiveVotes>> GetVotersForTimestamp(int timestampId)
        {
            var route = $"api/FlowsterInstance/GetVotersForTimestamp";
            try
            {
                var response = await PostAsync<List<WfTimestampActiveVotes>>(route, timestampId);
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return new List<WfTimestampActiveVotes>();
        }


        /// <summary>
        /// Returns the server's int for the new category, or -1 on failure.
        /// </summary>
        public async Task<int> CreateWorkflowCategory(WorkflowCategoryDto category)
        {
            var route = $"api/Tasks/CreateWorkflowCategory";

            try
            {
                var response = await PostAsync<int>(route, category);
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return -1;
        }

        /// <summary>
        /// Posts the whole timestamp DTO; false on failure.
        /// </summary>
        public async Task<bool> EditWorkflowTimestamp(WorkflowTimestampDto wfTimestamp)
        {
            var route = $"api/Tasks/EditWorkflowTimestamp";

            try
            {
                var response = await PostAsync<bool>(route, wfTimestamp);
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return false;
        }

        /// <summary>
        /// parentId defaults to -1 and always appears in the path: id 5 gives
        /// "api/Tasks/GetCategoryById/5/-1".
        /// </summary>
        public async Task<WorkflowCategoryDto> GetCategoryById(int id, int parentId = -1)
        {
            var route = $"api/Tasks/GetCategoryById/{id}/{parentId}";

            try
            {
                var response = await GetAsync<WorkflowCategoryDto>(route);
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            // Unlike the list getters, this failure value is null, so callers need a null check.
            return null;
        }

        /// <summary>
        /// Returns null on failure, the same as GetCategoryById.
        /// </summary>
        public async Task<string> GetCategoryNameById(int id)
        {
            var route = $"api/Tasks/GetCategoryNameById/{id}";

            try
            {
                var response = await GetAsync<string>(route);
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return null;
        }

        public async Task<bool> DeleteWorkflowCategory(int id)
        {
            var route = $"api/Tasks/DeleteWorkflowCategory/{id}";

            try
            {
                // The id is both part of the route and passed as DeleteAsync's second argument;
                // how that argument is used is up to the helper.
                var response = await DeleteAsync<bool>(route, id);
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Posts to the Settings controller with no body.
        /// </summary>
        public async Task<bool> ConnectToInbox()
        {
            var route = $"api/Settings/ConnectToInbox";

            try
            {
                var response = await PostAsync<bool>(route);
                return response;
            }
            catch
            { }

            // The exception is discarded without logging, so a failed connection attempt and a
            // false answer look the same.
            return false;
        }

        /// <summary>
        /// IMAP4 variant of the call above, with the same silent false on failure.
        /// </summary>
        public async Task<bool> ConnectToInboxImap4()
        {
            var route = $"api/Settings/ConnectToInboxImap4";

            try
            {
                var response = await PostAsync<bool>(route);
                return response;
            }
            catch
            { }

            return false;
        }

        /// <summary>
        /// Returns the GUID string for a pending workflow id, or null on failure.
        /// </summary>
        public async Task<string> GetPendingWorkflowGuid(int pendingWfId)
        {
            var route = $"api/Tasks/GetPendingWorkflowGuid/{pendingWfId}";

            try
            {
                var guid = await GetAsync<string>(route);
                return guid;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return null;
        }

        /// <summary>
        /// The raw source string itself is the post body; an empty list is returned, unlogged, on
        /// failure.
        /// </summary>
        public async Task<List<WorkflowParameterDto>> GetWorkflowParameters(string source)
        {
            var route = $"api/Tasks/GetWorkflowParameters";

            try
            {
                var response = await PostAsync<List<WorkflowParameterDto>>(route,source);
                return response;
            }
            catch
            { }

            return new List<WorkflowParameterDto>();
        }

        /// <summary>
        /// Returns the server's int, or -1 when the post throws; nothing is logged.
        /// </summary>
        public async Task<int> CreateWorkflowTimestamp(WorkflowCheckinVM wfDetails)
        {
            var route = $"api/Tasks/CreateWorkflowTimestamp";

            try
            {
                var response = await PostAsync<int>(route, wfDetails);
                return response;
            }
            catch
            { }

            return -1;
        }

        public async Task<int> MoveCategory(int orderIndex, int categoryId, bool moveUp, int parentId)
        {
            var route = $"api/Tasks/MoveCategory";

            try
            {
                // The four arguments are packed into a CategoryUpDownVM, keeping orderIndex,
                // direction and parentId together for the server.
                var category = new CategoryUpDownVM();
                category.CategoryId = categoryId;
                category.OrderIndex = orderIndex;
                category.MoveUp = moveUp;
                category.ParentId = parentId;
                var response = await PostAsync<int>(route, category);
                // Runs only after the post returns without an exception, and the call is not
                // awaited here. If the post throws, this step is skipped; if this step throws, -1
                // is returned even though the move was posted.
                CreateCacheForUsers();
                return response;
            }
            catch
            { }

            return -1;
        }

        /// <summary>
        /// Moves a generic object; unlike MoveCategory, no cache step follows the post.
        /// </summary>
        public async Task<int> MoveUpDownGenericObject(GenericMoveUpDownObject moveObject)
        {
            var route = $"api/Tasks/MoveUpDownGenericObject";

            try
            {
                var response = await PostAsync<int>(route, moveObject);
                return response;
            }
            catch
            { }

            return -1;
        }

        /// <summary>
        /// Posts the edited category; false on failure, unlogged.
        /// </summary>
        public async Task<bool> EditWorkflowCategory(WorkflowCategoryDto wfCategory)
        {
            var route = $"api/Tasks/EditWorkflowCategory";

            try
            {
                var response = await PostAsync<bool>(route, wfCategory);
                return response;
            }
            catch
            { }

            return false;
        }

        /// <summary>
        /// Returns all runtime bindings, or an empty list on failure.
        /// </summary>
        public async Task<List<RuntimeBindingDto>> GetRuntimes()
        {
            var route = $"api/Tasks/GetRuntimes";

            try
            {
                var response = await GetAsync<List<RuntimeBindingDto>>(route);
                return response;
            }
            catch
            { }

            return new List<RuntimeBindingDto>();
        }

        /// <summary>
        /// Posts a new runtime binding; false on failure.
        /// </summary>
        public async Task<bool> AddRuntime(RuntimeBindingDto runtime)
        {
            var route = $"api/Tasks/AddRuntime";

            try
            {
                var response = await PostAsync<bool>(route, runtime);
                return response;
            }
            catch
            { }

            return false;
        }


        /// <summary>
        /// Posts a new runtime group; false on failure.
        /// </summary>
        public async Task<bool> AddRuntimeGroup(RuntimeGroupDto group)
        {
            var route = $"api/Tasks/AddRuntimeGroup";

            try
            {
                var response = await PostAsync<bool>(route, group);
                return response;
            }
            catch
            { }

            return false;
        }

        /// <summary>
        /// Posts the changed runtime group; false on failure.
        /// </summary>
        public async Task<bool> EditRuntimeGroup(RuntimeGroupDto group)
        {
            var route = $"api/Tasks/EditRuntimeGroup";

            try
            {
                var response = await PostAsync<bool>(route, group);
                return response;
            }
            catch
            { }

            return false;
        }

        /// <summary>
        /// A request that throws also yields false, the same value the server would use for a name
        /// that is not taken.
        /// </summary>
        public async Task<bool> CheckRuntimeGroupNameExists(RuntimeGroupDto group)
        {
            var route = $"api/Tasks/CheckRuntimeGroupNameExists";

            try
            {
                var response = await PostAsync<bool>(route, group);
                return response;
            }
            catch
            { }

            return false;
        }

        /// <summary>
        /// Posts the changed runtime binding; false on failure.
        /// </summary>
        public async Task<bool> EditRuntime(RuntimeBindingDto runtime)
        {
            var route = $"api/Tasks/EditRuntime";

            try
            {
                var response = await PostAsync<bool>(route, runtime);
                return response;
            }
            catch
            { }

            return false;
        }

        /// <summary>
        /// The runtime id goes only into the path, and DeleteAsync is called without the extra
        /// argument that DeleteWorkflowCategory passes.
        /// </summary>
        public async Task<bool> RemoveRuntime(int runtimeId)
        {
            var route = $"api/Tasks/RemoveRuntime/{runtimeId}";

            try
            {
                var response = await DeleteAsync<bool>(route);
                return response;
            }
            catch
            { }

            return false;
        }
    }
}
