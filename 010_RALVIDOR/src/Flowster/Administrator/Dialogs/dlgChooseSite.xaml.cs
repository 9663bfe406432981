/*
 * Lets the user pick one site name from a list; after OK the caller reads res.
 */
using RALVIDOR.Flowster.Administrator.Classes;
using MahApps.Metro.Controls;
using System.Collections.Generic;
using System.Windows;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgChooseSite.xaml
    /// </summary>
    public partial class dlgChooseSite : MetroWindow
    {
        public List<string> sitesList = new List<string>();
        public string res = "";
        public dlgChooseSite(List<string> sites)
        {
            InitializeComponent();
            sitesList = sites;
            lstSites.DataContext = sites;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // With no selection res keeps its empty default while DialogResult is still true, so
            // an empty res means nothing was chosen.
            if (lstSites.SelectedItem != null)
            {
                res = lstSites.SelectedItem.ToString();
            }
            // Setting DialogResult on a modal window closes it.
            DialogResult = true;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
        }
    }
}
