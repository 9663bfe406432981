/*
 * Forwards each administration call (reporting, approval roles and mappings, permissions, SSH
 * sessions, API endpoints, SSL setup, portal clients, settings and agents) to the WCF channel held
 * by ClientBase<IAdministration>. Every method is a one-line pass-through. Its arguments go, in
 * the same order, to the channel method of the same name, and the reply or Task comes back
 * unchanged. No validation, caching or retry happens here. Most operations come as a pair: a
 * blocking form and an Async form returning a Task. All methods share the one channel of the
 * client instance, so its state (created, opened, faulted, closed) governs every call.
 */
namespace RALVIDOR.Flowster.Administrator.AdministrationService {
    public partial class AdministrationClient : System.ServiceModel.ClientBase<IAdministration>, IAdministration {
        /// <summary>
        /// Sends the guid with tenantId and token, and returns the ReportingData deserialized from
        /// the reply. Most calls in this class end with the same tenantId and token pair. This
        /// class never inspects or refreshes the token, so an empty or expired one only matters to
        /// the service receiving it.
        /// </summary>
        public ReportingData GetReportingData(string guid, int tenantId, string token) {
            // Reading base.Channel makes ClientBase create and open the channel on first use. Once
            // that channel has faulted, this and every later call on the same instance throws a
            // CommunicationObjectFaultedException, so the client has to be aborted and replaced.
            return base.Channel.GetReportingData(guid, tenantId, token);
        }
        
        /// <summary>
        /// Hands back the channel's Task without awaiting it, so service faults and timeouts
        /// surface to whoever awaits the returned Task. The request travels on the same channel as
        /// the blocking form.
        /// </summary>
        public System.Threading.Tasks.Task<ReportingData> GetReportingDataAsync(string guid, int tenantId, string token) {
            return base.Channel.GetReportingDataAsync(guid, tenantId, token);
        }
        
