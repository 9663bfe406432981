using RALVIDOR.Bramelia.DAL.DtoLibrary.Contexts;
using RALVIDOR.Bramelia.ReportingManagementService.Interfaces;
using RALVIDOR.Bramelia.RestApi.Infrastructure.Exceptions;
using RALVIDOR.Bramelia.WFManagementService.Interfaces;
using RALVIDOR.Bramelia.AssetsManagementService.Interfaces;
using System;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;
using Microsoft.EntityFrameworkCore;
using RALVIDOR.Bramelia.DAL.DtoLibrary.Database;
using RALVIDOR.Bramelia.ClientsManagementService.Interfaces;
using RALVIDOR.Bramelia.CompatibilityManagementService.Interfaces;
using Microsoft.IdentityModel.Tokens;
using RALVIDOR.Bramelia.TenantsManagementService.Interfaces;

namespace RestApi.Controllers
{
    [Route("api/[controller]")]
    [AllowAnonymous]
    [ApiExplorerSettings(IgnoreApi = true)]
    public class WebAppsController : ControllerBase
    {
        private IWFManagementService _wfManagementService;
        private IClientsManagementService _clientsManagementService;
        private RALVIDOR.Bramelia.UserManagementService.Interfaces.IUserManagementService _usermanagementService;
        private RALVIDOR.Bramelia.ParametersManagementService.Interfaces.IParametersManagementService _parametersManagementService;
        private IParametersService _parametersCompatibilityService;
        private IExecutionControllerClientService _executionControllerClientService;
        private IVMService _vmService;
        private RALVIDOR.Bramelia.SettingService.Interfaces.ISettingsService _settingsService;
        private RALVIDOR.Bramelia.SchedulerManagementService.Interfaces.ISchedulerManagementService _schedulerManagementService;
        private IReportingManagementService _reportingManagementService;
        private RALVIDOR.Bramelia.ApprovalManagementService.Interfaces.IApprovalManagementService _approvalManagementService;
        private IGlobalVariablesService _globalVariablesService;
        private BrameliaContext _brameliaContext;
        private ITenantsManagementService _tenantsManagementService;

        public WebAppsController(IWFManagementService wfManagementService, IClientsManagementService clientsManagementService, RALVIDOR.Bramelia.UserManagementService.Interfaces.IUserManagementService userManagementService, RALVIDOR.Bramelia.ParametersManagementService.Interfaces.IParametersManagementService parametersManagementService, IParametersService parametersCompatibilityService, IExecutionControllerClientService executionControllerClientService, IVMService vmService, RALVIDOR.Bramelia.SettingService.Interfaces.ISettingsService settingsService, RALVIDOR.Bramelia.SchedulerManagementService.Interfaces.ISchedulerManagementService schedulerManagementService, IReportingManagementService reportingManagementService, RALVIDOR.Bramelia.ApprovalManagementService.Interfaces.IApprovalManagementService approvalManagementService, IGlobalVariablesService globalVariablesService, BrameliaContext brameliaContext, ITenantsManagementService tenantsManagementService)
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
            _brameliaContext = brameliaContext;
            _tenantsManagementService = tenantsManagementService;
        }
    
        [HttpPost]
        [Route("GetAllTenants")]
        [AllowAnonymous]
        public async System.Threading.Tasks.Task<IActionResult> GetAllTenants()
        {
            try
            {
                var tenants = await _tenantsManagementService.GetAllTenants();
                return Ok(tenants);
            }
            catch (Exception e)
            {
                throw new BrameliaException(e.Message, e);
            }
        }

        [HttpPost]
        [Route("GetClients")]
        [AllowAnonymous]
        public async System.Threading.Tasks.Task<IActionResult> GetClients()
        {
            try
            {                
                var servicePortals = await _clientsManagementService.GetClients();
                return Ok(servicePortals);
            }
            catch (Exception e)
            {
                throw new BrameliaException(e.Message, e);
            }
        }

    }

}
