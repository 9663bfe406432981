/*
 * Lets the user pick the engine endpoint to connect to, using one of two modes stored in the
 * user's application data folder: a UDP WS-Discovery probe with a cached, hand-editable list, or a
 * DNS SRV lookup. The constructor restores the mode and the auto-discover flag from small files in
 * that folder, and Window_Loaded then shows the cached list or starts a probe. A probe runs
 * CheckComponentsStatuses on a BackgroundWorker, which fills discoveredComponentsStatuses keyed by
 * host. The completion handler binds that dictionary to the tree and writes it to the
 * discoveredEngines cache. OK either takes the typed endpoint or saves the selected one as
 * SelectedEndpoint in the administrator configuration.
 */
using RALVIDOR.Flowster.Administrator.TemplateSelectors;
using RALVIDOR.Flowster.ActivityLibrary.Classes;
namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    using RALVIDOR.Classes.Products;
    using RALVIDOR.Bl.FlowsterIntegration.BL;
    using RALVIDOR.Flowster.Administrator.Classes;
    using MahApps.Metro.Controls;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Configuration;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.ServiceModel.Configuration;
    using System.ServiceModel.Discovery;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Xml.Linq;

    /// <summary>
    /// Interaction logic for dlgChooseEngine.xaml
    /// </summary>
    public partial class dlgChooseEngine : MetroWindow
    {
        #region Construct. 

        /// <summary>
        /// DataContext is set to the window itself so XAML bindings can reach SelectedItem.
        /// TranslateEngine runs after InitializeComponent because it writes to named controls. The
        /// mode and auto-discover state are read from disk only after that.
        /// </summary>
        public dlgChooseEngine()
        {
            this.InitializeComponent();

            // Works for database and for client interface
            this.DataContext = this;
            // Brings the dialog to the front and keeps it above other windows while the user
            // chooses.
            this.Activate();
            this.Topmost = true;

            TranslateEngine();

            // Defaults to true, so auto-discover starts checked when the settings file or its
            // autodiscover element is absent.
            bool? discoverStart = true;

            string manualSetting = SettingManualPath;
            // The mode file holds the word "manual" or "dns". Any other content, or no file at
            // all, leaves isManual at its default of true.
            if (File.Exists(manualSetting))
            {
                string mode = File.ReadAllText(manualSetting);
                if (!string.IsNullOrEmpty(mode) && mode == "manual")
                {
                    isManual = true;
                }
                else if (mode == "dns")
                {
                    isManual = false;
                }
            }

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

            // The settings file is XML with an autodiscover element under the root, written by
            // cmbAutoDiscover_Checked and cmbAutoDiscover_Unchecked.
            if (File.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "FlowsterSolutions") + @"\settings"))
            {
                using (FileStream o_fstream = File.OpenRead(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "FlowsterSolutions") + @"\settings"))
                {
                    XDocument xFile = XDocument.Load(o_fstream);

                    if (xFile.Root.Element("autodiscover") != null)
                    {
                        bool test;
                        // When TryParse fails, test stays false, so a value such as "yes" turns
                        // auto-discover off rather than keeping the default.
                        bool.TryParse(xFile.Root.Element("autodiscover").Value, out test);

                        discoverStart = test;
                    }
                    o_fstream.Close();
                }
            }

            // The check box is only written when the stored value differs from its current state.
            if (cmbAutoDiscover.IsChecked != discoverStart)
            {
                cmbAutoDiscover.IsChecked = discoverStart;
            }
        }

        #endregion Construct.

        #region Prop.

        /// <summary>
        /// Set from the tree selection. btnClntOK_Click replaces it with a component holding the
        /// typed endpoint, and btnClntOK_Click and ui_menuRemove_Click read its Endpoint and
        /// IPAddress.
        /// </summary>
        public ComponentBase SelectedItem { get; set; }

        ObservableCollection<ComponentBase> oclvwComponentsStatuses = new ObservableCollection<ComponentBase>();

        /// <summary>
        /// Probe results grouped by the host of each endpoint URI, so several engines on one host
        /// share one key. GetStatusConfigs clears it, the worker fills it through the dispatcher,
        /// and it is the dictionary written to the cache.
        /// </summary>
        Dictionary<string, ObservableCollection<ComponentBase>> discoveredComponentsStatuses = new Dictionary<string, ObservableCollection<ComponentBase>>();
        Dictionary<string, ObservableCollection<ComponentBase>> discoveredComponentsDNSStatuses = new Dictionary<string, ObservableCollection<ComponentBase>>();

        /// <summary>
        /// Path of the mode file. rbManual_Checked and rbDNS_Unchecked write "manual" to it, and
        /// rbDNS_Checked writes "dns".
        /// </summary>
        private string SettingManualPath
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "FlowsterSolutions", "manual");
            }
        }

        #endregion Prop.

        #region Functions

        /// <summary>
        /// Starts true, so manual mode is selected unless the mode file says "dns".
        /// </summary>
        public bool isManual = true;

        /// <summary>
        /// Tree items are either a ComponentBase or a host group, which is a key and collection
        /// pair. Selecting a group row selects the group's first component, or null for an empty
        /// group such as the "nothing discovered" placeholder. OK is enabled in either case.
        /// </summary>
        private void lvwComponentsStatuses_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            TreeView tv = sender as TreeView;
            if (tv.SelectedItem == null)
                return;

            this.SelectedItem = tv.SelectedItem as ComponentBase;

            if (this.SelectedItem == null)
            {
                this.SelectedItem = ((KeyValuePair<string, ObservableCollection<ComponentBase>>)tv.SelectedItem).Value.FirstOrDefault();
            }

            RefreshSelectedItem();
        }

        /// <summary>
        /// Notifies bindings to SelectedItem only when one is set, but enables OK regardless.
        /// </summary>
        private void RefreshSelectedItem()
        {
            if (this.SelectedItem != null)
                this.OnPropertyChanged("SelectedItem");

            this.btnClntOK.IsEnabled = true;
        }

        /// <summary>
        /// WPF's TreeView.SelectedItem is read-only, so the selection is cleared through item
        /// containers. When the items are data objects rather than TreeViewItems, selecting and
        /// then deselecting the first container moves the selection there and then drops it.
        /// </summary>
        private void teeview_unselect(TreeView pTreeView)
        {
            if (pTreeView.SelectedItem == null)
                return;

            if (pTreeView.SelectedItem is TreeViewItem)
            {
                (pTreeView.SelectedItem as TreeViewItem).IsSelected = false;
            }
            else
            {
                TreeViewItem uTreeRootItem = pTreeView.ItemContainerGenerator.ContainerFromIndex(0) as TreeViewItem;

                if (uTreeRootItem != null)
                {
                    uTreeRootItem.IsSelected = true;
                    uTreeRootItem.IsSelected = false;
                }
            }
        }

        /// <summary>
        /// Window_Loaded and rbDNS_Unchecked also call this with btn_Refresh as sender and null
        /// args, so the sender must be a Button. bdThread_RunWorkerCompleted enables btn_Refresh
        /// again, but OK stays disabled until a new selection.
        /// </summary>
        private void ui_refresh_click(object sender, RoutedEventArgs e)
        {
            this.btnClntOK.IsEnabled = false;
            (sender as Button).IsEnabled = false;

            GetStatusConfigs();
        }

        /// <summary>
        /// Clears earlier results and binds an empty dictionary, so the old list disappears while
        /// the probe runs. The BackgroundWorker is created on the UI thread, so its
        /// RunWorkerCompleted handler runs back on that thread.
        /// </summary>
        private void GetStatusConfigs()
        {
            this.oclvwComponentsStatuses.Clear();
            this.discoveredComponentsStatuses.Clear();

            this.lvwDiscoveredComponentsStatuses.ItemsSource = new Dictionary<string, ObservableCollection<ComponentBase>>();
            this.lblShowIsCached.Visibility = Visibility.Hidden;

            ui_loading.IsActive = true;

            BackgroundWorker bwork = new BackgroundWorker();
            bwork.DoWork += workLogs;
            bwork.RunWorkerCompleted += bdThread_RunWorkerCompleted;
            bwork.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on a worker thread, so CheckComponentsStatuses reaches controls and shared state
        /// only through a Dispatcher.
        /// </summary>
        private void workLogs(object sender, DoWorkEventArgs e)
        {
            CheckComponentsStatuses();
        }

        /// <summary>
        /// Fills the captions from LMC lookups. Only the manual-input label keeps just its first
        /// letter upper-case, and it gets a trailing colon.
        /// </summary>
        private void TranslateEngine()
        {
            this.Title = LMC.Word["select_engine_server", LMC.TranslateTypes.UpperFirstLetters];
            this.btn_Refresh.Content = LMC.Word["discover", LMC.TranslateTypes.UpperFirstLetters];
            this.cmbAutoDiscover.Content = LMC.Word["auto_discover", LMC.TranslateTypes.UpperFirstLetters];
            this.cmbMatchGUID.Content = LMC.Word["match_guid", LMC.TranslateTypes.UpperFirstLetters];
            this.lblManulInput.Content = LMC.Word["manual_input", LMC.TranslateTypes.OnlyFirst] + ":";
            this.helpHint.Caption = LMC.Phrase["The value written in the manual field will take precedence over the endpoint selected from the list."];
        }

        /// <summary>
        /// Find blocks for the whole five-second Duration and then returns every endpoint that
        /// answered. When match GUID is checked, the scope urn:guid:&lt;PlatformGuid&gt; limits
        /// replies to services announcing that scope. The check box is read through its Dispatcher
        /// because this runs off the UI thread.
        /// </summary>
        private void CheckComponentsStatuses()
        {
            DiscoveryClient client = new DiscoveryClient(new UdpDiscoveryEndpoint());
            FindCriteria criteria = new FindCriteria();
            criteria.Duration = TimeSpan.FromSeconds(5);

            bool? match = cmbMatchGUID.Dispatcher.Invoke(() =>
            {
                return cmbMatchGUID.IsChecked;
            });

            if (match == true)
                criteria.Scopes.Add(new Uri("urn:guid:" + new ConfigManagerValueSetting()["PlatformGuid"]));

            var matches = client.Find(criteria).Endpoints;
            client.Close();

            // Endpoints are ordered and typed by their first contract name. GetTypeFor maps a name
            // such as "IAdministration" to a loaded RALVIDOR type, and only types named exactly
            // IAdministration go on.
            foreach (EndpointDiscoveryMetadata e in matches.OrderBy(x => x.ContractTypeNames.First().Name))
            {
                string remainingpart = e.ContractTypeNames.First().Name;

                Type type = this.GetTypeFor(remainingpart);
                if (type != null)
                {
                    #region IAdministration Init.

                    if (remainingpart != "IMetadataExchange" && type.Name == "IAdministration")
                    {
                        // Remove(0, 1) drops the first character, so "IAdministration" gives the
                        // component name "Administration".
                        DateTime startDT = DateTime.Now;

                        ComponentBase statusC = new ComponentBase(remainingpart.Remove(0, 1));

                        statusC.Endpoint = e.Address.Uri.ToString();
                        statusC.IPAddress = e.Address.Uri.Host;
                        // PingTime spans channel creation plus the GetPlatformGuid call, and Name
                        // becomes the returned GUID. If either step throws, both keep
                        // ComponentBase's defaults, but the component is still listed.
                        try
                        {
                            ChannelFactory2 channel = null;
                            // The channel is built from the contract type, the client endpoint
                            // name found in the app config for that contract, and the discovered
                            // address.
                            channel = new ChannelFactory2(type, GetBindingNameForInterface(remainingpart), statusC.Endpoint);
                            channel.CreateChannel();
                            string guid = channel.InvokeMethod("GetPlatformGuid", null) as string;
                            statusC.PingTime = (DateTime.Now - startDT).TotalSeconds;

                            statusC.Name = guid;
                        }
                        catch
                        {
                        }

                        // The dictionary is changed on the UI thread. A host that is already
                        // listed gets the new component added to its group, and a new host gets a
                        // group of one.
                        Dispatcher.Invoke(() =>
                        {
                            if (discoveredComponentsStatuses.ContainsKey(statusC.IPAddress))
                            {
                                discoveredComponentsStatuses[statusC.IPAddress].Add(statusC);
                            }
                            else
                            {
                                discoveredComponentsStatuses.Add(statusC.IPAddress, new ObservableCollection<ComponentBase>() { statusC });
                            }
                        });
                    }

                    #endregion IAdministration Init.
                }
            }

            // Adds a placeholder group with an empty collection so the tree shows a message row.
            // This placeholder is then written to the cache like any other result.
            if (discoveredComponentsStatuses.Count == 0)
            {
                discoveredComponentsStatuses.Add("No engine components discovered", new ObservableCollection<ComponentBase>());
            }
        }

        /// <summary>
        /// FileMode.Create replaces any existing file. The FlowsterSolutions folder must already
        /// exist, or File.Open throws. DataContractSerializer writes the whole dictionary,
        /// including each ComponentBase.
        /// </summary>
        public void SerializeObject(string filename, Dictionary<string, ObservableCollection<ComponentBase>> objectToSerialize)
        {
            Stream stream = File.Open(filename, FileMode.Create);
            DataContractSerializer serializer = new DataContractSerializer(typeof(Dictionary<string, ObservableCollection<ComponentBase>>));
            serializer.WriteObject(stream, objectToSerialize);
            stream.Close();
        }

        /// <summary>
        /// A SerializationException from a damaged or incompatible cache yields an empty dictionary
        /// instead of an error. File.Open with FileMode.Open throws when the file is absent;
        /// Window_Loaded checks for it before calling.
        /// </summary>
        public Dictionary<string, ObservableCollection<ComponentBase>> DeSerializeObject(string filename)
        {
            Stream openFileStream = File.Open(filename, FileMode.Open);
            DataContractSerializer deserializer = new DataContractSerializer(typeof(Dictionary<string, ObservableCollection<ComponentBase>>));
            Dictionary<string, ObservableCollection<ComponentBase>> discoveredComponentsStatusesDeserial;
            try
            {
                discoveredComponentsStatusesDeserial = (Dictionary<string, ObservableCollection<ComponentBase>>)deserializer.ReadObject(openFileStream);
            }
            catch (SerializationException)
            {
                discoveredComponentsStatusesDeserial = new Dictionary<string, ObservableCollection<ComponentBase>>();
            }
            openFileStream.Close();
            return discoveredComponentsStatusesDeserial;
        }

        /// <summary>
        /// Results are bound only when DNS mode is off, so a probe that finishes after switching to
        /// DNS does not replace the DNS list. The cache is overwritten in every case with just this
        /// run's results, so entries added through btn_addEnpoint_Click are not kept after a probe.
        /// </summary>
        private void bdThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (rbDNS.IsChecked == null || !(bool)rbDNS.IsChecked)
            {
                this.lvwDiscoveredComponentsStatuses.ItemsSource = this.discoveredComponentsStatuses;
            }

            ui_loading.IsActive = false;
            this.btn_Refresh.IsEnabled = true;

            string configPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "FlowsterSolutions");
            SerializeObject(configPath + @"\discoveredEngines", this.discoveredComponentsStatuses);
        }

        /// <summary>
        /// Applies the theme and keeps OK disabled until a selection or a valid typed endpoint. If
        /// a cache exists, it is shown in manual mode with the cached label. If there is none, a
        /// probe starts at once with refresh disabled.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);

            bool? autodiscoverChecked = rbDNS.IsChecked;
            // In DNS mode, btn_Refresh is left in whatever state it already has.
            if (autodiscoverChecked == false)
            {
                this.btn_Refresh.IsEnabled = true;
            }

            this.btnClntOK.IsEnabled = false;

            if (File.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "FlowsterSolutions") + @"\discoveredEngines"))
            {
                string configPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "FlowsterSolutions");
                Dictionary<string, ObservableCollection<ComponentBase>> discoveredComponentsStatusesDeserial = DeSerializeObject(configPath + @"\discoveredEngines");

                if (rbDNS.IsChecked == false)
                {
                    this.lvwDiscoveredComponentsStatuses.ItemsSource = discoveredComponentsStatusesDeserial;
                    this.lblShowIsCached.Visibility = Visibility.Visible;
                }
            }
            else
            {
                this.btn_Refresh.IsEnabled = false;
                this.GetStatusConfigs();
            }

            // Auto-discover starts a fresh probe whenever DNS mode is not active, on top of any
            // cached list already shown.
            if (cmbAutoDiscover.IsChecked == true && (rbDNS.IsChecked == null || rbDNS.IsChecked == false))
                this.ui_refresh_click(this.btn_Refresh, null);
        }

        /// <summary>
        /// Non-blank typed text takes priority and is returned only through SelectedItem; it is not
        /// saved. Otherwise the selected endpoint is stored as SelectedEndpoint in the file mapped
        /// by App.AdministratorConfigurationFileMap. Any failure there is swallowed, including a
        /// null SelectedItem, and the dialog still closes with DialogResult true.
        /// </summary>
        private void btnClntOK_Click(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(txtManualEndpoint.Text))
            {
                this.SelectedItem = new ComponentBase("ManualEndpoint");
                this.SelectedItem.Endpoint = txtManualEndpoint.Text;
            }
            else
            {
                try
                {
                    Configuration config = ConfigurationManager.OpenMappedExeConfiguration(App.AdministratorConfigurationFileMap, ConfigurationUserLevel.None);
                    KeyValueConfigurationCollection MySettings = config.AppSettings.Settings;

                    if (MySettings["SelectedEndpoint"] == null)
                    {
                        MySettings.Add("SelectedEndpoint", SelectedItem.Endpoint);
                    }
                    else
                    {
                        MySettings["SelectedEndpoint"].Value = this.SelectedItem.Endpoint;
                    }

                    // ConfigurationSaveMode.Modified writes only the settings that changed.
                    config.Save(ConfigurationSaveMode.Modified);
                }
                catch
                {
                }
            }

            this.DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// For example, "IAdministration" returns the first type such as
        /// RALVIDOR.&lt;namespace&gt;.IAdministration. CheckComponentsStatuses then requires the
        /// type's short Name to be exactly IAdministration.
        /// </summary>
        public Type GetTypeFor(string interfaceType)
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                // Matching is by suffix over every loaded RALVIDOR type, so the first assembly and
                // type whose name ends with the contract name wins. An assembly not yet loaded is
                // never searched, and then the result is null.
                if (assembly.GetTypes().Any(x => x.FullName.StartsWith("RALVIDOR") && x.FullName.EndsWith(interfaceType)))
                {
                    return assembly.GetTypes().First(x => x.FullName.StartsWith("RALVIDOR") && x.FullName.EndsWith(interfaceType));
                }
            }

            return null;
        }

        /// <summary>
        /// Reads the client endpoints of this process's own app config, not the administrator file
        /// mapped in btnClntOK_Click. The unnamed default collection of ClientSection holds the
        /// endpoint elements. The first endpoint whose contract ends with the given name supplies
        /// the binding name, and an empty string is returned when none matches.
        /// </summary>
        private static string GetBindingNameForInterface(string type)
        {
            var channelEndpoints = (ChannelEndpointElementCollection)(ConfigurationManager.GetSection("system.serviceModel/client") as ClientSection).ElementInformation.Properties[string.Empty].Value;
            foreach (ChannelEndpointElement item in channelEndpoints)
                if (item.Contract.EndsWith(type))
                    return item.Name;

            return string.Empty;
        }

        #endregion Functions

        #region Property Changed Evt.

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised only when there are subscribers. RefreshSelectedItem uses it for SelectedItem.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion Property Changed Evt.

        /// <summary>
        /// Pushes the text to its binding source first, then validates it with EndpointValidator
        /// under the invariant culture. Add and OK both follow the result, so clearing the box also
        /// disables OK even while a tree item is selected.
        /// </summary>
        private void txtManualEndpoint_TextChanged(object sender, TextChangedEventArgs e)
        {
            this.txtManualEndpoint.GetBindingExpression(TextBox.TextProperty).UpdateSource();

            EndpointValidator ep = new EndpointValidator();

            if (!string.IsNullOrWhiteSpace(txtManualEndpoint.Text) && ep.Validate(txtManualEndpoint.Text, System.Globalization.CultureInfo.InvariantCulture).IsValid)
            {
                this.btn_addEnpoint.IsEnabled = true;
                this.btnClntOK.IsEnabled = true;
            }
            else
            {
                this.btn_addEnpoint.IsEnabled = false;
                this.btnClntOK.IsEnabled = false;
            }
        }

        /// <summary>
        /// Static, so it is shared by every instance of the dialog. btn_addEnpoint_Click sets it
        /// before switching from DNS to manual mode so that rbDNS_Unchecked skips its automatic
        /// probe once; rbDNS_Unchecked then resets it.
        /// </summary>
        static bool isRefreshed = false;

        /// <summary>
        /// Adding from DNS mode first switches to manual mode. The entry is stored in the cache
        /// under its endpoint text rather than a host, and the same text entered twice adds a
        /// second component to that key.
        /// </summary>
        private void btn_addEnpoint_Click(object sender, RoutedEventArgs e)
        {
            if (rbDNS.IsChecked != null && (bool)rbDNS.IsChecked)
            {
                isRefreshed = true;
                this.rbManual.IsChecked = true;
            }
            if (!string.IsNullOrWhiteSpace(txtManualEndpoint.Text))
            {
                ComponentBase cmpnt = new ComponentBase("ManualEndpoint");
                cmpnt.Endpoint = txtManualEndpoint.Text;

                string configPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "FlowsterSolutions");
                Dictionary<string, ObservableCollection<ComponentBase>> d = DeSerializeObject(configPath + @"\discoveredEngines");
                if (d.ContainsKey(cmpnt.Endpoint))
                {
                    d[cmpnt.Endpoint].Add(cmpnt);
                }
                else
                {
                    d.Add(cmpnt.Endpoint, new ObservableCollection<ComponentBase>() { cmpnt });
                }

                this.lvwDiscoveredComponentsStatuses.ItemsSource = d;
                SerializeObject(configPath + @"\discoveredEngines", d);
                // Clearing the text fires TextChanged, which disables OK. That is why OK is
                // enabled again only after this line, and only when something is selected.
                txtManualEndpoint.Clear();
                if (SelectedItem != null)
                {
                    this.btnClntOK.IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// Works only in manual mode and expects SelectedItem to be set. It removes a whole cache
        /// group: manual entries never get an IPAddress assigned, so they are looked up by
        /// Endpoint. A probed entry is looked up by host, which removes every engine on that host.
        /// </summary>
        private void ui_menuRemove_Click(object sender, RoutedEventArgs e)
        {
            if (rbManual.IsChecked != null && (bool)rbManual.IsChecked)
            {
                string configPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "FlowsterSolutions");
                Dictionary<string, ObservableCollection<ComponentBase>> discoveredComponentsStatusesDeserial = DeSerializeObject(configPath + @"\discoveredEngines");
                if (SelectedItem.IPAddress == null)
                {
                    if (discoveredComponentsStatusesDeserial.ContainsKey(SelectedItem.Endpoint))
                    {
                        discoveredComponentsStatusesDeserial.Remove(SelectedItem.Endpoint);
                    }
                }
                else
                {
                    if (discoveredComponentsStatusesDeserial.ContainsKey(SelectedItem.IPAddress))
                    {
                        discoveredComponentsStatusesDeserial.Remove(SelectedItem.IPAddress);
                    }
                }

                this.lvwDiscoveredComponentsStatuses.ItemsSource = discoveredComponentsStatusesDeserial;
                SerializeObject(configPath + @"\discoveredEngines", discoveredComponentsStatusesDeserial);
            }
            else
            {
                MessageBox.Show(LMC.Phrase["Endpoint can be deleted only for manual option"]);
            }
        }

        /// <summary>
        /// Stores true in the settings file that the constructor reads. A missing file is created
        /// with just this element. An existing file is loaded, then the element is updated or added
        /// before saving.
        /// </summary>
        private void cmbAutoDiscover_Checked(object sender, RoutedEventArgs e)
        {
            string configPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "FlowsterSolutions");

            if (!File.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "FlowsterSolutions") + @"\settings"))
            {
                XDocument xF = XDocument.Parse("<root><autodiscover>true</autodiscover></root>");
                xF.Save(configPath + @"\settings");
            }
            else
            {
                XDocument xF;
                using (FileStream o_fstream = File.OpenRead(configPath + @"\settings"))
                {
                    xF = XDocument.Load(o_fstream);
                    o_fstream.Close();
                }
                if (xF.Root == null)
                {
                    xF.Add(new XElement("root"));
                }
                if (xF.Root.Element("autodiscover") != null)
                {
                    xF.Root.Element("autodiscover").Value = "true";
                }
                else
                {
                    xF.Root.Add(new XElement("autodiscover", "true"));
                }
                xF.Save(configPath + @"\settings");
            }
        }

        /// <summary>
        /// Same as cmbAutoDiscover_Checked, but stores false.
        /// </summary>
        private void cmbAutoDiscover_Unchecked(object sender, RoutedEventArgs e)
        {
            string configPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "FlowsterSolutions");

            if (!File.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "FlowsterSolutions") + @"\settings"))
            {
                XDocument xF = XDocument.Parse("<root><autodiscover>false</autodiscover></root>");
                xF.Save(configPath + @"\settings");
            }
            else
            {
                XDocument xF;
                using (FileStream o_fstream = File.OpenRead(configPath + @"\settings"))
                {
                    xF = XDocument.Load(o_fstream);
                    o_fstream.Close();
                }
                if (xF.Root == null)
                {
                    xF.Add(new XElement("root"));
                }
                if (xF.Root.Element("autodiscover") != null)
                {
                    xF.Root.Element("autodiscover").Value = "false";
                }
                else
                {
                    xF.Root.Add(new XElement("autodiscover", "false"));
                }
                xF.Save(configPath + @"\settings");
            }
        }

        /// <summary>
        /// Records manual mode so the next constructor selects rbManual.
        /// </summary>
        private void rbManual_Checked(object sender, RoutedEventArgs e)
        {
            File.WriteAllText(SettingManualPath, @"manual");
        }

        public Dictionary<string, ObservableCollection<ComponentBase>> GetDNSEndpoints(string srvRecord)
        {
            Dictionary<string, ObservableCollection<ComponentBase>> endpointsDNSs = new Dictionary<string, ObservableCollection<ComponentBase>>();

            foreach (string dnsHost in ServiceInterface.SRVHost(srvRecord))
            {
                try
                {
                    ComponentBase statusC = new ComponentBase("Administration");
                    DateTime startDT = DateTime.Now;
                    statusC.Endpoint = "https://" + dnsHost;
                    statusC.IPAddress = dnsHost.Remove(dnsHost.LastIndexOf(':'));
                    ChannelFactory2 channel = null;
                    string service = "IAdministration";
                    channel = new ChannelFactory2(this.GetTypeFor(service), GetBindingNameForInterface(service), statusC.Endpoint);
                    channel.CreateChannel();

                    string guid = "DNSEndpoint";
                    statusC.PingTime = (DateTime.Now - startDT).TotalSeconds;

                    statusC.Name = guid;

                        if (endpointsDNSs.ContainsKey(statusC.IPAddress))
                        {
                            endpointsDNSs[statusC.IPAddress].Add(statusC);
                        }
                        else
                        {
                            endpointsDNSs.Add(statusC.IPAddress, new ObservableCollection<ComponentBase>());
                            endpointsDNSs[statusC.IPAddress].Add(statusC);
                        }
                }
                catch
                {
                }
            }

            return endpointsDNSs;
        }

        /// <summary>
        /// Saves DNS mode, shows the SRV controls and disables probe-related controls. It then
        /// loads the record name last saved in DNS.txt and, if one exists, resolves it straight
        /// away. GetDNSEndpoints runs on the UI thread here, so the window waits for the lookup.
        /// Lookup errors are shown; any other failure is swallowed.
        /// </summary>
        private void rbDNS_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                File.WriteAllText(SettingManualPath, @"dns");
                this.lvwDiscoveredComponentsStatuses.ItemsSource = null;
                string savedConfig = "";
                lstEndpoints.Visibility = Visibility.Hidden;
                txtSRVRecord.Visibility = Visibility.Visible;
                lblSRVRecord.Visibility = Visibility.Visible;
                btnRefreshDNS.Visibility = Visibility.Visible;
                this.lblShowIsCached.Visibility = System.Windows.Visibility.Hidden;
                this.btn_Refresh.IsEnabled = false;
                this.cmbAutoDiscover.IsEnabled = false;
                this.cmbMatchGUID.IsEnabled = false;
                string SRVDNSConfig = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "FlowsterSolutions", "DNS.txt");
                string text = "";
                if (!string.IsNullOrEmpty(savedConfig))
                {
                    text = savedConfig;
                }

                if (System.IO.File.Exists(SRVDNSConfig))
                {
                    text = System.IO.File.ReadAllText(SRVDNSConfig);
                }

                txtSRVRecord.Text = text;

                if (!string.IsNullOrEmpty(text))
                {
                    try
                    {
                        this.lvwDiscoveredComponentsStatuses.ItemsSource = GetDNSEndpoints(text);
                    }
                    catch (Exception x)
                    {
                        MessageBox.Show(x.Message);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Restores the probe controls and clears the list. It starts a probe unless
        /// btn_addEnpoint_Click caused this switch.
        /// </summary>
        private void rbDNS_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                File.WriteAllText(SettingManualPath, @"manual");
                lstEndpoints.Visibility = Visibility.Hidden;
                txtSRVRecord.Visibility = Visibility.Hidden;
                lblSRVRecord.Visibility = Visibility.Hidden;
                btnRefreshDNS.Visibility = Visibility.Hidden;
                this.btn_Refresh.IsEnabled = true;
                this.cmbAutoDiscover.IsEnabled = true;
                this.cmbMatchGUID.IsEnabled = true;
                this.lvwDiscoveredComponentsStatuses.ItemsSource = null;
                if (isRefreshed == false)
                {
                    this.ui_refresh_click(this.btn_Refresh, null);
                };
                isRefreshed = false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// The record text is saved even when empty, which clears the stored record for the next
        /// rbDNS_Checked. Only non-empty text is resolved, and the list is cleared before the new
        /// result is bound.
        /// </summary>
        private void btnRefreshDNS_Click(object sender, RoutedEventArgs e)
        {
            string SRVDNSConfig = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "FlowsterSolutions", "DNS.txt");

            System.IO.File.WriteAllText(SRVDNSConfig, txtSRVRecord.Text);


            if (!string.IsNullOrEmpty(txtSRVRecord.Text))
            {
                try
                {
                    this.lvwDiscoveredComponentsStatuses.ItemsSource = null;


                    this.lvwDiscoveredComponentsStatuses.ItemsSource = GetDNSEndpoints(txtSRVRecord.Text);
                }
                catch (Exception x)
                {
                    MessageBox.Show(x.Message);
                }
            }
        }

        private void lstEndpoints_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        private void MenuItem_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// Runs when a context menu item loads. The item is disabled in DNS mode, matching the
        /// manual-only rule in ui_menuRemove_Click.
        /// </summary>
        private void MenuItem_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.rbDNS.IsChecked != null && (bool)this.rbDNS.IsChecked)
            {
                MenuItem item = sender as MenuItem;
                if (item != null)
                {
                    item.IsEnabled = false;
                }
            }
            else
            {
                MenuItem item = sender as MenuItem;
                if (item != null)
                {
                    item.IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// Same enabling rule as MenuItem_Loaded, for a second menu item.
        /// </summary>
        private void MenuItem_Loaded_1(object sender, RoutedEventArgs e)
        {
            if (this.rbDNS.IsChecked != null && (bool)this.rbDNS.IsChecked)
            {
                MenuItem item = sender as MenuItem;
                if (item != null)
                {
                    item.IsEnabled = false;
                }
            }
            else
            {
                MenuItem item = sender as MenuItem;
                if (item != null)
                {
                    item.IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// Delays validation while the user types. The first key starts an 800 ms timer. Later keys
        /// leave the interval alone because 800 is not below 150, so the check runs about 800 ms
        /// after the first key of a burst.
        /// </summary>
        private void txtManualEndpoint_KeyUp(object sender, KeyEventArgs e)
        {
            if (this.SearchTextBoxTimer != null)
            {
                if (this.SearchTextBoxTimer.Interval < 150)
                {
                    this.SearchTextBoxTimer.Interval += 150;
                }
            }
            else
            {
                this.SearchTextBoxTimer = new System.Windows.Forms.Timer();
                this.SearchTextBoxTimer.Tick += new EventHandler(SearchTextBoxTimer_Tick);
                this.SearchTextBoxTimer.Interval = 800;
                this.SearchTextBoxTimer.Start();
            }
        }

        /// <summary>
        /// Repeats the TextChanged validation, then disposes the timer and clears the field so the
        /// next key starts a new one. A Windows Forms timer ticks on the thread that created it,
        /// here the UI thread.
        /// </summary>
        private void SearchTextBoxTimer_Tick(object sender, EventArgs e)
        {
            this.txtManualEndpoint.GetBindingExpression(TextBox.TextProperty).UpdateSource();

            EndpointValidator ep = new EndpointValidator();

            if (!string.IsNullOrWhiteSpace(txtManualEndpoint.Text) && ep.Validate(txtManualEndpoint.Text, System.Globalization.CultureInfo.InvariantCulture).IsValid)
            {
                this.btn_addEnpoint.IsEnabled = true;
                this.btnClntOK.IsEnabled = true;
            }
            else
            {
                this.btn_addEnpoint.IsEnabled = false;
                this.btnClntOK.IsEnabled = false;
            }

            this.SearchTextBoxTimer.Stop();
            this.SearchTextBoxTimer.Dispose();
            this.SearchTextBoxTimer = null;
        }

        /// <summary>
        /// Null when no delayed check is pending.
        /// </summary>
        private System.Windows.Forms.Timer SearchTextBoxTimer;
    }
}
