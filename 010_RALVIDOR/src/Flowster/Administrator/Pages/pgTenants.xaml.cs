/*
 * A WPF page that lists tenants fetched through ServiceInterface and lets an administrator add,
 * edit or remove them, and manage their execution agents, user rights, logo and central share
 * path. Page_Loaded fills the list and encodes a default icon into the data field, which
 * bgw_DoWork later uses as the icon of the snippet category it creates for each new tenant. Adding
 * a tenant opens the wizard dialog, then hands it to a BackgroundWorker that creates the database
 * and seeds settings off the UI thread. The completion handler then reloads the list on the
 * dispatcher. Selecting a tenant fills the detail fields, the Logo property and oldTenantName,
 * which the edit handler reads back when saving.
 */
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using RALVIDOR.Flowster.Administrator.Dialogs;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace RALVIDOR.Flowster.Administrator.Pages
{
    /// <summary>
    /// Interaction logic for pgTenants.xaml
    /// </summary>
    public partial class pgTenants : Page
    {
        /// <summary>
        /// After each server change this collection is replaced rather than updated in place, and
        /// ItemsSource is reassigned to the new instance, so anything still holding the old
        /// instance sees stale data.
        /// </summary>
        public ObservableCollection<CTenant> collection = new ObservableCollection<CTenant>();

        /// <summary>
        /// Name of the tenant at the moment it was selected. The edit handler compares the textbox
        /// against it, so saving a tenant under its unchanged name skips the duplicate-name check
        /// that would otherwise match the tenant itself.
        /// </summary>
        string oldTenantName = "";
        /// <summary>
        /// Holds the list position across the ItemsSource reset in the edit handler, so that the
        /// same row can be reselected afterwards.
        /// </summary>
        int selectedIndexTenant = -1;
        /// <summary>
        /// PNG bytes of the default icon, filled in Page_Loaded and used by bgw_DoWork as the icon
        /// of the new tenant's snippet category.
        /// </summary>
        byte[] data;

        public pgTenants()
        {
            InitializeComponent();
        }

        void Page_Loaded(object sender, RoutedEventArgs e)
        {
            // Theme and translated captions are applied before the tenant list is bound.
            AdministratorThemeManager.ApplyTheme(this);
            TranslateTenants();
            collection = ServiceInterface.GetTenantsCollection();
            uiLviewTenants.ItemsSource = collection;

            // When the service reports the switch as off, only the add and remove buttons are
            // hidden; editing and the agent, rights and share actions stay available.
            if (!ServiceInterface.ShowTenantsSwitch())
            {
                btnAddTenant.Visibility = Visibility.Collapsed;
                btnRemoveTenant.Visibility = Visibility.Collapsed;
            }

            // Pack URI to the default icon resource inside the Administrator assembly.
            var uri = new Uri("/Administrator;component/Images/Windows/default.ico", UriKind.RelativeOrAbsolute);
            BitmapImage bitmapImage = new BitmapImage();
            bitmapImage.BeginInit();
            bitmapImage.UriSource = uri;
            bitmapImage.EndInit();

            imgIcon.Source = bitmapImage;
            // The icon is re-encoded as a single PNG frame, so the stored category icon is PNG
            // data even though the resource is an .ico file.
            var encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create((BitmapSource)imgIcon.Source as BitmapImage));
            using (var ms = new MemoryStream())
            {
                encoder.Save(ms);
                // GetBuffer returns the stream's whole underlying array, which can be longer than
                // the bytes actually written, so data may end with unused bytes after the PNG.
                data = ms.GetBuffer();
            }
        }

        /// <summary>
        /// Sets every caption and column header from LMC.Phrase lookups; field labels get a
        /// trailing colon appended, so "Name" becomes "Name:" in the label.
        /// </summary>
        public void TranslateTenants()
        {
            tbxagent.Text = LMC.Phrase["Add Agent"];
            btnAddClientApp.Text = LMC.Phrase["Add Tenant"];
            removeClientApp.Text = LMC.Phrase["Remove Tenant"];
            tbxuser.Text = LMC.Phrase["Add Users"];
            TranslateControlsContent.TranslateButtonContent(btnEditTenant);
            removeagent.Text = LMC.Phrase["Remove Agent"];
            txtremove.Text = LMC.Phrase["Remove User"];
            btnSetLogoTxt.Text = LMC.Phrase["Browse Logo"];

            lblDatabase.Content = LMC.Phrase["Database"] + ":";
            lblName.Content = LMC.Phrase["Name"] + ":";
            lblServer.Content = LMC.Phrase["Server"] + ":";
            lblSQLInstance.Content = LMC.Phrase["SQL Instance"] + ":";

            tenants.Header = LMC.Phrase["Tenants"];
            uiGrpTenantConfiguration.Header = LMC.Phrase["Tenant Configuration"];
            tabInformation.Header = LMC.Phrase["Information"];
            tabAgents.Header = LMC.Phrase["Execution Agents"];
            tabRights.Header = LMC.Phrase["Rights"];
            agents.Header = LMC.Phrase["Agent name"];
            endpoints.Header = LMC.Phrase["Endpoint"];
            Type.Header = LMC.Phrase["Type"];
            users.Header = LMC.Phrase["SAMAccount"];
            domain.Header = LMC.Phrase["Domain"];
        }

        /// <summary>
        /// Checks run in this order: selection, user confirmation, last-tenant guard, active-tenant
        /// guard, and finally the server query for open sessions. Any failing check returns before
        /// RemoveTenant is called.
        /// </summary>
        private void btnRemoveTenant_Click(object sender, RoutedEventArgs e)
        {
            if (uiLviewTenants.SelectedItem == null)
                return;
            if (MessageBox.Show(LMC.Phrase["Are you sure you want to delete the selected tenant?"], LMC.Phrase["Confirmation"], MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                return;

            // The guard counts the rows in the list, so when exactly one tenant is listed nothing
            // is deleted.
            if (uiLviewTenants.Items.Count <= 1)
            {
                MessageBox.Show(LMC.Phrase["You cannot delete the last tenant."], LMC.Phrase["Warning"], MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            // you cannot delete your current tenant (the one you are currently in and doing operations)
            var tenantToDeleteId = (uiLviewTenants.SelectedItem as CTenant).ID;
            // GlobalData.Instance.tenantId is the tenant this administrator session is working in.
            if (tenantToDeleteId.Equals(GlobalData.Instance.tenantId))
            {
                MessageBox.Show(LMC.Phrase["You cannot delete the tenant that is currently in use. Please change the active tenant."], LMC.Phrase["Warning"], MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            if (ServiceInterface.TenantContainsOpenedSessions(tenantToDeleteId))
            {
                MessageBox.Show(LMC.Phrase["You cannot delete the selected tenant until all it's opened sessions are closed or expired."], LMC.Phrase["Warning"], MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            // After removal the list is reloaded from the server and the main view, the service
            // and the controller tenant lists are all refreshed. The configuration group is then
            // collapsed because its selected tenant no longer exists.
            ServiceInterface.RemoveTenant(tenantToDeleteId);
            collection = ServiceInterface.GetTenantsCollection();
            uiLviewTenants.ItemsSource = collection;
            App.mainView.RefreshTenantsView();
            ServiceInterface.UpdateTenantsList();
            ServiceInterfaceController.UpdateTenantsListController();
            uiGrpTenantConfiguration.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Runs on the BackgroundWorker thread with the closed wizard dialog as its argument, so
        /// every message box is marshalled to the UI through Dispatcher.Invoke. Nothing beyond the
        /// failure message happens unless the remote database script reports success.
        /// </summary>
        void bgw_DoWork(object sender, DoWorkEventArgs e)
        {
            dlgTenantWizard worker = e.Argument as dlgTenantWizard;
            // The script call passes the active tenant's ID. The new tenant's own ID only exists
            // once AddTenant returns it below, and every later call uses that ID.
            if (ServiceInterface.RunRemoteScriptForTenantDB(worker.result, worker.config, GlobalData.Instance.tenantId))
            {
                //add tenant
                int targetTenantID = ServiceInterface.AddTenant(worker.result, worker.result.MappedDb, worker.Logo);
                // A failure while refreshing the tenant lists is logged and swallowed, so
                // category, settings, domain and user setup for the new tenant still run.
                try
                {
                    ServiceInterface.UpdateTenantsList();
                    ServiceInterfaceController.UpdateTenantsListController();
                }
                catch (Exception exc)
                {
                    ServiceInterface.LogException(new RALVIDOR.Exceptions.SerializableException(exc), exc.Message);
                }
                //add default wf categories populated with wf snippet category
                ServiceInterface.CreateSimpleCategory(new WorkflowCategory() { Description = "Workflow Snippets", IsReadOnly = true, IsSnippetCategory = true, Name = "Snippets", OrderIndex = 1, ParentID = -1, Icon=data }, targetTenantID);

                //Replicate some essential standard settings to new tenant
                string installPath = ServiceInterface.GetSettingValue(SETTING.INSTALLPATH);
                // These values are read from the current tenant (no tenant ID is passed) and then
                // written to the new tenant under the same setting keys, one SetSettingValue call
                // per key.
                string LDAP = ServiceInterface.GetSettingValue(SETTING.LDAP);
                string installDate = ServiceInterface.GetSettingValue(SETTING.InstallDate);
                string platformDebug = ServiceInterface.GetSettingValue(SETTING.PlatformDebugMode);
                string userPortalUrl = ServiceInterface.GetSettingValue(SETTING.UserPortalUrl);
                string showWebServiceHost = ServiceInterface.GetSettingValue(SETTING.ShowWebserviceHost);

                ServiceInterface.SetSettingValue(RALVIDOR.Flowster.Administrator.AdministrationService.SETTING.INSTALLPATH, installPath, targetTenantID);
                ServiceInterface.SetSettingValue(RALVIDOR.Flowster.Administrator.AdministrationService.SETTING.LDAP, LDAP, targetTenantID);
                ServiceInterface.SetSettingValue(RALVIDOR.Flowster.Administrator.AdministrationService.SETTING.InstallDate, installDate, targetTenantID);
                ServiceInterface.SetSettingValue(RALVIDOR.Flowster.Administrator.AdministrationService.SETTING.PlatformDebugMode, platformDebug, targetTenantID);
                ServiceInterface.SetSettingValue(RALVIDOR.Flowster.Administrator.AdministrationService.SETTING.UserPortalUrl, userPortalUrl, targetTenantID);
                ServiceInterface.SetSettingValue(RALVIDOR.Flowster.Administrator.AdministrationService.SETTING.ShowWebserviceHost, showWebServiceHost, targetTenantID);

                //add domain
                if (worker.domain.FQDN != "")
                {
                    // A domain is added only when the wizard's FQDN is non-empty.
                    ServiceInterface.AddDomain(worker.domain, targetTenantID);
                }
                if (worker.superadmin != "")
                {
                    //add local user and rights                    
                    RALVIDOR.Flowster.Administrator.AdministrationService.GroupChild user = new GroupChild();
                    user.ChildType = GroupChildType.User;
                    string[] loginDomain = worker.superadmin.Split('\\');
                    user.Identifier = loginDomain[1];
                    user.Domain = loginDomain[0];
                    user.DisplayName = loginDomain[1];
                    // CreateUser returns the new user's ID, which is then mapped to group 1 in the
                    // new tenant.
                    ServiceInterface.CreateUserGroupMapping(ServiceInterface.CreateUser(user, targetTenantID), 1, targetTenantID);//default admin group
                    if (worker.makeApproval)
                    {
                        ServiceInterface.RunApprovalScriptForTenantDB(worker.result, worker.config, GlobalData.Instance.tenantId);
                    }
                    if (worker.makePortalCopy)
                    {
                        CClient client = new CClient();
                        // The source is the first client whose name equals "portal", ignoring
                        // case; when none exists the copy is skipped. The copy keeps the source's
                        // description and hash but takes the wizard's portal name.
                        CClient source = ServiceInterface.GetClientsData().Where(x => x.ClientName.ToLower().Equals("portal")).FirstOrDefault();
                        if (source != null)
                        {
                            client.ClientDescription = source.ClientDescription;
                            client.ClientHash = source.ClientHash;
                            client.ClientName = worker.portalName;
                            int newClientId = ServiceInterface.AddClient(client, targetTenantID);
                            // Each source setting object is given the new client's ID before being
                            // added to the new tenant, which changes the ClientID on the source's
                            // own setting instances.
                            foreach (CClientSetting setting in source.Settings)
                            {
                                setting.ClientID = newClientId;
                                ServiceInterface.AddSetting(setting, targetTenantID);
                            }
                        }
                    }
                }
                Application.Current.Dispatcher.Invoke(new Action(() => { MessageBox.Show(LMC.Phrase["Database created successfully."]); }), System.Windows.Threading.DispatcherPriority.Background);
            }
            else
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    MessageBox.Show(LMC.Phrase["The DB could not be created or already exists."], LMC.Phrase["Error"], MessageBoxButton.OK, MessageBoxImage.Warning);
                }), System.Windows.Threading.DispatcherPriority.Background);
            }
        }

        /// <summary>
        /// Raised after DoWork finishes, whether creation succeeded or not. It turns off the
        /// progress ring started in btnAddTenant_Click and reloads the tenant list and the main
        /// view.
        /// </summary>
        void bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                //delFinish state                                               
                App.mainView.progressRing.IsActive = false;
                collection = ServiceInterface.GetTenantsCollection();
                uiLviewTenants.ItemsSource = collection;
                App.mainView.RefreshTenantsView();
            }), System.Windows.Threading.DispatcherPriority.Background);
        }

        /// <summary>
        /// The limit is 1 for a trial license and MaxTenants otherwise. With MaxTenants 3 and three
        /// existing tenants, 3 &lt; 3 is false, so the limit message is shown and the wizard never
        /// opens.
        /// </summary>
        private void btnAddTenant_Click(object sender, RoutedEventArgs e)
        {
            var tenants = ServiceInterface.GetTenants();
            var license = GlobalData.Instance.License;
            int maxTenants = license.Status == Constants.LicenseStatus.Trial ? 1 : license.MaxTenants;
            if (tenants.Count < maxTenants)
            {
                dlgTenantWizard wizard = new dlgTenantWizard();
                wizard.ShowDialog();
                // When the wizard ends without finishOk, nothing is started and the progress ring
                // stays off.
                if (wizard.finishOk)
                {
                    App.mainView.progressRing.IsActive = true;
                    BackgroundWorker bgw = new BackgroundWorker();
                    bgw.DoWork += new DoWorkEventHandler(bgw_DoWork);
                    bgw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgw_RunWorkerCompleted);
                    // The wizard instance itself is the worker argument; DoWork reads its result,
                    // config, domain and option fields after the dialog has closed.
                    bgw.RunWorkerAsync(wizard);
                }
            }
            else
            {
                MessageBox.Show(LMC.Phrase["Tenants limit has been reached"]);
            }
        }

        /// <summary>
        /// When the selection becomes null, for example after ItemsSource is replaced, nothing
        /// happens and the fields keep their last values.
        /// </summary>
        private void uiLviewTenants_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (uiLviewTenants.SelectedItem != null)
            {
                uiGrpTenantConfiguration.Visibility = System.Windows.Visibility.Visible;
                var selected = uiLviewTenants.SelectedItem as CTenant;
                // Logo and the image are cleared first, so a tenant whose logo fails to decode, or
                // is null and makes MemoryStream throw, ends up with no logo rather than the
                // previous tenant's.
                Logo = null;
                imgLogo.Source = null;
                try
                {
                    using (var stream = new MemoryStream(selected.Logo))
                    {
                        BitmapImage bitmap = new BitmapImage();
                        bitmap.BeginInit();
                        // OnLoad makes the bitmap read the whole stream during EndInit, before the
                        // using block disposes it.
                        bitmap.CacheOption = BitmapCacheOption.OnLoad;
                        bitmap.StreamSource = stream;
                        bitmap.EndInit();

                        imgLogo.Source = bitmap;
                        Logo = selected.Logo;
                    }
                }
                catch (Exception)
                { }
                oldTenantName = selected.Name;
                txtName.Text = selected.Name;
                txtDatabase.Text = selected.MappedDb.DBName;
                txtServer.Text = selected.MappedDb.ServerName;
                // An empty or null SQL instance is shown as "-".
                txtSqlInstance.Text = String.IsNullOrEmpty(selected.MappedDb.SQLInstance) ? "-" : selected.MappedDb.SQLInstance;
                // The central share path is fetched per tenant ID, so the textbox shows the
                // selected tenant's value and not the active tenant's.
                txtNSPath.Text = ServiceInterface.GetSettingValueByTenantId(SETTING.CentralShare, selected.ID);
            }
        }

        #region Execution Agents tab stuff
        private void btnAddAgent_Click(object sender, RoutedEventArgs e)
        {
            if (uiLviewTenants.SelectedItem != null)
            {
                var selected = uiLviewTenants.SelectedItem as CTenant;
                dlgTenantAddExecutionAgent dlg = new dlgTenantAddExecutionAgent(selected);
                dlg.ShowDialog();
                // Both lists are refreshed after the dialog closes, so any change made to the
                // selected tenant object is shown without reloading from the server.
                uiLviewTenants.Items.Refresh();
                uiLviewAgents.Items.Refresh();
            }
        }

        /// <summary>
        /// The mapping is removed on the server first, then the matching non-null agent is removed
        /// from the tenant's local MappedAgents list, so the view updates without reloading the
        /// tenants.
        /// </summary>
        private void btnRemoveAgent_Click(object sender, RoutedEventArgs e)
        {
            if (uiLviewTenants.SelectedItem != null && uiLviewAgents.SelectedItem != null)
            {
                if (MessageBox.Show(LMC.Phrase["Are you sure you want to remove the selected agent?"], LMC.Phrase["Confirmation"], MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                    return;
                var selectedtenant = (CTenant)uiLviewTenants.SelectedItem;
                int id = ((CTenant)uiLviewTenants.SelectedItem).ID;
                int agentId = ((Agents_DTO)uiLviewAgents.SelectedItem).ID;
                ServiceInterface.RemoteAgentTenantMapping(agentId, ((Agents_DTO)uiLviewAgents.SelectedItem).Endpoint, id);
                var agentToRemove = selectedtenant.MappedAgents.Where(x => x != null && x.ID.Equals(agentId)).First();
                selectedtenant.MappedAgents.Remove(agentToRemove);
                uiLviewTenants.Items.Refresh();
                uiLviewAgents.Items.Refresh();
            }
        }
        #endregion

        #region Rights tab stuff
        private void btnAddUser_Click(object sender, RoutedEventArgs e)
        {
            if (uiLviewTenants.SelectedItem != null)
            {
                var selected = uiLviewTenants.SelectedItem as CTenant;
                dlgTenantAddRights dlg = new dlgTenantAddRights(selected);
                dlg.ShowDialog();
                uiLviewTenants.Items.Refresh();
                uiLviewRights.Items.Refresh();
            }
        }

        /// <summary>
        /// The server call and the local removal use the same user, matched case-insensitively on
        /// both SAMAccount and Domain. The local entry is removed whatever RemoveUserFromTenant
        /// returns; a false result only adds a message.
        /// </summary>
        private void btnRemoveUser_Click(object sender, RoutedEventArgs e)
        {
            if (uiLviewRights.SelectedItem != null)
            {
                if (MessageBox.Show(LMC.Phrase["Are you sure you want to remove the selected user?"], LMC.Phrase["Confirmation"], MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                    return;
                var selectedtenant = (CTenant)uiLviewTenants.SelectedItem;

                var clickedUser = uiLviewRights.SelectedItem as User_DTO;
                if (!ServiceInterface.RemoveUserFromTenant(new User_DTO { SAMAccount = clickedUser.SAMAccount, Domain = clickedUser.Domain }, selectedtenant.ID)) 
                    MessageBox.Show(LMC.Phrase["The selected user cannot be deleted."]);
                var userToRemove = selectedtenant.MappedUsers.Where(x => x.SAMAccount.ToLower().Equals(clickedUser.SAMAccount.ToLower()) && x.Domain.ToLower().Equals(clickedUser.Domain.ToLower())).First();
                selectedtenant.MappedUsers.Remove(userToRemove);
                uiLviewTenants.Items.Refresh();
                uiLviewRights.Items.Refresh();
            }
            else
                MessageBox.Show(LMC.Phrase["No user was selected."]);
        }
        #endregion

        #region Tenant logo and edit stuff

        /// <summary>
        /// Logo bytes that btnEditTenant_Click sends to EditTenant. They come from the selected
        /// tenant or from a browsed file, and are null when the selected tenant's logo could not be
        /// decoded.
        /// </summary>
        public byte[] Logo { get; set; }

        /// <summary>
        /// A chosen file is rejected when it is larger than 200 * 1024 = 204800 bytes (a 250 KB
        /// file of 256000 bytes fails) or taller than 256 pixels; exactly 256 passes. Decoding
        /// errors show the generic image error. Logo is replaced only after both checks pass and
        /// holds the raw file bytes, not a re-encoded image.
        /// </summary>
        private void btnSetLogo_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.Filter = "Graphic Files(*.jpg, *.ico, *.png, *.bmp, *.gif)|*.jpg;*.ico;*.png;*.bmp;*.gif|Icon Files(*.ico)|*.ico|JPEG Files(*.jpg)|*.jpg|All Files(*.*)|*.*";
            dlg.Multiselect = false;
            dlg.Title = "Select Tenant Logo File";
            dlg.CheckPathExists = true;
            if (dlg.ShowDialog() == true)
            {
                string filename = dlg.FileName;
                FileInfo fileinfo = new FileInfo(filename);
                if (fileinfo.Length > 200 * 1024)
                {
                    MessageBox.Show(LMC.Word["MG147", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["image_too_large", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Stop);
                    return;
                }

                BitmapImage tempLogoImg = new BitmapImage();
                try
                {
                    tempLogoImg.BeginInit();
                    tempLogoImg.UriSource = new Uri(filename, UriKind.RelativeOrAbsolute);
                    tempLogoImg.EndInit();
                    if (tempLogoImg.PixelHeight > 256)
                    {
                        MessageBox.Show(LMC.Phrase["Picture height should be less than 256 px."], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Stop);
                        return;
                    }

                    Logo = File.ReadAllBytes(fileinfo.FullName);
                    imgLogo.Source = tempLogoImg;
                }
                catch (Exception)
                {
                    MessageBox.Show(LMC.Word["MG309", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Stop);
                }
            }
        }

        /// <summary>
        /// Saving requires a selected tenant, a name that is unused unless it is unchanged, and a
        /// non-empty name. After saving, the group is collapsed, then the stored index is
        /// reselected. That reselection raises SelectionChanged, which shows the group again with
        /// the reloaded tenant's data.
        /// </summary>
        private void btnEditTenant_Click(object sender, RoutedEventArgs e)
        {
            if (!(uiLviewTenants.SelectedItem is CTenant selected))
                return;
            if (oldTenantName != txtName.Text && ServiceInterface.TenantNameExists(txtName.Text))
            {
                MessageBox.Show(LMC.Phrase["Tenant name already exists, please choose another!"], LMC.Phrase["Error"], MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            if (txtName.Text == "")
            {
                MessageBox.Show(LMC.Phrase["Tenant name cannot be empty!"], LMC.Phrase["Error"], MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // The index has to be captured before ItemsSource is reassigned, because the reset
            // clears the selection.
            selectedIndexTenant = uiLviewTenants.SelectedIndex;
            ServiceInterface.EditTenant(selected.ID, txtName.Text, Logo);
            collection = ServiceInterface.GetTenantsCollection();
            uiLviewTenants.ItemsSource = collection;
            MessageBox.Show(LMC.Phrase["Changes saved succesfully!"]);
            uiGrpTenantConfiguration.Visibility = System.Windows.Visibility.Collapsed;
            uiLviewTenants.SelectedIndex = selectedIndexTenant;
        }
        #endregion

        #region Network Share stuff
        /// <summary>
        /// Only fills the textbox; nothing is stored until btnApplyNS_Click runs.
        /// </summary>
        private void btnBrowseNS_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog { Tag = "Set Central Storage Path", Description = "Set Central Storage Path" };
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                var folderName = (dlg).SelectedPath;
                txtNSPath.Text = folderName;
            }
        }
        /// <summary>
        /// Writes the textbox path as the CentralShare setting of the selected tenant, and the
        /// boolean returned by SetSettingValue decides which message is shown.
        /// </summary>
        private void btnApplyNS_Click(object sender, RoutedEventArgs e)
        {
            if (uiLviewTenants.SelectedItem == null)
                return;
            var selectedtenant = (CTenant)uiLviewTenants.SelectedItem;
            int tenantId = selectedtenant.ID;
            if (ServiceInterface.SetSettingValue(SETTING.CentralShare, txtNSPath.Text.ToString(), tenantId))
                MessageBox.Show(LMC.Phrase["Changes saved succesfully"], LMC.Phrase["Info"], MessageBoxButton.OK, MessageBoxImage.Information);
            else
                MessageBox.Show(LMC.Phrase["Unable to save your changes"], LMC.Phrase["Info"], MessageBoxButton.OK, MessageBoxImage.Error);
        }

        #endregion
    }
}
