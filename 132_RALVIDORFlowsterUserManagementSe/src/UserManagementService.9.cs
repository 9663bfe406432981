using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.DirectoryServices;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.FlowsterInstances;
using Microsoft.Extensions.Configuration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.SettingService;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.TenantsManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using System.Net.Http;
using System.Net.Http.Headers;

using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Permissions;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Authentication;
using System.DirectoryServices.AccountManagement;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.PermissionsManagementService.Interfaces;


namespace RALVIDOR.Flowster.UserManagementService
{
    public partial class UserManagementService : Interfaces.IUserManagementService, IDisposable
    {
        /// <summary>
        /// Attempts to remove a child connection to a parent group.
        /// </summary>
        /// <param name="groupId">Id of the parent group.</param>
        /// <param name="childId">Id of the child to disconnect.</param>
        /// <returns>True if disconnection is successful.</returns>
        /// <remarks>Save necessity is already catered for within the method so no additional saving is required.</remarks>
        public async Task<bool> DeleteUserGroupMapping(int groupId, int childId, int tenantId, string requesterUser, string requesterDomain)
        {
            // Removal runs depth first. The child is first removed from every nested container
            // below groupId, then from groupId itself, so it is detached from the whole subtree.
            // For the root group (id 1) the call is refused while root holds exactly one mapping,
            // so root is never left empty.
            try
            {
                //Cannot edit root group
                if (groupId == 1 &&
                    await _flowsterContext.GroupChildMapping.Where(gcm => gcm.IdGroup == groupId)
                                                                      .CountAsync<GroupChildMapping>() == 1) { return false; }

                //Get root level children
                GroupContainerDto rootContainer = await GetGroupById(groupId, false);
                //Remove child groups
                foreach (GroupUserBaseDto containerChild in rootContainer.Children)
                    if (containerChild is GroupContainerDto)
                        await DeleteUserGroupMapping(containerChild.Id, childId, tenantId, requesterUser, requesterDomain);

                //Get and remove record from GroupChildMapping table
                GroupChildMapping mapping = await _flowsterContext.GroupChildMapping
                    .Where(gcm => gcm.IdGroup.Equals(groupId) && gcm.IdGroupChild.Equals(childId))
                    .FirstOrDefaultAsync<GroupChildMapping>();

                // A null mapping means childId is not a direct member of this group. Nothing is
                // saved here, but portal, role and tenant cleanup still run and true is returned.
                if (mapping != null)
                {
                    _flowsterContext.GroupChildMapping.Remove(mapping);
                    await _flowsterContext.SaveChangesAsync();
                }

                //**remove mappings to Group or Child from any SPs, Approved & not-yet-Approved Admins
                var userBase = await GetUserById(childId);
                // This clears every portal and role assignment of the child, not only those tied
                // to groupId. It runs again at each level of the recursion above.
                await ClearServicePortalsAndApproval(userBase);

                //check if group is superadmin and if this child is not a superadmin
                await CheckAndRemoveUserFromTenantMappings(groupId, childId, tenantId, requesterUser, requesterDomain);

                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("DeleteUserGroupMapping()", ex);
                throw ex;
            }
        }//eom
        
