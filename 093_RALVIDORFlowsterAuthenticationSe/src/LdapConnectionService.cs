/*
 * Builds directory-service connection objects from each tenant's stored directory domain settings.
 * The constructor reads every tenant from the master context, opens that tenant's database and
 * loads its domain rows. It decrypts the passwords of non-machine domains and caches the combined
 * list. GetCurrentLdapProvider matches a path and username against that cache. GetDirectoryEntry
 * and GetPrincipalContext then use the matched domain to choose SSL flags, search scope and
 * credentials. Helpers create rootDSE and configuration entries and close entries, and Dispose
 * releases the injected tenant context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using RALVIDOR.Flowster.AuthenticationService.Interfaces;
using RALVIDOR.Flowster.DAL.TenantLibrary.Contexts;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Setting;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.EntityFrameworkCore;
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.AuthenticationService
{
    public class LdapConnectionService : ILdapConnectionService
    {
     
            private FlowsterMasterContext  _flowsterMasterContext;
            private ILoggingService _loggingService;

            private FlowsterContext _flowsterContext;

            /// <summary>
            /// Filled once in the constructor with machine domains included (getLocal is true) and
            /// never reloaded, so domain rows changed later are not seen by this instance.
            /// </summary>
            private List<AdDomainDto> domains;



        public LdapConnectionService( FlowsterMasterContext flowsterMasterContext, ILoggingService loggingService, DAL.DtoLibrary.Contexts.FlowsterContext flowsterContext)
        {
             _flowsterMasterContext = flowsterMasterContext;
            _loggingService = loggingService;
            _flowsterContext = flowsterContext;
            // Blocks on the async load. A failure in one tenant is logged and that tenant is
            // skipped, but a failure reading the tenant list propagates and the constructor
            // throws.
            domains = GetADDomains(true).Result;
        }

        #region Ldap
        public AdDomainDto GetCurrentLdapProvider(string ldap, string username)
            {
                try
                {
                    // A null path yields null before any lookup, so callers get the same result as
                    // for "no matching domain".
                    if (ldap == null) return null;
                    return domains.FirstOrDefault(x => ldap.ToLower().Contains(x.LDAP.ToLower()) && x.Username.ToLower().Equals(username.ToLower()));

                }
                catch (Exception ex)
                {
                    _loggingService.LogException("LdapConnectionService()", ex);
                    return null;
                }

        }

            public async Task<DirectoryEntry> GetDirectoryEntry(string path, string username = "", string password = "", AuthenticationTypes authType = AuthenticationTypes.None)
            {
                // Placeholder only. Every path below either replaces it or returns null or the
                // rethrown exception.
                DirectoryEntry de = new DirectoryEntry();


                try
                {
                    AdDomainDto currentLdapProvider = GetCurrentLdapProvider(path, username);
                    // No matching cached domain means no entry, so callers must check for null.
                    if (currentLdapProvider == null) return null;
                    if (currentLdapProvider.UseSSL)
                    {
                        if (currentLdapProvider.SearchScope != "" && currentLdapProvider.SearchScope != null)
                        {
                            if (path.ToLower().Contains(currentLdapProvider.SearchScope.ToLower()))
                            {
                                // For SSL domains the entry is created with the Secure and
                                // SecureSocketsLayer flags together.
                                de = new System.DirectoryServices.DirectoryEntry(path, username, password, AuthenticationTypes.Secure | AuthenticationTypes.SecureSocketsLayer);

                            }
                            else
                            {
                                de = new System.DirectoryServices.DirectoryEntry(path + "/" + currentLdapProvider.SearchScope, username, password, AuthenticationTypes.Secure | AuthenticationTypes.SecureSocketsLayer);
                            }
                            return de;
                        }
                        de = new System.DirectoryServices.DirectoryEntry(path, username, password, AuthenticationTypes.Secure | AuthenticationTypes.SecureSocketsLayer);
                    }
                    else
                    {
                        // Same scope rule as the SSL branch, but uses the constructor that takes
                        // only path and credentials.
                        if (currentLdapProvider.SearchScope != "" && currentLdapProvider.SearchScope != null)
                        {
                            if (path.ToLower().Contains(currentLdapProvider.SearchScope.ToLower()))
                            {
                                de = new System.DirectoryServices.DirectoryEntry(path, username, password);
                            }
                            else
                            {
                                de = new System.DirectoryServices.DirectoryEntry(path + "/" + currentLdapProvider.SearchScope, username, password);
                            }
                            return de;
                        }
                        de = new System.DirectoryServices.DirectoryEntry(path, username, password);

                    }
                    return de;
                }
                catch (Exception ex)
                {

                    // Logged first and then rethrown, so the caller still sees the failure.
                    await _loggingService.LogException("LdapConnectionService()", ex);
                    throw ex;
                }
            }

        public async Task<PrincipalContext> GetPrincipalContext(string DomainName, System.DirectoryServices.AccountManagement.ContextOptions options =
                ContextOptions.Negotiate |
                                             ContextOptions.SecureSocketLayer, string username = "", string password = "")
        {    var currentLdapProvider = GetCurrentLdapProvider(DomainName, username);
             var edomainname = currentLdapProvider.LDAP.ToLower().Replace("ldap://", "");
             if (currentLdapProvider.UseSSL)
             {
                    if (currentLdapProvider.SearchScope != null && currentLdapProvider.SearchScope != string.Empty)
                    {
                        // Port derivation example: "dc1:636/x" splits on ':' to give "636/x", and
                        // cutting at the '/' at index 3 leaves "636". Without a colon it stays
                        // "636".
                        var Port = "636";
                        if (currentLdapProvider.UseSSL && edomainname.Contains(':'))
                        {
                            Port = edomainname.Split(':').Last();
                            if (Port.Contains('/'))
                            {
                                var Index = Port.IndexOf("/");
                                if (Index > 0) Port = Port.Substring(0, Index);
                            }
                        }
                        // The stored domain's own username and password are passed here. The
                        // method's username parameter only selects which cached domain is used.
                        return new PrincipalContext(ContextType.Domain, edomainname, currentLdapProvider.SearchScope, options, currentLdapProvider.Username, currentLdapProvider.Password);
                    }
                    else
                    {
                        var Port = "636";
                        if (currentLdapProvider.UseSSL && edomainname.Contains(':'))
                        {
                            Port = edomainname.Split(':').Last();
                            if (Port.Contains('/'))
                            {
                                var Index = Port.IndexOf("/");
                                if (Index > 0)
                                    Port = Port.Substring(0, Index);
                            }
                        }
                        // With no search scope, the container argument is null, so the context
                        // binds at the domain's default location.
                        return new PrincipalContext(ContextType.Domain, edomainname, null, options, currentLdapProvider.Username, currentLdapProvider.Password);
                    }
             }
             else
             {
                // Non-SSL domains use constructors without ContextOptions, so the options argument
                // only takes effect for SSL domains.
                if (currentLdapProvider.SearchScope != null && currentLdapProvider.SearchScope != string.Empty)
                {
                    return new PrincipalContext(ContextType.Domain, edomainname, currentLdapProvider.SearchScope, currentLdapProvider.Username, currentLdapProvider.Password);
                }
                else
                {
                    return new PrincipalContext(ContextType.Domain, edomainname, currentLdapProvider.Username, currentLdapProvider.Password);
                }
             }
        }

        /// <summary>
        /// Exceptions from Close or Dispose are caught and logged. Because the method is async
        /// void, callers cannot await it or observe when the logging finishes.
        /// </summary>
        public async void DisposeDirectoryEntry(DirectoryEntry entry)
            {
            try
            {
                entry.Close();
                entry.Dispose();
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("DisposeDirectoryEntry", ex);
            }
        }
        #endregion
        #region Custom LDAP methods
        /// <summary>
        /// Gets the active directory domains.
        /// </summary>
        public async Task<List<AdDomainDto>> GetADDomains(bool getLocal)
        {
            try
            {
                // The whole tenant table is loaded first, then each tenant is resolved to its
                // database through the mapping table.
                var Tenants =  _flowsterMasterContext.Tenant.ToList();
                var result = new List<AdDomainDto>();
                foreach (var tenant in Tenants)
                {
                    // Per-tenant try: an error for one tenant, such as a missing mapping or an
                    // unreachable database, is logged and the loop moves on to the next tenant.
                    try
                    {
                        var mapping = _flowsterMasterContext.MappingTenantDatabase.FirstOrDefault(m => m.IdTenant == tenant.Id);
                        var database = _flowsterMasterContext.Database.FirstOrDefault(d => d.Id == mapping.IdDatabase);
                        if (database != null)
                        {
                            // This local shadows the injected field, so the field that Dispose
                            // releases is not affected.
                            var _flowsterContext = new FlowsterContext(database);
                            List<AdDomains> adDomains;
                            // getLocal true loads every row. False keeps only rows whose
                            // IsMachineDomain is not true, which includes null.
                            if (getLocal)
                            {
                                adDomains = await _flowsterContext.AdDomains.ToListAsync();
                            }
                            else
                            {
                                adDomains = await _flowsterContext.AdDomains.Where(p => p.IsMachineDomain != true).ToListAsync();
                            }
                            foreach (var item in adDomains)
                            {
                                var adDomainDto = new AdDomainDto(item, false);
                                // Machine domains keep the stored password unchanged. All others
                                // are decrypted with AES using the key that Globals returns.
                                if (adDomainDto.IsMachineDomain != true)
                                {
                                    adDomainDto.Password = Decrypt.WithAES(adDomainDto.Password, Globals.GetString(Globals.lsb));
                                }
                                result.Add(adDomainDto);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        await _loggingService.LogException("GetADDomains inner()", ex);
                    }
                }
                // Order is tenant order, then row order within each tenant. This order decides
                // which domain GetCurrentLdapProvider picks when several match.
                return result;
            }
            catch (Exception ex)
            {

                await _loggingService.LogException("GetADDomains()", ex);
                // Failures outside the per-tenant loop, such as reading the tenant list, are
                // rethrown after logging.
                throw ex;
            }


        }
        #endregion

        #region Helper methods
        public async Task<DirectoryEntry> GetDirectoryEntryRootDSE(string name, string username, string password)
        {
            try
            {
                var entity = new DirectoryEntry("LDAP://" + name + "/rootDSE", username, password);

                return entity;

            }
            catch (Exception ex)

            {
                await _loggingService.LogException(" LdapConnectionService: GetDirectoryEntryRootDSE( String name,string username, string password)", ex);
                throw ex;
            }
        }

        public async Task<DirectoryEntry> GetConfigSearchRoot(string config)
        {
            try
            {
                var entity = new DirectoryEntry("LDAP://" + config);

                return entity;

            }
            catch (Exception ex)
            {
                await _loggingService.LogException(" LdapConnectionService: GetConfigSearchRoot( string config)", ex);
                throw ex;
            }
        }

        public void Dispose()
        {
            // Releases only the tenant context supplied to the constructor. The master context is
            // left to its owner.
            _flowsterContext.Dispose();
        }
        #endregion
    }
}
