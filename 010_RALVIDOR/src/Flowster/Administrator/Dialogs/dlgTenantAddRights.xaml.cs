/*
 * Grants users management rights on a tenant. They are chosen in an upload control that can hold
 * single users and groups. Save expands each selected group into its members through the service,
 * turns every individual into a User_DTO carrying SAMAccount and Domain, and appends to the
 * tenant's MappedUsers those whose account name is not already there. It then sends the whole
 * unfiltered list to the service. Two load handlers share one name with different argument types:
 * the EventArgs one applies the theme and gives the control an empty list, and the RoutedEventArgs
 * one applies the theme and translates the texts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MahApps.Metro.Controls;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using System.Windows.Controls;
using RALVIDOR.Flowster.Administrator.UserControls;
using System.Windows;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgTenantAddRights.xaml
    /// </summary>
    public partial class dlgTenantAddRights
    {

        public CTenant selectedTenant { get; set; }

        public dlgTenantAddRights(CTenant tenant)
        {
            InitializeComponent();
            this.selectedTenant = tenant;
        }

        public void TranslateDialog()
        {
            Title = LMC.Phrase["Add Rights"];
            lblDescription.Content =LMC.Phrase["Here you can add users to manage this tenant:"];
            btnSaveTXT.Text = LMC.Word["save", LMC.TranslateTypes.UpperFirstLetters];
            btnCancelTXT.Text = LMC.Word["cancel", LMC.TranslateTypes.UpperFirstLetters];
        }

        public void window_editWFright_loaded(object sender, System.EventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
            var list = new List<GroupUserBase>();
            // Starts the selection control with an empty item list.
            ui_uploadControl2.items = list;
        }

        public void btn_Save_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            List<GroupUserBase> selectedItems = this.ui_uploadControl2.GetSelectedItems();
            List<GroupChild> allSelectedInidividuals = new List<GroupChild>();

            foreach (GroupUserBase item in selectedItems)
            {
                // The exact type is compared, so an item whose runtime type is a subclass of
                // GroupContainer or GroupChild matches neither branch and is skipped.
                if (item.GetType() == typeof(GroupContainer))
                {
                    List<GroupChild> childs = ServiceInterface.GetUsersInGroup(item as GroupContainer);
                    allSelectedInidividuals.AddRange(childs);
                }
                else if (item.GetType() == typeof(GroupChild))
                {
                    var childItem = item as GroupChild;
                    allSelectedInidividuals.Add(childItem);
                }
            }

            var allMappedUsers = new List<User_DTO>();
            foreach (GroupChild child in allSelectedInidividuals)
            {
                var newMappedUser = new User_DTO();
                newMappedUser.SAMAccount = child.Identifier;
                newMappedUser.Domain = child.Domain;
                allMappedUsers.Add(newMappedUser);
            }


            foreach (var user in allMappedUsers)
            {
                // Only SAMAccount is compared, case-insensitively, and Domain is ignored: "alice"
                // and "ALICE" from different domains count as one user. Since MappedUsers grows
                // inside this loop, a user picked twice, once directly and once through a group,
                // is added only once.
                if (!selectedTenant.MappedUsers.Any(x => x.SAMAccount.ToLower().Equals(user.SAMAccount.ToLower())))
                {
                    selectedTenant.MappedUsers.Add(user);
                }
            }

            // allMappedUsers goes to the service unfiltered, including accounts already mapped and
            // repeats.
            ServiceInterface.SetUsersForTenant(allMappedUsers, selectedTenant.ID);
            this.DialogResult = true;
            this.Close();
        }

        private void window_editWFright_loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
            TranslateDialog();
        }
    }
}