        /// <summary>
        /// This runs only after the mapping was deleted and saved, so IsUserSuperAdmin sees the
        /// child's remaining memberships. A child that is still super admin through another root
        /// entry keeps its tenant mapping. Errors are logged and swallowed, so a failed tenant
        /// removal never fails the delete.
        /// </summary>
        private async Task CheckAndRemoveUserFromTenantMappings(int groupId, int childId, int tenantId, string requesterUser, string requesterDomain)
        {
            try
            {
                if (await IsGroupSuperAdmin(groupId))
                {
                    var subUser = await GetUserById(childId);
                    if (!await IsUserSuperAdmin(subUser.Identifier, subUser.Domain, null))
                    {
                        UserDto userToRemove = new UserDto()
                        {
                            SamAccount = subUser.Identifier,
                            Domain = subUser.Domain
                        };
                        await _tenantsManagementService.RemoveUserFromTenant(userToRemove, tenantId, requesterUser, requesterDomain);
                    }

                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("CheckAndRemoveUserFromTenantMappings()", ex);
            }
        }

        

        /// <summary>
        /// Removes user from any ServicePortals and Approvals.
        /// </summary>
        /// <param name="userBase">GroupChild to be removed from Service Portals.</param>
        /// <returns/>
        private async Task ClearServicePortalsAndApproval(GroupChildDto userBase)
        {
            // Only exact GroupChildDto instances clear the user tables. Any subclass takes the
            // group branch and clears ServicePortalGroup and RoleGroup rows keyed by the same Id.
            try
            {
                //remove from approvals
                if (userBase.GetType() == typeof(GroupChildDto))
                {
                    var spUsers = await _flowsterContext.ServicePortalUser.Where(gr => gr.IdGroupChild == userBase.Id).ToListAsync<ServicePortalUser>();
                    _flowsterContext.ServicePortalUser.RemoveRange(spUsers);
                    var roleUsers = await _flowsterContext.RoleUser.Where(gr => gr.IdGroupChild == userBase.Id).ToListAsync<RoleUser>();
                    _flowsterContext.RoleUser.RemoveRange(roleUsers);
                    
                }
                else
                {
                    var spGroups = await _flowsterContext.ServicePortalGroup.Where(gr => gr.IdGroup == userBase.Id).ToListAsync<ServicePortalGroup>();
                    _flowsterContext.ServicePortalGroup.RemoveRange(spGroups);
                    var roleGroups = await _flowsterContext.RoleGroup.Where(gr => gr.IdGroup == userBase.Id).ToListAsync<RoleGroup>();
                    _flowsterContext.RoleGroup.RemoveRange(roleGroups);
                }
                // All removals commit in this single save. Any exception is discarded without
                // logging, so callers continue as if cleanup succeeded.
                await _flowsterContext.SaveChangesAsync();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Moves a user to a different group.
        /// </summary>
        /// <param name="fromGroup">The current Group containing the User.</param>
        /// <param name="toGroup">The group to move the user to.</param>
        /// <param name="user">The User object to move which is in the fromGroup.</param>
        /// <returns>True if the move succeeds.</returns>
        internal async Task<bool> MoveUser(GroupContainerDto fromGroup, GroupContainerDto toGroup, GroupChild user)
        {
            try
            {
                // Only a direct membership in fromGroup is moved. The existing row is re-pointed
                // to toGroup rather than deleted and re-added. If no such row exists, nothing
                // changes and true is still returned.
                GroupChildMapping mapping = await _flowsterContext.GroupChildMapping
                    .Where(gcm => gcm.IdGroup == fromGroup.Id && gcm.IdGroupChild == user.Id).FirstOrDefaultAsync();

                if (mapping != null)
                {
                    mapping.IdGroup = toGroup.Id;
                    await _flowsterContext.SaveChangesAsync();
                }

                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("MoveUser()", ex);
                throw ex;
            }
        }//eom
        
        #region Membership
        /// <summary>
        /// Gets a user from the active directory for a sam account.
        /// </summary>
        /// <param name="account">The sam account name.</param>
        /// <returns>The user.</returns>
        public async Task<GroupChildDto> GetUserForSamAccountAsync(string account, string domain)
        {
            try
            {
                // The GroupChild id is resolved from account and domain first, then the full
                // record is loaded by that id.
                int userId = await GetGroupChildIdForUser(account, domain, null);
                return await GetUserById(userId);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetUserForSamAccountAsync()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Checks if a user is an admin within any group (parent or child)
        /// </summary>
        /// <param name="fullUsername">The users full username ie domain\user.</param>
        /// <returns>True if the user is an admin within any group (parent or child), otherwise False</returns>
        public async Task<bool> IsUserAdminInGroupsAsync(string fullUsername)
        {
            try
            {
                var Username = fullUsername.Contains("\\") ? fullUsername.Split('\\').Last() : fullUsername;
                var domain = fullUsername.Split('\\').First();
                if (await IsAdminInGroups(Username,domain, id: await GetGroupChildIdForUser(Username,domain, null)))
                    return true;

                return false;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("IsUserAdminInGroupsAsync()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// True when the user is a member of an administration group: its GroupChild id (given, or
        /// found from externalId) is among the members, or it belongs to a directory or external
        /// group among them. A non-empty groupsByUser ("domain\identifier" entries) decides group
        /// membership alone; otherwise IsUserInGroup asks the directory or Graph.
        /// </summary>
        private async Task<bool> IsAdminInGroups(string sAMAccount = null, string domain = null, string externalId = null, string accessToken = null, List<string> groupsByUser = null, int? id = null)
        {
            if (id == null && !string.IsNullOrEmpty(externalId))
                id = await GetGroupChildIdForExternalUser(externalId);
            foreach (GroupContainerDto group in await GetAdminGroups())
            {
                _items = new List<GroupChildDto>();
                foreach (GroupChildDto child in CheckGroupsChildren(group))
                {
                    if (child.Id == id)
                        return true;
                    if (child.ChildType != GroupChildTypeEnum.Group && child.ChildType != GroupChildTypeEnum.ExternalGroup)
                        continue;
                    bool isInGroup = groupsByUser != null && groupsByUser.Count > 0
                        ? groupsByUser.Contains(child.Domain + @"\" + child.Identifier, StringComparer.OrdinalIgnoreCase)
                        : await IsUserInGroup(sAMAccount, child.Identifier, domain, true, child.Domain, externalId, accessToken);
                    if (isInGroup)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Only the root group (id 1) and its direct children count as super-admin groups, and
        /// deeper containers return false. Any error is logged and yields false.
        /// </summary>
        private async Task<bool> IsGroupSuperAdmin(int groupId)
        {
            bool result = false;
            try
            {
                var allRootChildren = await GetGroupById(1, false);
                result = allRootChildren.Id == groupId || allRootChildren.Children.Any(o => o.Id == groupId);                
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("IsGroupSuperAdmin()", ex);
            }
            return result;
        }
        /// <summary>
        /// Checks if a user is a super admin.
        /// </summary>
        /// <param name="sAMAccount">The username.</param>
        /// <param name="domain">The domain.</param>
        /// <returns>True if IS superadmin.</returns>
        /// <remarks>Only returns true if explictly added to Flowster.</remarks>
        public async Task<bool> IsUserSuperAdmin(string sAMAccount, string domain, GroupContainerDto grp)
        {
            try
            {
                // A null grp starts at the root group. Recursive calls pass nested containers, so
                // the whole tree under root is searched depth first and the first match returns.
                var root = (grp == null) ? await GetGroupById(1, true) : grp;                
                //get users in root
                foreach (GroupUserBaseDto child in root.Children)
                {
                    // These are exact type checks, so instances of subclasses of GroupChildDto or
                    // GroupContainerDto match neither branch and are skipped.
                    if (child.GetType() == typeof(GroupChildDto))
                    {
                        if ((child as GroupChildDto).ChildType == GroupChildTypeEnum.Group)
                        {
                            GroupChildDto adGroup = (child as GroupChildDto);
                            if (await IsUserInGroup(sAMAccount, adGroup.Identifier, domain, true, adGroup.Domain,null,null))
                                return true;
                        }
                        else if ((child as GroupChildDto).ChildType == GroupChildTypeEnum.User ||
                            (child as GroupChildDto).ChildType == GroupChildTypeEnum.LocalUser)
                        {
                            GroupChildDto adUser = (child as GroupChildDto);
                            if (adUser.Identifier.ToLower().Equals(sAMAccount.ToLower()) &&
                                adUser.Domain.ToLower().Equals(domain.ToLower()))
                                return true;
                        }
                    }
                    else if (child.GetType() == typeof(GroupContainerDto))
                        if (await IsUserSuperAdmin(sAMAccount, domain, (GroupContainerDto)child))
                            return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("IsUserSuperAdmin()", ex);
                throw ex;
            }
        }

       

        #endregion

        #region " Cache Permissions "

        public async Task<bool> CreateCacheForUsers()
        {
            try
            {
                // Only GroupChild rows with IdGroupChildType 1 get a cache entry. AsNoTracking
                // keeps these rows out of the change tracker, so the saves below do not touch
                // them.
                var users = await _flowsterContext.GroupChild
                    .AsNoTracking<GroupChild>()
                    .Where(x => x.IdGroupChildType == 1)
                    .ToListAsync<GroupChild>();

                // Every cached row is deleted and committed before any is rebuilt. Until the loop
                // below finishes, users have no cached entry, and a failure partway leaves only
                // the rows already written.
                _flowsterContext.CachedChecks.RemoveRange(_flowsterContext.CachedChecks);
                await _flowsterContext.SaveChangesAsync();

                List<KeyValuePair<GroupChild, List<WorkflowCategoryDto>>> keysVals = new List<KeyValuePair<GroupChild, List<WorkflowCategoryDto>>>();
                if (users.Any<GroupChild>())
                {
                    //get all permissions before we begin
                    var permissions = await this._permissionsManagementService.GetPermissionsAsync();

                    foreach (GroupChild dbUser in users)
                    {
                        var dbIsAdmin = await IsUserAdminInGroupsAsync(dbUser.Domain + "\\" + dbUser.Identifier);
                        var usercats = await GetCategoriesForUserAsync(dbUser.Identifier, dbUser.Domain, dbIsAdmin, dbUser.Id, permissions);

                        keysVals.Add(new KeyValuePair<GroupChild, List<WorkflowCategoryDto>>(dbUser, usercats));
                    }
                }

                foreach (var item in keysVals)
                {
                    byte[] bComp = Helpers.Serialization.SerializeObject(item.Value, false);
                    CachedChecks chk = new CachedChecks()
                    {
                        UserId = item.Key.Id,
                        CachedCats = bComp
                    };
                    // The table was emptied above, so a match here only comes from a row written
                    // since then, such as a repeated user Id. The old row is dropped so each
                    // UserId keeps one entry.
                    var exists = await _flowsterContext.CachedChecks.FirstOrDefaultAsync(x => x.UserId == item.Key.Id);
                    if (exists != null)
                    {
                        _flowsterContext.CachedChecks.Remove(exists);
                        await _flowsterContext.SaveChangesAsync();
                    }
                    // Each user's row is saved on its own, so rows for earlier users persist if a
                    // later serialization or save throws.
                    _flowsterContext.CachedChecks.Add(chk);
                    await _flowsterContext.SaveChangesAsync();
                }

                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("CreateCacheForUsers()", ex);
                throw ex;
            }
        }

        

        #endregion

        #region Categories and Workflows
        /// <summary>
        /// Gets the categories and workflows that a user has access to.
        /// </summary>
        /// <param name="username">The username.</param>
        /// <param name="domain">The users domain.</param>
        /// <param name="isAdmin">Determines if a user is an admin.</param>
        /// <param name="userID">The users ID.</param>
        /// <param name="permissions">A list of current permissions, set null if it should pull from the database.</param>
        /// <param name="groupByUser">A collection of group/user identifiers to run checks by (in order of permission priority).</param>
        /// <returns>The categories for a user.</returns>
        public async Task<List<WorkflowCategoryDto>> GetCategoriesForUserAsync(string username, string domain, bool isAdmin, int? userID, List<PermissionDto> permissions = null, List<string> groupByUser = null)
        {
            List<WorkflowCategoryDto> result = new List<WorkflowCategoryDto>();
            try
            {
                var exportFlows = _flowsterContext.Category.AsNoTracking().ToArray();
                if (exportFlows.Any())
                {
                    // An empty list is treated the same as null and replaced from the database, so
                    // an empty permission set cannot be passed in.
                    if (permissions == null || !permissions.Any())
                        permissions = await this._permissionsManagementService.GetPermissionsAsync();

                    if (isAdmin)
                    {
                        // Admins get every category, narrowed by permissions unless they are super
                        // admin; groupByUser is not passed.
                        result = await GetCategoriesForUserAsync(userID, username, domain, null, isAdmin: true, permissions: permissions);
                    }
                    else
                    {
                        result = await GetCategoriesForUserAsync(userID, username, domain, null, isAdmin: false, groupByUser: groupByUser, permissions: permissions);
                    }
                }
                // MTime isn't populated for intermediary folders where WfTimestamp doesn't exist on first level folders
                result = await AddParentCategoriesWithNoActiveTimestamp(result);

            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetCategoriesForUserAsync()", ex);
                throw ex;
            }
            return result;
        }
        /// <summary>
        /// MTime isn't populated for intermediary folders where WfTimestamp doesn't exist on first level folders
        /// </summary>
        /// <param name="result"></param>
        /// <returns>List of Category objects with any missing parent folders from the WfTimestamp check added</returns>
        private async Task<List<WorkflowCategoryDto>> AddParentCategoriesWithNoActiveTimestamp(List<WorkflowCategoryDto> result)
        {
            List<WorkflowCategoryDto> missingCategories = new List<WorkflowCategoryDto>();
            // Only the original entries are scanned. Parents added here are not revisited, since
            // GetMissingParentCategories already climbs to the top itself.
            foreach (var categ in result)
            {
                List<WorkflowCategoryDto> missingChildren = await GetMissingParentCategories(result, categ);
                if (missingChildren.Any())
                {
                    missingCategories.AddRange(missingChildren);
                }
            }
            if (missingCategories.Any())
            {
                // Siblings that share an absent ancestor each report it, so duplicates are
                // collapsed by IdCategory, keeping the first. Example: categories 8 and 9 both
                // under missing 3 each add 3, but only one copy is appended.
                result.AddRange(missingCategories.GroupBy(x => x.IdCategory).Select(x => x.First()));
            }
          
            return result;
        }
        private async Task<List<WorkflowCategoryDto>> GetMissingParentCategories(List<WorkflowCategoryDto> result, WorkflowCategoryDto categ)
        {
            List<WorkflowCategoryDto> missingCategories = new List<WorkflowCategoryDto>();

            // Recursively work up the tree to insert the hierarchy for categories that don't have WfTimestamp
            if (categ.ParentId > 0 && !result.Any(x => x.IdCategory == categ.ParentId))
            {
                // Display names, versions and timestamps are loaded with the category for building
                // the DTO.
                Category missingOne = await _flowsterContext.Category.AsNoTracking()
                    .Include(c => c.WfDisplayName).ThenInclude(wdn => wdn.WfVersion).ThenInclude(wv => wv.WfTimestamp)
                    .FirstOrDefaultAsync(x => x.Id == categ.ParentId);
                missingCategories.Add(new WorkflowCategoryDto(missingOne));

                // Recursing on the just-added parent climbs one level per call. Example: result
                // holds 7 with parent 4, 4 has parent 2, and 2 has parent 0. Neither 4 nor 2 is in
                // result, so 4 then 2 are returned.
                missingCategories.AddRange(await GetMissingParentCategories(result, missingCategories.Last()));
            }
            return missingCategories;
        }


        /// <summary>
        /// Gets the categories and workflows that a user has access to, starting at a path (moved from 2012 / staging)
        /// </summary>
        /// <param name="username">The username.</param>
        /// <param name="parentName">The full path to the parent category.</param>
        /// <returns>The categories for a user.</returns>
        public async Task<List<WorkflowCategoryDto>> GetWorkflowCategoriesForUserStagingByParentName(string username, string domain, bool isAdmin, int? userID, string parentName = null)
        {
            List<WorkflowCategoryDto> result = new List<WorkflowCategoryDto>();
            try
            {
                var exportFlows = _flowsterContext.Category.AsNoTracking().ToArray();

                if (exportFlows.Any())
                    result = await GetWorkflowCategoriesForUserStaging(parentName, username, domain, isAdmin);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetWorkflowCategoriesForUserStagingByParentName()", ex);
                throw ex;
            }

            return result;
        }
        #endregion
    }
}
