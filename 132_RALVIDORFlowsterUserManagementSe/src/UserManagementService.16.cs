/*
 * Manages custom user accounts, meaning accounts kept in the application's own database rather
 * than read from a directory, and counts how many distinct user names have access. The methods
 * work through Entity Framework contexts on the CustomUser, GroupChild and GroupChildMapping
 * tables. A CustomUser is tied to a GroupChild entry, and that entry is tied to a group through a
 * GroupChildMapping. Passwords are encrypted with the AES helper before they are saved and
 * decrypted when a user is read back. Most methods use the injected context, but AddCustomUser and
 * ChangePassword can open a tenant's own database through the master context's mapping tables.
 * Every public method logs any exception and then rethrows it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.DAL.TenantLibrary.Contexts;
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using Microsoft.EntityFrameworkCore;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using RALVIDOR.Flowster.UserManagementService.Interfaces;

namespace RALVIDOR.Flowster.UserManagementService
{
    public partial class UserManagementService : IUserManagementService, IDisposable
    {
        /// <summary>
        /// Replaces any existing user that has the same logon name, then inserts the user, a
        /// GroupChild entry for it, and a mapping to idGroup, and returns the new user's Id. The
        /// saves run one after another because each step needs the key produced by the one before
        /// it.
        /// </summary>
        public async Task<int> AddCustomUser(int idGroup, GroupChildDto child, CustomUser user, int tenantId = 0)
        {
            try
            {
                // A tenantId of 0 or less keeps the injected context, so all reads and writes go
                // to the default database.
                FlowsterContext flowsterContext = _flowsterContext;

                if (tenantId > 0)
                {
                    var tenantMapping = await _flowsterMasterContext.MappingTenantDatabase.FirstOrDefaultAsync(m => m.IdTenant == tenantId);
                    var database = await _flowsterMasterContext.Database.FirstOrDefaultAsync(d => d.Id == tenantMapping.IdDatabase);
                    // The context is built from the database row found through the tenant mapping
                    // table, so every later step in this call works on that tenant's data.
                    flowsterContext = new FlowsterContext(database);
                }

                // An existing user with the same logon name is deleted before the insert. Only the
                // first GroupChild linked to it and that entry's first mapping are removed with
                // it. These deletions are saved before the new rows are added.
                if (flowsterContext.CustomUser.Any(x => x.LogonName.Equals(user.LogonName)))
                {
                    var customUser = await flowsterContext.CustomUser.FirstOrDefaultAsync(x => x.LogonName.Equals(user.LogonName));
                    var mappingGrup = await flowsterContext.GroupChild.FirstOrDefaultAsync(x => x.IdCustomUser == customUser.Id);
                    if (mappingGrup != null)
                    {
                        var mapping = await flowsterContext.GroupChildMapping.FirstOrDefaultAsync(m => m.IdGroupChild == mappingGrup.Id);

                        if (mapping != null)
                        {
                            flowsterContext.GroupChildMapping.Remove(mapping);
                            flowsterContext.GroupChild.Remove(mappingGrup);
                            flowsterContext.CustomUser.Remove(customUser);
                            await flowsterContext.SaveChangesAsync();
                        }
                        else
                        {
                            flowsterContext.GroupChild.Remove(mappingGrup);
                            flowsterContext.CustomUser.Remove(customUser);
                            await flowsterContext.SaveChangesAsync();
                        }
                    }
                    else
                    {
                        flowsterContext.CustomUser.Remove(customUser);
                        await flowsterContext.SaveChangesAsync();
                    }
                }

                // The caller's object is changed in place, so after the call user.Password holds
                // the encrypted value, not the plain text.
                user.Password = Helpers.Cryptography.Encrypt.WithAES(user.Password, Globals.GetString(Globals.lsb));

                // A user with no ActivationDate is active at once. A user with an ActivationDate
                // starts inactive until something activates it, such as ToggleUser.
                if (!user.ActivationDate.HasValue)
                    user.IsActive = true;
                else
                    user.IsActive = false;


                await flowsterContext.CustomUser.AddAsync(user);

                // This save assigns user.Id, which the GroupChild entry below needs.
                await flowsterContext.SaveChangesAsync();

                child.IdCustomUser = user.Id;

                // The entry copies its display name and identifier from the DTO and points at the
                // new user through IdCustomUser.
                var gc = new GroupChild
                {
                    DisplayName = child.DisplayName,
                    Identifier = child.Identifier,
                    IdGroupChildType = 1,
                    Domain = "custom",
                    IsCustomUser = true,
                    IdCustomUser = child.IdCustomUser
                };

                await flowsterContext.GroupChild.AddAsync(gc);
                // This save assigns gc.Id, so the mapping below can refer to it.
                await flowsterContext.SaveChangesAsync();
                await flowsterContext.GroupChildMapping.AddAsync(new GroupChildMapping { IdGroup = idGroup, IdGroupChild = gc.Id });
                await flowsterContext.SaveChangesAsync();

                return user.Id;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("AddCustomUser()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns null when no user has that Id. Otherwise it returns the entity with its Password
        /// replaced by the decrypted text.
        /// </summary>
        public async Task<CustomUser> GetCustomUserById(int idCustomUser)
        {
            try
            {
                var result = await _flowsterContext.CustomUser.FirstOrDefaultAsync(x => x.Id == idCustomUser);
                if (result != null)
                    result.Password = Helpers.Cryptography.Decrypt.WithAES(result.Password, Globals.GetString(Globals.lsb));

                return result != null ? result : null;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetCustomUserById()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Deletes only the CustomUser row. Any GroupChild or mapping that points to it is left
        /// alone, unlike the replacement step in AddCustomUser. Returns false when the Id is not
        /// found.
        /// </summary>
        public async Task<bool> RemoveCustomUser(int idCustomUser)
        {
            try
            {
                var customUser = await _flowsterContext.CustomUser.FirstOrDefaultAsync(x => x.Id == idCustomUser);
                if (customUser != null)
                {
                    _flowsterContext.CustomUser.Remove(customUser);

                    await _flowsterContext.SaveChangesAsync();
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("RemoveCustomUser()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Copies the editable fields onto the stored user and renames its GroupChild entry. A
        /// single save commits both changes. Returns false when the Id is not found.
        /// </summary>
        public async Task<bool> EditCustomUser(int idCustomUser, CustomUser userToEdit, GroupChildDto child)
        {
            try
            {
                var user = await _flowsterContext.CustomUser.FirstOrDefaultAsync(x => x.Id == idCustomUser);

                if (user != null)
                {
                    user.LogonName = userToEdit.LogonName;
                    user.ActivationDate = userToEdit.ActivationDate;

                    // Setting an ActivationDate makes the user inactive. Clearing it leaves
                    // IsActive as it was.
                    if (user.ActivationDate.HasValue)
                        user.IsActive = false;

                    user.ExpirationDate = userToEdit.ExpirationDate;
                    user.Email = userToEdit.Email;
                    user.ChangeAtNextLogon = userToEdit.ChangeAtNextLogon;
                    // The stored password is always replaced by the encryption of
                    // userToEdit.Password, so the caller must pass the plain password even when it
                    // has not changed.
                    user.Password = Helpers.Cryptography.Encrypt.WithAES(userToEdit.Password, Globals.GetString(Globals.lsb));
                    user.DisplayName = userToEdit.DisplayName;

                    // The lookup expects a GroupChild for this user. If there is none, the next
                    // line throws, and the catch logs the error and rethrows it.
                    var mappingGrup = _flowsterContext.GroupChild.FirstOrDefault(x => x.IdCustomUser == user.Id);
                    mappingGrup.Identifier = userToEdit.LogonName;
                    mappingGrup.DisplayName = child.DisplayName;

                    await _flowsterContext.SaveChangesAsync();

                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("EditCustomUser()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns false when the Id is not found. Activating also clears ActivationDate.
        /// Deactivating leaves ActivationDate unchanged.
        /// </summary>
        public async Task<bool> ToggleUser(bool makeActive, int idCustomUser)
        {
            try
            {
                var customUser = await _flowsterContext.CustomUser.FirstOrDefaultAsync(x => x.Id == idCustomUser);

                if (customUser != null)
                {
                    // With makeActive true, a user that was waiting on an activation date becomes
                    // active at once and the date is removed.
                    if (makeActive)
                    {
                        customUser.IsActive = true;
                        customUser.ActivationDate = null;
                    }
                    else
                        customUser.IsActive = false;

                    await _flowsterContext.SaveChangesAsync();

                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ToggleUser()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Follows the GroupChild to its CustomUser. Returns null if either one is missing, and
        /// otherwise returns the user with its password decrypted.
        /// </summary>
        public async Task<CustomUser> GetCustomUserForGChildId(int idGChild)
        {
            try
            {
                var gChild = await _flowsterContext.GroupChild.FirstOrDefaultAsync(x => x.Id == idGChild);

                if (gChild != null)
                {
                    var user = await _flowsterContext.CustomUser.FirstOrDefaultAsync(x => x.Id == gChild.IdCustomUser);

                    if (user != null)
                    {
                        user.Password = Helpers.Cryptography.Decrypt.WithAES(user.Password, Globals.GetString(Globals.lsb));

                        return user;
                    }

                    return null;
                }

                return null;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetCustomUserForGChildId()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Searches each tenant's database in turn for a user whose logon name matches without
        /// regard to case and whose ChangeAtNextLogon flag is true. Only the first match is
        /// updated: its password is replaced and the flag is cleared. Users without the flag are
        /// never changed, and false is returned when no tenant has a match.
        /// </summary>
        public async Task<bool> ChangePassword(string logonName, string newPassword)
        {
            try
            {
                List<Tenant> tenants = _flowsterMasterContext.Tenant.ToList();

                foreach (var tenant in tenants)
                {
                    var mapping = _flowsterMasterContext.MappingTenantDatabase.FirstOrDefault(m => m.IdTenant == tenant.Id);
                    var database = _flowsterMasterContext.Database.FirstOrDefault(d => d.Id == mapping.IdDatabase);

                    // A tenant whose mapping points to no database row is skipped.
                    if (database != null)
                    {
                        FlowsterContext ctx = new FlowsterContext(database);
                        var customUserOnDb = await ctx.CustomUser.FirstOrDefaultAsync(x => x.LogonName.ToLower() == logonName.ToLower() && x.ChangeAtNextLogon == true);

                        if (customUserOnDb != null)
                        {
                            customUserOnDb.Password = Helpers.Cryptography.Encrypt.WithAES(newPassword, Globals.GetString(Globals.lsb));
                            customUserOnDb.ChangeAtNextLogon = false;
                            await ctx.SaveChangesAsync();
                            // Returning here stops the search, so a matching user in a later
                            // tenant is not touched.
                            return true;
                        }
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ChangePassword()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns the GroupChild Id, not a CustomUser Id, of the first Group, User or ExternalUser
        /// entry whose identifier and domain match without regard to case. Returns 0 when there is
        /// no match.
        /// </summary>
        public async Task<int> GetUserIdByIdentifierAndDomain(string identifier, string domainName)
        {
            try
            {
                var group = await _flowsterContext.GroupChild.FirstOrDefaultAsync(o => o.Identifier.ToLower() == identifier.ToLower() &&
                                                                                        o.Domain.ToLower() == domainName.ToLower() &&
                                                                                        (o.GroupChildType.Type == GroupChildTypeEnum.Group.ToString() ||
                                                                                        o.GroupChildType.Type == GroupChildTypeEnum.User.ToString() ||
                                                                                        o.GroupChildType.Type == GroupChildTypeEnum.ExternalUser.ToString()));

                if (group != null)
                    return group.Id;

                return 0;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetUserIdByIdentifierAndDomain()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Counts distinct "domain\identifier" names that have access. Only GroupChild entries with
        /// at least one mapping are counted. Directory users, groups and external users are added
        /// by name, and group-like entries are expanded into their members.
        /// </summary>
        public async Task<int> GetTotalUserAccessCount()
        {
            int result = 0;

            try
            {
                var userNames = new List<string>();
                string separator = @"\";

                // Get ad users
                var adUsers = await _flowsterContext.GroupChild
                    .AsNoTracking()
                    .Include(o => o.GroupChildType)
                    .Where(o => (o.GroupChildType.Type == GroupChildTypeEnum.Group.ToString() ||
                                o.GroupChildType.Type == GroupChildTypeEnum.User.ToString() ||
                                o.GroupChildType.Type == GroupChildTypeEnum.ExternalUser.ToString()) &&
                                o.GroupChildMapping.Any())
                    .ToListAsync();

                // For example, domain "corp" with identifier "jdoe" gives the name "corp\jdoe".
                userNames = adUsers.Select(o => o.Domain + separator + o.Identifier).ToList();

                // Get local users and groups
                var groupsAndCustomUsers = await _flowsterContext.GroupChild
                    .AsNoTracking()
                    .Include(o => o.GroupChildType)
                    .Where(o => (o.GroupChildType.Type == GroupChildTypeEnum.LocalGroup.ToString() ||
                                o.GroupChildType.Type == GroupChildTypeEnum.LocalUser.ToString() ||
                                o.GroupChildType.Type == GroupChildTypeEnum.ExternalGroup.ToString()) &&
                                o.GroupChildMapping.Any())
                    .ToListAsync();

                // A LocalUser entry matches no case in GetUserNamesFromGroup, so it adds no names
                // here.
                foreach (var group in groupsAndCustomUsers)
                {
                    var adGroupUserNames = await GetUserNamesFromGroup(group, separator);
                    // Union returns the distinct strings from both lists, so a user reached
                    // through several groups, or also listed directly, is counted once. The
                    // comparison is case-sensitive, so "CORP\jdoe" and "corp\jdoe" count as two
                    // names.
                    userNames = userNames.Union(adGroupUserNames).ToList();
                }

                result = userNames.Count();
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetTotalUserAccessCount: ", ex);
                throw ex;
            }

            return result;
        }

        /// <summary>
        /// Chooses how to expand the group by comparing its type string with the literal names
        /// below. Any other type returns an empty list.
        /// </summary>
        private async Task<List<string>> GetUserNamesFromGroup(GroupChild group, string userNameSeparator)
        {
            List<string> result = new List<string>();

            try
            {
                switch (group.GroupChildType.Type)
                {
                    case "Group":
                        result = await GetUserNamesFromDomainGroup(group, userNameSeparator);
                        break;
                    case "LocalGroup":
                        result = await GetUserNamesFromLocalGroup(group, userNameSeparator);
                        break;
                    case "ExternalGroup":
                        result = await GetUserNamesFromExternalGroup(group, userNameSeparator);
                        break;
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetUserNamesFromGroup: ", ex);
                throw ex;
            }

            return result;
        }

        /// <summary>
        /// A group marked as external is expanded by GetUserNamesFromExternalGroup. Any other group
        /// is read from the directory, and each member name gets the group's domain and the
        /// separator in front of it.
        /// </summary>
        private async Task<List<string>> GetUserNamesFromDomainGroup(GroupChild group, string userNameSeparator)
        {
            List<string> result = new List<string>();

            // External user group
            if (group.IsExternalUser.GetValueOrDefault(false))
            {
                result = await GetUserNamesFromExternalGroup(group, userNameSeparator);
                return result;
            }

            // Internal user group
            try
            {
                // Get all users from dn group
                var groupChildDto = new GroupChildDto(group);
                var userNamesFromDnGroup = GetUsersInDnGroup(groupChildDto, group.Domain);

                foreach (var userName in userNamesFromDnGroup)
                {
                    result.Add(group.Domain + userNameSeparator + userName);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged but not rethrown, so a failure while reading one group
                // does not stop GetTotalUserAccessCount. The method returns whatever names were
                // added before the failure, possibly none.
                await _loggingService.LogException("GetUserNamesFromDomainGroup: ", ex);
            }

            return result;
        }
    }
}
