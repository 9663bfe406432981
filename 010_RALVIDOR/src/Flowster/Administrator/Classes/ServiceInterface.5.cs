/*
 * Wraps calls to the AdministrationService client for the admin UI: webservice features,
 * global-variable timestamps, folders and variables, and AD domains. Most methods open a client
 * through openConnection, forward their arguments together with the shared GlobalData tenantId and
 * tokenVal, and end the client before returning. The feature methods instead loop over the clients
 * from GetDiscoveredAdministrations4Webservices and return only the last client's result. The
 * folder methods turn the flat folder list from the service into trees by matching each folder's
 * ParentName to another folder's Name, and the per-user variants first gather the user's
 * AdminGroup containers from GetGroupsForUser and send their IDs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Collections;
using System.Windows.Controls;

using vars = RALVIDOR.Flowster.Administrator.Properties.Settings;
using System.Windows.Threading;
using RALVIDOR.Flowster.Administrator.Classes;
using System.ServiceModel;
using System.Xml.Serialization;
using System.Collections.ObjectModel;
using System.Security.Cryptography.X509Certificates;

namespace RALVIDOR.Flowster.Administrator.Classes
{
	internal partial class ServiceInterface
	{
        /// <summary>
        /// Asks the server whether the port is free, passing neither tenant nor token; the client
        /// is ended with Abort, which drops the channel without a graceful close, and only after
        /// the result has been read.
        /// </summary>
        public static bool IsPortAvailable(int port)
        {
            AdministrationService.AdministrationClient service = openConnection();
            bool result = service.IsPortAvailable(port);
            service.Abort();
            return result;
        }

        /// <summary>
        /// Returns the server's answer about the IIS metabase, using the same open, call and Abort
        /// sequence as IsPortAvailable.
        /// </summary>
        public static bool CheckIisMetabase()
        {
            AdministrationService.AdministrationClient service = openConnection();
            bool result = service.CheckIisMetabase();
            service.Abort();
            return result;
        }
        /// <summary>
        /// Calls CreateFeature on every discovered administration client in turn and aborts each
        /// one right after its call, so the feature is created on all of them. The value returned
        /// is the last client's instance; with three clients it is the third one's. With no clients
        /// it is a fresh, empty WebserviceInstance.
        /// </summary>
        public static AdministrationService.WebserviceInstance CreateFeature(AdministrationService.WebserviceInstance srv, string webserviceName, string webservicePort, string webservicePath)
        {
            AdministrationService.WebserviceInstance newWebServices = new AdministrationService.WebserviceInstance();
            foreach (AdministrationService.AdministrationClient service in GetDiscoveredAdministrations4Webservices())
            {
                AdministrationService.WebserviceInstance instance = service.CreateFeature(srv, webserviceName, webservicePort, webservicePath, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                service.Abort();
                newWebServices = instance;
            }
            return newWebServices;
        }

        /// <summary>
        /// Same loop as CreateFeature: deletes on every discovered client and returns the last
        /// client's instance, or a new empty WebserviceInstance when none was discovered.
        /// </summary>
        public static AdministrationService.WebserviceInstance DeleteFeature(string webserviceName, string webservicePath, AdministrationService.WebserviceInstance webservice)
        {
            AdministrationService.WebserviceInstance newWebServices = new AdministrationService.WebserviceInstance();
            foreach (AdministrationService.AdministrationClient service in GetDiscoveredAdministrations4Webservices())
            {
                AdministrationService.WebserviceInstance instance = service.DeleteFeature(webserviceName, webservicePath, webservice, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                service.Abort();
                newWebServices = instance;
            }
            return newWebServices;
        }

        /// <summary>
        /// Uses the single client from openConnection, not the discovered list, so the folder comes
        /// from that one server.
        /// </summary>
        public static string GetWebservicesFolder(AdministrationService.WebserviceInstance webservice)
        {
            AdministrationService.AdministrationClient service = openConnection();
            string result = service.GetWebservicesFolder(webservice, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            service.Abort();
            return result;
        }

        /// <summary>
        /// Generates the feature on every discovered client and keeps the last result string; with
        /// no clients the empty string initialised here is returned.
        /// </summary>
        public static string GenerateFeature(AdministrationService.WebserviceInstance webservice, int xmlOutput, string timeout, string webserviceName)
        {
            string retvalue = "";

            foreach (AdministrationService.AdministrationClient service in GetDiscoveredAdministrations4Webservices())
            {
                string result = service.GenerateFeature(webservice, xmlOutput, timeout, webserviceName, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                service.Abort();
                retvalue = result;
            }
            return retvalue;
        }

        /// <summary>
        /// Sends tenantId but no token. The ArrayList created above is replaced by a copy of
        /// whatever collection the service returns, and the using block disposes the client once
        /// the copy is made.
        /// </summary>
        public static ArrayList GenerateWebMethods(AdministrationService.WorkflowTimestamp workflow, int xmlOutput)
        {
            ArrayList methods = new ArrayList();
            using (AdministrationService.AdministrationClient service = openConnection())
            {
                var webMethods = service.GenerateWebMethods(workflow, xmlOutput, GlobalData.Instance.tenantId);

                methods = new ArrayList(webMethods);
            }

            return methods;
        }

        /// <summary>
        /// The result is read inside the using block, so it is already assigned when the client is
        /// disposed.
        /// </summary>
        public static string GenerateMethod(AdministrationService.WorkflowTimestamp workflow, int xmlOutput)
        {
            string method;
            using (AdministrationService.AdministrationClient service = openConnection())
            {
                method = service.GenerateMethod(workflow, xmlOutput, GlobalData.Instance.tenantId);
            }

            return method;
        }

        /// <summary>
        /// Unlike most members here this is an instance method. It returns the DirectoryInfo that
        /// the service sends back for the prepared template.
        /// </summary>
        public System.IO.DirectoryInfo PrepareTemplate(AdministrationService.WebserviceInstance webservice, string timeout)
        {
            System.IO.DirectoryInfo directory; 
            using (AdministrationService.AdministrationClient service = openConnection())
            {
                directory = service.PrepareTemplate(webservice, timeout, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }

            return directory;
        }

        /// <summary>
        /// The proxy expects a typed list, so the untyped ArrayList is converted element by element
        /// with Cast&lt;object&gt;().ToList().
        /// </summary>
        public void WriteWebMethodsToService(ArrayList methods, System.IO.FileInfo serviceFileInfo)
        {
            using (AdministrationService.AdministrationClient service = openConnection())
            {
                service.WriteWebMethodsToService(methods.Cast<object>().ToList(), serviceFileInfo);
            }
        }

        /// <summary>
        /// The return inside the using block hands back the service's string, and the client is
        /// disposed after the call completes.
        /// </summary>
        public string CompileWebService(System.IO.DirectoryInfo temporaryWebServiceDir)
        {
            using (AdministrationService.AdministrationClient service = openConnection())
            {
                return service.CompileWebService(temporaryWebServiceDir, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// Both directories go to the service with tenantId only; no token is sent.
        /// </summary>
        public void CopyDirectory(System.IO.DirectoryInfo source, System.IO.DirectoryInfo destination)
        {
            using (AdministrationService.AdministrationClient service = openConnection())
            {
                service.CopyDirectory(source, destination, GlobalData.Instance.tenantId);
            }
        }

        /// <summary>
        /// The boolean comes straight from the server's WriteWebConfig call for this instance and
        /// name.
        /// </summary>
        public bool WriteWebConfig(AdministrationService.WebserviceInstance instance, string webserviceName)
        {
            using (AdministrationService.AdministrationClient service = openConnection())
            {
                return service.WriteWebConfig(instance, webserviceName, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

		/// <summary>
		/// Liefert Liste der Ordner
		/// </summary>
		public static List<AdministrationService.CFolder> GetListOfFolders()
		{
			// Returns the flat folder list exactly as the service delivers it; no parent and child
			// linking is done here.
			using (var service = openConnection())
			{
				return service.getFolders(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
			
			}
			
		}

        /// <summary>
        /// Projects each returned timestamp into a label of its parent's parent DisplayName
        /// followed by the Timestamp in parentheses. For example, a DisplayName of "Import" and a
        /// Timestamp of 5 give "Import(5)".
        /// </summary>
        public static List<string> GetGVTimestampsByName(string name)
        {
            using (var service = openConnection())
            {
                return service.GetGVTimestampsByName(name, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal).Select(x => string.Format("{0}({1})", x.Parent.Parent.DisplayName, x.Timestamp)).ToList();
            }
        }

        /// <summary>
        /// Makes the same service query as GetGVTimestampsByName but keeps only ID_Timestamp. The
        /// two lists match index for index only if the service returns the same order on both
        /// calls.
        /// </summary>
        public static List<int> GetGVTimestampsIDsByName(string name)
        {
            using (var service = openConnection())
            {
                return service.GetGVTimestampsByName(name, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal).Select(x => x.ID_Timestamp).ToList();
            }
        }


        /// <summary>
        /// The new timestamp ID comes first and the old one second, in the same order the service
        /// method takes them.
        /// </summary>
        public static bool CloneGVDataSourceByTimestampId(int newTimestampId, int oldTimestampId)
        {
            using (var service = openConnection())
            {
                return service.CloneGVDataSourceByTimestampId(newTimestampId, oldTimestampId, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }


        }

        /// <summary>
        /// Returns nothing, so a caller cannot tell from this method whether the computation
        /// succeeded.
        /// </summary>
        public static void ComputeGVTimestamp(string gvName, int timestampId)
        {
            using (var service = openConnection())
            {
                service.ComputeGVTimestamp(gvName, timestampId, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// Forwards to the service method ReplaceGVInTimestamp, which has a different name from
        /// this wrapper.
        /// </summary>
        public static void ReplaceGVTimestamp(string gvName, string newGV)
        {
            using (var service = openConnection())
            {
                service.ReplaceGVInTimestamp(gvName, newGV, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// Returns the server's boolean for replacing gvName with newGVName in the last profile of
        /// the given timestamp.
        /// </summary>
        public static bool ReplaceGVLastProfileForWorkflow(int timestampId, string gvName, string newGVName)
        {
            using (var service = openConnection())
            {
                return service.ReplaceGVLastProfileForWorkflow(timestampId, gvName, newGVName, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// Same argument shape as ReplaceGVLastProfileForWorkflow, but the replacement is applied
        /// to the workflow source.
        /// </summary>
        public static bool ReplaceGVsInWFSource(int timestampId, string gvName, string newGVname)
        {
            using (var service = openConnection())
            {
                return service.ReplaceGVsInWFSource(timestampId, gvName, newGVname, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// The boolean comes straight from the service's HasGVComputed for this name and gvId.
        /// </summary>
        public static bool HasGVComputed(string name, int gvId)
        {
            using (var service = openConnection())
            {
                return service.HasGVComputed(name, gvId, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }




        /// <summary>
        /// Returns the service's variable list for the timestamp unchanged, with no client-side
        /// sorting or filtering.
        /// </summary>
        public static List<AdministrationService.CVariable> GetTimestampGlobalVariablesById(int timestampId)
		{
			using (var service = openConnection())
			{
				return service.GetTimestampGlobalVariablesById(timestampId, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
			}
		}


        /// <summary>
        /// Liefert Liste der Variablen für bestimmten Ordner
        /// </summary>
        /// <param name="folderName"></param>
        public static List<AdministrationService.CVariable> getVariablesForFolder(string folderName)
        {
            // The variables are sorted by Name on the client with OrderBy, which is stable, so
            // variables with equal names keep the service's relative order.
            using (var service = openConnection())
            {
                return service.getVariablesForFolder(folderName, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal).OrderBy(x =>x.Name).ToList();
            }
        }


        /// <summary>
        /// The three flags are passed through in order onNext, perGroup, onEmpty, so swapping
        /// arguments at a call site would silently change the behaviour.
        /// </summary>
        internal static void SetDependencyTriggerBehaviour(int timestampID, bool onNext, bool perGroup, bool onEmpty)
        {
            using (var service = openConnection())
            {
                service.SetDependencyTriggerBehaviour(timestampID, onNext, perGroup, onEmpty, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// Returns the service's boolean result for assigning the data-source global variables to
        /// this timestamp.
        /// </summary>
        public static bool AssignGVsFromDataSourceToTimestamp(int timestampID)
        {
            using (var service = openConnection())
            {
                return service.AssignGVsFromDataSourceToTimestamp(timestampID, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// Liefert Liste der Variablen für bestimmten Ordner und zuzuordenender Benutzergruppen
        /// </summary>
        /// <param name="folderName"></param>
        /// <param name="loggedInUser"></param>
        /// <param name="domain"></param>
		public static List<AdministrationService.CVariable> getVariablesForFolder(string folderName, string loggedInUser, string domain)
		{
            // The user's groups come from GetGroupsForUser rather than from the loggedInUser and
            // domain arguments.
            List<AdministrationService.GroupUserBase> groups = GetGroupsForUser();
            List<AdministrationService.GroupContainer> adminGroupsForUser = new List<AdministrationService.GroupContainer>();

			foreach(var child in groups)
			{
				// The exact type check GetType() == typeof(...) skips plain GroupUserBase entries
				// and would also skip any subclass of GroupContainer. Only containers whose
				// GroupType is AdminGroup are kept.
				if (child.GetType() == typeof(AdministrationService.GroupContainer))
				{
					if (((AdministrationService.GroupContainer)child).GroupType == RALVIDOR.Flowster.Administrator.AdministrationService.GroupTypeEnum.AdminGroup)
						adminGroupsForUser.Add((AdministrationService.GroupContainer)child);
				}
			}
			using (var service = openConnection())
			{
				// Filtering is done by the server from the admin group IDs; a user with no admin
				// groups sends an empty ID list.
				return service.getVariablesForFolderAndUser(folderName, adminGroupsForUser.Select(x => x.ID).ToList(), GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
			}
		}

		/// <summary>
		/// Liefert eine Ordnerstruktur als ObservableCollection zurück
		/// </summary>
		/// <param name="isAdmin"></param>
		/// <remarks>
		/// Ordnerstruktur enthält Variablen, da variablen erst im runtime nachgeladen und somit erst die ordnerstruktur angezeigt wird
		/// und danach die ordner rekursiv
		/// </remarks>
		public static ObservableCollection<AdministrationService.CFolder> GetFolderStructure(bool isAdmin)
		{
			// Only folders with an empty ParentName are added here; every other folder is
			// reachable only through its parent's SubFolders.
			var rootFolders = new ObservableCollection<AdministrationService.CFolder>();
			using(var service = openConnection())
			{
				// Liefert alle Ordner, falls der Benutzer ein Admin ist
				var folders = new List<AdministrationService.CFolder>();
				// Admins get every folder, while other users get GetFoldersForUser, which limits
				// the list by their admin group IDs.
				if (isAdmin)
				{
					folders = service.getFolders(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
				}
				else
				{
					folders = GetFoldersForUser();
				}

				// A folder whose parent is not in the list, for example because the user cannot
				// see the parent, is neither linked nor added as a root, so it drops out of the
				// tree.
				foreach (AdministrationService.CFolder folder in folders)
				{
					if(folder.ParentName != "")
					{
						// If several folders share a Name, FirstOrDefault attaches the child to
						// the first one in list order.
						var parent = folders.FirstOrDefault(x => x.Name == folder.ParentName);
						if (parent != null)
							parent.SubFolders.Add(folder);
					}
					else
					{
						rootFolders.Add(folder);
					}
				}
				// This second pass runs only after all SubFolders links are in place, so each
				// folder's Items receives its complete set of children.
				foreach (var folder in folders)
				{
					// The placeholder goes into Items before the subfolders, so even a folder with
					// no subfolders has one entry; the variables themselves are not fetched here.
					folder.Items.Add(new AdministrationService.CVariable() { Name = "Loading..." });
					foreach (AdministrationService.CFolder subfolder in folder.SubFolders)
					{
						folder.Items.Add(subfolder);
					}
				}
				return rootFolders;
			}
		}

        /// <summary>
        /// Liefert eine Ordnerstruktur als ObservableCollection zurück
        /// </summary>
        /// <param name="loggedInUser"></param>
        /// <param name="domain"></param>
        /// <remarks>
        /// Ordnerstruktur enthält Variablen, da variablen erst im runtime nachgeladen und somit erst die ordnerstruktur angezeigt wird
        /// und danach die ordner rekursiv
        /// </remarks>
		public static ObservableCollection<AdministrationService.CFolder> GetFolderStructure(string loggedInUser, string domain)
		{
            // Collects the user's AdminGroup containers the same way as the user-based
            // getVariablesForFolder overload, before any folders are loaded.
            List<AdministrationService.GroupUserBase> groups = GetGroupsForUser();
			List<AdministrationService.GroupContainer> adminGroupsForUser = new List<AdministrationService.GroupContainer>();

			foreach (var child in groups)
			{
				if (child.GetType() == typeof(AdministrationService.GroupContainer))
				{
					if (((AdministrationService.GroupContainer)child).GroupType == AdministrationService.GroupTypeEnum.AdminGroup)
						adminGroupsForUser.Add((AdministrationService.GroupContainer)child);
				}
			}


			var rootFolders = new ObservableCollection<AdministrationService.CFolder>();
			using (var service = openConnection())
			{
				// All folders are fetched whatever the user's groups are; only the variables
				// inside them are filtered below.
				var folders = service.getFolders(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
				foreach (AdministrationService.CFolder folder in folders)
				{
					// Variablen für Ordnerstruktur abweichend behandeln
					var variables = service.getVariablesForFolder(folder.Name, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal)
						// Filter Variablen nach Admin-Gruppen, die der User hat
						.Where(v => v.AssignedAdminGroups.Any(g => adminGroupsForUser.Any(a => a.ID.Equals(g))))
						.ToList();
					// A variable is kept if any of its AssignedAdminGroups equals one of the
					// user's admin group IDs. For example, groups [3, 7] against user IDs [7] keep
					// it, while an empty AssignedAdminGroups list drops it.
					folder.Variables = variables;
					//Wenn der folder einen Parent hat, folder im Parent einhängen
					if(folder.ParentName != "")
					{
						var parent = folders.FirstOrDefault(x => x.Name == folder.ParentName);
						if (parent != null)
							parent.SubFolders.Add(folder);
					}
					else
					{
						rootFolders.Add(folder);
					}
				}

                // Unlike the bool overload, there is no placeholder here: subfolders are added to
                // Items first, then the folder's variables.
                foreach (var folder in folders)
                {
                    foreach (AdministrationService.CFolder subfolder in folder.SubFolders)
                    {
                        folder.Items.Add(subfolder);
                    }
                    foreach (AdministrationService.CVariable variable in folder.Variables)
                    {
                        folder.Items.Add(variable);
                    }
                }
            
                return rootFolders;
			}
		}

        /// <summary>
        /// Returns the service's answer on whether a global variable with this name already exists
        /// for the tenant.
        /// </summary>
        public static bool CheckGVNameExists(string name)
        {
            using (var service = openConnection())
            {
                return service.CheckGVNameExists(name, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
            }
        }

        /// <summary>
        /// With folderId set, only that folder and its descendants are returned, and an unknown ID
        /// gives an empty collection. Without it, every folder in the list, not only those without
        /// a parent, is passed to LoadChildrenForFolder and added at the top level.
        /// </summary>
        public static ObservableCollection<AdministrationService.CFolder> GetFolderWithoutPasswords(int? folderId = null)
        {
            var rootFolders = new ObservableCollection<AdministrationService.CFolder>();
            using (var service = openConnection())
            {
                 var folders = service.getFolders(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);

                //When particular folder
                if(folderId.HasValue)
                {
                    // Matches on ID, while LoadChildrenForFolder then finds children by comparing
                    // ParentName with Name.
                    var folder = folders.FirstOrDefault(x => x.ID == folderId.Value);
                    if (folder != null)
                    {
                        var newParentFolder = LoadChildrenForFolder(folder, folders, service);
                        rootFolders.Add(newParentFolder);
                    }
                }
                //Not specific folder => all of them
                else
                {
                    foreach (AdministrationService.CFolder folder in folders)
                    {
                        var newParentFolder = LoadChildrenForFolder(folder, folders, service);
                        rootFolders.Add(newParentFolder);
                    } 
                }
                return rootFolders;
            }
        }

        /// <summary>
        /// Loads all variables and subfolders for every folder...
        /// </summary>
        /// <param name="folder">Desired parent folder</param>
        /// <param name="folders">List of available folders</param>
        /// <param name="service">Service</param>
        /// <returns>New parent folder</returns>
        private static AdministrationService.CFolder LoadChildrenForFolder(AdministrationService.CFolder folder, List<AdministrationService.CFolder> folders, AdministrationService.AdministrationClient service)
        {
            // Load variables for given parent folder
            var variables = service.getVariablesForFolder(folder.Name, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal)
            .Where(v => v.Type != "password")
            .ToList();

            // Remove passwords...
            foreach (var variable in variables)
            {
                // Variables of type "password" were already filtered out above. This step also
                // strips "password" attributes from the variables that remain, changing the
                // objects the service returned. Both comparisons are exact and case-sensitive.
                variable.Attributes.RemoveAll(x => x.Type == "password");
            }

            // Add variables to desired parent
            folder.Variables = variables;

            // Find all subfolders
            var subFolders = folders.Where(x => x.ParentName == folder.Name);
            // Recursion follows ParentName to Name links one level per call and ends only if those
            // links contain no cycle.
            if (subFolders.Any())
            {
                // Each child is loaded with its own filtered variables and subfolders before being
                // appended to this folder's SubFolders.
                foreach(var subFolder in subFolders)
                {
                    // Add any found subfolder + load recursively any possible other folders with their respective variables
                    folder.SubFolders.Add(LoadChildrenForFolder(subFolder, folders, service));
                }
            }
            // The same folder instance that was passed in is returned, now filled with Variables
            // and SubFolders.
            return folder;
        }

        /// <summary>
        /// Fügt neuen Ordner hinzu
        /// </summary>
        /// <param name="folder"></param>
        public static bool AddFolder(AdministrationService.CFolder folder)
		{
			using (var service = openConnection())
			{
				// Success means the service returned a number greater than zero; zero or a
				// negative value becomes false.
				return service.AddFolder(folder, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal) > 0;
			}
		}

		/// <summary>
		/// Editiert Ordner
		/// </summary>
		/// <param name="folder"></param>
		public static bool EditFolder(AdministrationService.CFolder folder)
		{
			using (var service = openConnection())
			{
				// Returns the service's boolean for saving the changed folder.
				return service.EditFolder(folder, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
			}
		}

		/// <summary>
		/// Fügt neue Variable hinzu
		/// </summary>
		/// <param name="variable"></param>
		public static int AddVariable(AdministrationService.CVariable variable, List<int> defaultGroup)
		{
			using (var service = openConnection())
			{
				// The defaultGroup IDs go to the server along with the variable, and its integer
				// result is returned unchanged.
				return service.AddVariable(variable, defaultGroup, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
			}
		}

		/// <summary>
		/// Editiert Variable
		/// </summary>
		/// <param name="variable"></param>
		public static bool EditVariable(AdministrationService.CVariable variable)
		{
			using (var service = openConnection())
			{
				// Returns the service's boolean for saving the changed variable.
				return service.EditVariable(variable, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
			}
		}

		/// <summary>
		/// Clone an edited variable
		/// </summary>
		/// <param name="variable"></param>
		public static AdministrationService.CVariable EditClonedVariable(AdministrationService.CVariable variable)
		{
			using (var service = openConnection())
			{
				// Returns the variable object the service sends back, not the one passed in.
				return service.EditClonedVariable(variable, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
			}
		}

		/// <summary>
		/// Löscht Variable
		/// </summary>
		/// <param name="variable"></param>
		public static bool DeleteVariable(AdministrationService.CVariable variable)
		{
			using (var service = openConnection())
			{
				// Returns the service's boolean for deleting the variable.
				return service.DeleteVariable(variable, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
			}
		}

		/// <summary>
		/// Löscht Ordner
		/// </summary>
		/// <param name="folder"></param>
		public static bool DeleteFolder(AdministrationService.CFolder folder)
		{
			using (var service = openConnection())
			{
				// Returns the service's boolean for deleting the folder.
				return service.DeleteFolder(folder, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
			}
		}

		/// <summary>
		/// Returns every variable for the tenant, with no filtering by admin group.
		/// </summary>
		public static List<AdministrationService.CVariable> GetVariables()
		{
			using (var service = openConnection())
			{
				return service.getAllVariables(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
			}
		}

		public static List<AdministrationService.CVariable> GetVariables(string loggedInUser)
		{
            // Builds the same list of AdminGroup IDs as GetFoldersForUser; the filtering by those
            // IDs happens on the server.
            List<AdministrationService.GroupUserBase> groups = GetGroupsForUser();
			List<AdministrationService.GroupContainer> adminGroupsForUser = new List<AdministrationService.GroupContainer>();

			foreach (var child in groups)
			{
				if (child.GetType() == typeof(AdministrationService.GroupContainer))
				{
					if (((AdministrationService.GroupContainer)child).GroupType == AdministrationService.GroupTypeEnum.AdminGroup)
						adminGroupsForUser.Add((AdministrationService.GroupContainer)child);
				}
			}


			using (var service = openConnection())
			{
				return service.getAllVariablesForUser(adminGroupsForUser.Select(x => x.ID).ToList(), GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
			}
		}

		public static List<AdministrationService.CFolder> GetFoldersForUser()
		{
            // Used by GetFolderStructure for non-admin users: only AdminGroup containers count,
            // and their IDs let the server decide which folders are returned.
            List<AdministrationService.GroupUserBase> groups = GetGroupsForUser();
			List<AdministrationService.GroupContainer> adminGroupsForUser = new List<AdministrationService.GroupContainer>();

			foreach (var child in groups)
			{
				if (child.GetType() == typeof(AdministrationService.GroupContainer))
				{
					if (((AdministrationService.GroupContainer)child).GroupType == AdministrationService.GroupTypeEnum.AdminGroup)
						adminGroupsForUser.Add((AdministrationService.GroupContainer)child);
				}
			}


			using (var service = openConnection())
			{
				return service.getAllFoldersForUser(adminGroupsForUser.Select(x => x.ID).ToList(), GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
			}
		}

		/// <summary>
		/// skipDomainController defaults to false and is passed as the last argument, after tenant
		/// and token.
		/// </summary>
		public static List<AdministrationService.ADDomain> GetADDomains(bool skipDomainController = false)
		{
			using (var service = openConnection())
			{
				return service.GetADDomains(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal, skipDomainController);
			}
		}

		/// <summary>
		/// Forwards to the service method CheckUserDomainUsed, which has a slightly different name
		/// from this wrapper.
		/// </summary>
		public static bool CheckUserDomainIsUsed(string domain)
		{
			using (var service = openConnection())
			{
				return service.CheckUserDomainUsed(domain, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
			}
		}

		/// <summary>
		/// Adds the domain for the tenant in GlobalData.
		/// </summary>
		public static bool AddDomain(AdministrationService.ADDomain domain)
		{
			using (var service = openConnection())
			{
				return service.AddDomain(domain, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
			}
		}

		/// <summary>
		/// Uses the tenantId given by the caller instead of the one in GlobalData, while the token
		/// still comes from GlobalData.
		/// </summary>
		public static bool AddDomain(AdministrationService.ADDomain domain, int tenantId)
		{
			using (var service = openConnection())
			{
				return service.AddDomain(domain, tenantId, GlobalData.Instance.tokenVal);
			}
		}
		
	}

}
