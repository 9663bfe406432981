/*
 * Forwards each administration operation to the WCF service through the channel that
 * ClientBase<IAdministration> creates for this client. Every argument is passed on unchanged and
 * in the same order, and the service's reply is returned as is. Most operations come as a pair: a
 * blocking method that returns the deserialized result, and an ...Async method that hands back the
 * channel's Task without awaiting it. All calls on one client instance share that single channel,
 * which ClientBase opens on first use; once a call faults it, later calls through the same
 * instance fail until a new client is created. Nothing here validates, caches or reshapes data.
 */
namespace RALVIDOR.Flowster.Administrator.AdministrationService {
    
    public partial class AdministrationClient : System.ServiceModel.ClientBase<IAdministration>, IAdministration {
        
        /// <summary>
        /// Returns the channel's task directly, so a fault reported by the service reaches the
        /// caller when that task is awaited. gvName and newGVName are both strings sent by
        /// position, so swapping them at a call site still compiles and quietly sends the two names
        /// in reversed roles.
        /// </summary>
        public System.Threading.Tasks.Task<bool> ReplaceGVLastProfileForWorkflowAsync(int timestampId, string gvName, string newGVName, int tenantId, string token) {
            return base.Channel.ReplaceGVLastProfileForWorkflowAsync(timestampId, gvName, newGVName, tenantId, token);
        }
        
