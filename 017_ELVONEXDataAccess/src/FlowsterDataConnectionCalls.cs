/*
 * Static wrappers that let setup and maintenance code seed, read and repair the main and tenant
 * databases through FlowsterDataConnection. Every method follows the same shape: it combines the
 * same five connection arguments into a connection string, builds a new FlowsterDataConnection on
 * it, and awaits one or more of its methods inside a try block. Any exception is caught and
 * written to a per-method Logger, so no failure ever reaches the caller. Methods that return a
 * value instead hand back the default they set before the try: -1, an empty string or list, a new
 * view model, or the caller's default port. Methods that chain several calls create a fresh
 * connection for each one, and ids from earlier calls feed later ones, so the order of steps is
 * fixed and a failure skips every step after it. No state is shared between methods, so each call
 * stands alone.
 */
using ELVONEX.DataAccess;
using ELVONEX.DataAccess.ViewModels;
using ELVONEX.Logging;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;

namespace ELVONEX.DataAccess
{
    /// <summary>
    /// Methods for calling the Flowster DbConnection functions.
    /// </summary>
    public static class FlowsterDataConnectionCalls
    {

        #region "Main DB"

        /// <summary>
        /// Runs schema migrations for the named tenant database over a connection to the main
        /// database. A failure is logged and the returned task still completes normally, so a
        /// caller cannot tell from the task whether the migrations ran.
        /// </summary>
        public static async Task ExecuteMigrations(string mainServer, string mainInstance, string mainDatabaseName, string mainUser, string mainPassword, string tenantDatabaseName)
        {
            // Each method builds its own Logger rather than sharing one. Its name is the reflected
            // current method's declaring type and name joined with a dot, and the same three lines
            // open every method in this class.
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = $"{method.DeclaringType}.{method.Name}";
            Logger logger = new Logger(fullMethodName);

            // Tenant-oriented methods further down also connect through these main-database
            // arguments. Which tenant is affected is left to the FlowsterDataConnection call,
            // which in many cases receives a tenant database name or id.
            string connectionString = DataAccessUtils.ComposeConnectionString(mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);
            // One instance is enough here because only one call is made on it. Methods that chain
            // calls create a new instance per call instead.
            FlowsterDataConnection fsDbConnection = new FlowsterDataConnection(connectionString);

            try
            {
                // The tenant database name is the only input to the migration step, while the
                // connection itself targets mainDatabaseName.
                await fsDbConnection.SchemaMigrations(tenantDatabaseName);
            }
            catch (Exception exception)
            {
                // Only this method and Main_Data_AppSettings log a non-empty message. All the
                // others pass an empty string and rely on the logger name and the exception for
                // context.
                logger.Log("Migrations execution failed", exception);
            }
        }

        /// <summary>
        /// Writes the install-time application settings (license body, install date, centralized
        /// repository path and install path) into the main database. All four strings are passed
        /// through unchanged, and installDate is not parsed or validated here.
        /// </summary>
        public static async Task Main_Data_AppSettings(string mainServer, string mainInstance, string mainDatabaseName, string mainUser, string mainPassword, string licenseBody, string installDate, string centralizedRepoPath, string installPath)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = $"{method.DeclaringType}.{method.Name}";
            Logger logger = new Logger(fullMethodName);

            string connectionString = DataAccessUtils.ComposeConnectionString(mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);

            FlowsterDataConnection fsDbConnection = new FlowsterDataConnection(connectionString);
            try
            {
                await fsDbConnection.Main_Data_AppSettings(licenseBody, installDate, centralizedRepoPath, installPath);
            }
            catch (Exception exception)
            {
                logger.Log("Main database insert failed", exception);
            }
        }

        /// <summary>
        /// Creates the tenant entry and returns the id that FlowsterDataConnection reports for it.
        /// </summary>
        public static async Task<int> Main_Data_Tenant(string mainServer, string mainInstance, string mainDatabaseName, string mainUser, string mainPassword, string tenantName)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = $"{method.DeclaringType}.{method.Name}";
            Logger logger = new Logger(fullMethodName);

            string connectionString = DataAccessUtils.ComposeConnectionString(mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);
            // -1 is the failure sentinel and stays in place when the awaited call throws. A caller
            // that feeds the result into Main_Data_Database, Main_Data_User or
            // Main_Data_ExecutionAgent needs to check for it, because none of those methods do.
            int tenantId = -1;
            FlowsterDataConnection fsDbConnection = new FlowsterDataConnection(connectionString);
            try
            {
                tenantId = await fsDbConnection.Main_Data_Tenant(tenantName);
            }
            catch (Exception exception)
            {
                // The exception is logged and swallowed, and control falls through to return
                // whichever tenantId is current, which is -1 on this path.
                logger.Log("", exception);
            }

