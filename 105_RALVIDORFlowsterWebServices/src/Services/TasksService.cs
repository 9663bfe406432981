/*
 * Wraps a REST API's task and workflow endpoints as typed async calls. It is built on
 * HttpClientService, which receives the injected HttpClient and the app settings read from the
 * current HttpContext. Each method builds a route string, calls the inherited GetAsync or
 * PostAsync with false as the third argument, and catches any exception. On failure it writes the
 * exception message to the console and returns a fallback value instead of throwing. The fallbacks
 * are -1, an empty string, an empty list, a new DTO or true, depending on the method. For several
 * methods a fallback cannot be told apart from a real answer. Some calls take their client hash
 * from the RestApiOptions:ClientHash configuration entry rather than from a parameter.
 */
#region Imports

using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Services.Extensions;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
#endregion

namespace RALVIDOR.Flowster.Web.Services.Services
{
    public partial class TasksService : HttpClientService, ITasksService
    {
        private readonly Microsoft.AspNetCore.Http.HttpContext _httpContext;
        private readonly IConfiguration _configuration;
        /// <summary>
        /// The HttpContext is read once, at construction. The instance keeps the context and app
        /// settings of the request it was created in.
        /// </summary>
        public TasksService(HttpClient httpClient, IHttpContextAccessor contextAccessor, IConfiguration configuration) : base(httpClient, contextAccessor.HttpContext.GetAppSettings())
        {
            _httpContext = contextAccessor.HttpContext;
            _configuration = configuration;
        }
        /// <summary>
        /// Takes the hash from configuration. It returns -1 without any request when the ClientHash
        /// entry is absent, because Value is then null. It also returns -1 when the call throws.
        /// </summary>
        public async Task<int> GetClientIDForHash()
        {
            var route = "api/Tasks/GetClientIDForHash";

            try
            {
                var hash = _configuration.GetSection("RestApiOptions").GetSection("ClientHash").Value;

                if (hash != null)
                    return await PostAsync<int>(route, hash, false);

                return -1;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return -1;
        }

        /// <summary>
        /// Unlike the parameterless overload, the hash is not checked, so a null hash is posted as
        /// it stands. Failure gives -1.
        /// </summary>
        public async Task<int> GetClientIDForHash(string hash)
        {
            var route = "api/Tasks/GetClientIDForHash";

            try
            {

                return await PostAsync<int>(route, hash, false);


            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return -1;
        }

        /// <summary>
        /// The client id and setting name are sent together as one KeyValuePair body. An empty
        /// string is returned both on failure and when the setting really is empty.
        /// </summary>
        public async Task<string> GetClientSettingValue(int clientId, string settingName)
        {
            var route = "api/Tasks/GetClientSettingValue";

            try
            {
                return await PostAsync<string>(route, new KeyValuePair<int, string>(clientId, settingName), false);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return string.Empty;
        }

        /// <summary>
        /// The configured hash is not null-checked here. A missing ClientHash entry sends a null
        /// key in the pair rather than skipping the call as the parameterless GetClientIDForHash
        /// does.
        /// </summary>
        public async Task<string> GetClientSettingValueByHash(string settingName)
        {
            var route = "api/Tasks/GetClientSettingValueByHash";

            try
            {
                var hash = _configuration.GetSection("RestApiOptions").GetSection("ClientHash").Value;
                return await PostAsync<string>(route, new KeyValuePair<string, string>(hash, settingName), false);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return string.Empty;
        }

        /// <summary>
        /// Same request shape and fallback as GetClientSettingValueByHash. Only the route differs.
        /// </summary>
        public async Task<string> GetCurrentTenantClientSettingValueByHash(string settingName)
        {
            var route = "api/Tasks/GetCurrentTenantClientSettingValueByHash";

            try
            {
                var hash = _configuration.GetSection("RestApiOptions").GetSection("ClientHash").Value;
                return await PostAsync<string>(route, new KeyValuePair<string, string>(hash, settingName), false);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return string.Empty;
        }

        public async Task<List<WorkflowCategoryDto>> GetCacheForUser(int userId)
        {
            // Build URL
            var route = "api/Tasks/GetCacheForUser/" + userId;

            // Pre-set so that a failed request returns an empty list rather than null.
            List<WorkflowCategoryDto> response = new List<WorkflowCategoryDto>();

            try
            {
                // Send request
                response = await GetAsync<List<WorkflowCategoryDto>>(route, null, false);

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return response;
        }

        public async Task<List<WfSnippetDto>> GetSnippetsForWorkflow(int timestampId)
        {
            // Build URL
            var route = "api/Tasks/GetSnippetsForWorkflow/" + timestampId;

            List<WfSnippetDto> response = new List<WfSnippetDto>();

            try
            {
                // Send request
                response = await GetAsync<List<WfSnippetDto>>(route, null, false);

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return response;
        }

        /// <summary>
        /// -1 is the result whenever the request throws. For example, an unreachable API for
        /// timestampId 7 yields -1.
        /// </summary>
        public async Task<int> CheckWfCheckout(int timestampId)
        {
            // Build URL
            var route = "api/Tasks/CheckWfCheckout/" + timestampId;

            var response = -1;

            try
            {
                // Send request
                response = await GetAsync<int>(route, null, false);

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return response;
        }

        public async Task<bool> CheckWfScheduled(int timestampId)
        {
            // Build URL
            var route = "api/Tasks/CheckWfScheduled/" + timestampId;

            // Starts at true, so a failed request reports the workflow as scheduled.
            var response = true;

            try
            {
                // Send request
                response = await GetAsync<bool>(route, null, false);

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return response;
        }

        /// <summary>
        /// Posts to the WorkflowDesigner controller rather than Tasks, sending guid and userId as a
        /// value tuple body. A failed request still returns true.
        /// </summary>
        public async Task<bool> SetCheckoutGuid(string guid, int userId)
        {
            // Build URL
            var route = "api/WorkflowDesigner/SetCheckoutGuid";

            var response = true;

            try
            {
                // Send request
                response = await PostAsync<bool>(route, (guid, userId), false);

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return response;
        }

        public async Task<bool> CheckForScheduledLocked(CheckForScheduledLockedVM model)
        {
            // Build URL
            var route = "api/Tasks/CheckForScheduledLocked";

            // Defaults to true, so any exception makes the check report a lock.
            var response = true;

            try
            {
                // Send request
                response = await PostAsync<bool>(route, model, false);

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return response;
        }

        /// <summary>
        /// The bool is formatted by its ToString, so timestampId 42 with onlySchedule true builds
        /// "api/Tasks/CheckCategoryDeleted/42/True".
        /// </summary>
        public async Task<int> CheckCategoryDeleted(int timestampId, bool onlySchedule = false)
        {
            // Build URL
            var route = $"api/Tasks/CheckCategoryDeleted/{timestampId}/{onlySchedule}";

            // -1 is returned on failure and cannot be distinguished from a server answer of -1.
            var response = -1;

            try
            {
                // Send request
                response = await GetAsync<int>(route, null, false);

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return response;
        }

        /// <summary>
        /// All user fields travel in one UserVM body. groupByUser defaults to null and is passed
        /// through unchanged.
        /// </summary>
        public async Task<List<WorkflowCategoryDto>> GetCategoriesForUser(int userID, string username, string domain, bool isAdmin, List<string> groupByUser = null)
        {
            // Build URL
            var route = "api/Tasks/GetCategoriesForUser";

            List<WorkflowCategoryDto> response = new List<WorkflowCategoryDto>();

            try
            {
                // Send request
                response = await PostAsync<List<WorkflowCategoryDto>>(route, new UserVM() { UserID = userID, Username = username, Domain = domain, IsAdmin = isAdmin, GroupByUser = groupByUser }, false);

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return response;
        }

        /// <summary>
        /// Builds the same UserVM as GetCategoriesForUser but never sets GroupByUser, so it keeps
        /// the view model's default.
        /// </summary>
        public async Task<List<string>> GetLinkedSnippetsReport(int userID, string username, string domain, bool isAdmin)
        {
            // Build URL
            var route = "api/Tasks/GetLinkedSnippetsReport";

            var response = new List<string>();

            try
            {
                // Send request
                response = await PostAsync<List<string>>(route, new UserVM() { UserID = userID, Username = username, Domain = domain, IsAdmin = isAdmin }, false);

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return response;
        }

        /// <summary>
        /// The server reply is deserialized into a list of four-string tuples. An exception leaves
        /// the empty list.
        /// </summary>
        public async Task<List<(string, string, string, string)>> GetLinkedSnippets(int timestampId)
        {
            // Build URL
            var route = "api/Tasks/GetLinkedSnippets/" + timestampId;

            var response = new List<(string, string, string, string)>();

            try
            {
                // Send request
                response = await GetAsync<List<(string, string, string, string)>>(route, null, false);

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return response;
        }

        /// <summary>
        /// The route is GetParentCategoryId although the method is GetParentCatId. Reading the
        /// result as int? lets a null reply collapse to -1, the same value as a failed call.
        /// </summary>
        public async Task<int> GetParentCatId(int idCategory)
        {
            // Build URL
            var route = "api/Tasks/GetParentCategoryId/" + idCategory;

            var response = -1;

            try
            {
                // Send request
                response = await GetAsync<int?>(route, null, false) ?? -1;

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return response;

        }

        /// <summary>
        /// ignoreTranslations becomes the last path segment. The default false builds
        /// "api/Tasks/GetWorkflowsTree/False".
        /// </summary>
        public async Task<List<WorkflowCategoryDto>> GetWorkflows(bool ignoreTranslations = false)
        {
            // Build URL
            var route = "api/Tasks/GetWorkflowsTree/" + ignoreTranslations;

            var response = new List<WorkflowCategoryDto>();

            try
            {
                // Send request
                response = await GetAsync<List<WorkflowCategoryDto>>(route, null, false);

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return response;
        }

        public async Task<WorkflowTimestampDto> GetWorkflowTimestamp(int idWfTimestamp)
        {
            var route = "api/Tasks/GetWorkflowTimestamp/" + idWfTimestamp;
            // A new, unpopulated DTO is the fallback, so callers receive an object even when the
            // fetch failed.
            var response = new WorkflowTimestampDto();
            try
            {
                response = await GetAsync<WorkflowTimestampDto>(route, null, false);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return response;
        }

        /// <summary>
        /// The POST carries a null body. The endpoint needs no input.
        /// </summary>
        public async Task<List<WorkflowTimestampDto>> GetWorkflowTimestamps()
        {
            // Build URL
            var route = "api/Tasks/GetWorkflowTimestamps";

            var response = new List<WorkflowTimestampDto>();

            try
            {
                // Send request
                response = await PostAsync<List<WorkflowTimestampDto>>(route, null, false);

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return response;

        }

        /// <summary>
        /// The display name is posted as the raw request body rather than placed in the route.
        /// </summary>
        public async Task<List<WorkflowTimestampDto>> GetWorkflowTimestampsSearcher(string displayName)
        {
            // Build URL
            var route = "api/Tasks/GetWorkflowTimestampsSearcher";

            var response = new List<WorkflowTimestampDto>();

            try
            {
                // Send request
                response = await PostAsync<List<WorkflowTimestampDto>>(route, displayName, false);

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return response;

        }

        /// <summary>
        /// Same null-body POST as GetWorkflowTimestamps, only to the active-workflows route.
        /// </summary>
        public async Task<List<WorkflowTimestampDto>> GetActiveWorkflowTimestamps()
        {
            // Build URL
            var route = "api/Tasks/GetActiveWorkflowTimestamps";

            var response = new List<WorkflowTimestampDto>();

            try
            {
                // Send request
                response = await PostAsync<List<WorkflowTimestampDto>>(route, null, false);

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return response;

        }

        /// <summary>
        /// The variable id is appended to the path. On failure an empty JavascriptVariableDto is
        /// returned.
        /// </summary>
        public async Task<JavascriptVariableDto> GetJsVariableById(int outputVariable)
        {
            // Build URL
            var route = "api/Tasks/GetJsVariableById/" + outputVariable;

            var response = new JavascriptVariableDto();

            try
            {
                // Send request
                response = await GetAsync<JavascriptVariableDto>(route, null, false);

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return response;
        }

        /// <summary>
        /// The script, variable name and values are bundled into one JSVarScriptVM. Values is an
        /// object, so its shape is passed through as the caller supplies it.
        /// </summary>
        public async Task<string> RunJSVarScript(string outputScript, string assignedVarName, object values)
        {
            // Build URL
            var route = "api/Tasks/RunJSVarScript";

            // Empty string is returned on failure, indistinguishable from a script that produced
            // empty output.
            var response = string.Empty;

            try
            {
                // Send request
                response = await PostAsync<string>(route, new JSVarScriptVM
                {
                    OutputScript = outputScript,
                    AssignedVarName = assignedVarName,
                    Values = values
                }, false);

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return response;
        }
    }
}
