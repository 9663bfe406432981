/*
 * Part of the user management service. It creates group members and their group mappings, deletes
 * groups recursively along with the rows that refer to them, and answers questions about master
 * users, web service use and membership of group 1. The methods share _flowsterContext for tenant
 * data, _flowsterMasterContext for master data and _loggingService. Every public method logs any
 * exception under its own name and then rethrows it. Group deletion goes in a fixed order:
 * DeleteGroupById first deletes child groups depth-first, then calls DeleteGroupFromPermission,
 * then DeleteGroupFromDB. DeleteGroupFromDB clears the mapping tables, passes each member to
 * DeleteUserGroupMapping, and removes the Group row last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.TenantLibrary.Contexts;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Helpers;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Permissions;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using Group = RALVIDOR.Flowster.DAL.DtoLibrary.Database.Group;

namespace RALVIDOR.Flowster.UserManagementService
{
    public partial class UserManagementService : IUserManagementService, IDisposable
    {
        #region methods
        #region CREATE user
        /// <summary>
        /// Works in three phases and returns true when it finishes. First it inserts GroupChild
        /// rows for incoming users whose identifier and domain match no stored row. Then it copies
        /// ExternalDomain onto stored rows that had none when the incoming user has one. Finally it
        /// maps every matched user to groupId, skipping pairs already mapped. Example: user A is
        /// new and user B is stored and already in the group; A is inserted and only A gets a
        /// mapping.
        /// </summary>
        public async Task<bool> CreateUsersToGroup(int groupId, List<GroupChildDto> users)
        {
            try
            {
                // This is the DbSet itself, not a snapshot, so each Any below is run against the
                // database.
                var dbUsers = _flowsterContext.GroupChild;
                // Matched case-insensitively with lower() on both sides (EF Core 3.1 can't translate Equals with a StringComparison).

                var newUsers = users
                    .Where(userAdmin => !dbUsers.Any(urs => urs.Identifier.ToLower() == userAdmin.Identifier.ToLower()
                                                           && urs.Domain.ToLower() == userAdmin.Domain.ToLower()))
                    .Select(user => new GroupChild
                    {
                        IdGroupChildType = (int)user.ChildType,
                        Identifier = user.Identifier,
                        DisplayName = user.DisplayName,
                        Domain = user.Domain,
                        IsExternalUser = user.IsExternalUser,
                        ExternalId = user.ExternalId,
                        ProviderId = user.ProviderId,
                        ExternalDomain = user.ExternalDomain
                    })
                    .Where(a => !dbUsers.ToList().Contains(a))
                    .ToList();

                // existing local users that now come with an external domain
                var usersWithExternalDomain = users
                    .Where(userAdmin => dbUsers.Any(urs => urs.Identifier.ToLower() == userAdmin.Identifier.ToLower()
                                                          && urs.Domain.ToLower() == userAdmin.Domain.ToLower()
                                                          && string.IsNullOrEmpty(urs.ExternalDomain))
                                        && !string.IsNullOrEmpty(userAdmin.ExternalDomain))
                    .ToList();

                // The rows found here are tracked entities, so setting ExternalDomain on them is
                // written by the SaveChangesAsync below, together with the new inserts.
                foreach (var item in usersWithExternalDomain)
                {
                    dbUsers.FirstOrDefaultAsync(user => user.Identifier == item.Identifier && user.ExternalId == item.ExternalId).Result.ExternalDomain = item.ExternalDomain;
                }

                // New users must be saved before the mapping phase, because the mapping lookups
                // query the database and need the generated Ids.
                _flowsterContext.GroupChild.AddRange(newUsers);
                await _flowsterContext.SaveChangesAsync();

                // Holds at most one mapping per entry in users.
                var mappings = new List<GroupChildMapping>(users.Count);
                dbUsers = _flowsterContext.GroupChild;

                foreach (var user in users)
                {
                    // Finds the user whether it was just inserted or already existed, using the
                    // same case-insensitive identifier-and-domain match as the insert phase.
                    var queryUser = dbUsers.Where(urs => urs.Identifier.ToLower() == user.Identifier.ToLower()
                                                         && urs.Domain.ToLower() == user.Domain.ToLower())
                                           .FirstOrDefault();

                    if (queryUser != null)
                    {
                        // This queries saved mappings only, so a user already in groupId gets no
                        // second mapping row.
                        if (await _flowsterContext.GroupChildMapping.FirstOrDefaultAsync(a => a.IdGroupChild == queryUser.Id && a.IdGroup == groupId) == null)
                        {
                            var gc = new GroupChildMapping { IdGroup = groupId, IdGroupChild = queryUser.Id };
                            mappings.Add(gc);
                        }
                    }
                }

                // All new mappings go in one save after the loop.
                _flowsterContext.GroupChildMapping.AddRange(mappings);
                await _flowsterContext.SaveChangesAsync();

                return true;
            }
            catch (Exception e)
            {
                await _loggingService.LogException(nameof(CreateUsersToGroup) + "()", e);
                throw e;
            }
        }

        /// <summary>
        /// Returns the Id of the GroupChild whose identifier and domain match the given user
        /// ignoring case. If none exists, it inserts one and returns the new Id. A tenantId above 0
        /// targets that tenant's database; 0 or a negative value uses the injected context.
        /// </summary>
        public async Task<int> CreateUser(GroupChildDto user, int tenantId = 0)
        {
            try
            {
                var flowsterContext = _flowsterContext;

                if (tenantId > 0)
                {
                    // The tenant is resolved in two master-database steps: from tenant to its
                    // database mapping, then to the Database record used to build the context.
                    var mapping = await _flowsterMasterContext.MappingTenantDatabase.FirstOrDefaultAsync(m => m.IdTenant == tenantId);
                    var database = await _flowsterMasterContext.Database.FirstOrDefaultAsync(d => d.Id == mapping.IdDatabase);
                    flowsterContext = new FlowsterContext(database);
                }

                var existingUser = await flowsterContext.GroupChild
                                                        .Where(gc => gc.Identifier.Equals(user.Identifier, StringComparison.InvariantCultureIgnoreCase)
                                                                     && gc.Domain.Equals(user.Domain, StringComparison.InvariantCultureIgnoreCase))
                                                        .FirstOrDefaultAsync();

                if (existingUser != null)
                    return existingUser.Id;

                // Unlike CreateUsersToGroup, this sets IdGroupChildType to 1 and does not copy
                // ExternalDomain.
                var groupChild = new GroupChild
                {
                    IdGroupChildType = 1,
                    Identifier = user.Identifier,
                    DisplayName = user.DisplayName,
                    Domain = user.Domain,
                    ExternalId = user.ExternalId,
                    IsExternalUser = user.IsExternalUser,
                    ProviderId = user.ProviderId
                };

                await flowsterContext.GroupChild.AddAsync(groupChild);
                await flowsterContext.SaveChangesAsync();

                // The Id is only filled in after SaveChangesAsync has inserted the row.
                return groupChild.Id;
            }
            catch (Exception e)
            {
                await _loggingService.LogException(nameof(CreateUser) + "()", e);
                throw e;
            }
        }
        #endregion
        #region DELETE  group
        /// <summary>
        /// Removes every row that refers to the group in the script, script folder, GV, GV folder,
        /// runtime security group and service portal tables, saving after each block. Then it
        /// detaches the members and deletes the group itself, returning true.
        /// </summary>
        public async Task<bool> DeleteGroupFromDB(GroupContainerDto grp, int tenantId, string requesterUser, string requesterDomain)
        {
            try
            {
                #region clear unused mappings

                //script groups
                var scriptGroupsForRemove = _flowsterContext.ScriptGroupMapping.Where(gr => gr.IdGr.Equals(grp.Id));

                var scriptFolderGroupsForRemove =
                    _flowsterContext.ScriptFolderGroupMapping.Where(gr => gr.IdGr.Equals(grp.Id));

                //run script accesses for remove
                _flowsterContext.ScriptGroupMapping.RemoveRange(scriptGroupsForRemove);
                _flowsterContext.ScriptFolderGroupMapping.RemoveRange(scriptFolderGroupsForRemove);
                await _flowsterContext.SaveChangesAsync();

                //GV group
                var gvGroupsForRemove = _flowsterContext.GvGroupMapping.Where(gr => gr.IdGrp.Equals(grp.Id));

                var gvFolderGroupsForRemove =
                    _flowsterContext.GvFolderGroupMapping.Where(gr => gr.IdGrp.Equals(grp.Id));

                //remove gv accesses list
                _flowsterContext.GvGroupMapping.RemoveRange(gvGroupsForRemove);
                _flowsterContext.GvFolderGroupMapping.RemoveRange(gvFolderGroupsForRemove);
                await _flowsterContext.SaveChangesAsync();

                //runtime access for remove
                var runtimeGroupSecurityGroupMapping =
                    _flowsterContext.RuntimeGroupSecurityGroupMapping.Where(gr => gr.IdSecurityGroup.Equals(grp.Id));

                _flowsterContext.RuntimeGroupSecurityGroupMapping.RemoveRange(runtimeGroupSecurityGroupMapping);
                await _flowsterContext.SaveChangesAsync();

                //service portal
                var servicePortalGroups =
                    _flowsterContext.ServicePortalGroup.Where(gr => gr.IdGroup.Equals(grp.Id));

                _flowsterContext.ServicePortalGroup.RemoveRange(servicePortalGroups);
                await _flowsterContext.SaveChangesAsync();

                #endregion


                // First throws if no Group row has this Id, so the method fails when the group is
                // already gone.
                var group = _flowsterContext.Group.Where(gr => gr.Id.Equals(grp.Id)).First();

                #region group delete
                // Group and GroupChild are loaded with Include so the null check below can tell
                // which mappings still point at an existing child.
                var entity = await _flowsterContext.GroupChildMapping
                                                   .Include(a => a.Group)
                                                   .Include(a => a.GroupChild)
                                                   .Where(a => a.IdGroup == grp.Id)
                                                   .ToListAsync();

                foreach (var gcm in entity)
                {
                    if (gcm.GroupChild != null)
                    {
                        // Each member mapping whose GroupChild loaded is passed to
                        // DeleteUserGroupMapping with the requester details; mappings without a
                        // loaded child are skipped.
                        await DeleteUserGroupMapping(group.Id, gcm.IdGroupChild, tenantId, requesterUser, requesterDomain);
                    }
                }

                // The Group row is removed only after all the rows that refer to it have been
                // deleted and saved.
                _flowsterContext.Group.Remove(group);
                await _flowsterContext.SaveChangesAsync();
                #endregion

                return true;
            }
            catch (Exception e)
            {
                await _loggingService.LogException(nameof(DeleteGroupFromDB) + "()", e);
                throw e;
            }
        }

        /// <summary>
        /// Returns true at once when no group has this Id, so deleting an already removed group
        /// does nothing. Otherwise it deletes child groups first, depth-first. Example: group 5
        /// contains group 7, so group 7 is fully deleted before group 5's permissions and rows.
        /// </summary>
        public async Task<bool> DeleteGroupById(int groupId, int tenantId, string requesterUser, string requesterDomain)
        {
            {
                try
                {
                    var groupDto = await _flowsterContext.Group.FirstOrDefaultAsync(a => a.Id == groupId);
                    
                    if (groupDto is null)
                        return true;

                    // The container DTO is built from the row before the recursion and is later
                    // passed to DeleteGroupFromDB.
                    var groupContainer = new GroupContainerDto(groupDto);

                    var group = await GetGroupById(groupId, false);

                    foreach (var child in group.Children)
                    {
                        // Only child containers are recursed into; user children are handled by
                        // DeleteGroupFromDB through the member mappings.
                        if (child is GroupContainerDto)
                        {
                            await DeleteGroupById(child.Id, tenantId, requesterUser, requesterDomain);
                        }
                    }

                    await DeleteGroupFromPermission(groupId);
                    return await DeleteGroupFromDB(groupContainer, tenantId, requesterUser, requesterDomain);
                }
                catch (Exception e)
                {
                    await _loggingService.LogException(nameof(DeleteGroupById) + "()", e);
                    throw e;
                }
            }
        }

        #region private methods for delete by id

        /// <summary>
        /// Deserializes the PermissionDto XML and takes groupId out of its IdGroup list. It
        /// re-serializes only when something was removed; otherwise it returns the input string
        /// unchanged. Example: with IdGroup [3, 5], groupId 5 yields new XML holding [3], while
        /// groupId 9 returns the original string.
        /// </summary>
        private async Task<string> RemoveGroupIdFromSerializedPermission(int groupId, string serializedXml)
        {
            try
            {
                var permission = XMLSerializer.DeserializeXML<PermissionDto>(serializedXml);

                var permissionIdGroups = permission.IdGroup;

                // remove group id form object if exist
                if (permissionIdGroups?.Count > 0 && permissionIdGroups.Remove(groupId))
                {
                    permission.IdGroup = permissionIdGroups;
                    serializedXml = XMLSerializer.SerializeXML(permission);
                }

                return serializedXml;
            }
            catch (Exception exception)
            {
                await _loggingService.LogException(nameof(RemoveGroupIdFromSerializedPermission) + "()", exception);
                throw exception;
            }
        }

        #endregion
        #endregion

        /// <summary>
        /// True when the master database has a user flagged IsMaster whose SamAccount equals
        /// samAccount and whose domain matches ignoring case.
        /// </summary>
        public async Task<bool> IsUserMasterTenant(string samAccount, string domain)
        {
            try
            {
                return await _flowsterMasterContext.User
                    .FirstOrDefaultAsync(a => a.IsMaster == true
                                          && a.SamAccount == samAccount
                                          && a.Domain.ToLower() == domain.ToLower()) != null;
            }
            catch (Exception e)
            {
                await _loggingService.LogException(nameof(IsUserMasterTenant) + "()", e);
                throw e;
            }
        }

        /// <summary>
        /// Loads all master users, then projects them in memory to (SamAccount, Domain) pairs; the
        /// list is empty when there are none.
        /// </summary>
        public async Task<List<(string, string)>> GetMasterUsers()
        {
            try
            {
                var masterUsers = await _flowsterMasterContext.User.Where(a => a.IsMaster == true).ToListAsync();

                return masterUsers.Select(x =>
                {
                    return (x.SamAccount, x.Domain);
                }).ToList();
            }
            catch (Exception e)
            {
                await _loggingService.LogException(nameof(GetMasterUsers) + "()", e);
                throw e;
            }
        }

        /// <summary>
        /// The same id is looked up as a user and as a group. It returns true if the matching
        /// entity is linked to a web service whose Status is true. The user branch wins: the group
        /// branch is only tried when the user lookup gives nothing of exactly type GroupChildDto.
        /// </summary>
        public async Task<bool> IsUserGroupBaseUsedInActiveWebService(int idUserGroupBase)
        {
            try
            {
                var userBase = await GetUserById(idUserGroupBase);
                var groupBase = await GetGroupById(idUserGroupBase, false);

                // The exact type comparison does not match subclasses of GroupChildDto.
                if (userBase != null && userBase.GetType() == typeof(GroupChildDto))
                {
                    var wsUserExists = await _flowsterContext.WebServiceUser.Where(wsu => wsu.IdGroupChild == userBase.Id && wsu.WebService.Status == true).AnyAsync();
                    if (wsUserExists)
                    {
                        return true;
                    }
                }
                else if (groupBase != null && groupBase.GetType() == typeof(GroupContainerDto))
                {
                    var wsGroupExists = await _flowsterContext.WebServiceGroup.Where(wsg => wsg.IdGroup == groupBase.Id && wsg.WebService.Status == true).AnyAsync();
                    if (wsGroupExists)
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception e)
            {
                await _loggingService.LogException(nameof(IsUserGroupBaseUsedInActiveWebService) + "()", e);
                throw e;
            }

        }

        /// <summary>
        /// Counts mapping rows for group id 1 and returns true only when there is exactly one; zero
        /// or several give false.
        /// </summary>
        public async Task<bool> CheckIfLastSuperAdmin()
        {
            try
            {
                var numberOfSuperAdmins = await _flowsterContext.GroupChildMapping.Where(gcm => gcm.IdGroup == 1).CountAsync();

                return numberOfSuperAdmins == 1;
            }
            catch (Exception e)
            {
                await _loggingService.LogException(nameof(CheckIfLastSuperAdmin) + "()", e);
                throw e;
            }
        }
        #endregion
    }
}
