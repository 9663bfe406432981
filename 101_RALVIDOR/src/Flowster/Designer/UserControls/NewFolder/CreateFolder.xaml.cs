/*
 * A folder-name prompt that raises events instead of acting itself. The host subscribes to
 * newFolderCreated to receive the typed name and to cancelAction to dismiss the prompt. Pressing
 * Return in the name box does the same as clicking Create.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RALVIDOR.Flowster.Designer.Models;

namespace RALVIDOR.Flowster.Designer.UserControls.NewFolder
{
    /// <summary>
    /// Interaction logic for NewFolder.xaml
    /// </summary>
    public partial class CreateFolder : UserControl
    {
        public delegate void NewFolderHandler(string folderName);
        public delegate void CancelHandler();

        public event NewFolderHandler newFolderCreated;
        public event CancelHandler cancelAction;

        public CreateFolder()
        {
            InitializeComponent();
        }
        
        private void btnNewFolder_Click(object sender, RoutedEventArgs e)
        {
            // With no subscriber, a click does nothing. The text is passed as typed, empty or
            // untrimmed, so the handler must check it.
            if (newFolderCreated != null)
            {
                newFolderCreated(txtFilename.Text);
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
                // The sender and event args are ignored by the click handler, so passing null is
                // harmless.
                btnNewFolder_Click(this, null);
            }
        }

        private void folderLoaded(object sender, RoutedEventArgs e)
        {
            // The theme is applied first, then the captions are localized. The group header and
            // the create button share the "new_folder" phrase.
            Classes.DesignerThemeManager.ApplyTheme(this);
            grpGeneral.Header = LMC.Phrase["new_folder"];
            btnCancel.Content = LMC.Phrase["cancel"];
            btnCreate.Content = LMC.Phrase["new_folder"];
            lblFilename.Content = LMC.Phrase["filename"];
        }
    }
}
