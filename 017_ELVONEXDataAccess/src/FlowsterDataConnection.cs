/*
 * Installs and updates the platform's databases through Entity Framework Core. One main context is
 * built from the main connection string and holds settings, tenants, registered databases, users,
 * agents and the mappings between them, while short-lived tenant contexts point at single tenant
 * databases. SchemaMigrations migrates the main database, then either creates and seeds a first
 * tenant database or migrates every registered one. Each Main_Data_* method upserts one kind of
 * row, matching existing rows ignoring case, saves, looks up the row's id and adds a tenant
 * mapping if none exists; Main_Data_Tenant returns the tenant id the others take. All of them
 * share the one main context and dispose it when they finish.
 */
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;
using RALVIDOR.Helpers.Cryptography;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using ELVONEX.Logging;
using Microsoft.EntityFrameworkCore;

namespace ELVONEX.DataAccess
{
    internal partial class FlowsterDataConnection
    {
        /// <summary>
        /// Kept whole so tenant connection strings can be derived from its server, instance, user
        /// and password segments.
        /// </summary>
        private readonly string _mainConnectionString;
        /// <summary>
        /// Created only in the constructor and shared by every method; each method's using block
        /// disposes it when that method ends.
        /// </summary>
        private readonly InstallerFlowsterMainContext _mainContext;

        public FlowsterDataConnection(string mainConnectionString)
        {
            _mainConnectionString = mainConnectionString;
            // The context takes its target database through the connectionString field set on the
            // next line.
            _mainContext = new InstallerFlowsterMainContext();
            _mainContext.connectionString = _mainConnectionString;
        }

        /// <summary>
        /// Builds a tenant context on the same server and instance as the main connection, with the
        /// same user and decrypted password, pointing at the first database the mapping table lists
        /// for that server and instance. Example: "Data Source=SRV\SQLEXPRESS;..." gives server
        /// "srv" and instance "sqlexpress", lowercased along with the key.
        /// </summary>
        private async Task<InstallerFlowsterTenantContext> GetFirstTenantContext()
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = $"{method.DeclaringType}.{method.Name}";
            Logger logger = new Logger(fullMethodName);

            // Takes the value of the first segment starting with "data source=", ignoring case; if
            // no segment matches, FirstOrDefault returns null and ToLower throws
            // NullReferenceException.
            string mainDatasource = _mainConnectionString.Split(';').FirstOrDefault(x => x.ToLower().StartsWith("data source=")).ToLower().Replace("data source=", "");
            string mainSqlServerName = mainDatasource.Trim().Split('\\')[0];
            // Instance is the text after the backslash, or empty when there is none; a trailing
            // backslash alone, as in "srv\", also yields empty because TrimEnd removes it first.
            string mainSqlInstance = mainDatasource.Trim().TrimEnd('\\').Contains('\\') ? mainDatasource.Trim().Split('\\')[1] : string.Empty;

            string mainSqlUser = _mainConnectionString.Split(';').FirstOrDefault(x => x.ToLower().StartsWith("user id=")).ToLower().Replace("user id=", "");
            // The value is handed to Decrypt.WithAES below, with the same ProtStrings key that
            // Main_Data_Database passes to Encrypt.WithAES.
            string encrMainSqlPassword = _mainConnectionString.Split(';').FirstOrDefault(x => x.ToLower().StartsWith("password=")).ToLower().Replace("password=", "");

            // Filters on the main server and instance only, so this is the first mapped database
            // there; null if no mapping matches, and that null goes into the composed string.
            string tenantDatabaseName = await _mainContext.MappingTenantDatabase.Where(x => x.Database.ServerName.Equals(mainSqlServerName, StringComparison.InvariantCultureIgnoreCase) && x.Database.SqlInstance.Equals(mainSqlInstance, StringComparison.InvariantCultureIgnoreCase)).Select(x => x.Database.DbName).FirstOrDefaultAsync();

            string tenantConnectionString = DataAccessUtils.ComposeConnectionString(mainSqlServerName,
                                                                                    mainSqlInstance,
                                                                                    tenantDatabaseName,
                                                                                    mainSqlUser,
                                                                                    Decrypt.WithAES(encrMainSqlPassword, ProtStrings.GetString(ProtStrings.lsb)));

