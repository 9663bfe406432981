/*
 * Resolves group membership into flat lists of name strings from three sources: local machine
 * groups read over the WinNT provider, cloud groups read through Microsoft Graph with an app-only
 * token, and the tokenGroups attribute of an LDAP user. Domain settings come from
 * _settingManagement, and known domains come from the AdDomains table of _flowsterContext. Every
 * lookup catches its exceptions, logs them through _loggingService and returns whatever it had
 * gathered so far, so callers get a list and not an error. Dispose releases the shared database
 * context, so no lookup that queries it can run afterwards.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Helpers.Cryptography;
using Microsoft.EntityFrameworkCore;
using Microsoft.Graph;
using Microsoft.Identity.Client;
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Linq;
using System.Net.Http.Headers;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.UserManagementService
{
    public partial class UserManagementService : IUserManagementService, IDisposable
    {
        /// <summary>
        /// Builds names in the form domain, separator, user name for one local group. It returns an
        /// empty list unless the group's domain settings mark it as a machine domain and that
        /// computer has a child of schema class Group whose name equals group.Identifier. Direct
        /// user members come first. For each nested group member, its directory users are read and
        /// merged in.
        /// </summary>
        private async Task<List<string>> GetUserNamesFromLocalGroup(GroupChild group, string userNameSeparator)
        {
            List<string> result = new List<string>();
            try
            {
                // Loaded once and reused for every member, so that GetDomainNameFromPath can map
                // WinNT paths to configured domain names without querying again.
                List<AdDomains> flowsterDomains = await _flowsterContext.AdDomains.AsNoTracking().ToListAsync();
                RALVIDOR.Flowster.RestApi.Infrastructure.Models.Setting.AdDomainDto adgp = await _settingManagement.GetLDAPValue(group.Domain);
                // Replaces the stored password with its decrypted form. An empty or null password
                // becomes an empty string and is not decrypted.
                adgp.Password = string.IsNullOrEmpty(adgp.Password) ? "" : Decrypt.WithAES(adgp.Password, Globals.GetString(Globals.lsb));

                if (adgp.IsMachineDomain == true)
                {
                    // Opens the computer container anonymously and scans its children. A name that
                    // matches a non-group child does not count.
                    var isLocalGroup = _ldapConnectionService.GetDirectoryEntry("WinNT://" + adgp.FQDN + ",Computer", "", "", AuthenticationTypes.None)
                        .Result.Children.Cast<DirectoryEntry>().Any(d => d.SchemaClassName.Equals("Group") && d.Name.Equals(group.Identifier));

                    if (!isLocalGroup)
                    {
                        return result;
                    }

                    var localMembers = _usersService.GetLocalGroupMembers((adgp.FQDN, group.Identifier));

                    foreach (var userMember in localMembers.Users)
                    {
                        var s = userMember.Domain = await GetDomainNameFromPath(userMember.Domain, flowsterDomains);
                        // Members whose path maps to no configured domain come back as an empty
                        // string and are skipped.
                        if (!string.IsNullOrEmpty(userMember.Domain))
                        {
                            result.Add(userMember.Domain + userNameSeparator + userMember.Name);
                        }
                    }

                    foreach (var userMember in localMembers.Groups)
                    {
                        var s = userMember.Domain = await GetDomainNameFromPath(userMember.Domain, flowsterDomains);
                        if (!string.IsNullOrEmpty(userMember.Domain))
                        {
                            GroupChildDto gc = new GroupChildDto()
                            {
                                Identifier = userMember.Name,
                                ChildType = GroupChildTypeEnum.Group,
                                Domain = userMember.Domain
                            };
                            // Nested groups are resolved as domain groups through their directory
                            // entries, not as local groups.
                            List<string> usersInDnGroup = GetUsersInDnGroup(gc, gc.Domain);

                            var u = new List<string>();
                            foreach (var userName in usersInDnGroup)
                            {
                                u.Add(userMember.Domain + userNameSeparator + userName);
                            }
                            // Union also removes duplicates, both among the nested names and among
                            // names already in result.
                            result = result.Union(u).ToList();

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                await this._loggingService.LogException("GetUserNamesFromLocalGroup: ", ex);
            }



            return result;
        }

        private async Task<string> GetDomainNameFromPath(string input, List<AdDomains> flowsterDomains)
        {
            string result = "";
            string pattern = @"WinNT:\/\/(.*?)\/(.*)";
            Match match = Regex.Match(input, pattern);
            if (match.Success)
            {
                result = match.Groups[1].Value;
            }

            var domain = flowsterDomains.FirstOrDefault(o => o.Name == result || o.ShortName == result);

            if (domain != null)
            {
                return domain.Name;
            }

            return "";
        }

        /// <summary>
        /// Lists the members of the first Graph group whose display name contains group.Identifier,
        /// ignoring case. Each member becomes group.Domain, separator, display name. A missing
        /// token or an unmatched group gives an empty list.
        /// </summary>
        private async Task<List<string>> GetUserNamesFromExternalGroup(GroupChild group, string userNameSeparator)
        {
            List<string> result = new List<string>();

            try
            {
                // A null ProviderId is passed as 0, so the provider lookup finds nothing and no
                // token is created unless a provider with Id 0 exists.
                var accessToken = await CreateExternalToken(group.ProviderId ?? 0);
                if (!string.IsNullOrEmpty(accessToken))
                {
                    GraphServiceClient graphClient = new GraphServiceClient(new DelegateAuthenticationProvider(async (requestMessage) =>
                    {
                        // Every Graph request made by this client carries the token as a bearer
                        // header. The token is not renewed during the call.
                        requestMessage.Headers.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
                        await Task.FromResult((object)null);
                    }));

                    // Find the Azure group whose display name contains group.Identifier (case-insensitive)
                    var grp = (await graphClient.Groups.Request().GetAsync()).Where(x => (x.DisplayName).ToLower().Contains(group.Identifier.ToLower())).FirstOrDefault();

                    if (grp != null)
                    {
                        // Expanding members returns the group together with its member objects in
                        // one request.
                        var x = await graphClient.Groups[grp.Id].Request().Expand("members").GetAsync();
                        foreach (var c in x.Members)
                        {
                            var u = (User)c;
                            result.Add(group.Domain + userNameSeparator + u.DisplayName);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                await this._loggingService.LogException("GetUserNamesFromExternalGroup: ", ex);
            }
            return result;
        }

        /// <summary>
        /// Gets an app-only Microsoft Graph token with the client-credentials flow, using the
        /// client id, secret and tenant stored for the provider. It returns an empty string when no
        /// provider row exists or when acquisition throws, because the exception is swallowed.
        /// </summary>
        private async Task<string> CreateExternalToken(int providerId)
        {
            string result = "";

            AuthProvider provider = await _flowsterContext.AuthProvider.FirstOrDefaultAsync(o => o.Id == providerId);
            if (provider != null)
            {
                IConfidentialClientApplication app;
                app = ConfidentialClientApplicationBuilder.Create(provider.ClientId)
                      .WithClientSecret(provider.ClientSecret)
                      .WithAuthority(AzureCloudInstance.AzurePublic, provider.TenantId)
                      .Build();

                // The .default scope asks for the application permissions already granted to the
                // app registration, not for named delegated scopes.
                string[] scopes = new string[] { "https://graph.microsoft.com/.default" };

                AuthenticationResult authResult = null;
                
                try
                {
                    authResult = await app.AcquireTokenForClient(scopes)
                    .ExecuteAsync();

                    if (authResult != null)
                    {
                        result = authResult.AccessToken;
                    }
                }
                catch (Exception) { }
            }
            return result;
        }

        /// <summary>
        /// Returns the names of the groups in a user's token, found by sAMAccountName in the
        /// domain's LDAP store. A null domain or "custom" in any casing gives an empty list without
        /// contacting a directory.
        /// </summary>
        public async Task<List<string>> GetADGroupsByUsername(string userName, string domain)
        {
            var result = new List<string>();
            try
            {

                if (!(domain==null || domain.Equals("custom", StringComparison.OrdinalIgnoreCase)))
                {
                    var adgp = await _settingManagement.GetLDAPValue(domain);
                    string pass = string.IsNullOrEmpty(adgp.Password) ? "" : Decrypt.WithAES(adgp.Password, Globals.GetString(Globals.lsb));
                    DirectoryEntry entry = await _ldapConnectionService.GetDirectoryEntry(adgp.LDAP, adgp.Username, pass, AuthenticationTypes.None);
                    DirectorySearcher search = new DirectorySearcher(entry);
                    // The user name is escaped before it goes into the filter, so special
                    // characters in it cannot change the query.
                    search.Filter = "(&(objectClass=user)(sAMAccountName=" + EscapeLdapFilterValue(userName) + "))";
                    System.DirectoryServices.SearchResult result1 = search.FindOne();
                    if (result1 != null)
                    {
                        DirectoryEntry dirEnt = result1.GetDirectoryEntry();
                        // tokenGroups is a computed attribute. It appears in Properties only after
                        // it is requested explicitly through RefreshCache.
                        dirEnt.RefreshCache(new[] { "tokenGroups" });
                        foreach (byte[] resultBytes in dirEnt.Properties["tokenGroups"])
                        {
                            SecurityIdentifier sid = null;

                            try
                            {
                                // ref: https://learn.microsoft.com/en-us/openspecs/windows_protocols/ms-dtyp/a92bc0f8-39ca-41e7-a53d-ddc7e796d421
                                sid = new SecurityIdentifier(resultBytes, 0);
                                // A SID such as S-1-5-32-544 splits into 5 parts and is translated
                                // locally to an account name. Longer SIDs, such as
                                // S-1-5-21-a-b-c-rid with 8 parts, are looked up in the directory
                                // instead.
                                if (sid.ToString().Split('-').Length < 6)
                                {
                                    var account = (NTAccount)sid.Translate(typeof(NTAccount));
                                    result.Add(account.Value);
                                }
                                else 
                                {
                                    // The same searcher is reused, so the user filter is replaced
                                    // here. Matching names are prefixed with the domain argument,
                                    // not with the domain the group lives in.
                                    search.Filter = "(objectSid=" + $"{sid}" + ")";
                                    search.PropertiesToLoad.Add("sAMAccountName");
                                    result1 = search.FindOne();
                                    if (result1 != null)
                                    {
                                        if (result1.Properties.Contains("sAMAccountName"))
                                        {
                                            result.Add(domain + @"\" + result1.Properties["sAMAccountName"][0].ToString());
                                        }
                                    }
                                }
                                
                            }
                            catch (Exception exc)
                            {
                                // A failed SID is logged and skipped, so the remaining groups are
                                // still collected.
                                await this._loggingService.LogException($"Can't translate SID: {sid}", exc);
                            }
                        }
                    }
                }                
            }
            catch (Exception ex)
            {
                await this._loggingService.LogException("GetADGroupsByUsername: ", ex);
            }           

            return result;
        }

        /// <summary>
        /// Only the database context is disposed. Directory entries and Graph clients made in these
        /// methods are not tracked here.
        /// </summary>
        public void Dispose()
        {
            _flowsterContext.Dispose();
        }
    }
}
