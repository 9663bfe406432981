/*
 * Asks for a permission name and description, inserts the permission through ServiceInterface, and
 * closes with DialogResult true only when the insert succeeds.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using RALVIDOR.Flowster.Administrator.Classes;
using MessageBox = System.Windows.MessageBox;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgPermission.xaml
    /// </summary>
    public partial class dlgPermission
    {
        public dlgPermission()
        {
            InitializeComponent();

            txtPermissionName.Focus();

            //set form translation
            Title = LMC.Word["add_permission", LMC.TranslateTypes.UpperFirstLetters];
            lblPermissionName.Content = LMC.Word["permission_name", LMC.TranslateTypes.OnlyFirst];
            lblPermissionDescription.Content = LMC.Word["permission_description", LMC.TranslateTypes.OnlyFirst];
            btnCancel.Text = LMC.Word["cancel", LMC.TranslateTypes.UpperFirstLetters];
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
        }

        /// <summary>
        /// An empty result from InsertPermission counts as success. Any other text is shown as the
        /// error, and the dialog stays open. An empty name shows an info message instead of calling
        /// the service.
        /// </summary>
        private void btnClntOK_Click(object sender, RoutedEventArgs e)
        {
            if(txtPermissionName.Text != "")
            {
                string inserted = ServiceInterface.InsertPermission(txtPermissionName.Text, txtPermissionDescription.Text);
                if(inserted.Equals(string.Empty))
                {
                    DialogResult = true;
                    Close();
                }
                else
                {
                    MessageBox.Show(inserted, "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
    }
            }
            else
            {
                MessageBox.Show(LMC.Word["MG109", LMC.TranslateTypes.UpperFirstLetters], "Info", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// Closes without inserting anything, and ShowDialog returns false to the caller.
        /// </summary>
        private void btnClntCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }
    }
}
