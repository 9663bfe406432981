/*
 * Wraps calls to a WCF administration service for the desktop client. openConnection builds an
 * AdministrationClient by first trying the stored default endpoint and then UDP discovery scoped
 * to the configured platform GUID. Every other method gets a fresh client from it, makes one
 * service call (usually passing the tenant id and token from GlobalData) and returns the result.
 * DefaultConnectionEndpoint and EndpointConnected are static state shared by all calls, so one
 * successful discovery changes where later calls connect. Most wrappers log failures and return an
 * empty list, false, null or a blank object, while the ones without a try let errors reach the
 * caller.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster;
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.Windows;
using System.Windows.Threading;
using RALVIDOR.Classes.Products;
using System.ServiceModel.Discovery;
using System.Collections.ObjectModel;

namespace RALVIDOR.Flowster.Administrator.Classes
{
    internal partial class ServiceInterface
    {

        #region Connection

        /// <summary>
        /// Copies the string's UTF-16 code units byte for byte, two bytes per char in the machine's
        /// byte order, with no text encoding step. For example, "ab" becomes 4 bytes. A null string
        /// throws.
        /// </summary>
        internal static byte[] GetBytes(string str)
        {
            // sizeof(char) is 2, so the buffer holds exactly the raw char data.
            byte[] bytes = new byte[str.Length * sizeof(char)];
            System.Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
            return bytes;
        }
        /// <summary>
        /// Reverses GetBytes by copying the bytes back into chars and appending each char to a new
        /// SecureString. openConnection passes the result as the second argument to
        /// Decrypt.TripleDES.
        /// </summary>
        internal static System.Security.SecureString GetString(byte[] bytes)
        {
            // The input must have an even length. With an odd length the division drops the last
            // byte, and the BlockCopy below then asks for more bytes than the char array holds, so
            // it throws.
            char[] chars = new char[bytes.Length / sizeof(char)];
            System.Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);

            System.Security.SecureString password = new System.Security.SecureString();

            foreach (char c in chars)
                password.AppendChar(c);

            return password;
        }
        public static string GetIP(string url)
        {
            if (url == null)
                return "";

            url = url.Replace("http://", "");
            url = url.Replace("https://", "");
            // Every slash is removed, not just the trailing one, so path segments are joined onto
            // the host text.
            url = url.Replace("/", "");

            // Only the first colon counts, and everything after it is dropped.
            if (url.Contains(":"))
                url = url.Substring(0, url.IndexOf(":"));

            return url;
        }

        /// <summary>
        /// Runs up to two rounds. Each round tries the default endpoint first and then every
        /// endpoint found by discovery. The first client that opens and passes the platform GUID
        /// check is returned still open, and the caller must close or dispose it. If the second
        /// round also fails, the UI is switched to the service status page and an exception is
        /// thrown, so callers without a try see that failure.
        /// </summary>
        public static AdministrationClient openConnection()
        {

            // Each setting is read from a new ConfigManagerValueSetting once per call and shared
            // by both rounds.
            string username = new ConfigManagerValueSetting()["UserName"].ToString();
            string password = new ConfigManagerValueSetting()["Password"].ToString();
            string domain = new ConfigManagerValueSetting()["Domain"].ToString();

            // try to connect 2 times
            for (int i = 0; i < 2; i++)
            {
                // A new client is built each round; the try below replaces it with one bound to
                // the chosen endpoint.
                AdministrationClient clientAdmin = new AdministrationClient();

                // Any failure in this block, including the GUID mismatch thrown below, is
                // swallowed so the round goes on to discovery.
                try
                {
                    // activate administration client
                    clientAdmin = string.IsNullOrEmpty(DefaultConnectionEndpoint) ? new AdministrationClient() :
                        new AdministrationClient("WSHttpBinding_IAdministration",
                            new System.ServiceModel.EndpointAddress(new Uri(DefaultConnectionEndpoint),
                                System.ServiceModel.EndpointIdentity.CreateUpnIdentity("domain\\username")));

                    // Explicit Windows credentials are set only when user name, decrypted password
                    // and domain are all non-empty. Otherwise the client keeps its default
                    // credentials. The password is decrypted twice, once for the check and once
                    // for the credential.
                    if (!string.IsNullOrEmpty(username) && !string.IsNullOrEmpty(Decrypt.TripleDES(password, GetString(GlobalData.Instance.lsb))) && !string.IsNullOrEmpty(domain))
                    {
                        clientAdmin.ClientCredentials.Windows.ClientCredential = new NetworkCredential(username, Decrypt.TripleDES(password, GetString(GlobalData.Instance.lsb)), domain);
                    }

                    // open connection
                    clientAdmin.Open();

                    // CheckAccess is true only on the UI thread. From any other thread the label
                    // is left unchanged instead of raising a cross-thread exception. The label
                    // uses EndpointConnected from an earlier connection, because the field is
                    // assigned only after the GUID check below.
                    if (App.mainView.Dispatcher.CheckAccess())
                        App.mainView.lbl_wndMainStatus.Content = "Engine " + (DefaultConnectionEndpoint == "" ? GetIP(EndpointConnected).ToString() : GetIP(EndpointConnected));

                    // The check runs after Open, so a reachable service on a different platform is
                    // rejected unless IgnoreGuid is set. The exception is caught below and sends
                    // the round to discovery.
                    if (clientAdmin.GetPlatformGuid() != new ConfigManagerValueSetting()["PlatformGuid"] && !IgnoreGuid)
                        throw new Exception("Different platform guids on Administrator and Administration.");

                    // Records the address actually connected, which later status text reads.
                    EndpointConnected = clientAdmin.Endpoint.Address.ToString();

                    return clientAdmin;
                }
                catch (Exception)
                {
                }

                // Discovery sends a UDP probe, so this call can block for up to the Duration set
                // below.
                DiscoveryClient client = new DiscoveryClient(new UdpDiscoveryEndpoint());

                // find endpoints
                FindCriteria criteria = new FindCriteria(typeof(IAdministration));
                // Bounds how long Find waits, five seconds per round, so two failed rounds spend
                // at least ten seconds in discovery.
                criteria.Duration = TimeSpan.FromSeconds(5);
                // Only services that advertise the scope urn:guid:<PlatformGuid> answer, so
                // discovery is limited to this platform.
                criteria.Scopes.Add(new Uri("urn:guid:" + new ConfigManagerValueSetting()["PlatformGuid"].ToString()));
                // With MaxResults at 1, Find can return as soon as one matching endpoint replies,
                // and the loop below sees at most one address.
                criteria.MaxResults = 1;
                // The collection may be empty, in which case the loop is skipped and the round
                // ends without a client.
                Collection<EndpointDiscoveryMetadata> endpoints = client.Find(criteria).Endpoints;
                client.Close();

                // found some
                foreach (System.ServiceModel.EndpointAddress end in endpoints.Select(a => a.Address))
                {
                    // A failure on one discovered endpoint is swallowed so the next one, or the
                    // next round, is tried.
                    try
                    {
                        // activate client
                        clientAdmin = new AdministrationClient("WSHttpBinding_IAdministration", end);

                        // Uses the same credential rule as the default-endpoint attempt.
                        if (!string.IsNullOrEmpty(username) && !string.IsNullOrEmpty(Decrypt.TripleDES(password, GetString(GlobalData.Instance.lsb))) && !string.IsNullOrEmpty(domain))
                            clientAdmin.ClientCredentials.Windows.ClientCredential =
                                new NetworkCredential(username, Decrypt.TripleDES(password, GetString(GlobalData.Instance.lsb)), domain);

                        clientAdmin.Open();

                        // A GUID mismatch skips this endpoint without returning, unless IgnoreGuid
                        // is set.
                        if (clientAdmin.GetPlatformGuid() != new ConfigManagerValueSetting()["PlatformGuid"] && !IgnoreGuid)
                            continue;

                        // Stores the discovered address, so the next openConnection tries it
                        // directly before probing again.
                        DefaultConnectionEndpoint = end.Uri.ToString();

                        // The label is updated only on the UI thread, here with the full
                        // discovered URI.
                        if (App.mainView.Dispatcher.CheckAccess())
                            App.mainView.lbl_wndMainStatus.Content = "Engine:" + DefaultConnectionEndpoint;

                        return clientAdmin;
                    }
                    catch (Exception)
                    {
                    }
                }

                // After the first round nothing happens here, so the loop retries. Only the second
                // round ends in failure.
                if (i >= 1)
                {
                    // UI changes are made only on the UI thread. From another thread, only the
                    // exception below reports the failure.
                    if (App.mainView.Dispatcher.CheckAccess())
                    {
                        App.mainView.lbl_wndMainStatus.Content = "Administration is not running";
                        // Disables the ribbon and shows the status page, so the user cannot use
                        // features that need the service.
                        App.mainView.uiribbonControl.IsEnabled = false;

                        App.mainView.frameMain.Navigate(App.mainView.serviceStatusPage);
                        App.mainView.lblPageTitle.Content = "Service Status";
                    }

                    // This is the exception that wrappers catching Exception log and turn into
                    // their default return value.
                    throw new Exception("No valid(working) Administration service found.");
                }

            }

            return null;
        }

        #endregion

        /// <summary>
        /// Like most wrappers below, this opens a new connection per call and disposes it through
        /// using. A failure to connect or to call is logged and turns into an empty list.
        /// </summary>
        internal static List<PersistanceLog> GetPersistanceLogsByWFGUID(string wfGUID)
        {
            try
            {
                using (AdministrationClient clientAdmin = openConnection())
                {
                    return clientAdmin.GetPersistanceLogsByWFGuid(wfGUID, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                }
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "ServiceInterface.GetPersistanceLogsByWFGUID(wfGUID)");
                return new List<PersistanceLog>();
            }
        }

        /// <summary>
        /// Returns false on any failure, so the caller cannot tell a refused request from an
        /// unreachable service.
        /// </summary>
        internal static Boolean AssignGVsToTimestamp(int id_WorkfowTimestamp)
        {
            try
            {
                using (AdministrationClient clientAdmin = openConnection())
                {
                    return clientAdmin.AssignGVsToTimestamp(id_WorkfowTimestamp, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                }
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "ServiceInterface.AssignGVsToTimestamp()");
                return false;
            }
        }

        /// <summary>
        /// Sends the whole list and the variable id in a single call. Any failure gives false.
        /// </summary>
        internal static Boolean AddGVAttributes(List<VariableAttribute> list, int variable_ID)
        {
            try
            {
                using (AdministrationClient clientAdmin = openConnection())
                {
                    return clientAdmin.AddGVAttributes(list, variable_ID, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                }
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "ServiceInterface.AddGVAttribute()");
                return false;
            }
        }

        /// <summary>
        /// A null persistableValue is passed on to the service unchanged. Unlike most wrappers, the
        /// tenant and token go first and the timestamp id goes last.
        /// </summary>
        internal static Boolean TogglePersistableWorkflows(int id_WorkfowTimestamp, bool? persistableValue = null)
        {
            try
            {
                using (AdministrationClient clientAdmin = openConnection())
                {
                    return clientAdmin.TogglePersistableWorkflows(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal, persistableValue, id_WorkfowTimestamp);
                }
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "ServiceInterface.TogglePersistableWorkflows()");
                return false;
            }
        }

        /// <summary>
        /// Like the toggle call, this sends the tenant and token before the timestamp id. It
        /// returns false on failure.
        /// </summary>
        internal static Boolean RepairPersistableWfs(int id_WorkfowTimestamp)
        {
            try
            {
                using (AdministrationClient clientAdmin = openConnection())
                {
                    return clientAdmin.RepairPersistableWorkflows(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal, id_WorkfowTimestamp);
                }
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "ServiceInterface.RepairPersistableWfs()");
                return false;
            }
        }

        /// <summary>
        /// False is returned both when the service reports false and when the call fails.
        /// </summary>
        internal static Boolean GetPersistableState(int id_WorkfowTimestamp)
        {
            try
            {
                using (AdministrationClient clientAdmin = openConnection())
                {
                    return clientAdmin.GetPersistableState(id_WorkfowTimestamp, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                }
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "ServiceInterface.GetPersistableState()");
                return false;
            }
        }

        /// <summary>
        /// Passes the caller's identity and isAdmin flag along with the category. Any failure gives
        /// an empty list.
        /// </summary>
        internal static List<WorkflowTimestamp> GetTimestampsForCategCore(int categId, int userId, string username, string domain, bool isAdmin)
        {
            try
            {
                using (AdministrationClient clientAdmin = openConnection())
                {
                    return clientAdmin.GetTimestampsForCategCore(categId, userId, username, domain, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal, isAdmin);
                }
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "ServiceInterface.GetTimestampsForCategCore()");
                return new List<WorkflowTimestamp>();
            }
        }

        /// <summary>
        /// An empty list is returned on failure, the same as a variable that has no attributes.
        /// </summary>
        internal static List<VariableAttribute> GetGVAttributes(int variable_ID)
        {
            try
            {
                using (AdministrationClient clientAdmin = openConnection())
                {
                    return clientAdmin.GetGVAttributes(variable_ID, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                }
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "ServiceInterface.GetGVAttributes()");
                return new List<VariableAttribute>();
            }
        }

        /// <summary>
        /// Returns null on failure. The log entry uses the GetGVAttributes label.
        /// </summary>
        internal static Activity_Approval_Detail_DTO GetActivity_Approval_Detail(int id)
        {
            try
            {
                using (AdministrationClient clientAdmin = openConnection())
                {
                    return clientAdmin.GetActivityApprovalDetail(id, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                }
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "ServiceInterface.GetGVAttributes()");
                return null;
            }
        }

        /// <summary>
        /// Sends the whole attribute object. False means failure or refusal.
        /// </summary>
        internal static Boolean EditGVAttribute(VariableAttribute attribute)
        {
            try
            {
                using (AdministrationClient clientAdmin = openConnection())
                {
                    return clientAdmin.EditGVAttribute(attribute, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                }
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "ServiceInterface.EditGVAttribute()");
                return false;
            }
        }

        /// <summary>
        /// Deletes by attribute id only. False on any failure.
        /// </summary>
        internal static Boolean DeleteGVAttribute(int attributeId)
        {
            try
            {
                using (AdministrationClient clientAdmin = openConnection())
                {
                    return clientAdmin.DeleteGVAttribute(attributeId, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                }
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "ServiceInterface.DeleteGVAttribute()");
                return false;
            }
        }

        /// <summary>
        /// Applies the given profile to the timestamp on the service side. False on failure.
        /// </summary>
        internal static Boolean LoadProfileByIdForWorkflow(int profileId, int timestampId)
        {
            try
            {
                using (AdministrationClient clientAdmin = openConnection())
                {
                    return clientAdmin.LoadProfileByID(profileId, timestampId, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                }
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "ServiceInterface.LoadProfileByIdForWorkflow()");
                return false;
            }
        }

        /// <summary>
        /// Takes a timestamp id despite the service method's name. False on failure.
        /// </summary>
        internal static Boolean ResetProfileByTiD(int timestampId)
        {
            try
            {
                using (AdministrationClient clientAdmin = openConnection())
                {
                    return clientAdmin.ResetProfileById(timestampId, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                }
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "ServiceInterface.ResetProfileById()");
                return false;
            }
        }

        /// <summary>
        /// Sends the LDAP parameters as given, with no tenant or token. Any failure, including no
        /// connection, reads as a failed test.
        /// </summary>
        internal static Boolean TestLDAPConnection(string username, string password, string fqdn, string hostName, int port, bool useSSL)
        {
            try
            {
                using (AdministrationClient clientAdmin = openConnection())
                {
                    return clientAdmin.TestLDAPConnection(username, password, fqdn, hostName, port, useSSL);
                }
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "ServiceInterface.TestLDAPConnection()");
                return false;
            }
        }

        /// <summary>
        /// This overload and the next send no tenant or token, only the credentials to check. Any
        /// failure gives false, the same as invalid credentials.
        /// </summary>
        internal static Boolean ValidateCredentials(string userName, string password)
        {
            try
            {
                using (AdministrationClient clientAdmin = openConnection())
                {
                    return clientAdmin.ValidateSimpleCredentials(userName, password);
                }
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "ServiceInterface.ValidateCredentials()");
                return false;
            }
        }

        /// <summary>
        /// Passes the selected domain object and the isMachineDomain flag to the service's
        /// domain-aware check.
        /// </summary>
        internal static Boolean ValidateCredentials(ADDomain selectedDomain, bool isMachineDomain, string samAccount, string password)
        {
            try
            {
                using (AdministrationClient clientAdmin = openConnection())
                {
                    return clientAdmin.ValidateCredentials(selectedDomain, isMachineDomain, samAccount, password);
                }
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "ServiceInterface.ValidateCredentials()");
                return false;
            }
        }

        /// <summary>
        /// There is no try here, so connection or service errors propagate to the caller. The using
        /// still disposes the client.
        /// </summary>
        internal static bool CheckGVFolderForAnyTimestampsAssigned(int iD)
        {
            using (AdministrationClient clientAdmin = openConnection())
            {
                return clientAdmin.CheckGVFolderForAnyTimestampsAssigned(iD, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// Like the check above, this has no try and returns the service's list unchanged.
        /// </summary>
        internal static List<string> GVFolderForAnyTimestampsAssigned(int iD)
        {
            using (AdministrationClient clientAdmin = openConnection())
            {
                return clientAdmin.GVFolderForAnyTimestampsAssigned(iD, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// openConnection sits outside the try, so a missing service throws. Only errors from the
        /// call itself give an empty string.
        /// </summary>
        public static string GetEmailBySAMACcount(string samAccount, string domain)
        {
            AdministrationClient clientAdmin = openConnection();
            try
            {
                return clientAdmin.GetEmailForAccount(samAccount, domain, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Returns nothing, so callers cannot tell whether the assignment succeeded. On failure the
        /// error is logged and the client is aborted.
        /// </summary>
        internal static void AddGVToWFTimestamp(int timestampId, int paramId)
        {
            AdministrationClient clientAdmin = openConnection();
            try
            {
                clientAdmin.AddGVToWFTimestamp(timestampId, paramId, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "ServiceInterface.AddGVToWFTimestamp()");
                clientAdmin.Abort();
            }
        }

        /// <summary>
        /// Connection failures throw, while call failures are logged, abort the client and give an
        /// empty list.
        /// </summary>
        internal static List<string> GetTimestampsForGVByName(string name)
        {
            AdministrationClient clientAdmin = openConnection();
            try
            {
                return clientAdmin.GetTimestampsForGVByName(name, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "ServiceInterface.GetTimestampsForGVByName()");
                clientAdmin.Abort();
                return new List<string>();
            }
        }

        /// <summary>
        /// False is returned on failure, the same as when the pair does not exist.
        /// </summary>
        internal static bool CheckGVTimestampExistence(string gvName, int timestampId, int paramId)
        {
            AdministrationClient clientAdmin = openConnection();
            try
            {
                return clientAdmin.CheckGVTimestampExistence(gvName, timestampId, paramId, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "ServiceInterface.CheckGVTimestampExistence()");
                clientAdmin.Abort();
                return false;
            }
        }

        /// <summary>
        /// Has no try, so errors reach the caller.
        /// </summary>
        internal static List<string> GetTimestampsForGlobalVariable(int iD)
        {
            using (AdministrationClient clientAdmin = openConnection())
            {
                return clientAdmin.GetTimestampsForGlobalVariable(iD, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// Has no try. The folder object is returned as the service sends it.
        /// </summary>
        internal static CFolder GetGVFolder(int folderID)
        {
            using (AdministrationClient clientAdmin = openConnection())
            {
                return clientAdmin.GetGVFolder(folderID, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// Looks the folder up by name, with no try.
        /// </summary>
        internal static CFolder GetGVFolderByName(string folderName)
        {
            using (AdministrationClient clientAdmin = openConnection())
            {
                return clientAdmin.GetGVFolderByName(folderName, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// Returns true when a connection opens. If bChangeDebugStatus is set, it also pushes the
        /// current debug mode to the service first. A failure to connect throws from openConnection
        /// rather than returning false.
        /// </summary>
        public static bool CheckService()
        {

            AdministrationClient clientAdmin = openConnection();

            try
            {
                // set debug mode
                if (ServiceInterface.bChangeDebugStatus)
                {
                    clientAdmin.SetDebugMode(GlobalData.Instance.DebugMode, GlobalData.Instance.tenantId);
                    // The flag is cleared only after SetDebugMode succeeds. If the call throws,
                    // the flag stays set and the next CheckService sends the request again.
                    ServiceInterface.bChangeDebugStatus = false;
                    Logger.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "Requesting Debug Mode = " + GlobalData.Instance.DebugMode.ToString());
                }

                // Closed explicitly because this method does not use a using block.
                clientAdmin.Close();
                return true;
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "ServiceInterface.CheckService()");
                clientAdmin.Abort();
                return false;
            }
        }

        public static string GetUsernameById(int id)
        {
            AdministrationClient clientAdmin = openConnection();

            try
            {
                // If the service returns no user, reading Identifier throws. That exception is
                // caught and the method returns null.
                return clientAdmin.GetUserById(id, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal).Identifier;
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "ServiceInterfaceController.GetTimestampsApprovalFromActivity()");
                return null;
            }
        }

        public static List<InstancesTable> getDurableInstances(string wfguid)
        {
            AdministrationClient clientAdmin = openConnection();

            try
            {
                // Sends only the tenant id, with no token.
                return clientAdmin.getDurableInstances(wfguid, GlobalData.Instance.tenantId);
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "ServiceInterface.getDurableInstances()");
                return null;
            }
        }

        /// <summary>
        /// Opens a connection, closes it, and then opens a new one. It returns true when the second
        /// connection opens. The first openConnection is outside any try, so a service that is
        /// already unreachable throws instead of returning false.
        /// </summary>
        public static bool RestartService()
        {
            AdministrationClient clientAdmin = openConnection();
            if (clientAdmin.State == CommunicationState.Opened || clientAdmin.State == CommunicationState.Opening)
            {
                try
                {
                    // If a graceful close fails, Abort tears the channel down instead.
                    clientAdmin.Close();
                }
                catch
                {
                    clientAdmin.Abort();
                }
            }

            try
            {
                clientAdmin = openConnection();
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "ServiceInterface.RestartService - Service restart failed");
                return false;
            }
            return true;
        }

        public static string LocalIPAddress()
        {
            return RALVIDOR.Products.Network.GetLocalIp();
        }

        /// <summary>
        /// Sends the serializable exception, the message and the current app hash to the service.
        /// There is no try, so a failure to connect throws to the caller.
        /// </summary>
        internal static void LogException(RALVIDOR.Exceptions.SerializableException ex, string message)
        {
            using (AdministrationClient clientAdmin = openConnection())
            {
                clientAdmin.LogException(log, Logging.CurrentAppHash, message, ex, GlobalData.Instance.tenantId);
            }
        }

        /// <summary>
        /// Unlike CheckService, this sends the given value directly and leaves bChangeDebugStatus
        /// alone.
        /// </summary>
        internal static Boolean SetDebugMode(bool debugMode)
        {
            using (AdministrationClient clientAdmin = openConnection())
            {
                return clientAdmin.SetDebugMode(debugMode, GlobalData.Instance.tenantId);
            }
        }

        /// <summary>
        /// Any failure, including no reachable service, returns the localized phrase instead of a
        /// version string.
        /// </summary>
        internal static String GetEngineVersion()
        {
            try
            {
                using (AdministrationClient clientAdmin = openConnection())
                {
                    return clientAdmin.GetEngineVersion();
                }
            }
            catch
            {
                // Old engine version presence
                return LMC.Phrase["Old engine version"];
            }
        }

        /// <summary>
        /// If sessionID is not -1, it first refreshes the session's last-active time. In every case
        /// it then calls CloseNonActiveSessions. Any exception from either step is logged and gives
        /// false.
        /// </summary>
        public static Boolean TestConnection()
        {
            try
            {
                if (GlobalData.Instance.sessionID != -1)
                    UpdateLastActive(GlobalData.Instance.sessionID);
                CloseNonActiveSessions();
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "ServiceInterface.TestConnection()");
                return false;
            }
            return true;
        }

        /// <summary>
        /// False on failure, the same as a category that is not read-only.
        /// </summary>
        public static Boolean IsCategoryReadOnly(string name)
        {
            try
            {
                using (AdministrationClient clientAdmin = openConnection())
                {
                    return clientAdmin.IsCategoryReadOnly(name, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                }
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "ServiceInterface.IsCategoryReadOnly(string name)");
            }
            return false;
        }

        /// <summary>
        /// False on failure, the same as no matching entries.
        /// </summary>
        internal static bool HasAnyEntries(CustomDirectoryEntry root, string filter)
        {
            try
            {
                using (AdministrationClient clientAdmin = openConnection())
                {
                    return clientAdmin.HasAnyEntries(root, filter, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                }
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "ServiceInterface.HasAnyEntries()");
            }
            return false;
        }

        /// <summary>
        /// Errors are swallowed without logging, so a failed save is silent.
        /// </summary>
        public static void SetLanguageType(string type)
        {
            try
            {
                using (AdministrationClient clientAdmin = openConnection())
                {
                    clientAdmin.SetLanguageType(type, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Has no try, so connection errors reach the caller.
        /// </summary>
        public static List<WorkflowCategory> GetWorkflowsPerUser(int userId, string username, string domain)
        {
            using (AdministrationClient clientAdmin = openConnection())
            {
                return clientAdmin.GetWorkflowsForUser(userId, username, domain, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// A non-blank language.txt under the roaming AppData FlowsterSolutions folder takes
        /// priority, and its first line is returned in lower case. Otherwise the service setting is
        /// used. If that is "auto" or missing, the current culture's language is used when LMC
        /// lists it, and otherwise "Auto" is returned.
        /// </summary>
        public static string GetLanguageType()
        {
            string folder = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string path = System.IO.Path.Combine(folder, "FlowsterSolutions", "language.txt");

            string language = "en";

            // The file is used only when its whole text is non-blank.
            if (File.Exists(path) && !string.IsNullOrEmpty(File.ReadAllText(path).Trim()))
            {
                string[] lines = File.ReadAllLines(path);
                language = lines != null && lines.Count() > 0 ? lines[0] : "auto";
                // The value is lower-cased and trimmed, so "AUTO " and "auto" are treated the
                // same.
                language = language.ToLower().Trim();

                if (language == "auto")
                {
                    try
                    {
                        // Keeps the part before the first hyphen. For example, "de-DE" gives "de",
                        // and a culture named "fr" stays "fr".
                        language = System.Threading.Thread.CurrentThread.CurrentCulture.Name.Split('-')[0];
                    }
                    catch
                    {
                        language = "en";
                    }
                }

                return language;
            }

            // This default is returned when the service call fails before any assignment below.
            string Language = "Auto";

            try
            {
                using (AdministrationClient clientAdmin = openConnection())
                {
                    // Each GetLanguageType call here is a separate service round trip.
                    if (clientAdmin.GetLanguageType(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal) != null && clientAdmin.GetLanguageType(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal) != "")
                    {
                        if (clientAdmin.GetLanguageType(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal) == "auto")
                        {
                            // Turns the service's "auto" into "Auto" so the check below matches
                            // it.
                            Language = LMC.UppercaseFirst(clientAdmin.GetLanguageType(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal));
                        }
                        else
                        {
                            Language = clientAdmin.GetLanguageType(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                        }
                    }
                    // An empty or null service value also leaves "Auto", so it falls back to the
                    // culture too.
                    if (Language == "Auto")
                    {
                        Language = System.Threading.Thread.CurrentThread.CurrentCulture.Name.Split('-')[0];
                        List<string> list = LMC.LanguageTypesAvailable;
                        // The culture's language is kept only if it is in LanguageTypesAvailable.
                        // For example, with a list holding "en" and "de", culture "fr-FR" gives
                        // "fr", which is not listed, so "Auto" is returned.
                        if (list.Contains(Language))
                        {
                            if (list.FirstOrDefault(a => a == Language) != null)
                                Language = list.FirstOrDefault(a => a == Language);
                            else
                                Language = "Auto";
                        }
                        else
                            Language = "Auto";
                    }
                }
            }
            catch
            {
            }

            return Language;
        }

        /// <summary>
        /// An empty list is returned on failure, the same as an entry with no children.
        /// </summary>
        internal static List<CustomDirectoryEntry> GetDirectoryEntryChildren(CustomDirectoryEntry customEntry)
        {
            try
            {
                using (AdministrationClient clientAdmin = openConnection())
                {
                    return clientAdmin.GetDirectoryEntryChildren(customEntry, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                }
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "ServiceInterface.GetDirectoryEntryChildren()");
                return new List<CustomDirectoryEntry>();
            }
        }

        /// <summary>
        /// False on failure, the same as a timestamp that is not read-only.
        /// </summary>
        public static Boolean IsWFTimestampReadOnly(string name)
        {
            try
            {
                using (AdministrationClient clientAdmin = openConnection())
                {
                    return clientAdmin.IsWFTimestampReadOnly(name, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                }
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "ServiceInterface.IsWFTimestampReadOnly(string name)");
            }
            return false;
        }

        /// <summary>
        /// Sends only the tenant id. Each tuple carries the three strings exactly as the service
        /// returns them. Any failure gives an empty list.
        /// </summary>
        internal static List<Tuple<String, String, String>> GetScheduleParameters(int schedId)
        {
            try
            {
                using (AdministrationClient clientAdmin = openConnection())
                {
                    return clientAdmin.GetScheduleParameters(schedId, GlobalData.Instance.tenantId);
                }
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "ServiceInterface.GetWorkflowParameters(v schedId)");
            }
            return new List<Tuple<String, String, String>>();
        }

        /// <summary>
        /// On failure, a new empty CustomDirectoryEntry is returned instead of the input, so any
        /// properties the caller had are not kept.
        /// </summary>
        internal static CustomDirectoryEntry LoadDirectoryEntryProperties(CustomDirectoryEntry entry)
        {
            try
            {
                using (AdministrationClient clientAdmin = openConnection())
                {
                    return clientAdmin.LoadDirectoryEntryProperties(entry, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                }
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "ServiceInterface.LoadDirectoryEntryProperties()");
            }
            return new CustomDirectoryEntry();
        }

        /// <summary>
        /// Null means the call failed, not a workflow status.
        /// </summary>
        internal static string GetWorkflowStatus(String sWfGUID)
        {
            try
            {
                using (AdministrationClient clientAdmin = openConnection())
                {
                    return clientAdmin.GetWorkflowStatus(sWfGUID, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                }
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "ServiceInterface.GetWorkflowStatus()");
            }
            return null;
        }

        /// <summary>
        /// Runs a tenant-wide update on the service. False on failure.
        /// </summary>
        internal static Boolean UpdateGroupChildNames()
        {
            try
            {
                using (AdministrationClient clientAdmin = openConnection())
                {
                    return clientAdmin.UpdateGroupChildNames(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                }
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "ServiceInterface.UpdateGroupChildNames()");
            }
            return false;
        }

        /// <summary>
        /// Passes the root path, bind credentials and SSL flag to the service, which does the
        /// directory search. An empty list means an error or no results.
        /// </summary>
        internal static List<CustomDirectoryEntry> GetDirectoryEntries(string c_sRootDSE, string username, string password, string filter, bool usessl)
        {
            try
            {
                using (AdministrationClient clientAdmin = openConnection())
                {
                    return clientAdmin.GetDirectoryEntries(c_sRootDSE, username, password, filter, usessl, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                }
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "ServiceInterface.GetDirectoryEntries()");
            }
            return new List<CustomDirectoryEntry>();
        }

        internal static List<CustomDirectoryEntry> GetDirectoryEntriesByEntry(CustomDirectoryEntry entry, string filter, SearchScope scope)
        {
            try
            {
                using (AdministrationClient clientAdmin = openConnection())
                {
                    // The service returns the list, and the loop below copies it into a new list.
                    // A null result makes the foreach throw, and that exception leads to the empty
                    // list at the end.
                    List<CustomDirectoryEntry> result = clientAdmin.GetDirectoryEntriesByEntry(entry, filter, scope, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                    List<CustomDirectoryEntry> converted = new List<CustomDirectoryEntry>();

                    foreach (var item in result)
                    {
                        converted.Add(item);
                    }

                    return converted;
                }
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "ServiceInterface.GetDirectoryEntriesByEntry()");
            }
            return new List<CustomDirectoryEntry>();
        }

        /// <summary>
        /// Returns 0 on failure, the same as a search with no matches.
        /// </summary>
        internal static int GetEntriesCount(CustomDirectoryEntry root, string filter)
        {
            try
            {
                using (AdministrationClient clientAdmin = openConnection())
                {
                    return clientAdmin.GetEntriesCount(root, filter, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                }
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "ServiceInterface.GetEntries()");
            }
            return 0;
        }
    }
}
