/*
 * Lets an administrator choose which admin groups may access either one global variable or one
 * folder, depending on which constructor is used, and saves the choice through ServiceInterface.
 * On load, the assigned group IDs are resolved to group objects and given to ui_uploadControl2 as
 * its items. On save, the control's selection replaces both the ID list and the object list of the
 * target. In folder mode the same groups are then written to every variable in the folder and,
 * depth first, to every descendant folder and its variables. In variable mode the chain of parent
 * folders is collected into folderIds so the dialog can warn when those folders lack the chosen
 * groups.
 */
using RALVIDOR.Helpers.Cryptography;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using MahApps.Metro.Controls;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
	/// <summary>
	/// Interaction logic for dlgEditRightGV.xaml
	/// </summary>
	public partial class dlgEditRightGV
	{
		public dlgEditRightGV(CVariable wf)
		{
			InitializeComponent();
			selectedVariable = wf;
			folderMode = false;
			Title = LMC.Phrase["Edit rights"];
			lblDescription.Content = LMC.Phrase["Here are the available groups for your user"];
			btnSaveTXT.Text = LMC.Word["save", LMC.TranslateTypes.UpperFirstLetters];
			btnCancelTXT.Text = LMC.Word["cancel", LMC.TranslateTypes.UpperFirstLetters];
		}
		public CVariable selectedVariable { get; set; }

		public CFolder selectedFolder { get; set; }

		/// <summary>
		/// Chooses whether the load and save handlers work on selectedVariable or on
		/// selectedFolder; each constructor sets it.
		/// </summary>
		public bool folderMode;

		/// <summary>
		/// Filled by GetFolderParents with the IDs of a variable's folder and its ancestors. The
		/// save handler clears it before each fill, so IDs from an earlier save do not remain.
		/// </summary>
		private List<int> folderIds = new List<int>();

		public dlgEditRightGV(CFolder folder)
		{
			InitializeComponent();
			selectedFolder = folder;
			folderMode = true;
			btnSaveTXT.Text = LMC.Word["save", LMC.TranslateTypes.UpperFirstLetters];
			btnCancelTXT.Text = LMC.Word["cancel", LMC.TranslateTypes.UpperFirstLetters];
			Title = LMC.Phrase["Edit rights"];
			lblDescription.Content = LMC.Phrase["Here are the available groups for your user"];
		}


		/// <summary>
		/// Builds the initial selection from the target's AssignedAdminGroups IDs, looking each one
		/// up with getGroupForID, so the control shows what is currently assigned.
		/// </summary>
		public void window_editWFright_loaded(object sender, System.EventArgs e)
		{
			AdministratorThemeManager.ApplyTheme(this);
			var selectedGroups = new List<GroupUserBase>();
			if (!folderMode)
			{
				foreach (var assignedGroup in selectedVariable.AssignedAdminGroups)
				{
					var temp = ServiceInterface.getGroupForID(assignedGroup);
					selectedGroups.Add((GroupUserBase)temp);
				}
			}
			else
			{
				foreach (var assignedGroup in selectedFolder.AssignedAdminGroups)
				{
					var temp = ServiceInterface.getGroupForID(assignedGroup);
					selectedGroups.Add((GroupUserBase)temp);
				}
			}

			ui_uploadControl2.items = selectedGroups;
		}

		/// <summary>
		/// Gives every descendant of selectedFolder the same groups. For each subfolder it clears
		/// and refills both lists, saves the folder, updates and saves each of its variables, and
		/// then descends into that subfolder's own subfolders. For a tree A &gt; B &gt; C, calling
		/// this on A handles B and B's variables, then C and C's variables.
		/// </summary>
		public void CheckSubgroupsRecursiveAndApplyRights(CFolder selectedFolder, List<GroupUserBase> selectedGroups)
		{

			foreach (var subfolder in selectedFolder.SubFolders)
			{
				subfolder.AssignedAdminGroups.Clear();
				subfolder.AssignedAdminGroupsObj.Clear();
				foreach (var oItem in selectedGroups)
				{
					subfolder.AssignedAdminGroups.Add(((GroupContainer)oItem).ID);
				}
				foreach (var oItem in selectedGroups)
				{
					subfolder.AssignedAdminGroupsObj.Add((GroupContainer)oItem);
				}

				ServiceInterface.EditFolder(subfolder);
				var tisFolderVars = ServiceInterface.getVariablesForFolder(subfolder.Name);
				foreach (var oVariable in tisFolderVars)
				{
					oVariable.AssignedAdminGroups = subfolder.AssignedAdminGroups;
					oVariable.AssignedAdminGroupsObj = subfolder.AssignedAdminGroupsObj;
					// Password values pass through Encrypt.TripleDES, keyed with the result of
					// ServiceInterface.GetString, before EditVariable is called.
					if (oVariable.Type == "password")
					{
						oVariable.Value = Encrypt.TripleDES(oVariable.Value, ServiceInterface.GetString(GlobalData.Instance.lsb));
					}
					ServiceInterface.EditVariable(oVariable);
				}


				if (subfolder.SubFolders.Count > 0)
				{
					CheckSubgroupsRecursiveAndApplyRights(subfolder, selectedGroups);
				}
			}
		}

		public void btn_Save_Click(object sender, RoutedEventArgs e)
		{
			// A user who is not a super admin is stopped if any selected group ID is also one of
			// their own groups. For example, own groups {3,7} and a selection of {7,9} intersect
			// in 7, so an error is shown and nothing is saved.
			if (!ServiceInterface.UserIsSuperAdmin())
			{
				int[] localSelectedIds = ServiceInterface.GetGroupsForUser().Select(a => a.ID).ToArray();
				int[] selectedIds = ui_uploadControl2.GetSelectedItems().Select(a => a.ID).ToArray();
				if (localSelectedIds.Intersect(selectedIds).Count() > 0)
				{
					MessageBox.Show(LMC.Phrase["You cannot assign for privileges"],
						LMC.Phrase["Error"], MessageBoxButton.OK, MessageBoxImage.Hand);
					return;
				}
			}

			if (folderMode)
			{
				var result = MessageBox.Show(LMC.Phrase["Are you sure you want to apply the selected rights to this folder and all the contained global variables?"],
						"Confirmation",
						MessageBoxButton.YesNo,
						MessageBoxImage.Question);

				// Any answer other than Yes leaves the folder and its contents unchanged.
				if (result != MessageBoxResult.Yes)
				{
					return;
				}
				var selectedGroups = ui_uploadControl2.GetSelectedItems();
				selectedFolder.AssignedAdminGroups.Clear();
				selectedFolder.AssignedAdminGroupsObj.Clear();
				foreach (var oItem in selectedGroups)
				{
					selectedFolder.AssignedAdminGroups.Add(((GroupContainer)oItem).ID);
				}
				foreach (var oItem in selectedGroups)
				{
					selectedFolder.AssignedAdminGroupsObj.Add((GroupContainer)oItem);
				}

				ServiceInterface.EditFolder(selectedFolder);
				var tisFolderVars = ServiceInterface.getVariablesForFolder(selectedFolder.Name);
				foreach (var oVariable in tisFolderVars)
				{
					oVariable.AssignedAdminGroups = selectedFolder.AssignedAdminGroups;
					oVariable.AssignedAdminGroupsObj = selectedFolder.AssignedAdminGroupsObj;
					if (oVariable.Type == "password")
					{
						oVariable.Value = Encrypt.TripleDES(oVariable.Value, ServiceInterface.GetString(GlobalData.Instance.lsb));
					}
					ServiceInterface.EditVariable(oVariable);
				}

				// The top folder and its variables were handled above; this call covers only its
				// descendants.
				CheckSubgroupsRecursiveAndApplyRights(selectedFolder, selectedGroups);
				DialogResult = true;
				Close();
			}
			else
			{
				var selectedGroups = ui_uploadControl2.GetSelectedItems();
				//double check if gv is inside folder's available usergroups
				var folders = ServiceInterface.GetListOfFolders();
				folderIds.Clear();
				GetFolderParents(selectedVariable.FolderName);
				var hasAssignedGroups = false;
				// hasAssignedGroups is reassigned for each selected group of each ancestor folder
				// that is found, and the inner loop stops at the first group that folder lacks. If
				// no ancestor is found or nothing is selected, the flag stays false and the
				// warning below is shown.
				foreach (var folderId in folderIds.Distinct())
				{
					var folder = folders.Where(x => x.ID.Equals(folderId)).FirstOrDefault();
					if (folder != null)
					{
						foreach (var selectedGroup in selectedGroups)
						{
							hasAssignedGroups = folder.AssignedAdminGroups.Contains(selectedGroup.ID);
							if (!hasAssignedGroups)
							{
								break;
							}
						}
					}
				}

				// This is only a warning; the save continues either way.
				if (!hasAssignedGroups)
					MessageBox.Show(LMC.Phrase["Warning! The parent folders of this global variable do not contain all the assigned user groups. Some users may not be able to view the parent folder of this global variable!"], "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);

				selectedVariable.AssignedAdminGroups.Clear();
				selectedVariable.AssignedAdminGroupsObj.Clear();
				foreach (var oItem in selectedGroups)
				{
					selectedVariable.AssignedAdminGroups.Add(((GroupContainer)oItem).ID);
				}
				foreach (var oItem in selectedGroups)
				{
					selectedVariable.AssignedAdminGroupsObj.Add((GroupContainer)oItem);
				}
				if (selectedVariable.Type == "password")
				{
					selectedVariable.Value = Encrypt.TripleDES(selectedVariable.Value, ServiceInterface.GetString(GlobalData.Instance.lsb));
				}
				ServiceInterface.EditVariable(selectedVariable);
				DialogResult = true;
				Close();
			}
		}

		/// <summary>
		/// Despite its parameter name, this matches folders by Name. It adds the matching folder's
		/// ID to folderIds and recurses on ParentName until it reaches an empty ParentName or a
		/// name with no matching folder. Each level fetches the full folder list again.
		/// </summary>
		public void GetFolderParents(string folderId)
		{
			var folders = ServiceInterface.GetListOfFolders();
			var folder = folders.Where(x => x.Name.Equals(folderId)).FirstOrDefault();
			if (folder != null) folderIds.Add(folder.ID);

			if (folder != null && folder.ParentName != "")
			{
				GetFolderParents(folder.ParentName);
			}
		}
	}
}
