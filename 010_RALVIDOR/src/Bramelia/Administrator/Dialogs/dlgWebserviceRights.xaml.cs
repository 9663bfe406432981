/*
 * Dialog for choosing which users and groups may use a web service. On load, it resolves the
 * service's existing WebserviceUser and WebserviceGroup entries into group-child and group objects
 * through the service interface and hands them to the UserAssigments control. On OK, it rebuilds
 * both lists from the control's selected items and sets DialogResult true.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;
using System.Xaml;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using MahApps.Metro.Controls;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgWebserviceRights.xaml
    /// </summary>
    public partial class dlgWebserviceRights : MetroWindow
    {
        #region Properties
        /// <summary>
        /// The initializer is replaced by the constructor argument, and the dialog edits that
        /// instance's collections in place.
        /// </summary>
        public WebserviceInstance webserviceSent = new WebserviceInstance();

        #endregion

        public dlgWebserviceRights(WebserviceInstance webservice)
        {
            InitializeComponent();
            webserviceSent = webservice;

            //Localize dialog and buttons
            this.Title = LMC.Word["web_service_rights", LMC.TranslateTypes.OnlyFirst];
            cancelBtn.Text = LMC.Word["cancel", LMC.TranslateTypes.UpperFirstLetters];
        }

        #region Button Click Events

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Both lists are cleared before rebuilding, so the selection replaces the earlier
            // assignments instead of merging with them; the caller's instance is changed even
            // though only DialogResult signals the outcome.
            webserviceSent.WebserviceGroups.Clear();
            webserviceSent.WebserviceUsers.Clear();
            foreach (GroupUserBase obj in UserAssigments.GetSelectedItems())
            {
                // The check compares exact types, so a subclass of GroupChild or GroupContainer
                // matches neither branch and is dropped.
                if (obj.GetType() == typeof(GroupChild))
                {
                    WebserviceUser WSUser = new WebserviceUser();
                    WSUser.ID_Webservice = webserviceSent.ID;
                    WSUser.ID_Group_Child = ((GroupChild)obj).ID;
                    webserviceSent.WebserviceUsers.Add(WSUser);
                }
                else if (obj.GetType() == typeof(GroupContainer))
                {
                    WebserviceGroup WSGroup = new WebserviceGroup();
                    WSGroup.ID_Webservice = webserviceSent.ID;
                    WSGroup.ID_Group = ((GroupContainer)obj).ID;
                    webserviceSent.WebserviceGroups.Add(WSGroup);
                } 
            }

            this.DialogResult = true;
        }

        #endregion

        private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
            List<GroupUserBase> bases = new List<GroupUserBase>();

            foreach (WebserviceUser wsUser in webserviceSent.WebserviceUsers)
            {
                // Users are added before groups, and each ID costs one service lookup.
                bases.Add(ServiceInterface.getChildForID(wsUser.ID_Group_Child));
            }
            foreach (WebserviceGroup wsGroup in webserviceSent.WebserviceGroups)
            {
                bases.Add(ServiceInterface.getGroupForID(wsGroup.ID_Group));
            }

            UserAssigments.items = bases;

        }
    }
}
