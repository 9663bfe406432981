/*
 * Gathers a folder name and description to create a folder, either at the root or under an
 * existing folder, or to change an existing one. The parameterless and one-argument constructors
 * build a fresh folder object whose ParentID marks where it goes. The two-argument constructor
 * takes the given folder itself and turns on edit mode. OK requires a non-blank name and copies
 * both texts into the folder. It then calls ServiceInterface to add the folder, storing the
 * returned ID, or to edit it. The caller reads the public fld field after a true DialogResult.
 */
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using MahApps.Metro.Controls;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgAddInstanceFolder.xaml
    /// </summary>
    public partial class dlgAddInstanceFolder : MetroWindow
    {
        public CInstanceFolder fld = new CInstanceFolder();  //We need parent id of this folder so we know where to add it later

        private bool editMode;

        public dlgAddInstanceFolder()  //we add folder in root
        {
            // ParentID -1 is how a folder with no parent, added at the root, is represented.
            fld.ParentID = -1;
            InitializeComponent();

            // The new folder starts with empty child lists rather than null ones.
            if (fld.SubFolders == null)
                fld.SubFolders = new List<CInstanceFolder>();
            if (fld.Items == null)
                fld.Items = new List<object>();
            txtSettingName.Focus();
            Title = LMC.Word["add_folder", LMC.TranslateTypes.OnlyFirst];
            lblFolderName.Content = LMC.Word["folder_name", LMC.TranslateTypes.UpperFirstLetters] + ":";
            lblFolderDescription.Content = LMC.Word["folder_description", LMC.TranslateTypes.UpperFirstLetters] + ":";
            btnCancelTXT.Text = LMC.Word["cancel", LMC.TranslateTypes.UpperFirstLetters];
        }

        public dlgAddInstanceFolder(CInstanceFolder folder) //we are adding folder in already existingfolder
        {
            // The new folder goes under the given folder, identified by that folder's ID.
            fld.ParentID = folder.ID;
            if (fld.SubFolders == null)
                fld.SubFolders = new List<CInstanceFolder>();
            InitializeComponent();
            txtSettingName.Focus();
            Title = LMC.Word["add_folder", LMC.TranslateTypes.OnlyFirst];
            lblFolderName.Content = LMC.Word["folder_name", LMC.TranslateTypes.UpperFirstLetters] + ":";
            lblFolderDescription.Content = LMC.Word["folder_description", LMC.TranslateTypes.UpperFirstLetters] + ":";
            btnCancelTXT.Text = LMC.Word["cancel", LMC.TranslateTypes.UpperFirstLetters];
        }

        /// <summary>
        /// Works on the caller's folder object itself, so the edits appear in it directly as well
        /// as through the service.
        /// </summary>
        public dlgAddInstanceFolder(CInstanceFolder folder, bool edit)
        {
            editMode = true;
            fld = folder;
            InitializeComponent();
            txtSettingName.Focus();
            txtSettingName.Text = folder.Name;
            txtSettingDescription.Text = folder.Description;
            Title = LMC.Phrase["Edit folder"];
            lblFolderName.Content = LMC.Word["folder_name", LMC.TranslateTypes.UpperFirstLetters] + ":";
            lblFolderDescription.Content = LMC.Word["folder_description", LMC.TranslateTypes.UpperFirstLetters] + ":";
            btnCancelTXT.Text = LMC.Word["cancel", LMC.TranslateTypes.UpperFirstLetters];
        }

        private void btnClntOK_Click(object sender, RoutedEventArgs e)
        {
            // Only the name is required; an empty description is saved as it is.
            if (string.IsNullOrWhiteSpace(txtSettingName.Text))
            {
                MessageBox.Show(LMC.Word["MG21", LMC.TranslateTypes.UpperFirstLetters]
                                , LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters]);
                return;
            }

            if (!editMode)
            {
                fld.Description = txtSettingDescription.Text;

                fld.Name = txtSettingName.Text;

                // The returned ID is written into the new folder so the caller receives it with
                // its service ID set.
                fld.ID = ServiceInterface.AddFolderInstance(fld);
                DialogResult = true;

                Close();
            }
            else
            {
                fld.Description = txtSettingDescription.Text;

                fld.Name = txtSettingName.Text;

                // No ID comes back on edit; the folder keeps the ID it already had.
                ServiceInterface.EditFolderInstance(fld);

                DialogResult = true;

                Close();
            }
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
