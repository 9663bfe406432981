/*
 * Declares the contract for saving, reading, updating and deleting workflow profiles as
 * WorkflowProfileDto objects, looked up by int id or by workflow name and version strings.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ParametersManagementService.Interfaces
{
    public interface IProfilesManagementService
    {
        Task<bool> SaveWorkflowProfileDto(WorkflowProfileDto profile);
        Task<WorkflowProfileDto> GetProfileById(int profileId, bool cleanProfile = false);
        Task<List<WorkflowProfileDto>> GetProfilesForWorkflow(string workflowName, string workflowVersion, bool loadSource = false);
        Task<bool> UpdateProfile(WorkflowProfileDto profile);
        /// <summary>
        /// GetAllProfiles is the only synchronous member here and returns the list directly instead
        /// of a Task.
        /// </summary>
        List<WorkflowProfileDto> GetAllProfiles();
        Task<bool> DeleteProfile(int profileId);
        Task<WorkflowProfileDto> GetLastProfileForWorkflow(string workflowName, string workflowVersion);
        Task<bool> SaveWorkflowProfileDataSources(WorkflowProfileDto profile);
        Task<bool> CreateTimestampsProfiles(List<WorkflowTimestampInfoVM> timestampsInfo, string profileName, string profileNotes);
    }
}
