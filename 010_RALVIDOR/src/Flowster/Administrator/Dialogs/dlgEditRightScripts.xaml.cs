/*
 * Edits the admin group assignments of either one script or one script folder, depending on which
 * constructor is used. On load, the assigned group IDs are resolved through the service and passed
 * to the picker control. In folder mode, saving asks for confirmation and then writes the picked
 * groups to the folder, its scripts, and recursively to every subfolder and their scripts. In
 * script mode, saving writes them to the script only, warns about parent folders, and asks the
 * service to check the script's parents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using RALVIDOR.Flowster.Administrator.UserControls;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
  /// <summary>
  /// Interaction logic for dlgEditRightScripts.xaml
  /// </summary>
  public partial class dlgEditRightScripts : MahApps.Metro.Controls.MetroWindow
  {

    public CScript selectedScript { get; set; }
    public CScriptFolder selectedFolder { get; set; }
    /// <summary>
    /// Decides which of selectedScript or selectedFolder is used; the other one is never set by
    /// that constructor.
    /// </summary>
    public bool folderMode;

    /// <summary>
    /// Filled by GetFolderParents with a script's folder and ancestor IDs, and cleared before each
    /// fill in the script-mode save.
    /// </summary>
    private List<int> folderIds = new List<int>();
    public dlgEditRightScripts(CScript script)
    {
      InitializeComponent();
      selectedScript = script;
      this.folderMode = false;
      
      this.Title = LMC.Phrase["Edit rights"];
      this.lblDescription.Content = LMC.Phrase["Here you can edit user and group rights for a version"];
      btnSaveTXT.Text = LMC.Word["save", LMC.TranslateTypes.UpperFirstLetters];
      btnCancelTXT.Text = LMC.Word["cancel", LMC.TranslateTypes.UpperFirstLetters];
    }

    public dlgEditRightScripts(CScriptFolder folder)
    {
      InitializeComponent();
      selectedFolder = folder;
      this.folderMode = true;

      btnSaveTXT.Text = LMC.Word["save", LMC.TranslateTypes.UpperFirstLetters];
      btnCancelTXT.Text = LMC.Word["cancel", LMC.TranslateTypes.UpperFirstLetters];
      this.Title = LMC.Phrase["Edit rights"];
      this.lblDescription.Content = LMC.Phrase["Here you can edit user and group rights for a folder"];
    }

    /// <summary>
    /// Each stored group ID is looked up one by one through the service, so the picker opens
    /// showing the groups already assigned.
    /// </summary>
    public void window_editWFright_loaded(object sender, EventArgs e)
    {
      RALVIDOR.Flowster.Administrator.Classes.AdministratorThemeManager.ApplyTheme(this);
      List<GroupUserBase> selectedGroups = new List<GroupUserBase>();
      if (this.folderMode == false)
      {
        foreach (int groupid in selectedScript.AssignedGroupAdmins)
        {
          GroupContainer gc = ServiceInterface.getGroupForID(groupid);
          selectedGroups.Add(gc);
        }
      }
      else
      {
        foreach (int groupid in selectedFolder.AssignedAdminGroups)
        {
          GroupContainer gc = ServiceInterface.getGroupForID(groupid);
          selectedGroups.Add(gc);
        }
      }
      ui_uploadControl2.items = selectedGroups;

    }

    /// <summary>
    /// Depth-first walk: each subfolder gets both its ID and object lists replaced with the
    /// selected groups, in the same order, and is saved. Each script in it then gets those same
    /// lists and is saved, before the walk descends. Items are cast to GroupContainer, so the
    /// picker must hold only that type.
    /// </summary>
    public void CheckSubgroupsRecursiveAndApplyRights(CScriptFolder selectedFolder, List<GroupUserBase> selectedGroups)
    {
      foreach (CScriptFolder subFolder in selectedFolder.SubFolders)
      {
        subFolder.AssignedAdminGroups.Clear();
        subFolder.AssignedAdminGroupsObj.Clear();

        foreach (GroupUserBase g in selectedGroups)
        {
          subFolder.AssignedAdminGroups.Add(((GroupContainer)g).ID);
        }
        foreach (GroupUserBase g in selectedGroups)
        {
          subFolder.AssignedAdminGroupsObj.Add((GroupContainer)g);
        }
        ServiceInterface.EditScriptFolder(subFolder);

        List<CScript> foldersScripts = ServiceInterface.GetScriptsForFolder(subFolder.ID);
        foreach (CScript script in foldersScripts)
        {
          script.AssignedGroupAdmins = subFolder.AssignedAdminGroups;
          script.AssignedAdminGroupsObj = subFolder.AssignedAdminGroupsObj;
          ServiceInterface.EditScript(script);
        }
        if (subFolder.SubFolders.Count > 0) { CheckSubgroupsRecursiveAndApplyRights(subFolder, selectedGroups); }
      }
    }


    public List<GroupContainer> AssignedAdminGroupsObj
    {
      get
      {
        return this.selectedFolder.AssignedAdminGroupsObj;
      }
    }

    public void btn_Save_Click(object sender, RoutedEventArgs e)
    {
      if (this.folderMode == true)
      {
        // Any answer other than Yes leaves all rights unchanged and the dialog open.
        if (MessageBoxResult.Yes != MessageBox.Show(LMC.Phrase["Are you sure you want to apply the selected rights to this folder and all the contained scripts?"], LMC.Phrase["Confirmation"], MessageBoxButton.YesNo, MessageBoxImage.Question))
        {
          return;
        }
        List<GroupUserBase> selectedGroups = ui_uploadControl2.GetSelectedItems();
        selectedFolder.AssignedAdminGroups.Clear();
        selectedFolder.AssignedAdminGroupsObj.Clear();
        foreach (GroupUserBase g in selectedGroups)
        {
          selectedFolder.AssignedAdminGroups.Add(((GroupContainer)g).ID);
        }
        foreach (GroupUserBase g in selectedGroups)
        {
          selectedFolder.AssignedAdminGroupsObj.Add((GroupContainer)g);
        }
        ServiceInterface.EditScriptFolder(selectedFolder);
        // Passes the saved folder's ID and its new group IDs to the service's parent-folder check.
        ServiceInterface.CheckParentFolderForFolder(selectedFolder.ID, selectedFolder.AssignedAdminGroups);

        List<CScript> foldersScripts = ServiceInterface.GetScriptsForFolder(selectedFolder.ID);
        foreach (CScript script in foldersScripts)
        {
          script.AssignedGroupAdmins = selectedFolder.AssignedAdminGroups;
          script.AssignedAdminGroupsObj = selectedFolder.AssignedAdminGroupsObj;
          ServiceInterface.EditScript(script);
        }
        // The top folder and its own scripts were handled above; this call covers only its
        // subfolders, at every depth.
        CheckSubgroupsRecursiveAndApplyRights(selectedFolder, selectedGroups);
        DialogResult = true;
        Close();
      }
      else
      {
        List<GroupUserBase> selectedGroups = ui_uploadControl2.GetSelectedItems();
        List<CScriptFolder> scriptfolders = ServiceInterface.GetListOfScriptFolders();
        folderIds.Clear();
        // Loads folderIds with the script's folder and every ancestor folder above it.
        GetFolderParents(selectedScript.FolderID);

        bool flag = false;
        int folderId;
        // For each folder found, the inner loop tests the selected groups in order and stops at
        // the first one missing from that folder's list.
        foreach (int item in folderIds.Distinct())
        {
          CScriptFolder folder = scriptfolders.Where(x => x.ID.Equals(item)).FirstOrDefault();
          if (folder != null)
          {
            foreach (GroupUserBase g in selectedGroups)
            {
              folderId = g.ID;
              flag = folder.AssignedAdminGroups.Contains(folderId);
              if (flag == false) { break; }
            }
          }
        }

        if (flag == false)
        {
          MessageBox.Show(LMC.Phrase["Warning! The parent folders of this script version do not contain all the assigned user groups. The selected groups will also be added to the parent folders."], "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        // The script's ID list is replaced rather than merged; only the IDs are updated here, not
        // the object list.
        this.selectedScript.AssignedGroupAdmins.Clear();
        foreach (GroupUserBase g in selectedGroups)
        {
          this.selectedScript.AssignedGroupAdmins.Add(((GroupContainer)g).ID);
        }
        ServiceInterface.EditScript(this.selectedScript);
        // After the script is saved, the service checks its parent folders, scoped by the current
        // tenant ID.
        ServiceInterface.findScriptParentsAndCheckRights(selectedScript.ID, GlobalData.Instance.tenantId);
        DialogResult = true;
        Close();
      }
    }

    /// <summary>
    /// Walks upward from folderId, adding each found folder's ID and then following its string
    /// ParentID until that is empty or no folder matches. For example, folder 7 with ParentID "3",
    /// whose own ParentID is "", yields [7, 3]. Each step reloads the full folder list from the
    /// service, and a non-numeric ParentID makes Convert.ToInt32 throw.
    /// </summary>
    public void GetFolderParents(int folderId)
    {
      var parentFolder = ServiceInterface.GetListOfScriptFolders().Where(x => x.ID.Equals(folderId)).FirstOrDefault();
      if (parentFolder == null)
      {
        return;
      }
      folderIds.Add(parentFolder.ID);
      if (parentFolder.ParentID != "")
      {
        GetFolderParents(Convert.ToInt32(parentFolder.ParentID));
      }
    }
  }
}
