using System;
using RALVIDOR.Flowster.RestApi.Infrastructure.Exceptions;
using RALVIDOR.Flowster.RestApi.SwaggerConfig;
using RALVIDOR.Flowster.SwaggerService.Interfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using RALVIDOR.Flowster.RestApi.Infrastructure.SwaggerModels.DashboardModels;
using System.Threading.Tasks;

namespace RestApi.Controllers
{
    /// <summary>
    /// Each action resolves under "api/DashboardSwagger/" followed by its own route text.
    /// [Authorize] applies to every action, and [ApiController] answers an invalid bound model with
    /// 400 before the action body runs. Reads are POST too, so callers send ids and filters as a
    /// JSON body rather than in the query string.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize]
    public class DashboardSwaggerController : ControllerBase
    {
        /// <summary>
        /// Besides the sign-in required by [Authorize], this class checks nothing about who owns a
        /// dashboard or widget; each action passes the body model straight to this service.
        /// </summary>
        private readonly IDashboardSwaggerService _dashboardSwaggerService;

        public DashboardSwaggerController(IDashboardSwaggerService dashboardSwaggerService)
        {
            // The service comes from dependency injection and is stored without a null check;
            // every action relies on it being set.
            _dashboardSwaggerService = dashboardSwaggerService;
        }

        /// <summary>
        /// Get all dashboards for user
        /// </summary>
        /// <param name="model">Dashboard Get All Model</param>

        [HttpPost]
        [Route("GetAllDashboardsForUser")]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> GetAllDashboardsForUser([FromBody]DashboardGetAllSwaggerModel model)
        {
            // The await stays inside the try so that a task which faults after the service hands
            // it back is still caught here; returning the task unawaited would let its failure
            // bypass the catch.
            try
            {
                // Ok sends the service result as the 200 body; a failure never reaches it because
                // it throws to the catch below.
                return Ok(await _dashboardSwaggerService.GetAllDashboardsForUser(model));
            }
            catch (Exception e)
            {
                // Every failure, whatever its type, leaves as a FlowsterException with the same
                // message, and the original is kept as the inner exception so its type and stack
                // trace are not lost. Nothing is swallowed, so an action never returns a result
                // after a service error.
                throw new FlowsterException(e.Message, e);
            }
        }


        /// <summary>
        /// Get dashboard by Id
        /// </summary>
        /// <param name="model">Dashboard Get Swagger Model</param>

