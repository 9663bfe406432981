/*
 * Declares tenant-scoped approval operations: listing approval roles and turning an email token
 * view model into a string token.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using ScheduledWorkflows.ViewModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ScheduledWorkflows.Interfaces
{
    public interface IApprovalService
    {
        Task<List<ApprovalRoleDto>> GetApprovalRolesAsync(int tenantId);
        Task<string> GenerateEmailTokenAsync(EmailTokenViewModel emailToken, int tenantId);
    }
}
