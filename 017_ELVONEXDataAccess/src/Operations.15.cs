/*
 * Registers this machine's event service and related rows in tenant databases. Each of the three
 * public methods builds a connection string for a main database from its arguments, reads that
 * database's list of registered tenant databases, and opens one tenant context per target
 * database. Each method adds a row only when no matching row is already there.
 * UpdateEventComponent and InsertEventCconfig run the same steps: with no registered tenants they
 * use the tenant arguments, add AuthProvider rows for LDAP domains and then the event-service
 * component row; with registered tenants they connect to each entry and add only the component
 * row. UpdateEventListenerType acts only on registered tenants and adds a Webhook listener type.
 * Errors inside each tenant's work are logged and swallowed, so callers get no result or failure
 * signal from that part.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using Microsoft.EntityFrameworkCore;

using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using ELVONEX.DataAccess.Properties;
using System.Reflection;

namespace ELVONEX.DataAccess
{
    public partial class Operations
    {
        #region update Event_Components with Studio data

        /// <summary>
        /// Writes a component row for the event service on this machine into each target tenant
        /// database; in the no-registered-tenant case it also writes AuthProvider rows.
        /// localHostname and localIp are used to detect an existing row, while localProtocol,
        /// localAddress and eventPort form the new row's endpoint. Nothing is returned. Exceptions
        /// from the main database count or from password decryption escape to the caller; those
        /// inside each tenant's try blocks are only logged.
        /// </summary>
        public static void UpdateEventComponent(string mainServer, string mainInstance, string mainDatabaseName, string mainAuthentication, string mainUser, string mainPassword,
                                                string tenantServer, string tenantInstance, string tenantDatabaseName, string tenantAuthentication, string tenantUser, string tenantPassword,
                                                string localHostname, string localIp, string platformGuid, string localProtocol, string localAddress, string eventPort)
        {
            // gspName is the log source, e.g.
            // "ELVONEX.DataAccess.Operations.UpdateEventComponent".
            System.Reflection.MethodBase mb = System.Reflection.MethodBase.GetCurrentMethod();
            var gspName = string.Format("{0}.{1}", mb.DeclaringType, mb.Name);
            // The main context is used only to read Databases, and it stays open until every
            // tenant context created inside it has been disposed.
            using (var mainContext = new InstallerFlowsterMainContext())
            {
                // The authentication value picks integrated security or a SQL login, and the
                // instance value decides whether a named instance follows the server. An instance
                // that is null, empty or "0" means the default instance.
                string conStr = string.Empty;
                // The comparison is exact and case-sensitive: only "windows" selects integrated
                // security. Any other value, including "Windows" or null, falls to the SQL login
                // branch that uses mainUser and mainPassword.
                if (mainAuthentication == "windows")
                {
                    if (string.IsNullOrEmpty(mainInstance) || mainInstance == "0")
                    {
                        conStr = String.Format("Data Source={0};Initial Catalog={1};Integrated Security=true;MultipleActiveResultSets=true",
                                mainServer, mainDatabaseName);
                    }
                    else
                    {
                        // Example: mainServer "sql01", mainInstance "INST2" and mainDatabaseName
                        // "MainDb" give Data Source=sql01\INST2;Initial Catalog=MainDb;Integrated
                        // Security=true;MultipleActiveResultSets=true, since the doubled backslash
                        // in the literal is one backslash in the result.
                        conStr = String.Format("Data Source={0}\\{1};Initial Catalog={2};Integrated Security=true;MultipleActiveResultSets=true",
                                mainServer, mainInstance, mainDatabaseName);
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(mainInstance) || mainInstance == "0")
                    {
                        conStr = String.Format("Data Source={0};Initial Catalog={1};User Id={2};Password={3};MultipleActiveResultSets=true",
                                mainServer, mainDatabaseName, mainUser, mainPassword);
                    }
                    else
                    {
                        conStr = String.Format("Data Source={0}\\{1};Initial Catalog={2};User Id={3};Password={4};MultipleActiveResultSets=true",
                                mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);
                    }
                }
                // Assigned before Databases is first read; every query on this context comes after
                // it.
                mainContext.connectionString = conStr;

                // Chooses the branch. Zero rows means no tenant is registered yet, so the tenant*
                // arguments name the one database to update; otherwise those arguments are ignored
                // and each registered entry is used. This query sits outside any try block, so a
                // failure to reach the main database propagates to the caller.
                if (mainContext.Databases.Count() == 0)
                {
                    //there are not registered tenant databases
                    using (var tenantContext = new InstallerFlowsterTenantContext())
                    {
                        // Built like the main string but from the tenant* arguments: only the
                        // exact value "windows" picks integrated security, and an instance that is
                        // null, empty or "0" leaves the server name without a backslash suffix.
                        var tenantConStr = string.Empty;
                        if (tenantAuthentication == "windows")
                        {
                            if (string.IsNullOrEmpty(tenantInstance) || tenantInstance == "0")
                            {
                                tenantConStr = String.Format("Data Source={0};Initial Catalog={1};Integrated Security=true;MultipleActiveResultSets=true",
                                        tenantServer, tenantDatabaseName);
                            }
                            else
                            {
                                tenantConStr = String.Format("Data Source={0}\\{1};Initial Catalog={2};Integrated Security=true;MultipleActiveResultSets=true",
                                        tenantServer, tenantInstance, tenantDatabaseName);
                            }
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(tenantInstance) || tenantInstance == "0")
                            {
                                tenantConStr = String.Format("Data Source={0};Initial Catalog={1};User Id={2};Password={3};MultipleActiveResultSets=true",
                                        tenantServer, tenantDatabaseName, tenantUser, tenantPassword);
                            }
                            else
                            {
                                tenantConStr = String.Format("Data Source={0}\\{1};Initial Catalog={2};User Id={3};Password={4};MultipleActiveResultSets=true",
                                        tenantServer, tenantInstance, tenantDatabaseName, tenantUser, tenantPassword);
                            }
                        }

                        // Assigned before the try below, so every use of tenantContext inside it
                        // targets the database named by the tenant* arguments.
                        tenantContext.connectionString = tenantConStr;

                        // An error while adding AuthProvider rows, including the SaveChanges
                        // below, jumps to this try's catch and skips the component step. An error
                        // in the component step is caught by the inner try and logged with the
                        // database name.
                        try
                        {
                            // Logs the provider name reported by Database.ProviderName before any
                            // tenant query runs.
                            RenviRio.DebugFlowster.WriteInfo(gspName, "[in foreach] " + tenantContext.Database.ProviderName);

                            // Providers are collected here and added to the context only after the
                            // AdDomains scan has finished. Each qualifying domain maps to one
                            // provider: its name is used for Name and DisplayName, its Id as text
                            // for ClientId, the Id itself for AdDomainId, and the provider is
                            // hidden on login.
                            var newAuthProviders = new List<AuthProvider>();
                            foreach (var domain in tenantContext.AdDomains)
                            {
                                RenviRio.DebugFlowster.WriteInfo(gspName, "attempting to add AuthProvider entry for domain " + domain.Name);
                                if (domain.Ldap.ToUpper().StartsWith("LDAP"))
                                    newAuthProviders.Add(new AuthProvider
                                    {
                                        Name = domain.Name,
                                        DisplayName = domain.Name,
                                        ClientId = domain.Id.ToString(),
                                        ShowProviderOnLogin = false,
                                        AdDomainId = domain.Id,
                                        Icon = Resources.flowsterSolutionsIcon
                                    });

                                // Written for every domain, including those the LDAP test above
                                // skipped.
                                RenviRio.DebugFlowster.WriteInfo(gspName, "created new AuthProvider object -- " + domain.Name);
                            }

                            // With zero entries in the list, nothing is added.
                            if (newAuthProviders != null && newAuthProviders.Count > 0)
                            {
                                foreach (var provider in newAuthProviders)
                                    tenantContext.AuthProviders.Add(provider);
                            }
                            // Runs even when no provider was added. It commits the providers
                            // before the component step, so they stay saved if that step later
                            // fails.
                            tenantContext.SaveChanges();

                            //now we update the tenant Event state
                            try
                            {
                                List<Components> ralvidorComponents =
                                    new List<Components>
                                    {
                                        new Components
                                        {
                                           Name = "Flowster Studio Event Service",
                                           Guid = platformGuid,
                                           ServerName = localAddress,
                                           Endpoint = localProtocol + "://" + localAddress + ":" + eventPort
                                        }
                                    };

                                foreach (Components comp in ralvidorComponents)
                                {
                                    // shouldWrite is set to true when a matching row is found. The
                                    // add below runs only if it is still false after the scan.
                                    bool shouldWrite = false;
                                    // Scans every component row without stopping at the first
                                    // match. A row matches when its name equals the new one
                                    // ignoring case and the host that ParseEndpointToHostnameOrIP
                                    // returns for its endpoint equals localHostname ignoring case,
                                    // or equals localIp exactly. A row stored with either the host
                                    // name or the IP is therefore recognised as this server's.
                                    foreach (Components existing in tenantContext.Components)
                                    {
                                        // A null Name on an existing row, or a null localHostname,
                                        // throws here. The inner catch then logs it and the
                                        // component is not added.
                                        if (existing.Name.ToLower() == comp.Name.ToLower() &&
                                            (ParseEndpointToHostnameOrIP(existing.Endpoint).ToLower() == localHostname.ToLower() || 
                                            ParseEndpointToHostnameOrIP(existing.Endpoint) == localIp))
                                        {
                                            //already have an entry for this component on this server - do not add again
                                            shouldWrite = true;
                                        }
                                    }
                                    // Add and save happen per component inside the loop, after the
                                    // scan over Components has finished enumerating.
                                    if (shouldWrite == false)
                                    {
                                        //we need to add this component
                                        tenantContext.Components.Add(comp);
                                        tenantContext.SaveChanges();
                                    }
                                }

                            }
                            catch (Exception ex)
                            {
                                // Logs with the tenant database name and returns normally; the
                                // AuthProvider rows saved earlier remain committed.
                                RenviRio.DebugFlowster.WriteException(ex, gspName, string.Format("failed to insert dbo.Components dbEntries to {0}", tenantDatabaseName));
                            }

                        }
                        catch (Exception ex)
                        {
                            // Reached by failures in the AuthProvider step or before it. In that
                            // case nothing is written for the component, and the method still
                            // returns without an exception.
                            RenviRio.DebugFlowster.WriteException(ex, gspName, "foreach tenant operations failed for ^^^^ this tenant db");
                        }
                    }
                }
                else
                {
                    // Declared once for the loop and reassigned for every registered entry before
                    // use.
                    var tenantConStr = string.Empty;
                    
                    //we have registered tenant database entries
                    foreach (var tenantDbEntry in mainContext.Databases)
                    {
                        //we have some Tenant Databases registered in main DB
                        using (var tenantContext = new InstallerFlowsterTenantContext())
                        {
                            var tenantServerName = string.Empty;
                            if (!string.IsNullOrEmpty(tenantDbEntry.ServerName) && tenantDbEntry.ServerName != "0")
                            {
                                if (!string.IsNullOrEmpty(tenantDbEntry.SqlInstance) && tenantDbEntry.SqlInstance != "0")
                                {
                                    tenantServerName = tenantDbEntry.ServerName + "\\" + tenantDbEntry.SqlInstance;
                                }
                                else
                                {
                                    tenantServerName = tenantDbEntry.ServerName;
                                }
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(tenantDbEntry.SqlInstance) && tenantDbEntry.SqlInstance != "0")
                                {
                                    tenantServerName = tenantDbEntry.ServerIp + "\\" + tenantDbEntry.SqlInstance;
                                }
                                else
                                {
                                    tenantServerName = tenantDbEntry.ServerIp;
                                }
                            }
                            // Authentication is chosen per entry. A SQLAuthUser that is null,
                            // empty or "0" means integrated security under the current Windows
                            // identity; otherwise a SQL login is used.
                            if (string.IsNullOrEmpty(tenantDbEntry.SQLAuthUser) || tenantDbEntry.SQLAuthUser == "0")
                            {
                                tenantConStr = String.Format("Data Source={0};Initial Catalog={1};Integrated Security=true;MultipleActiveResultSets=true", tenantServerName, tenantDbEntry.DbName);
                            }
                            else
                            {
                                // The stored SqlAuthPassword is passed through Decrypt.WithAES,
                                // with the value ProtStrings.GetString returns as its second
                                // argument, before it goes into the string. This happens before
                                // the try below, so an exception from decryption is not caught in
                                // this method and ends the loop over the remaining entries.
                                tenantConStr = String.Format("Data Source={0};Initial Catalog={1};User Id={2};Password={3};MultipleActiveResultSets=true", tenantServerName, tenantDbEntry.DbName, tenantDbEntry.SQLAuthUser, RALVIDOR.Helpers.Cryptography.Decrypt.WithAES(tenantDbEntry.SqlAuthPassword, ProtStrings.GetString(ProtStrings.lsb)));
                            }

                            // Unlike the no-registered-tenant branch, no AuthProvider rows are
                            // added here; only the component step runs for each registered tenant.
                            try
                            {
                                tenantContext.connectionString = tenantConStr;

                                // Written after the string is assigned. The first query against
                                // the tenant is the Components scan below, so a connection failure
                                // is caught by the inner catch and logged with this entry's
                                // DbName.
                                RenviRio.DebugFlowster.WriteInfo(gspName, 
                                    string.Format("connected to database: {0}.{1}", 
                                    tenantServerName, 
                                    tenantDbEntry.DbName));

                                //now we update the tenant Event state
                                try
                                {
                                    // The same one-item component list as in the other branch. It
                                    // is rebuilt on each iteration, so each tenant context
                                    // receives its own new object.
                                    List<Components> ralvidorComponents =
                                        new List<Components>
                                        {
                                           new Components
                                           {
                                               Name = "Flowster Studio Event Service",
                                               Guid = platformGuid,
                                               ServerName = localAddress,
                                               Endpoint = localProtocol + "://" + localAddress + ":" + eventPort
                                           }
                                        };

                                    foreach (Components comp in ralvidorComponents)
                                    {
                                        bool shouldWrite = false;
                                        // Same duplicate test as above: the name is compared
                                        // ignoring case, and the endpoint host is compared with
                                        // localHostname ignoring case or with localIp exactly. A
                                        // tenant that already lists this server's event service is
                                        // left unchanged, so repeated runs add no second row.
                                        foreach (Components existing in tenantContext.Components)
                                        {
                                            if (existing.Name.ToLower() == comp.Name.ToLower() &&
                                                (ParseEndpointToHostnameOrIP(existing.Endpoint).ToLower() == localHostname.ToLower() || 
                                                ParseEndpointToHostnameOrIP(existing.Endpoint) == localIp))
                                            {
                                                //already have an entry for this component on this server - do not add again
                                                shouldWrite = true;
                                            }
                                        }
                                        if (shouldWrite == false)
                                        {
                                            //we need to add this component
                                            tenantContext.Components.Add(comp);
                                            // Each tenant commits its own row immediately, so a
                                            // failure in a later tenant does not undo earlier
                                            // ones.
                                            tenantContext.SaveChanges();
                                        }
                                    }

                                }
                                catch (Exception ex)
                                {
                                    // Logs with the entry's DbName and moves on to the next
                                    // registered tenant.
                                    RenviRio.DebugFlowster.WriteException(ex, gspName, string.Format("failed to insert dbo.Components dbEntries to {0}", tenantDbEntry.DbName));
                                }
                            }
                            catch (Exception ex)
                            {
                                // Catches errors raised in this try but outside the inner one,
                                // such as assigning the connection string or writing the log line;
                                // the loop then continues with the next entry.
                                RenviRio.DebugFlowster.WriteException(ex, gspName, "foreach tenant migration failed for ^^^^ this tenant db");
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region insert Event Config with Studio data

        /// <summary>
        /// Same arguments, steps and outcomes as UpdateEventComponent. It connects to the main
        /// database, then either uses the tenant* arguments (adding AuthProvider rows and the
        /// component) or every registered tenant entry (adding the component only). Running either
        /// method after the other adds no second component row for this host, because both apply
        /// the same name-and-host duplicate test; AuthProvider rows get no such test.
        /// </summary>
        public static void InsertEventCconfig(string mainServer, string mainInstance, string mainDatabaseName, string mainAuthentication, string mainUser, string mainPassword,
                                                string tenantServer, string tenantInstance, string tenantDatabaseName, string tenantAuthentication, string tenantUser, string tenantPassword,
                                                string localHostname, string localIp, string platformGuid, string localProtocol, string localAddress, string eventPort)
        {
            System.Reflection.MethodBase mb = System.Reflection.MethodBase.GetCurrentMethod();
            var gspName = string.Format("{0}.{1}", mb.DeclaringType, mb.Name);
            // The main context lives for the whole method; tenant contexts are opened and disposed
            // inside it, one per target database.
            using (var mainContext = new InstallerFlowsterMainContext())
            {
                string conStr = string.Empty;
                // Same rule as in the other methods: only the exact value "windows" selects
                // integrated security. Example: mainServer "sql01" with mainInstance "0" gives
                // Data Source=sql01 with no backslash.
                if (mainAuthentication == "windows")
                {
                    if (string.IsNullOrEmpty(mainInstance) || mainInstance == "0")
                    {
                        conStr = String.Format("Data Source={0};Initial Catalog={1};Integrated Security=true;MultipleActiveResultSets=true",
                                mainServer, mainDatabaseName);
                    }
                    else
                    {
                        conStr = String.Format("Data Source={0}\\{1};Initial Catalog={2};Integrated Security=true;MultipleActiveResultSets=true",
                                mainServer, mainInstance, mainDatabaseName);
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(mainInstance) || mainInstance == "0")
                    {
                        conStr = String.Format("Data Source={0};Initial Catalog={1};User Id={2};Password={3};MultipleActiveResultSets=true",
                                mainServer, mainDatabaseName, mainUser, mainPassword);
                    }
                    else
                    {
                        conStr = String.Format("Data Source={0}\\{1};Initial Catalog={2};User Id={3};Password={4};MultipleActiveResultSets=true",
                                mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);
                    }
                }
                // Assigned before the Databases count below, which is the first query on this
                // context.
                mainContext.connectionString = conStr;

                // With no registered tenant databases, the code falls back to the tenant*
                // arguments; otherwise it loops over the entries and ignores those arguments. The
                // count runs outside any try, so main-database errors reach the caller.
                if (mainContext.Databases.Count() == 0)
                {
                    //there are not registered tenant databases
                    using (var tenantContext = new InstallerFlowsterTenantContext())
                    {
                        var tenantConStr = string.Empty;
                        // The SQL login branch uses tenantUser and tenantPassword as given;
                        // integrated security ignores them.
                        if (tenantAuthentication == "windows")
                        {
                            if (string.IsNullOrEmpty(tenantInstance) || tenantInstance == "0")
                            {
                                tenantConStr = String.Format("Data Source={0};Initial Catalog={1};Integrated Security=true;MultipleActiveResultSets=true",
                                        tenantServer, tenantDatabaseName);
                            }
                            else
                            {
                                tenantConStr = String.Format("Data Source={0}\\{1};Initial Catalog={2};Integrated Security=true;MultipleActiveResultSets=true",
                                        tenantServer, tenantInstance, tenantDatabaseName);
                            }
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(tenantInstance) || tenantInstance == "0")
                            {
                                tenantConStr = String.Format("Data Source={0};Initial Catalog={1};User Id={2};Password={3};MultipleActiveResultSets=true",
                                        tenantServer, tenantDatabaseName, tenantUser, tenantPassword);
                            }
                            else
                            {
                                tenantConStr = String.Format("Data Source={0}\\{1};Initial Catalog={2};User Id={3};Password={4};MultipleActiveResultSets=true",
                                        tenantServer, tenantInstance, tenantDatabaseName, tenantUser, tenantPassword);
                            }
                        }

                        tenantContext.connectionString = tenantConStr;

                        // An exception anywhere in the AuthProvider step ends this tenant's work
                        // and skips the component insert.
                        try
                        {
                            RenviRio.DebugFlowster.WriteInfo(gspName, "[in foreach] " + tenantContext.Database.ProviderName);

                            var newAuthProviders = new List<AuthProvider>();
                            // While the domain rows are enumerated, new providers are only
                            // gathered in the list; the context receives them after the scan.
                            foreach (var domain in tenantContext.AdDomains)
                            {
                                RenviRio.DebugFlowster.WriteInfo(gspName, "attempting to add AuthProvider entry for domain " + domain.Name);
                                if (domain.Ldap.ToUpper().StartsWith("LDAP"))
                                    newAuthProviders.Add(new AuthProvider
                                    {
                                        Name = domain.Name,
                                        DisplayName = domain.Name,
                                        ClientId = domain.Id.ToString(),
                                        ShowProviderOnLogin = false,
                                        AdDomainId = domain.Id,
                                        Icon = Resources.flowsterSolutionsIcon
                                    });

                                RenviRio.DebugFlowster.WriteInfo(gspName, "created new AuthProvider object -- " + domain.Name);
                            }

                            if (newAuthProviders != null && newAuthProviders.Count > 0)
                            {
                                foreach (var provider in newAuthProviders)
                                    tenantContext.AuthProviders.Add(provider);
                            }
                            // Commits the providers before the component step, so they stay saved
                            // even if that step fails.
                            tenantContext.SaveChanges();

                            //now we update the tenant Event state
                            try
                            {
                                List<Components> ralvidorComponents =
                                    new List<Components>
                                    {
                                        new Components
                                        {
                                           Name = "Flowster Studio Event Service",
                                           Guid = platformGuid,
                                           ServerName = localAddress,
                                           Endpoint = localProtocol + "://" + localAddress + ":" + eventPort
                                        }
                                    };

                                foreach (Components comp in ralvidorComponents)
                                {
                                    bool shouldWrite = false;
                                    // Every existing component is compared. Once the flag is true
                                    // it is never reset, so one matching row anywhere is enough to
                                    // skip the insert.
                                    foreach (Components existing in tenantContext.Components)
                                    {
                                        if (existing.Name.ToLower() == comp.Name.ToLower() &&
                                            (ParseEndpointToHostnameOrIP(existing.Endpoint).ToLower() == localHostname.ToLower() || ParseEndpointToHostnameOrIP(existing.Endpoint) == localIp))
                                        {
                                            //already have an entry for this component on this server - do not add again
                                            shouldWrite = true;
                                        }
                                    }
                                    // The new component is added and saved only after the whole
                                    // scan, once the enumeration over Components has ended.
                                    if (shouldWrite == false)
                                    {
                                        //we need to add this component
                                        tenantContext.Components.Add(comp);
                                        tenantContext.SaveChanges();
                                    }
                                }

                            }
                            catch (Exception ex)
                            {
                                // Logs with tenantDatabaseName; the providers committed above are
                                // kept.
                                RenviRio.DebugFlowster.WriteException(ex, gspName, string.Format("failed to insert dbo.Components dbEntries to {0}", tenantDatabaseName));
                            }

                        }
                        catch (Exception ex)
                        {
                            // The method returns normally after this log, with no component
                            // written.
                            RenviRio.DebugFlowster.WriteException(ex, gspName, "foreach tenant operations failed for ^^^^ this tenant db");
                        }
                    }
                }
                else
                {
                    // Reassigned for each entry before it is used.
                    var tenantConStr = string.Empty;
                    //we have registered tenant database entries
                    foreach (var tenantDbEntry in mainContext.Databases)
                    {
                        //we have some Tenant Databases registered in main DB
                        using (var tenantContext = new InstallerFlowsterTenantContext())
                        {
                            // Host for the entry: ServerName unless it is null, empty or "0", then
                            // ServerIp. For example, ServerName "db02" with a null SqlInstance
                            // gives just db02.
                            var tenantServerName = string.Empty;
                            if (!string.IsNullOrEmpty(tenantDbEntry.ServerName) && tenantDbEntry.ServerName != "0")
                            {
                                if (!string.IsNullOrEmpty(tenantDbEntry.SqlInstance) && tenantDbEntry.SqlInstance != "0")
                                {
                                    tenantServerName = tenantDbEntry.ServerName + "\\" + tenantDbEntry.SqlInstance;
                                }
                                else
                                {
                                    tenantServerName = tenantDbEntry.ServerName;
                                }
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(tenantDbEntry.SqlInstance) && tenantDbEntry.SqlInstance != "0")
                                {
                                    tenantServerName = tenantDbEntry.ServerIp + "\\" + tenantDbEntry.SqlInstance;
                                }
                                else
                                {
                                    tenantServerName = tenantDbEntry.ServerIp;
                                }
                            }
                            // An entry whose SQLAuthUser is null, empty or "0" connects with
                            // integrated security, and its stored password is not read.
                            if (string.IsNullOrEmpty(tenantDbEntry.SQLAuthUser) || tenantDbEntry.SQLAuthUser == "0")
                            {
                                tenantConStr = String.Format("Data Source={0};Initial Catalog={1};Integrated Security=true;MultipleActiveResultSets=true", tenantServerName, tenantDbEntry.DbName);
                            }
                            else
                            {
                                // Decryption happens outside the try below; an exception from it
                                // leaves the method and no later entries are processed.
                                tenantConStr = String.Format("Data Source={0};Initial Catalog={1};User Id={2};Password={3};MultipleActiveResultSets=true", tenantServerName, tenantDbEntry.DbName, tenantDbEntry.SQLAuthUser, RALVIDOR.Helpers.Cryptography.Decrypt.WithAES(tenantDbEntry.SqlAuthPassword, ProtStrings.GetString(ProtStrings.lsb)));
                            }

                            try
                            {
                                // Assigned inside the try, so an error here is logged and the loop
                                // moves on to the next entry.
                                tenantContext.connectionString = tenantConStr;

                                RenviRio.DebugFlowster.WriteInfo(gspName,
                                    string.Format("connected to database: {0}.{1}",
                                    tenantServerName,
                                    tenantDbEntry.DbName));

                                //now we update the tenant Event state
                                try
                                {
                                    // Rebuilt per entry, so each tenant context tracks its own new
                                    // component object.
                                    List<Components> ralvidorComponents =
                                        new List<Components>
                                        {
                                           new Components
                                           {
                                               Name = "Flowster Studio Event Service",
                                               Guid = platformGuid,
                                               ServerName = localAddress,
                                               Endpoint = localProtocol + "://" + localAddress + ":" + eventPort
                                           }
                                        };

                                    foreach (Components comp in ralvidorComponents)
                                    {
                                        bool shouldWrite = false;
                                        // A row counts as present when the names match ignoring
                                        // case and its endpoint host equals localHostname ignoring
                                        // case or localIp exactly.
                                        foreach (Components existing in tenantContext.Components)
                                        {
                                            if (existing.Name.ToLower() == comp.Name.ToLower() &&
                                                (ParseEndpointToHostnameOrIP(existing.Endpoint).ToLower() == localHostname.ToLower() || ParseEndpointToHostnameOrIP(existing.Endpoint) == localIp))
                                            {
                                                //already have an entry for this component on this server - do not add again
                                                shouldWrite = true;
                                            }
                                        }
                                        if (shouldWrite == false)
                                        {
                                            //we need to add this component
                                            tenantContext.Components.Add(comp);
                                            // Committed per tenant, independent of what happens
                                            // with later entries.
                                            tenantContext.SaveChanges();
                                        }
                                    }

                                }
                                catch (Exception ex)
                                {
                                    // Logs with the entry's DbName and continues with the next
                                    // tenant.
                                    RenviRio.DebugFlowster.WriteException(ex, gspName, string.Format("failed to insert dbo.Components dbEntries to {0}", tenantDbEntry.DbName));
                                }
                            }
                            catch (Exception ex)
                            {
                                // The message is generic; the entry's server and database names
                                // appear only in the preceding info line.
                                RenviRio.DebugFlowster.WriteException(ex, gspName, "foreach tenant migration failed for ^^^^ this tenant db");
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region update Event with Studio data

        /// <summary>
        /// Adds a Webhook row to EventListenerType in every tenant database registered in the main
        /// database, unless a row of that name is already there. It uses only the main* arguments
        /// and the registered entries. When the main database lists no tenants, it writes and logs
        /// nothing.
        /// </summary>
        public static void UpdateEventListenerType(string mainServer, string mainInstance, string mainDatabaseName, string mainAuthentication, string mainUser, string mainPassword,
                                                string tenantServer, string tenantInstance, string tenantDatabaseName, string tenantAuthentication, string tenantUser, string tenantPassword,
                                                string localHostname, string localIp, string platformGuid, string localProtocol, string localAddress, string eventPort)
        {
            System.Reflection.MethodBase mb = System.Reflection.MethodBase.GetCurrentMethod();
            var gspName = string.Format("{0}.{1}", mb.DeclaringType, mb.Name);
            using (var mainContext = new InstallerFlowsterMainContext())
            {
                string conStr = string.Empty;
                // Same connection rule as the other methods: the exact value "windows" selects
                // integrated security, and an instance that is null, empty or "0" is left out.
                if (mainAuthentication == "windows")
                {
                    if (string.IsNullOrEmpty(mainInstance) || mainInstance == "0")
                    {
                        conStr = String.Format("Data Source={0};Initial Catalog={1};Integrated Security=true;MultipleActiveResultSets=true",
                                mainServer, mainDatabaseName);
                    }
                    else
                    {
                        conStr = String.Format("Data Source={0}\\{1};Initial Catalog={2};Integrated Security=true;MultipleActiveResultSets=true",
                                mainServer, mainInstance, mainDatabaseName);
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(mainInstance) || mainInstance == "0")
                    {
                        conStr = String.Format("Data Source={0};Initial Catalog={1};User Id={2};Password={3};MultipleActiveResultSets=true",
                                mainServer, mainDatabaseName, mainUser, mainPassword);
                    }
                    else
                    {
                        conStr = String.Format("Data Source={0}\\{1};Initial Catalog={2};User Id={3};Password={4};MultipleActiveResultSets=true",
                                mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);
                    }
                }
                mainContext.connectionString = conStr;

                // Only the registered-tenant path exists here: with a count of zero the method
                // ends after building the main connection string. The log line below runs a second
                // count query.
                if (mainContext.Databases.Count() > 0)
                {
                    //we have registered tenant database entries
                    RenviRio.DebugFlowster.WriteInfo(gspName, string.Format("tenant databases count: {0}", mainContext.Databases.Count()));
                    var tenantConStr = string.Empty;
                    foreach (var tenantDbEntry in mainContext.Databases)
                    {
                        //we have some Tenant Databases registered in main DB
                        using (var tenantContext = new InstallerFlowsterTenantContext())
                        {
                            var tenantServerName = string.Empty;
                            // ServerName is preferred and ServerIp is the fallback when it is
                            // null, empty or "0"; a real SqlInstance is appended after a
                            // backslash.
                            if (!string.IsNullOrEmpty(tenantDbEntry.ServerName) && tenantDbEntry.ServerName != "0")
                            {
                                if (!string.IsNullOrEmpty(tenantDbEntry.SqlInstance) && tenantDbEntry.SqlInstance != "0")
                                {
                                    tenantServerName = tenantDbEntry.ServerName + "\\" + tenantDbEntry.SqlInstance;
                                }
                                else
                                {
                                    tenantServerName = tenantDbEntry.ServerName;
                                }
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(tenantDbEntry.SqlInstance) && tenantDbEntry.SqlInstance != "0")
                                {
                                    tenantServerName = tenantDbEntry.ServerIp + "\\" + tenantDbEntry.SqlInstance;
                                }
                                else
                                {
                                    tenantServerName = tenantDbEntry.ServerIp;
                                }
                            }
                            // No SQL user (null, empty or "0") means integrated security;
                            // otherwise the entry's user and decrypted password are used.
                            if (string.IsNullOrEmpty(tenantDbEntry.SQLAuthUser) || tenantDbEntry.SQLAuthUser == "0")
                            {
                                tenantConStr = String.Format("Data Source={0};Initial Catalog={1};Integrated Security=true;MultipleActiveResultSets=true", tenantServerName, tenantDbEntry.DbName);
                            }
                            else
                            {
                                // Decryption runs outside the try below, so its exceptions leave
                                // the method and stop the loop.
                                tenantConStr = String.Format("Data Source={0};Initial Catalog={1};User Id={2};Password={3};MultipleActiveResultSets=true", tenantServerName, tenantDbEntry.DbName, tenantDbEntry.SQLAuthUser, RALVIDOR.Helpers.Cryptography.Decrypt.WithAES(tenantDbEntry.SqlAuthPassword, ProtStrings.GetString(ProtStrings.lsb)));
                            }

                            try
                            {
                                // Assigned inside the try, so an error here is logged by the outer
                                // catch and the next entry is tried.
                                tenantContext.connectionString = tenantConStr;

                                // Written before any tenant query; a connection failure shows up
                                // at the EventListenerType scan and is caught by the inner catch.
                                RenviRio.DebugFlowster.WriteInfo(gspName, "connected to database: " + tenantServerName + "." + tenantDbEntry.DbName);

                                //now we update the tenant Event state
                                try
                                {
                                    // A one-item list; only Name is set on the new listener type
                                    // row.
                                    List<EventListenerType> ralvidorEventListenerTypes =
                                        new List<EventListenerType>
                                        {
                                           new EventListenerType
                                           {
                                               Name= "Webhook"
                                           }
                                        };

                                    foreach (EventListenerType eventListener in ralvidorEventListenerTypes)
                                    {
                                        bool shouldWrite = false;
                                        // Names are compared ignoring case, so an existing
                                        // "webhook" or "WEBHOOK" counts as present and nothing is
                                        // added. A null Name on an existing row throws and is
                                        // caught by the inner catch.
                                        foreach (EventListenerType existing in tenantContext.EventListenerType)
                                        {
                                            if (existing.Name.ToLower() == eventListener.Name.ToLower())
                                            {
                                                //already have an entry for this listener type - do not add again
                                                shouldWrite = true;
                                            }
                                        }
                                        // Runs only when no row of that name was found during the
                                        // full scan.
                                        if (shouldWrite == false)
                                        {
                                            //we need to add this listener type
                                            tenantContext.EventListenerType.Add(eventListener);
                                            // Adds and commits at once, so each tenant is
                                            // committed independently of the others.
                                            tenantContext.SaveChanges();
                                        }
                                    }


                                }
                                catch (Exception ex)
                                {
                                    // Logs with the entry's DbName and continues with the next
                                    // tenant.
                                    RenviRio.DebugFlowster.WriteException(ex, gspName, string.Format("failed to insert dbo.EventListenerType dbEntries to {0}", tenantDbEntry.DbName));
                                }
                            }
                            catch (Exception ex)
                            {
                                // Catches errors in this try that fall outside the inner one; the
                                // loop then continues.
                                RenviRio.DebugFlowster.WriteException(ex, gspName, "foreach tenant migration failed for ^^^^ this tenant db");
                            }
                        }
                    }
                }
            }
        }

        #endregion
    }
}