        [HttpPost]
        [Route("GetDashboardById")]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> GetDashboardById([FromBody]DashboardGetSwaggerModel model)
        {
            try
            {
                return Ok(await _dashboardSwaggerService.GetDashboardById(model));
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }


        /// <summary>
        /// Add new dashboard
        /// </summary>
        /// <param name="model">Dashboard Add Swagger Model</param>
        [HttpPost]
        [Route("AddDashboard")]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> AddDashboard([FromBody]DashboardAddSwaggerModel model)
        {
            try
            {
                return Ok(await _dashboardSwaggerService.AddDashboard(model));
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }


        /// <summary>
        /// Edit dashboard
        /// </summary>
        /// <param name="model">Dashboard Edit Swagger Model</param>

        [HttpPost]
        [Route("EditDashboard")]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> EditDashboard([FromBody]DashboardEditSwaggerModel model)
        {
            try
            {
                return Ok(await _dashboardSwaggerService.EditDashboard(model));
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }



        /// <summary>
        /// Delete dashboard
        /// </summary>
        /// <param name="model">Dashboard Delete Swagger Model</param>

        [HttpPost]
        [Route("DeleteDashboard")]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> DeleteDashboard([FromBody]DashboardDeleteSwaggerModel model)
        {
            try
            {
                // Delete answers with Ok and the service result like every other action; this
                // controller has no 204 or 404 path, so a missing item shows up only through what
                // the service returns or throws.
                return Ok(await _dashboardSwaggerService.DeleteDashboard(model));
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }

        }


        /// <summary>
        /// Get dashboard sharing settings
        /// </summary>
        /// <param name="model">Dashboard Share Get Swagger Model</param>

        [HttpPost]
        [Route("ShareGetDashboard")]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> ShareGetDashboard([FromBody]DashboardShareGetSwaggerModel model)
        {
            try
            {
                return Ok(await _dashboardSwaggerService.ShareGetDashboard(model));
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }

        }

        /// <summary>
        /// Set dashboard sharing settings
        /// </summary>
        /// <param name="model">Dashboard Share Set Swagger Model</param>

        [HttpPost]
        [Route("ShareSetDashboard")]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> ShareSetDashboard([FromBody]DashboardShareSetSwaggerModel model)
        {
            try
            {
                return Ok(await _dashboardSwaggerService.ShareSetDashboard(model));
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }

        }

        /// <summary>
        /// Get all widgets for dashboard
        /// </summary>
        /// <param name="model">Get All Widget Swagger Model</param>

        [HttpPost]
        [Route("GetAllWidgetsForDashboard")]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> GetAllWidgetsForDashboard([FromBody]WidgetGetAllSwaggerModel model)
        {
            try
            {
                return Ok(await _dashboardSwaggerService.GetAllWidgetsForDashboard(model));
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }

        }

        /// <summary>
        /// Get widget by Id
        /// </summary>
        /// <param name="model">Get Widget Swagger Model</param>

        [HttpPost]
        [Route("GetWidgetById")]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> GetWidgetById([FromBody]WidgetGetSwaggerModel model)
        {
            try
            {
                return Ok(await _dashboardSwaggerService.GetWidgetById(model));
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }

        }

        /// <summary>
        /// Edit existing widget info
        /// </summary>
        /// <param name="model">Edit Widget Swagger Model</param>

        [HttpPost]
        [Route("EditWidget")]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> EditWidget([FromBody]WidgetEditSwaggerModel model)
        {
            try
            {
                return Ok(await _dashboardSwaggerService.EditWidget(model));
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }

        }

        /// <summary>
        /// Delete widget
        /// </summary>
        /// <param name="model">Delete Widget Swagger Model</param>

        [HttpPost]
        [Route("DeleteWidget")]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> DeleteWidget([FromBody]WidgetDeleteSwaggerModel model)
        {
            try
            {
                return Ok(await _dashboardSwaggerService.DeleteWidget(model));
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }

        }

        /// <summary>
        /// Add Workflow Execution Usage Widget to dashboard
        /// </summary>
        /// <param name="model">Workflow Execution Usage Widget Swagger Model</param>
        [HttpPost]
        [Route("AddWorkflowExecutionUsageWidgetWidget")]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> AddWorkflowExecutionUsageWidgetWidget([FromBody]WorkflowExecutionUsageWidgetSwaggerModel model)
        {
            // The route text, doubled "WidgetWidget" included, is the URL clients call; changing
            // it changes the endpoint every caller must use.
            try
            {
                // PopulateConfigs must run before AddWidget. Every widget endpoint hands its typed
                // model to the same AddWidget method, so this call is the only per-kind step in
                // the controller; moving it after the service call would pass the model along
                // before it has run.
                model.PopulateConfigs();

                // Every widget kind goes through this single AddWidget method, and the response is
                // whatever it returns, sent as a 200.
                return Ok(await _dashboardSwaggerService.AddWidget(model));
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }

        }

        /// <summary>
        /// Add Workflow Top Widget to dashboard
        /// </summary>
        /// <param name="model">Workflow Top Widget Swagger Model</param>
        [HttpPost]
        [Route("AddWorkflowTopWidgetWidget")]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> AddWorkflowTopWidgetWidget([FromBody]WorkflowTopWidgetSwaggerModel model)
        {
            try
            {
                // A null body model would make this call throw, and the catch then wraps that like
                // any other error.
                model.PopulateConfigs();

                return Ok(await _dashboardSwaggerService.AddWidget(model));
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }

        }

        /// <summary>
        /// Add SQL Widget to dashboard
        /// </summary>
        /// <param name="model">SQL Widget Swagger Model</param>

        [HttpPost]
        [Route("AddSQLWidget")]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> AddSQLWidget([FromBody]SQLWidgetSwaggerModel model)
        {
            try
            {
                // Same order as the other Add*Widget actions: PopulateConfigs first, then
                // AddWidget, both inside the try so a failure in either is wrapped the same way.
                model.PopulateConfigs();

                return Ok(await _dashboardSwaggerService.AddWidget(model));
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Add PowerShell Widget to dashboard
        /// </summary>
        /// <param name="model">PowerShell Widget Swagger Model</param>

        [HttpPost]
        [Route("AddPowerShellWidget")]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> AddPowerShellWidget([FromBody]PowerShellWidgetSwaggerModel model)
        {
            try
            {
                model.PopulateConfigs();

                return Ok(await _dashboardSwaggerService.AddWidget(model));
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Add SSH Widget to dashboard
        /// </summary>
        /// <param name="model">SSH Widget Swagger Model</param>

        [HttpPost]
        [Route("AddSSHWidget")]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> AddSSHWidget([FromBody]SSHWidgetSwaggerModel model)
        {
            try
            {
                model.PopulateConfigs();

                return Ok(await _dashboardSwaggerService.AddWidget(model));
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Add IFrame Widget to dashboard
        /// </summary>
        /// <param name="model">IFrame Widget Swagger Model</param>

        [HttpPost]
        [Route("AddIFrameWidget")]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> AddIFrameWidget([FromBody]IFrameWidgetSwaggerModel model)
        {
            try
            {
                model.PopulateConfigs();

                return Ok(await _dashboardSwaggerService.AddWidget(model));
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Add Workflow Counter Widget to dashboard
        /// </summary>
        /// <param name="model">Workflow Counter Widget Swagger Model</param>

        [HttpPost]
        [Route("AddWorkflowCounterWidget")]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> AddWorkflowCounterWidget([FromBody] WorkflowCounterWidgetSwaggerModel model)
        {
            try
            {
                model.PopulateConfigs();

                return Ok(await _dashboardSwaggerService.AddWidget(model));
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Add Workflow Status Widget to dashboard
        /// </summary>
        /// <param name="model">Workflow Status Widget Swagger Model</param>

        [HttpPost]
        [Route("AddWorkflowStatusWidget")]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> AddWorkflowStatusWidget([FromBody] WorkflowStatusWidgetSwaggerModel model)
        {
            try
            {
                model.PopulateConfigs();

                return Ok(await _dashboardSwaggerService.AddWidget(model));
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Add Workflow Approval Requests Widget to dashboard
        /// </summary>
        /// <param name="model">Workflow Approval Requests Widget Swagger Model</param>

        [HttpPost]
        [Route("AddWorkflowApprovalRequestsWidget")]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> AddWorkflowApprovalRequestsWidget([FromBody] WorkflowApprovalRequestsWidgetSwaggerModel model)
        {
            try
            {
                model.PopulateConfigs();

                return Ok(await _dashboardSwaggerService.AddWidget(model));
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Add Users Counter Widget to dashboard
        /// </summary>
        /// <param name="model">Users Counter Widget Swagger Model</param>

        [HttpPost]
        [Route("AddUsersCounterWidget")]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> AddUsersCounterWidget([FromBody] UsersCounterWidgetSwaggerModel model)
        {
            try
            {
                model.PopulateConfigs();

                return Ok(await _dashboardSwaggerService.AddWidget(model));
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Add Workflow Executions Widget to dashboard
        /// </summary>
        /// <param name="model">Workflow Executions Widget Swagger Model</param>
        [HttpPost]
        [Route("AddWorkflowExecutionsWidget")]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> AddWorkflowExecutionsWidget([FromBody]WorkflowExecutionsWidgetSwaggerModel model)
        {
            try
            {
                model.PopulateConfigs();

                return Ok(await _dashboardSwaggerService.AddWidget(model));
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Add Python Widget to dashboard
        /// </summary>
        /// <param name="model">Python Widget Swagger Model</param>

        [HttpPost]
        [Route("AddPythonWidget")]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> AddPythonWidget([FromBody]PythonWidgetSwaggerModel model)
        {
            try
            {
                model.PopulateConfigs();

                return Ok(await _dashboardSwaggerService.AddWidget(model));
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Add WMI Widget to dashboard
        /// </summary>
        /// <param name="model">WMI Widget Swagger Model</param>

        [HttpPost]
        [Route("AddWMIWidget")]
        [DefaultFlowsterHeaders]
        public async Task<IActionResult> AddWMIWidget([FromBody] WMIWidgetSwaggerModel model)
        {
            try
            {
                model.PopulateConfigs();

                return Ok(await _dashboardSwaggerService.AddWidget(model));
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }
    }
}
