/*
 * Seeds the main configuration database during installation. Both static methods build a SQL
 * Server connection string from setup parameters, point an InstallerFlowsterMainContext at it, and
 * then run a series of check-before-write insert or update steps. The general method cleans and
 * writes AppSetting rows, then ensures Tenant, Database, MappingTenantDatabase, superadmin User
 * and MappingTenantUser rows, in that order, because the later mappings look up the Ids of rows
 * written by earlier steps. The execution-agent method ensures an Agents row for this machine and
 * maps it to a tenant, whose Id is found only when a Tenant row with that name already exists.
 * Each step has its own try/catch that logs through RenviRio.DebugFlowster and continues, and each
 * step calls SaveChanges itself.
 */
using System;
using System.Linq;
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;
using RALVIDOR.Helpers.Cryptography;

namespace ELVONEX.DataAccess
{
    public partial class Operations
    {
        /// <summary>
        /// Writes the installation's settings, tenant, tenant database and superadmin into the main
        /// database. Steps run top to bottom, each with its own SaveChanges, so a failing step
        /// leaves the earlier ones saved and the later ones still attempted. Calling it again with
        /// the same arguments adds no second row for any key a step checks, and it refreshes the
        /// fields that the update branches set.
        /// </summary>
        public static void DatabaseInsert_Main_InitialMigration_General(string mainServer, string mainInstance, string mainDatabaseName, string mainAuthentication,
            string mainUser, string mainPassword, string tenantServer, string tenantInstance, string tenantDatabaseName, string tenantAuthentication,
            string tenantUser, string tenantPassword, string tenantName, string superadminType, string superAdminDomain, string superAdminSAMAcc,
            string superadminUsername, string licenseBody, string installDate, string centralizedRepositoryPath, string installPath)
        {
            // ap becomes, for example,
            // "ELVONEX.DataAccess.Operations.DatabaseInsert_Main_InitialMigration_General". It tags
            // every log entry written by this method.
            var mdq = System.Reflection.MethodBase.GetCurrentMethod();
            var ap = string.Format("{0}.{1}", mdq.DeclaringType, mdq.Name);
            // Each of the four branches below assigns this, so it stays empty only until the
            // authentication and instance checks run.
            string connectionString = string.Empty;
            
            // fix for setup parameters that come null, thus causing Value returned to be 0
            if (mainInstance == "0") mainInstance = string.Empty;
            if (tenantInstance == "0") tenantInstance = string.Empty;

            using (var context = new InstallerFlowsterMainContext())
            {
                // Only the exact lowercase value "windows" selects integrated security; any other
                // value, including "Windows", uses User Id and Password. For example, mainServer
                // "SRV", mainInstance "SQL1" and mainDatabaseName "Main" give "Data
                // Source=SRV\SQL1;Initial Catalog=Main;Integrated
                // Security=true;MultipleActiveResultSets=true".
                if (mainAuthentication == "windows")
                {
                    // An empty instance targets the server's default instance, so Data Source is
                    // the bare server name; a "0" instance has already been turned into empty
                    // above.
                    if (string.IsNullOrEmpty(mainInstance) || mainInstance == "0")
                    {
                        connectionString = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=true;MultipleActiveResultSets=true",
                            mainServer, mainDatabaseName);
                    }
                    else
                    {
                        connectionString = string.Format("Data Source={0}\\{1};Initial Catalog={2};Integrated Security=true;MultipleActiveResultSets=true",
                            mainServer, mainInstance, mainDatabaseName);
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(mainInstance) || mainInstance == "0")
                    {
                        connectionString = string.Format("Data Source={0};Initial Catalog={1};User Id={2};Password={3};MultipleActiveResultSets=true",
                            mainServer, mainDatabaseName, mainUser, mainPassword);
                    }
                    else
                    {
                        connectionString = string.Format("Data Source={0}\\{1};Initial Catalog={2};User Id={3};Password={4};MultipleActiveResultSets=true",
                            mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);
                    }
                }

                // Every query and SaveChanges below goes through this context, so the connection
                // string is assigned before the first of them.
                context.connectionString = connectionString;

                // Remove MSI_ AppSetting entry (if any) and log to debugger
                try
                {
                    // Names are matched on the "msi_" prefix ignoring case, so "MSI_Foo" and
                    // "msi_bar" are both marked; rows are only marked inside the loop and are
                    // removed from the table by the SaveChanges that follows it.
                    foreach (var setting in context.AppSetting)
                    {
                        if (setting.Name.ToLower().StartsWith("msi_"))
                        {
                            context.AppSetting.Remove(setting);
                            RenviRio.DebugFlowster.WriteInfo(ap, "marked to delete " + setting.Name);
                        }
                    }
                    RenviRio.DebugFlowster.WriteInfo(ap, "attempting to delete entries in dbo.App_Setting");
                    // One SaveChanges deletes all marked rows together; if it fails, the failure
                    // is logged and the settings steps below still run.
                    context.SaveChanges();

                }
                catch (Exception ex)
                {
                    // The exception and, when present, its inner exception are both logged, and
                    // the method goes on to the next step.
                    RenviRio.DebugFlowster.WriteException(ex, ap, "failed to cleanup App_Setting");
                    if (ex.InnerException != null) RenviRio.DebugFlowster.WriteException(ex.InnerException, ap, "failed to cleanup App_Setting");
                }

                // Add LicenseBody entry in dbo.AppSetting table
                try
                {
                    // A "0" license body is stored as an empty value rather than as the literal
                    // "0".
                    if (licenseBody == "0") licenseBody = string.Empty;
                    var databaseObject = new AppSetting { Name = "LicenseBody", Value = licenseBody };
                    // addToList ends true when a row named LicenseBody, in any casing, already
                    // exists, and only then is the add skipped; an existing license value is left
                    // unchanged.
                    bool addToList = false;
                    foreach (var setting in context.AppSetting)
                    {
                        if (setting.Name.ToLower() == "licensebody")
                        {
                            addToList = true;
                        }
                    }
                    if (!addToList)
                    {
                        context.AppSetting.Add(databaseObject);
                        context.SaveChanges();
                    }

                }
                catch (Exception ex)
                {
                    RenviRio.DebugFlowster.WriteException(ex, ap, "failed to add LicenseBody to App_Setting");
                    if (ex.InnerException != null) RenviRio.DebugFlowster.WriteException(ex.InnerException, ap, "failed to add LicenseBody to App_Setting");
                }

                // Add InstallDate entry in dbo.AppSetting table
                try
                {
                    // InstallDate is insert-only: the value passed is written only when no
                    // InstallDate row exists, so a rerun keeps the first recorded date. Unlike the
                    // license body, a "0" here is stored as given.
                    var databaseObject = new AppSetting { Name = "InstallDate", Value = installDate };
                    bool addToList = false;
                    foreach (var setting in context.AppSetting)
                    {
                        if (setting.Name.ToLower() == "installdate")
                        {
                            addToList = true;
                        }
                    }
                    if (!addToList)
                    {
                        context.AppSetting.Add(databaseObject);
                        context.SaveChanges();
                    }

                }
                catch (Exception ex)
                {
                    RenviRio.DebugFlowster.WriteException(ex, ap, "failed to add InstallDate to App_Setting");
                    if (ex.InnerException != null) RenviRio.DebugFlowster.WriteException(ex.InnerException, ap, "failed to add InstallDate to App_Setting");
                }

                // Add/Update CentralizedRepositoryPath entry in dbo.AppSetting table
                try
                {
                    // CentralizedRepositoryPath is an upsert. A new row is added when none exists;
                    // otherwise the existing row's Value is overwritten with the supplied path.
                    var databaseObject = new AppSetting { Name = "CentralizedRepositoryPath", Value = centralizedRepositoryPath };
                    bool addToList = false;
                    foreach (var setting in context.AppSetting)
                    {
                        if (setting.Name.ToLower() == "centralizedrepositorypath")
                        {
                            addToList = true;
                        }
                    }
                    if (!addToList)
                    {
                        context.AppSetting.Add(databaseObject);
                        context.SaveChanges();
                    }
                    else
                    {
                        // The row is found with the same case-insensitive name test the loop used,
                        // so FirstOrDefault returns the row the loop detected.
                        var asn = context.AppSetting.FirstOrDefault(x => x.Name.ToLower() == "centralizedrepositorypath");
                        asn.Value = centralizedRepositoryPath;
                        context.SaveChanges(); 
                    }

                }
                catch (Exception ex)
                {
                    RenviRio.DebugFlowster.WriteException(ex, ap, "failed to add CentralizedRepositoryPath to App_Setting");
                    if (ex.InnerException != null) RenviRio.DebugFlowster.WriteException(ex.InnerException, ap, "failed to add CentralizedRepositoryPath to App_Setting");
                }

                // Add/Update InstallPath entry in dbo.AppSetting table
                try
                {
                    // New rows are named "INSTALLPATH" in upper case, while the lookup ignores
                    // case, so an existing "InstallPath" or "installpath" row is updated instead
                    // of duplicated.
                    var databaseObject = new AppSetting { Name = "INSTALLPATH", Value = installPath };
                    bool addToList = false;
                    foreach (var setting in context.AppSetting)
                    {
                        if (setting.Name.ToLower() == "installpath")
                        {
                            addToList = true;
                        }
                    }
                    if (!addToList)
                    {
                        context.AppSetting.Add(databaseObject);
                        context.SaveChanges();
                    }
                    else
                    {
                        var ipn = context.AppSetting.FirstOrDefault(x => x.Name.ToLower() == "installpath");
                        ipn.Value = installPath;
                        context.SaveChanges();
                    }

                }
                catch (Exception ex)
                {
                    RenviRio.DebugFlowster.WriteException(ex, ap, "failed to add INSTALLPATH to App_Setting");
                    if (ex.InnerException != null) RenviRio.DebugFlowster.WriteException(ex.InnerException, ap, "failed to add INSTALLPATH to App_Setting");
                }

                // Add dbo.Tenant entry
                try
                {
                    // The existence check compares names ignoring case, so "TenantA" is not added
                    // when "TENANTA" exists. Later Id lookups use tenantName as given.
                    var databaseObject = new Tenant { Name = tenantName };
                    bool addToList = false;
                    foreach (var tenant in context.Tenant)
                    {
                        if (tenant.Name.ToLower() == tenantName.ToLower())
                        {
                            addToList = true;
                        }
                    }
                    if (!addToList)
                    {
                        context.Tenant.Add(databaseObject);
                        context.SaveChanges();
                    }

                }
                catch (Exception ex)
                {
                    RenviRio.DebugFlowster.WriteException(ex, ap, "failed to add dbo.Tenant entry");
                    if (ex.InnerException != null) RenviRio.DebugFlowster.WriteException(ex.InnerException, ap, "failed to add dbo.Tenant entry");
                }

                // Add/Update dbo.Database entry
                try
                {
                    // SqlInstance is empty when tenantInstance is empty or "0", and the instance
                    // otherwise; ServerIp is always empty and IdProvider null. Credentials are
                    // kept only for SQL authentication. When tenantAuthentication is "windows" in
                    // any casing, or "0", user and password are both null. Otherwise the user is
                    // stored as given and the password is encrypted with Encrypt.WithAES, using
                    // the string that RALVIDOR.Globals.GetString returns for Globals.lsb.
                    var databaseObject = new RALVIDOR.Flowster.DAL.TenantLibrary.Database.Database
                    {
                        ServerName = tenantServer,
                        ServerIp = string.Empty,
                        SqlInstance = !(!string.IsNullOrEmpty(tenantInstance) && !(tenantInstance == "0")) ? string.Empty : tenantInstance,
                        DbName = tenantDatabaseName,
                        IdProvider = null,
                        SQLAuthUser = !(tenantAuthentication.ToLower() == "windows" || tenantAuthentication == "0") ? tenantUser : null,
                        SqlAuthPassword = !(tenantAuthentication.ToLower() == "windows" || tenantAuthentication == "0") ? Encrypt.WithAES(tenantPassword, RALVIDOR.Globals.GetString(RALVIDOR.Globals.lsb)) : null
                    };
                    bool addToList = false;
                    foreach (var database in context.Databases)
                    {
                        // A database is identified by server, instance and database name, compared
                        // ignoring case. For example, "SRV", "" and "TenantDb" match a stored
                        // "srv", "" and "tenantdb"; the earlier mapping of a "0" instance to empty
                        // lets it match the empty SqlInstance stored for such rows.
                        if (
                            database.ServerName.ToLower() == tenantServer.ToLower() &&
                            database.SqlInstance.ToLower() == tenantInstance.ToLower() &&
                            database.DbName.ToLower() == tenantDatabaseName.ToLower())
                        {
                            addToList = true;
                        }
                    }
                    if (!addToList)
                    {
                        // The new row is saved here so the mapping step below can find its Id by
                        // the same three fields.
                        context.Databases.Add(databaseObject);
                        context.SaveChanges();
                    }
                    else
                    {
                        // On a match only the credentials are rewritten. Switching the tenant
                        // between SQL and Windows authentication on a rerun therefore updates or
                        // clears the stored user and encrypted password, while server, instance
                        // and name keep their stored casing.
                        var db = context.Databases.Where(x =>
                            x.ServerName.ToLower() == tenantServer.ToLower() &&
                            x.SqlInstance.ToLower() == tenantInstance.ToLower() &&
                            x.DbName.ToLower() == tenantDatabaseName.ToLower()).FirstOrDefault();
                        db.SQLAuthUser = !(tenantAuthentication.ToLower() == "windows" || tenantAuthentication == "0") ? tenantUser : null;
                        db.SqlAuthPassword = !(tenantAuthentication.ToLower() == "windows" || tenantAuthentication == "0") ? Encrypt.WithAES(tenantPassword, RALVIDOR.Globals.GetString(RALVIDOR.Globals.lsb)) : null;
                        context.SaveChanges();
                    }

                }
                catch (Exception ex)
                {
                    RenviRio.DebugFlowster.WriteException(ex, ap, "failed to add dbo.Database entry");
                    if (ex.InnerException != null) RenviRio.DebugFlowster.WriteException(ex.InnerException, ap, "failed to add dbo.Database entry - InnerException");
                }

                // Add dbo.MappingTenantDatabase entry
                try
                {
                    // The mapping links the Tenant and Database rows from the two previous steps.
                    // When a lookup finds no row, FirstOrDefault yields the default value of the
                    // Id type.
                    var databaseObject = new MappingTenantDatabase
                    {
                        IdTenant = context.Tenant.Where(x => x.Name == tenantName).Select(x => x.Id).FirstOrDefault(),
                        IdDatabase = context.Databases
                            .Where(x => 
                                x.ServerName.ToLower() == tenantServer.ToLower() &&
                                x.SqlInstance.ToLower() == tenantInstance.ToLower() &&
                                x.DbName.ToLower() == tenantDatabaseName.ToLower())
                            .Select(x => x.Id).FirstOrDefault()
                    };
                    bool addToList = false;
                    // Both Ids are looked up again for every existing mapping row. A row counts as
                    // present only when both its tenant Id and its database Id equal the current
                    // ones.
                    foreach (var ifObject in context.MappingTenantDatabase)
                    {
                        if (
                            ifObject.IdTenant ==
                                context.Tenant.Where(x => x.Name == tenantName).Select(x => x.Id).FirstOrDefault() &&
                            ifObject.IdDatabase ==
                                context.Databases.Where(x =>
                                    x.ServerName.ToLower() == tenantServer.ToLower() &&
                                    x.SqlInstance.ToLower() == tenantInstance.ToLower() &&
                                    x.DbName.ToLower() == tenantDatabaseName.ToLower()).Select(x => x.Id).FirstOrDefault()
                        )
                        {
                            addToList = true;
                        }
                    }
                    if (!addToList)
                    {
                        context.MappingTenantDatabase.Add(databaseObject);
                        context.SaveChanges();
                    }

                }
                catch (Exception ex)
                {
                    RenviRio.DebugFlowster.WriteException(ex, ap, "failed to add dbo.MappingTenantDatabase entry");
                    if (ex.InnerException != null) RenviRio.DebugFlowster.WriteException(ex.InnerException, ap, "failed to add dbo.MappingTenantDatabase entry");
                }

                // "ad" in any casing selects an Active Directory superadmin identified by domain
                // and SAM account; any other value creates a custom superadmin under the fixed
                // domain "custom".
                if (superadminType.ToLower() == "ad")
                {
                    // Add/Update dbo.User entry, if Active Directory
                    try
                    {
                        // New users get IsMaster false; the update branch leaves IsMaster as
                        // stored.
                        var databaseObject = new User
                        {
                            Domain = superAdminDomain,
                            SamAccount = superAdminSAMAcc,
                            IsMaster = false
                        };
                        bool addToList = false;
                        foreach (var user in context.User)
                        {
                            // Domains match when either contains the other, ignoring case, so a
                            // stored "CORP" matches a supplied "corp.lan" and the reverse,
                            // provided the SAM accounts are equal ignoring case.
                            if ((user.Domain.ToLower().Contains(superAdminDomain.ToLower()) ||
                                superAdminDomain.ToLower().Contains(user.Domain.ToLower())) &&
                                user.SamAccount.ToLower() == superAdminSAMAcc.ToLower())
                            {
                                addToList = true;
                            }
                        }
                        if (!addToList)
                        {
                            context.User.Add(databaseObject);
                            context.SaveChanges();
                        }
                        else
                        {
                            // This uses the same containment test as the loop, so it picks up the
                            // row the loop detected.
                            var use = context.User.FirstOrDefault(x => (x.Domain.ToLower().Contains(superAdminDomain.ToLower()) ||
                                                                        superAdminDomain.ToLower().Contains(x.Domain.ToLower())) &&
                                                                        x.SamAccount.ToLower() == superAdminSAMAcc.ToLower());

                            // Overwriting Domain and SamAccount with the supplied values lets the
                            // exact-match userId lookup below find this row; for example, a stored
                            // "CORP" becomes "corp.lan".
                            use.Domain = superAdminDomain;
                            use.SamAccount = superAdminSAMAcc;
                            context.SaveChanges();
                        }

                    }
                    catch (Exception ex)
                    {
                        RenviRio.DebugFlowster.WriteException(ex, ap, "failed to add/update dbo.User entry - AD superadmin");
                        if (ex.InnerException != null) RenviRio.DebugFlowster.WriteException(ex.InnerException, ap, "failed to add/update dbo.User entry - AD superadmin");
                    }
                }
                else
                {
                    // Add/Update dbo.User entry, if not Active Directory (custom superadmin)
                    try
                    {
                        var databaseObject = new User
                        {
                            Domain = "custom",
                            SamAccount = superadminUsername,
                            IsMaster = false
                        };
                        bool addToList = false;
                        foreach (var user in context.User)
                        {
                            // Only users in the "custom" domain are compared, with the username
                            // matched ignoring case.
                            if (user.Domain.ToLower() == "custom" &&
                                user.SamAccount.ToLower() == superadminUsername.ToLower())
                            {
                                addToList = true;
                            }
                        }
                        if (!addToList)
                        {
                            context.User.Add(databaseObject);
                            context.SaveChanges();
                        }
                        else
                        {
                            var use = context.User.FirstOrDefault(x => x.Domain.ToLower() == "custom" &&
                                                                      x.SamAccount.ToLower() == superadminUsername.ToLower());
                            // Rewriting SamAccount in the supplied casing, for example a stored
                            // "ADMIN" to "admin", lets the exact-match userId lookup below find
                            // the row.
                            use.SamAccount = superadminUsername;
                            context.SaveChanges();
                        }

                    }
                    catch (Exception ex)
                    {
                        RenviRio.DebugFlowster.WriteException(ex, ap, "failed to add/update dbo.User entry - custom superadmin");
                        if (ex.InnerException != null) RenviRio.DebugFlowster.WriteException(ex.InnerException, ap, "failed to add/update dbo.User entry - custom superadmin");
                    }
                }

                // The Id is taken by exact equality on Domain and SamAccount, which the add or
                // update above set to the supplied values. This query is not inside a try/catch,
                // so an exception here leaves the method before the tenant-user mapping step.
                var userId = superadminType.ToLower() == "ad" ?
                    context.User.Where(x => x.Domain == superAdminDomain && x.SamAccount == superAdminSAMAcc).Select(x => x.Id).FirstOrDefault() :
                    context.User.Where(x => x.Domain == "custom" && x.SamAccount == superadminUsername).Select(x => x.Id).FirstOrDefault();

                // Add dbo.MappingTenantUser entry
                try
                {
                    // The tenant Id is looked up by name again here. The pair of tenant Id and
                    // userId is inserted only when no existing mapping holds both.
                    var databaseObject = new MappingTenantUser
                    {
                        IdTenant = context.Tenant.Where(x => x.Name == tenantName).Select(x => x.Id).FirstOrDefault(),
                        IdUser = userId
                    };
                    bool addToList = false;
                    // A mapping counts as a duplicate only when both its tenant Id and its user Id
                    // equal the current ones, so the same user may also be mapped to other
                    // tenants.
                    foreach (var ifObject in context.MappingTenantUser)
                    {
                        if (
                            ifObject.IdTenant == context.Tenant.Where(x => x.Name == tenantName).Select(x => x.Id).FirstOrDefault() &&
                            ifObject.IdUser == userId
                        )
                        {
                            addToList = true;
                        }
                    }
                    if (!addToList)
                    {
                        context.MappingTenantUser.Add(databaseObject);
                        context.SaveChanges();
                    }

                }
                catch (Exception ex)
                {
                    RenviRio.DebugFlowster.WriteException(ex, ap, "failed to add dbo.MappingTenantUser entry");
                    if (ex.InnerException != null) RenviRio.DebugFlowster.WriteException(ex.InnerException, ap, "failed to add dbo.MappingTenantUser entry");
                }
            }
        }


