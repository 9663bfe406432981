/*
 * Wraps a WCF client for the execution controller service in static methods that open a connection
 * and forward one call, adding the current tenant id from GlobalData to most of them.
 * openConnection builds a new client before every call. It uses DefaultConnectionEndpoint, or the
 * controller base address from ServiceInterface when that is blank. It attaches Windows
 * credentials from configuration when all three parts are present. On any failure it falls back to
 * UDP discovery scoped by the platform GUID. Whichever endpoint opens is stored back in
 * DefaultConnectionEndpoint, so the static client and that endpoint are shared state that every
 * wrapper relies on. Most wrappers catch exceptions and return a default value, usually after
 * logging, and GetTimestampsScheduled also filters scheduled workflows by what the logged-in user
 * may see.
 */
using RALVIDOR.Flowster.ActivityLibrary.Classes;
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.Administrator.ExecutionController;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Discovery;
using System.Text;

namespace RALVIDOR.Flowster.Administrator.Classes
{
    /// <summary>
    /// All members are static, so every caller in the process shares one client instance and one
    /// remembered endpoint.
    /// </summary>
    public class ServiceInterfaceController
    {
        /// <summary>
        /// Gets or sets the default connection endpoint.
        /// </summary>
        /// <value>
        /// The default connection endpoint.
        /// </value>
        public static string DefaultConnectionEndpoint { get; set; }

        /// <summary>
        /// Created from the default client configuration at type initialisation. Every wrapper
        /// replaces it through openConnection before calling it.
        /// </summary>
        static ExecutionControllerClient service = new ExecutionControllerClient();
        /// <summary>
        /// Opens the connection.
        /// </summary>
        public static void openConnection()
        {
            // These are read outside the try block so that both the direct attempt and the
            // discovery fallback can use them. An exception thrown while reading them is not
            // handled by the fallback and reaches the caller's catch.
            string UserName = new ConfigManagerValueSetting()["UserName"].ToString();
            string Password = new ConfigManagerValueSetting()["Password"].ToString();
            string Domain = new ConfigManagerValueSetting()["Domain"].ToString();

            try
            {
                string endpoint = "";

                // An empty or whitespace-only endpoint means no connection has succeeded yet, so
                // the base address supplied by ServiceInterface is tried first.
                if (string.IsNullOrWhiteSpace(DefaultConnectionEndpoint))
                {
                    endpoint = ServiceInterface.GetControllerBaseAddress();
                }
                else
                {
                    endpoint = DefaultConnectionEndpoint;
                }

                // The first argument names the client endpoint configuration whose binding
                // settings are used, while the second overrides only the address.
                service = new ExecutionControllerClient("WSHttpBinding_IExecutionController", endpoint);
                // Credentials are set only when the user name, the decrypted password and the
                // domain are all non-empty. Otherwise the client keeps its default credentials.
                // The password is decrypted here for the check and again on the next line for use.
                if (!string.IsNullOrEmpty(UserName) && !string.IsNullOrEmpty(Decrypt.TripleDES(Password, ServiceInterface.GetString(GlobalData.Instance.lsb))) && !string.IsNullOrEmpty(Domain))
                {
                    service.ClientCredentials.Windows.ClientCredential = new System.Net.NetworkCredential(UserName, Decrypt.TripleDES(Password, ServiceInterface.GetString(GlobalData.Instance.lsb)), Domain);
                }
                // If the endpoint cannot be reached, Open throws and control passes to the
                // discovery fallback below.
                service.Open();

                // The endpoint is remembered only after Open succeeds, so the next call starts
                // from an address that has worked.
                DefaultConnectionEndpoint = endpoint;
            }
            catch
            {
                // Any failure of the direct attempt, including a decryption error, leads here to a
                // WS-Discovery probe over UDP.
                var client = new DiscoveryClient(new UdpDiscoveryEndpoint());
                var criteria = new FindCriteria(typeof(ExecutionController.IExecutionController));
                // The probe waits at most five seconds. It only matches services that advertise
                // the scope built from the configured PlatformGuid, for example urn:guid: followed
                // by that value.
                criteria.Duration = TimeSpan.FromSeconds(5);
                criteria.Scopes.Add(new Uri("urn:guid:" + (new ConfigManagerValueSetting()["PlatformGuid"].ToString())));
                // With MaxResults set to 1, the loop below tries at most one discovered address.
                criteria.MaxResults = 1;
                // Find blocks until the duration expires or the result limit is reached.
                var endpoints = client.Find(criteria).Endpoints;
                client.Close();

                // When discovery finds nothing, the loop does not run and openConnection returns
                // without throwing. The following service call then uses whatever client was last
                // assigned, and that call's own error handling applies.
                foreach (var endpoint in endpoints.Select(a => a.Address))
                {
                    try
                    {
                        // Here the address is an EndpointAddress from discovery rather than a
                        // string. The same named binding configuration is used.
                        service = new ExecutionControllerClient("WSHttpBinding_IExecutionController", endpoint);
                        // This applies the same all-three-present credential rule as the direct
                        // attempt.
                        if (!string.IsNullOrEmpty(UserName) && !string.IsNullOrEmpty(Decrypt.TripleDES(Password, ServiceInterface.GetString(GlobalData.Instance.lsb))) && !string.IsNullOrEmpty(Domain))
                        {
                            service.ClientCredentials.Windows.ClientCredential = new System.Net.NetworkCredential(UserName, Decrypt.TripleDES(Password, ServiceInterface.GetString(GlobalData.Instance.lsb)), Domain);
                        }
                        service.Open();
                        // Storing the discovered URI lets the next openConnection connect directly
                        // instead of probing again.
                        DefaultConnectionEndpoint = endpoint.Uri.ToString();
                        // The method returns on the first address that opens. A failing candidate
                        // falls into the empty catch below and the loop moves on.
                        return;
                    }
                    catch (Exception)
                    {
                    }
                }
            }

        }

