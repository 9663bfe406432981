/*
 * A dialog that asks for a folder name through an embedded NewFolderControl. When that control
 * reports a name, the name is checked; an accepted name is stored for FolderName, and DialogResult
 * is set to true, which closes the dialog. The control's cancel action closes the dialog without a
 * name.
 */
using RALVIDOR.Flowster.Designer.Classes;
using System.IO;
using System.Linq;
using System.Windows;

namespace RALVIDOR.Flowster.Designer.CustomControls {

    /// <summary>
    /// Interaction logic for create_folder.xaml
    /// </summary>
    public partial class create_folder : Window {

        private string _folderName;
        public string FolderName {
            get { return _folderName; }
        }

        /// <summary>
        /// Fails when any character is invalid in a file name, or when the name equals "con"
        /// exactly. Examples: "a/b" and "con" fail, while "docs" passes.
        /// </summary>
        private bool IsValidPathName(string testName) {
            if (Path.GetInvalidFileNameChars().ToArray().Where(x => testName.Contains(x)).Count() > 0) return false;
            else if (testName.Equals("con")) return false;
            return true;
        }

        public create_folder() {
            InitializeComponent();
            
            NewFolderControl.newFolderCreated += n =>
            {
                // On a rejected name, warns and keeps the dialog open so the user can retry.
                if (!IsValidPathName(n) || string.IsNullOrWhiteSpace(n))
                {
                    MessageBox.Show("Please enter a valid name", "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }

                _folderName = n;
                this.DialogResult = true;
            };

            NewFolderControl.cancelAction += () =>
            {
                this.Close();
            };
        }

        /// <summary>
        /// Closes the dialog with a true result and leaves FolderName unchanged.
        /// </summary>
        private void Save_Click(object sender, RoutedEventArgs e) {
            this.DialogResult = true;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            DesignerThemeManager.ApplyTheme(this);
        }
    }
}
