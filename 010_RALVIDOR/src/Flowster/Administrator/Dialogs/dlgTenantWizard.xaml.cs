/*
 * Drives a three-page wizard that collects a new tenant's name, logo, SQL server, credentials and
 * database, then an optional Active Directory domain, then a super admin and portal options.
 * Wizard_Next checks each page as the user leaves it, calling ServiceInterface to test the tenant
 * name and the SQL login. Wizard_Finish copies the controls into result, domain, superadmin and
 * the option fields, sets finishOk and closes the window. The caller reads those public fields
 * afterwards. The config field is shared: both Wizard_Next and the database drop-down rebuild it
 * from the authentication choice, so it holds whichever of them ran last.
 */
using RALVIDOR.Flowster.Administrator.TemplateSelectors;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using MahApps.Metro.Controls;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.DirectoryServices;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Imaging;
using TextBox = System.Windows.Controls.TextBox;
using Wizard = Xceed.Wpf.Toolkit.Wizard;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgTenantWizard.xaml
    /// </summary>
    public partial class dlgTenantWizard : MetroWindow, INotifyPropertyChanged
    {
        /// <summary>
        /// Set only in Wizard_Finish from the two check boxes; the caller should trust these, with
        /// result, domain, superadmin and portalName, only when finishOk is true, because closing
        /// the window any other way leaves them at their defaults.
        /// </summary>
        public bool makeApproval = false;
        public bool finishOk = false;
        public bool makePortalCopy = false;

        public string portalName { get; set; }

        /// <summary>
        /// Backing field for flowsterAuth. It is false when the runtime-user option (index 0) is
        /// chosen and true for either credential-based option.
        /// </summary>
        private bool _flowsterAuth;

        public bool flowsterAuth
        {
            get
            {
                return _flowsterAuth;
            }
            set
            {
                // Raising PropertyChanged lets bindings on this window (DataContext is this) react
                // when cbx_auth_SelectionChanged flips the value.
                _flowsterAuth = value;
                this.OnPropertyChanged("flowsterAuth");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// SQL connection settings with the password already passed through
        /// ServiceInterface.EncryptString. It is overwritten by Wizard_Next on Page1 and by every
        /// opening of the database drop-down.
        /// </summary>
        public SQLConfiguration config { get; set; }
        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        
        /// <summary>
        /// Raw bytes of the chosen logo file; null until btnSetLogo_Click accepts an image, and
        /// reset to null when the image is too large.
        /// </summary>
        public byte[] Logo { get; set; }

        /// <summary>
        /// Runs from MetroWindow_Loaded after the theme is applied, so every caption is replaced by
        /// its LMC lookup before the wizard is shown.
        /// </summary>
        public void TranslateDialog()
        {
            this.Title = LMC.Phrase["New Tenant"];

            this.IntroPage.Title = LMC.Phrase["Welcome to the Add Tenant Wizard"];
            this.IntroPage.Description = LMC.Phrase["This Wizard will walk you through the process of adding a new tenant."];

            this.wizAddTenant.HelpButtonContent = LMC.Phrase["Help"];
            this.wizAddTenant.FinishButtonContent = LMC.Phrase["Finish"];
            this.wizAddTenant.CancelButtonContent= LMC.Phrase["Cancel"];
            // The arrows are appended outside the lookup, so translations hold only the word
            // itself.
            this.wizAddTenant.NextButtonContent= LMC.Phrase["Next"] + " >";
            this.wizAddTenant.BackButtonContent= "< "+ LMC.Phrase["Back"];

            this.Page1.Title = LMC.Phrase["Tenant Information"];
            this.Page1.Description = LMC.Phrase["Please provide the required tenant information."];

            this.lblFolderName.Content = LMC.Phrase["Name:"];
            this.btnLogoContent.Text = LMC.Phrase["Browse Logo"];
            this.lblServerIP.Content= LMC.Phrase["Server Name:"];
            this.lbl_auth.Content= LMC.Phrase["Authentication:"];
            this.lbl_sqlUser.Content= LMC.Phrase["User name:"];
            this.lbl_sqlPwd.Content= LMC.Phrase["Password:"];
            this.lblDBName.Content= LMC.Phrase["Database Name:"];

            this.Page2.Title = LMC.Phrase["AD Domain information"];
            this.Page2.Description = LMC.Phrase["(Optional*) Please provide the details related to the default Tenant Domain."];

            this.lblName.Content = LMC.Phrase["FQDN:"];
            this.txtName.ToolTip= LMC.Phrase["This must be the exact fully qualified domain name"];
            this.lblLdap.Content= LMC.Phrase["LDAP:"];
            this.lblUsername.Content= LMC.Phrase["Username:"];
            this.txtUsername.ToolTip= LMC.Phrase["Please make sure that the user has rights on the specified LDAP."];
            this.lblPassword.Content= LMC.Phrase["Password:"];
            this.btnTestCon.Content= LMC.Phrase["Test Connection"];

            this.LastPage.Title = LMC.Phrase["Super Admin configuration"];
            this.lblSuperAdmin.Content= LMC.Phrase["Super Admin:"];
            this.txtSuperAdmin.ToolTip= LMC.Phrase["FQDN"] + "\\" + LMC.Phrase["Username"];
            this.lblPortalName.Content= LMC.Phrase["Portal Name:"];
            this.chkApproval.Content= LMC.Phrase["Add the default approval role and approval workflow."];
            this.chkPortal.Content= LMC.Phrase["Duplicate the portal settings."];
        }

        /// <summary>
        /// Placeholder replaced by a new CTenant in Wizard_Finish; until then it is an empty
        /// tenant.
        /// </summary>
        public CTenant result = new CTenant();
        public string superadmin = "";
        public ADDomain domain = new ADDomain();

        public dlgTenantWizard()
        {
            InitializeComponent();
            DataContext = this;

            // The item order fixes the index meanings used throughout: 0 runtime user with no
            // credentials, 1 Windows authentication with impersonation, 2 SQL authentication.
            cbx_auth.ItemsSource = new List<string>() { LMC.Phrase["Flowster Runtime User"], LMC.Phrase["Windows Authentication"], LMC.Phrase["SQL Authentication"] };
            cbx_auth.SelectedIndex = 0;
        }

        private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
            TranslateDialog();
        }

        private void Wizard_Finish(object sender, RoutedEventArgs e)
        {
            // Requires letters, digits, dots or hyphens, one backslash, then one or more
            // characters that are neither space nor backslash. Example: "corp.local\admin" passes;
            // "corp.local\first last" and "admin" fail.
            Regex r = new Regex(@"^[.a-zA-Z0-9-]+[\\]([^\ \\])+$");
            if (!r.Match(txtSuperAdmin.Text).Success)
            {
                MessageBox.Show(LMC.Phrase["Super admin value does not respect the domain\\username pattern"], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                // Returning without closing keeps the wizard open on the last page so the value
                // can be corrected.
                e.Handled = false;
                return;
            }
            if (string.IsNullOrWhiteSpace(txtSuperAdmin.Text))
            {
                MessageBox.Show(LMC.Phrase["Please set the super admin"], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                e.Handled = false;
                return;
            }

            CTenant tenant = new CTenant();
            tenant.Name = txtTenantName.Text;

            Database_DTO mappedDb = new Database_DTO();

            IPValidator ipValidator = new IPValidator();
            
            // The server text is split on backslashes: "SQL01\INST" gives server SQL01 and
            // instance INST, while "SQL01" gives an empty instance. With more than one backslash
            // the first and last parts are used and the middle is dropped.
            var nameParts = cbx_ServerName.Text.Split('\\');
            var server1 = nameParts.First();
            var instance1 = nameParts.Count() > 1 ? nameParts.Last() : "";

            string ip = "";

            if (ipValidator.Validate(server1, CultureInfo.InvariantCulture).IsValid)
            {
                ip = server1;
            }

            mappedDb.ServerIP = ip;
            mappedDb.ServerName = server1;
            mappedDb.SQLInstance = instance1;

            mappedDb.DBName = cbx_DBName.Text;

            mappedDb.SQLAuthUser = txt_sqlUser.Text;
            // The SQL password is stored here as typed, unlike config, where it goes through
            // EncryptString.
            mappedDb.SqlAuthPassword = pwd_sqlPwd.Password;
            tenant.MappedDb = mappedDb;

            result = tenant;


            domain.LDAP = txtLDAP.Text;
            domain.FQDN = txtName.Text;
            // Only the part after the last backslash is kept, so "CORP\jdoe" becomes "jdoe" and a
            // plain "jdoe" stays as it is.
            domain.Username = txtUsername.Text.Split('\\').Last();
            domain.Password = pwdPassword.Password;
            // Domains added through this wizard are always marked as not the machine's own domain.
            domain.IsMachineDomain = false;
            domain.UseSSL = useSSL.IsChecked ?? false;
            domain.ShortName = txtShortName.Text;  
            domain.siteName = txtADSite.Text;

            superadmin = txtSuperAdmin.Text;

            makeApproval = chkApproval.IsChecked ?? false;
            makePortalCopy = chkPortal.IsChecked ?? false;
            portalName = txtPortalName.Text;
             
            // Set last, after every output field is filled, so a caller that sees finishOk true
            // finds the whole result.
            finishOk = true;
            this.Close();
        }

        private void btnSetLogo_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new OpenFileDialog();
            dialog.Filter = "Graphic Files(*.jpg, *.ico, *.png, *.bmp, *.gif)|*.jpg;*.ico;*.png;*.bmp;*.gif|Icon Files(*.ico)|*.ico|JPEG Files(*.jpg)|*.jpg|All Files(*.*)|*.*";
            dialog.Multiselect = false;
            dialog.Title = "Select Tenant Logo File";
            dialog.CheckPathExists = true;
            if (dialog.ShowDialog() == true)
            {
                var path = dialog.FileName;
                FileInfo fi = new FileInfo(path);
                // FileInfo.Length is in bytes, so files above 204800 bytes (200 × 1024) are
                // refused before anything is decoded.
                if (fi.Length > 204800)
                {
                    MessageBox.Show(LMC.Word["MG147", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["image_too_large", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                BitmapImage img = new BitmapImage();

                try
                {
                    // Setting UriSource inside BeginInit/EndInit decodes the file. An unreadable
                    // or non-image file throws here, before Logo is assigned, so a failed load
                    // leaves the previous logo untouched.
                    img.BeginInit();
                    img.UriSource = new Uri(path, UriKind.RelativeOrAbsolute);
                    img.EndInit();
                    Logo = File.ReadAllBytes(fi.FullName);
                    imgLogo.Source = img;
                }
                catch (Exception)
                {
                    MessageBox.Show(LMC.Word["MG309", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                // Pixel size is known only after decoding, so the bytes are first stored and
                // shown, then cleared again if either side exceeds 256.
                if (img.PixelWidth > 256 || img.PixelHeight > 256)
                {
                    Logo = null;
                    imgLogo.Source = null;
                    MessageBox.Show(LMC.Word["MG146", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
            }
        }

        private void Wizard_Help(object sender, RoutedEventArgs e)
        {
            MessageBox.Show(LMC.Phrase["Please provide all the required information and click 'Finish'."], LMC.Phrase["Help"], MessageBoxButton.OK, MessageBoxImage.Information);
        }
        private void btnTestCon_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(txtLDAP.Text))
                {
                    MessageBox.Show(LMC.Phrase["LDAP path cannot be empty!"]);
                    return;
                }
                if (string.IsNullOrWhiteSpace(txtUsername.Text))
                {
                    MessageBox.Show(LMC.Phrase["Username cannot be empty!"]);
                    return;
                }

                // Lowercases the path and strips the scheme to get host, optional port and path.
                // The port defaults to "636" and is read from the text only when SSL is checked
                // and a colon is present.
                string ldapDomain = txtLDAP.Text.ToLower().Replace("ldap://", "");
                string port = "636";
                if (useSSL.IsChecked == true && ldapDomain.Contains(':'))
                {
                    port = ldapDomain.Split(':').Last();
                    if(port.Contains('/'))
                    {
                        int ind = port.IndexOf("/");
                        // A slash at index 0 leaves the port untouched, so it fails the
                        // Convert.ToInt32 below and ends in the catch block's generic message.
                        if(ind > 0)
                        {
                            port = port.Substring(0, ind);
                        }
                    }
                }
                // Removes only the matching ":port" text, so the example above is passed on as
                // "dc1.corp.local/dc=corp" with port 3269.
                ldapDomain = ldapDomain.Replace(":" + port, "");
                // The username is reduced to its part after the last backslash, the same way
                // Wizard_Finish stores it, so the test uses the credentials that will be saved.
                if (ServiceInterface.TestLDAPConnection(txtUsername.Text.Split('\\').Last(), pwdPassword.Password, txtName.Text, ldapDomain, Convert.ToInt32(port), useSSL.IsChecked ?? false))
                {
                    MessageBox.Show(LMC.Phrase["Successfully authenticated to ldap server "] + ldapDomain + LMC.Phrase[" using the provided credentials."], "Info");
                }
                else
                {
                    MessageBox.Show(LMC.Phrase["Error with ldap server "] + ldapDomain + LMC.Phrase[". Please check the provided credentials and settings."], "Info");
                }
            }
            catch(Exception)
            {
                MessageBox.Show(LMC.Phrase["An error has occured. Please check connection details!"]);
            }
        }

        /// <summary>
        /// Validation on leaving a page: setting e.Cancel keeps the wizard on the current page.
        /// Page1 is checked against the server; Page2 is checked only for completeness.
        /// </summary>
        private void Wizard_Next(object sender, Xceed.Wpf.Toolkit.Core.CancelRoutedEventArgs e)
        {
            if (((FrameworkElement)wizAddTenant.CurrentPage).Name == "Page1")
            {
                // Uniqueness is checked through the administration service before any SQL test, so
                // a duplicate name stops the wizard without contacting the database server.
                if(ServiceInterface.TenantNameExists(txtTenantName.Text))
                {
                    MessageBox.Show(LMC.Phrase["Tenant name bust be unique. Please choose a different name!"]);
                    e.Cancel = true;
                    e.Handled = false;
                    return;
                }

                string user = null;
                string password = null;
                bool impersonate = false;
                // Indexes 1 and 2 both need a username and a non-blank password and store the
                // password encrypted. Only index 1 sets NeedsImpersonation. Index 0 leaves user
                // and password null.
                if(cbx_auth.SelectedIndex == 1)
                {
                    if (!string.IsNullOrWhiteSpace(txt_sqlUser.Text) && !string.IsNullOrWhiteSpace(pwd_sqlPwd.Password))
                    {
                        impersonate = true;
                        user = txt_sqlUser.Text;
                        password = ServiceInterface.EncryptString(pwd_sqlPwd.Password);
                    }
                    else
                    {
                        MessageBox.Show(LMC.Phrase["Please specify a valid Username and Password."]);
                        e.Cancel = true;
                        e.Handled = false;
                        return;
                    }
                }
                else if (cbx_auth.SelectedIndex == 2)
                {
                    if (!string.IsNullOrWhiteSpace(txt_sqlUser.Text) && !string.IsNullOrWhiteSpace(pwd_sqlPwd.Password))
                    {
                        user = txt_sqlUser.Text;
                        password = ServiceInterface.EncryptString(pwd_sqlPwd.Password);
                    }
                    else
                    {
                        MessageBox.Show(LMC.Phrase["Please specify a valid Username and Password."]);
                        e.Cancel = true;
                        e.Handled = false;
                        return;
                    }
                }
                config = new SQLConfiguration() { NeedsImpersonation = impersonate, Username = user, Password = password };
                
                // The full server text, including any "\instance", is passed here; it is split
                // into server and instance only in Wizard_Finish.
                if (!ServiceInterface.TestSQLConfiguration(cbx_ServerName.Text, config))
                {
                    MessageBox.Show(LMC.Phrase["Credentials Invalid. Please check your Username and Password."]);
                    e.Cancel = true;
                    e.Handled = false;
                    return;
                }
            }

            if (((FrameworkElement)wizAddTenant.CurrentPage).Name == "Page2")
            {
                // The domain page is all-or-nothing: leaving FQDN, LDAP, username and password all
                // empty skips it. Typing any one of them makes FQDN, short name, LDAP, username
                // and password all required. The short name alone does not trigger the checks.
                if (txtName.Text != "" || txtLDAP.Text != "" || txtUsername.Text != "" || pwdPassword.Password != "")
                {
                    if (txtName.Text == "")
                    {
                        MessageBox.Show(LMC.Word["MG10", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                        e.Cancel = true;
                        e.Handled = false;
                        return;
                    }
                    if (txtShortName.Text == "")
                    {
                        MessageBox.Show(LMC.Phrase["ShortName cannot be empty!"], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                        e.Cancel = true;
                        e.Handled = false;
                        return;
                    }
                    if (txtLDAP.Text == "")
                    {
                        MessageBox.Show(LMC.Word["MG11", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                        e.Cancel = true;
                        e.Handled = false;
                        return;
                    }
                    if (txtUsername.Text == "")
                    {
                        MessageBox.Show(LMC.Word["MG13", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                        e.Cancel = true;
                        e.Handled = false;
                        return;
                    }
                    if (pwdPassword.Password == "")
                    {
                        MessageBox.Show(LMC.Word["MG14", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                        e.Cancel = true;
                        e.Handled = false;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Asks the service for data sources only the first time the list opens; btn_refresh_Click
        /// reloads it on request.
        /// </summary>
        private void cbx_ServerName_DropDownOpened(object sender, EventArgs e)
        {
            if (cbx_ServerName.ItemsSource == null)
            {
                cbx_ServerName.ItemsSource = ServiceInterface.GetDataSources();
            }
        }
        /// <summary>
        /// Unlike Wizard_Next, this shows no message when credentials are missing: if the username
        /// or password is blank it falls back to the index-0 settings with no credentials. The list
        /// is emptied first, so a failed lookup does not leave databases from an earlier server.
        /// </summary>
        private void txtDBName_DropDownOpened(object sender, EventArgs e)
        {
            cbx_DBName.ItemsSource = new List<string>();

            string user = null;
            string password = null;
            bool impersonate = false;
            if (!string.IsNullOrWhiteSpace(txt_sqlUser.Text) && !string.IsNullOrWhiteSpace(pwd_sqlPwd.Password))
            {
                if (cbx_auth.SelectedIndex == 1)
                {
                    impersonate = true;
                    user = txt_sqlUser.Text;
                    password = ServiceInterface.EncryptString(pwd_sqlPwd.Password);
                }
                else if (cbx_auth.SelectedIndex == 2)
                {
                    user = txt_sqlUser.Text;
                    password = ServiceInterface.EncryptString(pwd_sqlPwd.Password);
                }
            }
            // Overwrites the shared config field, so the last drop-down opening decides config
            // until Wizard_Next runs again on Page1.
            config = new SQLConfiguration() { NeedsImpersonation = impersonate, Username = user, Password = password };
            cbx_DBName.ItemsSource = ServiceInterface.GetSQLDatabases(cbx_ServerName.Text, config);
        }

        private void btn_refresh_Click(object sender, RoutedEventArgs e)
        {
            cbx_ServerName.ItemsSource = ServiceInterface.GetDataSources();
        }

        private void cbx_auth_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Switching the authentication mode always clears both credential fields, so text
            // typed under one mode is never sent under another.
            txt_sqlUser.Text = "";
            pwd_sqlPwd.Password = "";
            if(cbx_auth.SelectedIndex == 0)
            {
                flowsterAuth = false;
                return;
            }
            flowsterAuth = true;

            if (cbx_auth.SelectedIndex == 1)
                txt_sqlUser.Text = string.Format(@"{0}\{1}", GlobalData.Instance.loggedinDomain, GlobalData.Instance.loggedinUser);
        }

        /// <summary>
        /// Opens the site chooser. The FQDN is required because GetDirectorySites builds its LDAP
        /// path from it; any directory exception is shown as its message instead of ending the
        /// wizard.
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
                var sites = GetDirectorySites();
                dlgChooseSite dlg = new dlgChooseSite(sites);
                dlg.ShowDialog();
                // The site text box is changed only when the chooser is confirmed; cancelling
                // keeps the existing site.
                if (dlg.DialogResult == true)
                {
                    txtADSite.Text = dlg.res;
                }
            }
            catch (Exception ec)
            {
                MessageBox.Show(ec.Message);
            }
        }

        /// <summary>
        /// Binds to rootDSE of the FQDN with the typed username and password and reads
        /// configurationNamingContext. It then searches under that context for objectClass=site
        /// objects, loading only their name attribute.
        /// </summary>
        public List<string> GetDirectorySites()
        {
            DirectoryEntry rootDSE = new DirectoryEntry("LDAP://" + txtName.Text + "/rootDSE", txtUsername.Text, pwdPassword.Password);
            string configurationNamingContext = rootDSE.Properties["configurationNamingContext"].Value.ToString();
            // This second entry is opened from the naming context alone, with no username or
            // password.
            DirectoryEntry directorySitesEntry = new DirectoryEntry("LDAP://" + configurationNamingContext);

            DirectorySearcher ds = new System.DirectoryServices.DirectorySearcher(directorySitesEntry);

            ds.Filter = "(objectClass=site)";
            ds.PropertiesToLoad.Add("name");
            SearchResultCollection sites = ds.FindAll();
            List<string> ret = new List<string>();
            foreach (SearchResult site in sites)
            {
                // Each site contributes only the first value of its name attribute; the list keeps
                // the order in which FindAll returns the results.
                string siteName = site.Properties["name"][0].ToString();
                ret.Add(siteName);
            }

            return ret;
        }
    }
}