            return tenantId;
        }

        /// <summary>
        /// Records the tenant database name against a tenant id. tenantId is passed through
        /// unchecked, so a -1 from a failed Main_Data_Tenant would reach the insert as-is.
        /// </summary>
        public static async Task Main_Data_Database(string mainServer, string mainInstance, string mainDatabaseName, string mainUser, string mainPassword, string tenantDatabaseName, int tenantId)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = $"{method.DeclaringType}.{method.Name}";
            Logger logger = new Logger(fullMethodName);

            string connectionString = DataAccessUtils.ComposeConnectionString(mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);

            FlowsterDataConnection fsDbConnection = new FlowsterDataConnection(connectionString);
            try
            {
                await fsDbConnection.Main_Data_Database(tenantDatabaseName, tenantId);
            }
            catch (Exception exception)
            {
                logger.Log("", exception);
            }
        }

        /// <summary>
        /// Adds a user row to the main database for the given tenant. The account name, domain and
        /// userType string are handed over unchanged, and userType is not converted or validated
        /// here.
        /// </summary>
        public static async Task Main_Data_User(string mainServer, string mainInstance, string mainDatabaseName, string mainUser, string mainPassword, string userSAMAcc, string userDomain, string userType, int tenantId)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = $"{method.DeclaringType}.{method.Name}";
            Logger logger = new Logger(fullMethodName);

            string connectionString = DataAccessUtils.ComposeConnectionString(mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);
            FlowsterDataConnection fsDbConnection = new FlowsterDataConnection(connectionString);
            try
            {
                await fsDbConnection.Main_Data_User(userSAMAcc, userDomain, userType, tenantId);
            }
            catch (Exception exception)
            {
                logger.Log("", exception);
            }
        }

        /// <summary>
        /// Registers an execution agent in the main database with its endpoint and the local host
        /// name and IP, tied to tenantId. The tenant-side runtime group and binding are written
        /// separately by Tenant_Data_ExecutionAgent.
        /// </summary>
        public static async Task Main_Data_ExecutionAgent(string mainServer, string mainInstance, string mainDatabaseName, string mainUser, string mainPassword, string executionAgentName, string executionAgentEndpoint, string localHostname, string localIp, int tenantId)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = $"{method.DeclaringType}.{method.Name}";
            Logger logger = new Logger(fullMethodName);

            string connectionString = DataAccessUtils.ComposeConnectionString(mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);
            FlowsterDataConnection fsDbConnection = new FlowsterDataConnection(connectionString);
            try
            {
                await fsDbConnection.Main_Data_ExecutionAgent(executionAgentName, executionAgentEndpoint, localHostname, localIp, tenantId);
            }
            catch (Exception exception)
            {
                logger.Log("", exception);
            }
        }

        #endregion

        #region "Tenant DB"

        /// <summary>
        /// Writes the tenant's application settings into the named tenant database. votesForActive
        /// arrives as a string and is not converted or validated here.
        /// </summary>
        public static async Task Tenant_Data_AppSetting(string mainServer, string mainInstance, string mainDatabaseName, string mainUser, string mainPassword, string tenantDatabaseName, string ldapAddress, string votesForActive)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = $"{method.DeclaringType}.{method.Name}";
            Logger logger = new Logger(fullMethodName);

            string connectionString = DataAccessUtils.ComposeConnectionString(mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);

            FlowsterDataConnection fsDbConnection = new FlowsterDataConnection(connectionString);

            try
            {
                await fsDbConnection.Tenant_Data_AppSettings(tenantDatabaseName, ldapAddress, votesForActive);
            }
            catch (Exception exception)
            {
                logger.Log("", exception);
            }
        }

        /// <summary>
        /// Seeds the tenant's lookup tables in six sequential steps. Only the last step takes an
        /// argument beyond the tenant database name.
        /// </summary>
        public static async Task Tenant_Data_Generics(string mainServer, string mainInstance, string mainDatabaseName, string mainUser, string mainPassword, string tenantDatabaseName, string defaultLanguage)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = $"{method.DeclaringType}.{method.Name}";
            Logger logger = new Logger(fullMethodName);

            string connectionString = DataAccessUtils.ComposeConnectionString(mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);

            // One FlowsterDataConnection per call: each call disposes the main context it holds.

            try
            {
                // The steps run strictly one after another, and the first exception jumps to the
                // catch. For example, a failure in the group child type step leaves permission
                // defaults, runtime types and languages unseeded, and this method does nothing to
                // undo the first two steps.
                await new FlowsterDataConnection(connectionString).Tenant_Data_CustomControlType(tenantDatabaseName);
                await new FlowsterDataConnection(connectionString).Tenant_Data_DataSourceType(tenantDatabaseName);
                await new FlowsterDataConnection(connectionString).Tenant_Data_GroupChildType(tenantDatabaseName);
                await new FlowsterDataConnection(connectionString).Tenant_Data_PermissionDefault(tenantDatabaseName);
                await new FlowsterDataConnection(connectionString).Tenant_Data_RuntimeType(tenantDatabaseName);
                // defaultLanguage is read only by this last step, so an earlier failure means the
                // language is never written.
                await new FlowsterDataConnection(connectionString).Tenant_Data_Language(tenantDatabaseName, defaultLanguage);
            }
            catch (Exception exception)
            {
                logger.Log("", exception);
            }
        }

        /// <summary>
        /// Stores the Active Directory domain configuration and then the authentication providers.
        /// Flags such as useLdapConnection and ldapSSL are strings rather than booleans and are
        /// passed on as received. adPassEncr is forwarded as given, with no encryption or
        /// decryption in this method.
        /// </summary>
        public static async Task Tenant_Data_AdDomains(string mainServer, string mainInstance, string mainDatabaseName, string mainUser, string mainPassword, string tenantDatabaseName, string useLdapConnection, string ldapAddress, string domainName, string adUser, string adPassEncr, string domainShort, string ldapSSL, string adSite, string domainFull, string localHostname)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = $"{method.DeclaringType}.{method.Name}";
            Logger logger = new Logger(fullMethodName);

            string connectionString = DataAccessUtils.ComposeConnectionString(mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);

            // One FlowsterDataConnection per call: each call disposes the main context it holds.

            try
            {
                // All eleven domain values are forwarded in the order received, including
                // localHostname last.
                await new FlowsterDataConnection(connectionString).Tenant_Data_AdDomains(tenantDatabaseName, useLdapConnection, ldapAddress, domainName, adUser, adPassEncr, domainShort, ldapSSL, adSite, domainFull, localHostname);
                // Runs only if the domain insert above succeeded, and takes no tenant database
                // name.
                await new FlowsterDataConnection(connectionString).Tenant_Data_AuthProviders();
            }
            catch (Exception exception)
            {
                logger.Log("", exception);
            }
        }

        /// <summary>
        /// Creates or obtains the SuperAdmins admin group and places one user in it. When the
        /// domain is the literal "custom", a local custom user is created first and linked by its
        /// id.
        /// </summary>
        public static async Task Tenant_Data_SuperAdmin(string mainServer, string mainInstance, string mainDatabaseName, string mainUser, string mainPassword, string tenantDatabaseName, string userIdentifier, string userDisplayName, string domainName, string userEmail = null, string userPasswordEncr = null)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = $"{method.DeclaringType}.{method.Name}";
            Logger logger = new Logger(fullMethodName);

            string connectionString = DataAccessUtils.ComposeConnectionString(mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);

            // One FlowsterDataConnection per call: each call disposes the main context it holds.
            try
            {
                // Stays null for directory users, so the group child is created without a custom
                // user id.
                int? customUserId = null;
                // Runs before the domain check, so the group is written even if domainName is null
                // and the Trim call below throws into the catch.
                int groupId = await new FlowsterDataConnection(connectionString).Tenant_Data_Group(tenantDatabaseName, "SuperAdmins", 0, "Administrators", "AdminGroup");
                // The comparison trims and ignores case with invariant rules, so " Custom " and
                // "CUSTOM" both take the custom-user path while "customdomain" does not.
                if (domainName.Trim().Equals("custom", StringComparison.InvariantCultureIgnoreCase))
                {
                    // userEmail and userPasswordEncr default to null and are read only on this
                    // path.
                    customUserId = await new FlowsterDataConnection(connectionString).Tenant_Data_CustomUser(tenantDatabaseName, userIdentifier, userDisplayName, userEmail, userPasswordEncr);
                }
                // Needs groupId from the first call and, on the custom path, customUserId from the
                // second. That dependency fixes the order of the three calls.
                await new FlowsterDataConnection(connectionString).Tenant_Data_GroupChild(tenantDatabaseName, userIdentifier, userDisplayName, domainName, groupId, customUserId);
            }
            catch (Exception exception)
            {
                logger.Log("", exception);
            }
        }

        /// <summary>
        /// Registers three service components for this machine under one platform GUID: the REST
        /// API, health and compatibility services. Each gets its own port and type tag.
        /// </summary>
        public static async Task Tenant_Data_Components(string mainServer, string mainInstance, string mainDatabaseName, string mainUser, string mainPassword, string tenantDatabaseName, string platformGuid, string localProtocol, string localAddress, string restApiPort, string loggingPort, string compatibilityPort,
            string localHostname, string localIp)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = $"{method.DeclaringType}.{method.Name}";
            Logger logger = new Logger(fullMethodName);

            string connectionString = DataAccessUtils.ComposeConnectionString(mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);

            // One FlowsterDataConnection per call: each call disposes the main context it holds.
            try
            {
                // localAddress fills two argument positions in each call. The three calls differ
                // only in display name, port and the final type tag: "restapi", "health" and
                // "compatibility".
                await new FlowsterDataConnection(connectionString).Tenant_Data_Components(tenantDatabaseName, "Flowster Studio RestApi Service", platformGuid, localAddress, localProtocol, localAddress, restApiPort, localHostname, localIp, "restapi");
                // The health component receives loggingPort as its port.
                await new FlowsterDataConnection(connectionString).Tenant_Data_Components(tenantDatabaseName, "Flowster Studio Platform Health Service", platformGuid, localAddress, localProtocol, localAddress, loggingPort, localHostname, localIp, "health");
                // Runs only if both earlier registrations succeeded, because any exception ends
                // the try block.
                await new FlowsterDataConnection(connectionString).Tenant_Data_Components(tenantDatabaseName, "Flowster Studio Compatibility Service", platformGuid, localAddress, localProtocol, localAddress, compatibilityPort, localHostname, localIp, "compatibility");
            }
            catch (Exception exception)
            {
                logger.Log("", exception);
            }
        }

        /// <summary>
        /// Sets up the REST API client end to end. It creates a hidden service portal, then its
        /// features and documentation setting, then admin and user security groups. Next it creates
        /// a group child for the REST API account, maps it into both groups, and finally adds the
        /// portal user with its token.
        /// </summary>
        public static async Task Tenant_Data_RestApiClient(string mainServer, string mainInstance, string mainDatabaseName, string mainUser, string mainPassword, string tenantDatabaseName, string localAddress, string restApiClientName, string restApiClientDescription,
            string restApiClientHash, string restApiPort, string localProtocol, string localHostname, string localIp, string restApiUser, string restApiUserDisplayName, string domainName, string restApiToken)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = $"{method.DeclaringType}.{method.Name}";
            Logger logger = new Logger(fullMethodName);

            string connectionString = DataAccessUtils.ComposeConnectionString(mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);

            // One FlowsterDataConnection per call: each call disposes the main context it holds.
            try
            {
                // The portal is created with visibility false and type "restapi". Its id drives
                // the three portal calls that follow, so this call must come first.
                int servicePortalId = await new FlowsterDataConnection(connectionString).Tenant_Data_ServicePortal(tenantDatabaseName, localAddress, restApiClientName, restApiClientDescription, restApiClientHash, restApiPort, false, "restapi", localProtocol, localHostname, localIp);
                // Going by the order the public Tenant_Data_ServicePortalFeature wrapper below
                // forwards its flags (setting, security, agent, configuration, session options),
                // this enables setting, security and configuration and leaves agent and session
                // options off.
                await new FlowsterDataConnection(connectionString).Tenant_Data_ServicePortalFeature(tenantDatabaseName, servicePortalId, true, true, false, true, false);
                await new FlowsterDataConnection(connectionString).Tenant_Data_ServicePortalSetting(tenantDatabaseName, servicePortalId, "RestApiDocumentation", $"{localProtocol}://{localAddress}:{restApiPort}/swagger", "RestApi Documentation URL");

                // Both groups share a description and differ only in name and in the last
                // argument, AdminGroup versus UserGroup. The 0 sits in the same position as in the
                // SuperAdmins group call.
                int adminGroupId = await new FlowsterDataConnection(connectionString).Tenant_Data_Group(tenantDatabaseName, "FSRestApiSecGroupAdmin", 0, "Flowster studio RestApi security group", "AdminGroup");
                int userGroupId = await new FlowsterDataConnection(connectionString).Tenant_Data_Group(tenantDatabaseName, "FSRestApiSecGroupUser", 0, "Flowster studio RestApi security group", "UserGroup");
                // The literal 1 sits where Tenant_Data_SuperAdmin passes its new group id, and no
                // custom user id is given. The returned child id is needed by both mapping calls
                // below.
                int groupChildId = await new FlowsterDataConnection(connectionString).Tenant_Data_GroupChild(tenantDatabaseName, restApiUser, restApiUserDisplayName, domainName, 1);
                // Mapping the one group child into both groups needs both group ids and the child
                // id above, hence the fixed order.
                await new FlowsterDataConnection(connectionString).Tenant_Data_GroupChildMapping(tenantDatabaseName, adminGroupId, groupChildId);
                await new FlowsterDataConnection(connectionString).Tenant_Data_GroupChildMapping(tenantDatabaseName, userGroupId, groupChildId);
                // Runs last, so the token is stored only when every earlier step succeeded. A
                // failure part-way leaves whatever the earlier steps wrote.
                await new FlowsterDataConnection(connectionString).Tenant_Data_ServicePortalUser(tenantDatabaseName, servicePortalId, restApiUser, domainName, restApiToken);
            }
            catch (Exception exception)
            {
                logger.Log("", exception);
            }

        }

        /// <summary>
        /// Creates a single service portal with caller-chosen visibility and type, and returns its
        /// id or -1 if the call throws. Tenant_Data_RestApiClient calls the same
        /// FlowsterDataConnection method directly with fixed values.
        /// </summary>
        public static async Task<int> Tenant_Data_ServicePortal(string mainServer, string mainInstance, string mainDatabaseName, string mainUser, string mainPassword, string tenantDatabaseName, string localAddress, string servicePortalName, string servicePortalDescription, string servicePortalHash,
            string servicePortalPort, bool servicePortalShown, string servicePortalType, string localProtocol, string localHostname, string localIp)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = $"{method.DeclaringType}.{method.Name}";
            Logger logger = new Logger(fullMethodName);

            string connectionString = DataAccessUtils.ComposeConnectionString(mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);
            // -1 marks failure, as in Main_Data_Tenant, and is returned unchanged whenever the
            // awaited call throws.
            int servicePortalId = -1;
            FlowsterDataConnection fsDbConnection = new FlowsterDataConnection(connectionString);

            try
            {
                servicePortalId = await fsDbConnection.Tenant_Data_ServicePortal(tenantDatabaseName, localAddress, servicePortalName, servicePortalDescription, servicePortalHash, servicePortalPort, servicePortalShown, servicePortalType, localProtocol, localHostname, localIp);
            }
            catch (Exception exception)
            {
                logger.Log("", exception);
            }

            return servicePortalId;
        }

        /// <summary>
        /// Creates a runtime group, maps it to a security group, and binds this machine's endpoint
        /// to it. It returns the binding's id.
        /// </summary>
        public static async Task<int> Tenant_Data_ExecutionAgent(string mainServer, string mainInstance, string mainDatabaseName, string mainUser, string mainPassword, string tenantDatabaseName, string executionGroupName, string executionAgentEndpoint, string localHostname, string localIp)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = $"{method.DeclaringType}.{method.Name}";
            Logger logger = new Logger(fullMethodName);

            // Both ids start at -1, but only executionAgentId is returned. A failure anywhere in
            // the chain, even after the group was created, therefore yields -1.
            int executionGroupId = -1;
            int executionAgentId = -1;
            string connectionString = DataAccessUtils.ComposeConnectionString(mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);

            // One FlowsterDataConnection per call: each call disposes the main context it holds.
            try
            {
                executionGroupId = await new FlowsterDataConnection(connectionString).Tenant_Data_RuntimeGroup(tenantDatabaseName, executionGroupName);
                // The literal 1 is passed as the security group id for the mapping.
                // executionGroupId from the line above must already be known, which is why the
                // group is created first.
                await new FlowsterDataConnection(connectionString).Tenant_Data_RuntimeGroupSecurityGroupMapping(tenantDatabaseName, executionGroupId, 1);
                // The binding ties the endpoint, host name and IP to the group created two lines
                // up.
                executionAgentId = await new FlowsterDataConnection(connectionString).Tenant_Data_RuntimeBinding(tenantDatabaseName, executionAgentEndpoint, executionGroupId, localHostname, localIp);
            }
            catch (Exception exception)
            {
                logger.Log("", exception);
            }

            return executionAgentId;
        }

        /// <summary>
        /// Sets the feature flags of an existing portal identified by servicePortalId.
        /// servicePortalSessionOptions defaults to false when omitted, and the flags are forwarded
        /// in the order declared.
        /// </summary>
        public static async Task Tenant_Data_ServicePortalFeature(string mainServer, string mainInstance, string mainDatabaseName, string mainUser, string mainPassword, string tenantDatabaseName, int servicePortalId, bool servicePortalSetting, bool servicePortalSecurity,
            bool servicePortalAgent, bool servicePortalConfiguration, bool servicePortalSessionOptions = false)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = $"{method.DeclaringType}.{method.Name}";
            Logger logger = new Logger(fullMethodName);

            string connectionString = DataAccessUtils.ComposeConnectionString(mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);

            FlowsterDataConnection fsDbConnection = new FlowsterDataConnection(connectionString);
            try
            {
                await fsDbConnection.Tenant_Data_ServicePortalFeature(tenantDatabaseName, servicePortalId, servicePortalSetting, servicePortalSecurity, servicePortalAgent, servicePortalConfiguration, servicePortalSessionOptions);
            }
            catch (Exception exception)
            {
                logger.Log("", exception);
            }
        }

        /// <summary>
        /// Adds one named setting, with its value and description, to the portal identified by
        /// servicePortalId. All strings are passed through unchanged.
        /// </summary>
        public static async Task Temamt_Data_ServicePortalSetting(string mainServer, string mainInstance, string mainDatabaseName, string mainUser, string mainPassword, string tenantDatabaseName, int servicePortalId, string settingName,
            string settingValue, string settingDescription)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = $"{method.DeclaringType}.{method.Name}";
            Logger logger = new Logger(fullMethodName);

            string connectionString = DataAccessUtils.ComposeConnectionString(mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);

            FlowsterDataConnection fsDbConnection = new FlowsterDataConnection(connectionString);
            try
            {
                await fsDbConnection.Tenant_Data_ServicePortalSetting(tenantDatabaseName, servicePortalId, settingName, settingValue, settingDescription);
            }
            catch (Exception exception)
            {
                logger.Log("", exception);
            }
        }

        /// <summary>
        /// Removes a component matched by host name, IP and component type. Only those three values
        /// reach the removal call.
        /// </summary>
        public static async Task Tenant_DataRemove_Component(string mainServer, string mainInstance, string mainDatabaseName, string mainUser, string mainPassword, string localHostname, string localIp, string componentType)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = $"{method.DeclaringType}.{method.Name}";
            Logger logger = new Logger(fullMethodName);

            string connectionString = DataAccessUtils.ComposeConnectionString(mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);

            FlowsterDataConnection fsDbConnection = new FlowsterDataConnection(connectionString);
            try
            {
                await fsDbConnection.Tenant_DataRemove_Component(localHostname, localIp, componentType);
            }
            catch (Exception exception)
            {
                logger.Log("", exception);
            }
        }

        /// <summary>
        /// This overload takes a single string after the connection arguments and performs a
        /// removal. It forwards only the host name to Main_Tenant_DataRemove_ExecutionAgent, unlike
        /// the overload above that creates a runtime group and binding.
        /// </summary>
        public static async Task Tenant_Data_ExecutionAgent(string mainServer, string mainInstance, string mainDatabaseName, string mainUser, string mainPassword, string localhostname)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = $"{method.DeclaringType}.{method.Name}";
            Logger logger = new Logger(fullMethodName);

            string connectionString = DataAccessUtils.ComposeConnectionString(mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);

            FlowsterDataConnection fsDbConnection = new FlowsterDataConnection(connectionString);
            try
            {
                await fsDbConnection.Main_Tenant_DataRemove_ExecutionAgent(localhostname);
            }
            catch (Exception exception)
            {
                logger.Log("", exception);
            }
        }

        /// <summary>
        /// This overload takes only host name and IP after the tenant database name and removes
        /// rather than creates. It hands those two values to Tenant_DataRemove_ServicePortal, while
        /// the int-returning overload with the longer parameter list creates a portal.
        /// </summary>
        public static async Task Tenant_Data_ServicePortal(string mainServer, string mainInstance, string mainDatabaseName, string mainUser, string mainPassword, string tenantDatabaseName, string localHostname, string localIp)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = $"{method.DeclaringType}.{method.Name}";
            Logger logger = new Logger(fullMethodName);

            string connectionString = DataAccessUtils.ComposeConnectionString(mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);
            FlowsterDataConnection fsDbConnection = new FlowsterDataConnection(connectionString);

            try
            {
                await fsDbConnection.Tenant_DataRemove_ServicePortal(localHostname, localIp);
            }
            catch (Exception exception)
            {
                logger.Log("", exception);
            }
        }

        /// <summary>
        /// Returns the list FlowsterDataConnection produces for this host name, or an empty list if
        /// the call throws. An empty result therefore does not distinguish "no components" from a
        /// failure.
        /// </summary>
        public static async Task<List<string>> Tenant_DataCheck_AdditionalComponents(string mainServer, string mainInstance, string mainDatabaseName, string mainUser, string mainPassword, string localHostname)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = $"{method.DeclaringType}.{method.Name}";
            Logger logger = new Logger(fullMethodName);

            string connectionString = DataAccessUtils.ComposeConnectionString(mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);
            FlowsterDataConnection fsDbConnection = new FlowsterDataConnection(connectionString);

            List<string> output = new List<string>();

            try
            {
                output = await fsDbConnection.Tenant_DataCheck_AdditionalComponents(localHostname);
            }
            catch (Exception exception)
            {
                logger.Log("", exception);
            }

            return output;
        } 

        #endregion


        #region Repeated code

        /// <summary>
        /// Looks up the tenant name for a tenant database name. An empty string comes back whenever
        /// the lookup throws, which a caller cannot tell apart from an empty name.
        /// </summary>
        public static async Task<string> Main_DataGet_TenantNameForTenantDatabaseName(string mainServer, string mainInstance, string mainDatabaseName, string mainUser, string mainPassword, string tenantDatabaseName)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = $"{method.DeclaringType}.{method.Name}";
            Logger logger = new Logger(fullMethodName);

            string connectionString = DataAccessUtils.ComposeConnectionString(mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);
            FlowsterDataConnection fsDbConnection = new FlowsterDataConnection(connectionString);

            string output = string.Empty;

            try
            {
                output = await fsDbConnection.Main_DataGet_TenantNameForTenantDatabaseName(tenantDatabaseName);
            }
            catch (Exception exception)
            {
                logger.Log("", exception);
            }

            return output;
        }

        /// <summary>
        /// Returns whatever tenant database name FlowsterDataConnection reports as the first one,
        /// or an empty string if the call throws.
        /// </summary>
        public static async Task<string> Main_DataGet_FirstTenantDatabaseName(string mainServer, string mainInstance, string mainDatabaseName, string mainUser, string mainPassword, string tenantDatabaseName)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = $"{method.DeclaringType}.{method.Name}";
            Logger logger = new Logger(fullMethodName);

            string connectionString = DataAccessUtils.ComposeConnectionString(mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);
            FlowsterDataConnection fsDbConnection = new FlowsterDataConnection(connectionString);

            string output = string.Empty;

            try
            {
                output = await fsDbConnection.Main_DataGet_FirstTenantDatabaseName();
            }
            catch (Exception exception)
            {
                logger.Log("", exception);
            }

            return output;
        }

        /// <summary>
        /// Reads one main-database application setting by name, with an empty string on failure.
        /// </summary>
        public static async Task<string> Main_DataGet_AppSetting(string mainServer, string mainInstance, string mainDatabaseName, string mainUser, string mainPassword, string appSettingName)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = $"{method.DeclaringType}.{method.Name}";
            Logger logger = new Logger(fullMethodName);

            string connectionString = DataAccessUtils.ComposeConnectionString(mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);
            FlowsterDataConnection fsDbConnection = new FlowsterDataConnection(connectionString);

            string output = string.Empty;

            try
            {
                output = await fsDbConnection.Main_DataGet_AppSetting(appSettingName);
            }
            catch (Exception exception)
            {
                logger.Log("", exception);
            }

            return output;
        }

        /// <summary>
        /// Reads a tenant application setting by tenant id and setting name. Because the fallback
        /// is an empty string, a failed read looks the same as an empty value.
        /// </summary>
        public static async Task<string> Tenant_DataGet_AppSetting(string mainServer, string mainInstance, string mainDatabaseName, string mainUser, string mainPassword, int tenantId, string appSettingName)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = $"{method.DeclaringType}.{method.Name}";
            Logger logger = new Logger(fullMethodName);

            string connectionString = DataAccessUtils.ComposeConnectionString(mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);
            FlowsterDataConnection fsDbConnection = new FlowsterDataConnection(connectionString);

            string output = string.Empty;

            try
            {
                output = await fsDbConnection.Tenant_DataGet_AppSetting(tenantId, appSettingName);
            }
            catch (Exception exception)
            {
                logger.Log("", exception);
            }

            return output;
        }

        /// <summary>
        /// Fetches the first AD domain and returns one of its fields, chosen by detail.
        /// </summary>
        public static async Task<string> Tenant_DataGet_FirstAdDomainDetail(string mainServer, string mainInstance, string mainDatabaseName, string mainUser, string mainPassword, string detail)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = $"{method.DeclaringType}.{method.Name}";
            Logger logger = new Logger(fullMethodName);

            string connectionString = DataAccessUtils.ComposeConnectionString(mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);
            FlowsterDataConnection fsDbConnection = new FlowsterDataConnection(connectionString);

            string output = string.Empty;

            try
            {
                // If the lookup yields no domain object, reading a field in a matching case below
                // throws, and the catch leaves the result empty.
                AdDomains firstDomain = await fsDbConnection.Tenant_DataGet_FirstDomain();
                // detail is lowercased with the current culture before matching, so "LDAP" and
                // "AdSite" both match. Any other value, such as "domain", matches no case and the
                // method returns an empty string. A null detail throws here and also ends as an
                // empty string.
                switch (detail.ToLower())
                {
                    case "ldap":
                        output = firstDomain.Ldap;
                        break;
                    case "adsite":
                        output = firstDomain.SiteName;
                        break;
                    case "aduser":
                        output = firstDomain.Username;
                        break;
                }
            }
            catch (Exception exception)
            {
                logger.Log("", exception);
            }

            return output;
        }

        /// <summary>
        /// Returns the pair of strings FlowsterDataConnection reports for the super admin, with
        /// both parts empty on failure. The tuple elements are unnamed, so their meaning is fixed
        /// by the called method.
        /// </summary>
        public static async Task<(string, string)> Tenant_DataGet_Superadmin(string mainServer, string mainInstance, string mainDatabaseName, string mainUser, string mainPassword)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = $"{method.DeclaringType}.{method.Name}";
            Logger logger = new Logger(fullMethodName);

            string connectionString = DataAccessUtils.ComposeConnectionString(mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);
            FlowsterDataConnection fsDbConnection = new FlowsterDataConnection(connectionString);

            (string, string) output = (string.Empty, string.Empty);

            try
            {
                output = await fsDbConnection.Tenant_DataGet_Superadmin();
            }
            catch (Exception exception)
            {
                logger.Log("", exception);
            }

            return output;
        }

        public static async Task<string> Tenant_DataGet_ServicePort(string mainServer, string mainInstance, string mainDatabaseName, string mainUser, string mainPassword, string localHostname, string localIp, string serviceName, string defaultPort)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = $"{method.DeclaringType}.{method.Name}";
            Logger logger = new Logger(fullMethodName);

            string connectionString = DataAccessUtils.ComposeConnectionString(mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);
            FlowsterDataConnection fsDbConnection = new FlowsterDataConnection(connectionString);

            // defaultPort serves twice: the called method also receives it, and it is the result
            // kept when the call throws. For example, a default of "443" comes back as "443" on a
            // connection failure.
            string output = defaultPort;

            try
            {
                output = await fsDbConnection.Tenant_DataGet_ServicePort(localHostname, localIp, serviceName, defaultPort);
            }
            catch (Exception exception)
            {
                logger.Log("", exception);
            }

            return output;
        }

        /// <summary>
        /// On failure the caller gets a freshly constructed FlowsterInstanceVM rather than null. A
        /// non-null result therefore does not prove the read succeeded.
        /// </summary>
        public static async Task<FlowsterInstanceVM> Tenant_DataGet_FirstInstance(string mainServer, string mainInstance, string mainDatabaseName, string mainUser, string mainPassword)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = $"{method.DeclaringType}.{method.Name}";
            Logger logger = new Logger(fullMethodName);

            string connectionString = DataAccessUtils.ComposeConnectionString(mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);
            FlowsterDataConnection fsDbConnection = new FlowsterDataConnection(connectionString);

            FlowsterInstanceVM output = new FlowsterInstanceVM();

            try
            {
                output = await fsDbConnection.Tenant_DataGet_FirstInstance();
            }
            catch (Exception exception)
            {
                logger.Log("", exception);
            }

            return output;
        }

        /// <summary>
        /// Reads the service portal of the given type registered for this host and IP. As with the
        /// method above, a new WebPortalInstallerVM is returned on failure.
        /// </summary>
        public static async Task<WebPortalInstallerVM> Tenant_DataGet_ServicePortal(string mainServer, string mainInstance, string mainDatabaseName, string mainUser, string mainPassword, string localHostname, string localIp, string servicePortalType)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = $"{method.DeclaringType}.{method.Name}";
            Logger logger = new Logger(fullMethodName);

            string connectionString = DataAccessUtils.ComposeConnectionString(mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);
            FlowsterDataConnection fsDbConnection = new FlowsterDataConnection(connectionString);

            WebPortalInstallerVM output = new WebPortalInstallerVM();

            try
            {
                output = await fsDbConnection.Tenant_DataGet_ServicePortal(localHostname, localIp, servicePortalType);
            }
            catch (Exception exception)
            {
                logger.Log("", exception);
            }

            return output;
        }

        /// <summary>
        /// Returns the string FlowsterDataConnection reports as the REST API user, or an empty
        /// string if the call throws.
        /// </summary>
        public static async Task<string> Tenant_DataGet_RestApiUser(string mainServer, string mainInstance, string mainDatabaseName, string mainUser, string mainPassword)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = $"{method.DeclaringType}.{method.Name}";
            Logger logger = new Logger(fullMethodName);

            string connectionString = DataAccessUtils.ComposeConnectionString(mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);
            FlowsterDataConnection fsDbConnection = new FlowsterDataConnection(connectionString);

            string output = string.Empty;

            try
            {
                output = await fsDbConnection.Tenant_DataGet_RestApiUser();
            }
            catch (Exception exception)
            {
                logger.Log("", exception);
            }

            return output;
        }

        /// <summary>
        /// Returns the execution group list as strings, or an empty list if the call throws.
        /// </summary>
        public static async Task<List<string>> Tenant_DataGet_ExecutionGroupsList(string mainServer, string mainInstance, string mainDatabaseName, string mainUser, string mainPassword)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = $"{method.DeclaringType}.{method.Name}";
            Logger logger = new Logger(fullMethodName);

            string connectionString = DataAccessUtils.ComposeConnectionString(mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);
            FlowsterDataConnection fsDbConnection = new FlowsterDataConnection(connectionString);

            List<string> output = new List<string>();

            try
            {
                output = await fsDbConnection.Tenant_DataGet_ExecutionGroupsList();
            }
            catch (Exception exception)
            {
                logger.Log("", exception);
            }

            return output;
        }

        /// <summary>
        /// Finds the execution group bound to this machine, looked up by host name and IP. Returns
        /// an empty string if the call throws.
        /// </summary>
        public static async Task<string> Tenant_DataGet_ExecutionGroupNameForCurrentMachine(string mainServer, string mainInstance, string mainDatabaseName, string mainUser, string mainPassword, string localHostname, string localIp)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = $"{method.DeclaringType}.{method.Name}";
            Logger logger = new Logger(fullMethodName);

            string connectionString = DataAccessUtils.ComposeConnectionString(mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);
            FlowsterDataConnection fsDbConnection = new FlowsterDataConnection(connectionString);

            string output = string.Empty;

            try
            {
                output = await fsDbConnection.Tenant_DataGet_ExecutionGroupNameForCurrentMachine(localHostname, localIp);
            }
            catch (Exception exception)
            {
                logger.Log("", exception);
            }

            return output;
        }

        /// <summary>
        /// Returns the platform GUID as a string rather than a Guid, so no format check happens
        /// here. Returns an empty string on failure.
        /// </summary>
        public static async Task<string> Tenant_DataGet_PlatformGuid(string mainServer, string mainInstance, string mainDatabaseName, string mainUser, string mainPassword)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = $"{method.DeclaringType}.{method.Name}";
            Logger logger = new Logger(fullMethodName);

            string connectionString = DataAccessUtils.ComposeConnectionString(mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);
            FlowsterDataConnection fsDbConnection = new FlowsterDataConnection(connectionString);

            string output = string.Empty;

            try
            {
                output = await fsDbConnection.Tenant_DataGet_PlatformGuid();
            }
            catch (Exception exception)
            {
                logger.Log("", exception);
            }

            return output;
        }

        #endregion
        #region Maintenance

        /// <summary>
        /// Runs the main-database removal of unmapped users. It takes nothing beyond the connection
        /// arguments, and failures are only logged.
        /// </summary>
        public static async Task Main_DataRemove_UnmappedUsers(string mainServer, string mainInstance, string mainDatabaseName, string mainUser, string mainPassword)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = $"{method.DeclaringType}.{method.Name}";
            Logger logger = new Logger(fullMethodName);

            string connectionString = DataAccessUtils.ComposeConnectionString(mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);
            FlowsterDataConnection fsDbConnection = new FlowsterDataConnection(connectionString);

            try
            {
                await fsDbConnection.Main_DataRemove_UnmappedUsers();
            }
            catch (Exception exception)
            {
                logger.Log("", exception);
            }
        }

        /// <summary>
        /// Each maintenance method from here on wraps a single parameterless FlowsterDataConnection
        /// call. Because errors are only logged, a caller running several of them in sequence
        /// carries on past a failed step.
        /// </summary>
        public static async Task Tenant_DataUpdate_LegacyPermissions(string mainServer, string mainInstance, string mainDatabaseName, string mainUser, string mainPassword)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = $"{method.DeclaringType}.{method.Name}";
            Logger logger = new Logger(fullMethodName);

            string connectionString = DataAccessUtils.ComposeConnectionString(mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);
            FlowsterDataConnection fsDbConnection = new FlowsterDataConnection(connectionString);

            try
            {
                await fsDbConnection.Tenant_DataUpdate_LegacyPermissions();
            }
            catch (Exception exception)
            {
                logger.Log("", exception);
            }
        }

        /// <summary>
        /// Wraps the parameterless workflow log update, with the same log-and-continue behaviour on
        /// failure.
        /// </summary>
        public static async Task Tenant_DataUpdate_WfLogWf(string mainServer, string mainInstance, string mainDatabaseName, string mainUser, string mainPassword)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = $"{method.DeclaringType}.{method.Name}";
            Logger logger = new Logger(fullMethodName);

            string connectionString = DataAccessUtils.ComposeConnectionString(mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);
            FlowsterDataConnection fsDbConnection = new FlowsterDataConnection(connectionString);

            try
            {
                await fsDbConnection.Tenant_DataUpdate_WfLogWf();
            }
            catch (Exception exception)
            {
                logger.Log("", exception);
            }
        }

        /// <summary>
        /// Wraps the parameterless schedule parameter update, with the same log-and-continue
        /// behaviour on failure.
        /// </summary>
        public static async Task Tenant_DataUpdate_ScheduleParameters(string mainServer, string mainInstance, string mainDatabaseName, string mainUser, string mainPassword)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = $"{method.DeclaringType}.{method.Name}";
            Logger logger = new Logger(fullMethodName);

            string connectionString = DataAccessUtils.ComposeConnectionString(mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);
            FlowsterDataConnection fsDbConnection = new FlowsterDataConnection(connectionString);

            try
            {
                await fsDbConnection.Tenant_DataUpdate_ScheduleParameters();
            }
            catch (Exception exception)
            {
                logger.Log("", exception);
            }
        }

        /// <summary>
        /// Wraps the parameterless update that sets the activity type on approval details, with the
        /// same log-and-continue behaviour on failure.
        /// </summary>
        public static async Task Tenant_DataUpdate_ActivityApprovalDetailSetActivityType(string mainServer, string mainInstance, string mainDatabaseName, string mainUser, string mainPassword)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = $"{method.DeclaringType}.{method.Name}";
            Logger logger = new Logger(fullMethodName);

            string connectionString = DataAccessUtils.ComposeConnectionString(mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);
            FlowsterDataConnection fsDbConnection = new FlowsterDataConnection(connectionString);

            try
            {
                await fsDbConnection.Tenant_DataUpdate_ActivityApprovalDetailSetActivityType();
            }
            catch (Exception exception)
            {
                logger.Log("", exception);
            }
        }

        /// <summary>
        /// The only maintenance step with an extra argument: installDir is passed to the CSS
        /// migration unchanged.
        /// </summary>
        public static async Task Tenant_DataInsert_MigrateCssFilesToDatabase(string mainServer, string mainInstance, string mainDatabaseName, string mainUser, string mainPassword, string installDir)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = $"{method.DeclaringType}.{method.Name}";
            Logger logger = new Logger(fullMethodName);

            string connectionString = DataAccessUtils.ComposeConnectionString(mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);
            FlowsterDataConnection fsDbConnection = new FlowsterDataConnection(connectionString);

            try
            {
                await fsDbConnection.Tenant_DataInsert_MigrateCssFilesToDatabase(installDir);
            }
            catch (Exception exception)
            {
                logger.Log("", exception);
            }
        }

        /// <summary>
        /// Wraps the parameterless custom theme update for the portal type CSS template.
        /// </summary>
        public static async Task Tenant_DataUpdate_CustomTheme_PortalTypeCssTemplate(string mainServer, string mainInstance, string mainDatabaseName, string mainUser, string mainPassword)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = $"{method.DeclaringType}.{method.Name}";
            Logger logger = new Logger(fullMethodName);

            string connectionString = DataAccessUtils.ComposeConnectionString(mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);
            FlowsterDataConnection fsDbConnection = new FlowsterDataConnection(connectionString);

            try
            {
                await fsDbConnection.Tenant_DataUpdate_CustomTheme_PortalTypeCssTemplate();
            }
            catch (Exception exception)
            {
                logger.Log("", exception);
            }
        }

        /// <summary>
        /// Wraps the parameterless removal of custom theme rows, with failures only logged.
        /// </summary>
        public static async Task Tenant_DataRemove_CustomTheme_NotNullUserId(string mainServer, string mainInstance, string mainDatabaseName, string mainUser, string mainPassword)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = $"{method.DeclaringType}.{method.Name}";
            Logger logger = new Logger(fullMethodName);

            string connectionString = DataAccessUtils.ComposeConnectionString(mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);
            FlowsterDataConnection fsDbConnection = new FlowsterDataConnection(connectionString);

            try
            {
                await fsDbConnection.Tenant_DataRemove_CustomTheme_NotNullUserId();
            }
            catch (Exception exception)
            {
                logger.Log("", exception);
            }
        }

        /// <summary>
        /// Holds the shape every wrapper in this class shares: compose the connection string,
        /// create one FlowsterDataConnection, await inside try, and log any exception. Its own try
        /// block holds no call.
        /// </summary>
        public static async Task MethodTemplate(string mainServer, string mainInstance, string mainDatabaseName, string mainUser, string mainPassword)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            string fullMethodName = $"{method.DeclaringType}.{method.Name}";
            Logger logger = new Logger(fullMethodName);

            string connectionString = DataAccessUtils.ComposeConnectionString(mainServer, mainInstance, mainDatabaseName, mainUser, mainPassword);
            FlowsterDataConnection fsDbConnection = new FlowsterDataConnection(connectionString);

            try
            {

            }
            catch (Exception exception)
            {
                logger.Log("", exception);
            }
        }

        #endregion
    }

}
