/*
 * Reads and writes Active Directory and WinNT directory data and the domain records stored in the
 * tenant database, for the user management service. Directory lookups go through
 * _ldapConnectionService to open entries and through DirectorySearcher to query below them. Each
 * hit becomes a CustomDirectoryEntryDto whose LoadDirectoryEntryProperties extension fills its
 * properties with one more call to that service. Domain records are kept in _flowsterContext with
 * their passwords AES-encrypted under the key from Globals.GetString(Globals.lsb), and the search
 * methods decrypt them again with the same key. Every method that catches an exception logs it
 * through _loggingService and rethrows it.
 */
using RALVIDOR.Flowster.SettingService.Interfaces;
using Microsoft.Extensions.Configuration;
using System;
using System.Security.Principal;
using System.DirectoryServices;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.TenantLibrary.Contexts;
using System.Collections.Generic;
using System.Threading.Tasks;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using System.Linq;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using Microsoft.EntityFrameworkCore;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.ExecutionController;
using System.DirectoryServices.AccountManagement;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.AuthenticationService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Setting;
using RALVIDOR.Flowster.UserManagementService.Extensions;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;

namespace RALVIDOR.Flowster.UserManagementService
{
    public partial class UserManagementService : IUserManagementService
    {
        /// <summary>
        /// Runs an LDAP search rooted at an entry the caller already has, reusing that entry's root
        /// path and credentials for the search and for every result it returns.
        /// </summary>
        public async Task<List<CustomDirectoryEntryDto>> GetDirectoryEntriesByEntry(CustomDirectoryEntryDto directoryEntry, string filter, int searchScope)
        {
            try
            {
                // Fills the caller's DTO in place before searching, so a bad root or bad
                // credentials fail here, before any search runs.
                directoryEntry.LoadDirectoryEntryProperties(_ldapConnectionService);

                // The entry is opened with AuthenticationTypes.None, and .Result blocks until the
                // connection service has returned it.
                DirectorySearcher searcher = new DirectorySearcher(_ldapConnectionService.GetDirectoryEntry(directoryEntry.EntryRoot, directoryEntry.EntryUsername, directoryEntry.EntryPassword, AuthenticationTypes.None).Result);
                // With no filter set, DirectorySearcher keeps its default filter
                // "(objectClass=*)", so a blank filter matches every object in scope.
                if (!String.IsNullOrWhiteSpace(filter))
                {
                    searcher.Filter = filter;
                }

                // The integer is turned into the SearchScope enum through its string form, so 0
                // gives Base, 1 OneLevel and 2 Subtree.
                searcher.SearchScope = (SearchScope)Enum.Parse(typeof(SearchScope), searchScope.ToString());

                // FindAll runs the search; each SearchResult is then opened as its own
                // DirectoryEntry so its path and authentication type can be read below.
                List<DirectoryEntry> all = searcher.FindAll().Cast<SearchResult>().Select(entry => entry.GetDirectoryEntry()).ToList();
                List<CustomDirectoryEntryDto> foundDirectoryEntries = new List<CustomDirectoryEntryDto>();
                foreach (DirectoryEntry resultEntry in all)
                {
                    CustomDirectoryEntryDto newDirEntry = new CustomDirectoryEntryDto();
                    newDirEntry.EntryRoot = resultEntry.Path;
                    // Results get the same username and password as the input entry, so they can
                    // be reopened later without asking the user again.
                    newDirEntry.EntryUsername = directoryEntry.EntryUsername;
                    newDirEntry.EntryPassword = directoryEntry.EntryPassword;
                    // UseSSL is true only when the result's authentication type is exactly Secure
                    // combined with SecureSocketsLayer; any other mix of flags gives false.
                    newDirEntry.UseSSL = resultEntry.AuthenticationType == (AuthenticationTypes.Secure | AuthenticationTypes.SecureSocketsLayer);
                    // Loads each result's properties with its own call, so a search with N hits
                    // makes N more directory round trips.
                    newDirEntry.LoadDirectoryEntryProperties(_ldapConnectionService);
                    foundDirectoryEntries.Add(newDirEntry);
                }

                return foundDirectoryEntries;
            }
            catch (Exception ex)
            {
                // The failure is logged under this method's name and then rethrown, so callers
                // still see the exception.
                await _loggingService.LogException("GetDirectoryEntriesByEntry", ex);
                throw ex;
            }
        }

