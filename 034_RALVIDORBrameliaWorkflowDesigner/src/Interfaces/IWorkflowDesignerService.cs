/*
 * Declares the designer service contract: fetching a stored workflow as an ActivityInfoModel by
 * timestamp id, recording, listing and deleting checkout guids per user, converting a JSON
 * workflow model to XAML, saving that model and queueing it as a designer run whose new id is
 * returned, and listing designer lookup data.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.WebDesigner.Globals;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.WorkflowDesigner;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.WorkflowDesignerService.Interfaces
{
    public interface IWorkflowDesignerService
    {
        Task<ActivityInfoModel> GetWorkflowByTimestampId(int id);
        Task<bool> SetCheckoutGuid(string guid, int userId);
        Task<List<string>> GetCheckoutGuids(int userId);
        Task<bool> DeleteCheckoutGuid(string guid);
        Task<int> SaveAndSubmitTemporaryWorkflow(string workflowModelStringified, int timestampId, string runtimeGroupName, int userId);
        Task<List<DesignerGlobalVariableVM>> GetGlobalVariables();
        Task<List<DesignerSnippetVM>> GetSnippets();
        Task<List<DesignerParameterGroupVM>> GetParameterGroups();
        Task<List<DesignerApprovalRoleVM>> GetApprovalRoles();
        Task<string> GetXamlSourceFromJSON(string workflowModelStringified);
    }
}
