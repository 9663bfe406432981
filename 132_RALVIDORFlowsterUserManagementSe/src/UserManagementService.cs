/*
 * Reads Active Directory data for administration screens. Domains come from the tenant database,
 * and only those linked to an auth provider are used. Searches run through DirectorySearcher on
 * entries that the LDAP connection service builds from each domain's stored, AES-decrypted
 * credentials. The search and preview methods pick a domain the same way: a path containing
 * "dc=<FQDN>", else a path containing the FQDN, else the first domain. When that domain has a site
 * name, the server prefix of the path is swapped for the one in the domain's own LDAP string,
 * using ExtractDCPart. Most failures are logged and rethrown, but the preview methods turn
 * directory errors into an error-text entry in their results.
 */
using RALVIDOR.Flowster.DAL.TenantLibrary.Contexts;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.TenantsManagementService.Interfaces;
using RALVIDOR.Flowster.SettingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Setting;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.PermissionsManagementService.Interfaces;
using RALVIDOR.Helpers.Cryptography;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Security.Principal;
using System.Data;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Graph;
using Microsoft.Identity.Client;
using RALVIDOR.Flowster.AuthenticationService.Interfaces;

namespace RALVIDOR.Flowster.UserManagementService
    {
    public partial class UserManagementService : IUserManagementService, IDisposable
        {
        private FlowsterMasterContext _flowsterMasterContext;
        private FlowsterContext _flowsterContext;
        private ISettingsService _settingManagement;
        private IPermissionsManagementService _permissionsManagementService;
        private ILoggingService _loggingService;
        private IConfiguration _configuration;
        private readonly IHttpContextAccessor _contextAccessor;
        List<GroupChildDto> _items = new List<GroupChildDto>();
        private IUsersService _usersService;
        List<GroupUserBaseDto> visitedGroups;
        List<GroupUserBaseDto> parents;
        PrincipalContext ctxUserDN;
        private ITenantsManagementService _tenantsManagementService;
        private ISettingsService _settingsService;
        private ILdapConnectionService _ldapConnectionService;
        /// <summary>
        /// Stores each injected dependency as given, with no null checks. The service keeps no
        /// other state between calls, so calls can come in any order.
        /// </summary>
        public UserManagementService(
            FlowsterMasterContext flowsterMasterContext,
            FlowsterContext flowsterContext,
            ISettingsService settingManagement,
            IPermissionsManagementService permissionsManagementService,
            IUsersService usersService,
            ILoggingService loggingService,
            ITenantsManagementService tenantsManagementService,
            IConfiguration configuration,
            IHttpContextAccessor contextAccessor,
            ISettingsService settingsService,
            ILdapConnectionService ldapConnectionService
            )
            {
            _flowsterMasterContext = flowsterMasterContext;
            _flowsterContext = flowsterContext;
            _settingManagement = settingManagement;
            _permissionsManagementService = permissionsManagementService;
            _loggingService = loggingService;
            _tenantsManagementService = tenantsManagementService;
            _usersService = usersService;
            _configuration = configuration;
            _contextAccessor = contextAccessor;
            _settingsService = settingsService;
            _ldapConnectionService = ldapConnectionService;
            }
        public async Task<bool> CheckUserRights(string clientHash, string userDomain, string userName)
            {
            try
                {
                
                ServicePortal servicePortal = await _flowsterContext.ServicePortal.FirstOrDefaultAsync(sp => sp.Hash == clientHash);
                if(servicePortal!=null && servicePortal.Id == -1) // Flowster Service Portal
                    {
                    return false;
                    }
                var res = await LogonTenant(userDomain + "\\" + userName, clientHash, null, null, null);
                return res.Item2;
                }
            catch(Exception ex)
                {
                // Logs the failure under the method name, then throws it on to the caller.
                await _loggingService.LogException("CheckUserRights()", ex);
                throw ex;
                }
            }
        /// <summary>
        /// Despite its name, this searches user objects and returns their distinct sAMAccountName
        /// values. An empty domain, or one that matches no configured FQDN (case-insensitive),
        /// searches from a parameterless DirectoryEntry. A null domain fails at ToLower, and that
        /// error is logged and rethrown.
        /// </summary>
        public async Task<List<string>> GetRoomsFromAD(int maxResults, string keyword, string domain)
            {
            try
                {
                List<string> locationsList = new List<string>();
                DirectoryEntry searchRoot = new DirectoryEntry();
                if (domain != "")
                    {
                    List<AdDomainDto> abm = await GetADDomains();
                    AdDomainDto currentDomain = abm.Where(d => d.FQDN.ToLower().Equals(domain.ToLower())).FirstOrDefault();
                    if (currentDomain != null)
                        {
                        // The stored password is decrypted with AES before binding. The call waits
                        // on the task's Result, so this line blocks until the entry is ready.
                        searchRoot = _ldapConnectionService.GetDirectoryEntry(currentDomain.LDAP, currentDomain.Username, RALVIDOR.Helpers.Cryptography.Decrypt.WithAES(currentDomain.Password,Globals.GetString(Globals.lsb))).Result; 
                        }
                    else
                        {
                        searchRoot = new DirectoryEntry();
                        }
                    }
                DirectorySearcher ouSearcher = new DirectorySearcher(searchRoot);

                ouSearcher.PropertiesToLoad.Add("sAMAccountName");

                // With no keyword, every user object matches. Otherwise the keyword goes through
                // EscapeLdapFilterValue and is followed by "*" to match a prefix. For example,
                // "ann" gives (&(ObjectCategory=user)(sAMAccountName=ann*)).
                if (string.IsNullOrEmpty(keyword))
                    {
                    ouSearcher.Filter = "(&(ObjectCategory=user))";
                    }
                else
                    {
                    ouSearcher.Filter = "(&(ObjectCategory=user)(sAMAccountName=" + EscapeLdapFilterValue(keyword) + "*))";
                    }

                // Caps the number of entries the search returns. A value of 0 leaves the limit to
                // the directory server's default.
                ouSearcher.SizeLimit = maxResults;
                foreach (SearchResult result in ouSearcher.FindAll())
                    {
                    // Entries without a sAMAccountName are skipped, and only the first value of
                    // the attribute is kept.
                    if (result.Properties["sAMAccountName"].Count > 0)
                        {
                        String sName = result.Properties["sAMAccountName"][0].ToString();
                        locationsList.Add(sName);
                        }
                    }
                // Removes duplicate names and keeps the first-seen order of the rest.
                locationsList = locationsList.Distinct().ToList();
                return locationsList;
                }
            catch(Exception ex)
                {
                await _loggingService.LogException("GetRoomsFromAD()", ex);
                throw ex;
                }
            }
        /// <summary>
        /// Loads every domain whose IsMachineDomain is not true (null counts as not true) and keeps
        /// those that some AuthProvider references through AdDomainId. The kept domains are ordered
        /// by ID. A domain referenced by several providers is still added once.
        /// </summary>
        public async Task<List<AdDomainDto>> GetADDomains(bool showLocal = false)
            {
            try
                {
                List<AdDomainDto> result = new List<AdDomainDto>();
                List<AdDomains> domains = await _flowsterContext.AdDomains.Where(p => p.IsMachineDomain != true).ToListAsync();
                List<AuthProvider> authProvider = await _flowsterContext.AuthProvider.Where(x => x.AdDomainId != null).ToListAsync();

                foreach (AdDomains domain in domains)
                    {
                    if (authProvider.Any(x => x.AdDomainId == domain.Id))
                        {
                        result.Add(new AdDomainDto(domain, false));
                        }
                    }
                result = result.OrderBy(a => a.ID).ToList();
                // The local-machine entry is added after sorting, so it always sits last. It
                // points at this computer through the WinNT provider and is not read from the
                // database.
                if (showLocal)
                    {
                    result.Add(new AdDomainDto
                        {
                        FQDN = "MACHINE",
                        LDAP = string.Format("WinNT://{0},computer", Environment.MachineName),
                        ShortName = Environment.MachineName,
                        Username = "local",
                        Password = "local"
                        });
                    }
                return result;
                }
            catch(Exception ex)
                {
                await _loggingService.LogException("GetADDomains()", ex);
                throw ex;
                }
            }
        /// <summary>
        /// Passes the connection details to the users service and returns its answer. A failure is
        /// logged and then rethrown.
        /// </summary>
        public bool TestLdapConnection(LdapConnectionVM connection)
            {
            try
                {
                return _usersService.TestLDAPConnection(connection);
                }
            catch(Exception ex)
                {
                _loggingService.LogException("TestLdapConnection()", ex);
                throw ex;
                }
            }
        private string ExtractDCPart(string ldap)
            {
            try
                {
                //example :LDAP://dc01.corp.example:2020/DC=corp, DC=example
                int slashes = ldap.IndexOf('/');
                // The first two IndexOf calls step over the "//" after the scheme. The next one
                // finds the slash that ends the server part.
                slashes = ldap.IndexOf('/', slashes + 1);
                int slashes2 = ldap.IndexOf('/', slashes + 1);
                string part = "";
                if (slashes2 == -1)
                    part = ldap;
                else
                    part = ldap.Substring(0, slashes2);
                return part;
                }
            catch(Exception ex)
                {
                _loggingService.LogException("ExtractDCPart()", ex);
                return "";
                }
            }
        /// <summary>
        /// Returns a map from object name to distinguishedName for objects of the given class whose
        /// name contains the filter text. When more than 100 objects match, it returns a single
        /// warning entry instead.
        /// </summary>
        public async Task<Dictionary<string, string>> SearchActiveDirectory(string filter, string objectType, string ldap)
            {
            try
                {
                Dictionary<string, string> list = new Dictionary<string, string>();
                AdDomainDto currentAD = null;
                List<AdDomainDto> abm = await GetADDomains();
                // The loop does not break, so the last matching domain in ID order wins. This
                // first pass matches only when the path holds "dc=" followed by the whole FQDN,
                // for example FQDN "corp" against "...,DC=corp".
                foreach (AdDomainDto d in abm)
                    {
                    if (ldap.ToLower().Contains("dc=" + d.FQDN.ToLower()))
                        currentAD = d;
                    }
                if (currentAD == null)
                    {
                    foreach (AdDomainDto d in abm)
                        {
                        if (ldap.ToLower().Contains(d.FQDN.ToLower()))
                            currentAD = d;
                        }
                    }
                // Falls back to the first configured domain. If no domain is configured, First
                // throws, and the error is logged and rethrown.
                if (currentAD == null)
                    currentAD = abm.First();

                // Both values go through EscapeLdapFilterValue, and the filter text is wrapped in
                // wildcards. For example, objectType "group" with filter "sales" gives
                // (&(objectClass=group)(name=*sales*)).
                string ldapQuery = string.Format("(&(objectClass={0})(name={1}))", EscapeLdapFilterValue(objectType), "*" + EscapeLdapFilterValue(filter) + "*");
                string pass = currentAD.Password;
                // If decryption fails, the error is dropped and the stored value is used as the
                // password as it is.
                try
                    {
                    pass = RALVIDOR.Helpers.Cryptography.Decrypt.WithAES(pass,Globals.GetString(Globals.lsb));
                    }
                catch
                    {

                    }
                if (!string.IsNullOrWhiteSpace(currentAD.SiteName))
                    {
                    //When new Domain was added, we set Ldap with Site name.
                    //We present all DN in the UI, so from selected DN parent, we extract DC part to use it on the selected Ldap, maybe it is different
                    //LDAP://dc01.corp.example/dc=corp,dc=example/mytest/myuser
                    string sCnDCpart = ExtractDCPart(ldap);
                    //LDAP://mytest: 2020/dc=mytest,dc=local
                    string sDC_part = ExtractDCPart(currentAD.LDAP);
                    ldap = ldap.Replace(sCnDCpart, sDC_part);
                    }
                // The size limit is 101, one more than the threshold below. That lets the code
                // tell "exactly 100" apart from "more than 100" without fetching everything.
                DirectorySearcher searcher = new DirectorySearcher(_ldapConnectionService.GetDirectoryEntry(ldap, currentAD.Username, pass).Result)
                    {
                    Filter = ldapQuery,
                    PropertiesToLoad = { "name", "distinguishedName" },
                    SizeLimit = 101
                    }; //  (&(objectClass= user )(name=*ad*))  

                SearchResultCollection results = searcher.FindAll();

                // The warning text is used as both key and value, so a caller sees it as one
                // ordinary entry.
                if (results.Count > 100)
                    {
                    list.Add("Too many results. Please refine your search.", "Too many results. Please refine your search.");
                    return list;
                    }
                foreach (SearchResult sReult in results)
                    {
                    // Reads the first value of name and distinguishedName from each result. When
                    // two objects share a name, the first one's DN is kept.
                    if (!list.ContainsKey(sReult.Properties["name"][0].ToString()))
                        {
                        list.Add(sReult.Properties["name"][0].ToString(), sReult.Properties["distinguishedName"][0].ToString());
                        }

                    }
                return list;
                }
            catch(Exception ex)
                {
                await _loggingService.LogException("SearchActiveDirectory()", ex);
                throw ex;
                }
            }

        /// <summary>
        /// Returns the first value of sAttrib (default "name") for each entry found under the path,
        /// optionally narrowed by an LDAP filter, sorted alphabetically. A path that starts with
        /// ';' is treated as a list of paths, and their results are merged into one list.
        /// </summary>
        public async Task<List<string>> PreviewADValues(string sCn, string sFilter, string sAttrib)
            {
            try
                {
                List<string> lstRes = new List<string>();
                if(sCn.StartsWith(";"))
                    {
                    //multiple entries divided with ';';
                    string[] sCns = sCn.Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                    foreach(string strCn in sCns)
                        {
                        sCn = strCn;
                        if (string.IsNullOrEmpty(sCn))
                            {
                            return new List<string>();
                            }
                        // The default is set on the first path only. After that sAttrib is no
                        // longer empty, so every later path reads the same attribute.
                        if (string.IsNullOrEmpty(sAttrib))
                            {
                            sAttrib = "name";
                            }
                        List<AdDomainDto> abm = await GetADDomains();
                        AdDomainDto currentAD = null;
                        foreach (AdDomainDto d in abm)
                            {
                            if (sCn.ToLower().Contains("dc=" + d.FQDN.ToLower()))
                                currentAD = d;
                            }
                        if (currentAD == null)
                            {
                            foreach (AdDomainDto d in abm)
                                {
                                if (sCn.ToLower().Contains(d.FQDN.ToLower()))
                                    currentAD = d;
                                }
                            }
                        // Same fallback as the single-path branch: a path that matches no domain
                        // uses the first configured one.
                        if (currentAD == null)
                            currentAD = abm.First();

                        if (!string.IsNullOrWhiteSpace(currentAD.SiteName))
                            {
                            //When new Domain was added, we set Ldap with Site name.
                            //Sample LDAP://dc01.corp.example/DC=corp,DC=example   we can fix it to come from the site name
                            //We present all DN in the UI, so from selected DN parent, we extract DC part to use it on the selected Ldap, maybe it is different
                            //Sample: LDAP://DC01.corp.example/OU=E-Forms,OU=Flowster,DC=corp,DC=example  
                            //fix it with LDAP://site.corp.example:2020/DC=corp, DC=example
                            sCn = sCn.Replace(ExtractDCPart(sCn), ExtractDCPart(currentAD.LDAP));
                            }
                        // eAction records whether the search threw (1), and exResult holds the
                        // exception. The failure is then logged and reported after the try block,
                        // so one bad path does not stop the remaining paths.
                        int eAction = 0;
                        object exResult = null;
                        try
                            {
                            // The password is decrypted inside the try with no fallback. A
                            // decryption failure therefore becomes an error line in the results
                            // instead of an exception.
                            DirectoryEntry entry = _ldapConnectionService.GetDirectoryEntry(sCn, currentAD.Username, Helpers.Cryptography.Decrypt.WithAES(currentAD.Password,Globals.GetString(Globals.lsb))).Result;

                            DirectorySearcher mySearcher;
                            if (string.IsNullOrEmpty(sFilter))
                                {
                                mySearcher = new DirectorySearcher(entry);
                                }
                            else
                                {
                                mySearcher = new DirectorySearcher(entry, sFilter);
                                }
                            // Only sAttrib is requested, and only its first value is read from
                            // each entry. Entries that lack the attribute are skipped.
                            mySearcher.PropertiesToLoad.Add(sAttrib);
                            foreach (SearchResult sResult in mySearcher.FindAll())
                                {
                                if (sResult.Properties.Contains(sAttrib))
                                    {
                                    lstRes.Add(sResult.Properties[sAttrib][0].ToString());
                                    }
                                }
                            }
                        catch (Exception ex)
                            {
                            exResult = ex; eAction = 1;
                            }
                        switch (eAction)
                            {
                            case 1:
                                {
                                Exception ex = (Exception)exResult;
                                await _loggingService.LogException("Administration error: PreviewADValues: ", ex);
                                // The error text goes into the same list as the real values, so
                                // the caller sees it as one more value.
                                lstRes.Add("Error evaluating AD request. Exception - " + ex.Message);
                                }
                                break;
                            }
                        }
                    }
                else
                    {
                    // A null or empty path returns an empty list without touching the directory.
                    if (string.IsNullOrEmpty(sCn))
                        {
                        return new List<string>();
                        }
                    if (string.IsNullOrEmpty(sAttrib))
                        {
                        sAttrib = "name";
                        }
                    List<AdDomainDto> abm = await GetADDomains();
                    AdDomainDto currentAD = null;
                    foreach (AdDomainDto d in abm)
                        {
                        if (sCn.ToLower().Contains("dc=" + d.FQDN.ToLower()))
                            currentAD = d;
                        }
                    if (currentAD == null)
                        {
                        foreach (AdDomainDto d in abm)
                            {
                            if (sCn.ToLower().Contains(d.FQDN.ToLower()))
                                currentAD = d;
                            }
                        }
                    // If no domain is configured, First throws here, outside the inner try. The
                    // outer catch then logs it and rethrows.
                    if (currentAD == null)
                        currentAD = abm.First();

                    if (!string.IsNullOrWhiteSpace(currentAD.SiteName))
                        {
                        //When new Domain was added, we set Ldap with Site name.
                        //Sample LDAP://dc01.corp.example/DC=corp,DC=example   we can fix it to come from the site name
                        //We present all DN in the UI, so from selected DN parent, we extract DC part to use it on the selected Ldap, maybe it is different
                        //Sample: LDAP://DC01.corp.example/OU=E-Forms,OU=Flowster,DC=corp,DC=example  
                        //fix it with LDAP://site.corp.example:2020/DC=corp, DC=example
                        string sCnDCpart = ExtractDCPart(sCn);
                        string sDC_part = ExtractDCPart(currentAD.LDAP);
                        sCn = sCn.Replace(sCnDCpart, sDC_part);
                        }
                    int eAction = 0;
                    object exResult = null;
                    try
                        {
                        // A decryption or binding failure is caught just below and turned into an
                        // error line. It does not escape the method.
                        DirectoryEntry entry = _ldapConnectionService.GetDirectoryEntry(sCn, currentAD.Username, Helpers.Cryptography.Decrypt.WithAES(currentAD.Password,Globals.GetString(Globals.lsb))).Result;

                        DirectorySearcher mySearcher;
                        if (string.IsNullOrEmpty(sFilter))
                            {
                            mySearcher = new DirectorySearcher(entry);
                            }
                        else
                            {
                            mySearcher = new DirectorySearcher(entry, sFilter);
                            }
                        mySearcher.PropertiesToLoad.Add(sAttrib);
                        foreach (SearchResult sResult in mySearcher.FindAll())
                            {
                            if (sResult.Properties.Contains(sAttrib))
                                {
                                lstRes.Add(sResult.Properties[sAttrib][0].ToString());
                                }
                            }
                        }
                    catch (Exception ex)
                        {
                        exResult = ex; eAction = 1;
                        }
                    switch (eAction)
                        {
                        case 1:
                            {
                            Exception ex = (Exception)exResult;
                            await _loggingService.LogException("Administration error: PreviewADValues: ", ex);
                            lstRes.Add("Error evaluating AD request. Exception - " + ex.Message);
                            }
                            break;
                        }
                    }
                // The default string comparer sorts the values, and any error lines are sorted in
                // with them.
                return lstRes.OrderBy(x => x).ToList();
                }
            catch(Exception ex)
                {
                await _loggingService.LogException("PreviewADValues()", ex);
                throw ex;
                }
            }
        /// <summary>
        /// When LDAP filter is used in the Resources, we need to provide 2 values for one user: one shown in the list of values in the preview,
        /// and other that will be sent to the FF process as a value
        /// eg. When using DN value for the UPN: we show DN, but sent a new filteres UPN value: CN=user1,DC=corp,DC=example -> user1@corp.example
        /// Example: UPN can be shown to user as DN of the user, but should force using the new UPN format
        /// </summary>
        /// <param name="sCn"></param>
        /// <param name="sFilter"></param>
        /// <param name="sAttrib"></param>
        /// <param name="displayValueType"></param>
        /// <param name="sentValueType"></param>
        /// <returns></returns>
        public async Task<List<Tuple<string, string>>> PreviewADValuesWithDisplay(string sCn, string sFilter, string sAttrib, string displayValueType, string sentValueType)
            {
            // A null or empty path returns an empty list before any domain lookup.
            if (string.IsNullOrEmpty(sCn))
                {
                return new List<Tuple<string, string>>();
                }
            if (string.IsNullOrEmpty(sAttrib))
                {
                sAttrib = "name";
                }
            List<Tuple<string, string>> lstRes = new List<Tuple<string, string>>();
            List<AdDomainDto> abm = await GetADDomains();
            AdDomainDto currentAD = null;
            foreach (AdDomainDto d in abm)
                {
                if (sCn.ToLower().Contains("dc=" + d.FQDN.ToLower()))
                    currentAD = d;
                }
            if (currentAD == null)
                {
                foreach (AdDomainDto d in abm)
                    {
                    if (sCn.ToLower().Contains(d.FQDN.ToLower()))
                        currentAD = d;
                    }
                }
            // No exception handler surrounds this part, so a missing domain or a bad path here
            // reaches the caller without being logged.
            if (currentAD == null)
                currentAD = abm.First();

            if (!string.IsNullOrWhiteSpace(currentAD.SiteName))
                {
                //When new Domain was added, we set Ldap with Site name.
                //Sample LDAP://dc01.corp.example/DC=corp,DC=example   we can fix it to come from the site name
                //We present all DN in the UI, so from selected DN parent, we extract DC part to use it on the selected Ldap, maybe it is different
                //Sample: LDAP://DC01.corp.example/OU=E-Forms,OU=Flowster,DC=corp,DC=example  
                //fix it with LDAP://site.corp.example:2020/DC=corp, DC=example
                string sCnDCpart = ExtractDCPart(sCn);
                string sDC_part = ExtractDCPart(currentAD.LDAP);
                sCn = sCn.Replace(sCnDCpart, sDC_part);
                }
            try
                {
                DirectoryEntry entry;
                var pass = currentAD.Password;
                try
                    {
                    // If decryption fails, the stored value is used as the password as it is.
                    pass = RALVIDOR.Helpers.Cryptography.Decrypt.WithAES(currentAD.Password,Globals.GetString(Globals.lsb));
                    }
                catch
                    {

                    }
                entry = _ldapConnectionService.GetDirectoryEntry(sCn, currentAD.Username, pass).Result; 
                DirectorySearcher mySearcher;
                if (string.IsNullOrEmpty(sFilter))
                    {
                    mySearcher = new DirectorySearcher(entry);
                    }
                else
                    {
                    mySearcher = new DirectorySearcher(entry, sFilter);
                    }
                // Only the two named attributes are requested. A blank type is not requested at
                // all.
                if (!string.IsNullOrWhiteSpace(displayValueType))
                    {
                    mySearcher.PropertiesToLoad.Add(displayValueType);
                    }
                if (!string.IsNullOrWhiteSpace(sentValueType))
                    {
                    mySearcher.PropertiesToLoad.Add(sentValueType);
                    }
                foreach (SearchResult sResult in mySearcher.FindAll())
                    {
                    // A result is kept only when it carries both attributes. A null type is
                    // checked as an empty property name, and only the first value of each
                    // attribute is used.
                    if (sResult.Properties.Contains(displayValueType ?? ""))
                        {
                        if (sResult.Properties.Contains(sentValueType ?? ""))
                            {
                            lstRes.Add(Tuple.Create(sResult.Properties[displayValueType][0].ToString(), sResult.Properties[sentValueType][0].ToString()));
                            }
                        }
                    }
                }
            catch(Exception ex)
                {
                await _loggingService.LogException("Administration error: PreviewADValues: ", ex);
                // The error text takes the display slot and the sent slot is left empty, so the
                // error appears as a row the user can see.
                lstRes.Add(Tuple.Create("Error evaluating AD request. Exception - " + ex.Message, ""));
                }
            // Rows are sorted by their display value.
            return lstRes.OrderBy(x => x.Item1).ToList();
            }
        /// <summary>
        /// Works like PreviewADValuesWithDisplay, but each row carries a third item, "group" or
        /// "user", taken from the entry's schema class.
        /// </summary>
        public async Task<List<Tuple<string, string, string>>> PreviewADValuesWithDisplayWithType(string sCn, string sFilter, string sAttrib, string displayValueType, string sentValueType)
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
            List<AdDomainDto> abm = await GetADDomains();
            AdDomainDto currentAD = null;
            foreach (AdDomainDto d in abm)
                {
                if (sCn.ToLower().Contains("dc=" + d.FQDN.ToLower()))
                    currentAD = d;
                }
            if (currentAD == null)
                {
                foreach (AdDomainDto d in abm)
                    {
                    if (sCn.ToLower().Contains(d.FQDN.ToLower()))
                        currentAD = d;
                    }
                }
            // Falls back to the first domain. This is outside the try, so an empty domain list
            // throws to the caller without being logged.
            if (currentAD == null)
                currentAD = abm.First();

            if (!string.IsNullOrWhiteSpace(currentAD.SiteName))
                {
                //When new Domain was added, we set Ldap with Site name.
                //Sample LDAP://dc01.corp.example/DC=corp,DC=example   we can fix it to come from the site name
                //We present all DN in the UI, so from selected DN parent, we extract DC part to use it on the selected Ldap, maybe it is different
                //Sample: LDAP://DC01.corp.example/OU=E-Forms,OU=Flowster,DC=corp,DC=example  
                //fix it with LDAP://site.corp.example:2020/DC=corp, DC=example
                string sCnDCpart = ExtractDCPart(sCn);
                string sDC_part = ExtractDCPart(currentAD.LDAP);
                sCn = sCn.Replace(sCnDCpart, sDC_part);
                }
            try
                {
                DirectoryEntry entry;
                var pass= currentAD.Password;
                try
                    {
                    pass = RALVIDOR.Helpers.Cryptography.Decrypt.WithAES(currentAD.Password,Globals.GetString(Globals.lsb));
                    }
                catch
                    {

                    }

                entry = _ldapConnectionService.GetDirectoryEntry(sCn, currentAD.Username, pass).Result; 
                DirectorySearcher mySearcher;
                if (string.IsNullOrEmpty(sFilter))
                    {
                    mySearcher = new DirectorySearcher(entry);
                    }
                else
                    {
                    mySearcher = new DirectorySearcher(entry, sFilter);
                    }
                if (!string.IsNullOrWhiteSpace(displayValueType))
                    {
                    mySearcher.PropertiesToLoad.Add(displayValueType);
                    }
                if (!string.IsNullOrWhiteSpace(sentValueType))
                    {
                    mySearcher.PropertiesToLoad.Add(sentValueType);
                    }
                // groupType is added to the loaded properties. The label below comes from the
                // schema class, not from this attribute.
                mySearcher.PropertiesToLoad.Add("groupType");
                foreach (SearchResult sResult in mySearcher.FindAll())
                    {
                    if (sResult.Properties.Contains(displayValueType ?? ""))
                        {
                        if (sResult.Properties.Contains(sentValueType ?? ""))
                            {
                            // Binds to each found entry to read its SchemaClassName. Any class
                            // name that contains "group" is labelled "group", and every other
                            // class, such as computer or contact, is labelled "user".
                            if(sResult.GetDirectoryEntry().SchemaClassName.ToLower().Contains("group"))
                                lstRes.Add(Tuple.Create(sResult.Properties[displayValueType][0].ToString(), sResult.Properties[sentValueType][0].ToString(), "group"));
                            else
                                lstRes.Add(Tuple.Create(sResult.Properties[displayValueType][0].ToString(), sResult.Properties[sentValueType][0].ToString(), "user"));
                            }
                        }
                    }
                }
            catch (Exception ex)
                {
                await _loggingService.LogException("Administration error: PreviewADValues: ", ex);
                // Error rows carry the message in the first slot and empty strings in the other
                // two.
                lstRes.Add(Tuple.Create("Error evaluating AD request. Exception - " + ex.Message, "", ""));
                }
            // Rows are sorted by display value, with groups and users mixed together.
            return lstRes.OrderBy(x => x.Item1).ToList();
            }
        }
    }
