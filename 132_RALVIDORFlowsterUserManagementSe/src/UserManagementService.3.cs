using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.TenantLibrary.Contexts;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.SettingService.Interfaces;
using RALVIDOR.Flowster.TenantsManagementService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Helpers.Cryptography;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.UserManagementService
{
    public partial class UserManagementService : IUserManagementService, IDisposable
    {
        /// <summary>
        /// Returns the keys of every tenant where the user may sign in to the client application
        /// identified by clientHash. With adminsOnly, a tenant is kept only if the user is also an
        /// admin there.
        /// </summary>
        public async Task<List<int>> LogonAllTenants(string fullUserName, string clientHash, bool adminsOnly, string externalId = null, string externalToken = null, string providerClientId = null)
        {
            List<int> result = new List<int>();
            try {
                #region TenatInfo
                string userRequestDomain = "";
                string user = "";
                // A name with neither a backslash nor an at sign leaves both the domain and the
                // user empty.
                if (fullUserName.Contains(@"\"))
                {
                    userRequestDomain = fullUserName.Split('\\')[0];
                    user = fullUserName;
                }
                else if (fullUserName.Contains("@"))
                {
                    userRequestDomain = fullUserName.Split('@')[1];
                    user = userRequestDomain + "\\" + fullUserName.Split('@')[0];
                }
                var allTntCon = _tenantsManagementService.GetTenantsConStringsAndIds();
                foreach (var tenant in allTntCon) {
                    // The shared context and the setting service are switched to this tenant
                    // before any check runs. Logon and the admin check read that shared field.
                    _flowsterContext = await _tenantsManagementService.GetTenantContextForTenantId(tenant.Key);
                    _settingManagement.ChangeContext(_flowsterContext);
                    // With no domain in the request, any AD domain in the tenant qualifies.
                    var domExists = String.IsNullOrEmpty(userRequestDomain) ? _flowsterContext.AdDomains.FirstOrDefault() : _flowsterContext.AdDomains.Where(a => a.Name.ToLower() == userRequestDomain.ToLower()).FirstOrDefault();
                    var domExistsExternal = String.IsNullOrEmpty(providerClientId) ? _flowsterContext.AuthProvider.FirstOrDefault() : _flowsterContext.AuthProvider.Where(a => a.ClientId.ToLower() == providerClientId.ToLower()).FirstOrDefault();
                    // -1 is used when the hash matches no client application in this tenant. Logon
                    // still runs, so the admin check can still grant access.
                    var clientId = (await _flowsterContext.ServicePortal.FirstOrDefaultAsync(sp => sp.Hash == clientHash))?.Id ?? -1;
                    // A tenant is skipped unless it has a matching AD domain or a matching auth
                    // provider.
                    var bFound = domExists != null || domExistsExternal != null;
                    if (bFound) { bFound = await Logon(user, clientId,externalId,externalToken); }
                    if (bFound) {
                        if (adminsOnly) {
                            if (await IsUserAdminInGroupsAsync(user)) {
                                result.Add(tenant.Key);
                            }
                        } else {
                            result.Add(tenant.Key);
                        }
                    }
                }
                #endregion 
                return result;
            } catch (Exception ex) {
                await _loggingService.LogException("LogonAllTenants()", ex);
                throw ex;
            }
        }

        public async Task<bool> Logon(string fullUserName, int clientId, string externalId = null, string externalToken = null) {
            try {
                #region ActiveDirectory
                

                // "corp\alice" gives user "alice" and domain "corp". Without a backslash, both
                // user and domain equal the whole name.
                string user = fullUserName.Contains(@"\") ? fullUserName.Split('\\').Last() : fullUserName;
                string domain = fullUserName.Split('\\')[0];

                List<string> groupsByUser = new List<string>();

                // These names mark external sign-ins, so no AD lookup is made. The group list then
                // stays empty, and the group checks below fall back to IsUserInGroup.
                if (domain.ToLower() != "azure" && domain.ToLower() != "custom" && domain.ToLower() != "google" && domain.ToLower() != "openid") {
                    groupsByUser = await GetADGroupsByUsername(user, domain);
                }
                int userId = await GetGroupChildIdForUser(user, domain,groupsByUser);

                // Admins are accepted before any per-client rights are read.
                if (await IsAdminInGroups(user, domain,externalId,externalToken, groupsByUser, userId)) {
                    return true;
                }
                #endregion
                #region SubModuleRights
                IQueryable<ServicePortalGroup> groupRights = _flowsterContext.ServicePortalGroup
                    .Include(p => p.ServicePortal)
                    .Where(p => p.IdServicePortal == clientId);

                IQueryable <ServicePortalUser> userRights = _flowsterContext.ServicePortalUser
                    .Include(p => p.GroupChild)
                    .Include(p => p.ServicePortal)
                        .Where(p => p.IdServicePortal == clientId);

                // Lower-cased so that Contains matches the lower-cased "domain\group" keys built
                // below.
                groupsByUser = groupsByUser.ConvertAll(d => d.ToLower());
                foreach (ServicePortalUser child in await userRights.ToListAsync()) // read first: PostgreSQL runs one command at a time on a connection
                {
                    var item = await _flowsterContext.GroupChild.Include(g => g.GroupChildType).FirstOrDefaultAsync(gc => gc.Id == child.IdGroupChild);

                    // Direct user rights match on the group child id. Group and domain entries
                    // match on names, ignoring case.
                    if (item.GroupChildType.Type == GroupChildTypeEnum.User.ToString()) {//Check user direct.
                        if (item.Id == userId) {
                            return true;
                        }
                    }
                    if (item.GroupChildType.Type == GroupChildTypeEnum.Group.ToString()) {//Check groups direct
                        // When the AD group list is known, a group right is matched against it.
                        // Otherwise the next check asks IsUserInGroup.
                        if (groupsByUser != null && groupsByUser.Count > 0 && groupsByUser.Contains(item.Domain.ToLower() + @"\" + item.Identifier.ToLower())) {
                            return true;
                        }
                    }
                    if (item.GroupChildType.Type == GroupChildTypeEnum.Group.ToString() && (groupsByUser == null || groupsByUser.Count == 0)) {//Check group membership.
                        if (await IsUserInGroup(user, item.Identifier, domain, true, item.Domain, externalId, externalToken))
                        {
                            return true;
                        }
                    }
                    if (item.GroupChildType.Type == GroupChildTypeEnum.User.ToString()) {
                        if (item.Identifier.ToLower() == user.ToLower() && item.Domain.ToLower() == domain.ToLower()) {
                            return true;
                        }
                    }
                    // Domain groups are always resolved through IsUserInGroup, even when the AD
                    // group list is filled.
                    if (item.GroupChildType.Type == GroupChildTypeEnum.Group.ToString())
                    {
                        if (await IsUserInGroup(user, item.Identifier, domain, true, item.Domain, externalId, externalToken))
                        {
                            return true;
                        }
                    }
                }

                #endregion
                #region GroupSubModuleRights
                foreach (ServicePortalGroup rights in await groupRights.ToListAsync()) { // read first, as above

                    _items.Clear();
                    // The rights group is expanded with its users and all nested groups before
                    // matching.
                    var groupChildrn = CheckGroupsChildren(await GetGroupById(rights.IdGroup, true));
                    groupChildrn = groupChildrn.Distinct().ToList();
                    foreach (var child in groupChildrn) {

                        // Users inside a group match on identifier and domain, not on id as direct
                        // user rights do.
                        if (child.ChildType == GroupChildTypeEnum.User) {
                            if (child.Identifier.ToLower() == user.ToLower() && child.Domain.ToLower() == domain.ToLower()) {
                                return true;
                            }
                        }
                        if (child.ChildType == GroupChildTypeEnum.User)
                        {
                            if (child.Identifier.ToLower() == user.ToLower() && child.Domain.ToLower() == domain.ToLower())
                            {
                                return true;
                            }
                        }
                        if (child.ChildType == GroupChildTypeEnum.Group)
                        {
                            // A domain group falls back to a live lookup when the list does not
                            // contain it. A plain group (below) does that only when the list is
                            // empty.
                            if (groupsByUser != null && groupsByUser.Count > 0 && groupsByUser.Contains(child.Domain.ToLower() + @"\" + child.Identifier.ToLower()))
                            {
                                return true;
                            }
                            else if (await IsUserInGroup(user, child.Identifier, domain,true, child.Domain, externalId, externalToken))
                            {
                                return true;
                            }
                        }
                        if (child.ChildType == GroupChildTypeEnum.Group) {
                            if (groupsByUser != null && groupsByUser.Count > 0 && groupsByUser.Contains(child.Domain.ToLower() + @"\" + child.Identifier.ToLower()))
                            {
                                return true;
                            }
                            else if (((groupsByUser == null || groupsByUser.Count == 0)) && await IsUserInGroup(user, child.Identifier, domain, true, child.Domain, externalId, externalToken))
                            {
                                return true;
                            }
                        }
                    }
                }
                #endregion
            } catch (Exception ex) {
                await _loggingService.LogException("Logon()", ex);
                throw ex;
            }
            // Reached only when no admin, user or group rule matched.
            return false;
        }

        public async Task<bool> IsSuperAdminOrMaster(string user, string domain) {
            var bIsMaster = await IsUserMasterTenant(user, domain);
            if (!bIsMaster) {
                // The super admin check runs only when the user is not a master tenant user.
                bIsMaster = await IsUserSuperAdmin(user, domain,null);
            }
            return bIsMaster;
        }

        private string sha256encrypt(string phrase) {
            try {
                UTF8Encoding encoder = new UTF8Encoding();
                System.Security.Cryptography.SHA256Managed sha256hasher = new System.Security.Cryptography.SHA256Managed();
                byte[] hashedDataBytes = sha256hasher.ComputeHash(encoder.GetBytes(phrase));
                return byteArrayToString(hashedDataBytes);
            } catch (Exception ex) {
                _loggingService.LogException("sha256encrypt()", ex);
                throw ex;
            }
        }

        private string byteArrayToString(byte[] inputArray) {
            try {
                StringBuilder output = new StringBuilder("");
                for (int i = 0; i < inputArray.Length; i++) {
                    // "X2" writes each byte as two upper-case hex digits, for example 10 becomes
                    // "0A". A 32-byte SHA-256 hash therefore gives 64 characters.
                    output.Append(inputArray[i].ToString("X2"));
                }
                return output.ToString();
            } catch (Exception ex) {
                _loggingService.LogException("byteArrayToString()", ex);
                throw ex;
            }
        }

        public async Task<bool> CheckOldRestApiUser(string username, string domain, string clientHash, string password) {
            try {
                // Each tenant database is opened in turn and its context is disposed after use.
                foreach (DAL.TenantLibrary.Database.Database tenantConn in _flowsterMasterContext.Database) {
                    using (FlowsterContext tntContext = new FlowsterContext(tenantConn)) {
                        var clientApp = await tntContext.ServicePortal.FirstOrDefaultAsync(x => x.Hash == clientHash);
                        var gc = await tntContext.GroupChild.FirstOrDefaultAsync(x => x.Identifier == username && x.Domain == domain);
                        if (clientApp != null && gc != null) {
                            var user = await tntContext.ServicePortalUser.FirstOrDefaultAsync(x => x.IdServicePortal == clientApp.Id && x.IdGroupChild == gc.Id);
                            // The first tenant that has a rights row for this user and client
                            // decides the result. Later tenants are not tried, even if the tokens
                            // differ.
                            if (user != null) {
                                // compare tokens.
                                string pass = password.ToUpper();
                                // The token is built as SHA256hex(SHA256hex(secret) + PASSWORD).
                                // The password is upper-cased, so its case does not matter. The
                                // stored token must be upper-case hex to compare equal.
#if RESTAPI_ENCRYPTION
                                string powerHash = sha256encrypt(Decrypt.WithAES(RestAPIEncryption.getGuid(Globals.GetString(Globals.lsb)), Globals.GetString(Globals.lsb)));
                                powerHash += pass;
                                powerHash = sha256encrypt(powerHash);
                                return user.RestApitoken == powerHash;
#else
                                // RestAPIEncryption (the hidden secret holder the token is built from) exists
                                // nowhere in the product, so no token can be verified and the check refuses.
                                return false;
#endif
                            }
                        }
                    }
                }
            } catch (Exception ex) {
                await _loggingService.LogException("CheckOldRestApiUser()", ex);
                throw ex;
            }
            return false;
        }

        /// <summary>
        /// Builds a tree of the group, its members when users is true, and every group whose
        /// ParentId points to it. There is one recursion per nesting level, so ParentId links must
        /// not form a cycle.
        /// </summary>
        private async Task<GroupContainerDto> GetGroupById(int id, bool users) {
            try {
                var x = await _flowsterContext.Group.Include(g => g.GroupChildMapping).FirstOrDefaultAsync(grp => grp.Id == id); // Return this group.
                var groupFound = new GroupContainerDto();
                // An unknown id still yields an empty container, and its child groups are still
                // searched.
                if (x != null) {
                    groupFound = new GroupContainerDto(x);
                }
                if (users && x != null) {// Check users into this group.
                    DbSet<GroupChildMapping> groupMappings = _flowsterContext.GroupChildMapping;
                    foreach (int gc_id in x.GroupChildMapping.Select(y => y.IdGroupChild)) {
                        var user = await _flowsterContext.GroupChild.FirstOrDefaultAsync(grpC => grpC.Id == gc_id);
                        // All mappings of this child are loaded, not only the mappings of this
                        // group.
                        user.GroupChildMapping = await groupMappings.Where(a => a.IdGroupChild == gc_id).ToListAsync();
                        groupFound.Children.Add(new GroupChildDto(user));
                    }
                }
                // Check child groups.
                List<Group> mappings = await _flowsterContext.Group.Where(g => g.ParentId == id).OrderBy(g => g.ParentId).ToListAsync();
                foreach (Group m in mappings) {
                    groupFound.Children.Add(await GetGroupById(m.Id,users));
                }

                return groupFound;
            } catch (Exception ex) {
                await _loggingService.LogException("GetGroupById()", ex);
                throw ex;
            }
        }
    }
}
