/*
 * Exposes four POST actions that forward one string from the request body to
 * IActivitiesSyncService and return its result. The results are an activity tree for a path, an
 * activity's icon bytes, an activity's properties, and parent nodes for a search string.
 */
using System.Collections.Generic;
using System.Web.Http;
using RALVIDOR.Flowster.CompatibilityService.BL.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.WebDesigner;

namespace RALVIDOR.Flowster.CompatibilityService.Controllers
{
    [Route("api/[controller]")]
    public class WorkflowActivitiesController : ApiController
    {
        private readonly IActivitiesSyncService _activitiesSyncService;
        
        public WorkflowActivitiesController(IActivitiesSyncService activitiesSyncService)
        {
            _activitiesSyncService = activitiesSyncService;
        }

        [Route("GetLoadedActivities")]
        [HttpPost]
        public List<ActivityJSTreeModel> GetLoadedActivities([FromBody]string path)
        {
            return _activitiesSyncService.GetLoadedActivities(path);
        }

        [Route("GetActivityIcon")]
        [HttpPost]
        public byte[] GetActivityIcon([FromBody]string id)
        {
            // The icon is returned as a byte array, which Json.NET writes as a Base64 string.
            return _activitiesSyncService.GetActivityIcon(id);
        }

        [Route("GetActivityProperties")]
        [HttpPost]
        public object GetActivityProperties([FromBody]string fullAssemblyName)
        {
            // The return type is declared as object, so the response takes the shape of whatever
            // the service returns for the given assembly name.
            return _activitiesSyncService.GetActivityProperties(fullAssemblyName);
        }

        [Route("GetSearchParentNodes")]
        [HttpPost]
        public List<string> GetSearchParentNodes([FromBody]string str)
        {
            return _activitiesSyncService.GetSearchParentNodes(str);
        }

    }
}
