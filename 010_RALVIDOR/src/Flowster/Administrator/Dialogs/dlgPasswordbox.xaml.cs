/*
 * Asks the signed-in Windows user for their password, checks it through
 * ServiceInterface.ValidateCredentials, and closes with DialogResult true only when the check
 * passes. The constructor sets localized texts from LMC.Word, and Window_Loaded applies the
 * administrator theme.
 */
using RALVIDOR.Flowster.Administrator.Classes;
using MahApps.Metro.Controls;
using System;
using System.Windows;
using System.Windows.Controls;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgPasswordbox.xaml
    /// </summary>
    public partial class dlgPasswordbox : MetroWindow
    {
        /// <summary>
        /// Assigned only after a successful validation, just before DialogResult becomes true, so
        /// it holds a checked password only in that case.
        /// </summary>
        public String Password { get; set; }

        public dlgPasswordbox()
        {
            InitializeComponent();
            label11.Content += Environment.UserName;

            txtClntName.Focus();

            this.Title = LMC.Word["password", LMC.TranslateTypes.UpperFirstLetters];
            label11.Content = LMC.Word["passsword_for", LMC.TranslateTypes.OnlyFirst];
            btnCancelTXT.Text = LMC.Word["cancel", LMC.TranslateTypes.UpperFirstLetters];
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
        }

        private void btnClntOK_Click(object sender, RoutedEventArgs e)
        {
            // An empty entry never reaches validation: an info message appears and the dialog
            // stays open.
            if (txtClntName.Password != "")
            {
                // Validation uses the current Windows account name rather than a typed user name;
                // on failure the error is shown and the user can retry.
                if (!ServiceInterface.ValidateCredentials(Environment.UserName, txtClntName.Password))
                {
                    MessageBox.Show(LMC.Word["MG107", LMC.TranslateTypes.UpperFirstLetters] + Environment.UserName,
                        LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK);
                    return;
                }
                this.Password = txtClntName.Password;
                this.DialogResult = true;
                this.Close();
            }
            else
            {
                MessageBox.Show(LMC.Word["MG108", LMC.TranslateTypes.UpperFirstLetters], "Info", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        private void btnClntCancel_Click(object sender, RoutedEventArgs e)
        {
            // Ends a modal ShowDialog with false and leaves Password untouched.
            this.DialogResult = false;
            this.Close();
        }
    }
}
