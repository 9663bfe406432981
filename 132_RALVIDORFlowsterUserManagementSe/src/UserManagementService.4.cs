/*
 * Decides whether a user belongs to a named group, drawing on several identity sources.
 * IsUserInGroup first tries Microsoft Graph when an external id and token are present, either as
 * request headers or as optional arguments, and matches the result against the application's own
 * group definitions. If that does not settle the question, it reads the UseGetAuthorizationGroups
 * setting and hands off to IsUserInGroupOld, which uses PrincipalContext, or to IsUserInGroupNew,
 * which uses DirectoryEntry and DirectorySearcher. Both load the domain settings, decrypt the
 * stored bind password, and branch on machine-local domains, same-domain checks and cross-domain
 * checks. IsUserInGroupOld and UserADMemberships both overwrite the shared ctxUserDN field, and
 * the remaining helpers resolve primary groups, expand nested groups and escape LDAP filter
 * values.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Text;
using System.Threading.Tasks;
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Setting;
using Microsoft.Extensions.Configuration;
using Microsoft.Graph;
using System.Net.Http.Headers;
using Microsoft.Extensions.Primitives;
using System.Linq;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Http;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using System.DirectoryServices.AccountManagement;
using System.DirectoryServices.ActiveDirectory;
using System.Net.Http;

namespace RALVIDOR.Flowster.UserManagementService
{
    public partial class UserManagementService : IUserManagementService, IDisposable
    {
        /// <summary>
        /// Returns true when the user belongs to groupName. Google and OpenID domains return false
        /// before anything else is looked up. Any exception is logged and rethrown to the caller,
        /// whereas the private helpers below log and return false.
        /// </summary>
        public async Task<bool> IsUserInGroup(string userName, string groupName, string domain, bool firstCall, string grpDomain, string externalIdOpt = null, string accessTokenOpt = null)
        {
            try
            {
                if (domain != null)
                {
                    if (domain.ToLower() == "google" || domain.ToLower() == "openid")
                    {
                        return false;
                    }
                }
                // When the header is absent, FirstOrDefault yields a default pair whose
                // StringValues is empty, so the whitespace test below treats it as missing. The
                // key match is ordinal and case-sensitive.
                var externalId = _contextAccessor.HttpContext.Request.Headers.Where(h => h.Key.Equals("ExternalId")).FirstOrDefault().Value;
                var accessToken = _contextAccessor.HttpContext.Request.Headers.Where(h => h.Key.Equals("ExternalToken")).FirstOrDefault().Value;

                // The optional arguments are used only when both headers are missing. If just one
                // header is present, the arguments are ignored, and the Graph path, which needs
                // both values, is skipped.
                if (string.IsNullOrWhiteSpace(externalId) && string.IsNullOrWhiteSpace(accessToken))
                {
                    externalId = externalIdOpt;
                    accessToken = accessTokenOpt;
                }

                if (!string.IsNullOrEmpty(externalId) && !string.IsNullOrEmpty(accessToken))
                {
                    // The Graph lookup runs when no user name is given or when the domain is azure
                    // in any letter case. Every other combination goes on to the directory checks.
                    if (string.IsNullOrWhiteSpace(userName) ||
                         domain.ToLower() == "azure")
                    {
                        // The provider stamps the supplied token as a Bearer Authorization header
                        // on each Graph request. The token is used exactly as received.
                        GraphServiceClient graphClient = new GraphServiceClient(new DelegateAuthenticationProvider((requestMessage) =>
                        {
                            requestMessage
                                .Headers
                                .Authorization = new AuthenticationHeaderValue("Bearer", accessToken);

                            return Task.FromResult(0);
                        }));
                        
                        // The signed-in user object is kept so that a group child whose ExternalId
                        // is the user's own id also counts as a match.
                        var t = await graphClient.Me.Request().GetAsync();

                        // With securityEnabledOnly set to true, getMemberGroups returns the ids of
                        // the security groups the user belongs to, including those reached through
                        // nesting.
                        var x = await graphClient.Me.GetMemberGroups(true).Request().PostAsync();
                        var azureGroupIds = x.Select(g => g);

                        //curent user groups as defined in App
                        foreach (GroupUserBaseDto group in await GetAllGroupsAsync(true))
                        {
                            // Only children of type GroupChildDto whose Identifier equals
                            // groupName exactly, with case counting, are considered. The first
                            // application group that has such a child decides the result.
                            var gc = group.Children.FirstOrDefault(g => g is GroupChildDto d && d.Identifier == groupName);
                            if (gc != null)
                            {
                                if (gc.ExternalId != null && azureGroupIds.Contains(gc.ExternalId))
                                {
                                    return true;
                                }
                                if (gc.ExternalId != null && t != null && gc.ExternalId == t.Id)
                                {
                                    return true;
                                }
                                // A matching child with no matching id ends the search with false,
                                // so later application groups are not examined. If no group has a
                                // matching child, control falls through to the directory checks.
                                return false;
                            }
                        }
                    }
                }

                // The setting defaults to "false" when it is absent. Because the comparison below
                // is case-insensitive, any casing of "true" selects the PrincipalContext path.
                var useGetAuthorizationGroupsString = "false";
                if (_configuration.GetSection("Configurations").GetSection("UseGetAuthorizationGroups").Value != null)
                {
                    useGetAuthorizationGroupsString = _configuration.GetSection("Configurations").GetSection("UseGetAuthorizationGroups").Value;
                }

                if (useGetAuthorizationGroupsString.ToLower() == "true")
                {
                    // Here custom and azure are compared case-sensitively, unlike the lowercase
                    // checks used elsewhere in this method.
                    if (domain == "custom")
                    {
                        return false;
                    }
                    if (domain == "azure")
                    {
                        return false;
                    }
                    return await IsUserInGroupOld(userName, groupName, domain, firstCall, grpDomain);

                }
                else
                {
                    if (domain == "custom")
                    {
                        return false;
                    }
                    if (domain == "azure")
                    {
                        return false;
                    }
                    return await IsUserInGroupNew(userName, groupName, domain, grpDomain);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged under the fixed tag "IsUserInGroups()" and then passed
                // on to the caller.
                await _loggingService.LogException("IsUserInGroups()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// PrincipalContext-based check. It finds the user in its own domain, then looks up the
        /// group in either the same domain or grpDomain, and tests membership directly, through
        /// authorization groups, or by walking the group's recursive members.
        /// </summary>
        private async Task<bool> IsUserInGroupOld(string userName, string groupName, string domain, bool firstCall, string grpDomain)
        {

            try
            {
                // A group domain of azure, and user domains of custom, google or openid, are all
                // answered false before any directory is contacted.
                if (grpDomain != null)
                {
                    if (grpDomain.ToLower() == "azure")
                    {
                        return false;
                    }
                }
                if (domain != null)
                {
                    if (domain.ToLower() == "custom")
                    {
                        return false;
                    }
                    if(domain.ToLower() == "google" || domain.ToLower() == "openid")
                    {
                        return false;
                    }
                }
                AdDomainDto ad = (await _settingManagement.GetLDAPValue(domain));
                // The stored password is encrypted. An empty value stays empty; anything else is
                // AES-decrypted before it is used as a bind credential.
                ad.Password = string.IsNullOrEmpty(ad.Password) ? "" : RALVIDOR.Helpers.Cryptography.Decrypt.WithAES(ad.Password, Globals.GetString(Globals.lsb));

                // For a machine-local domain, membership is delegated to _usersService with a
                // tuple of FQDN, group name and user name.
                if (ad.IsMachineDomain == true)
                {
                    return _usersService.IsUserInLocalGroup((ad.FQDN, groupName, userName));
                }

                // userDN stays null when no user name is given, so the check below returns false.
                UserPrincipal userDN = null;
                if (!string.IsNullOrEmpty(userName)) 
                {
                    if (!ad.UseSSL)
                    {
                        var domainString = ad.LDAP.ToLower().Replace("ldap://", "");
                        this.ctxUserDN = new PrincipalContext(ContextType.Domain, domainString, ad.Username, ad.Password);
                    }
                    else
                    {
                        //default port for open ssl
                        var portForLdpas = "636";

                        //if SSL domain with custom port then get the ssl port from the ldap string 
                        ContextOptions contextOptions = ContextOptions.SecureSocketLayer | ContextOptions.Negotiate;
                        var domainString = ad.LDAP.ToLower().Replace("ldap://", "");
                        if (ad.UseSSL && domainString.Contains(':'))
                        {
                            portForLdpas = domainString.Split(':').Last();
                            if (portForLdpas.Contains('/'))
                            {
                                var slahIndex = portForLdpas.IndexOf("/");
                                if (slahIndex > 0)
                                {
                                    portForLdpas = portForLdpas.Substring(0, slahIndex);
                                }
                            }
                        }
                        // The SSL context binds to the domain's FQDN plus the port, rather than to
                        // the host in the LDAP string. FindByIdentity then resolves the user name
                        // in that context.
                        this.ctxUserDN = new PrincipalContext(ContextType.Domain, ad.FQDN + ":" + portForLdpas, null, contextOptions, ad.Username, ad.Password);
                    }

                    // find the user
                    userDN = UserPrincipal.FindByIdentity(this.ctxUserDN, userName);
                }
                // A user that cannot be found, or an empty user name, ends the check with false.
                if (userDN == null)
                    return false;

                //If top AD and current AD are NOT Equals
                if (!(domain.ToLower().Equals(grpDomain.ToLower())))
                {
                    // When the user's domain differs from grpDomain, ignoring case, the group
                    // domain's settings replace ad and a separate context is built for the group
                    // lookup.
                    ad = await _settingManagement.GetLDAPValue(grpDomain);
                    ad.Password = string.IsNullOrEmpty(ad.Password) ? "" : RALVIDOR.Helpers.Cryptography.Decrypt.WithAES(ad.Password, Globals.GetString(Globals.lsb));
                    if (ad.IsMachineDomain == true)
                    {
                        return _usersService.IsUserInLocalGroup((ad.FQDN, groupName, userName));
                    }
                    else
                    {
                        PrincipalContext c = null;
                        if (!ad.UseSSL)
                        {
                            // A non-empty SearchScope is passed as the PrincipalContext container,
                            // which limits lookups to that part of the directory. Without SSL,
                            // grpDomain itself is used as the server name.
                            if (ad.SearchScope != null && ad.SearchScope != string.Empty)
                            {
                                c = new PrincipalContext(ContextType.Domain, grpDomain, ad.SearchScope, ad.Username, ad.Password);
                            }
                            else
                            {
                                c = new PrincipalContext(ContextType.Domain, grpDomain, ad.Username, ad.Password);
                            }
                        }
                        else
                        {
                            //default port for open ssl
                            var portForLdpas = "636";

                            //if SSL domain with custom port then get the ssl port from the ldap string 
                            ContextOptions contextOptions = ContextOptions.SecureSocketLayer | ContextOptions.Negotiate;
                            // The port is worked out from the group domain's LDAP string in the
                            // same way as for the user's domain above.
                            var domainString = ad.LDAP.ToLower().Replace("ldap://", "");
                            if (ad.UseSSL && domainString.Contains(':'))
                            {
                                portForLdpas = domainString.Split(':').Last();
                                if (portForLdpas.Contains('/'))
                                {
                                    var slahIndex = portForLdpas.IndexOf("/");
                                    if (slahIndex > 0)
                                    {
                                        portForLdpas = portForLdpas.Substring(0, slahIndex);
                                    }
                                }
                            }
                            if (ad.SearchScope != null && ad.SearchScope != string.Empty)
                            {
                                // With a SearchScope, the server is FQDN:port. Without one, it is
                                // grpDomain:port.
                                c = new PrincipalContext(ContextType.Domain, ad.FQDN + ":" + portForLdpas, ad.SearchScope, contextOptions, ad.Username, ad.Password);
                            }
                            else
                            {
                                c = new PrincipalContext(ContextType.Domain, grpDomain + ":" + portForLdpas, null, contextOptions, ad.Username, ad.Password);
                            }
                        }
                        // find a group
                        GroupPrincipal group = GroupPrincipal.FindByIdentity(c, groupName);

                        // If the group is not found in the group domain, the method returns false.
                        if (group != null)
                        {
                            try
                            {
                                // A match is either direct membership, or a case-insensitive
                                // equality between the group's distinguished name and one of the
                                // user's authorization groups, which include nested security
                                // groups.
                                if (userDN.IsMemberOf(group) == true || userDN.GetAuthorizationGroups().Any(s => s.DistinguishedName!=null && s.DistinguishedName.ToLower().Equals(group.DistinguishedName.ToLower())) == true)
                                {
                                    return true;
                                }

                            }
                            catch (Exception exx)
                            {
                                // If either membership call throws, the failure is logged and the
                                // group's members are expanded recursively, and each member's
                                // distinguished name is compared with the user's, ignoring case.
                                await _loggingService.LogException("IsUserInGroupOldInner1()", exx);
                                foreach (Principal p in group.GetMembers(true))
                                {
                                    if (p.DistinguishedName != null)
                                    {
                                        if (p.DistinguishedName.ToLower().Equals(userDN.DistinguishedName.ToLower()))
                                        {
                                            return true;
                                        }
                                    }
                                }
                            }
                        }

                        return false;
                    }
                }
                else
                {
                    // find a group
                    GroupPrincipal group = GroupPrincipal.FindByIdentity(ctxUserDN, groupName);
                    // In the same-domain case, the group is resolved through ctxUserDN, the
                    // context that was just used to find the user.
                    if (group == null)
                        return false;

                    try
                    {
                        if (userDN.IsMemberOf(group) == true || userDN.GetAuthorizationGroups().Any(s => s.DistinguishedName != null && s.DistinguishedName.ToLower().Equals(group.DistinguishedName.ToLower())) == true)
                        {
                            return true;
                        }

                    }
                    catch (Exception exx)
                    {
                        await _loggingService.LogException("IsUserInGroupOldInner2()", exx); 
                        foreach (Principal p in group.GetMembers(true))
                        {
                            if (p.DistinguishedName != null)
                            {
                                if (p.DistinguishedName.ToLower().Equals(userDN.DistinguishedName.ToLower()))
                                {
                                    return true;
                                }
                            }
                        }
                    }     
                }
                return false;
            }
            catch (Exception ex2)
            {
                // Every failure is logged together with all the arguments and turned into false.
                await _loggingService.LogException("IsUserInGroupOld() for userName " + userName + " | groupName: " + groupName + " | domain: " + domain + " | firstCall: " + firstCall.ToString() + " | grpDomain: " + grpDomain + " ############# ", ex2);
                return false;
            }
        }

        /// <summary>
        /// DirectoryEntry-based check. It searches for the user by sAMAccountName and then either
        /// scans the user's tokenGroups, when the group is in another domain, or checks the primary
        /// group, memberOf and nested subgroups, when the group is in the same domain.
        /// </summary>
        private async Task<bool> IsUserInGroupNew(string userName, string groupName, string domain, string grpDomain)
        {
            try
            {
                if (grpDomain != null)
                {
                    if (grpDomain.ToLower() == "azure")
                    {
                        return false;
                    }
                }
                if (domain != null)
                {
                    if (domain.ToLower() == "custom")
                    {
                        return false;
                    }
                    if(domain.ToLower() == "google" || domain.ToLower() == "openid")
                    {
                        return false;
                    }
                }
                // The settings are loaded and the password is decrypted in the same way as in
                // IsUserInGroupOld.
                AdDomainDto ad = (await _settingManagement.GetLDAPValue(domain));
                ad.Password = string.IsNullOrEmpty(ad.Password) ? "" : RALVIDOR.Helpers.Cryptography.Decrypt.WithAES(ad.Password, Globals.GetString(Globals.lsb));


                if (ad.IsMachineDomain == true)
                {
                    // The WinNT provider lists the children of the machine. Only Group entries
                    // whose name equals groupName exactly are kept, and .Result waits
                    // synchronously for the entry.
                    var localGroups = _ldapConnectionService.GetDirectoryEntry("WinNT://" + ad.FQDN + ",Computer", "", "", AuthenticationTypes.None).Result.Children.Cast<DirectoryEntry>().Where(d => d.SchemaClassName.Equals("Group") && d.Name.Equals(groupName));
                    if (localGroups.Any() == false)
                    {
                        return false;
                    }
                    // A local group can only be checked when the user and the group are on the
                    // same machine.
                    if (!domain.ToLower().Equals(grpDomain.ToLower()))
                    //if group is checked across two diff machines
                    {
                        return false;
                    }
                    return _usersService.IsUserInLocalGroup((ad.FQDN, groupName, userName));
                }

                // Cross-domain path: the group name is resolved in grpDomain, the user is found in
                // its own domain, and the user's tokenGroups are then compared with the group.
                if (!domain.ToLower().Equals(grpDomain.ToLower()))
                {
                    ad = await _settingManagement.GetLDAPValue(grpDomain);
                    ad.Password = string.IsNullOrEmpty(ad.Password) ? "" : RALVIDOR.Helpers.Cryptography.Decrypt.WithAES(ad.Password, Globals.GetString(Globals.lsb));

                    if (ad.IsMachineDomain == true)
                    {
                        return _usersService.IsUserInLocalGroup((ad.FQDN, groupName, userName));
                    }
                    else
                    {


                        DirectoryEntry de = null;

                        // A name that is not a distinguished name is looked up by sAMAccountName
                        // in the group domain and replaced by its DN. When nothing is found, the
                        // name is kept as given.
                        if (!groupName.Contains("CN="))
                        {
                            DirectorySearcher dsg = new DirectorySearcher(_ldapConnectionService.GetDirectoryEntry(ad.LDAP, ad.Username, ad.Password, AuthenticationTypes.None).Result);
                            dsg.PropertiesToLoad.Add("distinguishedName");
                            dsg.Filter = "(&(objectClass=group)(samAccountName=" + EscapeLdapFilterValue(groupName) + "))";
                            SearchResult srg = dsg.FindOne();
                            if (srg != null)
                            {
                                groupName = srg.GetDirectoryEntry().Properties["distinguishedName"].Value.ToString();
                            }
                        }


                        string path = "";

                        // Any domain prefix is dropped, so "CORP\jdoe" becomes "jdoe". A leading
                        // backslash, at index 0, is left in place.
                        if (userName.IndexOf('\\') > 0)
                        {
                            userName = userName.Split('\\')[1];
                        }

                        // ad holds the group domain's settings at this point, so the user's domain
                        // settings are reloaded before searching for the user.
                        ad = await _settingManagement.GetLDAPValue(domain);
                        ad.Password = string.IsNullOrEmpty(ad.Password) ? "" : RALVIDOR.Helpers.Cryptography.Decrypt.WithAES(ad.Password, Globals.GetString(Globals.lsb));
                        de = null;
                        de = _ldapConnectionService.GetDirectoryEntry(ad.LDAP, ad.Username, ad.Password, AuthenticationTypes.None).Result;


                        try
                        {
                            DirectorySearcher ds = new DirectorySearcher(de);
                            ds.Filter = "(SAMAccountName=" + EscapeLdapFilterValue(userName) + ")";
                            ds.PropertiesToLoad.Add("cn");
                            SearchResult deSearchResult = ds.FindOne();
                            if (deSearchResult == null)
                            {
                                return false;
                            }
                            // Path is the ADsPath of the user's entry, and the membership search
                            // below is rooted at it.
                            path = deSearchResult.Path;
                        }
                        catch (Exception exx)
                        {
                            await _loggingService.LogException("IsUserInGroupNewInner1()", exx);
                            return false;
                        }


                        // The group domain's credentials are loaded again and used to bind to the
                        // user's entry.
                        ad = await _settingManagement.GetLDAPValue(grpDomain);
                        ad.Password = string.IsNullOrEmpty(ad.Password) ? "" : RALVIDOR.Helpers.Cryptography.Decrypt.WithAES(ad.Password, Globals.GetString(Globals.lsb));

                        if (ad.Username == null || ad.Password == null)
                            return false;

                        // Because the search is rooted at the user's entry, FindOne with no filter
                        // returns that entry itself.
                        DirectorySearcher search = new DirectorySearcher(_ldapConnectionService.GetDirectoryEntry(path, ad.Username, ad.Password, AuthenticationTypes.None).Result);
                        search.PropertiesToLoad.Add("memberOf");

                        try
                        {
                            SearchResult result = search.FindOne();
                            DirectoryEntry directoryEntry = result.GetDirectoryEntry();
                            // tokenGroups is a computed attribute and has to be requested
                            // explicitly through RefreshCache. It holds the binary SIDs of the
                            // user's security groups, including nested ones.
                            directoryEntry.RefreshCache(new string[] { "tokenGroups" });
                            for (int i = 0; i < directoryEntry.Properties["tokenGroups"].Count; i++)
                            {
                                System.Security.Principal.SecurityIdentifier sid = new System.Security.Principal.SecurityIdentifier((byte[])directoryEntry.Properties["tokenGroups"][i], 0);
                                // A SID such as "S-1-5-32-x" splits into five parts and is
                                // translated to an NT account name, whose part after the backslash
                                // is compared with groupName. A domain SID such as
                                // "S-1-5-21-a-b-c-rid" splits into eight parts and is looked up by
                                // objectSid instead.
                                if (sid.ToString().Split('-').Length < 6)
                                {
                                    if (sid.Translate(typeof(System.Security.Principal.NTAccount)).Value.Split('\\')[1].ToLower() == groupName.ToLower())
                                    {
                                        return true;
                                    }
                                }
                                else
                                {
                                    // The same searcher is reused with an objectSid filter.
                                    // sAMAccountName is loaded so it can be compared with
                                    // groupName, ignoring case.
                                    search.Filter = $"(objectSid={sid})";
                                    search.PropertiesToLoad.Add("sAMAccountName");
                                    result = search.FindOne();
                                    if (result != null && result.Properties.Contains("sAMAccountName")
                                        && result.Properties["sAMAccountName"][0].ToString().ToLower() == groupName.ToLower())
                                    {
                                        return true;
                                    }
                                }
                            }

                        }
                        catch (Exception exx)
                        {
                            // Any failure during the scan is logged, and the method answers false.
                            await _loggingService.LogException("IsUserInGroupNewInner2()", exx);
                        }
                        return false;
                    }
                }
                else
                {
                    // Same-domain path: the user is located by sAMAccountName, and then its
                    // primary group, its memberOf values and the group's subgroups are checked in
                    // that order.
                    string path = "";

                    if (userName.IndexOf('\\') > 0)
                    {
                        userName = userName.Split('\\')[1];
                    }

                    DirectoryEntry de = null;
                    try
                    {
                        de = _ldapConnectionService.GetDirectoryEntry(ad.LDAP, ad.Username, ad.Password, AuthenticationTypes.None).Result;
                        DirectorySearcher ds = new DirectorySearcher(de);
                        // A subtree search finds the user anywhere below the LDAP root of the
                        // domain.
                        ds.SearchScope = SearchScope.Subtree;
                        ds.Filter = "(SAMAccountName=" + EscapeLdapFilterValue(userName) + ")";
                        ds.PropertiesToLoad.Add("cn");
                        SearchResult deSearchResult = ds.FindOne();
                        if (deSearchResult == null)
                        {
                            return false;
                        }
                        path = deSearchResult.Path;

                    }
                    catch (Exception exx)
                    {
                        await _loggingService.LogException("IsUserInGroupNewInner3()", exx);
                        return false;
                    }

                    // The search is rooted at the user's own entry, so FindAll yields that entry.
                    DirectorySearcher search = new DirectorySearcher(_ldapConnectionService.GetDirectoryEntry(path, ad.Username, ad.Password, AuthenticationTypes.None).Result);
                    search.SearchScope = SearchScope.Subtree;
                    search.PropertiesToLoad.Add("memberOf");

                    try
                    {
                        foreach (SearchResult res in search.FindAll())
                        {
                            DirectoryEntry childEntry = res.GetDirectoryEntry();

                            // The primary group is not listed in memberOf, so it is resolved
                            // separately from the SID. An empty string means it could not be
                            // resolved.
                            string statusGroup = GetPrimaryGroupDN(childEntry, de);

                            // The test is a case-insensitive substring match, so groupName "Sales"
                            // matches "CN=Sales Team,OU=x".
                            if (statusGroup.ToLower().Contains(groupName.ToLower()))
                            {
                                return true;
                            }
                            else if (GetSubGroups(groupName, ad).ConvertAll<String>(o => o.ToLower()).Contains(statusGroup.ToLower()))
                            {
                                return true;
                            }
                            else
                            {
                                PropertyValueCollection mpData = null;
                                try
                                {
                                    // A failure while reading memberOf is swallowed, which leaves
                                    // mpData null and skips the membership tests.
                                    mpData = childEntry.Properties["memberOf"];
                                }
                                catch
                                {
                                }

                                if (mpData != null)
                                {
                                    // A multi-valued property returns an object array from Value,
                                    // while a single value comes back as a plain object, so the
                                    // two cases are handled separately.
                                    if (mpData.Count > 1)
                                    {
                                        object[] obj = (object[])mpData.Value;
                                        foreach (var s in obj)
                                        {
                                            if (s.ToString().ToLower().Contains(groupName.ToLower()))
                                            {
                                                return true;
                                            }
                                        }

                                        // Each call to GetSubGroups queries the directory again,
                                        // and every subgroup name is substring-matched against
                                        // each memberOf value.
                                        foreach (var sg in GetSubGroups(groupName, ad))
                                        {
                                            foreach (var s in obj)
                                            {
                                                if (s.ToString().ToLower().Contains(sg.ToLower()))
                                                {
                                                    return true;
                                                }
                                            }
                                        }
                                    }
                                    else if (mpData.Count == 1)
                                    {
                                        object obj = mpData.Value;
                                        if (obj != null && obj.ToString().ToLower().Contains(groupName.ToLower()))
                                        {
                                            return true;
                                        }
                                        else
                                        {
                                            foreach (var sg in GetSubGroups(groupName, ad))
                                            {
                                                if (obj != null && obj.ToString().ToLower().Contains(sg.ToLower()))
                                                {
                                                    return true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception exx)
                    {
                        // Errors are logged, and the method answers false.
                        await _loggingService.LogException("IsUserInGroupNewInner4()", exx);
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("IsUserInGroupNew()", ex);
                return false;
            }
        }

        /// <summary>
        /// Returns the names of the user's authorization groups, which are GroupPrincipal entries
        /// only. It returns null when the user cannot be enumerated or any other error occurs, and
        /// it always binds with SSL and Negotiate.
        /// </summary>
        private async Task<List<string>> UserADMemberships(string userName, string domain)
        {
            try
            {
                AdDomainDto ad = (await _settingManagement.GetLDAPValue(domain));
                ad.Password = string.IsNullOrEmpty(ad.Password) ? "" : RALVIDOR.Helpers.Cryptography.Decrypt.WithAES(ad.Password, Globals.GetString(Globals.lsb));
                //default port for open ssl
                var portForLdpas = "636";

                //if SSL domain with custom port then get the ssl port from the ldap string 
                ContextOptions contextOptions = ContextOptions.SecureSocketLayer | ContextOptions.Negotiate;
                var domainString = ad.LDAP.ToLower().Replace("ldap://", "");
                if (ad.UseSSL && domainString.Contains(':'))
                {
                    portForLdpas = domainString.Split(':').Last();
                    if (portForLdpas.Contains('/'))
                    {
                        var slahIndex = portForLdpas.IndexOf("/");
                        if (slahIndex > 0)
                        {
                            portForLdpas = portForLdpas.Substring(0, slahIndex);
                        }
                    }
                }
                if (ad.SearchScope != null && ad.SearchScope != string.Empty)
                {
                    this.ctxUserDN = new PrincipalContext(ContextType.Domain, ad.FQDN + ":" + portForLdpas, ad.SearchScope, contextOptions, ad.Username, ad.Password);
                }
                else
                {
                    // Without a SearchScope, the server is the whole LDAP string after the prefix,
                    // which may still include a port or a path.
                    this.ctxUserDN = new PrincipalContext(ContextType.Domain, domainString, null, contextOptions, ad.Username, ad.Password);
                }

                try
                {
                    // A user that is not found makes GetAuthorizationGroups throw a
                    // NullReferenceException, which the outer catch turns into null.
                    var memberships = UserPrincipal.FindByIdentity(this.ctxUserDN, userName).GetAuthorizationGroups().GetEnumerator();
                    var ms = new List<string>();
                    using (memberships)
                    {
                        while (memberships.MoveNext())
                        {
                            // The try covers only reading Current. A NoMatchingPrincipalException
                            // there skips that entry and enumeration continues.
                            try
                            {
                                var membership = memberships.Current;
                                if (membership is GroupPrincipal e)
                                {
                                    ms.Add(e.Name);
                                }
                            }
                            catch (NoMatchingPrincipalException)
                            {
                                // Skip the principal
                            }
                        }
                    }
                    return ms;
                }
                catch (DirectoryServicesCOMException)
                {
                    // A DirectoryServicesCOMException from the lookup or from enumeration gives
                    // null rather than a partial list.
                    return null;
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("IsUserInGroup2() for userName " + userName + " | domain: " + domain + " ############# ", ex);
                return null;
            }
        }

        private string GetDomainControllerFromSite(string ldapString, string username, string password, string siteName = "")
        {
            var serverForLdpas = ldapString.ToLower().Replace("ldap://", "");


            //if more than one port then remove ssl port as suffix
            serverForLdpas = serverForLdpas.Replace(":636", "");

            // A dotted name, or the absence of a site name, is returned unchanged without
            // contacting the directory.
            if (serverForLdpas.Contains(".") || string.IsNullOrEmpty(siteName))
            {
                return serverForLdpas;
            }


            using (var root = _ldapConnectionService.GetDirectoryEntry(ldapString, username, password, AuthenticationTypes.None).Result)
            {
                try
                {
                    // A Domain context with no name refers to the domain of the current security
                    // context, and a domain controller is then located in the given site.
                    var context = new DirectoryContext(DirectoryContextType.Domain);
                    Domain domain = Domain.GetDomain(context);

                    var serversTemp = (DirectoryServer)domain.FindDomainController(siteName);

                    return serversTemp.Name;
                }
                catch (Exception ex)
                {
                    // Any failure falls back to the server string that was worked out from
                    // ldapString.
                    return serverForLdpas;
                }
            }
        }

        /// <summary>
        /// Builds the primary group's SID from the user's SID and returns that group's
        /// distinguished name, or "" when the lookup finds nothing or throws.
        /// </summary>
        private string GetPrimaryGroupDN(DirectoryEntry aEntry, DirectoryEntry aDomainEntry)
        {
            try
            {
                int PrimaryGroupID = (int)aEntry.Properties["primaryGroupID"].Value;

                byte[] sid = (byte[])aEntry.Properties["objectSid"].Value;

                // objectSid - subauthority count
                StringBuilder groupFilter = new StringBuilder();
                for (uint i = 0; i < sid.Length - 4; i++) //-4 accounts for the last byte of the 4 bytes that comprise the primary group RID, which is omitted from the SID
                {
                    // Each byte is written as \xx, the escaped-byte form that an LDAP filter
                    // accepts for binary attributes.
                    groupFilter.AppendFormat("\\{0:x2}", sid[i]);
                }

                //  overwrite the last byte, with bytes from the rid
                for (uint i = 0; i < 4; i++)
                {
                    // The RID is written least significant byte first. For example, primaryGroupID
                    // 1105, which is 0x451, gives "\51\04\00\00".
                    groupFilter.AppendFormat("\\{0:x2}", PrimaryGroupID & 0xFF);
                    PrimaryGroupID = PrimaryGroupID >> 8;
                }

                DirectorySearcher groupSearcher = new DirectorySearcher();
                groupSearcher.SearchScope = SearchScope.Subtree;

                // Without a domain entry, the searcher uses its default root.
                if (aDomainEntry != null)
                {
                    groupSearcher.SearchRoot = aDomainEntry;
                }

                groupSearcher.Filter = "(&(objectCategory=Group)(objectSID=" + groupFilter.ToString() + "))";
                groupSearcher.PropertiesToLoad.Add("distinguishedName");

                SearchResult result = groupSearcher.FindOne();

                if (result != null)
                {
                    return result.Properties["distinguishedName"][0].ToString();
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                // A missing primaryGroupID or objectSid, or any other failure, yields "", which
                // the caller treats as no primary group.
                return "";
            }
        }

        /// <summary>
        /// Turns a group name into an ADsPath under the domain's LDAP root and returns the list
        /// that is handed to GetADGroups.
        /// </summary>
        private List<string> GetSubGroups(string sGroup, AdDomainDto currentAD)
        {
            try
            {
                List<string> groupList = new List<string>();

                // A name without "CN=" is first resolved to its distinguished name by
                // sAMAccountName.
                if (!sGroup.Contains("CN="))
                {
                    DirectorySearcher dsSearcher = new DirectorySearcher(_ldapConnectionService.GetDirectoryEntry(currentAD.LDAP, currentAD.Username, currentAD.Password, AuthenticationTypes.None).Result);
                    dsSearcher.PropertiesToLoad.Add("distinguishedName");
                    dsSearcher.Filter = "(sAMAccountName=" + EscapeLdapFilterValue(sGroup) + ")";
                    SearchResult srGroup = dsSearcher.FindOne();
                    string currentGroup = null;

                    if (srGroup != null)
                    {
                        currentGroup = srGroup.Properties["distinguishedName"][0].ToString();
                    }
                    else
                    {
                        // When the group is not found, currentGroup stays null, so the path passed
                        // on is just the LDAP root followed by "/".
                        currentGroup = null;
                    }

                    if (currentAD.LDAP.EndsWith("/"))
                    {
                        GetADGroups(currentAD.LDAP + currentGroup, groupList, true, currentAD);
                    }
                    else
                    {
                        GetADGroups(currentAD.LDAP + "/" + currentGroup, groupList, true, currentAD);
                    }
                }
                else
                {
                    if (currentAD.LDAP.EndsWith("/"))
                    {
                        GetADGroups(currentAD.LDAP + sGroup, groupList, true, currentAD);
                    }
                    else
                    {
                        GetADGroups(currentAD.LDAP + "/" + sGroup, groupList, true, currentAD);
                    }
                }

                return groupList;
            }
            catch (Exception ex)
            {
                // The logging call is not awaited, and the exception is rethrown to the caller.
                _loggingService.LogException("GetSubGroups()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Replaces backslash, asterisk, both parentheses and NUL with a backslash and two hex
        /// digits, so that user input is treated literally inside a filter. For example, "a*(b)"
        /// becomes "a\2a\28b\29". Null and empty input are returned unchanged.
        /// </summary>
        private static string EscapeLdapFilterValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            StringBuilder escaped = new StringBuilder();
            foreach (char c in value)
            {
                switch (c)
                {
                    case '\\':
                        escaped.Append("\\5c");
                        break;
                    case '*':
                        escaped.Append("\\2a");
                        break;
                    case '(':
                        escaped.Append("\\28");
                        break;
                    case ')':
                        escaped.Append("\\29");
                        break;
                    case '\0':
                        escaped.Append("\\00");
                        break;
                    default:
                        escaped.Append(c);
                        break;
                }
            }
            return escaped.ToString();
        }
    }
}
