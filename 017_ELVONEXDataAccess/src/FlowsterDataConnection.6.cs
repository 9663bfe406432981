/*
 * Reads installer configuration from a main database and from tenant databases, returning single
 * values, tuples, lists or view models. Main-database reads query _mainContext directly. Tenant
 * reads either resolve a tenant's database through MappingTenantDatabase and open a new tenant
 * context on a composed connection string, or take a context from GetFirstTenantContext. Several
 * lookups pick the row for the current machine by reducing a stored endpoint or URL to a host and
 * comparing it with the local hostname (ignoring case) or IP (exact match). Lookups use
 * FirstOrDefaultAsync without ordering, so with several matches the database decides which row
 * comes back.
 */
using ELVONEX.DataAccess.ViewModels;
using ELVONEX.Logging;
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace ELVONEX.DataAccess
{
    internal partial class FlowsterDataConnection
    {
        /// <summary>
        /// Get the first tenant database name of the main dababase
        /// </summary>
        /// <returns></returns>
        internal async Task<string> Main_DataGet_FirstTenantDatabaseName()
        {
            // The logger name is built by reflection from the executing method's declaring type
            // and name; each method in this class repeats this block.
            MethodBase method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            var logger = new Logger(fullMethodName);

            // Only a "data source=" segment is recognised, in any letter case. The value is
            // lowercased and the key removed, e.g. "Data Source=SQL01\INST;Initial Catalog=Main"
            // gives "sql01\inst". If no such segment exists, FirstOrDefault yields null and the
            // ToLower call throws a NullReferenceException.
            var mainDatasource = _mainConnectionString
                .Split(';')
                .FirstOrDefault(x => x.ToLower().StartsWith("data source="))
                .ToLower().Replace("data source=", "");
            // The server is the text before the first backslash, after trimming whitespace:
            // "sql01\inst" gives "sql01", and "sql01" stays "sql01".
            var mainSqlServerName = mainDatasource.Trim().Split('\\')[0];
            // The instance is set only if a backslash remains after trailing backslashes are
            // trimmed: "sql01\inst" gives "inst", while "sql01\" and "sql01" both give an empty
            // string, which then matches rows stored with an empty SqlInstance.
            var mainSqlInstance = mainDatasource.Trim().TrimEnd('\\').Contains('\\') ? mainDatasource.Trim().Split('\\')[1] : string.Empty;

            // Returns the DbName of the first tenant mapping whose database lives on the same
            // server and instance as the main database, comparing without regard to case; null
            // when no mapping matches.
            return await _mainContext.MappingTenantDatabase
                    .Where(x =>
                        x.Database.ServerName.Equals(mainSqlServerName, StringComparison.InvariantCultureIgnoreCase) &&
                        x.Database.SqlInstance.Equals(mainSqlInstance, StringComparison.InvariantCultureIgnoreCase))
                    .Select(x => x.Database.DbName)
                    .FirstOrDefaultAsync();
        }

        /// <summary>
        /// Looks up a main-database AppSetting by name, ignoring case, and returns its Value; null
        /// when no row has that name.
        /// </summary>
        internal async Task<string> Main_DataGet_AppSetting(string appSettingName)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            var logger = new Logger(fullMethodName);

            return await _mainContext.AppSetting
                    .Where(x => x.Name.Equals(appSettingName, StringComparison.InvariantCultureIgnoreCase))
                    .Select(x => x.Value)
                    .FirstOrDefaultAsync();
        }

        internal async Task<string> Tenant_DataGet_AppSetting(string tenantName, string appSettingName)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            var logger = new Logger(fullMethodName);

            // The using block disposes the shared _mainContext when this method leaves it, so the
            // same instance cannot run further queries on _mainContext afterwards.
            using (_mainContext)
            {
                // Takes the database of the first mapping for the tenant name, ignoring case. With
                // no mapping the entry is null, and reading its properties below throws a
                // NullReferenceException.
                var tenantDatabaseEntry = await _mainContext.MappingTenantDatabase
                    .Where(x => x.Tenant.Name.Equals(tenantName, StringComparison.InvariantCultureIgnoreCase))
                    .Select(x => x.Database)
                    .FirstOrDefaultAsync();

                // The stored SQL password is AES-encrypted; ComposeConnectionString decrypts
                // it.
                var tenantConnectionString = DataAccessUtils.ComposeConnectionString(
                    tenantDatabaseEntry.ServerName,
                    tenantDatabaseEntry.SqlInstance,
                    tenantDatabaseEntry.DbName,
                    tenantDatabaseEntry.SQLAuthUser,
                    tenantDatabaseEntry.SqlAuthPassword);

                // The tenant context is owned and disposed here. Its connectionString is assigned
                // before the first query is issued.
                using (var tenantContext = new InstallerFlowsterTenantContext())
                {
                    tenantContext.connectionString = tenantConnectionString;
                    // Mirrors the main-database AppSetting lookup against the tenant database:
                    // first Value whose Name matches ignoring case, or null.
                    return await tenantContext.AppSetting
                        .Where(x => x.Name.Equals(appSettingName, StringComparison.InvariantCultureIgnoreCase))
                        .Select(x => x.Value)
                        .FirstOrDefaultAsync();
                }
            }
        }

        /// <summary>
        /// Same flow as the tenant-name overload, but the mapping is found by IdTenant, and it
        /// disposes _mainContext in the same way.
        /// </summary>
        internal async Task<string> Tenant_DataGet_AppSetting(int tenantId, string appSettingName)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            var logger = new Logger(fullMethodName);

            using (_mainContext)
            {
                // An unknown tenantId leaves the entry null, so building the connection string
                // below throws a NullReferenceException.
                var tenantDatabaseEntry = await _mainContext.MappingTenantDatabase
                    .Where(x => x.IdTenant == tenantId)
                    .Select(x => x.Database)
                    .FirstOrDefaultAsync();

                // The stored password is passed through unchanged; ComposeConnectionString handles
                // it as in the name overload.
                var tenantConnectionString = DataAccessUtils.ComposeConnectionString(
                    tenantDatabaseEntry.ServerName,
                    tenantDatabaseEntry.SqlInstance,
                    tenantDatabaseEntry.DbName,
                    tenantDatabaseEntry.SQLAuthUser,
                    tenantDatabaseEntry.SqlAuthPassword);

                using (var tenantContext = new InstallerFlowsterTenantContext())
                {
                    tenantContext.connectionString = tenantConnectionString;
                    return await tenantContext.AppSetting
                        .Where(x => x.Name.Equals(appSettingName, StringComparison.InvariantCultureIgnoreCase))
                        .Select(x => x.Value)
                        .FirstOrDefaultAsync();
                }
            }
        }

        internal async Task<AdDomains> Tenant_DataGet_FirstDomain()
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            var logger = new Logger(fullMethodName);

            // The context from GetFirstTenantContext is disposed by the using block once the query
            // completes, so the returned entity is detached from a live context.
            using (var tenantContext = await GetFirstTenantContext())
            {
                // Returns an arbitrary first AdDomains row, or null when the table is empty.
                return await tenantContext.AdDomains
                    .FirstOrDefaultAsync();
            }
        }

        internal async Task<(string adSuperadminProductUser, string adSuperadminProductUserDescription)> Tenant_DataGet_Superadmin()
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            var logger = new Logger(fullMethodName);

            // The tuple starts as two empty strings, but the query results replace both, and
            // either may come back null.
            var output = (adSuperadminProductUser: string.Empty, adSuperadminProductUserDescription: string.Empty);
            using (var tenantContext = await GetFirstTenantContext())
            {
                // Takes the first child mapped to group Id 1. When no mapping exists, the int
                // result defaults to 0, and the following lookups search for GroupChild Id 0.
                var groupChildId = await tenantContext.GroupChildMapping
                    .Where(x => x.IdGroup == 1)
                    .Select(x => x.IdGroupChild)
                    .FirstOrDefaultAsync();

                // Identifier and DisplayName come from two separate queries on the same Id. Both
                // return null when no GroupChild row has that Id.
                var adSuperadminProductUser = await tenantContext.GroupChild
                    .Where(x => x.Id == groupChildId)
                    .Select(x => x.Identifier)
                    .FirstOrDefaultAsync();

                var adSuperadminProductUserDescription = await tenantContext.GroupChild
                    .Where(x => x.Id == groupChildId)
                    .Select(x => x.DisplayName)
                    .FirstOrDefaultAsync();

                output = (adSuperadminProductUser, adSuperadminProductUserDescription);
            }

            return output;
        }

        internal async Task<string> Tenant_DataGet_ServicePort(string localHostname, string localIp, string serviceName, string defaultPort)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            var logger = new Logger(fullMethodName);

            var componentEndpoint = string.Empty;
            using (var tenantContext = await GetFirstTenantContext())
            {
                // A component matches when its Name contains serviceName (case-insensitive) and
                // its endpoint's host equals the local hostname or IP. The endpoint string is kept
                // only inside the using block; the port is parsed after the context is disposed.
                componentEndpoint = await tenantContext.Components
                    .Where(x =>
                        x.Name.ToLower().Contains(serviceName.ToLower()) &&
                        (DataAccessUtils.ParseEndpointToHostnameOrIP(x.Endpoint).Equals(localHostname, StringComparison.InvariantCultureIgnoreCase) ||
                         DataAccessUtils.ParseEndpointToHostnameOrIP(x.Endpoint).Equals(localIp)))
                    .Select(x => x.Endpoint)
                    .FirstOrDefaultAsync();
            }

            if (!string.IsNullOrWhiteSpace(componentEndpoint) && componentEndpoint.Contains(':'))
            {
                return componentEndpoint.Split(':').LastOrDefault().TrimEnd('/');
            }

            return defaultPort;
        }

        internal async Task<FlowsterInstanceVM> Tenant_DataGet_FirstInstance()
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            var logger = new Logger(fullMethodName);

            var output = new FlowsterInstanceVM();
            using (InstallerFlowsterTenantContext tenantContext = await GetFirstTenantContext())
            {
                // The first instance and the first folder are read independently, with no key
                // linking them in this code.
                FlowsterInstance firstInstance = await tenantContext.FlowsterInstance
                    .FirstOrDefaultAsync();

                InstanceFolder firstInstanceFolder = await tenantContext.InstanceFolder
                    .FirstOrDefaultAsync();

                // If either table is empty, the matching variable is null and these assignments
                // throw a NullReferenceException.
                output.InstanceName = firstInstance.Name;
                output.InstanceDescription = firstInstance.Description;
                output.InstanceFolderName = firstInstanceFolder.Folder;
                output.InstanceFolderDescription = firstInstanceFolder.Description;
            }
            return output;
        }

        internal async Task<WebPortalInstallerVM> Tenant_DataGet_ServicePortal(string localHostname, string localIp, string servicePortalType)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            var logger = new Logger(fullMethodName);

            var output = new WebPortalInstallerVM();
            var selectedServicePortalEntry = new ServicePortal();
            var selectedServicePortalSettings = new List<ServicePortalSetting>();
            using (var tenantContext = await GetFirstTenantContext())
            {
                // For "restapi" (any letter case), the portal is matched only by Name or
                // Description containing the type, with no host filter. Settings are not loaded,
                // so the settings list stays empty.
                if (servicePortalType.ToLower() == "restapi")
                {
                    selectedServicePortalEntry = await tenantContext.ServicePortal
                        .Where(x =>
                            x.Name.ToLower().Contains(servicePortalType.ToLower()) ||
                            x.Description.ToLower().Contains(servicePortalType.ToLower()))
                        .FirstOrDefaultAsync();
                }
                else
                {
                    // Other types also need the portal URL's host to equal the local hostname or
                    // IP. The settings query then uses the matched portal's Id.
                    selectedServicePortalEntry = await tenantContext.ServicePortal
                        .Where(x =>
                            (x.Name.ToLower().Contains(servicePortalType.ToLower()) ||
                            x.Description.ToLower().Contains(servicePortalType.ToLower()))
                            &&
                            (DataAccessUtils.ParseEndpointToHostnameOrIP(x.Url).Equals(localHostname, StringComparison.InvariantCultureIgnoreCase) ||
                            DataAccessUtils.ParseEndpointToHostnameOrIP(x.Url).Equals(localIp)))
                        .FirstOrDefaultAsync();

                    selectedServicePortalSettings = await tenantContext.ServicePortalSetting
                        .Where(x =>
                            x.IdServicePortal == selectedServicePortalEntry.Id)
                        .ToListAsync();
                }
            }

            // FirstOrDefaultAsync replaces the initial new ServicePortal() with null when nothing
            // matches, in which case these reads throw a NullReferenceException.
            output.PortalName = selectedServicePortalEntry.Name;
            output.PortalDescription = selectedServicePortalEntry.Description;
            output.PortalHash = selectedServicePortalEntry.Hash;
            output.PortalPort = selectedServicePortalEntry.Url.Split(':').LastOrDefault().TrimEnd('/');
            // NetworkShare is filled only for type "portal" (case-insensitive), from the first
            // setting named "NetworkShare" ignoring case. Every other type gets null.
            output.PortalNetworkShare = servicePortalType.ToLower() == "portal" ?
                selectedServicePortalSettings
                    .Where(x => string.Compare(x.Name, "NetworkShare", true) == 0)
                    .Select(x => x.Value).FirstOrDefault() :
                null;

            return output;
        }

        internal async Task<string> Tenant_DataGet_RestApiUser()
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            var logger = new Logger(fullMethodName);

            string output = string.Empty;
            using (var tenantContext = await GetFirstTenantContext())
            {
                // Follows a chain of lookups: REST API portal Id, then that portal's first user's
                // group-child Id, then the GroupChild row. A missing link turns the int into 0 and
                // the next lookup searches for Id 0.
                int restApiClientId = await tenantContext.ServicePortal
                    .Where(x =>
                        x.Name.ToLower().Contains("restapi") ||
                        x.Description.ToLower().Contains("restapi"))
                    .Select(x => x.Id)
                    .FirstOrDefaultAsync();

                int restApiClientUserId = await tenantContext.ServicePortalUser
                    .Where(x =>
                        x.IdServicePortal == restApiClientId)
                    .Select(x => x.IdGroupChild)
                    .FirstOrDefaultAsync();

                // When no GroupChild matches, the entry is null and the next line throws a
                // NullReferenceException.
                GroupChild groupChildEntry = await tenantContext.GroupChild
                    .Where(x =>
                        x.Id == restApiClientUserId)
                    .FirstOrDefaultAsync();

                // Domain "custom" (any letter case) returns the bare Identifier, or "" if it is
                // null. Any other domain is prefixed: Domain "CORP" with Identifier "svc" gives
                // "CORP\svc". A null Domain makes ToLower throw.
                output = groupChildEntry.Domain.ToLower() == "custom" ? groupChildEntry.Identifier ?? "" : $"{groupChildEntry.Domain}\\{groupChildEntry.Identifier}";
            }
            return output;
        }

        internal async Task<List<string>> Tenant_DataGet_ExecutionGroupsList()
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            var logger = new Logger(fullMethodName);

            var output = new List<string>();
            using (var tenantContext = await GetFirstTenantContext())
            {
                // Returns every runtime group name in database order, including duplicates; the
                // list is empty when the table has no rows.
                output = await tenantContext.RuntimeGroup
                    .Select(x => x.GroupName)
                    .ToListAsync();
            }
            return output;
        }

        internal async Task<string> Tenant_DataGet_ExecutionGroupNameForCurrentMachine(string localHostname, string localIp)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            var logger = new Logger(fullMethodName);

            var output = string.Empty;
            using (var tenantContext = await GetFirstTenantContext())
            {
                // Finds the first runtime binding whose endpoint host equals the local hostname
                // (ignoring case) or IP. With no binding the id defaults to 0.
                int executionGroupIdInRuntimebinding = await tenantContext.RuntimeBinding
                    .Where(x =>
                        (DataAccessUtils.ParseEndpointToHostnameOrIP(x.Endpoint).Equals(localHostname, StringComparison.InvariantCultureIgnoreCase) ||
                        DataAccessUtils.ParseEndpointToHostnameOrIP(x.Endpoint).Equals(localIp)))
                    .Select(x => x.IdRuntimeGroup)
                    .FirstOrDefaultAsync();

                // Resolves the group name for that id. The result is null when no group has it,
                // which replaces the initial empty string.
                output = await tenantContext.RuntimeGroup
                    .Where(x => x.Id == executionGroupIdInRuntimebinding)
                    .Select(x => x.GroupName)
                    .FirstOrDefaultAsync();
            }
            return output;
        }

        internal async Task<string> Tenant_DataGet_PlatformGuid()
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            var logger = new Logger(fullMethodName);

            // Reading Platform Guid from first Component Entry
            using (var tenantContext = await GetFirstTenantContext())
            {
                // Returns the Guid text of an arbitrary first component, or null when the
                // Components table is empty.
                return await tenantContext.Components
                    .Select(x => x.Guid)
                    .FirstOrDefaultAsync();
            }
        }
    }
}
