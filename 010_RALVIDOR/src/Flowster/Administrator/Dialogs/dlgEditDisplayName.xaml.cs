/*
 * Shows a dialog that edits the display name of a workflow display-name object and saves it
 * through ServiceInterface.EditWorkflowDisplayName. The constructor keeps the object and
 * translates the texts, Window_Loaded fills the text box from it, and btnOK_Click compares,
 * validates and saves.
 */
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using MahApps.Metro.Controls;

using System.Windows;
using System.Windows.Controls;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgEditDisplayName.xaml
    /// </summary>
    public partial class dlgEditDisplayName : MetroWindow
    {
        /// <summary>
        /// The object passed to the constructor; its DisplayName is overwritten only on a
        /// successful save.
        /// </summary>
        public RALVIDOR.Flowster.Administrator.AdministrationService.WorkflowDisplayName dispToEdit = new WorkflowDisplayName();
        public dlgEditDisplayName(RALVIDOR.Flowster.Administrator.AdministrationService.WorkflowDisplayName displayName)
        {
            InitializeComponent();
            dispToEdit = displayName;
            txtName.Focus();
            this.Title = LMC.Word["edit_display_name", LMC.TranslateTypes.UpperFirstLetters];
            label1.Content = LMC.Word["display_name", LMC.TranslateTypes.UpperFirstLetters] + ":";

        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // An unchanged name closes the dialog with a false result and makes no service call.
            if (txtName.Text == dispToEdit.DisplayName)
            {
                this.DialogResult = false;
                Close();
            }
            else
            {
                // Empty text or a leading space keeps the dialog open; only the leading-space case
                // shows a message.
                if (txtName.Text != string.Empty && TextValidationIsOK(txtName))
                {
                    dispToEdit.DisplayName = txtName.Text;
                    RALVIDOR.Flowster.Administrator.Classes.ServiceInterface.EditWorkflowDisplayName(dispToEdit);
                    DialogResult = true;
                    Close();
                }
            }
        }
        private bool TextValidationIsOK(TextBox txtBox)
        {
            // Only a space as the first character is rejected; trailing or inner spaces pass.
            if (txtBox.Text.IndexOf(" ") == 0)
            {
                MessageBox.Show(LMC.Phrase["Empty space is not allowed in the beginning"], LMC.Phrase["error"], MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
            return true;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
            txtName.Text = dispToEdit.DisplayName;
        }

        private void txtName_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Pushes the text to its binding source on every keystroke.
            txtName.GetBindingExpression(TextBox.TextProperty).UpdateSource();
        }



    }
}
