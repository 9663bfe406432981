/*
 * Lets an administrator manage client apps. It loads them from ServiceInterface into a list and
 * edits their name and description, named settings, user and group rights, web display
 * configuration (URL and image) and REST API tokens on group assignments. The selection handlers
 * fill the assignment list and record the client name, description and setting name at the moment
 * of selection. The save handlers use those recorded values to spot renames, check for duplicates
 * and restore rejected input. Each change goes to the service first, then either updates the bound
 * objects in place or reloads everything through GetClients. The _alreadyLoaded flag lets one
 * Page_Loaded skip that reload.
 */
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using RALVIDOR.Flowster.Administrator.Dialogs;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace RALVIDOR.Flowster.Administrator.Pages
{
    public partial class pgClients : Page, INotifyPropertyChanged
    {
        /// <summary>
        /// When true, the next Page_Loaded skips fetching clients and resets the flag, so only one
        /// load is skipped; GetClients sets it from its parameter, and every call in this page
        /// passes the default false.
        /// </summary>
        public bool _alreadyLoaded;
        /// <summary>
        /// Holds the clients shown in uiLviewClients through its DataContext; GetClients swaps in a
        /// new instance, while adding and removing a client change this instance in place.
        /// </summary>
        protected ObservableCollection<CClient> colClients = new ObservableCollection<CClient>();
        /// <summary>
        /// Setting name as it was when the setting was selected; btnSaveSetting uses it to detect a
        /// rename, passes it to UpdateSetting as the previous name, and moves it forward after a
        /// successful save.
        /// </summary>
        private string oldName;
        /// <summary>
        /// Client name and description captured on client selection; the name restores the text box
        /// after a rejected save, and the description decides whether the duplicate-name check
        /// runs.
        /// </summary>
        private string oldClientName = "";
        private string oldClientDescription = "";

        /// <summary>
        /// The page is its own DataContext, so bindingPermission and ShowAPIEndpoint are visible to
        /// bindings; both selection handlers are attached here after the controls exist.
        /// </summary>
        public pgClients()
        {
            DataContext = this;

            this.InitializeComponent();
            this.uiLviewClients.SelectionChanged += uiLviewClients_SelectionChanged;
            this.uiLviewSettings.SelectionChanged += uiLviewSettings_SelectionChanged;

            TranslateClientApps();
        }

        /// <summary>
        /// Fills every header, label and button caption from LMC.Word using UpperFirstLetters
        /// casing, adding ":" to the field labels; it runs once from the constructor.
        /// </summary>
        private void TranslateClientApps()
        {
            clientApps.Header = LMC.Word["client_apps", LMC.TranslateTypes.UpperFirstLetters];
            btnAddClientApp.Text = LMC.Word["add_client_app", LMC.TranslateTypes.UpperFirstLetters];
            removeClientApp.Text = LMC.Word["remove_client_app", LMC.TranslateTypes.UpperFirstLetters];
            uiGrpSpecificConfiguration.Header = LMC.Word["specific_configuration", LMC.TranslateTypes.UpperFirstLetters];

            tabSettings.Header = LMC.Word["settings_list", LMC.TranslateTypes.UpperFirstLetters];
            lblClientAppName.Content = LMC.Word["client_app_name", LMC.TranslateTypes.UpperFirstLetters] + ":";
            lblClientAppDescription.Content = LMC.Word["client_app_description", LMC.TranslateTypes.UpperFirstLetters] + ":";
            lblClientAppHash.Content = LMC.Word["client_app_hash", LMC.TranslateTypes.UpperFirstLetters];
            lblSettingName.Header = LMC.Word["setting_name", LMC.TranslateTypes.UpperFirstLetters];
            lblSettingValue.Header = LMC.Word["setting_value", LMC.TranslateTypes.UpperFirstLetters];
            btnAddSettingTXT.Text = LMC.Word["add_setting", LMC.TranslateTypes.UpperFirstLetters];
            btnRemoveSettingTXT.Text = LMC.Word["remove_setting", LMC.TranslateTypes.UpperFirstLetters];
            btnAddSaveTXT.Text = LMC.Word["save", LMC.TranslateTypes.UpperFirstLetters];
            uiGrpSettingConfiguration.Header = LMC.Word["setting_configuration", LMC.TranslateTypes.UpperFirstLetters];
            lblSettingNameTXT.Content = LMC.Word["setting_name", LMC.TranslateTypes.UpperFirstLetters] + ":";
            lblSettingValue2.Content = LMC.Word["setting_value", LMC.TranslateTypes.UpperFirstLetters] + ":";
            lblSettingDescription.Content = LMC.Word["setting_description", LMC.TranslateTypes.UpperFirstLetters] + ":";
            btnSaveSettingTXT.Text = LMC.Word["save_setting", LMC.TranslateTypes.UpperFirstLetters];

            headerSecurity.Header = LMC.Word["security", LMC.TranslateTypes.UpperFirstLetters];
            lblClientAppSecurity.Header = LMC.Word["client_app_security", LMC.TranslateTypes.UpperFirstLetters];
            lblUserGroupsAssignments.Content = LMC.Word["users_groups_assignments", LMC.TranslateTypes.UpperFirstLetters];
            editRightsTXT.Text = LMC.Word["edit_rights", LMC.TranslateTypes.UpperFirstLetters];
            setPasswordTXT.Text = LMC.Word["set_password", LMC.TranslateTypes.UpperFirstLetters];
            changePasswordTXT.Text = LMC.Word["change_password", LMC.TranslateTypes.UpperFirstLetters];
            btnRemoveAccessTXT.Text = LMC.Word["remove_access", LMC.TranslateTypes.UpperFirstLetters];

            configTab.Header = LMC.Word["configuration", LMC.TranslateTypes.UpperFirstLetters];
            showClient.Content = LMC.Word["show_in_web_client_apps", LMC.TranslateTypes.UpperFirstLetters];
            browseTXT.Text = LMC.Word["browse", LMC.TranslateTypes.UpperFirstLetters];
            saveTXT.Text = LMC.Word["save", LMC.TranslateTypes.UpperFirstLetters];
        }

        /// <summary>
        /// The theme is applied on every load, before the flag is checked; a load with the flag set
        /// only clears it, so the load after that fetches the clients again.
        /// </summary>
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
            if (_alreadyLoaded)
            {
                _alreadyLoaded = false;
                return;
            }
            else GetClients();
        }

        /// <summary>
        /// Reloads all clients from the service and rebinds the list, then restores the selection
        /// by position rather than by client, so a changed order on the server selects whichever
        /// client now sits at the same index.
        /// </summary>
        public void GetClients(bool alreadyLoaded = false)
        {
            int selected = this.uiLviewClients.SelectedIndex;

            this.colClients = new ObservableCollection<CClient>();
            this.colClients = ServiceInterface.GetClientsData();
            // The DataContext must be set again because the collection is a new instance, and the
            // list would otherwise still show the old one.
            this.uiLviewClients.DataContext = this.colClients;
            this.uiLviewClients.SelectedIndex = selected;

            _alreadyLoaded = alreadyLoaded;
        }

        /// <summary>
        /// Reads the current permission from the main view on each access instead of keeping a
        /// copy.
        /// </summary>
        public Permission bindingPermission
        {
            get { return App.mainView.Permission; }
        }

        private bool _ShowAPIEndpoint;
        /// <summary>
        /// Raises PropertyChanged on every set, even when the value does not change.
        /// </summary>
        public bool ShowAPIEndpoint
        {
            get { return _ShowAPIEndpoint; }
            set { _ShowAPIEndpoint = value; OnPropertyChanged("ShowAPIEndpoint"); }
        }

        // triggers when the selection of client changes
        void uiLviewClients_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The configuration group appears only for an item whose type is exactly CClient, and
            // it collapses when nothing is selected; any other non-null item leaves the visibility
            // as it was.
            if (this.uiLviewClients.SelectedItem != null && this.uiLviewClients.SelectedItem.GetType() == typeof(CClient)) this.uiGrpSpecificConfiguration.Visibility = Visibility.Visible;
            else if (this.uiLviewClients.SelectedItem == null) this.uiGrpSpecificConfiguration.Visibility = Visibility.Collapsed;

            if(this.uiLviewClients.SelectedItem != null)
            {
                App.mainView.SetRibbonContext(wndMain.RibbonType.ServicePortal);
                // The assignment list is rebuilt on each selection, with the client's users first
                // and then its groups, so stale entries from the previous client never remain.
                this.lstAssignments.Items.Clear(); 
                
                foreach (GroupUserBase item in ((CClient)uiLviewClients.SelectedItem).Users)
                { this.lstAssignments.Items.Add(item); }
                foreach (GroupUserBase item in ((CClient)uiLviewClients.SelectedItem).Groups)
                { this.lstAssignments.Items.Add(item); }

                // The REST API endpoint is shown only when at least one GroupChild assignment has
                // a non-blank token; a fresh endpoint value is fetched from the service on each
                // selection.
                ShowAPIEndpoint = lstAssignments.Items.OfType<GroupChild>().Any(x => !string.IsNullOrWhiteSpace(x.RestAPIToken));
                txt_RestAPIEndpoint.Text = ServiceInterface.GetAPIEndpoint();

                // Captured here so btnSave_Click can compare and restore against the values the
                // client had when it was selected.
                oldClientName = ((CClient)uiLviewClients.SelectedItem).ClientName;
                oldClientDescription = ((CClient)uiLviewClients.SelectedItem).ClientDescription;
            }
        }

        // triggers when the selection of setting changes
        void uiLviewSettings_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Mirrors the client handler: the setting editor shows only for an exact
            // CClientSetting and hides when nothing is selected.
            if (this.uiLviewSettings.SelectedItem != null && this.uiLviewSettings.SelectedItem.GetType() == typeof(CClientSetting)) this.uiGrpSettingConfiguration.Visibility = Visibility.Visible;
            else if(this.uiLviewSettings.SelectedItem == null) this.uiGrpSettingConfiguration.Visibility = Visibility.Collapsed;
            if (this.uiLviewSettings.SelectedItem != null)
            {
                // Recorded before any edit, so a later save can tell whether the name text box
                // holds a new name.
                this.oldName = ((CClientSetting)uiLviewSettings.SelectedItem).ClientSettingName;
            }           
        }

        /*
         *  Client administration methods
         *  
         */ 

        // adds a new client
        public void btnAddClient_Click(object sender, RoutedEventArgs e)
        {
            // On confirmation the service call returns the new ID, which is stored on the dialog's
            // client before it joins colClients, so the bound list shows the new entry at once.
            dlgClient dlg = new dlgClient();

            if(dlg.ShowDialog() == true)
            {
                dlg.client.ID = ServiceInterface.AddClient(dlg.client);
                this.colClients.Add(dlg.client);
            }
        }

        // removes a client
        public void btnRemoveClient_Click(object sender, RoutedEventArgs e)
        {
            // Deletion asks for confirmation, removes the client on the server, and drops it from
            // the local collection only when the service reports success; with no client selected
            // an info message is shown instead.
            if (this.uiLviewClients.SelectedItem != null && this.uiLviewClients.SelectedItem.GetType() == typeof(CClient))
            { 
                if(MessageBox.Show(LMC.Word["MG131", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["confirmation", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    if(ServiceInterface.DeleteClient((CClient)this.uiLviewClients.SelectedItem))
                    {
                        this.colClients.Remove((CClient)this.uiLviewClients.SelectedItem);
                    }
                }                
            }
            else
            {
                MessageBox.Show(LMC.Word["MG132", LMC.TranslateTypes.UpperFirstLetters], "Info", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /*
         *  Setting administration methods
         *  
         */

        // adds a new setting
        public void btnAddSetting_Click(object sender, RoutedEventArgs e)
        {
            // Needs a selected CClient and otherwise does nothing; after the service adds the
            // setting, Items.Refresh makes the settings list read its source again.
            if (this.uiLviewClients.SelectedItem != null && this.uiLviewClients.SelectedItem.GetType() == typeof(CClient))
            {
                dlgClientSetting dlg = new dlgClientSetting((CClient)this.uiLviewClients.SelectedItem);

                if (dlg.ShowDialog() == true)
                {
                    ServiceInterface.AddSetting(dlg.setting);
                    this.uiLviewSettings.Items.Refresh();
                }
            }
        }

        // removes the selected setting
        public void btnRemoveSetting_Click(object sender, RoutedEventArgs e)
        {
            // The setting is deleted on the server first, then removed from the selected client's
            // Settings and the list refreshed; with no setting selected an info message is shown.
            if (this.uiLviewSettings.SelectedItem != null && this.uiLviewSettings.SelectedItem.GetType() == typeof(CClientSetting))
            {
                if(MessageBox.Show(LMC.Word["MG133", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["confirmation", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    if(ServiceInterface.DeleteSetting((CClientSetting)uiLviewSettings.SelectedItem))
                    {
                        ((CClient)this.uiLviewClients.SelectedItem).Settings.Remove((CClientSetting)this.uiLviewSettings.SelectedItem);
                        this.uiLviewSettings.Items.Refresh();
                    }
                }     
            }
            else
            {
                MessageBox.Show(LMC.Word["MG134", LMC.TranslateTypes.UpperFirstLetters], "Info", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /*
         *  Permissions administration methods
         *  
         */

        // edits the rights of the selected client
        public void btnEditRights_Click(object sender, RoutedEventArgs e)
        {
            // A confirmed rights dialog triggers a full reload, so the assignments reflect the
            // changed rights.
            if (this.uiLviewClients.SelectedItem != null && this.uiLviewClients.SelectedItem.GetType() == typeof(CClient))
            {
                dlgClientRights dlg = new dlgClientRights((CClient)this.uiLviewClients.SelectedItem);
                if (dlg.ShowDialog() == true)
                {
                    this.GetClients();
                }
            }
        }


        // save the client name and description
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // Only an exactly empty name is rejected here; a name of spaces passes. The previous
            // name is put back and the box gets focus.
            if (uiTbxClientName.Text == "")
            {
                MessageBox.Show(LMC.Word["MG135", LMC.TranslateTypes.UpperFirstLetters], "Info", MessageBoxButton.OK, MessageBoxImage.Information);
                uiTbxClientName.Text = oldClientName;
                uiTbxClientName.Focus();
                return;
            }

            // The existence check runs only when the description is unchanged. Example: client "A"
            // with description "x" edited to "y" skips the check and saves, while saving "A" with
            // "x" unchanged finds "A" existing and is refused.
            if (ServiceInterface.CheckClientExists(uiTbxClientName.Text) && uiTbxClientDescription.Text == this.oldClientDescription)
            {
                MessageBox.Show(LMC.Word["MG136", LMC.TranslateTypes.UpperFirstLetters], "Info", MessageBoxButton.OK, MessageBoxImage.Information);
                uiTbxClientName.Text = oldClientName;
                uiTbxClientName.Focus();
                return;
            }

            // The remembered description is updated before the service call, so it changes
            // whatever the update returns.
            this.oldClientDescription = this.uiTbxClientDescription.Text;

            // The new values are written into the bound client before UpdateClient runs, so the
            // list shows them even when the update returns false.
            if (this.uiLviewClients.SelectedItem != null && this.uiLviewClients.SelectedItem.GetType() == typeof(CClient))
            {
               ((CClient)this.uiLviewClients.SelectedItem).ClientName = this.uiTbxClientName.Text;
               ((CClient)this.uiLviewClients.SelectedItem).ClientDescription = this.uiTbxClientDescription.Text;
                if (ServiceInterface.UpdateClient((CClient)this.uiLviewClients.SelectedItem))
                {
                    MessageBox.Show(LMC.Word["MG137", LMC.TranslateTypes.UpperFirstLetters], "Info", MessageBoxButton.OK, MessageBoxImage.Information);

                }
                else MessageBox.Show(LMC.Word["MG138", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Exclamation);

            }
        }

        // save the settings name and value
        private void btnSaveSetting_Click(object sender, RoutedEventArgs e)
        {
            // Both casts run before any check, so this handler needs a selected client and a
            // selected setting.
            int clientID = ((CClient) this.uiLviewClients.SelectedItem).ID;
            CClientSetting setting = (CClientSetting)this.uiLviewSettings.SelectedItem;
            
            if (uiTbxSettingName.Text == "")
            {
                MessageBox.Show(LMC.Word["MG139", LMC.TranslateTypes.UpperFirstLetters], "Info", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            // The duplicate check runs only on a rename and is limited to this client's ID.
            // Example: renaming "Timeout" to "Retry" while "Retry" exists is refused and "Timeout"
            // is restored; saving "Timeout" under its own name skips the check.
            if (this.oldName != uiTbxSettingName.Text && ServiceInterface.CheckSettingExists(uiTbxSettingName.Text, clientID) ) {
                MessageBox.Show(LMC.Word["MG140", LMC.TranslateTypes.UpperFirstLetters], "Info", MessageBoxButton.OK, MessageBoxImage.Information);
                uiTbxSettingName.Text = oldName;
                return;
            }          

            // An empty value is refused, but an empty description is allowed.
            if (uiTbxSettingValue.Text == "")
            {
                MessageBox.Show(LMC.Word["MG141", LMC.TranslateTypes.UpperFirstLetters], "Info", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            if (this.uiLviewSettings.SelectedItem != null && this.uiLviewSettings.SelectedItem.GetType() == typeof(CClientSetting))
            {
                setting.ClientSettingName = this.uiTbxSettingName.Text;
                setting.ClientSettingValue = this.uiTbxSettingValue.Text;
                setting.ClientSettingDescription = this.uiTbxSettingDescription.Text;
                // The old name tells the service which stored setting to change; after success
                // oldName takes the new name, so a second rename compares against it.
                if (ServiceInterface.UpdateSetting(setting, this.oldName))
                {
                    MessageBox.Show(LMC.Word["MG142", LMC.TranslateTypes.UpperFirstLetters], "Info", MessageBoxButton.OK, MessageBoxImage.Information);
                    this.oldName = uiTbxSettingName.Text;
                }
                else MessageBox.Show(LMC.Word["MG143", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Exclamation);

            }
        }



        /// <summary>
        /// Saves whether the client appears in the web client apps, its URL and the image path for
        /// the selected client; the URL is checked only when the display box is ticked.
        /// </summary>
        private void btnSaveConfig_Click(object sender, RoutedEventArgs e)
        {
            bool show = false;

            if (showClient.IsChecked == true)
            {
                var url = clientURL.Text;

                // check for empty url
                if (string.IsNullOrWhiteSpace(url))
                {
                    MessageBox.Show(LMC.Phrase["Url cannot be emtpy."], "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                // check for valid url
                try
                {
                    // The Uri(string) constructor throws on relative or malformed text, so only an
                    // absolute URL passes this check.
                    var uri = new Uri(url);
                }
                catch (Exception)
                {
                    MessageBox.Show(LMC.Phrase["Invalid url."], "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
            }

            // With the box unticked, show stays false and the URL text is still sent without any
            // check.
            if (showClient.IsChecked == true)
                show = true;

            // The image path text box is cleared after the save on both success and failure; only
            // success reloads the clients.
            if (ServiceInterface.SaveClientConfiguration(show, this.imgPath.Text, this.clientURL.Text, ((CClient)this.uiLviewClients.SelectedItem).ID))
            {
                MessageBox.Show(LMC.Word["MG144", LMC.TranslateTypes.UpperFirstLetters], "Info", MessageBoxButton.OK, MessageBoxImage.Information);

                this.GetClients();
                this.imgPath.Text = "";
                return;
            }
            else
            {
                MessageBox.Show(LMC.Word["MG145", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
                this.imgPath.Text = "";
                return;
            }
        }

        /// <summary>
        /// Lets the user pick a JPG, BMP or PNG file, checks its size and stores it on the selected
        /// client as PNG bytes.
        /// </summary>
        private void btnBrowseImg_Click(object sender, System.Windows.RoutedEventArgs e)
        {

            System.Windows.Forms.OpenFileDialog d = new System.Windows.Forms.OpenFileDialog();
            d.Filter = "Pictures|*.jpg;*.bmp;*.png";
            if (d.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                BitmapImage bi = new BitmapImage();
                bi.BeginInit();
                bi.UriSource = new Uri(d.FileName, UriKind.RelativeOrAbsolute);
                bi.EndInit();
                // The decoded size is checked first. Example: 256 by 256 pixels passes, while 257
                // by 10 is refused and the path cleared.
                if (bi.PixelWidth > 256 || bi.PixelHeight > 256)
                {
                    MessageBox.Show(LMC.Word["MG146", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
                    imgPath.Text = "";
                    return;
                }
                // 204800 bytes is 200 × 1024, so a file of exactly 200 KiB passes and one byte
                // more is refused.
                if (new FileInfo(d.FileName).Length > 204800)
                {
                    MessageBox.Show(LMC.Word["MG147", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
                    imgPath.Text = "";
                    return;
                }

                ((CClient)this.uiLviewClients.SelectedItem).ImgArray = ConvertToBytes(bi);
                // The encoded bytes are already on the selected client at this point; the text box
                // shows only the chosen path, which btnSaveConfig_Click sends to the service.
                imgPath.Text = d.FileName;
            }
        }

        /// <summary>
        /// Re-encodes the image as a one-frame PNG whatever the source format, so a JPG or BMP is
        /// stored as PNG bytes; the stream is disposed once ToArray has copied its contents.
        /// </summary>
        private byte[] ConvertToBytes(BitmapImage bitmapImage)
        {
            byte[] array;
            PngBitmapEncoder encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bitmapImage));
            using (var stream = new MemoryStream())
            {
                encoder.Save(stream);
                array = stream.ToArray();
            }

            return array;
        }

        /// <summary>
        /// Works only for an assignment whose type is exactly GroupChild and a selected client; a
        /// confirmed dialog leads to a reload so the token changes appear.
        /// </summary>
        private void btnSetAsRestAPIClient_Click(object sender, RoutedEventArgs e)
        {
            if (uiLviewClients.SelectedItem != null && this.lstAssignments.SelectedItem != null && this.lstAssignments.SelectedItem.GetType() == typeof(GroupChild))
            {
                GroupChild child = (GroupChild)this.lstAssignments.SelectedItem;

                dlgRestAPIClient dlg = new dlgRestAPIClient(((CClient)uiLviewClients.SelectedItem).ID, child);

                if (dlg.ShowDialog() == true)
                {
                    GetClients();
                }
            }
        }

        /// <summary>
        /// Removes the token of the selected GroupChild assignment with no confirmation, ignores
        /// the service result and reloads the clients.
        /// </summary>
        private void btnDeleteRestPass_Click(object sender, RoutedEventArgs e)
        {
            if (uiLviewClients.SelectedItem != null && this.lstAssignments.SelectedItem != null && this.lstAssignments.SelectedItem.GetType() == typeof(GroupChild))
            {
                int assID = ((GroupChild)this.lstAssignments.SelectedItem).ID;
                ServiceInterface.RemoveRestAPIToken(((CClient)uiLviewClients.SelectedItem).ID, assID);
                this.GetClients();
            }
        }

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            // The handler is copied to a local first, so a subscriber that leaves between the null
            // check and the call cannot cause a null call.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion

    }
}
