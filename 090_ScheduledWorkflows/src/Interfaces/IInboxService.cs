/*
 * Declares per-tenant inbox lookups for workflow parameters, run parameters and timestamps, plus a
 * boolean-returning operation on an activity's approval.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ScheduledWorkflows.Interfaces
{
    public interface IInboxService
    {
        Task<List<WorkflowParameterDto>> GetParametersAsync(int timestampId, int tenantId);
        /// <summary>
        /// Run parameters are keyed by a string guid, unlike the integer ids of the other lookups.
        /// </summary>
        Task<WorkflowStartParametersDto> GetRunParametersAsync(string guid, int tenantId);
        Task<WorkflowTimestampDto> GetWorkflowTimestampAsync(int wfTimestampId, int tenantId);
        Task<bool> StoApprovalForActivityAsync(int detailsId, int tenantId);
    }
}
