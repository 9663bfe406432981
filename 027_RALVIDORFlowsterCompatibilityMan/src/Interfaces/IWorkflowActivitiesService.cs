/*
 * Contract for reading loaded activities, activity icons, activity properties and search parent
 * nodes. WorkflowActivitiesService posts each string argument as the whole request body.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.WebDesigner;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.CompatibilityManagementService.Interfaces
{
    public interface IWorkflowActivitiesService
    {
        Task<List<ActivityJSTreeModel>> GetLoadedActivities(string path);
        Task<byte[]> GetActivityIcon(string id);
        Task<object> GetActivityProperties(string fullAssemblyName);
        Task<List<string>> GetSearchParentNodes(string str);
    }
}
