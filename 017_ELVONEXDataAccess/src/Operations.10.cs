/*
 * Reads single values from a main SQL Server database and from tenant databases: tenant names,
 * database names, app settings, whether an instance row exists, AD domain fields and a login pair.
 * Each public static method builds its own connection string from server, instance, authentication
 * mode and credentials. It assigns that string to a new main or tenant context, runs one or a few
 * LINQ queries in a try block, logs through DebugFlowster and returns. No state is kept between
 * calls and each context is disposed when its method returns. Exceptions are logged and swallowed,
 * so callers get an empty string, false or "notRetrieved" instead of an exception.
 */
using System;
using System.Linq;
using System.Reflection;
using RenviRio;

namespace ELVONEX.DataAccess
{
    public partial class Operations
    {

        /// <summary>
        /// Resolves a tenant database name to its tenant's Name in three lookups on the main
        /// database. Databases maps DbName to Id, MappingTenantDatabase maps IdDatabase to
        /// IdTenant, and Tenant maps Id to Name. Each step takes the first match, so duplicate rows
        /// do not raise errors.
        /// </summary>
        public static string GetTenantNameForTenantDatabaseName_Main(string mainServer, string mainInstance, string mainAuthentication, string mainUser, string mainPassword, string mainDatabaseName, string tenantDbName)
        {
            // Builds a log source label from reflection, the declaring type's full name plus the
            // method name, for example
            // "ELVONEX.DataAccess.Operations.GetTenantNameForTenantDatabaseName_Main"; every
            // method in this class does the same.
            var _baseMethodInfo = MethodBase.GetCurrentMethod();
            string _method = string.Format("{0}.{1}", _baseMethodInfo.DeclaringType, _baseMethodInfo.Name);
            // "1" and the later "2" are bare progress markers in the log, showing whether
            // execution reached context creation and then the query stage.
            DebugFlowster.WriteInfo(_method, "1");
            // The using block disposes the context on every exit path, including the return inside
            // it.
            using (var db = new InstallerFlowsterMainContext())
            {
                string connectionString = string.Empty;
                // The comparison is exact and case-sensitive: only "windows" selects integrated
                // security, and any other value, including "Windows" or null, falls through to SQL
                // login with user and password.
                if (mainAuthentication == "windows")
                {
                    // An empty instance or the literal "0" means no named instance, so Data Source
                    // is the bare server name.
                    if (string.IsNullOrEmpty(mainInstance) || mainInstance == "0")
                    {
                        connectionString = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=true;MultipleActiveResultSets=true", mainServer, mainDatabaseName);
                    }
                    else
                    {
                        // With a named instance, server and instance are joined by a backslash, so
                        // server "SQL01" and instance "INST" give "Data Source=SQL01\INST".
                        connectionString = string.Format("Data Source={0}\\{1};Initial Catalog={2};Integrated Security=true;MultipleActiveResultSets=true", mainServer, mainInstance, mainDatabaseName);
                    }
                }
                else
                {
                    // SQL login branch; it uses the same empty-or-"0" instance rule as the
                    // integrated-security branch above.
                    if (string.IsNullOrEmpty(mainInstance) || mainInstance == "0")
                    {
                        connectionString = string.Format("Data Source={0};Initial Catalog={1};User Id={2};Password={3};MultipleActiveResultSets=true", mainServer, mainDatabaseName, mainUser, mainPassword);
                    }
                    else
                    {
                        connectionString = string.Format("Data Source={0}\\{1};Initial Catalog={2};User Id={3};Password={4};MultipleActiveResultSets=true", mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);
                    }
                }
                // The connection string has to be assigned to the context before the first query
                // on db is issued below.
                db.connectionString = connectionString;
                // Despite the variable name, this ends up holding the tenant's Name. It stays
                // empty if a query throws and becomes null if no tenant row matches, because
                // FirstOrDefault overwrites it.
                string databaseName = string.Empty;
                DebugFlowster.WriteInfo(_method, "2");
                try
                {
                    // FirstOrDefault on an int projection gives 0 when no Databases row has this
                    // DbName, and that 0 is then used as the key for the next lookup.
                    int databaseId = db.Databases.Where(x => x.DbName == tenantDbName).Select(x => x.Id).FirstOrDefault();
                    DebugFlowster.WriteInfo(_method, string.Format("tenant database name: {0}; database Id: {1}", tenantDbName, databaseId.ToString()));
                    // With databaseId 0 or no mapping row, tenantId also becomes 0, and the next
                    // query looks for a Tenant with Id 0.
                    int tenantId = db.MappingTenantDatabase.Where(x => x.IdDatabase == databaseId).Select(x => x.IdTenant).FirstOrDefault();
                    DebugFlowster.WriteInfo(_method, string.Format("database Id: {0}; tenant Id: {1}", databaseId, tenantId));
                    // A string projection returns null when no Tenant row has this Id.
                    databaseName = db.Tenant.Where(x => x.Id == tenantId).Select(x => x.Name).FirstOrDefault();
                    DebugFlowster.WriteInfo(_method, string.Format("tenant id: {0}; tenant name: {1}", tenantId, databaseName));
                }
                catch (Exception exc)
                {
                    // The exception is only logged; the method still returns, giving the empty
                    // string that was set before the try.
                    DebugFlowster.WriteException(exc, _method, string.Format("failed to retrieve database name associated with tenantName {0} -- inner", tenantDbName));
                }

                return databaseName;
            }
        }

