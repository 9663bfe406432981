/*
 * Collects a name and description for a new client application and builds the public client object
 * from them. OK rejects an empty name or one the service reports as existing. Otherwise it fills
 * client with a generated hash, empty agent, user, group and setting lists and all Show flags set,
 * then closes with DialogResult true so the caller can read client.
 */
using MahApps.Metro.Controls;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgClient.xaml
    /// </summary>
    public partial class dlgClient : MetroWindow
    {
        public AdministrationService.CClient client = new AdministrationService.CClient();

        public dlgClient()
        {
            InitializeComponent();
            txtClntName.Focus();
            this.Title = Classes.LMC.Word["add_client_app", Classes.LMC.TranslateTypes.UpperFirstLetters];
            lblClientAppName.Content = Classes.LMC.Word["client_app_name", Classes.LMC.TranslateTypes.UpperFirstLetters] + ":";
            lblClientAppDescription.Content = Classes.LMC.Word["client_app_description", Classes.LMC.TranslateTypes.UpperFirstLetters] + ":";
            btnCancelTXT.Text = Classes.LMC.Word["cancel", Classes.LMC.TranslateTypes.UpperFirstLetters];
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Classes.AdministratorThemeManager.ApplyTheme(this);
        }

        /// <summary>
        /// new Client ok button click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClntOK_Click(object sender, RoutedEventArgs e)
        {
            if (txtClntName.Text != "")
            {
                // The existence check runs before any field of client is changed, so a rejected
                // name leaves the object untouched.
                if (Classes.ServiceInterface.CheckClientExists(txtClntName.Text))
                {
                    MessageBox.Show(Classes.LMC.Word["MG40", Classes.LMC.TranslateTypes.UpperFirstLetters], Classes.LMC.Word["info", Classes.LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }

                client.ClientName = txtClntName.Text;
                client.ClientDescription = txtClntDescription.Text;
                // 32 random bytes are Base64 encoded (44 characters) and appended to the name
                // before hashing, so the hash input differs even for two clients with the same
                // name.
                byte[] seed = new byte[32];
                using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
                {
                    rng.GetBytes(seed);
                }
                client.ClientHash = Classes.ServiceInterface.CreateMD5Hash(client.ClientName + Convert.ToBase64String(seed));
                // The new client starts with empty, non-null lists for agents, users, groups and
                // settings, and with agents, configuration, security and settings all shown.
                client.Agents = new List<AdministrationService.CAgent>();
                client.Users = new List<AdministrationService.GroupUserBase>();
                client.Groups = new List<AdministrationService.GroupUserBase>();
                client.Settings = new List<AdministrationService.CClientSetting>();
                client.ShowAgents = true;
                client.ShowConfiguration = true;
                client.ShowSecurity = true;
                client.ShowSettings = true;

                // Setting DialogResult to true makes ShowDialog return true, the signal that
                // client is complete.
                this.DialogResult = true;
                this.Close();
            }
            else
            {
                MessageBox.Show(Classes.LMC.Word["please_enter_the_client_app_name", Classes.LMC.TranslateTypes.OnlyFirst], Classes.LMC.Word["info", Classes.LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        private void btnClntCancel_Click(object sender, RoutedEventArgs e)
        {
            // False tells the caller to discard client.
            this.DialogResult = false;
            this.Close();
        }
    }
}
