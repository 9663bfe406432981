/*
 * Static wrappers that forward administration requests from the desktop client to the
 * administration service. Almost every method opens a fresh AdministrationClient through
 * openConnection, calls one service operation and returns its result. Most calls also pass the
 * shared session state in GlobalData.Instance: the current tenant id, the token and the logged-in
 * domain and user. Some methods add client-side logic on top. They keep a workflow history log,
 * run a cached group lookup, and walk the workflow tree to check webservice and schedule use. A
 * recursive group-membership check decides permissions.
 */
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.ExecutionController;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace RALVIDOR.Flowster.Administrator.Classes
{
    partial class ServiceInterface
    {
        /// <summary>
        /// Maps the agent to the tenant and then registers a runtime binding for its endpoint, in
        /// that order. A null agent Type is sent as AgentType.Agent. A null Type also fails the
        /// AgentUnix comparison, so it gets "DefaultTenantGroup", and only AgentUnix agents get
        /// "DefaultLinuxTenantGroup". The returned value comes from the mapping call alone.
        /// </summary>
        public static bool AddAgentTenantMapping(Agents_DTO agent, int tenantId)
        {
            AdministrationClient service = openConnection();
            bool returnResult = service.AddAgentTenantMapping(agent, tenantId);

            service.InsertRuntimeBinding(agent.Type.HasValue ? agent.Type.GetValueOrDefault() : (int)AgentType.Agent,
                agent.Type == (int)AgentType.AgentUnix ? "DefaultLinuxTenantGroup" : "DefaultTenantGroup",
                agent.Endpoint, "", "", "", "", tenantId, GlobalData.Instance.tokenVal);

            return returnResult;
        }

        /// <summary>
        /// Reverses AddAgentTenantMapping. It removes the agent-to-tenant mapping by id and then
        /// removes the runtime binding by endpoint, so callers must pass the endpoint the binding
        /// was registered with. The returned value comes from the mapping removal only.
        /// </summary>
        public static bool RemoteAgentTenantMapping(int agentId, string endpoint, int tenantId)
        {
            AdministrationClient service = openConnection();
            bool returnResult = service.RemoteAgentTenantMapping(agentId, tenantId);

            service.RemoveRuntimeBinding(endpoint, tenantId, GlobalData.Instance.tokenVal);

            return returnResult;
        }

        /// <summary>
        /// Passes the tenant record, its database settings and the logo bytes to the service in one
        /// call. It returns the service's integer result unchanged.
        /// </summary>
        public static int AddTenant(CTenant tenant, Database_DTO db, byte[] logo)
        {
            AdministrationClient service = openConnection();
            return service.AddTenant(tenant, db, logo);
        }

        /// <summary>
        /// Asks the service to build and run the SQL script for the tenant's database. It returns
        /// the service's success flag.
        /// </summary>
        public static bool RunRemoteScriptForTenantDB(CTenant tenant, SQLConfiguration config, int tenantId)
        {
            AdministrationClient service = openConnection();
            return service.ComposeAndRunSQLScript(tenant, config, tenantId);
        }

        /// <summary>
        /// Delegates the rights check for the script's parent chain entirely to the service. It
        /// returns nothing, so any outcome reaches the caller only through the service's own
        /// behaviour.
        /// </summary>
        public static void findScriptParentsAndCheckRights(int scriptId, int tenantId)
        {
            AdministrationClient service = openConnection();
            service.findScriptParentsAndCheckRights(scriptId, tenantId);
        }

        /// <summary>
        /// Sends the service the current session tenant, not a caller-supplied one, together with
        /// the folder id and the rights list.
        /// </summary>
        public static void CheckParentFolderForFolder(int folderId, List<int> folderRights)
        {
            AdministrationClient service = openConnection();
            service.CheckParentFolderForFolder(folderId, folderRights, GlobalData.Instance.tenantId);
        }

        /// <summary>
        /// Counterpart of RunRemoteScriptForTenantDB that asks the service to compose and run the
        /// approval script instead.
        /// </summary>
        public static bool RunApprovalScriptForTenantDB(CTenant tenant, SQLConfiguration config, int tenantId)
        {
            AdministrationClient service = openConnection();
            return service.ComposeAndRunApprovalScript(tenant, config, tenantId);
        }

        public static bool RemoveTenant(int tenantId)
        {
            AdministrationClient service = openConnection();
            return service.RemoveTenant(tenantId);
        }
        public static bool EditTenant(int tenantId, string tenantName, byte[] image)
        {
            AdministrationClient service = openConnection();
            return service.EditTenant(tenantId, tenantName, image);
        }
        /// <summary>
        /// Copies the service's tenant list, filtered by the logged-in user and domain, into a new
        /// ObservableCollection. A WPF view bound to it is then notified of later additions and
        /// removals.
        /// </summary>
        public static ObservableCollection<CTenant> GetTenantsCollection()
        {

            AdministrationClient service = openConnection();
            ObservableCollection<CTenant> tenants = new ObservableCollection<CTenant>();
            
            foreach (CTenant tenant in service.GetTenantsList(GlobalData.Instance.loggedinUser, GlobalData.Instance.loggedinDomain))
            {
                tenants.Add(tenant);
            }
            return tenants;
        }
        /// <summary>
        /// Shows the tenant switch only when the service reports that the logged-in user may change
        /// the tenant database.
        /// </summary>
        public static bool ShowTenantsSwitch()
        {
            
            AdministrationClient service = openConnection();
            return service.UserHasRightsToChangeTenantDb(GlobalData.Instance.loggedinUser, GlobalData.Instance.loggedinDomain);
        }
        
        /// <summary>
        /// Counts tenants for the logged-in user and domain, using the same user context as
        /// GetTenantsCollection.
        /// </summary>
        public static int GetTenantsCount()
        {
            AdministrationClient service = openConnection();
            return service.GetTenantsCount(GlobalData.Instance.loggedinUser, GlobalData.Instance.loggedinDomain);
        }
        public static bool TenantNameExists(string name)
        {
            AdministrationClient service = openConnection();
            return service.TenantNameExists(name);
        }

        /// <summary>
        /// Serializes the parameter to a string before sending it. The virtual-parameter methods
        /// below pass the DTO object as is.
        /// </summary>
        public static bool SaveParameter(WorkflowParameter_DTO parameter)
        {
            using (AdministrationClient service = openConnection())
            {
                string serializedWFObj = Serialize(parameter);
                
                return service.SaveParameter(serializedWFObj, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }
        public static bool InsertVirtualParameter(WorkflowParameter_DTO param)
        {
            using (AdministrationClient service = openConnection())
            {

                return service.InsertVirtualParameter(param, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }
        public static bool EditVirtualParameter(WorkflowParameter_DTO param)
        {
            using (AdministrationClient service = openConnection())
            {

                return service.EditVirtualParameter(param, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }
        public static bool DeleteVirtualParameter(WorkflowParameter_DTO param)
        {
            using (AdministrationClient service = openConnection())
            {

                return service.DeleteVirtualParameter(param, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// The three test-value methods below send the whole ParameterTestValue object with the
        /// current tenant and token. GetTestValue looks one up by its dependency id.
        /// </summary>
        public static bool InsertTestValue(ParameterTestValue paramTestValue)
        {
            using (AdministrationClient service = openConnection())
            {

                return service.InsertTestValue(paramTestValue, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }
        public static bool DeleteTestValue(ParameterTestValue paramTestValue)
        {
            using (AdministrationClient service = openConnection())
            {

                return service.DeleteTestValue(paramTestValue, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }
        public static bool UpdateTestValue(ParameterTestValue paramTestValue)
        {
            using (AdministrationClient service = openConnection())
            {

                return service.UpdateTestValue(paramTestValue, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }
        /// <summary>
        /// Triggers a refresh of the tenant list on the service side. It passes no tenant or token.
        /// </summary>
        public static void UpdateTenantsList()
        {
            using (AdministrationClient service = openConnection())
            {
                service.UpdateTenantsList();
            }
        }
        public static ParameterTestValue GetTestValue(int dependencyID)
        {
            using (AdministrationClient service = openConnection())
            {
                return service.GetTestValue(dependencyID, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }
        /// <summary>
        /// Parameter groups are created, fetched and deleted per workflow timestamp id, or singly
        /// by group id. Each call is scoped to the current tenant and token.
        /// </summary>
        internal static bool AddParameterGroup(WorkflowParameterGroup grp)
        {
            using (AdministrationClient service = openConnection())
            {
                return service.CreateParameterGroup(grp, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }
        internal static bool DeleteParameterGroupsByTimestampId(int timestampId)
        {
            using (AdministrationClient service = openConnection())
            {
                return service.DeleteParameterGroupsByTimestampId(timestampId, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }
        internal static List<WorkflowParameterGroup> GetParameterGroups(int timestampId)
        {
            using (AdministrationClient service = openConnection())
            {
                return service.GetWFParameterGroups(timestampId, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }
        internal static bool DeleteParameterGroup(int grpID)
        {
            using (AdministrationClient service = openConnection())
            {
                return service.DeleteParameterGroup(grpID, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }
        internal static bool UpdateParameterGroup(WorkflowParameterGroup grp)
        {
            using (AdministrationClient service = openConnection())
            {
                return service.UpdateParameterGroup(grp, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }
        public static bool SaveProfile(WorkflowProfile profile, WorkflowTimestamp ts)
        {
            using (AdministrationClient service = openConnection())
            {
                bool saved = service.SaveProfile(profile, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                AddWFHistoryLog(ts.Parent.Parent.ID_WorkflowDisplayName, ts.ID_Timestamp, GlobalData.Instance.loggedinDomain + @"\" + GlobalData.Instance.loggedinUser, "Created workflow profile named '" + profile.Name + "'.");
                return saved;
            }
        }
        public static List<WorkflowProfile> GetAllProfiles()
        {
            using (AdministrationClient service = openConnection())
            {
                return service.GetAllProfiles(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }
        public static List<WorkflowProfile> GetProfilesForWorkflow(String wfName, String wfVersion)
        {
            using (AdministrationClient service = openConnection())
            {
                return service.GetProfilesForWorkflow(wfName, wfVersion, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }
        public static WorkflowProfile GetProfileById(int profileId)
        {
            using (AdministrationClient service = openConnection())
            {
                return service.GetProfileById(profileId, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }
        /// <summary>
        /// Same pattern as SaveProfile. The delete result is returned, and the history entry is
        /// written either way.
        /// </summary>
        public static bool DeleteProfile(WorkflowProfile profile, WorkflowTimestamp ts)
        {
            using (AdministrationClient service = openConnection())
            {
                bool saved = service.DeleteProfile(profile, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                AddWFHistoryLog(ts.Parent.Parent.ID_WorkflowDisplayName, ts.ID_Timestamp, GlobalData.Instance.loggedinDomain + @"\" + GlobalData.Instance.loggedinUser, "Delete workflow profile named '" + profile.Name + "'.");
                return saved;
            }
        }
        /// <summary>
        /// Same pattern as SaveProfile, logging an "Updated" entry after the service call whatever
        /// its result.
        /// </summary>
        public static bool UpdateProfile(WorkflowProfile profile, WorkflowTimestamp ts)
        {
            using (AdministrationClient service = openConnection())
            {
                bool saved = service.UpdateProfile(profile, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                AddWFHistoryLog(ts.Parent.Parent.ID_WorkflowDisplayName, ts.ID_Timestamp, GlobalData.Instance.loggedinDomain + @"\" + GlobalData.Instance.loggedinUser, "Updated workflow profile named '" + profile.Name + "'.");
                return saved;
            }
        }
        /// <summary>
        /// True only when some instance has this timestamp id and a true Status. A matching
        /// instance with Status false does not count.
        /// </summary>
        public static bool WorkflowTimestampIsWebservice(int timestamp, List<WebserviceInstance> webservices)
        {
            return webservices.Any(ws => ws.ID_Wf_Timestamp.Equals(timestamp) && ws.Status);
        }

        /// <summary>
        /// Returns true if the timestamp may not be deleted because it is scheduled, and shows an
        /// error dialog as a side effect. Repetitive schedules are checked first, and any match
        /// blocks deletion. Only the first matching entry in each list is looked at.
        /// </summary>
        public static bool WorkflowTimestampIsScheduled(int timestamp, List<WorkflowSchedule> repetitive_sc, List<WorkflowStartParameters> timestampsScheduled)
        {
            var selectedWorkflowForSchedule = repetitive_sc.FirstOrDefault(a => a.IdWF.Equals(timestamp));
            if (selectedWorkflowForSchedule != null)
            {
                System.Windows.MessageBox.Show((string)new Translate(
                    "The timestamp {0} is scheduled (repetitive) and cannot be deleted. Please stop all repetitive workflows",
                    new[] {
                                GetWorkflowTimestamp(timestamp).Timestamp.ToString(),
                    }), LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                return true;
            }

            // A one-off schedule blocks deletion only if its time is still ahead of the local
            // clock. For example, a ScheduleTime one hour in the past lets the method return
            // false. A null ScheduleTime also returns false.
            WorkflowStartParameters selectedWorkflowForTotalSchedule = null;
            if ((selectedWorkflowForTotalSchedule = timestampsScheduled.FirstOrDefault(a => a.WorkflowID.Equals(timestamp))) != null)
            {
                if (selectedWorkflowForTotalSchedule.ScheduleTime != null && selectedWorkflowForTotalSchedule.ScheduleTime > DateTime.Now)
                {
                    System.Windows.MessageBox.Show((string)new Translate(
                        "The timestamp {0} is scheduled (non - repetitive) and cannot be deleted. Please stop all (non - repetitive) workflows",
                        new[] {
                                    GetWorkflowTimestamp(timestamp).Timestamp.ToString(),
                        }), LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// Checks each timestamp of the version and stops at the first one that is an active
        /// webservice.
        /// </summary>
        internal static bool WorkflowVersionHasWebservice(WorkflowVersionViewModel vrs, List<WebserviceInstance> webservices)
        {
            foreach (WorkflowTimestampViewModel tm in vrs.WorkflowTimestampsViewModel)
            {
                if (WorkflowTimestampIsWebservice(tm.Base.ID_Timestamp, webservices))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Stops at the first scheduled timestamp. The schedule check itself shows the dialog, so
        /// at most one error message appears per call.
        /// </summary>
        internal static bool WorkflowVersionHasScheduled(WorkflowVersionViewModel vrs, List<WorkflowSchedule> repSc, List<WorkflowStartParameters> totalSc)
        {
            foreach (WorkflowTimestampViewModel tm in vrs.WorkflowTimestampsViewModel)
            {
                if (WorkflowTimestampIsScheduled(tm.Base.ID_Timestamp, repSc, totalSc))
                    return true;
            }

            return false;
        }
        /// <summary>
        /// Goes up one more level and checks each version of the display name in turn.
        /// </summary>
        internal static bool WorkflowDisplaNameHasWebservice(WorkflowDisplayNameViewModel dsp, List<WebserviceInstance> webservices)
        {
            foreach (WorkflowVersionViewModel vrs in dsp.WorkflowVersionsViewModel)
            {
                if (WorkflowVersionHasWebservice(vrs, webservices))
                    return true;
            }
            return false;
        }

        internal static bool WorkflowDisplaNameHasScheduled(WorkflowDisplayNameViewModel dsp, List<WorkflowSchedule> rep, List<WorkflowStartParameters> total)
        {
            foreach (WorkflowVersionViewModel vrs in dsp.WorkflowVersionsViewModel)
            {
                if (WorkflowVersionHasScheduled(vrs, rep, total))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Fetches the webservice list once and passes it down the category, display name, version
        /// and timestamp levels, so the nested checks make no further service calls. If
        /// GetWebservices fails, it yields an empty list and this reports false.
        /// </summary>
        internal static bool WorkflowCategoryHasWebservice(WorkflowCategoryViewModel category)
        {
            List<WebserviceInstance> webservices = GetWebservices();
            foreach (WorkflowDisplayNameViewModel display in category.WorkflowDisplayNamesViewModel)
            {
                if (WorkflowDisplaNameHasWebservice(display, webservices))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Loads the repetitive and one-off schedule lists once, before walking the tree, for the
        /// same reason as WorkflowCategoryHasWebservice.
        /// </summary>
        internal static bool WorkflowCategoryHasScheduled(WorkflowCategoryViewModel category)
        {
            List<WorkflowSchedule> repSc = ServiceInterfaceController.GetRepetitiveTimestampsScheduledAll();
            List<WorkflowStartParameters> totalSc = ServiceInterfaceController.GetTimestampsScheduled();
            foreach (WorkflowDisplayNameViewModel display in category.WorkflowDisplayNamesViewModel)
            {
                if (WorkflowDisplaNameHasScheduled(display, repSc, totalSc))
                    return true;
            }
            return false;
        }


        /// <summary>
        /// Any exception from the service is logged and turned into an empty list. Callers
        /// therefore cannot tell a failed request from a tenant with no webservices.
        /// </summary>
        public static List<WebserviceInstance> GetWebservices()
        {
            using (AdministrationClient service = openConnection())
            {
                try
                {
                    return service.GetWebservices(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                }
                catch (Exception e)
                {
                    Logging.LogException(e, "ServiceInterface.GetWebservices");
                }
                return new List<WebserviceInstance>();
            }
        }

        /// <summary>
        /// Sends the view model's Base timestamp to the service; the newly constructed object is
        /// replaced before use.
        /// </summary>
        public static bool AddWebserviceWorkflow(WorkflowTimestampViewModel workflowToAdd)
        {
            using (AdministrationClient service = openConnection())
            {
                WorkflowTimestamp workflow = new WorkflowTimestamp();
                workflow = workflowToAdd.Base;
                return service.AddWebserviceWorkflow(workflow, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// Returns an empty string if the service call throws, after logging the exception.
        /// </summary>
        public static string GetWebserviceLink(String port)
        {
            using (AdministrationClient service = openConnection())
            {
                try
                {
                    return service.GetWebserviceLink(port, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                }
                catch (Exception e)
                {
                    Logging.LogException(e, "ServiceInterface.GetWebserviceLink");
                }
                return "";
            }

        }

        /// <summary>
        /// Does not use openConnection. It searches the discovered administration clients for one
        /// whose endpoint address string equals the given address exactly, with a case-sensitive
        /// comparison. The first match creates the app pool, and if nothing matches the result is
        /// false.
        /// </summary>
        public static bool CreateAppPool(String password, String address)
        {
            foreach (var client in GetDiscoveredAdministrations4Webservices())
            {                
                if (client.Endpoint.Address.ToString().Equals(address))
                {
                    return client.CreateAppPool(password, GlobalData.Instance.tenantId);
                }
            }
            return false;

        }

        public static bool DeleteWebServiceWorkflow(WebserviceInstance webserviceToDelete)
        {
            using (AdministrationClient service = openConnection())
            {
                return service.DeleteWebServiceWorkflow(webserviceToDelete, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }

        }

        public static bool UpdateWebServiceWorkflow(WebserviceInstance webserviceToUpdate)
        {
            using (AdministrationClient service = openConnection())
            {
                return service.UpdateWebServiceWorkflow(webserviceToUpdate, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }

        }

        public static bool SaveWebserviceSecurity(WebserviceInstance instance)
        {
            using (AdministrationClient service = openConnection())
            {
                return service.SaveWebserviceSecurity(instance, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// Reads a setting for an explicit tenant. GetSettingValue below reads it for the session
        /// tenant.
        /// </summary>
        internal static string GetSettingValueByTenantId(AdministrationService.SETTING settingName, int tenantId)
        {
            using (AdministrationClient service = openConnection())
            {
                return service.GetSettingValue(settingName, tenantId, GlobalData.Instance.tokenVal);
            }
        }
        internal static bool AddOrUpdateUserColor(String color)
        {
            using (AdministrationClient service = openConnection())
            {
                return service.AddOrUpdateUserColor(GlobalData.Instance.loggedinDomain.ToLower() + @"\" + GlobalData.Instance.loggedinUser.ToLower(), color, GlobalData.Instance.tenantId);
            }
        }
        /// <summary>
        /// Deletes color settings for the whole current tenant; it passes no user key.
        /// </summary>
        internal static bool DeleteUserColorSettings()
        {
            using (AdministrationClient service = openConnection())
            {
                return service.DeleteUserColorSettings(GlobalData.Instance.tenantId);
            }
        }
        internal static String GetUserColor()
        {
            using (AdministrationClient service = openConnection())
            {
                return service.GetUserColor(GlobalData.Instance.loggedinDomain.ToLower() + @"\" + GlobalData.Instance.loggedinUser.ToLower(), GlobalData.Instance.tenantId);
            }
        }
        internal static String GetSettingValue(AdministrationService.SETTING settingName)
        {
            using (AdministrationClient service = openConnection())
            {
                return service.GetSettingValue(settingName, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }
        internal static ADDomain GetLDAPValue(String domain)
        {
            using (AdministrationClient service = openConnection())
            {
                return service.GetLDAPValue(domain, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }
        /// <summary>
        /// Writes the setting for the session tenant. The overload below takes the tenant id
        /// explicitly.
        /// </summary>
        internal static bool SetSettingValue(AdministrationService.SETTING settingName, String value)
        {
            using (AdministrationClient service = openConnection())
            {
                return service.SetSettingValue(settingName, value, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        internal static bool SetSettingValue(AdministrationService.SETTING settingName, String value, int tenantId)
        {
            using (AdministrationClient service = openConnection())
            {
                return service.SetSettingValue(settingName, value, tenantId, GlobalData.Instance.tokenVal);
            }
        }
        internal static LicenseInfo GetLicense()
        {
            using (AdministrationClient service = openConnection())
            {
                return service.GetLicense(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        internal static String TestLicenseFile(String licenseBody)
        {
            using (AdministrationClient service = openConnection())
            {
                return service.TestLicenseFile(licenseBody, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }
        internal static List<GroupUserBase> GetAllGroups()
        {
            using (AdministrationClient service = openConnection())
            {
                return service.GetAllGroups(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        internal static List<GroupUserBase> GetAllGroupsWithoutLocal()
        {
            using (AdministrationClient service = openConnection())
            {
                return service.GetAllGroupsWithoutLocal(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }
        /// <summary>
        /// If CheckService reports the service unavailable, this returns an empty list without
        /// opening a connection.
        /// </summary>
        internal static List<GroupContainer> GetAdminTypeGroups()
        {
            if (!CheckService())
            {
                return new List<GroupContainer>();
            }

            using (AdministrationClient service = openConnection())
            {
                return service.GetAdminGroups(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }
        /// <summary>
        /// Stores the result in the shared groupsForChild field instead of returning it. Callers
        /// read that field after this call.
        /// </summary>
        internal static void GetGroupsForChild(string samAccount, bool showParents, String domain)
        {
            using (AdministrationClient service = openConnection())
            {
                groupsForChild = service.GetGroupsForUser(samAccount, showParents, domain, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }
        internal static List<GroupUserBase> GetGroupsForUser(string samAccount, bool showParents, String domain)
        {
            using (AdministrationClient service = openConnection())
            {
                return service.GetGroupsForUser(samAccount, showParents, domain, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }
        /// <summary>
        /// Cached lookup for the logged-in user, including parent groups (showParents true). A
        /// non-empty groupsForUser is returned without a service call. An empty list counts as "not
        /// loaded", so a user with no groups is queried again on every call.
        /// </summary>
        internal static List<GroupUserBase> GetGroupsForUser()
        {
            string userName = GlobalData.Instance.loggedinUser;
            string domain = GlobalData.Instance.loggedinDomain;
            if (groupsForUser.Count > 0)
                return groupsForUser;
            using (AdministrationClient service = openConnection())
            {
                groupsForUser = service.GetGroupsForUser(userName, true, domain, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);

            }
            return groupsForUser;
        }


        internal static KeyValuePair<bool, List<WorkflowLog>> ImportLogsForTimestamp(int newTimestampId, List<WorkflowLog> wfLogsObj)
        {
            using (AdministrationClient service = openConnection())
            {
                return service.ImportLogsForTimestamp(newTimestampId, wfLogsObj, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);

            }
        }


        /// <summary>
        /// Forces a refresh of the groupsForUser cache for the logged-in user, for example after a
        /// tenant or login change. It ignores the current contents.
        /// </summary>
        internal static void UpdateGroupsForUser()
        {
            using (AdministrationClient service = openConnection())
            {
                string userName = GlobalData.Instance.loggedinUser;
                string domain = GlobalData.Instance.loggedinDomain;
                groupsForUser = service.GetGroupsForUser(userName, true, domain, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// Delegates the membership test to the service. ParsePermissionRecursive calls it with
        /// firstCall true for each group child.
        /// </summary>
        internal static bool IsUserInGroup(string userName, string groupName, string domain, bool firstCall, String groupDomain)
        {

            using (AdministrationClient service = openConnection())
            {
                return service.isUserInGroup(userName, groupName, domain, firstCall, groupDomain, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// Returns true as soon as the user is found anywhere under the given group ids, and false
        /// after all of them are searched. Group and local-group children are resolved by the
        /// service. User and local-user children are compared here. GroupContainer children are
        /// searched by calling this method again with the container's id.
        /// </summary>
        internal static Boolean ParsePermissionRecursive(String sAMAccount, String domain, List<int> ID_Group)
        {
            /*** Child OBJECTS FROM THE PASSED GROUP ***/
            foreach (int groupId in ID_Group)
            {
                foreach (GroupUserBase child in getGroupForID(groupId).Children)
                {
                    // The exact GetType comparison means only objects whose runtime type is
                    // exactly GroupChild or GroupContainer are examined. Any other child type is
                    // skipped.
                    if (child.GetType() == typeof(GroupChild))
                    {
                        if (((GroupChild)child).ChildType == AdministrationService.GroupChildType.Group)
                        {
                            GroupChild tmp = (GroupChild)child;
                            if (IsUserInGroup(sAMAccount, tmp.Identifier, domain, true, tmp.Domain))
                                return true;
                        }
                        else if (((GroupChild)child).ChildType == AdministrationService.GroupChildType.User)
                        {
                            GroupChild tmp = (GroupChild)child;
                            // Identifier and domain are compared after ToLower on both sides. For
                            // example, an identifier "ABC" in domain "CORP" matches the account
                            // "abc" in domain "corp".
                            if (tmp.Identifier.ToLower().Equals(sAMAccount.ToLower()) && tmp.Domain.ToLower().Equals(domain.ToLower()))
                                return true;
                        }
                        else if (((GroupChild)child).ChildType == AdministrationService.GroupChildType.LocalUser)
                        {
                            GroupChild tmp = (GroupChild)child;
                            if (tmp.Identifier.ToLower().Equals(sAMAccount.ToLower()) && tmp.Domain.ToLower().Equals(domain.ToLower()))
                                return true;
                        }
                        else if (((GroupChild)child).ChildType == AdministrationService.GroupChildType.LocalGroup)
                        {
                            GroupChild tmp = (GroupChild)child;
                            if (IsUserInGroup(sAMAccount, tmp.Identifier, domain, true, tmp.Domain))
                                return true;
                        }

                    }
                    else if (child.GetType() == typeof(GroupContainer))
                    {
                        // Nested containers are searched depth-first, and a hit anywhere below
                        // returns true up the whole chain.
                        if (ParsePermissionRecursive(sAMAccount, domain, new List<int> { child.ID }))
                            return true;
                    }
                }
            }

            return false;
        }
    }
}
