/*
 * Lets the user pick one registered domain, optionally including an entry for the local machine,
 * and hands the choice back through public fields. On load, the domain list from ServiceInterface
 * is bound to the name box. On OK, the list is fetched again and the same local entry is appended.
 * The entry whose FQDN matches the typed text case-insensitively is stored in selectedDomain and
 * adObject before the dialog closes with DialogResult true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using MahApps.Metro.Controls;
using RALVIDOR.Flowster.Administrator.Classes;
using System.DirectoryServices;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgChooseDomain.xaml
    /// </summary>
    public partial class dlgChooseDomain : MetroWindow
    {
        /// <summary>
        /// Set once from the constructor and read by both the load and OK handlers, so the local
        /// entry both appears in the list and can be matched when chosen.
        /// </summary>
        private bool showLocal = false;
        public string selectedLDAP = "";
        public string selectedDomain = "";
        public AdministrationService.ADDomain adObject = new AdministrationService.ADDomain();

        public dlgChooseDomain(bool showlocal)
        {
            InitializeComponent();
            this.showLocal = showlocal;
            this.txtName.Focus();

            this.Title = LMC.Word["choose_domain", LMC.TranslateTypes.UpperFirstLetters];
            this.lblChooseDomain.Content = LMC.Word["please_choose_a_domain", LMC.TranslateTypes.OnlyFirst];
            this.btnCancel.Text = LMC.Word["cancel", LMC.TranslateTypes.UpperFirstLetters];
        }

        private void btnClntOK_Click(object sender, RoutedEventArgs e)
        {
            this.selectedLDAP = this.txtName.SelectedValue.ToString();

            List<RALVIDOR.Flowster.Administrator.AdministrationService.ADDomain> cD = ServiceInterface.GetADDomains(false);
            if (this.showLocal)
            {
                // The local pseudo-domain uses the WinNT provider path of this computer and the
                // FQDN MACHINE, so typing machine in any letter case selects it.
                cD.Add(new RALVIDOR.Flowster.Administrator.AdministrationService.ADDomain { FQDN = "MACHINE", LDAP = string.Format("WinNT://{0},computer", Environment.MachineName), Username = "local", Password = "local" });
            }

            // First throws InvalidOperationException when no FQDN matches the typed text.
            this.selectedDomain = cD.Where(x => x.FQDN.ToLower() == this.txtName.Text.ToLower()).First().FQDN;

            this.adObject = cD.Where(x => x.FQDN.ToLower() == this.txtName.Text.ToLower()).First();
            DialogResult = true;
            this.Close();
        }

        private void btnClntCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            this.Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);

            List<RALVIDOR.Flowster.Administrator.AdministrationService.ADDomain> cD = ServiceInterface.GetADDomains(false);
            if (this.showLocal)
            {
                cD.Add(new RALVIDOR.Flowster.Administrator.AdministrationService.ADDomain { FQDN = "MACHINE", LDAP = string.Format("WinNT://{0},computer", Environment.MachineName), Username = "local", Password = "local" });
            }

            this.txtName.DataContext = cD;
        }
    }
}
