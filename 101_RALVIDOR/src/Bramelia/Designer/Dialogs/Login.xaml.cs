/*
 * Runs the login dialog, which picks a REST endpoint and then signs the user in. Endpoints come
 * from three sources: a network discovery service started in the constructor, DNS SRV records
 * loaded from a DNS.txt file or typed in, and addresses the user enters by hand. All three feed
 * DiscoveredItems, whose view is grouped by Guid for the selection list. Settings are kept as
 * small files under the user's application data folder: the manual or DNS mode, the auto-discover
 * flag, and a Base64 cache of found engines. On login, the chosen endpoint becomes
 * App.RestApiAddress, a token is fetched by password or external provider, the tenant and user id
 * are resolved, and the dialog closes with DialogResult true.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Xml.Linq;
using RALVIDOR.Classes.Products;
using RALVIDOR.Flowster.Designer.Classes;
using RALVIDOR.Flowster.Designer.Models;
using RALVIDOR.Flowster.Designer.Properties;
using RALVIDOR.Flowster.Designer.Services;
using RALVIDOR.Flowster.Designer.UserControls;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Authentication;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Authentication.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using Button = System.Windows.Controls.Button;
using MessageBox = System.Windows.MessageBox;
using Forms = System.Windows.Forms;

namespace RALVIDOR.Flowster.Designer.Dialogs
{
    /// <summary>
    /// Interaction logic for Login.xaml
    /// </summary>
    public partial class Login : MahApps.Metro.Controls.MetroWindow, INotifyPropertyChanged
    {
        #region INotifyPropertyChanged Members  

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged only when something has subscribed. By the usual WPF convention,
        /// the default empty name tells bindings that every property changed.
        /// </summary>
        public void OnPropertyChanged(string propertyName = "")
        {
            if (PropertyChanged == null)
                return;

            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        /// <summary>
        /// Used once a token is obtained, to map the token's user name and domain to a group child
        /// id that decides access.
        /// </summary>
        readonly UsersService _usersService;

        private List<ComponentBase> _DiscoveredItems = new List<ComponentBase>();
        /// <summary>
        /// Every list shown in the endpoint selector goes through this setter. It ties the list to
        /// its default collection view so grouping and refresh happen in one place.
        /// </summary>
        public List<ComponentBase> DiscoveredItems
        {
            get { return _DiscoveredItems; }
            set
            {
                _DiscoveredItems = value;
                DiscoveredItemsSource = CollectionViewSource.GetDefaultView(value);
                // GetDefaultView returns the view tied to this list instance. When the same list
                // is assigned again, the check keeps the Guid grouping from being added a second
                // time.
                if (!DiscoveredItemsSource.GroupDescriptions.Any(x => x.NamesMatch("Guid", "Guid")))
                {
                    DiscoveredItemsSource.GroupDescriptions.Add(new PropertyGroupDescription("Guid"));
                }

                // Refresh regroups the view for the new contents before bindings are notified.
                DiscoveredItemsSource.Refresh();
                OnPropertyChanged("DiscoveredItems");
            }
        }

        private ICollectionView _DiscoveredItemsSource;

        public ICollectionView DiscoveredItemsSource
        {
            get { return _DiscoveredItemsSource; }
            set
            {
                _DiscoveredItemsSource = value;
                OnPropertyChanged("DiscoveredItemsSource");
            }
        }

        /// <summary>
        /// Buffer that CheckComponentsStatuses fills with discovered services. GetStatusConfigs
        /// clears it before each run and then publishes it, so afterwards DiscoveredItems may be
        /// this very list instance.
        /// </summary>
        private List<ComponentBase> discoveredComponentsStatuses { get; set; } = new List<ComponentBase>();

        private bool _ChooseEngine;

        public bool ChooseEngine
        {
            get { return _ChooseEngine; }
            set
            {
                _ChooseEngine = value;
                OnPropertyChanged("ChooseEngine");
            }
        }

        /// <summary>
        /// Set either from the selection list or, at login, from the manual endpoint text. Its
        /// Endpoint becomes App.RestApiAddress.
        /// </summary>
        public ComponentBase SelectedItem { get; set; }

        private readonly DiscoveryService _netDiscoveryService;

        /// <summary>
        /// Debounce timer for typing in the manual endpoint box. It is null whenever no check is
        /// pending, and the Tick handler disposes and clears it.
        /// </summary>
        private Forms.Timer SearchTextBoxTimer;
        /// <summary>
        /// The same token is passed to both ExecuteAsync and GetServicesAsync on the discovery
        /// service.
        /// </summary>
        private CancellationToken cancelDiscovery;

        /// <summary>
        /// File holding the word "manual" or "dns". The radio button handlers write it and the
        /// constructor reads it to restore the mode.
        /// </summary>
        private string SettingManualPath
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                    "FlowsterSolutions", "manual");

            }
        }

        /// <summary>
        /// Assigned only in the constructor, and only when ChooseEngine is true. Both the save and
        /// load of the engine cache use it.
        /// </summary>
        private readonly string discoveredEnginesPath;

        /// <summary>
        /// Stays true unless a mode file contains exactly "dns". A missing file or any other text
        /// leaves manual mode.
        /// </summary>
        public bool isManual = true;

        /// <summary>
        /// DataContext is set before InitializeComponent so the XAML bindings resolve against this
        /// window as soon as they are created.
        /// </summary>
        internal Login(UsersService usersService, Settings options, string currentAppHash, string environmentUser = "")
        {
            _usersService = usersService;
            DataContext = this;
            InitializeComponent();
            ChooseEngine = options.ChooseEngineStartup;
            txt_user.Text = environmentUser;

            // With engine choice turned off, nothing below runs: no discovery service, no mode
            // files, no auto-discover settings.
            if (!ChooseEngine) return;

            cancelDiscovery = new CancellationToken();
            discoveredEnginesPath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "FlowsterSolutions",
            "discoveredEngines");
            _netDiscoveryService = new DiscoveryService(options, currentAppHash);
            // The returned task is not awaited, so the dialog keeps building while discovery runs.
            // Results are later read through GetServicesAsync.
            _netDiscoveryService.ExecuteAsync(cancelDiscovery);
            Activate();
            Topmost = true;

            TranslateEngine();
            var isChecked = true;

            // The per-user mode file takes priority. The administrator copy in common application
            // data is read only when the per-user file does not exist. Example: the per-user file
            // holds "dns", so isManual becomes false and the administrator file is ignored.
            var filePath = SettingManualPath;
            if (File.Exists(filePath))
            {
                var result = File.ReadAllText(filePath);
                if (!string.IsNullOrEmpty(result) && result == "manual")
                {
                    isManual = true;
                }
                else if (result == "dns")
                {
                    isManual = false;
                }
            }
            else
            {
                var aModePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions", "Flowster Studio", "Administrator", "manual");
                if (File.Exists(aModePath))
                {
                    var result = File.ReadAllText(aModePath);
                    if (!string.IsNullOrEmpty(result) && result == "manual")
                    {
                        isManual = true;
                    }
                    else if (result == "dns")
                    {
                        isManual = false;
                    }
                }
            }
            // Puts the radio buttons in line with the restored mode. Checking one raises its
            // Checked event.
            if (isManual)
            {
                rbDNS.IsChecked = false;
                rbManual.IsChecked = true;
            }
            else
            {
                rbDNS.IsChecked = true;
                rbManual.IsChecked = false;
            }
            // isChecked starts at true, so auto-discover is on when the settings file or its
            // autodiscover element is missing. bool.TryParse sets it to false on unparsable text,
            // such as "yes".
            if (File.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "FlowsterSolutions") + "\\settings"))
            {
                using (var sr = File.OpenRead(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "FlowsterSolutions") + "\\settings"))
                {
                    var doc = XDocument.Load(sr);
                    if (doc.Root.Element("autodiscover") != null)
                    {
                        bool.TryParse(doc.Root.Element("autodiscover").Value, out isChecked);
                    }
                    sr.Close();
                }
            }
            // Assigns only on a real change, so the Checked and Unchecked handlers, which rewrite
            // the settings file, do not fire needlessly.
            if (cmbAutoDiscover.IsChecked != isChecked)
                cmbAutoDiscover.IsChecked = isChecked;
        }

        /// <summary>
        /// Fills the engine-selection labels and the help caption from the LMC phrase tables. It
        /// runs only when engine choice is enabled.
        /// </summary>
        private void TranslateEngine()
        {
            btn_Refresh.Content = LMC.Phrase["discover"];
            cmbAutoDiscover.Content = LMC.Phrase["auto_discover"];
            cmbMatchGUID.Content = LMC.Phrase["match_guid"];
            lblManulInput.Content = LMC.Phrase["manual_input"] + ":";
            helpHint.Caption = LMC.Word["MSG1", LMC.TranslateTypes.UpperFirstLetters];
        }

        /// <summary>
        /// Login flow: choose the endpoint, authenticate, resolve the tenant, check the user's
        /// group membership, then close with DialogResult true. Typed manual text wins over the
        /// list selection. Only a list selection is saved as SelectedEndpoint in the designer
        /// configuration file, and failures there are swallowed so login still proceeds.
        /// </summary>
        async void btn_login_Click(object sender, RoutedEventArgs e)
        {
            IsLoading = true;

            if (!string.IsNullOrWhiteSpace(txtManualEndpoint.Text))
            {
                SelectedItem = new ComponentBase("ManualEndpoint");
                SelectedItem.Endpoint = txtManualEndpoint.Text;
            }
            else if (SelectedItem != null)
            {
                //Write the selected endpoint to .config file
                try
                {
                    Configuration configFile = ConfigurationManager.OpenMappedExeConfiguration(App.DesignerConfigurationFileMap, ConfigurationUserLevel.None);
                    KeyValueConfigurationCollection confCollection = configFile.AppSettings.Settings;
                    if (confCollection["SelectedEndpoint"] == null)
                    {
                        confCollection.Add("SelectedEndpoint", SelectedItem.Endpoint);
                    }
                    else
                    {
                        confCollection["SelectedEndpoint"].Value = SelectedItem.Endpoint;
                    }

                    configFile.Save(ConfigurationSaveMode.Modified);
                }
                catch { }
            }

            // App.RestApiAddress is set before any of the authentication calls below. A null
            // SelectedItem leaves the previous address in place.
            if (SelectedItem != null)
            {
                App.RestApiAddress = SelectedItem.Endpoint;
            }

            try
            {
                TokenResponse tokenResponse = null;

                // The provider path uses the entry chosen in cb_Providers. The password path uses
                // the user name and password boxes.
                if (IsSigningInViaOtherProvider)
                {
                    var providerVM = cb_Providers.SelectedItem as GetProviderTypeViewModel;
                    var provider = await AuthService.GetProviderForTenantByTypeAsync(providerVM);

                    // The return for OpenID still runs the finally block, so
                    // IsLoading is reset. That type is also filtered out of cb_Providers when the
                    // list is filled.
                    switch (providerVM.ProviderType)
                    {
                        case (int)AuthProviderType.AzureActiveDirectory:
                            tokenResponse = await AuthService.AuthenticateViaOtherProviderAsync(provider, providerVM.Tenant);
                            break;
                        case (int)AuthProviderType.Google:
                            tokenResponse = await AuthService.AuthenticateViaGoogleProviderAsync(provider, providerVM.Tenant);
                            break;
                        case (int)AuthProviderType.OpenID:
                            MessageBox.Show("This provider is not valid for desktop applications, please use another way to login.", "Login Error", MessageBoxButton.OK, MessageBoxImage.Error);
                            return;
                    }
                }
                else
                {
                    tokenResponse = await AuthService.GetTokenAsync(txt_user.Text, pwdBox.Password);
                }

                // A token counts as successful only when it exists and carries no exception text.
                if (tokenResponse != null && string.IsNullOrWhiteSpace(tokenResponse.Exception))
                {
                    // Tokens from the google and azure domains carry their tenant id. For every
                    // other domain, the tenant is looked up through LogonTenant with -1. A failed
                    // lookup shows an access-denied message and ends the process with exit code 1.
                    if (tokenResponse.Token.Domain == "google" || tokenResponse.Token.Domain == "azure")
                    {
                        Globals.TenantId = tokenResponse.Token.TenantId;
                    }

                    if (tokenResponse.Token.Domain != "google" && tokenResponse.Token.Domain != "azure")
                    {
                        var logonResult = await AuthService.LogonTenant(HttpClientService.GetUserDomain(), -1);
                        if (logonResult.Item2)
                        {
                            Globals.TenantId = logonResult.Item1;
                        }
                        else
                        {

                            MessageBox.Show(LMC.Phrase["insufficient_rights"], LMC.Phrase["access_denied"], MessageBoxButton.OK, MessageBoxImage.Error);
                            Environment.Exit(1);
                        }
                    }

                    // A group child id greater than zero grants access and becomes the global
                    // UserId. Any other value shows the insufficient-rights message and leaves the
                    // dialog open.
                    var groupChildId = await _usersService.GetGroupChildId(
                        tokenResponse.Token.UserName,
                        tokenResponse.Token.Domain);

                    if (groupChildId > 0)
                    {
                        GlobalData.Instance.UserId = groupChildId;
                        try
                        {
                            // Close runs in finally, so the window closes even if setting
                            // DialogResult throws, as WPF does for a window not shown modally.
                            DialogResult = true;
                        }
                        finally
                        {
                            Close();
                        }
                    }
                    else
                    {
                        MessageBox.Show(
                            LMC.Phrase["insufficient_rights"],
                            LMC.Phrase["access_denied"],
                            MessageBoxButton.OK,
                            MessageBoxImage.Error);
                    }
                }
                else
                {
                    MessageBox.Show(
                        tokenResponse.Exception,
                        "Login Error",
                            MessageBoxButton.OK,
                            MessageBoxImage.Error);
                }
            }
            finally
            {
                // Runs on every exit path, including the OpenID return and any exception, so the
                // busy state is always cleared.
                IsLoading = false;
            }
        }

        /// <summary>
        /// Login by password is allowed only when both the user name and the password contain
        /// non-whitespace text.
        /// </summary>
        private void txt_user_TextChanged(object sender, TextChangedEventArgs e)
        {
            IsLoginValid = !string.IsNullOrWhiteSpace(txt_user.Text) && !string.IsNullOrWhiteSpace(pwdBox.Password);
        }

        private void pwdBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            IsLoginValid = !string.IsNullOrWhiteSpace(txt_user.Text) && !string.IsNullOrWhiteSpace(pwdBox.Password);
        }

        /// <summary>
        /// The first key starts an 800 ms timer. While that timer exists, a key lengthens it only
        /// if its interval is under 150 ms, so with the 800 ms start the check runs about 800 ms
        /// after the first key, not after the last.
        /// </summary>
        private void txtManualEndpoint_KeyUp(object sender, KeyEventArgs e)
        {
            if (SearchTextBoxTimer != null)
            {
                if (SearchTextBoxTimer.Interval < 150)
                {
                    SearchTextBoxTimer.Interval += 150;
                    return;
                }
            }
            else
            {
                SearchTextBoxTimer = new Forms.Timer();

                SearchTextBoxTimer.Tick += SearchTextBoxTimer_Tick;
                SearchTextBoxTimer.Interval = 800;
                SearchTextBoxTimer.Start();
            }
        }

        /// <summary>
        /// Pushes the text into its binding source, then validates it with EndpointValidator under
        /// the invariant culture. A valid endpoint enables both the add button and the login area.
        /// The timer is then stopped, disposed and cleared so the next key starts a fresh one.
        /// </summary>
        private void SearchTextBoxTimer_Tick(object sender, EventArgs e)
        {
            txtManualEndpoint.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            var validator = new EndpointValidator();
            if (!string.IsNullOrWhiteSpace(txtManualEndpoint.Text) && validator.Validate(txtManualEndpoint.Text, System.Globalization.CultureInfo.InvariantCulture).IsValid)
            {
                btn_addEnpoint.IsEnabled = true;
                grid_login.IsEnabled = true;
            }
            else
            {
                btn_addEnpoint.IsEnabled = false;
                grid_login.IsEnabled = false;
            }
            SearchTextBoxTimer.Stop();
            SearchTextBoxTimer.Dispose();
            SearchTextBoxTimer = null;
        }

        /// <summary>
        /// Window_Loaded also calls this with null arguments to pick up an item that is already
        /// selected. If the selected object is not a ComponentBase, the first discovered item is
        /// used instead. RefreshSelectedItem then enables the login area.
        /// </summary>
        private void Cb_discoveredComponents_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cb_discoveredComponents.SelectedItem == null)
            {
                return;
            }

            SelectedItem = cb_discoveredComponents.SelectedItem as ComponentBase;
            if (SelectedItem == null)
            {
                SelectedItem = DiscoveredItems.FirstOrDefault();
            }

            RefreshSelectedItem();
        }

        /// <summary>
        /// Runs the same validation as the timer tick, but at once on every text change.
        /// </summary>
        private void txtManualEndpoint_TextChanged(object sender, TextChangedEventArgs e)
        {
            txtManualEndpoint.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            var validator = new EndpointValidator();
            if (!string.IsNullOrWhiteSpace(txtManualEndpoint.Text) && validator.Validate(txtManualEndpoint.Text, System.Globalization.CultureInfo.InvariantCulture).IsValid)
            {
                btn_addEnpoint.IsEnabled = true;
                grid_login.IsEnabled = true;
            }
            else
            {
                btn_addEnpoint.IsEnabled = false;
                grid_login.IsEnabled = false;
            }
        }

        /// <summary>
        /// In DNS mode, isRefreshed is set before switching to manual so rbDNS_Unchecked skips its
        /// automatic rediscovery. The manual endpoint is then merged into the cached engines rather
        /// than the list on screen.
        /// </summary>
        private void btn_addEnpoint_Click(object sender, RoutedEventArgs e)
        {
            if (rbDNS.IsChecked.HasValue)
            {
                if ((bool)rbDNS.IsChecked)
                {
                    isRefreshed = true;
                    rbManual.IsChecked = true;
                }
            }
            if (!string.IsNullOrWhiteSpace(txtManualEndpoint.Text))
            {
                ComponentBase newManualEndpoint = new ComponentBase("ManualEndpoint");
                newManualEndpoint.Endpoint = txtManualEndpoint.Text;

                // Reads the list from the cache file. If that file is missing or unreadable, the
                // load reports an error and returns an empty list, so the new endpoint becomes the
                // only entry.
                var components = GetDiscoveredEnginesFromPath();

                if (!components.Any(x => x.Endpoint == newManualEndpoint.Endpoint))
                {
                    components.Add(newManualEndpoint);
                }

                // The same list is both displayed and saved, so the screen and the cache file
                // match.
                DiscoveredItems = components;
                SaveDiscoveredEnginesToPath(components.ToList());

                txtManualEndpoint.Clear();
                if (SelectedItem != null)
                {
                    grid_login.IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// Stores autodiscover=true in the settings XML. A missing file is created holding only
        /// that element. An existing file keeps its other elements and has just this one added or
        /// updated.
        /// </summary>
        private void cmbAutoDiscover_Checked(object sender, RoutedEventArgs e)
        {
            var path = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
            "FlowsterSolutions");

            if (!File.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "FlowsterSolutions") + "\\settings"))
            {
                var doc = XDocument.Parse("<root>" +
                                          "<autodiscover>true</autodiscover>" +
                                          "</root>");
                doc.Save(path + "\\settings");
                return;
            }

            XDocument document = null;
            using (var sr = File.OpenRead(path + "\\settings"))
            {
                document = XDocument.Load(sr);
                sr.Close();
            }

            if (document.Root == null)
                document.Add(new XElement("root"));

            if (document.Root.Element("autodiscover") != null)
                document.Root.Element("autodiscover").Value = "true";
            else
                document.Root.Add(new XElement("autodiscover", "true"));

            document.Save(path + "\\settings");
        }

        /// <summary>
        /// Mirror of the Checked handler, storing autodiscover=false in the same settings file.
        /// </summary>
        private void cmbAutoDiscover_Unchecked(object sender, RoutedEventArgs e)
        {
            var path = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
            "FlowsterSolutions");

            if (!File.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "FlowsterSolutions") + "\\settings"))
            {
                var doc = XDocument.Parse("<root>" +
                                          "<autodiscover>false</autodiscover>" +
                                          "</root>");
                doc.Save(path + "\\settings");
                return;
            }
            XDocument document = null;
            using (var sr = File.OpenRead(path + "\\settings"))
            {
                document = XDocument.Load(sr);
                sr.Close();
            }

            if (document.Root == null)
                document.Add(new XElement("root"));

            if (document.Root.Element("autodiscover") != null)
                document.Root.Element("autodiscover").Value = "false";
            else
                document.Root.Add(new XElement("autodiscover", "false"));

            document.Save(path + "\\settings");
        }

        /// <summary>
        /// Only records the mode. Restoring the discovery controls and list is done by
        /// rbDNS_Unchecked.
        /// </summary>
        private void rbManual_Checked(object sender, RoutedEventArgs e)
        {
            File.WriteAllText(SettingManualPath, "manual");
        }

        /// <summary>
        /// Any exception from the SRV query gives back an empty list, so callers see no endpoints
        /// instead of an error.
        /// </summary>
        internal static List<string> SRVHost(string srvRecord)
        {
            try
            {
                return DnsQueryHelper.GetSRVRecords(srvRecord).ToList();
            }
            catch (Exception)
            {
            }

            return new List<string>();
        }

        public Dictionary<string, ObservableCollection<ComponentBase>> GetDNSEndpoints(string srvRecord)
        {
            Dictionary<string, ObservableCollection<ComponentBase>> result = new Dictionary<string, ObservableCollection<ComponentBase>>();
            var srvRecordList = SRVHost(srvRecord);
            foreach (var itm in srvRecordList)
            {
                try
                {
                    ComponentBase restApi = new ComponentBase("RestApi");

                    restApi.Endpoint = itm.Contains("https://") ? itm : "https://" + itm;
                    // Everything before the last colon is taken as the host. A record without a
                    // colon makes Remove throw, and the catch below skips that record.
                    restApi.IPAddress = itm.Remove(itm.LastIndexOf(':'));
                    if (result.ContainsKey(restApi.IPAddress))
                    {
                        result[restApi.IPAddress].Add(restApi);
                    }
                    else
                    {
                        result.Add(restApi.IPAddress, new ObservableCollection<ComponentBase>());
                        result[restApi.IPAddress].Add(restApi);
                    }
                }
                catch { }
            }
            return result;
        }

        /// <summary>
        /// Switches to DNS mode: saves the mode, empties the list, shows the DNS panel and disables
        /// the discovery controls. It then loads the SRV name, preferring the per-user DNS.txt over
        /// the administrator copy, and resolves it. Errors outside the resolve step are swallowed.
        /// </summary>
        private void rbDNS_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                File.WriteAllText(SettingManualPath, "dns");

                DiscoveredItems = new List<ComponentBase>();

                sp_dns.Visibility = Visibility.Visible;
                btn_Refresh.IsEnabled = false;
                cmbAutoDiscover.IsEnabled = false;
                cmbMatchGUID.IsEnabled = false;
                var path = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                    "FlowsterSolutions",
                    "DNS.txt");

                var loaded_dns = "";

                if (File.Exists(path))
                {
                    loaded_dns = File.ReadAllText(path);
                }
                else
                {
                    var aModePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions", "Flowster Studio", "Administrator", "DNS.txt");
                    if (File.Exists(aModePath))
                    {
                        loaded_dns = File.ReadAllText(aModePath);
                    }
                }

                txtSRVRecord.Text = loaded_dns;
                if (!string.IsNullOrEmpty(loaded_dns))
                {
                    try
                    {
                        DiscoveredItems = GetDNSEndpoints(loaded_dns).SelectMany(x => x.Value).ToList();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns to manual mode and re-enables the discovery controls. It runs a fresh discovery
        /// unless btn_addEnpoint_Click set isRefreshed, and the flag is cleared for the next
        /// switch.
        /// </summary>
        private void rbDNS_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                File.WriteAllText(SettingManualPath, "manual");
                sp_dns.Visibility = Visibility.Collapsed;
                btn_Refresh.IsEnabled = true;
                cmbAutoDiscover.IsEnabled = true;
                cmbMatchGUID.IsEnabled = true;
                DiscoveredItems = new List<ComponentBase>();

                if (!isRefreshed)
                {
                    ui_refresh_click(btn_Refresh, null);
                }
                isRefreshed = false;
            }
            catch { }
        }

        /// <summary>
        /// The typed record is saved to the per-user DNS.txt even when empty, so an empty entry
        /// blanks the saved record. Resolution is attempted only for non-empty text.
        /// </summary>
        private void btnRefreshDNS_Click(object sender, RoutedEventArgs e)
        {
            var path = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
            "FlowsterSolutions", "DNS.txt");

            File.WriteAllText(path, txtSRVRecord.Text);

            if (!string.IsNullOrEmpty(txtSRVRecord.Text))
            {
                try
                {
                    DiscoveredItems = GetDNSEndpoints(txtSRVRecord.Text).SelectMany(x => x.Value).ToList();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// The checkbox is read and each result appended through Dispatcher.Invoke, so the UI is
        /// touched on its own thread whichever thread this code runs on. Services are ordered by
        /// PlatformGuid, then ApplicationName, so entries sharing a Guid sit together in the
        /// grouped view.
        /// </summary>
        private async Task CheckComponentsStatuses()
        {
            var isMatchGUID = cmbMatchGUID.Dispatcher.Invoke(() => cmbMatchGUID.IsChecked);

            foreach (var item in (await _netDiscoveryService.GetServicesAsync(cancelDiscovery, isMatchGUID.GetValueOrDefault())).OrderBy(x => x.PlatformGuid).ThenBy(x => x.ApplicationName))
            {
                var componentBase = new ComponentBase(item.ApplicationName);
                componentBase.Endpoint = item.Address;
                // The host comes from parsing Address as a Uri. An address that is not an absolute
                // URI throws here.
                componentBase.IPAddress = new Uri(item.Address).Host;
                componentBase.Guid = item.PlatformGuid;
                Dispatcher.Invoke(() =>
                {
                    discoveredComponentsStatuses.Add(componentBase);
                });
            }
        }

        /// <summary>
        /// Serializes the list with DataContractSerializer into memory and writes it to the cache
        /// file as Base64 text. Failures go to App.ErrorHasOccurred and are not rethrown.
        /// </summary>
        public void SaveDiscoveredEnginesToPath(List<ComponentBase> objectToSerialize)
        {
            try
            {
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    var serializer = new DataContractSerializer(typeof(List<ComponentBase>));
                    serializer.WriteObject(memoryStream, objectToSerialize);
                    File.WriteAllText(discoveredEnginesPath, Convert.ToBase64String(memoryStream.ToArray()));
                }
            }
            catch (Exception ex)
            {
                App.ErrorHasOccurred(ex, "SaveDiscoveredEnginesToPath");
            }
        }

        /// <summary>
        /// Reverses the save: Base64 text is decoded and then deserialized. A missing file, bad
        /// Base64 or bad XML is reported and yields an empty list, never null.
        /// </summary>
        public List<ComponentBase> GetDiscoveredEnginesFromPath()
        {
            var result = new List<ComponentBase>();
            try
            {
                using (MemoryStream memoryStream = new MemoryStream(Convert.FromBase64String(File.ReadAllText(discoveredEnginesPath))))
                {
                    var serializer = new DataContractSerializer(typeof(List<ComponentBase>));
                    result = (List<ComponentBase>)serializer.ReadObject(memoryStream);
                }
            }
            catch (Exception ex)
            {
                App.ErrorHasOccurred(ex, "GetDiscoveredEnginesFromPath");
            }
            return result;
        }

        /// <summary>
        /// Static, so the flag is shared by every Login instance. btn_addEnpoint_Click sets it and
        /// rbDNS_Unchecked clears it.
        /// </summary>
        static bool isRefreshed = false;

        /// <summary>
        /// The login area stays disabled until an endpoint is selected. In manual mode a cached
        /// engine list is shown at once. With no cache, discovery runs and is awaited first. If
        /// auto-discover is on in manual mode, discovery then runs again.
        /// </summary>
        async void Window_Loaded(object sender, RoutedEventArgs e)
        {
            DesignerThemeManager.ApplyTheme(this);
            if (ChooseEngine)
            {
                if (rbDNS.IsChecked == false)
                {
                    btn_Refresh.IsEnabled = true;
                }
                grid_login.IsEnabled = false;
                if (File.Exists(discoveredEnginesPath))
                {
                    var results = GetDiscoveredEnginesFromPath();
                    if (rbDNS.IsChecked == false)
                    {
                        DiscoveredItems = results;
                    }
                }
                else
                {
                    btn_Refresh.IsEnabled = false;
                    await GetStatusConfigs();
                }
                if ((bool)cmbAutoDiscover.IsChecked)
                {
                    if (rbDNS.IsChecked == null || rbDNS.IsChecked == false)
                    {
                        ui_refresh_click(btn_Refresh, null);
                    }
                }
            }

            // Runs even when engine choice is off. It returns early unless the list already has a
            // selection.
            Cb_discoveredComponents_SelectionChanged(null, null);
        }

        /// <summary>
        /// Always enables the login area, even with no item selected. Only the property
        /// notification depends on SelectedItem.
        /// </summary>
        private void RefreshSelectedItem()
        {
            if (SelectedItem != null)
            {
                OnPropertyChanged("SelectedItem");
            }

            grid_login.IsEnabled = true;
        }

        /// <summary>
        /// The sender must be a Button, because it is cast directly. Window_Loaded and
        /// rbDNS_Unchecked pass btn_Refresh. GetStatusConfigs re-enables btn_Refresh once discovery
        /// ends.
        /// </summary>
        async void ui_refresh_click(object sender, RoutedEventArgs e)
        {
            grid_login.IsEnabled = false;
            ((Button)sender).IsEnabled = false;

            await GetStatusConfigs();
        }

        /// <summary>
        /// Clears the old results and the list, shows the spinner and waits for discovery. Results
        /// are published only in manual mode, since DNS mode owns the list, but the cache file is
        /// updated in either mode.
        /// </summary>
        private async Task GetStatusConfigs()
        {
            discoveredComponentsStatuses.Clear();
            DiscoveredItems = new List<ComponentBase>();
            ui_loading.IsActive = true;
            await CheckComponentsStatuses();
            if (rbDNS.IsChecked == null || rbDNS.IsChecked == false)
            {
                DiscoveredItems = discoveredComponentsStatuses;
            }
            ui_loading.IsActive = false;
            btn_Refresh.IsEnabled = true;

            SaveDiscoveredEnginesToPath(discoveredComponentsStatuses);
        }

        private bool _IsSigningInViaOtherProvider { get; set; }
        /// <summary>
        /// Decides at login whether authentication goes through the provider chosen in cb_Providers
        /// or through the user name and password.
        /// </summary>
        public bool IsSigningInViaOtherProvider
        {
            get { return _IsSigningInViaOtherProvider; }
            set
            {
                _IsSigningInViaOtherProvider = value;
                OnPropertyChanged("IsSigningInViaOtherProvider");
            }
        }

        private bool _IsLoginValid;
        public bool IsLoginValid
        {
            get { return _IsLoginValid; }
            set
            {
                _IsLoginValid = value;
                OnPropertyChanged("IsLoginValid");
            }
        }

        private bool _IsLoading;
        public bool IsLoading
        {
            get { return _IsLoading; }
            set
            {
                _IsLoading = value;
                OnPropertyChanged("IsLoading");
            }
        }

        /// <summary>
        /// Looks up providers without a tenant name first. If any are found, it lists them without
        /// OpenID and hides the tenant input. If none are found, the tenant name input is shown so
        /// Btn_Next_Click can search by tenant. Both branches clear the password.
        /// </summary>
        private async void Btn_OtherProvider_Click(object sender, RoutedEventArgs e)
        {
            var providerType = await AuthService.GetProviderTypesForTenantAsync("");
            if (providerType != null && providerType.Any())
            {
                cb_Providers.ItemsSource = providerType.Where(x => x.ProviderType != (int)AuthProviderType.OpenID).ToList();
                lb_TenantName.Visibility = Visibility.Collapsed;
                txt_TenantName.Visibility = Visibility.Collapsed;
                btn_Next.IsEnabled = false;
                btn_Next.Visibility = Visibility.Collapsed;
                cb_Providers.Visibility = Visibility.Visible;
                IsSigningInViaOtherProvider = true;
                pwdBox.Password = null;
            }
            else
            {
                lb_TenantName.Visibility = Visibility.Visible;
                txt_TenantName.Visibility = Visibility.Visible;
                IsSigningInViaOtherProvider = true;
                pwdBox.Password = null;
            }
        }

        /// <summary>
        /// Leaves provider mode and hides the provider list and tenant input. Password sign-in then
        /// applies again at login.
        /// </summary>
        private void Btn_Back_Click(object sender, RoutedEventArgs e)
        {
            cb_Providers.Visibility = Visibility.Collapsed;
            IsSigningInViaOtherProvider = false;
            txt_TenantName.Text = null;
            lb_TenantName.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Next appears once the tenant box is edited, and is enabled only for non-whitespace text.
        /// </summary>
        private void Txt_TenantName_TextChanged(object sender, TextChangedEventArgs e)
        {
            btn_Next.Visibility = Visibility.Visible;
            btn_Next.IsEnabled = !string.IsNullOrWhiteSpace(txt_TenantName.Text);
        }

        /// <summary>
        /// Tenant-specific lookup. It fills and shows the provider list the same way the
        /// tenant-less lookup does, OpenID excluded.
        /// </summary>
        private async void Btn_Next_Click(object sender, RoutedEventArgs e)
        {
            var providerType = await AuthService.GetProviderTypesForTenantAsync(txt_TenantName.Text);

            if (providerType != null && providerType.Any())
            {
                cb_Providers.ItemsSource = providerType.Where(x => x.ProviderType != (int)AuthProviderType.OpenID).ToList();
                lb_TenantName.Visibility = Visibility.Collapsed;
                txt_TenantName.Visibility = Visibility.Collapsed;
                btn_Next.IsEnabled = false;
                btn_Next.Visibility = Visibility.Collapsed;
                cb_Providers.Visibility = Visibility.Visible;
            }
            else
            {
                MessageBox.Show("No Providers could be found for the specified tenant", "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// While in provider mode, choosing a provider is what enables login, in place of the user
        /// name and password rule.
        /// </summary>
        private void Cb_Providers_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            IsLoginValid = cb_Providers.SelectedItem != null;
        }

        /// <summary>
        /// The row's DataContext identifies which endpoint to delete. After a successful removal
        /// the cache is saved and the view refreshed directly, because the list instance has not
        /// changed and its setter is not used.
        /// </summary>
        private void DeleteManualEndpoint_Click(object sender, RoutedEventArgs e)
        {
            var item = (sender as Button).DataContext as ComponentBase;
            if (item != null)
            {
                if (DiscoveredItems.Remove(item))
                {
                    SaveDiscoveredEnginesToPath(DiscoveredItems);
                    DiscoveredItemsSource.Refresh();
                }
            }
        }
    }
}
