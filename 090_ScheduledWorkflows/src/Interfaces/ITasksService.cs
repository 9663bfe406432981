/*
 * Declares tenant-scoped task operations for starting workflows, sending approval notifications,
 * running auto-start workflows and cleaning snippet sources by timestamp id.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ScheduledWorkflows.Interfaces
{
    public interface ITasksService
    {
        /// <summary>
        /// Takes one key-value pair whose value holds the start parameters, and returns a map from
        /// integer keys to strings.
        /// </summary>
        Task<Dictionary<int, string>> StartWorkflowAsync(KeyValuePair<string, WorkflowStartParametersDto> workflowDetails, int tenantId);
        Task<bool> SendApprovalUserNotifications(int tenantId);
        Task<string> GetPendingWorkflowGuidAsync(int pendingWfId, int tenantId);
        Task<bool> RunAutoStartWorkflows(int tenantId);
        Task<bool> CleanSnippetSources(List<int> timestamps, int tenantId);
    }
}
