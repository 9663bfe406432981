/*
 * Reads and writes application settings and resolves account details for users. LicenseBody,
 * INSTALLPATH and InstallDate are read from and written to the master context, and InstallDate is
 * stored AES-encrypted with the Globals.lsb key. Other settings go to the AppSetting table of the
 * injected FlowsterContext, keyed by the enum name, and LDAP values come from AdDomains.
 * GetAdditionalAccountInfo returns the account name unchanged for non-directory accounts, and
 * otherwise runs a directory search using the AdDomains row from GetLDAPValue. Errors are logged
 * through ILoggingService with one shared LoggingDetails. The setting methods return false or an
 * empty string on error, while GetAdditionalAccountInfo rethrows.
 */
using RALVIDOR.Base;
using RALVIDOR.Exceptions;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.TenantLibrary.Contexts;
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;
using RALVIDOR.Flowster.PlatformHealth.LoggingService.Services.Interfaces;
using RALVIDOR.Helpers.Cryptography;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Threading.Tasks;
using Tenant = RALVIDOR.Flowster.DAL.TenantLibrary.Database.Tenant;
using AppSetting = RALVIDOR.Flowster.DAL.DtoLibrary.Database.AppSetting;

namespace PlatformHealth.LoggingService.Classes
{
    public class SettingManagement
    {
        private FlowsterContext _flowsterContext;
        /// <summary>
        /// Master context that holds tenants, the tenant-to-database mappings and the three
        /// install-level settings.
        /// </summary>
        private FlowsterMasterContext _flowsterMaster;
        private Database _database;
        private ILoggingService _loggingService;

        public bool IsDebugModeActive { get; internal set; }
        public static List<string> ConnectionMethods { get; private set; }

        /// <summary>
        /// GetCallingAssembly runs during construction, so this is the name of the assembly that
        /// created the instance.
        /// </summary>
        private readonly string _currentAppHash = Assembly.GetCallingAssembly().GetName().Name;
        /// <summary>
        /// Built once from the local IP and the "platformlogs" name, and reused for every error
        /// this class logs.
        /// </summary>
        private LoggingDetails log = new LoggingDetails(RALVIDOR.Products.Network.GetLocalIp(), "platformlogs");

        public SettingManagement(FlowsterContext flowsterContext, Database database, FlowsterMasterContext flowsterMaster, ILoggingService loggingService)
        {
            _flowsterContext = flowsterContext;
            _database = database;
            _flowsterMaster = flowsterMaster;
            _loggingService = loggingService;
        }