        /// <summary>
        /// Gets the timestamps approval with values.
        /// </summary>
        /// <param name="id_group_child">The id_group_child.</param>
        /// <returns></returns>
        public static Dictionary<bool, List<Tuple<Activity_Approval_Detail_DTO, ParametersObject>>>
                            GetTimestampsApprovalWithValues(int id_group_child)
        {
            // On any failure, including connection errors, the failure is logged and null is
            // returned, so callers must check for null rather than an empty dictionary.
            try { openConnection(); return service.GetTimestampsApprovalWithValues(id_group_child, GlobalData.Instance.tenantId); }
            catch (Exception ex) { Logging.LogException(ex, "ServiceInterfaceController.GetTimestampsApprovalWithValues()"); return null; }
        }
        /// <summary>
        /// Gets the timestamps approval from activity.
        /// </summary>
        /// <param name="id_group_child">The id_group_child.</param>
        /// <returns></returns>
        public static Dictionary<bool, List<Activity_Approval_Detail_DTO>> GetTimestampsApprovalFromActivity(int id_group_child)
        {
            // This follows the same pattern as above: it opens, forwards with the global tenant
            // id, and returns null on failure.
            try { openConnection(); return service.GetTimestampsApprovalFromActivity(id_group_child, GlobalData.Instance.tenantId); }
            catch (Exception ex) { Logging.LogException(ex, "ServiceInterfaceController.GetTimestampsApprovalFromActivity()"); return null; }
        }

        /// <summary>
        /// Gets the activity users.
        /// </summary>
        /// <param name="apId">The ap identifier.</param>
        /// <returns></returns>
        internal static List<GroupChild> GetActivityUsers(int apId)
        {
            // The wrapper name differs from the service operation it calls. The log text uses the
            // wrapper name.
            try { openConnection(); return service.GetUsersForApprovalActivity(apId, GlobalData.Instance.tenantId); }
            catch (Exception ex) { Logging.LogException(ex, "ServiceInterfaceController.GetActivityUsers()"); return null; }
        }

        /// <summary>
        /// Gets the users for approval with values.
        /// </summary>
        /// <param name="apId">The ap identifier.</param>
        /// <returns></returns>
        internal static List<string> GetUsersForApprovalWithValues(int apId)
        {
            // Null is returned on failure, not an empty list.
            try { openConnection(); return service.GetUsersForApprovalWithValues(apId, GlobalData.Instance.tenantId); }
            catch (Exception ex) { Logging.LogException(ex, "ServiceInterfaceController.GetUsersForApprovalWithValues()"); return null; }
        }

