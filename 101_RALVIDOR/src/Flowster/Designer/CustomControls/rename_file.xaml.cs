/*
 * Rename dialog built around renameFileControl. When the control raises renameFileCreated with a
 * name, the name is checked, stored and the dialog closes with DialogResult true. Its cancel
 * action closes the dialog. The FileName setter only fills the control's text box, while the
 * getter returns the name stored after the last accepted confirmation.
 */
using RALVIDOR.Flowster.Designer.Classes;
using RALVIDOR.Flowster.Designer.Models;
using System.IO;
using System.Linq;
using System.Windows;

namespace RALVIDOR.Flowster.Designer.CustomControls
{
    public partial class rename_file : Window
    {
        private string _fileName;
        public bool IsDirectory { get; set; }

        public string FileName
        {
            get
            {
                return _fileName;
            }
            set
            {
                renameFileControl.txtFilename.Text = value;
            }
        }

        /// <summary>
        /// File names reject the extra punctuation list, including '.', so "a.txt" fails. Directory
        /// names are checked only against the platform's invalid file-name characters. The "con"
        /// comparison is exact and case-sensitive.
        /// </summary>
        private bool IsValidPathName(string testName, bool isDirectory = false)
        {
            if (!isDirectory)
            {
                var invalidChar = new char[] { '~', '`', ')', '(', '=', '}', '{', '*', '-', '!', '$', '#', '%', '&', '@', '?', '+', '%', '^', '\'', '[', ']', ';', '.', '\'', ',', ':' };
                return Path.GetInvalidFileNameChars().ToArray().Union(invalidChar).Where(x => testName.Contains(x)).Count() == 0 &&
                    !testName.Equals("con");
            }
            else
            {
                return Path.GetInvalidFileNameChars().ToArray().Where(x => testName.Contains(x)).Count() == 0 &&
                    !testName.Equals("con");
            }
        }

        public rename_file()
        {
            InitializeComponent();

            renameFileControl.renameFileCreated += (n) =>
            {
                // Invalid or blank names produce a warning and leave the dialog open for another
                // attempt.
                if (!IsValidPathName(n, IsDirectory) || string.IsNullOrWhiteSpace(n))
                {
                    MessageBox.Show(LMC.Phrase["error_valid_name"], "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                else
                {
                    _fileName = n;
                    // Setting DialogResult closes a dialog shown with ShowDialog, which then
                    // returns true.
                    DialogResult = true;
                }
            };
            renameFileControl.cancelAction += () =>
            {
                // Closing without setting DialogResult makes ShowDialog return false.
                Close();
            };
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            // This sets DialogResult true without checking the name, so FileName keeps whatever
            // value was stored earlier.
            DialogResult = true;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Title = LMC.Phrase["rename"];
        }

        private void renameFileControl_Loaded(object sender, RoutedEventArgs e)
        {
            DesignerThemeManager.ApplyTheme(this);
        }
    }
}
