/*
 * Edits which users and groups hold rights on a given client. On load, the client's Users and
 * Groups are merged into one list for the UserAssigments control. On save, the control's selected
 * items are split back into Users (GroupChild) and Groups (GroupContainer), each keeping the
 * RestAPIToken its user had before, and the client is sent to the service.
 */
using RALVIDOR.Flowster.Administrator.AdministrationService;
using MahApps.Metro.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgClientRights.xaml
    /// </summary>
    public partial class dlgClientRights : MetroWindow
    {
        public CClient client = new CClient();

        public dlgClientRights(CClient sentClient)
        {
            client = sentClient;
            InitializeComponent();

            this.Title = Classes.LMC.Word["edit_rights", Classes.LMC.TranslateTypes.UpperFirstLetters];
            label3.Content = Classes.LMC.Word["assigned_groups_and_users", Classes.LMC.TranslateTypes.OnlyFirst] + ":";
            btnCancelTXT.Text = Classes.LMC.Word["cancel", Classes.LMC.TranslateTypes.UpperFirstLetters];
            btnSaveTXT.Text = Classes.LMC.Word["save", Classes.LMC.TranslateTypes.UpperFirstLetters];
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Closes without calling the service or changing client.
            this.Close();
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {

            List<GroupUserBase> newlists = UserAssigments.GetSelectedItems();
            // All with an always-true lambda visits every selected item. Each item gets the token
            // of the old user entry with the same ID, or the default when none matches, as for
            // groups or newly added users. This must run before client.Users is replaced below.
            newlists.All(x =>
            {
                x.RestAPIToken = client.Users.Where(y => y.ID.Equals(x.ID)).Select(z => z.RestAPIToken).FirstOrDefault();
                return true;
             });

            client.Users = new List<GroupUserBase>();
            client.Groups = new List<GroupUserBase>();
            foreach (GroupUserBase rest in newlists)
            {
                // The two type checks are independent; an item of neither type is dropped from
                // both lists.
                if (rest is GroupChild)
                {
                    client.Users.Add(rest);
                }
                if (rest is GroupContainer)
                {
                    client.Groups.Add(rest);
                }
            }

            Classes.ServiceInterface.UpdateClientRights(client);
            this.DialogResult = true;
            this.Close();
        }


        /// <summary>
        /// Load Event to enable Theming for Window
        /// </summary>
        /// <param name="sender">Sender Object</param>
        /// <param name="e">Event Paramenters</param>
        private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
        {
            Classes.AdministratorThemeManager.ApplyTheme(this);
            List<AdministrationService.GroupUserBase> items = new List<AdministrationService.GroupUserBase>();
            foreach (AdministrationService.GroupUserBase guob in client.Users)
            {
                items.Add(guob);
            }
            foreach (AdministrationService.GroupUserBase guob in client.Groups)
            {
                items.Add(guob);
            }
            UserAssigments.items = items;

        }
    }
}
