/*
 * Static helpers that pass administration requests from the admin UI to a WCF AdministrationClient
 * proxy. Most helpers open a proxy with openConnection, add the tenant id and token held in
 * GlobalData.Instance, forward the call and let the using block dispose the proxy. A few add local
 * work: registry writes, MD5 hex hashing, reading image files, DNS SRV lookups, recursive workflow
 * counting and UDP discovery of administration services. Changes to permission-category mappings
 * start a background rebuild of the user cache, guarded by the shared flag cacherequestpending.
 * Error handling differs from helper to helper: some log and return a default, others let the
 * exception reach the caller.
 */
using RALVIDOR.Flowster.ActivityLibrary.Classes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.ServiceModel;
using System.Windows;
using System.Security.Cryptography;
using System.Text;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using Microsoft.Win32;
using System.ServiceModel.Discovery;
using System.Collections.ObjectModel;
using System.ComponentModel;



namespace RALVIDOR.Flowster.Administrator.Classes
{
    partial class ServiceInterface
    {
        /// <summary>
        /// Switches exclusive mode on or off for workflow ID_WF. Nothing is returned, so the caller
        /// learns of a service-side failure only through an exception, which propagates because
        /// nothing here catches it.
        /// </summary>
        public static void ToggleExclusiveMode(bool IsOn,int ID_WF)
        {
            using (AdministrationClient adminClient = openConnection())
            {
                adminClient.ToggleExclusiveMode(IsOn,ID_WF, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// Returns the service's dictionary unchanged; the key strings come from the service.
        /// Exceptions propagate.
        /// </summary>
        public static Dictionary<string,int> GetSuccessfulVsFailedCount()
        {
            using (AdministrationClient adminClient = openConnection())
            {
                return adminClient.GetSuccessfulVsFailedCount(GlobalData.Instance.tenantId,GlobalData.Instance.tokenVal);
            }
        }

        
        public static string GetSQLString()
        {
            // The proxy is opened before the try, so a failure in openConnection propagates.
            // Failures after that point are logged and turned into an empty string.
            using (AdministrationClient adminClient = openConnection())
            {
                try
                {
                    // If CheckService reports the service unavailable, the caller gets the same
                    // empty string as on an error.
                    if (!CheckService())
                        return string.Empty;

                    // Unlike most calls in this class, this one passes neither the tenant id nor
                    // the token.
                    return adminClient.GetConnectionStringForSql();
                }
                catch (Exception ex)
                {
                    Logging.LogException(ex, "GetSQLString");
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Everything, including opening the proxy, is inside the try. Every failure is logged and
        /// swallowed, so the caller cannot tell whether the save worked.
        /// </summary>
        public static void SaveSQLString(string sSQLString)
        {
            try
            {
                using (AdministrationClient adminClient = openConnection())
                {
                    // Passes the tenant id but no token. If this call throws, the restart below is
                    // skipped and only the log records it.
                    adminClient.SetConnectionStringForSql(sSQLString, GlobalData.Instance.tenantId);


                    //Restart service to handle change of the connection string
                    RestartService();
                }
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "SaveSQLString");
            }
        }

       

        /// <summary>
        /// Writes the SQL instance and database name to HKLM\Software\FlowsterSolutions\Flowster.
        /// Writing under LocalMachine normally needs elevated rights, and any resulting exception
        /// is logged rather than thrown.
        /// </summary>
        public static void ModifyRegistryValues(string instance, string dbName)
        {
            try
            {
                RegistryKey keyConfig = Registry.LocalMachine.OpenSubKey(string.Format("Software\\{0}\\{1}", "FlowsterSolutions", "Flowster"), true);
                // OpenSubKey returns null when the key is absent. In that case the key is created,
                // and CreateSubKey returns it already writable.
                if (keyConfig == null)
                    keyConfig = Registry.LocalMachine.CreateSubKey(string.Format("Software\\{0}\\{1}", "FlowsterSolutions", "Flowster"));
                                
                // SetValue stores both values as strings, replacing any earlier values under the
                // same names.
                keyConfig.SetValue("SQL Server Instance", instance);
                keyConfig.SetValue("SQL DBName", dbName);
                keyConfig.Close();
                
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "ModifyRegistryValues");
            }
        }


        public static List<ApprovalRole> GetRoles()
        {
            using (AdministrationClient adminClient = openConnection())
            {
                return adminClient.GetRoles(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// Forwards the order position of a user inside a role. The service's boolean result is
        /// returned as-is, and exceptions propagate.
        /// </summary>
        public static bool SetIndexForRoleUser(int roleID, int userID, int orderIndex)
        {
            using (AdministrationClient adminClient = openConnection())
            {
             return adminClient.SetIndexForRoleUser(roleID, userID, orderIndex, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);

                
            }
        }

        /// <summary>
        /// Same as SetIndexForRoleUser, but for a group inside the role.
        /// </summary>
        public static bool SetIndexForRoleGroup(int roleID, int groupID, int orderIndex)
        {
            using (AdministrationClient adminClient = openConnection())
            {
                return adminClient.SetIndexForRoleGroup(roleID, groupID, orderIndex, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }


        public static bool AddNewRole(ApprovalRole role)
        {
            using (AdministrationClient adminClient = openConnection())
            {
                return adminClient.AddNewRole(role, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        public static bool DeleteRole(ApprovalRole role)
        {
            using (AdministrationClient adminClient = openConnection())
            {
                return adminClient.DeleteRole(role, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }


        public static bool EditRole(ApprovalRole role)
        {
            using (AdministrationClient adminClient = openConnection())
            {
                return adminClient.EditRole(role, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }


        /// <summary>
        /// Forwards the approve-by-all flag for a single role.
        /// </summary>
        public static bool ToogleApproveByAll(bool approveByAll,int roleID)
        {
            using (AdministrationClient adminClient = openConnection())
            {
                return adminClient.ToogleApproveByAll(approveByAll, roleID, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// The service operation is named SetToogleTestMode; source and status are passed through
        /// unchanged.
        /// </summary>
        public static bool ToogleTestMode(int timestampID, string source, bool status)
        {
            using (AdministrationClient adminClient = openConnection())
            {
                return adminClient.SetToogleTestMode(timestampID, source, status, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// The delay is forwarded with no conversion or range check.
        /// </summary>
        public static bool ToogleSequentialApproval(bool sequentialApproval, int roleID, int delay)
        {
            using (AdministrationClient adminClient = openConnection())
            {
                return adminClient.ToogleSequentialApproval(sequentialApproval, roleID,delay, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        public static bool IsApprovalRoleUsed(ApprovalRole role)
        {
            using (AdministrationClient adminClient = openConnection())
            {
                return adminClient.IsApprovalRoleUsed(role, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        public static List<ApprovalMapping> GetApprovalMappings()
        {
            using (AdministrationClient adminClient = openConnection())
            {
                return adminClient.GetApprovalMappings(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }


        public static ApprovalMapping GetApprovalMapping(int action_timestamp_ID)
        {
            using (AdministrationClient adminClient = openConnection())
            {
                return adminClient.GetApprovalMapping(action_timestamp_ID, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        public static bool SetApprovalMapping(ApprovalMapping amapping)
        {
            using (AdministrationClient adminClient = openConnection())
            {
                    return adminClient.SetApprovalMapping(amapping, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        public static bool ResetApprovalMapping(int action_workflow_id)
        {
            using (AdministrationClient adminClient = openConnection())
            {
                return adminClient.ResetApprovalMapping(action_workflow_id, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// The service operation is IsTimeStampUsedInApprovalProcess. The argument is named wf_id,
        /// but WorkflowVersionHasApproval passes a timestamp ID into it.
        /// </summary>
        public static bool IsTimestampUsedInApproval(int wf_id)
        {
            using (AdministrationClient adminClient = openConnection())
            {
                return adminClient.IsTimeStampUsedInApprovalProcess(wf_id, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// Makes one service round trip per timestamp, and each round trip opens its own
        /// connection. It stops at the first hit: with three timestamps where the second is used,
        /// it makes two calls and returns true. A version with no timestamps returns false without
        /// any call.
        /// </summary>
        internal static bool WorkflowVersionHasApproval(WorkflowVersionViewModel vrs)
        {
            foreach (WorkflowTimestampViewModel timestamp in vrs.WorkflowTimestampsViewModel)
            {
                if (IsTimestampUsedInApproval(timestamp.Base.ID_Timestamp))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Walks the versions of a display name and returns true as soon as any version reports an
        /// approval.
        /// </summary>
        internal static bool WorkflowDisplaNameHasApproval(WorkflowDisplayNameViewModel dsp)
        {
            foreach (WorkflowVersionViewModel vrs in dsp.WorkflowVersionsViewModel)
            {
                if (WorkflowVersionHasApproval(vrs))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Top level of the chain category, then display names, then versions, then timestamps. In
        /// the worst case a category with no approvals costs one service call for every timestamp
        /// under it.
        /// </summary>
        internal static bool WorkflowCategoryHasApproval(WorkflowCategoryViewModel category)
        {
            foreach (WorkflowDisplayNameViewModel dsp in category.WorkflowDisplayNamesViewModel)
            {
                if (WorkflowDisplaNameHasApproval(dsp))
                    return true;
            }
            return false;
        }




        //CLIENTS
        public static ObservableCollection<CClient> GetClientsData()
        {
            // Results are copied into an ObservableCollection so a WPF view can bind to the list.
            ObservableCollection<CClient> list = new ObservableCollection<CClient>();
            // This connection is not in a using block; the Abort below releases it instead.
            AdministrationClient client = openConnection();

            foreach (var item in client.GetClientsData(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal))
                list.Add(item);

            // Abort tears the channel down at once, without the graceful close that Dispose would
            // attempt. It runs only after the enumeration has finished.
            client.Abort(); // must abort!

            return list;
        }

        public static bool CheckClientExists(string clientName)
        {

            using (AdministrationClient adminClient = openConnection())
            {
                return adminClient.CheckClientExists(clientName, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// Hashes the ASCII bytes of input and returns uppercase hex. "X2" writes each byte as two
        /// digits, so 0x0A becomes "0A" and the 16-byte MD5 result always gives 32 characters.
        /// Encoding.ASCII turns any non-ASCII character into '?', so inputs that differ only in
        /// such characters hash alike.
        /// </summary>
        public static string CreateMD5Hash(string input)
        {
            // Create the md5 hash
            MD5 md5 = MD5.Create();
            byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
            byte[] hash = md5.ComputeHash(inputBytes);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
                sb.Append(hash[i].ToString("X2"));
            return sb.ToString();
        }

        public static int AddClient(CClient client)
        {
            using (AdministrationClient adminClient = openConnection())
            {
                // Sends name, description and hash, and returns the service's integer result
                // unchanged.
                return adminClient.InsertNewClient(client.ClientName, client.ClientDescription, client.ClientHash, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// Overload that takes the tenant id as an argument instead of the current one; the token
        /// still comes from GlobalData.
        /// </summary>
        public static int AddClient(CClient client,int tenantId)
        {
            using (AdministrationClient adminClient = openConnection())
            {
                return adminClient.InsertNewClient(client.ClientName, client.ClientDescription, client.ClientHash, tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// The client is identified by its name, not by its ID.
        /// </summary>
        public static bool DeleteClient(CClient client)
        {
            using (AdministrationClient adminClient = openConnection())
            {
                return adminClient.DeleteClient(client.ClientName, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }


        //SETTINGS
        public static bool CheckSettingExists(string settingName, int clientID)
        {

            // The existence check is scoped to a single client ID as well as the tenant.
            using (AdministrationClient adminClient = openConnection())
            {
                return adminClient.CheckSettingExists(settingName, clientID, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        public static bool AddSetting(CClientSetting setting)
        {

            using (AdministrationClient adminClient = openConnection())
            {
                // Returns the service's flag; exceptions propagate.
                return adminClient.InsertNewSetting(setting.ClientID, setting.ClientSettingName, setting.ClientSettingValue, setting.ClientSettingDescription, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        public static bool AddSetting(CClientSetting setting,int tenantId)
        {

            using (AdministrationClient adminClient = openConnection())
            {
                // Same as the overload above, but with an explicit tenant id.
                return adminClient.InsertNewSetting(setting.ClientID, setting.ClientSettingName, setting.ClientSettingValue, setting.ClientSettingDescription, tenantId, GlobalData.Instance.tokenVal);
            }
        }

        public static bool DeleteSetting(CClientSetting setting)
        {
            using (AdministrationClient adminClient = openConnection())
            {
                // A setting is identified by its client ID plus its setting name.
                return adminClient.DeleteSetting(setting.ClientID, setting.ClientSettingName, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        public static bool UpdateClientRights(CClient client)
        {
            using (AdministrationClient adminclient = openConnection())
            {
                // Sends the client's full Users and Groups collections in one call.
                return adminclient.UpdateClientRights(client.ID, client.Users, client.Groups, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        public static bool UpdateClient(CClient client)
        {
            using (AdministrationClient adminClient = openConnection())
            {
                return adminClient.UpdateClient(client.ID, client.ClientName, client.ClientDescription, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        public static bool UpdateSetting(CClientSetting setting, string oldName)
        {
            using (AdministrationClient adminClient = openConnection())
            {
                // oldName is sent separately from setting.ClientSettingName, which may hold a new
                // name.
                return adminClient.UpdateSetting(setting.ClientID, setting.ClientSettingName, setting.ClientSettingValue, setting.ClientSettingDescription, oldName, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }


        /// <summary>
        /// Returns false on any failure, after logging it.
        /// </summary>
        public static bool SaveClientConfiguration(bool showClient, string imgPath, string clientURL, int clientID)
        {
            using (AdministrationClient adminClient = openConnection())
            {
                bool ret = false;
                try
                {
                    if (clientURL.Length > 0 && !clientURL.StartsWith("http://") && !clientURL.StartsWith("https://"))
                        clientURL = clientURL.Insert(0, "http://");

                    // An empty imgPath sends null image data. Any other path is read in full by
                    // ReadFile, and a missing file throws into the catch below.
                    if(imgPath!="")
                        ret = adminClient.SaveClientConfiguration(showClient, ReadFile(imgPath), clientURL, clientID, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                    else
                        ret = adminClient.SaveClientConfiguration(showClient, null,clientURL, clientID, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                }
                catch (Exception ex)
                {
                    Logging.LogException(ex, "ServiceInterface.SaveClientConfiguration");
                    ret = false;
                }
                return ret;
            }
        }

        /// <summary>
        /// Forwards the REST API token for the client and user. Any failure is logged and returns
        /// false.
        /// </summary>
        public static bool SetAsRestAPICLient(int clientID,string restAPIToken,int userID)
        {
            using (AdministrationClient adminClient = openConnection())
            {
                bool ret = false;
                try
                {
                    ret = adminClient.SetAsRestAPICLient( clientID,restAPIToken,  userID, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);                   
                }
                catch (Exception ex)
                {
                    Logging.LogException(ex, "ServiceInterface.SetAsRestAPICLient");
                    ret = false;
                }
                return ret;
            }
        }


        /// <summary>
        /// Same logging and false-on-error pattern as SetAsRestAPICLient.
        /// </summary>
        public static bool RemoveRestAPIToken(int clientID,int userID)
        {
            using (AdministrationClient adminClient = openConnection())
            {
                bool ret = false;
                try
                {
                    ret = adminClient.RemoveRestAPIToken(clientID, userID, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                }
                catch (Exception ex)
                {
                    Logging.LogException(ex, "ServiceInterface.RemoveRestAPIToken");
                    ret = false;
                }
                return ret;
            }
        }
        /// <summary>
        /// Reads the whole file into a byte array. Reading fInfo.Length on a missing file throws
        /// FileNotFoundException, which reaches the caller.
        /// </summary>
        static byte[] ReadFile(string sPath)
        {
            //Initialize byte array with a null value initially.
            byte[] data = null;

            //Use FileInfo object to get file size.
            System.IO.FileInfo fInfo = new System.IO.FileInfo(sPath);
            // The size is taken before the stream is opened, and it is used as the exact byte
            // count to read.
            long numBytes = fInfo.Length;

            //Open FileStream to read file
            System.IO.FileStream fStream = new System.IO.FileStream(sPath, System.IO.FileMode.Open, System.IO.FileAccess.Read);

            //Use BinaryReader to read file stream into byte array.
            System.IO.BinaryReader br = new System.IO.BinaryReader(fStream);

            //When you use BinaryReader, you need to supply number of bytes to read from file.
            //In this case we want to read entire file. So supplying total number of bytes.
            data = br.ReadBytes((int)numBytes);
            fStream.Close();
            br.Close();
            return data;
        }

        //HA MODE
        internal static List<string> SRVHost()
        {
            try
            {

                // The SRV record name is stored as the HighAvailability setting. An empty or
                // absent setting skips the lookup.
                string HASRVRECORD = GetSettingValue(RALVIDOR.Flowster.Administrator.AdministrationService.SETTING.HighAvailability);
                if (!string.IsNullOrEmpty(HASRVRECORD))
                {
                    // Whatever GetSRVRecords yields is materialized into a list.
                    return nDnsQuery.GetSRVRecords(HASRVRECORD).ToList();
                }
            }
            catch (Exception)
            {

            }
            // Reached when the setting is empty or any step throws; both cases give an empty list.
            return new List<string>();
        }


        internal static List<string> SRVHost(string srvRecord)
        {
            try
            {
                // Overload for a caller-supplied record name, with the same empty-list-on-error
                // rule.
                return nDnsQuery.GetSRVRecords(srvRecord).ToList();
            }
            catch (Exception)
            {

            }
            return new List<string>();
        }

        //AGENTS
        internal static bool CheckAgentExists(string agentName, int id)
        {
            using (AdministrationClient adminClient = openConnection())
            {
                // The id is passed along with the name, so the service can scope the duplicate
                // check.
                return adminClient.CheckAgentExists(agentName, id, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        internal static int AddAgent(CAgent cAgent, int clientId)
        {
            using (AdministrationClient adminClient = openConnection())
            {
                // Returns the service's integer result for the inserted agent.
                return adminClient.InsertAgent(cAgent.AgentDescription, cAgent.AgentHash, cAgent.AgentName, clientId, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        internal static int AddLinuxAGent(string agentName,string endpoint)
        {
            using (AdministrationClient adminClient = openConnection())
            {
                // The argument order differs from the rest of this class: token first, tenant id
                // last.
                return adminClient.InsertLinuxAgentForTenant(GlobalData.Instance.tokenVal, agentName, endpoint, GlobalData.Instance.tenantId);
            }
        }


        internal static bool DeleteAgent(CAgent cAgent, int clientId)
        {
            using (AdministrationClient adminClient = openConnection())
            {
                // An agent is identified by its ID together with its client ID.
                return adminClient.DeleteAgent(cAgent.ID, clientId, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        internal static bool AddAgentSetting(CAgentSetting cAgentSetting)
        {
            using (AdministrationClient adminClient = openConnection())
            {
                return adminClient.InsertAgentSetting(cAgentSetting, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        internal static  bool DeleteAgentSetting(CAgentSetting agentSetting)
        {
            using (AdministrationClient adminClient = openConnection())
            {
                return adminClient.DeleteAgentSetting(agentSetting, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        internal static int GetAgentIdForName(string name)
        {
            using (AdministrationClient adminClient = openConnection())
            {
                return adminClient.GetAgentIdForName(name, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// Failures are written to the console rather than through Logging, and return false.
        /// </summary>
        internal static bool UpdatAgent(CAgent cAgent)
        {
            using (AdministrationClient adminClient = openConnection())
            {
                try
                {
                    return adminClient.UpdateAgent(cAgent, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                }
                catch (Exception e)
                {
                    System.Console.WriteLine(e.Message);
                    return false;
                }
            }
        }

        internal static bool UpdateAgentSetting(CAgentSetting cAgentSetting, string oldName)
        {
            using (AdministrationClient adminClient = openConnection())
            {
                return adminClient.UpdateAgentSetting(cAgentSetting, oldName, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// Reports true only when the license is registered and fewer workflows exist than the
        /// license allows. With MaxWorkflows 10 and 7 existing, remaining is 3, so true; with 12
        /// existing, remaining is 0, so false. For an unregistered license, remaining stays 0, so
        /// it is always false.
        /// </summary>
        public static bool CheckWorkflowLimit()
        {
            int remainingWorkflows = 0;
            int countTasks = 0;

            // The count is fetched even for an unregistered license, where it does not change the
            // result.
            countTasks = GetDisplayNameCount();

            if (GlobalData.Instance.License.IsRegistered)
            {
                int numberTasks = GlobalData.Instance.License.MaxWorkflows;
                remainingWorkflows = ((numberTasks > countTasks) ? (numberTasks - countTasks) : 0);
            }
            return remainingWorkflows > 0;
        }

        /// <summary>
        /// Adds to CountTasks one for every display name in the categories and, by recursion, in
        /// their subcategories. Starting at 0 with A (2 names, subcategory B with 3) and C (1
        /// name), the first pass gives 3, recursion into A adds B's 3, and the result is 6.
        /// </summary>
        public static int GetWorkflowsCount(int CountTasks, List<WorkflowCategory> categories)
        {
            // The lambda captures the parameter CountTasks, so the increments change the value
            // that is passed on and returned.
            categories.ForEach(x => {
                x.WorkflowsDisplayName.ForEach(y =>
                {
                    CountTasks++; });
            });

            foreach (WorkflowCategory cat in categories)
            {
                if (cat.WorkflowSubCategories.Count > 0)
                    CountTasks = GetWorkflowsCount(CountTasks, cat.WorkflowSubCategories);
            }
            return CountTasks;
        }


        /// <summary>
        /// False means either not used or a failure. A failure is told apart only by the log entry.
        /// </summary>
        public static bool CheckGroupUsedInPermissions(int groupID)
        {
            try
            {
                using(AdministrationClient adminClient = openConnection())
                {
                   return adminClient.CheckGroupUsedInPermissions(groupID, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                }
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "CheckGroupUsedInPermissions");
                return false;
            }
        }





        //PERMISSIONS
        #region Api Access

        public static ObservableCollection<Permission> GetPermisssionsAccess()
        {
            
            // An empty collection is what the caller gets both when the service is unavailable and
            // when the call fails.
            ObservableCollection<Permission> permissions = new ObservableCollection<Permission>();
            if(!CheckService())
            {
                return permissions;
            }
            using(AdministrationClient adminClient = openConnection())
            {
                try
                {
                    permissions = new ObservableCollection<Permission>(adminClient.GetPermissions(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal));
                }
                catch (Exception ex)
                {
                    // Errors here go to Logger.TraceEvent with event id 22222, not to
                    // Logging.LogException.
                    Logger.TraceEvent(System.Diagnostics.TraceEventType.Error, 22222, string.Format("An error occured while retrieving permissions: {0}.", ex.Message));
                    permissions = new ObservableCollection<Permission>();
                }

                return permissions;
            }
        }

        /// <summary>
        /// Returns an empty string on success and otherwise a message for display. That includes an
        /// exception's own message.
        /// </summary>
        public static string InsertPermission(string name, string description)
        {
            if (!CheckService())
            {
                return "Problem connecting Administration Service";
            }
            using (AdministrationClient adminClient = openConnection())
            {
                try
                {
                    var permissions = adminClient.GetPermissions(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                    // The duplicate check runs on the client side with string.Equals, which is
                    // ordinal and case-sensitive, so "Admin" and "admin" can both exist.
                    if (permissions.Any(permission => permission.Name.Equals(name)))
                    {
                        return "Permission already exists with that name";
                    }
                    Permission p = new Permission();
                    p.Name = name;
                    p.Description = description;
                    // The new permission is given exactly one group: the first that GetAllGroups
                    // returns. With no groups, First throws InvalidOperationException, and its
                    // message is returned.
                    var groups = GetAllGroups();
                    p.ID_Group = new List<int>();
                    p.ID_Group.Add(groups.First().ID);
                    if (adminClient.AddNewPermission(p, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal))
                        return string.Empty;
                    else
                        return "Administration error: AddNewmPermission";
                }
                catch (Exception ex)
                {
                    Logging.LogException(ex, "InsertPermission");
                    return ex.Message;
                }
            }
        }

        /// <summary>
        /// Same convention: an empty string means success, anything else is a message.
        /// </summary>
        public static string DeletePermission(int permissionId)
        {
            if (!CheckService())
            {
                return "Problem connecting Administration Service";
            }
            else
            {


                    try
                    {
                        using (AdministrationClient adminClient = openConnection())
                        {
                        // A false result from the service becomes a generic message; an exception
                        // becomes its own message.
                        if (adminClient.DeletePermission(permissionId, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal))
                                return string.Empty;
                            else
                                return "Administration Service error";
                        }
                    }
                    catch (Exception ex)
                    {
                        Logging.LogException(ex, "DeletePermission");
                        return ex.Message;
                    }


            }
        }

        /// <summary>
        /// Same string convention as InsertPermission and DeletePermission.
        /// </summary>
        public static string UpdatePermissions(Permission selectedPermission)
        {
            if (!CheckService())
            {
                return "Problem connecting Administration Service";
            }
            else
            {
                using (AdministrationClient adminClient = openConnection())
                {
                    try
                    {
                        if (adminClient.UpdatePermission(selectedPermission, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal))
                            return string.Empty;
                        else
                            return "Administration Service error";
                    }
                    catch (Exception ex)
                    {
                        Logging.LogException(ex, "UpdatePermission");
                        return ex.Message;
                    }
                }
            }
        }

        public static bool ClearPermissionCatMapping(int idPermission)
        {
            using(AdministrationClient adminClient = openConnection())
            {
                try
                {
                    // The mapping is cleared first. The cache rebuild below starts whatever the
                    // result, even when ret is false.
                    bool ret =  adminClient.ClearMappingCatPermission(idPermission, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                    using (BackgroundWorker worker = new BackgroundWorker())
                    {
                        worker.DoWork += delegate {
                            // cacherequestpending is shared by both mapping methods. If a rebuild
                            // is already flagged as running, this request starts none.
                            if (!cacherequestpending)
                            {
                                using (AdministrationClient client = openConnection())
                                {
                                    cacherequestpending = true;
                                    client.CreateCacheForUsers(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                                    cacherequestpending = false;
                                }
                            }
                        };
                        // RunWorkerAsync returns at once, so ret goes back before the rebuild
                        // finishes. An exception inside DoWork is kept by BackgroundWorker for
                        // RunWorkerCompleted and never reaches this catch.
                        worker.RunWorkerAsync();
                    }
                    return ret;
                }
                catch (Exception ex)
                {
                    Logging.LogException(ex, "ClearPermissionCatMapping");
                    return false;
                }
            }
        }

        public static bool AddPermissionCatMapping(int idPermission, int idCat)
        {
            using (AdministrationClient adminClient = openConnection())
            {
                try
                {
                    // Adds one permission-category pair, then starts the same guarded background
                    // cache rebuild as ClearPermissionCatMapping.
                    bool ret = adminClient.AddMappingCatPermission(idPermission, idCat, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                    using (BackgroundWorker worker = new BackgroundWorker())
                    {
                        worker.DoWork += delegate {
                            if (!cacherequestpending)
                            {
                                using (AdministrationClient client = openConnection()) {
                                    cacherequestpending = true;
                                    client.CreateCacheForUsers(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                                    cacherequestpending = false;
                                }
                            }
                        };
                        worker.RunWorkerAsync();
                    }
                    return ret;
                }
                catch (Exception ex)
                {
                    Logging.LogException(ex, "AddPermissionCatMapping");
                    return false;
                }
            }
        }

        public static List<int> GetPermissionCatMapping(int idPermission)
        {
            using (AdministrationClient adminClient = openConnection())
            {
                try
                {
                    // Returns the category IDs mapped to the permission, or an empty list after
                    // logging a failure.
                    return adminClient.GetMappedCategoriesForPermission(idPermission, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                }
                catch (Exception ex)
                {
                    Logging.LogException(ex, "GetPermissionCatMapping");
                    return new List<int>();
                }
            }
        }

        #endregion

        public static bool AdministrationEnableSSL(string url, string port, bool enable, System.Security.Cryptography.X509Certificates.X509Certificate2 clientCertificate, System.Security.Cryptography.X509Certificates.StoreName clientStoreName, System.Security.Cryptography.X509Certificates.StoreLocation clientStoreLocation, string clientThumbprint, string iissitename, string hostname)
        {
            using (AdministrationClient adminClient = openConnection())
            {
                // Passes the hostname and tenant id, but no token.
                bool success = adminClient.AdministrationEnableSSL(url, port, enable, clientCertificate, clientStoreName, clientStoreLocation, clientThumbprint, iissitename, GlobalData.Instance.tenantId, hostname);

                // Client URLs are updated only after SSL was switched successfully. The result of
                // that update is not checked.
                if (success)
                    adminClient.UpdateClientsURLS(GlobalData.Instance.tenantId, enable);
                
                return success;
            }
        }

        /// <summary>
        /// Sends a UDP WS-Discovery probe for IAdministration, limited to the scope urn:guid: plus
        /// the configured PlatformGuid. Find blocks for up to 5 seconds and accepts at most 100
        /// endpoints. Each address gets a proxy built from the WSHttpBinding_IAdministration
        /// configuration. The proxies are returned open, so the caller must close or abort them.
        /// </summary>
        public static List<AdministrationClient> GetDiscoveredAdministrations4Webservices()
        {
            List<AdministrationClient> discasAdmins = new List<AdministrationClient>();
            DiscoveryClient discoveryClient = new DiscoveryClient(new UdpDiscoveryEndpoint());
            FindCriteria findCriteria = new FindCriteria(typeof(IAdministration));
            findCriteria.Duration = TimeSpan.FromSeconds(5);
            findCriteria.Scopes.Add(new Uri("urn:guid:" + new ConfigManagerValueSetting()["PlatformGuid"].ToString()));
            findCriteria.MaxResults = 100;
            // The discovery client is closed once the endpoints are collected; the proxies are
            // created from the addresses afterwards.
            var adminRes = discoveryClient.Find(findCriteria).Endpoints;
            discoveryClient.Close();

            foreach (var admin in adminRes.Select(a => a.Address))
            {
                try
                {
                    AdministrationClient adminClient = new AdministrationClient("WSHttpBinding_IAdministration", admin);
                    adminClient.Open();
                    // A second check: a service that answered the scope but reports a different
                    // platform GUID is left out.
                    if (adminClient.GetPlatformGuid() != new ConfigManagerValueSetting()["PlatformGuid"])
                        continue;
                    discasAdmins.Add(adminClient);
                }
                catch (Exception)
                {
                }
            }
            return discasAdmins;
        }

        /// <summary>
        /// Asks each discovered administration service whether the feature is installed, keyed by
        /// endpoint address. If two endpoints have the same address, Add throws ArgumentException.
        /// </summary>
        public static Dictionary<string, bool> CheckFeatureInstalled()
        {
            Dictionary<string, bool> results = new Dictionary<string, bool>();
            foreach (var admin in GetDiscoveredAdministrations4Webservices())
            {
                var res = admin.CheckFeatureInstalled(GlobalData.Instance.tenantId);
                // Each proxy is aborted right after its one call. Endpoint.Address can still be
                // read afterwards because it comes from the endpoint description.
                admin.Abort();
                results.Add(admin.Endpoint.Address.ToString(), res);

            }
            return results;
        }
    }
}