        /// <summary>
        /// Returns the DbName of a Databases row in the main database whose ServerName and
        /// SqlInstance match the main server and instance given. The same server and instance are
        /// also used to connect.
        /// </summary>
        public static string GetFirstTenantDatabaseName_Main(string mainServer, string mainInstance, string mainAuthentication, string mainUser, string mainPassword, string mainDatabaseName)
        {
            var _baseMethodInfo = MethodBase.GetCurrentMethod();
            string _method = string.Format("{0}.{1}", _baseMethodInfo.DeclaringType, _baseMethodInfo.Name);

            // Logs the connection inputs with the password replaced by the fixed word "hidden";
            // the user name is written as given.
            DebugFlowster.WriteInfo(_method, mainServer + ", " + mainInstance + ", " + mainAuthentication + ", " + mainUser + ", hidden, " + mainDatabaseName);
            using (var db = new InstallerFlowsterMainContext())
            {
                string connectionString = string.Empty;
                if (mainAuthentication == "windows")
                {
                    if (string.IsNullOrEmpty(mainInstance) || mainInstance == "0")
                    {
                        connectionString = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=true;MultipleActiveResultSets=true", mainServer, mainDatabaseName);
                    }
                    else
                    {
                        connectionString = string.Format("Data Source={0}\\{1};Initial Catalog={2};Integrated Security=true;MultipleActiveResultSets=true", mainServer, mainInstance, mainDatabaseName);
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(mainInstance) || mainInstance == "0")
                    {
                        connectionString = string.Format("Data Source={0};Initial Catalog={1};User Id={2};Password={3};MultipleActiveResultSets=true", mainServer, mainDatabaseName, mainUser, mainPassword);
                    }
                    else
                    {
                        connectionString = string.Format("Data Source={0}\\{1};Initial Catalog={2};User Id={3};Password={4};MultipleActiveResultSets=true", mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);
                    }
                }
                db.connectionString = connectionString;
                string databaseName = string.Empty;
                DebugFlowster.WriteInfo(_method, "2");
                try
                {
                    // Both sides are lowercased, so the match ignores case. mainInstance is
                    // compared as passed, so an instance given as "0" or empty only matches rows
                    // storing that same value. No ordering is applied, so with several matches
                    // this code does not fix which DbName is returned; with none, the result is
                    // null.
                    databaseName = db.Databases
                    .Where(x => x.ServerName.ToLower() == mainServer.ToLower() && x.SqlInstance.ToLower() == mainInstance.ToLower())
                    .Select(x => x.DbName)
                    .FirstOrDefault();
                    DebugFlowster.WriteInfo(_method, string.Format("first tenant database: {0}", databaseName));
                }
                catch (Exception exc)
                {
                    // On failure the empty string set before the try is returned.
                    DebugFlowster.WriteException(exc, _method, string.Format("failed to retrieve first database name"));
                }

                return databaseName;
            }
        }

