/*
 * Keeps workflow timestamp links and category order up to date through the shared
 * _flowsterContext, and logs every exception through _loggingService before rethrowing it.
 * AddUsersAndGroupsToTimestamp only adds user and group link rows to the timestamp's tracked
 * collections and does not save them; the caller must save the context. AddApprovalToTimestamp and
 * RemoveApprovalRoles write role mappings and save them straight away. MoveCategory swaps order
 * indexes between a category and its nearest sibling under the same parent, where a null parent
 * counts as -1.
 */
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.ClientsManagementService.Interfaces;
using RALVIDOR.Flowster.LicenseManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.PermissionsManagementService.Interfaces;
using RALVIDOR.Flowster.ReportingManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Permissions;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Setting;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Webservice;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.SettingService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using RALVIDOR.Flowster.SchedulerManagementService.Interfaces;
using RALVIDOR.Flowster.EventingManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.WebserviceManagementService.Interfaces;
using RALVIDOR.Flowster.ApprovalRolesManagementService.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Options;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ApprovalRoles;
using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using RALVIDOR.Flowster.UserManagementService;
using RALVIDOR.Flowster.SettingService;
using System.Collections.Concurrent;
using RALVIDOR.Flowster.EmailManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;

namespace RALVIDOR.Flowster.WFManagementService
{
    /// <summary>
    /// Workflow management service
    /// </summary>
    public partial class WFManagementService : IWFManagementService
    {
        #region Private Fields

        /// <summary>
        /// Private Database Context
        /// </summary>

        /// <summary>
        /// Private Logging Service
        /// </summary>

        #endregion

        #region Private Methods
        /// <summary>
        /// Map all users and/or groups to the timestamp
        /// </summary>
        /// <param name="newWF"></param>
        /// <param name="existing"></param>
        /// <returns></returns>
        private async Task AddUsersAndGroupsToTimestamp(WorkflowTimestampDto newWF, WfTimestamp existing)
        {
            try
            {
                // Returns early when both lists are null or empty; either list on its own may
                // still be null, so the loops below fall back to empty sequences.
                if (!(newWF?.Users?.Any() ?? false) && !(newWF?.Groups?.Any() ?? false)) return;
                foreach (GroupChildDto item in newWF.Users ?? Enumerable.Empty<GroupChildDto>())
                {
                    // Duplicate ids in the input are not checked, so an id listed twice adds two
                    // link rows; nothing is saved here.
                    existing.WfUser.Add(new WfUser
                    {
                        IdGroupChild = item.Id,
                        IdWfTimestamp = existing.Id
                    });
                }
                foreach (GroupContainerDto item in newWF.Groups ?? Enumerable.Empty<GroupContainerDto>())
                {
                    existing.WfGroup.Add(new WfGroup
                    {
                        IdGroup = item.Id,
                        IdWfTimestamp = existing.Id
                    });
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(AddUsersAndGroupsToTimestamp) + "()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Map all approval roles to a workflow timestamp
        /// </summary>
        /// <param name="timestampId"></param>
        /// <param name="approvalRoles"></param>
        /// <returns></returns>
        private async Task<bool> AddApprovalToTimestamp(int timestampId, List<ApprovalRoleDto> approvalRoles)
        {
            try
            {
                // A null approvalRoles list throws in this loop, and the exception is logged and
                // rethrown by the catch below.
                foreach (ApprovalRoleDto app_role in approvalRoles)
                {
                    // Skips a role already mapped to this timestamp, so repeating the call does
                    // not create a second mapping for the same role.
                    if (!_flowsterContext.RoleMapping.Where(app_mapping => app_mapping.IdWfTimestamp.Equals(timestampId) && app_mapping.IdRole.Equals(app_role.Id)).Any())
                    {
                        _flowsterContext.RoleMapping.Add(new RoleMapping
                        {
                            IdWfTimestamp = timestampId,
                            IdRole = app_role.Id
                        });
                    }
                    // Saving inside the loop commits each role one at a time, so a duplicate id
                    // later in the same list is caught by the check above; if a later save fails,
                    // the earlier roles stay saved.
                    await _flowsterContext.SaveChangesAsync();
                }
                // The method never returns false: it either returns true or throws.
                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(AddApprovalToTimestamp) + "()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Remove approval roles
        /// </summary>
        /// <param name="existing"></param>
        /// <returns></returns>
        private async Task RemoveApprovalRoles(WfTimestamp existing)
        {
            try
            {
                // Loads every mapping for the timestamp and removes them all with one save; when
                // there are no mappings, the save has nothing to write.
                var mappings = await _flowsterContext.RoleMapping.Where(app_mapping => app_mapping.IdWfTimestamp == existing.Id).ToListAsync();
                _flowsterContext.RoleMapping.RemoveRange(mappings);
                await _flowsterContext.SaveChangesAsync();
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(RemoveApprovalRoles) + "()", ex);
                throw ex;
            }
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Move a category up or down in its subcategory list
        /// </summary>
        /// <param name="orderIndex">The order index to be moved</param>
        /// <param name="categoryId">The id of the category</param>
        /// <param name="moveUp">True if category has to be raised else false</param>
        /// <param name="parentId">Defines the parent of the category to be moved</param>
        /// <returns></returns>
        public async Task<int> MoveCategory(int orderIndex, int categoryId, bool moveUp, int parentId = -1)
        {
            try
            {
                // The row must match the order index, the id and the parent together. If any of
                // them differ, no row is found and the method returns -1 without changes. The
                // default parentId of -1 matches top-level categories whose ParentId is null.
                var categoryOrderIndex = await _flowsterContext.Category.FirstOrDefaultAsync(a => a.OrderIndex == orderIndex && a.Id == categoryId && (a.ParentId ?? -1) == parentId);
                if (categoryOrderIndex != null)
                {
                    var replacementCategory = new Category();
                    if (moveUp)
                    {
                        // Finds the nearest sibling below the current index by sorting in
                        // descending order and taking the first smaller one. Example: for siblings
                        // at indexes 1, 3 and 5, moving 5 up picks 3.
                        replacementCategory = await _flowsterContext.Category.OrderByDescending(a => a.OrderIndex).FirstOrDefaultAsync(a => a.OrderIndex < orderIndex && (a.ParentId ?? -1) == parentId);
                    }
                    else
                    {
                        // Finds the nearest sibling with a larger index; for indexes 1, 3 and 5,
                        // moving 1 down picks 3.
                        replacementCategory = await _flowsterContext.Category.OrderBy(a => a.OrderIndex).FirstOrDefaultAsync(a => a.OrderIndex > orderIndex && (a.ParentId ?? -1) == parentId);
                    }

                    if (replacementCategory != null)
                    {
                        // Copies the sibling's index before it is overwritten, so the two values
                        // can be swapped.
                        var copyIndex = replacementCategory.OrderIndex.GetValueOrDefault();

                        // Swaps the two indexes; in the example, the categories at 5 and 3 end up
                        // at 3 and 5.
                        replacementCategory.OrderIndex = categoryOrderIndex.OrderIndex;
                        categoryOrderIndex.OrderIndex = copyIndex;

                        // Both tracked categories are changed, and the count of entries that
                        // SaveChangesAsync wrote is returned.
                        return await _flowsterContext.SaveChangesAsync();
                    }
                }

                // Returns -1 when the category is not found, or when it is already first (moving
                // up) or last (moving down) among its siblings.
                return -1;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(MoveCategory) + "()", ex);
                throw ex;
            }
        }
        #endregion
    }
}
