/*
 * Resolves Active Directory entries, groups and group children (users or groups) to DTOs and
 * database ids, and logs a user on across tenants. PreviewADValuesBrowser picks a configured AD
 * domain from a distinguished name, then lists that container's immediate entries as (display,
 * sent, kind) tuples. The id lookups go through the shared _flowsterContext, and LogonTenant
 * reassigns that context, and the setting service's context, to each tenant in turn. Calls made
 * after LogonTenant therefore run against whichever tenant it tried last. Each database method
 * logs an exception through _loggingService and then rethrows it.
 */
using RALVIDOR.Flowster.AuthenticationService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.PermissionsManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Setting;
using RALVIDOR.Flowster.SettingService.Interfaces;
using RALVIDOR.Flowster.TenantsManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AuthenticationTypes = System.DirectoryServices.AuthenticationTypes;

namespace RALVIDOR.Flowster.UserManagementService
{
    public partial class UserManagementService : Interfaces.IUserManagementService, IDisposable
    {


        /// <summary>
        /// Returns an empty list for an empty sCn, and otherwise a list sorted by display value in
        /// which each tuple holds the display value, the sent value and "group" or "user". A
        /// failure inside the search is not thrown but becomes a single tuple carrying the
        /// exception message.
        /// </summary>
        public async Task<List<Tuple<string, string, string>>> PreviewADValuesBrowser(string sCn, string sFilter, string sAttrib, string displayValueType, string sentValueType)
        {
            if (string.IsNullOrEmpty(sCn))
            {
                return new List<Tuple<string, string, string>>();
            }
            if (string.IsNullOrEmpty(sAttrib))
            {
                sAttrib = "name";
            }
            List<Tuple<string, string, string>> lstRes = new List<Tuple<string, string, string>>();
            // Domain selection keeps the last match rather than the first, because none of the
            // loops below break. An exact "dc=" + FQDN match is tried first, then a plain
            // substring match, and finally the first configured domain.
            List<AdDomainDto> allDomains = await GetADDomains(false);
            AdDomainDto domain = null;
            foreach (AdDomainDto ad in allDomains)
            {
                // For example, sCn "OU=Staff,DC=corp,DC=local" matches a domain whose FQDN is
                // "corp", because the lower-cased text contains "dc=corp".
                if (sCn.ToLower().Contains("dc=" + ad.FQDN.ToLower()))
                {
                    domain = ad;
                }
            }
            if (domain == null)
            {
                foreach (AdDomainDto ad in allDomains)
                {
                    if (sCn.ToLower().Contains(ad.FQDN.ToLower()))
                    {
                        domain = ad;
                    }
                }
            }
            if (domain == null)
            {
                // An empty domain list makes First throw here, outside the try block, so the
                // caller receives that exception instead of an error tuple.
                domain = allDomains.First();
            }

            // When the domain has a site name, the DC part of sCn, as ExtractDCPart returns it, is
            // swapped for the DC part of the domain's LDAP path, so the search binds through the
            // site's path.
            if (!string.IsNullOrWhiteSpace(domain.SiteName))
            {
                //replace the original subdomain for dn with site
                string dnToReplace = ExtractDCPart(sCn);
                string siteDn = ExtractDCPart(domain.LDAP);
                sCn = sCn.Replace(dnToReplace, siteDn);
            }

            try
            {
                string sPass = domain.Password;
                try
                {
                    // If decryption throws, the stored password is used as it is.
                    sPass = Helpers.Cryptography.Decrypt.WithAES(domain.Password, Globals.GetString(Globals.lsb));
                }
                catch { }
                System.DirectoryServices.DirectoryEntry deSysAcc = await _ldapConnectionService.GetDirectoryEntry(sCn, domain.Username, sPass, AuthenticationTypes.None);
                System.DirectoryServices.DirectorySearcher ds
                    ;
                if (string.IsNullOrEmpty(sFilter))
                {
                    ds = new System.DirectoryServices.DirectorySearcher(deSysAcc);
                }
                else
                {
                    ds = new System.DirectoryServices.DirectorySearcher(deSysAcc, sFilter);
                }
                if (!string.IsNullOrWhiteSpace(displayValueType))
                {
                    ds.PropertiesToLoad.Add(displayValueType);
                }
                if (!string.IsNullOrWhiteSpace(sentValueType))
                {
                    ds.PropertiesToLoad.Add(sentValueType);
                }
                // groupType is loaded as well so that group entries can be told apart, although
                // the test below uses the entry's schema class name.
                ds.PropertiesToLoad.Add("groupType");
                // This round trip through the enum's number and Enum.Parse yields
                // SearchScope.OneLevel, so only the direct children of sCn are returned and not
                // the whole subtree.
                ds.SearchScope = (System.DirectoryServices.SearchScope)Enum.Parse(typeof(System.DirectoryServices.SearchScope), ((int)System.DirectoryServices.SearchScope.OneLevel).ToString());
                foreach (System.DirectoryServices.SearchResult dre in ds.FindAll())
                {
                    // An entry is listed only if it has both requested properties. A null property
                    // type is looked up as the empty name.
                    if (dre.Properties.Contains(displayValueType ?? ""))
                    {
                        if (dre.Properties.Contains(sentValueType ?? ""))
                        {
                            if (dre.GetDirectoryEntry().SchemaClassName.ToLower().Contains("group"))
                            {
                                // For groups, the sent value fills both of the first two slots, so
                                // a group's display text equals its sent value. For example, with
                                // sentValueType "sAMAccountName" a group yields ("Sales", "Sales",
                                // "group").
                                lstRes.Add(new Tuple<string, string, string>(dre.Properties[sentValueType][0].ToString(), dre.Properties[sentValueType][0].ToString(), "group"));
                            }
                            else
                            {
                                lstRes.Add(new Tuple<string, string, string>(dre.Properties[displayValueType][0].ToString(), dre.Properties[sentValueType][0].ToString(), "user"));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("Administration error: PreviewADValues: ", ex);
                lstRes.Add(new Tuple<string, string, string>("Error evaluating AD request. Exception - " + ex.Message, "", ""));
            }
            // The error tuple, if one was added, is sorted together with any results gathered
            // before the exception.
            return lstRes.OrderBy(x => x.Item1).ToList();
        }

        /// <summary>
        /// Builds a group tree recursively. A missing id yields an empty DTO, but child groups
        /// whose ParentId equals that id are still looked up and attached.
        /// </summary>
        public async Task<GroupContainerDto> GetGroupByIdAsync(int id, bool users)
        {
            try
            {
                var groupDB = await _flowsterContext.Group.Include(g => g.GroupChildMapping).FirstOrDefaultAsync(g => g.Id == id);
                GroupContainerDto groupFound;
                if (groupDB != null)
                {
                    groupFound = new GroupContainerDto(groupDB);
                }
                else
                {
                    groupFound = new GroupContainerDto();
                }
                // Member group children are added only when users is true, with one query per
                // mapping row.
                if (users && groupDB != null)
                {
                    if (groupDB.GroupChildMapping != null)
                    {
                        foreach (var gcId in groupDB.GroupChildMapping.Select(y => y.IdGroupChild))
                        {
                            var userdb = await _flowsterContext.GroupChild.FirstOrDefaultAsync(grp => grp.Id == gcId);
                            groupFound.Children.Add(new GroupChildDto(userdb));
                        }
                    }
                }
                // Each child group is loaded through a recursive call with the same users flag, so
                // the whole subtree below id ends up nested in Children.
                var children = _flowsterContext.Group.Where(g => g.ParentId == id).OrderBy(g => g.ParentId).Select(g => g.Id);
                foreach (var c in children)
                {
                    var grp = await GetGroupByIdAsync(c, users);
                    groupFound.Children.Add(grp);
                }
                return groupFound;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(GetGroupByIdAsync) + "()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns the id of the GroupChild that matches the account directly, or of a group the
        /// account belongs to, or -1 when none is found. A domain string carrying the marker text
        /// goes through a looser, in-memory matching branch.
        /// </summary>
        public async Task<int> GetGroupChildIdForUser(string samAccount, string domain, List<string> groupsByUser = null)
        {
            try
            {

                if (domain.Contains("%^YAjusuioKO928Z"))
                {
                    // The part before the first "%^" is the domain used for matching. For example,
                    // "corp%^..." gives "corp".
                    var sentDomain = domain.Split(new string[] { "%^" }, StringSplitOptions.None).First();
                    // All group children are loaded into memory, and the identifier match ignores
                    // case while the domain only has to contain sentDomain.
                    List<GroupChild> allGroups = _flowsterContext.GroupChild.AsNoTracking().ToList();
                    var groupFound = allGroups.Where(grp => grp.Identifier.Equals(samAccount, StringComparison.InvariantCultureIgnoreCase)
                    && grp.Domain.ToLower().Contains(sentDomain.ToLower())).ToList();
                    if (groupFound.Any())
                    {
                        return groupFound.First().Id;
                    }
                    IQueryable<AdDomains> de = _flowsterContext.AdDomains.AsNoTracking();
                    List<AdDomains> foundDomains = de.Where(x => x.Name.ToLower().Contains(sentDomain.ToLower())).ToList();
                    // Membership is checked against each group-type child's DisplayName and each
                    // AD domain whose name contains sentDomain, and the first positive answer
                    // wins.
                    foreach (GroupChild group in allGroups.Where(us => us.GroupChildType.Type == GroupChildTypeEnum.Group.ToString()).ToList())
                    {
                        foreach (AdDomains domBd in foundDomains)
                        {
                            if (await IsUserInGroup(samAccount, group.DisplayName, domBd.Name, true, group.Domain))
                            {
                                return group.Id;
                            }
                        }
                    }
                }
                else
                {
                    var userInDb = await _flowsterContext.GroupChild.AsNoTracking().FirstOrDefaultAsync(x => x.Identifier.ToLower() == samAccount.ToLower() && x.Domain.ToLower() == domain.ToLower());
                    if (userInDb != null)
                    {
                        // External users and users in the "custom" domain are returned as soon as
                        // they are found.
                        if (userInDb.IsExternalUser == true || userInDb.Domain.ToLower() == "custom")
                        {
                            return userInDb.Id;
                        }
                    }
                    var groups = _flowsterContext.GroupChild.AsNoTracking().Include("GroupChildType");
                    // This lookup uses the same identifier and domain filter as userInDb, so any
                    // direct match is returned here whatever its type.
                    var groupFound = groups.FirstOrDefault(grp => grp.Identifier.ToLower() == samAccount.ToLower() && grp.Domain.ToLower() == domain.ToLower());
                    if (groupFound != null)
                    {
                        return groupFound.Id;
                    }
                    // When groupsByUser is supplied, group membership is decided from that list
                    // instead of through IsUserInGroup.
                    foreach (GroupChild group in groups.Where(us => us.GroupChildType.Type == GroupChildTypeEnum.Group.ToString()))
                    {
                        if (groupsByUser == null)
                        {
                            if (await IsUserInGroup(samAccount, group.Identifier, domain, true, group.Domain))
                            {
                                return group.Id;
                            }
                        }
                        if (groupsByUser != null && groupsByUser.Contains(group.Identifier))
                        {
                            return group.Id;
                        }
                        // A non-empty list that lacks the first group's identifier ends the search
                        // with -1 at that group, so later groups are not checked. An empty list
                        // matches nothing, asks no directory, and falls through to -1.
                        if (groupsByUser != null && groupsByUser.Count > 0 && !groupsByUser.Contains(group.Identifier))
                        {
                            return -1;
                        }
                    }
                }
            
                return -1;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(GetGroupChildIdForUser) + "()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Looks up a group child by exact ExternalId and returns its id, or -1 when there is no
        /// match.
        /// </summary>
        public async Task<int> GetGroupChildIdForExternalUser(string externalId)
        {
            try
            {
                var userInDb = await _flowsterContext.GroupChild.AsNoTracking().Include(g => g.GroupChildType).FirstOrDefaultAsync(grp => grp.ExternalId == externalId);
                if (userInDb != null)
                {
                    return userInDb.Id;
                }
                return -1;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(GetGroupChildIdForExternalUser) + "()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Matches the identifier ignoring case across all domains, so when several rows share an
        /// identifier, which one's id is returned depends on the database's row order.
        /// </summary>
        public async Task<int> GetGroupChildIdForIdentifier(string identifier)
        {
            try
            {
                var userInDb = await _flowsterContext.GroupChild.Include(g => g.GroupChildType).FirstOrDefaultAsync(grp => grp.Identifier.ToLower() == identifier.ToLower());
                if (userInDb != null)
                {
                    return userInDb.Id;
                }
                return -1;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(GetGroupChildIdForIdentifier) + "()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns null rather than an empty DTO when no group child has the id.
        /// </summary>
        public async Task<GroupChildDto> GetUserById(int id)
        {
            try
            {
                GroupChildDto userFound = null;
                var userdb = await _flowsterContext.GroupChild.Include(x => x.GroupChildMapping).FirstOrDefaultAsync(user => user.Id == id);
                if (userdb != null)
                {
                    userFound = new GroupChildDto(userdb);
                }
                return userFound;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(GetUserById) + "()", ex);
                throw ex;
            }
        }

        #region Security

        /// <summary>
        /// Tries each tenant in the order GetTenantsConStringsAndIds gives them, and returns
        /// (tenant key, true) for the first tenant where Logon succeeds, or (-1, false) when none
        /// does.
        /// </summary>
        public async Task<Tuple<int, bool>> LogonTenant(string fullUserName, string clientHash, string externalId = null, string externalToken = null, string providerClientId = null)
        {
            try
            {
                string domain = "";
                string username = "";
                // "CORP\\jdoe" gives domain "CORP" with the name unchanged, and "jdoe@CORP" gives
                // domain "CORP" and name "CORP\\jdoe". A name with neither separator leaves both
                // empty.
                if (fullUserName.Contains("\\"))
                {
                    domain = fullUserName.Split('\\')[0];
                    username = fullUserName;
                }
                else if (fullUserName.Contains("@"))
                {
                    domain = fullUserName.Split('@')[1];
                    username = domain + "\\" + fullUserName.Split('@')[0];
                }
                // This comparison is case-sensitive, so "Custom" takes the directory branch below.
                if (domain == "custom")
                {
                    //We have to check ALL tenants
                    var dicOfFlowsterContextsAndTenantIds = _tenantsManagementService.GetTenantsConStringsAndIds();
                    foreach (var tenant in dicOfFlowsterContextsAndTenantIds)
                    {
                        // The shared context and the setting service are switched together before
                        // any query, so both Logon and the settings it uses see the same tenant.
                        _flowsterContext = await _tenantsManagementService.GetTenantContextForTenantId(tenant.Key);
                        _settingManagement.ChangeContext(_flowsterContext);
                        // When no service portal has the client hash, -1 is passed as the portal
                        // id.
                        int idSp = (await _flowsterContext.ServicePortal.FirstOrDefaultAsync(sp => sp.Hash == clientHash))?.Id ?? -1;
                        if (await Logon(username, idSp))
                        {
                            return new Tuple<int, bool>(tenant.Key, true);
                        }
                    }
                }
                else if (domain != "custom")
                {
                    var dicOfFlowsterContextsAndTenantIds = _tenantsManagementService.GetTenantsConStringsAndIds();
                    foreach (var tenant in dicOfFlowsterContextsAndTenantIds)
                    {
                        _flowsterContext = await _tenantsManagementService.GetTenantContextForTenantId(tenant.Key);
                        _settingManagement.ChangeContext(_flowsterContext);
                        AdDomains domExists;
                        // With no domain in the name, any AD domain configured for the tenant is
                        // enough to try the logon.
                        if (string.IsNullOrEmpty(domain))
                        {
                            domExists = _flowsterContext.AdDomains.FirstOrDefault();
                        }
                        else
                        {
                            domExists = _flowsterContext.AdDomains.Where(a => a.Name.ToLower() == domain.ToLower()).FirstOrDefault();
                        }
                        AuthProvider domExistsExternal;
                        if (string.IsNullOrEmpty(providerClientId))
                        {
                            // Likewise, with no provider client id, any configured auth provider
                            // is enough.
                            domExistsExternal = _flowsterContext.AuthProvider.FirstOrDefault();
                        }
                        else
                        {
                            domExistsExternal = _flowsterContext.AuthProvider.Where(a => a.ClientId.ToLower() == providerClientId.ToLower()).FirstOrDefault();
                        }
                        int idSp = (await _flowsterContext.ServicePortal.FirstOrDefaultAsync(sp => sp.Hash == clientHash))?.Id ?? -1;
                        // Logon is attempted only in tenants that have a matching AD domain or
                        // auth provider, and it receives the external id and token.
                        if (domExists != null || domExistsExternal != null)
                        {
                            if(await Logon(username, idSp, externalId, externalToken))
                            {
                                return new Tuple<int, bool>(tenant.Key, true);
                            }
                        }

                    }
                }
                return new Tuple<int, bool>(-1, false);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException(nameof(LogonTenant) + "()", ex);
                throw ex;
            }
        }

        #endregion Security

    }
}
