/*
 * Seeds and reconciles reference rows in tenant databases during installation: app settings,
 * custom control types, data source types, AD domains, auth providers and a Snippets category.
 * Four of the methods follow the same path: if the main database's MappingTenantDatabase table is
 * empty, they derive a connection string for the one tenant database named by the caller and
 * insert the whole seed list; otherwise they visit every mapped tenant and match the seed list
 * against the rows already there. Every method wraps the shared _mainContext in a using block, so
 * it is disposed at the end of each method. Each method also reuses one
 * InstallerFlowsterTenantContext, retargeted by assigning connectionString before each using
 * block. Tenant_Data_AuthProviders builds its rows from stored AdDomains, such as those written by
 * Tenant_Data_AdDomains.
 */
#region
using ELVONEX.Logging;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;
using AppSetting = RALVIDOR.Flowster.DAL.DtoLibrary.Database.AppSetting;
using RALVIDOR.Helpers.Cryptography;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
#endregion

namespace ELVONEX.DataAccess
{
    internal partial class FlowsterDataConnection
    {
        /// <summary>
        /// Writes four fixed settings (LDAP address, debug flag off, an empty webservice host, and
        /// the required active vote count) into each tenant's AppSetting table, and marks any
        /// setting whose name starts with "msi_" in any letter case for deletion.
        /// </summary>
        internal async Task Tenant_Data_AppSettings(string tenantDatabaseName, string ldapAddress, string votesForActive)
        {
            // Builds a "DeclaringType.MethodName" label for the Logger; the same three lines open
            // every method here.
            MethodBase method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            var logger = new Logger(fullMethodName);

            // One context instance serves every tenant in the loop below; only its
            // connectionString changes between tenants.
            var tenantContext = new InstallerFlowsterTenantContext();

            // Holds the existing row found by the name match in the reconcile loop.
            AppSetting updatedAppSettingEntry = new AppSetting();
            var newAppSettingsEntries = new List<AppSetting>
            {
                new AppSetting
                {
                    Name = "LDAP",
                    Value = ldapAddress
                },
                new AppSetting
                {
                    Name = "PlatformDebugMode",
                    Value = "false"
                },
                new AppSetting
                {
                    Name = "ShowWebserviceHost",
                    Value = String.Empty
                },
                new AppSetting
                {
                    Name = "RequiredActiveVotesCount",
                    Value = votesForActive
                }
            };

            // The using block disposes _mainContext when the method finishes, so the whole method
            // runs on one main-database context.
            using (_mainContext)
            {
                // An empty mapping table selects the single-tenant path. For example, with zero
                // mappings and tenantDatabaseName "TenantA", only the database named TenantA on
                // the main server is seeded.
                if (_mainContext.MappingTenantDatabase.Count() == 0)
                {
                    // Derives the tenant connection string from the main one by swapping in
                    // tenantDatabaseName, so the tenant is reached with the main database's server
                    // and credentials.
                    string tenantConnectionString = DataAccessUtils.SetTenantConnectionStringBasedOnMainConnectionString(_mainConnectionString, tenantDatabaseName);

                    tenantContext.connectionString = tenantConnectionString;
                    using (tenantContext)
                    {
                        // On this path the rows are inserted without any lookup, so the path
                        // expects a tenant table that does not yet hold these names.
                        await tenantContext.AppSetting.AddRangeAsync(newAppSettingsEntries);
                        await tenantContext.SaveChangesAsync();
                    }
                }
                else
                {
                    // Include loads each mapping's Database row in the same query, so the server,
                    // instance, database name and login fields are available without a separate
                    // load.
                    foreach (var databaseEntry in _mainContext.MappingTenantDatabase.Include(x => x.Database)) //Tenant database iteration
                    {
                        // Each mapped tenant has its own server, instance, database and SQL login.
                        // The password is kept encrypted in the main database; ComposeConnectionString
                        // decrypts it with AES using the key from ProtStrings.
                        string tenantConnectionString = DataAccessUtils.ComposeConnectionString(databaseEntry.Database.ServerName, databaseEntry.Database.SqlInstance,
                                                                                                databaseEntry.Database.DbName, databaseEntry.Database.SQLAuthUser,
                                                                                                databaseEntry.Database.SqlAuthPassword);

                        // The connection string has to be set before the using block opens the
                        // context, because the context connects to the tenant named here.
                        tenantContext.connectionString = tenantConnectionString;

                        using (tenantContext)
                        {
                            // Runs once per existing AppSetting row. If the table is empty the
                            // body never runs, so on this path nothing is added or removed for
                            // that tenant.
                            foreach (AppSetting appSettingsEntry in tenantContext.AppSetting)  //AppSettings iterating!
                            {
                                // Marks every row whose lowercased name starts with "msi_" (for
                                // example "MSI_Path" or "msi_x") for deletion. The rows are only
                                // deleted at the SaveChangesAsync after the loop.
                                tenantContext.RemoveRange(tenantContext.AppSetting.Where(x => x.Name.ToLower().StartsWith("msi_")));

                                bool appSettingsEntryExists = false;

                                // Compares the current stored row against each seed entry in list
                                // order.
                                foreach (AppSetting newAppSettingEntry in newAppSettingsEntries)
                                {
                                    // The names are compared after ToLower, so a stored "ldap"
                                    // matches the seed "LDAP". A match records the stored row and
                                    // stops scanning the seed list.
                                    if (appSettingsEntry.Name.ToLower() == newAppSettingEntry.Name.ToLower())
                                    {
                                        appSettingsEntryExists = true;
                                        updatedAppSettingEntry = appSettingsEntry;
                                        break;
                                    }

                                    // A seed entry reached before any match is queued for insert
                                    // with AddAsync. For example, if the stored row is
                                    // "PlatformDebugMode", the earlier "LDAP" entry is queued and
                                    // the scan stops at the match.
                                    if (!appSettingsEntryExists)
                                    {
                                        await tenantContext.AppSetting.AddAsync(newAppSettingEntry);
                                    }
                                    else
                                    {
                                        updatedAppSettingEntry.Value = newAppSettingEntry.Value;
                                    }
                                }
                            }
                            // One save per tenant commits the queued inserts, value changes and
                            // "msi_" deletions in a single call.
                            await tenantContext.SaveChangesAsync();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes 16 control types with fixed Ids 1 to 16 into each tenant's CustomControlType
        /// table, matched by Id rather than by name.
        /// </summary>
        internal async Task Tenant_Data_CustomControlType(string tenantDatabaseName)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            var logger = new Logger(fullMethodName);

            var tenantContext = new InstallerFlowsterTenantContext();

            // The Ids are set explicitly, and on the reconcile path they are the key used to find
            // existing rows. Changing an Id here turns an existing row into a new insert.
            var newCustomControlTypeEntries = new List<CustomControlType>
            {
                new CustomControlType
                {
                    Id = 1,
                    Name = "TextBox"
                },
                new CustomControlType
                {
                    Id = 2,
                    Name = "ComboBox"
                },
                new CustomControlType
                {
                    Id = 3,
                    Name = "ADPicker"
                },
                new CustomControlType
                {
                    Id = 4,
                    Name = "VMPicker"
                },
                new CustomControlType
                {
                    Id = 5,
                    Name = "DatePicker"
                },
                new CustomControlType
                {
                    Id = 6,
                    Name = "FileBrowser"
                },
                new CustomControlType
                {
                    Id = 7,
                    Name = "LoggedUser"
                },
                new CustomControlType
                {
                    Id = 8,
                    Name = "PasswordBox"
                },
                new CustomControlType
                {
                    Id = 9,
                    Name = "CloudParameter"
                },
                new CustomControlType
                {
                    Id = 10,
                    Name = "CheckBox"
                },
                new CustomControlType
                {
                    Id = 11,
                    Name = "VMwareHostPicker"
                },
                new CustomControlType
                {
                    Id = 12,
                    Name = "ADUsersSelector"
                },
                new CustomControlType
                {
                    Id = 13,
                    Name = "Slider"
                },
                new CustomControlType
                {
                    Id = 14,
                    Name = "Grid"
                },
                new CustomControlType
                {
                    Id = 15,
                    Name = "SystemInfo"
                },
                new CustomControlType
                {
                    Id = 16,
                    Name = "TimePicker"
                }
            };

            using (_mainContext)
            {
                // The same single-tenant versus mapped-tenants split as in the app settings
                // method.
                if (_mainContext.MappingTenantDatabase.Count() == 0)
                {
                    string tenantConnectionString = DataAccessUtils.SetTenantConnectionStringBasedOnMainConnectionString(_mainConnectionString, tenantDatabaseName);

                    tenantContext.connectionString = tenantConnectionString;
                    using (tenantContext)
                    {
                        // A plain bulk insert with explicit Ids, so on this path the table must
                        // not already hold these Ids.
                        await tenantContext.CustomControlType.AddRangeAsync(newCustomControlTypeEntries);
                        await tenantContext.SaveChangesAsync();
                    }
                }
                else
                {
                    foreach (var databaseEntry in _mainContext.MappingTenantDatabase.Include(x => x.Database)) //Tenant database iteration
                    {
                        string tenantConnectionString = DataAccessUtils.ComposeConnectionString(databaseEntry.Database.ServerName, databaseEntry.Database.SqlInstance,
                                                                                                databaseEntry.Database.DbName, databaseEntry.Database.SQLAuthUser,
                                                                                                databaseEntry.Database.SqlAuthPassword);

                        // The shared tenant context is pointed at the next mapped tenant before
                        // its using block opens.
                        tenantContext.connectionString = tenantConnectionString;

                        using (tenantContext)
                        {
                            // The outer loop runs once per stored row, and each pass reconciles
                            // all 16 seed entries. If the table is empty the outer loop never
                            // runs, so no rows are added for that tenant.
                            foreach (CustomControlType customControlTypeEntry in tenantContext.CustomControlType)  //CustomControlType iterating!
                            {
                                foreach (CustomControlType newCustomControlTypeEntry in newCustomControlTypeEntries)
                                {
                                    // Queries the database by Id, so it only finds rows that are
                                    // already saved. An entry added but not yet saved is not
                                    // returned by this query.
                                    CustomControlType updatedCustomControlTypeEntry = await tenantContext.CustomControlType.FirstOrDefaultAsync(x => x.Id == newCustomControlTypeEntry.Id);
                                    if (updatedCustomControlTypeEntry == null)
                                    {
                                        await tenantContext.CustomControlType.AddAsync(newCustomControlTypeEntry);
                                    }
                                    else
                                    {
                                        // An existing Id keeps its row, and only the Name is
                                        // overwritten with the seed name.
                                        updatedCustomControlTypeEntry.Name = newCustomControlTypeEntry.Name;
                                    }
                                }
                                // Saves after each pass of the outer loop, so later passes find
                                // the rows inserted by the first pass and only rename them.
                                await tenantContext.SaveChangesAsync();
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Writes 12 data source types with fixed Ids 0 to 11 into each tenant's DataSourceType
        /// table, matched by Id and reconciled the same way as the control types.
        /// </summary>
        internal async Task Tenant_Data_DataSourceType(string tenantDatabaseName)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            var logger = new Logger(fullMethodName);

            var tenantContext = new InstallerFlowsterTenantContext();

            // Id 0 ("None") is part of the list, so the key column must accept 0 as an explicit
            // value.
            var newDataSourceTypeEntries = new List<DataSourceType>
            {
                new DataSourceType
                {
                    // The Ids are used as lookup keys on the reconcile path, so each Id must stay
                    // unique within this list.
                    Id = 0,
                    Description = "None"
                },
                new DataSourceType
                {
                    Id = 1,
                    Description = "SQL"
                },
                new DataSourceType
                {
                    Id = 2,
                    Description = "Active Directory"
                },
                new DataSourceType
                {
                    Id = 3,
                    Description = "VM"
                },
                new DataSourceType
                {
                    Id = 4,
                    Description = "PowerShell"
                },
                new DataSourceType
                {
                    Id = 5,
                    Description = "HyperV"
                },
                new DataSourceType
                {
                    Id = 6,
                    Description = "XenServer"
                },
                new DataSourceType
                {
                    Id = 7,
                    Description = "WMI"
                },
                new DataSourceType
                {
                    Id = 8,
                    Description = "SSH"
                },
                new DataSourceType
                {
                    Id = 9,
                    Description = "VMwareHostPicker"
                },
                new DataSourceType
                {
                    Id = 10,
                    Description = "JavaScript"
                },
                new DataSourceType
                {
                    Id = 11,
                    Description = "Python"
                }
            };

            using (_mainContext)
            {
                if (_mainContext.MappingTenantDatabase.Count() == 0)
                {
                    string tenantConnectionString = DataAccessUtils.SetTenantConnectionStringBasedOnMainConnectionString(_mainConnectionString, tenantDatabaseName);

                    tenantContext.connectionString = tenantConnectionString;
                    using (tenantContext)
                    {
                        await tenantContext.DataSourceType.AddRangeAsync(newDataSourceTypeEntries);
                        await tenantContext.SaveChangesAsync();
                    }
                }
                else
                {
                    foreach (var databaseEntry in _mainContext.MappingTenantDatabase.Include(x => x.Database)) //Tenant database iteration
                    {
                        string tenantConnectionString = DataAccessUtils.ComposeConnectionString(databaseEntry.Database.ServerName, databaseEntry.Database.SqlInstance,
                                                                                                databaseEntry.Database.DbName, databaseEntry.Database.SQLAuthUser,
                                                                                                databaseEntry.Database.SqlAuthPassword);

                        tenantContext.connectionString = tenantConnectionString;

                        using (tenantContext)
                        {
                            // One reconcile pass per stored row. An empty table means the body
                            // never runs and nothing is seeded on this path.
                            foreach (DataSourceType dataSourceTypeEntry in tenantContext.DataSourceType)  //DataSourceType iterating!
                            {
                                foreach (DataSourceType newDataSourceTypeEntry in newDataSourceTypeEntries)
                                {
                                    // Looks up each seed Id against saved rows. A missing Id is
                                    // queued for insert, and an existing Id only gets its
                                    // Description refreshed.
                                    DataSourceType updatedDataSourceTypeEntry = await tenantContext.DataSourceType.FirstOrDefaultAsync(x => x.Id == newDataSourceTypeEntry.Id);
                                    if (updatedDataSourceTypeEntry == null)
                                    {
                                        await tenantContext.DataSourceType.AddAsync(newDataSourceTypeEntry);
                                    }
                                    else
                                    {
                                        updatedDataSourceTypeEntry.Description = newDataSourceTypeEntry.Description;
                                    }
                                }
                                // The per-pass save makes the inserts from the first pass visible
                                // to the Id lookups in later passes.
                                await tenantContext.SaveChangesAsync();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds one AdDomains row, either for the local machine or for an LDAP domain, from the
        /// installer's string inputs, then inserts it or matches it against each tenant's stored
        /// domains.
        /// </summary>
        internal async Task Tenant_Data_AdDomains(string tenantDatabaseName, string useLdapConnection, string ldapAddress, string domainName, string adUser, string adPassEncr, string domainShort,
            string ldapSSL, string adSite, string domainFull, string localHostname)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            var logger = new Logger(fullMethodName);

            var tenantContext = new InstallerFlowsterTenantContext();
            AdDomains updatedAdDomainsEntry = new AdDomains();

            AdDomains newAdDomainsEntry = new AdDomains();
            // The local machine row is chosen when ldapAddress is blank, is "0", or when
            // useLdapConnection is anything other than exactly "1". So "1" together with a real
            // address is the only way to reach the LDAP branch.
            if (string.IsNullOrWhiteSpace(ldapAddress) || ldapAddress == "0" || useLdapConnection != "1")
            {
                newAdDomainsEntry = new AdDomains
                {
                    Name = localHostname,
                    Ldap = "WinNT://" + localHostname + ",computer",
                    Username = string.Empty,
                    Password = string.Empty,
                    IsMachineDomain = true,
                    ShortName = localHostname,
                    UseSsl = false,
                    SiteName = null,
                    NameFQ = localHostname
                };
            }
            else
            {
                newAdDomainsEntry = new AdDomains
                {
                    Name = domainName,
                    Ldap = ldapAddress,
                    Username = adUser.Contains(@"\") ? adUser.Split('\\')[1] : adUser.Split('@')[0],
                    Password = adPassEncr,
                    IsMachineDomain = false,
                    ShortName = domainShort,
                    UseSsl = ldapSSL.ToLower() == "true",
                    SiteName = adSite == "0" || string.IsNullOrEmpty(adSite) ? null : adSite,
                    NameFQ = domainFull
                };
            }

            using (_mainContext)
            {
                // No tenant mappings means the single tenant named by tenantDatabaseName receives
                // the new row with no lookup.
                if (_mainContext.MappingTenantDatabase.Count() == 0)
                {
                    string tenantConnectionString = DataAccessUtils.SetTenantConnectionStringBasedOnMainConnectionString(_mainConnectionString, tenantDatabaseName);

                    tenantContext.connectionString = tenantConnectionString;
                    using (tenantContext)
                    {
                        await tenantContext.AdDomains.AddAsync(newAdDomainsEntry);
                        await tenantContext.SaveChangesAsync();
                    }
                }
                else
                {
                    foreach (var databaseEntry in _mainContext.MappingTenantDatabase.Include(x => x.Database)) //Tenant database iteration
                    {
                        string tenantConnectionString = DataAccessUtils.ComposeConnectionString(databaseEntry.Database.ServerName, databaseEntry.Database.SqlInstance,
                                                                                                databaseEntry.Database.DbName, databaseEntry.Database.SQLAuthUser,
                                                                                                databaseEntry.Database.SqlAuthPassword);

                        tenantContext.connectionString = tenantConnectionString;

                        using (tenantContext)
                        {
                            // Scans the stored domains in order. If the table is empty the body
                            // never runs, so no row is written for that tenant on this path.
                            foreach (AdDomains adDomainsEntry in tenantContext.AdDomains) //AdDomains iterating!
                            {
                                bool adDomainsEntryExists = false;

                                // A stored row matches when its Name equals the new Name ignoring
                                // case, or when its Ldap contains domainFull ignoring case.
                                // domainFull must be non-null here, or ToLower throws.
                                if (adDomainsEntry.Name.Equals(newAdDomainsEntry.Name, StringComparison.InvariantCultureIgnoreCase) || adDomainsEntry.Ldap.ToLower().Contains(domainFull.ToLower()))
                                {
                                    adDomainsEntryExists = true;
                                    updatedAdDomainsEntry = adDomainsEntry;
                                    break;
                                }

                                // A stored row that does not match queues newAdDomainsEntry for
                                // insert before the scan moves on to the next row.
                                if (!adDomainsEntryExists)
                                {
                                    await tenantContext.AdDomains.AddAsync(newAdDomainsEntry);
                                }
                                else
                                {
                                    // This update copies the Ldap value from the raw ldapAddress
                                    // parameter rather than from newAdDomainsEntry, and it
                                    // recomputes UseSsl from ldapSSL.
                                    updatedAdDomainsEntry.Name = newAdDomainsEntry.Name;
                                    updatedAdDomainsEntry.Ldap = ldapAddress;
                                    updatedAdDomainsEntry.Username = newAdDomainsEntry.Username;
                                    updatedAdDomainsEntry.Password = newAdDomainsEntry.Password;
                                    updatedAdDomainsEntry.UseSsl = ldapSSL.ToLower() == "true";
                                    // SiteName is only filled when the stored one is empty, so a
                                    // site already saved is kept. adSite is trimmed for the
                                    // "0"/empty test, which requires adSite to be non-null.
                                    if (String.IsNullOrEmpty(updatedAdDomainsEntry.SiteName))
                                        updatedAdDomainsEntry.SiteName = (adSite.Trim() == "0" || string.IsNullOrEmpty(adSite.Trim())) ? null : adSite;
                                    updatedAdDomainsEntry.NameFQ = domainFull;
                                }
                            }
                            // One save per tenant commits whatever the scan queued or changed.
                            await tenantContext.SaveChangesAsync();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates an auth provider for every stored LDAP-style AD domain in every mapped tenant.
        /// With no mappings the loop does nothing, because this method has no single-tenant path.
        /// </summary>
        internal async Task Tenant_Data_AuthProviders()
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            var logger = new Logger(fullMethodName);

            var tenantContext = new InstallerFlowsterTenantContext();

            var newAuthProviderEntry = new AuthProvider();

            using (_mainContext)
            {
                // This method has no tenant name parameter; it only reaches tenants listed in
                // MappingTenantDatabase.
                foreach (var databaseEntry in _mainContext.MappingTenantDatabase.Include(x => x.Database)) //Tenant database iteration
                {
                    string tenantConnectionString = DataAccessUtils.ComposeConnectionString(databaseEntry.Database.ServerName, databaseEntry.Database.SqlInstance,
                                                                                            databaseEntry.Database.DbName, databaseEntry.Database.SQLAuthUser,
                                                                                            databaseEntry.Database.SqlAuthPassword);

                    tenantContext.connectionString = tenantConnectionString;

                    using (tenantContext)
                    {
                        // A tenant with no providers gets one per LDAP domain with a single save.
                        // Otherwise each domain is matched against the existing providers before
                        // it is inserted.
                        if (tenantContext.AuthProviders.Count() == 0)
                        {
                            foreach (AdDomains adDomainsEntry in tenantContext.AdDomains
                                                                              .Where(x => x.Ldap.ToUpper().StartsWith("LDAP"))
                                                                              .OrderBy(x => x.Id))  //AdDomains iterating!
                            {
                                // A new object is created for each domain so that each AddAsync
                                // tracks a separate row.
                                newAuthProviderEntry = new AuthProvider();
                                newAuthProviderEntry.Name = adDomainsEntry.Name;
                                newAuthProviderEntry.DisplayName = adDomainsEntry.Name;
                                // ClientId is the domain's Id as text, for example Id 3 gives "3".
                                // AdDomainId keeps the numeric link to the same row.
                                newAuthProviderEntry.ClientId = adDomainsEntry.Id.ToString();
                                newAuthProviderEntry.AdDomainId = adDomainsEntry.Id;
                                newAuthProviderEntry.ShowProviderOnLogin = false;
                                // Every generated provider uses the same embedded icon resource
                                // and is hidden from the login screen.
                                newAuthProviderEntry.Icon = Properties.Resources.flowsterSolutionsIcon;

                                await tenantContext.AuthProviders.AddAsync(newAuthProviderEntry);
                            }
                            await tenantContext.SaveChangesAsync();
                        }
                        else
                        {
                            // The same filter and order as in the first branch, with each domain
                            // reconciled against existing providers one at a time.
                            foreach (AdDomains adDomainsEntry in tenantContext.AdDomains
                                                                              .Where(x => x.Ldap.ToUpper().StartsWith("LDAP"))
                                                                              .OrderBy(x => x.Id))  //AdDomains iterating!
                            {
                                newAuthProviderEntry = new AuthProvider();
                                newAuthProviderEntry.Name = adDomainsEntry.Name;
                                newAuthProviderEntry.DisplayName = adDomainsEntry.Name;
                                newAuthProviderEntry.ClientId = adDomainsEntry.Id.ToString();
                                newAuthProviderEntry.AdDomainId = adDomainsEntry.Id;
                                newAuthProviderEntry.ShowProviderOnLogin = false;
                                newAuthProviderEntry.Icon = Properties.Resources.flowsterSolutionsIcon;

                                // A provider matches when its Name equals the domain's ShortName
                                // or its NameFQ, compared after ToLower. Both of those domain
                                // fields must be non-null for the comparison.
                                var updatedAuthProviderEntry = await tenantContext.AuthProviders
                                                                                  .FirstOrDefaultAsync(x => x.Name.ToLower() == adDomainsEntry.ShortName.ToLower()
                                                                                                       || x.Name.ToLower() == adDomainsEntry.NameFQ.ToLower());
                                // With no match a provider is inserted. With a match only Name and
                                // DisplayName are overwritten with the domain Name, and ClientId,
                                // AdDomainId and Icon are left as they are.
                                if (updatedAuthProviderEntry == null) await tenantContext.AuthProviders.AddAsync(newAuthProviderEntry);
                                else
                                {
                                    updatedAuthProviderEntry.Name = newAuthProviderEntry.Name;
                                    updatedAuthProviderEntry.DisplayName = newAuthProviderEntry.DisplayName;
                                }
                                // Saving per domain lets the lookup for the next domain see the
                                // providers inserted or renamed for the earlier domains.
                                await tenantContext.SaveChangesAsync();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a read-only "Snippets" category to the single tenant named by tenantDatabaseName,
        /// whether or not MappingTenantDatabase has rows.
        /// </summary>
        internal async Task Tenant_Data_Category_Snippets(string tenantDatabaseName)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            var logger = new Logger(fullMethodName);

            var tenantContext = new InstallerFlowsterTenantContext();
            AdDomains updatedAdDomainsEntry = new AdDomains();

            // OrderIndex 1, ParentId -1 and the two flags are stored exactly as written here.
            var newCategoryEntry = new Category
            {
                Name = "Snippets",
                Description = "Workflow Snippets",
                Icon = Properties.Resources.flowsterSolutionsIcon,
                OrderIndex = 1,
                ParentId = -1,
                IsReadOnly = true,
                IsSnippetCategory = true
            };

            // _mainContext is not queried in this method; the using block only disposes it at the
            // end.
            using (_mainContext)
            {
                // The tenant is always reached by swapping tenantDatabaseName into the main
                // connection string, so mapped tenants are not visited here.
                string tenantConnectionString = DataAccessUtils.SetTenantConnectionStringBasedOnMainConnectionString(_mainConnectionString, tenantDatabaseName);

                tenantContext.connectionString = tenantConnectionString;
                using (tenantContext)
                {
                    // Looks for an existing category named "Snippets" ignoring case, so running
                    // this again does not add a second one.
                    Category existingSnippetsCategory = await tenantContext.Category.FirstOrDefaultAsync(x => x.Name.Equals("Snippets",StringComparison.InvariantCultureIgnoreCase));
                    if (existingSnippetsCategory == null)
                    {
                        await tenantContext.Category.AddAsync(newCategoryEntry);
                    }
                    // Saves even when nothing was added; in that case there are no pending changes
                    // to commit.
                    await tenantContext.SaveChangesAsync();
                }
            }
        }
    }
}
