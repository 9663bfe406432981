/*
 * Exposes three POST actions that hand their input straight to a ComponentStatusService instance.
 * Two of them trigger a dependency update or addition and answer with a fixed string. The third
 * passes the parts of a posted tuple on and returns the service's answer.
 */
using RALVIDOR.Flowster.CompatibilityService.BL.Interfaces;
using RALVIDOR.Flowster.CompatibilityService.BL.Services;
using RALVIDOR.Flowster.CompatibilityService.Models;
using System;
using System.Web;
using System.Web.Http;

namespace RALVIDOR.Flowster.CompatibilityService.Controllers
{
    [Route("api/[controller]")]
    public class ComponentStatusController : ApiController
    {
        private readonly ComponentStatusService _componentStatusService;

        public ComponentStatusController(IComponentStatusService componentStatusService)
        {
            // The injected interface is narrowed to the concrete ComponentStatusService with an
            // "as" cast, and every action calls through this field.
            _componentStatusService = componentStatusService as ComponentStatusService;
        }

        [Route("UpdateDependency")]
        [HttpPost]
        public string UpdateDependency()
        {
            _componentStatusService.UpdateDependency();

            // The reply is a constant and carries nothing about what UpdateDependency did.
            return "hello";
        }

        [Route("AddDependency")]
        [HttpPost]
        public string AddDependency(ComponentStatusDependency dependency)
        {
            _componentStatusService.AddDependency(dependency);

            return "hello2";
        }

        [Route("GetUserInfoByIP")]
        [HttpPost]
        public string GetUserInfoByIP([FromBody] Tuple<string, string, int> userDetails)
        {
            // Item1, Item2 and Item3 become the service's three arguments in that order, so the
            // tuple's element order is the contract with the caller.
            return _componentStatusService.GetUserInfoByIP(userDetails.Item1, userDetails.Item2, userDetails.Item3);
        }
    }
}
