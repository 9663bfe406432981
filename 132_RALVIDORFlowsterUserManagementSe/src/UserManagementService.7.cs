/*
 * Keeps access rights for workflow timestamps and info elements, builds and edits groups in the
 * tenant database, and checks whether an account belongs to an Active Directory or local machine
 * group. The rights methods replace the existing rows for one target: they delete and save the old
 * rows, then add the new ones and save again. CreateGroup walks a nested container tree and saves
 * each group before its children, so the generated Id is ready as their parent or mapping target.
 * IsSamAccountInAdGroup reads the LDAP settings for the user's domain and, when it differs, for
 * the group's domain, then tests membership in several ways. Most methods log a failure through
 * _loggingService and rethrow it, while the membership check logs it and returns false.
 */
using RALVIDOR.Flowster.AuthenticationService.Interfaces;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.TenantLibrary.Contexts;
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Setting;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using System;
using System.Collections.Generic;
using System.Data;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.UserManagementService
{
    public partial class UserManagementService : IUserManagementService, IDisposable
    {
        #region Groups rights for infoelements and workflow

        /// <summary>
        /// Replaces every WfUser and WfGroup row of the timestamp. Entries with isGroup false
        /// become WfUser rows keyed by IdGroupChild, and the rest become WfGroup rows keyed by
        /// IdGroup. An empty list only deletes. Duplicate entries are inserted twice. The method
        /// returns true or throws.
        /// </summary>
        public async Task<bool> SaveWorkflowUserRights(int timestampId, List<(int userAndGroupId, bool isGroup)> userAndGroupIds)
        {
            try
            {
                var oldUserRights =  _flowsterContext.WfUser.Where(wu => wu.IdWfTimestamp == timestampId);

                // The AnyAsync check skips a delete and save round trip when the timestamp has no
                // rows yet. The removal is committed on its own, before any new row is written.
                if (await oldUserRights.AnyAsync())
                {
                    _flowsterContext.RemoveRange(oldUserRights);
                    await _flowsterContext.SaveChangesAsync();
                }

                // AddRangeAsync only tracks the new rows. They are written by the next
                // SaveChangesAsync, which may be the one that commits the group removal below.
                await _flowsterContext.WfUser.AddRangeAsync(userAndGroupIds.Where(x => !x.isGroup).Select(user => new WfUser() { IdGroupChild = user.userAndGroupId, IdWfTimestamp = timestampId }));

                var oldGroupRights = _flowsterContext.WfGroup.Where(wu => wu.IdWfTimestamp == timestampId);

                if (await oldGroupRights.AnyAsync())
                {
                    _flowsterContext.RemoveRange(oldGroupRights);
                    await _flowsterContext.SaveChangesAsync();
                }

                await _flowsterContext.WfGroup.AddRangeAsync(userAndGroupIds.Where(x => x.isGroup).Select(group => new WfGroup() { IdWfTimestamp = timestampId, IdGroup = group.userAndGroupId }));

                // Writes the tracked group rows, and the user rows too if no group removal saved
                // them earlier.
                await _flowsterContext.SaveChangesAsync();

                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("SaveWorkflowUserRights()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Uses the same replace pattern as SaveWorkflowUserRights, but users and groups share the
        /// InfoElementRights table. A row is a user right when GroupChildId is set and a group
        /// right when GroupId is set, with the other left unset.
        /// </summary>
        public async Task<bool> SaveInfoElementUserRights(int infoId, List<(int userAndGroupId, bool isGroup)> userAndGroupIds)
        {
            try
            {
                var oldUserRights = _flowsterContext.InfoElementRights.Where(wu => wu.InfoElementId == infoId);

                if (await oldUserRights.AnyAsync())
                {
                    _flowsterContext.RemoveRange(oldUserRights);
                    await _flowsterContext.SaveChangesAsync();
                }

                await _flowsterContext.InfoElementRights
                    .AddRangeAsync(userAndGroupIds.Where(x => !x.isGroup)
                        .Select(user => new InfoElementRights() { GroupChildId = user.userAndGroupId, InfoElementId = infoId }));

                await _flowsterContext.InfoElementRights
                    .AddRangeAsync(userAndGroupIds.Where(x => x.isGroup)
                        .Select(group => new InfoElementRights() { GroupId = group.userAndGroupId, InfoElementId = infoId }));

                // A single save writes both the user and the group rows added above.
                await _flowsterContext.SaveChangesAsync();

                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("SaveInfoElementUserRights()", ex);
                throw ex;
            }
        }

        #endregion Groups rights for infoelements and workflow

        #region Users and Groups
        //Gets all users in a given group

        private async Task<List<GroupChildDto>> FindUsersInAllGroups(GroupContainerDto container)
        {
            // Flattens the container tree depth first. Each user is collected and given the
            // OrderIndex of the container that holds it directly, which overwrites the DTO's own
            // value. A user reached through several containers is added once for each occurrence.
            var visitedUsers = new List<GroupChildDto>();
            try
            {
                foreach (var g in container.Children)
                {
                    if (g is GroupChildDto)
                    {
                        g.OrderIndex = container.OrderIndex;
                        visitedUsers.Add(g as GroupChildDto);
                    }
                    else
                    {
                        // Any child that is not a GroupChildDto is treated as a nested container
                        // and recursed into.
                        visitedUsers.AddRange(await FindUsersInAllGroups(g as GroupContainerDto));
                    }
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("FindUsersInAllGroups()", ex);
                throw ex;
            }

            return visitedUsers;
        }

        /// <summary>
        /// Builds a fresh ActiveDirectory helper on each call and blocks on its task with .Result,
        /// so the caller waits synchronously.
        /// </summary>
        public List<string> GetUsersInDnGroup(GroupChildDto child, string domain)
        {
            var _activeDirectory = new ActiveDirectory(_settingsService, _loggingService, _ldapConnectionService);
            return _activeDirectory.GetUsersInDnGroup(child, domain).Result;
        }

        /// <summary>
        /// Returns true when userName, looked up in domain, belongs to groupName, looked up in
        /// grpDomain. Any exception outside the inner fallbacks is logged and turned into false, so
        /// an error reads the same as non-membership.
        /// </summary>
        private async Task<bool> IsSamAccountInAdGroup(string userName, string groupName, string domain, string grpDomain)
        {
            try
            {
                var ldap = await _settingManagement.GetLDAPValue(domain);

                // The stored LDAP password is AES encrypted. A null or empty value becomes an
                // empty string and is not decrypted.
                ldap.Password = string.IsNullOrEmpty(ldap.Password) ? "" : RALVIDOR.Helpers.Cryptography.Decrypt.WithAES(ldap.Password, Globals.GetString(Globals.lsb));

                // For a machine domain, the computer's WinNT children must hold an entry of schema
                // class Group whose name matches exactly, case sensitive. Both domain names must
                // also match, ignoring case, before the local-group check is delegated.
                if (ldap.IsMachineDomain == true)
                {
                    var mcDir = _ldapConnectionService.GetDirectoryEntry($"WinNT://{ldap.FQDN},Computer", "", "", AuthenticationTypes.None);

                    if (!mcDir.Result.Children.Cast<DirectoryEntry>().Any(d => d.SchemaClassName.Equals("Group")
                                                                            && d.Name.Equals(groupName)))
                        return false;

                    if (!domain.ToLower().Equals(grpDomain.ToLower()))
                        return false;

                    return _usersService.IsUserInLocalGroup(new ValueTuple<string, string, string>(ldap.FQDN, groupName, userName));
                }

                // Without SSL, a non-empty SearchScope is passed as the container so lookups are
                // limited to it.
                PrincipalContext adContext = null;

                if (!ldap.UseSSL)
                {
                    if (ldap.SearchScope != null && ldap.SearchScope != string.Empty)
                        adContext = new PrincipalContext(ContextType.Domain, ldap.FQDN, ldap.SearchScope,
                            ldap.Username, ldap.Password);
                    else
                        adContext = new PrincipalContext(ContextType.Domain, ldap.FQDN, ldap.Username, ldap.Password);
                }
                else
                {
                    var port = "636";

                    var contextOpt = ContextOptions.Negotiate | ContextOptions.SecureSocketLayer;

                    var lDapInner = ldap.LDAP.ToLower().Replace("ldap://", "");

                    if (ldap.UseSSL && lDapInner.Contains(':'))
                    {
                        port = lDapInner.Split(':').Last();
                        if (port.Contains('/'))
                        {
                            var index = port.IndexOf("/");
                            if (index > 0)
                                port = port.Substring(0, index);
                        }
                    }

                    if (ldap.SearchScope != null && ldap.SearchScope != string.Empty)
                        adContext = new PrincipalContext(ContextType.Domain, ldap.FQDN + ":" + port, ldap.SearchScope,
                            contextOpt, ldap.Username, ldap.Password);
                    else
                        adContext = new PrincipalContext(ContextType.Domain, ldap.FQDN + ":" + port, null,
                            contextOpt, ldap.Username, ldap.Password);
                }

                // The user must resolve in its own domain's context, or the result is false before
                // any group is looked up.
                var userDN = UserPrincipal.FindByIdentity(adContext, userName);

                if (userDN == null)
                    return false;

                // When the group lives in another domain, that domain's LDAP settings are loaded
                // and a separate context is built for the group search.
                if (!domain.ToLower().Equals(grpDomain.ToLower()))
                {
                    ldap = await _settingManagement.GetLDAPValue(grpDomain);

                    ldap.Password = string.IsNullOrEmpty(ldap.Password) ? "" : RALVIDOR.Helpers.Cryptography.Decrypt.WithAES(ldap.Password, Globals.GetString(Globals.lsb));

                    // In this cross-domain case a machine group is not checked against the
                    // computer's children first. The decision goes straight to the local-group
                    // check.
                    if (ldap.IsMachineDomain == true)
                        return _usersService.IsUserInLocalGroup(new ValueTuple<string, string, string>(ldap.FQDN, groupName, userName));

                    PrincipalContext groupContext = null;

                    // Without SSL this context connects using the grpDomain name as the server.
                    // With SSL it uses the FQDN when a search scope is set and grpDomain when it
                    // is not.
                    if (!ldap.UseSSL)
                    {
                        if (ldap.SearchScope != null && ldap.SearchScope != string.Empty)
                            groupContext = new PrincipalContext(ContextType.Domain, grpDomain, ldap.SearchScope,
                                ldap.Username, ldap.Password);
                        else
                            groupContext = new PrincipalContext(ContextType.Domain, grpDomain, ldap.Username, ldap.Password);
                    }
                    else
                    {
                        var port = "636";

                        var contextOpt = ContextOptions.Negotiate | ContextOptions.SecureSocketLayer;

                        var lDapInner = ldap.LDAP.ToLower().Replace("ldap://", "");

                        if (ldap.UseSSL && lDapInner.Contains(':'))
                        {
                            port = lDapInner.Split(':').Last();
                            if (port.Contains('/'))
                            {
                                var index = port.IndexOf("/");
                                if (index > 0)
                                    port = port.Substring(0, index);
                            }
                        }

                        if (ldap.SearchScope != null && ldap.SearchScope != string.Empty)
                            groupContext = new PrincipalContext(ContextType.Domain, ldap.FQDN + ":" + port, ldap.SearchScope,
                                contextOpt, ldap.Username, ldap.Password);
                        else
                            groupContext = new PrincipalContext(ContextType.Domain, grpDomain + ":" + port, null,
                                contextOpt, ldap.Username, ldap.Password);
                    }

                    // If the group is not found here, control falls through to the final return
                    // false.
                    var gp = GroupPrincipal.FindByIdentity(groupContext, groupName);

                    if (gp != null)
                    {
                        try
                        {
                            // Checks direct membership first. It then compares the user's
                            // authorization groups, which include nested security groups, with the
                            // group's distinguished name, ignoring case.
                            if (userDN.IsMemberOf(gp))
                                return true;

                            if (userDN.GetAuthorizationGroups().Any(s => s.DistinguishedName != null && s.DistinguishedName.ToLower().Equals(gp.DistinguishedName.ToLower())))
                                return true;
                        }
                        catch (Exception ex)
                        {
                            // If those lookups throw, the code logs the error and falls back to a
                            // recursive walk of the group's members, matching on distinguished
                            // name.
                            await _loggingService.LogException("IsSamAccountInAdGroupInner1()", ex);

                            foreach (var user in gp.GetMembers(true))
                            {
                                if (user.DistinguishedName != null && user.DistinguishedName.ToLower().Equals(userDN.DistinguishedName.ToLower()))
                                    return true;
                            }
                        }
                    }
                }
                else
                {
                    // The user and group share a domain here, so the group is searched in the
                    // user's context.
                    var gp = GroupPrincipal.FindByIdentity(adContext, groupName);

                    if (gp == null)
                        return false;

                    // when an exception occurs (it does happen sometimes)...
                    try
                    {
                        if (userDN.IsMemberOf(gp))
                            return true;

                        if (userDN.GetAuthorizationGroups().Any(s => s.DistinguishedName != null && s.DistinguishedName.ToLower().Equals(gp.DistinguishedName.ToLower())))
                            return true;

                    }
                    catch (Exception ex)
                    {
                        // The fallback works as in the cross-domain branch: it logs the error,
                        // then recursively enumerates members and compares distinguished names,
                        // ignoring case.
                        await _loggingService.LogException("IsSamAccountInAdGroupInner2()", ex);

                        foreach (var user in gp.GetMembers(true))
                        {
                            if (user.DistinguishedName != null && user.DistinguishedName.ToLower().Equals(userDN.DistinguishedName.ToLower()))
                                return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged failures end in the false result below instead of propagating.
                await _loggingService.LogException("IsSamAccountInAdGroup()", ex);
            }

            return false;
        }

        internal List<GroupChild> CheckSecurityGroupChildren(string domain)
        {
            return null;
        }

        /// <summary>
        /// Returns true only when no group has exactly this name. A query failure returns false, so
        /// the name counts as unavailable.
        /// </summary>
        public bool CheckNameAvailability(string groupName)
        {
            try
            {
                return !_flowsterContext.Group.Where(g => g.Name.Equals(groupName)).Any();
            }
            catch (Exception ex)
            {
                _loggingService.LogException("CheckNameAvailability()", ex);

                return false;
            }
        }

        public bool CheckGroupUsedInWebservice(string groupName)
        {
            return false;
        }

        /// <summary>
        /// Returns true only when no RoleGroup row references the container's Id. A query failure
        /// returns false.
        /// </summary>
        public bool GroupIsInApprovalProcess(GroupContainerDto groupC)
        {
            try
            {
                return !_flowsterContext.RoleGroup.Where(g => g.IdGroup.Equals(groupC.Id)).Any();
            }
            catch (Exception ex)
            {
                _loggingService.LogException("GroupIsInApprovalProcess()", ex);

                return false;
            }
        }

        /// <summary>
        /// Saves the group first so the database assigns groupEntity.Id before any child needs it.
        /// Type stores the enum's name. Each child then saves separately, so a failure partway
        /// leaves the groups and users saved so far in place. The root's new Id is returned.
        /// </summary>
        public async Task<int> CreateGroup(GroupContainerDto root)
        {
            try
            {
                var groupEntity = new DAL.DtoLibrary.Database.Group()
                {
                    ParentId = root.IdParent,
                    Name = root.Name,
                    Description = root.Description,
                    Type = root.GroupType.ToString()
                };

                _flowsterContext.Group.Add(groupEntity);

                await _flowsterContext.SaveChangesAsync();

                //insert childs
                if (root.Children != null)
                {
                    //insert childs
                    foreach (var child in root.Children)
                    {
                        // A nested container gets its IdParent set to the new Id, which changes
                        // the caller's DTO, and is then created recursively. A user child is
                        // created and then mapped to this group.
                        if (child is GroupContainerDto)
                        {
                            (child as GroupContainerDto).IdParent = groupEntity.Id;

                            await CreateGroup(child as GroupContainerDto);
                        }
                        else
                        {
                            int childId = await CreateUser(child as GroupChildDto);
                            await CreateUserGroupMapping(childId, groupEntity.Id);
                        }
                    }
                }

                return groupEntity.Id;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("CreateGroup()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Updates only the name, description and type. Parent and membership stay as they are. An
        /// unknown id gives a null group, and the resulting exception is logged and rethrown.
        /// </summary>
        public async Task<int> EditGroup(int id, GroupContainerDto root)
        {
            try
            {
                var group = await _flowsterContext.Group.FirstOrDefaultAsync(a => a.Id == id);
                group.Name = root.Name;
                group.Description = root.Description;
                // AdminGroup maps to "AdminGroup", and every other enum value maps to "UserGroup".
                group.Type = root.GroupType == GroupTypeEnum.AdminGroup ? "AdminGroup" : "UserGroup";

                await _flowsterContext.SaveChangesAsync();

                return group.Id;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("EditGroup()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Creates a top-level user group, with ParentId 0, whose name and description are both
        /// userGroup. It then maps at most one user to it: the first user found under the first
        /// admin group. With no admin group or no user, the new group stays empty and the method
        /// still returns true.
        /// </summary>
        public async Task<bool> DuplicateUsersForGroup(string userGroup)
        {
            try
            {
                var groupEntity = new DAL.DtoLibrary.Database.Group()
                {
                    ParentId = 0,
                    Name = userGroup,
                    Description = userGroup,
                    Type = GroupTypeEnum.UserGroup.ToString()
                };

                _flowsterContext.Group.Add(groupEntity);

                await _flowsterContext.SaveChangesAsync();

                var admingroups = await GetAdminGroups();

                var container = admingroups.FirstOrDefault();

                if (container != null)
                {
                    var child = (await GetUsersInAllSubGroups(container)).FirstOrDefault();

                    if (child != null)
                        await CreateUserGroupMapping(child.Id, groupEntity.Id);
                }

                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("DuplicateUsersForGroup()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// With tenantId 0 or less, the mapping goes into the current context. A positive tenantId
        /// finds the tenant's database mapping in the master context and opens a new
        /// FlowsterContext on that database. A missing mapping throws, and the exception is logged
        /// and rethrown.
        /// </summary>
        public async Task CreateUserGroupMapping(int idUser, int idGroup, int tenantId = 0)
        {
            try
            {
                var context = _flowsterContext;

                if (tenantId > 0)
                {
                    var mapping = await _flowsterMasterContext.MappingTenantDatabase.FirstOrDefaultAsync(m => m.IdTenant == tenantId);
                    var database = await _flowsterMasterContext.Database.FirstOrDefaultAsync(d => d.Id == mapping.IdDatabase);
                    context = new FlowsterContext(database);
                }

                // Nothing checks for an existing mapping, so calling this twice with the same ids
                // adds a second row, unless the database rejects it.
                await context.GroupChildMapping.AddAsync(new GroupChildMapping { IdGroup = idGroup, IdGroupChild = idUser} );
                await context.SaveChangesAsync();
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("CreateUserGroupMapping()", ex);
                throw ex;
            }
        }
        #endregion
    }
}
