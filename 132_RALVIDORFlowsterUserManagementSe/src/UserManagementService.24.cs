/*
 * Returns the child workflow categories under a named parent category that a user may see. Admins
 * and master-tenant users start from all non-deleted children of that parent. Super admins and
 * master-tenant users keep the full list, while other admins see only categories mapped to
 * permissions whose group the user belongs to. Every other user gets an empty list. Exceptions are
 * logged and then rethrown.
 */
using RALVIDOR.Flowster.AuthenticationService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Permissions;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.UserManagementService.Extensions;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.Graph;
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Linq;
using System.Security.Principal;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.UserManagementService
{
    public partial class UserManagementService : IUserManagementService, IDisposable
    {
        public async Task<List<WorkflowCategoryDto>> GetWorkflowCategoriesForUserStaging(string parentName, string username, string domain, bool isAdmin)
        {
            try
            {
                // A blank parent name maps to -1, and a name that matches no category gives null.
                // Either value is then compared with ParentId in the query below.
                var parentId = string.IsNullOrWhiteSpace(parentName) ? -1 : (await _flowsterContext.Category.AsNoTracking().FirstOrDefaultAsync(x => x.Name == parentName))?.Id;

                var getMasterUserTenant = await IsUserMasterTenant(username, domain);

                var getCategories = new List<WorkflowCategoryDto>();

                //if the user has permission to the master tenant then they should be able to see all categories regardless of their group permission.
                if (isAdmin || getMasterUserTenant)
                {
                    getCategories = await _flowsterContext.Category.AsNoTracking()
                        .Where(x => x.IsDeleted != true && x.ParentId == parentId)
                        .Select(c => new WorkflowCategoryDto(c)).ToListAsync();

                    var getPermissions = new List<PermissionDto>();

                    // This branch runs with getMasterUserTenant false only when isAdmin is true,
                    // so it narrows the list for plain admins who are not super admins.
                    if (!(await IsUserSuperAdmin(username, domain, null)) && getMasterUserTenant == false)
                    {
                        var getAllPermissions = await _permissionsManagementService.GetPermissionsAsync();

                        foreach (var p in getAllPermissions)
                        {
                            // Each permission's group is checked with its own awaited call, so the
                            // time taken grows with the number of permissions.
                            var hasGroupPermission = await ParsePermissionRecursive(username, domain, p.IdGroup);

                            if (hasGroupPermission == true)
                            {
                                getPermissions.Add(p);
                            }
                        }

                        var getCategoryToShow = new List<int>();

                        foreach (var pCategory in getPermissions)
                        {
                            getCategoryToShow.AddRange(await GetMappedCategoriesForPermission(pCategory.Id));
                        }

                        // A category is kept when any matching permission maps to its id.
                        // Duplicate ids in the list do no harm.
                        getCategories = getCategories.Where(w => getCategoryToShow.Contains(w.IdCategory)).ToList();
                    }
                }

                // Non-admins outside the master tenant reach this line with the empty list created
                // above.
                return getCategories;

            }
            catch (Exception err)
            {
                await _loggingService.LogException("GetWorkflowCategoriesForUserStaging()", err);
                throw err;
            }

        }
    }
}
