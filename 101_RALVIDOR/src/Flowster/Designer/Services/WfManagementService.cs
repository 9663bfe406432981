/*
 * Wraps the REST API calls the designer makes for workflows, categories, versions, timestamps,
 * checkouts, profiles, schedules, tracking and libraries into async methods. Each method builds a
 * relative URL and sends it through HttpClientService. It uses GetAsync, PostAsync, or CallAsync
 * with a DELETE or PUT verb, and returns the deserialized answer. Any exception is caught inside
 * the method and turned into a fallback value chosen per method: false, -1, null, an empty string
 * or an empty collection. Callers therefore see a failure only through that value. The class keeps
 * no state of its own; the user id, user name and domain it sends come from GlobalData.Instance.
 */
using RALVIDOR.Flowster.Designer.Classes;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ExecutionController;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RALVIDOR.Flowster.Designer.Services
{
    /// <summary>
    /// Holds no fields, so each call depends only on its arguments, GlobalData.Instance and the
    /// server's answer.
    /// </summary>
    public class WfManagementService
    {
        /// <summary>
        /// Queries the timestamp endpoint with its last path segment set to false;
        /// GetActiveWorkflowTimestampForDisplayName uses the same route with true. On any exception
        /// it yields an empty list, so an error and a display name with no timestamps look the same
        /// to the caller.
        /// </summary>
        internal async System.Threading.Tasks.Task<List<WorkflowTimestampDto>> GetWorkflowTimestampsByDisplayName(int id)
        {
            string url = $"api/Tasks/GetWorkflowTimestampsByDisplayName/{id}/false";
            try
            {
                var result = await HttpClientService.GetAsync<List<WorkflowTimestampDto>>(url);
                return result;
            }
            catch (Exception ex)
            {
                return new List<WorkflowTimestampDto>();
            }
        }
        /// <summary>
        /// The category id travels in the path of a DELETE with no body; false means either a
        /// server answer of false or a request that threw.
        /// </summary>
        internal async System.Threading.Tasks.Task<bool> DeleteWorkflowCategory(int idCategory)
        {
            string url = $"api/Tasks/DeleteWorkflowCategory/{idCategory}";

            try
            {
                return await HttpClientService.CallAsync<bool>(url, HttpClientService.MethodEnum.DELETE);
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        internal async System.Threading.Tasks.Task<int> RunWorkflow(WorkflowStartParametersDto wsp)
        {
            string url = $"api/Tasks/SubmitPendingWorkflow";

            try
            {
                // Sets the flag on the caller's own object before posting, so it stays true after
                // the call returns, also when the post fails.
                wsp.RunningFromDesigner = true;

                int result = await HttpClientService.PostAsync<int>(url, wsp);
                return result;
            }
            catch (Exception ex)
            {
                // -1 marks failure; any other int is whatever the server returned for the
                // submitted workflow.
                return -1;
            }
        }
        /// <summary>
        /// Returns the int the server answers for the new category, or -1 if the request throws.
        /// </summary>
        internal async System.Threading.Tasks.Task<int> CreateWorkflowCategory(WorkflowCategoryDto workflowCategory)
        {
            string url = $"api/Tasks/CreateWorkflowCategory";

            try
            {
                return await HttpClientService.PostAsync<int>(url, workflowCategory);
            }
            catch (Exception ex)
            {
                return -1;
            }
        }
        /// <summary>
        /// Same shape as CreateWorkflowCategory: the whole DTO is the POST body, -1 on any
        /// exception, the server's int otherwise.
        /// </summary>
        internal async System.Threading.Tasks.Task<int> CreateWorkflowVersion(WorkflowVersionDto workflowVersion)
        {
            string url = $"api/Tasks/CreateWorkflowVersion";

            try
            {
                return await HttpClientService.PostAsync<int>(url, workflowVersion);
            }
            catch (Exception ex)
            {
                return -1;
            }
        }
        /// <summary>
        /// Returns null on failure, so callers must check for null before reading the display name.
        /// </summary>
        internal async System.Threading.Tasks.Task<WorkflowDisplayNameDto> GetWorkflowDisplayName(int idWorkflowDisplayName)
        {
            string url = $"api/Tasks/GetWorkflowDisplayName/{idWorkflowDisplayName}";

            try
            {
                return await HttpClientService.GetAsync<WorkflowDisplayNameDto>(url);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Same endpoint as GetWorkflowTimestampsByDisplayName with the last segment true, and only
        /// the first entry of the answer is kept. For example, an answer of three timestamps yields
        /// the first one. An empty or null list, or any exception, yields null.
        /// </summary>
        internal async System.Threading.Tasks.Task<WorkflowTimestampDto> GetActiveWorkflowTimestampForDisplayName(int id)
        {
            string url = $"api/Tasks/GetWorkflowTimestampsByDisplayName/{id}/true";
            try
            {
                var result = await HttpClientService.GetAsync<List<WorkflowTimestampDto>>(url);
                return result?.FirstOrDefault();
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// The guid is posted as a bare string body rather than placed in the path; false covers
        /// both a server answer of false and a failed request.
        /// </summary>
        internal async System.Threading.Tasks.Task<bool> IsWorkflowFromDesignerWaitingForResume(string guid)
        {
            string url = "api/Inbox/IsWorkflowFromDesignerWaitingForResume";

            try
            {
                var result = await HttpClientService.PostAsync<bool>(url, guid);
                return result;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// The guid goes as the POST body; null stands both for a failed request and for a server
        /// answer of null.
        /// </summary>
        internal async System.Threading.Tasks.Task<string> GetPendingWorkflowBookmark(string guid)
        {
            string url = "api/Inbox/GetPendingWorkflowBookmark";

            try
            {
                var result = await HttpClientService.PostAsync<string>(url, guid);

                return result;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        internal async System.Threading.Tasks.Task<List<Workflow>> GetSpecialPersistedWorkflows(string username, int? assignedUserIdFilter, WorkflowTypeEnum type, string guid)
        {
            string url = $"api/Inbox/GetSpecialPersistedWorkflows";

            try
            {
                // The four filters are wrapped in one PersistedWfDetails object that forms the
                // POST body; assignedUserIdFilter may be null and is passed through as is.
                var parameters = new PersistedWfDetails(username, assignedUserIdFilter, type, guid);

                var result = await HttpClientService.PostAsync<List<Workflow>>(url, parameters);

                // A null answer becomes an empty list, but the catch below returns null. A caller
                // can therefore tell an exception (null) apart from no matching workflows (empty
                // list).
                return result ?? new List<Workflow>();
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// The name alone is the POST body, sent to a FlowsterInstance route rather than a Tasks
        /// route; null on failure.
        /// </summary>
        internal async System.Threading.Tasks.Task<WorkflowCategoryDto> GetCategoryByName(string name)
        {
            string url = $"api/FlowsterInstance/GetStagingCategoryByName";

            try
            {
                var result = await HttpClientService.PostAsync<WorkflowCategoryDto>(url, name);
                return result;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// The parent category id goes in the path; null on failure, unlike GetWorkflowsTree, which
        /// falls back to an empty list.
        /// </summary>
        internal async System.Threading.Tasks.Task<List<WorkflowCategoryDto>> GetSubCatsFirstLevel(int catID)
        {
            string url = $"api/Tasks/GetSubCatsFirstLevel/{catID}";
            try
            {
                var result = await HttpClientService.GetAsync<List<WorkflowCategoryDto>>(url);
                return result;
            }
            catch (Exception e)
            {
                return null;
            }
        }
        /// <summary>
        /// Fetches one timestamp by its id in the path; null when the request throws.
        /// </summary>
        internal async System.Threading.Tasks.Task<WorkflowTimestampDto> GetWorkflowTimestamp(int workflowId)
        {
            string url = $"api/Tasks/GetWorkflowTimestamp/{workflowId}";

            try
            {
                return await HttpClientService.GetAsync<WorkflowTimestampDto>(url);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        internal async System.Threading.Tasks.Task<string> GetPendingWorkflowGuid(int pendingWorkflowId)
        {
            string url = $"api/Tasks/GetPendingWorkflowGuid/{pendingWorkflowId}";

            try
            {
                // The value is returned exactly as GetAsync gives it; nothing here parses it
                // further.
                string json = await HttpClientService.GetAsync<string>(url);

                return json;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        internal async System.Threading.Tasks.Task<bool> AddWorkflowHistoryLog(int idDipsName, int? idTimestamp, string identifier, string operation)
        {
            string url = $"api/Tasks/AddWorkflowHistoryLog";
            try
            {
                // Bundles the display name id, the optional timestamp id, an identifier and an
                // operation text into one WorkflowHistoryLogVM; a null idTimestamp is passed
                // through unchanged.
                var parameters = new WorkflowHistoryLogVM(idDipsName, idTimestamp, identifier, operation);
                return (await HttpClientService.PostAsync<bool>(url, parameters));
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// categId defaults to -1 when the caller gives only a name; null on failure.
        /// </summary>
        internal async System.Threading.Tasks.Task<List<WorkflowDisplayNameDto>> GetDisplayNamesForCategName(string name, int categId = -1)
        {
            string url = $"api/Tasks/GetDisplayNamesForCategName";
            try
            {
                // The name and the id go in one key/value pair. Newtonsoft.Json writes it as an
                // object with Key and Value; the REST API reads Value as the category's parent id
                // (-1, the default, matches the name under any parent).
                KeyValuePair<string, int> parameters = new KeyValuePair<string, int>(name, categId);
                var result = await HttpClientService.PostAsync<List<WorkflowDisplayNameDto>>(url, parameters);
                return result;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Null on failure, unlike every list getter after it in this class, each of which returns
        /// an empty list instead.
        /// </summary>
        internal async System.Threading.Tasks.Task<List<ApprovalRoleDto>> GetApprovalRoles()
        {
            string url = $"api/Approval/GetApprovalRoles";
            try
            {
                var result = await HttpClientService.GetAsync<List<ApprovalRoleDto>>(url);
                return result;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        internal async System.Threading.Tasks.Task<int> AddCheckoutFlag(int timestampId)
        {
            var url = "api/Tasks/AddCheckout";

            try
            {
                var request = new WorkflowCheckoutVM(timestampId, GlobalData.Instance.UserId, Environment.MachineName);
                var result = await HttpClientService.PostAsync<int>(url, request);

                return result;
            }
            catch (Exception ex)
            {
                // -1 stands for failure; any other value is the server's answer.
                return -1;
            }
        }
        internal async System.Threading.Tasks.Task<List<WorkflowVersionDto>> GetVersionsForDisplayName(string name, string displayName)
        {
            var url = $"api/Tasks/GetVersionsForDisplayName";

            try
            {
                // Written as Item1, Item2 and Item3 as the REST API reads it, so name must come
                // before displayName; Item3 -1 matches the category under any parent.
                var result = await HttpClientService.PostAsync<List<WorkflowVersionDto>>(url, new Tuple<string, string, int>(name, displayName, -1));
                return result;
            }
            catch (Exception e)
            {
                // An empty list rather than null, so callers can iterate without a check but can't
                // tell an error from a display name with no versions.
                return new List<WorkflowVersionDto>();
            }
        }
        /// <summary>
        /// Plain GET with no parameters; an empty list on any exception.
        /// </summary>
        internal async System.Threading.Tasks.Task<List<RuntimeBindingDto>> GetRuntimes()
        {
            var url = "api/Tasks/GetRuntimes";

            try
            {
                var result = await HttpClientService.GetAsync<List<RuntimeBindingDto>>(url);

                return result;
            }
            catch (Exception e)
            {
                return new List<RuntimeBindingDto>();
            }
        }
        internal async System.Threading.Tasks.Task<bool> DeleteWorkflowTimestamp(int timestampID)
        {
            var url = $"api/Tasks/DeleteWorkflowTimestamp";

            try
            {
                return await HttpClientService.CallAsync<bool>(url, HttpClientService.MethodEnum.DELETE, new KeyValuePair<int, string>(timestampID, GlobalData.Instance.LoggedInDomain + "\\" + GlobalData.Instance.LoggedInUser));
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        internal async System.Threading.Tasks.Task<List<WorkflowTimestampDto>> GetWorkflowsTimestampsFiltered(string categoryName, string displayName, bool loadSource, List<int> categoryIds = null)
        {
            var url = "api/Tasks/GetWorkflowTimestampsFiltered";

            try
            {
                // The third constructor argument is fixed to false here, so callers of this method
                // can't change it. categoryIds stays null when omitted and is passed on as null.
                var request = new WorkflowTimestampFilterVM(categoryName, displayName, false, loadSource, categoryIds);
                var result = await HttpClientService.PostAsync<List<WorkflowTimestampDto>>(url, request);
                return result;
            }
            catch (Exception ex)
            {
                return new List<WorkflowTimestampDto>();
            }
        }
        internal async System.Threading.Tasks.Task<bool> MakeTimestampActive(int id)
        {
            // PUT with the id in the path and no body; false also on any exception.
            var url = $"api/FlowsterInstance/MakeTimestampActive/{id}";

            try
            {
                var result = await HttpClientService.CallAsync<bool>(url, HttpClientService.MethodEnum.PUT);
                return result;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        internal async System.Threading.Tasks.Task<bool> CheckWorkflowLimit()
        {
            var url = "api/FlowsterInstance/CheckWorkflowLimit";
            try
            {
                // Posts a null body, so the answer depends only on server state; an exception
                // gives false, the same as a server answer of false.
                var result = await HttpClientService.PostAsync<bool>(url, null);
                return result;
            }
            catch (Exception)
            {
                return false;
            }
        }
        internal async System.Threading.Tasks.Task<List<WorkflowCategoryDto>> GetWorkflowsTree()
        {
            // Interpolating the bool true produces the text True, so the URL becomes
            // api/Tasks/GetWorkflowsTree/True.
            var url = $"api/Tasks/GetWorkflowsTree/{true}";

            try
            {
                var result = await HttpClientService.GetAsync<List<WorkflowCategoryDto>>(url);
                return result;
            }
            catch (Exception ex)
            {
                return new List<WorkflowCategoryDto>();
            }
        }
        internal async System.Threading.Tasks.Task<bool> SaveProfile(WorkflowProfileDto wfProfile)
        {
            // Posts the whole profile DTO; false on failure or when the server declines.
            var url = "api/FlowsterInstance/SaveProfile";
            try
            {
                var result = await HttpClientService.PostAsync<bool>(url, wfProfile);
                return result;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        internal async System.Threading.Tasks.Task<List<WorkflowProfileDto>> GetProfilesForWorkflow(string displayName, string versionName, bool loadXML = false)
        {
            var url = "api/Tasks/GetProfilesForWorkflow";

            try
            {
                // The element names displayName, versionName and loadXML exist only at compile
                // time. At run time the value holds them as Item1, Item2 and Item3, so their order
                // is what the server gets. loadXML defaults to false.
                var result = await HttpClientService.PostAsync<List<WorkflowProfileDto>>(url, (displayName, versionName, loadXML));
                return result;
            }
            catch (Exception ex)
            {
                return new List<WorkflowProfileDto>();
            }
        }
        internal async System.Threading.Tasks.Task<int> CheckinWorkflow(WorkflowTimestampDto timestamp, bool isCloned)
        {
            var url = "api/Tasks/CheckinWorkflow";

            try
            {
                var request = new WorkflowCheckinVM(timestamp, GlobalData.Instance.LoggedInDomain + "\\" + GlobalData.Instance.LoggedInUser, isCloned);
                var result = await HttpClientService.PostAsync<int>(url, request);

                return result;
            }
            catch (Exception ex)
            {
                // -1 on failure; any other value is the server's int for the check-in.
                return -1;
            }
        }
        internal async System.Threading.Tasks.Task<bool> RemoveCheckoutFlag(int checkoutID)
        {
            // DELETE with the checkout id in the path and no body.
            var url = $"api/Tasks/RemoveCheckout/{checkoutID}";

            try
            {
                var result = await HttpClientService.CallAsync<bool>(url, HttpClientService.MethodEnum.DELETE);

                return result;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        internal async System.Threading.Tasks.Task<Dictionary<string, int>> GetWindowsRuntimeGroups()
        {
            string url = "api/Tasks/GetAvailableWindowsRuntimeGroups";
            // Starts as an empty dictionary, so if GetAsync throws, the catch leaves this value in
            // place.
            Dictionary<string, int> result = new Dictionary<string, int>();

            try
            {
                result = await HttpClientService.GetAsync<Dictionary<string, int>>(url);

            }
            catch (Exception ex)
            {
            }
            finally
            {
                // Runs after both the success path and the swallowed exception. It replaces a null
                // answer with a new empty dictionary, so the method never returns null.
                result = result ?? new Dictionary<string, int>();
            }

            return result;
        }
        internal async System.Threading.Tasks.Task<List<WfSnippetDto>> GetWorkflowSnippets()
        {
            // Plain GET; an empty list on any exception.
            var url = "api/Tasks/GetWorkflowSnippets";

            try
            {
                var result = await HttpClientService.GetAsync<List<WfSnippetDto>>(url);
                return result;
            }
            catch (Exception e)
            {
                return new List<WfSnippetDto>();
            }
        }
        internal async System.Threading.Tasks.Task<int> CreateWorkflowTimestamp(WorkflowTimestampDto newWfTimespamp, bool isClonedWf)
        {
            var url = "api/Tasks/CreateWorkflowTimestamp";

            try
            {
                // Same request shape as CheckinWorkflow, sent to the CreateWorkflowTimestamp
                // route; returns the server's int or -1.
                var request = new WorkflowCheckinVM(newWfTimespamp, GlobalData.Instance.LoggedInDomain + "\\" + GlobalData.Instance.LoggedInUser, isClonedWf);
                var result = await HttpClientService.PostAsync<int>(url, request);

                 return result;
            }
            catch (Exception ex)
            {
                return -1;
            }
        }
        internal async System.Threading.Tasks.Task<byte[]> GetWorkflowTimestampScreenshot(int timestampId)
        {
            var url = $"api/Tasks/GetWorkflowTimestampScreenshot/{timestampId}";

            // Starts as a one-byte array, so a failed request returns that array rather than null;
            // on success the value from GetAsync replaces it.
            byte[] response = new byte[1];
            try
            {
                response = await HttpClientService.GetAsync<byte[]>(url);
            }
            catch (Exception ex)
            {
                // Only the message is written to the console; the exception does not propagate to
                // the caller.
                Console.WriteLine(ex.Message);
            }

            return response;
        }
        public async System.Threading.Tasks.Task<int> CheckCategoryDeleted(int timestampId, bool onlySchedule = false)
        {
            // Public, unlike the other methods. onlySchedule is formatted as True or False, so id
            // 12 with the default gives api/Tasks/CheckCategoryDeleted/12/False.
            var url = $"api/Tasks/CheckCategoryDeleted/{timestampId}/{onlySchedule}";

            // -1 is kept as the result when the request throws.
            int response = -1;
            try
            {
                response = await HttpClientService.GetAsync<int>(url);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }
        internal async System.Threading.Tasks.Task<bool> EditWorkflowTimestamp(WorkflowTimestampDto timestamp)
        {
            var url = "api/Tasks/EditWorkflowTimestamp";

            try
            {
                var result = await HttpClientService.PostAsync<bool>(url, timestamp);

                // CreateCacheForUsers is started but not awaited, so this method returns without
                // waiting for it and never sees its result. That method catches its own
                // exceptions.
                if (result)
                    CreateCacheForUsers();

                return result;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Posts a null body. In this class it is called only after a successful timestamp or
        /// category edit.
        /// </summary>
        internal async System.Threading.Tasks.Task<bool> CreateCacheForUsers()
        {
            var url = "api/FlowsterInstance/CreateCacheForUsers";

            try
            {
                var result = await HttpClientService.PostAsync<bool>(url, null);
                return result;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        internal async System.Threading.Tasks.Task<bool> SetCategoryIndex(int idCategory, int orderindex, int parentId)
        {
            var url = "api/Tasks/SetCategoryIndex";

            try
            {
                // Item1 is the category id, Item2 its order index and Item3 the parent id, so
                // swapping the arguments would send them under the wrong items.
                var request = new Tuple<int, int, int>(idCategory, orderindex, parentId);
                var result = await HttpClientService.PostAsync<bool>(url, request);
                return result;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        internal async System.Threading.Tasks.Task<bool> EditWorkflowCategory(WorkflowCategoryDto category)
        {
            var url = "api/Tasks/EditWorkflowCategory";

            try
            {
                var result = await HttpClientService.PostAsync<bool>(url, category);

                // As in EditWorkflowTimestamp, the cache rebuild starts only on success and is not
                // awaited.
                if (result)
                    CreateCacheForUsers();

                return result;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        internal async System.Threading.Tasks.Task<List<(string, DateTime)>> GetCentralizedRepositoryFiles()
        {
            var url = "api/Tasks/GetCentralizedRepositoryFiles";
            try
            {
                // Each entry pairs a string with a DateTime; the tuple is unnamed, so callers read
                // Item1 and Item2. An empty list on failure.
                var result = await HttpClientService.GetAsync<List<(string, DateTime)>>(url);
                return result;
            }
            catch (Exception ex)
            {
                return new List<(string, DateTime)>();
            }
        }
        internal async System.Threading.Tasks.Task<byte[]> GetCentralizedRepositoryFile(string fullName)
        {
            var url = "api/Tasks/GetCentralizedRepositoryFile";

            try
            {
                // The full name is the POST body; null on failure.
                var result = await HttpClientService.PostAsync<byte[]>(url, fullName);

                return result;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        internal async System.Threading.Tasks.Task<List<RuntimeGroupDto>> GetRuntimeGroupsForUser(string username, string domain)
        {
            // User name and domain are concatenated into the query string exactly as given; user1
            // and CORP give api/User/GetRuntimeGroupsForUser?userName=user1&userDomain=CORP.
            string url = $"api/User/GetRuntimeGroupsForUser?userName=" + username + "&userDomain=" + domain;
            try
            {
                var result = await HttpClientService.GetAsync<List<RuntimeGroupDto>>(url);
                return result;
            }
            catch (Exception e)
            {
                return new List<RuntimeGroupDto>();
            }
        }
        internal async System.Threading.Tasks.Task<bool> MergeCategories(WorkflowCategoryDto category1, WorkflowCategoryDto category2)
        {
            var url = $"api/Tasks/MergeCategories";
            try
            {
                // Sent as a Tuple with category1 as Item1 and category2 as Item2, so the argument
                // order decides which item each category becomes.
                var result = await HttpClientService.PostAsync<bool>(url, new Tuple<WorkflowCategoryDto, WorkflowCategoryDto>(category1, category2));
                return result;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        internal async System.Threading.Tasks.Task<string> GetCentralizedRepositoryPath()
        {
            var url = "api/Tasks/GetCentralizedRepositoryPath";

            try
            {
                // Null on failure, so callers must check before using the path.
                var response = await HttpClientService.GetAsync<string>(url);
                return response;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        internal async System.Threading.Tasks.Task<List<WorkflowScheduleDto>> GetRepetitiveTimestampsScheduledAll()
        {
            var url = "api/TaskScheduled/GetRepetitiveTimestampsScheduledAll";

            try
            {
                // Plain GET; an empty list on any exception.
                var result = await HttpClientService.GetAsync<List<WorkflowScheduleDto>>(url);
                return result;
            }
            catch (Exception ex)
            {
                return new List<WorkflowScheduleDto>();
            }
        }
        internal async System.Threading.Tasks.Task<bool> IsTimestampUsedInApprovalProcess(int timestampId)
        {
            var url = $"api/Approval/IsTimestampUsedInApprovalProcess/{timestampId}";

            try
            {
                // False on failure, the same as a server answer that the timestamp is not in use.
                var response = await HttpClientService.GetAsync<bool>(url);

                return response;
            }
            catch (Exception)
            {
                return false;
            }
        }
        internal async System.Threading.Tasks.Task<List<WorkflowStartParametersDto>> GetTimestampsScheduledAll()
        {
            var url = "api/TaskScheduled/GetTimestampsScheduledAll";

            try
            {
                // Plain GET; an empty list on any exception.
                var result = await HttpClientService.GetAsync<List<WorkflowStartParametersDto>>(url);
                return result;
            }
            catch (Exception)
            {
                return new List<WorkflowStartParametersDto>();
            }
        }
        internal async System.Threading.Tasks.Task<List<WorkflowCategoryDto>> GetCategoriesForUser(int userID, string username, string domain, bool isAdmin)
        {
            var url = "api/Tasks/GetCategoriesForUser";

            try
            {
                // User id, name, domain and the admin flag are packed into one UserVM body.
                var result = await HttpClientService.PostAsync<List<WorkflowCategoryDto>>(url, new UserVM(userID, username, domain, isAdmin));
                return result;
            }
            catch (Exception ex)
            {
                return new List<WorkflowCategoryDto>();
            }
        }

        internal async System.Threading.Tasks.Task<List<WorkflowTimestampDto>> GetTimestampsForCategoryCore(int idCategory, int idGroupChild, string username, string domain, bool isAdmin)
        {
            var url = "api/Tasks/GetTimestampsForCategoryCore";

            try
            {
                // Category id, child group id and the user details go in one CategoryUserVM body.
                var result = await HttpClientService.PostAsync<List<WorkflowTimestampDto>>(url, new CategoryUserVM(idCategory, idGroupChild, username, domain, isAdmin));
                return result;
            }
            catch (Exception ex)
            {
                return new List<WorkflowTimestampDto>();
            }
        }
        internal async System.Threading.Tasks.Task<bool> ResumeIdleWorkflow(string workflowGuid, byte[] value)
        {
            var url = "api/Tasks/ResumeWorkflowInstance";

            try
            {
                // The guid and the resume bytes are set by object initializer; value is passed as
                // given, including null.
                var request = new WorkflowInstanceVM()
                {
                    WfGuid = workflowGuid,
                    ResumeValue = value,
                };

                var result = await HttpClientService.PostAsync<bool>(url, request);

                return result;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        internal async System.Threading.Tasks.Task<bool> StopWorkflow(string workflowGuid)
        {
            // The guid is appended to the path as is, and the stop request is a PUT with no body.
            var url = "api/WFOperations/StopRunning/" + workflowGuid;

            try
            {
                var result = await HttpClientService.CallAsync<bool>(url, HttpClientService.MethodEnum.PUT);

                return result;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        internal async System.Threading.Tasks.Task<bool> ClearTracking(string guid)
        {
            var url = "api/Tasks/ClearTracking/" + guid;

            try
            {
                // DELETE with the guid in the path and no body; false on failure.
                var result = await HttpClientService.CallAsync<bool>(url, HttpClientService.MethodEnum.DELETE);
                return result;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        internal async System.Threading.Tasks.Task<List<KeyValuePair<string, DateTime>>> GetTracking(string guid, int count)
        {
            var url = "api/Tasks/GetTracking";

            try
            {
                // The second WorkflowTrackingVM argument is always null here, and count is passed
                // through as given; an empty list on failure.
                var result = await HttpClientService.PostAsync<List<KeyValuePair<string, DateTime>>>(url, new WorkflowTrackingVM(guid, null, count));
                return result;
            }
            catch (Exception ex)
            {
                return new List<KeyValuePair<string, DateTime>>();
            }
        }
        internal async System.Threading.Tasks.Task<string> LoadProfileForWorkflow(int timestampId)
        {
            var url = $"api/FlowsterInstance/LoadProfileForWorkflow/{timestampId}";

            try
            {
                var result = await HttpClientService.CallAsync<string>(url, HttpClientService.MethodEnum.PUT);
                return result;
            }
            catch (Exception ex)
            {
                // Returns an empty string on failure, whereas GetPendingWorkflowBookmark and
                // GetCentralizedRepositoryPath return null.
                return string.Empty;
            }
        }
        internal async System.Threading.Tasks.Task<bool> AssignGVsToTimestamp(int timestampId)
        {
            var url = $"api/Tasks/AssignGVsToTimestamp/{timestampId}";

            try
            {
                // Posts a null body; the timestamp id in the path is the only input.
                var result = await HttpClientService.PostAsync<bool>(url, null);
                return result;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        internal async System.Threading.Tasks.Task<bool> AssignGVsFromDataSourceToTimestamp(int timestampId)
        {
            var url = $"api/Tasks/AssignGVsFromDataSourceToTimestamp/{timestampId}";

            try
            {
                // Same pattern as AssignGVsToTimestamp: null body, id in the path, false on
                // failure.
                var result = await HttpClientService.PostAsync<bool>(url, null);
                return result;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        internal async System.Threading.Tasks.Task<bool> RepairPersistableWfs(int timestampId)
        {
            var url = $"api/FlowsterInstance/RepairPersistableWorkflows/{timestampId}";

            try
            {
                // The route under FlowsterInstance is RepairPersistableWorkflows, a different name
                // from this method; null body, id in the path.
                var result = await HttpClientService.PostAsync<bool>(url, null);
                return result;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        internal async System.Threading.Tasks.Task<bool> GetPersistableState(int timestampId)
        {
            var url = $"api/Tasks/GetPersistableState/{timestampId}";

            try
            {
                // GET with the id in the path; false on failure, the same as a server answer of
                // false.
                var result = await HttpClientService.GetAsync<bool>(url);
                return result;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        internal async System.Threading.Tasks.Task<bool> SetApprovalMapping(ApprovalMappingDto approvalMapping)
        {
            var url = $"api/Approval/SetApprovalMapping";

            try
            {
                // Posts the whole mapping DTO; false on failure.
                var response = await HttpClientService.PostAsync<bool>(url, approvalMapping);

                return response;
            }
            catch (Exception ex)
            {

                return false;
            }
        }

        internal async System.Threading.Tasks.Task<ApprovalMappingDto> GetApprovalMapping(int id)
        {
            var url = $"api/Approval/GetApprovalMapping/{id}";

            try
            {
                // GET with the id in the path; null on failure.
                var response = await HttpClientService.GetAsync<ApprovalMappingDto>(url);

                return response;
            }
            catch (Exception ex)
            {

                return null;
            }
        }
        internal async System.Threading.Tasks.Task<bool> SaveReferenceLibrary(string fileName, byte[] data)
        {
            var url = "api/Tasks/SaveReferenceLibrary";
            try
            {
                // File name and content go as one KeyValuePair body; SaveActivityLibrary sends the
                // same shape to a different route.
                var request = new KeyValuePair<string, byte[]>(fileName, data);
                var result = await HttpClientService.PostAsync<bool>(url, request);
                return result;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        internal async System.Threading.Tasks.Task<bool> SaveActivityLibrary(string fileName, byte[] data)
        {
            var url = "api/Tasks/SaveActivityLibrary";

            try
            {
                // Identical body to SaveReferenceLibrary, sent to the activity library route;
                // false on failure.
                var request = new KeyValuePair<string, byte[]>(fileName, data);
                var result = await HttpClientService.PostAsync<bool>(url, request);
                return result;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
    }
}
