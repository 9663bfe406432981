/*
 * Small dialog that asks for a version name. OK stores the text in the public version field and
 * closes with DialogResult true only if the text is non-empty and does not start with a space;
 * otherwise a message box explains the rejection and the dialog stays open.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using MahApps.Metro.Controls;


namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgVersion.xaml
    /// </summary>
    public partial class dlgVersion : MetroWindow
    {
        public string version = "";

        public dlgVersion()
        {
            InitializeComponent();

            txtName.Focus();
        }
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            if (!String.IsNullOrEmpty(txtName.Text))
            {
                // version is assigned before validation, so it can hold text that was rejected.
                version = txtName.Text;
                if(TextValidationIsOK(txtName))
                {  
                this.DialogResult = true;
                this.Close();
            }
            }
            else
            {
                MessageBox.Show(LMC.Word["MG123", LMC.TranslateTypes.UpperFirstLetters]);
            }
        }
        private bool TextValidationIsOK(TextBox txtBox)
        {
            // Only a leading space is rejected; for example " v2" fails, while "v 2" or "v2 "
            // passes.
            if (txtBox.Text.IndexOf(" ") == 0)
            {
                MessageBox.Show(LMC.Phrase["Empty space is not allowed in the beginning"], LMC.Phrase["error"], MessageBoxButton.OK, MessageBoxImage.Hand);
                return false;
            }
            return true;
        }
        
        private void MetroWindow_Loaded(object sender, RoutedEventArgs e) {
            AdministratorThemeManager.ApplyTheme(this);
        }
    }
}
