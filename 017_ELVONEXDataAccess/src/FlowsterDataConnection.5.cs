/*
 * Updates and cleans up rows in tenant databases when a machine is installed or removed. Most
 * methods read the tenant-to-database mappings from the main context, build a connection string
 * for each mapped tenant database, and point one InstallerFlowsterTenantContext at it. They then
 * do their adds, updates or deletes inside a using block and finish with SaveChangesAsync. When
 * the mapping table is empty, the two insert methods instead derive a tenant connection string
 * from the main connection string and the given tenant database name. Rows are tied to the local
 * machine by hostname, IP or endpoint text, and removing an execution agent also deletes its
 * agents from the main database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using System.Reflection;
using System.Runtime.CompilerServices;
using RALVIDOR.Helpers.Cryptography;
using ELVONEX.Logging;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;

namespace ELVONEX.DataAccess
{
    /// <summary>
    /// Main data repository class for handling data access of Flowster database
    /// </summary>
    internal partial class FlowsterDataConnection
    {
        #region Tenant DB object updates (Runtime, Language, Servicebus, Servicecomapny, Telephony)

        /// <summary>
        /// Registers the local machine as a dispatcher runtime binding in tenant databases and
        /// returns the Id the database assigned to the matching binding. With mapped tenants, an
        /// existing binding for this host is updated rather than duplicated. With several tenants,
        /// the returned Id is the one read from the last tenant processed.
        /// </summary>
        internal async Task<int> Tenant_Data_RuntimeBinding(string tenantDatabaseName, string executionAgentEndpoint, int executionGroupId, string localHostname, string localIp)
        {
            //Create logging
            var method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            var logger = new Logger(fullMethodName);

            // Each Id read below overwrites this value. A read that finds no matching endpoint
            // yields 0 through FirstOrDefaultAsync, not -1.
            int executionAgentId = -1;

            // A single context instance is reused, and it gets a new connection string before each
            // use.
            var tenantContext = new InstallerFlowsterTenantContext();

            // Built once and used for the insert in either branch. When a row already exists, only
            // its Endpoint and IdRuntimeGroup are copied onto that row.
            var newRuntimeBindingEntry = new RuntimeBinding
            {
                Endpoint = executionAgentEndpoint,
                IdRuntimeGroup = executionGroupId,
                IdRuntimeType = 1 //Type for dispatcher
            };

            // The number of mapping rows chooses the path. Zero means no tenant database is
            // registered yet, so only the database named by tenantDatabaseName is written,
            // directly.
            using (_mainContext)
            {
                //Check if there are entries in MappingTenantDatabase
                if (_mainContext.MappingTenantDatabase.Count() == 0)
                {
                    //If no entries are available, there may be a brand new installation or a ticket has been deleted
                    //Use connection string from app.config and try again                
                    var tenantConnectionString = DataAccessUtils.SetTenantConnectionStringBasedOnMainConnectionString(_mainConnectionString, tenantDatabaseName);

                    tenantContext.connectionString = tenantConnectionString;

                    using (tenantContext)
                    {
                        //Add execution agent into querying tenant database
                        await tenantContext.RuntimeBinding.AddAsync(newRuntimeBindingEntry);
                        // The binding is saved before the read below so the database has already
                        // assigned its Id.
                        await tenantContext.SaveChangesAsync();

                        //Read id that tenant dtabase set
                        executionAgentId = await tenantContext.RuntimeBinding.Where(x => DataAccessUtils.ParseEndpointToHostnameOrIP(x.Endpoint).Equals(localHostname, StringComparison.InvariantCultureIgnoreCase) || DataAccessUtils.ParseEndpointToHostnameOrIP(x.Endpoint).Equals(localIp)).Select(x => x.Id).FirstOrDefaultAsync();
                    }
                }
                else
                {
                    //Loop through all tenant databases
                    foreach (var databaseEntry in _mainContext.MappingTenantDatabase.Include(x => x.Database))
                    {
                        // Each tenant database has its own server, instance and SQL login. The
                        // password is stored encrypted in the main database;
                        // ComposeConnectionString decrypts it.
                        var tenantConnectionString = DataAccessUtils.ComposeConnectionString(databaseEntry.Database.ServerName, databaseEntry.Database.SqlInstance, databaseEntry.Database.DbName,
                                                                                            databaseEntry.Database.SQLAuthUser, databaseEntry.Database.SqlAuthPassword);

                        // Each mapped tenant database gets its own connection string, built from
                        // the joined Database row that Include loads.
                        tenantContext.connectionString = tenantConnectionString;

                        //Now add or update runtime entry                    
                        using (tenantContext)
                        {
                            //Now retrieve the existing RuntimeGroup entry id
                            var updatedRuntimeGroupEntry = await tenantContext.RuntimeBinding.Where(x => DataAccessUtils.ParseEndpointToHostnameOrIP(x.Endpoint).Equals(localHostname, StringComparison.InvariantCultureIgnoreCase) ||
                            DataAccessUtils.ParseEndpointToHostnameOrIP(x.Endpoint).Equals(localIp)).FirstOrDefaultAsync();

                            // The lookup matches on the parsed host of the endpoint. The hostname
                            // is compared ignoring case and the IP exactly, so an endpoint whose
                            // host is "APP01" matches localHostname "app01".
                            if (updatedRuntimeGroupEntry == null)
                            {
                                //Add new entry
                                await tenantContext.RuntimeBinding.AddAsync(newRuntimeBindingEntry);
                            }
                            else
                            {
                                //Update existing entry
                                updatedRuntimeGroupEntry.Endpoint = newRuntimeBindingEntry.Endpoint;
                                updatedRuntimeGroupEntry.IdRuntimeGroup = newRuntimeBindingEntry.IdRuntimeGroup;
                                //Leave type as it is
                            }

                            // Saving first gives a newly added row its Id. The read that follows
                            // uses the same hostname-or-IP match as the lookup above.
                            await tenantContext.SaveChangesAsync();

                            //Read id that tenant dtabase set
                            executionAgentId = await tenantContext.RuntimeBinding.Where(x => DataAccessUtils.ParseEndpointToHostnameOrIP(x.Endpoint).Equals(localHostname, StringComparison.InvariantCultureIgnoreCase) || DataAccessUtils.ParseEndpointToHostnameOrIP(x.Endpoint).Equals(localIp)).Select(x => x.Id).FirstOrDefaultAsync();
                        }
                    }
                }
            }

            return executionAgentId;
        }

        /// <summary>
        /// Writes English and German language rows into tenant databases and marks at most one of
        /// them as the default, based on defaultLanguage.
        /// </summary>
        internal async Task Tenant_Data_Language(string tenantDatabaseName, string defaultLanguage)
        {
            //Create logging
            var method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            var logger = new Logger(fullMethodName);

            var tenantContext = new InstallerFlowsterTenantContext();

            //Add language entries for both versions english and german
            var newLanguageEntries = new List<Language>
            {
                //English (United States)
                new Language
                {
                    // defaultLanguage is trimmed and lower-cased before comparing. " EN-US " or
                    // "English" make English the default, "de-DE" or "Deutsch" make German the
                    // default, and any other value such as "fr-FR" leaves both false. A null value
                    // throws at ToLower.
                    Name = "English",
                    ShortName = "en-US",
                    IsDefault = defaultLanguage.ToLower().Trim() == "en-us" || defaultLanguage.ToLower().Trim() == "english" ? true : false
                },

                //German (Germany)
                new Language
                {
                    Name = "Deutsch",
                    ShortName = "de-DE",
                    IsDefault = defaultLanguage.ToLower().Trim() == "de-de" || defaultLanguage.ToLower().Trim() == "deutsch" ? true : false
                }
            };

            using (_mainContext)
            {
                // Same choice as in the runtime binding method: with no mappings, only the
                // database named by tenantDatabaseName is written.
                if (_mainContext.MappingTenantDatabase.Count() == 0)
                {
                    //If no entries are available, there may be a brand new installation or a ticket has been deleted
                    //Use connection string from app.config and try again                
                    var tenantConnectionString = DataAccessUtils.SetTenantConnectionStringBasedOnMainConnectionString(_mainConnectionString, tenantDatabaseName);

                    tenantContext.connectionString = tenantConnectionString;

                    using (tenantContext)
                    {
                        //Add language entries into querying tenant database
                        await tenantContext.Languages.AddRangeAsync(newLanguageEntries);
                        // On this path both entries are inserted with no check for languages that
                        // already exist.
                        await tenantContext.SaveChangesAsync();
                    }
                }
                else
                {
                    //Loop through all tenant databases
                    foreach (var databaseEntry in _mainContext.MappingTenantDatabase.Include(x => x.Database))
                    {
                        // Per-tenant server, instance, database name and SQL credentials come from
                        // the Database row loaded by Include.
                        var tenantConnectionString = DataAccessUtils.ComposeConnectionString(databaseEntry.Database.ServerName, databaseEntry.Database.SqlInstance, databaseEntry.Database.DbName,
                                                                                            databaseEntry.Database.SQLAuthUser, databaseEntry.Database.SqlAuthPassword);

                        tenantContext.connectionString = tenantConnectionString;

                        using (tenantContext)
                        {
                            // Each of the two languages is checked separately against this
                            // tenant's table.
                            foreach (var newLanguageEntry in newLanguageEntries)
                            {
                                //Check if language entry is in the database already
                                var existingLanguageEntry = await tenantContext.Languages.Where(x => x.Name.Equals(newLanguageEntry.Name, StringComparison.InvariantCultureIgnoreCase))
                                                                                 .FirstOrDefaultAsync();

                                // Only names not yet in the table are added, matched ignoring
                                // case. An existing "english" row blocks the new English row, and
                                // its IsDefault flag is left unchanged.
                                if (existingLanguageEntry == null)
                                {
                                    await tenantContext.Languages.AddAsync(newLanguageEntry);
                                }
                            }

                            // One save per tenant commits whatever was added. If both languages
                            // already exist, nothing is written.
                            await tenantContext.SaveChangesAsync();
                        }
                    }
                }
            }
        }

        #endregion

        #region Remove entries after tenant db updates

        /// <summary>
        /// In every mapped tenant database, deletes the first component whose ServerName contains
        /// localHostname and whose Name contains componentType, using lower-cased substring tests.
        /// At most one component per tenant is removed per call.
        /// </summary>
        internal async Task Tenant_DataRemove_Component(string localHostname, string localIp, string componentType)
        {
            //Create logging
            var method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            var logger = new Logger(fullMethodName);

            var tenantContext = new InstallerFlowsterTenantContext();

            // Unlike the insert methods, there is no fallback when the mapping table is empty; the
            // loop simply runs zero times.
            using (_mainContext)
            {
                //Loop through all tenant databases
                foreach (var databaseEntry in _mainContext.MappingTenantDatabase.Include(x => x.Database))
                {
                    var tenantConnectionString = DataAccessUtils.ComposeConnectionString(databaseEntry.Database.ServerName, databaseEntry.Database.SqlInstance, databaseEntry.Database.DbName,
                                                                                        databaseEntry.Database.SQLAuthUser, databaseEntry.Database.SqlAuthPassword);

                    tenantContext.connectionString = tenantConnectionString;

                    using (tenantContext)
                    {
                        var components = tenantContext.Components;

                        //Remove entries from Components table
                        var localMachineComponent = await tenantContext.Components.Where(x => x.ServerName.ToLower().Contains(localHostname.ToLower()) &&
                                                                                               x.Name.ToLower().Contains(componentType.ToLower())).FirstOrDefaultAsync();

                        // With no match the tenant is left untouched, and the save below has
                        // nothing to write.
                        if (localMachineComponent != null)
                        {
                            components.RemoveRange(localMachineComponent);
                        }

                        await tenantContext.SaveChangesAsync();
                    }
                }
            }
        }

        /// <summary>
        /// Removes the local execution agent. In every tenant it deletes the agent's runtime
        /// binding, plus the runtime group and its security-group mappings if the binding was the
        /// group's only member. It then deletes this host's rows from the main database's Agents
        /// table.
        /// </summary>
        internal async Task Main_Tenant_DataRemove_ExecutionAgent(string localHostname)
        {
            //Create logging
            var method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            var logger = new Logger(fullMethodName);

            var tenantContext = new InstallerFlowsterTenantContext();

            using (_mainContext)
            {
                //Loop through all tenant databases
                foreach (var databaseEntry in _mainContext.MappingTenantDatabase.Include(x => x.Database))
                {
                    var tenantConnectionString = DataAccessUtils.ComposeConnectionString(databaseEntry.Database.ServerName, databaseEntry.Database.SqlInstance, databaseEntry.Database.DbName,
                                                                                        databaseEntry.Database.SQLAuthUser, databaseEntry.Database.SqlAuthPassword);

                    tenantContext.connectionString = tenantConnectionString;

                    using (tenantContext)
                    {
                        //Read local machine runtime binding
                        var localMachineRuntimeBinding = await tenantContext.RuntimeBinding.Where(x => x.Endpoint.ToLower().Contains(localHostname.ToLower())).FirstOrDefaultAsync();

                        // The binding is found by a lower-cased substring test on the whole
                        // endpoint text. The Agents cleanup below instead compares the parsed host
                        // for equality, ignoring case.
                        if (localMachineRuntimeBinding != null)
                        {
                            // Counted before the removal is saved, so the count includes this
                            // binding and a value of 1 means it is the group's last member. A
                            // group with three bindings keeps its group row and mappings; a group
                            // with one loses both.
                            var runtimeGroupCount = tenantContext.RuntimeBinding.Where(x => x.IdRuntimeGroup == localMachineRuntimeBinding.IdRuntimeGroup).Count();

                            //Remove entries in in RuntimeBinding table
                            tenantContext.RuntimeBinding.Remove(localMachineRuntimeBinding);

                            if (runtimeGroupCount == 1)
                            {
                                //Remove entries in in RuntimeGroupSecurityGroupMapping table
                                tenantContext.RuntimeGroupSecurityGroupMapping.RemoveRange(tenantContext.RuntimeGroupSecurityGroupMapping.Where(x => x.IdRuntimeGroup == localMachineRuntimeBinding.IdRuntimeGroup));

                                //Remove entry in RuntimeGroup table
                                var localMachineRuntimeGroup = await tenantContext.RuntimeGroup.Where(x => x.Id == localMachineRuntimeBinding.IdRuntimeGroup).FirstOrDefaultAsync();
                                // The mappings and the group row are only marked for deletion
                                // here. The tenant's single save below writes them together with
                                // the binding removal.
                                tenantContext.RuntimeGroup.Remove(localMachineRuntimeGroup);
                            }
                        }

                        await tenantContext.SaveChangesAsync();
                    }
                }

                //Remove entries from Agents table
                _mainContext.Agents.RemoveRange(_mainContext.Agents.Where(x => DataAccessUtils.ParseEndpointToHostnameOrIP(x.Endpoint).Equals(localHostname, StringComparison.InvariantCultureIgnoreCase)));
                // Agents are deleted only after every tenant has been processed, in one save on
                // the main context.
                await _mainContext.SaveChangesAsync();
            }
        }

        /// <summary>
        /// Deletes from each tenant the first service portal whose Url contains localHostname and
        /// whose Name contains portalType, using lower-cased substring tests. It also deletes rows
        /// in the user, group, setting and feature tables whose Id equals that portal's Id.
        /// </summary>
        internal async Task Tenant_DataRemove_ServicePortal(string localHostname, string portalType)
        {
            //Create logging
            var method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            var logger = new Logger(fullMethodName);

            var tenantContext = new InstallerFlowsterTenantContext();

            using (_mainContext)
            {
                //Loop through all tenant databases
                foreach (var databaseEntry in _mainContext.MappingTenantDatabase.Include(x => x.Database))
                {
                    var tenantConnectionString = DataAccessUtils.ComposeConnectionString(databaseEntry.Database.ServerName, databaseEntry.Database.SqlInstance, databaseEntry.Database.DbName,
                                                                                        databaseEntry.Database.SQLAuthUser, databaseEntry.Database.SqlAuthPassword);

                    tenantContext.connectionString = tenantConnectionString;

                    using (tenantContext)
                    {
                        //Read local machine service portal
                        var servicePortalToRemove = await tenantContext.ServicePortal.Where(x => x.Url.ToLower().Contains(localHostname.ToLower()) && x.Name.ToLower().Contains(portalType.ToLower())).FirstOrDefaultAsync();

                        // All deletions below are only marked here. The one SaveChangesAsync call
                        // after this block writes them for this tenant.
                        if (servicePortalToRemove != null)
                        {
                            //Remove entries in in ServicePortalUser table
                            tenantContext.ServicePortalUser.RemoveRange(tenantContext.ServicePortalUser.Where(x => x.Id == servicePortalToRemove.Id));

                            //Remove entries in in ServicePortalGroup table
                            tenantContext.ServicePortalGroup.RemoveRange(tenantContext.ServicePortalGroup.Where(x => x.Id == servicePortalToRemove.Id));

                            //Remove entries in in ServicePortalSetting table
                            tenantContext.ServicePortalSetting.RemoveRange(tenantContext.ServicePortalSetting.Where(x => x.Id == servicePortalToRemove.Id));

                            //Remove entries in in ServicePortalFeature table
                            tenantContext.ServicePortalFeature.RemoveRange(tenantContext.ServicePortalFeature.Where(x => x.Id == servicePortalToRemove.Id));

                            //Remove entry in ServicePortal table
                            tenantContext.ServicePortal.Remove(servicePortalToRemove);
                        }

                        await tenantContext.SaveChangesAsync();
                    }
                }
            }
        }

        /// <summary>
        /// Gathers the hostnames of other machines still registered in any tenant database, from
        /// the Components and RuntimeBinding tables. Each table scan stops at the first host that
        /// differs from localHostname and is not yet listed, so at most one host per table per
        /// tenant is added. The list is therefore not complete, but it is empty only if no other
        /// host appears anywhere.
        /// </summary>
        internal async Task<List<string>> Tenant_DataCheck_AdditionalComponents(string localHostname)
        {
            //Create logging
            var method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            var logger = new Logger(fullMethodName);

            List<string> output = new List<string>();

            var tenantContext = new InstallerFlowsterTenantContext();

            using (_mainContext)
            {
                //Loop through all tenant databases
                foreach (var databaseEntry in _mainContext.MappingTenantDatabase.Include(x => x.Database))
                {
                    var tenantConnectionString = DataAccessUtils.ComposeConnectionString(databaseEntry.Database.ServerName, databaseEntry.Database.SqlInstance, databaseEntry.Database.DbName,
                                                                                        databaseEntry.Database.SQLAuthUser, databaseEntry.Database.SqlAuthPassword);

                    tenantContext.connectionString = tenantConnectionString;

                    using (tenantContext)
                    {
                        //Check Components table
                        foreach (var componentEntry in await tenantContext.Components.ToListAsync())
                        {
                            // Hosts are compared by lower-casing both sides. The value added to
                            // the list keeps its original case.
                            if (DataAccessUtils.ParseEndpointToHostnameOrIP(componentEntry.Endpoint).ToLower() != localHostname.ToLower())
                            {
                                //Candidate for being unique allready
                                if (output == null || (output != null && output.Count == 0) || (output != null && !output.Any(x => x.ToLower() == DataAccessUtils.ParseEndpointToHostnameOrIP(componentEntry.Endpoint).ToLower())))
                                {
                                    //Add values from Components table
                                    output.Add(DataAccessUtils.ParseEndpointToHostnameOrIP(componentEntry.Endpoint));
                                    // Example with localHostname "app01": Components hosts app01,
                                    // db02 and web03 add db02 and the scan stops. RuntimeBinding
                                    // hosts db02 and web03 then skip db02 as already listed and
                                    // add web03, giving [db02, web03].
                                    break; //jump out of foreach
                                }
                            }
                        }

                        //Check RuntimeBinding table
                        foreach (var runtimeBindingEntry in await tenantContext.RuntimeBinding.ToListAsync())
                        {
                            // A host that is already listed does not stop the scan, so it goes on
                            // looking for a new one.
                            if (DataAccessUtils.ParseEndpointToHostnameOrIP(runtimeBindingEntry.Endpoint).ToLower() != localHostname.ToLower())
                            {
                                //Candidate for being unique allready
                                if (output == null || (output != null && output.Count == 0) || (output != null && !output.Any(x => x.ToLower() == DataAccessUtils.ParseEndpointToHostnameOrIP(runtimeBindingEntry.Endpoint).ToLower())))
                                {
                                    //Add values from RuntimeBinding table
                                    output.Add(DataAccessUtils.ParseEndpointToHostnameOrIP(runtimeBindingEntry.Endpoint));
                                    break; //jump out of foreach
                                }
                            }
                        }
                    }
                }
            }

            // An empty list means no host other than localHostname was found in any mapped tenant,
            // which includes the case where no tenant is mapped.
            return output;
        }

        internal async Task<string> Main_DataGet_TenantNameForTenantDatabaseName(string tenantDatabase)
        {
            //Create logging
            var method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            var logger = new Logger(fullMethodName);

            // Returns the Name of the first tenant whose mapped database has a DbName equal to
            // tenantDatabase, ignoring case. Returns null when there is no such mapping.
            return await _mainContext.MappingTenantDatabase.Where(x => x.Database.DbName.Equals(tenantDatabase, StringComparison.InvariantCultureIgnoreCase)).Select(x => x.Tenant.Name).FirstOrDefaultAsync();
        }
        #endregion
    }
}
