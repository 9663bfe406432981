/*
 * Contract for reading the activity catalogue: tree nodes loaded from a path, icons as raw bytes,
 * property data and search parent nodes.
 */
using System.Collections.Generic;
using System.Activities;
using RALVIDOR.Flowster.CompatibilityService.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.WebDesigner;

namespace RALVIDOR.Flowster.CompatibilityService.BL.Interfaces
{
    public interface IActivitiesSyncService
    {
        List<ActivityJSTreeModel> GetLoadedActivities(string path);

        byte[] GetActivityIcon(string id);
        object GetActivityProperties(string fullAssemblyName);
        List<string> GetSearchParentNodes(string searchString);
        /// <summary>
        /// The workflow activity is optional and defaults to null.
        /// </summary>
        ActivityProperties GetActivityProperties(ActivityModel activity, Activity workflowActivity = null);
    }
}
