/*
 * Seeds per-tenant configuration rows during installation: auth providers for LDAP domains, the
 * JavaScript and Python data source types, a RestAPI documentation link, four platform service
 * components and the English and German languages. It first opens the main database and counts its
 * registered tenant databases. If there are none, it configures the single tenant database named
 * by the tenant parameters. Otherwise it builds a connection for each registered row. Each seeding
 * step first checks what already exists, so running it again leaves matching rows in place instead
 * of adding copies, and each step has its own try/catch, so one failing step is logged and the
 * next one still runs.
 */
using ELVONEX.DataAccess.Properties;
using RenviRio;
using MainDbSchema = RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using TenantDbSchema = RALVIDOR.Flowster.DAL.TenantLibrary.Database;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Text;

namespace ELVONEX.DataAccess
{
    public partial class Operations
    {
        /// <summary>
        /// The main connection is built from the main* parameters. The tenant* parameters are used
        /// only when the main database lists no tenant databases. localHostname and localIp decide
        /// whether an existing row belongs to this machine. The local protocol, address, ports and
        /// platformGuid form the component rows. defaultLanguage picks which language row gets
        /// IsDefault. Errors inside the tenant work are logged, not rethrown. Errors that occur
        /// while building or querying the main connection are not caught here.
        /// </summary>
        public static void DatabaseInsert_51_AllTenants(string mainServer, string mainInstance, string mainDatabaseName,
            string mainAuthentication, string mainUser, string mainPassword, string tenantServer,
            string tenantInstance, string tenantDatabaseName, string tenantAuthentication, string tenantUser,
            string tenantPassword, string restApiClientEndpoint, string localHostname,
            string localIp, string platformGuid, string domainFull, string localProtocol, string localAddress,
            string restApiPort, string loggingPort, string compatibilityPort, string defaultLanguage, string eventPort)
        {
            // The "DeclaringType.Name" string is passed as the source tag to every DebugFlowster
            // log call below, so all entries from this run share one prefix.
            MethodBase mel = MethodBase.GetCurrentMethod();
            string method = $"{mel.DeclaringType}.{mel.Name}";

            // The main context is disposed when this block ends, which happens after every tenant
            // context has been opened and closed inside it.
            using (var main = new InstallerFlowsterMainContext()) {
                string serverConnectionString = string.Empty;

                // The comparison is exact and case-sensitive, so only the literal "windows"
                // selects integrated security; "Windows" or any other value falls through to the
                // SQL login branch.
                if (mainAuthentication == "windows")
                {
                    // An empty or "0" instance means the default instance, so the Data Source is
                    // the bare server name, e.g. server "db01" gives "Data Source=db01;Initial
                    // Catalog=...".
                    if (String.IsNullOrEmpty(mainInstance) || mainInstance == "0")
                    {
                        serverConnectionString =
                            string.Format(
                                "Data Source={0};Initial Catalog={1};Integrated Security=true;MultipleActiveResultSets=true",
                                mainServer, mainDatabaseName);
                    }
                    else
                    {
                        // A named instance is joined with a backslash, e.g. server "db01" and
                        // instance "INST" give "Data Source=db01\INST".
                        serverConnectionString =
                            string.Format(
                                "Data Source={0}\\{1};Initial Catalog={2};Integrated Security=true;MultipleActiveResultSets=true",
                                mainServer, mainInstance, mainDatabaseName);
                    }
                }
                else
                {
                    // SQL login with the default instance puts the user and password straight into
                    // the string as given.
                    if (String.IsNullOrEmpty(mainInstance) || mainInstance == "0")
                    {
                        serverConnectionString =
                            string.Format(
                                "Data Source={0};Initial Catalog={1};User Id={2};Password={3};MultipleActiveResultSets=true",
                                mainServer, mainDatabaseName,
                                mainUser, mainPassword);
                    }
                    else
                    {
                        // SQL login with a named instance combines the backslash form with User Id
                        // and Password.
                        serverConnectionString =
                            string.Format(
                                "Data Source={0}\\{1};Initial Catalog={2};User Id={3};Password={4};MultipleActiveResultSets=true",
                                mainServer, mainInstance, mainDatabaseName,
                                mainUser, mainPassword);
                    }
                }

                //Because of windows login failures i discovered i had to change it up like this for consistency!
                main.connectionString = serverConnectionString;

                // This is filled only on the path that has no registered databases. The other path
                // builds its own string per row.
                string tenantConnectionString = string.Empty;

                // The context's connectionString is set just above, before main.Databases is first
                // read, so this count runs against the database chosen by the main* parameters.
                // Zero rows means the tenant parameters describe the only tenant. Otherwise the
                // connection details come from each registered row.
                if (main.Databases.Count() == 0)
                {
                    // There is one tenant context for this path. Everything below, up to the
                    // closing brace, runs on it and is saved through it.
                    using (var tenant = new InstallerFlowsterTenantContext())
                    {
                        // The tenant connection string follows the same four-way rules as the main
                        // one: "windows" or SQL login, and a default or named instance.
                        if (tenantAuthentication == "windows")
                        {
                            if (String.IsNullOrEmpty(tenantInstance) || tenantInstance == "0")
                            {
                                tenantConnectionString =
                                    string.Format(
                                        "Data Source={0};Initial Catalog={1};Integrated Security=true;MultipleActiveResultSets=true",
                                        tenantServer, tenantDatabaseName);
                            }
                            else
                            {
                                tenantConnectionString =
                                    string.Format(
                                        "Data Source={0}\\{1};Initial Catalog={2};Integrated Security=true;MultipleActiveResultSets=true",
                                        tenantServer, tenantInstance, tenantDatabaseName);
                            }
                        }
                        else
                        {
                            if (String.IsNullOrEmpty(tenantInstance) || tenantInstance == "0")
                            {
                                tenantConnectionString =
                                    string.Format(
                                        "Data Source={0};Initial Catalog={1};User Id={2};Password={3};MultipleActiveResultSets=true",
                                        tenantServer, tenantDatabaseName,
                                        tenantUser, tenantPassword);
                            }
                            else
                            {
                                tenantConnectionString =
                                    string.Format(
                                        "Data Source={0}\\{1};Initial Catalog={2};User Id={3};Password={4};MultipleActiveResultSets=true",
                                        tenantServer, tenantInstance, tenantDatabaseName,
                                        tenantUser, tenantPassword);
                            }
                        }

                        //Because of windows login failures i discovered i had to change it up like this for consistency!
                        tenant.connectionString = tenantConnectionString;

                        // This outer try covers the auth provider insert and the constraint drop,
                        // which have no catch of their own. If either throws, the data source
                        // type, portal setting, component and language steps are skipped too, and
                        // only the final catch logs it.
                        try {
                            // The provider name is logged so the output shows which database
                            // provider the tenant context resolved before any query runs.
                            DebugFlowster.WriteInfo(method, $"[in foreach] {tenant.Database.ProviderName}");

                            // One AuthProvider is built per qualifying AD domain. Its ClientId is
                            // the domain Id as text, and AdDomainId links back to that domain.
                            var providers = new List<MainDbSchema.AuthProvider>();
                            foreach (var domain in tenant.AdDomains)
                            {
                                DebugFlowster.WriteInfo(method,
                                    $"attempting to add AuthProvider entry for domain {domain.Name}");
                                if (domain.Ldap.ToUpper().StartsWith("LDAP"))
                                    providers.Add(new MainDbSchema.AuthProvider
                                    {
                                        Name = domain.Name,
                                        DisplayName = domain.Name,
                                        ClientId = domain.Id.ToString(),
                                        ShowProviderOnLogin = false,
                                        AdDomainId = domain.Id,
                                        Icon = Resources.flowsterSolutionsIcon
                                    });
                                // This line is logged for every domain, including those skipped by
                                // the LDAP test, so it does not prove an entry was added.
                                DebugFlowster.WriteInfo(method, $"created new AuthProvider object -- {domain.Name}");
                            }

                            // On this path, providers are added without checking for existing
                            // AuthProvider rows. SaveChanges runs even when the list is empty, and
                            // then it has nothing pending from this step.
                            if (providers != null && providers.Count > 0)
                                foreach (var entry in providers)
                                    tenant.AuthProviders.Add(entry);
                            tenant.SaveChanges();

                            try {
                                // The Ids are fixed at 10 and 11. Existence is judged by Id alone,
                                // so a row with Id 10 and a different Description counts as
                                // present and is left unchanged.
                                MainDbSchema.DataSourceType newOne = new MainDbSchema.DataSourceType() { Id = 10, Description = "JavaScript" };
                                MainDbSchema.DataSourceType newTwo = new MainDbSchema.DataSourceType() { Id = 11, Description = "Python" };
                                var newDataSourceTypes = new List<MainDbSchema.DataSourceType>() { newOne, newTwo };
                                bool insertedEntry = false;

                                //  iterate through our new entries...
                                foreach (MainDbSchema.DataSourceType newDataSourceType in newDataSourceTypes) {
                                    // The flag is reset for each candidate. The inner loop has no
                                    // break, so every existing row is scanned even after a match.
                                    insertedEntry = false;
                                    //      iterate through existing entries
                                    foreach (MainDbSchema.DataSourceType existingDataSourceType in tenant.DataSourceType) {
                                        //          check if matching entries exist
                                        if (existingDataSourceType.Id == newDataSourceType.Id) {
                                            //              if so, report to that effect
                                            insertedEntry = true;
                                        }
                                    }
                                    //      if an entry doesn't already exist....
                                    if (!insertedEntry) {
                                        //          insert it!
                                        tenant.DataSourceType.Add(newDataSourceType);
                                        // Each missing type is saved on its own, so if Id 11 fails
                                        // after Id 10 was saved, Id 10 stays in the database.
                                        tenant.SaveChanges();
                                    }
                                }
                            } catch (Exception ex) {
                                // A failure is logged with the tenant database name and control
                                // moves on to the constraint step.
                                DebugFlowster.WriteException(ex, method, $"failed to insert dbo.DataSource_Type dbEntries to {tenantDatabaseName}");
                            }

                            // The IF EXISTS guard checks INFORMATION_SCHEMA first, so the ALTER
                            // TABLE ... DROP CONSTRAINT runs only while that foreign key is still
                            // present, and later runs do nothing. The path for registered
                            // databases has no matching step.
                            string query = $"if exists (SELECT * from INFORMATION_SCHEMA.CONSTRAINT_COLUMN_USAGE where TABLE_NAME='GV_DataSource_Mapping' and CONSTRAINT_NAME='FK_GV_DataSource_Mapping_GV_Variable_GV_ID')\r\n" +
                                $"                                alter table[dbo].[GV_DataSource_Mapping] drop constraint[FK_GV_DataSource_Mapping_GV_Variable_GV_ID]";

                            DebugFlowster.WriteInfo(method, $"attempting to execute query: {query}");
                            // ExecuteSqlCommand sends the statement to the database at once,
                            // separate from the tracked changes. The SaveChanges after it only
                            // flushes whatever the context is still tracking.
                            tenant.Database.ExecuteSqlCommand(query);
                            DebugFlowster.WriteInfo(method, $"executed");
                            tenant.SaveChanges();

                            // A portal qualifies when its Name or Description contains "restapi"
                            // (case-insensitive) and the host from
                            // ParseEndpointToHostnameOrIP(Url) equals localHostname
                            // (case-insensitive) or exactly equals localIp. The first match's Id
                            // is taken. With no match, FirstOrDefault yields the default value of
                            // the Id type, and the setting below is keyed to that value.
                            var selectedServicePortalId = tenant.ServicePortal.Where(x => (x.Name.ToLower().Contains("restapi") || x.Description.ToLower().Contains("restapi")) && (ParseEndpointToHostnameOrIP(x.Url).ToLower() == localHostname.ToLower() || ParseEndpointToHostnameOrIP(x.Url) == localIp))
                                .Select(x => x.Id).FirstOrDefault();

                            try {
                                var newServicePortalSettingEntry = new MainDbSchema.ServicePortalSetting {
                                    IdServicePortal = selectedServicePortalId,
                                    Name = "RestApiDocumentation",
                                    Value = $"{restApiClientEndpoint.TrimEnd(new [] { '/' })}/swagger",
                                    Description = "RestAPI Documentation URL"
                                };

                                // A setting counts as existing when it has the same portal Id and
                                // the same Name, ignoring case.
                                bool insertedEntry = false;

                                //  iterate through existing entries
                                foreach (MainDbSchema.ServicePortalSetting existingServicePortalSettingEntry in tenant.ServicePortalSetting) {
                                    //          check if matching entries exist
                                    if (existingServicePortalSettingEntry.IdServicePortal == selectedServicePortalId && 
                                        existingServicePortalSettingEntry.Name.ToLower() == newServicePortalSettingEntry.Name.ToLower()) {
                                        //              if so, report to that effect
                                        insertedEntry = true;
                                    }
                                }
                                //      if an entry doesn't already exist....
                                if (!insertedEntry) {
                                    //          insert it!
                                    tenant.ServicePortalSetting.Add(newServicePortalSettingEntry);
                                    // This insert path is taken only when no setting with that
                                    // portal Id and name exists.
                                    tenant.SaveChanges();
                                } else {
                                    // If a setting already exists, its Value is overwritten with
                                    // the newly built URL, so a rerun with a changed client
                                    // endpoint updates the link. This lookup compares Name
                                    // exactly, while the check above ignored case.
                                    var existingEntry = tenant.ServicePortalSetting.Where(x => x.IdServicePortal == selectedServicePortalId && x.Name == newServicePortalSettingEntry.Name).FirstOrDefault();
                                    existingEntry.Value = newServicePortalSettingEntry.Value;
                                    tenant.SaveChanges();
                                }
                            } catch (Exception ex) {
                                DebugFlowster.WriteException(ex, method, $"failed to insert dbo.Service_Portal_Settings dbEntries to {tenantDatabaseName}");
                            }

                            // Four component rows are described, one per service port. All share
                            // platformGuid and localAddress and differ only in name and port.
                            try {
                                var newRestServiceEntries = new List<MainDbSchema.Components>();

                                newRestServiceEntries.Add(new MainDbSchema.Components {
                                    Name = "Flowster Studio RestAPI Service",
                                    Guid = platformGuid,
                                    ServerName = localAddress,
                                    Endpoint = $"{localProtocol}://{localAddress}:{restApiPort}"
                                });
                                newRestServiceEntries.Add(new MainDbSchema.Components
                                {
                                    Name = "Flowster Studio Platform Health Service",
                                    Guid = platformGuid,
                                    ServerName = localAddress,
                                    Endpoint = $"{localProtocol}://{localAddress}:{loggingPort}"
                                });
                                newRestServiceEntries.Add(new MainDbSchema.Components
                                {
                                    Name = "Flowster Studio Compatibility Service",
                                    Guid = platformGuid,
                                    ServerName = localAddress,
                                    Endpoint = $"{localProtocol}://{localAddress}:{compatibilityPort}"
                                });
                                newRestServiceEntries.Add(new MainDbSchema.Components
                                {
                                    Name = "Flowster Studio Event Service",
                                    Guid = platformGuid,
                                    ServerName = localAddress,
                                    Endpoint = $"{localProtocol}://{localAddress}:{eventPort}"
                                });

                                // The flag is declared once and reset inside the loop for each
                                // component.
                                bool insertedEntry = false;

                                //  iterate through our new entries...
                                foreach (MainDbSchema.Components newRestServiceEntry in newRestServiceEntries) {
                                    // A component counts as existing when its Name matches,
                                    // ignoring case, and the host parsed from its stored Endpoint
                                    // is this machine's hostname or IP. The port is not compared,
                                    // so an existing row with a different port is kept as it is
                                    // and not updated.
                                    insertedEntry = false;
                                    //      iterate through existing entries
                                    foreach (MainDbSchema.Components existingRestServiceEntry in tenant.Components) {
                                        //          check if matching entries exist
                                        if (existingRestServiceEntry.Name.ToLower() == newRestServiceEntry.Name.ToLower() &&
                                            (ParseEndpointToHostnameOrIP(existingRestServiceEntry.Endpoint).ToLower() == localHostname.ToLower() ||
                                            ParseEndpointToHostnameOrIP(existingRestServiceEntry.Endpoint) == localIp)) {
                                            //              if so, report to that effect
                                            insertedEntry = true;
                                        }
                                    }
                                    //      if an entry doesn't already exist....
                                    if (!insertedEntry) {
                                        //          insert it!
                                        tenant.Components.Add(newRestServiceEntry);
                                        // Each new component is saved on its own right after being
                                        // added.
                                        tenant.SaveChanges();
                                    }
                                }
                            } catch (Exception ex) {
                                // A failure is logged and the language step still runs.
                                DebugFlowster.WriteException(ex, method, $"failed to insert dbo.Components dbEntries to {tenantDatabaseName}");
                            }

                            try {
                                // IsDefault comes from defaultLanguage after lowercasing and
                                // trimming, e.g. " EN-US " makes English the default and Deutsch
                                // not. "de-de" or "deutsch" does the reverse. Any other value
                                // leaves both false. A null defaultLanguage throws here, before
                                // any language is added.
                                var newLanguageEntries = new List<MainDbSchema.Language>() {
                                    new MainDbSchema.Language { Name = "English", ShortName = "en-US", IsDefault = (defaultLanguage.ToLower().Trim() == "en-us" || defaultLanguage.ToLower().Trim() == "english")},
                                    new MainDbSchema.Language { Name = "Deutsch", ShortName = "de-DE", IsDefault = (defaultLanguage.ToLower().Trim() == "de-de" || defaultLanguage.ToLower().Trim() == "deutsch")}
                                };

                                bool insertedEntry = false;

                                //  iterate through our new entries...
                                foreach (MainDbSchema.Language newLanguageEntry in newLanguageEntries)
                                {
                                    // The flag is reset for each language. A language exists when
                                    // a row has the same trimmed, case-insensitive Name. ShortName
                                    // and IsDefault are not compared, and existing rows keep their
                                    // own IsDefault.
                                    insertedEntry = false;
                                    //      iterate through existing entries
                                    foreach (MainDbSchema.Language existingLanguageEntry in tenant.Languages)
                                    {
                                        //          check if matching entries exist
                                        if (existingLanguageEntry.Name.Trim().ToLower() == newLanguageEntry.Name.Trim().ToLower())
                                        {
                                            //              if so, report to that effect
                                            insertedEntry = true;
                                            // Unlike the other checks, this one stops at the first
                                            // match.
                                            break;
                                        }
                                    }
                                    //      if an entry doesn't already exist....
                                    if (!insertedEntry)
                                    {
                                        //          insert it!
                                        tenant.Languages.Add(newLanguageEntry);
                                        // Each missing language is saved as soon as it is added.
                                        tenant.SaveChanges();
                                    }
                                }
                            } catch (Exception ex) {
                                DebugFlowster.WriteException(ex, method, $"failed to insert dbo.Languages dbEntries to {tenantDatabaseName}");
                                // The inner exception is logged as a separate entry, since a
                                // failed save often carries the database's own error there.
                                if (ex.InnerException != null) DebugFlowster.WriteException(ex.InnerException, method, $"inner - failed to insert dbo.Languages dbEntries to {tenantDatabaseName}");
                            }
                        } catch (Exception ex) {
                            // This catches failures from the auth provider insert, the constraint
                            // drop and the portal lookup. Once logged, the method leaves the
                            // tenant block.
                            DebugFlowster.WriteException(ex, method, "foreach tenant operations failed for ^^^^ this tenant db");
                        }
                    }
                }
                else
                {
                    // The string is declared outside the loop but is set on every path for each
                    // row, so no value is carried over from one database to the next.
                    string sqlConnectionString = string.Empty;
                    // Each registered database row in the main database supplies its own server,
                    // instance, name and credentials.
                    foreach (TenantDbSchema.Database entry in main.Databases) {
                        // Each database gets a new tenant context, disposed at the end of its
                        // iteration, so tracked entities never pass from one tenant to another.
                        using (var tenant = new InstallerFlowsterTenantContext()) {
                            string sqlServer = string.Empty;
                            if (!String.IsNullOrEmpty(entry.ServerName) && entry.ServerName != "0") {
                                if (!String.IsNullOrEmpty(entry.SqlInstance) && entry.SqlInstance != "0") {
                                    sqlServer = entry.ServerName + "\\" + entry.SqlInstance;
                                } else {
                                    sqlServer = entry.ServerName;
                                }
                            } else {
                                if (!String.IsNullOrEmpty(entry.SqlInstance) && entry.SqlInstance != "0") {
                                    sqlServer = entry.ServerIp + "\\" + entry.SqlInstance;
                                } else {
                                    sqlServer = entry.ServerIp;
                                }
                            }

                            // An empty or "0" SQLAuthUser selects integrated security. Otherwise a
                            // SQL login is used.
                            if (String.IsNullOrEmpty(entry.SQLAuthUser) || entry.SQLAuthUser == "0") {
                                sqlConnectionString =
                                    string.Format(
                                        "Data Source={0};Initial Catalog={1};Integrated Security=true;MultipleActiveResultSets=true",
                                        sqlServer, entry.DbName);
                            } else {
                                // The stored SqlAuthPassword is decrypted with Decrypt.WithAES,
                                // using the string ProtStrings returns for lsb as the key, before
                                // being placed in the connection string. A failure while
                                // decrypting is thrown outside the per-tenant try, so it is not
                                // caught in this method.
                                sqlConnectionString =
                                    string.Format(
                                        "Data Source={0};Initial Catalog={1};User Id={2};Password={3};MultipleActiveResultSets=true",
                                        sqlServer, entry.DbName,
                                        entry.SQLAuthUser,
                                        RALVIDOR.Helpers.Cryptography.Decrypt.WithAES(entry.SqlAuthPassword, ProtStrings.GetString(ProtStrings.lsb)));
                            }

                            // This try covers one tenant. If it fails, the error is logged and the
                            // loop moves on to the next registered database.
                            try {
                                tenant.connectionString = sqlConnectionString;
                                // The log gives server and database name only, without the
                                // credentials.
                                DebugFlowster.WriteInfo(method, $"connected to database: {sqlServer}.{entry.DbName}");
                                foreach (var domain in tenant.AdDomains)
                                {
                                    if (domain.Ldap.ToLower().Contains(domainFull.ToLower()))
                                    {
                                        domain.NameFQ = domainFull;
                                    }
                                }
                                // The NameFQ changes are saved before providers are built, so that
                                // step reads domains that already carry them.
                                tenant.SaveChanges();

                                // Candidates are built by the same LDAP-prefix rule as on the
                                // other path, and the same log line is written for every domain.
                                var providers = new List<MainDbSchema.AuthProvider>();
                                foreach (var domain in tenant.AdDomains)
                                {
                                    DebugFlowster.WriteInfo(method, $"attempting to add AuthProvider entry for domain {domain.Name}");
                                    if (domain.Ldap.ToUpper().StartsWith("LDAP"))
                                        providers.Add(new MainDbSchema.AuthProvider {
                                            Name = domain.Name,
                                            DisplayName = domain.Name,
                                            ClientId = domain.Id.ToString(),
                                            ShowProviderOnLogin = false,
                                            AdDomainId = domain.Id,
                                            Icon = Resources.flowsterSolutionsIcon
                                        });
                                    DebugFlowster.WriteInfo(method, $"created new AuthProvider object -- {domain.Name}");
                                }

                                // On this path, providers are matched by AdDomainId instead of
                                // being added blindly, so a rerun adds no second provider for the
                                // same domain.
                                if (providers != null && providers.Count > 0) {
                                    // Candidates are processed in ascending AdDomainId order, so
                                    // new rows are saved in domain Id order.
                                    foreach (var authProviderEntry in providers.OrderBy(ap => ap.AdDomainId)) {
                                        bool insertedEntry = false;

                                        //  iterate through existing entries
                                        foreach (MainDbSchema.AuthProvider existingAuthProviderEntry in tenant.AuthProviders.OrderBy(x => x.AdDomainId)) {
                                            //          check if matching entries exist
                                            if (existingAuthProviderEntry.AdDomainId == authProviderEntry.AdDomainId) {
                                                //              if so, report to that effect
                                                insertedEntry = true;
                                            }
                                        }
                                        //      if an entry doesn't already exist....
                                        if (!insertedEntry) {
                                            // The log names the display name only for providers
                                            // that are actually added.
                                            DebugFlowster.WriteInfo(method, $"adding AuthProvider entry for adDomain {authProviderEntry.DisplayName}");
                                            //          insert it!
                                            tenant.AuthProviders.Add(authProviderEntry);
                                            tenant.SaveChanges();
                                        } else {
                                            // For an existing provider, only Name and DisplayName
                                            // are refreshed from the domain. ClientId, Icon and
                                            // ShowProviderOnLogin keep their stored values.
                                            MainDbSchema.AuthProvider existingEntry = tenant.AuthProviders.Where(x => x.AdDomainId == authProviderEntry.AdDomainId).FirstOrDefault();
                                            existingEntry.Name = authProviderEntry.Name;
                                            existingEntry.DisplayName = authProviderEntry.DisplayName;
                                            tenant.SaveChanges();
                                        }
                                    }
                                }

                                // The data source types follow the same Id-only check as above,
                                // with a fixed Id 10 for JavaScript and Id 11 for Python.
                                try {
                                    MainDbSchema.DataSourceType newOne = new MainDbSchema.DataSourceType() { Id = 10, Description = "JavaScript" };
                                    MainDbSchema.DataSourceType newTwo = new MainDbSchema.DataSourceType() { Id = 11, Description = "Python" };
                                    var newDataSourceTypes = new List<MainDbSchema.DataSourceType>() { newOne, newTwo };
                                    bool insertedEntry = false;

                                    //  iterate through our new entries...
                                    foreach (MainDbSchema.DataSourceType newDataSourceType in newDataSourceTypes) {
                                        insertedEntry = false;
                                        //      iterate through existing entries
                                        foreach (MainDbSchema.DataSourceType existingDataSourceType in tenant.DataSourceType) {
                                            //          check if matching entries exist
                                            if (existingDataSourceType.Id == newDataSourceType.Id) {
                                                //              if so, report to that effect
                                                insertedEntry = true;
                                            }
                                        }
                                        //      if an entry doesn't already exist....
                                        if (!insertedEntry) {
                                            //          insert it!
                                            tenant.DataSourceType.Add(newDataSourceType);
                                            // Each type is saved separately, so a partial failure
                                            // keeps what was already saved.
                                            tenant.SaveChanges();
                                        }
                                    }
                                } catch (Exception ex) {
                                    // The message names the registered database, and the component
                                    // step still runs.
                                    DebugFlowster.WriteException(ex, method, $"failed to insert dbo.DataSource_Type dbEntries to {entry.DbName}");
                                }

                                // This path adds no RestAPI documentation setting and drops no
                                // constraint. It goes straight from providers and data source
                                // types to components.
                                try {
                                    var newRestServiceEntries = new List<MainDbSchema.Components>();

                                    newRestServiceEntries.Add(new MainDbSchema.Components {
                                        Name = "Flowster Studio RestAPI Service",
                                        Guid = platformGuid,
                                        ServerName = localAddress,
                                        Endpoint = $"{localProtocol}://{localAddress}:{restApiPort}"
                                    });
                                    newRestServiceEntries.Add(new MainDbSchema.Components
                                    {
                                        Name = "Flowster Studio Platform Health Service",
                                        Guid = platformGuid,
                                        ServerName = localAddress,
                                        Endpoint = $"{localProtocol}://{localAddress}:{loggingPort}"
                                    });
                                    newRestServiceEntries.Add(new MainDbSchema.Components
                                    {
                                        Name = "Flowster Studio Compatibility Service",
                                        Guid = platformGuid,
                                        ServerName = localAddress,
                                        Endpoint = $"{localProtocol}://{localAddress}:{compatibilityPort}"
                                    });
                                    newRestServiceEntries.Add(new MainDbSchema.Components
                                    {
                                        Name = "Flowster Studio Event Service",
                                        Guid = platformGuid,
                                        ServerName = localAddress,
                                        Endpoint = $"{localProtocol}://{localAddress}:{eventPort}"
                                    });

                                    // Matching is by name and local host only, as on the other
                                    // path, and the port is ignored.
                                    bool insertedEntry = false;

                                    //  iterate through our new entries...
                                    foreach (MainDbSchema.Components newRestServiceEntry in newRestServiceEntries) {
                                        insertedEntry = false;
                                        //      iterate through existing entries
                                        foreach (MainDbSchema.Components existingRestServiceEntry in tenant.Components) {
                                            //          check if matching entries exist
                                            if (existingRestServiceEntry.Name.ToLower() == newRestServiceEntry.Name.ToLower() && 
                                                (ParseEndpointToHostnameOrIP(existingRestServiceEntry.Endpoint).ToLower() == localHostname.ToLower() ||
                                                ParseEndpointToHostnameOrIP(existingRestServiceEntry.Endpoint) == localIp)) {
                                                //              if so, report to that effect
                                                insertedEntry = true;
                                            }
                                        }
                                        //      if an entry doesn't already exist....
                                        if (!insertedEntry) {
                                            //          insert it!
                                            tenant.Components.Add(newRestServiceEntry);
                                            // Each missing component is saved at once, so an error
                                            // on a later one does not undo earlier inserts.
                                            tenant.SaveChanges();
                                        }
                                    }
                                } catch (Exception ex) {
                                    // A failure is logged and the language step still runs for
                                    // this tenant.
                                    DebugFlowster.WriteException(ex, method, $"failed to insert dbo.Components dbEntries to {entry.DbName}");
                                }

                                // IsDefault is derived from defaultLanguage in the same way as on
                                // the other path, and it is applied only to newly inserted
                                // languages.
                                try {
                                    var newLanguageEntries = new List<MainDbSchema.Language>()
                                    {
                                        new MainDbSchema.Language { Name = "English", ShortName = "en-US", IsDefault = (defaultLanguage.ToLower().Trim() == "en-us" || defaultLanguage.ToLower().Trim() == "english")},
                                        new MainDbSchema.Language { Name = "Deutsch", ShortName = "de-DE", IsDefault = (defaultLanguage.ToLower().Trim() == "de-de" || defaultLanguage.ToLower().Trim() == "deutsch")}
                                    };

                                    bool insertedEntry = false;

                                    //  iterate through our new entries...
                                    foreach (MainDbSchema.Language newLanguageEntry in newLanguageEntries)
                                    {
                                        // The flag is reset per language, and the scan stops at
                                        // the first name match.
                                        insertedEntry = false;
                                        //      iterate through existing entries
                                        foreach (MainDbSchema.Language existingLanguageEntry in tenant.Languages)
                                        {
                                            //          check if matching entries exist
                                            if (existingLanguageEntry.Name.Trim().ToLower() == newLanguageEntry.Name.Trim().ToLower())
                                            {
                                                //              if so, report to that effect
                                                insertedEntry = true;
                                                break;
                                            }
                                        }
                                        //      if an entry doesn't already exist....
                                        if (!insertedEntry)
                                        {
                                            //          insert it!
                                            tenant.Languages.Add(newLanguageEntry);
                                            // The save happens per language, so English can be
                                            // stored even if Deutsch then fails.
                                            tenant.SaveChanges();
                                        }
                                    }
                                } catch (Exception ex) {
                                    DebugFlowster.WriteException(ex, method, $"failed to insert dbo.Languages dbEntries to {entry.DbName}");
                                    // The inner exception gets its own entry when present, tagged
                                    // as inner for this database.
                                    if (ex.InnerException != null) DebugFlowster.WriteException(ex.InnerException, method, $"inner - failed to insert dbo.Languages dbEntries to {entry.DbName}");
                                }
                            } catch (Exception ex) {
                                // The failure of one tenant is logged and the foreach moves on to
                                // the next registered database, so one unreachable tenant does not
                                // stop the rest.
                                DebugFlowster.WriteException(ex, method, "foreach tenant migration failed for ^^^^ this tenant db");
                            }
                        }
                    }
                }
            }
        }
    }
}