        /// <summary>
        /// Returns true once a save succeeds. Any exception is logged and turns into false, so
        /// callers never see it thrown.
        /// </summary>
        internal bool SetSettingValue(SETTING settingName, string settingValue, int tenantId)
        {
            try
            {
                // The install-level names are matched in lowercase in the master context. If no
                // such row exists, the code does not return and goes on to write the value into
                // the AppSetting table below.
                if (settingName == SETTING.LicenseBody)
                {
                    var currentSetting = _flowsterMaster.AppSetting.FirstOrDefault(a => a.Name.ToLower() == "licensebody");
                    if (currentSetting != null)
                    {
                        currentSetting.Value = settingValue;
                        _flowsterMaster.SaveChanges();
                        return true;
                    }
                }

                if (settingName == SETTING.INSTALLPATH)
                {
                    var currentSetting = _flowsterMaster.AppSetting.FirstOrDefault(a => a.Name.ToLower() == "installpath");
                    if (currentSetting != null)
                    {
                        currentSetting.Value = settingValue;
                        _flowsterMaster.SaveChanges();
                        return true;
                    }
                }

                if (settingName == SETTING.InstallDate)
                {
                    var currentSetting = _flowsterMaster.AppSetting.FirstOrDefault(a => a.Name.ToLower() == "installdate");
                    if (currentSetting != null)
                    {
                        // Only InstallDate is encrypted. GetSettingValue decrypts it with the same
                        // Globals.lsb key, so a change to the key or algorithm here must also be
                        // made there.
                        currentSetting.Value = Encrypt.WithAES(settingValue, Globals.GetString(Globals.lsb));
                        _flowsterMaster.SaveChanges();
                        return true;
                    }
                }

                // Every other setting is stored under the enum member's name, e.g. SETTING.LDAP
                // becomes the row "LDAP". An existing row is updated and a missing one is added,
                // so repeated calls never create duplicates.
                IQueryable<AppSetting> settings = _flowsterContext.AppSetting.Where(appSetting => appSetting.Name.Equals(settingName.ToString()));

                if (settings.Any())
                    settings.First().Value = settingValue;
                else
                    _flowsterContext.AppSetting.Add(new AppSetting { Name = settingName.ToString(), Value = settingValue });
                // One SaveChanges persists either the update or the insert.
                _flowsterContext.SaveChanges();
            }
            catch (Exception e)
            {
                _loggingService.LogLine(log, "platform health", LogTypeEnum.Error, System.Environment.UserName , "SetSettingValue" + e.Message, new SerializableException(e));
                return false;
            }

            return true;
        }
        /// <summary>
        /// Returns the stored value, or string.Empty when nothing is found or an exception is
        /// caught and logged.
        /// </summary>
        internal string GetSettingValue(SETTING settingName, string domain = "")
        {
            string result = string.Empty;
            try
            {
                // If the master row is missing, the method goes on to look up the tenant
                // AppSetting table under the enum name.
                if (settingName == SETTING.LicenseBody)
                {
                    var currentSetting = _flowsterMaster.AppSetting.FirstOrDefault(a => a.Name.ToLower() == "licensebody");
                    if (currentSetting != null)
                    {
                        return currentSetting.Value;
                    }
                }

                if (settingName == SETTING.INSTALLPATH)
                {
                    var currentSetting = _flowsterMaster.AppSetting.FirstOrDefault(a => a.Name.ToLower() == "installpath");
                    if (currentSetting != null)
                    {
                        return currentSetting.Value;
                    }
                }

                if (settingName == SETTING.InstallDate)
                {
                    var currentSetting = _flowsterMaster.AppSetting.FirstOrDefault(a => a.Name.ToLower() == "installdate");
                    if (currentSetting != null)
                    {
                        // Reverses the AES encryption applied in SetSettingValue, using the same
                        // Globals.lsb key.
                        return Decrypt.WithAES(currentSetting.Value, Globals.GetString(Globals.lsb));
                    }
                }

                // With no domain, the first AdDomains row is used. First throws on an empty table,
                // and the catch then yields string.Empty.
                if (settingName == SETTING.LDAP && domain == "")
                {
                    result = _flowsterContext.AdDomains.AsNoTracking().First().Ldap;
                    return result;
                }
                else if (settingName == SETTING.LDAP && domain != "")
                {
                    // The domain is matched case-insensitively. An unknown domain goes on to the
                    // AppSetting lookup under "LDAP".
                    AdDomains dom = _flowsterContext.AdDomains.AsNoTracking().Where(a => a.Name.ToLower() == domain.ToLower()).FirstOrDefault();
                    if(dom != null)
                    {
                        return dom.Ldap;
                    }
                }

                // Only Value is projected. Any and First each run their own query.
                var res = _flowsterContext.AppSetting.Where(appSetting => appSetting.Name.Equals(settingName.ToString())).Select(appSetting => appSetting.Value);

                if (res.Any())
                    result = res.First();
            }
            catch (Exception e)
            {
                _loggingService.LogLine(log, "platform health", LogTypeEnum.Error, System.Environment.UserName , "GetSettingValue" + e.Message, new SerializableException(e)
                );
            }
            return result;
        }
        /// <summary>
        /// Resolves one directory property (default "name") for an account. Several cases return
        /// the account name as given, and any exception is logged with all three parameters and
        /// then rethrown.
        /// </summary>
        public async Task<string> GetAdditionalAccountInfo(string propertyName, string sAmAccount, string domain)
        {
            try
            {
                // With no domain, a name containing '@', or one found as a custom user in any
                // tenant database, is returned unchanged.
                if (string.IsNullOrWhiteSpace(domain))
                {
                    if (sAmAccount.Contains("@"))
                    {
                        return sAmAccount;
                    }

                    var user1 = await FindCustomUser(sAmAccount);
                    if (user1 != null)
                    {
                        return sAmAccount;
                    }
                }

                // For the azure, custom, google and openid providers no directory query is made,
                // and the name is returned as passed.
                if (domain.ToLower() == "azure")
                {
                    return sAmAccount;
                }
                
                if (domain.ToLower() == "custom")
                {
                    return sAmAccount;
                }

                if (domain.ToLower() == "google" || domain.ToLower() == "openid")
                {
                    return sAmAccount;
                }

                // External users are answered from their GroupChild row: DisplayName when
                // "displayName" is requested, otherwise Identifier.
                GroupChild dbUser = await _flowsterContext.GroupChild.FirstOrDefaultAsync(x => x.Identifier.ToLower() == sAmAccount.ToLower());
                if (dbUser != null && dbUser.IsExternalUser == true)
                {
                    if (propertyName == "displayName")
                        return dbUser.DisplayName;
                    else
                        return dbUser.Identifier;
                }


                // GetLDAPValue returns null for an unknown domain or a failed lookup, and this
                // method then returns null too.
                AdDomains currentLDAP = await GetLDAPValue(domain);
                if (currentLDAP == null) return null;
                // The stored bind password is AES-decrypted with the Globals.lsb key. The row was
                // loaded AsNoTracking, so the context does not track this change.
                currentLDAP.Password = string.IsNullOrEmpty(currentLDAP.Password) ? "" : Decrypt.WithAES(currentLDAP.Password, Globals.GetString(Globals.lsb));

                // Machine-domain accounts are returned unchanged, without a directory search.
                if (currentLDAP.IsMachineDomain == true) return sAmAccount;

                // When SSL is configured, the bind uses Secure plus SecureSocketsLayer
                // authentication. Otherwise the block after this one binds with the default
                // authentication.
                if (currentLDAP.UseSsl == true)
                {

                    using (DirectoryEntry entry = new DirectoryEntry(currentLDAP.Ldap,
                                        currentLDAP.Username,
                                        currentLDAP.Password, AuthenticationTypes.Secure | AuthenticationTypes.SecureSocketsLayer))
                    {
                        using (DirectorySearcher mySearcher = new DirectorySearcher(entry))
                        {
                            // The account name is escaped before it goes into the filter, e.g.
                            // "a*b" gives "(&(ObjectCategory=user)(sAmAccountName=a\2ab))".
                            mySearcher.Filter = "(&(ObjectCategory=user)(sAmAccountName=" + EscapeLdapFilterValue(sAmAccount) + "))";
                            // Only the requested attribute is loaded, with "name" used when none
                            // is given. The same choice decides which property is read back below.
                            if (!string.IsNullOrEmpty(propertyName))
                            {
                                mySearcher.PropertiesToLoad.Add(propertyName);
                            }
                            else
                            {
                                mySearcher.PropertiesToLoad.Add("name");
                            }
                            // FindOne returns only the first matching entry.
                            var result = mySearcher.FindOne();
                            string property = "";
                            if (!string.IsNullOrEmpty(propertyName))
                            {
                                property = result.GetDirectoryEntry().Properties[propertyName].Value.ToString();
                            }
                            else
                            {
                                property = result.GetDirectoryEntry().Properties["name"].Value.ToString();
                            }

                            return property;
                        }
                    }
                }

                // Same search as the SSL branch, but binding without explicit authentication
                // flags.
                using (DirectoryEntry entry = new DirectoryEntry(currentLDAP.Ldap, 
                                    currentLDAP.Username, 
                                    currentLDAP.Password))
                {
                    using (DirectorySearcher mySearcher = new DirectorySearcher(entry))
                    {
                        mySearcher.Filter = "(&(ObjectCategory=user)(sAmAccountName=" + EscapeLdapFilterValue(sAmAccount) + "))";
                        if (!string.IsNullOrEmpty(propertyName))
                  	    {
                            mySearcher.PropertiesToLoad.Add(propertyName);
                      	}
               	        else
               	        {
                            mySearcher.PropertiesToLoad.Add("name");
               	        }
               	        var result = mySearcher.FindOne();
               	        string property = "";
               	        if (!string.IsNullOrEmpty(propertyName))
                  	    {
                            property = result.GetDirectoryEntry().Properties[propertyName].Value.ToString();
                      	}
               	        else
               	        {
                            property = result.GetDirectoryEntry().Properties["name"].Value.ToString();
               	        }

                        return property;
                    }
                }
            }
            catch (Exception e)
            {
                     // The message records propertyName, sAmAccount and domain so that a failed
                     // lookup can be reproduced from the log.
                     await _loggingService.LogLine(log, "platform health", LogTypeEnum.Error, System.Environment.UserName , " GetAdditionalAccountInfo Parameters propertyName: " +  propertyName + " | sAmAccount: " +  sAmAccount + " | domain: " +  domain + " | Errormessage: " + e.Message, new SerializableException(e)
                    );
                throw e;
            }
        }

