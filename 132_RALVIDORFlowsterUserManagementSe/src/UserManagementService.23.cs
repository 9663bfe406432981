/*
 * Builds the list of workflow categories a user may see in staging. Callers who are neither admin
 * nor on the master tenant get an empty list. Admins and master-tenant users start from every
 * category not marked deleted. Admins who are neither super admins nor master-tenant users are
 * then narrowed to categories mapped to permissions whose groups they match. Errors are logged and
 * then rethrown.
 */
namespace RALVIDOR.Flowster.UserManagementService
{
    using RALVIDOR.Flowster.AuthenticationService.Interfaces;
    using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
    using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
    using RALVIDOR.Flowster.DAL.TenantLibrary;
    using RALVIDOR.Flowster.LoggingService.Interfaces;
    using RALVIDOR.Flowster.PermissionsManagementService.Interfaces;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Authentication;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Permissions;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
    using RALVIDOR.Flowster.SettingService.Interfaces;
    using RALVIDOR.Flowster.TenantsManagementService.Interfaces;
    using RALVIDOR.Flowster.UserManagementService.Interfaces;
    using Microsoft.EntityFrameworkCore;
    using Microsoft.Graph;
    using Microsoft.Identity.Client;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    public partial class UserManagementService : IUserManagementService
    {
        public async Task<List<WorkflowCategoryDto>> GetWorkflowCategoriesForUserStaging(string username, string domain, bool isAdmin, int? userID)
        {
            try
            {
                // The master-tenant result is used twice: it grants access to the query and it
                // skips the permission filter.
                var isMaster = await this.IsUserMasterTenant(username, domain);
                var response = new List<WorkflowCategoryDto>();

                if (isAdmin || isMaster)
                {
                    // `IsDeleted != true` keeps rows where the flag is false or null.
                    response = await this._flowsterContext.Category
                        .AsNoTracking()
                        .Include(c => c.WfDisplayName).ThenInclude(wdn => wdn.WfVersion).ThenInclude(wv => wv.WfTimestamp)
                        .Where(x => x.IsDeleted != true)
                        .Select(c => new WorkflowCategoryDto(c))
                        .ToListAsync();
                    var permissions = new List<PermissionDto>();

                    if (!await IsUserSuperAdmin(username, domain, null) && !isMaster)
                    {
                        var perms = await _permissionsManagementService.GetPermissionsAsync();
                        foreach (var perm in perms)
                        {
                            // Each permission group is checked against the user, and only
                            // permissions whose group matches are kept.
                            if (await ParsePermissionRecursive(username, domain, perm.IdGroup))
                            {
                                permissions.Add(perm);
                            }
                        }

                        var categoriesToShow = new List<int>();
                        foreach (var perm in permissions)
                        {
                            // The mapped category ids of all kept permissions go into one list,
                            // which may contain duplicates.
                            categoriesToShow.AddRange(await GetMappedCategoriesForPermission(perm.Id));
                        }

                        // For example, ids [3, 5, 3] keep only categories 3 and 5; duplicate ids
                        // do not change the result.
                        response = response.Where(x => categoriesToShow.Contains(x.IdCategory)).ToList();
                    }
                }

                return response;
            }
            catch (Exception ex)
            {
                // The exception is logged under this method's name before it is thrown again.
                await this._loggingService.LogException($"GetWorkflowCategoriesForUserStaging()", ex);
                throw ex;
            }
        }
    }
}
