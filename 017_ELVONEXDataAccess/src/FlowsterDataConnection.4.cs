/*
 * Inserts or updates setup rows in tenant databases: service portals, their feature flags,
 * settings and users, runtime groups, and links from runtime groups to security groups. Every
 * method follows the same path. It builds the new entity from its parameters, then counts
 * MappingTenantDatabase rows in the main context. With no rows, it connects to the one database
 * named by tenantDatabaseName and inserts without checking. Otherwise, for each mapped database,
 * it composes a connection string, looks for an existing row by a match key, and updates that row
 * or adds the new one. The ids returned by Tenant_Data_ServicePortal and Tenant_Data_RuntimeGroup
 * are the servicePortalId and executionGroupId inputs of the other methods.
 */
using ELVONEX.Logging;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;
using RALVIDOR.Helpers.Cryptography;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace ELVONEX.DataAccess
{
    /// <summary>
    /// Provides methods that add or update records in the corresponding tables of the tenant database.
    /// </summary>
    internal partial class FlowsterDataConnection
    {
        #region TENANT DATA
        /// <summary>
        /// Inserts or updates a service portal record in the tenant database.
        /// </summary>
        /// <param name="tenantDatabaseName">Database name of transaction/tenant database to connect in order to execute the query.</param>
        /// <returns>Task: returns the id of the service portal, or -1 when it was not looked up</returns>
        internal async Task<int> Tenant_Data_ServicePortal(string tenantDatabaseName, string localAddress, string servicePortalName, string servicePortalDescription, string servicePortalHash, string servicePortalPort, bool servicePortalShown, string servicePortalType, string localProtocol, string localHostname, string localIp)
        {
            // The logger is named after the running method as "DeclaringType.Name", read through
            // reflection; every method here builds its logger the same way.
            var method = System.Reflection.MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            var logger = new Logger(fullMethodName);

            // The else branch replaces this -1 with the result of its final lookup, which is 0
            // rather than -1 when no row matches the search filter.
            int servicePortalId = -1;
            InstallerFlowsterTenantContext tenantContext = new InstallerFlowsterTenantContext();
            ServicePortal newServicePortalEntry = new ServicePortal
            {
                Name = servicePortalName,
                Description = servicePortalDescription,
                Hash = servicePortalHash,
                Image = null,
                Url = localProtocol + "://" + localAddress + ":" + servicePortalPort,
                IsShown = servicePortalShown
            };
            // Holds the row found by the lookup below and is overwritten before use.
            ServicePortal updatedServicePortalEntry = new ServicePortal();
            // When the block ends, the using statement disposes the object that _mainContext
            // refers to. Every method in this class wraps _mainContext the same way.
            using (_mainContext)
            {
                // No mapping rows means the main database lists no tenant databases, so the target
                // is derived from tenantDatabaseName. In the mapped branch, tenantDatabaseName is
                // not read at all.
                if (_mainContext.MappingTenantDatabase.Count() == 0)
                {
                    // Only this branch derives the tenant connection string from
                    // _mainConnectionString. The mapped branch builds it from the stored server,
                    // instance, database name and credentials.
                    string tenantConnectionString = DataAccessUtils.SetTenantConnectionStringBasedOnMainConnectionString(_mainConnectionString, tenantDatabaseName);
                    tenantContext.connectionString = tenantConnectionString;
                    using (tenantContext)
                    {
                        await tenantContext.ServicePortal.AddAsync(newServicePortalEntry);
                        await tenantContext.SaveChangesAsync();
                        // After SaveChangesAsync, Entity Framework Core writes the store-generated
                        // key back to the tracked entity, so the new id can be read here without a
                        // second query.
                        servicePortalId = newServicePortalEntry.Id;
                    }
                }
                else
                {
                    // Include loads the Database navigation with each mapping, so its server and
                    // credential fields are already present when the connection string is
                    // composed.
                    foreach (MappingTenantDatabase databaseEntry in _mainContext.MappingTenantDatabase.Include(x => x.Database))
                    {
                        // The SQL password is stored encrypted in the main database;
                        // ComposeConnectionString decrypts it with AES.
                        string tenantConnectionString = DataAccessUtils.ComposeConnectionString(
                            databaseEntry.Database.ServerName, databaseEntry.Database.SqlInstance, databaseEntry.Database.DbName, databaseEntry.Database.SQLAuthUser, databaseEntry.Database.SqlAuthPassword);
                        // The same tenantContext instance and the same newServicePortalEntry
                        // object are used again on every pass of this loop.
                        tenantContext.connectionString = tenantConnectionString;
                        using (tenantContext)
                        {
                            updatedServicePortalEntry = await tenantContext.ServicePortal
                                .FirstOrDefaultAsync(x => (x.Url.ToLower().Contains(localHostname.ToLower()) || x.Url.ToLower().Contains(localIp)) && x.Name.ToLower().Contains(servicePortalType.ToLower()));
                            // When nothing matches, the prebuilt entity is added as a new row in
                            // this database.
                            if (updatedServicePortalEntry == null)
                            {
                                await tenantContext.ServicePortal.AddAsync(newServicePortalEntry);
                            }
                            else
                            {
                                // Avoid breaking records' relationship by not updating the Image
                                updatedServicePortalEntry.Name = newServicePortalEntry.Name;
                                // IsShown is not copied either, so an existing row keeps its
                                // current visibility flag.
                                updatedServicePortalEntry.Description = newServicePortalEntry.Description;
                                updatedServicePortalEntry.Hash = newServicePortalEntry.Hash;
                                updatedServicePortalEntry.Url = newServicePortalEntry.Url;
                            }
                            // One save commits whichever change was made above, the insert or the
                            // four field updates.
                            await tenantContext.SaveChangesAsync();
                            // The id is read again with the same filter, which covers both the
                            // insert and the update path. The new Url uses localAddress, so if
                            // that contains neither localHostname nor localIp, the new row is not
                            // found and the result is 0. With several mapped databases, the id
                            // from the last one wins.
                            servicePortalId = await tenantContext.ServicePortal
                                .Where(x => (x.Url.ToLower().Contains(localHostname.ToLower()) || x.Url.ToLower().Contains(localIp)) && x.Name.ToLower().Contains(servicePortalType.ToLower()))
                                .Select(x => x.Id)
                                .FirstOrDefaultAsync();
                        }
                    }
                }
            }
            // The caller passes this id as servicePortalId to the feature, setting and user
            // methods.
            return servicePortalId;
        }

        /// <summary>
        /// Stores the five feature flags for one service portal. In the mapped branch, the portal
        /// id alone identifies the row, so each database keeps at most one row per portal that this
        /// method touches.
        /// </summary>
        internal async Task Tenant_Data_ServicePortalFeature(string tenantDatabaseName, int servicePortalId, bool servicePortalSetting, bool servicePortalSecurity, bool servicePortalAgent, bool servicePortalConfiguration, bool servicePortalSessionOptions = false)
        {
            var method = System.Reflection.MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            var logger = new Logger(fullMethodName);

            InstallerFlowsterTenantContext tenantContext = new InstallerFlowsterTenantContext();
            ServicePortalFeature newServicePortalFeatureEntry = new ServicePortalFeature()
            {
                IdServicePortal = servicePortalId,
                Setting = servicePortalSetting,
                Security = servicePortalSecurity,
                Agent = servicePortalAgent,
                Configuration = servicePortalConfiguration,
                SessionOptions = servicePortalSessionOptions
            };
            ServicePortalFeature updatedServicePortalFeatureEntry = new ServicePortalFeature();
            using (_mainContext)
            {
                if (_mainContext.MappingTenantDatabase.Count() == 0)
                {
                    string tenantConnectionString = DataAccessUtils.SetTenantConnectionStringBasedOnMainConnectionString(_mainConnectionString, tenantDatabaseName);
                    tenantContext.connectionString = tenantConnectionString;
                    using (tenantContext)
                    {
                        // The unmapped branch adds a row even if one already exists for this
                        // portal.
                        await tenantContext.ServicePortalFeature.AddAsync(newServicePortalFeatureEntry);
                        await tenantContext.SaveChangesAsync();
                    }
                }
                else
                {
                    foreach (MappingTenantDatabase databaseEntry in _mainContext.MappingTenantDatabase.Include(x => x.Database))
                    {
                        string tenantConnectionString = DataAccessUtils.ComposeConnectionString(
                            databaseEntry.Database.ServerName, databaseEntry.Database.SqlInstance, databaseEntry.Database.DbName, databaseEntry.Database.SQLAuthUser, databaseEntry.Database.SqlAuthPassword);
                        tenantContext.connectionString = tenantConnectionString;
                        using (tenantContext)
                        {
                            // The match key is IdServicePortal only, so flag values play no part
                            // in finding the row.
                            updatedServicePortalFeatureEntry = await tenantContext.ServicePortalFeature
                                .FirstOrDefaultAsync(x => x.IdServicePortal == newServicePortalFeatureEntry.IdServicePortal);
                            if (updatedServicePortalFeatureEntry == null)
                            {
                                await tenantContext.ServicePortalFeature.AddAsync(newServicePortalFeatureEntry);
                            }
                            else
                            {
                                // All five flags are overwritten, including SessionOptions, which
                                // the caller can leave at its false default. IdServicePortal stays
                                // as it is because it is the key that was matched.
                                updatedServicePortalFeatureEntry.Setting = newServicePortalFeatureEntry.Setting;
                                updatedServicePortalFeatureEntry.Security = newServicePortalFeatureEntry.Security;
                                updatedServicePortalFeatureEntry.Agent = newServicePortalFeatureEntry.Agent;
                                updatedServicePortalFeatureEntry.Configuration = newServicePortalFeatureEntry.Configuration;
                                updatedServicePortalFeatureEntry.SessionOptions = newServicePortalFeatureEntry.SessionOptions;
                            }
                            // One save commits either the new row or the flag updates for the
                            // current database.
                            await tenantContext.SaveChangesAsync();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stores one named setting for a service portal. In the mapped branch, a setting is
        /// identified by portal id plus setting name.
        /// </summary>
        internal async Task Tenant_Data_ServicePortalSetting(string tenantDatabaseName, int servicePortalId, string settingName, string settingValue, string settingDescription)
        {
            var method = System.Reflection.MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            var logger = new Logger(fullMethodName);

            InstallerFlowsterTenantContext tenantContext = new InstallerFlowsterTenantContext();
            ServicePortalSetting newServicePortalSettingEntry = new ServicePortalSetting()
            {
                IdServicePortal = servicePortalId,
                Name = settingName,
                Value = settingValue,
                Description = settingDescription
            };
            ServicePortalSetting updatedServicePortalSettingEntry = new ServicePortalSetting();
            using (_mainContext)
            {
                if (_mainContext.MappingTenantDatabase.Count() == 0)
                {
                    string tenantConnectionString = DataAccessUtils.SetTenantConnectionStringBasedOnMainConnectionString(_mainConnectionString, tenantDatabaseName);
                    tenantContext.connectionString = tenantConnectionString;
                    using (tenantContext)
                    {
                        // The unmapped branch inserts without a lookup, so calling it twice with
                        // the same name adds two rows.
                        await tenantContext.ServicePortalSetting.AddAsync(newServicePortalSettingEntry);
                        await tenantContext.SaveChangesAsync();
                    }
                }
                else
                {
                    foreach (MappingTenantDatabase databaseEntry in _mainContext.MappingTenantDatabase.Include(x => x.Database))
                    {
                        string tenantConnectionString = DataAccessUtils.ComposeConnectionString(
                            databaseEntry.Database.ServerName, databaseEntry.Database.SqlInstance, databaseEntry.Database.DbName, databaseEntry.Database.SQLAuthUser, databaseEntry.Database.SqlAuthPassword);
                        tenantContext.connectionString = tenantConnectionString;
                        using (tenantContext)
                        {
                            // The name is compared with ==, which is translated to SQL. Whether
                            // the comparison ignores case depends on the database collation.
                            updatedServicePortalSettingEntry = await tenantContext.ServicePortalSetting
                                .FirstOrDefaultAsync(x => x.IdServicePortal == newServicePortalSettingEntry.IdServicePortal
                                    && x.Name == newServicePortalSettingEntry.Name);
                            if (updatedServicePortalSettingEntry == null)
                            {
                                await tenantContext.ServicePortalSetting.AddAsync(newServicePortalSettingEntry);
                            }
                            else
                            {
                                // Only Value and Description change on an existing row; its portal
                                // id and name are the match key.
                                updatedServicePortalSettingEntry.Value = newServicePortalSettingEntry.Value;
                                updatedServicePortalSettingEntry.Description = newServicePortalSettingEntry.Description;
                            }
                            await tenantContext.SaveChangesAsync();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Links a directory entry, found by user identifier and domain, to a service portal and
        /// stores its REST API token. The token defaults to an empty string.
        /// </summary>
        internal async Task Tenant_Data_ServicePortalUser(string tenantDatabaseName, int servicePortalId, string user, string domainName, string restApiToken = "")
        {
            var method = System.Reflection.MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            var logger = new Logger(fullMethodName);

            InstallerFlowsterTenantContext tenantContext = new InstallerFlowsterTenantContext();
            // IdGroupChild is left out here because it is resolved inside each tenant connection
            // below.
            ServicePortalUser newServicePortalUserEntry = new ServicePortalUser()
            {
                IdServicePortal = servicePortalId,
                RestApitoken = restApiToken
            };
            ServicePortalUser updatedServicePortalUserEntry = new ServicePortalUser();
            using (_mainContext)
            {
                if (_mainContext.MappingTenantDatabase.Count() == 0)
                {
                    string tenantConnectionString = DataAccessUtils.SetTenantConnectionStringBasedOnMainConnectionString(_mainConnectionString, tenantDatabaseName);
                    tenantContext.connectionString = tenantConnectionString;
                    using (tenantContext)
                    {
                        // The GroupChild id is looked up by identifier and domain, ignoring case.
                        // If no entry matches, FirstOrDefaultAsync returns 0, and the row is
                        // inserted with IdGroupChild 0.
                        newServicePortalUserEntry.IdGroupChild = await tenantContext.GroupChild.Where(x => x.Identifier.Equals(user, StringComparison.InvariantCultureIgnoreCase) && x.Domain.Equals(domainName, StringComparison.InvariantCultureIgnoreCase)).Select(x => x.Id).FirstOrDefaultAsync();
                        await tenantContext.ServicePortalUser.AddAsync(newServicePortalUserEntry);
                        await tenantContext.SaveChangesAsync();
                    }
                }
                else
                {
                    foreach (MappingTenantDatabase databaseEntry in _mainContext.MappingTenantDatabase.Include(x => x.Database))
                    {
                        string tenantConnectionString = DataAccessUtils.ComposeConnectionString(
                            databaseEntry.Database.ServerName, databaseEntry.Database.SqlInstance, databaseEntry.Database.DbName, databaseEntry.Database.SQLAuthUser, databaseEntry.Database.SqlAuthPassword);
                        tenantContext.connectionString = tenantConnectionString;
                        using (tenantContext)
                        {
                            // The id is looked up again for every mapped database, because each
                            // tenant database has its own GroupChild rows. The same entity object
                            // carries the id for that pass.
                            newServicePortalUserEntry.IdGroupChild = await tenantContext.GroupChild.Where(x => x.Identifier.Equals(user, StringComparison.InvariantCultureIgnoreCase) && x.Domain.Equals(domainName, StringComparison.InvariantCultureIgnoreCase)).Select(x => x.Id).FirstOrDefaultAsync();
                            // The key is the pair of portal id and GroupChild id, so one user can
                            // hold rows for several portals.
                            updatedServicePortalUserEntry = await tenantContext.ServicePortalUser
                                .FirstOrDefaultAsync(x => x.IdServicePortal == newServicePortalUserEntry.IdServicePortal && x.IdGroupChild == newServicePortalUserEntry.IdGroupChild);
                            if (updatedServicePortalUserEntry == null)
                            {
                                await tenantContext.ServicePortalUser.AddAsync(newServicePortalUserEntry);
                            }
                            else
                            {
                                // IdGroupChild already equals the matched value, so in practice
                                // the token is the only field that changes.
                                updatedServicePortalUserEntry.IdGroupChild = newServicePortalUserEntry.IdGroupChild;
                                updatedServicePortalUserEntry.RestApitoken = newServicePortalUserEntry.RestApitoken;
                            }
                            // One save commits either the new user row or the updated token for
                            // the current database.
                            await tenantContext.SaveChangesAsync();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ensures a runtime group with the given name exists and returns its id, which later
        /// becomes executionGroupId for the security group mapping.
        /// </summary>
        internal async Task<int> Tenant_Data_RuntimeGroup(string tenantDatabaseName, string executionGroupName)
        {
            var method = System.Reflection.MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            var logger = new Logger(fullMethodName);

            // The id stays -1 only if no branch below assigns it. A failed lookup by name yields 0
            // instead.
            int executionGroupId = -1;
            InstallerFlowsterTenantContext tenantContext = new InstallerFlowsterTenantContext();
            RuntimeGroup newRuntimeGroupEntry = new RuntimeGroup()
            {
                GroupName = executionGroupName
            };
            using (_mainContext)
            {
                if (_mainContext.MappingTenantDatabase.Count() == 0)
                {
                    string tenantConnectionString = DataAccessUtils.SetTenantConnectionStringBasedOnMainConnectionString(_mainConnectionString, tenantDatabaseName);
                    tenantContext.connectionString = tenantConnectionString;
                    using (tenantContext)
                    {
                        await tenantContext.RuntimeGroup.AddAsync(newRuntimeGroupEntry);
                        await tenantContext.SaveChangesAsync();
                        // The id is read back by name, ignoring case, instead of from the tracked
                        // entity. If several groups share the name in different case, the first
                        // one returned is used.
                        executionGroupId = await tenantContext.RuntimeGroup.Where(x => x.GroupName.Equals(newRuntimeGroupEntry.GroupName, StringComparison.InvariantCultureIgnoreCase)).Select(x => x.Id).FirstOrDefaultAsync();
                    }
                }
                else
                {
                    foreach (MappingTenantDatabase databaseEntry in _mainContext.MappingTenantDatabase.Include(x => x.Database))
                    {
                        string tenantConnectionString = DataAccessUtils.ComposeConnectionString(
                            databaseEntry.Database.ServerName, databaseEntry.Database.SqlInstance, databaseEntry.Database.DbName, databaseEntry.Database.SQLAuthUser, databaseEntry.Database.SqlAuthPassword);
                        tenantContext.connectionString = tenantConnectionString;
                        using (tenantContext)
                        {
                            // An existing group has no fields to refresh, so it is left unchanged
                            // and only a missing group is added.
                            RuntimeGroup updatedRuntimeGroupEntry = await tenantContext.RuntimeGroup.FirstOrDefaultAsync(x => x.GroupName.Equals(newRuntimeGroupEntry.GroupName, StringComparison.InvariantCultureIgnoreCase));
                            if (updatedRuntimeGroupEntry == null)
                            {
                                await tenantContext.RuntimeGroup.AddAsync(newRuntimeGroupEntry);
                            }
                            // When the group already existed, this save has nothing to commit.
                            await tenantContext.SaveChangesAsync();
                            // With several mapped databases, the id from the last database
                            // processed is the one returned.
                            executionGroupId = await tenantContext.RuntimeGroup.Where(x => x.GroupName.Equals(newRuntimeGroupEntry.GroupName, StringComparison.InvariantCultureIgnoreCase)).Select(x => x.Id).FirstOrDefaultAsync();
                        }
                    }
                }
            }
            // The returned value can be -1, 0 or a real group id, as traced above.
            return executionGroupId;
        }

        /// <summary>
        /// Links a runtime group to a security group. securityGroupId defaults to 1 when the caller
        /// omits it.
        /// </summary>
        internal async Task Tenant_Data_RuntimeGroupSecurityGroupMapping(string tenantDatabaseName, int executionGroupId, int securityGroupId = 1)
        {
            var method = System.Reflection.MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            var logger = new Logger(fullMethodName);

            InstallerFlowsterTenantContext tenantContext = new InstallerFlowsterTenantContext();
            RuntimeGroupSecurityGroupMapping newRuntimeGroupSecurityGroupEntry = new RuntimeGroupSecurityGroupMapping()
            {
                IdRuntimeGroup = executionGroupId,
                IdSecurityGroup = securityGroupId
            };
            using (_mainContext)
            {
                if (_mainContext.MappingTenantDatabase.Count() == 0)
                {
                    string tenantConnectionString = DataAccessUtils.SetTenantConnectionStringBasedOnMainConnectionString(_mainConnectionString, tenantDatabaseName);
                    tenantContext.connectionString = tenantConnectionString;
                    using (tenantContext)
                    {
                        // The unmapped branch inserts the pair without checking for a duplicate.
                        await tenantContext.RuntimeGroupSecurityGroupMapping.AddAsync(newRuntimeGroupSecurityGroupEntry);
                        await tenantContext.SaveChangesAsync();
                    }
                }
                else
                {
                    foreach (MappingTenantDatabase databaseEntry in _mainContext.MappingTenantDatabase.Include(x => x.Database))
                    {
                        string tenantConnectionString = DataAccessUtils.ComposeConnectionString(
                            databaseEntry.Database.ServerName, databaseEntry.Database.SqlInstance, databaseEntry.Database.DbName, databaseEntry.Database.SQLAuthUser, databaseEntry.Database.SqlAuthPassword);
                        tenantContext.connectionString = tenantConnectionString;
                        using (tenantContext)
                        {
                            // The row is found by matching both ids. An existing pair has nothing
                            // else to update, so repeated calls leave one row per database.
                            RuntimeGroupSecurityGroupMapping updatedRuntimeGroupSecurityGroupEntry = await tenantContext.RuntimeGroupSecurityGroupMapping
                                .FirstOrDefaultAsync(x => x.IdRuntimeGroup == newRuntimeGroupSecurityGroupEntry.IdRuntimeGroup && x.IdSecurityGroup == newRuntimeGroupSecurityGroupEntry.IdSecurityGroup);
                            if (updatedRuntimeGroupSecurityGroupEntry == null)
                            {
                                await tenantContext.RuntimeGroupSecurityGroupMapping.AddAsync(newRuntimeGroupSecurityGroupEntry);
                            }
                            // Commits the added pair, or nothing when the pair already existed.
                            await tenantContext.SaveChangesAsync();
                        }
                    }
                }
            }
        }
        #endregion
    }
}
