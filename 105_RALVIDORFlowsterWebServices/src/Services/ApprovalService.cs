using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Services.Extensions;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.Web.Services.Services
{
    /// <summary>
    /// Client for the Approval controller of the REST API: approval roles and their mappings, and
    /// the approve/deny links (their encrypted tokens are checked by the REST API).
    /// </summary>
    public class ApprovalService : HttpClientService, IApprovalService
    {
        public ApprovalService(HttpClient httpClient, Microsoft.AspNetCore.Http.IHttpContextAccessor contextAccessor)
            : base(httpClient, contextAccessor.HttpContext.GetAppSettings())
        {
        }

        public Task<List<ApprovalRoleDto>> GetApprovalRoles() => GetAsync<List<ApprovalRoleDto>>("api/Approval/GetApprovalRoles");
        public Task<bool> DeleteRole(int id) => DeleteAsync<bool>($"api/Approval/DeleteRole/{id}");
        public Task<bool> EditRole(ApprovalRoleDto appRole) => PostAsync<bool>("api/Approval/EditRole", appRole);
        public Task<bool> AddNewRole(ApprovalRoleDto appRole) => PostAsync<bool>("api/Approval/AddNewRole", appRole);
        public async Task<ApprovalRoleDto> GetRoleById(int id) => (await GetApprovalRoles())?.FirstOrDefault(x => x.Id == id);
        public Task<ApprovalDetailsDto> GetApprovalDetailById(int id) => GetAsync<ApprovalDetailsDto>($"api/Approval/GetApprovalDetailById/{id}");
        public Task<List<RoleMapping>> GetRoleMappingsByTimestampId(int timestampId) => GetAsync<List<RoleMapping>>($"api/Approval/GetRoleMappingsByTimestampId/{timestampId}");
        public Task<List<WorkflowTimestampInfoVM>> GetTimestampsMappingsByRoleId(int roleId) => GetAsync<List<WorkflowTimestampInfoVM>>($"api/Approval/GetTimestampsMappingsByRoleId/{roleId}");
        public Task<bool> UpdateRoleMappingsForTimestampId(int timestampId, List<int> roleIds) => PostAsync<bool>("api/Approval/UpdateRoleMappingsForTimestampId", Tuple.Create(timestampId, roleIds));
        public Task<bool> ApproveAsync(ApprovalVM approval) => PostAsync<bool>("api/Approval/approve", approval);
        public Task<bool> ApproveWithValuesAsync(ApprovalVM approval) => PostAsync<bool>("api/Approval/approve", approval);
        public Task<bool> DenyAsync(ApprovalVM approval) => PostAsync<bool>("api/Approval/deny", approval);
        public Task<int> VerifyAsync(string encrypted) => PostAsync<int>("api/Approval/verify", encrypted);
        public Task<bool> IsApprovalWithValuesAsync(string encrypted) => PostAsync<bool>("api/Approval/isWithValues", encrypted);
        public Task<bool> HasRequestUserAuth(string encrypted) => PostAsync<bool>("api/Approval/hasRequestUserAuth", encrypted);
        public Task<int> GetTokenTenantAsync(string encrypted) => PostAsync<int>("api/Approval/token/tenant", encrypted);
        public Task<int> GetApprovalIdtAsync(string encrypted) => PostAsync<int>("api/Approval/token/approvalId", encrypted);
        public Task<bool> UpdateOrderIndexForRoleAssignments(int roleId, List<(int timestampId, int assignmentId, RestApi.Infrastructure.Enums.RoleAssignmentEnum type)> assignments) => PostAsync<bool>($"api/Approval/UpdateOrderIndexForRoleAssignments/{roleId}", assignments);
        public Task<ApproveWithValuesVM> GetAllParamsAsync(int approvalId) => PostAsync<ApproveWithValuesVM>($"api/Approval/parameters/{approvalId}");
        public Task<string> GetUserIdentifierAsync(string encodedToken) => PostAsync<string>("api/Approval/token/userId", encodedToken);
        public Task<int> GetUserIdAsync(string encodedToken) => PostAsync<int>("api/Approval/token/getuserId", encodedToken);
        public Task<bool> UseApprovalTokenAsync(string encodedToken) => PostAsync<bool>("api/Approval/token/use", encodedToken);
    }
}
