/*
 * Two methods of the partial user management service, both reading and writing the shared Flowster
 * context. DeleteGroupFromPermission removes one group id from each permission's comma-separated
 * IdGroup and from its serialized form, then saves everything in a single SaveChangesAsync call.
 * GetAdminCategories loads non-deleted categories, optionally without snippet categories. For
 * users who are not super admins, it keeps only the categories mapped to permissions that
 * ParsePermissionRecursive grants the user, then translates them when a language id is found. Both
 * methods log exceptions through _loggingService instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Permissions;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.UserManagementService.Interfaces;

namespace RALVIDOR.Flowster.UserManagementService
{
    /// <inheritdoc cref="IUserManagementService"/>
    public partial class UserManagementService : IUserManagementService, IDisposable
    {        
        /// <inheritdoc cref="IUserManagementService" />
        public async Task<bool> DeleteGroupFromPermission(int groupId)
        {
            try
            {                
                // All permissions are loaded as tracked entities, so the property changes made in
                // the loop are written by the single save at the end.
                var permissions = await _flowsterContext.Permission.ToListAsync();
                var groupIdStringified = groupId.ToString();

                foreach (var permission in permissions)
                {
                    #region Define permission.IdGroup

                    // Empty entries are dropped, so "3,,7" yields ["3","7"]; a null IdGroup gives
                    // null and the permission is skipped below.
                    var arrayIdsGroup = permission.IdGroup?.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToList();

                    #endregion

                    // Matching is an exact string comparison against the group id's text, so an
                    // entry such as " 5" does not count as 5.
                    if (arrayIdsGroup == null || arrayIdsGroup.Count <= 0 || !arrayIdsGroup.Any(o => o == groupIdStringified)) continue;

                    #region permission.IdGroup

                    // Remove drops only the first equal entry: for groupId 5, "5,8,5" becomes
                    // "8,5".
                    arrayIdsGroup.Remove(groupIdStringified);
                    permission.IdGroup = string.Join(",", arrayIdsGroup);

                    #endregion
                    
                    #region Serialized permission

                    var serialized = permission.SerializedPermission;

                    serialized = await RemoveGroupIdFromSerializedPermission(groupId, serialized);
                    permission.SerializedPermission = serialized;

                    #endregion
                }

                // The result is true only if at least one row changed; when no permission held the
                // group, nothing is saved and false is returned.
                return await _flowsterContext.SaveChangesAsync() > 0;
            }
            catch (Exception exception)
            {
                await _loggingService.LogException("DeleteGroupFromPermission()", exception);
                // A failure also yields false, the same result as a run in which nothing changed.
                return false;
            }
        }

        /// <inheritdoc cref="IUserManagementService"/>
        public async Task<List<WorkflowCategoryDto>> GetAdminCategories(int userId, bool includeSnippetCategories)
        {
            // This list is returned on every path; if the user is not found it stays empty and the
            // translation step still runs over it.
            var categories = new List<WorkflowCategoryDto>();

            try
            {
                #region userId

                var groupChild = await GetUserById(userId);

                #endregion

                if (groupChild != null)
                {
                    #region First step: get all categories

                    categories = await (includeSnippetCategories
                        ? _flowsterContext.Category
                            .Where(o => o.IsDeleted != true)
                            .Select(a => new WorkflowCategoryDto(a)).ToListAsync()
                        : _flowsterContext.Category
                            .Where(o => o.IsDeleted != true && o.IsSnippetCategory == false)
                            .Select(a => new WorkflowCategoryDto(a)).ToListAsync());

                    #endregion

                    // Super admins skip the filtering below and receive every category loaded
                    // above.
                    if (!await IsUserSuperAdmin(groupChild.Identifier, groupChild.Domain, null))
                    {
                        #region Second step: categories visible as the logged user

                        var permRecPermissions = new List<PermissionDto>();

                        var permissions = await _permissionsManagementService.GetPermissionsAsync();

                        foreach (var permission in permissions)
                        {
                            #region ParsePermissionRecursive

                            // ParsePermissionRecursive decides from the permission's IdGroup
                            // whether the user's identifier and domain are covered.
                            var permRec = await ParsePermissionRecursive(groupChild.Identifier, groupChild.Domain, permission.IdGroup);

                            if (permRec)
                            {
                                permRecPermissions.Add(permission);
                            }

                            #endregion
                        }

                        #endregion

                        #region Third step: remove categories that can not be seen

                        var categoriesToShow = new List<int>();
                        foreach (var permRecPermission in permRecPermissions)
                        {
                            #region Define categoriesToShow

                            // Ids from several permissions may repeat; the list is only used for
                            // membership tests.
                            categoriesToShow.AddRange(await GetMappedCategoriesForPermission(permRecPermission.Id));

                            #endregion
                        }

                        // Only categories whose IdCategory was mapped survive: mapped {2,4}
                        // against categories {1,2,3} leaves {2}.
                        categories = categories.Where(a =>
                            categoriesToShow.Any(b => b == a.IdCategory)).ToList();

                        #endregion
                    }
                }

                #region Fourth step: translate categories

                var userLanguageId = await GetUserLanguageId();

                // Without a language id, categories are returned untranslated.
                if (userLanguageId != null) categories = await TranslateCategoriesDto(categories, userLanguageId.Value);

                #endregion
            }
            catch (Exception exception)
            {
                // After logging, the method returns whatever the list held when the exception
                // occurred.
                await _loggingService.LogException("GetAdminCategories: ", exception);
            }

            return categories;
        }
    }
}
