/*
 * Wraps calls to the administration service for the desktop admin client and builds workflow
 * category trees from the results. Most methods open a new AdministrationClient through
 * openConnection and send the tenant id and token held in GlobalData.Instance. They then dispose
 * or close the client, and on failure they usually log and return an empty list, false, an empty
 * string or another default. GetWorkflows merges flat timestamp data into the category tree by
 * walking it recursively with AddSubDisps, AddSubVers and AddSubTimestamp, in that order.
 * GetListOfCats filters categories by the current user's permissions unless the user is a super
 * admin.
 */
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Xml;
using System.Xml.Linq;

namespace RALVIDOR.Flowster.Administrator.Classes
{
	internal partial class ServiceInterface
	{
		/// <summary>
		/// Toggles IsScheduleDisabled for a Workflow
		/// </summary>
		public static void ToggleScheduleDisabled(bool isOn, int timestamp)
		{
			// Failures are only logged, so a caller cannot tell whether the schedule flag changed.
			try
			{
				using (AdministrationClient client = ServiceInterface.openConnection())
				{
					client.ToggleIsScheduleDisabled(isOn, timestamp, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
				}
			}
			catch (Exception exc)
			{
				Logging.LogException(exc, "ServiceInterface.ToggleScheduleDisabled()");
			}
		}

		/// <summary>
		/// Gets the workflow timestamps.
		/// </summary>
		public static List<WorkflowTimestamp> GetWorkflowTimestamps(bool loadSource)
		{
			try
			{
				using (AdministrationClient client = ServiceInterface.openConnection())
				{
					// This contract takes the tenant and token before loadSource. Argument order
					// differs between contract methods and must match each one.
					return client.GetWorkflowsTimestamps(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal, loadSource);
				}
			}
			catch (Exception exc)
			{
				Logging.LogException(exc, "ServiceInterface.GetWorkflows()");
			}
			// Reached only after a logged failure. Callers get an empty list, not null, so a
			// failed call looks the same as having no workflows.
			return new List<WorkflowTimestamp>();
		}

		/// <summary>
		/// Uses the same open, call and dispose pattern as GetWorkflowTimestamps, with an empty
		/// list as the failure result.
		/// </summary>
		public static List<WorkflowTimestamp> GetActiveWorkflowsTimestamps(bool loadSource)
		{
			try
			{
				using (AdministrationClient client = ServiceInterface.openConnection())
				{
					return client.GetActiveWorkflowsTimestamps(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal, loadSource);
				}
			}
			catch (Exception exc)
			{
				Logging.LogException(exc, "ServiceInterface.GetActiveWorkflowsTimestamps()");
			}
			return new List<WorkflowTimestamp>();
		}

		public static List<WorkflowTimestamp> GetNotCleanedWfTimestamps(bool loadSource)
		{
			try
			{
				using (AdministrationClient client = ServiceInterface.openConnection())
				{
					return client.GetNotCleanedWfTimestamps(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal, loadSource);
				}
			}
			catch (Exception exc)
			{
				Logging.LogException(exc, "ServiceInterface.GetNotCleanedWfTimestamps()");
			}
			return new List<WorkflowTimestamp>();
		}

		public static List<WorkflowTimestamp> GetWorkflowsTimestampsFiltered(string categoryName, string displayName, bool loadSource)
		{
			try
			{
				using (AdministrationClient client = ServiceInterface.openConnection())
				{
					// Here loadSource comes before the tenant id and token, unlike the unfiltered
					// timestamp calls.
					return client.GetWorkflowsTimestampsFiltered(categoryName, displayName, loadSource, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
				}
			}
			catch (Exception exc)
			{
				Logging.LogException(exc, "ServiceInterface.GetWorkflowsTimestampsFiltered()");
			}
			return new List<WorkflowTimestamp>();
		}

		/// <summary>
		/// Returns an empty list on failure, which looks the same as a category with no display
		/// names.
		/// </summary>
		public static List<WorkflowDisplayName> GetDisplayNamesForCategName(string categoryName)
		{
			try
			{
				using (AdministrationClient client = ServiceInterface.openConnection())
				{
					return client.GetDisplayNamesForCategName(categoryName, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
				}
			}
			catch (Exception exc)
			{
				Logging.LogException(exc, "ServiceInterface.GetDisplayNamesForCategName()");
			}
			return new List<WorkflowDisplayName>();
		}

		public static List<WorkflowVersion> GetVersionsForDisp(string categoryName, string displayName)
		{
			try
			{
				using (AdministrationClient client = ServiceInterface.openConnection())
				{
					return client.GetVersionsForDisp(categoryName, displayName, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
				}
			}
			catch (Exception exc)
			{
				Logging.LogException(exc, "ServiceInterface.GetVersionsForDisp()");
			}
			return new List<WorkflowVersion>();
		}

		/// <summary>
		/// Checks the workflow filename clone existance.
		/// </summary>
		/// <param name="fileName">Name of the file.</param>
		public static bool CheckWorkflowFilenameCloneExistance(string fileName)
		{
			try
			{
				using (AdministrationClient client = ServiceInterface.openConnection())
				{
					// This contract takes the token before the tenant id, the reverse of most
					// calls in this class. On failure it returns false, so a failed check reads as
					// no clone existing.
					return client.CheckWorkflowFilenameCloneExistance(fileName, GlobalData.Instance.tokenVal, GlobalData.Instance.tenantId);
				}
			}
			catch (Exception exc)
			{
				Logging.LogException(exc, "ServiceInterface.CheckWorkflowFilenameCloneExistance()");
			}
			return false;
		}

		/// <summary>
		/// Gets the workflow snippets.
		/// </summary>
		public static List<WfSnippet> GetWorkflowSnippets()
		{
			try
			{
				using (AdministrationClient client = ServiceInterface.openConnection())
				{
					return client.GetWorkflowSnippets(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
				}
			}
			catch (Exception exc)
			{
				Logging.LogException(exc, "ServiceInterface.GetWorkflowSnippets()");
			}
			return new List<WfSnippet>();
		}

		/// <summary>
		/// wfId selects the workflow whose snippets are fetched. Failures give an empty list.
		/// </summary>
		public static List<WfSnippet> GetSnippetsForWorkflow(int wfId)
		{
			try
			{
				using (AdministrationClient client = ServiceInterface.openConnection())
				{
					return client.GetSnippetsForWorkflow(wfId, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
				}
			}
			catch (Exception exc)
			{
				Logging.LogException(exc, "ServiceInterface.GetSnippetsForWorkflow()");
			}
			return new List<WfSnippet>();
		}

		/// <summary>
		/// The reverse lookup of GetSnippetsForWorkflow: a snippet id goes in and a list of
		/// timestamps comes out, empty on failure.
		/// </summary>
		public static List<WorkflowTimestamp> GetWorkflowsForSnippet(int snippetId)
		{
			try
			{
				using (AdministrationClient client = ServiceInterface.openConnection())
				{
					return client.GetWorkflowsForSnippet(snippetId, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
				}
			}
			catch (Exception exc)
			{
				Logging.LogException(exc, "ServiceInterface.GetWorkflowsForSnippet()");
			}
			return new List<WorkflowTimestamp>();
		}

		/// <summary>
		/// The approval variant of GetWorkflowTimestamps, with the same argument order and
		/// empty-list fallback.
		/// </summary>
		public static List<WorkflowTimestamp> GetWorkflowTimestampsApproval(bool loadSource)
		{
			try
			{
				using (AdministrationClient client = ServiceInterface.openConnection())
				{
					return client.GetWorkflowsTimestampsApproval(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal, loadSource);
				}
			}
			catch (Exception exc)
			{
				Logging.LogException(exc, "ServiceInterface.GetWorkflowTimestampsApproval()");
			}
			return new List<WorkflowTimestamp>();
		}

		/// <summary>
		/// Returns the service's result, or false when the call throws.
		/// </summary>
		public static bool CopyParameters(List<WorkflowParameter_DTO> parameters)
		{
			try
			{
				using (AdministrationClient client = ServiceInterface.openConnection())
				{
					return client.CopyParameters(parameters, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
				}
			}
			catch (Exception exc)
			{
				Logging.LogException(exc, "ServiceInterface.CopyParameters()");
				return false;
			}
		}

		/// <summary>
		/// guiWidth defaults to an empty string and is passed on unchanged. The result is false
		/// when the call throws.
		/// </summary>
		public static bool SaveParametersCustomGUI(int timestampId, int parameterGroupId, string data, string guiWidth = "")
		{
			try
			{
				using (AdministrationClient client = ServiceInterface.openConnection())
				{
					return client.SaveParametersCustomGUI(timestampId, parameterGroupId, data, guiWidth, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
				}
			}
			catch (Exception exc)
			{
				Logging.LogException(exc, "ServiceInterface.SaveParametersCustomGUI()");
				return false;
			}
		}

        /// <summary>
        /// Returns the integer ids the service reports for gvName, or an empty list after a logged
        /// failure.
        /// </summary>
        public static List<int> GetGVsWFAssigned(string gvName)
        {
            try
            {
                using (AdministrationClient client = ServiceInterface.openConnection())
                {
                    return client.GetGVsWFAssigned(gvName, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                }
            }
            catch (Exception exc)
            {
                Logging.LogException(exc, "ServiceInterface.CustomGUIWidth()");
            }
            return new List<int>();
        }

        /// <summary>
        /// Returns the stored width from the service, or 80 when the call throws.
        /// </summary>
        public static int CustomGUIWidth(int timestampId)
		{
			try
			{
				using (AdministrationClient client = ServiceInterface.openConnection())
				{
					return client.GetParametersCustomGUIWidth(timestampId, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
				}
			}
			catch (Exception exc)
			{
				Logging.LogException(exc, "ServiceInterface.CustomGUIWidth()");
				return 80;
			}
		}

		/// <summary>
		/// Rebuilds parameter defitions and adds new ones and/or removes missing parameters
		/// </summary>
		/// <param name="wf_timestamp">The wf_timestamp.</param>
		public static string RebuildCustomGUIAfterCheckIn(WorkflowTimestamp wf_timestamp)
		{
			// Returns the service's string, or an empty string after a logged failure.
			try
			{
				using (AdministrationClient client = ServiceInterface.openConnection())
				{
					return client.RebuildCustomGUIAfterCheckIn(wf_timestamp, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
				}
			}
			catch (Exception exc)
			{
				Logging.LogException(exc, "ServiceInterface.RebuildCustomGUIAfterCheckIn()");
				return "";
			}
		}

		/// <summary>
		/// Gets the custom GUI.
		/// </summary>
		/// <param name="timestampId">The timestamp id.</param>
		public static string GetCustomGUI(int timestampId)
		{
			try
			{
				using (AdministrationClient client = ServiceInterface.openConnection())
				{
					// The second argument is fixed at -1 for every call made through this wrapper.
					return client.GetCustomGUI(timestampId, -1, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
				}
			}
			catch (Exception exc)
			{
				Logging.LogException(exc, "ServiceInterface.GetCustomGUI()");
				return "";
			}
		}

		public static List<WorkflowTimestamp> GetTimestampsForCateg(int categoryId)
		{
			// This method has no try block, so connection and service exceptions reach the caller.
			using (AdministrationClient client = ServiceInterface.openConnection())
			{
				var id = ServiceInterface.GetGroupChildIdForUser(GlobalData.Instance.loggedinDomain + "\\" + GlobalData.Instance.loggedinUser);
				return client.GetAllTimestampsForCategCore(categoryId, id, GlobalData.Instance.loggedinUser, GlobalData.Instance.loggedinDomain, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal, true);
			}
		}

		/// <summary>
		/// With all set to true, the server's category tree is returned unchanged. With false,
		/// categories whose OrderIndex is zero or negative are dropped at every level.
		/// </summary>
		public static List<WorkflowCategory> GetWorkflowsCategory(bool all)
		{
			try
			{
				using (AdministrationClient client = ServiceInterface.openConnection())
				{
					List<WorkflowCategory> tempCats = client.GetWorkflows(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
					if (!all)
					{
						// Subcategories are pruned for every top-level category first, including
						// ones the Where below then drops.
						foreach (var cat in tempCats)
						{
							if (cat.WorkflowSubCategories.Count > 0)
							{
								cat.WorkflowSubCategories = RemoveCatsNegativeIndex(cat.WorkflowSubCategories);
							}
						}
						// Example: top-level OrderIndex values 3, 0 and -1 leave only the category
						// with 3.
						return tempCats.Where(categ => categ.OrderIndex > 0).ToList();
					}
					return tempCats;
				}
			}
			catch (Exception exc)
			{
				Logging.LogException(exc, "ServiceInterface.GetWorkflows()");
			}
			return new List<WorkflowCategory>();
		}

		public static List<WorkflowCategory> RemoveCatsNegativeIndex(List<WorkflowCategory> subcats)
		{
			// Filters this level and then recurses into each category that is kept, so a removed
			// category takes its whole subtree with it.
			subcats = subcats.Where(categ => categ.OrderIndex > 0).ToList();
			foreach (var cat in subcats)
			{
				if (cat.WorkflowSubCategories.Count > 0)
				{
					cat.WorkflowSubCategories = RemoveCatsNegativeIndex(cat.WorkflowSubCategories);
				}
			}
			return subcats;
		}

		public static List<WorkflowCategory> GetCategoriesForUser(int userId, string username, string domain, bool isAdmin)
		{
			try
			{
				using (AdministrationClient client = ServiceInterface.openConnection())
				{
					return client.GetCategoriesForUser(userId, username, domain, isAdmin, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
				}
			}
			catch (Exception)
			{
				// This wrapper returns an empty list without logging the exception.
				return new List<WorkflowCategory>();
			}
		}

		public static void LoadNecessaryAssemblies()
		{
			// The library folder is the "Activity Library" directory next to the executing
			// assembly, found by turning the assembly's CodeBase URI into a local path.
			RepositoryActivityLibrary rap = new RepositoryActivityLibrary(System.IO.Path.Combine(new System.IO.DirectoryInfo(System.IO.Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).LocalPath)).FullName, "Activity Library"), true);

			// The first Parallel.ForEach finishes before the second starts, so all references are
			// loaded before any model assembly.
			Parallel.ForEach(rap.LoadedReferences, refe => { System.Reflection.Assembly.LoadFile(refe); });
			Parallel.ForEach(rap.LoadedAssembliesModel, assembli =>
			  {
				  if (System.IO.File.Exists(assembli.Path))
				  {
					  // Model entries whose file is missing are skipped, and their assemblyType is
					  // not set here. If LoadFile throws, the code uses the assembly already
					  // loaded in the AppDomain whose full name matches, ignoring case. First
					  // throws if there is no match, and inside Parallel.ForEach that surfaces as
					  // an AggregateException.
					  try { assembli.assemblyType = System.Reflection.Assembly.LoadFile(assembli.Path); }
					  catch (Exception) { assembli.assemblyType = AppDomain.CurrentDomain.GetAssemblies().Where(ase => ase.FullName.Equals(assembli.FullAssemblyName, StringComparison.InvariantCultureIgnoreCase)).First(); }
				  }

			  });
			// A full garbage collection runs once all loading is done.
			GC.Collect();
		}

		/// <summary>
		/// Gets the and encrypt cleaned source.
		/// </summary>
		/// <param name="originalSource">The original source.</param>
		public static System.Xml.Linq.XElement GetAndEncryptCleanedSource(string originalSource)
		{
			// The client is disposed when the using block ends, after the XML has been parsed.
			using (var client = new Isolated<Work>())
			{
				// The source is sent wrapped in an OriginalSource and comes back as the SentValue
				// of the result.
				var sourceString = client.Value.DoSomething(new OriginalSource { Value = originalSource }).SentValue;

				// PreserveWhitespace keeps whitespace-only text nodes, and the XmlNodeReader
				// carries them into the returned XElement. Malformed XML makes LoadXml throw to
				// the caller, since nothing here catches it.
				XmlDocument doc = new XmlDocument { PreserveWhitespace = true };
				doc.LoadXml(sourceString);

				return System.Xml.Linq.XElement.Load(new XmlNodeReader(doc));
			}
		}

		/// <summary>
		/// Unlike GetWorkflowsCategory, this returns a flat list built by GetListOfCats rather than
		/// the tree.
		/// </summary>
		public static List<WorkflowCategory> GetCategoriesList(bool all, bool withoutSnippets = false)
		{
			try
			{
				using (AdministrationClient client = ServiceInterface.openConnection())
				{
					List<WorkflowCategory> tempCats = client.GetWorkflows(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
					//remove snippets folder from the list.
					if (withoutSnippets)
					{
						// Only the first top-level category flagged IsSnippetCategory is removed.
						// Nested snippet categories stay.
						var snippetsCat = tempCats.FirstOrDefault(x => x.IsSnippetCategory);
						if (snippetsCat != null)
						{
							tempCats.Remove(snippetsCat);
						}
					}
					if (!all)
					{						
						// This OrderIndex filter applies to top-level categories only.
						// GetListOfCats does its own checks at each level.
						return GetListOfCats(tempCats.Where(categ => categ.OrderIndex > 0).ToList(), all);
					}
					return GetListOfCats(tempCats, all);
				}
			}
			catch (Exception exc)
			{
				Logging.LogException(exc, "ServiceInterface.GetCategoriesList()");
			}
			return new List<WorkflowCategory>();
		}

		public static List<WorkflowCategory> GetListOfCats(List<WorkflowCategory> catStructure, bool all)
		{
			List<WorkflowCategory> cats = new List<WorkflowCategory>();
			// Super admins skip the permission filtering entirely.
			bool isSuperAdmin = UserIsSuperAdmin();
			List<int> categoriesToShow = new List<int>();
			List<Permission> permisGroups = new List<Permission>();
			if (!isSuperAdmin)
			{
				var username = GlobalData.Instance.loggedinUser;
				var domain = GlobalData.Instance.loggedinDomain;
				// A permission counts when ParsePermissionRecursive finds the user within its
				// group. The category ids mapped to the counted permissions form the list of
				// categories allowed.
				foreach (Permission per in GetPermisssionsAccess())
				{
					if (ParsePermissionRecursive(username, domain, per.ID_Group))
					{
						permisGroups.Add(per);
					}
				}
				foreach (Permission per in permisGroups)
				{
					categoriesToShow.AddRange(GetPermissionCatMapping(per.ID));
				}
				// This filter runs again on each recursive call, so a subcategory appears only if
				// its own id is mapped, not just its parent's. Permissions are also fetched again
				// at every level.
				catStructure = catStructure.Where(x => categoriesToShow.Distinct().Contains(x.ID_Category)).ToList();
			}
			foreach (WorkflowCategory cat in catStructure)
			{
				// With all set to false, a category is added only if its OrderIndex is positive,
				// and its subcategories are appended right after it, in depth-first order.
				// Example: A(1) with child B(2), followed by A's sibling C(1), yields A, B, C.
				if (!all && cat.OrderIndex > 0)
					cats.Add(cat);
				if (cat.WorkflowSubCategories.Count > 0)
					cats.AddRange(GetListOfCats(cat.WorkflowSubCategories, all));
			}
			return cats;
		}

		/// <summary>
		/// Builds the full tree. Categories come from GetWorkflowsCategory(false), and each
		/// timestamp's version (Parent) and display name (Parent.Parent) are collected once by id
		/// before being attached under the matching category.
		/// </summary>
		public static List<WorkflowCategory> GetWorkflows()
		{
			List<WorkflowVersion> versions = new List<WorkflowVersion>(); // list of all available versions from server (all categories and subcategories)
			List<WorkflowDisplayName> displays = new List<WorkflowDisplayName>();// list of all available displays from server (all categories and subcategories)
			List<WorkflowCategory> catStructure = new List<WorkflowCategory>();// List of returned categories. Each may contain list of subcategories and displaynames, each displayname may contain list of versions and etc.
			List<WorkflowTimestamp> timestamps = GetWorkflowTimestamps(false); // all timestamps (unrelated to categories)
			catStructure.AddRange(GetWorkflowsCategory(false));

			// Example: three timestamps spread over two versions of one display name give one
			// entry in displays and two in versions.
			foreach (WorkflowTimestamp ts in timestamps)
			{
				WorkflowDisplayName disp = ts.Parent.Parent;
				if (displays.Where(ds => ds.ID_WorkflowDisplayName.Equals(disp.ID_WorkflowDisplayName)).FirstOrDefault() == null)
					displays.Add(disp);
				WorkflowVersion vers = ts.Parent;
				if (versions.Where(vs => vs.ID_WorkflowVersion.Equals(vers.ID_WorkflowVersion)).FirstOrDefault() == null)
					versions.Add(vers);
			}
			// The order matters: versions attach to display names already placed by AddSubDisps,
			// and timestamps attach to versions already placed by AddSubVers.
			foreach (WorkflowCategory categs in catStructure)
			{
				AddSubDisps(categs, displays);
				AddSubVers(categs, versions);
				AddSubTimestamp(categs, timestamps);
			}
			return catStructure;
		}

		/// <summary>
		/// Display names are matched by the ID_Category of their Parent, not by reference. AddRange
		/// appends, so calling this twice on the same tree duplicates entries.
		/// </summary>
		internal static void AddSubDisps(WorkflowCategory cat, List<WorkflowDisplayName> displays)
		{
			cat.WorkflowsDisplayName.AddRange(displays.Where(ds => ds.Parent.ID_Category.Equals(cat.ID_Category)));
			if (cat.WorkflowSubCategories.Count > 0)
				foreach (WorkflowCategory catego in cat.WorkflowSubCategories)
				{
					AddSubDisps(catego, displays);
				}
		}

		/// <summary>
		/// Versions are matched to display names by id, so a version whose Parent is a different
		/// object from another timestamp still lands under the display name object that was kept.
		/// </summary>
		internal static void AddSubVers(WorkflowCategory categori, List<WorkflowVersion> versions)
		{
			foreach (WorkflowDisplayName disp in categori.WorkflowsDisplayName)
			{
				disp.WorkflowVersions.AddRange(versions.Where(vs => vs.Parent.ID_WorkflowDisplayName.Equals(disp.ID_WorkflowDisplayName)));
			}
			if (categori.WorkflowSubCategories.Count > 0)
				foreach (WorkflowCategory categ in categori.WorkflowSubCategories)
				{
					AddSubVers(categ, versions);
				}
		}

		/// <summary>
		/// The same recursive walk, attaching each timestamp whose version id matches a version
		/// already in the tree.
		/// </summary>
		internal static void AddSubTimestamp(WorkflowCategory categori, List<WorkflowTimestamp> timestamps)
		{
			foreach (WorkflowDisplayName disp in categori.WorkflowsDisplayName)
			{
				foreach (WorkflowVersion vers in disp.WorkflowVersions)
				{
					vers.WorkflowTimestamps.AddRange(timestamps.Where(ts => ts.Parent.ID_WorkflowVersion.Equals(vers.ID_WorkflowVersion)));
				}
			}
			if (categori.WorkflowSubCategories.Count > 0)
				foreach (WorkflowCategory categ in categori.WorkflowSubCategories)
				{
					AddSubTimestamp(categ, timestamps);
				}
		}

		/// <summary>
		/// Creates the workflow timestamp.
		/// </summary>
		/// <param name="newWorkflow">The new workflow.</param>
		public static int CreateWorkflowTimestamp(WorkflowTimestamp newWorkflow, bool isClonedWf)
		{
			using (AdministrationClient client = ServiceInterface.openConnection())
			{
				try
				{
					int tsId = client.CreateNewWorkflow(newWorkflow, GlobalData.Instance.loggedinDomain + "\\" + GlobalData.Instance.loggedinUser, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal, isClonedWf);
					AddWFHistoryLog(newWorkflow.Parent.Parent.ID_WorkflowDisplayName, tsId, GlobalData.Instance.loggedinDomain + "\\" + GlobalData.Instance.loggedinUser, "Created a new Workflow timestamp for '" + newWorkflow.Parent.Parent.DisplayName + "'.");
					return tsId;
				}
				catch (Exception exc)
				{
					Logging.LogException(exc, "ServiceInterface.CreateWorkflowTimestamp()");
				}

				// -1 is the failure value when either service call throws.
				return -1;
			}
		}

		internal static KeyValuePair<bool, string> LoadProfileForWorkflow(int timestampId)
		{
			// The client is managed by hand here: Close after a successful call, Abort in the
			// catch.
			var client = ServiceInterface.openConnection();
			try
			{
				string profilesWorkflow = client.LoadProfileForWorkflow(timestampId, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
				// If Close throws, the catch still aborts the client and the method reports
				// failure with false and an empty string.
				client.Close();
				return new KeyValuePair<bool, string>(true, profilesWorkflow); ;
			}
			catch (Exception exc)
			{
				Logging.LogException(exc, "ServiceInterface.LoadProfileForWorkflow()");
				client.Abort();
				return new KeyValuePair<bool, string>(false, "");
			}
		}

		/// <summary>
		/// Uses the same manual Close and Abort handling as LoadProfileForWorkflow. It returns null
		/// rather than an empty list on failure and sends only the token, not the tenant id.
		/// </summary>
		internal static List<WorkflowParameter_DTO> DeserializeProfile(string serializedXML)
		{
			var client = ServiceInterface.openConnection();
			try
			{
				List<WorkflowParameter_DTO> dto = client.DeserializeProfiles(serializedXML, GlobalData.Instance.tokenVal);
				client.Close();
				return dto;
			}
			catch (Exception exc)
			{
				Logging.LogException(exc, "ServiceInterface.LoadProfileForWorkflow()");
				client.Abort();
				return null;
			}
		}

		/// <summary>
		/// Passes the raw data and column names to the service and returns its dictionary, or null
		/// after a logged failure.
		/// </summary>
		internal static System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> CSVReader(string data, System.Collections.Generic.List<string> columns)
		{
			try
			{
				using (AdministrationClient client = openConnection())
				{
					return client.GetCSVReader(data, columns);
				}
			}
			catch (Exception exc)
			{
				Logging.LogException(exc, "ServiceInterface.SSHConnect(string machine, string user, string password)");
				return null;
			}
		}
	}
}