        /// <summary>
        /// Escapes backslash, '*', '(', ')' and NUL as a backslash plus two hex digits, e.g.
        /// "(admin)" becomes "\28admin\29". Null or empty input is returned as is.
        /// </summary>
        private static string EscapeLdapFilterValue(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;

            var builder = new System.Text.StringBuilder();
            foreach (char c in value)
            {
                switch (c)
                {
                    case '\\': builder.Append("\\5c"); break;
                    case '*': builder.Append("\\2a"); break;
                    case '(': builder.Append("\\28"); break;
                    case ')': builder.Append("\\29"); break;
                    case '\0': builder.Append("\\00"); break;
                    default: builder.Append(c); break;
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Searches the tenant databases in the order the master context returns them. It returns
        /// the first match where the logon name is both a GroupChild identifier and a CustomUser
        /// logon name, compared case-insensitively, and returns null when none matches or on error.
        /// </summary>
        public async Task<Tuple<GroupChild, CustomUser>> FindCustomUser(string logonName)
        {
            try
            {
                var tenants = _flowsterMaster.Tenant.ToList();
                foreach (Tenant tenant in tenants)
                {
                    var mapping = _flowsterMaster.MappingTenantDatabase.FirstOrDefault(m => m.IdTenant == tenant.Id);
                    // The tenant's database row is reached through its tenant-to-database mapping.
                    // Tenants without a database are skipped.
                    var database = _flowsterMaster.Database.FirstOrDefault(d => d.Id == mapping.IdDatabase);
                    if (database != null)
                    {
                        // A separate context is created for each tenant database.
                        var ctx = new FlowsterContext(database);
                        var found = await ctx.GroupChild.FirstOrDefaultAsync(u => u.Identifier.ToLower() == logonName.ToLower());

                        if (found != null)
                        {
                            var user = await ctx.CustomUser.FirstOrDefaultAsync(x => x.LogonName.ToLower() == logonName.ToLower());

                            if (user != null)
                            {
                                // The password is decrypted only on the returned object. No
                                // SaveChanges follows, so the stored value stays encrypted.
                                user.Password = Decrypt.WithAES(user.Password, Globals.GetString(Globals.lsb));
                                return Tuple.Create(found, user);
                            }
                        }
                    }
                }
                return null;
            }
            catch (Exception e)
            {
                    await _loggingService.LogLine(log, "platform health", LogTypeEnum.Error, System.Environment.UserName , "FindCustomUser" + e.Message, new SerializableException(e)
                    );
                return null;
            }
        }
        /// <summary>
        /// An empty domain picks the first AdDomains row, and any other value matches Name
        /// case-insensitively. The method returns null when nothing matches or after logging an
        /// error.
        /// </summary>
        internal async Task<AdDomains> GetLDAPValue(string domain)
        {
            try
            {
                if (domain == "")
                {
                    var setting = await _flowsterContext.AdDomains.AsNoTracking().FirstOrDefaultAsync();
                    if (setting != null)
                        return setting;
                }
                else
                {
                    var res = await _flowsterContext.AdDomains.AsNoTracking().Where(a => a.Name.ToLower() == domain.ToLower()).FirstOrDefaultAsync();
                    if (res != null)
                        return res;
                }
            }
            catch (Exception e)
            {
                await _loggingService.LogLine(log, "platform health", LogTypeEnum.Error, System.Environment.UserName, "GetLDAPValue" + e.Message, new SerializableException(e)
                );
                return null;
            }
            return null;
        }
    }
}