        #region AD Groups
        /// <summary>
        /// Links a runtime group to a security group, or removes that link, in
        /// RuntimeGroupSecurityGroupMapping. The removed flag picks which action runs.
        /// </summary>
        public async Task<bool> EditExecutionGroupForSecurityGroup(int securityGroupId, RuntimeGroupDto newAssignedGroup, bool removed)
        {
            try
            {
                // The lookup matches on both ids, so it finds only the exact pair and not other
                // runtime groups mapped to the same security group.
                var mapping = await _flowsterContext.RuntimeGroupSecurityGroupMapping.FirstOrDefaultAsync(m => m.IdSecurityGroup == securityGroupId && m.IdRuntimeGroup == newAssignedGroup.Id);

                if (!removed)
                {
                    // If the pair already exists, its ids are set to the values they already hold,
                    // so no duplicate row is added.
                    if (mapping != null)
                    {
                        mapping.IdSecurityGroup = securityGroupId;
                        mapping.IdRuntimeGroup = newAssignedGroup.Id;
                    }
                    else
                    {
                        var newMapping = new RuntimeGroupSecurityGroupMapping();
                        newMapping.IdSecurityGroup = securityGroupId;
                        newMapping.IdRuntimeGroup = newAssignedGroup.Id;

                        _flowsterContext.Add(newMapping);
                    }
                }
                else
                {
                    // Removing a pair that doesn't exist does nothing, and the save below still
                    // runs.
                    if (mapping != null)
                    {
                        _flowsterContext.RuntimeGroupSecurityGroupMapping.Remove(mapping);
                    }
                }

                // The result of SaveChangesAsync is not checked, so the method returns true
                // whether or not any row changed.
                await _flowsterContext.SaveChangesAsync();

                return true;
            }
            catch (Exception e)
            {
                await _loggingService.LogException("EditExecutionGroupForSecurityGroup", e);
                throw e;
            }
        }
        #endregion

        #region Active Directory

