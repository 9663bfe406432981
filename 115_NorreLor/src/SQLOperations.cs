/*
 * Gives an installer its SQL Server work: finding servers and databases, testing logins and
 * rights, reading values out of older databases, and running schema and data steps against a main
 * database and its tenant databases. Reads and checks talk to SqlClient directly, with a
 * connection string built per call from an authentication value compared with "windows". Write
 * steps mostly pass their arguments to ELVONEX.DataAccess.Operations, several of them first
 * running the main password through StringOperations.DecryptString. The class has no fields, so
 * calls share only the databases themselves. The two bulk tenant methods chain the rest in order:
 * optional impersonation, a NULL fix in the main database, GetAllTenantDatabaseConnections (which
 * calls GetAllTenantNamesInMain), per-tenant work, then stopping impersonation.
 */
using ELVONEX.DataAccess;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Sql;
using System.Globalization;
using System.Reflection;
using System.Security.Principal;
using System.Text.RegularExpressions;

namespace NorreLor
{
    /// <summary>
    /// Static installer helpers for SQL Server. Every method builds its own connection string and
    /// opens a new connection per call. Exceptions are caught and logged, not thrown, so a failure
    /// shows up as a fallback value: an empty list, false, 0, "notRetrieved", "notretrieved",
    /// "10.0", or a caller-supplied default. Some methods query with System.Data.SqlClient
    /// directly; the rest forward to ELVONEX.DataAccess.Operations.
    /// </summary>
    public class SQLOperations
    {
        /// <summary>
        /// Returns a list with network SQL server instances.
        /// </summary>
        public static List<string> SQLServersList()
        {
            // The log source text has the form
            // "NorreLor.SQLOperations.SQLServersList", namespace-qualified class
            // plus method name. Every method in this class builds it the same way.
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);

            // Create list
            List<string> instancesList = new List<string>();

            // Connection to the list of SQL servers
            try
            {
                // GetDataSources broadcasts on the local network and returns a DataTable whose
                // column 0 is ServerName and column 1 is InstanceName. Only servers that answer
                // the broadcast in time show up, so two calls can return different lists.
                System.Data.DataTable table = System.Data.Sql.SqlDataSourceEnumerator.Instance.GetDataSources();

                // Populate the list
                foreach (DataRow row in table.Rows)
                {
                    // A default instance has an empty InstanceName, and a DBNull value also turns
                    // into "" through ToString, so the entry is the bare server name. A named
                    // instance gives "SERVER\INSTANCE": server "DB01" with instance "SQLEXPRESS"
                    // becomes "DB01\SQLEXPRESS", the form later passed back in as a Data Source.
                    if (string.IsNullOrEmpty(row[1].ToString()))
                        instancesList.Add(row[0].ToString());
                    else
                        instancesList.Add(row[0].ToString() + "\\" + row[1].ToString());
                }
            }

            // SQL query failure
            catch (Exception ex)
            {
                // Entries added before the failure stay in the list, so the caller gets a partial
                // list, or an empty one, with no sign that anything failed.
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "Failed to retrieve network SQL server instances.");
            }

