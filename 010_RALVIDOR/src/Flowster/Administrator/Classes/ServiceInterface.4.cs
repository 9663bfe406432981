/*
 * Forwards administration work to the AdministrationClient service: group and user changes, tenant
 * membership, logons, log cleanup, previews of SQL, AD, WMI and PowerShell values, VM host queries
 * and reporting. Most methods open a client through openConnection, make one call carrying
 * GlobalData.Instance's tenant id and token, and dispose the client afterwards, so no connection
 * lasts past a call. Shared state includes that tenant id, which UserHasRights overwrites, and the
 * cacherequestpending flag that guards background cache rebuilds. Error handling differs by
 * method: exceptions pass through, are logged with an empty result, or are shown in a message box.
 * Serialize and Deserialize convert parameter DTOs to DataContract XML and back.
 */
using RALVIDOR.Helpers.Cryptography;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Runtime.Serialization;
using System.Linq;
using System.Windows;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Text;
using System.IO;
using RALVIDOR.Flowster.Administrator.AdministrationService;



namespace RALVIDOR.Flowster.Administrator.Classes
{
    partial class ServiceInterface
    {
        #region Object transfer methods

        /// <summary>
        /// Passes the service's answer back unchanged. As in most methods here, the tenant id and
        /// token are read from GlobalData at call time, so the check applies to whichever tenant is
        /// current at that moment.
        /// </summary>
        internal static bool CheckNameAvailability(string groupName)
        {
            using (AdministrationService.AdministrationClient uc = openConnection())
            {
                return uc.CheckNameAvailability(groupName, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        internal static bool CheckGroupUsedInWebservice(string groupName)
        {
            using (AdministrationService.AdministrationClient uc = openConnection())
            {
                return uc.CheckGroupUsedInWebservice(groupName, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// The whole GroupContainer is sent rather than only its ID, so the service sees the
        /// object's state as it is at the time of the call.
        /// </summary>
        internal static bool GroupIsInApprovalProcess(GroupContainer grp)
        {
            using (AdministrationService.AdministrationClient uc = openConnection())
            {
                return uc.GroupIsInApprovalProcess(grp, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// There is no catch here, so a service or connection failure reaches the caller as an
        /// exception rather than as false.
        /// </summary>
        internal static bool DeleteGroupFromDB(GroupContainer grp)
        {
            using (AdministrationService.AdministrationClient uc = openConnection())
            {
                return uc.DeleteGroupFromDB(grp, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        internal static bool DeleteUserFromDB(GroupChild child)
        {
            using (AdministrationService.AdministrationClient uc = openConnection())
            {
                return uc.DeleteUserFromDB(child, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// Removes the mapping first and keeps that outcome in result. It then starts a background
        /// rebuild of the user cache and returns without waiting for it, so the value returned
        /// never depends on the rebuild. MoveUser and CreateUsersToGroup follow the same two steps.
        /// </summary>
        internal static bool DeleteUserGroupMapping(int group, int child)
        {
            bool result;
            using (AdministrationService.AdministrationClient uc = openConnection())
            {
                result = uc.DeleteUserGroupMapping(group, child, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
            // RunWorkerAsync runs DoWork on a thread-pool thread. An exception thrown there is
            // captured by BackgroundWorker, and because no RunWorkerCompleted handler is attached,
            // it never reaches this method's caller.
            using (System.ComponentModel.BackgroundWorker cacheExec = new System.ComponentModel.BackgroundWorker())
            {
                cacheExec.DoWork += (sender, e) =>
                {
                    // The three cache-refresh workers in this file share cacherequestpending.
                    // While it is true, a new request skips the rebuild instead of queuing
                    // another, so two quick edits in a row may produce only one
                    // CreateCacheForUsers call.
                    if (!cacherequestpending)
                        using (AdministrationService.AdministrationClient uc = openConnection())
                        {
                            cacherequestpending = true;
                            uc.CreateCacheForUsers(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                            cacherequestpending = false;
                        }
                };
                cacheExec.RunWorkerAsync();
            }
            return result;
        }

        /// <summary>
        /// Takes the base ID as a plain int instead of a container. Like the other checks, it sends
        /// the current tenant and token.
        /// </summary>
        internal static bool IsUserGroupBaseUsedInActiveWebService(int userGroupBaseID)
        {
            using (AdministrationService.AdministrationClient uc = openConnection())
            {
                return uc.IsUserGroupBaseUsedInActiveWebService(userGroupBaseID, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        internal static bool EditGroup(GroupContainer groupContainer)
        {
            using (AdministrationService.AdministrationClient uc = openConnection())
            {
                return uc.EditGroup(groupContainer, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// Sends the source group, the target group and the user in a single request, so the move
        /// is one service call and not a delete followed by a create from this side. The user cache
        /// is refreshed afterwards as in DeleteUserGroupMapping.
        /// </summary>
        internal static bool MoveUser(GroupContainer fromGroup, GroupContainer toGroup, GroupChild user)
        {
            bool result;
            using (AdministrationService.AdministrationClient uc = openConnection())
            {
                result = uc.MoveUser(fromGroup, toGroup, user, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
            using (System.ComponentModel.BackgroundWorker cacheExec = new System.ComponentModel.BackgroundWorker())
            {
                cacheExec.DoWork += (sender, e) =>
                {
                    if (!cacherequestpending)
                        using (AdministrationClient uc = openConnection())
                        {
                            cacherequestpending = true;
                            uc.CreateCacheForUsers(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                            cacherequestpending = false;
                        }
                };
                cacheExec.RunWorkerAsync();
            }
            return result;
        }

        /// <summary>
        /// Returns the int from the service's CreateGroup call unchanged. The method name here
        /// differs from the name of the service operation it calls.
        /// </summary>
        internal static int AddNewGroup(GroupContainer groupContainer)
        {
            using (AdministrationService.AdministrationClient uc = openConnection())
            {
                return uc.CreateGroup(groupContainer, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        internal static int CreateUser(GroupChild user)
        {
            using (AdministrationService.AdministrationClient uc = openConnection())
            {
                return uc.CreateUser(user, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// Uses the given tenantId in place of GlobalData's for this one call, while the token
        /// still comes from GlobalData.
        /// </summary>
        internal static int CreateUser(GroupChild user, int tenantId)
        {
            using (AdministrationService.AdministrationClient uc = openConnection())
            {
                return uc.CreateUser(user, tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// The whole list is sent in one request, and only one cache rebuild is requested for it,
        /// not one per user.
        /// </summary>
        internal static bool CreateUsersToGroup(int group_ID, List<GroupChild> users)
        {
            bool result;
            using (AdministrationService.AdministrationClient uc = openConnection())
            {
                result = uc.CreateUsersToGroup(group_ID, users, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
            using (System.ComponentModel.BackgroundWorker cacheExec = new System.ComponentModel.BackgroundWorker())
            {
                cacheExec.DoWork += (sender, e) =>
                {
                    if (!cacherequestpending)
                        using (AdministrationClient uc = openConnection())
                        {
                            cacherequestpending = true;
                            uc.CreateCacheForUsers(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                            cacherequestpending = false;
                        }
                };
                cacheExec.RunWorkerAsync();
            }
            return result;
        }

        /// <summary>
        /// Returns nothing, so the caller gets no indication of how the service handled the
        /// mapping. Only an exception would surface.
        /// </summary>
        internal static void CreateUserGroupMapping(int userID, int groupID)
        {
            using (AdministrationService.AdministrationClient uc = openConnection())
            {
                uc.CreateUserGroupMapping(userID, groupID, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// Same as the overload above, except that the caller picks the tenant. The token is still
        /// taken from GlobalData.
        /// </summary>
        internal static void CreateUserGroupMapping(int userID, int groupID, int tenantId)
        {
            using (AdministrationService.AdministrationClient uc = openConnection())
            {
                uc.CreateUserGroupMapping(userID, groupID, tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// The domain string is passed to the service as given, and the list it returns is handed
        /// back as is.
        /// </summary>
        internal static List<GroupChild> CheckSecurityGroupChildren(string domain)
        {
            using (AdministrationService.AdministrationClient uc = openConnection())
            {
                return uc.CheckSecurityGroupChildren(domain, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// Calls the service's GetUsersInAllSubGroups with only the group. No tenant id or token is
        /// sent.
        /// </summary>
        public static List<GroupChild> GetUsersInGroup(GroupContainer group)
        {
            using (AdministrationService.AdministrationClient uc = openConnection())
            {
                return uc.GetUsersInAllSubGroups(group);
            }
        }

        /// <summary>
        /// The tenant comes from the argument, not from GlobalData, and no token is sent. The bool
        /// is the service's own result.
        /// </summary>
        public static bool SetUsersForTenant(List<AdministrationService.User_DTO> users, int tenantId)
        {
            using (AdministrationService.AdministrationClient uc = openConnection())
            {
                return uc.SetUsersForTenant(users, tenantId);
            }
        }

        /// <summary>
        /// The user is identified by the whole User_DTO. The tenant is taken from the argument and
        /// no token is sent.
        /// </summary>
        public static bool RemoveUserFromTenant(AdministrationService.User_DTO user, int tenantId)
        {
            using (AdministrationService.AdministrationClient uc = openConnection())
            {
                return uc.RemoveUserFromTenant(user, tenantId);
            }
        }

        /// <summary>
        /// Looks a single user up by numeric ID within the current tenant.
        /// </summary>
        public static GroupChild getChildForID(int id)
        {
            using (AdministrationService.AdministrationClient uc = openConnection())
            {
                return uc.GetUserById(id, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        public static GroupContainer getGroupForID(int id)
        {
            using (AdministrationService.AdministrationClient uc = openConnection())
            {
                return uc.GetGroupById(id, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// Returns the service's count directly, with nothing cached on this side.
        /// </summary>
        public static int GetSuperAdminsCount()
        {
            using (AdministrationService.AdministrationClient uc = openConnection())
            {
                return uc.GetSuperAdminsCount(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// Asks for the groups of the named account in the given domain, keeps only container
        /// groups, and reports true only if one of them has ID 1.
        /// </summary>
        public static bool UserIsSuperAdmin(string samAccount, string domain)
        {
            List<GroupUserBase> gp = GetGroupsForUser(samAccount, true, domain); //Check if user is true member of the groups
            List<GroupContainer> groups = new List<GroupContainer>();
            // GetType() == typeof(GroupContainer) matches the exact type only, so subclasses of
            // GroupContainer are skipped. For example, with containers {ID 5, GroupType 0} and {ID
            // 1, GroupType 2}, only ID 5 is kept and the result is false.
            foreach (GroupUserBase ub in gp)
                if (ub.GetType() == typeof(GroupContainer) && ((GroupContainer)ub).GroupType == 0)
                    groups.Add((GroupContainer)ub);

            return groups.Any(x => x.ID.Equals(1));
        }

        /// <summary>
        /// Same test as the overload above, but for the current user. ShowTenantsSwitch() returning
        /// true skips the group lookup entirely and yields true.
        /// </summary>
        public static bool UserIsSuperAdmin()
        {
            if (ShowTenantsSwitch())
                return true;

            // Called with no arguments, so the account and domain used are whatever
            // GetGroupsForUser chooses by default.
            List<GroupUserBase> gp = GetGroupsForUser();
            List<GroupContainer> groups = new List<GroupContainer>();
            foreach (GroupUserBase ub in gp)
                if (ub.GetType() == typeof(GroupContainer) && ((GroupContainer)ub).GroupType == 0)
                    groups.Add((GroupContainer)ub);

            return groups.Any(x => x.ID.Equals(1));
        }

        /// <summary>
        /// Logs on to a tenant by account name. On success, the tenant id the service returns
        /// replaces GlobalData.Instance.tenantId, so every later call in this class runs against
        /// that tenant.
        /// </summary>
        public static bool UserHasRights(string samAccount)
        {
            // Sends -1 as the tenant id, so the service is not tied to the currently stored tenant
            // and returns one itself in result.Value.
            KeyValuePair<bool, int> result = openConnection().LogonTenant(samAccount, -1, GlobalData.Instance.tokenVal);
            if (result.Key)
            {
                GlobalData.Instance.tenantId = result.Value;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Sends the account, the client ID, the current tenant and the token. The service's bool
        /// is returned as is.
        /// </summary>
        public static bool Logon(string samAccount, int clientID)
        {
            using (AdministrationService.AdministrationClient uc = openConnection())
            {
                return uc.Logon(samAccount, clientID, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }


        /// <summary>
        /// EncryptString and DecryptString derive their key the same way from
        /// GlobalData.Instance.lsb. A value encrypted here can be read back by DecryptString only
        /// while lsb holds the same value.
        /// </summary>
        internal static string EncryptString(string str)
        {
            return Encrypt.TripleDES(str, GetString(GlobalData.Instance.lsb));
        }

        internal static string DecryptString(string str)
        {
            return Decrypt.TripleDES(str, GetString(GlobalData.Instance.lsb));
        }

        /// <summary>
        /// Whatever happens to logs exactly at clearDate is decided by the service. The date is
        /// sent unchanged.
        /// </summary>
        public static bool ClearLogsOlderThan(DateTime clearDate)
        {
            using (AdministrationService.AdministrationClient uc = openConnection())
            {
                return uc.ClearLogsOlderThan(clearDate, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// Runs sCmd against the connection string sCn on the service and returns the resulting
        /// values. Every failure path ends with an empty list, so callers cannot tell "no rows"
        /// from an error except by the message box the user sees.
        /// </summary>
        public static List<string> PreviewDBValues(string sCn, string sCmd)
        {
            try
            {

                // A null or empty connection string never reaches the service. The user gets
                // message MG3 instead and the method falls through to the empty list.
                if (sCn != string.Empty && sCn != null)
                {
                    using (AdministrationService.AdministrationClient uc = openConnection())
                    {
                        // Only the tenant id is sent with this call, not the token.
                        return uc.EvaluateSQLParameter(sCn, sCmd, GlobalData.Instance.tenantId);
                    }
                }
                else
                    Xceed.Wpf.Toolkit.MessageBox.Show(LMC.Word["MG3", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);

            }
            catch
            {
                // Any exception, whether it comes from opening the client or from the query, is
                // shown as MG4 and then turned into an empty list.
                Xceed.Wpf.Toolkit.MessageBox.Show(LMC.Word["MG4", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
            }
            return new List<string>();
        }

        /// <summary>
        /// A null or empty connection string returns an empty list at once without contacting the
        /// service. Other errors are not caught.
        /// </summary>
        public static List<string> PreviewADValues(string sCn, string sFilter, string sAttrib)
        {
            if (string.IsNullOrEmpty(sCn)) return new List<string>();

            using (AdministrationService.AdministrationClient uc = openConnection())
            {
                return uc.PreviewADValues(sCn, sFilter, sAttrib, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// Returns pairs built by the service from displayProperty and sentProperty. As above, a
        /// null or empty sCn gives an empty list with no call.
        /// </summary>
        public static List<Tuple<string, string>> PreviewADValuesWithDisplay(string sCn, string sFilter, string sAttrib, string displayProperty, string sentProperty)
        {
            if (string.IsNullOrEmpty(sCn)) return new List<Tuple<string, string>>();

            using (AdministrationService.AdministrationClient uc = openConnection())
            {
                return uc.PreviewADValuesWithDisplay(sCn, sFilter, sAttrib, displayProperty, sentProperty,  GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// The optional server and credentials default to empty strings and are sent unchanged. How
        /// empty values are treated is up to the service.
        /// </summary>
        public static string RunPSScript(string sScript, string serverName = "", string username = "", string password = "")
        {
            using (AdministrationService.AdministrationClient uc = openConnection())
            {
                return uc.RunPSScript(sScript, GlobalData.Instance.tenantId, serverName, username, password);
            }
        }

        /// <summary>
        /// Same inputs as RunPSScript, but the output comes back as a list from the service's
        /// ExecutePSS. Exceptions are not caught here.
        /// </summary>
        public static List<string> RunPSScriptToList(string sScript, string serverName = "", string username = "", string password = "")
        {
            using (AdministrationService.AdministrationClient uc = openConnection())
            {
                return uc.ExecutePSS(sScript, GlobalData.Instance.tenantId, serverName, username, password);
            }
        }

        /// <summary>
        /// The cols and separator arguments go to the service unchanged. Unlike the two methods
        /// above, every failure is swallowed silently and yields an empty list.
        /// </summary>
        public static List<string> RunPSScriptToListGrid(string sScript, List<string> cols, string separator, string serverName = "", string username = "", string password = "")
        {
            try
            {
                using (AdministrationService.AdministrationClient uc = openConnection())
                {
                    return uc.ExecutePSSGrid(sScript, cols, separator, GlobalData.Instance.tenantId, serverName, username, password);
                }
            }
            catch {}
            return new List<string>();
        }

        /// <summary>
        /// Returns the workflow log entries the service holds for the given timestamp ID.
        /// </summary>
        internal static List<WorkflowLog> GetLogsForTimestamp(int iD_Timestamp)
        {
            using (AdministrationService.AdministrationClient uc = openConnection())
            {
                return uc.GetWFLogsForTimestamp(iD_Timestamp, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// The WMI credentials and machine name go to the service with only the tenant id. On
        /// failure, message MG5 is shown and an empty string is returned.
        /// </summary>
        public static string EvaluateWMIQueryToString(string user, string password, string machine, string query)
        {       
            try
            {
                using (AdministrationService.AdministrationClient uc = openConnection())
                {
                    return uc.EvaluateWMIQueryToString(user, password, machine, query, GlobalData.Instance.tenantId);
                }
            }
            catch
            {
                Xceed.Wpf.Toolkit.MessageBox.Show(LMC.Word["MG5", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
            }
            return "";
        }

        /// <summary>
        /// List form of the method above, with the same MG5 message and an empty list on failure.
        /// </summary>
        public static List<string> EvaluateWMIQueryToList(string user, string password, string machine, string query)
        {
            try
            {
                using (AdministrationService.AdministrationClient uc = openConnection())
                {
                    return uc.EvaluateWMIQueryToList(user, password, machine, query, GlobalData.Instance.tenantId);
                }
            }
            catch
            {
                Xceed.Wpf.Toolkit.MessageBox.Show(LMC.Word["MG5", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
            }
            return new List<string>();
        }

        /// <summary>
        /// Writes obj as DataContract XML and returns it as a string. The root contract comes from
        /// obj's runtime type, so obj must not be null.
        /// </summary>
        public static string Serialize(object obj)
        {
            // The reader wraps the same stream the serializer writes to. It only starts reading
            // after Position is reset to 0 below.
            using (MemoryStream memoryStream = new MemoryStream())
            using (StreamReader reader = new StreamReader(memoryStream))
            {
                // The same sixteen types are listed in Deserialize. Keeping both lists alike lets
                // members typed as a base class or object be written here and read back there.
                List<Type> types = new List<Type>();
                types.Add(typeof(Dictionary<string, object>));
                types.Add(typeof(WorkflowParameter_DTO));
                types.Add(typeof(WF_Parameter_Config_DTO));
                types.Add(typeof(WF_Parameter_DTO));
                types.Add(typeof(WF_Parameter_WMI_DataSource_DTO));
                types.Add(typeof(WF_Parameter_SQL_DataSource_DTO));
                types.Add(typeof(WF_Parameter_AD_DataSource_DTO));
                types.Add(typeof(WF_Parameter_Powershell_DTO));
                types.Add(typeof(WF_Parameter_VMPicker_DataSource_DTO));
                types.Add(typeof(WF_Parameter_VMwareHostPicker_DataSource_DTO));
                types.Add(typeof(WF_Parameter_Value_DTO));
                types.Add(typeof(WorkflowParameterGroup));
                types.Add(typeof(WF_Parameter_Group_DTO));

                types.Add(typeof(List<WorkflowParameterGroup>));
                types.Add(typeof(List<WF_Parameter_Group_DTO>));
                types.Add(typeof(List<WorkflowParameter_DTO>));


                // Arguments after the known types: no limit on objects in the graph, extension
                // data kept, preserveObjectReferences true so a shared object is written once and
                // referred to by id, and no surrogate.
                DataContractSerializer ser = new DataContractSerializer(obj.GetType(), types, int.MaxValue, false, true, null);

                ser.WriteObject(memoryStream, obj);

                // Without this rewind, ReadToEnd would start after the written XML and return an
                // empty string.
                memoryStream.Position = 0;
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Reads XML from Serialize back into an object of toType. Any failure in parsing or
        /// resolving gives null instead of an exception, so callers must check for null.
        /// </summary>
        public static object Deserialize(string xml, Type toType)
        {
            using (Stream stream = new MemoryStream())
            {
                // Encodes the string as UTF-8 bytes and rewinds the stream so that ReadObject
                // starts at the first byte.
                byte[] data = System.Text.Encoding.UTF8.GetBytes(xml);
                stream.Write(data, 0, data.Length);
                stream.Position = 0;

                List<Type> types = new List<Type>();
                types.Add(typeof(Dictionary<string, object>));
                types.Add(typeof(WorkflowParameter_DTO));
                types.Add(typeof(WF_Parameter_Config_DTO));
                types.Add(typeof(WF_Parameter_DTO));
                types.Add(typeof(WF_Parameter_WMI_DataSource_DTO));
                types.Add(typeof(WF_Parameter_SQL_DataSource_DTO));
                types.Add(typeof(WF_Parameter_AD_DataSource_DTO));
                types.Add(typeof(WF_Parameter_Powershell_DTO));
                types.Add(typeof(WF_Parameter_VMPicker_DataSource_DTO));
                types.Add(typeof(WF_Parameter_VMwareHostPicker_DataSource_DTO));
                types.Add(typeof(WF_Parameter_Value_DTO));
                types.Add(typeof(WorkflowParameterGroup));
                types.Add(typeof(WF_Parameter_Group_DTO));

                types.Add(typeof(List<WorkflowParameterGroup>));
                types.Add(typeof(List<WF_Parameter_Group_DTO>));
                types.Add(typeof(List<WorkflowParameter_DTO>));
                
                // Unlike Serialize, this passes preserveObjectReferences false and adds a
                // DTOContractResolver, which the serializer consults when it maps type names in
                // the XML to types.
                DataContractSerializer ser = new DataContractSerializer(toType, types, int.MaxValue, false, false, null, new DTOContractResolver());

                try
                {
                    return ser.ReadObject(stream);
                }
                catch (Exception) { }

                return null;
            }
        }

        /// <summary>
        /// A false result covers both a failed test and an error talking to the service. The
        /// exception is logged under "TestVMConnection" and not shown to the user.
        /// </summary>
        public static bool TestVMConnection(string sCnString, string sUser, string sPass)
        {
            using (AdministrationService.AdministrationClient uc = openConnection())
            {
                try
                {
                    return uc.TestVMConnection(sCnString, sUser, sPass, GlobalData.Instance.tenantId);
                }
                catch (Exception ex)
                {
                    Logging.LogException(ex, "TestVMConnection");
                    return false;
                }
            }
        }

        /// <summary>
        /// Same pattern as TestVMConnection, with errors logged under "TestVMHVConnection".
        /// </summary>
        public static bool TestVMHVConnection(string sCnString, string sUser, string sPass)
        {
            using (AdministrationService.AdministrationClient uc = openConnection())
            {
                try
                {
                    return uc.TestVMHVConnection(sCnString, sUser, sPass, GlobalData.Instance.tenantId);
                }
                catch (Exception ex)
                {
                    Logging.LogException(ex, "TestVMHVConnection");
                    return false;
                }
            }
        }

        /// <summary>
        /// Takes a port in addition to the address and credentials. Errors are logged and reported
        /// as false.
        /// </summary>
        public static bool TestVMXenConnection(string sCnString, int port, string sUser, string sPass)
        {
            using (AdministrationService.AdministrationClient uc = openConnection())
            {
                try
                {
                    return uc.TestVMXenConnection(sCnString, port, sUser, sPass, GlobalData.Instance.tenantId);
                }
                catch (Exception ex)
                {
                    Logging.LogException(ex, "TestVMXenConnection");
                    return false;
                }
            }
        }

        /// <summary>
        /// Folder, path, recursion and template flags are passed through unchanged, and the service
        /// decides what they select.
        /// </summary>
        public static List<VMItem> GetVMList(string url, string sUser, string sPass, string sFolderID, string sFullPath, bool bRecursive, bool bTemplates)
        {
            using (AdministrationService.AdministrationClient uc = openConnection())
            {
                try
                {
                    // Errors are logged and give an empty list, which looks the same as a folder
                    // with no CynoTec.
                    return uc.GetVMList(url, sUser, sPass, sFolderID, sFullPath, bRecursive, bTemplates, GlobalData.Instance.tenantId);
                }
                catch (Exception ex)
                {
                    Logging.LogException(ex, "GetVMList");
                    return new List<VMItem>();
                }
            }
        }

        public static List<VMItem> GetVMHVList(string url, string sUser, string sPass, string sFolderID, string sFullPath, bool bRecursive, bool bTemplates)
        {
            using (AdministrationService.AdministrationClient uc = openConnection())
            {
                try
                {
                    return uc.GetVMHVList(url, sUser, sPass, sFolderID, sFullPath, bRecursive, bTemplates, GlobalData.Instance.tenantId);
                }
                catch (Exception ex)
                {
                    Logging.LogException(ex, "GetVMHVList");
                    return new List<VMItem>();
                }
            }
        }

        /// <summary>
        /// Same inputs as GetVMList plus a port. Unlike the other VM calls, no tenant id is sent
        /// with this one.
        /// </summary>
        public static List<VMItem> GetVMXENList(string url, string sUser, string sPass, int port, string sFolderID, string sFullPath, bool bRecursive, bool bTemplates)
        {
            AdministrationService.AdministrationClient uc = openConnection();
            {
                try
                {
                    return uc.GetVMXENList(url, sUser, sPass, port, sFolderID, sFullPath, bRecursive, bTemplates);
                }
                catch (Exception ex)
                {
                    Logging.LogException(ex, "GetVMXENList");
                    return new List<VMItem>();
                }
            }
        }

        /// <summary>
        /// Returns the service's attribute strings for a single VM ID. Errors are logged and give
        /// an empty list.
        /// </summary>
        public static List<string> GetVMAttributeList(string url, string sUser, string sPass, string sVMID)
        {
            using (AdministrationService.AdministrationClient uc = openConnection())
            {
                try
                {
                    return uc.GetVMAttributeList(url, sUser, sPass, sVMID, GlobalData.Instance.tenantId);
                }
                catch (Exception ex)
                {
                    Logging.LogException(ex, "GetVMAttributeList");
                    return new List<string>();
                }
            }
        }

        /// <summary>
        /// Errors are logged and give an empty list, which looks the same as a host with no
        /// datacenters.
        /// </summary>
        public static List<string> GetDatacenters(string url, string sUser, string sPass)
        {
            using (AdministrationService.AdministrationClient uc = openConnection())
            {
                try
                {
                    return uc.GetDatacenters(url, sUser, sPass, GlobalData.Instance.tenantId);
                }
                catch (Exception ex)
                {
                    Logging.LogException(ex, "GetDatacenters");
                    return new List<string>();
                }
            }
        }

        /// <summary>
        /// Sends the tenant id only, with no token.
        /// </summary>
        public static int GetReportingCount()
        {
            using (AdministrationService.AdministrationClient uc = openConnection())
            {
                return uc.GetReportingCount(GlobalData.Instance.tenantId);
            }
        }

        /// <summary>
        /// Fills the two ref dictionaries from a single TopStatistics call. If the call fails, the
        /// error is logged and both dictionaries stay as the caller passed them.
        /// </summary>
        public static void GetTopStat(ref Dictionary<string, int> dictTopWf, ref Dictionary<string, int> dictTopUsr)
        {
            try
            {
                using (AdministrationService.AdministrationClient uc = openConnection())
                {
                    TopStat top = uc.TopStatistics(GlobalData.Instance.tenantId,GlobalData.Instance.tokenVal);
                    // The caller's variables are replaced with the service's dictionaries rather
                    // than merged into them.
                    dictTopWf = top.TopWorkflows;
                    dictTopUsr = top.TopUsers;
                }
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "GetTopStat");
            }
        }

        /// <summary>
        /// Returns one page of workflow reporting rows. Paging and filter values are passed
        /// through, and errors are logged and give an empty list.
        /// </summary>
        public static List<WorkflowReporting> GetWfStatistics(int iPageSize, int iPage, bool bShowApproval, bool bShowApprovalActivity, bool refreshRequired, DateTime? workflowStartFilter, DateTime? workflowEndFilter, 
            string userFilter, string workflowFilter, string status, string trackingValue, int idGroupChild, string paramValue)
        {
            try
            {
                using (AdministrationService.AdministrationClient uc = openConnection())
                {
                    // DashboardSortColumn is class state, not an argument, so the sort order is
                    // whatever was last stored there. string.Empty fills the filter slot between
                    // userFilter and workflowFilter.
                    return uc.WorkflowReportingSummary(iPageSize, iPage, DashboardSortColumn, bShowApproval, bShowApprovalActivity, refreshRequired, workflowStartFilter, workflowEndFilter, 
                        userFilter, string.Empty, workflowFilter, status, trackingValue, idGroupChild, paramValue, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                }
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "GetWfStatistics");
                return new List<WorkflowReporting>();
            }
        }

        /// <summary>
        /// Errors are logged and give an empty dictionary, so a failed call draws the same as a
        /// period with no traffic.
        /// </summary>
        public static Dictionary<DateTime, int> GetTrafficLog(DateTime start, DateTime end)
        {
            try
            {
                using (AdministrationService.AdministrationClient uc = openConnection())
                {
                    return uc.GetTrafficLog(start, end, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                }
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "GetTrafficLog");
                return new Dictionary<DateTime, int>();
            }
        }

        /// <summary>
        /// Null start or end values are sent as null. Unlike GetTrafficLog, exceptions here reach
        /// the caller.
        /// </summary>
        public static Dictionary<DateTime, int> GetExecutedWFChart(DateTime? start, DateTime? end)
        {
            using (AdministrationService.AdministrationClient uc = openConnection())
            {
                return uc.GetExecutedWfChart(start, end, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// Fetches all reporting data stored under the given guid string in one call.
        /// </summary>
        public static ReportingData GetReportingData(string guid)
        {
            using (AdministrationService.AdministrationClient uc = openConnection())
            {
                return uc.GetReportingData(guid, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// Paged variant of the above. pageIndex and pageSize are sent unchanged, and no range is
        /// checked on this side.
        /// </summary>
        public static ReportingData GetReportingDataPaged(string guid, int pageIndex, int pageSize)
        {
            using (AdministrationService.AdministrationClient uc = openConnection())
            {
                return uc.GetReportingDataPaged(guid, pageIndex, pageSize, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        #endregion
    }
}
