/*
 * Manages the list of Active Directory domains held by the administration service. The domains are
 * loaded into the list view's DataContext, and picking one fills the details group for editing.
 * The add, delete and save actions each call the service and then fetch the list again. Saving
 * validates the fields, checks the credentials on a copy of the domain, and tests the LDAP
 * connection before it calls EditDomain. A separate button reads the site names straight from the
 * directory, so the user can pick one for the site box.
 */
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using RALVIDOR.Flowster.Administrator.Dialogs;
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace RALVIDOR.Flowster.Administrator.Pages
{
    /// <summary>
    /// Interaction logic for pgDomains.xaml
    /// </summary>
    public partial class pgDomains : Page
    {
        /// <summary>
        /// One-shot flag for Page_Loaded: when it is true, the next Loaded event only applies the
        /// theme, clears the flag, and skips the reload and the translation.
        /// </summary>
        public bool _alreadyLoaded = false;

        public pgDomains()
        {
            InitializeComponent();
        }

        #region Reload Functions
        /// <summary>
        /// Fetches the domains again, rebinds the list and hides the details group. Passing true
        /// makes the next Page_Loaded skip its own reload, so that event does not fetch the list a
        /// second time.
        /// </summary>
        public void ReloadDomains(bool alreadyLoaded = false)
        {
            List<ADDomain> dmns = ServiceInterface.GetADDomains(true);
            uiLviewDomains.DataContext = dmns;
            grpDetails.Visibility = Visibility.Collapsed;
            _alreadyLoaded = alreadyLoaded;
        }
        #endregion

        #region Window Loaded
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            // The theme is applied on every Loaded event, before the early return, so the page is
            // themed even when the reload is skipped.
            AdministratorThemeManager.ApplyTheme(this);
            if (_alreadyLoaded)
            {
                _alreadyLoaded = false;
                return;
            }
            ReloadDomains();
            TranslatePageDomains();
        }
        #endregion

        #region Translate Page

        /// <summary>
        /// Sets the captions of the page's controls from the LMC word and phrase tables; the labels
        /// get a trailing colon.
        /// </summary>
        private void TranslatePageDomains()
        {
            grpDetails.Header = LMC.Word["details", LMC.TranslateTypes.UpperFirstLetters];
            TranslateControlsContent.TranslateLabelContent(lblName);
            lblUsername.Content = LMC.Word["username", LMC.TranslateTypes.UpperFirstLetters] + ":";
            lblPassword.Content = LMC.Word["password", LMC.TranslateTypes.UpperFirstLetters] + ":";
            btnSaveChanges.Content = LMC.Word["save_changes", LMC.TranslateTypes.UpperFirstLetters];
            btnAddDomain.Content = LMC.Word["add_domain", LMC.TranslateTypes.UpperFirstLetters];
            btnDeleteDomain.Content = LMC.Word["delete_domain", LMC.TranslateTypes.UpperFirstLetters];

            grpDetails.Header = LMC.Word["details", LMC.TranslateTypes.UpperFirstLetters];
            btnSaveChanges.Content = LMC.Word["save_changes", LMC.TranslateTypes.UpperFirstLetters];
            btnTestConnection.Content = LMC.Word["test_connection", LMC.TranslateTypes.UpperFirstLetters];
            chkSSL.Content = LMC.Phrase["SSL Connection"];
            colDomains.Header = LMC.Word["domains", LMC.TranslateTypes.UpperFirstLetters];
            lblShortName.Content = LMC.Word["shortname", LMC.TranslateTypes.UpperFirstLetters] + ":";
        }
        #endregion

        /// <summary>
        /// Copies the selected domain into the edit boxes, or hides the details group when nothing
        /// is selected, such as after the DataContext is replaced.
        /// </summary>
        private void uiLviewDomains_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (uiLviewDomains.SelectedItem != null)
            {
                grpDetails.Visibility = Visibility.Visible;
                txtName.Text = (uiLviewDomains.SelectedItem as ADDomain).FQDN;
                txtShortName.Text = (uiLviewDomains.SelectedItem as ADDomain).ShortName;
                txtADSite.Text = (uiLviewDomains.SelectedItem as ADDomain).siteName;
                txtLDAP.Text = (uiLviewDomains.SelectedItem as ADDomain).LDAP;
                txtUsername.Text = (uiLviewDomains.SelectedItem as ADDomain).Username.Split('\\').Last();
                pwdPassword.Password = (uiLviewDomains.SelectedItem as ADDomain).Password;
                chkSSL.IsChecked = (uiLviewDomains.SelectedItem as ADDomain).UseSSL;
            }
            else
            {
                grpDetails.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// The list is fetched again after the dialog closes, whatever the dialog's result.
        /// </summary>
        private void btnAddDomain_Click(object sender, RoutedEventArgs e)
        {
            dlgAddDomain dlg = new dlgAddDomain();
            dlg.ShowDialog();
            List<ADDomain> dmns = ServiceInterface.GetADDomains(true);
            uiLviewDomains.DataContext = dmns;
        }

        private void btnDeleteDomain_Click(object sender, RoutedEventArgs e)
        {
            if (uiLviewDomains.SelectedItem != null)
            {
                // Deleting is refused while the list holds a single entry, so at least one domain
                // always remains.
                if (uiLviewDomains.Items.Count == 1)
                {
                    MessageBox.Show(LMC.Word["MG148", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                // A domain that the service reports as in use, matched by its FQDN, cannot be
                // deleted.
                if (ServiceInterface.CheckUserDomainIsUsed((uiLviewDomains.SelectedItem as ADDomain).FQDN))
                {
                    MessageBox.Show(LMC.Word["MG149", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                if (MessageBox.Show(LMC.Word["MG150", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["confirmation", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK)
                {
                    ServiceInterface.DeleteDomain((uiLviewDomains.SelectedItem as ADDomain));
                    List<ADDomain> dmns = ServiceInterface.GetADDomains(true);
                    uiLviewDomains.DataContext = dmns;
                }
            }
        }

        /// <summary>
        /// Saves the details group back into the selected domain. Each required box is checked in
        /// turn, and the first empty one shows its own warning and stops the save.
        /// </summary>
        private void btnSaveChanges_Click(object sender, RoutedEventArgs e)
        {
            if (uiLviewDomains.SelectedItem != null)
            {
                ADDomain domain = (uiLviewDomains.SelectedItem as ADDomain);
                if (txtName.Text == "")
                {
                    MessageBox.Show(LMC.Word["MG151", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                if (txtShortName.Text == "")
                {
                    MessageBox.Show(LMC.Phrase["ShortName cannot be empty!"], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                if (txtUsername.Text == "")
                {
                    MessageBox.Show(LMC.Word["MG152", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                if (pwdPassword.Password == "")
                {
                    MessageBox.Show(LMC.Word["MG153", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                // An empty LDAP box skips the whole save and shows the warning in the else branch.
                if (txtLDAP.Text != "")
                {
                    // Duplicate FQDNs are found case-insensitively against a fresh list from the
                    // service. The domain's own current FQDN is allowed, so saving without
                    // renaming passes.
                    if (ServiceInterface.GetADDomains(true).Any(x => x.FQDN.ToLower().Equals(txtName.Text.ToLower())) && txtName.Text.ToLower() != domain.FQDN.ToLower())
                    {
                        MessageBox.Show(LMC.Word["MG154", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;
                    }
                    // The values are written into the selected list item itself, before the
                    // credential and connection checks below run.
                    domain.FQDN = (txtName.Text);
                    domain.LDAP = txtLDAP.Text;
                    domain.Username = txtUsername.Text;
                    domain.Password = pwdPassword.Password;
                    domain.UseSSL = (chkSSL.IsChecked == null ? false : (bool)chkSSL.IsChecked);
                    domain.ShortName = txtShortName.Text;
                    domain.siteName = txtADSite.Text;
                    try
                    {
                        // A clone is validated instead of the domain, so that the prefixed user
                        // name "ShortName\Username" is used only for this check and is not stored.
                        ADDomain checkDomain = ObjectCopier.CloneObject<ADDomain>(domain);
                        checkDomain.Username = txtShortName.Text + "\\" + txtUsername.Text;
                        if (!ServiceInterface.ValidateCredentials(checkDomain, false, txtUsername.Text, domain.Password))
                        {
                            MessageBox.Show(LMC.Phrase["The password is incorrect or could not be validated. Please check the credentials!"], "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception thrown by the validation, such as a host name that cannot
                        // be reached, is shown with a hint to check the FQDN, and the save stops.
                        MessageBox.Show(ex.Message + LMC.Phrase[" Please check if FQDN is valid."], "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }
                    string port = "636";
                    string ldap = domain.LDAP.ToLower().Replace("ldap://", "");
                    if (domain.UseSSL)
                        if (ldap.Contains(':'))
                        {
                            port = ldap.Split(':').Last();
                            if (port.Contains('/'))
                            {
                                int indx = port.IndexOf("/");
                                if (indx > 0)
                                {
                                    port = port.Substring(0, indx);
                                }
                            }
                        }

                    // Strips ":port" from the address, so the example becomes "host/dc=x". Without
                    // SSL the port stays 636, and the address is changed only if it contains
                    // ":636".
                    ldap = ldap.Replace(":" + port, "");
                    // The password argument also sets domain.Password to the password box value,
                    // which the domain already holds from the step above.
                    if (!ServiceInterface.TestLDAPConnection(domain.Username.Split('\\').Last(), domain.Password = pwdPassword.Password, domain.FQDN, ldap, Convert.ToInt32(port), domain.UseSSL))
                    {
                        MessageBox.Show(LMC.Word["MG73", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;
                    }

                    // A success message is shown only when EditDomain returns true. A false result
                    // shows nothing.
                    if (ServiceInterface.EditDomain(domain))
                    {
                        MessageBox.Show(LMC.Word["MG155", LMC.TranslateTypes.UpperFirstLetters], "Info");
                    }


                }
                else
                {
                    MessageBox.Show(LMC.Word["MG156", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters]);
                    return;
                }
            }
        }

        /// <summary>
        /// Reads the selected domain object rather than the edit boxes, so edits that the save
        /// handler has not written are not part of this test. The port and address are parsed the
        /// same way as in the save handler.
        /// </summary>
        private void btnTestConnection_Click(object sender, RoutedEventArgs e)
        {
            if (uiLviewDomains.SelectedItem != null)
            {
                ADDomain domain = (uiLviewDomains.SelectedItem as ADDomain);
                string port = "636";
                string ldap = domain.LDAP.ToLower().Replace("ldap://", "");
                if (domain.UseSSL)
                    if (ldap.Contains(':'))
                    {
                        port = ldap.Split(':').Last();
                        if (port.Contains('/'))
                        {
                            int indx = port.IndexOf("/");
                            if (indx > 0)
                            {
                                port = port.Substring(0, indx);
                            }
                        }
                    }

                ldap = ldap.Replace(":" + port, "");
                if (ServiceInterface.TestLDAPConnection(domain.Username.Split('\\').Last(), domain.Password, domain.FQDN, ldap, Convert.ToInt32(port), domain.UseSSL))
                {
                    MessageBox.Show(LMC.Phrase["Successfully authenticated to ldap server "] + ldap + LMC.Phrase[" using the provided credentials."], "Info");
                }
                else
                {
                    MessageBox.Show(LMC.Phrase["Error with ldap server "] + ldap + LMC.Phrase[". Please check the provided credentials and settings."], "Info");
                }
            }
        }

        /// <summary>
        /// Requires a domain name, then lets the user pick a site from the directory and puts the
        /// chosen name in the site box. Lookup errors are shown as a plain message box.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (txtName.Text == "")
            {
                MessageBox.Show(LMC.Phrase["Please enter domain name. Also username and password if different credentials are required."]);
                return;
            }
            try
            {
                var directorySites = GetDirectorySites();
                dlgChooseSite dlg = new dlgChooseSite(directorySites);
                dlg.ShowDialog();
                // DialogResult is a nullable bool, so only an explicit true copies the result;
                // closing the dialog in any other way leaves the site box unchanged.
                if (dlg.DialogResult == true)
                {
                    txtADSite.Text = dlg.res;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Lists the names of the site objects under the configuration naming context of the domain
        /// typed in the name box. An empty search result gives an empty list.
        /// </summary>
        public List<string> GetDirectorySites()
        {

            // Binds to rootDSE on the typed domain with the typed user name and password;
            // configurationNamingContext is read from it to locate the configuration partition.
            DirectoryEntry rootNamingContext = new DirectoryEntry(@"LDAP://" + txtName.Text + "/rootDSE", txtUsername.Text, pwdPassword.Password);
            string strConfigName = rootNamingContext.Properties["configurationNamingContext"].Value.ToString();

            // This second entry is opened with no explicit user name or password.
            DirectoryEntry sitesContainer = new DirectoryEntry(@"LDAP://" + strConfigName);
            DirectorySearcher searcher = new DirectorySearcher(sitesContainer);
            searcher.Filter = "(objectClass=site)";
            searcher.PropertiesToLoad.Add("name");

            System.DirectoryServices.SearchResultCollection resultCol = searcher.FindAll();

            List<string> sites = new List<string>();
            foreach (System.DirectoryServices.SearchResult resEnt in resultCol)
            {
                // Takes the first value of each result's name attribute as the site name.
                string cn = resEnt.Properties["name"][0].ToString();
                sites.Add(cn);
            }
            return sites;
        }
    }
}
