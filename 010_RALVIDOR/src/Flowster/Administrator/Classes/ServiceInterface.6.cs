/*
 * Thin static wrappers that forward administration requests to the service through an
 * AdministrationClient proxy. Most methods open a fresh client with openConnection inside a using
 * block and pass along their arguments with the tenant id and token held in GlobalData.Instance.
 * Those values must therefore be set before any call. The client is disposed when the block exits,
 * whether the call returns or throws. The tree builders take flat folder lists from the service,
 * link each folder to its parent by matching ParentID, and return only the root folders. They then
 * fill each folder's Items with its subfolders first, followed by its scripts, script versions or
 * instances.
 */
using RALVIDOR.Flowster.Administrator.AdministrationService;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace RALVIDOR.Flowster.Administrator.Classes
{
    partial class ServiceInterface
    {
        /// <summary>
        /// Returns the service's boolean unchanged. The same open, call and dispose pattern is used
        /// by every wrapper below that only forwards its arguments.
        /// </summary>
        public static Boolean DeleteDomain(ADDomain domain)
        {
            using (AdministrationClient client = openConnection())
            {
                return client.DeleteDomain(domain, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        public static Boolean EditDomain(ADDomain domain)
        {
            using (AdministrationClient client = openConnection())
            {
                return client.EditDomain(domain, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// The address, subject and content are passed through unchanged. The boolean reply is the
        /// service's own result.
        /// </summary>
        public static Boolean SendTestMail(string address, string subject, string content)
        {
            using (AdministrationClient client = openConnection())
            {
                return client.sendMail(address, subject, content, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }
        /// <summary>
        /// The literal "admin" is sent as the third argument, so every session started here is
        /// tagged the same way. The int the service returns is handed back unchanged.
        /// </summary>
        public static int StartSession(string username, string machinename)
        {
            using (AdministrationClient client = openConnection())
            {
                return client.StartSession(username, machinename, "admin", GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }
        /// <summary>
        /// The session id is forwarded as given. The result says only what the service reports for
        /// that id.
        /// </summary>
        public static bool EndSession(int sessionID)
        {
            using (AdministrationClient client = openConnection())
            {
                return client.EndSession(sessionID, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }
        public static bool CloseNonActiveSessions()
        {
            using (AdministrationClient client = openConnection())
            {
                return client.CloseNonActiveSessions(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }
        /// <summary>
        /// Forwards the session id for the service to record activity. Nothing is kept locally.
        /// </summary>
        public static bool UpdateLastActive(int sessionId)
        {
            using (AdministrationClient client = openConnection())
            {
                return client.UpdateLastActive(sessionId, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }
        /// <summary>
        /// Returns the service's session list for the current tenant, with no filtering on this
        /// side.
        /// </summary>
        public static List<Sessions_DTO> GetAdminSessions()
        {
            using (AdministrationClient client = openConnection())
            {
                return client.GetAdminSessions(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }
        /// <summary>
        /// The tenantId parameter is used in place of GlobalData.Instance.tenantId, but the current
        /// token is still sent. The match is a case-sensitive substring test on Status. An empty
        /// session list gives false.
        /// </summary>
        public static bool TenantContainsOpenedSessions(int tenantId)
        {
            using (AdministrationClient client = openConnection())
            {
                var sessions = client.GetAdminSessions(tenantId, GlobalData.Instance.tokenVal);
                return sessions.Any(x => x.Status.Contains("is currently in progress"));
            }
        }
        /// <summary>
        /// Returns the flat folder list without linking parents, children or scripts.
        /// </summary>
        public static List<CScriptFolder> GetListOfScriptFolders()
        {
            using (AdministrationClient client = openConnection())
            {
                return client.getScriptFolders(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }
        /// <summary>
        /// Only groups whose runtime type is exactly GroupContainer count here, since the GetType
        /// comparison skips subclasses. Of those, only execution groups are kept. Their ids limit
        /// the folder query for non-admin callers.
        /// </summary>
        public static ObservableCollection<CScriptFolder> GetScriptFolderStructure(bool isAdmin)
        {
            List<GroupUserBase> myGroups = GetGroupsForUser();

            var myExecutionGroups = new List<GroupContainer>();
            foreach (GroupUserBase item in myGroups)
            {
                if (item.GetType() == typeof(GroupContainer))
                {
                    if (((GroupContainer)item).GroupType == GroupTypeEnum.ExecutionGroup)
                    {
                        myExecutionGroups.Add((GroupContainer)item);
                    }
                }
            }

            var result = new ObservableCollection<CScriptFolder>();
            using (AdministrationClient client = openConnection())
            {
                List<CScriptFolder> allFolders = new List<CScriptFolder>();

                // Admins get every folder of the tenant. Everyone else gets the folders returned
                // for their execution group ids, and that list is empty-id when the user has no
                // such group.
                if (isAdmin)
                {
                    allFolders = client.getScriptFolders(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                }
                else
                {
                    allFolders = client.getScriptFolderForUser(myExecutionGroups.Select(a => a.ID).ToList(), GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                }

                // One extra service call is made per folder to load its scripts, and only scripts
                // with IsActive true are kept. Assigning folder.Scripts here happens before the
                // second pass below reads it.
                foreach (CScriptFolder folder in allFolders)
                {
                    var folderScripts = client.getScriptsForFolder(folder.ID, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal).Where(s => s.IsActive == true).ToList();
                    folder.Scripts = folderScripts;

                    // ParentID is a string, and "" marks a root. Any other value is matched
                    // against each folder's ID converted to text. Example: folders {ID 1, ParentID
                    // ""} and {ID 2, ParentID "1"} give a result holding folder 1, whose
                    // SubFolders holds folder 2.
                    if (folder.ParentID != "")
                    {
                        CScriptFolder ParentFolder = allFolders.Where(x => Convert.ToString(x.ID) == folder.ParentID).FirstOrDefault();
                        // A folder whose parent is not in the returned list ends up neither under
                        // a parent nor among the roots, so it is absent from the tree. The same
                        // holds for a null ParentID, which is not equal to "".
                        if (ParentFolder != null)
                        {
                            ParentFolder.SubFolders.Add(folder);
                        }
                    }
                    else
                    {
                        result.Add(folder);
                    }
                }

                // This pass runs only after every folder has been linked, so each folder's
                // SubFolders is complete when copied into Items. Subfolders are placed ahead of
                // scripts.
                foreach (var folder in allFolders)
                {
                    foreach (var subfolder in folder.SubFolders)
                    {
                        folder.Items.Add(subfolder);
                    }
                    foreach (var script in folder.Scripts)
                    {
                        folder.Items.Add(script);
                    }
                }
                return result;
            }
        }
        /// <summary>
        /// Loads the whole folder list and returns the first folder with a matching ID. Returns
        /// null when none matches.
        /// </summary>
        public static CScriptFolder GetFolderById(int folderID)
        {
            using (AdministrationClient client = openConnection())
            {
                return client.getScriptFolders(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal).FirstOrDefault(a => a.ID == folderID);
            }
        }
        /// <summary>
        /// Super admins get the full tenant tree built here. Other users are sent to
        /// GetScriptFolderTreeForUser with the same flag.
        /// </summary>
        public static ObservableCollection<CScriptFolder> GetScriptFolderTree(bool ShowActiveOnly = false)
        {
            if (UserIsSuperAdmin())
            {
                var result = new ObservableCollection<CScriptFolder>();              
                using (AdministrationClient client = openConnection())
                {
                    // No per-folder script call is made in this path. The versions shown are those
                    // already present on each folder in ScriptVersions.
                    List<CScriptFolder> allFolders = client.getScriptFolders(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                    foreach (CScriptFolder folder in allFolders)
                    {
                        if (folder.ParentID != "")
                        {
                            CScriptFolder ParentFolder = allFolders.Where(x => Convert.ToString(x.ID) == folder.ParentID).FirstOrDefault();
                            if (ParentFolder != null)
                            {
                                ParentFolder.SubFolders.Add(folder);
                            }
                        }
                        else
                        {
                            result.Add(folder);
                        }
                    }

                    foreach (var folder in allFolders)
                    {
                        foreach (var subfolder in folder.SubFolders)
                        {
                            folder.Items.Add(subfolder);
                        }
                        // With ShowActiveOnly set, each version's Scripts list is replaced by its
                        // active scripts. A version left with none is not added to Items. The
                        // trimmed list stays on the version object that was returned.
                        foreach (var scriptVersion in folder.ScriptVersions)
                        {
                            if (ShowActiveOnly)
                            {
                                scriptVersion.Scripts = scriptVersion.Scripts.Where(x => x.IsActive == true).ToList();
                                if (scriptVersion.Scripts.Count > 0)
                                {
                                    folder.Items.Add(scriptVersion);
                                }
                            }
                            else
                            {
                                folder.Items.Add(scriptVersion);
                            }
                        }
                    }
                    return result;
                }
            }
            else
            {
                return GetScriptFolderTreeForUser(ShowActiveOnly);
            }
        }
        /// <summary>
        /// Builds the instance tree the same way as the script trees, except that ParentID is an
        /// int with -1 marking a root.
        /// </summary>
        public static ObservableCollection<CInstanceFolder> GetFlowsterInstances()
        {
            ObservableCollection<CInstanceFolder> result = new ObservableCollection<CInstanceFolder>();
            using (AdministrationClient client = openConnection())
            {
                List<CInstanceFolder> folders = client.GetFlowsterInstances(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);

                foreach (CInstanceFolder folder in folders)
                {
                    // Every folder is marked expanded, so the whole tree opens fully when shown.
                    folder.IsNodeExpanded = true;
                    // A folder whose ParentID matches no folder in the list is neither a root nor
                    // a child, so it is left out of the result.
                    if (folder.ParentID != -1)
                    {
                        CInstanceFolder ParentFolder = folders.Where(x => x.ID == folder.ParentID).FirstOrDefault();
                        if (ParentFolder != null)
                        {
                            ParentFolder.SubFolders.Add(folder);
                        }
                    }
                    else
                    {
                        result.Add(folder);
                    }
                }

                // Runs after linking is finished. Items lists subfolders first, then the folder's
                // instances.
                foreach (var folder in folders)
                {
                    foreach (var subfolder in folder.SubFolders)
                    {
                        folder.Items.Add(subfolder);
                    }

                    foreach (var instance in folder.Instances)
                    {
                        folder.Items.Add(instance);
                    }
                }
                return result;
            }
        }
        /// <summary>
        /// Returns the instances as one flat list, without any folder structure.
        /// </summary>
        public static List<CInstance> GetFlowsterInstancesList()
        {
            using (AdministrationClient client = openConnection())
            {
                return client.GetFlowsterInstancesList(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// Unlike most wrappers, this and the other instance and instance-folder calls below send
        /// only the tenant id and no token. The service's int result is returned unchanged.
        /// </summary>
        public static int AddFlowsterInstance(CInstance instance, CInstanceFolder folder)
        {
            using (AdministrationClient client = openConnection())
            {
                return client.AddFlowsterInstance(instance, folder, GlobalData.Instance.tenantId);
            }
        }
        public static bool EditFlowsterInstance(CInstance instance)
        {
            using (AdministrationClient client = openConnection())
            {
                return client.EditFlowsterInstance(instance, GlobalData.Instance.tenantId);
            }
        }
        public static bool EditFolderInstance(CInstanceFolder instance)
        {
            using (AdministrationClient client = openConnection())
            {
                return client.EditFolderInstance(instance, GlobalData.Instance.tenantId);
            }
        }
        public static bool DeleteFolderInstance(CInstanceFolder instance)
        {
            using (AdministrationClient client = openConnection())
            {
                return client.DeleteFolderInstance(instance, GlobalData.Instance.tenantId);
            }
        }
        public static bool DeleteFlowsterInstance(CInstance instance)
        {
            using (AdministrationClient client = openConnection())
            {
                return client.DeleteFlowsterInstance(instance, GlobalData.Instance.tenantId);
            }
        }
        /// <summary>
        /// Returns the service's int for the new folder as is, with no conversion to bool.
        /// </summary>
        public static int AddFolderInstance(CInstanceFolder instance)
        {
            using (AdministrationClient client = openConnection())
            {
                return client.AddFolderInstance(instance, GlobalData.Instance.tenantId);
            }
        }
        /// <summary>
        /// Takes the same execution-group filter as GetScriptFolderStructure, but the folder query
        /// is always the user-specific one. Versions come from each folder's ScriptVersions rather
        /// than from a per-folder script call.
        /// </summary>
        public static ObservableCollection<CScriptFolder> GetScriptFolderTreeForUser(bool ShowActiveOnly)
        {
            List<GroupUserBase> myGroups = GetGroupsForUser();

            var myExecutionGroups = new List<GroupContainer>();
            foreach (GroupUserBase item in myGroups)
            {
                if (item.GetType() == typeof(GroupContainer))
                {
                    if (((GroupContainer)item).GroupType == GroupTypeEnum.ExecutionGroup)
                    {
                        myExecutionGroups.Add((GroupContainer)item);
                    }
                }
            }

            var result = new ObservableCollection<CScriptFolder>();
            using (AdministrationClient client = openConnection())
            {
                // When the user belongs to no execution group, an empty id list is sent. The
                // result is then whatever the service returns for it.
                List<CScriptFolder> allFolders = client.getScriptFolderForUser(myExecutionGroups.Select(a => a.ID).ToList(), GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                foreach (CScriptFolder folder in allFolders)
                {
                    // Same linking rule as the other trees: "" marks a root, and a folder whose
                    // parent is missing from the list is left out.
                    if (folder.ParentID != "")
                    {
                        CScriptFolder ParentFolder = allFolders.Where(x => Convert.ToString(x.ID) == folder.ParentID).FirstOrDefault();
                        if (ParentFolder != null)
                        {
                            ParentFolder.SubFolders.Add(folder);
                        }
                    }
                    else
                    {
                        result.Add(folder);
                    }
                }

                foreach (var folder in allFolders)
                {
                    foreach (var subfolder in folder.SubFolders)
                    {
                        folder.Items.Add(subfolder);
                    }
                    // Same ShowActiveOnly rule as in GetScriptFolderTree. Inactive scripts are
                    // removed from each version, and versions left empty are skipped.
                    foreach (var scriptVersion in folder.ScriptVersions)
                    {
                        if (ShowActiveOnly)
                        {
                            scriptVersion.Scripts = scriptVersion.Scripts.Where(x => x.IsActive == true).ToList();
                            if (scriptVersion.Scripts.Count > 0)
                            {
                                folder.Items.Add(scriptVersion);
                            }
                        }
                        else
                        {
                            folder.Items.Add(scriptVersion);
                        }
                    }
                }
                return result;
            }
        }
        /// <summary>
        /// The service returns an int, and only a value above zero counts as success. Zero or a
        /// negative value gives false.
        /// </summary>
        public static bool AddScriptFolder(CScriptFolder folder)
        {
            using (AdministrationClient client = openConnection())
            {
                return client.AddScriptFolder(folder, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal) > 0;
            }
        }

        /// <summary>
        /// Sends the script so the service can switch its active state. Local objects are not
        /// updated here.
        /// </summary>
        public static bool ToogleScriptActive(CScript script)
        {
            using (AdministrationClient client = openConnection())
            {
                return client.ToogleScriptActive(script, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }

        }
        public static bool EditScriptFolder(CScriptFolder folder)
        {
            using (AdministrationClient client = openConnection())
            {
                return client.EditScriptFolder(folder, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }
        public static bool EditScriptVersion(CScriptVersion version)
        {
            using (AdministrationClient client = openConnection())
            {
                return client.EditScriptVersion(version, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }
        /// <summary>
        /// Success means the returned int is above zero, the same rule as AddScriptFolder.
        /// </summary>
        public static bool AddScript(CScript script)
        {
            using (AdministrationClient client = openConnection())
            {
                return client.AddScript(script, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal) > 0;
            }
        }
        /// <summary>
        /// Unlike AddScript, the int is returned unchanged, so callers see the service's own value.
        /// </summary>
        public static int AddVersion(CScriptVersion version)
        {
            using (AdministrationClient client = openConnection())
            {
                return client.AddVersion(version, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }
        public static bool DeleteVersion(CScriptVersion version)
        {
            using (AdministrationClient client = openConnection())
            {
                return client.DeleteVersion(version, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }
        /// <summary>
        /// Asks the service whether the version already exists. No local list is searched.
        /// </summary>
        public static bool VersionExists(CScriptVersion version)
        {
            using (AdministrationClient client = openConnection())
            {
                return client.VersionExists(version, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }
        public static bool EditScript(CScript script)
        {
            using (AdministrationClient client = openConnection())
            {
                return client.EditScript(script, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }
        public static bool DeleteScript(CScript script)
        {
            using (AdministrationClient client = openConnection())
            {
                return client.DeleteScript(script, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }
        public static bool DeleteScriptFolder(CScriptFolder folder)
        {
            using (AdministrationClient client = openConnection())
            {
                return client.DeleteScriptFolder(folder, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }
        /// <summary>
        /// The fourth argument is always passed as null.
        /// </summary>
        public static bool IsScriptUsedByTimestamp(int scriptID)
        {
            using (AdministrationClient client = openConnection())
            {
                return client.IsScriptUsedByTimestamp(scriptID, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal, null);
            }
        }
        /// <summary>
        /// Returns the scripts the service links to the given timestamp id.
        /// </summary>
        public static List<CScript> GetAllScriptsForTimestamp(int timestampID)
        {
            using (AdministrationClient client = openConnection())
            {
                return client.GetAllScriptsForTimestamp(timestampID, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }
        /// <summary>
        /// Adds a link between a script and a timestamp. The result is the service's boolean.
        /// </summary>
        public static bool AddScriptTimestampMapping(int scriptID, int timestampID)
        {
            using (AdministrationClient client = openConnection())
            {
                return client.AddScriptTimestampMapping(scriptID, timestampID, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }
        /// <summary>
        /// Removes the link between the given script and timestamp ids.
        /// </summary>
        public static bool DeleteScriptTimestampMapping(int scriptID, int timestampID)
        {
            using (AdministrationClient client = openConnection())
            {
                return client.DeleteScriptTimestampMapping(scriptID, timestampID, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }
        public static List<CScript> GetScripts()
        {
            using (AdministrationClient client = openConnection())
            {
                return client.getAllScripts(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }
        /// <summary>
        /// Fetches every script of the tenant and filters by FolderID on the client side. The
        /// result is an empty list when no script is in the folder.
        /// </summary>
        public static List<CScript> GetScriptsForFolder(int folderId)
        {
            return GetScripts().Where(x => x.FolderID.Equals(folderId)).ToList();
        }
        /// <summary>
        /// Reads the value stored under the SETTING.LDAP key through GetSettingValue.
        /// </summary>
        internal static string GetLDAPString()
        {
            return GetSettingValue(SETTING.LDAP);
        }
        /// <summary>
        /// Keeps the year and month, sets the day to 1, and drops the time of day, so the result is
        /// midnight.
        /// </summary>
        public static DateTime FirstDayOfMonthFromDateTime(DateTime dateTime)
        {
            return new DateTime(dateTime.Year, dateTime.Month, 1);
        }
        /// <summary>
        /// Steps from the first of the month to the first of the next month, then back one day, so
        /// month length and leap years need no special handling. For any day in February of a leap
        /// year, this gives the 1st of February, then the 1st of March, then the 29th of February.
        /// The result is at midnight.
        /// </summary>
        public static DateTime LastDayOfMonthFromDateTime(DateTime dateTime)
        {
            DateTime firstDayOfTheMonth = new DateTime(dateTime.Year, dateTime.Month, 1);
            return firstDayOfTheMonth.AddMonths(1).AddDays(-1);
        }
        /// <summary>
        /// Returns the execution agent endpoint data exactly as the service gives it.
        /// </summary>
        public static List<ExecutionAgentEndpoint> GetEndpointsData()
        {
            using (AdministrationClient client = openConnection())
            {
                return client.GetEndpointsData(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }
        /// <summary>
        /// Returns the runtime groups as service DTOs, with no filtering.
        /// </summary>
        public static List<Runtime_Group_DTO> GetRuntimeGroupsClass()
        {
            using (AdministrationClient client = openConnection())
            {
                return client.GetRuntimeGroupsClass(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }
        /// <summary>
        /// Sends the full new list of assigned groups for the security group. Any change to the set
        /// is decided by the service.
        /// </summary>
        public static Boolean EditExecutionGroupsForSecurityGroup(int securityGroupID, List<Runtime_Group_DTO> newAssignedGroups)
        {
            using (AdministrationClient client = openConnection())
            {
                return client.EditExecutionGroupsForSecurityGroup(securityGroupID, newAssignedGroups, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }
        /// <summary>
        /// Maps to the service's AddRuntimeGroup. The nullable type flag, the logged-in user and
        /// the domain are forwarded as given.
        /// </summary>
        public static bool AddExecutionGroup(string groupName, bool? type, string loggedUser, string domain)
        {
            using (AdministrationClient client = openConnection())
            {
                return client.AddRuntimeGroup(groupName, type, loggedUser, domain, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }
        /// <summary>
        /// Maps to EditRuntimeGroup, with the group id, name and nullable type flag passed
        /// unchanged.
        /// </summary>
        public static bool EditExecutionGroup(int grpID, string groupName, bool? type)
        {
            using (AdministrationClient client = openConnection())
            {
                return client.EditRuntimeGroup(grpID, groupName, type, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }
        /// <summary>
        /// Maps to DeleteRuntimeGroup. The result is the service's boolean.
        /// </summary>
        public static bool RemoveExecutionGroup(int grpID)
        {
            using (AdministrationClient client = openConnection())
            {
                return client.DeleteRuntimeGroup(grpID, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }
    }
}
