/*
 * Collects a name and description for a new folder and, on OK, adds it through the administration
 * service. A folder object is created with the window, and each constructor fills its parent name
 * (and, for a sub-folder, the parent's admin groups) before the user types anything. The OK
 * handler rejects a blank name or one already used by any folder, fills the object from the text
 * boxes and, for users who are not super-admins, adds one of their admin groups before saving.
 * DialogResult tells the caller whether a folder was added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgAddFolder.xaml
    /// </summary>
    public partial class dlgAddFolder
    {
        /// <summary>
        /// Built at construction and filled in stages: parent data in the constructor, name,
        /// description and groups in the OK handler. It is only sent to the service after both name
        /// checks pass.
        /// </summary>
        CFolder fld = new CFolder();
        public dlgAddFolder()
        {
            // An empty parent name is what marks the new folder as top-level here.
            fld.ParentName = "";
            InitializeComponent();
            txtSettingName.Focus();
            TranslateAddFolder();
        }

        public dlgAddFolder(CFolder folder)
        {
            fld.ParentName = folder.Name;
            // The sub-folder starts from the parent's admin group list, so users with access to
            // the parent keep it on the child.
            fld.AssignedAdminGroups = folder.AssignedAdminGroups;
            InitializeComponent();
            Title = LMC.Word["add_sub_folder", LMC.TranslateTypes.UpperFirstLetters];
            txtSettingName.Focus();
            TranslateAddFolder();
        }

        /// <summary>
        /// this method translates texts and dynamic texts on GUI 
        /// </summary>
        private void TranslateAddFolder()
        {
            Title = LMC.Word["add_folder", LMC.TranslateTypes.OnlyFirst];
            lblFolderName.Content = LMC.Word["folder_name", LMC.TranslateTypes.OnlyFirst]+":";
            lblFolderDescription.Content = LMC.Word["folder_description", LMC.TranslateTypes.OnlyFirst]+":";
            lblCancelTXT.Text = LMC.Word["cancel", LMC.TranslateTypes.UpperFirstLetters];
        }

       

        private void btnClntOK_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtSettingName.Text))
            {
                System.Windows.MessageBox.Show(LMC.Word["MG17", LMC.TranslateTypes.UpperFirstLetters] /* "Name is empty. Please correct this first." */, LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters]/* "Warning" */);
                return;
            }
            var allFolders = ServiceInterface.GetListOfFolders();
            // Checked against every folder the service returns, not only siblings, and ignoring
            // case. So "Docs" is refused if "docs" exists anywhere.
            if (allFolders.Any(x => x.Name.ToLower().Equals(txtSettingName.Text.ToLower())))
            {
                System.Windows.MessageBox.Show(LMC.Word["MG18", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters]);
                return;
            }

            
            fld.Description = txtSettingDescription.Text;
            fld.Name = txtSettingName.Text;
            //FIXED BUG 7204 security groups for folders
            var assignedGroupUsers = ServiceInterface.GetGroupsForUser();
            // Super-admins skip this step. For others, the first admin-type GroupContainer whose
            // ID is not yet in the list is added and the loop stops. For example, with admin
            // groups 3 (already present) and 5, only 5 is added.
            if (!ServiceInterface.UserIsSuperAdmin())
            {
                if (fld.AssignedAdminGroups == null) fld.AssignedAdminGroups = new List<int>();
                foreach (var group in assignedGroupUsers)
                {
                    if (group.GetType() == typeof(GroupContainer) &&
                        ((GroupContainer)group).GroupType == GroupTypeEnum.AdminGroup)
                    {
                        if (!fld.AssignedAdminGroups.Contains(((GroupContainer)group).ID))
                        {
                            fld.AssignedAdminGroups.Add(((GroupContainer)group).ID);
                            break; //stop loop because needs only one group to be assigned for hime to to create items inside the folder
                        }
                    }
                }
            }
            ServiceInterface.AddFolder(fld);
            // Tells the caller that a folder was saved.
            DialogResult = true;
            Close();
        }

        private void btnClntCancel_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void Window_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
        }
    }
}
