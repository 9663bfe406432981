/*
 * Collects a new Active Directory domain's FQDN, short name, LDAP path, credentials, SSL flag and
 * optional site, checks them, and registers the domain through ServiceInterface. The OK handler
 * runs its checks in a fixed order: required fields, a duplicate FQDN lookup, a credential check
 * on a cloned copy, then a live LDAP connection test. It stops at the first failure with a message
 * box. Only when every check passes is AddDomain called and the dialog closed with DialogResult
 * true. The site button reads the site list straight from the directory through GetDirectorySites,
 * using the same name and credential fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using MahApps.Metro.Controls;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using System.DirectoryServices;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgAddDomain.xaml
    /// </summary>
    public partial class dlgAddDomain : MetroWindow
    {
        public dlgAddDomain()
        {
            InitializeComponent();
            this.txtName.Focus();

            // Label texts come from the LMC word and phrase tables at construction, so they follow
            // the language active when the dialog is created.
            this.lblLdap.Content = LMC.Word["LDAP", LMC.TranslateTypes.UpperAllLetters] + ":";
            this.lblUsername.Content = LMC.Word["username", LMC.TranslateTypes.UpperFirstLetters] + ":";
            this.lblPassword.Content = LMC.Word["password", LMC.TranslateTypes.UpperFirstLetters] + ":";
            this.btnCancelTXT.Text = LMC.Word["cancel", LMC.TranslateTypes.UpperFirstLetters];

            TranslateControlsContent.TranslateLabelContent(this.lblName);

            this.chkSSL.Content = LMC.Phrase["Please check if the LDAP connection uses SSL (also specify the port in the LDAP field)"];
        }

        private void btnClntOK_Click(object sender, RoutedEventArgs e)
        {
            AdministrationService.ADDomain ad = new AdministrationService.ADDomain();
            // Field checks run one at a time and return on the first empty one, so the user sees a
            // single warning per click.
            if (this.txtName.Text == "")
            {
                MessageBox.Show(LMC.Phrase["FQDN cannot be empty!"], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            if (this.txtShortName.Text == "")
            {
                MessageBox.Show(LMC.Phrase["ShortName cannot be empty!"], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            if (this.txtLDAP.Text == "")
            {
                MessageBox.Show(LMC.Word["MG11", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            // The FQDN is compared case-insensitively with every registered domain, so a name that
            // differs only in letter case counts as a duplicate.
            if (ServiceInterface.GetADDomains(false).Any(x => x.FQDN.ToLower().Equals(this.txtName.Text.ToLower())))
            {
                MessageBox.Show(LMC.Phrase["The FQDN already exists. Please check your value."], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            if (this.txtUsername.Text == "")
            {
                MessageBox.Show(LMC.Word["MG13", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            if (this.pwdPassword.Password == "")
            {
                MessageBox.Show(LMC.Word["MG14", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            ad.LDAP = this.txtLDAP.Text;
            ad.FQDN = this.txtName.Text;
            ad.Username = this.txtUsername.Text;
            ad.Password = this.pwdPassword.Password;
            ad.IsMachineDomain = false;
            ad.UseSSL = this.chkSSL.IsChecked == true;
            ad.ShortName = this.txtShortName.Text;
            ad.siteName = this.txtADSite.Text;

            try
            {
                AdministrationService.ADDomain adTest = ObjectCopier.CloneObject<AdministrationService.ADDomain>(ad);
                adTest.Username = this.txtShortName.Text + "\\" + this.txtUsername.Text;
                if (!ServiceInterface.ValidateCredentials(adTest, false, this.txtUsername.Text, ad.Password))
                {
                    MessageBox.Show(LMC.Phrase["The password is incorrect or could not be validated. Please check the credentials!"], "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
            }
            catch (Exception ex)
            {
                // An exception from validation is shown with its own message plus a hint about the
                // FQDN, and nothing is saved.
                MessageBox.Show(ex.Message + LMC.Phrase[" Please check if FQDN is valid."], "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // lPt defaults to 636 and is replaced only when SSL is checked and the LDAP text holds
            // a colon; it is later parsed with Convert.ToInt32, so a non-numeric port raises a
            // FormatException.
            string lPt = "636";
            ad.Password = this.pwdPassword.Password;

            // Split out the port if one is given
            string p = ad.LDAP.ToLower().Replace("ldap://", "");
            if (ad.UseSSL == true)
                if (p.Contains(':'))
                {
                    lPt = p.Split(':').Last();
                    if (lPt.Contains('/'))
                    {
                        int pos = lPt.IndexOf("/");
                        if (pos > 0)
                        {
                            lPt = lPt.Substring(0, pos);
                        }
                    }
                }
            p = p.Replace(":" + lPt, "");

            // The connection test gets the bare user name, the host part with the port removed,
            // and the parsed port, and a failed test returns before anything is stored.
            if (!ServiceInterface.TestLDAPConnection(ad.Username, this.pwdPassword.Password, ad.FQDN, p, Convert.ToInt32(lPt), ad.UseSSL))
            {
                MessageBox.Show(LMC.Word["MG73", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            ServiceInterface.AddDomain(ad);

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
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Site lookup binds to the domain named in this field, so it is required; the user
            // name and password fields are passed as entered, even when empty.
            if (this.txtName.Text == "")
            {
                MessageBox.Show(LMC.Phrase["Please enter domain name. Also username and password if different credentials are required."]);
                return;
            }
            try
            {
                dlgChooseSite dlg = new dlgChooseSite(GetDirectorySites());
                dlg.ShowDialog();
                if (dlg.DialogResult == true)
                {
                    this.txtADSite.Text = dlg.res;
                }
            }
            catch (Exception ex)
            {
                // Any directory error from the lookup is shown as its raw message and leaves the
                // site field unchanged.
                MessageBox.Show(ex.Message);
            }
        }

        public List<string> GetDirectorySites()
        {
            // Reads the configuration naming context from the domain's rootDSE, then searches
            // under it for every object of class site and returns their names in search-result
            // order.
            DirectoryEntry objRootDSE = new DirectoryEntry("LDAP://" + this.txtName.Text + "/rootDSE", this.txtUsername.Text, this.pwdPassword.Password);

            string configurationContext = objRootDSE.Properties["configurationNamingContext"].Value.ToString();

            DirectoryEntry objSitesContainer = new DirectoryEntry("LDAP://" + configurationContext);
            DirectorySearcher objSearcher = new DirectorySearcher(objSitesContainer);
            objSearcher.Filter = "(objectClass=site)";
            objSearcher.PropertiesToLoad.Add("name");
            SearchResultCollection objResults = objSearcher.FindAll();
            List<string> siteNames = new List<string>();
            foreach (SearchResult objResult in objResults)
            {
                // Index 0 takes the first value of the multi-valued name property.
                string siteName = objResult.Properties["name"][0].ToString();
                siteNames.Add(siteName);
            }
            return siteNames;
        }
    }
}
