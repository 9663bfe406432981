/*
 * Renames a workflow version. On load, the text box shows the version's current name. OK closes
 * with a false result if the name is unchanged; otherwise it validates the new name, stores it on
 * the caller's version object, and sends that object to the service.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Microsoft.Win32;
using MahApps.Metro.Controls;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgEditVersion.xaml
    /// </summary>
    public partial class dlgEditVersion : MetroWindow
    {
        public WorkflowVersion versionToEdit = new WorkflowVersion();

        public dlgEditVersion(WorkflowVersion version)
        {
            InitializeComponent();
            // The caller's object is kept, not copied, so a successful rename is also visible in
            // the caller's VersionName.
            versionToEdit = version;
            this.txtName.Focus();
            this.Title = LMC.Word["edit_version", LMC.TranslateTypes.UpperFirstLetters];
            this.label1.Content = LMC.Word["version", LMC.TranslateTypes.UpperFirstLetters] + ":";

        }



        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // An unchanged name means there is nothing to save, so the dialog reports false
            // without calling the service.
            if (txtName.Text == versionToEdit.VersionName)
            {
                DialogResult = false;
                Close();
                return;
            }

            // An empty name does nothing: no message is shown and the dialog stays open.
            if (txtName.Text != String.Empty)
            {
                bool NameIsOK = TextValidationIsOK(txtName);
                if (NameIsOK == true)
                {
                    versionToEdit.VersionName = txtName.Text;
                    ServiceInterface.EditWorkflowVersion(versionToEdit);
                    DialogResult = NameIsOK;
                }
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
            txtName.Text = versionToEdit.VersionName;
        }

        private bool TextValidationIsOK(TextBox txtBox)
        {
            // Only a leading space is rejected; for example, "abc" and "a b" pass, but " abc"
            // fails because IndexOf returns 0.
            if (txtBox.Text.IndexOf(" ") == 0)
            {
                MessageBox.Show(LMC.Phrase["Empty space is not allowed in the beginning"], LMC.Phrase["error"], MessageBoxButton.OK, MessageBoxImage.Hand);
                return false;
            }
            return true;
        }

        private void txtName_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Pushes each keystroke to the bound source immediately, instead of waiting for the
            // TextBox's default update when it loses focus.
            txtName.GetBindingExpression(TextBox.TextProperty).UpdateSource();
        }
    }
}