        /// <summary>
        /// Looks up one AppSetting value by name in the main database, using the same connection
        /// rules as the methods above.
        /// </summary>
        public static string GetAppSetting_Main(string mainServer, string mainInstance, string mainAuthentication, string mainUser, string mainPassword, string mainDatabaseName, string settingName)
        {
            var _baseMethodInfo = MethodBase.GetCurrentMethod();
            string _method = string.Format("{0}.{1}", _baseMethodInfo.DeclaringType, _baseMethodInfo.Name);
            using (var db = new InstallerFlowsterMainContext())
            {
                string connectionString = string.Empty;
                if (mainAuthentication == "windows")
                {
                    if (string.IsNullOrEmpty(mainInstance) || mainInstance == "0")
                    {
                        connectionString = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=true;MultipleActiveResultSets=true", mainServer, mainDatabaseName);
                    }
                    else
                    {
                        connectionString = string.Format("Data Source={0}\\{1};Initial Catalog={2};Integrated Security=true;MultipleActiveResultSets=true", mainServer, mainInstance, mainDatabaseName);
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(mainInstance) || mainInstance == "0")
                    {
                        connectionString = string.Format("Data Source={0};Initial Catalog={1};User Id={2};Password={3};MultipleActiveResultSets=true", mainServer, mainDatabaseName, mainUser, mainPassword);
                    }
                    else
                    {
                        connectionString = string.Format("Data Source={0}\\{1};Initial Catalog={2};User Id={3};Password={4};MultipleActiveResultSets=true", mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);
                    }
                }
                db.connectionString = connectionString;
                string appSettingValue = string.Empty;
                try
                {
                    // The name match ignores case by lowercasing both sides, so "Version" and
                    // "VERSION" find the same row. A missing setting yields null, while a failed
                    // query leaves the empty string.
                    appSettingValue = db.AppSetting.Where(x => x.Name.ToLower() == settingName.ToLower()).Select(x => x.Value).FirstOrDefault();
                    // The value is written to the info log in plain text together with the setting
                    // name.
                    DebugFlowster.WriteInfo(_method, settingName + " = " + appSettingValue);
                }
                catch (Exception exc)
                {
                    // The exception is logged and the initial empty string is returned.
                    DebugFlowster.WriteException(exc, _method, string.Format("failed to retrieve value of {0} -- inner", settingName));
                }

                return appSettingValue;
            }
        }

        /// <summary>
        /// Same lookup as GetAppSetting_Main, but through the tenant context against a tenant
        /// database. The parameter order is the same: server, instance, authentication, user,
        /// password, database name.
        /// </summary>
        public static string GetAppSetting_Tenant(string tntServer, string tntInstance, string tntAuthentication, string tntUser, string tntPassword, string tntDatabaseName, string settingName)
        {
            var _baseMethodInfo = MethodBase.GetCurrentMethod();
            string _method = string.Format("{0}.{1}", _baseMethodInfo.DeclaringType, _baseMethodInfo.Name);
            using (var db = new InstallerFlowsterTenantContext())
            {
                string connectionString = string.Empty;
                if (tntAuthentication == "windows")
                {
                    if (string.IsNullOrEmpty(tntInstance) || tntInstance == "0")
                    {
                        connectionString = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=true;MultipleActiveResultSets=true", tntServer, tntDatabaseName);
                    }
                    else
                    {
                        connectionString = string.Format("Data Source={0}\\{1};Initial Catalog={2};Integrated Security=true;MultipleActiveResultSets=true", tntServer, tntInstance, tntDatabaseName);
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(tntInstance) || tntInstance == "0")
                    {
                        connectionString = string.Format("Data Source={0};Initial Catalog={1};User Id={2};Password={3};MultipleActiveResultSets=true", tntServer, tntDatabaseName, tntUser, tntPassword);
                    }
                    else
                    {
                        connectionString = string.Format("Data Source={0}\\{1};Initial Catalog={2};User Id={3};Password={4};MultipleActiveResultSets=true", tntServer, tntInstance, tntDatabaseName, tntUser, tntPassword);
                    }
                }
                db.connectionString = connectionString;
                string appSettingValue = string.Empty;
                try
                {
                    appSettingValue = db.AppSetting.Where(x => x.Name.ToLower() == settingName.ToLower()).Select(x => x.Value).FirstOrDefault();
                    DebugFlowster.WriteInfo(_method, settingName + " = " + appSettingValue);
                }
                catch (Exception exc)
                {
                    DebugFlowster.WriteException(exc, _method, string.Format("failed to retrieve value of {0} -- inner", settingName));
                }

                return appSettingValue;
            }
        }