        /// <summary>
        /// Fills the properties of the given DTO through the extension method and returns the same
        /// instance it was passed.
        /// </summary>
        public async Task<CustomDirectoryEntryDto> LoadDirectoryEntryProperties(CustomDirectoryEntryDto customEntry)
        {
            try
            {
                customEntry.LoadDirectoryEntryProperties(_ldapConnectionService);
                return customEntry;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("LoadDirectoryEntryProperties", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Parameteres:
        /// String: path, example: "LDAP://OU=Users,DC=example,DC=local"
        /// String: filter example: "(cn=*eh*)"
        /// Fetches all DirectoryEntries below path and filters it
        /// </summary>
        /// <param name="path"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="filter"></param>
        /// <param name="usessl"></param>
        /// <returns></returns>
        public async Task<List<CustomDirectoryEntryDto>> GetDirectoryEntries(string path, string username, string password, string filter, bool usessl)
        {
            try
            {
                string passworddec;
                // The match is case-sensitive. A path containing "WinNT" goes to the WinNT
                // provider branch and ignores the credentials. Any other path is searched over
                // LDAP with the decrypted password.
                if (path.Contains("WinNT"))
                {
                    List<CustomDirectoryEntryDto> results = new List<CustomDirectoryEntryDto>();

                    // In this branch username works as a type selector, not an account: "1"
                    // returns only User children, "2" only Group children, and any other value
                    // returns both.
                    if (username == "1")
                    {
                        // Only the direct children of the path are listed, using empty
                        // credentials, so nothing deeper than one level is returned.
                        using (DirectoryEntry entry = _ldapConnectionService.GetDirectoryEntry(path, "", "", AuthenticationTypes.None).Result)
                        {
                            foreach (DirectoryEntry child in entry.Children)
                            {
                                if (child.SchemaClassName == "User")
                                {
                                    // Here filter is a plain substring and not an LDAP filter:
                                    // "adm" matches a child named "Administrator" because both
                                    // sides are lowercased before Contains.
                                    if (String.IsNullOrWhiteSpace(filter))
                                    {
                                        CustomDirectoryEntryDto newDirEntry = new CustomDirectoryEntryDto();
                                        // WinNT results carry only their path and no username,
                                        // password or SSL flag.
                                        newDirEntry.EntryRoot = child.Path;
                                        #region devtest
                                        newDirEntry.LoadDirectoryEntryProperties(_ldapConnectionService); 
                                        #endregion
                                        results.Add(newDirEntry);
                                    }
                                    else if (child.Name.ToLower().Contains(filter.ToLower()))
                                    {
                                        CustomDirectoryEntryDto newDirEntry = new CustomDirectoryEntryDto();
                                        newDirEntry.EntryRoot = child.Path;
                                        #region devtest
                                        newDirEntry.LoadDirectoryEntryProperties(_ldapConnectionService); 
                                        #endregion
                                        results.Add(newDirEntry);
                                    }
                                }
                            }

                            return results;
                        }
                    }
                    else if (username == "2")
                    {
                        using (DirectoryEntry dir = _ldapConnectionService.GetDirectoryEntry(path, "", "", AuthenticationTypes.None).Result)
                        {
                            foreach (DirectoryEntry child in dir.Children)
                            {
                                if (child.SchemaClassName == "Group")
                                {
                                    if (String.IsNullOrWhiteSpace(filter))
                                    {
                                        CustomDirectoryEntryDto newDirEntry = new CustomDirectoryEntryDto();
                                        newDirEntry.EntryRoot = child.Path;
                                        #region devtest
                                        newDirEntry.LoadDirectoryEntryProperties(_ldapConnectionService); 
                                        #endregion
                                        results.Add(newDirEntry);
                                    }
                                    else if (child.Name.ToLower().Contains(filter.ToLower()))
                                    {
                                        CustomDirectoryEntryDto newDirEntry = new CustomDirectoryEntryDto();
                                        newDirEntry.EntryRoot = child.Path;
                                        #region devtest
                                        newDirEntry.LoadDirectoryEntryProperties(_ldapConnectionService); 
                                        #endregion
                                        results.Add(newDirEntry);
                                    }
                                }
                            }

                            return results;
                        }
                    }

                    using (DirectoryEntry dir = _ldapConnectionService.GetDirectoryEntry(path, "", "", AuthenticationTypes.None).Result)
                    {
                        foreach (DirectoryEntry child in dir.Children)
                        {
                            if (child.SchemaClassName == "User" || child.SchemaClassName == "Group")
                            {
                                if (String.IsNullOrWhiteSpace(filter))
                                {
                                    CustomDirectoryEntryDto newDirEntry = new CustomDirectoryEntryDto();
                                    newDirEntry.EntryRoot = child.Path;
                                    #region devtest
                                    newDirEntry.LoadDirectoryEntryProperties(_ldapConnectionService); 
                                    #endregion
                                    results.Add(newDirEntry);
                                }
                                else if (child.Name.ToLower().Contains(filter.ToLower()))
                                {
                                    CustomDirectoryEntryDto newDirEntry = new CustomDirectoryEntryDto();
                                    newDirEntry.EntryRoot = child.Path;
                                    #region devtest
                                    newDirEntry.LoadDirectoryEntryProperties(_ldapConnectionService); 
                                    #endregion
                                    results.Add(newDirEntry);
                                }
                            }
                        }

                        return results;
                    }

                }
                else
                {
                    AdDomainDto domain = null;
                    // Decrypts the stored password with the same AES key AddDomain and EditDomain
                    // use to encrypt it.
                    passworddec = Helpers.Cryptography.Decrypt.WithAES(password, key: Globals.GetString(Globals.lsb));
                    // The loop keeps only the last domain GetADDomains(false) returns, so with
                    // several configured domains only the last one decides the search scope.
                    foreach (AdDomainDto item in await GetADDomains(false))
                    {
                        domain = item;
                    }

                    // A configured search scope takes priority over the path argument, which is
                    // then ignored.
                    if (domain.SearchScope != "" && domain.SearchScope != null)
                    {
                        string idk = domain.LDAP + "/" + domain.SearchScope;
                        // Passes the still-encrypted password because ScopeSearch decrypts it
                        // itself.
                        return await ScopeSearch(idk, username, password, filter, usessl);
                    }

                    // Without a configured scope the search is rooted at the path argument itself,
                    // using the caller's username and the decrypted password.
                    DirectorySearcher searcher = new DirectorySearcher(_ldapConnectionService.GetDirectoryEntry(path, username, passworddec, AuthenticationTypes.None).Result);
                    if (!String.IsNullOrWhiteSpace(filter))
                    {
                        searcher.Filter = filter;
                    }

                    // DirectorySearcher's default scope is Subtree, so this returns matches at any
                    // depth below the path.
                    List<DirectoryEntry> all = searcher.FindAll().Cast<SearchResult>().Select(entry => entry.GetDirectoryEntry()).ToList();
                    List<CustomDirectoryEntryDto> res = new List<CustomDirectoryEntryDto>();
                    foreach (DirectoryEntry resultEntry in all)
                    {
                        CustomDirectoryEntryDto newDirEntry = new CustomDirectoryEntryDto();
                        newDirEntry.EntryRoot = resultEntry.Path;
                        newDirEntry.EntryUsername = username;
                        // Results store the decrypted password, so the DTOs returned here hold it
                        // in clear text.
                        newDirEntry.EntryPassword = passworddec;
                        // The SSL flag is copied from the caller's argument, not read from the
                        // result entry as GetDirectoryEntriesByEntry does.
                        newDirEntry.UseSSL = usessl;
                        #region devtest
                        newDirEntry.LoadDirectoryEntryProperties(_ldapConnectionService); 
                        #endregion
                        res.Add(newDirEntry);
                    }

                    return res;
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetDirectoryEntries", ex);
                throw ex;
            }
        }

        #region Scope search
        /// <summary>
        /// Attempts to find any user in scope of a domain
        /// </summary>
        /// <param name="scope"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="filter"></param>
        /// <param name="usessl"></param>
        /// <returns></returns>
        public async Task<List<CustomDirectoryEntryDto>> ScopeSearch(string scope, string username, string password, string filter, bool usessl)
        {
            try
            {
                string passworddec;


                passworddec = Helpers.Cryptography.Decrypt.WithAES(password, key: Globals.GetString(Globals.lsb));

                // The scope string is used as the full ADsPath of the search root, so it must
                // include the provider prefix and server, as GetDirectoryEntries builds it.
                DirectorySearcher searcher = new DirectorySearcher(_ldapConnectionService.GetDirectoryEntry(scope, username, passworddec, AuthenticationTypes.None).Result);
                if (!String.IsNullOrWhiteSpace(filter))
                {
                    searcher.Filter = filter;
                }

                List<DirectoryEntry> all = searcher.FindAll().Cast<SearchResult>().Select(entry => entry.GetDirectoryEntry()).ToList();
                List<CustomDirectoryEntryDto> res = new List<CustomDirectoryEntryDto>();
                foreach (DirectoryEntry resultEntry in all)
                {
                    // Each result is built the same way as in the non-WinNT branch of
                    // GetDirectoryEntries: its path, the caller's username, the decrypted password
                    // and the caller's SSL flag.
                    CustomDirectoryEntryDto newDirEntry = new CustomDirectoryEntryDto();
                    newDirEntry.EntryRoot = resultEntry.Path;
                    newDirEntry.EntryUsername = username;
                    newDirEntry.EntryPassword = passworddec;
                    newDirEntry.UseSSL = usessl;
                    #region devtest
                    newDirEntry.LoadDirectoryEntryProperties(_ldapConnectionService); 
                    #endregion
                    res.Add(newDirEntry);
                }

                return res;

            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetDirectoryEntries", ex);
                throw ex;
            }
        }
        #endregion

        // -------------------------------------------
        // GetLDAPValue
        // -------------------------------------------
        public async Task<AdDomainDto> GetLDAPValue(string domain)
        {
            // Passes straight through to the setting management service, with no logging or error
            // handling of its own.
            return await _settingManagement.GetLDAPValue(domain);
        }
        #endregion

        #region Domain Management


        /// <summary>
        /// Lists the names of the Active Directory sites a domain controller knows, by searching
        /// the forest's configuration partition.
        /// </summary>
        public async Task<List<string>> GetDirectorySites(string name, string username, string password)
        {
            try
            {
                // RootDSE's configurationNamingContext gives the configuration partition's
                // distinguished name, such as "CN=Configuration,DC=example,DC=local", where AD
                // keeps its site objects.
                string configCN = (await _ldapConnectionService.GetDirectoryEntryRootDSE(name, username, password)).Properties["configurationNamingContext"].Value.ToString();

                DirectorySearcher searcher = new DirectorySearcher(await _ldapConnectionService.GetConfigSearchRoot(configCN));
                // Only objects of class site are matched, and only their name attribute is
                // requested, which keeps each result small.
                searcher.Filter = "(objectClass=site)";
                searcher.PropertiesToLoad.Add("name");
                SearchResultCollection src = searcher.FindAll();
                List<string> sites = new List<string>();
                foreach (SearchResult item in src)
                {
                    // Takes the first value of the name attribute of each site, so the list holds
                    // one plain name per site.
                    string name2 = item.Properties["name"][0].ToString();
                    sites.Add(name2);
                }
                return sites;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetDirectorySites()", ex);
                throw ex;
            }
        }
        #region CRUD
        /// <summary>
        /// Adds a new domain, if tenantId is defined a domain will be added to a specific tenant
        /// </summary>
        /// <param name="domain"></param>
        /// <param name="tenantId"></param>
        /// <returns></returns>
        public async Task<bool> AddDomain(AdDomainDto domain, int tenantId = 0)
        {
            try
            {
                if (tenantId > 0)
                {
                    // Looks up which database belongs to the tenant in the master context, then
                    // loads that database record.
                    var mapping = await _flowsterMasterContext.MappingTenantDatabase.FirstOrDefaultAsync(m => m.IdTenant == tenantId);
                    var dbasebla = await _flowsterMasterContext.Database.FirstOrDefaultAsync(d => d.Id == mapping.IdDatabase);
                    // This replaces the shared _flowsterContext field, so later calls on this same
                    // service instance also use the tenant's database.
                    _flowsterContext = new FlowsterContext(dbasebla);
                }

                // A domain is identified by its FQDN stored in Name; if one already exists nothing
                // is written and false is returned.
                if (await _flowsterContext.AdDomains.FirstOrDefaultAsync(d => d.Name == domain.FQDN) == null)
                {
                    // Only the password is changed on the way in: it is encrypted with the shared
                    // AES key, and every other field is copied from the DTO as given.
                    AdDomains domainToAdd = new AdDomains() { Name = domain.FQDN, Ldap = domain.LDAP, Username = domain.Username, Password = Helpers.Cryptography.Encrypt.WithAES(domain.Password, key: Globals.GetString(Globals.lsb)), IsMachineDomain = domain.IsMachineDomain, UseSsl = domain.UseSSL, ShortName = domain.ShortName, SiteName = domain.SiteName, SearchScope = domain.SearchScope };

                    await _flowsterContext.AdDomains.AddAsync(domainToAdd);
                    // Returns true only if the save wrote at least one row.
                    return await _flowsterContext.SaveChangesAsync() > 0;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("AddDomain()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Works like AddDomain but returns a domain id, either of the new row or of the domain
        /// that already has this FQDN.
        /// </summary>
        public async Task<int> AddDomainWithId(AdDomainDto domain, int tenantId = 0)
        {
            try
            {
                if (tenantId > 0)
                {
                    var mapping = await _flowsterMasterContext.MappingTenantDatabase.FirstOrDefaultAsync(m => m.IdTenant == tenantId);
                    var dbasebla = await _flowsterMasterContext.Database.FirstOrDefaultAsync(d => d.Id == mapping.IdDatabase);
                    _flowsterContext = new FlowsterContext(dbasebla);
                }

                var domainToGet = await _flowsterContext.AdDomains.FirstOrDefaultAsync(d => d.Name == domain.FQDN);

                if (domainToGet == null)
                {
                    AdDomains domainToAdd = new AdDomains() {
                        Name = domain.FQDN,
                        Ldap = domain.LDAP,
                        Username = domain.Username,
                        Password = Helpers.Cryptography.Encrypt.WithAES(domain.Password, key: Globals.GetString(Globals.lsb)),
                        IsMachineDomain = domain.IsMachineDomain,
                        UseSsl = domain.UseSSL,
                        ShortName = domain.ShortName,
                        SiteName = domain.SiteName,
                        SearchScope = domain.SearchScope
                    };

                    await _flowsterContext.AdDomains.AddAsync(domainToAdd);
                    await _flowsterContext.SaveChangesAsync();

                    // EF Core fills in the generated Id during SaveChangesAsync, so reading it
                    // afterwards returns the new key.
                    return domainToAdd.Id;
                }
                else
                {
                    // An existing domain is returned unchanged; the DTO's other values are not
                    // written over it.
                    return domainToGet.Id;
                }

            }
            catch (Exception ex)
            {
                await _loggingService.LogException("AddDomain()", ex);
                throw ex;
            }
        }
        /// <summary>
        /// Deletes the domain with the given id from the current _flowsterContext and returns true
        /// if a row was removed.
        /// </summary>
        public async Task<bool> DeleteDomain(int id)
        {
            try
            {

                AdDomains ad = await _flowsterContext.AdDomains.FirstOrDefaultAsync(x => x.Id == id);
                _flowsterContext.AdDomains.Remove(ad);
                int result = await _flowsterContext.SaveChangesAsync();
                return result > 0;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("DeleteDomain()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Overwrites a stored domain with the DTO's values. If the FQDN changed, it also renames
        /// the domain on the GroupChild rows that refer to it.
        /// </summary>
        public async Task<bool> EditDomain(AdDomainDto domain)
        {
            try
            {
                AdDomains ad = _flowsterContext.AdDomains.FirstOrDefault(x => x.Id == domain.ID);
                string oldDomainName = "";
                // The names are compared case-insensitively, so changing "corp.local" to
                // "CORP.local" saves the new spelling but is not treated as a rename.
                if (ad.Name.ToLower() != domain.FQDN.ToLower())
                {
                    oldDomainName = ad.Name;
                }
                ad.Name = domain.FQDN;
                ad.Ldap = domain.LDAP;
                ad.SearchScope = domain.SearchScope;
                ad.Username = domain.Username;
                // The password is encrypted again from the DTO on every edit, so the caller must
                // always send the plaintext password, even when it hasn't changed.
                ad.Password = Helpers.Cryptography.Encrypt.WithAES(domain.Password, key: Globals.GetString(Globals.lsb));
                ad.UseSsl = domain.UseSSL;
                ad.ShortName = domain.ShortName;
                ad.SiteName = domain.SiteName;
                int result = await _flowsterContext.SaveChangesAsync();
                // Renamed entries are updated only after the domain row was saved, in a second
                // SaveChangesAsync, so the two writes are not one transaction.
                if (result > 0 && !string.IsNullOrEmpty(oldDomainName))
                {
                    await UpdateUsersAndGroupsDomainName(oldDomainName, domain.FQDN);
                }
                return result > 0;

            }
            catch (Exception ex)
            {
                await _loggingService.LogException("EditDomain()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Sets Domain to the new name on every GroupChild whose Domain matches the old name in any
        /// letter case, and returns false if no row matched.
        /// </summary>
        public async Task<bool> UpdateUsersAndGroupsDomainName(string oldDomainName, string newDomainName)
        {
            // ToList loads the matching rows into the tracked context so that SaveChangesAsync
            // below writes the changed Domain values.
            _flowsterContext.GroupChild.Where(o => o.Domain.ToLower() == oldDomainName.ToLower()).ToList().ForEach(a => a.Domain = newDomainName);
            return await _flowsterContext.SaveChangesAsync() > 0;
        }
        #endregion

        #endregion


        #region Configuration
        /// <summary>
        /// A synchronous pass-through to the users service's LDAP connection test.
        /// </summary>
        public bool TestLDAPConnection(LdapConnectionVM connection)
        {
            try
            {
                return _usersService.TestLDAPConnection(connection);
            }
            catch (Exception e)
            {
                // The logging call is not awaited because this method is synchronous, so the
                // exception is rethrown without waiting for the log write.
                _loggingService.LogException("TestLDAPConnection()", e);
                throw e;
            }
        }

        #endregion

        public async Task<List<GroupChildDto>> GetAllChildrenAsync()
        {
            try
            {
                // Loads all GroupChild rows read-only, with their GroupChildMapping collections
                // included, so the DTO constructor can read the mappings without more queries.
                var children = await _flowsterContext.GroupChild.AsNoTracking().Include(o => o.GroupChildMapping).ToListAsync();

                List<GroupChildDto> res = new List<GroupChildDto>();

                // Distinct uses the GroupChild type's own equality, and the result is then turned
                // into one GroupChildDto per remaining row.
                var distcollection = children.Distinct();
                res = distcollection.Select(g => new GroupChildDto(g)).ToList();

                return res;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetAllChildrenAsync()", ex);
                throw ex;
            }
        }

    }
}