        /// <summary>
        /// Schedule a workflow update start with year parameter
        /// </summary>
        /// <param name="repeatYear"></param>
        /// <param name="schedule_time"></param>
        /// <param name="stopNever"></param>
        /// <param name="stopAfter"></param>
        /// <param name="schedule_time_on"></param>
        /// <param name="dailytspId"></param>
        /// <returns></returns>
        public static bool ScheduleYearlyUpdate(string repeatYear, string schedule_time, string stopNever, string stopAfter, string schedule_time_on, string dailytspId)
        {
            try
            {
                openConnection();
                // The schedule arguments are forwarded unchanged as strings, with parsing left to
                // the service. False covers both a service refusal and any exception.
                return service.ScheduleYearlyUpdate(repeatYear, schedule_time, stopNever, stopAfter, schedule_time_on, dailytspId, GlobalData.Instance.tenantId);
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "ServiceInterfaceController.ScheduleYearlyUpdate()");
                return false;
            }
        }

        /// <summary>
        /// Schedule a workflow update start with minute parameter
        /// </summary>
        /// <param name="repeatMinute"></param>
        /// <param name="schedule_time"></param>
        /// <param name="stopNever"></param>
        /// <param name="stopAfter"></param>
        /// <param name="schedule_time_on"></param>
        /// <param name="dailytspId"></param>
        /// <returns></returns>
        public static bool ScheduleMinutelyUpdate(string repeatMinute, string schedule_time, string stopNever, string stopAfter, string schedule_time_on, string dailytspId)
        {
            try
            {
                openConnection();
                // This calls the proxy's minute-based scheduling operation with the same argument
                // order as the other Schedule methods.
                return service.ScheduleMinutelyyUpdate(repeatMinute, schedule_time, stopNever, stopAfter, schedule_time_on, dailytspId, GlobalData.Instance.tenantId);
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "ServiceInterfaceController.ScheduleMinutelyUpdate()");
                return false;
            }
        }

        /// <summary>
        /// Schedule a workflow update start with hour parameter
        /// </summary>
        /// <param name="repeatHour"></param>
        /// <param name="schedule_time"></param>
        /// <param name="stopNever"></param>
        /// <param name="stopAfter"></param>
        /// <param name="schedule_time_on"></param>
        /// <param name="dailytspId"></param>
        /// <returns></returns>
        public static bool ScheduleHourlyUpdate(string repeatHour, string schedule_time, string stopNever, string stopAfter, string schedule_time_on, string dailytspId)
        {
            try
            {
                openConnection();
                // This follows the same pattern as the yearly and minutely variants, with the hour
                // interval as the first argument.
                return service.ScheduleHourlyUpdate(repeatHour, schedule_time, stopNever, stopAfter, schedule_time_on, dailytspId, GlobalData.Instance.tenantId);
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "ServiceInterfaceController.ScheduleHourlyUpdate()");
                return false;
            }
        }

        /// <summary>
        /// Updates all tenants in execution controller.
        /// </summary>
        public static void UpdateTenantsListController()
        {
            // Unlike the other wrappers there is no try/catch, so connection or service exceptions
            // propagate to the caller.
            openConnection();
            service.UpdateTenantsList();
        }

        /// <summary>
        /// Schedule a workflow update start with month parameter
        /// </summary>
        /// <param name="repeatMonth"></param>
        /// <param name="schedule_time"></param>
        /// <param name="stopNever"></param>
        /// <param name="stopAfter"></param>
        /// <param name="schedule_time_on"></param>
        /// <param name="dailytspId"></param>
        /// <returns></returns>
        public static bool ScheduleMonthlyUpdate(string repeatMonth, string schedule_time, string stopNever, string stopAfter, string schedule_time_on, string dailytspId)
        {
            try
            {
                openConnection();
                // False is returned after logging when the connection or the call fails.
                return service.ScheduleMonthlyUpdate(repeatMonth, schedule_time, stopNever, stopAfter, schedule_time_on, dailytspId, GlobalData.Instance.tenantId);
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "ServiceInterfaceController.ScheduleMonthlyUpdate()");
                return false;
            }
        }

        /// <summary>
        /// Schedule a workflow update start with week parameter
        /// </summary>
        /// <param name="repeatWeek"></param>
        /// <param name="schedule_time"></param>
        /// <param name="stopNever"></param>
        /// <param name="stopAfter"></param>
        /// <param name="schedule_time_on"></param>
        /// <param name="repM"></param>
        /// <param name="repT"></param>
        /// <param name="repW"></param>
        /// <param name="repTh"></param>
        /// <param name="repFr"></param>
        /// <param name="repSa"></param>
        /// <param name="repSu"></param>
        /// <param name="dailytspId"></param>
        /// <returns></returns>
        public static bool ScheduleWeeklyUpdate(string repeatWeek, string schedule_time, string stopNever, string stopAfter, string schedule_time_on, string repM, string repT, string repW, string repTh, string repFr, string repSa, string repSu, string dailytspId)
        {
            try
            {
                openConnection();
                // The seven per-day strings are forwarded in the order received, between
                // schedule_time_on and dailytspId, followed by the tenant id.
                return service.ScheduleWeeklyUpdate(repeatWeek, schedule_time, stopNever, stopAfter, schedule_time_on, repM, repT, repW, repTh, repFr, repSa, repSu, dailytspId, GlobalData.Instance.tenantId);
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "ServiceInterfaceController.ScheduleWeeklyUpdate()");
                return false;
            }
        }

        /// <summary>
        /// Sets the scheduled wf user.
        /// </summary>
        /// <param name="timestampId">The timestamp identifier.</param>
        /// <param name="onlyOneUser">if set to <c>true</c> [only one user].</param>
        /// <returns></returns>
        internal static bool SetScheduledWFUser(int timestampId, bool onlyOneUser)
        {
            // The log source here is the bare method name, not the class-qualified form used
            // elsewhere.
            try { openConnection(); return service.SetScheduledWFUser(timestampId, onlyOneUser, GlobalData.Instance.tenantId); }
            catch (Exception ex) { Logging.LogException(ex, "SetScheduledWFUser"); return false; }
        }

        internal static bool GetScheduledWFUser(int timestampId)
        {
            // False is returned both when the service reports false and when the call fails, so
            // the caller cannot tell the two apart.
            try { openConnection(); return service.GetScheduledWFUser(timestampId, GlobalData.Instance.tenantId); }
            catch (Exception ex) { Logging.LogException(ex, "GetScheduledWFUser"); return false; }
        }

        internal static bool SetScheduledFallback(int timestampId, bool fallback)
        {
            // This has the same false-on-failure behaviour as the getter above.
            try { openConnection(); return service.SetScheduledFallback(timestampId, fallback, GlobalData.Instance.tenantId); }
            catch (Exception ex) { Logging.LogException(ex, "SetScheduledFallback"); return false; }
        }

        internal static bool GetScheduledFallback(int timestampId)
        {
            // This has the same behaviour as GetScheduledWFUser: false means either "not set" or
            // "call failed".
            try { openConnection(); return service.GetScheduledFallback(timestampId, GlobalData.Instance.tenantId); }
            catch (Exception ex) { Logging.LogException(ex, "GetScheduledFallback"); return false; }
        }


        /// <summary>
        /// Schedule a workflow update start with day parameter
        /// </summary>
        /// <param name="repeatDay"></param>
        /// <param name="schedule_time"></param>
        /// <param name="stopNever"></param>
        /// <param name="stopAfter"></param>
        /// <param name="schedule_time_on"></param>
        /// <param name="dailytspId"></param>
        /// <returns></returns>
        public static bool ScheduleDailyUpdate(string repeatDay, string schedule_time, string stopNever, string stopAfter, string schedule_time_on, string dailytspId)
        {
            try
            {
                openConnection();
                // This follows the same pattern as the other Schedule methods, with the day
                // interval as the first argument.
                return service.ScheduleDailyUpdate(repeatDay, schedule_time, stopNever, stopAfter, schedule_time_on, dailytspId, GlobalData.Instance.tenantId);
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "ServiceInterfaceController.ScheduleDailyUpdate()");
                return false;
            }
        }

        /// <summary>
        /// Gets the timestamps scheduled all.
        /// </summary>
        /// <returns></returns>
        public static List<WorkflowSchedule> GetRepetitiveTimestampsScheduledAll()
        {
            try
            {
                openConnection();
                // On failure an empty list is returned instead of null, so callers can enumerate
                // the result without a null check.
                return service.GetRepetitiveTimestampsScheduledAll(GlobalData.Instance.tenantId);
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "ServiceInterfaceController.GetTimestampsScheduled()");
                return new List<WorkflowSchedule>();
            }
        }

        /// <summary>
        /// Gets the approval logs by approval id.
        /// </summary>
        /// <param name="apId"></param>
        /// <returns></returns>
        public static List<ApprovalLog> GetApprovalLogs(int apId)
        {
            try
            {
                openConnection();
                // This is the approval-id variant. An empty list is returned on failure.
                return service.GetApprovalLogsByApId(apId, GlobalData.Instance.tenantId);
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "ServiceInterfaceController.GetApprovalLogs(apId)");
                return new List<ApprovalLog>();
            }
        }

        /// <summary>
        /// Gets the approval logs by wfId.
        /// </summary>
        /// <param name="wfId"></param>
        /// <returns></returns>
        public static List<ApprovalLog> GetApprovalLogsByWFId(int wfId)
        {
            try
            {
                openConnection();
                // This is the workflow-id variant. An empty list is returned on failure.
                return service.GetApprovalLogsByWfId(wfId, GlobalData.Instance.tenantId);
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "ServiceInterfaceController.GetApprovalLogsByWFId(wfId)");
                return new List<ApprovalLog>();
            }
        }

        public static List<ApprovalDetails> GetApprovalDetailsByWFId(int wfId)
        {
            try
            {
                openConnection();
                // An empty list is returned on failure, the same as the log lookups.
                return service.GetApprovalDetailsByWfid(wfId, GlobalData.Instance.tenantId);
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "ServiceInterfaceController.GetApprovalDetailsByWFId(wfId)");
                return new List<ApprovalDetails>();
            }
        }

        /// <summary>
        /// Gets the approval logs by wfGUID.
        /// </summary>
        /// <param name="sWfGUID"></param>
        /// <param name="tenantId"></param>
        /// <returns></returns>
        public static List<ApprovalLog> GetApprovalLogsByWFGuid(string sWfGUID, int tenantId)
        {
            try
            {
                openConnection();
                return service.GetApprovalLogsByWfGuid(sWfGUID, GlobalData.Instance.tenantId);
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "ServiceInterfaceController.GetApprovalLogsByWFGuid()");
                return new List<ApprovalLog>();
            }
        }

        /// <summary>
        /// Get Linux Performance Score
        /// </summary>
        /// <param name="endpoint"></param>
        /// <returns></returns>
        public static float GetLinuxPerformanceScore(string endpoint)
        {
            try
            {
                openConnection();
                // No tenant id is sent for this call.
                return service.GetLinuxPerformanceScoreByEndpoint(endpoint);
            }
            catch
            {
                // The exception is swallowed without logging, so a score of 0 also stands for any
                // connection or service error.
                return 0;
            }
        }


        /// <summary>
        /// Get Approval Details for a group child
        /// </summary>
        /// <param name="groupChild">ID of the group child</param>
        /// <returns></returns>
        internal static List<ApprovalDetails> GetTimestampsApproval(int groupChild)
        {
            try
            {
                openConnection();
                // Failures return an empty list without logging.
                return service.GetTimestampsApproval(groupChild, GlobalData.Instance.tenantId);
            }
            catch
            {
                return new List<ApprovalDetails>();
            }
        }

        internal static int GetUserForSamAccount(string samAccount, string domain)
        {
            try
            {
                openConnection();
                // This resolves the group child id for an account name and domain within the
                // current tenant.
                return service.GetGroupChildIDForUser(samAccount, domain,
                    GlobalData.Instance.tenantId);
            }
            catch
            {
                // -1 marks a failed lookup. Failures are not logged.
                return -1;
            }
        }

        /// <summary>
        /// This returns the scheduled workflows the logged-in user may see. Super admins see all
        /// entries; other users see their own entries plus shared entries that belong to categories
        /// they can access.
        /// </summary>
        public static List<WorkflowStartParameters> GetTimestampsScheduled()
        {
            try
            {
                openConnection();
                // The logged-in user's group child id is used below to recognise entries the user
                // owns.
                int id_group_child = service.GetGroupChildIDForUser
                                (GlobalData.Instance.loggedinUser, GlobalData.Instance.loggedinDomain,
                                GlobalData.Instance.tenantId);

                // The super admin check is made once up front and captured by the filter lambda.
                bool isSuperAdmin = ServiceInterface.UserIsSuperAdmin();
                // An entry is kept when it is owned by the user and marked OnlyUserView, when the
                // user is a super admin, or when OnlyUserView is null or false. For example, an
                // OnlyUserView entry owned by someone else is dropped for a non-admin, while an
                // entry with OnlyUserView null is kept for now.
                var result = service.GetTimestampsScheduledAll(GlobalData.Instance.tenantId)
                    .Where(a => (a.ID_Group_Child == id_group_child &&
                        (a.OnlyUserView != null && (bool)(a.OnlyUserView) == true)) || isSuperAdmin
                               || !(a.OnlyUserView != null && a.OnlyUserView.HasValue
                                    && a.OnlyUserView.Value)).ToList();
                // Non-admins get a second pass that drops shared entries unrelated to their
                // categories.
                if (!isSuperAdmin)
                {
                    List<WorkflowStartParameters> dellist = new List<WorkflowStartParameters>();
                    // Timestamps from every category the user can access are gathered into ts,
                    // giving the set of workflows the user is linked to.
                    var catList = ServiceInterface.GetCategoriesForUser(id_group_child, GlobalData.Instance.loggedinUser,
                        GlobalData.Instance.loggedinDomain, true);
                    var ts = new List<AdministrationService.WorkflowTimestamp>();
                    foreach (var cat in catList)
                    {
                        var tss = ServiceInterface.GetTimestampsForCategCore(cat.ID_Category,
                        id_group_child, GlobalData.Instance.loggedinUser,
                        GlobalData.Instance.loggedinDomain, true);
                        ts.AddRange(tss);
                    }

                    // Entries marked OnlyUserView are skipped here, because the first filter
                    // already limited them to the user's own.
                    for (int i = 0; i < result.Count; i++)
                    {
                        if (result[i].OnlyUserView != null && result[i].OnlyUserView.HasValue
                            && result[i].OnlyUserView.Value)
                            continue;

                        // When the user has categories, an entry not owned by the user survives
                        // only if its workflow appears among the category timestamps.
                        if (catList.Count > 0)
                        {
                            //search the TS between the catList
                            bool related = true;
                            // The entry's WorkflowID is matched against the category timestamps'
                            // ID_Timestamp.
                            var tstmp = ts.Where(a => a.ID_Timestamp == result[i].WorkflowID).FirstOrDefault();

                            if (tstmp != null)
                                related = false;

                            // related stays true only when no category timestamp matched. Such an
                            // entry is marked for removal unless the user owns it.
                            if (related && result[i].ID_Group_Child != id_group_child)
                            {
                                dellist.Add(result[i]);
                                continue;
                            }
                        }
                        else if (result[i].ID_Group_Child != id_group_child)
                        {
                            // A user with no categories keeps only entries they own.
                            dellist.Add(result[i]);
                        }
                    }

                    // Removal happens after the loop so that the indexed iteration above is not
                    // disturbed.
                    foreach (var a in dellist)
                    {
                        result.Remove(a);
                    }
                }
                // This returns a new list copy of the filtered result.
                return result.ToList();
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "ServiceInterfaceController.GetTimestampsScheduled()");
                return new List<WorkflowStartParameters>();
            }
        }

        public static bool StopScheduled(int id)
        {
            // This stops a scheduled workflow by id for the current tenant. False is returned on
            // failure.
            try { openConnection(); return service.StopScheduled(id, GlobalData.Instance.tenantId); }
            catch (Exception ex) { Logging.LogException(ex, "ServiceInterfaceController.StopScheduled()"); return false; }
        }

        public static bool LoadAndCompleteInstance(string guid, int wfId)
        {
            try
            {
                openConnection();
                // GetUserForSamAccount opens the connection again and returns -1 if the lookup
                // fails. That -1 is then passed on as the user id.
                int id = GetUserForSamAccount(GlobalData.Instance.loggedinUser, GlobalData.Instance.loggedinDomain);
                // The session token from GlobalData accompanies the call. Its result is not
                // examined, so true only means no exception was thrown.
                service.LoadAndCompleteInstance(guid, wfId, id, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                return true;
            }
            catch (Exception ex) { Logging.LogException(ex, "ServiceInterfaceController.LoadAndCompleteInstance()"); return false; }
        }

        public static bool StopRunning(string guid)
        {
            // This stops a running instance identified by its GUID string. False is returned on
            // failure.
            try { openConnection(); return service.StopRunning(guid, GlobalData.Instance.tenantId); }
            catch (Exception ex) { Logging.LogException(ex, "ServiceInterfaceController.StopRunning()"); return false; }
        }
    }
}