        /// <remarks/>
        public int CreateNewWorkflow(WorkflowTimestamp newWorklow, string username, int tenantId, string token, bool isClonedWf) {
            // The WorkflowTimestamp is serialized into the request, so the service works on a
            // copy. Anything the service changes in it is not seen in the caller's instance; only
            // the int reply comes back, unchanged.
            return base.Channel.CreateNewWorkflow(newWorklow, username, tenantId, token, isClonedWf);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<int> CreateNewWorkflowAsync(WorkflowTimestamp newWorklow, string username, int tenantId, string token, bool isClonedWf) {
            // Same operation as CreateNewWorkflow. There is no await here, so this method captures
            // no synchronization context and the caller decides how and where to await.
            return base.Channel.CreateNewWorkflowAsync(newWorklow, username, tenantId, token, isClonedWf);
        }
        
        /// <remarks/>
        public int GetDisplayNameCount(int tenantId) {
            // One of the few operations that takes a tenant id and no token. The count is whatever
            // int the service sends back; nothing is added or clamped here.
            return base.Channel.GetDisplayNameCount(tenantId);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<int> GetDisplayNameCountAsync(int tenantId) {
            return base.Channel.GetDisplayNameCountAsync(tenantId);
        }
        
        /// <remarks/>
        public bool ClearPersistFlag(string wfGuid, int tenantId) {
            // The workflow guid travels as a plain string, so its format is not checked on this
            // side before the call. The bool reply is returned as received.
            return base.Channel.ClearPersistFlag(wfGuid, tenantId);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<bool> ClearPersistFlagAsync(string wfGuid, int tenantId) {
            // The async form of ClearPersistFlag, with the same two arguments and no token.
            return base.Channel.ClearPersistFlagAsync(wfGuid, tenantId);
        }
        
        /// <remarks/>
        public System.Collections.Generic.List<int> GetCatChildrenIds(int catID, int tenantId, string token) {
            // The List<int> is built by deserializing the reply, so each call yields a new list.
            // The caller owns it and can change it without affecting the service or other callers.
            return base.Channel.GetCatChildrenIds(catID, tenantId, token);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<int>> GetCatChildrenIdsAsync(int catID, int tenantId, string token) {
            // The task's result is a freshly deserialized list, just as in the blocking form.
            return base.Channel.GetCatChildrenIdsAsync(catID, tenantId, token);
        }
        
        /// <remarks/>
        public System.Collections.Generic.List<int> GetCatChildrenIdsFirstLevel(int catID, int tenantId, string token) {
            // Takes the same arguments as GetCatChildrenIds but calls a different service
            // operation. Only the method name tells the two apart, so picking the wrong one still
            // compiles.
            return base.Channel.GetCatChildrenIdsFirstLevel(catID, tenantId, token);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<int>> GetCatChildrenIdsFirstLevelAsync(int catID, int tenantId, string token) {
            return base.Channel.GetCatChildrenIdsFirstLevelAsync(catID, tenantId, token);
        }
        
        /// <remarks/>
        public System.Nullable<int> GetCatParentId(System.Nullable<int> catId, int tenantId, string token) {
            // catId is nullable, and a null is sent to the service as null. The int? reply is
            // passed on without turning null into a default, so callers must check HasValue
            // themselves.
            return base.Channel.GetCatParentId(catId, tenantId, token);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<System.Nullable<int>> GetCatParentIdAsync(System.Nullable<int> catId, int tenantId, string token) {
            // The task's result keeps the nullable type, so a null reply arrives as a completed
            // task whose result is null, not as an exception.
            return base.Channel.GetCatParentIdAsync(catId, tenantId, token);
        }
        
        /// <remarks/>
        public int CheckinWorkflow(WorkflowTimestamp newWorklow, string username, int tenantId, string token, bool isClonedWf) {
            // Has exactly the same signature as CreateNewWorkflow, isClonedWf included, yet it
            // calls a separate operation. The int returned comes from the check-in operation, so
            // the two methods cannot be swapped for each other.
            return base.Channel.CheckinWorkflow(newWorklow, username, tenantId, token, isClonedWf);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<int> CheckinWorkflowAsync(WorkflowTimestamp newWorklow, string username, int tenantId, string token, bool isClonedWf) {
            return base.Channel.CheckinWorkflowAsync(newWorklow, username, tenantId, token, isClonedWf);
        }
        
        /// <remarks/>
        public void SetCategoryIndex(int categoryID, int orderIndex, int parentID, int tenantId, string token) {
            // Four ints in a row (categoryID, orderIndex, parentID, tenantId) are sent by
            // position, so a transposed pair compiles. This is the only synchronous method here
            // that returns void.
            base.Channel.SetCategoryIndex(categoryID, orderIndex, parentID, tenantId, token);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task SetCategoryIndexAsync(int categoryID, int orderIndex, int parentID, int tenantId, string token) {
            // Returns a non-generic Task, the async form of the void call above. Awaiting it
            // rethrows any fault the call raised.
            return base.Channel.SetCategoryIndexAsync(categoryID, orderIndex, parentID, tenantId, token);
        }
        
        /// <remarks/>
        public bool ChangeDefaultWorkflowTimestamp(WorkflowTimestamp timestamp, bool isDefault, int tenantId, string token) {
            // ChangeDefault and ChangeAutostart share one shape: a WorkflowTimestamp plus a single
            // flag. The flag is sent exactly as given, so false is a real request to the service,
            // not a skipped call.
            return base.Channel.ChangeDefaultWorkflowTimestamp(timestamp, isDefault, tenantId, token);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<bool> ChangeDefaultWorkflowTimestampAsync(WorkflowTimestamp timestamp, bool isDefault, int tenantId, string token) {
            // The async twin of ChangeDefaultWorkflowTimestamp; the flag and timestamp go out in
            // the same order.
            return base.Channel.ChangeDefaultWorkflowTimestampAsync(timestamp, isDefault, tenantId, token);
        }
        
        /// <remarks/>
        public bool ChangeAutostartWorkflowTimestamp(WorkflowTimestamp timestamp, bool isAutostart, int tenantId, string token) {
            // Same shape as the default-flag call, but it targets the autostart operation. Mixing
            // the two compiles, because their signatures are identical.
            return base.Channel.ChangeAutostartWorkflowTimestamp(timestamp, isAutostart, tenantId, token);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<bool> ChangeAutostartWorkflowTimestampAsync(WorkflowTimestamp timestamp, bool isAutostart, int tenantId, string token) {
            return base.Channel.ChangeAutostartWorkflowTimestampAsync(timestamp, isAutostart, tenantId, token);
        }
        
        /// <remarks/>
        public bool UpdateWorkflowTimestamp(WorkflowTimestamp existingWorkflow, string username, int tenantId, string token) {
            // Sends the whole timestamp along with the username and carries no flag. The service
            // receives a serialized copy of existingWorkflow, not the caller's reference.
            return base.Channel.UpdateWorkflowTimestamp(existingWorkflow, username, tenantId, token);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<bool> UpdateWorkflowTimestampAsync(WorkflowTimestamp existingWorkflow, string username, int tenantId, string token) {
            return base.Channel.UpdateWorkflowTimestampAsync(existingWorkflow, username, tenantId, token);
        }
        
        /// <remarks/>
        public bool AssignGVsToTimestamp(int id_WorkfowTimestamp, int tenantId, string token) {
            // Only a timestamp id, the tenant and the token go over the wire; no list of items
            // travels with this call.
            return base.Channel.AssignGVsToTimestamp(id_WorkfowTimestamp, tenantId, token);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<bool> AssignGVsToTimestampAsync(int id_WorkfowTimestamp, int tenantId, string token) {
            // The async twin of AssignGVsToTimestamp; note the parameter name id_WorkfowTimestamp
            // is kept exactly as in the contract.
            return base.Channel.AssignGVsToTimestampAsync(id_WorkfowTimestamp, tenantId, token);
        }
        
        /// <remarks/>
        public bool EditWorkflowDisplayName(WorkflowDisplayName name, string username, int tenantId, string token) {
            // The three Edit... methods each send one DTO. Only EditWorkflowDisplayName also sends
            // a username.
            return base.Channel.EditWorkflowDisplayName(name, username, tenantId, token);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<bool> EditWorkflowDisplayNameAsync(WorkflowDisplayName name, string username, int tenantId, string token) {
            return base.Channel.EditWorkflowDisplayNameAsync(name, username, tenantId, token);
        }
        
        /// <remarks/>
        public bool EditWorkflowVersion(WorkflowVersion version, int tenantId, string token) {
            // The WorkflowVersion is serialized as a whole; the client does not pick out or check
            // individual fields.
            return base.Channel.EditWorkflowVersion(version, tenantId, token);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<bool> EditWorkflowVersionAsync(WorkflowVersion version, int tenantId, string token) {
            return base.Channel.EditWorkflowVersionAsync(version, tenantId, token);
        }
        
        /// <remarks/>
        public bool EditWorkflowCategory(WorkflowCategory category, int tenantId, string token) {
            // The category object goes out as given and the bool reply is returned unchanged.
            return base.Channel.EditWorkflowCategory(category, tenantId, token);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<bool> EditWorkflowCategoryAsync(WorkflowCategory category, int tenantId, string token) {
            return base.Channel.EditWorkflowCategoryAsync(category, tenantId, token);
        }
        
        /// <remarks/>
        public bool DeleteWorkflowTimestamp(int id_workflowTimestamp, string username, int tenantId, string token) {
            // The four Delete... methods share one shape: an integer id, the username, the tenant
            // and the token. Every id is a plain int, so passing the id of the wrong kind of
            // record cannot be caught at compile time.
            return base.Channel.DeleteWorkflowTimestamp(id_workflowTimestamp, username, tenantId, token);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<bool> DeleteWorkflowTimestampAsync(int id_workflowTimestamp, string username, int tenantId, string token) {
            return base.Channel.DeleteWorkflowTimestampAsync(id_workflowTimestamp, username, tenantId, token);
        }
        
        /// <remarks/>
        public bool DeleteWorkflowVersion(int id_workflowVersion, string username, int tenantId, string token) {
            // Deletes by version id; the call passes its arguments in the same order as the other
            // Delete... methods.
            return base.Channel.DeleteWorkflowVersion(id_workflowVersion, username, tenantId, token);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<bool> DeleteWorkflowVersionAsync(int id_workflowVersion, string username, int tenantId, string token) {
            return base.Channel.DeleteWorkflowVersionAsync(id_workflowVersion, username, tenantId, token);
        }
        
        /// <remarks/>
        public bool DeleteWorkflowDisplayName(int id_workflowDisplayName, string username, int tenantId, string token) {
            // Same pattern with a display-name id.
            return base.Channel.DeleteWorkflowDisplayName(id_workflowDisplayName, username, tenantId, token);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<bool> DeleteWorkflowDisplayNameAsync(int id_workflowDisplayName, string username, int tenantId, string token) {
            return base.Channel.DeleteWorkflowDisplayNameAsync(id_workflowDisplayName, username, tenantId, token);
        }
        
        /// <remarks/>
        public bool DeleteWorkflowCategory(int id_workflowCategory, string username, int tenantId, string token) {
            // Same pattern with a category id.
            return base.Channel.DeleteWorkflowCategory(id_workflowCategory, username, tenantId, token);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<bool> DeleteWorkflowCategoryAsync(int id_workflowCategory, string username, int tenantId, string token) {
            return base.Channel.DeleteWorkflowCategoryAsync(id_workflowCategory, username, tenantId, token);
        }
        
        /// <remarks/>
        public int GetMaxOrderIndexForParentCategories(int tenantId, string token) {
            // Takes no category id, only the tenant and token. The int reply is returned as
            // received, with no adjustment on this side.
            return base.Channel.GetMaxOrderIndexForParentCategories(tenantId, token);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<int> GetMaxOrderIndexForParentCategoriesAsync(int tenantId, string token) {
            return base.Channel.GetMaxOrderIndexForParentCategoriesAsync(tenantId, token);
        }
        
        /// <remarks/>
        public bool MergeCategories(WorkflowCategory categResult, WorkflowCategory cat, int tenantId, string token) {
            // categResult and cat are both WorkflowCategory and are sent by position. Swapping
            // them compiles but hands the service the two categories in reversed roles.
            return base.Channel.MergeCategories(categResult, cat, tenantId, token);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<bool> MergeCategoriesAsync(WorkflowCategory categResult, WorkflowCategory cat, int tenantId, string token) {
            return base.Channel.MergeCategoriesAsync(categResult, cat, tenantId, token);
        }
        
        /// <remarks/>
        public System.Collections.Generic.Dictionary<string, int> GetRuntimeGroups(int tenantId, string token) {
            // Returns the deserialized Dictionary<string, int>. As a dictionary it holds each
            // string key at most once, and each call produces a new instance that the caller owns.
            return base.Channel.GetRuntimeGroups(tenantId, token);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<string, int>> GetRuntimeGroupsAsync(int tenantId, string token) {
            // The async twin of GetRuntimeGroups, returning a freshly deserialized dictionary as
            // its task result.
            return base.Channel.GetRuntimeGroupsAsync(tenantId, token);
        }
        
        /// <remarks/>
        public System.Nullable<int> GetRuntimeGroupID(string name, int tenantId, string token) {
            // Nullable reply: a null from the service reaches the caller as null instead of being
            // replaced by a default id. The name is sent unchanged.
            return base.Channel.GetRuntimeGroupID(name, tenantId, token);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<System.Nullable<int>> GetRuntimeGroupIDAsync(string name, int tenantId, string token) {
            return base.Channel.GetRuntimeGroupIDAsync(name, tenantId, token);
        }
        
        /// <remarks/>
        public System.Collections.Generic.Dictionary<string, int> GetLinuxRuntimeGroups(int tenantId, string token) {
            // GetRuntimeGroups, the Linux and Windows variants, both WithAny variants and
            // GetCategories all share the signature (tenantId, token) and the same return type.
            // The compiler therefore cannot flag a call to the wrong one.
            return base.Channel.GetLinuxRuntimeGroups(tenantId, token);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<string, int>> GetLinuxRuntimeGroupsAsync(int tenantId, string token) {
            return base.Channel.GetLinuxRuntimeGroupsAsync(tenantId, token);
        }
        
        /// <remarks/>
        public System.Collections.Generic.Dictionary<string, int> GetWindowsRuntimeGroups(int tenantId, string token) {
            return base.Channel.GetWindowsRuntimeGroups(tenantId, token);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<string, int>> GetWindowsRuntimeGroupsAsync(int tenantId, string token) {
            return base.Channel.GetWindowsRuntimeGroupsAsync(tenantId, token);
        }
        
        /// <remarks/>
        public System.Collections.Generic.Dictionary<string, int> GetCategories(int tenantId, string token) {
            return base.Channel.GetCategories(tenantId, token);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<string, int>> GetCategoriesAsync(int tenantId, string token) {
            return base.Channel.GetCategoriesAsync(tenantId, token);
        }
        
        /// <remarks/>
        public System.Collections.Generic.Dictionary<string, int> GetRuntimeGroupsWithAny(int tenantId, string token) {
            return base.Channel.GetRuntimeGroupsWithAny(tenantId, token);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<string, int>> GetRuntimeGroupsWithAnyAsync(int tenantId, string token) {
            return base.Channel.GetRuntimeGroupsWithAnyAsync(tenantId, token);
        }
        
        /// <remarks/>
        public bool AddWFHistoryLog(int idDipsName, System.Nullable<int> idTimestamp, System.DateTime timestamp, string identifier, string Operation, int tenantId, string token) {
            // idTimestamp may be null and is sent as null. The DateTime goes out as the caller
            // built it, with no conversion in this client. identifier and Operation are both
            // strings sent by position, so their order matters.
            return base.Channel.AddWFHistoryLog(idDipsName, idTimestamp, timestamp, identifier, Operation, tenantId, token);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<bool> AddWFHistoryLogAsync(int idDipsName, System.Nullable<int> idTimestamp, System.DateTime timestamp, string identifier, string Operation, int tenantId, string token) {
            return base.Channel.AddWFHistoryLogAsync(idDipsName, idTimestamp, timestamp, identifier, Operation, tenantId, token);
        }
        
        /// <remarks/>
        public System.Collections.Generic.List<WfChangesHistoryLog_DTO> GetWfHistory(int idDips, int tenantId, string token) {
            // Returns a new list of WfChangesHistoryLog_DTO deserialized from the reply. The id
            // parameter is named idDips here and idDipsName in AddWFHistoryLog, but both are plain
            // ints passed straight through.
            return base.Channel.GetWfHistory(idDips, tenantId, token);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<WfChangesHistoryLog_DTO>> GetWfHistoryAsync(int idDips, int tenantId, string token) {
            // The async twin of GetWfHistory; the list in the task result belongs to the caller.
            return base.Channel.GetWfHistoryAsync(idDips, tenantId, token);
        }
        
        /// <remarks/>
        public System.Collections.Generic.Dictionary<string, int> GetWindowsRuntimeGroupsWithAny(int tenantId, string token) {
            return base.Channel.GetWindowsRuntimeGroupsWithAny(tenantId, token);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<string, int>> GetWindowsRuntimeGroupsWithAnyAsync(int tenantId, string token) {
            return base.Channel.GetWindowsRuntimeGroupsWithAnyAsync(tenantId, token);
        }
        
        /// <remarks/>
        public string GetRuntimeGropupNameForID(int groupID, int tenantId, string token) {
            // The opposite direction from GetRuntimeGroupID: an int goes in and the string reply
            // comes back as received. The method name must keep its spelling, because it has to
            // match the IAdministration member it implements.
            return base.Channel.GetRuntimeGropupNameForID(groupID, tenantId, token);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<string> GetRuntimeGropupNameForIDAsync(int groupID, int tenantId, string token) {
            return base.Channel.GetRuntimeGropupNameForIDAsync(groupID, tenantId, token);
        }
        
        /// <remarks/>
        public int AddCheckout(int id_timestamp, int id_group_child, string machine, string token, int tenantId) {
            // Here token comes before tenantId, the reverse of most other operations. The
            // arguments are forwarded in exactly that order; because one is a string and the other
            // an int, a swapped call site fails to compile.
            return base.Channel.AddCheckout(id_timestamp, id_group_child, machine, token, tenantId);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<int> AddCheckoutAsync(int id_timestamp, int id_group_child, string machine, string token, int tenantId) {
            return base.Channel.AddCheckoutAsync(id_timestamp, id_group_child, machine, token, tenantId);
        }
        
        /// <remarks/>
        public bool RemoveCheckout(int id_checkout, string token, int tenantId) {
            // RemoveCheckout keeps the token-before-tenantId order used by AddCheckout.
            return base.Channel.RemoveCheckout(id_checkout, token, tenantId);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<bool> RemoveCheckoutAsync(int id_checkout, string token, int tenantId) {
            return base.Channel.RemoveCheckoutAsync(id_checkout, token, tenantId);
        }
        
        /// <remarks/>
        public bool EnableDcenterLicensedWorkflows(string username, int tenantId, string token) {
            // EnableDcenterLicensedWorkflows and DisableDcenterLicensedWorkflows take identical
            // arguments and differ only in the operation they call. Each returns the service's
            // bool as received.
            return base.Channel.EnableDcenterLicensedWorkflows(username, tenantId, token);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<bool> EnableDcenterLicensedWorkflowsAsync(string username, int tenantId, string token) {
            return base.Channel.EnableDcenterLicensedWorkflowsAsync(username, tenantId, token);
        }
        
        /// <remarks/>
        public bool DisableDcenterLicensedWorkflows(string username, int tenantId, string token) {
            return base.Channel.DisableDcenterLicensedWorkflows(username, tenantId, token);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<bool> DisableDcenterLicensedWorkflowsAsync(string username, int tenantId, string token) {
            return base.Channel.DisableDcenterLicensedWorkflowsAsync(username, tenantId, token);
        }
        
        /// <remarks/>
        public bool IsWFTimestampReadOnly(string name, int tenantId, string token) {
            // Both read-only checks look a record up by a name string, not an id. The name is sent
            // unchanged, so any case or whitespace matching is left to the service.
            return base.Channel.IsWFTimestampReadOnly(name, tenantId, token);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<bool> IsWFTimestampReadOnlyAsync(string name, int tenantId, string token) {
            return base.Channel.IsWFTimestampReadOnlyAsync(name, tenantId, token);
        }
        
        /// <remarks/>
        public bool IsCategoryReadOnly(string name, int tenantId, string token) {
            return base.Channel.IsCategoryReadOnly(name, tenantId, token);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<bool> IsCategoryReadOnlyAsync(string name, int tenantId, string token) {
            return base.Channel.IsCategoryReadOnlyAsync(name, tenantId, token);
        }
        
        /// <remarks/>
        public string LoadProfileForWorkflow(int timestampId, int tenantId, string token) {
            // The reply is a string that this client returns without parsing.
            return base.Channel.LoadProfileForWorkflow(timestampId, tenantId, token);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<string> LoadProfileForWorkflowAsync(int timestampId, int tenantId, string token) {
            return base.Channel.LoadProfileForWorkflowAsync(timestampId, tenantId, token);
        }
        
        /// <remarks/>
        public bool LoadProfileByID(int profileID, int timestampId, int tenantId, string token) {
            // profileID and timestampId are adjacent ints sent by position, so transposing them
            // compiles.
            return base.Channel.LoadProfileByID(profileID, timestampId, tenantId, token);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<bool> LoadProfileByIDAsync(int profileID, int timestampId, int tenantId, string token) {
            return base.Channel.LoadProfileByIDAsync(profileID, timestampId, tenantId, token);
        }
        
        /// <remarks/>
        public bool ResetProfileById(int timestampId, int tenantId, string token) {
            // The only id this call takes is the timestamp id; no profile id is sent.
            return base.Channel.ResetProfileById(timestampId, tenantId, token);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<bool> ResetProfileByIdAsync(int timestampId, int tenantId, string token) {
            return base.Channel.ResetProfileByIdAsync(timestampId, tenantId, token);
        }
        
        /// <remarks/>
        public System.Collections.Generic.List<JavascriptVariable_DTO> GetJSVariablesForWorkflow(int timestampId, int tenantId) {
            // The JavaScript-variable operations take a tenant id but no token, unlike most
            // methods in this client.
            return base.Channel.GetJSVariablesForWorkflow(timestampId, tenantId);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<JavascriptVariable_DTO>> GetJSVariablesForWorkflowAsync(int timestampId, int tenantId) {
            // The task's result is a newly deserialized list of JavascriptVariable_DTO.
            return base.Channel.GetJSVariablesForWorkflowAsync(timestampId, tenantId);
        }
        
        /// <remarks/>
        public JavascriptVariable_DTO GetJsVariableById(int varId, int tenantId) {
            return base.Channel.GetJsVariableById(varId, tenantId);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<JavascriptVariable_DTO> GetJsVariableByIdAsync(int varId, int tenantId) {
            return base.Channel.GetJsVariableByIdAsync(varId, tenantId);
        }
        
        /// <remarks/>
        public int AddJsVariable(int timestampId, string name, int tenantId) {
            // Only the timestamp id and the name are sent. The int returned is whatever the
            // service produces for the new variable.
            return base.Channel.AddJsVariable(timestampId, name, tenantId);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<int> AddJsVariableAsync(int timestampId, string name, int tenantId) {
            return base.Channel.AddJsVariableAsync(timestampId, name, tenantId);
        }
        
        /// <remarks/>
        public bool DeleteJsVariable(int idJsVar, int tenantId) {
            // Deletes by variable id with just the tenant alongside, and no token.
            return base.Channel.DeleteJsVariable(idJsVar, tenantId);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<bool> DeleteJsVariableAsync(int idJsVar, int tenantId) {
            return base.Channel.DeleteJsVariableAsync(idJsVar, tenantId);
        }
        
        /// <remarks/>
        public string RunJSVarScript(string script, string varName, object varValue) {
            // The only operation here that takes neither a tenant id nor a token. varValue is
            // typed object, so whatever runtime type it holds must be serializable under the
            // service contract for the call to go through.
            return base.Channel.RunJSVarScript(script, varName, varValue);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<string> RunJSVarScriptAsync(string script, string varName, object varValue) {
            // The async form of RunJSVarScript; it sends the same untyped value, and the task's
            // result is the service's string reply.
            return base.Channel.RunJSVarScriptAsync(script, varName, varValue);
        }
        
        /// <remarks/>
        public bool SetDependencyTriggerBehaviour(int timestampID, bool triggerOnNext, bool perGroup, bool onEmpty, int tenantId, string token) {
            // Three bool flags (triggerOnNext, perGroup, onEmpty) follow the timestamp id and are
            // sent by position. A misordered call compiles and changes a different setting.
            return base.Channel.SetDependencyTriggerBehaviour(timestampID, triggerOnNext, perGroup, onEmpty, tenantId, token);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<bool> SetDependencyTriggerBehaviourAsync(int timestampID, bool triggerOnNext, bool perGroup, bool onEmpty, int tenantId, string token) {
            return base.Channel.SetDependencyTriggerBehaviourAsync(timestampID, triggerOnNext, perGroup, onEmpty, tenantId, token);
        }
        
        /// <remarks/>
        public bool AssignParameterGroup(int parameterId, int parameterGroupID, int tenantId, string token) {
            // parameterId and parameterGroupID are both ints sent by position, so their order at
            // the call site matters.
            return base.Channel.AssignParameterGroup(parameterId, parameterGroupID, tenantId, token);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<bool> AssignParameterGroupAsync(int parameterId, int parameterGroupID, int tenantId, string token) {
            return base.Channel.AssignParameterGroupAsync(parameterId, parameterGroupID, tenantId, token);
        }
        
        /// <remarks/>
        public bool UnassignParameterGroup(int parameterId, int tenantId, string token) {
            // Unassigning needs only the parameter id; no group id is sent.
            return base.Channel.UnassignParameterGroup(parameterId, tenantId, token);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<bool> UnassignParameterGroupAsync(int parameterId, int tenantId, string token) {
            return base.Channel.UnassignParameterGroupAsync(parameterId, tenantId, token);
        }
    }
}
