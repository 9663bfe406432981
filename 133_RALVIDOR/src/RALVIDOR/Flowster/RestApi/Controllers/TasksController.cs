/*
 * An ASP.NET Core controller under the api/Tasks route whose actions mostly forward to injected
 * services. It covers client ids and client settings looked up by id or hash, workflow category
 * trees and single categories, workflow icons and category images, and linked snippets. The
 * constructor stores each dependency in a readonly field, and the actions use only those fields,
 * so no request data is kept between calls. Every action wraps its work in the same try/catch,
 * which rethrows any exception as a FlowsterException with the original kept as the inner
 * exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using RALVIDOR.Flowster.RestApi.Infrastructure;
using RALVIDOR.Flowster.RestApi.Infrastructure.Exceptions;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.SwaggerConfig;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.Threading.Tasks;
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using System.Net.Http;
using RALVIDOR.Flowster.SettingService.Interfaces;
using RALVIDOR.Flowster.SchedulerManagementService.Interfaces;
using RALVIDOR.Flowster.ClientsManagementService.Interfaces;
using RALVIDOR.Flowster.ReportingManagementService.Interfaces;
using Microsoft.AspNetCore.Authorization;
using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;

namespace RALVIDOR.Flowster.RestApi.Controllers
{
    [Route("api/[controller]")]
    [Authorize]
    public partial class TasksController : Controller
    {
        /// <summary>
        /// Workflow-side queries: category trees, parent ids, icons, images, timestamps and linked
        /// snippets.
        /// </summary>
        private readonly IWFManagementService _wfManagementService;
        /// <summary>
        /// Used for client id and client setting lookups by numeric id or by hash.
        /// </summary>
        private readonly IClientsManagementService _clientsManagementService;
        /// <summary>
        /// Used for user lookup, the super-admin check and building the category lists a user may
        /// see.
        /// </summary>
        private readonly IUserManagementService _usermanagementService;
        private readonly IParametersManagementService _parametersManagementService;
        private readonly IParametersService _parametersCompatibilityService;
        private readonly IExecutionControllerClientService _executionControllerClientService;
        private readonly IVMService _vmService;
        private readonly ISettingsService _settingsService;
        private readonly ISchedulerManagementService _schedulerManagementService;
        private readonly IReportingManagementService _reportingManagementService;
        private readonly IApprovalManagementService _approvalManagementService;
        private readonly IGlobalVariablesService _globalVariablesService;

        private readonly IProfilesManagementService _profilesManagementService;

        /// <summary>
        /// The dependency injection container supplies all thirteen services. Each one is assigned
        /// to its field without being checked, so a missing registration only shows up when an
        /// action uses that service.
        /// </summary>
        public TasksController(IWFManagementService wfManagementService,
            IClientsManagementService clientsManagementService,
            IUserManagementService userManagementService,
            IParametersManagementService parametersManagementService,
            IParametersService parametersCompatibilityService,
            IExecutionControllerClientService executionControllerClientService,
            IVMService vmService,
            ISettingsService settingsService,
            ISchedulerManagementService schedulerManagementService,
            IReportingManagementService reportingManagementService,
            IApprovalManagementService approvalManagementService,
            IGlobalVariablesService globalVariablesService,
            IProfilesManagementService profilesManagementService
            )
        {
            this._wfManagementService = wfManagementService;
            this._clientsManagementService = clientsManagementService;
            this._usermanagementService = userManagementService;
            this._parametersManagementService = parametersManagementService;
            this._parametersCompatibilityService = parametersCompatibilityService;
            this._executionControllerClientService = executionControllerClientService;
            this._vmService = vmService;
            this._settingsService = settingsService;
            this._schedulerManagementService = schedulerManagementService;
            this._reportingManagementService = reportingManagementService;
            this._approvalManagementService = approvalManagementService;
            this._globalVariablesService = globalVariablesService;
            this._profilesManagementService = profilesManagementService;
        }


        /// <summary>
        /// AllowAnonymous overrides the class-level Authorize, so this is the one action here that
        /// can be called without authentication. The body is a bare JSON string holding the client
        /// hash.
        /// </summary>
        [Route("GetClientIDForHash"), HttpPost]
        [ProducesResponseType(typeof(int), 200)]
        [ProducesResponseType(typeof(int), 400)]
        [DefaultFlowsterHeaders(false, false, false)]
        [AllowAnonymous]
        public async Task<IActionResult> GetClientIDForHash([FromBody]string clientHash)
        {
            try
            {
                // A null body gives 400 before any service call. An empty string still goes on to
                // the service.
                if (clientHash == null)
                {
                    return BadRequest();
                }

                var id = await _clientsManagementService.GetClientIDForHash(clientHash);

                return new OkObjectResult(id);
            }
            catch (Exception ex)
            {
                // Every action ends with this same wrapping. A BadRequest returned earlier in the
                // try block goes out as a normal result and does not reach the catch.
                throw new FlowsterException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The body's Key is passed as the first argument to the client service and its Value as
        /// the second. No input is checked before the call.
        /// </summary>
        [Route("GetClientSettingValue"), HttpPost]
        [ProducesResponseType(typeof(string), 200)]
        [DefaultFlowsterHeaders(false, false, false)]
        [Authorize]
        public async Task<IActionResult> GetClientSettingValue([FromBody]KeyValuePair<int, string> clientInfo)
        {
            try
            {
                var val = await _clientsManagementService.GetClientSettingValue(clientInfo.Key, clientInfo.Value);

                return new OkObjectResult(val);
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Same shape as GetClientSettingValueByHash below, but it calls the service's
        /// current-tenant variant with the two strings.
        /// </summary>
        [Route("GetCurrentTenantClientSettingValueByHash"), HttpPost]
        [ProducesResponseType(typeof(string), 200)]
        [DefaultFlowsterHeaders(false, false, false)]
        [Authorize]
        public async Task<IActionResult> GetCurrentTenantClientSettingValueByHash([FromBody]KeyValuePair<string, string> clientInfo)
        {
            try
            {
                var val = await _clientsManagementService.GetCurrentTenantClientSettingValueByHash(clientInfo.Key, clientInfo.Value);

                return new OkObjectResult(val);
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Key and Value of the string pair are passed in that order to the by-hash setting lookup.
        /// </summary>
        [Route("GetClientSettingValueByHash"), HttpPost]
        [ProducesResponseType(typeof(string), 200)]
        [DefaultFlowsterHeaders(false, false, false)]
        [Authorize]
        public async Task<IActionResult> GetClientSettingValueByHash([FromBody]KeyValuePair<string, string> clientInfo)
        {
            try
            {
                var val = await _clientsManagementService.GetClientSettingValueByHash(clientInfo.Key, clientInfo.Value);

                return new OkObjectResult(val);
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        /// <summary>
        /// userId is the route segment. Only negative values are rejected, so 0 still reaches the
        /// service.
        /// </summary>
        [Route("GetCacheForUser/{userId}"), HttpGet]
        [ProducesResponseType(typeof(List<WorkflowCategoryDto>), 200)]
        [ProducesResponseType(typeof(List<WorkflowCategoryDto>), 400)]
        [DefaultFlowsterHeaders(false, false, false)]
        [Authorize]
        public async Task<IActionResult> GetCacheForUser(int userId)
        {
            try
            {
                // The check runs before the await, so a value of -1 gives 400 without any service
                // call.
                if (userId < 0)
                {
                    return BadRequest();
                }
                var result = await _wfManagementService.GetCacheForUser(userId);
                return new OkObjectResult(result);
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns the nullable id from the service as is. A negative idCategory gives 400.
        /// </summary>
        [Route("GetParentCategoryId/{idCategory}"), HttpGet]
        [ProducesResponseType(typeof(int?), 200)]
        [ProducesResponseType(typeof(int?), 400)]
        [DefaultFlowsterHeaders(false, false, false)]
        [Authorize]
        public async Task<IActionResult> GetParentCategoryId(int idCategory)
        {
            try
            {
                if (idCategory < 0)
                {
                    return BadRequest();
                }

                var result = await _wfManagementService.GetParentCategoryId(idCategory);

                return new OkObjectResult(result);
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Served under the route GetCategories. Unlike GetCategoriesForUser, the caller's identity
        /// comes from the request headers and not from a body.
        /// </summary>
        [Route("GetCategories"), HttpPost]
        [ProducesResponseType(typeof(List<WorkflowCategoryDto>), 200)]
        [DefaultFlowsterHeaders(false, false, false)]
        [Authorize]
        public async Task<IActionResult> GetCategoriesForTokenUser()
        {
            try
            {
                // The UserName header goes through GlobalData's DecodeUser before use. The Domain
                // header is used as it is.
                var username = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
                var domain = Request.Headers["Domain"];

                // The user record is fetched only to get its Id. If no user comes back, user?.Id
                // passes null to the category lookup instead of throwing.
                var user = await _usermanagementService.GetUserForSamAccountAsync(username, domain);
                // The admin flag is worked out on the server and then passed into the category
                // query.
                bool isAdmin = await _usermanagementService.IsUserSuperAdmin(username, domain, null);

                List<WorkflowCategoryDto> result = await _usermanagementService.GetCategoriesForUserAsync(username, domain, isAdmin, user?.Id);
                return new OkObjectResult(result);
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns the service's boolean under a 200 result. Before returning, the current time
        /// followed by the text "Result" is written to the console.
        /// </summary>
        [Route("CheckActiveChange/{id}"), HttpGet]
        [ProducesResponseType(typeof(bool), 200)]
        [DefaultFlowsterHeaders(false, false, false)]
        [Authorize]
        public async Task<IActionResult> CheckActiveChange(int id)
        {
            try
            {
                bool result = await _wfManagementService.CheckActiveChange(id);
                Console.WriteLine(DateTime.Now.ToString() + "Result", result);
                return new OkObjectResult(result);
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Every input to the category query, including IsAdmin and UserID, is taken from the
        /// posted UserVM and not from the headers.
        /// </summary>
        [Route("GetCategoriesForUser"), HttpPost]
        [ProducesResponseType(typeof(List<WorkflowCategoryDto>), 200)]
        [ProducesResponseType(typeof(List<WorkflowCategoryDto>), 400)]
        [DefaultFlowsterHeaders(false, false, false)]
        [Authorize]
        public async Task<IActionResult> GetCategoriesForUser([FromBody] UserVM userDetails)
        {
            try
            {
                
                // A missing or unparsable body binds to null and gives 400.
                if (userDetails == null)
                {
                    return BadRequest();
                }

                // The fifth argument is null and GroupByUser is passed sixth.
                List<WorkflowCategoryDto> result = await _usermanagementService.GetCategoriesForUserAsync(userDetails.Username, userDetails.Domain, userDetails.IsAdmin, userDetails.UserID, null, userDetails.GroupByUser);
                
                return new OkObjectResult(result);
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Builds one text line per linked snippet for every workflow timestamp in the user's admin
        /// categories. A null body gives 400.
        /// </summary>
        [Route("GetLinkedSnippetsReport"), HttpPost]
        [ProducesResponseType(typeof(List<string>), 200)]
        [ProducesResponseType(typeof(List<string>), 400)]
        [DefaultFlowsterHeaders(false, false, false)]
        [Authorize]
        public async Task<IActionResult> GetLinkedSnippetsReport([FromBody] UserVM userDetails)
        {
            try
            {

                if (userDetails == null)
                {
                    return BadRequest();
                }

                List<string> result = new List<string>();
                // Snippet categories are dropped. The OrderIndex sort only sets the order of the
                // category id list passed on; the timestamp list comes back from the service.
                var allCategories = (await _usermanagementService.GetAdminCategories(userDetails.UserID))
                    .Where(x => !x.IsSnippetCategory)
                    .OrderBy(x => x.OrderIndex)
                    .ToList();
                // The two leading nulls and both false flags are passed as they are, and only
                // categoryIds is named, so the filter is by the categories gathered above.
                List<WorkflowTimestampDto> timestamps = await _wfManagementService.GetWorkflowTimestamps(null, null, false, false, categoryIds: allCategories.Select(o => o.IdCategory).ToList());
                    
                // Runs one awaited GetLinkedSnippets call per timestamp, one after another, so the
                // time taken grows with the number of timestamps.
                foreach (var timestamp in timestamps)
                {
                    var snippets = await _wfManagementService.GetLinkedSnippets(timestamp.Id);
                    // Fields are separated by semicolons: the Name three Parent levels up, the
                    // DisplayName two levels up, the direct parent's VersionName, the Timestamp,
                    // then tuple Item4 as Source and Item3 as Snippet. For example, the chain Ops
                    // / Backup / Release with Item4 "A" and Item3 "B" gives
                    // "Ops;Backup;Release;<timestamp>;Source:A;Snippet:B". A null in that Parent
                    // chain throws and is rewrapped by the catch.
                    result.AddRange(snippets.Select(x => $"{timestamp.Parent.Parent.Parent.Name};{timestamp.Parent.Parent.DisplayName};{timestamp.Parent.VersionName};{timestamp.Timestamp};Source:{x.Item4};Snippet:{x.Item3}"));
                }

                return new OkObjectResult(result);
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        [Route("GetLinkedSnippets/{timestampId}"), HttpGet]
        [ProducesResponseType(typeof(List<string>), 200)]
        [ProducesResponseType(typeof(List<string>), 400)]
        [DefaultFlowsterHeaders(false, false, false)]
        [Authorize]
        public async Task<IActionResult> GetLinkedSnippets(int timestampId)
        {
            try
            {
                // Returns the raw four-string tuples. The report above reads only Item3 and Item4
                // of the same tuples.
                List<Tuple<string, string, string, string>> result = await _wfManagementService.GetLinkedSnippets(timestampId);

                return new OkObjectResult(result);
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The route template makes {ignoreTranslations} a required segment, so routing never uses
        /// the parameter's default of false.
        /// </summary>
        [Route("GetWorkflowsTree/{ignoreTranslations}"), HttpGet]
        [ProducesResponseType(typeof(List<WorkflowCategoryDto>), 200)]
        [DefaultFlowsterHeaders(false, false, false)]
        [Authorize]
        public async Task<IActionResult> GetWorkflowsTree(bool ignoreTranslations = false)
        {
            try
            {
                // Both leading arguments are -1, the same value GetCategoryById passes as parentId
                // for its top-level case.
                List<WorkflowCategoryDto> result = await _wfManagementService.GetWorkflowsTree(-1, -1, ignoreTranslations);

                return new OkObjectResult(result);
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }       
        
        [Route("GetWorkflowIcon/{id}"), HttpGet]
        [ProducesResponseType(typeof(byte[]), 200)]
        [ProducesResponseType(typeof(byte[]), 400)]
        [DefaultFlowsterHeaders(false, false, false)]
        [Authorize]
        public async Task<IActionResult> GetWorkflowIcon(int id)
        {
            try
            {
                // Negative ids give 400 here. GetWorkflowCategoryImage below has no such check.
                if (id < 0)
                {
                    return BadRequest();
                }
                byte[] result = await _wfManagementService.GetWorkflowIcon(id);
                
                return new OkObjectResult(result);
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        [Route("GetWorkflowCategoryImage/{id}"), HttpGet]
        [ProducesResponseType(typeof(byte[]), 200)]
        [ProducesResponseType(typeof(byte[]), 400)]
        [DefaultFlowsterHeaders(false, false, false)]
        [Authorize]
        public async Task<IActionResult> GetWorkflowCategoryImage(int id)
        {
            try
            {
                // Any id, negative ones included, is passed straight to the service.
                byte[] result = await _wfManagementService.GetWorkflowCategoryImage(id);

                return new OkObjectResult(result);
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Which branch runs depends on parentId. With -1, a top-level category is looked up; with
        /// 0 or more, a subcategory under that parent; below -1 (for example GetCategoryById/5/-2),
        /// category id is returned with its direct children attached. Both route segments are
        /// required, so the defaults of -1 are not used by routing.
        /// </summary>
        [Route("GetCategoryById/{id}/{parentId}"), HttpGet]
        [ProducesResponseType(typeof(WorkflowCategoryDto), 200)]
        [DefaultFlowsterHeaders(false, false, false)]
        [Authorize]
        public async Task<IActionResult> GetCategoryById(int id = (-1), int parentId = (-1))
        {
            try
            {
                if (parentId == -1)
                {
                    List<WorkflowCategoryDto> result = await _wfManagementService.GetWorkflowsTree(parentId);
                    // The match must also have ParentId -1. If nothing matches, the result's value
                    // is null.
                    var workflowFound = (WorkflowCategoryDto)result.FirstOrDefault(a => a.IdCategory == id && a.ParentId == parentId);
                    return new OkObjectResult(workflowFound);
                }
                else if (parentId > -1)
                {
                    List<WorkflowCategoryDto> result = await _wfManagementService.GetWorkflowsTree(parentId);
                    // The parent is searched in the tree fetched for parentId. If it is absent,
                    // workflowFound is null, the next line throws, and the catch rewraps the
                    // exception.
                    var workflowFound = (WorkflowCategoryDto)result.FirstOrDefault(a => a.IdCategory == parentId);
                    // For example, GetCategoryById/7/3 finds category 3 and returns its
                    // subcategory with IdCategory 7, or null if there is none.
                    var workflowSubcateg = workflowFound.WorkflowSubCategories.FirstOrDefault(a => a.IdCategory == id);

                    return new OkObjectResult(workflowSubcateg);
                }
                else
                {
                    // The tree is requested with id and -2 as arguments. The result is treated as
                    // a flat list that holds the category and its children.
                    var result = await _wfManagementService.GetWorkflowsTree(id, -2);
                    {

                        var workflowFound = (WorkflowCategoryDto)result.FirstOrDefault(a => a.IdCategory == id);
                        // Children are the entries whose ParentId equals id. The query is not run
                        // until AddRange enumerates it.
                        var subcategs = result.Where(a => a.ParentId == id);
                        if (workflowFound != null)
                        {
                            // Any WorkflowSubCategories list the category already had is replaced
                            // by the children found in this flat result.
                            workflowFound.WorkflowSubCategories = new List<WorkflowCategoryDto>();
                            workflowFound.WorkflowSubCategories.AddRange(subcategs);
                            return new OkObjectResult(workflowFound);
                        }
                        // Reached only when the category was not found, so the result's value is
                        // null.
                        return new OkObjectResult(workflowFound);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }

        [Route("GetCategoryNameById/{id}"), HttpGet]
        [ProducesResponseType(typeof(string), 200)]
        [DefaultFlowsterHeaders(false, false, false)]
        [Authorize]
        public async Task<IActionResult> GetCategoryNameById(int id = (-1))
        {
            try
            {
                // The id from the route goes straight to GetCatNameById, and the returned name is
                // sent back unchanged.
                var result = await _wfManagementService.GetCatNameById(id);           
            
                return new OkObjectResult(result);

            }
            catch (Exception ex)
            {
                throw new FlowsterException(ex.Message, ex);
            }
        }
    }
}
