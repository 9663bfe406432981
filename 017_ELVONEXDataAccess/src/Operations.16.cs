using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Helpers.Cryptography;
using RenviRio;

namespace ELVONEX.DataAccess
{
    public partial class Operations
    {
        #region databaseinsert tenant general and WebApps

        /// <summary>
        /// Writes a tenant's general data through the installer's data calls
        /// (FlowsterDataConnectionCalls): the tenant settings (LDAP address, required active votes),
        /// the directory domain and its auth provider, the SuperAdmins group with the superadmin
        /// (a custom user when superadminType is not "ad"), and this machine's RestApi, Platform
        /// Health, Compatibility and Event service components. Those calls reach the tenant through
        /// the main database: the database named tenantDatabaseName on the main server when no
        /// tenant is registered yet, else every registered tenant; so the tenant* connection values
        /// are not read. mainPassword comes in plain (as in every Operations method) and is handed
        /// on encrypted, the form those calls read. Each failure is logged, not thrown.
        /// </summary>
        public static void DatabaseInsert_Tenant_InitialMigration_General(string tenantServer, string tenantInstance, string tenantDatabaseName,
            string tenantAuthentication, string tenantUser, string tenantPassword, string domainName, string domainShort, string ldapAddress, string adUser,
            string adUserPassEncr, string superadminType, string superAdminSAMAcc, string superadminDisplayName, string superadminUsername,
            string superadminEmail, string superadminPasswordEncr, string platformGuid, string localIp, string localAddress, string restApiPort,
            string loggingPort, string compatibilityPort, string localHostname, string domainFull, string localProtocol, string ldapSSL,
            string adSite, string mainServer, string mainInstance, string mainDatabaseName, string mainAuthentication, string mainUser, string mainPassword,
            string votesForActive, string useLdapConnection, string eventPort)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            var currentMethodInfo = $"{method.DeclaringType}.{method.Name}";

