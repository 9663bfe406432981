/*
 * Resolves and checks directory accounts against the AD domains configured in the tenant
 * databases. GetADDomains visits every tenant in the master context, opens that tenant's database
 * and gathers its AdDomains rows, decrypting the bind password of non-machine domains. The other
 * methods block on it with .Result, pick the domain whose FQDN matches the account's domain part,
 * and get a root DirectoryEntry from ILdapConnectionService using that domain's LDAP path and
 * credentials. CheckPassword validates through PrincipalContext or the native LogonUser call. The
 * lookups search by sAMAccountName, userPrincipalName or mail, and fall back to a scan of group
 * members when a direct search finds nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.DirectoryServices;
using System.Threading.Tasks;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Authentication;
using RALVIDOR.Flowster.AuthenticationService.Interfaces;
using RALVIDOR.Flowster.DAL.TenantLibrary.Contexts;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using System.Runtime.InteropServices;
using System.DirectoryServices.AccountManagement;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Setting;
using RALVIDOR.Flowster.AuthenticationService.Helpers;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using Microsoft.EntityFrameworkCore;
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;
using Database = RALVIDOR.Flowster.DAL.TenantLibrary.Database.Database;


namespace RALVIDOR.Flowster.AuthenticationService
{
    public class LdapUserService : ILdapUserService
    {
        private FlowsterMasterContext _flowsterMasterContext;
        private ILoggingService _loggingService;
        private readonly ILdapConnectionService _ldapConnectionService;
        /// <summary>
        /// Network logon type and default provider values for LogonUser; CheckPassword declares
        /// local constants with the same values.
        /// </summary>
        public const int LOGON32_LOGON_NETWORK = 3;
        public const int LOGON32_PROVIDER_DEFAULT = 0;


        /// <summary>
        /// Win32 LogonUser from advapi32. SetLastError = true keeps the Win32 error code available
        /// through Marshal.GetLastWin32Error after a false return.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool LogonUser(string lpszUsername, string lpszDomain, string lpszPassword, int dwLogonType, int dwLogonProvider, out IntPtr phToken);

        public LdapUserService(FlowsterMasterContext flowsterMasterContext, ILoggingService loggingService, ILdapConnectionService ldapConnectionService)
        {
            _flowsterMasterContext = flowsterMasterContext;
            _loggingService = loggingService;
            _ldapConnectionService = ldapConnectionService;
        }

        /// <summary>
        /// Get LDAP Domains
        /// </summary>
        /// <param name="getLocal"></param>
        /// <returns></returns>
        public async Task<List<AdDomainDto>> GetADDomains(bool getLocal)
        {
            try
            {

                var result = new List<AdDomainDto>();

                // All tenants are loaded up front. Each is resolved to its database through the
                // first MappingTenantDatabase row for it, and a tenant without a matching Database
                // row is passed over.
                var tenants = _flowsterMasterContext.Tenant.ToList();

                foreach (var tenant in tenants)
                {
                    // A failure for one tenant is logged by the inner catch; only that tenant's
                    // domains are missing from the result.
                    try
                    {
                        var mapping = _flowsterMasterContext.MappingTenantDatabase.FirstOrDefault(m => m.IdTenant == tenant.Id);
                        var dbDetails = _flowsterMasterContext.Database.FirstOrDefault(d => d.Id == mapping.IdDatabase);


                        if (dbDetails != null)
                        {
                            // A separate FlowsterContext is built from each tenant's Database row,
                            // so the list merges domains from all tenant databases and keeps
                            // duplicates across tenants.
                            var ctx= new FlowsterContext(dbDetails);

                            List<RALVIDOR.Flowster.DAL.DtoLibrary.Database.AdDomains> fBack;
                            // When getLocal is true, every row is returned; when it is false, only
                            // rows whose IsMachineDomain is not true are kept.
                            if (getLocal)
                            {
                                fBack = await ctx.AdDomains.ToListAsync();
                            }
                            else
                            {
                                fBack = await ctx.AdDomains.Where(p => p.IsMachineDomain != true).ToListAsync();

                            }

                            foreach (var a in fBack)
                            {
                                var domain = new AdDomainDto(a,false);

                                // For non-machine domains, the stored Password is replaced by its
                                // AES-decrypted value, keyed from Globals, so the DTO hands plain
                                // text to GetDirectoryEntry. Machine-domain passwords are left as
                                // stored.
                                if (domain.IsMachineDomain != true)
                                {
                                    domain.Password = Decrypt.WithAES(domain.Password, Globals.GetString(Globals.lsb));
                                }

                                result.Add(domain);
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        await _loggingService.LogException("GetADDomains inner()", ex);
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetADDomains()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Check ldap password
        /// </summary>
        /// <param name="usr"></param>
        /// <param name="pwd"></param>
        /// <returns></returns>
        public Task<bool> CheckPassword(string usr, string pwd)
        {
            try
            {
                string domain;
                string username;

                // GetADDomains is awaited through .Result, so this method runs synchronously and
                // either returns a completed task or throws.
                var LDAPDomains = GetADDomains(true).Result;

                bool ret = false;

                General.ExtractDomainAndUsername(usr, out domain, out username);

                var currentDomain = LDAPDomains.FirstOrDefault(x => x.FQDN.ToLower().Equals(domain.ToLower()));

                try
                {
                    // With no matching domain, currentDomain is null and this access throws; the
                    // general catch below logs it and returns false.
                    if (currentDomain.IsMachineDomain != true)
                    {
                        // For directory domains, a PrincipalContext for the FQDN checks the
                        // username and password against that domain.
                        PrincipalContext DC = new PrincipalContext(ContextType.Domain, currentDomain.FQDN);
                         ret = DC.ValidateCredentials(username, pwd);
                        DC.Dispose();
                    }
                    else
                    { 
                        // For machine domains, LogonUser performs a network logon (type 3) with
                        // the default provider (0) against the domain's ShortName; a true return
                        // alone makes the result true.
                        IntPtr tokenHandle = new IntPtr(0);
                        const int LOGON32_LOGON_NETWORK = 3;
                        const int LOGON32_PROVIDER_DEFAULT = 0;

                        if (LogonUser(username, currentDomain.ShortName, pwd, LOGON32_LOGON_NETWORK, LOGON32_PROVIDER_DEFAULT, out tokenHandle))
                        {
                            ret = true;
                        }
                    }
                }
                catch (DirectoryServicesCOMException E)
                {
                    ret = false;
                    _loggingService.LogException("Invalid credentials", E);

                }
                catch (Exception ex)
                {
                    ret = false;
                    _loggingService.LogException("Invalid credentials", ex);
                }
                
                return Task.FromResult(ret);
            }
            catch (Exception ex)
            {
                _loggingService.LogException("CheckPassword()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Find specific user
        /// </summary>
        /// <param name="username"></param>
        /// <returns></returns>
        public Task<LdapUserInfo> FindUserByUsername(string username)
        {
            try
            {

                LdapUserInfo userInfo = null;

                if (username.Contains("\\") || username.Contains("@") == false)
                {
                    // ?.Result tolerates a null task, because FindUserByUserPrincipalName returns
                    // null instead of a task when nothing is found or it fails.
                    userInfo = FindUserBySAMAccountName(username)?.Result;
                }

                if (username.Contains("@"))
                {
                    userInfo = FindUserByUserPrincipalName(username)?.Result;
                }

                return Task.FromResult(userInfo);

            }
            catch (Exception ex)
            {
                _loggingService.LogException("FindUserByUsername()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Find account by email
        /// </summary>
        /// <param name="pEmailAddress"></param>
        /// <returns></returns>
        public (SearchResultCollection, string) FindAccountByEmail(string pEmailAddress)
        {
            try
            {
                // Domains are tried in the order GetADDomains returns them, machine domains
                // included, and the first hit ends the search.
                var LDAPDomains = GetADDomains(true).Result;

                foreach (var d in LDAPDomains)
                {
                    var strFilter = String.Format("(mail={0})", General.EscapeLdapFilterValue(pEmailAddress));

                    using (DirectoryEntry rootEntry = _ldapConnectionService.GetDirectoryEntry(d.LDAP, d.Username, d.Password).Result)
                    {
                        // Each direct child of the domain root is searched separately with the
                        // default subtree scope, loading only the five listed attributes.
                        foreach (DirectoryEntry entry in rootEntry.Children)
                        {
                            using (var mysearchEntry = (DirectoryEntry) entry)
                            {
                                using (var ds = new DirectorySearcher(mysearchEntry, strFilter,
                                    new[] {"distinguishedName", "givenName", "sn", "sAMAccountName", "userPrincipalName"}))
                                {

                                    ds.ReferralChasing = ReferralChasingOption.All;

                                    SearchResultCollection src = ds.FindAll();

                                    // The first child whose search returns at least one entry
                                    // yields the whole collection, paired with that domain's FQDN.
                                    if (src.Count > 0)
                                        return (src, d.FQDN);
                                }
                            }
                        }
                    }
                }

                // (null, null) signals that no configured domain has an entry with this mail
                // value.
                return (null, null);
            }
            catch (Exception ex)
            {
                _loggingService.LogException("FindAccountByEmail()", ex);
                throw ex;
            }
        }
      
        /// <summary>
        /// Find user by sAMAccountName
        /// </summary>
        /// <param name="fullSAMAccountName"></param>
        /// <returns></returns>
        public Task<LdapUserInfo> FindUserBySAMAccountName(string fullSAMAccountName)
        {
            try
            {
                var netBiosDomainName = "";       
                var samAccountName = fullSAMAccountName;
                
                // "CORP\bob" splits into netBiosDomainName "CORP" and samAccountName "bob"; a bare
                // "bob" keeps an empty domain part.
                if (fullSAMAccountName.Contains("\\"))
                {
                    var parts =  fullSAMAccountName.Split("\\".ToCharArray()); 
                    netBiosDomainName = parts[0];         
                    samAccountName = parts[1]; 
                }

                var domains = GetADDomains(true).Result;

                string othername = string.Empty; 

                // Both tests compare the FQDN case-insensitively. Because othername is empty, a
                // name without a prefix selects only a domain whose FQDN is empty, and an
                // unmatched prefix leads to a null return.
                var selectedDomain = domains.FirstOrDefault(x => (x.FQDN.ToLower().Equals(netBiosDomainName.ToLower()) || (x.FQDN.ToLower().Equals(othername))));

                if(selectedDomain == null)
                {
                    return Task.FromResult<LdapUserInfo>(null);
                }

                // Check if is local domain
                if (selectedDomain.IsMachineDomain != true)
                {
                    // Both branches fetch the root entry with the domain's stored LDAP path and
                    // credentials. They then pass it to GetLdapUserInfoBySamaccount, which itself
                    // tells WinNT paths from LDAP ones.
                    DirectoryEntry root = _ldapConnectionService.GetDirectoryEntry(selectedDomain.LDAP, selectedDomain.Username, selectedDomain.Password).Result;

                    return Task.FromResult(GetLdapUserInfoBySamaccount(root, samAccountName,selectedDomain.FQDN));
                }
                else
                {
                    DirectoryEntry root = _ldapConnectionService.GetDirectoryEntry(selectedDomain.LDAP, selectedDomain.Username, selectedDomain.Password).Result;
                    return Task.FromResult(GetLdapUserInfoBySamaccount(root, samAccountName, selectedDomain.FQDN));
                }
                                                
            }
            catch (Exception ex)
            {
                _loggingService.LogException("FindUserBySAMAccountName()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns null rather than a task when no domain holds the UPN or any step throws, so
        /// callers must check the task itself. GetADDomains(false) leaves machine domains out of
        /// the search.
        /// </summary>
        public Task<LdapUserInfo> FindUserByUserPrincipalName(string userPrincipalName)
        {
            try
            {
                List<AdDomainDto> domains = GetADDomains(false).Result;

                var selectedDomain = domains.FirstOrDefault(x => x.FQDN.ToLower().Equals(userPrincipalName.Split('@')[1].ToLower()));

                // Search in all domains if the domain is not found
                if (selectedDomain == null)
                {
                    // This fallback handles a UPN suffix that names no configured domain. Each
                    // domain is probed with an objectClass=User search on the lower-cased UPN,
                    // then with the group-member scan, and the first domain with a hit is chosen.
                    foreach (var domain in domains)
                    {
                         using (DirectoryEntry root = _ldapConnectionService.GetDirectoryEntry(domain.LDAP, domain.Username, domain.Password).Result)
                    {
                        using (DirectorySearcher directorySearcher = new DirectorySearcher(root)
                        {
                            SearchScope = SearchScope.Subtree,
                            Filter = "(&(objectClass=User)(userPrincipalName=" + General.EscapeLdapFilterValue(userPrincipalName.ToLower()) + "))"
                        })
                        {
                            SearchResult srcResult = directorySearcher.FindOne();
                            if (srcResult != null)
                            {
                                selectedDomain = domain;
                                // break exits the loop over domains after the using blocks dispose
                                // the searcher and the root entry.
                                break;
                            }
                            else
                            {
                                LdapUserInfo info = UsersInGurpsLDAP(root, userPrincipalName, domain.FQDN);
                                if (info != null)
                                {
                                    selectedDomain = domain;
                                    break;
                                }
                            }
                        }
                    }
                    }
                }

                if (selectedDomain == null)
                {
                    return null;
                }

                // A fresh root entry is fetched for the chosen domain and GetLdapUserInfoByUpn
                // does the full lookup, so a domain chosen by the fallback is searched again.
                DirectoryEntry selectedRoot = _ldapConnectionService.GetDirectoryEntry(selectedDomain.LDAP, selectedDomain.Username, selectedDomain.Password).Result;
                return Task.FromResult(GetLdapUserInfoByUpn(selectedRoot, userPrincipalName, selectedDomain.FQDN));
            }
            catch (Exception ex)
            {
                _loggingService.LogException("FindUserByUserPrincipalName()", ex);
                return null;
            }
        }

        /// <summary>
        /// Looks up one account under rootEntry. Roots whose path contains "WinNT" are walked child
        /// by child; any other root is queried with a sAMAccountName filter and falls back to the
        /// group-member scan.
        /// </summary>
        private LdapUserInfo GetLdapUserInfoBySamaccount(DirectoryEntry rootEntry, string samaccount,string domain) 
        {
            try
            {
                List<AdDomainDto> domains = GetADDomains(false).Result;

                if(!rootEntry.Path.Contains("WinNT"))
                {
                    DirectorySearcher directorySearcherFind = new DirectorySearcher(rootEntry)
                    {
                        Filter = "(sAMAccountName=" + General.EscapeLdapFilterValue(samaccount) + ")",
                    };

                    // A first probe checks whether the account is found under this root at all. If
                    // it is not, the group-member scan's result, possibly null, is returned
                    // directly.
                    if (directorySearcherFind.FindOne() == null)
                    {
                      return  UsersInGurpsLDAP(rootEntry, samaccount, domain);
                    }

                    DirectorySearcher directorySearcher = new DirectorySearcher(rootEntry)
                    {
                        Filter = "(sAMAccountName=" + General.EscapeLdapFilterValue(samaccount) + ")",
                    };

                    // distinguishedName, sAMAccountName, userPrincipalName and displayName are
                    // read without a Contains check, so an entry lacking one of them throws, and
                    // the error is logged and rethrown. givenName and sn fall back to empty
                    // strings.
                    directorySearcher.PropertiesToLoad.Add("distinguishedName");
                    directorySearcher.PropertiesToLoad.Add("mail");
                    directorySearcher.PropertiesToLoad.Add("givenName");
                    directorySearcher.PropertiesToLoad.Add("sn");
                    directorySearcher.PropertiesToLoad.Add("objectGUID");
                    directorySearcher.PropertiesToLoad.Add("sAMAccountName");
                    directorySearcher.PropertiesToLoad.Add("userPrincipalName");
                    directorySearcher.PropertiesToLoad.Add("displayName");

                    //https://docs.microsoft.com/en-us/previous-versions/windows/desktop/adschema/a-displayname
                    SearchResult srcResult = directorySearcher.FindOne();

                    if (srcResult == null)
                    {
                        return null;
                    }

                    return new LdapUserInfo
                    {
                        DN = srcResult.Properties["distinguishedName"][0].ToString(),
                        FirstName = srcResult.Properties.Contains("givenName") ? srcResult.Properties["givenName"][0].ToString() : "",
                        LastName = srcResult.Properties.Contains("sn") ? srcResult.Properties["sn"][0].ToString() : "",
                        SAMAccountName = srcResult.Properties["sAMAccountName"][0].ToString(),
                        UserPrincipalName = srcResult.Properties["userPrincipalName"][0].ToString(),
                        Domain = domain,
                        DisplayName= srcResult.Properties["displayName"][0].ToString()
                    };
                }
                else
                {
                    // A child matches when SchemaClassName is exactly "User" and Name equals the
                    // account case-insensitively. Name then fills DN, SAMAccountName and
                    // UserPrincipalName, and FullName fills FirstName.
                    foreach (DirectoryEntry child in rootEntry.Children)
                    {
                        if (child.SchemaClassName == "User" && child.Name.ToLower().Equals(samaccount.ToLower()))
                        {
                            return new LdapUserInfo
                            {
                                DN = child.Properties["Name"][0].ToString(), 
                                FirstName = child.Properties["FullName"][0].ToString(),
                                SAMAccountName = child.Properties["Name"][0].ToString(),
                                UserPrincipalName =child.Properties["Name"][0].ToString(),
                                Domain = domain
                            };
                        }
                    }
                    // No matching child returns an empty LdapUserInfo, not null.
                    return new LdapUserInfo();
                }


            }
            catch (Exception ex)
            {
                _loggingService.LogException("GetLdapUserInfo()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Finds an account through group membership. It collects every Group object under
        /// rootEntry, looks for a member value containing a key built from the input, and then
        /// searches by UPN or sAMAccountName. It has no catch of its own, so exceptions reach the
        /// caller's handler.
        /// </summary>
        private LdapUserInfo UsersInGurpsLDAP(DirectoryEntry rootEntry, string samaccount,string domain)
        {
            DirectorySearcher searchingFilter = new DirectorySearcher(rootEntry);
            string getInformationOutside = "";

            getInformationOutside.ToLower();

            string emailPropertyName = null;

            bool checkMailWithGroups = false;

            searchingFilter.Filter = "(&(objectCategory=Group))";

            SearchResultCollection result = searchingFilter.FindAll();

            if (samaccount.Contains("@"))
            {
                emailPropertyName = samaccount.Replace('.', ' ').Split(new[] { '@' }).FirstOrDefault().ToLower();
            }
            else
            {
                emailPropertyName = samaccount.Replace('.', ' ').ToLower();
            }

            // The scan stops at the first member value containing the key and keeps that value in
            // getInformationOutside. Because it is a substring test, "j doe" also matches "cn=aj
            // doen,...".
            foreach (SearchResult item in result)
            {
                PropertyValueCollection collection = item.GetDirectoryEntry().Properties["member"];
                foreach (string value in collection)
                {
                    if (value.ToLower().Contains(emailPropertyName))
                    {
                        checkMailWithGroups = true;
                        getInformationOutside = value;
                        break;
                    }
                }
                if (checkMailWithGroups)
                {
                    break;
                }
            }

            if (checkMailWithGroups)
            {
                searchingFilter = new DirectorySearcher("LDAP://" + getInformationOutside);

                // The final filter follows the input form: userPrincipalName when it contains @,
                // otherwise sAMAccountName, with the value escaped.
                if (samaccount.Contains("@"))
                {
                    searchingFilter.Filter = "(userPrincipalName=" + General.EscapeLdapFilterValue(samaccount) + ")";
                }
                else
                {
                    searchingFilter.Filter = "(sAMAccountName=" + General.EscapeLdapFilterValue(samaccount) + ")";
                }
                SearchResult res = searchingFilter.FindOne();

                // These attributes are registered before the FindOne whose result is mapped below,
                // with the same required and optional fields as in GetLdapUserInfoBySamaccount.
                searchingFilter.PropertiesToLoad.Add("distinguishedName");
                searchingFilter.PropertiesToLoad.Add("mail");
                searchingFilter.PropertiesToLoad.Add("givenName");
                searchingFilter.PropertiesToLoad.Add("sn");
                searchingFilter.PropertiesToLoad.Add("objectGUID");
                searchingFilter.PropertiesToLoad.Add("sAMAccountName");
                searchingFilter.PropertiesToLoad.Add("userPrincipalName");
                searchingFilter.PropertiesToLoad.Add("displayName");

                SearchResult srcResult = searchingFilter.FindOne(); ;

                if (srcResult != null)
                {
                    return new LdapUserInfo
                    {
                        DN = srcResult.Properties["distinguishedName"][0].ToString(),
                        FirstName = srcResult.Properties.Contains("givenName") ? srcResult.Properties["givenName"][0].ToString() : "",
                        LastName = srcResult.Properties.Contains("sn") ? srcResult.Properties["sn"][0].ToString() : "",
                        SAMAccountName = srcResult.Properties["sAMAccountName"][0].ToString(),
                        UserPrincipalName = srcResult.Properties["userPrincipalName"][0].ToString(),
                        Domain = domain,
                        DisplayName = srcResult.Properties["displayName"][0].ToString()
                    };
                }
            }

            // Returns null when no member value contained the key or the final search found no
            // entry.
            return null;

        }

        /// <summary>
        /// Follows the same flow as GetLdapUserInfoBySamaccount but is keyed on userPrincipalName:
        /// probe, group-member fallback and attribute mapping, or a WinNT child walk.
        /// </summary>
        private LdapUserInfo GetLdapUserInfoByUpn(DirectoryEntry rootEntry, string upn, string domain)
        {
            try
            {
                if (!rootEntry.Path.Contains("WinNT"))
                {
                    DirectorySearcher directorySearcherFind = new DirectorySearcher(rootEntry)
                    {
                        Filter = "(userPrincipalName=" + General.EscapeLdapFilterValue(upn) + ")",
                    };

                    if (directorySearcherFind.FindOne() == null)
                    {
                        return UsersInGurpsLDAP(rootEntry, upn, domain);
                    }

                    DirectorySearcher directorySearcher = new DirectorySearcher(rootEntry)
                    {
                        Filter = "(userPrincipalName=" + General.EscapeLdapFilterValue(upn) + ")",
                    };

                    directorySearcher.PropertiesToLoad.Add("distinguishedName");
                    directorySearcher.PropertiesToLoad.Add("mail");
                    directorySearcher.PropertiesToLoad.Add("givenName");
                    directorySearcher.PropertiesToLoad.Add("sn");
                    directorySearcher.PropertiesToLoad.Add("objectGUID");
                    directorySearcher.PropertiesToLoad.Add("sAMAccountName");
                    directorySearcher.PropertiesToLoad.Add("userPrincipalName");
                    directorySearcher.PropertiesToLoad.Add("displayName");
                    
                    SearchResult srcResult = directorySearcher.FindOne();

                    if (srcResult == null)
                    {
                        return null;
                    }

                    return new LdapUserInfo
                    {
                        DN = srcResult.Properties["distinguishedName"][0].ToString(),
                        FirstName = srcResult.Properties.Contains("givenName") ? srcResult.Properties["givenName"][0].ToString() : "",
                        LastName = srcResult.Properties.Contains("sn") ? srcResult.Properties["sn"][0].ToString() : "",
                        SAMAccountName = srcResult.Properties["sAMAccountName"][0].ToString(),
                        UserPrincipalName = srcResult.Properties["userPrincipalName"][0].ToString(),
                        Domain = domain,
                        DisplayName = srcResult.Properties["displayName"][0].ToString()
                    };
                }
                else
                {
                    foreach (DirectoryEntry child in rootEntry.Children)
                    {
                        // On WinNT roots only the part before @ is compared with the child Name,
                        // so "Bob@PC01" matches a local user named "bob".
                        if (child.SchemaClassName == "User" && child.Name.ToLower().Equals(upn.ToLower().Split('@')[0]))
                        {
                            return new LdapUserInfo
                            {
                                DN = child.Properties["Name"][0].ToString(),
                                FirstName = child.Properties["FullName"][0].ToString(),
                                SAMAccountName = child.Properties["Name"][0].ToString(),
                                UserPrincipalName = child.Properties["Name"][0].ToString(),
                                Domain = domain
                            };
                        }
                    }

                    // No matching local user returns an empty LdapUserInfo rather than null.
                    return new LdapUserInfo();
                }
            }
            catch (Exception ex)
            {
                _loggingService.LogException("GetLdapUserInfo()", ex);
                throw ex;
            }
        }

        
    }
}
