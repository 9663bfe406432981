/*
 * Asks for a version name and closes with a true result only when the text is non-empty and does
 * not start with a space. The accepted text is left in the public version field for the caller.
 */
using RALVIDOR.Flowster.Designer.Classes;
using RALVIDOR.Flowster.Designer.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using System.Windows;

namespace RALVIDOR.Flowster.Designer.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgVersion.xaml
    /// </summary>
    public partial class dlgVersion
    {
        /// <summary>
        /// Set from the text box before validation, so after a rejected leading-space entry it
        /// holds that text while the dialog stays open.
        /// </summary>
        public string version = "";

        public dlgVersion()
        {
            InitializeComponent();
            txtName.Focus();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(txtName.Text))
            {
                version = txtName.Text;
                if (TextValidationIsOK(txtName))
                {
                    DialogResult = true;
                    Close();
                }
            }
            else
            {
                MessageBox.Show(LMC.Word["MG123", LMC.TranslateTypes.UpperFirstLetters]);
                return;
            }
        }

        /// <summary>
        /// Only the first character is checked: " 1.0" is rejected and "1.0 " passes.
        /// </summary>
        private bool TextValidationIsOK(System.Windows.Controls.TextBox txtBox)
        {
            if (txtBox.Text.IndexOf(" ") == 0)
            {
                MessageBox.Show(LMC.Phrase["Empty space is not allowed in the beginning."], LMC.Phrase["error"], MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
            return true;
        }

        private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
        {
            DesignerThemeManager.ApplyTheme(this);
        }
    }
}