            return instancesList;
        } // method end

        // method to retrieve list of databases from the specified server
        /// <summary>
        /// Returns a list of databases from the selected SQL server instance.
        /// </summary>
        /// <param name="sqlServer">SQL Server to connect to.</param>
        /// <param name="auth">User's authentication method.</param>
        /// <param name="sqlUser">User's username, if chosen authentication method is 'sql'</param>
        /// <param name="sqlPass">User's password, if chosen authentication method is 'sql'</param>
        public static List<string> SQLDatabasesList(string sqlServer, string auth, string sqlUser, string sqlPass)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);

            // Create list
            List<string> databasesList = new List<string>();

            // Connection to SQL server
            try
            {
                // Connection string variable
                string conn = string.Empty;

                // Check if logged on using Windows account or SQL account
                if (auth == "windows") conn = "Data Source=" + sqlServer + ";Integrated Security=true;";
                else conn = "Data Source=" + sqlServer + ";Integrated Security=False; User Id=" + sqlUser + "; Password=" + sqlPass + ";";

                // Execute SQL connect & query
                using (System.Data.SqlClient.SqlConnection sqlConnection1 = new System.Data.SqlClient.SqlConnection(conn))
                {
                    // The auth test is case-sensitive: only the exact text "windows" selects
                    // Integrated Security, and any other value, such as "Windows" or "sql", builds
                    // a SQL login string from sqlUser and sqlPass. With no Initial Catalog, the
                    // login opens in its default database, which is enough to read sys.databases.
                    sqlConnection1.Open();

                    // sys.databases lists every database the login may see, so the result includes
                    // system databases such as master and tempdb as well as user databases.
                    using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("SELECT name from sys.databases", sqlConnection1))
                    {
                        // CommandTimeout is in seconds, so 600 allows ten minutes. The same value
                        // is used for most commands in this class, in place of the 30-second
                        // default.
                        cmd.CommandTimeout = 600;

                        // Execute reader and fill list
                        using (IDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // Column 0 is the only selected column, name. Rows come back in
                                // whatever order the server returns, because the query has no
                                // ORDER BY.
                                databasesList.Add(reader[0].ToString());
                            }
                        }
                    }
                }
            }

            // SQL connection error
            catch (Exception ex)
            {
                // Only the server name goes into the log text, not the connection string, so the
                // password is kept out of this entry.
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "Failed to retrieve databases list from " + sqlServer);
            }

            return databasesList;
        } // method end

        // method to retrieve the main server version
        public static string GetSQLServerVersion(string sqlServer, string auth, string sqlUser, string sqlPass)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);

            // send default value to return if the try block fails
            string sqlVersion = "10.0";

            // Connection to SQL server
            try
            {
                // Connection string variable
                string conn = string.Empty;

                // Check if logged on using Windows account or SQL account
                if (auth == "windows") conn = "Data Source=" + sqlServer + ";Integrated Security=true;";
                else conn = "Data Source=" + sqlServer + ";Integrated Security=False; User Id=" + sqlUser + "; Password=" + sqlPass + ";";

                // execute SQL connect & query
                using (System.Data.SqlClient.SqlConnection sqlConnection1 = new System.Data.SqlClient.SqlConnection(conn))
                {
                    // Open raises for an unreachable server or a rejected login. The catch below
                    // then leaves the "10.0" fallback in place.
                    sqlConnection1.Open();
                    // ServerVersion is the server's own version text in "major.minor.build" form,
                    // for example "15.00.2000". The method can therefore return two shapes: that
                    // three-part text, or the two-part fallback "10.0".
                    sqlVersion = sqlConnection1.ServerVersion;
                    RenviRio.DebugFlowster.WriteInfo(fullMethodName, "in try. output = " + sqlVersion);
                    sqlConnection1.Close();
                }
            }

            // SQL connection error
            catch (Exception ex)
            {
                // A failed open and a failed version read both land here, and both return the same
                // fallback.
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "Could not retrieve the selected server version. returning 10.0");
            }

            // Both paths reach this line, so each call leaves one end-of-method log entry showing
            // the value actually returned.
            RenviRio.DebugFlowster.WriteInfo(fullMethodName, "method end. output = " + sqlVersion);

            return sqlVersion;
        } // method end

        // method to check if the specified user has database creation rights
        /// <summary>
        /// Creates and drops a database to confirm if the user has create db rights.
        /// </summary>
        public static string CheckDatabaseCanBeCreated(string sqlServer, string auth, string sqlUser, string sqlPass, string databaseName)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);

            // Default value;
            // this method should return an empty string
            string errorMessage = "1";

            // Connection to SQL server
            try
            {
                // Connection string variable
                string conn = string.Empty;

                // Check if logged on using Windows account or SQL account
                if (auth == "windows") conn = "Data Source=" + sqlServer + ";Integrated Security=true;";
                else conn = "Data Source=" + sqlServer + ";Integrated Security=False; User Id=" + sqlUser + "; Password=" + sqlPass + ";";

                // execute SQL connect & query
                using (System.Data.SqlClient.SqlConnection sqlConnection1 = new System.Data.SqlClient.SqlConnection(conn))
                {
                    // If Open throws, the inner try is skipped and the outer catch returns the
                    // connection error message in place of a database error.
                    sqlConnection1.Open();
                    try
                    {
                        // Bracket-quotes the name and doubles any closing bracket, so "a]b"
                        // becomes "[a]]b]" and is read as one identifier instead of ending the
                        // quote early. A null name is treated as an empty one.
                        string quotedDatabaseName = "[" + (databaseName ?? string.Empty).Replace("]", "]]") + "]";
                        string queryStr = "CREATE DATABASE " + quotedDatabaseName;
                        string queryStr2 = "DROP DATABASE " + quotedDatabaseName;

                        // The name is the caller's own, not a generated one, so an existing
                        // database with that name makes CREATE fail. The commands use the default
                        // 30-second timeout, not 600.
                        System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(queryStr, sqlConnection1);
                        // The DROP below runs only if CREATE returns without an exception. A
                        // failed create therefore never drops a database that was already there.
                        cmd.ExecuteNonQuery();

                        System.Data.SqlClient.SqlCommand cmd2 = new System.Data.SqlClient.SqlCommand(queryStr2, sqlConnection1);
                        // If DROP fails after a successful CREATE, the new database is left on the
                        // server and the drop error becomes the returned message.
                        cmd2.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        // A failure of CREATE or DROP lands here. The connection itself worked, so
                        // the outer catch is not reached and the connection is still closed below.
                        RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "failed to create database " + databaseName);

                        // If both statements succeed, the result keeps its starting value "1". If
                        // one fails, the result is the exception text, or "" when Message is null.
                        if (ex.Message != null) errorMessage = ex.Message;
                        else errorMessage = "";

                        // The inner exception's message is appended after two line breaks, giving
                        // "outer message", a blank line, then "inner message", so both show when
                        // the text is displayed.
                        if (ex.InnerException != null)
                        {
                            // Logs the outer exception a second time with a note that it has an
                            // inner exception; the inner message reaches only the returned text.
                            RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "failed to create database " + databaseName + ". InnerException: " + Environment.NewLine);

                            errorMessage = errorMessage + Environment.NewLine + Environment.NewLine + ex.InnerException.Message;
                        }
                    }

                    // Reached both after success and after the inner catch, because that catch
                    // does not rethrow.
                    sqlConnection1.Close();
                }
            }

            // SQL connection error
            catch (Exception ex)
            {
                // Only failures outside the inner try arrive here, mainly a bad connection string
                // or a failed Open. Their message replaces the "1".
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "failed to connect to SQL Server");

                if (ex.Message != null) errorMessage = ex.Message;
                else errorMessage = "";
            }

            return errorMessage;
        } // method end


        /// <summary>
        /// Passes the main and tenant connection details, six of each, in the same order to
        /// ExecuteMainMigration.
        /// </summary>
        public static void ExecuteSchemaMigration(string mainServer, string mainInstance, string mainDatabaseName, string mainAuthentication,
            string mainUser, string mainPassword, string tenantServer, string tenantInstance, string tenantDatabaseName, string tenantAuthentication,
            string tenantUser, string tenantPassword)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);

            try
            {
                // Any exception from the migration is logged and swallowed, so the void caller
                // cannot tell success from failure.
                ELVONEX.DataAccess.Operations.ExecuteMainMigration(mainServer, mainInstance, mainDatabaseName, mainAuthentication, mainUser, mainPassword,
                    tenantServer, tenantInstance, tenantDatabaseName, tenantAuthentication, tenantUser, tenantPassword);
            }

            catch (Exception ex)
            {
                // The fixed message names ExecuteMainMigration, and the exception's own text,
                // written with it, carries the detail.
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "ExecuteMainMigration failed");
            }
        }


        /// <summary>
        /// Executes the migrations on the specified main and tenant databases.
        /// </summary>
        /// <param name="mainServer">Main SQL DB server.</param>
        /// <param name="mainInstance">OPTIONAL: Specific SQL Instance on the main DB server.</param>
        /// <param name="mainDatabaseName">Database name for the main database.</param>
        /// <param name="mainUser">If SQL authentication for SQL Server is selected, the main database username to use for connection.</param>
        /// <param name="mainPassword">SQL Authentication password, if used.</param>
        /// <param name="tenantDatabaseName">Database name for the tenant database.</param>
        public static async System.Threading.Tasks.Task ExecuteSchemaMigration_new(string mainServer, string mainInstance, string mainDatabaseName, 
            string mainUser, string mainPassword, string tenantDatabaseName)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);
            // Logs through an ELVONEX Logger named after this method instead of
            // RenviRio.DebugFlowster, so its entries go wherever that logger writes, not with the
            // other methods' entries.
            ELVONEX.Logging.Logger tnLogger = new ELVONEX.Logging.Logger(fullMethodName);
            // The second argument is the exception to attach; null means a plain message.
            tnLogger.Log("Entered method", null);

            try
            {
                // The await lets an exception thrown by ExecuteMigrations reach the catch below.
                // The returned Task therefore completes normally even when the migrations fail.
                await ELVONEX.DataAccess.FlowsterDataConnectionCalls.ExecuteMigrations(mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword,
                    tenantDatabaseName);
            }

            catch (Exception ex)
            {
                // Logs the inner exception when there is one, else the exception itself. Wrapping
                // exceptions often carry only a general message, and the inner one holds the
                // database error.
                tnLogger.Log("Failed to execute migrations.", ex.InnerException ?? ex);
            }

            // Reached on both success and failure, so every run logs both an entry and an exit.
            tnLogger.Log("Exiting method", null);
        }
        public static void ExecuteDatabaseInitialInsert_Main_General(string mainServer, string mainInstance, string mainDatabaseName, string mainAuthentication,
            string mainUser, string mainPassword, string tenantServer, string tenantInstance, string tenantDatabaseName, string tenantAuthentication,
            string tenantUser, string tenantPassword, string tenantName, string superadminType, string superAdminDomain, string superAdminSAMAcc,
            string superadminUsername, string licenseBody, string installDate, string centralizedRepositoryPath, string installPath)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);
            try
            {
                // Logs the main and tenant connection details with both passwords left out, giving
                // a trace of the target databases without credentials.
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, "ExecuteDatabaseInitialInsert_Main_General sql related parameters: " + Environment.NewLine + mainServer + ", " +
                    mainInstance + ", " + mainDatabaseName + ", " + mainAuthentication + ", " + mainUser + ", " + Environment.NewLine + tenantServer + ", " +
                    tenantInstance + ", " + tenantDatabaseName + ", " + tenantAuthentication + ", " + tenantUser);

                // Passes every argument through unchanged and in the same order, including both
                // passwords, without the DecryptString step that the _51 and Update methods below
                // apply to mainPassword.
                ELVONEX.DataAccess.Operations.DatabaseInsert_Main_InitialMigration_General(
                    mainServer, mainInstance, mainDatabaseName, mainAuthentication, mainUser, mainPassword,
                    tenantServer, tenantInstance, tenantDatabaseName, tenantAuthentication, tenantUser, tenantPassword,
                    tenantName, superadminType, superAdminDomain, superAdminSAMAcc, superadminUsername, licenseBody, installDate,
                    centralizedRepositoryPath, installPath);
            }

            catch (Exception ex)
            {
                // The log text leaves out "Main_" from the method name. fullMethodName, passed as
                // the source, still identifies this method.
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "ExecuteDatabaseInitialInsert_General failed");
            }
        }

        public static void ExecuteDatabaseInitialInsert_Main_ExecutionAgent(string mainServer, string mainInstance, string mainDatabaseName,
            string mainAuthentication, string mainUser, string mainPassword, string tenantName,
            string executionAgentName, string executionAgentEndpoint, string localHostname, string localIp)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);
            try
            {
                // The agent name is upper-cased before it is stored. A null executionAgentName
                // throws a NullReferenceException here, which the catch logs, and nothing is
                // inserted.
                ELVONEX.DataAccess.Operations.DatabaseInsert_Main_InitialMigration_ExecutionAgent(
                    mainServer, mainInstance, mainDatabaseName, mainAuthentication, mainUser, mainPassword,
                    tenantName, executionAgentName.ToUpper(), executionAgentEndpoint, localHostname, localIp);
            }

            catch (Exception ex)
            {
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "ExecuteDatabaseInitialInsert_ExecutionAgent failed");
            }
        }

        public static void ExecuteDatabaseUpdate_Main(string mainServer, string mainInstance, string mainDatabaseName, string mainAuthentication,
            string mainUser, string mainPassword)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);
            try
            {
                // Passes the main connection details through unchanged; mainPassword is not
                // decrypted here.
                ELVONEX.DataAccess.Operations.DatabaseUpdate_Main(mainServer, mainInstance, mainDatabaseName, mainAuthentication, mainUser, mainPassword);
            }

            catch (Exception ex)
            {
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "ExecuteDatabaseUpdate_Main failed");
            }
        }

        public static void ExecuteDatabaseInitialInsert_Tenant_General(string tenantServer, string tenantInstance, string tenantDatabaseName,
            string tenantAuthentication, string tenantUser, string tenantPassword, string domainName, string domainShort, string ldapAddress, string adUser,
            string adUserPassEncr, string superadminType, string superAdminSAMAcc, string superadminDisplayName, string superadminUsername,
            string superadminEmail, string superadminPasswordEncr, string platformGuid, string localIp, string localAddress, string restApiPort,
            string loggingPort, string compatibilityPort, string localHostname, string domainFull, string localProtocol, string ldapSSL,
            string adSite, string mainServer, string mainInstance, string mainDatabase, string mainAuthentication, string mainUser, string mainPassword,
            string votesForActive, string useLdapConnection, string eventPort)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);
            try
            {
                // Passes the tenant details, the domain and superadmin values, the local endpoints
                // and ports, and the main connection details through in the declared order.
                // Argument order matters because every value is a string, so a swap would not fail
                // to compile.
                ELVONEX.DataAccess.Operations.DatabaseInsert_Tenant_InitialMigration_General(
                    tenantServer, tenantInstance, tenantDatabaseName, tenantAuthentication, tenantUser, tenantPassword,
                    domainName, domainShort, ldapAddress, adUser, adUserPassEncr, superadminType, superAdminSAMAcc, superadminDisplayName, superadminUsername,
                    superadminEmail, superadminPasswordEncr, platformGuid, localIp, localAddress, restApiPort, loggingPort, compatibilityPort,
                    localHostname, domainFull, localProtocol, ldapSSL, adSite, mainServer, mainInstance, mainDatabase, mainAuthentication, mainUser, mainPassword,
                    votesForActive, useLdapConnection, eventPort);
            }

            catch (Exception ex)
            {
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "ExecuteDatabaseInitialInsert_Tenant_General failed");
            }
        }

        public static void ExecuteDatabaseInitialInsert_Tenant_Approval(string tenantServer, string tenantInstance, string tenantDatabaseName,
            string tenantAuthentication, string tenantUser, string tenantPassword)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);
            try
            {
                // Needs only the tenant connection details; no other values are supplied.
                ELVONEX.DataAccess.Operations.DatabaseInsert_Tenant_InitialMigration_Approval(tenantServer, tenantInstance, tenantDatabaseName, 
                    tenantAuthentication, tenantUser, tenantPassword);
            }

            catch (Exception ex)
            {
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "ExecuteDatabaseInitialInsert_Tenant_Approval failed");
            }
        }

        public static void ExecuteDatabaseInsert_Tenant_InitialMigration_Core_RestApiClient_Groups(string tenantServer, string tenantInstance, string tenantDatabaseName,
            string tenantAuthentication, string tenantUser, string tenantPassword, string domainName, string restApiClientName,
            string restApiClientDescription, string restApiClientHash, string restApiClientEndpoint, string restApiToken, string restApiClientUser,
            string restApiClientPassword, string instanceName, string instanceDesciption, string instanceFolderName,
            string instanceFolderDescription, string localHostname, string localIp)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);
            try
            {
                // Passes its arguments to
                // DatabaseInsert_Tenant_InitialMigration_Core_RestApiClient_Instance, whose name
                // differs from this method's.
                ELVONEX.DataAccess.Operations.DatabaseInsert_Tenant_InitialMigration_Core_RestApiClient_Instance(
                    tenantServer, tenantInstance, tenantDatabaseName, tenantAuthentication, tenantUser, tenantPassword,
                    domainName, restApiClientName, restApiClientDescription, restApiClientHash, restApiClientEndpoint,
                    restApiToken, restApiClientUser, restApiClientPassword, instanceName, instanceDesciption, instanceFolderName,
                    instanceFolderDescription, localHostname, localIp);
            }

            catch (Exception ex)
            {
                // The message text names ExecuteDatabaseInitialInsert_Tenant_General. Searches in
                // the log should use the source, fullMethodName, which names this method.
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "ExecuteDatabaseInitialInsert_Tenant_General failed");
            }
        }

        public static void ExecuteDatabaseInitialInsert_Tenant_ExecutionAgent(string tenantServer, string tenantInstance, string tenantDatabaseName,
            string tenantAuthentication, string tenantUser, string tenantPassword, string executionGroupName, string executionAgentEndpoint, string localHostname, string localIp)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);
            try
            {
                // Here the endpoint is upper-cased, not the group name, unlike the main-database
                // execution agent insert, which upper-cases the agent name. A null endpoint
                // throws, and the catch logs it.
                ELVONEX.DataAccess.Operations.DatabaseInsert_Tenant_InitialMigration_ExecutionAgent(
                    tenantServer, tenantInstance, tenantDatabaseName, tenantAuthentication, tenantUser, tenantPassword, executionGroupName,
                    executionAgentEndpoint.ToUpper(), localHostname, localIp);
            }

            catch (Exception ex)
            {
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "ExecuteDatabaseInitialInsert_Tenant_ExecutionAgent failed");
            }
        }

        public static void ExecuteDatabaseInitialInsert_Tenant_WebPortal(string tenantServer, string tenantInstance, string tenantDatabaseName,
            string tenantAuthentication, string tenantUser, string tenantPassword, string portalName, string portalDescription, string portalHash,
            string localAddress, string portalPort, string portalNetworkShare, string localIp, string platformGuid, string localHostname, string domainFull,
            string localProtocol, string authentication,
            string mainServer, string mainInstance, string mainDatabase, string mainAuthentication, string mainUser, string mainPassword,
            string webPortalAddressForCallback)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);
            try
            {
                // Passes the web portal values together with both the tenant and the main
                // connection details, plus the callback address, in the declared order.
                ELVONEX.DataAccess.Operations.DatabaseInsert_Tenant_InitialMigration_WebPortal(
                    tenantServer, tenantInstance, tenantDatabaseName, tenantAuthentication, tenantUser, tenantPassword,
                    portalName, portalDescription, portalHash, localAddress, portalPort, portalNetworkShare, localIp, platformGuid, localHostname, domainFull,
                    localProtocol, authentication,
                    mainServer, mainInstance, mainDatabase, mainAuthentication, mainUser, mainPassword,
                    webPortalAddressForCallback);
            }

            catch (Exception ex)
            {
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "ExecuteDatabaseInitialInsert_Tenant_WebPortal failed");
            }
        }

        public static void ExecuteDatabaseInitialInsert_Tenant_WebApps(string tenantServer, string tenantInstance, string tenantDatabaseName,
            string tenantAuthentication, string tenantUser, string tenantPassword, string portalName, string portalDescription, string portalHash,
            string localAddress, string portalPort, string platformGuid, string localIp, string localHostname, string domainFull,
            string localProtocol, string authentication,
            string mainServer, string mainInstance, string mainDatabase, string mainAuthentication, string mainUser, string mainPassword,
            string webAppsAddressForCallback)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);
            try
            {
                // Same pattern as the web portal insert, without a network share argument, and
                // with webAppsAddressForCallback last.
                ELVONEX.DataAccess.Operations.DatabaseInsert_Tenant_InitialMigration_WebApps(
                    tenantServer, tenantInstance, tenantDatabaseName, tenantAuthentication, tenantUser, tenantPassword,
                    portalName, portalDescription, portalHash, localAddress, portalPort, platformGuid, localIp, localHostname, domainFull,
                    localProtocol, authentication,
                    mainServer, mainInstance, mainDatabase, mainAuthentication, mainUser, mainPassword,
                    webAppsAddressForCallback);
            }

            catch (Exception ex)
            {
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "ExecuteDatabaseInitialInsert_Tenant_WebApps failed");
            }
        }

        public static void ExecuteDatabaseInserts_51_AllTenants(string mainServer, string mainInstance, string mainDatabaseName,
            string mainAuthentication, string mainUser, string mainPassword, string tenantServer,
            string tenantInstance, string tenantDatabaseName, string tenantAuthentication,
            string tenantUser, string tenantPassword, string restApiClientEndpoint,
            string localHostname, string localIp, string platformGuid, string domainFull, string localProtocol, string localAddress, string restApiPort,
            string loggingPort, string compatibilityPort, string defaultLanguage, string eventPort)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);
            try
            {
                // Passes main and tenant connection details, the local endpoint values, the ports
                // and the default language, unchanged.
                ELVONEX.DataAccess.Operations.DatabaseInsert_51_AllTenants(mainServer, mainInstance, mainDatabaseName, mainAuthentication,
                    mainUser, mainPassword, tenantServer, tenantInstance, tenantDatabaseName, tenantAuthentication,
                    tenantUser, tenantPassword, restApiClientEndpoint,
                    localHostname, localIp, platformGuid, domainFull, localProtocol, localAddress, restApiPort,
                    loggingPort, compatibilityPort, defaultLanguage, eventPort);
            }

            catch (Exception ex)
            {
                // The message says "Update" while the method and call say "Insert"; the source
                // argument still names this method.
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "ExecuteDatabaseUpdate51_AllTenants failed");
            }
        }

        public static void ExecuteDatabaseRemove_51_AllTenants_MainEngineEntries(string mainServer, string mainInstance, string mainDatabaseName,
            string mainUser, string mainPassword, string localHostname, string localIp)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);
            try
            {
                // Decrypts only a real value. Null, empty, or text that trims to "0" is passed on
                // as is, so "0" is treated the same as no password. The decrypted text replaces
                // the parameter for the rest of this call only.
                if (!string.IsNullOrEmpty(mainPassword) && mainPassword.Trim() != "0")
                    mainPassword = StringOperations.DecryptString(mainPassword);

                // Receives the password decrypted above, not the encrypted text the caller passed.
                ELVONEX.DataAccess.Operations.DatabaseRemove_51_MainEngineData(mainServer, mainInstance, mainDatabaseName,
                    mainUser, mainPassword, localHostname, localIp);
            }

            catch (Exception ex)
            {
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "ExecuteDatabaseRemove_51_AllTenants_MainEngineEntries failed");
            }
        }

        public static void ExecuteDatabaseRemove_51_ExecutionAgent(string mainServer, string mainInstance, string mainDatabaseName,
            string mainUser, string mainPassword, string localHostname, string localIp)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);
            try
            {
                // Same rule as in the other _51 removals: decrypt unless empty, null or "0" after
                // trimming.
                if (!string.IsNullOrEmpty(mainPassword) && mainPassword.Trim() != "0")
                    mainPassword = StringOperations.DecryptString(mainPassword);

                // Removes by local hostname and IP, so it targets rows for the machine the
                // installer runs on.
                ELVONEX.DataAccess.Operations.DatabaseRemove_51_ExecutionAgent(mainServer, mainInstance, mainDatabaseName,
                    mainUser, mainPassword, localHostname, localIp);
            }

            catch (Exception ex)
            {
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "ExecuteDatabaseRemove_51_ExecutionAgent failed");
            }
        }

        public static void ExecuteDatabaseRemove_51_ServicePortal(string mainServer, string mainInstance, string mainDatabaseName,
            string mainUser, string mainPassword, string localHostname, string localIp, string servicePortalType)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);
            try
            {
                // Same decryption rule as the other removal methods.
                if (!string.IsNullOrEmpty(mainPassword) && mainPassword.Trim() != "0")
                    mainPassword = StringOperations.DecryptString(mainPassword);

                // servicePortalType is passed on as the caller gave it, with no case change.
                ELVONEX.DataAccess.Operations.DatabaseRemove_51_ServicePortal(mainServer, mainInstance, mainDatabaseName,
                    mainUser, mainPassword, localHostname, localIp, servicePortalType);
            }

            catch (Exception ex)
            {
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "ExecuteDatabaseRemove_51_ServicePortal failed");
            }
        }

        public static List<string> ExecuteDatabaseCheck_51_AllTenants_AdditionalEntries(string mainServer, string mainInstance, string mainDatabaseName,
            string mainUser, string mainPassword, string localHostname, string localIp)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);
            // Starts empty, so a failure before the assignment below returns an empty list instead
            // of null.
            var EntriesList = new List<string>();
            try
            {
                // Decrypted before the check, as in the removal methods.
                if (!string.IsNullOrEmpty(mainPassword) && mainPassword.Trim() != "0")
                    mainPassword = StringOperations.DecryptString(mainPassword);

                // Replaces the empty list with the list that Operations returns, so the caller
                // gets that object itself.
                EntriesList = ELVONEX.DataAccess.Operations.DatabaseCheck_51_AllTenants_AdditionalEntries(mainServer, mainInstance, mainDatabaseName,
                    mainUser, mainPassword, localHostname, localIp);
            }

            catch (Exception ex)
            {
                // The message text names the MainEngineEntries removal method, though the entry's
                // source is this check method.
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "ExecuteDatabaseRemove_51_AllTenants_MainEngineEntries failed");
            }

            return EntriesList;
        }

        public static int UpdateLegacyPermissions(
            string mainServer, string mainInstance, string mainDatabaseName,
            string mainAuthentication, string mainUser, string mainPassword)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);
            // Holds 0 until Operations returns, so a failure and a real result of 0 look the same
            // to the caller.
            int sqlExecResult = 0;
            try
            {
                // Decrypts mainPassword under the same empty, null or "0" rule as the methods
                // above.
                if (!string.IsNullOrEmpty(mainPassword) && mainPassword.Trim() != "0")
                    mainPassword = StringOperations.DecryptString(mainPassword);

                // The int result from Operations is returned as is, with no check of its range.
                sqlExecResult = ELVONEX.DataAccess.Operations.UpdateLegacyPermissions(mainServer, mainInstance, mainDatabaseName,
                    mainAuthentication, mainUser, mainPassword);
            }

            catch (Exception ex)
            {
                // Logs the outer exception first.
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "UpdateLegacyPermissions failed");
                // Then logs the inner exception as its own entry, tagged "-- inner", so the
                // underlying database error gets a full log record.
                if (ex.InnerException != null) RenviRio.DebugFlowster.WriteException(ex.InnerException, fullMethodName, "UpdateLegacyPermissions failed -- inner");
            }

            return sqlExecResult;
        }

        public static int UpdateWFLogWF(
            string mainServer, string mainInstance, string mainDatabaseName,
            string mainAuthentication, string mainUser, string mainPassword)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);
            // Same default of 0 on failure as UpdateLegacyPermissions.
            int sqlExecResult = 0;
            try
            {
                // Decrypted under the same rule before use.
                if (!string.IsNullOrEmpty(mainPassword) && mainPassword.Trim() != "0")
                    mainPassword = StringOperations.DecryptString(mainPassword);

                // Result returned unchanged.
                sqlExecResult = ELVONEX.DataAccess.Operations.UpdateWFLogWF(mainServer, mainInstance, mainDatabaseName,
                    mainAuthentication, mainUser, mainPassword);
            }

            catch (Exception ex)
            {
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "UpdateWFLogWF failed");
                // Logs the inner exception as a second entry when present.
                if (ex.InnerException != null) RenviRio.DebugFlowster.WriteException(ex.InnerException, fullMethodName, "UpdateWFLogWF failed -- inner");
            }

            return sqlExecResult;
        }

        public static int MigrateCSSfilesToDatabase(
            string mainServer, string mainInstance, string mainDatabaseName,
            string mainAuthentication, string mainUser, string mainPassword, string installDir)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);
            // Defaults to 0, matching the other int-returning update wrappers.
            int sqlExecResult = 0;
            try
            {
                // Decrypted under the same rule.
                if (!string.IsNullOrEmpty(mainPassword) && mainPassword.Trim() != "0")
                    mainPassword = StringOperations.DecryptString(mainPassword);

                // installDir is passed on together with the connection details.
                sqlExecResult = ELVONEX.DataAccess.Operations.MigrateCSSfilesToDatabase(mainServer, mainInstance, mainDatabaseName,
                    mainAuthentication, mainUser, mainPassword, installDir);
            }

            catch (Exception ex)
            {
                // Logs one entry only: the inner exception when there is one, else the exception
                // itself. The two-entry methods above write both.
                RenviRio.DebugFlowster.WriteException(ex.InnerException ?? ex, fullMethodName, "MigrateCSSfilesToDatabase failed");
            }

            return sqlExecResult;
        }

        public static int UpdateScheduleParametersTable(
            string mainServer, string mainInstance, string mainDatabaseName,
            string mainAuthentication, string mainUser, string mainPassword)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);
            // Defaults to 0 on failure.
            int sqlExecResult = 0;
            try
            {
                // Decrypted under the same rule.
                if (!string.IsNullOrEmpty(mainPassword) && mainPassword.Trim() != "0")
                    mainPassword = StringOperations.DecryptString(mainPassword);

                // Result returned unchanged.
                sqlExecResult = ELVONEX.DataAccess.Operations.UpdateScheduleParametersTable(mainServer, mainInstance, mainDatabaseName,
                    mainAuthentication, mainUser, mainPassword);
            }

            catch (Exception ex)
            {
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "UpdateScheduleParametersTable failed");
                // Adds a separate log entry for the inner exception when one exists.
                if (ex.InnerException != null) RenviRio.DebugFlowster.WriteException(ex.InnerException, fullMethodName, "UpdateScheduleParametersTable failed -- inner");
            }

            return sqlExecResult;
        }

        public static int CleanupMainDbUnmappedUsers(
            string mainServer, string mainInstance, string mainDatabaseName,
            string mainAuthentication, string mainUser, string mainPassword)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);
            // Defaults to 0 on failure.
            int sqlExecResult = 0;
            try
            {
                // Decrypted under the same rule.
                if (!string.IsNullOrEmpty(mainPassword) && mainPassword.Trim() != "0")
                    mainPassword = StringOperations.DecryptString(mainPassword);

                // Result returned unchanged.
                sqlExecResult = ELVONEX.DataAccess.Operations.CleanupMainDbUnmappedUsers(mainServer, mainInstance, mainDatabaseName,
                    mainAuthentication, mainUser, mainPassword);
            }

            catch (Exception ex)
            {
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "CleanupMainDbUnmappedUsers failed");
                // Adds a separate entry for the inner exception.
                if (ex.InnerException != null) RenviRio.DebugFlowster.WriteException(ex.InnerException, fullMethodName, "CleanupMainDbUnmappedUsers failed -- inner");
            }

            return sqlExecResult;
        }

        // 22.05.2019: 5.11 > 5.12
        public static int UpdateActivityApprovalDetailSetActivityType(
            string mainServer, string mainInstance, string mainDatabaseName,
            string mainAuthentication, string mainUser, string mainPassword)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);
            // Defaults to 0 on failure.
            int sqlExecResult = 0;
            try
            {
                // Decrypted under the same rule.
                if (!string.IsNullOrEmpty(mainPassword) && mainPassword.Trim() != "0")
                    mainPassword = StringOperations.DecryptString(mainPassword);

                // Result returned unchanged.
                sqlExecResult = ELVONEX.DataAccess.Operations.UpdateActivityApprovalDetailSetActivityType(mainServer, mainInstance, mainDatabaseName,
                    mainAuthentication, mainUser, mainPassword);
            }

            catch (Exception ex)
            {
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "UpdateActivityApprovalDetailSetActivityType failed");
                // Adds a separate entry for the inner exception.
                if (ex.InnerException != null) RenviRio.DebugFlowster.WriteException(ex.InnerException, fullMethodName, "UpdateActivityApprovalDetailSetActivityType failed -- inner");
            }

            return sqlExecResult;
        }

        // 10.06.2019: 5.11 > 5.12 (?) installer issue with sql schema update of nullable field from rollback
        public static bool UpdatePortalTypeCustomTheme_RemoveNotNullUserId(
            string mainServer, string mainInstance, string mainDatabaseName,
            string mainAuthentication, string mainUser, string mainPassword)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);
            // Starts false, so a failed call and an operation that Operations reports as not done
            // both return false.
            bool operationComplete = false;
            try
            {
                // Decrypted under the same rule.
                if (!string.IsNullOrEmpty(mainPassword) && mainPassword.Trim() != "0")
                    mainPassword = StringOperations.DecryptString(mainPassword);

                // The bool from Operations is returned as is.
                operationComplete = ELVONEX.DataAccess.Operations.UpdatePortalTypeCustomTheme_RemoveNotNullUserId(mainServer, mainInstance, mainDatabaseName,
                    mainAuthentication, mainUser, mainPassword);
            }

            catch (Exception ex)
            {
                // One log entry: the inner exception when present, else the exception itself.
                RenviRio.DebugFlowster.WriteException(ex.InnerException ?? ex, fullMethodName, "UpdatePortalTypeCustomTheme_RemoveNotNullUserId failed");
            }

            return operationComplete;
        }

        // 29.07.2019 hotfix - add missing CssTemplate field to WebPortal Portal Type's custom theme
        public static bool UpdatePortalTypeCssTemplate(string mainServer, string mainInstance, string mainDatabaseName,
            string mainAuthentication, string mainUser, string mainPassword)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);
            // False by default, true only when Operations returns true without throwing.
            bool operationComplete = false;
            try
            {
                // Decrypted under the same rule.
                if (!string.IsNullOrEmpty(mainPassword) && mainPassword.Trim() != "0")
                    mainPassword = StringOperations.DecryptString(mainPassword);

                // The bool is returned unchanged.
                operationComplete = ELVONEX.DataAccess.Operations.UpdatePortalTypeCssTemplate(mainServer, mainInstance, mainDatabaseName,
                    mainAuthentication, mainUser, mainPassword);
            }

            catch (Exception ex)
            {
                // One log entry, preferring the inner exception.
                RenviRio.DebugFlowster.WriteException(ex.InnerException ?? ex, fullMethodName, "UpdatePortalTypeCssTemplate failed");
            }

            return operationComplete;
        }

        public static void UpdateEventComponent(string mainServer, string mainInstance, string mainDatabaseName, string mainAuthentication,
            string mainUser, string mainPassword, string tenantServer, string tenantInstance, string tenantDatabaseName, string tenantAuthentication,
            string tenantUser, string tenantPassword, string localHostname, string localIp, string platformGuid, string localProtocol, string localAddress, 
            string eventPort)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);
            try
            {
                // Passes main and tenant details plus the local endpoint values. Neither password
                // is decrypted here, unlike the single-database update wrappers.
                ELVONEX.DataAccess.Operations.UpdateEventComponent(
                    mainServer, mainInstance, mainDatabaseName, mainAuthentication, mainUser, mainPassword,
                    tenantServer, tenantInstance, tenantDatabaseName, tenantAuthentication, tenantUser, tenantPassword,
                    localHostname, localIp, platformGuid, localProtocol, localAddress, eventPort);
            }

            catch (Exception ex)
            {
                // The message is the prefixed method name, not a description of the failure; the
                // exception written with it carries the detail.
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "ExecuteUpdateEventComponent");
            }
        }
        public static void UpdateEventListenerType(string mainServer, string mainInstance, string mainDatabaseName, string mainAuthentication,
            string mainUser, string mainPassword, string tenantServer, string tenantInstance, string tenantDatabaseName, string tenantAuthentication,
            string tenantUser, string tenantPassword, string localHostname, string localIp, string platformGuid, string localProtocol, string localAddress,
            string eventPort)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);
            try
            {
                // Takes the same argument list as UpdateEventComponent, passed in the same order.
                ELVONEX.DataAccess.Operations.UpdateEventListenerType(
                    mainServer, mainInstance, mainDatabaseName, mainAuthentication, mainUser, mainPassword,
                    tenantServer, tenantInstance, tenantDatabaseName, tenantAuthentication, tenantUser, tenantPassword,
                    localHostname, localIp, platformGuid, localProtocol, localAddress, eventPort);
            }

            catch (Exception ex)
            {
                // Same message style as UpdateEventComponent.
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "ExecuteUpdateEventListenerType");
            }
        }
        public static void UpdateEventAuthentication(string mainServer, string mainInstance, string mainDatabaseName, string mainAuthentication,
            string mainUser, string mainPassword, string tenantServer, string tenantInstance, string tenantDatabaseName, string tenantAuthentication,
            string tenantUser, string tenantPassword, string localHostname, string localIp, string platformGuid, string localProtocol, string localAddress,
            string eventPort)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);
            try
            {
                // Same argument list again.
                ELVONEX.DataAccess.Operations.UpdateEventAuthentication(
                    mainServer, mainInstance, mainDatabaseName, mainAuthentication, mainUser, mainPassword,
                    tenantServer, tenantInstance, tenantDatabaseName, tenantAuthentication, tenantUser, tenantPassword,
                    localHostname, localIp, platformGuid, localProtocol, localAddress, eventPort);
            }

            catch (Exception ex)
            {
                // Same message style.
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "ExecuteUpdateEventAuthentication");
            }
        }

        // method to validate provided SQL server connection
        public static string ValidateSQLServerConn(string server, string authentication, string user, string password)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);

            // Empty means the connection opened. Any other value is the failure text.
            string errorMessage = string.Empty;
            string conn = string.Empty;

            // prepare connection string
            if (authentication == "windows")
            {
                // Only the exact lowercase "windows" selects Integrated Security, as in
                // SQLDatabasesList.
                conn = "Data Source=" + server + ";Integrated Security=true;";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, "Windows authentication check.");
            }
            else
            {
                // This SQL login string leaves out Integrated Security. SqlClient treats a missing
                // value as false, so the result matches the other SQL login strings.
                conn = "Data Source=" + server + ";User Id=" + user + ";Password=" + password + ";";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, "SQL server authentication check.");
            }

            // open connection
            using (System.Data.SqlClient.SqlConnection sqlConnection1 = new System.Data.SqlClient.SqlConnection(conn))
            {
                // The SqlConnection is built before this try. An exception from parsing the
                // connection string, or any exception from Open other than SqlException, is not
                // caught here and reaches the caller. This is the only method in the class that
                // can throw in that way.
                try
                {
                    // With no Initial Catalog, a successful Open proves only that the login is
                    // accepted, not that any particular database is reachable.
                    sqlConnection1.Open();
                    errorMessage = string.Empty;
                    sqlConnection1.Close();
                }
                catch (System.Data.SqlClient.SqlException ex)
                {
                    RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "SQL connection failed.");
                    // ToString returns the exception type, message and stack trace, so the
                    // returned text is long and multi-line, not a short message.
                    errorMessage = ex.ToString();
                }
            }

            // The caller tells success from failure by checking whether this string is empty.
            return errorMessage;
        } // method end

        // method to check for an existing database with the given name
        public static bool CheckDatabaseExists(string sqlServer, string sqlAuth, string sqlUser, string sqlPass, string dbName)
        {
            // The connection is opened in the lines below, outside a using block. It is closed by
            // hand on the return paths inside the inner try and its catch.
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);

            // Try/Catch volt wrapper Exception
            try
            {
                // Connection string variable
                string conn = string.Empty;

                // Check if logged on using Windows account or SQL account
                if (sqlAuth == "windows")
                {
                    conn = "Data Source=" + sqlServer + ";Integrated Security=True;";
                }
                else
                {
                    conn = "Data Source=" + sqlServer + ";Integrated Security=False; User Id=" + sqlUser + "; Password=" + sqlPass + ";";
                }

                // Create connection object
                System.Data.SqlClient.SqlConnection sqlConnection1 = new System.Data.SqlClient.SqlConnection(conn);

                // Open connection
                sqlConnection1.Open();

                // It checks if the database already exists
                try
                {
                    // The name is a parameter, so any database name can be checked. The comparison
                    // follows the server's collation.
                    string sqlQuery = "SELECT COUNT(*) FROM sys.databases WHERE name = @dbName";

                    System.Data.SqlClient.SqlCommand cmd1 = new System.Data.SqlClient.SqlCommand(sqlQuery, sqlConnection1);
                    cmd1.CommandTimeout = 600;
                    // A null name is sent as "", which no database can have, so the answer is
                    // false.
                    cmd1.Parameters.AddWithValue("@dbName", dbName ?? string.Empty);

                    // COUNT(*) arrives as an int and is converted via its text to uint. Database
                    // names are unique in sys.databases, so the value is 0 or 1.
                    uint queryresult = Convert.ToUInt32(cmd1.ExecuteScalar().ToString());

                    // Closed before either return, because the return leaves the method and no
                    // using block would close it.
                    sqlConnection1.Close();

                    // Any non-zero count means the database exists.
                    if (queryresult != 0)
                        return true;
                    else
                        return false;
                }

                // SQL query failed - Existing database
                catch (Exception ex)
                {
                    // A failed query also returns false, so callers cannot tell "does not exist"
                    // from "could not check".
                    RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "[CHECK SQL RIGHTS FAIL] Existing DB");

                    // Close connection
                    sqlConnection1.Close();

                    // Return non-validation
                    return false;
                }
            }

            // Connection issues - Main Try
            catch (Exception ex)
            {
                // An open failure, such as a wrong server or a rejected login, also returns false.
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "[CHECK SQL RIGHTS FAIL] Exception");

                // Return non-validation
                return false;
            }
        } // method end

        // method to validate db_creator rights
        public static bool ValidateSQLRights_db_creator(string sqlServer, string sqlAuth, string sqlUser, string sqlPass)
        {
            // The method creates and then drops a database on the target server, so it needs the
            // right to create databases there, not just to read.
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);

            // Try/Catch volt wrapper Exception
            try
            {
                // Connection string variable
                string conn = string.Empty;

                // Check if logged on using Windows account or SQL account
                if (sqlAuth == "windows")
                {
                    // Windows logins use the process identity, and no Initial Catalog is needed
                    // for CREATE DATABASE.
                    conn = "Data Source=" + sqlServer + ";Integrated Security=True;";
                }
                else
                {
                    // SQL logins use the supplied name and password.
                    conn = "Data Source=" + sqlServer + ";Integrated Security=False; User Id=" + sqlUser + "; Password=" + sqlPass + ";";
                }

                // Format current time
                string yyyymmdd = "ddMMyyyy";
                // The format is day, month, then four-digit year, giving an eight-digit text. It
                // is computed once, so every statement below uses the same database name even if
                // the local date changes mid-run.
                String currentDateTime = (DateTime.Now.Date).ToString(yyyymmdd, CultureInfo.InvariantCulture);

                if (string.IsNullOrEmpty(conn))
                {
                    return false;
                }

                // Create connection object
                System.Data.SqlClient.SqlConnection sqlConnection1 = new System.Data.SqlClient.SqlConnection(conn);

                // Open connection
                sqlConnection1.Open();

                // It checks if FStempDBInstallCheck_ database already exists from previous validations
                try
                {
                    // Looks for a test database left by an earlier run on the same local date. The
                    // digits come from the date format, so the literal needs no parameter.
                    string sqlQuery = "SELECT COUNT(*) FROM sys.databases WHERE name = 'FStempDBInstallCheck_" + currentDateTime + "'";

                    var cmd1 = new System.Data.SqlClient.SqlCommand(sqlQuery, sqlConnection1);
                    cmd1.CommandTimeout = 600;

                    uint queryresult = Convert.ToUInt32(cmd1.ExecuteScalar().ToString());

                    // A leftover is dropped first, so the CREATE below does not fail because the
                    // name is taken.
                    if (queryresult != 0)
                    {
                        sqlQuery = "DROP DATABASE FStempDBInstallCheck_" + currentDateTime;

                        var cmd2 = new System.Data.SqlClient.SqlCommand(sqlQuery, sqlConnection1);
                        cmd2.CommandTimeout = 600;
                        // A failed drop of the leftover ends in the catch below, and the check
                        // returns false without trying CREATE.
                        cmd2.ExecuteNonQuery();
                    }
                }

                // SQL query failed - Existing DB - DROP
                catch (Exception ex)
                {
                    // A failed lookup or leftover drop returns false; the rights are treated as
                    // not proven.
                    RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "[CHECK SQL RIGHTS FAIL] ExistingDB/DROP");

                    // Return non-validation
                    return false;
                }

                // Check ability to create database
                try
                {
                    // CREATE DATABASE is the real test: it succeeds only if the login may create
                    // databases.
                    string sqlQuery = "CREATE DATABASE FStempDBInstallCheck_" + currentDateTime;

                    var cmd3 = new System.Data.SqlClient.SqlCommand(sqlQuery, sqlConnection1);
                    cmd3.CommandTimeout = 600;
                    // The temporary database exists from here until the DROP below succeeds.
                    cmd3.ExecuteNonQuery();
                }

                // SQL query failed - Create database
                catch (Exception ex)
                {
                    // A false from this step means the login could connect but could not create a
                    // database.
                    RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "[CHECK SQL RIGHTS FAIL] CREATEDB Exception");

                    // Return non-validation
                    return false;
                }

                // Attempt to drop database
                try
                {
                    // Drops the test database straight away, so a passing check leaves nothing
                    // behind.
                    string sqlQuery = "DROP DATABASE FStempDBInstallCheck_" + currentDateTime;

                    var cmd4 = new System.Data.SqlClient.SqlCommand(sqlQuery, sqlConnection1);
                    cmd4.CommandTimeout = 600;
                    // If this DROP fails, the database stays. The leftover check above will try to
                    // drop it on a later run the same day.
                    cmd4.ExecuteNonQuery();
                }

                // SQL query failed - Drop Database
                catch (Exception ex)
                {
                    // Even after a successful create, a failed drop returns false, so true means
                    // create and drop both worked.
                    RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "[CHECK SQL RIGHTS FAIL] DROP Exception");

                    // Return non-validation
                    return false;
                }

                // Reached only when all three steps passed; the early returns above go out without
                // this Close.
                sqlConnection1.Close();
            }

            // Connection issues - Main Try
            catch (Exception ex)
            {
                // A connection failure lands here and returns false, like every other failure.
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "[CHECK SQL RIGHTS FAIL] Exception");

                // Return non-validation
                return false;
            }

            // Return validation pass
            return true;
        } // method end

        // method to validate db_owner rights
        public static bool ValidateSQLRights_db_owner(string sqlServer, string sqlAuth, string sqlUser, string sqlPass, string dbName)
        {
            // The test happens inside dbName: it creates and drops a table there. Table-level
            // rights in that database are what it checks.
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);

            // Try/Catch volt wrapper Exception
            try
            {
                // Connection string variable
                string conn = string.Empty;

                // Check if logged on using Windows account or SQL account
                if (sqlAuth == "windows")
                {
                    // Initial Catalog is set to dbName, so the CREATE TABLE below runs in that
                    // database.
                    conn = "Data Source=" + sqlServer + ";Initial Catalog=" + dbName + ";Integrated Security=True;";
                }
                else
                {
                    // The SQL login variant also sets Initial Catalog, so the login must be
                    // allowed into dbName, or Open fails.
                    conn = "Data Source=" + sqlServer + ";Initial Catalog=" + dbName + ";Integrated Security=False;User Id=" + sqlUser + ";Password=" + sqlPass + ";";
                }

                // Format current time
                string yyyymmdd = "yyyy_MM_dd";
                // The name is "TempTable__" followed by year_month_day with underscores, which
                // keeps it a plain identifier that needs no quoting. It is built once, so every
                // statement uses the same table.
                String currentDateTime = "TempTable__" + (DateTime.Now.Date).ToString(yyyymmdd, CultureInfo.InvariantCulture);

                if (string.IsNullOrEmpty(conn))
                {
                    return false;
                }

                // Create connection object
                System.Data.SqlClient.SqlConnection sqlConnection1 = new System.Data.SqlClient.SqlConnection(conn);

                // Open connection
                sqlConnection1.Open();

                // It checks if the TempTable__ table already exists from previous validations
                try
                {
                    // OBJECT_ID resolves the name in the connected user's default schema, and type
                    // U limits the match to user tables, so a view with that name is not counted.
                    string sqlQuery = "SELECT COUNT(*) FROM sys.objects WHERE object_id = OBJECT_ID(N'" + currentDateTime + "') AND type in (N'U')";

                    var cmd1 = new System.Data.SqlClient.SqlCommand(sqlQuery, sqlConnection1);
                    cmd1.CommandTimeout = 600;
                    // The count comes back as text and is converted to int, so a value greater
                    // than 0 means the leftover table exists.
                    int queryresult = Convert.ToInt32(cmd1.ExecuteScalar().ToString());

                    // A table left by an earlier same-day run is dropped first so the CREATE does
                    // not fail because the name is taken.
                    if (queryresult > 0)
                    {
                        sqlQuery = "DROP TABLE " + currentDateTime;

                        var cmd2 = new System.Data.SqlClient.SqlCommand(sqlQuery, sqlConnection1);
                        cmd2.CommandTimeout = 600;
                        // A failed leftover drop returns false from the catch below.
                        cmd2.ExecuteNonQuery();
                    }
                }

                // SQL query failed - Existing table - DROP
                catch (Exception ex)
                {
                    // Failure to check or clear the leftover returns false without trying CREATE.
                    RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "[CHECK SQL RIGHTS FAIL] Existing Table/DROP");

                    // Return non-validation
                    return false;
                }

                // Check ability to create table
                try
                {
                    // A single identity column is the smallest table definition that still needs
                    // CREATE TABLE rights.
                    string sqlQuery = "create table " + currentDateTime + " ( [ID] [int] IDENTITY(1,1) NOT NULL )";

                    var cmd3 = new System.Data.SqlClient.SqlCommand(sqlQuery, sqlConnection1);
                    cmd3.CommandTimeout = 600;
                    // From here until the drop succeeds, the test table exists in dbName.
                    cmd3.ExecuteNonQuery();
                }

                // SQL query failed - Create table
                catch (Exception ex)
                {
                    // false here means the login reached dbName but could not create a table.
                    RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "[CHECK SQL RIGHTS FAIL] CREATE table Exception");

                    // Return non-validation
                    return false;
                }

                // Attempt to drop table
                try
                {
                    // Removes the test table at once, so a passing check leaves the schema
                    // unchanged.
                    string sqlQuery = "drop table " + currentDateTime;

                    var cmd4 = new System.Data.SqlClient.SqlCommand(sqlQuery, sqlConnection1);
                    cmd4.CommandTimeout = 600;
                    // If this fails, the table remains until a later same-day run clears it in the
                    // leftover step.
                    cmd4.ExecuteNonQuery();
                }

                // SQL query failed - Drop table
                catch (Exception ex)
                {
                    // A failed drop returns false even though CREATE worked.
                    RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "[CHECK SQL RIGHTS FAIL] DROP table Exception");

                    // Return non-validation
                    return false;
                }

                // Reached only after all three steps pass.
                sqlConnection1.Close();
            }

            // Connection issues - Main Try
            catch (Exception ex)
            {
                // Connection failures, including a dbName the login cannot open, return false.
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "[CHECK SQL RIGHTS FAIL] Exception");

                // Return non-validation
                return false;
            }

            // Return validation pass
            return true;
        } // method end

        // Methods for multiinstance database support - 3.3.1.
        // method to retrieve list of tenant names from the main db
        public static List<string> GetAllTenantNamesInMain(string serverInstance, string mainDb, string authentication,
            string user, string password)
        {
            // Returns the names from the Tenant table in the main database.
            // GetAllTenantDatabaseConnections calls it to know which tenants to look up.
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);

            string conn = string.Empty;
            // ToLower makes this comparison case-insensitive, unlike the server-level methods
            // above. A null authentication value throws here, before the try, so that exception
            // reaches the caller.
            if (authentication.ToLower() == "windows")

                conn = "Data Source=" + serverInstance + ";Initial Catalog=" + mainDb + ";Integrated Security=true;";

            else
                conn = "Data Source=" + serverInstance + "; Initial Catalog=" + mainDb + "; User Id=" + user + "; Password=" + password + ";";


            // Logs only the server and database, not the credentials in conn.
            RenviRio.DebugFlowster.WriteInfo(fullMethodName, "connected to: Data Source=" + serverInstance + ";Initial Catalog=" + mainDb);

            // create list
            List<string> tenantNamesList = new List<string>();

            // populate list
            try
            {
                // A connection string that cannot be parsed throws in this constructor, inside the
                // try, and ends with the sentinel entry below.
                using (System.Data.SqlClient.SqlConnection conn1 = new System.Data.SqlClient.SqlConnection(conn))
                {
                    conn1.Open();
                    // Reads every tenant name. There is no ORDER BY, so the list order is whatever
                    // the server returns, and it sets which tenant later counts as the "first"
                    // one.
                    string query1 = "select [Name] from [dbo].[Tenant]";
                    using (System.Data.SqlClient.SqlCommand sqlcmd1 = new System.Data.SqlClient.SqlCommand(query1, conn1))
                    {
                        sqlcmd1.CommandTimeout = 600;
                        using (System.Data.SqlClient.SqlDataReader reader = sqlcmd1.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // GetString throws on a NULL Name. The catch then keeps the names
                                // already read and adds the sentinel after them.
                                tenantNamesList.Add(reader.GetString(0));
                            }
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, " - failed to get tenant names list");
                // On failure the list ends with "notRetrieved". A caller that iterates it, such as
                // GetAllTenantDatabaseConnections, will then treat that text as a tenant name.
                tenantNamesList.Add("notRetrieved");
            }

            string tenantNames = string.Empty;
            // Joins the names with a trailing space for the log line only; the list itself is
            // returned unchanged.
            foreach (string item in tenantNamesList) { tenantNames = tenantNames + item + " "; }

            RenviRio.DebugFlowster.WriteInfo(fullMethodName, "retrieved tenant names: " + tenantNames);
            return tenantNamesList;
        } // method end

        public static List<Tuple<string, string, string>> GetAllTenantDatabaseConnections(string serverInstance, string mainDb, string authentication,
            string user, string password)
        {
            // Turns each tenant name into a tuple of (tenant name, "server\instance", database
            // name). The bulk update methods use these tuples to build one Integrated Security
            // connection per tenant.
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);

            string conn = string.Empty;
            // Same case-insensitive test as GetAllTenantNamesInMain; a null value throws before
            // the try and reaches the caller.
            if (authentication.ToLower() == "windows")

                conn = "Data Source=" + serverInstance + ";Initial Catalog=" + mainDb + ";Integrated Security=true;";

            else
                conn = "Data Source=" + serverInstance + "; Initial Catalog=" + mainDb + "; User Id=" + user + "; Password=" + password + ";";

            // The name lookup on the next call opens its own separate connection to the same main
            // database.
            RenviRio.DebugFlowster.WriteInfo(fullMethodName, "connected to: Data Source=" + serverInstance + ";Initial Catalog=" + mainDb);

            // create tenant names list
            List<string> tenantNamesList = GetAllTenantNamesInMain(serverInstance, mainDb, authentication, user, password);

            // Filled below; on failure a sentinel tuple is added after any tuples already
            // collected.
            List<Tuple<string, string, string>> tenantsDbConnections = new List<Tuple<string, string, string>>();
            try
            {
                // One connection serves every per-tenant query in the loop. It stays open until
                // all tenants are read.
                using (System.Data.SqlClient.SqlConnection conn1 = new System.Data.SqlClient.SqlConnection(conn))
                {
                    conn1.Open();

                    // Includes any "notRetrieved" sentinel from the name lookup. That text
                    // normally matches no Tenant row and so adds no tuple.
                    foreach (string tenantName in tenantNamesList)
                    {
                        // Walks Tenant, then Mapping_Tenant_Database, then Database through nested
                        // "=" subqueries. A tenant mapped to more than one database makes the
                        // inner subquery return several values. SQL Server rejects that, and the
                        // catch ends the whole lookup.
                        string query1 = "select [ServerName], [SQLInstance], [DBName] from [dbo].[Database] where ID = " +
                                        "(select ID_Database from [dbo].[Mapping_Tenant_Database] where ID_Tenant=" +
                                        "(select ID from [dbo].[Tenant] where Name=@tenantName))";
                       
                        using (System.Data.SqlClient.SqlCommand sqlcmd1 = new System.Data.SqlClient.SqlCommand(query1, conn1))
                        {
                            sqlcmd1.CommandTimeout = 600;
                            // The tenant name is sent as a parameter; a null name is sent as "".
                            sqlcmd1.Parameters.AddWithValue("@tenantName", tenantName ?? string.Empty);
                            using (System.Data.SqlClient.SqlDataReader reader = sqlcmd1.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    // The (string) casts throw on DBNull. The bulk update methods
                                    // set NULL SQLInstance values to "" before calling this
                                    // method, so that column has text.
                                    RenviRio.DebugFlowster.WriteInfo(fullMethodName, tenantName + " on " + 
                                                                                        (string)reader["ServerName"] + "\\" 
                                                                                        + (string)reader["SQLInstance"] + " - " + (string)reader["DBName"]);

                                    // Server and instance are joined with a backslash even when
                                    // the instance is "": server "SQL01" with instance "INST"
                                    // gives "SQL01\INST", and with "" gives "SQL01\".
                                    tenantsDbConnections.Add(Tuple.Create(tenantName, (string)reader["ServerName"] +  "\\" + 
                                                                                        (string)reader["SQLInstance"], (string)reader["DBName"]));
                                }
                            }
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, " - failed to get tenant db connections tuple");
                // Any failure adds ("notRetrieved", "notRetrieved", "notRetrieved") after the
                // tuples already read. A caller that loops over the list will try that tuple as a
                // connection.
                tenantsDbConnections.Add(Tuple.Create("notRetrieved", "notRetrieved", "notRetrieved"));
            }

            return tenantsDbConnections;
        } // method end
        // method to check if an existing legacy db needs group_child update
        public static bool ExistingLegacyDB_checkSuperAdminExists_GroupChild(string serverName, string databaseName, string authentication,
            string sqlUser, string sqlPass)
        {
            // Get calling method's name
            MethodBase method = MethodBase.GetCurrentMethod();
            // Returns true only when a superadmin Identifier can be read from the legacy group
            // tables. Every failure, and every empty result, gives false.
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);

            // try wrapper: returns false
            try
            {
                // Stays empty unless the query returns a value.
                string GroupChild_superAdmin = string.Empty;
                string conn = string.Empty;

                // The ToLower call is inside the outer try, so a null authentication value ends in
                // the outer catch and returns false.
                if (authentication.ToLower() == "windows")

                    conn = "Data Source=" + serverName + ";Initial Catalog=" + databaseName + ";Integrated Security=true;";

                else
                    conn = "Data Source=" + serverName + ";Initial Catalog=" + databaseName + ";Integrated Security=False; User Id=" + sqlUser + "; Password=" + sqlPass + ";";

                // A malformed connection string throws here and goes to the outer catch. Open,
                // inside the inner try, sends connection failures to the inner catch.
                using (System.Data.SqlClient.SqlConnection conn1 = new System.Data.SqlClient.SqlConnection(conn))
                {
                    // Try wrapper: based on SQL query failure
                    try
                    {
                        conn1.Open();
                        // Doubles any "]" so the name stays inside the brackets of the three-part
                        // names in the query below.
                        string escapedDatabaseName = databaseName.Replace("]", "]]");
                        // Picks one Identifier from Group_Child among the children mapped to group
                        // ID 1. TOP 1 without ORDER BY takes whichever matching row the server
                        // returns first.
                        string query1 = "select TOP 1 Identifier from [" + escapedDatabaseName + "].[dbo].[Group_Child] where ID IN " +
                                       "(select ID_Group_Child from [" + escapedDatabaseName + "].[dbo].[Group_Child_Mapping] where ID_Group=1)";
                        System.Data.SqlClient.SqlCommand sqlcmd1 = new System.Data.SqlClient.SqlCommand(query1, conn1);
                        sqlcmd1.CommandTimeout = 600;
                        // When no row matches, ExecuteScalar returns null and ToString throws, so
                        // an empty result ends in the inner catch with false. A DBNull Identifier
                        // becomes "" and also gives false.
                        GroupChild_superAdmin = sqlcmd1.ExecuteScalar().ToString();
                        // The text "0" is treated as no identifier.
                        if (GroupChild_superAdmin == "0") GroupChild_superAdmin = string.Empty;
                        conn1.Close();
                    }
                    catch (Exception ex)
                    {
                        RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "SQL query to check Group_Child SuperAdmin failed.");
                        // Query and open failures both return false here, with the same log text.
                        return false;
                    }

                    // Any non-empty identifier other than "0" counts as found.
                    if (!string.IsNullOrEmpty(GroupChild_superAdmin))
                        return true;

                    return false;
                }
            }
            // if it fails, return false:  Connection to SQL server failed
            catch (Exception ex)
            {
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "SQL server connection failed.");
                return false;
            }
        } // method end

        // 30.01.2020: method to retrieve a superadmin identity
        public static string ExistingLegacyDB_retrieveSuperAdminMajUpg(string serverName, string databaseName, string authentication,
            string sqlUser, string sqlPass)
        {
            // Get calling method's name
            MethodBase method = MethodBase.GetCurrentMethod();
            // Runs the same lookup as ExistingLegacyDB_checkSuperAdminExists_GroupChild but
            // returns the Identifier itself. Every failure returns "notretrieved", all lowercase,
            // which differs from the "notRetrieved" sentinel used elsewhere, and string
            // comparisons are case-sensitive by default.
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);

            // try wrapper: returns "notretrieved"
            try
            {
                string GroupChild_superAdmin = string.Empty;
                string conn = string.Empty;

                // A null authentication value throws inside the outer try and returns
                // "notretrieved".
                if (authentication.ToLower() == "windows")

                    conn = "Data Source=" + serverName + ";Initial Catalog=" + databaseName + ";Integrated Security=true;";

                else
                    conn = "Data Source=" + serverName + ";Initial Catalog=" + databaseName + ";Integrated Security=False; User Id=" + sqlUser + "; Password=" + sqlPass + ";";

                using (System.Data.SqlClient.SqlConnection conn1 = new System.Data.SqlClient.SqlConnection(conn))
                {
                    // Try wrapper: based on SQL query failure
                    try
                    {
                        conn1.Open();
                        // Same bracket escaping as the existence check.
                        string escapedDatabaseName = databaseName.Replace("]", "]]");
                        // Same query as the existence check, so both methods see the same
                        // candidate row.
                        string query1 = "select TOP 1 Identifier from [" + escapedDatabaseName + "].[dbo].[Group_Child] where ID IN " +
                                       "(select ID_Group_Child from [" + escapedDatabaseName + "].[dbo].[Group_Child_Mapping] where ID_Group=1)";
                        System.Data.SqlClient.SqlCommand sqlcmd1 = new System.Data.SqlClient.SqlCommand(query1, conn1);
                        sqlcmd1.CommandTimeout = 600;
                        // No matching row makes ExecuteScalar return null, ToString throws, and
                        // the inner catch returns "notretrieved".
                        GroupChild_superAdmin = sqlcmd1.ExecuteScalar().ToString();
                        // "0" is treated as empty, so it also becomes "notretrieved".
                        if (GroupChild_superAdmin == "0") GroupChild_superAdmin = string.Empty;
                        conn1.Close();
                    }
                    catch (Exception ex)
                    {
                        RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "SQL query to retrieve Group_Child SuperAdmin failed.");
                        return "notretrieved";
                    }

                    // Returns the Identifier exactly as stored.
                    if (!string.IsNullOrEmpty(GroupChild_superAdmin))
                        return GroupChild_superAdmin;

                    return "notretrieved";
                }
            }
            // if it fails, return "notretrieved":  Connection to SQL server failed
            catch (Exception ex)
            {
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "SQL server connection failed.");
                return "notretrieved";
            }
        } // method end

        // method to retrieve Service_Portal details
        public static string ExistingLegacyDB_retrieveServicePortalDetail(string serverName, string databaseName, string authentication,
            string sqlUser, string sqlPass, string localhostname, string localip, string portalTypeFilter, string parameter, string defaultValue)
        {
            // Get calling method's name
            MethodBase method = MethodBase.GetCurrentMethod();
            // Finds the Service_Portal row for this machine whose name matches a type filter, then
            // returns one column chosen by parameter. Every failure or non-match returns
            // defaultValue.
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);

            // defaultValue is returned when no lookup below assigns a value.
            string valueToReturn = defaultValue;
            string conn = string.Empty;

            // This test sits outside any try, so a null authentication value throws to the caller
            // instead of returning the default.
            if (authentication.ToLower() == "windows")

                conn = "Data Source=" + serverName + ";Initial Catalog=" + databaseName + ";Integrated Security=true;";

            else
                conn = "Data Source=" + serverName + ";Initial Catalog=" + databaseName + ";Integrated Security=False; User Id=" + sqlUser + "; Password=" + sqlPass + ";";


            // The connection object is built outside the try; a malformed connection string also
            // reaches the caller.
            using (System.Data.SqlClient.SqlConnection conn1 = new System.Data.SqlClient.SqlConnection(conn))
            {
                try
                {
                    // service_portal matching the filter and the local machine
                    conn1.Open();
                    // Matches by substring: the lowered portal name must contain the filter, and
                    // the lowered Url must contain the hostname or the IP. TOP 1 with no ORDER BY
                    // takes one of several matches, and which one is not fixed.
                    string query1 = "select top 1 ID from [dbo].[Service_Portal] where LOWER(Name) like @portalTypeFilter and ((LOWER(Url) like @localHostname) OR (LOWER(Url) like @localIp))";
                    System.Data.SqlClient.SqlCommand sqlcmd1 = new System.Data.SqlClient.SqlCommand(query1, conn1);
                    sqlcmd1.CommandTimeout = 600;
                    // Each value is wrapped in "%" on both sides for LIKE. Filter "web" becomes
                    // "%web%" and matches any name containing "web". A null filter throws on
                    // ToLower, and the catch returns the default.
                    sqlcmd1.Parameters.AddWithValue("@portalTypeFilter", "%" + portalTypeFilter.ToLower() + "%");
                    // The hostname is lowered to match the LOWER(Url) comparison. A hostname that
                    // is part of a longer one, such as "srv1" inside "srv10", also matches.
                    sqlcmd1.Parameters.AddWithValue("@localHostname", "%" + localhostname.ToLower() + "%");
                    // The IP is not lowered; it is wrapped in "%" the same way.
                    sqlcmd1.Parameters.AddWithValue("@localIp", "%" + localip + "%");
                    // With no matching portal, ExecuteScalar returns null and ToString throws, so
                    // the catch returns defaultValue.
                    string servicePortalId_logservice = sqlcmd1.ExecuteScalar().ToString();

                    // The ID values "-1" and "0" skip the detail lookup and leave the default in
                    // place.
                    if (servicePortalId_logservice != null && servicePortalId_logservice != "-1" && servicePortalId_logservice != "0")
                    {
                        // The choice is case-insensitive. Any parameter other than name,
                        // description, hash or port leaves defaultValue and still closes the
                        // connection.
                        switch (parameter.ToLower())
                        {
                            case "name":

                                query1 = "select [Name] from [dbo].[Service_Portal] where [ID]=@id";
                                System.Data.SqlClient.SqlCommand sqlcmd3 = new System.Data.SqlClient.SqlCommand(query1, conn1);
                                sqlcmd3.CommandTimeout = 600;
                                sqlcmd3.Parameters.AddWithValue("@id", servicePortalId_logservice);
                                // A DBNull Name becomes "", which replaces the default.
                                valueToReturn = sqlcmd3.ExecuteScalar().ToString();
                                break;

                            case "description":

                                query1 = "select [Description] from [dbo].[Service_Portal] where [ID]=@id";
                                System.Data.SqlClient.SqlCommand sqlcmd4 = new System.Data.SqlClient.SqlCommand(query1, conn1);
                                sqlcmd4.CommandTimeout = 600;
                                sqlcmd4.Parameters.AddWithValue("@id", servicePortalId_logservice);
                                // A DBNull Description also becomes "".
                                valueToReturn = sqlcmd4.ExecuteScalar().ToString();
                                break;

                            case "hash":

                                query1 = "select [Hash] from [dbo].[Service_Portal] where [ID]=@id";
                                System.Data.SqlClient.SqlCommand sqlcmd5 = new System.Data.SqlClient.SqlCommand(query1, conn1);
                                sqlcmd5.CommandTimeout = 600;
                                sqlcmd5.Parameters.AddWithValue("@id", servicePortalId_logservice);
                                // A DBNull Hash also becomes "".
                                valueToReturn = sqlcmd5.ExecuteScalar().ToString();
                                break;

                            case "port":

                                // No port column is read; the port is taken from the stored Url
                                // text.
                                query1 = "select [Url] from [dbo].[Service_Portal] where [ID]=@id";
                                System.Data.SqlClient.SqlCommand sqlcmd6 = new System.Data.SqlClient.SqlCommand(query1, conn1);
                                sqlcmd6.CommandTimeout = 600;
                                sqlcmd6.Parameters.AddWithValue("@id", servicePortalId_logservice);
                                string urlValue = sqlcmd6.ExecuteScalar().ToString();

                                valueToReturn = urlValue.Split(':')[2].Split('/')[0];
                                break;
                        }
                    }

                    conn1.Close();
                }

                catch (Exception ex)
                {
                    // The log names the parameter, the filter and the default that will be
                    // returned.
                    RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "Failed to retrieve " + parameter + " for Service Portal filtered by '" + portalTypeFilter + "'. Returning default value: " + defaultValue + ".");
                    // Replaces any value set before the failure, so a partial result is never
                    // returned.
                    valueToReturn = defaultValue;
                }
            }

            return valueToReturn;
        } // method end

        // method to check if any FlowsterInstance exists
        public static bool ExistingLegacyDB_CheckInstanceExists(string serverName, string databaseName, string authentication,
            string sqlUser, string sqlPass)
        {
            // Get calling method's name
            MethodBase method = MethodBase.GetCurrentMethod();
            // Returns true when the FlowsterInstance table in the given database has at least one
            // row, and false for an empty table, a missing table, or any error.
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);

            bool valueToReturn = false;
            string conn = string.Empty;

            // Outside the try: a null authentication value throws to the caller.
            if (authentication.ToLower() == "windows")

                conn = "Data Source=" + serverName + ";Initial Catalog=" + databaseName + ";Integrated Security=true;";

            else
                conn = "Data Source=" + serverName + ";Initial Catalog=" + databaseName + ";Integrated Security=False; User Id=" + sqlUser + "; Password=" + sqlPass + ";";


            using (System.Data.SqlClient.SqlConnection conn1 = new System.Data.SqlClient.SqlConnection(conn))
            {
                try
                {
                    conn1.Open();
                    // Counts all rows. A missing table makes the query fail, and the catch returns
                    // false.
                    string query1 = "select count(*) from [dbo].[FlowsterInstance]";
                    System.Data.SqlClient.SqlCommand sqlcmd1 = new System.Data.SqlClient.SqlCommand(query1, conn1);
                    sqlcmd1.CommandTimeout = 600;
                    // COUNT(*) comes back as a boxed int, so the (int) cast works; the nullable
                    // type adds nothing, because the value is never null here.
                    int? queryResult = (int)sqlcmd1.ExecuteScalar();
                    conn1.Close();

                    // Any positive count, even a single row, counts as existing.
                    if (queryResult > 0)
                        valueToReturn = true;
                }

                catch (Exception ex)
                {
                    RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "Failed to check for Flowster Instance existence. Returning false.");
                    valueToReturn = false;
                }
            }

            return valueToReturn;
        } // method end

        // method to retrieve FlowsterInstance detail for first instance
        public static string ExistingLegacyDB_GetFirstInstanceDetail(string serverName, string databaseName, string authentication,
            string sqlUser, string sqlPass, string detail, string defaultValue)
        {
            // Get calling method's name
            MethodBase method = MethodBase.GetCurrentMethod();
            // Returns one text value from the first row of FlowsterInstance or InstanceFolder,
            // chosen by detail; any miss returns defaultValue.
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);

            string valueToReturn = defaultValue;
            string conn = string.Empty;

            // Outside the try, so a null authentication value throws to the caller.
            if (authentication.ToLower() == "windows")

                conn = "Data Source=" + serverName + ";Initial Catalog=" + databaseName + ";Integrated Security=true;";

            else
                conn = "Data Source=" + serverName + ";Initial Catalog=" + databaseName + ";Integrated Security=False; User Id=" + sqlUser + "; Password=" + sqlPass + ";";


            using (System.Data.SqlClient.SqlConnection conn1 = new System.Data.SqlClient.SqlConnection(conn))
            {
                try
                {
                    conn1.Open();
                    string query1 = string.Empty;

                    // The choice is case-insensitive. instancename and instancedescription read
                    // FlowsterInstance, while instancefoldername and instancefolderdescription
                    // read InstanceFolder. Any other detail leaves defaultValue. TOP 1 without
                    // ORDER BY means the "first" row is the one the server returns first.
                    switch (detail.ToLower())
                    {
                        case "instancename":

                            query1 = "select top 1 [Name] from [dbo].[FlowsterInstance]";
                            System.Data.SqlClient.SqlCommand sqlcmd1 = new System.Data.SqlClient.SqlCommand(query1, conn1);
                            sqlcmd1.CommandTimeout = 600;
                            // An empty table makes ExecuteScalar return null and ToString throw,
                            // so the catch returns the default. A DBNull column gives "".
                            valueToReturn = sqlcmd1.ExecuteScalar().ToString();
                            break;

                        case "instancedescription":

                            query1 = "select top 1 [Description] from [dbo].[FlowsterInstance]";
                            System.Data.SqlClient.SqlCommand sqlcmd2 = new System.Data.SqlClient.SqlCommand(query1, conn1);
                            sqlcmd2.CommandTimeout = 600;
                            valueToReturn = sqlcmd2.ExecuteScalar().ToString();
                            break;

                        case "instancefoldername":

                            query1 = "select top 1 [Folder] from [dbo].[InstanceFolder]";
                            System.Data.SqlClient.SqlCommand sqlcmd3 = new System.Data.SqlClient.SqlCommand(query1, conn1);
                            sqlcmd3.CommandTimeout = 600;
                            // Reads the Folder column, though the detail key says foldername.
                            valueToReturn = sqlcmd3.ExecuteScalar().ToString();
                            break;

                        case "instancefolderdescription":

                            query1 = "select top 1 [Description] from [dbo].[InstanceFolder]";
                            System.Data.SqlClient.SqlCommand sqlcmd4 = new System.Data.SqlClient.SqlCommand(query1, conn1);
                            sqlcmd4.CommandTimeout = 600;
                            valueToReturn = sqlcmd4.ExecuteScalar().ToString();
                            break;
                    }

                    // Reached for every detail value, known or not.
                    conn1.Close();
                }

                catch (Exception ex)
                {
                    RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "Failed to retrieve " + detail + " for first Flowster Instance. Returning default value: " + defaultValue + ".");
                    // Any failure, including an empty table, returns defaultValue.
                    valueToReturn = defaultValue;
                }
            }

            return valueToReturn;
        } // method end

        // method to retrieve restapiuser
        public static string ExistingLegacyDB_GetRestApiUser(string serverName, string databaseName, string authentication,
            string sqlUser, string sqlPass, string defaultValue)
        {
            // Get calling method's name
            MethodBase method = MethodBase.GetCurrentMethod();
            // Returns "domain\identifier" for the user mapped to the first Service_Portal whose
            // Name or Description contains "restapi". On failure it returns defaultValue.
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);

            string valueToReturn = defaultValue;
            string conn = string.Empty;

            if (authentication.ToLower() == "windows")

                conn = "Data Source=" + serverName + ";Initial Catalog=" + databaseName + ";Integrated Security=true;";

            else
                conn = "Data Source=" + serverName + ";Initial Catalog=" + databaseName + ";Integrated Security=False; User Id=" + sqlUser + "; Password=" + sqlPass + ";";


            using (System.Data.SqlClient.SqlConnection conn1 = new System.Data.SqlClient.SqlConnection(conn))
            {
                try
                {
                    conn1.Open();
                    // Runs a chain of three lookups in one batch: a portal whose Name or
                    // Description contains "restapi", then one user mapping for that portal, then
                    // that group child's Domain. If any step finds nothing, the variable is NULL,
                    // the last select returns no row, and ExecuteScalar returns null.
                    string query1 = @"declare @servicePortalId int
                        declare @groupChildId int

                        SET @servicePortalId = (select top 1 [ID] from [dbo].[Service_Portal] where [Name] LIKE N'%restapi%' OR [Description] LIKE N'%restapi%')
                        set @groupChildId = (select top 1 [ID_Group_Child] from [dbo].[Service_Portal_User] where [ID_Service_Portal] = @servicePortalId)
                        select top 1 [Domain] from [dbo].[Group_Child] where [ID] = @groupChildId";

                    // Runs the same chain but selects Identifier. It is a separate command, so the
                    // lookups are evaluated again.
                    string query2 = @"declare @servicePortalId int
                        declare @groupChildId int

                        SET @servicePortalId = (select top 1 [ID] from [dbo].[Service_Portal] where [Name] LIKE N'%restapi%' OR [Description] LIKE N'%restapi%')
                        set @groupChildId = (select top 1 [ID_Group_Child] from [dbo].[Service_Portal_User] where [ID_Service_Portal] = @servicePortalId)
                        select top 1 [Identifier] from [dbo].[Group_Child] where [ID] = @groupChildId";

                    System.Data.SqlClient.SqlCommand sqlcmd1 = new System.Data.SqlClient.SqlCommand(query1, conn1);
                    sqlcmd1.CommandTimeout = 600;
                    System.Data.SqlClient.SqlCommand sqlcmd2 = new System.Data.SqlClient.SqlCommand(query2, conn1);
                    sqlcmd2.CommandTimeout = 600;

                    // A null from either scalar makes ToString throw. The catch then leaves the
                    // default in place, because the combined value is assigned only after both
                    // reads succeed.
                    string restApiUserShort = sqlcmd1.ExecuteScalar().ToString();
                    string restApiUserAuthUserName = sqlcmd2.ExecuteScalar().ToString();

                    // Joins the two parts with a backslash, so Domain "CORP" and Identifier
                    // "svc-api" give "CORP\svc-api".
                    valueToReturn = restApiUserShort + "\\" + restApiUserAuthUserName;

                    conn1.Close();
                }

                catch (Exception ex)
                {
                    // The catch does not assign, but the value is still defaultValue, since it is
                    // set only on success.
                    RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "Failed to retrieve restapi user. Returning default value: " + defaultValue + ".");
                }
            }

            return valueToReturn;
        } // method end

        // method to retrieve domain LDAP
        public static string ExistingLegacyDB_GetFirstDomainLDAP(string serverName, string databaseName, string authentication,
            string sqlUser, string sqlPass, string defaultValue)
        {
            // Get calling method's name
            MethodBase method = MethodBase.GetCurrentMethod();
            // Returns the LDAP column of one AD_Domains row, or defaultValue on failure.
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);

            string valueToReturn = defaultValue;
            string conn = string.Empty;

            // Outside the try: a null authentication value throws to the caller.
            if (authentication.ToLower() == "windows")

                conn = "Data Source=" + serverName + ";Initial Catalog=" + databaseName + ";Integrated Security=true;";

            else
                conn = "Data Source=" + serverName + ";Initial Catalog=" + databaseName + ";Integrated Security=False; User Id=" + sqlUser + "; Password=" + sqlPass + ";";


            using (System.Data.SqlClient.SqlConnection conn1 = new System.Data.SqlClient.SqlConnection(conn))
            {
                try
                {
                    conn1.Open();
                    // TOP 1 with no ORDER BY returns one of the rows; which one is not fixed when
                    // there are several domains.
                    string query1 = "select top 1 [LDAP] from [dbo].[AD_Domains]";
                    System.Data.SqlClient.SqlCommand sqlcmd1 = new System.Data.SqlClient.SqlCommand(query1, conn1);
                    sqlcmd1.CommandTimeout = 600;
                    // An empty table throws at ToString and keeps the default. A DBNull LDAP
                    // becomes "", which is returned in place of the default.
                    valueToReturn = sqlcmd1.ExecuteScalar().ToString();

                    conn1.Close();
                }

                catch (Exception ex)
                {
                    // This message text matches the one in ExistingLegacyDB_GetRestApiUser; the
                    // source, fullMethodName, tells the two entries apart.
                    RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "Failed to retrieve restapi user. Returning default value: " + defaultValue + ".");
                }
            }

            return valueToReturn;
        } // method end

        // method to retrieve domain short and account
        public static string ExistingLegacyDB_GetFirstDomainUser(string serverName, string databaseName, string authentication,
            string sqlUser, string sqlPass, string defaultValue)
        {
            // Get calling method's name
            MethodBase method = MethodBase.GetCurrentMethod();
            // Returns "Name\Username" from AD_Domains, or defaultValue on failure.
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);

            string valueToReturn = defaultValue;
            string conn = string.Empty;

            // Outside the try, so a null authentication value throws to the caller.
            if (authentication.ToLower() == "windows")

                conn = "Data Source=" + serverName + ";Initial Catalog=" + databaseName + ";Integrated Security=true;";

            else
                conn = "Data Source=" + serverName + ";Initial Catalog=" + databaseName + ";Integrated Security=False; User Id=" + sqlUser + "; Password=" + sqlPass + ";";


            using (System.Data.SqlClient.SqlConnection conn1 = new System.Data.SqlClient.SqlConnection(conn))
            {
                try
                {
                    conn1.Open();
                    // The two values come from two separate TOP 1 queries without ORDER BY. With
                    // one domain row they come from the same row.
                    string query1 = "select top 1 [Name] from [dbo].[AD_Domains]";
                    string query2 = "select top 1 [Username] from [dbo].[AD_Domains]";

                    System.Data.SqlClient.SqlCommand sqlcmd1 = new System.Data.SqlClient.SqlCommand(query1, conn1);
                    sqlcmd1.CommandTimeout = 600;
                    System.Data.SqlClient.SqlCommand sqlcmd2 = new System.Data.SqlClient.SqlCommand(query2, conn1);
                    sqlcmd2.CommandTimeout = 600;

                    // An empty table throws at ToString here and leaves the default.
                    string domainShort = sqlcmd1.ExecuteScalar().ToString();
                    string domainUsername = sqlcmd2.ExecuteScalar().ToString();

                    // Joined as "domainShort\domainUsername", for example "CORP\svcuser".
                    valueToReturn = domainShort + "\\" + domainUsername;

                    conn1.Close();
                }

                catch (Exception ex)
                {
                    // Same message text as the other first-domain reads; the source names this
                    // method.
                    RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "Failed to retrieve restapi user. Returning default value: " + defaultValue + ".");
                }
            }

            return valueToReturn;
        } // method end

        // method to return which table version (db version) is in the specified database
        /// <summary>
        /// Executes a check comparing tables on the database to determine what version of data is present
        /// for the selected database.
        /// 
        /// Querying [dbo].[App_Setting] returns the version of the data.
        /// Querying [dbo].[__EFMigrationsHistory] returns whether schema was deployed from vnext or migration.
        /// </summary>
        /// <param name="sqlServer">SQL Server.</param>
        /// <param name="sqlInstance">Optional: SQL Instance on SQL Server.</param>
        /// <param name="mainDb">Database</param>
        /// <param name="authentication">Authentication type (windows|sql)</param>
        /// <param name="user">If authentication type sql is selected, this is the SQL username </param>
        /// <param name="password">If authentication type sql is selected, this is the SQL username's password</param>
        /// <returns>Returns one of the following strings: [emptydb|legacy|vnext]</returns>
        public static string IsExistingDatabaseLegacy(string sqlServer, string sqlInstance, string mainDb, string authentication,
            string user, string password)
        {
            // Sorts a database into three states from two table checks, and returns "" when it
            // cannot reach the database.
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);
            // Logs every input except the password, which appears as the literal
            // "password:hidden".
            RenviRio.DebugFlowster.WriteInfo(fullMethodName, "input args: " + sqlServer + ", " + sqlInstance + ", " + mainDb + ", " + authentication + ", " + user + ", password:hidden");

            // setup connection string
            string conn = string.Empty;
            // An instance is appended only when it is non-empty and not "0": server "SQL01" with
            // instance "INST" gives "SQL01\INST", and with "0" or "" gives "SQL01".
            string serverToUse = string.Empty;

            // if sql instance is not null or 0, concatenate it to server string. otherwise use only the server
            serverToUse = !string.IsNullOrEmpty(sqlInstance) && sqlInstance != "0" ? sqlServer + "\\" + sqlInstance : sqlServer;

            // prepare connection string
            if (authentication.ToLower() == "windows")
            {
                // Opens the database named by mainDb directly, so a missing database or a login
                // without access fails at Open.
                conn = "Data Source=" + serverToUse + ";Initial Catalog=" + mainDb + ";Integrated Security=true;";
            }
            else
            {
                // The SQL login variant leaves out Integrated Security, which SqlClient then
                // treats as false.
                conn = "Data Source=" + serverToUse + "; Initial Catalog=" + mainDb + "; User Id=" + user + "; Password=" + password + ";";
            }

            // The log shows only server and database, not the connection string with its password.
            RenviRio.DebugFlowster.WriteInfo(fullMethodName, "connected to: Data Source=" + serverToUse + ";Initial Catalog=" + mainDb);
            
            string retVal = string.Empty;

            // Returns the App_Setting row count when that table exists and 0 when it does not, so
            // a missing table and an empty table give the same result.
            string legacyDBquery = "IF EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[App_Setting]') AND type in (N'U')) select count(*) from [dbo].[App_Setting] else select 0";
            // Returns 1 when the EF migration history table exists and 0 when it does not; its
            // rows are not counted.
            string vNextDBquery = "IF EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[__EFMigrationsHistory]') AND type in (N'U')) select 1 else select 0";

            // execute query
            try
            {
                // The same SqlConnection object serves both queries. It is opened and closed
                // around each one.
                using (System.Data.SqlClient.SqlConnection conn1 = new System.Data.SqlClient.SqlConnection(conn))
                {
                    RenviRio.DebugFlowster.WriteInfo(fullMethodName, "executing '" + legacyDBquery + "' on " + mainDb + "@" + serverToUse);
                    // execute and return value
                    System.Data.SqlClient.SqlCommand cmd1 = new System.Data.SqlClient.SqlCommand(legacyDBquery, conn1);
                    cmd1.CommandTimeout = 600;
                    // Reopening after a Close is allowed on a SqlConnection, so the second Open
                    // below works on the same object.
                    cmd1.Connection.Open();
                    // Both query branches yield an int, so the direct cast does not fail on type.
                    int result1 = (int)cmd1.ExecuteScalar();
                    cmd1.Connection.Close();

                    RenviRio.DebugFlowster.WriteInfo(fullMethodName, "QUERY EXECUTED. Query result = " + result1.ToString());

                    RenviRio.DebugFlowster.WriteInfo(fullMethodName, "executing '" + vNextDBquery + "' on " + mainDb + "@" + serverToUse);
                    // execute and return value
                    cmd1 = new System.Data.SqlClient.SqlCommand(vNextDBquery, conn1);
                    cmd1.CommandTimeout = 600;
                    cmd1.Connection.Open();
                    // Second query, same open and close pattern on the same connection.
                    int result2 = (int)cmd1.ExecuteScalar();
                    cmd1.Connection.Close();

                    RenviRio.DebugFlowster.WriteInfo(fullMethodName, "QUERY EXECUTED. Query result = " + result2.ToString());

                    // result1 0 gives "emptydb" whatever result2 is. A positive result1 gives
                    // "legacy" when the EF table is missing and "vnext" when it exists. For
                    // example, 12 App_Setting rows with no EF table give "legacy".
                    if (result1 == 0)
                        retVal = "emptydb";
                    else
                    {
                        if (result1 > 0 && result2 == 0)
                            retVal = "legacy";
                        else
                        {
                            if (result1 > 0 && result2 > 0)
                                retVal = "vnext";
                        }
                    }
                }
            }

            // if fails, send error message to log service
            catch (Exception ex)
            {
                // On failure the result stays "", a fourth possible return beside the three names.
                RenviRio.DebugFlowster.WriteException((ex), fullMethodName, "failed to connect to db or return results");
            }

            return retVal;
        } // method end

        // method to retrieve tenantid of execution agent from legacy DB
        public static string ExistingLegacyDB_GetExecutionAgentTenantId(string serverName, string mainDatabaseName, string authentication,
            string sqlUser, string sqlPass, string localHostname, string localIp)
        {
            // Get calling method's name
            MethodBase method = MethodBase.GetCurrentMethod();
            // Returns the tenant ID of the agent whose Endpoint contains this machine's IP or
            // hostname, as text, with "0" for no match or failure.
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);

            // "0" is the result when no tenant ID can be read.
            string valueToReturn = "0";
            string conn = string.Empty;

            // Outside the try, so a null authentication value throws to the caller.
            if (authentication.ToLower() == "windows")

                conn = "Data Source=" + serverName + ";Initial Catalog=" + mainDatabaseName + ";Integrated Security=true;";

            else
                conn = "Data Source=" + serverName + ";Initial Catalog=" + mainDatabaseName + ";Integrated Security=False; User Id=" + sqlUser + "; Password=" + sqlPass + ";";

            using (System.Data.SqlClient.SqlConnection conn1 = new System.Data.SqlClient.SqlConnection(conn))
            {
                try
                {
                    conn1.Open();
                    string query1 = string.Empty;

                    // The inner TOP 1 picks one matching agent, so the "=" comparison never sees
                    // several values. If that agent maps to more than one tenant, ExecuteScalar
                    // returns the first row's ID.
                    query1 = @"select [ID_Tenant] from [dbo].[Mapping_Tenant_Agent] 
				        where [ID_Agent] = (select top 1 ID from dbo.Agents where lower(Endpoint) like lower(@localIp) or lower(Endpoint) like lower(@localHostname))";

                    System.Data.SqlClient.SqlCommand sqlcmd1 = new System.Data.SqlClient.SqlCommand(query1, conn1);
                    sqlcmd1.CommandTimeout = 600;
                    // Both values are wrapped in "%" and both sides are lowered, so the match is a
                    // case-insensitive substring: hostname "srv1" also matches an endpoint
                    // containing "srv10".
                    sqlcmd1.Parameters.AddWithValue("@localIp", "%" + localIp + "%");
                    sqlcmd1.Parameters.AddWithValue("@localHostname", "%" + localHostname + "%");

                    // No match gives a null scalar, ToString throws, and the catch returns "0".
                    valueToReturn = sqlcmd1.ExecuteScalar().ToString();

                    conn1.Close();
                }

                catch (Exception ex)
                {
                    RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "Failed to retrieve the tenant Id for the current machine execution agent. Returning default value: 0.");
                    // Also resets any value read before the failure.
                    valueToReturn = "0";
                }
            }

            return valueToReturn;
        } // method end

        // method to retrieve execution group name of execution agent
        public static string ExistingLegacyDB_GetExecutionAgentDetail(string sqlServer, string sqlInstance, string authentication,
            string sqlUser, string sqlPass, string tenantDatabaseName, string localHostname, string localIp, string defaultValue)
        {
            // Returned unless the group name is read below.
            string valueToReturn = defaultValue;

            // Get calling method's name
            MethodBase method = MethodBase.GetCurrentMethod();
            // Reads the tenant database, not the main one, and finds the execution group bound to
            // this machine's endpoint.
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);

            // setup connection string
            string conn = string.Empty;
            string serverToUse = string.Empty;

            // if sql instance is not null or 0, concatenate it to server string. otherwise use only the server
            serverToUse = !string.IsNullOrEmpty(sqlInstance) && sqlInstance != "0" ? sqlServer + "\\" + sqlInstance : sqlServer;

            // Outside the try: a null authentication value throws to the caller.
            if (authentication.ToLower() == "windows")

                conn = "Data Source=" + serverToUse + ";Initial Catalog=" + tenantDatabaseName + ";Integrated Security=true;";

            else
                conn = "Data Source=" + serverToUse + ";Initial Catalog=" + tenantDatabaseName + ";Integrated Security=False; User Id=" + sqlUser + "; Password=" + sqlPass + ";";

            using (System.Data.SqlClient.SqlConnection conn1 = new System.Data.SqlClient.SqlConnection(conn))
            {
                try
                {
                    conn1.Open();
                    string query1 = string.Empty;

                    // The inner subquery has no TOP 1. If more than one Runtime_Binding row
                    // matches the IP or hostname, SQL Server rejects the "=" comparison, and the
                    // catch returns the default.
                    query1 = "select [GroupName] from [dbo].[Runtime_Group] where [Id]=" +
                                "(select [ID_Runtime_Group] from [dbo].[Runtime_Binding] where lower([Endpoint]) like lower(@localIp)" +
                                " OR lower([Endpoint]) like lower(@localHostname))";

                    System.Data.SqlClient.SqlCommand sqlcmd1 = new System.Data.SqlClient.SqlCommand(query1, conn1);
                    sqlcmd1.CommandTimeout = 600;
                    // Same "%" wrapping and lowering as the tenant ID lookup, so partial hostnames
                    // also match.
                    sqlcmd1.Parameters.AddWithValue("@localIp", "%" + localIp + "%");
                    sqlcmd1.Parameters.AddWithValue("@localHostname", "%" + localHostname + "%");

                    // No binding, or a binding to a missing group, gives a null scalar. ToString
                    // then throws, and the default is returned.
                    valueToReturn = sqlcmd1.ExecuteScalar().ToString();

                    // The command is not in a using block and is disposed here; on the exception
                    // path it is left to the garbage collector.
                    sqlcmd1.Dispose();
                    conn1.Close();
                }

                catch (Exception ex)
                {
                    RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "Failed to retrieve Execution Group Name for current machine execution agent. Returning default value: " + defaultValue + ".");
                    // Resets the result to the default after any failure.
                    valueToReturn = defaultValue;
                }
            }

            return valueToReturn;
        } // method end

        // method to retrieve execution group names
        public static List<string> ExistingLegacyDB_GetExecutionGroups(string sqlServer, string sqlInstance, string authentication,
            string sqlUser, string sqlPass, string tenantDatabaseName)
        {
            // Get calling method's name
            MethodBase method = MethodBase.GetCurrentMethod();
            // Lists every GroupName in the tenant database's Runtime_Group table.
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);

            // setup connection string
            string conn = string.Empty;
            string serverToUse = string.Empty;

            // if sql instance is not null or 0, concatenate it to server string. otherwise use only the server
            serverToUse = !string.IsNullOrEmpty(sqlInstance) && sqlInstance != "0" ? sqlServer + "\\" + sqlInstance : sqlServer;

            // Outside the try: a null authentication value throws to the caller.
            if (authentication.ToLower() == "windows")

                conn = "Data Source=" + serverToUse + ";Initial Catalog=" + tenantDatabaseName + ";Integrated Security=true;";

            else
                conn = "Data Source=" + serverToUse + ";Initial Catalog=" + tenantDatabaseName + ";Integrated Security=False; User Id=" + sqlUser + "; Password=" + sqlPass + ";";

            // Created before the connection, so it holds any names read before a failure.
            List<string> lst = new List<string>();
            using (System.Data.SqlClient.SqlConnection conn1 = new System.Data.SqlClient.SqlConnection(conn))
            {
                try
                {
                    conn1.Open();
                    string query1 = string.Empty;

                    // No filter and no ORDER BY, so all groups come back in server order.
                    query1 = "select [GroupName] from [dbo].[Runtime_Group]";
                    System.Data.SqlClient.SqlCommand sqlcmd1 = new System.Data.SqlClient.SqlCommand(query1, conn1);
                    sqlcmd1.CommandTimeout = 600;

                    using (System.Data.SqlClient.SqlDataReader reader = sqlcmd1.ExecuteReader())
                    {
                        // A table with no rows returns an empty list. The log text in that case
                        // mentions _EFMigrationsHistory, the same text the sync method uses.
                        if (reader.HasRows)
                        {
                            while (reader.Read())
                            {
                                // A DBNull GroupName becomes "".
                                lst.Add(reader["GroupName"].ToString());
                            }
                        }

                        else RenviRio.DebugFlowster.WriteInfo(fullMethodName, "Failed to retrieve list of _EFMigrationsHistory entries");
                    }

                    sqlcmd1.Dispose();
                    conn1.Close();
                }

                catch (Exception ex)
                {
                    RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "Failed to retrieve Execution Group Names from the selected tenant database.");
                    // On failure "notRetrieved" is appended after any names already read, matching
                    // GetAllTenantNamesInMain.
                    lst.Add("notRetrieved");
                }
            }

            return lst;
        } // method end

        /// <summary>
        /// This method is only used for old, non EF methodology tenant databases.
        /// </summary>
        /// <param name="sqlServer">SQL Server.</param>
        /// <param name="sqlInstance">Optional: SQL Instance on SQL Server.</param>
        /// <param name="mainDb">Database</param>
        /// <param name="authentication">Authentication type (windows|sql)</param>
        /// <param name="user">If authentication type sql is selected, this is the SQL username </param>
        /// <param name="password">If authentication type sql is selected, this is the SQL username's password</param>
        /// <param name="serviceUser">The user account under which the flowster service is running</param>
        /// <param name="servicePass">Service user password</param>
        /// <param name="localIp">String containing local machine's IP address.</param>
        /// <param name="localHostname">String containing local machine's name.</param>
        /// <param name="domainFull">Domain where the machine is running on.</param>
        /// <param name="ldapUrl">Domain LDAP Url.</param>
        /// <param name="activeVotes">Active voting users and group members.</param>
        /// <param name="webPortalAuth">Type of authentication for web portal required.</param>
        /// <param name="webPortalPort">Port web portal is accessible on.</param>
        /// <param name="webAppsPort">Port web apps is accessible on.</param>
        /// <param name="platformGuid">Platform GUID generated during installation.</param>
        // method to update all non-EF tenant database schema and data
        public static void ExecuteNonEF_UpdateAllTenantDbs(string sqlServer, string sqlInstance, string mainDb, string authentication,
            string user, string password, string serviceUser, string servicePass,
            string localIp, string localHostname, string localAddress, string domainFull, string ldapUrl, string activeVotes, string webPortalAuth,
            string webPortalPort, string webAppsPort, string platformGuid, string restApiPort, string loggingPort, string compatibilityPort, string eventPort)
        {
            // Updates the main database and then each tenant database with the statement lists in
            // StringResources, running under the service account so that Integrated Security
            // connects as that account.
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);

            string runningAsUsername = WindowsIdentity.GetCurrent().Name;
            // Split('\\')[1] keeps the second segment only, so "CORP\svc" becomes "svc".
            if (runningAsUsername.Contains("\\")) runningAsUsername = runningAsUsername.Split('\\')[1];

            string serviceUsername = serviceUser;
            // Same trimming for the service account. A null serviceUser throws here, before the
            // try, so the exception reaches the caller.
            if (serviceUser.Contains("\\")) serviceUsername = serviceUser.Split('\\')[1];

            // The comparison ignores case and domain, so "CORP\Svc" and "OTHER\svc" count as the
            // same user, and no impersonation starts.
            bool serviceUserIsCurrentUser = (runningAsUsername.ToLower() == serviceUsername.ToLower());

            // setup connection string
            string serverToUse = string.Empty;

            // if sql instance is not null or 0, concatenate it to server string. otherwise use only the server
            serverToUse = !string.IsNullOrEmpty(sqlInstance) && sqlInstance != "0" ? sqlServer + "\\" + sqlInstance : sqlServer;
                        
            // Reassigned below, first for the main database and then for each tenant.
            string conn = string.Empty;

            try
            {
                // Impersonation starts only when the names differ. A failed start is logged and
                // the work goes on under the current identity.
                if (!serviceUserIsCurrentUser)
                {
                    try
                    {
                        // ImpersonationStart returns whether it took effect; the result is only
                        // logged.
                        bool impersonateResult = SystemOperations.ImpersonationStart(serviceUser,servicePass);
                        if (impersonateResult) RenviRio.DebugFlowster.WriteInfo(fullMethodName, "impersonated as " + serviceUser);
                        else RenviRio.DebugFlowster.WriteInfo(fullMethodName, "failed to impersonate as " + serviceUser);
                    }
                    catch (Exception ex)
                    {
                        RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "failed to impersonate as " + serviceUser);
                    }
                }

                else RenviRio.DebugFlowster.WriteInfo(fullMethodName, "Already running as " + serviceUser + ". Impersonation not required.");

                // prepare connection string
                conn = "Data Source=" + serverToUse + ";Initial Catalog=" + mainDb + ";Integrated Security=true;";

                // update all 'NULL' fields and remove them
                using (System.Data.SqlClient.SqlConnection conn1 = new System.Data.SqlClient.SqlConnection(conn))
                {
                        // Sets NULL SQLInstance values to "", so the (string) casts in
                        // GetAllTenantDatabaseConnections do not meet DBNull. This step must run
                        // before that call. The connection uses Integrated Security whatever the
                        // authentication argument says, so it runs as the current or impersonated
                        // Windows identity.
                        string routineQuery = "update [dbo].[Database] set [SQLInstance]=N'' where [SQLInstance] IS NULL";

                        RenviRio.DebugFlowster.WriteInfo(fullMethodName, "executing '" + routineQuery + "' on " + mainDb + "@" + serverToUse);

                        System.Data.SqlClient.SqlCommand cmd1 = new System.Data.SqlClient.SqlCommand(routineQuery, conn1);
                        // This routine update gets 60 seconds, not the 600 used elsewhere.
                        cmd1.CommandTimeout = 60;

                        cmd1.Connection.Open();
                        // The number of rows changed is only logged.
                        int result1 = cmd1.ExecuteNonQuery();
                        cmd1.Connection.Close();

                        RenviRio.DebugFlowster.WriteInfo(fullMethodName, "QUERY EXECUTED. Query result = " + result1.ToString());

                }

                // create tenant db collection
                List<Tuple<string, string, string>> tenantDbConnections = GetAllTenantDatabaseConnections(serverToUse, mainDb, authentication,
                    user, password);

                #region Flowster Studio database update schema queries - main db
                // authentication, user and password reach only the tenant lookup above. This
                // connection and every tenant connection below use Integrated Security.
                using (System.Data.SqlClient.SqlConnection conn1 = new System.Data.SqlClient.SqlConnection(conn))
                {
                    // Schema statements run before the data statements, one at a time, in list
                    // order. An exception here skips every later step, including the tenant loop
                    // and the impersonation stop, and goes to the outer catch.
                    foreach (string query in StringResources.flowsterStudioSQLMainUpdateQueries4850_Schema)
                    {
                        RenviRio.DebugFlowster.WriteInfo(fullMethodName, "executing '" + query + "' on " + mainDb + "@" + serverToUse);

                        System.Data.SqlClient.SqlCommand cmd1 = new System.Data.SqlClient.SqlCommand(query, conn1);
                        cmd1.CommandTimeout = 600;

                        cmd1.Connection.Open();
                        // Each statement gets its own open and close on the same connection
                        // object.
                        int result1 = cmd1.ExecuteNonQuery();
                        cmd1.Connection.Close();

                        RenviRio.DebugFlowster.WriteInfo(fullMethodName, "QUERY EXECUTED. Query result = " + result1.ToString());
                    }
                }
                #endregion

                #region Flowster Studio database update data queries - main db
                using (System.Data.SqlClient.SqlConnection conn1 = new System.Data.SqlClient.SqlConnection(conn))
                {
                    // The data list runs after the whole schema list, so data statements can rely
                    // on the schema changes above.
                    foreach (string query in StringResources.flowsterStudioSQLMainUpdateQueries4850_Data)
                    {
                        RenviRio.DebugFlowster.WriteInfo(fullMethodName, "executing '" + query + "' on " + mainDb + "@" + serverToUse);

                        // LOCALHOSTNAMEPH and LOCALIPPH are replaced with the local values before
                        // running. The log line above shows the statement before this replacement.
                        var newQuery = query.Replace("LOCALHOSTNAMEPH", localHostname)
                                                .Replace("LOCALIPPH", localIp);

                        System.Data.SqlClient.SqlCommand cmd1 = new System.Data.SqlClient.SqlCommand(newQuery, conn1);
                        cmd1.CommandTimeout = 600;

                        cmd1.Connection.Open();
                        int result1 = cmd1.ExecuteNonQuery();
                        cmd1.Connection.Close();

                        RenviRio.DebugFlowster.WriteInfo(fullMethodName, "QUERY EXECUTED. Query result = " + result1.ToString());
                    }
                }
                #endregion


                // for each tenant, update db
                foreach (var tenantDbConnection in tenantDbConnections)
                {
                    // prepare connection string
                    conn = "Data Source=" + tenantDbConnection.Item2 + ";Initial Catalog=" + tenantDbConnection.Item3 + ";Integrated Security=true;";
                    // This entry uses a fixed source text instead of fullMethodName, so it is
                    // filed under a different source from the rest of the method's entries.
                    RenviRio.DebugFlowster.WriteInfo("RALVIDOR.Packaging.Product>Flowster.DBOperations.UpdateAllTenantDbs", "connected to: Data Source=" + tenantDbConnection.Item2 + ";Initial Catalog=" + tenantDbConnection.Item3);

                    // One connection object per tenant serves all of that tenant's statements,
                    // each opened and closed in turn.
                    using (System.Data.SqlClient.SqlConnection conn1 = new System.Data.SqlClient.SqlConnection(conn))
                    {
                        #region Flowster Studio database check deadend FKs queries - tenant db
                        // Each check statement must return at least two columns, because both
                        // GetValue(0) and GetValue(1) are read. Results are only logged; nothing
                        // here changes the database or stops the run.
                        foreach (string query in StringResources.flowsterStudioSQLTenantUpdateQueries4850_CheckDeadendFKs)
                        {
                            RenviRio.DebugFlowster.WriteInfo(fullMethodName, "executing '" + query + "' on " + tenantDbConnection.Item3 + "@" + tenantDbConnection.Item2);

                            System.Data.SqlClient.SqlCommand cmd1 = new System.Data.SqlClient.SqlCommand(query, conn1);
                            cmd1.CommandTimeout = 600;

                            cmd1.Connection.Open();
                            // The reader is disposed before the Close below.
                            using (System.Data.SqlClient.SqlDataReader reader = cmd1.ExecuteReader())
                            { 
                                RenviRio.DebugFlowster.WriteInfo(fullMethodName, "QUERY EXECUTED. Query result = ");                                
                                if (reader.HasRows)
                                {
                                    while (reader.Read())
                                    {
                                        // Each row is logged as its first two values, joined by ";
                                        // ".
                                        RenviRio.DebugFlowster.WriteInfo(fullMethodName, Environment.NewLine + reader.GetValue(0) + "; " + reader.GetValue(1));
                                    }
                                }

                                else RenviRio.DebugFlowster.WriteInfo(fullMethodName, "--- No matching entries" );
                            }
                            
                            cmd1.Connection.Close();
                        }
                        #endregion
                        
                        #region Flowster Studio database update schema queries - tenant db
                        // Tenant schema statements run after the foreign-key check and before the
                        // settings, in list order.
                        foreach (string query in StringResources.flowsterStudioSQLTenantUpdateQueries4850_Schema)
                        {
                            RenviRio.DebugFlowster.WriteInfo(fullMethodName, "executing '" + query + "' on " + tenantDbConnection.Item3 + "@" + tenantDbConnection.Item2);
                            System.Data.SqlClient.SqlCommand cmd1 = new System.Data.SqlClient.SqlCommand(query, conn1);
                            cmd1.CommandTimeout = 600;

                            cmd1.Connection.Open();
                            int result1 = cmd1.ExecuteNonQuery();
                            cmd1.Connection.Close();

                            // Rows affected are logged per statement.
                            RenviRio.DebugFlowster.WriteInfo(fullMethodName, "QUERY EXECUTED. Query result = " + result1.ToString());

                        }
                        #endregion

                        // legacy flowster studio routines
                        string myquery = @"	if not exists (select * from [dbo].[App_Setting] where [Name] = N'LDAP')
	                                        INSERT [dbo].[App_Setting] ([Name], [Value]) VALUES (N'LDAP', @settingValue)
                                        else update [dbo].[App_Setting] set [Value] = @settingValue where [Name] = N'LDAP'";

                        // The setting statements insert the row when the name is missing and
                        // update it otherwise, so rerunning the method does not create duplicate
                        // settings.
                        RenviRio.DebugFlowster.WriteInfo(fullMethodName, "executing '" + myquery + "' on " + tenantDbConnection.Item3 + "@" + tenantDbConnection.Item2);
                        System.Data.SqlClient.SqlCommand cmd2 = new System.Data.SqlClient.SqlCommand(myquery, conn1);
                        cmd2.CommandTimeout = 600;
                        // A null LDAP URL is stored as "".
                        cmd2.Parameters.AddWithValue("@settingValue", ldapUrl ?? string.Empty);

                        cmd2.Connection.Open();
                        // Each setting statement opens and closes the same tenant connection.
                        int result2 = cmd2.ExecuteNonQuery();
                        cmd2.Connection.Close();

                        RenviRio.DebugFlowster.WriteInfo(fullMethodName, "QUERY EXECUTED. Query result = " + result2.ToString());

                        // Same insert-or-update pattern for the required active votes count.
                        myquery = @"  if not exists (select * from [dbo].[App_Setting] where [Name] = N'RequiredActiveVotesCount')
                             INSERT [dbo].[App_Setting] ([Name], [Value]) VALUES (N'RequiredActiveVotesCount', @settingValue)
                            else update [dbo].[App_Setting] set [Value] = @settingValue where [Name] = N'RequiredActiveVotesCount'";

                        RenviRio.DebugFlowster.WriteInfo(fullMethodName, "executing '" + myquery + "' on " + tenantDbConnection.Item3 + "@" + tenantDbConnection.Item2);
                        cmd2 = new System.Data.SqlClient.SqlCommand(myquery, conn1);
                        cmd2.CommandTimeout = 600;
                        // A null activeVotes is stored as "".
                        cmd2.Parameters.AddWithValue("@settingValue", activeVotes ?? string.Empty);

                        cmd2.Connection.Open();
                        result2 = cmd2.ExecuteNonQuery();
                        cmd2.Connection.Close();

                        RenviRio.DebugFlowster.WriteInfo(fullMethodName, "QUERY EXECUTED. Query result = " + result2.ToString());

                        myquery = @"if not exists (select * from [dbo].[App_Setting] where [Name] = N'UserPortalUrl')
                                 INSERT [dbo].[App_Setting] ([Name], [Value]) VALUES (N'UserPortalUrl', @settingValue)
                                else update [dbo].[App_Setting] set [Value] = @settingValue where [Name] = N'UserPortalUrl'";

                        RenviRio.DebugFlowster.WriteInfo(fullMethodName, "executing '" + myquery + "' on " + tenantDbConnection.Item3 + "@" + tenantDbConnection.Item2);
                        cmd2 = new System.Data.SqlClient.SqlCommand(myquery, conn1);
                        cmd2.CommandTimeout = 600;
                        cmd2.Parameters.AddWithValue("@settingValue", "https://" + localAddress + ":" + webPortalPort);

                        cmd2.Connection.Open();
                        result2 = cmd2.ExecuteNonQuery();
                        cmd2.Connection.Close();

                        RenviRio.DebugFlowster.WriteInfo(fullMethodName, "QUERY EXECUTED. Query result = " + result2.ToString());


                        myquery = @"if not exists (select * from [dbo].[App_Setting] where [Name] = N'WebPortalAuthentication')
                                 INSERT [dbo].[App_Setting] ([Name], [Value]) VALUES (N'WebPortalAuthentication', @settingValue)
                                else update [dbo].[App_Setting] set [Value] = @settingValue where [Name] = N'WebPortalAuthentication'";

                        RenviRio.DebugFlowster.WriteInfo(fullMethodName, "executing '" + myquery + "' on " + tenantDbConnection.Item3 + "@" + tenantDbConnection.Item2);
                        cmd2 = new System.Data.SqlClient.SqlCommand(myquery, conn1);
                        cmd2.CommandTimeout = 600;
                        // A null webPortalAuth is stored as "".
                        cmd2.Parameters.AddWithValue("@settingValue", webPortalAuth ?? string.Empty);

                        cmd2.Connection.Open();
                        result2 = cmd2.ExecuteNonQuery();
                        cmd2.Connection.Close();

                        RenviRio.DebugFlowster.WriteInfo(fullMethodName, "QUERY EXECUTED. Query result = " + result2.ToString());


                        myquery = @"if not exists (select * from [dbo].[App_Setting] where [Name] = N'LaunchpadAddress')
                             INSERT [dbo].[App_Setting] ([Name], [Value]) VALUES (N'LaunchpadAddress', @settingValue)
                            else update [dbo].[App_Setting] set [Value] = @settingValue where [Name] = N'LaunchpadAddress'";

                        RenviRio.DebugFlowster.WriteInfo(fullMethodName, "executing '" + myquery + "' on " + tenantDbConnection.Item3 + "@" + tenantDbConnection.Item2);
                        cmd2 = new System.Data.SqlClient.SqlCommand(myquery, conn1);
                        cmd2.CommandTimeout = 600;
                        // LaunchpadAddress is built like the portal URL, but with webAppsPort and
                        // a trailing "/".
                        cmd2.Parameters.AddWithValue("@settingValue", "https://" + localAddress + ":" + webAppsPort + "/");

                        cmd2.Connection.Open();
                        result2 = cmd2.ExecuteNonQuery();
                        cmd2.Connection.Close();

                        RenviRio.DebugFlowster.WriteInfo(fullMethodName, "QUERY EXECUTED. Query result = " + result2.ToString());

                        // The data statements run last for each tenant, after every setting above
                        // is in place.
                        foreach (string query in StringResources.flowsterStudioSQLTenantUpdateQueries4850_Data)
                        {
                            string newQuery = query.Replace("LDAPURLPH", ldapUrl)
                                .Replace("ACTIVEVOTESPH", activeVotes)
                                .Replace("WEBPORTALAUTHPH", webPortalAuth)
                                .Replace("WEBPORTALENDPOINTSLASHPH", "https://" + localAddress + ":" + webPortalPort + "/")
                                .Replace("WEBAPPSENDPOINTSLASHPH", "https://" + localAddress + ":" + webAppsPort + "/")
                                .Replace("PLATFORMGUIDPH", platformGuid)
                                .Replace("SERVERNAMEPH", localHostname +"."+ domainFull)
                                .Replace("RESTAPIENDPOINTPH", "https://" + localAddress + ":" + restApiPort)
                                .Replace("LOGGINGPORTPH", "https://" + localAddress + ":" + loggingPort)
                                .Replace("EVENTPORTPH", "https://" + localAddress + ":" + eventPort)
                                .Replace("COMPATIBILITYPORTPH", "https://" + localAddress + ":" + compatibilityPort)
                                .Replace("WEBPORTALENDPOINTPH", "https://" + localAddress + ":" + webPortalPort)
                                .Replace("WEBAPPSENDPOINTPH", "https://" + localAddress + ":" + webAppsPort)
                                .Replace("LOCALHOSTNAMEPH", localHostname.ToLower() ?? "");

                            // Logs the statement before the placeholders are replaced, so the log
                            // shows the tokens, not the local values.
                            RenviRio.DebugFlowster.WriteInfo(fullMethodName, "executing '" + query + "' on " + tenantDbConnection.Item3 + "@" + tenantDbConnection.Item2);

                            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(newQuery, conn1);
                            cmd.CommandTimeout = 600;

                            cmd.Connection.Open();
                            // Rows affected are logged; a failure stops the remaining statements
                            // and tenants.
                            int result = cmd.ExecuteNonQuery();
                            cmd.Connection.Close();

                            RenviRio.DebugFlowster.WriteInfo(fullMethodName, "QUERY EXECUTED. Query result = " + result.ToString());

                        }
                    }
                }

                // Reached only if nothing above threw. The stop is tried whenever the names
                // differed, even if the start failed.
                if (!serviceUserIsCurrentUser)
                {
                    try
                    {
                        // The result is only logged; a failed stop does not change what the method
                        // reports.
                        bool impersonateResult = SystemOperations.ImpersonationStop();
                        if (impersonateResult) RenviRio.DebugFlowster.WriteInfo(fullMethodName, "impersonation as " + serviceUser + " stopped.");
                        else RenviRio.DebugFlowster.WriteInfo(fullMethodName, "failed to stop impersonation as " + serviceUser);
                    }
                    catch (Exception ex)
                    {
                        RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "catch: failed to stop impersonation as" + serviceUser);
                    }
                }

                else RenviRio.DebugFlowster.WriteInfo(fullMethodName, "Already running as " + serviceUser + ". No impersionation to stop.");
            }

            catch (Exception ex)
            {
                // Any failure after the identity check lands here. It is logged and not rethrown,
                // so the caller gets no sign of a partial update.
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, " - failed to update all tenants");
            }
        } // method end


        /// <summary>
        /// Copies the __EFMigrationsHistory entries of the first tenant database into every tenant database,
        /// creating the table where it is missing.
        /// </summary>
        /// <param name="sqlServer">SQL Server.</param>
        /// <param name="sqlInstance">Optional: SQL Instance on SQL Server.</param>
        /// <param name="mainDb">Database</param>
        /// <param name="authentication">Authentication type (windows|sql)</param>
        /// <param name="user">If authentication type sql is selected, this is the SQL username </param>
        /// <param name="password">If authentication type sql is selected, this is the SQL username's password</param>
        /// <param name="serviceUser">The user account under which the flowster service is running</param>
        /// <param name="servicePass">Service user password</param>
        public static void ExecuteNonEF_Tenant_Sync_EFMigrationHistory(string sqlServer, string sqlInstance, string mainDb, string authentication,
            string user, string password, string serviceUser, string servicePass)
        {
            // Same identity check and impersonation pattern as ExecuteNonEF_UpdateAllTenantDbs.
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);

            string runningAsUsername = WindowsIdentity.GetCurrent().Name;
            if (runningAsUsername.Contains("\\")) runningAsUsername = runningAsUsername.Split('\\')[1];

            string serviceUsername = serviceUser;
            // A null serviceUser throws here, before the try.
            if (serviceUser.Contains("\\")) serviceUsername = serviceUser.Split('\\')[1];

            // The domain is ignored, as in the update method.
            bool serviceUserIsCurrentUser = (runningAsUsername.ToLower() == serviceUsername.ToLower());

            // setup connection string
            string serverToUse = string.Empty;

            // if sql instance is not null or 0, concatenate it to server string. otherwise use only the server
            serverToUse = !string.IsNullOrEmpty(sqlInstance) && sqlInstance != "0" ? sqlServer + "\\" + sqlInstance : sqlServer;

            string conn = string.Empty;
            // Holds the connection string of the first tenant, which is the source of the history
            // rows.
            string dbUpConn = string.Empty;

            try
            {
                if (!serviceUserIsCurrentUser)
                {
                    try
                    {
                        // A failed start is logged and the work goes on under the current
                        // identity.
                        bool impersonateResult = SystemOperations.ImpersonationStart(serviceUser, servicePass);
                        if (impersonateResult) RenviRio.DebugFlowster.WriteInfo(fullMethodName, "impersonated as " + serviceUser);
                        else RenviRio.DebugFlowster.WriteInfo(fullMethodName, "failed to impersonate as " + serviceUser);
                    }
                    catch (Exception ex)
                    {
                        RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "failed to impersonate as " + serviceUser);
                    }
                }

                else RenviRio.DebugFlowster.WriteInfo(fullMethodName, "Already running as " + serviceUser + ". Impersonation not required.");

                // prepare connection string
                conn = "Data Source=" + serverToUse + ";Initial Catalog=" + mainDb + ";Integrated Security=true;";

                // update all 'NULL' fields and remove them
                using (System.Data.SqlClient.SqlConnection conn1 = new System.Data.SqlClient.SqlConnection(conn))
                {
                    // Same NULL-to-"" fix as the update method, run before the tenant lookup for
                    // the same reason.
                    string routineQuery = "update [dbo].[Database] set [SQLInstance]=N'' where [SQLInstance] IS NULL";

                    RenviRio.DebugFlowster.WriteInfo(fullMethodName, "executing '" + routineQuery + "' on " + mainDb + "@" + serverToUse);

                    System.Data.SqlClient.SqlCommand cmd1 = new System.Data.SqlClient.SqlCommand(routineQuery, conn1);
                    // 60 seconds, matching the update method's routine step.
                    cmd1.CommandTimeout = 60;

                    cmd1.Connection.Open();
                    int result1 = cmd1.ExecuteNonQuery();
                    cmd1.Connection.Close();

                    RenviRio.DebugFlowster.WriteInfo(fullMethodName, "QUERY EXECUTED. Query result = " + result1.ToString());

                }

                // create tenant db collection
                List<Tuple<string, string, string>> tenantDbConnections = GetAllTenantDatabaseConnections(serverToUse, mainDb, authentication,
                    user, password);

                // read the ef history entries of the first tenant db
                Dictionary<string, string> lst = new Dictionary<string, string>();
                // With no tenants, nothing is read and the loop below does nothing.
                if (tenantDbConnections.Count > 0)
                {
                    // The "first" tenant is the first tuple, whose order comes from the unordered
                    // Tenant name query. A sentinel "notRetrieved" tuple here leads to a
                    // connection that fails and ends in the outer catch.
                    var t = tenantDbConnections[0];

                    // Connects by Integrated Security as the current or impersonated identity.
                    dbUpConn = "Data Source=" + t.Item2 + ";Initial Catalog=" + t.Item3 + ";Integrated Security=true;";

                    using (System.Data.SqlClient.SqlConnection conn1 = new System.Data.SqlClient.SqlConnection(dbUpConn))
                    {
                        // A missing history table in the first tenant makes this query fail, and
                        // the outer catch stops the method.
                        string query1 = "select * from [dbo].[__EFMigrationsHistory]";

                        System.Data.SqlClient.SqlCommand cmd1 = new System.Data.SqlClient.SqlCommand(query1, conn1);
                        cmd1.CommandTimeout = 600;

                        cmd1.Connection.Open();

                        using (System.Data.SqlClient.SqlDataReader reader = cmd1.ExecuteReader())
                        {
                            if (reader.HasRows)
                            {
                                while (reader.Read())
                                {
                                    // Maps MigrationId to ProductVersion. Dictionary.Add throws on
                                    // a repeated key.
                                    lst.Add(reader["MigrationId"].ToString(), reader["ProductVersion"].ToString());
                                }
                            }

                            else RenviRio.DebugFlowster.WriteInfo(fullMethodName, "Failed to retrieve list of _EFMigrationsHistory entries");
                        }

                        // The history is fully read before any tenant is written.
                        cmd1.Connection.Close();
                    }
                }

                // for each tenant, insert ef history data
                foreach (var tenantDbConnection in tenantDbConnections)
                {
                    // prepare connection string
                    conn = "Data Source=" + tenantDbConnection.Item2 + ";Initial Catalog=" + tenantDbConnection.Item3 + ";Integrated Security=true;";
                    // Uses the same fixed source text as in the update method instead of
                    // fullMethodName.
                    RenviRio.DebugFlowster.WriteInfo("RALVIDOR.Packaging.Product>Flowster.DBOperations.UpdateAllTenantDbs", "connected to: Data Source=" + tenantDbConnection.Item2 + ";Initial Catalog=" + tenantDbConnection.Item3);

                    using (System.Data.SqlClient.SqlConnection conn1 = new System.Data.SqlClient.SqlConnection(conn))
                    {
                        // With an empty history, the loop body never runs, so no table is created
                        // in any tenant.
                        foreach (var item in lst)
                        {
                            // Creates the history table only when it is missing. The check runs
                            // again for each entry but does nothing after the first.
                            string query1 = @"IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[__EFMigrationsHistory]') AND type in (N'U'))
				                                    BEGIN
				                                    CREATE TABLE [dbo].[__EFMigrationsHistory](
					                                    [MigrationId] [nvarchar](150) NOT NULL,
					                                    [ProductVersion] [nvarchar](32) NOT NULL,
				                                     CONSTRAINT [PK___EFMigrationsHistory] PRIMARY KEY CLUSTERED 
				                                    (
					                                    [MigrationId] ASC
				                                    )WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]
				                                    ) ON [PRIMARY]
				                                    END";

                            System.Data.SqlClient.SqlCommand cmd1 = new System.Data.SqlClient.SqlCommand(query1, conn1);
                            cmd1.CommandTimeout = 600;

                            cmd1.Connection.Open();
                            // The create runs on the tenant's own connection, opened and closed
                            // around it.
                            cmd1.ExecuteNonQuery();
                            cmd1.Connection.Close();

                            // Inserts only missing MigrationIds, so existing rows keep their
                            // ProductVersion and a rerun adds nothing new. The first tenant, which
                            // is also in the loop, gets no new rows.
                            string query2 = @"if not exists (select * from [dbo].[__EFMigrationsHistory] where [MigrationId]=@migrationId)
                                                    insert [dbo].[__EFMigrationsHistory] ([MigrationId], [ProductVersion]) values (@migrationId, @productVersion)";

                            System.Data.SqlClient.SqlCommand cmd2 = new System.Data.SqlClient.SqlCommand(query2, conn1);
                            cmd2.CommandTimeout = 600;
                            // MigrationId is the dictionary key and cannot be null.
                            cmd2.Parameters.AddWithValue("@migrationId", item.Key);
                            // A null ProductVersion would be sent as "", since the column is NOT
                            // NULL.
                            cmd2.Parameters.AddWithValue("@productVersion", item.Value ?? string.Empty);

                            cmd2.Connection.Open();
                            cmd2.ExecuteNonQuery();
                            cmd2.Connection.Close();

                        }
                    }
                }

                // Reached only when every tenant succeeded; an exception above skips this stop.
                if (!serviceUserIsCurrentUser)
                {
                    try
                    {
                        // The stop result is only logged.
                        bool impersonateResult = SystemOperations.ImpersonationStop();
                        if (impersonateResult) RenviRio.DebugFlowster.WriteInfo(fullMethodName, "impersonation as " + serviceUser + " stopped.");
                        else RenviRio.DebugFlowster.WriteInfo(fullMethodName, "failed to stop impersonation as " + serviceUser);
                    }
                    catch (Exception ex)
                    {
                        RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "catch: failed to stop impersonation as" + serviceUser);
                    }
                }

                else RenviRio.DebugFlowster.WriteInfo(fullMethodName, "Already running as " + serviceUser + ". No impersionation to stop.");
            }

            catch (Exception ex)
            {
                // Failures are logged and not rethrown, so some tenants may have been synced and
                // others not.
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, " - failed to update all tenants");
            }
        } // method end

        // Methods for DB operations performed in ELVONEX
        // method to retrieve a tenant name, from a tenant database name
        public static string GetTenantNameForTenantDatabaseName_Main(string mainServer, string mainInstance, string mainAuthentication,
            string mainUser, string mainPassword, string mainDatabaseName, string tenantDatabaseName, string defaultValue)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);

            // Stays empty if the call throws, which the default check below then handles.
            string response = string.Empty;
            try
            {
                // Note the argument order: the main database name comes after the credentials.
                response = ELVONEX.DataAccess.Operations.GetTenantNameForTenantDatabaseName_Main(
                    mainServer, mainInstance, mainAuthentication,
                    mainUser, mainPassword, mainDatabaseName, tenantDatabaseName);
            }

            catch (Exception ex)
            {
                // The message text names a different method; the source is this one.
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "GetTenantDatabaseNameForTenantName_Main failed");
            }

            // Both a failure and a real empty answer are replaced with defaultValue, so the caller
            // cannot tell them apart.
            if (string.IsNullOrEmpty(response)) response = defaultValue;
            return response;
        } // method end

        // method to retrieve the database name of the first tenant
        public static string GetFirstTenantDatabaseName_Main(string mainServer, string mainInstance, string mainAuthentication,
            string mainUser, string mainPassword, string mainDatabaseName, string defaultValue)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);

            string response = string.Empty;
            try
            {
                // Same argument order as the tenant-name lookup: credentials first, database name
                // last.
                response = ELVONEX.DataAccess.Operations.GetFirstTenantDatabaseName_Main(
                    mainServer, mainInstance, mainAuthentication, 
                    mainUser, mainPassword, mainDatabaseName);
            }

            catch (Exception ex)
            {
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "GetTenantDatabaseNameForTenantName_Main failed");
            }

            // An empty or failed result becomes defaultValue.
            if (string.IsNullOrEmpty(response)) response = defaultValue;
            return response;
            
        } // method end

        // method to retrieve setting value from main database
        public static string GetAppSetting_Main(string mainServer, string mainInstance, string mainAuthentication,
            string mainUser, string mainPassword, string mainDatabaseName, string settingName, string defaultValue)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);

            string response = string.Empty;
            try
            {
                // The setting name is passed after the database name.
                response = ELVONEX.DataAccess.Operations.GetAppSetting_Main(
                     mainServer, mainInstance, mainAuthentication, mainUser, mainPassword,
                    mainDatabaseName, settingName);
            }

            catch (Exception ex)
            {
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "GetAppSetting_Main failed");
            }

            // An empty setting value is treated the same as a missing one and becomes
            // defaultValue.
            if (string.IsNullOrEmpty(response)) response = defaultValue;
            return response;

        } // method end

        // method to retrieve setting value from tenant database App_Settings
        public static string GetAppSetting_Tenant(string tntServer, string tntInstance, string tntAuthentication,
            string tntUser, string tntPassword, string tntDatabaseName, string settingName, string defaultValue)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);

            string response = string.Empty;
            try
            {
                // Same argument order as GetAppSetting_Main, applied to a tenant database.
                response = ELVONEX.DataAccess.Operations.GetAppSetting_Tenant(
                    tntServer, tntInstance, tntAuthentication, tntUser, tntPassword,
                    tntDatabaseName, settingName);
            }

            catch (Exception ex)
            {
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "GetAppSetting_Tenant failed");
            }

            // An empty or failed result becomes defaultValue.
            if (string.IsNullOrEmpty(response)) response = defaultValue;
            return response;

        } // method end

        // method to check if for an existing Flowster Instance in dbo.FlowsterInstance table
        public static bool CheckInstanceExists_Tenant(
            string tenantServer, string tenantInstance, string tenantDatabaseName,
            string tenantAuthentication, string tenantUser, string tenantPassword)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);

            bool response = false;
            try
            {
                // Here the tenant database name comes third, before the authentication value,
                // unlike the _Main getters.
                response = ELVONEX.DataAccess.Operations.CheckInstanceExists_Tenant(
                    tenantServer, tenantInstance, tenantDatabaseName, tenantAuthentication, tenantUser, tenantPassword);
            }

            catch (Exception ex)
            {
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "CheckInstanceExists_Tenant failed");
            }

            // false means either no instance or a failed call.
            return response;
        } // method end

        // method to retrieve the first available domain name
        public static string GetFirstDomain_Tenant(string tenantServer, string tenantInstance, string tenantDatabaseName,
            string tenantAuthentication, string tenantUser, string tenantPassword)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);

            string response = string.Empty;
            try
            {
                // No default is applied: a failure returns "".
                response = ELVONEX.DataAccess.Operations.GetFirstDomain_Tenant(
                    tenantServer, tenantInstance, tenantDatabaseName, tenantAuthentication, tenantUser, tenantPassword);
            }

            catch (Exception ex)
            {
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "GetFirstDomain_Tenant failed");
            }
            
            // A null from Operations is returned as null, because no check replaces it.
            return response;
        }

        // method to retrieve the first available domain ADSite
        public static string GetFirstDomainAdSite_Tenant(string tenantServer, string tenantInstance, string tenantDatabaseName,
            string tenantAuthentication, string tenantUser, string tenantPassword)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);
            string response = string.Empty;

            try
            {
                // Same pattern: "" on failure, no default.
                response = ELVONEX.DataAccess.Operations.GetFirstDomainAdSite_Tenant(tenantServer, tenantInstance, tenantDatabaseName, 
                    tenantAuthentication, tenantUser, tenantPassword);
            }

            catch (Exception ex)
            {
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "GetFirstDomainAdSite_Tenant failed");
            }
            
            return response;
        }

        // method to retrieve the first available domain ADUser
        public static string GetFirstDomainAdUser_Tenant(string tenantServer, string tenantInstance, string tenantDatabaseName,
            string tenantAuthentication, string tenantUser, string tenantPassword)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);
            string response = string.Empty;

            try
            {
                // "" on failure, no default.
                response = ELVONEX.DataAccess.Operations.GetFirstDomainAdUser_Tenant(tenantServer, tenantInstance, tenantDatabaseName, 
                    tenantAuthentication, tenantUser, tenantPassword);
            }

            catch (Exception ex)
            {
                // The message text names the AdSite method; the source names this one.
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "GetFirstDomainAdSite_Tenant failed");
            }
            
            return response;
        } // method end

        // method to retrieve superadmin display name and email
        public static (string, string) GetSuperadmin_Tenant(string tenantServer, string tenantInstance, string tenantDatabaseName,
            string tenantAuthentication, string tenantUser, string tenantPassword)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);
            (string, string) response = (string.Empty, string.Empty);

            try
            {
                // Both parts of the tuple stay "" if the call throws.
                response = ELVONEX.DataAccess.Operations.GetSuperadmin_Tenant(tenantServer, tenantInstance, tenantDatabaseName,
                    tenantAuthentication, tenantUser, tenantPassword);
            }

            catch (Exception ex)
            {
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "GetSuperadmin_Tenant failed");
            }
            
            // The tuple is returned as Operations gave it.
            return response;
        }

        // method to retrieve a port from various tables for a service
        public static string GetServicePortFromComponents_Tenant(string tenantServer, string tenantInstance,
            string tenantDatabaseName, string tenantAuthentication, string tenantUser, string tenantPassword,
            string serviceName, string localHostname, string localIp)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);

            string response = string.Empty;
            try
            {
                // serviceName, localHostname and localIp are passed through; "" is returned on
                // failure.
                response = ELVONEX.DataAccess.Operations.GetServicePortFromComponents_Tenant(tenantServer, tenantInstance,
                    tenantDatabaseName, tenantAuthentication, tenantUser, tenantPassword,
                    serviceName, localHostname, localIp);
            }

            catch (Exception ex)
            {
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "GetServicePortFromComponents_Tenant failed");
            }

            return response;

        } // method end

        // method to retrieve service_portal details
        public static NorreLor.ViewModels.WebPortalInstallerVM GetServicePortalInfo_Tenant(string tenantServer, string tenantInstance,
            string tenantDatabaseName, string tenantAuthentication, string tenantUser, string tenantPassword,
            string servicePortalType, string localHostname, string localIp)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);

            try
            {
                // Operations returns its own result type; its fields are copied into the
                // installer's view model below.
                var result = ELVONEX.DataAccess.Operations.GetServicePortalInfo_Tenant(tenantServer, tenantInstance,
                    tenantDatabaseName,  tenantAuthentication, tenantUser, tenantPassword,
                    servicePortalType, localHostname, localIp);

                // Copies five properties one by one. A property added to either type needs a line
                // here too.
                return new NorreLor.ViewModels.WebPortalInstallerVM {
                    PortalName = result.PortalName, PortalDescription = result.PortalDescription, PortalHash = result.PortalHash,
                    PortalPort = result.PortalPort, PortalNetworkShare = result.PortalNetworkShare
                };
            }

            catch (Exception ex)
            {
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "GetServicePortalDetails_Tenant failed");
                // The failure object sets four properties to "notRetrieved". PortalNetworkShare is
                // not set, so it keeps whatever value WebPortalInstallerVM starts with.
                return new NorreLor.ViewModels.WebPortalInstallerVM
                {
                    PortalName = "notRetrieved", PortalDescription = "notRetrieved", PortalHash="notRetrieved",
                    PortalPort="notRetrieved"
                };
            }
        } // method end

        // method to retrieve the first flowster instance data from the instanceFolder
        public static NorreLor.ViewModels.FlowsterInstanceVM GetFirstFlowsterInstanceInfo_Tenant(string tenantServer, string tenantInstance,
            string tenantDatabaseName, string tenantAuthentication, string tenantUser, string tenantPassword)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);

            try
            {
                // On success the four instance fields are copied; on failure all four read
                // "notRetrieved".
                var result = ELVONEX.DataAccess.Operations.GetFirstFlowsterInstanceInfo_Tenant(
                    tenantServer, tenantInstance, tenantDatabaseName, tenantAuthentication, tenantUser, tenantPassword);

                // Copies each field by name into the installer's own view model type.
                return new NorreLor.ViewModels.FlowsterInstanceVM
                {
                    InstanceName = result.InstanceName, InstanceDescription = result.InstanceDescription, InstanceFolderName = result.InstanceFolderName, 
                    InstanceFolderDescription = result.InstanceFolderDescription
                };
            }

            catch (Exception ex)
            {
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "GetFirstFlowsterInstanceInfo_Tenant failed");
                // Every field gets the same sentinel, so any one of them shows the failure.
                return new NorreLor.ViewModels.FlowsterInstanceVM
                {
                    InstanceName = "notRetrieved", InstanceDescription = "notRetrieved", InstanceFolderName = "notRetrieved",
                    InstanceFolderDescription = "notRetrieved"
                };
            }
        } // method end

        // method to retrieve the restapi user
        public static string GetRestApiUser_Tenant(string tenantServer, string tenantInstance,
            string tenantDatabaseName, string tenantAuthentication, string tenantUser, string tenantPassword)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);

            try
            {
                // The value from Operations is returned unchanged, including null or "".
                var result = ELVONEX.DataAccess.Operations.GetRestApiUser_Tenant(
                    tenantServer, tenantInstance, tenantDatabaseName, tenantAuthentication, tenantUser, tenantPassword);

                return result;
            }

            catch (Exception ex)
            {
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "GetRestApiUser_Tenant failed");
                // Failure returns the "notRetrieved" sentinel, not an empty string.
                return "notRetrieved";
            }
        } // method end

        // method to retrieve the names of configured execution groups
        public static List<string> GetExecutionGroupsList_Tenant(string tenantServer, string tenantInstance,
            string tenantDatabaseName, string tenantAuthentication, string tenantUser, string tenantPassword)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);

            // A failure returns this empty list, without the "notRetrieved" entry that
            // ExistingLegacyDB_GetExecutionGroups adds.
            List<string> response = new List<string>();
            try
            {
                // The list object from Operations replaces the empty one.
                response = ELVONEX.DataAccess.Operations.GetExecutionGroupsList_Tenant(
                    tenantServer, tenantInstance, tenantDatabaseName, tenantAuthentication, tenantUser, 
                    tenantPassword);
            }

            catch (Exception ex)
            {
                // The message text names the single-name method; the source names this one.
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "GetExecutionGroupName_Tenant failed");
            }

            return response;

        } // method end

        // method to retrieve the name of execution group from tenant dbo.Runtime_Binding table
        public static string GetExecutionGroupName_Tenant(string tenantServer, string tenantInstance,
            string tenantDatabaseName, string tenantAuthentication, string tenantUser, string tenantPassword,
            string localIp, string localHostname)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);

            string response = string.Empty;
            try
            {
                // The IP comes before the hostname here, the reverse of the other local-endpoint
                // methods; both are strings, so a swap would still compile.
                response = ELVONEX.DataAccess.Operations.GetExecutionGroupName_Tenant(
                    tenantServer, tenantInstance, tenantDatabaseName, tenantAuthentication, tenantUser, tenantPassword,
                    localIp, localHostname);
            }

            catch (Exception ex)
            {
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "GetExecutionGroupName_Tenant failed");
            }

            // "" on failure, with no default substitution.
            return response;


        } // method end

        // method to retrieve the platform guid value
        public static string GetPlatformGuid_Tenant(string tenantServer, string tenantInstance,
            string tenantDatabaseName, string tenantAuthentication, string tenantUser, string tenantPassword)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = string.Format("{0}.{1}", method.DeclaringType, method.Name);

            string response = string.Empty;
            try
            {
                // "" on failure, with no default.
                response = ELVONEX.DataAccess.Operations.GetPlatformGuid_Tenant(tenantServer, tenantInstance, 
                    tenantDatabaseName, tenantAuthentication, tenantUser, tenantPassword);
            }

            catch (Exception ex)
            {
                // The message text names GetFirstDomain_Tenant; fullMethodName as the source
                // identifies this method.
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "GetFirstDomain_Tenant failed");
            }

            return response;
        }
    } // class end
} // namespace end
