/*
 * Each installer request to the REST API has its own static method. Every method sets the static
 * Communication.restApiUrl to the given address and, when a key file path is given, decrypts RSA
 * keys into static Sender fields. It then sends its request through Communication.CallAsync and
 * returns the deserialized reply. Because these settings live in static fields, they outlive the
 * call that set them: keys loaded earlier stay in place when a later call passes an empty path or
 * "0". Methods returning Task await their request, while the others block on .Result. Failures are
 * logged through DebugFlowster and rethrown, except in the three Remove methods, which return the
 * exception message as text; GetTenantsList alone chains two requests, fetching the platform GUID
 * first.
 */
using NorreLor.ViewModels;
using RenviRio;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace NorreLor.RestApi
{
    // contains methods that call the restapi in flowster
    public class RestApiCalls
    {
        #region TestRestApiConnection
        // test connection to the flowster studio restapi
        public static async Task<string> TestRestApiConnection(string restApiAddress, string rsaKeysPath)
        {
            // Reflection supplies the method's declaring type and name, which are joined into a
            // label that prefixes every log entry this method writes; the same preamble opens
            // every method in the class.
            var method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            DebugFlowster.WriteInfo(fullMethodName, "is it in yet?");
            try
            {
                Communication.restApiUrl = restApiAddress.TrimEnd('/');
                // A null rsaKeysPath throws on Trim, and that NullReferenceException goes to the
                // catch below. A value of "0", including padded forms such as " 0 ", becomes an
                // empty string so the next check skips key loading.
                if (rsaKeysPath.Trim() == "0") rsaKeysPath = string.Empty; // provided on GUI but intentionally disabled
                // When no usable path remains, nothing is reset: Sender keeps any keys an earlier
                // call in the same process loaded.
                if (!string.IsNullOrWhiteSpace(rsaKeysPath))
                {
                    // Both keys come from the file in stored form and each is passed through
                    // StringOperations.DecryptString before assignment, so the Sender fields hold
                    // decrypted values for this and later requests.
                    var rsaKeys = StringOperations.GetRSAKeysFromFile(rsaKeysPath);
                    Sender._myRsaKeys = StringOperations.DecryptString(rsaKeys.Value.myRsaKeys);
                    Sender._receiversPublicKey = StringOperations.DecryptString(rsaKeys.Value.receiversPublicKey);
                }
                // A GET on the load balancer test route; the returned string is logged and handed
                // back as proof that the address and keys work.
                var output = await Communication.CallAsync<string>("/LoadBalancer/Test", MethodEnum.GET);

                DebugFlowster.WriteInfo(fullMethodName, $"success: {output}");
                return output;
            }
            catch (Exception ex)
            {
                // Any failure, from an unreadable key file to an unreachable address, is logged
                // here with this method's context before being rethrown, so callers still see the
                // exception.
                DebugFlowster.WriteException(ex, fullMethodName, "failed to validate the Flowster Studio RestApi connection");
                throw ex;
            }
        }
        #endregion
        // returns the platformGuid value from Engine (GlobalSettings table)
        public static string GetPlatformGuid(string restApiAddress, string rsaKeysPath)
        {
            // For this synchronous method the label reads
            // "NorreLor.RestApi.RestApiCalls.GetPlatformGuid".
            var method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            DebugFlowster.WriteInfo(fullMethodName, "is it in yet?");
            try
            {
                Communication.restApiUrl = restApiAddress.TrimEnd('/');
                // GetTenantsList calls this method with a path it has already normalized, so
                // meeting this check a second time changes nothing.
                if (rsaKeysPath.Trim() == "0") rsaKeysPath = string.Empty; // provided on GUI but intentionally disabled
                if (!string.IsNullOrWhiteSpace(rsaKeysPath))
                {
                    var rsaKeys = StringOperations.GetRSAKeysFromFile(rsaKeysPath);
                    Sender._myRsaKeys = StringOperations.DecryptString(rsaKeys.Value.myRsaKeys);
                    Sender._receiversPublicKey = StringOperations.DecryptString(rsaKeys.Value.receiversPublicKey);
                }
                // Blocking on .Result instead of awaiting means a failed request surfaces as an
                // AggregateException wrapping the real error, and that wrapper is what the catch
                // logs and rethrows. The GUID is returned exactly as received, untrimmed.
                var output = Communication.CallAsync<string>("/api/Installer/GetPlatformGuid", MethodEnum.GET).Result;

                DebugFlowster.WriteInfo(fullMethodName, $"success: {output}");
                return output;
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, fullMethodName, "failed to retrieve flowster platformguid");
                throw ex;
            }
        }

        #region GetConnectionString
        // retrieve databaseconnection string without needing loading FlowsterWeb DLLs
        public static string GetConnectionString(string restApiAddress, string rsaKeysPath)
        {
            // The same label is built here, and the three steps that follow (set the URL,
            // normalize the key path, load keys) repeat unchanged in every method below.
            var method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            DebugFlowster.WriteInfo(fullMethodName, "is it in yet?");
            try
            {
                Communication.restApiUrl = restApiAddress.TrimEnd('/');
                if (rsaKeysPath.Trim() == "0") rsaKeysPath = string.Empty; // provided on GUI but intentionally disabled
                if (!string.IsNullOrWhiteSpace(rsaKeysPath))
                {
                    var rsaKeys = StringOperations.GetRSAKeysFromFile(rsaKeysPath);
                    Sender._myRsaKeys = StringOperations.DecryptString(rsaKeys.Value.myRsaKeys);
                    Sender._receiversPublicKey = StringOperations.DecryptString(rsaKeys.Value.receiversPublicKey);
                }
                // Blocking GET; the reply is read as a plain string.
                var output = Communication.CallAsync<string>("/api/Installer/GetConnectionString", MethodEnum.GET).Result;

                // Only a fixed message is written, so the connection string itself never reaches
                // the log.
                DebugFlowster.WriteInfo(fullMethodName, "success: connection string retrieved");
                // Trim strips surrounding whitespace, e.g. "  Server=db;  " becomes "Server=db;";
                // a null reply makes Trim throw, which the catch reports as a failed retrieval.
                return output.Trim();
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, fullMethodName, "failed to retrieve flowster connection string");
                throw ex;
            }
        }
        #endregion
        #region GetTenantsList
        /// <summary>
        /// Makes two requests in a fixed order: the platform GUID first, then the tenant list,
        /// because the GUID has to be in Communication.restApiGuid before the POST goes out.
        /// </summary>
        public static List<string> GetTenantsList(string restApiAddress, string rsaKeysPath)
        {
            var method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            DebugFlowster.WriteInfo(fullMethodName, "is it in yet?");
            try
            {
                // The same trimmed URL is set again inside GetPlatformGuid, so the value is
                // identical for both requests.
                Communication.restApiUrl = restApiAddress.TrimEnd('/');
                if (rsaKeysPath.Trim() == "0") rsaKeysPath = string.Empty; // provided on GUI but intentionally disabled
                if (!string.IsNullOrWhiteSpace(rsaKeysPath))
                {
                    var rsaKeys = StringOperations.GetRSAKeysFromFile(rsaKeysPath);
                    Sender._myRsaKeys = StringOperations.DecryptString(rsaKeys.Value.myRsaKeys);
                    Sender._receiversPublicKey = StringOperations.DecryptString(rsaKeys.Value.receiversPublicKey);
                }
                // The key path passed on has already been normalized, so a caller's "0" arrives as
                // empty and GetPlatformGuid skips key loading as well. An exception from
                // GetPlatformGuid is logged there and then logged again by this method's catch.
                var platformGuid = GetPlatformGuid(restApiAddress, rsaKeysPath);
                DebugFlowster.WriteInfo(fullMethodName, $"platformguid: {platformGuid}");
                // Stored in a static field that no method in this class clears, so the GUID
                // remains set after this method returns.
                Communication.restApiGuid = platformGuid;
                // POST with no payload; the reply is deserialized into a list of strings.
                var output = Communication.CallAsync<List<string>>("/api/Installer/GetTenantsList", MethodEnum.POST).Result;

                // Indexing the first element needs a non-empty list; an empty or null reply throws
                // at this line and ends in the catch below, even though the request itself
                // completed.
                DebugFlowster.WriteInfo(fullMethodName, $"whatever success (1st result): {output[0]}");
                return output;
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, fullMethodName, "failed to retrieve tenants list");
                throw ex;
            }
        }
        #endregion
        #region GetTenantIdForTenantName
        /// <summary>
        /// Awaits the request, so errors arrive unwrapped instead of inside an AggregateException;
        /// GetTenantIdForTenantName_MSI uses the same route and payload but blocks.
        /// </summary>
        public static async Task<int> GetTenantIdForTenantName(string restApiAddress, string tenantName, string rsaKeysPath)
        {
            var method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            DebugFlowster.WriteInfo(fullMethodName, "is it in yet?");
            try
            {
                Communication.restApiUrl = restApiAddress.TrimEnd('/');
                if (rsaKeysPath.Trim() == "0") rsaKeysPath = string.Empty; // provided on GUI but intentionally disabled
                if (!string.IsNullOrWhiteSpace(rsaKeysPath))
                {
                    var rsaKeys = StringOperations.GetRSAKeysFromFile(rsaKeysPath);
                    Sender._myRsaKeys = StringOperations.DecryptString(rsaKeys.Value.myRsaKeys);
                    Sender._receiversPublicKey = StringOperations.DecryptString(rsaKeys.Value.receiversPublicKey);
                }
                DebugFlowster.WriteInfo(fullMethodName, $"tenantName: {tenantName}");
                // The tenant name string itself is the POST payload, and the integer id comes back
                // as the typed result.
                var output = await Communication.CallAsync<int>("/api/Installer/GetTenantIdForTenantName", MethodEnum.POST, tenantName);

                DebugFlowster.WriteInfo(fullMethodName, $"whatever success: {output}");
                return output;
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, fullMethodName, "failed to retrieve tenant Id based on tenant name");
                throw ex;
            }
        }
        #endregion
        #region GetTenantIdForTenantName_MSI
        /// <summary>
        /// used only for the MSI, extra functionality is needed for the console installer/upgrader
        /// </summary>
        /// <param name="tenantName"></param>
        /// <returns></returns>
        public static int GetTenantIdForTenantName_MSI(string restApiAddress, string tenantName, string rsaKeysPath)
        {
            // Called where awaiting is not possible; apart from blocking it matches
            // GetTenantIdForTenantName step for step.
            var method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            DebugFlowster.WriteInfo(fullMethodName, "is it in yet?");
            try
            {
                Communication.restApiUrl = restApiAddress.TrimEnd('/');
                if (rsaKeysPath.Trim() == "0") rsaKeysPath = string.Empty; // provided on GUI but intentionally disabled
                if (!string.IsNullOrWhiteSpace(rsaKeysPath))
                {
                    var rsaKeys = StringOperations.GetRSAKeysFromFile(rsaKeysPath);
                    Sender._myRsaKeys = StringOperations.DecryptString(rsaKeys.Value.myRsaKeys);
                    Sender._receiversPublicKey = StringOperations.DecryptString(rsaKeys.Value.receiversPublicKey);
                }
                DebugFlowster.WriteInfo(fullMethodName, $"tenantName: {tenantName}");
                // .Result blocks the calling thread until the reply arrives, and a failure comes
                // wrapped in AggregateException before reaching the catch.
                var output = Communication.CallAsync<int>("/api/Installer/GetTenantIdForTenantName", MethodEnum.POST, tenantName).Result;

                DebugFlowster.WriteInfo(fullMethodName, $"whatever success: {output}");
                return output;
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, fullMethodName, "failed to retrieve tenant Id based on tenant name");
                throw ex;
            }
        }
        #endregion

        #region InsertExtraEngineComponentsEntries
        /// <summary>
        /// Sends the extra port settings and this machine's identity as one tuple payload. The
        /// method returns true once the request completes and throws otherwise, so it never returns
        /// false to a caller.
        /// </summary>
        public static bool InsertExtraEngineComponentsEntries(string restApiAddress, string extraRestApiPort, string extraCompatibilityPort, string extraLoggingPort, string extraEventPort, string platformGuid, string localIp, string localHostname, string domainFull, string localProtocol, string localAddress, string rsaKeysPath)
        {
            var method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            DebugFlowster.WriteInfo(fullMethodName, "is it in yet?");
            var output = false;
            try
            {
                Communication.restApiUrl = restApiAddress.TrimEnd('/');
                if (rsaKeysPath.Trim() == "0") rsaKeysPath = string.Empty; // provided on GUI but intentionally disabled
                if (!string.IsNullOrWhiteSpace(rsaKeysPath))
                {
                    var rsaKeys = StringOperations.GetRSAKeysFromFile(rsaKeysPath);
                    Sender._myRsaKeys = StringOperations.DecryptString(rsaKeys.Value.myRsaKeys);
                    Sender._receiversPublicKey = StringOperations.DecryptString(rsaKeys.Value.receiversPublicKey);
                }
                // Runtime tuple element names are not kept, so each value is identified only by
                // its position. The order is: four port strings, the platform GUID, the IP, the
                // FQDN joined from host and domain ("srv01" and "corp.local" give
                // "srv01.corp.local"), and a nested (protocol, address) pair.
                var extraEngineComponents = (extraRestApiPort, extraCompatibilityPort, extraLoggingPort, extraEventPort, platformGuid, localIp, localHostname + "." + domainFull, (localProtocol, localAddress));
                // Blocks on the POST and reads the server's boolean, which is only written to the
                // log on the next line.
                output = Communication.CallAsync<bool>("/api/Installer/InsertExtraEngineComponentsEntries", MethodEnum.POST, extraEngineComponents).Result;
                DebugFlowster.WriteInfo(fullMethodName, $"whatever success (1st result): {output}");
                // Overwrites the server's boolean with true, so the returned value reflects only
                // that no exception occurred.
                output = true;
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, fullMethodName, "failed to retrieve tenants list");
                output = false;
                throw ex;
            }
            return output;
        }
        #endregion

        #region InsertNewExecutionAgent
        /// <summary>
        /// Registers an execution agent through the REST API and returns whatever integer the
        /// server sends back.
        /// </summary>
        public static int InsertNewExecutionAgent(string restApiAddress, string executionAgentAddress, string executionAgentName, string executionGroupName, string localHostname, string localIp, string tenantId, string rsaKeysPath)
        {
            var method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            DebugFlowster.WriteInfo(fullMethodName, "is it in yet?");
            // Logs the address exactly as passed, before the trailing slashes are trimmed.
            DebugFlowster.WriteInfo(fullMethodName, "connecting to restapi: " + restApiAddress);
            try
            {
                Communication.restApiUrl = restApiAddress.TrimEnd('/');
                DebugFlowster.WriteInfo(fullMethodName, $"input params: {executionAgentAddress}, {executionAgentName}, {executionGroupName}, {tenantId}");
                int tenantIdInt;
                // Convert.ToInt32 turns "7" into 7 and null into 0, while text such as "abc" or a
                // number beyond Int32 throws and is turned into -1 by the empty catch. That number
                // is what the view model's TenantId receives.
                try { tenantIdInt = Convert.ToInt32(tenantId); }
                catch { tenantIdInt = -1; }
                if (rsaKeysPath.Trim() == "0") rsaKeysPath = string.Empty; // provided on GUI but intentionally disabled
                if (!string.IsNullOrWhiteSpace(rsaKeysPath))
                {
                    var rsaKeys = StringOperations.GetRSAKeysFromFile(rsaKeysPath);
                    Sender._myRsaKeys = StringOperations.DecryptString(rsaKeys.Value.myRsaKeys);
                    Sender._receiversPublicKey = StringOperations.DecryptString(rsaKeys.Value.receiversPublicKey);
                }
                // The view model carries the converted TenantId, and the original tenantId string
                // also goes to CallAsync as its last argument. Only the agent name is lower-cased,
                // using the current culture, so "EA-Node1" is sent as "ea-node1".
                var output = Communication.CallAsync<int>("/api/Installer/InsertNewExecutionAgent", MethodEnum.POST, new ExecutionAgentInstallerVM {
                    ExecutionAgentAddress = executionAgentAddress,
                    ExecutionAgentName = executionAgentName.ToLower(),
                    ExecutionGroupName = executionGroupName,
                    LocalHostname = localHostname,
                    LocalIp = localIp,
                    TenantId = tenantIdInt
                }, tenantId).Result;

                DebugFlowster.WriteInfo(fullMethodName, $"whatever success: {output}");
                return output;
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, fullMethodName, "failed to insert new execution agent or retrieve its id");
                throw ex;
            }
        }
        #endregion

        #region InsertNewWebPortal
        /// <summary>
        /// Sends every portal setting in one WebPortalInstallerVM and returns the integer reply;
        /// insertUpdate and the callback address are forwarded exactly as given.
        /// </summary>
        public static int InsertNewWebPortal(string restApiAddress, string portalName, string portalDescription, string portalHash, string localAddress, string portalPort, string portalNetworkShare, string localProtocol, string tenantId, string localHostname, string domainFull, string localIp, string platformGuid, string insertUpdate, string webPortalAddressForCallback, string rsaKeysPath)
        {
            var method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            DebugFlowster.WriteInfo(fullMethodName, "is it in yet?");
            DebugFlowster.WriteInfo(fullMethodName, "connecting to restapi: " + restApiAddress);
            try
            {
                Communication.restApiUrl = restApiAddress.TrimEnd('/');
                // The log line omits insertUpdate and the callback address, so those two values
                // have to be checked elsewhere when tracing a call.
                DebugFlowster.WriteInfo(fullMethodName, $"input params: {portalName}, {portalDescription}, {portalHash}, {localAddress}, {portalPort}, {portalNetworkShare}, {localProtocol}, {tenantId}, {localHostname}, {domainFull}, {platformGuid}");
                int tenantIdInt;
                try { tenantIdInt = Convert.ToInt32(tenantId); }
                catch { tenantIdInt = -1; }
                if (rsaKeysPath.Trim() == "0") rsaKeysPath = string.Empty; // provided on GUI but intentionally disabled
                if (!string.IsNullOrWhiteSpace(rsaKeysPath))
                {
                    var rsaKeys = StringOperations.GetRSAKeysFromFile(rsaKeysPath);
                    Sender._myRsaKeys = StringOperations.DecryptString(rsaKeys.Value.myRsaKeys);
                    Sender._receiversPublicKey = StringOperations.DecryptString(rsaKeys.Value.receiversPublicKey);
                }
                // LocalMachineName is host plus "." plus domain, e.g. "web02" and "corp.local"
                // give "web02.corp.local". TenantId is not set in this view model, so the tenant
                // travels only as the string argument after it.
                var output = Communication.CallAsync<int>("/api/Installer/InsertNewWebPortal", MethodEnum.POST, new WebPortalInstallerVM
                {
                    PortalName = portalName,
                    PortalDescription = portalDescription,
                    PortalHash = portalHash,
                    LocalAddress = localAddress,
                    PortalPort = portalPort,
                    PortalNetworkShare = portalNetworkShare,
                    LocalProtocol = localProtocol,
                    LocalMachineName = localHostname + "." + domainFull,
                    LocalIP = localIp,
                    PlatformGuid = platformGuid,
                    ServicePortalAddressForCallback = webPortalAddressForCallback,
                    InsertUpdate = insertUpdate
                }, tenantId).Result;

                // The integer reply is logged as text before being returned unchanged.
                DebugFlowster.WriteInfo(fullMethodName, $"whatever success: {output.ToString()}");
                return output;
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, fullMethodName, "failed to insert new webPortal or retrieve its id");
                throw ex;
            }
        }
        #endregion

        #region InsertNewWebApps
        /// <summary>
        /// Follows the same path as InsertNewWebPortal but targets the web-apps route, reusing
        /// WebPortalInstallerVM for the payload.
        /// </summary>
        public static int InsertNewWebApps(string restApiAddress, string portalName, string portalDescription, string portalHash, string localAddress, string portalPort, string localProtocol, string tenantId, string localHostname, string domainFull, string localIp, string platformGuid, string insertUpdate, string webAppsAddressForCallback, string rsaKeysPath)
        {
            var method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            DebugFlowster.WriteInfo(fullMethodName, "is it in yet?");
            DebugFlowster.WriteInfo(fullMethodName, "connecting to restapi: " + restApiAddress);
            try
            {
                Communication.restApiUrl = restApiAddress.TrimEnd('/');
                // Logs the portal fields and tenant, but not the host, domain, IP, GUID,
                // insertUpdate or callback address that also go into the payload.
                DebugFlowster.WriteInfo(fullMethodName, $"input params: {portalName}, {portalDescription}, {portalHash}, {localAddress}, {portalPort}, {localProtocol}, {tenantId}");
                int tenantIdInt;
                try { tenantIdInt = Convert.ToInt32(tenantId); }
                catch { tenantIdInt = -1; }
                if (rsaKeysPath.Trim() == "0") rsaKeysPath = string.Empty; // provided on GUI but intentionally disabled
                if (!string.IsNullOrWhiteSpace(rsaKeysPath))
                {
                    var rsaKeys = StringOperations.GetRSAKeysFromFile(rsaKeysPath);
                    Sender._myRsaKeys = StringOperations.DecryptString(rsaKeys.Value.myRsaKeys);
                    Sender._receiversPublicKey = StringOperations.DecryptString(rsaKeys.Value.receiversPublicKey);
                }
                // PortalNetworkShare is left unset and keeps the view model's default. The
                // callback address goes into ServicePortalAddressForCallback, the same property
                // the portal variant fills.
                var output = Communication.CallAsync<int>("/api/Installer/InsertNewWebApps", MethodEnum.POST, new WebPortalInstallerVM
                {
                    PortalName = portalName,
                    PortalDescription = portalDescription,
                    PortalHash = portalHash,
                    LocalAddress = localAddress,
                    PortalPort = portalPort,
                    LocalProtocol = localProtocol,
                    LocalMachineName = localHostname + "." + domainFull,
                    LocalIP = localIp,
                    PlatformGuid = platformGuid,
                    ServicePortalAddressForCallback = webAppsAddressForCallback,
                    InsertUpdate = insertUpdate
                }, tenantId).Result;

                DebugFlowster.WriteInfo(fullMethodName, $"whatever success: {output.ToString()}");
                return output;
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, fullMethodName, "failed to insert new webapps or retrieve its id");
                throw ex;
            }
        }
        #endregion

        #region RemoveCmpExecutionAgent
        /// <summary>
        /// Failures here do not throw. The result is "True" or "False" from bool.ToString on
        /// success, or an exception message on failure, so callers must compare text to tell the
        /// cases apart.
        /// </summary>
        public static string RemoveCmpExecutionAgent(string restApiAddress, string executionAgentEndpoint, string tenantId, string rsaKeysPath)
        {
            var method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            DebugFlowster.WriteInfo(fullMethodName, "is it in yet?");
            var output = false;
            try
            {
                Communication.restApiUrl = restApiAddress.TrimEnd('/');
                // Logs the raw address before trimming, alongside the endpoint and tenant being
                // removed.
                DebugFlowster.WriteInfo(fullMethodName, $"input params: {restApiAddress}, {executionAgentEndpoint}, {tenantId}");
                int tenantIdInt;
                try { tenantIdInt = Convert.ToInt32(tenantId); }
                catch { tenantIdInt = -1; }
                if (rsaKeysPath.Trim() == "0") rsaKeysPath = string.Empty; // provided on GUI but intentionally disabled
                if (!string.IsNullOrWhiteSpace(rsaKeysPath))
                {
                    var rsaKeys = StringOperations.GetRSAKeysFromFile(rsaKeysPath);
                    Sender._myRsaKeys = StringOperations.DecryptString(rsaKeys.Value.myRsaKeys);
                    Sender._receiversPublicKey = StringOperations.DecryptString(rsaKeys.Value.receiversPublicKey);
                }
                // The endpoint string is the payload and the tenant id string follows it; note
                // that the route is named RemoveNewExecutionAgent.
                output = Communication.CallAsync<bool>("/api/Installer/RemoveNewExecutionAgent", MethodEnum.POST, executionAgentEndpoint, tenantId).Result;

                DebugFlowster.WriteInfo(fullMethodName, $"whatever success: {output}");
                return output.ToString();
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, fullMethodName, "failed to remove execution agent");
                // Because the request blocks on .Result, a request failure arrives as an
                // AggregateException, so the text returned is that wrapper's message.
                return ex.Message;
            }
        }
        #endregion
        #region RemoveCmpServicePortal
        /// <summary>
        /// Keeps the same string contract as RemoveCmpExecutionAgent: "True", "False" or an
        /// exception message, never a thrown exception.
        /// </summary>
        public static string RemoveCmpServicePortal(string restApiAddress, string servicePortalId, string localIp, string localHostname, string tenantId, string rsaKeysPath)
        {
            var method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            DebugFlowster.WriteInfo(fullMethodName, "is it in yet?");
            var output = false;
            try
            {
                Communication.restApiUrl = restApiAddress.TrimEnd('/');
                DebugFlowster.WriteInfo(fullMethodName, $"input params: {restApiAddress}, {servicePortalId}, {localIp}, {tenantId}");
                if (rsaKeysPath.Trim() == "0") rsaKeysPath = string.Empty; // provided on GUI but intentionally disabled
                if (!string.IsNullOrWhiteSpace(rsaKeysPath))
                {
                    var rsaKeys = StringOperations.GetRSAKeysFromFile(rsaKeysPath);
                    Sender._myRsaKeys = StringOperations.DecryptString(rsaKeys.Value.myRsaKeys);
                    Sender._receiversPublicKey = StringOperations.DecryptString(rsaKeys.Value.receiversPublicKey);
                }
                int servicePortalIdInt;
                // The portal id follows the same conversion rule as tenant ids: "15" gives 15,
                // null gives 0, and unparsable text gives -1. The converted value is what goes
                // into the payload.
                try { servicePortalIdInt = Convert.ToInt32(servicePortalId); }
                catch { servicePortalIdInt = -1; }
                int tenantIdInt;
                try { tenantIdInt = Convert.ToInt32(tenantId); }
                catch { tenantIdInt = -1; }
                // Tuple of (portal id, IP, hostname); the hostname is sent as passed, with no
                // domain appended.
                var removeSpPayload = (servicePortalIdInt, localIp, localHostname);
                // Blocks on the POST, sending the tuple with the tenant id string after it and
                // reading back a boolean.
                output = Communication.CallAsync<bool>("/api/Installer/RemoveNewServicePortal", MethodEnum.POST, removeSpPayload, tenantId).Result;

                DebugFlowster.WriteInfo(fullMethodName, $"whatever success: {output}");
                return output.ToString();
            }
            catch (Exception ex)
            {
                // The message quotes the id string as received, which may differ from the -1 or 0
                // that was actually sent.
                DebugFlowster.WriteException(ex, fullMethodName, $"failed to remove service portal with id={servicePortalId}");
                return ex.Message;
            }
        }
        #endregion

        #region RemoveExtraEngineComponentsEntries
        /// <summary>
        /// Identifies the entries to clear by IP and hostname alone.
        /// InsertExtraEngineComponentsEntries sends host plus domain, whereas this method sends
        /// localHostname unchanged.
        /// </summary>
        public static string RemoveExtraEngineComponentsEntries(string restApiAddress, string localIp, string localHostname, string rsaKeysPath)
        {
            var method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            DebugFlowster.WriteInfo(fullMethodName, "is it in yet?");
            var output = false;
            try
            {
                Communication.restApiUrl = restApiAddress.TrimEnd('/');
                if (rsaKeysPath.Trim() == "0") rsaKeysPath = string.Empty; // provided on GUI but intentionally disabled
                if (!string.IsNullOrWhiteSpace(rsaKeysPath))
                {
                    var rsaKeys = StringOperations.GetRSAKeysFromFile(rsaKeysPath);
                    Sender._myRsaKeys = StringOperations.DecryptString(rsaKeys.Value.myRsaKeys);
                    Sender._receiversPublicKey = StringOperations.DecryptString(rsaKeys.Value.receiversPublicKey);
                }
                DebugFlowster.WriteInfo(fullMethodName, $"input params: {restApiAddress}, {localIp}");
                // Two-element tuple payload; as with the insert, the element names are lost, so
                // only the order carries meaning.
                var clearExtraEngineComponents = (localIp, localHostname);
                // POST without a tenant argument, reading back a boolean that is returned as
                // "True" or "False".
                output = Communication.CallAsync<bool>("/api/Installer/RemoveExtraEngineComponentsEntries", MethodEnum.POST, clearExtraEngineComponents).Result;

                DebugFlowster.WriteInfo(fullMethodName, $"whatever success: {output}");
                return output.ToString();
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, fullMethodName, $"failed to remove extraEngine components for {localIp}");
                // Returns the error text instead of throwing, matching the other Remove methods.
                return ex.Message;
            }
        }
        #endregion

        #region CMP_ServicePortalNameExists
        /// <summary>
        /// Asks the server whether a portal with this name or endpoint already exists for the
        /// tenant, and returns the server's string reply unchanged.
        /// </summary>
        public static async Task<string> CMP_ServicePortalNameExists(string restApiAddress, string portalName, string localHostname, string localIp, string tenantId, string rsaKeysPath)
        {
            var method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            DebugFlowster.WriteInfo(fullMethodName, "is it in yet?");
            // "insert" only shows up in the first log line. On success it is replaced by the
            // server reply, even a null one, and on failure the method throws, so it is never
            // returned as a fallback.
            var output = "insert";
            try
            {
                Communication.restApiUrl = restApiAddress.TrimEnd('/');
                DebugFlowster.WriteInfo(fullMethodName, $"initial output: {output}");
                DebugFlowster.WriteInfo(fullMethodName, $"input params in library: {restApiAddress.TrimEnd('/')}, {portalName}, {localHostname}, {localIp}, {tenantId}");
                int tenantIdInt;
                try { tenantIdInt = Convert.ToInt32(tenantId); }
                catch { tenantIdInt = -1; }
                if (rsaKeysPath.Trim() == "0") rsaKeysPath = string.Empty; // provided on GUI but intentionally disabled
                if (!string.IsNullOrWhiteSpace(rsaKeysPath))
                {
                    var rsaKeys = StringOperations.GetRSAKeysFromFile(rsaKeysPath);
                    Sender._myRsaKeys = StringOperations.DecryptString(rsaKeys.Value.myRsaKeys);
                    Sender._receiversPublicKey = StringOperations.DecryptString(rsaKeys.Value.receiversPublicKey);
                }
                // Tuple of (portal name, hostname, IP), sent as the payload with the tenant id
                // string after it.
                var portalParametersForValidation = (portalName, localHostname, localIp);
                // Awaited, so any exception reaching the catch is the original one rather than a
                // wrapper.
                output = await Communication.CallAsync<string>("/api/Installer/CMP_ServicePortalNameExists", MethodEnum.POST, portalParametersForValidation, tenantId);

                DebugFlowster.WriteInfo(fullMethodName, $"whatever success: {output}");
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, fullMethodName, "failed to check for portal existence (portalName or endpoint related details)");
                throw ex;
            }

            return output;
        }
        /// <summary>
        /// Blocking twin of CMP_ServicePortalNameExists with the same route, payload and tenant
        /// argument; only the error wrapping differs.
        /// </summary>
        public static string CMP_ServicePortalNameExists_MSI(string restApiAddress, string portalName, string localHostname, string localIp, string tenantId, string rsaKeysPath)
        {
            var method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            DebugFlowster.WriteInfo(fullMethodName, "is it in yet?");
            var output = "insert";
            try
            {
                Communication.restApiUrl = restApiAddress.TrimEnd('/');
                DebugFlowster.WriteInfo(fullMethodName, $"initial output: {output}");
                DebugFlowster.WriteInfo(fullMethodName, $"input params in library: {restApiAddress.TrimEnd('/')}, {portalName}, {localHostname}, {localIp}, {tenantId}");
                if (rsaKeysPath.Trim() == "0") rsaKeysPath = string.Empty; // provided on GUI but intentionally disabled
                if (!string.IsNullOrWhiteSpace(rsaKeysPath))
                {
                    var rsaKeys = StringOperations.GetRSAKeysFromFile(rsaKeysPath);
                    Sender._myRsaKeys = StringOperations.DecryptString(rsaKeys.Value.myRsaKeys);
                    Sender._receiversPublicKey = StringOperations.DecryptString(rsaKeys.Value.receiversPublicKey);
                }
                int tenantIdInt;
                try { tenantIdInt = Convert.ToInt32(tenantId); }
                catch { tenantIdInt = -1; }
                var portalParametersForValidation = (portalName, localHostname, localIp);
                // .Result blocks until the reply arrives; a failed request reaches the catch as an
                // AggregateException.
                output = Communication.CallAsync<string>("/api/Installer/CMP_ServicePortalNameExists", MethodEnum.POST, portalParametersForValidation, tenantId).Result;

                DebugFlowster.WriteInfo(fullMethodName, $"whatever success: {output}");
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, fullMethodName, "failed to check for portal existence (portalName or endpoint related details)");
                throw ex;
            }

            return output;
        }
        #endregion

        #region CMP_GetWebPortalParametersForLocalMachine
        /// <summary>
        /// Fetches the stored settings of the portal of the given type on this machine, keyed by
        /// hostname and IP. A null reply is logged and returned as null, so callers must check for
        /// it before reading properties.
        /// </summary>
        public static async Task<WebPortalInstallerVM> CMP_GetWebPortalParametersForLocalMachine(string restApiAddress, string portalType, string localHostname, string localIp, string tenantId, string rsaKeysPath)
        {
            var method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            DebugFlowster.WriteInfo(fullMethodName, "is it in yet?");
            // Starts as an empty view model; a successful await replaces it with the server's
            // object, or with null.
            var output = new WebPortalInstallerVM();
            try
            {
                Communication.restApiUrl = restApiAddress.TrimEnd('/');
                if (rsaKeysPath.Trim() == "0") rsaKeysPath = string.Empty; // provided on GUI but intentionally disabled
                if (!string.IsNullOrWhiteSpace(rsaKeysPath))
                {
                    var rsaKeys = StringOperations.GetRSAKeysFromFile(rsaKeysPath);
                    Sender._myRsaKeys = StringOperations.DecryptString(rsaKeys.Value.myRsaKeys);
                    Sender._receiversPublicKey = StringOperations.DecryptString(rsaKeys.Value.receiversPublicKey);
                }
                DebugFlowster.WriteInfo(fullMethodName, $"initial output: {output}");
                DebugFlowster.WriteInfo(fullMethodName, "input params in library: " + restApiAddress.TrimEnd('/') + ", portalType: " + portalType + ", localhostnameL " + localHostname + ", localIp: " + localIp + ", tenantId: " + tenantId);
                int tenantIdInt;
                try { tenantIdInt = Convert.ToInt32(tenantId); }
                catch { tenantIdInt = -1; }
                // Tuple of (portal type, hostname, IP) identifying which portal on this machine is
                // wanted.
                var structure = (portalType, localHostname, localIp);
                // Posts to the ServicePortal-named route with the tenant id string as the last
                // argument and deserializes the reply into WebPortalInstallerVM.
                output = await Communication.CallAsync<WebPortalInstallerVM>("/api/Installer/CMP_GetServicePortalParametersForLocalMachine", MethodEnum.POST, structure, tenantId);
                // The null branch keeps the success log from reading PortalName on a missing
                // object.
                if (output != null)
                    DebugFlowster.WriteInfo(fullMethodName, $"whatever success:  {output.PortalName}");
                else DebugFlowster.WriteInfo(fullMethodName, $"whatever success: returned null");
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, fullMethodName, "failed to retrieve current machine " + portalType + " details.");
                output.PortalName = "default";
                throw ex;
            }
            return output;
        }
        #endregion

        #region CMP_GetExecutionAgentParametersForLocalMachine
        /// <summary>
        /// Same shape as CMP_GetWebPortalParametersForLocalMachine but for the execution agent,
        /// with no portal type in the lookup; a null reply is likewise returned as is.
        /// </summary>
        public static async Task<ExecutionAgentInstallerVM> CMP_GetExecutionAgentParametersForLocalMachine(string restApiAddress, string localHostname, string localIp, string tenantId, string rsaKeysPath)
        {
            var method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            DebugFlowster.WriteInfo(fullMethodName, "is it in yet?");
            var output = new ExecutionAgentInstallerVM();
            try
            {
                Communication.restApiUrl = restApiAddress.TrimEnd('/');
                if (rsaKeysPath.Trim() == "0") rsaKeysPath = string.Empty; // provided on GUI but intentionally disabled
                if (!string.IsNullOrWhiteSpace(rsaKeysPath))
                {
                    var rsaKeys = StringOperations.GetRSAKeysFromFile(rsaKeysPath);
                    Sender._myRsaKeys = StringOperations.DecryptString(rsaKeys.Value.myRsaKeys);
                    Sender._receiversPublicKey = StringOperations.DecryptString(rsaKeys.Value.receiversPublicKey);
                }
                DebugFlowster.WriteInfo(fullMethodName, $"initial output: {output}");
                DebugFlowster.WriteInfo(fullMethodName, "input params in library: " + restApiAddress.TrimEnd('/') + ", localhostnameL " + localHostname + ", localIp: " + localIp + ", tenantId: " + tenantId);
                int tenantIdInt;
                try { tenantIdInt = Convert.ToInt32(tenantId); }
                catch { tenantIdInt = -1; }
                // The machine is identified by the (hostname, IP) pair only.
                var structure = (localHostname, localIp);
                output = await Communication.CallAsync<ExecutionAgentInstallerVM>("/api/Installer/CMP_GetExecutionAgentParametersForLocalMachine", MethodEnum.POST, structure, tenantId);
                // Checking for null before logging ExecutionAgentName keeps the success path from
                // throwing on an empty reply.
                if (output != null)
                    DebugFlowster.WriteInfo(fullMethodName, $"whatever success:  {output.ExecutionAgentName}");
                else DebugFlowster.WriteInfo(fullMethodName, $"whatever success: returned null");
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, fullMethodName, "failed to retrieve current machine ExecutionAgent details.");
                output.ExecutionAgentName = "default";
                throw ex;
            }
            return output;
        }
        #endregion

        #region GetTenantsConnectionStringsAndIds
        // return dictionary of tenantIds and their connection strings
        public static Dictionary<int, string> GetTenantsConnectionStringsAndIds(string restApiAddress, string rsaKeysPath)
        {
            // Returns the server's map from tenant id to connection string; the empty dictionary
            // created first is replaced by the reply.
            var method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            DebugFlowster.WriteInfo(fullMethodName, "is it in yet?");
            var tenantIdListConnStrPair = new Dictionary<int, string>();
            try
            {
                Communication.restApiUrl = restApiAddress.TrimEnd('/');
                if (rsaKeysPath.Trim() == "0") rsaKeysPath = string.Empty; // provided on GUI but intentionally disabled
                if (!string.IsNullOrWhiteSpace(rsaKeysPath))
                {
                    var rsaKeys = StringOperations.GetRSAKeysFromFile(rsaKeysPath);
                    Sender._myRsaKeys = StringOperations.DecryptString(rsaKeys.Value.myRsaKeys);
                    Sender._receiversPublicKey = StringOperations.DecryptString(rsaKeys.Value.receiversPublicKey);
                }
                // POST with no payload and no tenant argument, blocking until the dictionary
                // arrives.
                tenantIdListConnStrPair = Communication.CallAsync<Dictionary<int, string>>("/api/Installer/GetTenantsConnectionStringsAndIds", MethodEnum.POST).Result;

                // Only the keys are logged, joined with ", " (tenants 1 and 4 log as "1, 4"), so
                // connection strings stay out of the log. A null reply makes Keys throw here and
                // ends in the catch.
                DebugFlowster.WriteInfo(fullMethodName, $"whatever success (1st result): {string.Join(", ", tenantIdListConnStrPair.Keys)}");
                return tenantIdListConnStrPair;
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, fullMethodName, "failed to retrieve tenants list");
                throw ex;
            }
        }
        #endregion

        #region CMP_CheckAvailableExecutionAgents
        /// <summary>
        /// Asks the server for an integer about available execution agents for one tenant and
        /// returns that number unchanged.
        /// </summary>
        public static async Task<int> CMP_CheckAvailableExecutionAgents(string restApiAddress, string tenantId, string rsaKeysPath)
        {
            var method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            DebugFlowster.WriteInfo(fullMethodName, "is it in yet?");
            // On success this starting value is overwritten by the reply; on failure the method
            // throws, so -2 is not returned.
            var availableExecutionAgents = -2;
            try
            {
                Communication.restApiUrl = restApiAddress.TrimEnd('/');
                if (rsaKeysPath.Trim() == "0") rsaKeysPath = string.Empty; // provided on GUI but intentionally disabled
                if (!string.IsNullOrWhiteSpace(rsaKeysPath))
                {
                    var rsaKeys = StringOperations.GetRSAKeysFromFile(rsaKeysPath);
                    Sender._myRsaKeys = StringOperations.DecryptString(rsaKeys.Value.myRsaKeys);
                    Sender._receiversPublicKey = StringOperations.DecryptString(rsaKeys.Value.receiversPublicKey);
                }
                // null fills the payload position, and the tenant id string follows it; the
                // integer result is awaited.
                availableExecutionAgents = await Communication.CallAsync<int>("/api/Installer/CMP_CheckAvailableExecutionAgents", MethodEnum.POST, null, tenantId);

                DebugFlowster.WriteInfo(fullMethodName, $"whatever success (1st result): {availableExecutionAgents.ToString()}");
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, fullMethodName, "failed to check available execution agents");
                throw ex;
            }
            return availableExecutionAgents;
        }
        #endregion

        #region CMP_GetExecutionGroups
        /// <summary>
        /// Returns the execution group list the server sends for the tenant, which may be null if
        /// the server sends none.
        /// </summary>
        public static async Task<List<string>> CMP_GetExecutionGroups(string restApiAddress, string tenantId, string rsaKeysPath)
        {
            var method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            DebugFlowster.WriteInfo(fullMethodName, "is it in yet?");
            var executionGroupsList = new List<string>();
            try
            {
                Communication.restApiUrl = restApiAddress.TrimEnd('/');
                if (rsaKeysPath.Trim() == "0") rsaKeysPath = string.Empty; // provided on GUI but intentionally disabled
                if (!string.IsNullOrWhiteSpace(rsaKeysPath))
                {
                    var rsaKeys = StringOperations.GetRSAKeysFromFile(rsaKeysPath);
                    Sender._myRsaKeys = StringOperations.DecryptString(rsaKeys.Value.myRsaKeys);
                    Sender._receiversPublicKey = StringOperations.DecryptString(rsaKeys.Value.receiversPublicKey);
                }
                // Like the agent check, this sends no payload and only the tenant id string.
                executionGroupsList = await Communication.CallAsync<List<string>>("/api/Installer/CMP_GetExecutionGroups", MethodEnum.POST, null, tenantId);

                DebugFlowster.WriteInfo(fullMethodName, $"whatever success (1st result): {executionGroupsList.ToString()}");
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, fullMethodName, "failed to retrieve execution groups list");
                throw ex;
            }
            return executionGroupsList;
        }
        #endregion

        #region CMP_WebPortal_MigrateCSS
        /// <summary>
        /// Sends the web portal install folder, as a UNC path, to the server and returns its
        /// integer reply.
        /// </summary>
        public static int CMP_WebPortal_MigrateCSS(string restApiAddress, string installdir, string localAddress, string rsaKeysPath)
        {
            var method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            DebugFlowster.WriteInfo(fullMethodName, "is it in yet?");
            var output = 0;
            try
            {
                Communication.restApiUrl = restApiAddress.TrimEnd('/');
                // Every ':' becomes '$' and the machine address is prefixed, so localAddress
                // "srv01" with installdir "C:\Portal" gives "\\srv01\C$\Portal", a path that names
                // the folder from other machines.
                var installdirUnc = $"\\\\{localAddress}\\" + installdir.Replace(':', '$'); // translate to UNC path
                DebugFlowster.WriteInfo(fullMethodName, $"installdirUNC: {installdirUnc}");
                if (rsaKeysPath.Trim() == "0") rsaKeysPath = string.Empty; // provided on GUI but intentionally disabled
                if (!string.IsNullOrWhiteSpace(rsaKeysPath))
                {
                    var rsaKeys = StringOperations.GetRSAKeysFromFile(rsaKeysPath);
                    Sender._myRsaKeys = StringOperations.DecryptString(rsaKeys.Value.myRsaKeys);
                    Sender._receiversPublicKey = StringOperations.DecryptString(rsaKeys.Value.receiversPublicKey);
                }
                // The UNC string alone is the payload, with no tenant argument.
                output = Communication.CallAsync<int>("/api/Installer/CMP_WebPortal_MigrateCSS", MethodEnum.POST, installdirUnc).Result;

                DebugFlowster.WriteInfo(fullMethodName, $"whatever success (1st result): {output.ToString()}");
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, fullMethodName, "failed to migrate css files to the database");
                throw ex;
            }
            return output;
        }
        #endregion

        #region CMP_WebPortal_UpdatePortalType_RemoveNotNullUserId
        /// <summary>
        /// POST with no payload or tenant; the server's boolean replaces the initial true and is
        /// returned.
        /// </summary>
        public static bool CMP_WebPortal_UpdatePortalType_RemoveNotNullUserId(string restApiAddress, string rsaKeysPath)
        {
            var method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            DebugFlowster.WriteInfo(fullMethodName, "is it in yet?");
            var output = true;
            try
            {
                Communication.restApiUrl = restApiAddress.TrimEnd('/');
                if (rsaKeysPath.Trim() == "0") rsaKeysPath = string.Empty; // provided on GUI but intentionally disabled
                if (!string.IsNullOrWhiteSpace(rsaKeysPath))
                {
                    var rsaKeys = StringOperations.GetRSAKeysFromFile(rsaKeysPath);
                    Sender._myRsaKeys = StringOperations.DecryptString(rsaKeys.Value.myRsaKeys);
                    Sender._receiversPublicKey = StringOperations.DecryptString(rsaKeys.Value.receiversPublicKey);
                }
                // Blocks on the reply; a failure surfaces as AggregateException to the catch.
                output = Communication.CallAsync<bool>("/api/Installer/CMP_WebPortal_UpdatePortalType_RemoveNotNullUserId", MethodEnum.POST).Result;

                DebugFlowster.WriteInfo(fullMethodName, $"whatever success (1st result): {output.ToString()}");
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, fullMethodName, "failed to remove CustomTheme portal type entries where the userid is not null");
                throw ex;
            }
            return output;
        }
        #endregion
        #region CMP_WebPortal_UpdatePortalTypeCssTemplate
        /// <summary>
        /// Same pattern as CMP_WebPortal_UpdatePortalType_RemoveNotNullUserId, on the CSS template
        /// route: no payload, boolean result.
        /// </summary>
        public static bool CMP_WebPortal_UpdatePortalTypeCssTemplate(string restApiAddress, string rsaKeysPath)
        {
            var method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            DebugFlowster.WriteInfo(fullMethodName, "is it in yet?");
            var output = true;
            try
            {
                Communication.restApiUrl = restApiAddress.TrimEnd('/');
                if (rsaKeysPath.Trim() == "0") rsaKeysPath = string.Empty; // provided on GUI but intentionally disabled
                if (!string.IsNullOrWhiteSpace(rsaKeysPath))
                {
                    var rsaKeys = StringOperations.GetRSAKeysFromFile(rsaKeysPath);
                    Sender._myRsaKeys = StringOperations.DecryptString(rsaKeys.Value.myRsaKeys);
                    Sender._receiversPublicKey = StringOperations.DecryptString(rsaKeys.Value.receiversPublicKey);
                }
                // The starting true only remains if the call returns without replacing it, and the
                // call either replaces it or throws.
                output = Communication.CallAsync<bool>("/api/Installer/CMP_WebPortal_UpdatePortalTypeCssTemplate", MethodEnum.POST).Result;

                DebugFlowster.WriteInfo(fullMethodName, $"whatever success (1st result): {output.ToString()}");
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, fullMethodName, "failed to append 5.3 css template addition(s) to CustomTheme");
                throw ex;
            }
            return output;
        }
        #endregion

        #region CMP_Upgrade_SaveServicePortalSettingsToFile
        /// <summary>
        /// Asks the server to save a service portal's extra settings; unlike most methods here, the
        /// portal id already arrives as an int.
        /// </summary>
        public static bool CMP_Upgrade_SaveServicePortalSettingsToFile(string restApiAddress, int servicePortalId, string localHostname, string portalType, string tenantId, string rsaKeysPath)
        {
            var method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            DebugFlowster.WriteInfo(fullMethodName, "is it in yet?");
            var output = false;
            try
            {
                Communication.restApiUrl = restApiAddress.TrimEnd('/');
                if (rsaKeysPath.Trim() == "0") rsaKeysPath = string.Empty; // provided on GUI but intentionally disabled
                DebugFlowster.WriteInfo(fullMethodName, $"initial output: {output}");
                DebugFlowster.WriteInfo(fullMethodName, $"input params in library: {restApiAddress.TrimEnd('/')}, {servicePortalId}, {localHostname}, {portalType}, {tenantId}");
                if (!string.IsNullOrWhiteSpace(rsaKeysPath))
                {
                    var rsaKeys = StringOperations.GetRSAKeysFromFile(rsaKeysPath);
                    Sender._myRsaKeys = StringOperations.DecryptString(rsaKeys.Value.myRsaKeys);
                    Sender._receiversPublicKey = StringOperations.DecryptString(rsaKeys.Value.receiversPublicKey);
                }
                int tenantIdInt;
                try { tenantIdInt = Convert.ToInt32(tenantId); }
                catch { tenantIdInt = -1; }
                // Tuple of (portal id, hostname, portal type), sent with the tenant id string.
                var extractParameters = (servicePortalId, localHostname, portalType);
                // Blocks and reads back the server's boolean, which is then returned.
                output = Communication.CallAsync<bool>("/api/Installer/CMP_Upgrade_SaveServicePortalSettingsToFile", MethodEnum.POST, extractParameters, tenantId).Result;

                DebugFlowster.WriteInfo(fullMethodName, $"whatever success: {output.ToString()}");
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, fullMethodName, "failed to save service portal additional details (bound user/group)");
                throw ex;
            }
            return output;
        }
        #endregion
        #region CMP_Upgrade_RestoreServicePortalSettingsFromFile
        /// <summary>
        /// Counterpart of CMP_Upgrade_SaveServicePortalSettingsToFile; the stored settings are
        /// located by hostname and portal type, with no portal id.
        /// </summary>
        public static bool CMP_Upgrade_RestoreServicePortalSettingsFromFile(string restApiAddress, string localHostname, string portalType, string tenantId, string rsaKeysPath)
        {
            var method = MethodBase.GetCurrentMethod();
            var fullMethodName = $"{method.DeclaringType}.{method.Name}";
            DebugFlowster.WriteInfo(fullMethodName, "is it in yet?");
            var output = false;
            try
            {
                Communication.restApiUrl = restApiAddress.TrimEnd('/');
                DebugFlowster.WriteInfo(fullMethodName, $"initial output: {output}");
                DebugFlowster.WriteInfo(fullMethodName, $"input params in library: {restApiAddress.TrimEnd('/')}, {localHostname}, {portalType}, {tenantId}");
                if (rsaKeysPath.Trim() == "0") rsaKeysPath = string.Empty; // provided on GUI but intentionally disabled
                if (!string.IsNullOrWhiteSpace(rsaKeysPath))
                {
                    var rsaKeys = StringOperations.GetRSAKeysFromFile(rsaKeysPath);
                    Sender._myRsaKeys = StringOperations.DecryptString(rsaKeys.Value.myRsaKeys);
                    Sender._receiversPublicKey = StringOperations.DecryptString(rsaKeys.Value.receiversPublicKey);
                }
                int tenantIdInt;
                try { tenantIdInt = Convert.ToInt32(tenantId); }
                catch { tenantIdInt = -1; }
                // Two-element tuple payload, with the tenant id string passed after it.
                var extractParameters = (localHostname, portalType);
                // Blocking POST whose boolean reply is returned; on failure the AggregateException
                // is logged and rethrown.
                output = Communication.CallAsync<bool>("/api/Installer/CMP_Upgrade_RestoreServicePortalSettingsFromFile", MethodEnum.POST, extractParameters, tenantId).Result;

                DebugFlowster.WriteInfo(fullMethodName, $"whatever success: {output.ToString()}");
            }
            catch (Exception ex)
            {
                DebugFlowster.WriteException(ex, fullMethodName, "failed to restore service portal additional details (bound user/group)");
                throw ex;
            }
            return output;
        }
        #endregion

    } // end of class RestApiCalls
} // end of namespace
