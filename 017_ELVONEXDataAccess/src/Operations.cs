/*
 * Brings a main database and its tenant databases up to date with their Entity Framework Core
 * migrations. A SQL Server connection string is built from the parameters, pending migrations are
 * applied to the main database, and null SqlInstance values in its Databases rows are saved as
 * empty strings. If the main database lists no tenant rows, the single tenant described by the
 * parameters is migrated and seven embedded SQL scripts are run on it. Otherwise each listed row
 * supplies its own connection details and is migrated in turn. Tenant failures are logged and
 * swallowed, while a failure on the main database ends the method.
 */
using RenviRio;
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;
using RALVIDOR.Helpers.Cryptography;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
namespace ELVONEX.DataAccess
{
    public partial class Operations
    {
        /// <summary>
        /// An authentication value of exactly "windows" (case-sensitive, so "Windows" takes the
        /// other branch) selects integrated security; any other value uses the user and password.
        /// An instance that is null, empty or "0" adds no instance segment to the data source.
        /// </summary>
        public static void ExecuteMainMigration(string mainServer, string mainInstance, string mainDatabaseName, string mainAuthentication, string mainUser, string mainPassword, string tenantServer, string tenantInstance, string tenantDatabaseName, string tenantAuthentication, string tenantUser, string tenantPassword)
        {
            System.Reflection.MethodBase method = System.Reflection.MethodBase.GetCurrentMethod();
            // Yields "DeclaringType.MethodName" and is passed as the context string to every log
            // call below.
            string message = string.Format("{0}.{1}", method.DeclaringType, method.Name);

            using (InstallerFlowsterMainContext dbMain = new InstallerFlowsterMainContext())
            {
                string mainDbconnstring = string.Empty;

                if (mainAuthentication == "windows")
                {
                    if (string.IsNullOrEmpty(mainInstance) || mainInstance == "0")
                    {
                        mainDbconnstring = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=true;MultipleActiveResultSets=true", mainServer, mainDatabaseName);
                    }
                    else
                    {
                        // For example, server "srv", instance "SQL1" and database "Main" give
                        // "Data Source=srv\SQL1;Initial Catalog=Main;Integrated
                        // Security=true;...".
                        mainDbconnstring = string.Format("Data Source={0}\\{1};Initial Catalog={2};Integrated Security=true;MultipleActiveResultSets=true", mainServer, mainInstance, mainDatabaseName);
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(mainInstance) || mainInstance == "0")
                    {
                        mainDbconnstring = string.Format("Data Source={0};Initial Catalog={1};User Id={2};Password={3};MultipleActiveResultSets=true", mainServer, mainDatabaseName, mainUser, mainPassword);
                    }
                    else
                    {
                        mainDbconnstring = string.Format("Data Source={0}\\{1};Initial Catalog={2};User Id={3};Password={4};MultipleActiveResultSets=true", mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);
                    }
                }

                // Set before dbMain.Database is first used below.
                dbMain.connectionString = mainDbconnstring;

                // Not wrapped in a try, so an exception here leaves the method before any tenant
                // is touched.
                dbMain.Database.Migrate();

                // Rewrites each null SqlInstance as an empty string and persists the change
                // through SaveChanges.
                foreach (Database eachDatabase in dbMain.Databases)
                {
                    if (eachDatabase.SqlInstance == null) eachDatabase.SqlInstance = string.Empty;
                }
                dbMain.SaveChanges();

                // Zero rows means no tenant is registered yet, so the tenant parameters describe
                // the one database to migrate.
                if (dbMain.Databases.Count() == 0)
                {
                    using (InstallerFlowsterTenantContext dbTenant = new InstallerFlowsterTenantContext())
                    {
                        string tenantDbconnstring = string.Empty;

                        if (tenantAuthentication == "windows")
                        {
                            if (string.IsNullOrEmpty(tenantInstance) || tenantInstance == "0")
                            {
                                tenantDbconnstring = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=true;MultipleActiveResultSets=true", tenantServer, tenantDatabaseName);
                            }
                            else
                            {
                                tenantDbconnstring = string.Format("Data Source={0}\\{1};Initial Catalog={2};Integrated Security=true;MultipleActiveResultSets=true", tenantServer, tenantInstance, tenantDatabaseName);
                            }
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(tenantInstance) || tenantInstance == "0")
                            {
                                tenantDbconnstring = string.Format("Data Source={0};Initial Catalog={1};User Id={2};Password={3};MultipleActiveResultSets=true", tenantServer, tenantDatabaseName, tenantUser, tenantPassword);
                            }
                            else
                            {
                                tenantDbconnstring = string.Format("Data Source={0}\\{1};Initial Catalog={2};User Id={3};Password={4};MultipleActiveResultSets=true", tenantServer, tenantInstance, tenantDatabaseName, tenantUser, tenantPassword);
                            }
                        }

                        // Any exception from migration or the scripts is only logged under
                        // tenantDatabaseName, and the method returns normally.
                        try
                        {
                            dbTenant.connectionString = tenantDbconnstring;
                            DebugFlowster.WriteInfo(message, "[in new tenant area] " + dbTenant.Database.ProviderName);
                            dbTenant.Database.Migrate();

                            // The scripts run only after Migrate succeeds, in this order. Each
                            // resource string is executed as raw SQL, and if one throws, the
                            // scripts after it are skipped.
                            dbTenant.Database.ExecuteSqlCommand(Properties.Resources.FK_WF_Schedule_Scheduler_Daily);
                            dbTenant.Database.ExecuteSqlCommand(Properties.Resources.FK_WF_Schedule_Scheduler_Hourly);
                            dbTenant.Database.ExecuteSqlCommand(Properties.Resources.FK_WF_Schedule_Scheduler_Minutely);
                            dbTenant.Database.ExecuteSqlCommand(Properties.Resources.FK_WF_Schedule_Scheduler_Monthly);
                            dbTenant.Database.ExecuteSqlCommand(Properties.Resources.FK_WF_Schedule_Scheduler_Weekly);
                            dbTenant.Database.ExecuteSqlCommand(Properties.Resources.FK_WF_Schedule_Scheduler_Yearly);
                            dbTenant.Database.ExecuteSqlCommand(Properties.Resources.NotifiedSequentialUser);

                            DebugFlowster.WriteInfo(message, "[in foreach] after Database.Migrate()");
                        }
                        catch (Exception Exception)
                        {
                            DebugFlowster.WriteException(Exception, message, "foreach tenant migration failed for tenant db " + tenantDatabaseName);
                        }
                    }
                }
                else
                {
                    // Declared outside the loop and overwritten for every row, so it always holds
                    // the string of the current row.
                    string tenantDbconnstringNEW = string.Empty;

                    // Each row gets its own tenant context, which is disposed at the end of that
                    // iteration.
                    foreach (Database eachDatabase in dbMain.Databases)
                    {
                        using (InstallerFlowsterTenantContext dbTenant = new InstallerFlowsterTenantContext())
                        {
                            string serverNameOrIp = string.Empty;

                            // ServerName wins over ServerIp unless it is null, empty or "0". For
                            // example, ServerName "0", ServerIp "dbhost" and SqlInstance "INST"
                            // give "dbhost\INST", and with an empty SqlInstance just "dbhost".
                            if (!(string.IsNullOrEmpty(eachDatabase.ServerName)) && eachDatabase.ServerName != "0")
                            {
                                if (!(string.IsNullOrEmpty(eachDatabase.SqlInstance)) && eachDatabase.SqlInstance != "0")
                                {
                                    serverNameOrIp = eachDatabase.ServerName + "\\" + eachDatabase.SqlInstance;
                                }
                                else
                                {
                                    serverNameOrIp = eachDatabase.ServerName;
                                }
                            }
                            else
                            {
                                if (!(string.IsNullOrEmpty(eachDatabase.SqlInstance)) && eachDatabase.SqlInstance != "0")
                                {
                                    serverNameOrIp = eachDatabase.ServerIp + "\\" + eachDatabase.SqlInstance;
                                }
                                else
                                {
                                    serverNameOrIp = eachDatabase.ServerIp;
                                }
                            }

                            // A null, empty or "0" SQLAuthUser selects integrated security.
                            // Otherwise the stored SqlAuthPassword is passed through
                            // Decrypt.WithAES, with ProtStrings.GetString supplying its second
                            // argument.
                            if (string.IsNullOrEmpty(eachDatabase.SQLAuthUser) || eachDatabase.SQLAuthUser == "0")
                            {
                                tenantDbconnstringNEW = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=true;MultipleActiveResultSets=true", serverNameOrIp, eachDatabase.DbName);
                            }
                            else
                            {
                                // This string is built outside the try below, so an exception from
                                // the decryption here is not caught by it, and the remaining rows
                                // are not processed.
                                tenantDbconnstringNEW = string.Format("Data Source={0};Initial Catalog={1};User Id={2};Password={3};MultipleActiveResultSets=true", serverNameOrIp, eachDatabase.DbName, eachDatabase.SQLAuthUser, Decrypt.WithAES(eachDatabase.SqlAuthPassword, ProtStrings.GetString(ProtStrings.lsb)));
                            }

                            // A failing tenant is logged with its DbName, and the loop continues
                            // with the next row.
                            try
                            {
                                dbTenant.connectionString = tenantDbconnstringNEW;
                                DebugFlowster.WriteInfo(message, "[in foreach] " + dbTenant.Database.ProviderName);
                                // In this branch only migrations are applied; the embedded SQL
                                // scripts from the single-tenant branch are not run.
                                dbTenant.Database.Migrate();
                                // Reached only when Migrate returned without throwing.
                                DebugFlowster.WriteInfo(message, "[in foreach] after Database.Migrate() --  success");
                            }
                            catch (Exception Exception)
                            {
                                DebugFlowster.WriteException(Exception, message, "foreach tenant migration failed for tenant db " + eachDatabase.DbName);
                            }
                        }
                    }
                }
            }
        }
    }
}
