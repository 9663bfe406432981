using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.AuthenticationService.Interfaces;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.LicenseManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.ReportingManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Classes;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Exceptions;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Authentication;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Authentication.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.FlowsterInstances;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Licenses;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.RestApi.SwaggerConfig;
using RALVIDOR.Flowster.SchedulerManagementService.Interfaces;
using RALVIDOR.Flowster.SettingService.Interfaces;
using RALVIDOR.Flowster.TenantsManagementService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Flowster.UserSessionsManagementService.Interfaces;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using RALVIDOR.Helpers;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;

namespace RALVIDOR.Flowster.RestApi.Controllers.Assets
{
    [Route("api/[controller]")]
    [Authorize]
    public class FlowsterInstanceController : Controller
    {
        private IUserManagementService _userManagementService;
        private IUserSessionsManagementService _userSessionsManagementService;
        private IWFManagementService _wfManagementService;
        private IProfilesManagementService _profilesManagementService;
        private ITenantsManagementService _tenantsManagementService;
        private IGlobalVariablesService _globalVariablesService;
        private ILicenseManagementService _licenseManagementService;
        private IDatabaseOperationsService _databaseOperationsService;
        private ISettingsService _settingsService;
        private readonly IScriptsService _scriptsService;
        private ILoggingService _loggingService;
        private readonly ISchedulerManagementService _schedulerManagementService;
        private readonly IAuthProviderService _providerService;
        private readonly IReportingManagementService _reportingManagementService;

        public FlowsterInstanceController(IUserManagementService userManagementService,
            IUserSessionsManagementService userSessionsManagementService,
            IWFManagementService wfManagementService,
            IProfilesManagementService profilesManagementService,
            ITenantsManagementService tenantsManagementService,
            IGlobalVariablesService globalVariablesService,
            ILicenseManagementService licenseManagementService,
            IDatabaseOperationsService databaseOperationsService,
            IScriptsService scriptsService,
            ISettingsService settingsService,
            ISchedulerManagementService schedulerManagementService,
            ILoggingService loggingService,
            IAuthProviderService providerService,
            IReportingManagementService reportingManagementService)
        {
            _userManagementService = userManagementService;
            _userSessionsManagementService = userSessionsManagementService;
            _wfManagementService = wfManagementService;
            _profilesManagementService = profilesManagementService;
            _tenantsManagementService = tenantsManagementService;
            _globalVariablesService = globalVariablesService;
            _licenseManagementService = licenseManagementService;
            _databaseOperationsService = databaseOperationsService;
            _settingsService = settingsService;
            _scriptsService = scriptsService;
            _loggingService = loggingService;
            _schedulerManagementService = schedulerManagementService;
            _providerService = providerService;
            _reportingManagementService = reportingManagementService;
        }

        [Route("Test")]
        [HttpGet]
        [AllowAnonymous]
        public IActionResult Test()
        {
            return Ok(true);
        }

