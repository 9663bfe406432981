/*
 * A rename prompt that reports the new name through renameFileCreated and a cancel through
 * cancelAction, leaving the actual rename to the host. Pressing Return in the name box triggers
 * the same path as the Rename button.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RALVIDOR.Flowster.Designer.Models;

namespace RALVIDOR.Flowster.Designer.UserControls.Rename
{
    /// <summary>
    /// Interaction logic for RenameFile.xaml
    /// </summary>
    public partial class RenameFile : UserControl
    {
        public delegate void RenameFileHandler(string fileName);
        public delegate void CancelHandler();

        public event RenameFileHandler renameFileCreated;
        public event CancelHandler cancelAction;

        public RenameFile()
        {
            InitializeComponent();
        }

        private void btnRename_Click(object sender, RoutedEventArgs e)
        {
            // Without a subscriber the click is ignored. The name is forwarded as typed, including
            // empty or whitespace text, and the handler must check it.
            if (renameFileCreated != null)
            {
                renameFileCreated(txtFilename.Text);
            }
        }

        private void btnCancel_click(object sender, RoutedEventArgs e)
        {
            if (cancelAction != null)
            {
                cancelAction();
            }
        }

        private void txtFilename_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Reuses the button handler so that Return and clicking share one code path. Its
                // null arguments are never read.
                btnRename_Click(this, null);
            }
        }

        private void userLoaded(object sender, RoutedEventArgs e)
        {
            // Runs on Loaded, so both the theme and the localized captions are in place each time
            // the control is shown. The button and the group header both read the "rename" phrase.
            Classes.DesignerThemeManager.ApplyTheme(this);
            btnRename.Content = LMC.Phrase["rename"];
            btnCancel.Content = LMC.Phrase["cancel"];
            grpGeneral.Header = LMC.Phrase["rename"];
            lblFilename.Content = LMC.Phrase["filename"];
        }
    }
}
