/*
 * Exposes dashboard and gadget operations over HTTP by passing each request to the injected
 * IDashboardService and returning its result unchanged. Every action has the same shape: bind the
 * request, await one service call, and on any exception rethrow a FlowsterException that carries
 * the original message, with the original exception as its inner exception. The controller keeps
 * no state besides the service reference, so the actions can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.ReportingManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Exceptions;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace RestApi.Controllers
{
    /// <summary>
    /// Routes resolve under api/Dashboard. Every action requires an authenticated caller, and the
    /// class is left out of API explorer output, so generated API descriptions do not list these
    /// endpoints.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    [Authorize] //This can be modified for specific authorization
    [ApiExplorerSettings(IgnoreApi = true)]
    public class DashboardController : ControllerBase
    {
        /// <summary>
        /// Set once through constructor injection and shared by all actions.
        /// </summary>
        private readonly IDashboardService _dashboardService;

        public DashboardController(IDashboardService dashboardService)
        {
            _dashboardService = dashboardService;
        }

        /// <summary>
        /// The body must be a bare JSON number such as 42, not an object, because the int is bound
        /// directly from the request body.
        /// </summary>
        [HttpPost, Route("GetDashboardsForUser")]
        public async Task<List<Dashboard>> GetDashboardsForUser([FromBody]int userId)
        {
            try
            {
                return await _dashboardService.GetDashboardsForUser(userId);
            }
            catch (Exception e)
            {
                // Keeping e as the inner exception preserves its type and stack trace while
                // callers up the pipeline see one exception type; the same wrapping repeats in
                // every action below.
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost, Route("GetCurrentDashboardForUser")]
        public async Task<Dashboard> GetCurrentDashboardForUser([FromBody] int userId)
        {
            try
            {
                return await _dashboardService.GetCurrentDashboardForUser(userId);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Item1 and Item2 are passed to the service by position, so their order in the request
        /// decides which service argument each value fills.
        /// </summary>
        [HttpPost, Route("SetCurrentDashboardForUser")]
        public async Task<bool> SetCurrentDashboardForUser([FromBody] Tuple<int, int> dashboardData)
        {
            try
            {
                return await _dashboardService.SetCurrentDashboardForUser(dashboardData.Item1, dashboardData.Item2);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Item1 of the value tuple is the dashboard view model, and Item2 is the int passed as the
        /// service's second argument.
        /// </summary>
        [HttpPost, Route("CreateDashboard")]
        public async Task<bool> CreateDashboard([FromBody] (DashboardVM, int) createDash)
        {
            try
            {
                return await _dashboardService.CreateDashboard(createDash.Item1, createDash.Item2);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost, Route("UpdateDashboard")]
        public async Task<bool> UpdateDashboard([FromBody] DashboardVM dashboard)
        {
            try
            {
                return await _dashboardService.UpdateDashboard(dashboard);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost, Route("DeleteDashboard")]
        public async Task<bool> DeleteDashboard([FromBody]int dashboardId)
        {
            try
            {
                return await _dashboardService.DeleteDashboard(dashboardId);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Both share actions take the same DashboardShareVM shape. The Get action returns the
        /// model the service produces, and the Set action reports a bool.
        /// </summary>
        [HttpPost("GetShareDashboard")]
        public async Task<DashboardShareVM> GetShareDashboard([FromBody]DashboardShareVM shareDashboard)
        {
            try
            {
                return await _dashboardService.GetShareDashboard(shareDashboard);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost("SetShareDashboard")]
        public async Task<bool> SetShareDashboard([FromBody]DashboardShareVM shareDashboard)
        {
            try
            {
                return await _dashboardService.SetShareDashboard(shareDashboard);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// The URL segment CopyDashboard comes from the attribute, not the method name, so renaming
        /// the method does not change the endpoint.
        /// </summary>
        [HttpPost("CopyDashboard")]
        public async Task<bool> CopyDashboardard([FromBody] DashboardCopyVM copyDashboard)
        {
            try
            {
                return await _dashboardService.CopyDashboard(copyDashboard);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost, Route("GetGadgetsForDashboard")]
        public async Task<List<DashboardGadgetVM>> GetGadgetsForDashboard([FromBody]DashboardGetGadgetsVM model)
        {
            try
            {
                return await _dashboardService.GetGadgetsForDashboard(model);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// id is read from the path: GET api/Dashboard/GetGadget/7 passes 7. A segment that is not
        /// an integer fails model binding, and under ApiController this returns a 400 response
        /// before the action runs.
        /// </summary>
        [HttpGet("GetGadget/{id}")]
        public async Task<DashboardGadgetVM> GetGadget(int id)
        {
            try
            {
                return await _dashboardService.GetGadget(id);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Item1 is forwarded as the service's first argument and Item2 as the gadget model. The
        /// int the service returns is passed straight back.
        /// </summary>
        [HttpPost, Route("AddGadget")]
        public async Task<int> AddGadget([FromBody] Tuple<int, AddGadgetViewModel> addGadget)
        {
            try
            {
                return await _dashboardService.AddGadget(addGadget.Item1, addGadget.Item2);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPut("ConfigureGadget")]
        public async Task<bool> ConfigureGadget([FromBody] DashboardGadgetConfigurationObjVM model)
        {
            try
            {
                return await _dashboardService.ConfigureGadget(model);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// gadgetId comes from the path and the gadget data from the body, so a single request
        /// combines both sources.
        /// </summary>
        [HttpPut("UpdateGadget/{gadgetId}")]
        public async Task<bool> UpdateGadget(int gadgetId, [FromBody]AddGadgetViewModel gadget)
        {
            try
            {
                return await _dashboardService.UpdateGadget(gadgetId, gadget);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// Returns the list produced by the service rather than echoing the list that was sent.
        /// </summary>
        [HttpPut("UpdateGadgets/{dashboardId}")]
        public async Task<List<AddGadgetViewModel>> UpdateGadgets(int dashboardId,
            [FromBody] List<AddGadgetViewModel> gadgets)
        {
            try
            {
                return await _dashboardService.UpdateGadgets(dashboardId, gadgets);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        [HttpPost, Route("RemoveGadget")]
        public async Task<bool> RemoveGadget([FromBody] int gadgetId)
        {
            try
            {
                return await _dashboardService.RemoveGadget(gadgetId);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }

        /// <summary>
        /// The byte array goes through the output formatter, not a file result, so a JSON formatter
        /// writes it as a Base64 string.
        /// </summary>
        [HttpGet("CounterImage/{gadgetId}")]
        public async Task<byte[]> GetCounterImage(int gadgetId)
        {
            try
            {
                return await _dashboardService.GetCounterImage(gadgetId);
            }
            catch (Exception e)
            {
                throw new FlowsterException(e.Message, e);
            }
        }
    }
}