        [HttpGet]
        [Route("Tenants")]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> TenantDtos()
        {
            string user = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
            var domain = Request.Headers["Domain"];
            try
            {
                var tenants = await _tenantsManagementService.GetTenantDtosForUser(user, domain);
                return new OkObjectResult(tenants);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("LoginBasedTenantDtos")]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> LoginBasedTenantDtos([FromBody] Tuple<string, string> clientInfo)
        {
            string user = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
            var domain = Request.Headers["Domain"];
            var externalId = Request.Headers["ExternalId"];
            var acessToken = Request.Headers["ExternalToken"];
            try
            {
                var tenantIds = await _userManagementService.LogonAllTenants(domain + "\\" + user, clientInfo.Item1, false, externalId, acessToken, clientInfo.Item2);
                var allTenants = await _tenantsManagementService.GetAllTenants();
                IEnumerable<Tenant> userTenants = allTenants.Where(x => tenantIds.Contains(x.Id));
                var tenantDtos = await _tenantsManagementService.GetTenantDtosFromTenantsList(userTenants.ToList());
                return new OkObjectResult(tenantDtos);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("LoginBasedAdminTenantDtos")]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> LoginBasedAdminTenantDtos([FromBody] Tuple<string, string> clientInfo)
        {
            string user = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
            var domain = Request.Headers["Domain"];
            var externalId = Request.Headers["ExternalId"];
            var acessToken = Request.Headers["ExternalToken"];
            try
            {
                var tenantIds = await _userManagementService.LogonAllTenants(domain + "\\" + user, clientInfo.Item1, true, externalId, acessToken, clientInfo.Item2);
                var allTenants = await _tenantsManagementService.GetAllTenants();
                IEnumerable<Tenant> userTenants = allTenants.Where(x => tenantIds.Contains(x.Id));
                var tenantDtos = await _tenantsManagementService.GetTenantDtosFromTenantsList(userTenants.ToList());
                return new OkObjectResult(tenantDtos);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpGet]
        [Route("GetAllTenants")]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> GetAllTenants()
        {
            try
            {
                var tenants = new List<Tenant>();
                if (GlobalData.IsFromPortal(HttpContext.Request.Headers))
                {
                    tenants = await _tenantsManagementService.GetAllTenants();
                }
                else
                {
                    var user = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
                    var domain = Request.Headers["Domain"];
                    tenants = await _tenantsManagementService.GetTenantsForUser(user, domain);
                }
                return new OkObjectResult(tenants);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpGet]
        [Route("GetTenantIdByName/{name}")]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> GetTenantIdByName(string name)
        {
            try
            {
                if (GlobalData.IsFromPortal(HttpContext.Request.Headers))
                {
                    int? id = await _tenantsManagementService.GetTenantIdByName(name);
                    return new OkObjectResult(id);
                }
                else
                {
                    var user = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
                    var domain = Request.Headers["Domain"];
                    List<Tenant> tenants = await _tenantsManagementService.GetTenantsForUser(user, domain);
                    int id = tenants.Where(x => x.Name.ToLower() == name.ToLower()).Select(x => x.Id).FirstOrDefault();
                    return new OkObjectResult(id);
                }
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpGet]
        [Route("GetTenantNameById/{id}")]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> GetTenantNameById(int id)
        {
            try
            {
                if (GlobalData.IsFromPortal(HttpContext.Request.Headers))
                {
                    var tenantName = await _tenantsManagementService.GetTenantNameById(id);
                    return new OkObjectResult(tenantName);
                }
                else
                {
                    var user = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
                    var domain = Request.Headers["Domain"];
                    List<Tenant> tenants = await _tenantsManagementService.GetTenantsForUser(user, domain);
                    string name = tenants.Where(x => x.Id == id).Select(x => x.Name).FirstOrDefault();
                    return new OkObjectResult(name);
                }
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Gets all workflow categories for the current user
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [Route("Categories")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> GetWorkflowCategories()
        {
            string user = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
            var domain = Request.Headers["Domain"];

            try
            {
                GroupChildDto userGroupChild = await _userManagementService.GetUserForSamAccountAsync(user, domain);
                bool isAdmin = await _userManagementService.IsUserAdminInGroupsAsync(domain + "\\" + user);
                var categories = await _userManagementService.GetWorkflowCategoriesForUserStaging(user, domain, isAdmin, userGroupChild?.Id);
                categories.ForEach(x => x.Icon = null);

                return new OkObjectResult(categories);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Gets a list of workflow snippets that match the snippet tags specified
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("CheckMatchingWorkflowSnippets")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> GetMatchingWorkflowSnippets([FromBody] List<string> snippets)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }

            try
            {
                List<WfSnippetDto> matchingSnippets = await _wfManagementService.GetMatchingWorkflowSnippets(snippets);
                matchingSnippets.ForEach(x => x.Source = null);

                return new OkObjectResult(matchingSnippets);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Gets all workflow categories for the current user
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("GetStagingDestinationCategories")]
        [Authorize]
        [ProducesResponseType(typeof(List<WorkflowCategoryDto>), 200)]
        [ApiExplorerSettings(IgnoreApi = true)]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> GetStagingDestinationCategories([FromBody] string parentName = null)
        {
            string user = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
            var domain = Request.Headers["Domain"];

            try
            {
                GroupChildDto userGroupChild = await _userManagementService.GetUserForSamAccountAsync(user, domain);
                bool isAdmin = await _userManagementService.IsUserAdminInGroupsAsync(domain + "\\" + user);
                var categories = await _userManagementService.GetWorkflowCategoriesForUserStagingByParentName(user, domain, isAdmin, userGroupChild?.Id, parentName);
                categories.ForEach(x => x.Icon = null);

                return new OkObjectResult(categories);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Gets a workflow category by name from the staging DB
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("GetStagingCategoryByName")]
        [Authorize]
        [ProducesResponseType(typeof(WorkflowCategoryDto), 200)]
        [ApiExplorerSettings(IgnoreApi = true)]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> GetStagingCategoryByName([FromBody] string name)
        {
            try
            {
                var cat = await _wfManagementService.GetWorkflowCategoryByName(name);

                return new OkObjectResult(cat);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Gets a workflow category by id from the staging DB
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [Route("GetStagingCategoryById/{id}")]
        [Authorize]
        [ProducesResponseType(typeof(WorkflowCategoryDto), 200)]
        [ApiExplorerSettings(IgnoreApi = true)]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> GetStagingCategoryById(int id)
        {
            try
            {
                List<WorkflowCategoryDto> result = await _wfManagementService.GetWorkflowsTree(id, -2);

                WorkflowCategoryDto workflowFound = result.FirstOrDefault(a => a.IdCategory == id);
                workflowFound.WorkflowSubCategories = new List<WorkflowCategoryDto>();

                return new OkObjectResult(workflowFound);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Gets a list of global variables that match the names specified
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("CheckMatchingGlobalVariables")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> CheckMatchingGlobalVariables([FromBody] List<string> gvs)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }

            try
            {
                List<CVariableDto> matchingGVs = await _globalVariablesService.CheckMatchingGlobalVariables(gvs);

                return new OkObjectResult(matchingGVs);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Gets a list of global variable attributes that match the names specified
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("GetMatchingGVAttributes")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> GetMatchingGVAttributes([FromBody] List<string> gvAttributes)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }

            try
            {
                List<VariableAttributeDto> matchingGVs = await _globalVariablesService.CheckMatchingGlobalVariableAttributes(gvAttributes);
                return new OkObjectResult(matchingGVs);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Gets a list of workflow scripts that match the script names/guids specified
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("CheckMatchingWorkflowScripts")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> GetMatchingWorkflowScripts([FromBody] List<string> scripts)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }

            try
            {
                List<CScriptVersionDto> matchingScripts = await _scriptsService.GetMatchingWorkflowScripts(scripts);

                return new OkObjectResult(matchingScripts);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Creates a new workflow using the given timestamp
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("CreateWorkflow")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> CreateWorkflow([FromBody] CreateWorkflowTimestampDto timestamp)
        {
            string user = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
            var domain = Request.Headers["Domain"];

            if (!ModelState.IsValid)
            {
                return BadRequest("One or more parameters were not set.");
            }

            if (timestamp == null)
                return BadRequest("Request body was incorrect. The workflow is not valid.");

            try
            {
                timestamp.Timestamp = timestamp.Timestamp.ToLocalTime();
                int att = await _wfManagementService.CreateNewWorkflow(timestamp, domain + "\\" + user, false);
                if (att <= 0)
                {
                    return new OkObjectResult(-1);
                }

                return new OkObjectResult(att);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Edits the specified workflow timestamp
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("EditWorkflow")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> EditWorkflow([FromBody] KeyValuePair<EditWorkflowTimestampDto, string> timestamp)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest("One or more parameters were not set.");
            }

            if (timestamp.Key == null)
                return BadRequest("Request body was incorrect. The workflow is not valid.");

            try
            {
                timestamp.Key.Source = timestamp.Value;

                bool att = await _wfManagementService.UpdateWorkflowTimestamp(timestamp.Key, "RestAPI");
                if (!att)
                {
                    return BadRequest("The edit operation failed.");
                }

                return new OkObjectResult(true);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Gets all global variables associated with a timestamp's USE clause
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [Route("GetTimestampGlobalVariablesById/{timestampId}")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> GetTimestampGlobalVariablesById(int timestampId)
        {
            try
            {
                string user = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
                var domain = Request.Headers["Domain"];
                bool isFromPortal = GlobalData.IsFromPortal(this.HttpContext.Request.Headers);
                if (!isFromPortal)
                    isFromPortal = await _wfManagementService.HasRightsOnTimestamp(timestampId, user, domain);
                if (isFromPortal)
                {
                    List<CVariableDto> result = await _globalVariablesService.GetTimestampGlobalVariablesById(timestampId);
                    return new OkObjectResult(result);
                }
                return StatusCode(404, new { message = "User has no rights for the specified workflow" });

            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Changes the default workflow timestamp
        /// </summary>
        /// <returns></returns>
        [HttpPut]
        [Route("ChangeDefaultWorkflowTimestamp")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> ChangeDefaultWorkflowTimestampDto([FromBody] Tuple<int, bool> workflowDefault)
        {
            try
            {
                string user = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
                var domain = Request.Headers["Domain"];
                bool isFromPortal = GlobalData.IsFromPortal(this.HttpContext.Request.Headers);
                if (!isFromPortal)
                    isFromPortal = await _wfManagementService.HasRightsOnTimestamp(workflowDefault.Item1, user, domain);
                if (isFromPortal)
                {
                    WorkflowTimestampDto timestamp = await _wfManagementService.GetWorkflowTimestamp(workflowDefault.Item1, true);
                    bool result = await _wfManagementService.ChangeDefaultWorkflowTimestampDto(timestamp, workflowDefault.Item2);
                    return new OkObjectResult(result);
                }
                return StatusCode(404, new { message = "User has no rights for the specified workflow" });

            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Changes the active workflow timestamp
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("ChangeActiveWorkflowTimestamp")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> ChangeActiveWorkflowTimestamp([FromBody] WorkflowActiveToggleVM workflowToggle)
        {
            try
            {
                string user = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
                var domain = Request.Headers["Domain"];
                bool hasRightsOnTimestamp = await _wfManagementService.HasRightsOnTimestamp(workflowToggle.TimestampId, user, domain);
                if (GlobalData.IsFromPortal(this.HttpContext.Request.Headers) || hasRightsOnTimestamp)
                {
                    string source = string.Empty;
                    if (workflowToggle.IsActive)
                    {
                        source = await _wfManagementService.GetWorkflowSource(workflowToggle.TimestampId);
                    }
                    bool result = await _wfManagementService.ChangeActiveWorkflowTimestamp(source, workflowToggle.TimestampId, workflowToggle.DisplayNameId, workflowToggle.IsActive);
                    return new OkObjectResult(result);
                }
                return StatusCode(404, new { message = "User has no rights for the specified workflow" });

            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Sets the specified timestamp to default
        /// </summary>
        /// <returns></returns>
        [HttpPut]
        [Route("MakeTimestampActive/{timestampId}")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> MakeTimestampActive(int timestampId)
        {
            try
            {
                string user = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
                var domain = Request.Headers["Domain"];
                bool isFromPortal = GlobalData.IsFromPortal(this.HttpContext.Request.Headers);
                if (!isFromPortal)
                    isFromPortal = await _wfManagementService.HasRightsOnTimestamp(timestampId, user, domain);
                if (isFromPortal)
                {
                    WorkflowTimestampDto timestamp = await _wfManagementService.GetWorkflowTimestamp(timestampId, true);
                    bool result = await _wfManagementService.ChangeDefaultWorkflowTimestampDto(timestamp, true);
                    //repair agent wfs, as well
                    await _wfManagementService.RepairPersistableWorkflows(timestampId);

                    return new OkObjectResult(result);
                }
                return StatusCode(404, new { message = "User has no rights for the specified workflow" });

            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Inserts an active vote
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("InsertActiveVote")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> InsertActiveVote([FromBody] (int, string, DateTime) data)
        {
            try
            {
                bool result = await _wfManagementService.InsertActiveVote(data.Item1, data.Item2, data.Item3);
                return new OkObjectResult(result);

            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Clears all active votes
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("ClearActiveVotes")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> ClearActiveVotes([FromBody] int timestampId)
        {
            try
            {
                bool result = await _wfManagementService.ClearActiveVotes(timestampId);
                return new OkObjectResult(result);

            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Gets active votes count
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("GetActiveVotesCount")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> GetActiveVotesCount([FromBody] int timestampId)
        {
            try
            {
                int result = await _wfManagementService.GetActiveVotesCount(timestampId);
                return new OkObjectResult(result);

            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Determines if the user has a vote for the given timestamp
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("UserHasVote")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> UserHasVote([FromBody] (int, string) data)
        {
            try
            {
                bool result = await _wfManagementService.UserHasVote(data.Item1, data.Item2);
                return new OkObjectResult(result);

            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Gets the voters for a timestamp
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("GetVotersForTimestamp")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> GetVotersForTimestamp([FromBody] int timestampId)
        {
            try
            {
                List<WfTimestampActiveVotes> result = await _wfManagementService.GetVotersForTimestamp(timestampId);
                return new OkObjectResult(result);

            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Repairs persistable agent workflows after a change was done to it
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("RepairPersistableWorkflows/{timestampId}")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> RepairPersistableWorkflows(int timestampId)
        {
            try
            {
                bool result = await _wfManagementService.RepairPersistableWorkflows(timestampId);
                return new OkObjectResult(result);

            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Creates the users/groups cache starting from the low level api
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("CreateCacheForUsers")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> CreateCacheForUsers()
        {
            try
            {
                bool result = await _userManagementService.CreateCacheForUsers();
                return new OkObjectResult(result);

            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Updates the group child names
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("UpdateGroupChildNames")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> UpdateGroupChildNames()
        {
            try
            {
                bool result = await _userManagementService.UpdateGroupChildNames();
                return new OkObjectResult(result);

            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// repair wfsnippets and scripts links 
        /// </summary>
        /// <param name="timestamps"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("RepairBrokenLinksToSnippets")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> RepairBrokenLinksToSnippets([FromBody] List<int> timestamps)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest("Request body was incorrect. The workflow is not valid.");
            }

            if (timestamps == null)
                return BadRequest("Request body was incorrect. The workflow is not valid.");

            try
            {
                bool result = await _wfManagementService.RepairBrokenLinksToSnippets(timestamps);
                return new OkObjectResult(result);
            }

            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Saves the current workflow profile
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("SaveProfile")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> SaveProfile([FromBody] SaveWorkflowProfileDto profile)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest("One or more parameters were not set.");
            }

            if (profile == null)
                return BadRequest("Request body was incorrect. The profile is not valid.");

            try
            {
                bool att = await _profilesManagementService.SaveWorkflowProfileDto(profile);

                if (!att)
                {
                    return BadRequest("The save operation failed.");
                }

                return new OkObjectResult(true);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Save/Update the given reporting view and load the profile
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("SaveLoggingView/{timestampId}")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> SaveLoggingView(int timestampId, [FromBody] List<ReportingParameter> reportingParameters)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest("One or more parameters were not set.");
            }

            try
            {
                int res = await _reportingManagementService.SaveLoggingview(timestampId, reportingParameters);

                return new OkObjectResult(res);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Loads a profile for a workflow
        /// </summary>
        /// <returns></returns>
        [HttpPut]
        [Route("LoadProfileForWorkflow/{timestampId}")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> LoadProfileForWorkflow(int timestampId)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest("One or more parameters were not set.");
            }

            try
            {
                bool res = await _wfManagementService.LoadProfileForWorkflow(timestampId);

                return new OkObjectResult(res);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

#if LEFT_OUT // IWFManagementService.LoadProfileForWorkflowById is out of 138's interface (every copy builds on names that exist nowhere)
        /// <summary>
        /// Loads a profile for a workflow by id
        /// </summary>
        /// <returns></returns>
        [HttpPut]
        [Route("LoadProfileForWorkflow/{profileId}/{timestampId}")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> LoadProfileForWorkflowById(int profileId, int timestampId)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest("One or more parameters were not set.");
            }

            try
            {
                bool res = await _wfManagementService.LoadProfileForWorkflowById(profileId, timestampId);

                return new OkObjectResult(res);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }
#endif

        /// <summary>
        /// Adds a new global variable
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("AddGlobalVariable")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> AddGlobalVariable([FromBody] KeyValuePair<AddCVariableDto, List<int>> variable)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest("One or more parameters were not set.");
            }

            if (variable.Key == null)
                return BadRequest("Request body was incorrect. The variable is not valid.");

            try
            {
                if (!GlobalData.IsFromPortal(this.HttpContext.Request.Headers))
                {
                    var specifiedFolder = await _globalVariablesService.GetGVFolderByName(variable.Key.FolderName);

                    if (specifiedFolder == null)
                    {
                        return BadRequest("The specified folder could not be found.");
                    }

                    variable.Key.FolderID = specifiedFolder.ID;

                    string user = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
                    var domain = Request.Headers["Domain"];

                    if (!await _userManagementService.IsSuperAdminOrMaster(user, domain) &&
                        !await _globalVariablesService.HasRightsForGVFolderAsync(user, domain, specifiedFolder.ID))
                        return BadRequest("Insufficient rights");

                    if (await _globalVariablesService.CheckGVNameExists(variable.Key.Name))
                    {
                        return BadRequest("A variable with this name already exists.");
                    }
                }
                int id = await _globalVariablesService.AddGlobalVariable(variable.Key, variable.Value);
                return new OkObjectResult(id);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Edits a global variable
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("EditGlobalVariable")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> EditGlobalVariable([FromBody] EditCVariableDto variable)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest("One or more parameters were not set.");
            }

            if (variable == null)
                return BadRequest("Request body was incorrect. The variable is not valid.");

            try
            {
                var gvFound = await _globalVariablesService.GetGlobalVariable(variable.Id);

                if (gvFound == null)
                {
                    throw new Exception("The specified global variable could not be found");
                }

                if (!GlobalData.IsFromPortal(this.HttpContext.Request.Headers))
                {
                    string user = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
                    var domain = Request.Headers["Domain"];

                    if (!await _userManagementService.IsSuperAdminOrMaster(user, domain) &&
                        !await _globalVariablesService.HasRightsForGlobalVariableAsync(user, domain, variable.Id))
                        return BadRequest("Insufficient rights");

                    if (gvFound.Name != variable.Name && await _globalVariablesService.CheckGVNameExists(variable.Name))
                    {
                        return Conflict("A variable with this name already exists.");
                    }
                }

                variable.FolderID = gvFound.FolderID;
                variable.FolderName = gvFound.FolderName;
                variable.AssignedAdminGroups = gvFound.AssignedAdminGroups;
                variable.AssignedAdminGroupsObj = gvFound.AssignedAdminGroupsObj;
                variable.Attributes = gvFound.Attributes;

                bool att = await _globalVariablesService.EditGlobalVariable(variable);
                return new OkObjectResult(att);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Adds a new global variable folder
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("AddGlobalVariableFolder")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> AddGlobalVariableFolder([FromBody] AddCFolderDto folder)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest("One or more parameters were not set.");
            }

            if (folder == null)
                return BadRequest("Request body was incorrect. The folder is not valid.");

            try
            {
                if (!GlobalData.IsFromPortal(this.HttpContext.Request.Headers))
                {
                    // check parent rights first if a parent is specified
                    if (!string.IsNullOrWhiteSpace(folder.ParentName))
                    {
                        string user = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
                        var domain = Request.Headers["Domain"];

                        var specifiedFolder = await _globalVariablesService.GetGVFolderByName(folder.ParentName);

                        if (specifiedFolder == null)
                        {
                            return BadRequest("The specified parent folder could not be found.");
                        }

                        if (!await _userManagementService.IsSuperAdminOrMaster(user, domain) &&
                            !await _globalVariablesService.HasRightsForGVFolderAsync(user, domain, specifiedFolder.ID))
                            return BadRequest("Insufficient rights");
                    }
                }

                // check if folder already exists
                bool alreadyExists = await _globalVariablesService.CheckGVFolderExists(folder.Name);

                if (alreadyExists)
                {
                    return new OkObjectResult(false);
                }

                int newFolderId = await _globalVariablesService.AddGlobalVariableFolder(folder);
                return new OkObjectResult(newFolderId > 0);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Adds a scheduled workflow
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("AddScheduledWf")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> AddScheduledWf([FromBody] ScheduledWfForStaging scheduledWf)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest("One or more parameters were not set.");
            }

            if (scheduledWf == null)
                return BadRequest("Request body was incorrect. The scheduled workflow is not valid.");

            string user = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
            var domain = Request.Headers["Domain"];

            try
            {
                GroupChildDto userGroupChild = await _userManagementService.GetUserForSamAccountAsync(user, domain);
                scheduledWf.IdGroupChild = userGroupChild.Id;
                var sourceCompiledWf = Serialization.DeserializeObject<WorkflowStartParametersDto>(scheduledWf.CompiledWorkflow);
                sourceCompiledWf.TimestampId = scheduledWf.IdWfTimestamp;
                sourceCompiledWf.IdGroupChild = scheduledWf.IdGroupChild;
                scheduledWf.CompiledWorkflow = Serialization.SerializeObject(sourceCompiledWf);
                bool result = await _schedulerManagementService.AddScheduledWf(scheduledWf);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Saves a scheduled workflow
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("SaveScheduledWorkflow")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> SaveScheduledWorkflow([FromBody] ScheduledWfForStaging scheduledWf)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest("One or more parameters were not set.");
            }

            if (scheduledWf == null)
                return BadRequest("Request body was incorrect. The scheduled workflow is not valid.");

            string user = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
            var domain = Request.Headers["Domain"];

            try
            {
                GroupChildDto userGroupChild = await _userManagementService.GetUserForSamAccountAsync(user, domain);
                scheduledWf.IdGroupChild = userGroupChild.Id;
                var sourceCompiledWf = Serialization.DeserializeObject<WorkflowStartParametersDto>(scheduledWf.CompiledWorkflow);
                sourceCompiledWf.TimestampId = scheduledWf.IdWfTimestamp;
                sourceCompiledWf.IdGroupChild = scheduledWf.IdGroupChild;
                scheduledWf.CompiledWorkflow = Serialization.SerializeObject(sourceCompiledWf);
                int result = await _schedulerManagementService.SaveScheduledWorkflow(scheduledWf);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Gets the specifed scheduled workflow
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [Route("GetScheduledWf/{id}")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> GetScheduledWf(int id)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest("One or more parameters were not set.");
            }

            try
            {
                ScheduledWfForStaging result = await _schedulerManagementService.GetScheduledWf(id);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Checks licensing for allowed workflows
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("CheckWorkflowLimit")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> CheckWorkflowLimit()
        {
            try
            {
                int remainingTasks = 0;
                int CountTasks = 0;
                CountTasks = await _wfManagementService.GetWorkflowDisplayNameCount();
                LicenseInfo license = await _licenseManagementService.GetLicenseInfo();
                if (license.IsRegistered)
                {
                    int maxWF = license.MaxWorkflows;
                    remainingTasks = maxWF > CountTasks ? maxWF - CountTasks : 0;
                }
                return new OkObjectResult(remainingTasks > 0);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Gets a workflow creation remaining count
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("GetWorkflowLimit")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> GetWorkflowLimit()
        {
            try
            {
                int remainingTasks = 0;
                int CountTasks = 0;
                CountTasks = await _wfManagementService.GetWorkflowDisplayNameCount();
                LicenseInfo license = await _licenseManagementService.GetLicenseInfo();
                if (license.IsRegistered)
                {
                    int maxWF = license.MaxWorkflows;
                    remainingTasks = maxWF > CountTasks ? maxWF - CountTasks : 0;
                }
                if (license.Status == LicenseStatusEnum.Trial)
                    remainingTasks = 20 > CountTasks ? 20 - CountTasks : 0;
                return new OkObjectResult(remainingTasks);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Gets the remaining execution agents count allowed for the selected tenant
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("GetExecutionAgentsLimit")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> GetExecutionAgentsLimit()
        {
            try
            {
                int remainingAgents = 0;
                int countExecutionAgents = 0;
                countExecutionAgents = await _wfManagementService.GetExecutionAgentsCount();
                LicenseInfo license = await _licenseManagementService.GetLicenseInfo();
                if (license.IsRegistered)
                {
                    int maxExecutionAgents = license.MaxExecutionAgents;
                    remainingAgents = maxExecutionAgents > countExecutionAgents ? maxExecutionAgents - countExecutionAgents : 0;
                }
                if (license.Status == LicenseStatusEnum.Trial)
                    remainingAgents = 1 > countExecutionAgents ? 1 - countExecutionAgents : 0;
                return new OkObjectResult(remainingAgents);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Gets the remaining tenants count allowed by the license
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("GetTenantsLimit")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> GetTenantsLimit()
        {
            try
            {
                int remainingTenants = 0;
                int CountTenants = 0;
                List<Tenant> tenants = await _tenantsManagementService.GetAllTenants();
                CountTenants = tenants.Count;
                LicenseInfo license = await _licenseManagementService.GetLicenseInfo();
                if (license.IsRegistered)
                {
                    int maxTenants = license.MaxTenants;
                    remainingTenants = maxTenants > CountTenants ? maxTenants - CountTenants : 0;
                }
                return new OkObjectResult(remainingTenants);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Gets all Flowster instance folders and instances
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("GetFlowsterInstances")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> GetFlowsterInstances()
        {
            try
            {
                List<CInstanceFolder> res = await _wfManagementService.GetFlowsterInstances();
                return new OkObjectResult(res);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Gets all Flowster instances
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("GetFlowsterInstancesList")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> GetFlowsterInstancesList()
        {
            try
            {
                List<CInstance> res = await _wfManagementService.GetFlowsterInstancesList();
                return new OkObjectResult(res);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Gets a Flowster instance by id
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [Route("GetFlowsterInstance/{id}")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> GetFlowsterInstance(int id)
        {
            try
            {
                CInstance res = await _wfManagementService.GetFlowsterInstance(id);
                return new OkObjectResult(res);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Adds a flowster instance
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("AddFlowsterInstance")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> AddFlowsterInstance(
            [FromBody] Tuple<AddCInstance, AddInstanceCInstanceFolder> data)
        {
            try
            {
                int res = await _wfManagementService.AddFlowsterInstance(data.Item1, data.Item2);
                return new OkObjectResult(res);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Edits a flowster instance
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("EditFlowsterInstance")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> EditFlowsterInstance([FromBody] EditCInstance data)
        {
            try
            {
                bool res = await _wfManagementService.EditFlowsterInstance(data);
                return new OkObjectResult(res);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Deletes a flowster instance
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("DeleteFlowsterInstance")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> DeleteFlowsterInstance([FromBody] DeleteCInstance data)
        {
            try
            {
                bool res = await _wfManagementService.DeleteFlowsterInstance(data);
                return new OkObjectResult(res);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Adds a new flowster instance Folder
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("AddFolderInstance")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> AddFolderInstance([FromBody] AddCInstanceFolder data)
        {
            try
            {
                int res = await _wfManagementService.AddFolderInstance(data);
                return new OkObjectResult(res);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Edits a flowster instance folder
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("EditFolderInstance")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> EditFolderInstance([FromBody] EditCInstanceFolder data)
        {
            try
            {
                bool res = await _wfManagementService.EditFolderInstance(data);
                return new OkObjectResult(res);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Deletes a flowster instance folder
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("DeleteFolderInstance")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> DeleteFolderInstance([FromBody] DeleteCInstanceFolder data)
        {
            try
            {
                bool res = await _wfManagementService.DeleteFolderInstance(data);
                return new OkObjectResult(res);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Adds users to tenant
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("AddTenantUsersMapping")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> AddTenantUsersMapping([FromBody] Tuple<List<AddTenantMappingUser>, int> usersToTenant)
        {
            try
            {
                bool result =
                    await _tenantsManagementService.AddTenantUsersMapping(
                        usersToTenant.Item1.Cast<UserDto>().ToList(), usersToTenant.Item2);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Adds groups to tenant
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("AddTenantGroupsMapping")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> AddTenantGroupsMapping([FromBody] Tuple<List<RALVIDOR.Flowster.DAL.TenantLibrary.Database.Group>, int> groupsToTenant)
        {
            try
            {
                bool result = await _tenantsManagementService.AddTenantGroupsMapping(groupsToTenant.Item1, groupsToTenant.Item2);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Toggles IsMaster for a tenant user
        /// </summary>
        /// <returns></returns>
        [HttpPut]
        [Route("ToggleIsMasterForTenantUser/{userId}")]
        [DefaultFlowsterHeaders(false)]
        [ApiExplorerSettings(IgnoreApi = true)]
        public async Task<IActionResult> ToggleIsMasterForTenantUser(int userId)
        {
            try
            {
                bool result = await _tenantsManagementService.ToggleIsMasterForTenantUser(userId);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Deletes user from tenant
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("RemoveUserFromTenant")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> RemoveUserFromTenant([FromBody] Tuple<DeleteTenantMappingUser, int> userFromTenant)
        {
            try
            {
                string user = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
                var domain = Request.Headers["Domain"];
                bool result = await _tenantsManagementService.RemoveUserFromTenant(userFromTenant.Item1, userFromTenant.Item2, user, domain);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Deletes group from tenant
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("RemoveGroupFromTenant")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> RemoveGroupFromTenant([FromBody] Tuple<RALVIDOR.Flowster.DAL.TenantLibrary.Database.Group, int> groupFromTenant)
        {
            try
            {
                string user = GlobalData.Instance.DecodeUser(Request.Headers["UserName"]);
                var domain = Request.Headers["Domain"];
                bool result = await _tenantsManagementService.RemoveGroupFromTenant(groupFromTenant.Item1, groupFromTenant.Item2, user, domain);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Gets the unassigned agents
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [Route("GetUnassignedAgents")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> GetUnassignedAgents()
        {
            try
            {
                List<Agents> result = await _tenantsManagementService.GetUnassignedAgents();
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

#if LEFT_OUT // casts AddTenantAgentMapping (an AgentDto) to the master Agents entity, which it is not
        /// <summary>
        /// Assigns agent to tenant
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("AddTenantAgentMapping")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> AddTenantAgentMapping([FromBody] Tuple<AddTenantAgentMapping, int> agentToTenant)
        {
            try
            {
                bool result = await _tenantsManagementService.AddTenantAgentMapping((Agents)agentToTenant.Item1, agentToTenant.Item2);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }
#endif

        /// <summary>
        /// Removes agent from tenant
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("RemoveTenantAgentMapping")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> RemoveTenantAgentMapping([FromBody] Tuple<int, int> agentFromTenant)
        {
            try
            {
                bool result = await _tenantsManagementService.RemoveTenantAgentMapping(agentFromTenant.Item1, agentFromTenant.Item2);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Gets all DataSources
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [Route("GetDataSources")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> GetDataSources()
        {
            try
            {
                List<string> result = await _tenantsManagementService.GetDataSources();
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Validates new tenant database
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("ValidateNewTenantDatabaseConnection")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> ValidateNewTenantDatabaseConnection([FromBody] ValidateNewTenantDatabaseConnectionVM newTenant)
        {
            try
            {
                TenantDatabaseEnum result = await _tenantsManagementService.ValidateNewTenantDatabaseConnection(newTenant);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Gets a list of databases for the SQL server connection string
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("GetSQLDatabases")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> GetSQLDatabases([FromBody] SQLNewTenantDatabaseConnectionVM newTenant)
        {
            try
            {
                List<string> result = await _tenantsManagementService.GetSQLDatabases(newTenant);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Tests an LDAP connection
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("TestLdapConnection")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> TestLdapConnection([FromBody] TestLdapConnectionVM ldapConnection)
        {
            try
            {
                bool result = _tenantsManagementService.TestLdapConnection(ldapConnection);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

#if LEFT_OUT // reads SettingEnum.AppSettings/DbSettings/LdapSettings/SsoEnabled/NotificationsEnabled/SmtpSettings/LdapAuthSettings, AuthProviderType.WebApp and DatabaseDto.ToDatabase, which exist nowhere
        /// <summary>
        /// Adds a new Tenant configuration
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("AddNewTenant")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> AddNewTenant([FromBody] (AddNewTenantDatabaseVM, int?) data)
        {
            try
            {
                Task<GroupChildDto> user = _userManagementService.GetUserById(data.Item2.Value);
                var sqlConfiguration = await _tenantsManagementService.GetSqlConfigurationDto(data.Item1.NewTenantDatabaseConnectionVM);
                string[] serverNames = data.Item1.NewTenantDatabaseConnectionVM.ServerName.Split(new char[] { '\\' });
                var serverName = serverNames.First();
                var sqlInstance = serverNames.Count() > 1 ? serverNames.Last() : "";

                string serverIp = string.Empty;

                DatabaseDto dbTenant = new DatabaseDto
                {
                    ServerIp = serverIp,
                    ServerName = serverName,
                    SqlInstance = sqlInstance,
                    DbName = data.Item1.NewTenantDatabaseConnectionVM.DatabaseName
                };

                TenantDto newTenant = new TenantDto
                {
                    Name = data.Item1.NewTenantDatabaseConnectionVM.TenantName,
                    MappedDatabase = dbTenant,
                    Logo = data.Item1.NewTenantDatabaseConnectionVM.TenantLogo
                };

                var dbTenantCreationResult = await _databaseOperationsService.ComposeAndRunSQLScript(sqlConfiguration, newTenant);

                bool dbTenantExists = await _tenantsManagementService.DbTenantExists(dbTenant);

                if (dbTenantCreationResult && dbTenantExists)
                {

                    int newTenantId = await _tenantsManagementService.AddTenant(newTenant.Name, newTenant.MappedDatabase.ToDatabase(), newTenant.Logo, sqlConfiguration);

                    if (!string.IsNullOrEmpty(data.Item1.AdDomainDto.FQDN))
                    {
                        int domainId = await _userManagementService.AddDomainWithId(data.Item1.AdDomainDto, newTenantId);

                        var autoCreatedProvider = new AuthProviderDto();
                        autoCreatedProvider.AdDomainId = domainId;
                        autoCreatedProvider.ClientId = domainId.ToString();
                        autoCreatedProvider.Name = data.Item1.AdDomainDto.FQDN;
                        autoCreatedProvider.DisplayName = data.Item1.AdDomainDto.FQDN;
                        autoCreatedProvider.ProviderType = AuthProviderType.WebApp;
                        autoCreatedProvider.ShowProviderOnLogin = false;

                        await _providerService.CreateProviderAsync(autoCreatedProvider, newTenantId);

                    }

                    if(await _tenantsManagementService.TableExists(newTenant) == false) //new tenant table does not exist yet
                    {
                        WorkflowCategoryDto snippetsCategory = new WorkflowCategoryDto
                        {
                            Description = "Workflow Snippets",
                            IsReadOnly = true,
                            IsSnippetCategory = true,
                            Name = "Snippets",
                            OrderIndex = 1,
                            ParentId = -1,
                            Icon = data.Item1.Icon
                        };

                        await _wfManagementService.CreateWorkflowCategory(snippetsCategory, newTenantId);
                    }

                    //SETTINGS
                    var appSettings = await _settingsService.GetSettingValue(SettingEnum.AppSettings);
                    var dbSettings = await _settingsService.GetSettingValue(SettingEnum.DbSettings);
                    var ldapSettings = await _settingsService.GetSettingValue(SettingEnum.LdapSettings);
                    var ssoEnabled = await _settingsService.GetSettingValue(SettingEnum.SsoEnabled);
                    var notificationsEnabled = await _settingsService.GetSettingValue(SettingEnum.NotificationsEnabled);
                    var smtpEnabled = await _settingsService.GetSettingValue(SettingEnum.SmtpSettings);
                    var ldapAuthEnabled = await _settingsService.GetSettingValue(SettingEnum.LdapAuthSettings);


                    await _settingsService.SetSettingValue(SettingEnum.AppSettings, appSettings, newTenantId);
                    await _settingsService.SetSettingValue(SettingEnum.DbSettings, dbSettings, newTenantId);
                    await _settingsService.SetSettingValue(SettingEnum.LdapSettings, ldapSettings, newTenantId);
                    await _settingsService.SetSettingValue(SettingEnum.SsoEnabled, ssoEnabled, newTenantId);
                    await _settingsService.SetSettingValue(SettingEnum.NotificationsEnabled, notificationsEnabled, newTenantId);
                    await _settingsService.SetSettingValue(SettingEnum.SmtpSettings, smtpEnabled, newTenantId);
                    await _settingsService.SetSettingValue(SettingEnum.LdapAuthSettings, ldapAuthEnabled, newTenantId);

                    if (!string.IsNullOrWhiteSpace(data.Item1.CustomAdmin.LogonName))
                    {
                        GroupChildDto customUserGroupChild = new GroupChildDto
                        {
                            DisplayName = data.Item1.CustomAdmin.DisplayName,
                            Identifier = data.Item1.CustomAdmin.LogonName,
                            Domain = "custom"
                        };

                        int idGroupChild = await _userManagementService.AddCustomUser(1, customUserGroupChild, data.Item1.CustomAdmin, newTenantId);


                        UserDto userCustom = new UserDto
                        {
                            Domain = user.Result.Domain,
                            SamAccount = user.Result.Identifier,
                            IsMaster = false
                        };

                        await _tenantsManagementService.AddTenantUsersMapping(new List<UserDto>() { userCustom }, newTenantId);
                    }


                    if (!string.IsNullOrEmpty(data.Item1.SuperAdmin))//created from portal/master
                    {
                        string[] userSgroup = data.Item1.SuperAdmin.Split(new char[] { '\\' });

                        GroupChildDto sUserGroupChild = new GroupChildDto
                        {
                            ChildType = GroupChildTypeEnum.User,
                            Identifier = userSgroup[1],
                            Domain = userSgroup[0],
                            DisplayName = userSgroup[1]
                        };

                        int idGroupChild = await _userManagementService.CreateUser(sUserGroupChild, newTenantId);
                        await _userManagementService.CreateUserGroupMapping(idGroupChild, (int)GroupChildTypeEnum.User, newTenantId);
                        UserDto superUser = new UserDto
                        {
                            Domain = user.Result.Domain,
                            SamAccount = user.Result.Identifier,
                            IsMaster = false
                        };
                        await _tenantsManagementService.AddTenantUsersMapping(new List<UserDto>() { superUser }, newTenantId);
                    }

                    if (!string.IsNullOrWhiteSpace(data.Item1.PortalName))
                    {
                        List<Client> clients = await _settingsService.GetClientsData();
                        //find the flowster portal
                        Client portalClient = clients.FirstOrDefault(x =>
                            x.ClientName.ToLower().Equals("web portal") ||
                            x.ClientName.ToLower().Equals("flowsterwebservice") ||
                            x.ClientName.ToLower().Equals("portal"));
                        if (portalClient != null)
                        {
                            int idAuthClient = await _settingsService.InsertNewClient(data.Item1.PortalName,
                                portalClient.ClientDescription, portalClient.ClientHash, newTenantId, true, true, false, true, true, portalClient.URL);

                            foreach (var clientSetting in portalClient.Settings)
                            {
                                await _settingsService.InsertNewSetting(idAuthClient, clientSetting.ClientSettingName,
                                    clientSetting.ClientSettingValue, clientSetting.ClientSettingDescription, newTenantId);
                            }
                        }
                    }

                    //save components for current tenant
                    var componentsList = await _loggingService.GetComponentsStatusAndPing();
                    foreach (var componentVal in componentsList)
                    {
                        await _loggingService.AddComponent(componentVal.Item1, newTenantId);
                    }


                    return new OkObjectResult(TenantDatabaseEnum.Created);
                }
                else
                {
                    return new OkObjectResult(TenantDatabaseEnum.Failed);
                }
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }
#endif

        /// <summary>
        /// Deletes a tenant
        /// </summary>
        /// <returns></returns>
        [HttpDelete]
        [Route("DeleteTenant")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> DeleteTenant(int tenantId)
        {
            try
            {
                List<Sessions> adminSessions = await _userSessionsManagementService.GetAdminSessions(tenantId);

                var hasOpenedSessions = adminSessions.Any(x => x.EndDate == null);

                if (hasOpenedSessions)
                {
                    return new OkObjectResult(TenantDatabaseEnum.TenantCouldNotBeDeleted);
                }

                TenantDatabaseEnum result = await _tenantsManagementService.DeleteTenant(tenantId);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Saves the information tab changes
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("InformationSaveChanges")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> InformationSaveChanges([FromBody] InformationTenantDto tenantDto)
        {
            try
            {
                string result = await _tenantsManagementService.InformationSaveChanges(tenantDto);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }

        }

        /// <summary>
        /// Tests if the database can be reached with the updated configuration
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("TestTenantDbConnection")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> TestTenantDbConnection([FromBody] InformationTenantDto tenantDto)
        {
            try
            {
                string result = _tenantsManagementService.TestTenantDbConnection(tenantDto);
                return new OkObjectResult(result);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }

        }

#if LEFT_OUT // SettingEnum has no CentralStoragePath member and no other name holds the central storage path
        /// <summary>
        /// Saves the Central storage path changes
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("ApplyCentralStoragePath")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> ApplyCentralStoragePath([FromBody] CentralStorageTenantDto tenantDto)
        {
            try
            {
                bool result = await _settingsService.SetSettingValue(SettingEnum.CentralStoragePath, tenantDto.CentralStoragePath, tenantDto.Id);
                if (result)
                {
                    return new OkObjectResult("Changes saved successfully!");
                }
                else
                {
                    return new OkObjectResult("Couldn't update the Central Storage Path too the new location.");
                }
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }

        }
#endif

        /// <summary>
        /// Inserts a binding in the runtime table
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("InsertRuntimeBinding")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> InsertRuntimeBinding([FromBody](int, string, string, string, string, string, string, int) data)
        {
            try
            {
                string res = await _wfManagementService.InsertRuntimeBinding(data.Item1, data.Item2, data.Item3, data.Item4, data.Item5, data.Item6, data.Item7, data.Item8);
                return new OkObjectResult(res);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Removes a binding in the runtime table
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("RemoveRuntimeBinding")]
        [DefaultFlowsterHeaders(false)]
        public async Task<IActionResult> RemoveRuntimeBinding([FromBody](string, int) data)
        {
            try
            {
                bool res = await _wfManagementService.RemoveRuntimeBinding(data.Item1, data.Item2);
                return new OkObjectResult(res);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }
    }
}