            InstallerFlowsterTenantContext output = new InstallerFlowsterTenantContext();
            output.connectionString = tenantConnectionString;
            return output;
        }

        /// <summary>
        /// The main database is migrated first because the tenant branch reads its Databases table.
        /// tenantDatabaseName is used only when that table has no rows. Any exception is logged and
        /// not rethrown, so the returned task completes either way.
        /// </summary>
        internal async Task SchemaMigrations(string tenantDatabaseName)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = $"{method.DeclaringType}.{method.Name}";
            Logger logger = new Logger(fullMethodName);
            string tenantConnectionString = string.Empty;

            // Disposes the shared main context when the block ends.
            using (_mainContext)
            {
                try
                {
                    // Migrate main database
                    await _mainContext.Database.MigrateAsync();
                    logger.Log("Migrated main database.");

                    // Update database Instance. Physical DB. Add misconfigured NULL entries
                    foreach (Database dbEntry in _mainContext.Databases)
                    {
                        // Sets null instances to empty on the tracked entities, so code that calls
                        // ToLower or Equals on SqlInstance, as Main_Data_Database and
                        // GetFirstTenantContext do, has a string to work on.
                        if (dbEntry.SqlInstance == null) dbEntry.SqlInstance = string.Empty;
                    }
                    logger.Log("Updated null dbo.database instance entries to string.empty");

                    // Check first tenant exists. One exists? Use exists to migrate database. New installation? Create first tenant, and migrate database with stored procedures
                    if (await _mainContext.Databases.CountAsync() == 0)
                    {
                        // An empty Databases table marks a new installation: the tenant database
                        // takes the caller's name and the main connection's server and
                        // credentials.
                        using (InstallerFlowsterTenantContext tenantContext = new InstallerFlowsterTenantContext())
                        {
                            tenantConnectionString = DataAccessUtils.SetTenantConnectionStringBasedOnMainConnectionString(_mainConnectionString, tenantDatabaseName);
                            tenantContext.connectionString = tenantConnectionString;
                            await tenantContext.Database.MigrateAsync();
                            // These SQL resource scripts run only for a new tenant and only after
                            // MigrateAsync has created the tables; existing tenants in the else
                            // branch get migrations alone.
                            await tenantContext.Database.ExecuteSqlCommandAsync(Properties.Resources.FK_WF_Schedule_Scheduler_Daily);
                            await tenantContext.Database.ExecuteSqlCommandAsync(Properties.Resources.FK_WF_Schedule_Scheduler_Hourly);
                            await tenantContext.Database.ExecuteSqlCommandAsync(Properties.Resources.FK_WF_Schedule_Scheduler_Minutely);
                            await tenantContext.Database.ExecuteSqlCommandAsync(Properties.Resources.FK_WF_Schedule_Scheduler_Monthly);
                            await tenantContext.Database.ExecuteSqlCommandAsync(Properties.Resources.FK_WF_Schedule_Scheduler_Weekly);
                            await tenantContext.Database.ExecuteSqlCommandAsync(Properties.Resources.FK_WF_Schedule_Scheduler_Yearly);
                            await tenantContext.Database.ExecuteSqlCommandAsync(Properties.Resources.NotifiedSequentialUser);

                            logger.Log("Migrated new tenant database");
                        }
                    }
                    else
                    {
                        // Run migrations on existing Tenant databases
                        foreach (Database databaseEntry in _mainContext.Databases)
                        {
                            using (InstallerFlowsterTenantContext tenantContext = new InstallerFlowsterTenantContext())
                            {
                                // Each registered database gets its own context from its stored
                                // server, instance, name and credentials; since the catch is
                                // outside the loop, a failure on one database skips all that
                                // follow.
                                tenantContext.connectionString = DataAccessUtils.ComposeConnectionString(databaseEntry.ServerName,
                                                                                                        databaseEntry.SqlInstance,
                                                                                                        databaseEntry.DbName,
                                                                                                        databaseEntry.SQLAuthUser,
                                                                                                        databaseEntry.SqlAuthPassword);
                                await tenantContext.Database.MigrateAsync();
                            }
                            logger.Log("Migrated existing tenant database " + databaseEntry.DbName + "@" + databaseEntry.ServerName + "." + databaseEntry.SqlInstance);
                        }                        
                    }
                }
                catch (Exception exception)
                {
                    // Logged and swallowed; the method then logs its exit as usual.
                    logger.Log("failed to execute migrations", exception);
                }
            }
            logger.Log("Exiting method");
        }

        /// <summary>
        /// Deletes every setting whose name starts with "msi_" in any case, then writes the four
        /// install values, updating a setting whose name matches ignoring case or adding it
        /// otherwise. Example: an existing "installpath" row receives the new installPath value
        /// rather than a second INSTALLPATH row being added.
        /// </summary>
        internal async Task Main_Data_AppSettings(string licenseBody, string installDate, string centralizedRepositoryPath, string installPath)
        {
            MethodBase _method = MethodBase.GetCurrentMethod();
            string fullMethodName = $"{_method.DeclaringType}.{_method.Name}";
            Logger logger = new Logger(fullMethodName);

            // Prepare new entries to be inserted
            List<AppSetting> newAppSettingsList = new List<AppSetting>
            {
                new AppSetting { Name = "LicenseBody", Value = licenseBody },
                new AppSetting { Name = "InstallDate", Value = installDate },
                new AppSetting { Name = "CentralizedRepositoryPath", Value = centralizedRepositoryPath },
                new AppSetting { Name = "INSTALLPATH", Value = installPath }
            };

            using (_mainContext)
            {
                // Prepare configs for removal then, perform removal
                foreach (AppSetting entry in _mainContext.AppSetting)
                {
                    // Remove only marks the entity as deleted; the rows leave the database at the
                    // SaveChangesAsync after the loop.
                    if (entry.Name.ToLower().StartsWith("msi_"))
                    {
                        _mainContext.AppSetting.Remove(entry);
                    }
                }
                await _mainContext.SaveChangesAsync();

                // Iterate removed configs comparing them with new paramaters
                foreach (AppSetting newEntry in newAppSettingsList)
                {
                    bool entryExists = false;
                    AppSetting updateEntry = new AppSetting();

                    // Each pass queries AppSetting again, so a name added and saved in an earlier
                    // pass is found as existing.
                    foreach (AppSetting existingEntry in _mainContext.AppSetting)
                    {
                        if (existingEntry.Name.ToLower() == newEntry.Name.ToLower())
                        {
                            entryExists = true;
                            updateEntry = existingEntry;
                            break;
                        }
                    }

                    if (entryExists)
                    {
                        // The entity is tracked, so this value change is written by the save
                        // below.
                        updateEntry.Value = newEntry.Value;
                    }
                    else
                    {
                        await _mainContext.AppSetting.AddAsync(newEntry);
                    }
                    // Saves once per setting, so a failure partway leaves the earlier settings
                    // already stored.
                    await _mainContext.SaveChangesAsync();
                }
            }
            logger.Log("Exiting method");
        }

        /// <summary>
        /// Adds a tenant unless one already has the same name ignoring case, then returns its id.
        /// The id lookup compares names with ==, so how case is treated there depends on the
        /// database; with no match it returns the int default 0.
        /// </summary>
        internal async Task<int> Main_Data_Tenant(string tenantName)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = $"{method.DeclaringType}.{method.Name}";
            Logger logger = new Logger(fullMethodName);
            bool tenantExists = false;
            int tenantId;

            using (_mainContext)
            {
                foreach (Tenant existingTenant in _mainContext.Tenant)
                {
                    if (existingTenant.Name.ToLower() == tenantName.ToLower())
                    {
                        tenantExists = true;
                        break;
                    }
                }

                if (!tenantExists)
                {
                    await _mainContext.Tenant.AddAsync(new Tenant { Name = tenantName });
                }
                // Runs even when nothing was added, so a new row has its generated Id before the
                // lookup.
                await _mainContext.SaveChangesAsync();
                tenantId = _mainContext.Tenant.Where(x => x.Name == tenantName).Select(x => x.Id).FirstOrDefault();
            }
            return tenantId;
        }

        /// <summary>
        /// Registers the main connection's own server, instance and catalog in the Databases table
        /// and maps that row to tenantId. Example: "Data Source=SRV01\SQLEXPRESS;Initial
        /// Catalog=Main;User Id=sa;Password=p" gives ServerName SRV01, SqlInstance SQLEXPRESS,
        /// DbName Main, SQLAuthUser sa and the encrypted form of p.
        /// </summary>
        internal async Task Main_Data_Database(string tenantDatabaseName, int tenantId)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = $"{method.DeclaringType}.{method.Name}";
            Logger logger = new Logger(fullMethodName);

            // Prepare data for dbo.databases primary table
            string[] parsedMainConnection = _mainConnectionString.Split(';');
            Database updateDatabaseEntry = new Database();
            // Segments are found with Contains on lowercased text, then split on '=' keeping the
            // second piece in its original case. Data Source and Initial Catalog must be present
            // or the split runs on null and throws; a missing User Id or Password gives an empty
            // string instead.
            Database newDatabaseEntry = new Database
            {
                ServerName = parsedMainConnection.Where(x => x.ToLower().Contains("data source=")).FirstOrDefault().Split('=')[1].Split('\\')[0],
                SqlInstance = parsedMainConnection.Where(x => x.ToLower().Contains("data source=")).FirstOrDefault().Split('=')[1].Contains('\\') ? parsedMainConnection.Where(x => x.ToLower().Contains("data source=")).FirstOrDefault().Split('=')[1].Split('\\')[1] : string.Empty,
                DbName = parsedMainConnection.Where(x => x.ToLower().Contains("initial catalog=")).FirstOrDefault().Split('=')[1],
                SQLAuthUser = parsedMainConnection.Where(x => x.ToLower().Contains("user id=")).FirstOrDefault() != null ? parsedMainConnection.Where(x => x.ToLower().Contains("user id=")).FirstOrDefault().Split('=')[1] : string.Empty,
                SqlAuthPassword = parsedMainConnection.Where(x => x.ToLower().Contains("password=")).FirstOrDefault() != null ? Encrypt.WithAES(parsedMainConnection.Where(x => x.ToLower().Contains("password=")).FirstOrDefault().Split('=')[1], ProtStrings.GetString(ProtStrings.lsb)) : string.Empty
            };

            // Prepare data for dbo.mappingTenantDatabases
            bool databaseEntryExists = false;
            MappingTenantDatabase newMappingTenantDatabaseEntry = new MappingTenantDatabase();
            bool mtdEntryExists = false;

            using (_mainContext)
            {
                // Check database exists to manage INSERT or UPDATE on dbo.databases
                foreach (Database entry in _mainContext.Databases)
                {
                    // A database is the same when server, instance and name all match ignoring
                    // case.
                    if (entry.ServerName.ToLower() == newDatabaseEntry.ServerName.ToLower() &&
                        entry.SqlInstance.ToLower() == newDatabaseEntry.SqlInstance.ToLower() &&
                        entry.DbName.ToLower() == newDatabaseEntry.DbName.ToLower())
                    {
                        databaseEntryExists = true;
                        updateDatabaseEntry = entry;
                        break;
                    }
                }

                // If database does not exist, add database
                // Else, update database
                if (!databaseEntryExists)
                {
                    await _mainContext.Databases.AddAsync(newDatabaseEntry);
                }
                else
                {
                    // Credentials are replaced only when the user name differs; with the same
                    // user, a changed password is not stored.
                    if (updateDatabaseEntry.SQLAuthUser.ToLower() != newDatabaseEntry.SQLAuthUser.ToLower())
                    {
                        updateDatabaseEntry.SQLAuthUser = newDatabaseEntry.SQLAuthUser;
                        updateDatabaseEntry.SqlAuthPassword = newDatabaseEntry.SqlAuthPassword;
                    }
                }
                await _mainContext.SaveChangesAsync();

                // Matches tenant and database based on entries above
                newMappingTenantDatabaseEntry.IdTenant = tenantId;
                // Queried after the save so a newly added row has its generated Id; 0 if nothing
                // matches.
                newMappingTenantDatabaseEntry.IdDatabase = await _mainContext.Databases.Where(x => x.ServerName.ToLower() == newDatabaseEntry.ServerName.ToLower() &&
                                                                                             x.SqlInstance.ToLower() == newDatabaseEntry.SqlInstance.ToLower() &&
                                                                                             x.DbName.ToLower() == newDatabaseEntry.DbName.ToLower()).Select(x => x.Id).FirstOrDefaultAsync();

                // Insert entry if mapping between tenant and database doesn't exist
                foreach (MappingTenantDatabase mtdEntry in _mainContext.MappingTenantDatabase)
                {
                    // Skips the insert when this tenant and database pair is already mapped, so
                    // repeated runs add no duplicate mappings.
                    if (mtdEntry.IdTenant == newMappingTenantDatabaseEntry.IdTenant &&
                        mtdEntry.IdDatabase == newMappingTenantDatabaseEntry.IdDatabase)
                    {
                        mtdEntryExists = true;
                        break;
                    }
                }
                if (!mtdEntryExists)
                {
                    await _mainContext.MappingTenantDatabase.AddAsync(newMappingTenantDatabaseEntry);
                }
                await _mainContext.SaveChangesAsync();
            }
        }

        /// <summary>
        /// Upserts a user and maps it to tenantId. The domain is userDomain only when userType is
        /// exactly "ad" (case-sensitive); any other type stores "custom".
        /// </summary>
        internal async Task Main_Data_User(string userSAMAcc, string userDomain, string userType, int tenantId)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = $"{method.DeclaringType}.{method.Name}";
            Logger logger = new Logger(fullMethodName);

            // Prepare data for dbo.user
            User newUserEntry = new User
            {
                Domain = userType == "ad" ? userDomain : "custom",
                SamAccount = userSAMAcc,
                IsMaster = false
            };
            User updateUserEntry = new User();

            // Use data for dbo.mappingTenantUser
            bool userEntryExists = false;
            MappingTenantUser newMappingTenantUserEntry = new MappingTenantUser();
            bool mtuEntryExists = false;

            using (_mainContext)
            {
                // Check if user exists then, parse the entry
                foreach (User userEntry in _mainContext.User)
                {
                    // Domains match when either contains the other ignoring case, so "corp"
                    // matches "corp.local"; the account name must match apart from case. The first
                    // user meeting both tests is taken.
                    if ((userEntry.Domain.ToLower().Contains(newUserEntry.Domain.ToLower()) ||
                        newUserEntry.Domain.ToLower().Contains(userEntry.Domain.ToLower())) &&
                        userEntry.SamAccount.ToLower() == newUserEntry.SamAccount.ToLower())
                    {
                        userEntryExists = true;
                        updateUserEntry = userEntry;
                        break;
                    }
                }

                // If user doesn't exist, add user
                // Else update user
                if (!userEntryExists)
                {
                    await _mainContext.User.AddAsync(newUserEntry);
                }
                else
                {
                    // An existing user takes the new domain text and always loses master status.
                    updateUserEntry.Domain = newUserEntry.Domain;
                    updateUserEntry.IsMaster = false;
                }
                await _mainContext.SaveChangesAsync();

                // Matches tenant and user based on entries above
                newMappingTenantUserEntry.IdTenant = tenantId;
                // Uses the same loose domain match as the loop above; if several users match,
                // FirstOrDefaultAsync takes whichever row the database returns first.
                newMappingTenantUserEntry.IdUser = await _mainContext.User.Where(x => (x.Domain.ToLower().Contains(newUserEntry.Domain.ToLower()) ||
                                                                                   newUserEntry.Domain.ToLower().Contains(x.Domain.ToLower())) &&
                                                                                   x.SamAccount.ToLower() == newUserEntry.SamAccount.ToLower()).Select(x => x.Id).FirstOrDefaultAsync();

                // Insert entry if mapping between tenant and user doesn't exist
                foreach (MappingTenantUser mtuEntry in _mainContext.MappingTenantUser)
                {
                    // Adds the tenant mapping only when this tenant and user pair is not mapped
                    // yet.
                    if (mtuEntry.IdTenant == newMappingTenantUserEntry.IdTenant && mtuEntry.IdUser == newMappingTenantUserEntry.IdUser)
                    {
                        mtuEntryExists = true;
                        break;
                    }
                }
                if (!mtuEntryExists)
                {
                    await _mainContext.MappingTenantUser.AddAsync(newMappingTenantUserEntry);
                }
                await _mainContext.SaveChangesAsync();
            }
        }

        /// <summary>
        /// Upserts the agent for this machine and maps it to tenantId. An existing agent is
        /// recognised by the host part of its stored endpoint: equal to localHostname ignoring
        /// case, or to localIp exactly. Its name and endpoint are then overwritten with the new
        /// values.
        /// </summary>
        internal async Task Main_Data_ExecutionAgent(string executionAgentName, string executionAgentEndpoint, string localHostname, string localIp, int tenantId)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = $"{method.DeclaringType}.{method.Name}";
            Logger logger = new Logger(fullMethodName);

            // dbo.agents configuration
            Agents newAgentEntry = new Agents
            {
                AgentName = executionAgentName,
                Endpoint = executionAgentEndpoint
            };
            bool agentEntryExists = false;
            Agents updateAgentEntry = new Agents();
            int agentEntryId = -1;

            // dbo.mappingTenantAgent configuration
            MappingTenantAgent newMappingTenantAgentEntry = new MappingTenantAgent();
            bool mtaEntryExists = false;

            using (_mainContext)
            {
                foreach (Agents agentEntry in _mainContext.Agents)
                {
                    // The host is taken from each stored endpoint by
                    // DataAccessUtils.ParseEndpointToHostnameOrIP, and the comparison runs row by
                    // row in memory.
                    string agentEntryEndpointHost = DataAccessUtils.ParseEndpointToHostnameOrIP(agentEntry.Endpoint);
                    if (agentEntryEndpointHost.Equals(localHostname, StringComparison.InvariantCultureIgnoreCase) || agentEntryEndpointHost.Equals(localIp))
                    {
                        agentEntryExists = true;
                        updateAgentEntry = agentEntry;
                        agentEntryId = agentEntry.Id;
                        break;
                    }
                }

                if (!agentEntryExists)
                {
                    await _mainContext.Agents.AddAsync(newAgentEntry);
                }
                else
                {
                    updateAgentEntry.AgentName = newAgentEntry.AgentName;
                    updateAgentEntry.Endpoint = newAgentEntry.Endpoint;
                }
                await _mainContext.SaveChangesAsync();

                // Matches tenant and agent based on entries above
                newMappingTenantAgentEntry.IdTenant = tenantId;
                // Looked up by the new name and endpoint ignoring case, which after the save finds
                // the row just inserted or updated unless another row holds the same pair.
                newMappingTenantAgentEntry.IdAgent = await _mainContext.Agents.Where(x => x.AgentName.ToLower() == newAgentEntry.AgentName.ToLower() &&
                                                                                     x.Endpoint.ToLower() == newAgentEntry.Endpoint.ToLower()).Select(x => x.Id).FirstOrDefaultAsync();

                // Insert entry if mapping between tenant and agent doesn't exist
                foreach (MappingTenantAgent mtaEntry in _mainContext.MappingTenantAgent)
                {
                    // Adds the tenant mapping only when this tenant and agent pair is not mapped
                    // yet.
                    if (mtaEntry.IdTenant == newMappingTenantAgentEntry.IdTenant && mtaEntry.IdAgent == newMappingTenantAgentEntry.IdAgent)
                    {
                        mtaEntryExists = true;
                        break;
                    }
                }
                if (!mtaEntryExists)
                {
                    await _mainContext.MappingTenantAgent.AddAsync(newMappingTenantAgentEntry);
                }
                await _mainContext.SaveChangesAsync();
            }
        }
    }
}