        /// <summary>
        /// Returns the run parameters as the raw byte array carried in the reply. Any decoding of
        /// those bytes is left to the caller.
        /// </summary>
        public byte[] GetRunParameters(string guid, int tenantId, string token) {
            return base.Channel.GetRunParameters(guid, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<byte[]> GetRunParametersAsync(string guid, int tenantId, string token) {
            return base.Channel.GetRunParametersAsync(guid, tenantId, token);
        }
        
        /// <summary>
        /// Takes no guid, only tenantId and token. The dictionary from the reply reaches the caller
        /// as received, with the string keys chosen by the service and no null check in between.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, int> GetSuccessfulVsFailedCount(int tenantId, string token) {
            return base.Channel.GetSuccessfulVsFailedCount(tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<string, int>> GetSuccessfulVsFailedCountAsync(int tenantId, string token) {
            return base.Channel.GetSuccessfulVsFailedCountAsync(tenantId, token);
        }
        
        /// <summary>
        /// Returns the int from the reply as is. No sentinel is mapped here, so the caller must
        /// interpret whatever value the service uses for a guid it does not know.
        /// </summary>
        public int GetWFIDBasedOnGuid(string guid, int tenantId, string token) {
            return base.Channel.GetWFIDBasedOnGuid(guid, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<int> GetWFIDBasedOnGuidAsync(string guid, int tenantId, string token) {
            return base.Channel.GetWFIDBasedOnGuidAsync(guid, tenantId, token);
        }
        
        /// <summary>
        /// The timestamp id leads, followed by the usual tenantId and token. The list of
        /// WorkflowLog entries is returned without filtering or sorting.
        /// </summary>
        public System.Collections.Generic.List<WorkflowLog> GetWFLogsForTimestamp(int timestampId, int tenantId, string token) {
            return base.Channel.GetWFLogsForTimestamp(timestampId, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<WorkflowLog>> GetWFLogsForTimestampAsync(int timestampId, int tenantId, string token) {
            return base.Channel.GetWFLogsForTimestampAsync(timestampId, tenantId, token);
        }
        
        /// <summary>
        /// The whole wfLogs list is serialized into one request message, so its size counts against
        /// the binding's message size limits. The reply pairs a bool with a list of WorkflowLog
        /// entries, and both parts come back untouched.
        /// </summary>
        public System.Collections.Generic.KeyValuePair<bool, System.Collections.Generic.List<WorkflowLog>> ImportLogsForTimestamp(int newTimestampId, System.Collections.Generic.List<WorkflowLog> wfLogs, int tenantId, string token) {
            return base.Channel.ImportLogsForTimestamp(newTimestampId, wfLogs, tenantId, token);
        }
        
        /// <summary>
        /// Same request as ImportLogsForTimestamp, but the Task yields the bool and list pair once
        /// the reply arrives.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.KeyValuePair<bool, System.Collections.Generic.List<WorkflowLog>>> ImportLogsForTimestampAsync(int newTimestampId, System.Collections.Generic.List<WorkflowLog> wfLogs, int tenantId, string token) {
            return base.Channel.ImportLogsForTimestampAsync(newTimestampId, wfLogs, tenantId, token);
        }
        
        /// <summary>
        /// Returns the tenant's approval roles as one list in a single round trip.
        /// </summary>
        public System.Collections.Generic.List<ApprovalRole> GetRoles(int tenantId, string token) {
            return base.Channel.GetRoles(tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<ApprovalRole>> GetRolesAsync(int tenantId, string token) {
            return base.Channel.GetRolesAsync(tenantId, token);
        }
        
        /// <summary>
        /// The ApprovalRole is serialized into the message, so the service works on a copy. Changes
        /// it makes to that object do not flow back into the caller's instance; only the bool reply
        /// returns.
        /// </summary>
        public bool AddNewRole(ApprovalRole role, int tenantId, string token) {
            return base.Channel.AddNewRole(role, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> AddNewRoleAsync(ApprovalRole role, int tenantId, string token) {
            return base.Channel.AddNewRoleAsync(role, tenantId, token);
        }
        
        /// <summary>
        /// Deletes by passing the whole ApprovalRole object rather than an id. The bool from the
        /// reply is returned unchanged.
        /// </summary>
        public bool DeleteRole(ApprovalRole role, int tenantId, string token) {
            return base.Channel.DeleteRole(role, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteRoleAsync(ApprovalRole role, int tenantId, string token) {
            return base.Channel.DeleteRoleAsync(role, tenantId, token);
        }
        
        /// <summary>
        /// Like AddNewRole, the edited role travels as a serialized copy and only the bool reply
        /// comes back.
        /// </summary>
        public bool EditRole(ApprovalRole role, int tenantId, string token) {
            return base.Channel.EditRole(role, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> EditRoleAsync(ApprovalRole role, int tenantId, string token) {
            return base.Channel.EditRoleAsync(role, tenantId, token);
        }
        
        /// <summary>
        /// Arguments keep their positions. For example, SetIndexForRoleUser(3, 7, 2, 1, t) reaches
        /// the channel as roleID 3, userID 7, orderIndex 2, tenantId 1 and token t.
        /// </summary>
        public bool SetIndexForRoleUser(int roleID, int userID, int orderIndex, int tenantId, string token) {
            return base.Channel.SetIndexForRoleUser(roleID, userID, orderIndex, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> SetIndexForRoleUserAsync(int roleID, int userID, int orderIndex, int tenantId, string token) {
            return base.Channel.SetIndexForRoleUserAsync(roleID, userID, orderIndex, tenantId, token);
        }
        
        /// <summary>
        /// Same shape as SetIndexForRoleUser with a group id in the second slot. Both ids are plain
        /// ints, so passing a user id here still compiles and goes through.
        /// </summary>
        public bool SetIndexForRoleGroup(int roleID, int groupID, int orderIndex, int tenantId, string token) {
            return base.Channel.SetIndexForRoleGroup(roleID, groupID, orderIndex, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> SetIndexForRoleGroupAsync(int roleID, int groupID, int orderIndex, int tenantId, string token) {
            return base.Channel.SetIndexForRoleGroupAsync(roleID, groupID, orderIndex, tenantId, token);
        }
        
        /// <summary>
        /// The flag comes first and the role id second, the reverse of SetIndexForRoleUser where
        /// roleID leads.
        /// </summary>
        public bool ToogleApproveByAll(bool approveByAll, int roleId, int tenantId, string token) {
            return base.Channel.ToogleApproveByAll(approveByAll, roleId, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> ToogleApproveByAllAsync(bool approveByAll, int roleId, int tenantId, string token) {
            return base.Channel.ToogleApproveByAllAsync(approveByAll, roleId, tenantId, token);
        }
        
        /// <summary>
        /// The delay sits between roleId and tenantId and is forwarded as the raw int with no unit
        /// conversion. For example, (true, 5, 30, 1, t) sends sequentialApproval true, roleId 5,
        /// delay 30 and tenantId 1.
        /// </summary>
        public bool ToogleSequentialApproval(bool sequentialApproval, int roleId, int delay, int tenantId, string token) {
            return base.Channel.ToogleSequentialApproval(sequentialApproval, roleId, delay, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> ToogleSequentialApprovalAsync(bool sequentialApproval, int roleId, int delay, int tenantId, string token) {
            return base.Channel.ToogleSequentialApprovalAsync(sequentialApproval, roleId, delay, tenantId, token);
        }
        
        /// <summary>
        /// Sends the whole ApprovalRole and returns the service's bool answer without further
        /// checks.
        /// </summary>
        public bool IsApprovalRoleUsed(ApprovalRole role, int tenantId, string token) {
            return base.Channel.IsApprovalRoleUsed(role, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> IsApprovalRoleUsedAsync(ApprovalRole role, int tenantId, string token) {
            return base.Channel.IsApprovalRoleUsedAsync(role, tenantId, token);
        }
        
        /// <summary>
        /// Returns every approval mapping of the tenant in one list. GetApprovalMapping below
        /// fetches a single one.
        /// </summary>
        public System.Collections.Generic.List<ApprovalMapping> GetApprovalMappings(int tenantId, string token) {
            return base.Channel.GetApprovalMappings(tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<ApprovalMapping>> GetApprovalMappingsAsync(int tenantId, string token) {
            return base.Channel.GetApprovalMappingsAsync(tenantId, token);
        }
        
        /// <summary>
        /// Looks a mapping up by an action timestamp id. ResetApprovalMapping below takes an action
        /// workflow id instead, so the two ids are not interchangeable even though both are ints.
        /// </summary>
        public ApprovalMapping GetApprovalMapping(int action_timestamp_ID, int tenantId, string token) {
            return base.Channel.GetApprovalMapping(action_timestamp_ID, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<ApprovalMapping> GetApprovalMappingAsync(int action_timestamp_ID, int tenantId, string token) {
            return base.Channel.GetApprovalMappingAsync(action_timestamp_ID, tenantId, token);
        }
        
        /// <summary>
        /// Writes a whole ApprovalMapping object in one call and returns the bool reply.
        /// </summary>
        public bool SetApprovalMapping(ApprovalMapping amapping, int tenantId, string token) {
            return base.Channel.SetApprovalMapping(amapping, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> SetApprovalMappingAsync(ApprovalMapping amapping, int tenantId, string token) {
            return base.Channel.SetApprovalMappingAsync(amapping, tenantId, token);
        }
        
        /// <summary>
        /// Keyed by action_workflow_id, unlike GetApprovalMapping, which is keyed by a timestamp
        /// id.
        /// </summary>
        public bool ResetApprovalMapping(int action_workflow_id, int tenantId, string token) {
            return base.Channel.ResetApprovalMapping(action_workflow_id, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> ResetApprovalMappingAsync(int action_workflow_id, int tenantId, string token) {
            return base.Channel.ResetApprovalMappingAsync(action_workflow_id, tenantId, token);
        }
        
        /// <summary>
        /// Returns the service's bool for the given timestamp id. The caller decides what to do
        /// with it before changing that timestamp.
        /// </summary>
        public bool IsTimeStampUsedInApprovalProcess(int timestampID, int tenantId, string token) {
            return base.Channel.IsTimeStampUsedInApprovalProcess(timestampID, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> IsTimeStampUsedInApprovalProcessAsync(int timestampID, int tenantId, string token) {
            return base.Channel.IsTimeStampUsedInApprovalProcessAsync(timestampID, tenantId, token);
        }
        
        /// <summary>
        /// Fetches one Activity_Approval_Detail_DTO by its int id within the tenant.
        /// </summary>
        public Activity_Approval_Detail_DTO GetActivityApprovalDetail(int id, int tenantId, string token) {
            return base.Channel.GetActivityApprovalDetail(id, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<Activity_Approval_Detail_DTO> GetActivityApprovalDetailAsync(int id, int tenantId, string token) {
            return base.Channel.GetActivityApprovalDetailAsync(id, tenantId, token);
        }
        
        /// <summary>
        /// Returns the service's bool for the given group id. Nothing here caches the answer, so
        /// each call is a fresh round trip.
        /// </summary>
        public bool CheckGroupUsedInPermissions(int groupID, int tenantId, string token) {
            return base.Channel.CheckGroupUsedInPermissions(groupID, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> CheckGroupUsedInPermissionsAsync(int groupID, int tenantId, string token) {
            return base.Channel.CheckGroupUsedInPermissionsAsync(groupID, tenantId, token);
        }
        
        /// <summary>
        /// Returns the tenant's Permission objects as one list.
        /// </summary>
        public System.Collections.Generic.List<Permission> GetPermissions(int tenantId, string token) {
            return base.Channel.GetPermissions(tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Permission>> GetPermissionsAsync(int tenantId, string token) {
            return base.Channel.GetPermissionsAsync(tenantId, token);
        }
        
        /// <summary>
        /// The new Permission is serialized into the message, and only the bool reply returns.
        /// Values the service assigns, such as an id, do not appear in the caller's object.
        /// </summary>
        public bool AddNewPermission(Permission PermissionToAdd, int tenantId, string token) {
            return base.Channel.AddNewPermission(PermissionToAdd, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> AddNewPermissionAsync(Permission PermissionToAdd, int tenantId, string token) {
            return base.Channel.AddNewPermissionAsync(PermissionToAdd, tenantId, token);
        }
        
        /// <summary>
        /// Deletes by numeric id, whereas UpdatePermission sends the whole Permission object.
        /// </summary>
        public bool DeletePermission(int permissionId, int tenantId, string token) {
            return base.Channel.DeletePermission(permissionId, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> DeletePermissionAsync(int permissionId, int tenantId, string token) {
            return base.Channel.DeletePermissionAsync(permissionId, tenantId, token);
        }
        
        /// <summary>
        /// Sends the edited Permission as a serialized copy and returns the bool from the reply.
        /// </summary>
        public bool UpdatePermission(Permission PermissionToEdit, int tenantId, string token) {
            return base.Channel.UpdatePermission(PermissionToEdit, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> UpdatePermissionAsync(Permission PermissionToEdit, int tenantId, string token) {
            return base.Channel.UpdatePermissionAsync(PermissionToEdit, tenantId, token);
        }
        
        /// <summary>
        /// Clearing and adding category mappings are separate requests, and nothing here groups
        /// them into one unit. If a later AddMappingCatPermission fails, the effects of earlier
        /// completed calls remain.
        /// </summary>
        public bool ClearMappingCatPermission(int idPermission, int tenantId, string token) {
            return base.Channel.ClearMappingCatPermission(idPermission, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> ClearMappingCatPermissionAsync(int idPermission, int tenantId, string token) {
            return base.Channel.ClearMappingCatPermissionAsync(idPermission, tenantId, token);
        }
        
        /// <summary>
        /// Adds one category id to one permission per call, so mapping several categories takes one
        /// round trip each.
        /// </summary>
        public bool AddMappingCatPermission(int idPermission, int idCat, int tenantId, string token) {
            return base.Channel.AddMappingCatPermission(idPermission, idCat, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> AddMappingCatPermissionAsync(int idPermission, int idCat, int tenantId, string token) {
            return base.Channel.AddMappingCatPermissionAsync(idPermission, idCat, tenantId, token);
        }
        
        /// <summary>
        /// Returns the mapped category ids as a plain list of ints.
        /// </summary>
        public System.Collections.Generic.List<int> GetMappedCategoriesForPermission(int permissionId, int tenantId, string token) {
            return base.Channel.GetMappedCategoriesForPermission(permissionId, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<int>> GetMappedCategoriesForPermissionAsync(int permissionId, int tenantId, string token) {
            return base.Channel.GetMappedCategoriesForPermissionAsync(permissionId, tenantId, token);
        }
        
        /// <summary>
        /// Takes neither tenantId nor token. The raw CSV text and header list go to the service,
        /// and the parse result returns as a dictionary from string to a list of strings.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> GetCSVReader(string data, System.Collections.Generic.List<string> headers) {
            return base.Channel.GetCSVReader(data, headers);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>> GetCSVReaderAsync(string data, System.Collections.Generic.List<string> headers) {
            return base.Channel.GetCSVReaderAsync(data, headers);
        }
        
        /// <summary>
        /// Sends machine, username, password, the keyboard-interactive flag and tenantId. This call
        /// carries no token.
        /// </summary>
        public bool SSHConnect(string machine, string username, string password, bool enableKeyboardInteractive, int tenantId) {
            return base.Channel.SSHConnect(machine, username, password, enableKeyboardInteractive, tenantId);
        }
        
        public System.Threading.Tasks.Task<bool> SSHConnectAsync(string machine, string username, string password, bool enableKeyboardInteractive, int tenantId) {
            return base.Channel.SSHConnectAsync(machine, username, password, enableKeyboardInteractive, tenantId);
        }
        
        /// <summary>
        /// Unlike SSHConnect, this passes an explicit port plus the certificate content and
        /// passphrase as strings, and ends with tenantId and token.
        /// </summary>
        public bool SSHConnectWithCertificate(string machine, string username, int port, string passPhrase, string certificateContent, int tenantId, string token) {
            return base.Channel.SSHConnectWithCertificate(machine, username, port, passPhrase, certificateContent, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> SSHConnectWithCertificateAsync(string machine, string username, int port, string passPhrase, string certificateContent, int tenantId, string token) {
            return base.Channel.SSHConnectWithCertificateAsync(machine, username, port, passPhrase, certificateContent, tenantId, token);
        }
        
        /// <summary>
        /// Only the script text and tenantId go with this call. No machine or credentials are
        /// included, in contrast to EvaluateSSHPortal, which carries them all.
        /// </summary>
        public string EvaluateSSHScript(string script, int tenantId) {
            return base.Channel.EvaluateSSHScript(script, tenantId);
        }
        
        public System.Threading.Tasks.Task<string> EvaluateSSHScriptAsync(string script, int tenantId) {
            return base.Channel.EvaluateSSHScriptAsync(script, tenantId);
        }
        
        /// <summary>
        /// Sends nothing but the tenant id under the parameter tenatId. The Async form returns a
        /// non-generic Task with no result.
        /// </summary>
        public void SSHDisconnect(int tenatId) {
            base.Channel.SSHDisconnect(tenatId);
        }
        
        public System.Threading.Tasks.Task SSHDisconnectAsync(int tenatId) {
            return base.Channel.SSHDisconnectAsync(tenatId);
        }
        
        /// <summary>
        /// Carries machine, username, password and script together in one request and returns the
        /// string reply. No separate connect step is made from this class.
        /// </summary>
        public string EvaluateSSHPortal(string machine, string username, string password, string script, int tenantId) {
            return base.Channel.EvaluateSSHPortal(machine, username, password, script, tenantId);
        }
        
        public System.Threading.Tasks.Task<string> EvaluateSSHPortalAsync(string machine, string username, string password, string script, int tenantId) {
            return base.Channel.EvaluateSSHPortalAsync(machine, username, password, script, tenantId);
        }
        
        /// <summary>
        /// Adds the certificate content and token on top of EvaluateSSHPortal's arguments. Machine,
        /// username, password, script and certificateContent are all strings, so swapping any two
        /// of them still compiles.
        /// </summary>
        public string EvaluateSSHPortalCertificate(string machine, string username, string password, string script, string certificateContent, int tenantId, string token) {
            return base.Channel.EvaluateSSHPortalCertificate(machine, username, password, script, certificateContent, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<string> EvaluateSSHPortalCertificateAsync(string machine, string username, string password, string script, string certificateContent, int tenantId, string token) {
            return base.Channel.EvaluateSSHPortalCertificateAsync(machine, username, password, script, certificateContent, tenantId, token);
        }
        
        /// <summary>
        /// Takes no arguments at all, not even tenantId or token, and returns the string reply as
        /// is.
        /// </summary>
        public string GetAPIEndpoint() {
            return base.Channel.GetAPIEndpoint();
        }
        
        public System.Threading.Tasks.Task<string> GetAPIEndpointAsync() {
            return base.Channel.GetAPIEndpointAsync();
        }
        
        /// <summary>
        /// Looks an endpoint up by machine name alone, with no tenant or token.
        /// </summary>
        public string GetAPIEndpointForMachine(string machinename) {
            return base.Channel.GetAPIEndpointForMachine(machinename);
        }
        
        public System.Threading.Tasks.Task<string> GetAPIEndpointForMachineAsync(string machinename) {
            return base.Channel.GetAPIEndpointForMachineAsync(machinename);
        }
        
        /// <summary>
        /// Pairs a machine name with an endpoint string. Both are strings, so the argument order is
        /// the only thing keeping them apart.
        /// </summary>
        public bool AddAPIEndpoint(string machinename, string endpoint) {
            return base.Channel.AddAPIEndpoint(machinename, endpoint);
        }
        
        public System.Threading.Tasks.Task<bool> AddAPIEndpointAsync(string machinename, string endpoint) {
            return base.Channel.AddAPIEndpointAsync(machinename, endpoint);
        }
        
        /// <summary>
        /// Removes an endpoint by machine name and returns the bool reply.
        /// </summary>
        public bool DeleteAPIEndpoint(string machinename) {
            return base.Channel.DeleteAPIEndpoint(machinename);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteAPIEndpointAsync(string machinename) {
            return base.Channel.DeleteAPIEndpointAsync(machinename);
        }
        
        /// <summary>
        /// Here token comes before tenantId, the reverse of most calls in this class. Because the
        /// two types differ, a swapped call fails to compile rather than misrouting.
        /// </summary>
        public bool EnableSSLRestAPI(string thumbprint, bool enable, string token, int tenantId) {
            return base.Channel.EnableSSLRestAPI(thumbprint, enable, token, tenantId);
        }
        
        public System.Threading.Tasks.Task<bool> EnableSSLRestAPIAsync(string thumbprint, bool enable, string token, int tenantId) {
            return base.Channel.EnableSSLRestAPIAsync(thumbprint, enable, token, tenantId);
        }
        
        /// <summary>
        /// Sends the list of WebserviceInstance objects, tenantId, an X509Certificate2 and a
        /// StoreName enum value, with no token. The certificate is serialized into the message
        /// along with the rest.
        /// </summary>
        public bool DisableSSLWebService(System.Collections.Generic.List<WebserviceInstance> webservices, int tenantId, System.Security.Cryptography.X509Certificates.X509Certificate2 certificate, System.Security.Cryptography.X509Certificates.StoreName storeName) {
            return base.Channel.DisableSSLWebService(webservices, tenantId, certificate, storeName);
        }
        
        public System.Threading.Tasks.Task<bool> DisableSSLWebServiceAsync(System.Collections.Generic.List<WebserviceInstance> webservices, int tenantId, System.Security.Cryptography.X509Certificates.X509Certificate2 certificate, System.Security.Cryptography.X509Certificates.StoreName storeName) {
            return base.Channel.DisableSSLWebServiceAsync(webservices, tenantId, certificate, storeName);
        }
        
        /// <summary>
        /// Same parameter list as DisableSSLWebService. Only the operation name tells enabling from
        /// disabling.
        /// </summary>
        public bool EnableSSLWebService(System.Collections.Generic.List<WebserviceInstance> webservices, int tenantId, System.Security.Cryptography.X509Certificates.X509Certificate2 certificate, System.Security.Cryptography.X509Certificates.StoreName storeName) {
            return base.Channel.EnableSSLWebService(webservices, tenantId, certificate, storeName);
        }
        
        public System.Threading.Tasks.Task<bool> EnableSSLWebServiceAsync(System.Collections.Generic.List<WebserviceInstance> webservices, int tenantId, System.Security.Cryptography.X509Certificates.X509Certificate2 certificate, System.Security.Cryptography.X509Certificates.StoreName storeName) {
            return base.Channel.EnableSSLWebServiceAsync(webservices, tenantId, certificate, storeName);
        }
        
        /// <summary>
        /// Forwards ten positional arguments. The port is a string, and url, port,
        /// clientThumbprint, iissitename and hostname are all strings, so swapping any two compiles
        /// silently. hostname comes after tenantId.
        /// </summary>
        public bool AdministrationEnableSSL(string url, string port, bool enable, System.Security.Cryptography.X509Certificates.X509Certificate2 clientCertificate, System.Security.Cryptography.X509Certificates.StoreName clientStoreName, System.Security.Cryptography.X509Certificates.StoreLocation clientStoreLocation, string clientThumbprint, string iissitename, int tenantId, string hostname) {
            return base.Channel.AdministrationEnableSSL(url, port, enable, clientCertificate, clientStoreName, clientStoreLocation, clientThumbprint, iissitename, tenantId, hostname);
        }
        
        public System.Threading.Tasks.Task<bool> AdministrationEnableSSLAsync(string url, string port, bool enable, System.Security.Cryptography.X509Certificates.X509Certificate2 clientCertificate, System.Security.Cryptography.X509Certificates.StoreName clientStoreName, System.Security.Cryptography.X509Certificates.StoreLocation clientStoreLocation, string clientThumbprint, string iissitename, int tenantId, string hostname) {
            return base.Channel.AdministrationEnableSSLAsync(url, port, enable, clientCertificate, clientStoreName, clientStoreLocation, clientThumbprint, iissitename, tenantId, hostname);
        }
        
        /// <summary>
        /// Takes tenantId and the enable flag only, in that order, with no token.
        /// </summary>
        public bool UpdateClientsURLS(int tenantId, bool enable) {
            return base.Channel.UpdateClientsURLS(tenantId, enable);
        }
        
        public System.Threading.Tasks.Task<bool> UpdateClientsURLSAsync(int tenantId, bool enable) {
            return base.Channel.UpdateClientsURLSAsync(tenantId, enable);
        }
        
        /// <summary>
        /// Returns the tenant's portal clients as Service_Portal_DTO entries in one list.
        /// </summary>
        public System.Collections.Generic.List<Service_Portal_DTO> GetClients(int tenantId, string token) {
            return base.Channel.GetClients(tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Service_Portal_DTO>> GetClientsAsync(int tenantId, string token) {
            return base.Channel.GetClientsAsync(tenantId, token);
        }
        
        /// <summary>
        /// Returns the tenant's client features without narrowing them by client.
        /// </summary>
        public System.Collections.Generic.List<Service_Portal_Feature_DTO> GetClientFeatures(int tenantId, string token) {
            return base.Channel.GetClientFeatures(tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Service_Portal_Feature_DTO>> GetClientFeaturesAsync(int tenantId, string token) {
            return base.Channel.GetClientFeaturesAsync(tenantId, token);
        }
        
        /// <summary>
        /// User rights are fetched per client id. The group rights below come from a separate round
        /// trip.
        /// </summary>
        public System.Collections.Generic.List<Service_Portal_User_DTO> GetUserRightsForClientID(int clientID, int tenantId, string token) {
            return base.Channel.GetUserRightsForClientID(clientID, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Service_Portal_User_DTO>> GetUserRightsForClientIDAsync(int clientID, int tenantId, string token) {
            return base.Channel.GetUserRightsForClientIDAsync(clientID, tenantId, token);
        }
        
        /// <summary>
        /// Same shape as GetUserRightsForClientID but returns Service_Portal_Group_DTO entries.
        /// </summary>
        public System.Collections.Generic.List<Service_Portal_Group_DTO> GetGroupRightsForClientID(int clientID, int tenantId, string token) {
            return base.Channel.GetGroupRightsForClientID(clientID, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Service_Portal_Group_DTO>> GetGroupRightsForClientIDAsync(int clientID, int tenantId, string token) {
            return base.Channel.GetGroupRightsForClientIDAsync(clientID, tenantId, token);
        }
        
        /// <summary>
        /// Returns the settings of one client as Service_Portal_Setting_DTO entries.
        /// </summary>
        public System.Collections.Generic.List<Service_Portal_Setting_DTO> GetSettingsForClient(int clientID, int tenantId, string token) {
            return base.Channel.GetSettingsForClient(clientID, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Service_Portal_Setting_DTO>> GetSettingsForClientAsync(int clientID, int tenantId, string token) {
            return base.Channel.GetSettingsForClientAsync(clientID, tenantId, token);
        }
        
        /// <summary>
        /// Returns Agent_DTO entries for the whole tenant. GetAgentsList below narrows by client
        /// and returns CAgent objects.
        /// </summary>
        public System.Collections.Generic.List<Agent_DTO> GetAgents(int tenantId, string token) {
            return base.Channel.GetAgents(tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Agent_DTO>> GetAgentsAsync(int tenantId, string token) {
            return base.Channel.GetAgentsAsync(tenantId, token);
        }
        
        /// <summary>
        /// Narrows agents to one client id and yields CAgent objects, a different type from
        /// GetAgents' Agent_DTO.
        /// </summary>
        public System.Collections.Generic.List<CAgent> GetAgentsList(int clientId, int tenantId, string token) {
            return base.Channel.GetAgentsList(clientId, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<CAgent>> GetAgentsListAsync(int clientId, int tenantId, string token) {
            return base.Channel.GetAgentsListAsync(clientId, tenantId, token);
        }
        
        /// <summary>
        /// Fetches the settings of one agent by its id.
        /// </summary>
        public System.Collections.Generic.List<CAgentSetting> GetSettingsForAgent(int agentID, int tenantId, string token) {
            return base.Channel.GetSettingsForAgent(agentID, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<CAgentSetting>> GetSettingsForAgentAsync(int agentID, int tenantId, string token) {
            return base.Channel.GetSettingsForAgentAsync(agentID, tenantId, token);
        }
        
        /// <summary>
        /// Checking a client name and then calling InsertNewClient takes two round trips. Nothing
        /// here stops another caller from inserting the same name in between.
        /// </summary>
        public bool CheckClientExists(string clientName, int tenantId, string token) {
            return base.Channel.CheckClientExists(clientName, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> CheckClientExistsAsync(string clientName, int tenantId, string token) {
            return base.Channel.CheckClientExistsAsync(clientName, tenantId, token);
        }
        
        /// <summary>
        /// Four bools follow id_portal in a fixed order. For example, (9, true, false, true, false,
        /// 1, t) sends settings true, security false, agents true and configuration false.
        /// </summary>
        public bool ShowClientTabs(int id_portal, bool settings, bool security, bool agents, bool configuration, int tenantId, string token) {
            return base.Channel.ShowClientTabs(id_portal, settings, security, agents, configuration, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> ShowClientTabsAsync(int id_portal, bool settings, bool security, bool agents, bool configuration, int tenantId, string token) {
            return base.Channel.ShowClientTabsAsync(id_portal, settings, security, agents, configuration, tenantId, token);
        }
        
        /// <summary>
        /// Returns the int from the reply as is. Name, description and hash are all strings passed
        /// by position.
        /// </summary>
        public int InsertNewClient(string clientName, string clientDescription, string clientHash, int tenantId, string token) {
            return base.Channel.InsertNewClient(clientName, clientDescription, clientHash, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<int> InsertNewClientAsync(string clientName, string clientDescription, string clientHash, int tenantId, string token) {
            return base.Channel.InsertNewClientAsync(clientName, clientDescription, clientHash, tenantId, token);
        }
        
        /// <summary>
        /// Deletes a client by its name, while UpdateClient and most other client calls identify it
        /// by clientID.
        /// </summary>
        public bool DeleteClient(string clientName, int tenantId, string token) {
            return base.Channel.DeleteClient(clientName, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteClientAsync(string clientName, int tenantId, string token) {
            return base.Channel.DeleteClientAsync(clientName, tenantId, token);
        }
        
        /// <summary>
        /// The setting name leads here, but DeleteSetting puts clientID first. Mixing the two
        /// orders fails to compile because the types differ.
        /// </summary>
        public bool CheckSettingExists(string settingName, int clientID, int tenantId, string token) {
            return base.Channel.CheckSettingExists(settingName, clientID, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> CheckSettingExistsAsync(string settingName, int clientID, int tenantId, string token) {
            return base.Channel.CheckSettingExistsAsync(settingName, clientID, tenantId, token);
        }
        
        /// <summary>
        /// Value and description are both strings after the setting name, so their order is not
        /// checked here.
        /// </summary>
        public bool InsertNewSetting(int clientID, string clientSettingName, string clientSettingValue, string clientSettingDescription, int tenantId, string token) {
            return base.Channel.InsertNewSetting(clientID, clientSettingName, clientSettingValue, clientSettingDescription, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> InsertNewSettingAsync(int clientID, string clientSettingName, string clientSettingValue, string clientSettingDescription, int tenantId, string token) {
            return base.Channel.InsertNewSettingAsync(clientID, clientSettingName, clientSettingValue, clientSettingDescription, tenantId, token);
        }
        
        /// <summary>
        /// Removes a setting by client id and name and returns the bool reply.
        /// </summary>
        public bool DeleteSetting(int clientID, string settingName, int tenantId, string token) {
            return base.Channel.DeleteSetting(clientID, settingName, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteSettingAsync(int clientID, string settingName, int tenantId, string token) {
            return base.Channel.DeleteSettingAsync(clientID, settingName, tenantId, token);
        }
        
        /// <summary>
        /// Users and groups are both lists of GroupUserBase, so swapping the two list arguments
        /// compiles and is forwarded as given.
        /// </summary>
        public bool UpdateClientRights(int clientID, System.Collections.Generic.List<GroupUserBase> users, System.Collections.Generic.List<GroupUserBase> groups, int tenantId, string token) {
            return base.Channel.UpdateClientRights(clientID, users, groups, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> UpdateClientRightsAsync(int clientID, System.Collections.Generic.List<GroupUserBase> users, System.Collections.Generic.List<GroupUserBase> groups, int tenantId, string token) {
            return base.Channel.UpdateClientRightsAsync(clientID, users, groups, tenantId, token);
        }
        
        /// <summary>
        /// Identifies the client by clientID and sends the new name and description by position.
        /// </summary>
        public bool UpdateClient(int clientID, string clientName, string clientDescription, int tenantId, string token) {
            return base.Channel.UpdateClient(clientID, clientName, clientDescription, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> UpdateClientAsync(int clientID, string clientName, string clientDescription, int tenantId, string token) {
            return base.Channel.UpdateClientAsync(clientID, clientName, clientDescription, tenantId, token);
        }
        
        /// <summary>
        /// Sends oldName alongside the new clientSettingName, so both the old and new name reach
        /// the service in one call.
        /// </summary>
        public bool UpdateSetting(int clientID, string clientSettingName, string clientSettingValue, string clientSettingDescription, string oldName, int tenantId, string token) {
            return base.Channel.UpdateSetting(clientID, clientSettingName, clientSettingValue, clientSettingDescription, oldName, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> UpdateSettingAsync(int clientID, string clientSettingName, string clientSettingValue, string clientSettingDescription, string oldName, int tenantId, string token) {
            return base.Channel.UpdateSettingAsync(clientID, clientSettingName, clientSettingValue, clientSettingDescription, oldName, tenantId, token);
        }
        
        /// <summary>
        /// The image byte array travels whole in the request, so a large image counts against the
        /// binding's message size limits.
        /// </summary>
        public bool SaveClientConfiguration(bool showClient, byte[] image, string clientURl, int clientID, int tenantId, string token) {
            return base.Channel.SaveClientConfiguration(showClient, image, clientURl, clientID, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> SaveClientConfigurationAsync(bool showClient, byte[] image, string clientURl, int clientID, int tenantId, string token) {
            return base.Channel.SaveClientConfigurationAsync(showClient, image, clientURl, clientID, tenantId, token);
        }
        
        /// <summary>
        /// Carries two different token strings: restAPIToken, which is the value being set, and
        /// token, the usual final argument. Only their positions keep them apart.
        /// </summary>
        public bool SetAsRestAPICLient(int clientID, string restAPIToken, int userID, int tenantId, string token) {
            return base.Channel.SetAsRestAPICLient(clientID, restAPIToken, userID, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> SetAsRestAPICLientAsync(int clientID, string restAPIToken, int userID, int tenantId, string token) {
            return base.Channel.SetAsRestAPICLientAsync(clientID, restAPIToken, userID, tenantId, token);
        }
        
        /// <summary>
        /// Identifies the REST API token to remove by client id and user id, with no token value.
        /// </summary>
        public bool RemoveRestAPIToken(int clientID, int userID, int tenantId, string token) {
            return base.Channel.RemoveRestAPIToken(clientID, userID, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> RemoveRestAPITokenAsync(int clientID, int userID, int tenantId, string token) {
            return base.Channel.RemoveRestAPITokenAsync(clientID, userID, tenantId, token);
        }
        
        /// <summary>
        /// Returns the int from the reply. Reading it and then inserting are separate calls, so the
        /// value can change between them.
        /// </summary>
        public int GetMaxClientID(int tenantId, string token) {
            return base.Channel.GetMaxClientID(tenantId, token);
        }
        
        public System.Threading.Tasks.Task<int> GetMaxClientIDAsync(int tenantId, string token) {
            return base.Channel.GetMaxClientIDAsync(tenantId, token);
        }
        
        /// <summary>
        /// Same pattern as GetMaxClientID, applied to agents.
        /// </summary>
        public int GetMaxAgentID(int tenantId, string token) {
            return base.Channel.GetMaxAgentID(tenantId, token);
        }
        
        public System.Threading.Tasks.Task<int> GetMaxAgentIDAsync(int tenantId, string token) {
            return base.Channel.GetMaxAgentIDAsync(tenantId, token);
        }
        
        /// <summary>
        /// Checks an agent name within one client id. GetAgentIdForName below searches by name with
        /// no client id.
        /// </summary>
        public bool CheckAgentExists(string agentName, int clientid, int tenantId, string token) {
            return base.Channel.CheckAgentExists(agentName, clientid, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> CheckAgentExistsAsync(string agentName, int clientid, int tenantId, string token) {
            return base.Channel.CheckAgentExistsAsync(agentName, clientid, tenantId, token);
        }
        
        /// <summary>
        /// The order is description, hash, then name, unlike InsertNewClient where the name comes
        /// first. All three are strings, so a misordered call compiles.
        /// </summary>
        public int InsertAgent(string agentDescription, string agentHash, string agentName, int clientId, int tenantId, string token) {
            return base.Channel.InsertAgent(agentDescription, agentHash, agentName, clientId, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<int> InsertAgentAsync(string agentDescription, string agentHash, string agentName, int clientId, int tenantId, string token) {
            return base.Channel.InsertAgentAsync(agentDescription, agentHash, agentName, clientId, tenantId, token);
        }
        
        /// <summary>
        /// Needs both the agent id and its client id and returns the bool reply.
        /// </summary>
        public bool DeleteAgent(int agentId, int clientId, int tenantId, string token) {
            return base.Channel.DeleteAgent(agentId, clientId, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteAgentAsync(int agentId, int clientId, int tenantId, string token) {
            return base.Channel.DeleteAgentAsync(agentId, clientId, tenantId, token);
        }
        
        /// <summary>
        /// Sends a whole CAgentSetting as a serialized copy and returns only the bool reply.
        /// </summary>
        public bool InsertAgentSetting(CAgentSetting setting, int tenantId, string token) {
            return base.Channel.InsertAgentSetting(setting, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> InsertAgentSettingAsync(CAgentSetting setting, int tenantId, string token) {
            return base.Channel.InsertAgentSettingAsync(setting, tenantId, token);
        }
        
        /// <summary>
        /// Deletes by passing the full CAgentSetting object rather than an id.
        /// </summary>
        public bool DeleteAgentSetting(CAgentSetting setting, int tenantId, string token) {
            return base.Channel.DeleteAgentSetting(setting, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteAgentSettingAsync(CAgentSetting setting, int tenantId, string token) {
            return base.Channel.DeleteAgentSettingAsync(setting, tenantId, token);
        }
        
        /// <summary>
        /// Looks up an agent id by name across the tenant, with no client id involved.
        /// </summary>
        public int GetAgentIdForName(string agentName, int tenantId, string token) {
            return base.Channel.GetAgentIdForName(agentName, tenantId, token);
        }
        
        public System.Threading.Tasks.Task<int> GetAgentIdForNameAsync(string agentName, int tenantId, string token) {
            return base.Channel.GetAgentIdForNameAsync(agentName, tenantId, token);
        }
        
        /// <summary>
        /// Sends the whole CAgent as a serialized copy. The service's bool is the only result that
        /// comes back.
        /// </summary>
        public bool UpdateAgent(CAgent agent, int tenantId, string token) {
            return base.Channel.UpdateAgent(agent, tenantId, token);
        }
    }
}
