using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Infrastructure.ViewModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.Web.Services.Interfaces
{
    public interface IApprovalService
    {
        /// <summary>
        /// Gets a list of Approval Rules objects.
        /// </summary>
        /// <returns>A list containing all approval role objects.</returns>
        Task<List<ApprovalRoleDto>> GetApprovalRoles();

        /// <summary>
        /// Deletes the role with the specified id.
        /// </summary>
        /// <param name="id">The id of the role to delete.</param>
        /// <returns>A boolean value indicating whether the delete operation was successful.</returns>
        Task<bool> DeleteRole(int id);

        /// <summary>
        /// Edits a certain approval role.
        /// </summary>
        /// <param name="appRole">The roles object containing the new data for the approval role.</param>
        /// <returns>A boolean value indicating whether the edit operation was successful.</returns>
        Task<bool> EditRole(ApprovalRoleDto appRole);

        /// <summary>
        /// Adds a new approval role to the database.
        /// </summary>
        /// <param name="appRole">The new approval roles properties.</param>
        /// <returns>A boolean value indicating whether the add operation was successful.</returns>
        Task<bool> AddNewRole(ApprovalRoleDto appRole);

        /// <summary>
        /// Gets an approval role based on the id.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>The role object.</returns>
        Task<ApprovalRoleDto> GetRoleById(int id);

        /// <summary>
        /// Gets an approval detail based on the id.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>The role object.</returns>
        Task<ApprovalDetailsDto> GetApprovalDetailById(int id);

        /// <summary>
        /// Gets a list of roles for a wftimestamps object
        /// </summary>
        /// <param name="timestampId">The id of the workflow timestamps.</param>
        Task<List<RoleMapping>> GetRoleMappingsByTimestampId(int timestampId);

        /// <summary>
        /// Gets a timestamp object for a specific role.
        /// </summary>
        /// <param name="roleId">The role id.</param>
        /// <returns>The timestamp object.</returns>
        Task<List<WorkflowTimestampInfoVM>> GetTimestampsMappingsByRoleId(int roleId);

        /// <summary>
        /// Updates the role mappings for a specific workflow.
        /// </summary>
        /// <param name="timestampId">The id of the workflow.</param>
        /// <param name="roleIds">The role ids.</param>
        /// <returns>The result of the operation.</returns>
        Task<bool> UpdateRoleMappingsForTimestampId(int timestampId, List<int> roleIds);

        /// <summary>
        /// Approves a workflow based on the value of the vote.
        /// </summary>
        /// <param name="approval">The details object containing data like the vote and the tenant.</param>
        /// <returns>The result of the operation.</returns>
        Task<bool> ApproveAsync(ApprovalVM approval);

        /// <summary>
        /// Approves a workflow with values based on the value of the vote.
        /// </summary>
        /// <param name="approval">The details object containing data like the vote and the tenant.</param>
        /// <returns>The result of the operation.</returns>
        Task<bool> ApproveWithValuesAsync(ApprovalVM approval);

        /// <summary>
        /// Denies a workflow execution.
        /// </summary>
        /// <param name="approval">The approval details.</param>
        /// <returns>The result of the Operation.</returns>
        Task<bool> DenyAsync(ApprovalVM approval);

        /// <summary>
        /// Verifies the encrypted text and returns the id of the approval object.
        /// </summary>
        /// <param name="encrypted">The encrypted text.</param>
        /// <returns>The id of the approval object.</returns>
        Task<int> VerifyAsync(string encrypted);

        /// <summary>
        /// Checks if an approval is an approval with values.
        /// </summary>
        /// <param name="encrypted">The encrypted token of the approval.</param>
        /// <returns>A boolean indicating whether the approval is approval with values.</returns>
        Task<bool> IsApprovalWithValuesAsync(string encrypted);

        /// <summary>
        /// Checks if the user has access to the request.
        /// </summary>
        /// <param name="encrypted">The encrypted token.</param>
        /// <returns>A boolean value indicating whether the request user has access.</returns>
        Task<bool> HasRequestUserAuth(string encrypted);

        /// <summary>
        /// Gets the tenant specified in the encrypted token.
        /// </summary>
        /// <param name="encrypted">The encrypted text.</param>
        /// <returns>The tenant number.</returns>
        Task<int> GetTokenTenantAsync(string encrypted);

        /// <summary>
        /// Gets the id of the approval object of the token.
        /// </summary>
        /// <param name="encrypted">The encrypted text.</param>
        /// <returns>The id of the appro object.</returns>
        Task<int> GetApprovalIdtAsync(string encrypted);

        /// <summary>
        /// Updates the order index for role assignments of a specific role.
        /// </summary>
        /// <param name="roleId">The role id.</param>
        /// <param name="assignments">The updated role assignments.</param>
        /// <returns>The resuklt of the update operation.</returns>
        Task<bool> UpdateOrderIndexForRoleAssignments(int roleId, List<(int timestampId, int assignmentId, RestApi.Infrastructure.Enums.RoleAssignmentEnum type)> assignments);

        /// <summary>
        /// Gets all the parameters for the specified approval.
        /// </summary>
        /// <param name="approvalId">The id of the approval.</param>
        /// <returns>The object containing the input and output values.</returns>
        Task<ApproveWithValuesVM> GetAllParamsAsync(int approvalId);

        /// <summary>
        /// Gets the Username decoded from the token
        /// </summary>
        /// <param name="encodedToken">The encrypted token.</param>
        /// <returns>The username.</returns>
        Task<string> GetUserIdentifierAsync(string encodedToken);

        /// <summary>
        /// Gets the User Id decoded from the token.
        /// </summary>
        /// <param name="encodedToken">The encrypted token.</param>
        /// <returns>The user id.</returns>
        Task<int> GetUserIdAsync(string encodedToken);

        /// <summary>
        /// Uses an approval token.
        /// </summary>
        /// <param name="encodedToken">The encrypted token.</param>
        /// <returns>A boolean indicating whether the token has been used successfully.</returns>
        Task<bool> UseApprovalTokenAsync(string encodedToken);
    }
}