        /// <summary>
        /// Registers this machine's execution agent in the main database and maps it to the named
        /// tenant. This method does not turn "0" into empty up front; the instance checks below
        /// test for "0" directly. Each of its two steps is logged and skipped on failure, like the
        /// steps of the general method.
        /// </summary>
        public static void DatabaseInsert_Main_InitialMigration_ExecutionAgent(
            string mainServer, string mainInstance, string mainDatabaseName, string mainAuthentication,
            string mainUser, string mainPassword, string tenantName, string executionAgentName, 
            string executionAgentEndpoint, string localHostname, string localIp)
        {
            var mdq = System.Reflection.MethodBase.GetCurrentMethod();
            var ap = string.Format("{0}.{1}", mdq.DeclaringType, mdq.Name);
            string connectionString = string.Empty;

            using (var context = new InstallerFlowsterMainContext())
            {
                // The connection-string rules are the same as in the general method: exact
                // "windows" selects integrated security, and an empty or "0" instance selects the
                // default instance.
                if (mainAuthentication == "windows")
                {
                    if (string.IsNullOrEmpty(mainInstance) || mainInstance == "0")
                    {
                        connectionString = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=true;MultipleActiveResultSets=true",
                            mainServer, mainDatabaseName);
                    }
                    else
                    {
                        connectionString = string.Format("Data Source={0}\\{1};Initial Catalog={2};Integrated Security=true;MultipleActiveResultSets=true",
                            mainServer, mainInstance, mainDatabaseName);
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(mainInstance) || mainInstance == "0")
                    {
                        connectionString = string.Format("Data Source={0};Initial Catalog={1};User Id={2};Password={3};MultipleActiveResultSets=true",
                            mainServer, mainDatabaseName, mainUser, mainPassword);
                    }
                    else
                    {
                        connectionString = string.Format("Data Source={0}\\{1};Initial Catalog={2};User Id={3};Password={4};MultipleActiveResultSets=true",
                            mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);
                    }
                }

                context.connectionString = connectionString;

                // Add/Update dbo.Agents entry
                try
                {
                    // This row is used only when no agent for this machine exists yet.
                    var databaseObject = new Agents { AgentName = executionAgentName, Endpoint = executionAgentEndpoint };
                    bool addToList = false;
                    // This is only a placeholder; it is replaced by the matching row before the
                    // update branch uses it.
                    var agent = new Agents();
                    // An existing agent belongs to this machine when the host that
                    // ParseEndpointToHostnameOrIP returns for its Endpoint equals localHostname
                    // ignoring case, or equals localIp exactly. The first such agent is taken and
                    // the loop stops.
                    foreach (var object_Agent in context.Agents)
                    {
                        var tempHost = ParseEndpointToHostnameOrIP(object_Agent.Endpoint);
                        if (tempHost.ToLower() == localHostname.ToLower() || tempHost == localIp)
                        {
                            addToList = true;
                            agent = object_Agent;
                            break;
                        }
                    }
                    if (!addToList)
                    {
                        context.Agents.Add(databaseObject);
                        context.SaveChanges();
                    }
                    else
                    {
                        // A matched agent keeps its row and Id but takes the new name and
                        // endpoint, so reinstalling on the same machine with a new endpoint does
                        // not add a second agent.
                        agent.AgentName = executionAgentName;
                        agent.Endpoint = executionAgentEndpoint;
                        context.SaveChanges();
                    }

                }
                catch (Exception ex)
                {
                    RenviRio.DebugFlowster.WriteException(ex, ap, "failed to add/update entry to dbo.Agents");
                    if (ex.InnerException != null) RenviRio.DebugFlowster.WriteException(ex.InnerException, ap, "failed to add/update entry to dbo.Agents");
                }

                // Add dbo.MappingTenantAgent entry
                try
                {
                    // The agent Id is found by exact Endpoint, which the previous step has just
                    // written, either as a new row or onto the matched row. The tenant Id is
                    // looked up by name and takes the default value when no such tenant exists.
                    var databaseObject = new MappingTenantAgent
                    {
                        IdTenant = context.Tenant.Where(x => x.Name == tenantName).Select(x => x.Id).FirstOrDefault(),
                        IdAgent = context.Agents.Where(x => x.Endpoint == executionAgentEndpoint).Select(x => x.Id).FirstOrDefault()
                    };
                    bool addToList = false;
                    // Only the agent Id is compared, so once an agent is mapped to any tenant, no
                    // further mapping is added for it, even for a different tenantName.
                    foreach (var ifObject in context.MappingTenantAgent)
                    {
                        if (
                            ifObject.IdAgent == context.Agents.Where(x => x.Endpoint == executionAgentEndpoint).Select(x => x.Id).FirstOrDefault()
                        )
                        {
                            addToList = true;
                        }
                    }
                    if (!addToList)
                    {
                        context.MappingTenantAgent.Add(databaseObject);
                        context.SaveChanges();
                    }

                }
                catch (Exception ex)
                {
                    RenviRio.DebugFlowster.WriteException(ex, ap, "failed to add/update entry to dbo.MappingTenantAgent");
                    if (ex.InnerException != null) RenviRio.DebugFlowster.WriteException(ex.InnerException, ap, "failed to add/update entry to dbo.MappingTenantAgent");
                }
            }

        }
    }
}
