/*
 * Creates a script folder, either at the top level or beneath a given folder, from a name and
 * description typed by the user. The two constructors differ in the parent ID they store in the
 * pending folder and in whether they start from the parent's assigned admin groups; both translate
 * the labels. The OK handler rejects an empty or duplicate name, adds one admin group for users
 * who are not super admins, and passes the folder to the service before closing with DialogResult
 * true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using MahApps.Metro.Controls;


namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgAddScriptFolder.xaml
    /// </summary>
    public partial class dlgAddScriptFolder : MetroWindow
    {

        /// <summary>
        /// Public so a caller can read or set the admin groups before showing the dialog; both
        /// lists are assigned onto the folder at save.
        /// </summary>
        public List<GroupContainer> _AssignedAdminGroupsObj = new List<GroupContainer>();
        public List<int> _AssignedAdminGroups = new List<int>();

        CScriptFolder fld = new CScriptFolder();

        public dlgAddScriptFolder()
        {
            // An empty ParentID is what the top-level constructor stores; the other constructor
            // stores the parent's ID as text.
            fld.ParentID = "";
            
            InitializeComponent();
            txtSettingName.Focus();

            Title = LMC.Word["add_folder", LMC.TranslateTypes.OnlyFirst];

            lblFolderName.Content = LMC.Word["folder_name", LMC.TranslateTypes.UpperFirstLetters] + ":";        
            lblFolderDescription.Content = LMC.Word["folder_description", LMC.TranslateTypes.UpperFirstLetters] + ":";
            btnCancelTXT.Text = LMC.Word["cancel", LMC.TranslateTypes.UpperFirstLetters];
            
        }

        public dlgAddScriptFolder(CScriptFolder folder)
        {
            fld.ParentID = Convert.ToString(folder.ID);
            InitializeComponent();
            txtSettingName.Focus();
            _AssignedAdminGroups = folder.AssignedAdminGroups;
            _AssignedAdminGroupsObj = folder.AssignedAdminGroupsObj;


            Title = LMC.Word["add_folder", LMC.TranslateTypes.OnlyFirst];

            lblFolderName.Content = LMC.Word["folder_name", LMC.TranslateTypes.UpperFirstLetters] + ":";
            lblFolderDescription.Content = LMC.Word["folder_description", LMC.TranslateTypes.UpperFirstLetters] + ":";
            btnCancelTXT.Text = LMC.Word["cancel", LMC.TranslateTypes.UpperFirstLetters];
        }

        private void btnClntOK_Click(object sender, RoutedEventArgs e)
        {
            if (txtSettingName.Text == "")
            {
                MessageBox.Show(LMC.Word["MG21", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters]);
                return;
            }
            else
            {
                List<CScriptFolder> list = Classes.ServiceInterface.GetListOfScriptFolders();
                // The lower-cased comparison runs against every script folder the service returns,
                // not only siblings of the parent, so "Reports" blocks "reports" anywhere in the
                // tree.
                if (list.Any(x => x.Name.ToLower().Equals(txtSettingName.Text.ToLower())))
                {
                    MessageBox.Show(LMC.Word["MG22", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters]);
                    return;
                }                           
            }
            fld.Description = txtSettingDescription.Text;
            fld.Name = txtSettingName.Text;
            // Non-super-admins get the first group of GroupType 0 they belong to that is not yet
            // assigned. The break after the Add means at most one group is added, and groups
            // already in the list are skipped without stopping the loop.
            if (!ServiceInterface.UserIsSuperAdmin())
            {
                foreach (GroupUserBase group in ServiceInterface.GetGroupsForUser())
                {

                    var testObj = group.GetType();
                    if (testObj == typeof(GroupContainer))
                    {

                        if ((int)((GroupContainer)group).GroupType == 0)
                        {
                            if (!_AssignedAdminGroups.Contains(((GroupContainer)group).ID))
                            {
                                _AssignedAdminGroups.Add(((GroupContainer)group).ID);
                                break;
                            }
                        }
                    }

                }

            }
            fld.AssignedAdminGroups = _AssignedAdminGroups;
            fld.AssignedAdminGroupsObj = _AssignedAdminGroupsObj;
            Classes.ServiceInterface.AddScriptFolder(fld);
            DialogResult = true;
            Close();

        }

        private void btnClntCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
        }
    }
}