            try
            {
                (string user, string passwordEncr) = MainLogin(mainAuthentication, mainUser, mainPassword);
                bool customSuperadmin = superadminType == null || superadminType.ToLower() != "ad";

                Task.Run(async () =>
                {
                    await FlowsterDataConnectionCalls.Tenant_Data_AppSetting(mainServer, mainInstance, mainDatabaseName, user, passwordEncr, tenantDatabaseName,
                        ldapAddress, votesForActive);
                    await FlowsterDataConnectionCalls.Tenant_Data_AdDomains(mainServer, mainInstance, mainDatabaseName, user, passwordEncr, tenantDatabaseName,
                        useLdapConnection, ldapAddress, domainName, adUser, adUserPassEncr, domainShort, ldapSSL, adSite, domainFull, localHostname);
                    await FlowsterDataConnectionCalls.Tenant_Data_SuperAdmin(mainServer, mainInstance, mainDatabaseName, user, passwordEncr, tenantDatabaseName,
                        customSuperadmin ? superadminUsername : superAdminSAMAcc, superadminDisplayName, customSuperadmin ? "custom" : domainName,
                        superadminEmail, superadminPasswordEncr);
                    await FlowsterDataConnectionCalls.Tenant_Data_Components(mainServer, mainInstance, mainDatabaseName, user, passwordEncr, tenantDatabaseName,
                        platformGuid, localProtocol, localAddress, restApiPort, loggingPort, compatibilityPort, localHostname, localIp);
                    await new FlowsterDataConnection(DataAccessUtils.ComposeConnectionString(mainServer, mainInstance, mainDatabaseName, user, passwordEncr))
                        .Tenant_Data_Components(tenantDatabaseName, "Flowster Studio Event Service", platformGuid, localAddress, localProtocol, localAddress,
                            eventPort, localHostname, localIp, "event");
                }).Wait();
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex.InnerException ?? ex, currentMethodInfo, string.Format("failed to insert general dbEntries to {0}", tenantDatabaseName));
            }
        }

        /// <summary>
        /// Records WebApps in the tenant, as the web portal is recorded: its service portal (not
        /// shown in the portal list), its features, the Google and Azure callback settings, and its
        /// component. Like DatabaseInsert_Tenant_InitialMigration_General it goes through the
        /// installer's data calls, so the tenant* connection values are not read. Failures are
        /// logged, not thrown.
        /// </summary>
        public static void DatabaseInsert_Tenant_InitialMigration_WebApps(string tenantServer, string tenantInstance, string tenantDatabaseName,
            string tenantAuthentication, string tenantUser, string tenantPassword, string portalName, string portalDescription, string portalHash,
            string localAddress, string portalPort, string platformGuid, string localIp, string localHostname, string domainFull,
            string localProtocol, string authentication,
            string mainServer, string mainInstance, string mainDatabaseName, string mainAuthentication, string mainUser, string mainPassword,
            string webAppsAddressForCallback)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            var currentMethodInfo = $"{method.DeclaringType}.{method.Name}";

            try
            {
                (string user, string passwordEncr) = MainLogin(mainAuthentication, mainUser, mainPassword);

                Task.Run(async () =>
                {
                    int servicePortalId = await FlowsterDataConnectionCalls.Tenant_Data_ServicePortal(mainServer, mainInstance, mainDatabaseName, user, passwordEncr,
                        tenantDatabaseName, localAddress, portalName, portalDescription, portalHash, portalPort, false, "webapps", localProtocol, localHostname, localIp);
                    await FlowsterDataConnectionCalls.Tenant_Data_ServicePortalFeature(mainServer, mainInstance, mainDatabaseName, user, passwordEncr,
                        tenantDatabaseName, servicePortalId, true, true, false, true);
                    await FlowsterDataConnectionCalls.Temamt_Data_ServicePortalSetting(mainServer, mainInstance, mainDatabaseName, user, passwordEncr,
                        tenantDatabaseName, servicePortalId, "GoogleCallback", $"http://127.0.0.1:{portalPort}/home/google/", "The Google callback URL");
                    await FlowsterDataConnectionCalls.Temamt_Data_ServicePortalSetting(mainServer, mainInstance, mainDatabaseName, user, passwordEncr,
                        tenantDatabaseName, servicePortalId, "AzureCallback", $"{webAppsAddressForCallback.Trim().TrimEnd('/')}/home/azure/", "The Azure callback URL");
                    await new FlowsterDataConnection(DataAccessUtils.ComposeConnectionString(mainServer, mainInstance, mainDatabaseName, user, passwordEncr))
                        .Tenant_Data_Components(tenantDatabaseName, "Flowster Studio WebApps Service", platformGuid, localHostname, localProtocol, localAddress,
                            portalPort, localHostname, localIp, "webapps");
                }).Wait();
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex.InnerException ?? ex, currentMethodInfo, string.Format("failed to insert WebApps dbEntries to {0}", tenantDatabaseName));
            }
        }

        /// <summary>
        /// The main login as the installer's data calls take it: no user for Windows
        /// authentication, else the user and the password encrypted with the installer's key.
        /// </summary>
        private static (string user, string passwordEncr) MainLogin(string mainAuthentication, string mainUser, string mainPassword)
        {
            if (mainAuthentication == "windows")
                return (string.Empty, string.Empty);
            return (mainUser, Encrypt.WithAES(mainPassword, ProtStrings.GetString(ProtStrings.lsb)));
        }

        #endregion

        #region update Event authentication with Studio data

        /// <summary>
        /// Ensures the event authentication types exist in every registered tenant database, in the
        /// order whose ids the REST API's webhooks test: 1 None, 2 Basic (user name and password),
        /// 3 Bearer (token). With no registered tenants it does nothing; as in
        /// UpdateEventListenerType, only the main* parameters are read.
        /// </summary>
        public static void UpdateEventAuthentication(string mainServer, string mainInstance, string mainDatabaseName, string mainAuthentication, string mainUser, string mainPassword,
                                                string tenantServer, string tenantInstance, string tenantDatabaseName, string tenantAuthentication, string tenantUser, string tenantPassword,
                                                string localHostname, string localIp, string platformGuid, string localProtocol, string localAddress, string eventPort)
        {
            MethodBase mb = MethodBase.GetCurrentMethod();
            var gspName = string.Format("{0}.{1}", mb.DeclaringType, mb.Name);
            (string user, string passwordEncr) = MainLogin(mainAuthentication, mainUser, mainPassword);

            using (var mainContext = new InstallerFlowsterMainContext())
            {
                mainContext.connectionString = DataAccessUtils.ComposeConnectionString(mainServer, mainInstance, mainDatabaseName, user, passwordEncr);

                foreach (var tenantDbEntry in mainContext.Databases.ToList())
                {
                    using (var tenantContext = new InstallerFlowsterTenantContext())
                    {
                        try
                        {
                            tenantContext.connectionString = DataAccessUtils.ComposeConnectionString(tenantDbEntry.ServerName, tenantDbEntry.SqlInstance,
                                tenantDbEntry.DbName, tenantDbEntry.SQLAuthUser, tenantDbEntry.SqlAuthPassword);

                            List<EventAuthentication> ralvidorEventAuthentications = new List<EventAuthentication>
                            {
                                new EventAuthentication { Name = "None", Code = "none" },
                                new EventAuthentication { Name = "Basic", Code = "basic" },
                                new EventAuthentication { Name = "Bearer", Code = "bearer" }
                            };

                            foreach (EventAuthentication authentication in ralvidorEventAuthentications)
                            {
                                // A type counts as present when its Code matches ignoring case.
                                if (!tenantContext.EventAuthentication.AsEnumerable().Any(x => string.Equals(x.Code, authentication.Code, StringComparison.OrdinalIgnoreCase)))
                                {
                                    tenantContext.EventAuthentication.Add(authentication);
                                    tenantContext.SaveChanges();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            DebugFlowster.WriteException(ex, gspName, string.Format("failed to insert dbo.EventAuthentication dbEntries to {0}", tenantDbEntry.DbName));
                        }
                    }
                }
            }
        }

        #endregion
    }
}