        /// <summary>
        /// Parameter order differs from the AppSetting methods: the database name comes third and
        /// authentication fourth, which positional callers must follow. This order is shared by
        /// every tenant method below.
        /// </summary>
        public static bool CheckInstanceExists_Tenant(string tenantServer, string tenantInstance, string tenantDatabaseName, string tenantAuthentication, string tenantUser, string tenantPassword)
        {
            var _baseMethodInfo = MethodBase.GetCurrentMethod();
            string _method = string.Format("{0}.{1}", _baseMethodInfo.DeclaringType, _baseMethodInfo.Name);
            using (var db = new InstallerFlowsterTenantContext())
            {
                string connectionString = string.Empty;
                if (tenantAuthentication == "windows")
                {
                    if (string.IsNullOrEmpty(tenantInstance) || tenantInstance == "0")
                    {
                        connectionString = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=true;MultipleActiveResultSets=true", tenantServer, tenantDatabaseName);
                    }
                    else
                    {
                        connectionString = string.Format("Data Source={0}\\{1};Initial Catalog={2};Integrated Security=true;MultipleActiveResultSets=true", tenantServer, tenantInstance, tenantDatabaseName);
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(tenantInstance) || tenantInstance == "0")
                    {
                        connectionString = string.Format("Data Source={0};Initial Catalog={1};User Id={2};Password={3};MultipleActiveResultSets=true", tenantServer, tenantDatabaseName, tenantUser, tenantPassword);
                    }
                    else
                    {
                        connectionString = string.Format("Data Source={0}\\{1};Initial Catalog={2};User Id={3};Password={4};MultipleActiveResultSets=true", tenantServer, tenantInstance, tenantDatabaseName, tenantUser, tenantPassword);
                    }
                }
                db.connectionString = connectionString;

                try
                {
                    // True when the FlowsterInstance table holds at least one row. An empty table
                    // gives false.
                    return (db.FlowsterInstance.Count() > 0);
                }
                catch (Exception exc)
                {
                    DebugFlowster.WriteException(exc, _method, string.Format("failed to check if instance exists -- inner"));
                    // Any failure, such as an unreachable server or a missing table, also returns
                    // false, so callers cannot tell "no rows" from "could not query" by the result
                    // alone.
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns first domain information on AD_Domains
        /// in Flowsster DB.
        /// Returns string
        /// </summary>
        public static string GetFirstDomain_Tenant(string tenantServer, string tenantInstance, string tenantDatabaseName, string tenantAuthentication, string tenantUser, string tenantPassword)
        {
            var _baseMethodInfo = MethodBase.GetCurrentMethod();
            string _method = string.Format("{0}.{1}", _baseMethodInfo.DeclaringType, _baseMethodInfo.Name);
            using (var db = new InstallerFlowsterTenantContext())
            {
                string connectionString = string.Empty;
                if (tenantAuthentication == "windows")
                {
                    if (string.IsNullOrEmpty(tenantInstance) || tenantInstance == "0")
                    {
                        connectionString = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=true;MultipleActiveResultSets=true", tenantServer, tenantDatabaseName);
                    }
                    else
                    {
                        connectionString = string.Format("Data Source={0}\\{1};Initial Catalog={2};Integrated Security=true;MultipleActiveResultSets=true", tenantServer, tenantInstance, tenantDatabaseName);
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(tenantInstance) || tenantInstance == "0")
                    {
                        connectionString = string.Format("Data Source={0};Initial Catalog={1};User Id={2};Password={3};MultipleActiveResultSets=true", tenantServer, tenantDatabaseName, tenantUser, tenantPassword);
                    }
                    else
                    {
                        connectionString = string.Format("Data Source={0}\\{1};Initial Catalog={2};User Id={3};Password={4};MultipleActiveResultSets=true", tenantServer, tenantInstance, tenantDatabaseName, tenantUser, tenantPassword);
                    }
                }
                db.connectionString = connectionString;
                // Starts empty, but is replaced by the query result, or by "notRetrieved" on
                // failure, before it is returned.
                string retrievedValue = string.Empty;

                try
                {
                    // Takes the Ldap column of one AdDomains row with no ordering applied. An
                    // empty table yields null rather than the initial empty string.
                    retrievedValue = db.AdDomains.Select(y => y.Ldap).FirstOrDefault();
                }
                catch (Exception exc)
                {
                    DebugFlowster.WriteException(exc, _method, string.Format("failed to retrieve entry from AD_Domains -- inner"));
                    // "notRetrieved" is a sentinel callers can compare against. It is distinct
                    // from null, which means the query ran but found no row.
                    retrievedValue = "notRetrieved";

                }
                return retrievedValue;
            }
        }

        /// <summary>
        /// Returns first site name from AD_Domains
        /// in Flowster DB.
        /// Returns string
        /// </summary>
        public static string GetFirstDomainAdSite_Tenant(string tenantServer, string tenantInstance, string tenantDatabaseName, string tenantAuthentication, string tenantUser, string tenantPassword)
        {
            var _baseMethodInfo = MethodBase.GetCurrentMethod();
            string _method = string.Format("{0}.{1}", _baseMethodInfo.DeclaringType, _baseMethodInfo.Name);
            using (var db = new InstallerFlowsterTenantContext())
            {
                string connectionString = string.Empty;
                if (tenantAuthentication == "windows")
                {
                    if (string.IsNullOrEmpty(tenantInstance) || tenantInstance == "0")
                    {
                        connectionString = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=true;MultipleActiveResultSets=true", tenantServer, tenantDatabaseName);
                    }
                    else
                    {
                        connectionString = string.Format("Data Source={0}\\{1};Initial Catalog={2};Integrated Security=true;MultipleActiveResultSets=true", tenantServer, tenantInstance, tenantDatabaseName);
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(tenantInstance) || tenantInstance == "0")
                    {
                        connectionString = string.Format("Data Source={0};Initial Catalog={1};User Id={2};Password={3};MultipleActiveResultSets=true", tenantServer, tenantDatabaseName, tenantUser, tenantPassword);
                    }
                    else
                    {
                        connectionString = string.Format("Data Source={0}\\{1};Initial Catalog={2};User Id={3};Password={4};MultipleActiveResultSets=true", tenantServer, tenantInstance, tenantDatabaseName, tenantUser, tenantPassword);
                    }
                }
                db.connectionString = connectionString;
                string retrievedValue = string.Empty;

                try
                {
                    // Same pattern as GetFirstDomain_Tenant but projects SiteName: null for an
                    // empty table, "notRetrieved" on failure.
                    retrievedValue = db.AdDomains.Select(y => y.SiteName).FirstOrDefault();
                }
                catch (Exception exc)
                {
                    DebugFlowster.WriteException(exc, _method, string.Format("failed to retrieve entry from AD_Domains -- inner"));
                    retrievedValue = "notRetrieved";
                }
                return retrievedValue;
            }
        }

        /// <summary>
        /// Returns first domain and related user information on AD_Domains
        /// in Flowsster DB.
        /// Returns string
        /// </summary>
        public static string GetFirstDomainAdUser_Tenant(string tenantServer, string tenantInstance, string tenantDatabaseName, string tenantAuthentication, string tenantUser, string tenantPassword)
        {
            var _baseMethodInfo = MethodBase.GetCurrentMethod();
            string _method = string.Format("{0}.{1}", _baseMethodInfo.DeclaringType, _baseMethodInfo.Name);
            using (var db = new InstallerFlowsterTenantContext())
            {
                string connectionString = string.Empty;
                if (tenantAuthentication == "windows")
                {
                    if (string.IsNullOrEmpty(tenantInstance) || tenantInstance == "0")
                    {
                        connectionString = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=true;MultipleActiveResultSets=true", tenantServer, tenantDatabaseName);
                    }
                    else
                    {
                        connectionString = string.Format("Data Source={0}\\{1};Initial Catalog={2};Integrated Security=true;MultipleActiveResultSets=true", tenantServer, tenantInstance, tenantDatabaseName);
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(tenantInstance) || tenantInstance == "0")
                    {
                        connectionString = string.Format("Data Source={0};Initial Catalog={1};User Id={2};Password={3};MultipleActiveResultSets=true", tenantServer, tenantDatabaseName, tenantUser, tenantPassword);
                    }
                    else
                    {
                        connectionString = string.Format("Data Source={0}\\{1};Initial Catalog={2};User Id={3};Password={4};MultipleActiveResultSets=true", tenantServer, tenantInstance, tenantDatabaseName, tenantUser, tenantPassword);
                    }
                }
                db.connectionString = connectionString;
                string retrievedValue = string.Empty;

                try
                {
                    retrievedValue = db.AdDomains.Select(y => y.Name.ToUpper()).FirstOrDefault() + "\\" + db.AdDomains.Select(y => y.Username).FirstOrDefault();
                }
                catch (Exception exc)
                {
                    DebugFlowster.WriteException(exc, _method, string.Format("failed to retrieve entry from AD_Domains -- inner"));
                    retrievedValue = "notRetrieved";
                }
                return retrievedValue;
            }
        }

        /// <summary>
        /// Returns Superadmin login and password
        /// in Flowsster DB.
        /// Returns Tuple<string, string>
        /// </summary>
        public static (string adminLogin, string adminPassword) GetSuperadmin_Tenant(string tenantServer, string tenantInstance, string tenantDatabaseName, string tenantAuthentication, string tenantUser, string tenantPassword)
        {
            var _baseMethodInfo = MethodBase.GetCurrentMethod();
            string _method = string.Format("{0}.{1}", _baseMethodInfo.DeclaringType, _baseMethodInfo.Name);
            using (var db = new InstallerFlowsterTenantContext())
            {
                string connectionString = string.Empty;
                if (tenantAuthentication == "windows")
                {
                    if (string.IsNullOrEmpty(tenantInstance) || tenantInstance == "0")
                    {
                        connectionString = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=true;MultipleActiveResultSets=true", tenantServer, tenantDatabaseName);
                    }
                    else
                    {
                        connectionString = string.Format("Data Source={0}\\{1};Initial Catalog={2};Integrated Security=true;MultipleActiveResultSets=true", tenantServer, tenantInstance, tenantDatabaseName);
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(tenantInstance) || tenantInstance == "0")
                    {
                        connectionString = string.Format("Data Source={0};Initial Catalog={1};User Id={2};Password={3};MultipleActiveResultSets=true", tenantServer, tenantDatabaseName, tenantUser, tenantPassword);
                    }
                    else
                    {
                        connectionString = string.Format("Data Source={0}\\{1};Initial Catalog={2};User Id={3};Password={4};MultipleActiveResultSets=true", tenantServer, tenantInstance, tenantDatabaseName, tenantUser, tenantPassword);
                    }
                }
                // Same connection setup as the other tenant methods; the tuple below starts as two
                // empty strings and is replaced inside the try.
                db.connectionString = connectionString;
                (string adminLogin, string adminPassword) superadmin = (string.Empty, string.Empty);

                try
                {
                    // Takes the IdGroupChild of the first mapping row with IdGroup equal to 1; if
                    // there is none, the int result is 0.
                    int childMappintId = db.GroupChildMapping.Where(x => x.IdGroup == 1).Select(x => x.IdGroupChild).FirstOrDefault();
                    // Decides which pair to return from the child's Domain, compared without case
                    // to "custom". If no GroupChild has this Id, Domain is null and ToLower
                    // throws, which leads to the catch and its "notRetrieved" result.
                    if (db.GroupChild.Where(x => x.Id == childMappintId).Select(x => x.Domain).FirstOrDefault().ToLower() == "custom")
                    {
                        // For "custom" children the pair is (Identifier, DisplayName): the
                        // DisplayName column fills the adminPassword slot. Each field is read by
                        // its own query on the same Id.
                        superadmin = (db.GroupChild.Where(x => x.Id == childMappintId).Select(x => x.Identifier).FirstOrDefault(), db.GroupChild.Where(x => x.Id == childMappintId).Select(x => x.DisplayName).FirstOrDefault());
                    }
                    else
                    {
                        // For any other domain only Identifier is returned and the second element
                        // is empty.
                        superadmin = (db.GroupChild.Where(x => x.Id == childMappintId).Select(x => x.Identifier).FirstOrDefault(), string.Empty);
                    }
                }
                catch (Exception exc)
                {
                    DebugFlowster.WriteException(exc, _method, string.Format("failed to retrieve entry from GroupChild -- inner"));
                    // On failure the login slot carries the "notRetrieved" sentinel used by the
                    // AD_Domains methods, and the second slot is empty.
                    superadmin = ("notRetrieved", string.Empty);
                }
                return superadmin;
            }
        }
    }
}
