/*
 * Removes, or reports, database rows that tie the local machine to the main database and to each
 * tenant database that the main database lists. Each public method builds a connection string for
 * the main database from the caller's server, instance and credentials. It then walks every row of
 * the main Databases set, builds a second connection string from that row and opens a tenant
 * context with it. A stored endpoint or URL counts as this machine when the value
 * ParseEndpointToHostnameOrIP returns for it equals localHostname ignoring case, or equals localIp
 * exactly. Errors inside one tenant are logged through DebugFlowster and the loop moves on to the
 * next tenant.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;
using RALVIDOR.Helpers.Cryptography;
using RenviRio;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ELVONEX.DataAccess
{
    public partial class Operations
    {

        // for tenants main engine failurs
        // ---------------------------------------------------------------
        public static void DatabaseRemove_51_MainEngineData(
            string mainServer,
            string mainInstance,
            string mainDatabaseName,
            string mainUser,
            string mainPassword,
            string localHostname,
            string localIp
            )
        {
            // Deletes every Components row, in every tenant database, whose endpoint points at
            // this machine. The methodName string built from reflection is used only to label the
            // log entries written by DebugFlowster.
            MethodBase mBase = MethodBase.GetCurrentMethod();
            string methodName = $"{mBase.DeclaringType}.{mBase.Name}";

            // The main context stays open for the whole method, because Databases is enumerated
            // while each tenant context is created and disposed inside the loop.
            using (var mDal = new InstallerFlowsterMainContext())
            {
                // detect connectionType
                string mConnectionString = string.Empty;
                // Windows integrated security is the default. SQL authentication is chosen only
                // when mainUser holds something other than the placeholder "0" after trimming, so
                // null, "" and " 0 " all keep windows.
                string mConnectionType = "windows";

                if (!string.IsNullOrEmpty(mainUser) && mainUser.Trim() != "0") // SqlAuthUser
                    mConnectionType = "sql";


                if (mConnectionType == "windows")
                {
                    // An instance that is null, empty or "0" means the default instance, so Data
                    // Source is the bare server name. Otherwise it is server\instance: server
                    // "srv01" with instance "SQLEXP" gives "srv01\SQLEXP". Unlike mainUser, the
                    // instance is not trimmed before it is compared with "0".
                    if (string.IsNullOrEmpty(mainInstance) || mainInstance == "0") // SqlInstance
                    {
                        mConnectionString = $"Data Source={mainServer};Initial Catalog={mainDatabaseName};Integrated Security=true;MultipleActiveResultSets=true";
                    }
                    else
                    {
                        mConnectionString = $"Data Source={mainServer}\\{mainInstance};Initial Catalog={mainDatabaseName};Integrated Security=true;MultipleActiveResultSets=true";
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(mainInstance) || mainInstance == "0") // SqlInstance
                    {
                        // In SQL mode mainPassword goes into the string exactly as passed in.
                        // Tenant passwords further down are decrypted first.
                        mConnectionString = $"Data Source={mainServer};Initial Catalog={mainDatabaseName};User Id={mainUser};Password={mainPassword};MultipleActiveResultSets=true";
                    }
                    else
                    {
                        mConnectionString = $"Data Source={mainServer}\\{mainInstance};Initial Catalog={mainDatabaseName};User Id={mainUser};Password={mainPassword};MultipleActiveResultSets=true";
                    }
                }
                // Set before the first query on Databases, so that the enumeration below runs
                // against the database just described.
                mDal.connectionString = mConnectionString;

                string tenantConnectionString = string.Empty;
                // Each Databases row describes one tenant database: its server name or IP, an
                // optional instance, the database name and the SQL credentials.
                foreach (RALVIDOR.Flowster.DAL.TenantLibrary.Database.Database db in mDal.Databases)
                {
                    // A new tenant context is made for each row and disposed before the next row,
                    // so tracked entities and pending deletions of one tenant never mix with those
                    // of another.
                    using (var tenantRemovalDal = new InstallerFlowsterTenantContext())
                    {
                        string tenantServerEndpoint = string.Empty;
                        // ServerName is used when it is non-empty and not "0"; otherwise ServerIp
                        // is used. The same "0" placeholder rule decides whether the instance is
                        // appended, so an empty ServerName, an IP value and SqlInstance "INST"
                        // give that IP followed by "\INST".
                        if (!string.IsNullOrEmpty(db.ServerName) && db.ServerName != "0")
                        {
                            if (!string.IsNullOrEmpty(db.SqlInstance) && db.SqlInstance != "0")
                            {
                                tenantServerEndpoint = db.ServerName + "\\" + db.SqlInstance;
                            }
                            else
                            {
                                tenantServerEndpoint = db.ServerName;
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(db.SqlInstance) && db.SqlInstance != "0")
                            {
                                tenantServerEndpoint = db.ServerIp + "\\" + db.SqlInstance;
                            }
                            else
                            {
                                tenantServerEndpoint = db.ServerIp;
                            }
                        }

                        // The credentials follow the same placeholder rule. An SQLAuthUser that is
                        // empty or "0" selects integrated security; otherwise SqlAuthPassword is
                        // decrypted with Decrypt.WithAES, using the key string from ProtStrings,
                        // before it is placed in the string.
                        if (string.IsNullOrEmpty(db.SQLAuthUser) || db.SQLAuthUser == "0")
                        {
                            tenantConnectionString = $"Data Source={tenantServerEndpoint};Initial Catalog={db.DbName};Integrated Security=true;MultipleActiveResultSets=true";
                        }
                        else
                        {
                            tenantConnectionString = $"Data Source={tenantServerEndpoint};Initial Catalog={db.DbName};User Id={db.SQLAuthUser};Password={Decrypt.WithAES(db.SqlAuthPassword, ProtStrings.GetString(ProtStrings.lsb))};MultipleActiveResultSets=true";
                        }

                        // The connection string and the decryption are built before this try, so
                        // an exception there leaves the method. The outer catch covers setting up
                        // and using the tenant context. The inner catch covers reading and saving
                        // Components. Both only log, and the loop then continues with the next
                        // tenant.
                        try
                        {
                            tenantRemovalDal.connectionString = tenantConnectionString;
                            // Reading Database.ProviderName is the first use of the tenant
                            // context, and it writes one info line per tenant visited.
                            DebugFlowster.WriteInfo(
                                methodName, $"[in foreach] {tenantRemovalDal.Database.ProviderName}");
                            try
                            {
                                // A matching component is only marked for removal here. All marked
                                // rows of this tenant are written by the one SaveChanges call
                                // after the loop.
                                foreach (Components component in tenantRemovalDal.Components)
                                {
                                    if (ParseEndpointToHostnameOrIP(component.Endpoint).ToLower() == localHostname.ToLower() || ParseEndpointToHostnameOrIP(component.Endpoint) == localIp)
                                    {
                                        tenantRemovalDal.Components.Remove(component);
                                    }
                                }
                                // There is one SaveChanges per tenant. If it throws, the exception
                                // is logged together with the tenant database name and processing
                                // moves on to the next tenant.
                                tenantRemovalDal.SaveChanges();
                            }
                            catch (System.Exception exSaveComponents)
                            {
                                DebugFlowster.WriteException(
                                    exSaveComponents,
                                    methodName,
                                    $"failed to remove {localIp} dbo.Components dbEntries from {db.DbName}");
                            }
                        }
                        catch (System.Exception exSetupTenantConnection)
                        {
                            DebugFlowster.WriteException(
                                exSetupTenantConnection, methodName, $"foreach tenant main engine data removal failed for ^^^^ this tenant db");
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Removes this machine's execution agent. In each tenant it removes the first matching
        /// RuntimeBinding; when that binding was the last member of its runtime group, it also
        /// removes one security-group mapping row of the group and the group itself. Afterwards it
        /// removes every matching Agents row in the main database, together with that row's
        /// MappingTenantAgent rows.
        /// </summary>
        public static void DatabaseRemove_51_ExecutionAgent(
            string mainServer,
            string mainInstance,
            string mainDatabaseName,
            string mainUser,
            string mainPassword,
            string localHostname,
            string localIp)
        {
            MethodBase mBase = MethodBase.GetCurrentMethod();
            string methodName = $"{mBase.DeclaringType}.{mBase.Name}";

            using (var mDal = new InstallerFlowsterMainContext())
            {
                // detect connectionType
                string mConnectionString = string.Empty;
                string mConnectionType = "windows";

                // Same credential rule as in the method above: a mainUser that is null, empty or
                // "0" after trimming keeps Windows authentication.
                if (!string.IsNullOrEmpty(mainUser) && mainUser.Trim() != "0") // SqlAuthUser
                    mConnectionType = "sql";


                if (mConnectionType == "windows")
                {
                    if (string.IsNullOrEmpty(mainInstance) || mainInstance == "0") // SqlInstance
                    {
                        mConnectionString = $"Data Source={mainServer};Initial Catalog={mainDatabaseName};Integrated Security=true;MultipleActiveResultSets=true";
                    }
                    else
                    {
                        mConnectionString = $"Data Source={mainServer}\\{mainInstance};Initial Catalog={mainDatabaseName};Integrated Security=true;MultipleActiveResultSets=true";
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(mainInstance) || mainInstance == "0") // SqlInstance
                    {
                        mConnectionString = $"Data Source={mainServer};Initial Catalog={mainDatabaseName};User Id={mainUser};Password={mainPassword};MultipleActiveResultSets=true";
                    }
                    else
                    {
                        mConnectionString = $"Data Source={mainServer}\\{mainInstance};Initial Catalog={mainDatabaseName};User Id={mainUser};Password={mainPassword};MultipleActiveResultSets=true";
                    }
                }
                mDal.connectionString = mConnectionString;

                string tenantConnectionString = string.Empty;
                // Tenant rows are read from the main database, and the main Agents cleanup waits
                // until every tenant has been visited.
                foreach (RALVIDOR.Flowster.DAL.TenantLibrary.Database.Database db in mDal.Databases)
                {
                    using (var tenantRemovalDal = new InstallerFlowsterTenantContext())
                    {
                        string tenantServerEndpoint = string.Empty;
                        if (!string.IsNullOrEmpty(db.ServerName) && db.ServerName != "0")
                        {
                            if (!string.IsNullOrEmpty(db.SqlInstance) && db.SqlInstance != "0")
                            {
                                tenantServerEndpoint = db.ServerName + "\\" + db.SqlInstance;
                            }
                            else
                            {
                                tenantServerEndpoint = db.ServerName;
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(db.SqlInstance) && db.SqlInstance != "0")
                            {
                                tenantServerEndpoint = db.ServerIp + "\\" + db.SqlInstance;
                            }
                            else
                            {
                                tenantServerEndpoint = db.ServerIp;
                            }
                        }

                        // An SQLAuthUser that is empty or "0" gives integrated security. Otherwise
                        // the stored password is decrypted before it goes into the string.
                        if (string.IsNullOrEmpty(db.SQLAuthUser) || db.SQLAuthUser == "0")
                        {
                            tenantConnectionString = $"Data Source={tenantServerEndpoint};Initial Catalog={db.DbName};Integrated Security=true;MultipleActiveResultSets=true";
                        }
                        else
                        {
                            tenantConnectionString = $"Data Source={tenantServerEndpoint};Initial Catalog={db.DbName};User Id={db.SQLAuthUser};Password={Decrypt.WithAES(db.SqlAuthPassword, ProtStrings.GetString(ProtStrings.lsb))};MultipleActiveResultSets=true";
                        }

                        // Errors in one tenant are logged and skipped. The main-database cleanup
                        // after the loop is outside these try blocks, so an exception there leaves
                        // the method.
                        try
                        {
                            tenantRemovalDal.connectionString = tenantConnectionString;
                            DebugFlowster.WriteInfo(
                                methodName, $"[in foreach] {tenantRemovalDal.Database.ProviderName}");
                            try
                            {
                                // -1 marks that no binding matched. Both ids keep this value when
                                // no binding in this tenant points at this machine.
                                int runtimeBindingId = -1;
                                int runtimeGroupId = -1;

                                // remove RuntimeBinding
                                foreach (RuntimeBinding runtimeBinding in tenantRemovalDal.RuntimeBinding)
                                {
                                    // Because of the break, only the first matching binding is
                                    // taken. A second binding for the same host in the same tenant
                                    // is left in place.
                                    if (ParseEndpointToHostnameOrIP(runtimeBinding.Endpoint).ToLower() == localHostname.ToLower() || ParseEndpointToHostnameOrIP(runtimeBinding.Endpoint) == localIp)
                                    {
                                        runtimeBindingId = runtimeBinding.Id;
                                        runtimeGroupId = runtimeBinding.IdRuntimeGroup;
                                        break;
                                    }
                                }

                                // The group's member count is taken before the removal, so a value
                                // of 1 means the removed binding was the last one. For example,
                                // group 7 with bindings A and B gives 2 and the group is kept;
                                // with A alone it gives 1 and the group is removed.
                                int bindingCount = tenantRemovalDal.RuntimeBinding.Count(x => x.IdRuntimeGroup == runtimeGroupId);
                                // The binding delete is saved on its own before any group rows are
                                // touched, so the mapping and group removals below run after the
                                // binding row is gone.
                                tenantRemovalDal.RuntimeBinding.Remove(
                                    tenantRemovalDal.RuntimeBinding.Where(x => x.Id == runtimeBindingId).FirstOrDefault());
                                tenantRemovalDal.SaveChanges();

                                // cleanup RuntimeGroup and RuntimeGroupSecurityGroupMapping
                                if (runtimeGroupId != -1)
                                {
                                    // The id check above skips this branch when no binding
                                    // matched. Here the group is cleaned up only when the count
                                    // taken before the delete was exactly 1.
                                    if (bindingCount == 1) // if there is only item left in the group
                                    {

                                        // remove security group mapping of this group
                                        tenantRemovalDal.RuntimeGroupSecurityGroupMapping.Remove(
                                            tenantRemovalDal.RuntimeGroupSecurityGroupMapping.Where(x => x.IdRuntimeGroup == runtimeGroupId).FirstOrDefault());
                                        // The mapping row that refers to the group is saved away
                                        // before the group row itself is removed. Only the first
                                        // mapping found for the group is removed.
                                        tenantRemovalDal.SaveChanges();

                                        // remove runtime group
                                        tenantRemovalDal.RuntimeGroup.Remove(
                                            tenantRemovalDal.RuntimeGroup.Where(x => x.Id == runtimeGroupId).FirstOrDefault());
                                        tenantRemovalDal.SaveChanges();
                                    }
                                }
                            }
                            catch (System.Exception exSaveRuntimeBinding)
                            {
                                // The log message names the IP and the tenant database, and the
                                // loop continues with the next tenant.
                                DebugFlowster.WriteException(
                                    exSaveRuntimeBinding, methodName, $"failed to remove {localIp} execution agent db entries from {db.DbName}");
                            }
                        }
                        catch (System.Exception exSetupTenantConnection)
                        {
                            DebugFlowster.WriteException(
                                exSetupTenantConnection, methodName, $"foreach tenant main engine data removal failed for ^^^^ this tenant db");
                        }
                    }
                }

                // now cleanup main agent
                var matchingMainAgents = mDal.Agents.Where(x => ParseEndpointToHostnameOrIP(x.Endpoint).ToLower() == localHostname.ToLower() || ParseEndpointToHostnameOrIP(x.Endpoint) == localIp);
                // Agents in the main database are matched with the same host-or-IP rule. The count
                // check skips the save when nothing matches.
                if (matchingMainAgents != null && matchingMainAgents.Count() >= 1)
                {
                    foreach (var mainExecutionAgent in matchingMainAgents)
                    {
                        // MappingTenantAgent rows pointing at the agent are marked together with
                        // the agent, and the single SaveChanges after the loop writes all of them.
                        mDal.MappingTenantAgent.RemoveRange(
                            mDal.MappingTenantAgent.Where(x => x.IdAgent == mainExecutionAgent.Id));

                        mDal.Agents.Remove(mainExecutionAgent);
                    }
                    mDal.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Removes one kind of service portal from this machine in every tenant. Components and
        /// ServicePortal rows count only when their endpoint or URL matches this machine and their
        /// Name contains servicePortalType, ignoring case. For example, "web" matches a Name of
        /// "MyWebPortal". An empty servicePortalType matches every name, so every portal of this
        /// host goes. The group, user, feature and setting rows of each matching portal are deleted
        /// with it.
        /// </summary>
        public static void DatabaseRemove_51_ServicePortal(
            string mainServer,
            string mainInstance,
            string mainDatabaseName,
            string mainUser,
            string mainPassword,
            string localHostname,
            string localIp,
            string servicePortalType)
        {
            MethodBase mBase = MethodBase.GetCurrentMethod();
            string methodName = $"{mBase.DeclaringType}.{mBase.Name}";

            using (var mDal = new InstallerFlowsterMainContext())
            {
                // detect connectionType
                string mConnectionString = string.Empty;
                string mConnectionType = "windows";

                // A mainUser that is null, empty or "0" after trimming keeps integrated security;
                // any other value switches to SQL authentication.
                if (!string.IsNullOrEmpty(mainUser) && mainUser.Trim() != "0") // SqlAuthUser
                    mConnectionType = "sql";


                if (mConnectionType == "windows")
                {
                    if (string.IsNullOrEmpty(mainInstance) || mainInstance == "0") // SqlInstance
                    {
                        mConnectionString = $"Data Source={mainServer};Initial Catalog={mainDatabaseName};Integrated Security=true;MultipleActiveResultSets=true";
                    }
                    else
                    {
                        mConnectionString = $"Data Source={mainServer}\\{mainInstance};Initial Catalog={mainDatabaseName};Integrated Security=true;MultipleActiveResultSets=true";
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(mainInstance) || mainInstance == "0") // SqlInstance
                    {
                        mConnectionString = $"Data Source={mainServer};Initial Catalog={mainDatabaseName};User Id={mainUser};Password={mainPassword};MultipleActiveResultSets=true";
                    }
                    else
                    {
                        mConnectionString = $"Data Source={mainServer}\\{mainInstance};Initial Catalog={mainDatabaseName};User Id={mainUser};Password={mainPassword};MultipleActiveResultSets=true";
                    }
                }
                mDal.connectionString = mConnectionString;

                string tenantConnectionString = string.Empty;
                foreach (RALVIDOR.Flowster.DAL.TenantLibrary.Database.Database db in mDal.Databases)
                {
                    using (var tenantRemovalDal = new InstallerFlowsterTenantContext())
                    {
                        string tenantServerEndpoint = string.Empty;
                        // The tenant endpoint prefers ServerName over ServerIp, and adds the
                        // instance only when it is non-empty and not "0".
                        if (!string.IsNullOrEmpty(db.ServerName) && db.ServerName != "0")
                        {
                            if (!string.IsNullOrEmpty(db.SqlInstance) && db.SqlInstance != "0")
                            {
                                tenantServerEndpoint = db.ServerName + "\\" + db.SqlInstance;
                            }
                            else
                            {
                                tenantServerEndpoint = db.ServerName;
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(db.SqlInstance) && db.SqlInstance != "0")
                            {
                                tenantServerEndpoint = db.ServerIp + "\\" + db.SqlInstance;
                            }
                            else
                            {
                                tenantServerEndpoint = db.ServerIp;
                            }
                        }

                        // Tenant SQL passwords are stored encrypted and decrypted here, unlike
                        // mainPassword, which is used as given.
                        if (string.IsNullOrEmpty(db.SQLAuthUser) || db.SQLAuthUser == "0")
                        {
                            tenantConnectionString = $"Data Source={tenantServerEndpoint};Initial Catalog={db.DbName};Integrated Security=true;MultipleActiveResultSets=true";
                        }
                        else
                        {
                            tenantConnectionString = $"Data Source={tenantServerEndpoint};Initial Catalog={db.DbName};User Id={db.SQLAuthUser};Password={Decrypt.WithAES(db.SqlAuthPassword, ProtStrings.GetString(ProtStrings.lsb))};MultipleActiveResultSets=true";
                        }

                        try
                        {
                            tenantRemovalDal.connectionString = tenantConnectionString;
                            DebugFlowster.WriteInfo(
                                methodName, $"[in foreach] {tenantRemovalDal.Database.ProviderName}");
                            try
                            {
                                foreach (Components component in tenantRemovalDal.Components)
                                {
                                    // Both conditions must hold: the endpoint matches this machine
                                    // and the component name contains the requested type. A
                                    // component of another type on the same host stays.
                                    if ((ParseEndpointToHostnameOrIP(component.Endpoint).ToLower() == localHostname.ToLower() || ParseEndpointToHostnameOrIP(component.Endpoint) == localIp) &&
                                        component.Name.ToLower().Contains(servicePortalType.ToLower()))
                                    {
                                        tenantRemovalDal.Components.Remove(component);
                                    }
                                }
                                // The component deletions of this tenant are saved before the
                                // portal rows are looked at.
                                tenantRemovalDal.SaveChanges();
                            }
                            catch (System.Exception exSaveComponents)
                            {
                                DebugFlowster.WriteException(
                                    exSaveComponents,
                                    methodName,
                                    $"failed to remove {localIp} dbo.Components dbEntries from {db.DbName}");
                            }

                            // Components and ServicePortal cleanup sit in separate try blocks, so
                            // a failure while saving components still lets the portal rows of the
                            // same tenant be attempted.
                            try
                            {
                                // ServicePortal rows are matched on their Url, not on an Endpoint
                                // field, and they use the same name filter as components.
                                var matchingServicePortal = tenantRemovalDal.ServicePortal.Where(x =>
                                    (ParseEndpointToHostnameOrIP(x.Url).ToLower() == localHostname.ToLower() ||
                                    ParseEndpointToHostnameOrIP(x.Url) == localIp) &&
                                    x.Name.ToLower().Contains(servicePortalType.ToLower()));
                                // When nothing matches, the block is skipped and no SaveChanges is
                                // issued for the portal tables.
                                if (matchingServicePortal != null && matchingServicePortal.Count() > 0)
                                {
                                    foreach (ServicePortal servicePortalEntry in matchingServicePortal)
                                    {
                                        // Rows keyed by IdServicePortal are marked for deletion
                                        // before the portal itself. Together with the portal, they
                                        // are written by the one SaveChanges after the loop.
                                        tenantRemovalDal.ServicePortalGroup.RemoveRange(
                                            tenantRemovalDal.ServicePortalGroup.Where(x => x.IdServicePortal == servicePortalEntry.Id));
                                        tenantRemovalDal.ServicePortalUser.RemoveRange(
                                            tenantRemovalDal.ServicePortalUser.Where(x => x.IdServicePortal == servicePortalEntry.Id));
                                        tenantRemovalDal.ServicePortalFeature.RemoveRange(
                                            tenantRemovalDal.ServicePortalFeature.Where(x => x.IdServicePortal == servicePortalEntry.Id));
                                        tenantRemovalDal.ServicePortalSetting.RemoveRange(
                                            tenantRemovalDal.ServicePortalSetting.Where(x => x.IdServicePortal == servicePortalEntry.Id));

                                        tenantRemovalDal.ServicePortal.Remove(servicePortalEntry);
                                    }
                                    // One save covers every matching portal of this tenant and all
                                    // their dependent rows.
                                    tenantRemovalDal.SaveChanges();

                                    // remove rows from
                                    // - ServicePortalGroup
                                    // - ServicePortalUser
                                    // - ServicePortalFeature
                                    // - ServicePortalSetting
                                }
                            }
                            catch (System.Exception exSaveServicePortal)
                            {
                                // A failure here is logged with the IP and tenant database name,
                                // and the next tenant is then processed.
                                DebugFlowster.WriteException(
                                    exSaveServicePortal,
                                    methodName,
                                    $"failed to remove {localIp} service portal dbEntries from {db.DbName}");
                            }
                        }
                        catch (System.Exception exSetupTenantConnection)
                        {
                            DebugFlowster.WriteException(
                                exSetupTenantConnection, methodName, $"foreach tenant main engine data removal failed for ^^^^ this tenant db");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reports, without changing anything, the host names or IPs of other machines that are
        /// still stored in the tenants' Components and RuntimeBinding tables. Each entry is the
        /// value ParseEndpointToHostnameOrIP returns for such an endpoint. No two entries are equal
        /// ignoring case, and at most one new entry is added per table per tenant.
        /// </summary>
        public static List<string> DatabaseCheck_51_AllTenants_AdditionalEntries(
            string mainServer,
            string mainInstance,
            string mainDatabaseName,
            string mainUser,
            string mainPassword,
            string localHostname,
            string localIp)
        {
            MethodBase mBase = MethodBase.GetCurrentMethod();
            string methodName = $"{mBase.DeclaringType}.{mBase.Name}";
            // The list is shared across all tenants and both tables, so a host already found in
            // one tenant is not added again for another.
            List<string> foundAdditionalEntries = new List<string>();

            using (var mDal = new InstallerFlowsterMainContext())
            {
                // detect connectionType
                string mConnectionString = string.Empty;
                string mConnectionType = "windows";

                // A mainUser that is null, empty or "0" after trimming keeps integrated security
                // for the main database.
                if (!string.IsNullOrEmpty(mainUser) && mainUser.Trim() != "0") // SqlAuthUser
                    mConnectionType = "sql";


                if (mConnectionType == "windows")
                {
                    if (string.IsNullOrEmpty(mainInstance) || mainInstance == "0") // SqlInstance
                    {
                        mConnectionString = $"Data Source={mainServer};Initial Catalog={mainDatabaseName};Integrated Security=true;MultipleActiveResultSets=true";
                    }
                    else
                    {
                        mConnectionString = $"Data Source={mainServer}\\{mainInstance};Initial Catalog={mainDatabaseName};Integrated Security=true;MultipleActiveResultSets=true";
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(mainInstance) || mainInstance == "0") // SqlInstance
                    {
                        mConnectionString = $"Data Source={mainServer};Initial Catalog={mainDatabaseName};User Id={mainUser};Password={mainPassword};MultipleActiveResultSets=true";
                    }
                    else
                    {
                        mConnectionString = $"Data Source={mainServer}\\{mainInstance};Initial Catalog={mainDatabaseName};User Id={mainUser};Password={mainPassword};MultipleActiveResultSets=true";
                    }
                }
                mDal.connectionString = mConnectionString;

                string tenantConnectionString = string.Empty;
                foreach (RALVIDOR.Flowster.DAL.TenantLibrary.Database.Database db in mDal.Databases)
                {
                    // Despite its name, the context is only read from in this method; SaveChanges
                    // is never called.
                    using (var tenantRemovalDal = new InstallerFlowsterTenantContext())
                    {
                        string tenantServerEndpoint = string.Empty;
                        if (!string.IsNullOrEmpty(db.ServerName) && db.ServerName != "0")
                        {
                            if (!string.IsNullOrEmpty(db.SqlInstance) && db.SqlInstance != "0")
                            {
                                tenantServerEndpoint = db.ServerName + "\\" + db.SqlInstance;
                            }
                            else
                            {
                                tenantServerEndpoint = db.ServerName;
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(db.SqlInstance) && db.SqlInstance != "0")
                            {
                                tenantServerEndpoint = db.ServerIp + "\\" + db.SqlInstance;
                            }
                            else
                            {
                                tenantServerEndpoint = db.ServerIp;
                            }
                        }

                        // An SQLAuthUser that is empty or "0" selects integrated security;
                        // otherwise the decrypted stored password is used.
                        if (string.IsNullOrEmpty(db.SQLAuthUser) || db.SQLAuthUser == "0")
                        {
                            tenantConnectionString = $"Data Source={tenantServerEndpoint};Initial Catalog={db.DbName};Integrated Security=true;MultipleActiveResultSets=true";
                        }
                        else
                        {
                            tenantConnectionString = $"Data Source={tenantServerEndpoint};Initial Catalog={db.DbName};User Id={db.SQLAuthUser};Password={Decrypt.WithAES(db.SqlAuthPassword, ProtStrings.GetString(ProtStrings.lsb))};MultipleActiveResultSets=true";
                        }

                        try
                        {
                            tenantRemovalDal.connectionString = tenantConnectionString;
                            DebugFlowster.WriteInfo(
                                methodName, $"[in foreach] {tenantRemovalDal.Database.ProviderName}");
                            try
                            {
                                foreach (Components componentEntry in tenantRemovalDal.Components)
                                {
                                    // An endpoint counts as another machine only when it matches
                                    // neither the host name, ignoring case, nor the IP exactly.
                                    if (ParseEndpointToHostnameOrIP(componentEntry.Endpoint).ToLower() != localHostname.ToLower() && ParseEndpointToHostnameOrIP(componentEntry.Endpoint) != localIp)
                                    {
                                        // Both branches add the endpoint and break, so each table
                                        // yields at most one new host per tenant. A duplicate does
                                        // not break, and the scan goes on to the next row. For
                                        // example, rows hostA, hostA, hostB with hostA already in
                                        // the list add hostB and then stop.
                                        if (foundAdditionalEntries != null && foundAdditionalEntries.Count != 0)
                                        {
                                            // make sure it is not duplicated
                                            if (foundAdditionalEntries != null && foundAdditionalEntries.Any(x => x.ToLower() == ParseEndpointToHostnameOrIP(componentEntry.Endpoint).ToLower()))
                                            {
                                                // mhm, seems to be duplicated
                                            }
                                            else
                                            {
                                                // not duplicated, so insert
                                                foundAdditionalEntries.Add(ParseEndpointToHostnameOrIP(componentEntry.Endpoint));
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            // let's just add this if the list is empty
                                            foundAdditionalEntries.Add(ParseEndpointToHostnameOrIP(componentEntry.Endpoint));
                                            break;
                                        }
                                    }
                                }
                            }
                            catch (System.Exception exSaveComponents)
                            {
                                DebugFlowster.WriteException(
                                    exSaveComponents,
                                    methodName,
                                    $"failed to check for additional component entries in dbo.Components from {db.DbName}");
                            }

                            try
                            {
                                // RuntimeBinding is scanned with the same rules. Its new entry, if
                                // any, is added after the entry from Components for that tenant.
                                foreach (RuntimeBinding runtimeBindingEntry in tenantRemovalDal.RuntimeBinding)
                                {
                                    if (ParseEndpointToHostnameOrIP(runtimeBindingEntry.Endpoint).ToLower() != localHostname.ToLower() && ParseEndpointToHostnameOrIP(runtimeBindingEntry.Endpoint) != localIp)
                                    {
                                        // As above, the first non-duplicate endpoint is added and
                                        // ends the scan of this table for the tenant.
                                        if (foundAdditionalEntries != null && foundAdditionalEntries.Count != 0)
                                        {
                                            // make sure it is not duplicated
                                            if (foundAdditionalEntries != null && foundAdditionalEntries.Any(x => x.ToLower() == ParseEndpointToHostnameOrIP(runtimeBindingEntry.Endpoint).ToLower()))
                                            {
                                                // mhm, seems to be duplicated
                                            }
                                            else
                                            {
                                                // not duplicated, so insert
                                                foundAdditionalEntries.Add(ParseEndpointToHostnameOrIP(runtimeBindingEntry.Endpoint));
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            // let's just add this one to the list
                                            foundAdditionalEntries.Add(ParseEndpointToHostnameOrIP(runtimeBindingEntry.Endpoint));
                                            break;
                                        }
                                    }
                                }
                            }
                            catch (System.Exception exSaveComponents)
                            {
                                DebugFlowster.WriteException(
                                    exSaveComponents,
                                    methodName,
                                    $"failed to for additional component entries in dbo.RuntimeBinding from {db.DbName}");
                            }
                        }
                        catch (System.Exception exSetupTenantConnection)
                        {
                            DebugFlowster.WriteException(
                                exSetupTenantConnection, methodName, $"foreach tenant main engine data removal failed for ^^^^ this tenant db");
                        }
                    }
                }
            }
            // The list is returned even when every tenant failed. An empty list means either that
            // no other machine was found or that nothing could be read.
            return foundAdditionalEntries;
        }
    }
}
