/*
 * Exposes two anonymous POST endpoints, hidden from API descriptions, that return the full list of
 * tenants and the list of clients from their management services. The constructor receives its
 * services and the database context through dependency injection and stores each one in a field.
 * The actions read only the tenants and clients services and pass their results straight back as
 * JSON.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.ReportingManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Exceptions;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using System;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;
using Microsoft.EntityFrameworkCore;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.ClientsManagementService.Interfaces;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using Microsoft.IdentityModel.Tokens;
using RALVIDOR.Flowster.TenantsManagementService.Interfaces;

namespace RestApi.Controllers
{
    /// <summary>
    /// Routes resolve under api/WebApps; AllowAnonymous at class level lets callers in without
    /// authentication, and IgnoreApi keeps these actions out of generated API descriptions.
    /// </summary>
    [Route("api/[controller]")]
    [AllowAnonymous]
    [ApiExplorerSettings(IgnoreApi = true)]
    public class WebAppsController : ControllerBase
    {
        /// <summary>
        /// Each field is set once in the constructor and never reassigned.
        /// </summary>
        private IWFManagementService _wfManagementService;
        private IClientsManagementService _clientsManagementService;
        private RALVIDOR.Flowster.UserManagementService.Interfaces.IUserManagementService _usermanagementService;
        private RALVIDOR.Flowster.ParametersManagementService.Interfaces.IParametersManagementService _parametersManagementService;
        private IParametersService _parametersCompatibilityService;
        private IExecutionControllerClientService _executionControllerClientService;
        private IVMService _vmService;
        private RALVIDOR.Flowster.SettingService.Interfaces.ISettingsService _settingsService;
        private RALVIDOR.Flowster.SchedulerManagementService.Interfaces.ISchedulerManagementService _schedulerManagementService;
        private IReportingManagementService _reportingManagementService;
        private RALVIDOR.Flowster.ApprovalManagementService.Interfaces.IApprovalManagementService _approvalManagementService;
        private IGlobalVariablesService _globalVariablesService;
        private FlowsterContext _flowsterContext;
        private ITenantsManagementService _tenantsManagementService;

        /// <summary>
        /// Arguments are stored as given with no null checks, so a missing service registration
        /// surfaces from the container when the controller is resolved, not here.
        /// </summary>
        public WebAppsController(IWFManagementService wfManagementService, IClientsManagementService clientsManagementService, RALVIDOR.Flowster.UserManagementService.Interfaces.IUserManagementService userManagementService, RALVIDOR.Flowster.ParametersManagementService.Interfaces.IParametersManagementService parametersManagementService, IParametersService parametersCompatibilityService, IExecutionControllerClientService executionControllerClientService, IVMService vmService, RALVIDOR.Flowster.SettingService.Interfaces.ISettingsService settingsService, RALVIDOR.Flowster.SchedulerManagementService.Interfaces.ISchedulerManagementService schedulerManagementService, IReportingManagementService reportingManagementService, RALVIDOR.Flowster.ApprovalManagementService.Interfaces.IApprovalManagementService approvalManagementService, IGlobalVariablesService globalVariablesService, FlowsterContext flowsterContext, ITenantsManagementService tenantsManagementService)
        {
            _wfManagementService = wfManagementService;
            _clientsManagementService = clientsManagementService;
            _usermanagementService = userManagementService;
            _parametersManagementService = parametersManagementService;
            _parametersCompatibilityService = parametersCompatibilityService;
            _executionControllerClientService = executionControllerClientService;
            _vmService = vmService;
            _settingsService = settingsService;
            _schedulerManagementService = schedulerManagementService;
            _reportingManagementService = reportingManagementService;
            _approvalManagementService = approvalManagementService;
            _globalVariablesService = globalVariablesService;
            _flowsterContext = flowsterContext;
            _tenantsManagementService = tenantsManagementService;
        }
    
        /// <summary>
        /// POST with no body; the attribute repeats the class-level anonymous access.
        /// </summary>
        [HttpPost]
        [Route("GetAllTenants")]
        [AllowAnonymous]
        public async System.Threading.Tasks.Task<IActionResult> GetAllTenants()
        {
            try
            {
                // All tenants are returned with no filtering or paging in this action.
                var tenants = await _tenantsManagementService.GetAllTenants();
                return Ok(tenants);
            }
            catch (Exception e)
            {
                // Any failure is rethrown as FlowsterException with the same message and the
                // original as inner exception, so the HTTP response depends on how
                // FlowsterException is handled elsewhere in the pipeline.
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("GetClients")]
        [AllowAnonymous]
        public async System.Threading.Tasks.Task<IActionResult> GetClients()
        {
            try
            {                
                // The client list is returned unchanged with status 200.
                var servicePortals = await _clientsManagementService.GetClients();
                return Ok(servicePortals);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

    }

}
