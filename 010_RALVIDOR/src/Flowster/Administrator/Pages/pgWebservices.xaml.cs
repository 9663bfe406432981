/*
 * Administers the workflows that are exposed as web services: it lists them with a text filter,
 * shows details for the selected one, lets the user add or remove entries and edit user and group
 * rights, and publishes or unpublishes each one on IIS through ServiceInterface. Selecting an item
 * fills the shared fields webserviceName and webservicePath. EnableWebservice validates the
 * timeout and port and stores webservicePort, so publishing depends on both a selection and that
 * validation having run first. Enable and disable clicks only start a one-shot DispatcherTimer;
 * the tick handlers do the server work, copy the returned state back into the selected item and
 * switch which controls are visible. Publishing and unpublishing also raise the static
 * SSLWebServiceEnabled event so settings code can apply HTTPS to the instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Navigation;

// added for webservices
using System.Globalization;
using Microsoft.Web.Administration;
using System.Diagnostics;
using System.Security.Principal;

using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Dialogs;

using RALVIDOR.Flowster.Administrator.Classes;
using System.Net.NetworkInformation;
using System.Windows.Threading;
using System.ServiceModel;

namespace RALVIDOR.Flowster.Administrator.Pages
{
    /// <summary>
    /// Interaction logic for pgWebservices.xaml
    /// </summary>
    public partial class pgWebservices : Page
    {
        // So Administrator can let us know if https was activated/deactivated with settings                
        public delegate bool EnableSSL(bool isEnabled, WebserviceInstance webserviceinstance = null);
        /// <summary>
        /// Raised with true after a successful publish when pgSettings.IsSSLActivated is set, and
        /// with false before an unpublish. Because it is static, one subscription covers every page
        /// instance. The bool the handlers return is not read here.
        /// </summary>
        public static event EnableSSL SSLWebServiceEnabled;

        /// <summary>
        /// The ordinal of each member matches the output value tmrEnable_DoWork passes to
        /// GenerateFeature: 0 for String (neither radio button checked), 1 for XML and 2 for JSON.
        /// </summary>
        public enum WebServiceOutputTypes
        {
            String,
            XML,
            JSON
        }

        /// <summary>
        /// Fills the static labels, headers and menu texts from the LMC word and phrase tables. The
        /// constructor calls it after InitializeComponent because the named controls only exist
        /// once that has run.
        /// </summary>
        private void TranslateWebServiceControl()
        {
            lblFilter.Content = Classes.LMC.Word["filter"] + ":";
            headerCol.Header = Classes.LMC.Word["status"];

            groupBoxInfo.Header = Classes.LMC.Word["task_information"];
            tskName.Content = Classes.LMC.Word["task_name"] + ":";
            lblWorkflowName.Content = Classes.LMC.Word["task_name"];
            webserviceBox.Header = Classes.LMC.Word["webservice_properties"];
            webserviceSecurityBox.Header = Classes.LMC.Word["webservice_security"];
            userGroupsAssignments.Content = Classes.LMC.Word["users_groups_assignments"];
            btnEditRights1.Text = Classes.LMC.Word["edit_rights"];
            enableBtn.Text = Classes.LMC.Word["enable"];
            disableBtn.Text = Classes.LMC.Word["disable"];
            txtInfo1.Text = Classes.LMC.Word["web_service_msg4389"];
            txtInfo2.Text = Classes.LMC.Word["web_service_msg0934"];

            lblFilter.Content = Classes.LMC.Word["filter"] + ":";
            btnAddTask.Text = Classes.LMC.Word["add_task"];
            btnRemoveTask.Text = Classes.LMC.Word["remove_task"];
            lblWebTimeout.Content = Classes.LMC.Phrase["Webservice timeout(minutes)"] + ": ";
            mnuRun.Header = Classes.LMC.Phrase["Run"];
            mnuCopy.Header = Classes.LMC.Phrase["Copy"];
        }

        #region Private Members
        /// <summary>
        /// These are one-shot timers: each tick handler switches its own timer off first. A click
        /// therefore leads to a single run of the enable or disable work on the dispatcher, after
        /// the click handler has returned.
        /// </summary>
        private DispatcherTimer tmrEnable;
        private DispatcherTimer tmrDisable;
        /// <summary>
        /// Set from the selected item in lvAvailableWorkflows_SelectionChanged and read by the
        /// timer handlers as the IIS site name and folder. They keep the last selection's values
        /// until another item is selected.
        /// </summary>
        private string webserviceName = string.Empty;
        private string webservicePath = string.Empty;
        /// <summary>
        /// Copied from txtPort only after EnableWebservice has validated it, then passed to
        /// CreateFeature by the enable tick.
        /// </summary>
        private string webservicePort = string.Empty;
        /// <summary>
        /// Static, so the last publish result is shared by all page instances through IsHttps.
        /// </summary>
        private static bool _isHttps;
        #endregion

        #region Constructor
        public pgWebservices()
        {
            // Added for webservices
            tmrEnable = new DispatcherTimer();
            tmrEnable.Tick += new EventHandler(tmrEnable_DoWork);
            // TimeSpan ticks are 100 ns, so 10000 ticks is 1 ms: the work runs almost at once, but
            // still on a later dispatcher pass.
            tmrEnable.Interval = new TimeSpan(10000L); // 1ms

            tmrDisable = new DispatcherTimer();
            tmrDisable.Tick += new EventHandler(tmrDisable_DoWork);
            tmrDisable.Interval = new TimeSpan(10000L); // 1ms


            InitializeComponent();
            TranslateWebServiceControl();
        }
        #endregion

        #region Events

        // Label initializing
        public void InitializeWebservices(bool webServicesAlreadyLoaded = false)
        {
            // Reloads the full list from the service and replaces the DataContext, then hides the
            // details panel until an item is selected again.
            List<WebserviceInstance> webservices = ServiceInterface.GetWebservices();
            lvAvailableWorkflows.DataContext = webservices;
            groupBoxInfo.Visibility = System.Windows.Visibility.Hidden;
            // Passing true lets a caller that has just loaded the list tell the next Page_Loaded
            // to skip a second reload.
            _webservicesAlreadyLoaded = webServicesAlreadyLoaded;
        }

        public bool _webservicesAlreadyLoaded = false;
        void Page_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
            // The skip happens only once: the flag is cleared here, so later Loaded events reload
            // as usual.
            if (_webservicesAlreadyLoaded)
            {
                _webservicesAlreadyLoaded = false;
                return;
            }
            InitializeWebservices();
        }

        private void linkWebService_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Hands the link URI to the shell so it opens in the system's default handler. Marking
            // the event handled ends further handling of this navigation request.
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }

        private void btnAddWorkflow_Click(object sender, RoutedEventArgs e)
        {
            dlgAddWebserviceWf dlg = new dlgAddWebserviceWf();
            dlg.ShowDialog();

            // DialogResult is a nullable bool, so comparing to true treats both false and a window
            // closed without a result as cancel.
            if (dlg.DialogResult == true)
            {
                // The workflow counts as already added when a listed item has the same workflow
                // timestamp ID as the chosen workflow; in that case MG256 is shown and nothing is
                // stored.
                foreach (WebserviceInstance item in lvAvailableWorkflows.Items)
                {
                    if (item.ID_Wf_Timestamp == dlg.selectedWorkflow.Base.ID_Timestamp)
                    {
                        MessageBox.Show(Classes.LMC.Word["MG256"]);
                        return;
                    }
                }


                // Add the WebserviceWorkflow in the database
                ServiceInterface.AddWebserviceWorkflow(dlg.selectedWorkflow);
                // Reloads from the service so the new entry appears with its stored data.
                InitializeWebservices();
            }
        }

        private void btnEnableDisable_Click(object sender, RoutedEventArgs e)
        {
            // Status false means unpublished, so the same button either publishes or unpublishes.
            // The cast assumes an item is selected.
            if (((WebserviceInstance)lvAvailableWorkflows.SelectedItem).Status == false)
            {
                EnableWebservice();
            }
            else
            {
                DisableWebservice();
            }
        }

        private void btnRemoveWorkflow_Click(object sender, RoutedEventArgs e)
        {
            // First let's check if the webservice already exists
            if (lvAvailableWorkflows.SelectedItem != null)
            {
                // Only unpublished entries can be deleted; for a published one MG257 is shown and
                // it must be disabled first.
                if (((WebserviceInstance)lvAvailableWorkflows.SelectedItem).Status == false)
                {
                    ServiceInterface.DeleteWebServiceWorkflow((WebserviceInstance)lvAvailableWorkflows.SelectedItem);
                    InitializeWebservices();
                }
                else
                {
                    MessageBox.Show(Classes.LMC.Word["MG257"], "Info");
                }
            }
            else
            {
                MessageBox.Show(Classes.LMC.Word["MG258"], "Info");
            }
        }

        private void txtFilter_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Clearing and then reassigning Filter makes the default view run FilterWorkflowsList
            // again over all items with the current text.
            ICollectionView view = CollectionViewSource.GetDefaultView(lvAvailableWorkflows.ItemsSource);
            view.Filter = null;
            view.Filter = FilterWorkflowsList;


            // When no item is selected after filtering, the details panel is hidden as well.
            if (lvAvailableWorkflows.SelectedItem == null)
            {
                groupBoxInfo.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// Matches a case-insensitive substring of Name: the filter "inv" keeps "Invoice Export"
        /// and drops "Orders". Empty or whitespace-only text keeps every item, but the text is not
        /// trimmed for matching. Objects that are not WebserviceInstance are excluded.
        /// </summary>
        private bool FilterWorkflowsList(object obj)
        {
            WebserviceInstance webservice = obj as WebserviceInstance;
            
            if (webservice == null)
            {
                return false;
            }

            string filter = txtFilter.Text;
            if (filter.Trim().Length == 0)
            {
                return true;
            }
            else
            {
                if (webservice.Name.ToLower().Contains(filter.ToLower()))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        private void lvAvailableWorkflows_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (lvAvailableWorkflows.SelectedItem != null)
            {
                // Fills the details panel from the selected instance. It switches between the
                // unpublished layout (output type choice and enable button) and the published
                // layout (link and disable button).
                WebserviceInstance selectedItem = (WebserviceInstance)lvAvailableWorkflows.SelectedItem;
                groupBoxInfo.Visibility = System.Windows.Visibility.Visible;
                lblWorkflowName.Content = selectedItem.Name;
                txtbWorkflowDescription.Text = selectedItem.Description;
                txtPort.Text = selectedItem.Port.ToString();
                
                if (selectedItem.Status == false)
                {
                    xmlOutput.Visibility = System.Windows.Visibility.Visible;
                    lblUrl.Visibility = Visibility.Hidden;
                    txtWebServiceLink.Visibility = Visibility.Hidden;
                    txtbWebServiceStatus.Text = Classes.LMC.Word["web_service_is_not_published", Classes.LMC.TranslateTypes.OnlyFirst];
                    btnEnable.Visibility = System.Windows.Visibility.Visible;
                    btnDisable.Visibility = System.Windows.Visibility.Hidden;
                }
                else if (selectedItem.Status == true)
                {
                    xmlOutput.Visibility = System.Windows.Visibility.Hidden;
                    btnEnable.Visibility = System.Windows.Visibility.Hidden;
                    btnDisable.Visibility = System.Windows.Visibility.Visible;
                    lblUrl.Visibility = Visibility.Visible;
                    txtWebServiceLink.Visibility = Visibility.Visible;
                    txtbWebServiceStatus.Text = Classes.LMC.Word["web_service_is_published", Classes.LMC.TranslateTypes.OnlyFirst];
                    string WebserviceLink = "";

                    WebserviceLink = ServiceInterface.GetWebserviceLink(txtPort.Text);

                    WebserviceLink = pgSettings.IsSSLActivated
                        ? WebserviceLink.Replace("http", "https")
                        : WebserviceLink;

                    Uri uriResult;
                    // If the text cannot be turned into a Uri, the link target stays as it was and
                    // MG259 is shown.
                    bool result = Uri.TryCreate(WebserviceLink, UriKind.RelativeOrAbsolute, out uriResult);
                    if (result == true)
                    {
                        linkWebService.NavigateUri = uriResult;
                        txtWebServiceText.Text = WebserviceLink;
                    }
                    else
                    {
                        MessageBox.Show(Classes.LMC.Word["MG259"], Classes.LMC.Word["error"], MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }

                // Here we set the users and groups
                lstAssignments.Items.Clear();

                // The assignment list shows the resolved group child for each user entry, then the
                // group for each group entry, each looked up by ID through the service.
                foreach (WebserviceUser user in selectedItem.WebserviceUsers)
                {
                    lstAssignments.Items.Add(ServiceInterface.getChildForID(user.ID_Group_Child));
                }

                foreach (WebserviceGroup group in selectedItem.WebserviceGroups)
                {
                    lstAssignments.Items.Add(ServiceInterface.getGroupForID(group.ID_Group));
                }


                // Then we set the name and possibly the path prefix
                webserviceName = selectedItem.Name + "-" + ServiceInterface.GetWorkflowTimestamp(selectedItem.ID_Wf_Timestamp).Timestamp.ToString("dd.MM.yyyy hh.mm", CultureInfo.InvariantCulture);
                // The site name built just above is the workflow name, a dash and its timestamp in
                // invariant culture; hh is a 12-hour clock, so 14:05 gives "02.05". That name and
                // this folder are kept in fields for the enable and disable tick handlers.
                webservicePath = ServiceInterface.GetWebservicesFolder(selectedItem);
            }
        }


        private void txtPort_KeyDown(object sender, KeyEventArgs e)
        {
            // Every key starts as handled and is let through only for top-row digits, numpad
            // digits and Space. EnableWebservice later rejects text that still does not form a
            // valid port.
            e.Handled = true;

            // Allow digits on top
            if (e.Key >= Key.D0 && e.Key <= Key.D9)
            {
                e.Handled = false;
            }

            // Allow digits on the numpad
            if (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9)
            {
                e.Handled = false;
            }

            // Allow spaces
            if (e.Key.Equals(Key.Space))
            {
                e.Handled = false;
            }
        }

        private void txtPort_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Pushes each edit to the binding source at once instead of waiting for the binding's
            // normal update trigger.
            txtPort.GetBindingExpression(TextBox.TextProperty).UpdateSource();
        }



        #region Webserviceright

        private void btnEditRights_Click(object sender, RoutedEventArgs e)
        {
            // First let's check if the webservice already exists
            if (lvAvailableWorkflows.SelectedItem != null)
            {
                // Rights can only be changed while the service is unpublished.
                if (((WebserviceInstance)lvAvailableWorkflows.SelectedItem).Status == true)
                {
                    MessageBox.Show(Classes.LMC.Word["MG260"], "Info");
                    return;
                }

                dlgWebserviceRights dlg = new dlgWebserviceRights((WebserviceInstance)lvAvailableWorkflows.SelectedItem);
                dlg.ShowDialog();

                if (dlg.DialogResult == true)
                {
                    // After the dialog is confirmed, the list is rebuilt from the selected
                    // instance's current user and group entries. The dialog's webserviceSent
                    // instance is then saved.
                    lstAssignments.Items.Clear();

                    foreach (WebserviceUser user in ((WebserviceInstance)lvAvailableWorkflows.SelectedItem).WebserviceUsers)
                    {
                        lstAssignments.Items.Add(ServiceInterface.getChildForID(user.ID_Group_Child));
                    }

                    foreach (WebserviceGroup group in ((WebserviceInstance)lvAvailableWorkflows.SelectedItem).WebserviceGroups)
                    {
                        lstAssignments.Items.Add(ServiceInterface.getGroupForID(group.ID_Group));
                    }

                    SaveToDb(dlg.webserviceSent);
                }
            }
        }

        public bool SaveToDb(WebserviceInstance instance)
        {
            // Returns the service's result of storing the instance's user and group security.
            return ServiceInterface.SaveWebserviceSecurity(instance);
        }

        /// <summary>
        /// Builds an IIS allow rule for the site named webserviceName. It collects users from every
        /// admin group, from the instance's user entries and from the members of its groups, and
        /// prefixes each user with the current Windows domain. Any exception is logged and reported
        /// as false.
        /// </summary>
        public bool WriteWebConfig(WebserviceInstance instance)
        {
            try
            {
                string domainName = string.Empty;
                WindowsIdentity identity = WindowsIdentity.GetCurrent();

                var domainUserName = WindowsIdentity.GetCurrent().Name;
                var splitUserDomain = domainUserName.Split(new string[] { @"\" }, StringSplitOptions.RemoveEmptyEntries);

                if (splitUserDomain.Count() > 1)
                {
                    domainName = splitUserDomain[0];
                }

                using (ServerManager serverManager = new ServerManager())
                {
                    // GetWebConfiguration(webserviceName) addresses the configuration of the site
                    // with that name, so webserviceName must match the site created at publish.
                    ConfigurationElementCollection authorizationSectionCollection = serverManager.GetWebConfiguration(webserviceName).GetSection("system.web/authorization").GetCollection();

                    List<string> users = new List<string>();
                    List<string> roles = new List<string>();
                    // CheckGroupsChildren appends to this field, so it is reset once here; every
                    // later call in this method adds to, and returns, this same list.
                    items = new List<GroupChild>();

                    // Members of every admin group are allowed in addition to the entries assigned
                    // to this service.
                    foreach (GroupUserBase groupBase in ServiceInterface.GetAllGroups().Where(grp => ((GroupContainer)grp).GroupType == GroupTypeEnum.AdminGroup))
                    {
                        foreach (GroupChild grpChild in CheckGroupsChildren(groupBase))
                        {
                            // Children of type User become domain-qualified user names; any other
                            // child type is added as a role by its plain identifier.
                            if (grpChild.ChildType == GroupChildType.User)
                            {
                                users.Add(domainName + "\\" + grpChild.Identifier);
                            }
                            else
                            {
                                roles.Add(grpChild.Identifier);
                            }
                        }
                    }


                    foreach (WebserviceUser user in instance.WebserviceUsers)
                    {
                        GroupChild grpChild = ServiceInterface.getChildForID(user.ID_Group_Child);

                        if (grpChild.ChildType == GroupChildType.User)
                        {
                            users.Add(domainName + "\\" + grpChild.Identifier);
                        }
                        else
                        {
                            roles.Add(grpChild.Identifier);
                        }
                    }

                    foreach (WebserviceGroup group in instance.WebserviceGroups)
                    {
                        foreach (GroupChild grpChild in CheckGroupsChildren(ServiceInterface.getGroupForID(group.ID_Group)).Distinct())
                        {
                            if (grpChild.ChildType == GroupChildType.User)
                            {
                                users.Add(domainName + "\\" + grpChild.Identifier);
                            }
                            else
                            {
                                roles.Add(grpChild.Identifier);
                            }
                        }
                    }

                    // Distinct drops repeats before joining, e.g. the users [D\a, D\b, D\a] become
                    // "D\a,D\b".
                    string allowedUsers = String.Join(",", users.Distinct());
                    string allowedRoles = String.Join(",", roles.Distinct());

                    // One allow element receives the users and roles attributes and is inserted at
                    // position 0, ahead of the entries already in the section. When both lists are
                    // empty, nothing is inserted.
                    ConfigurationElement allowElement = authorizationSectionCollection.CreateElement("allow");

                    if (allowedUsers != "")
                    {
                        allowElement["users"] = allowedUsers.TrimEnd(',');
                        authorizationSectionCollection.AddAt(0, allowElement);
                    }

                    if (allowedRoles != "")
                    {
                       allowElement["roles"] = allowedRoles.TrimEnd(',');
                       authorizationSectionCollection.AddAt(0, allowElement);
                    }

                    // Nothing is written to IIS until CommitChanges, so an exception before this
                    // point leaves the configuration unchanged.
                    serverManager.CommitChanges();
                }
            }
            catch (Exception ex)
            {
                Classes.Logging.LogException(ex, "Failed to write user rights for webservice");
                return false;
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Static view of _isHttps, which the enable tick sets after each publish.
        /// </summary>
        public static bool IsHttps
        {
            get { return _isHttps; }
            set { _isHttps = value; }
        }
        #endregion

        #region Private Methods
        
        private List<GroupChild> items;
        /// <summary>
        /// Walks the tree depth-first from grp, appending grp itself when it is a GroupChild and
        /// then every descendant that is one; other nodes are only traversed. Results go into the
        /// shared items field, which the caller must initialize first.
        /// </summary>
        private List<GroupChild> CheckGroupsChildren(GroupUserBase grp)
        {
            if (grp is GroupChild)
            {
                items.Add((GroupChild)grp);
            }

            foreach (GroupUserBase grpBase in grp.Children)
            {
                CheckGroupsChildren(grpBase);
            }

            return items;
        }

        /// <summary>
        /// Runs once per enable click. It installs missing IIS features, checks that the target
        /// host answers a ping, creates the site, generates the service, and then switches the page
        /// to the published layout.
        /// </summary>
        private void tmrEnable_DoWork(object sender, EventArgs e)
        {
            tmrEnable.IsEnabled = false;

            WebserviceInstance result = null;
            string webserviceLink = "";
            // Each feature reported as not installed (value false) is passed by name to
            // CreateAppPool.
            List<KeyValuePair<string, bool>> featureList = ServiceInterface.CheckFeatureInstalled().ToList();
            foreach(KeyValuePair<string, bool> kvPair in featureList)
            {
                if(kvPair.Value == false)
                {
                    ServiceInterface.CreateAppPool("", kvPair.Key);
                }
            }

            webserviceLink = ServiceInterface.GetWebserviceLink(txtPort.Text);
            var webserviceHost = new Uri(webserviceLink).Host;
            try
            {
                // A ping without success, or any exception from Ping such as a name that cannot be
                // resolved, restores the unpublished layout and shows the host in an error dialog
                // without creating anything.
                Ping pinger = new Ping();
                PingReply reply = pinger.Send(webserviceHost);
                if(reply.Status != IPStatus.Success)
                {
                    btnDisable.IsEnabled = true;
                    btnDisable.Visibility = System.Windows.Visibility.Hidden;
                    btnEnable.Visibility = System.Windows.Visibility.Visible;
                    btnEnable.IsEnabled = true;

                    xmlOutput.Visibility = System.Windows.Visibility.Visible;
                    lblUrl.Visibility = Visibility.Hidden;
                    txtWebServiceLink.Visibility = Visibility.Hidden;
                    txtbWebServiceStatus.Text = Classes.LMC.Word["web_service_is_not_published", Classes.LMC.TranslateTypes.OnlyFirst];
                    Window window = new dlgWebServiceError
                    {
                        Message = webserviceHost
                    };
                    window.ShowDialog();
                    return;
                }
            }
            catch
            {
                btnDisable.IsEnabled = true;
                btnDisable.Visibility = System.Windows.Visibility.Hidden;
                btnEnable.Visibility = System.Windows.Visibility.Visible;
                btnEnable.IsEnabled = true;

                xmlOutput.Visibility = System.Windows.Visibility.Visible;
                lblUrl.Visibility = Visibility.Hidden;
                txtWebServiceLink.Visibility = Visibility.Hidden;
                txtbWebServiceStatus.Text = Classes.LMC.Word["web_service_is_not_published", Classes.LMC.TranslateTypes.OnlyFirst];
                Window window = new dlgWebServiceError
                {
                    Message = webserviceHost
                };
                window.ShowDialog();
                return;
            }
                        
            // Uses the name and folder stored at selection and the port stored by
            // EnableWebservice. A null result means creation failed, and only MG261 is shown.
            result = ServiceInterface.CreateFeature((WebserviceInstance)lvAvailableWorkflows.SelectedItem, webserviceName, webservicePort, webservicePath);

            if(result == null)
            {
                MessageBox.Show(Classes.LMC.Word["MG261"], Classes.LMC.Word["error"], MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            else
            {
                ((WebserviceInstance)lvAvailableWorkflows.SelectedItem).Status = result.Status;
                ((WebserviceInstance)lvAvailableWorkflows.SelectedItem).Port = result.Port;
                ((WebserviceInstance)lvAvailableWorkflows.SelectedItem).IIS_ID = result.IIS_ID;
                ((WebserviceInstance)lvAvailableWorkflows.SelectedItem).Service_Path = result.Service_Path;
                
                // The checked output radio button maps to the WebServiceOutputTypes ordinal: XML
                // is 1, JSON is 2, and 0 (String) otherwise. If both were checked, JSON wins
                // because it is tested last.
                int value = 0;
                if (rb_xml.IsChecked == true)
                {
                    value = 1;
                }
                if (rb_json.IsChecked == true)
                {
                    value = 2; // Json
                }

                // GenerateFeature returns the text shown to the user. The timeout text is passed
                // as typed, after EnableWebservice has checked that it is a positive integer.
                System.Windows.MessageBox.Show(ServiceInterface.GenerateFeature((WebserviceInstance)lvAvailableWorkflows.SelectedItem, value, txtTimeout.Text, webserviceName), "Webservice Info", MessageBoxButton.OK, MessageBoxImage.Information);

                btnEnable.IsEnabled = true;
                btnEnable.Visibility = System.Windows.Visibility.Hidden;
                btnDisable.Visibility = System.Windows.Visibility.Visible;

                xmlOutput.Visibility = System.Windows.Visibility.Hidden;

                lblUrl.Visibility = Visibility.Visible;
                txtWebServiceLink.Visibility = Visibility.Visible;
                txtbWebServiceStatus.Text = Classes.LMC.Word["web_service_is_published", Classes.LMC.TranslateTypes.OnlyFirst];

                // HTTPS is recorded only when a subscriber exists and SSL is active in settings;
                // in that case subscribers receive the published instance so they can apply it.
                if (SSLWebServiceEnabled != null)
                {
                    if (pgSettings.IsSSLActivated)
                    {
                        SSLWebServiceEnabled(true, lvAvailableWorkflows.SelectedItem as WebserviceInstance);
                        _isHttps = true;
                    }
                    else
                    {
                        _isHttps = false;
                    }
                }
                else
                {
                    _isHttps = false;
                }

                // The displayed link follows _isHttps, so with SSL active but no subscriber it
                // stays http.
                webserviceLink = _isHttps
                       ? webserviceLink.Replace("http", "https")
                       : webserviceLink;

                Uri uriResult;
                bool outcome = Uri.TryCreate(webserviceLink, UriKind.RelativeOrAbsolute, out uriResult);
                if (outcome == true)
                {
                    linkWebService.NavigateUri = uriResult;
                    txtWebServiceText.Text = webserviceLink;
                }
            }
        }

           

        /// <summary>
        /// Unpublishes the selected service. Subscribers are told to drop SSL first, then
        /// DeleteFeature removes the service using the stored name and folder. Its returned status,
        /// port, IIS ID and path overwrite the selected item.
        /// </summary>
        private void tmrDisable_DoWork(object sender, EventArgs e)
        {
            tmrDisable.IsEnabled = false;
            
            if (SSLWebServiceEnabled != null)
            {
                SSLWebServiceEnabled(false, (WebserviceInstance)lvAvailableWorkflows.SelectedItem);
            }

            WebserviceInstance result = ServiceInterface.DeleteFeature(webserviceName, webservicePath, (WebserviceInstance)lvAvailableWorkflows.SelectedItem);

            ((WebserviceInstance)lvAvailableWorkflows.SelectedItem).Status = result.Status;
            ((WebserviceInstance)lvAvailableWorkflows.SelectedItem).Port = result.Port;
            ((WebserviceInstance)lvAvailableWorkflows.SelectedItem).IIS_ID = result.IIS_ID;
            ((WebserviceInstance)lvAvailableWorkflows.SelectedItem).Service_Path = result.Service_Path;

            // Restores the unpublished layout; btnDisable, which DisableWebservice turned off, is
            // enabled again while hidden.
            btnDisable.IsEnabled = true;
            btnDisable.Visibility = System.Windows.Visibility.Hidden;
            btnEnable.Visibility = System.Windows.Visibility.Visible;

            xmlOutput.Visibility = System.Windows.Visibility.Visible;

            lblUrl.Visibility = Visibility.Hidden;
            txtWebServiceLink.Visibility = Visibility.Hidden;
            txtbWebServiceStatus.Text = Classes.LMC.Word["web_service_is_not_published", Classes.LMC.TranslateTypes.OnlyFirst];
        }

        /// <summary>
        /// Validates input before the timer starts. The timeout must parse as an integer above
        /// zero, and the port must be non-empty, numeric, at most 65535 and must not start with 0.
        /// </summary>
        private void EnableWebservice()
        {
            int time = 10;
            // "abc" fails parsing, while "0" or "-5" fail the range check below; both cases show
            // MG262.
            if (!int.TryParse(txtTimeout.Text, out time))
            {
                System.Windows.MessageBox.Show(Classes.LMC.Word["MG262"], "Info", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            if (time <= 0)
            {
                System.Windows.MessageBox.Show(Classes.LMC.Word["MG262"], "Info", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            if(txtPort.Text == String.Empty)
            {
                MessageBox.Show(Classes.LMC.Word["MG263"], Classes.LMC.Word["error"], MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            try
            {
                if(txtPort.Text != "")
                {
                    // Convert.ToInt32 throws for text that is not an integer or does not fit in
                    // Int32, e.g. "8 0" with an inner space or "99999999999". Such text lands in
                    // the catch below with MG266.
                    int port = Convert.ToInt32(txtPort.Text);
                }
                // For example, "70000" shows MG264, while "0443" or "0" fail the next check with
                // MG265. Each rejection clears the box and focuses it for a new entry.
                if (txtPort.Text != "" && Convert.ToInt32(txtPort.Text) > 65535)
                {
                    MessageBox.Show(Classes.LMC.Word["MG264"], Classes.LMC.Word["error"], MessageBoxButton.OK, MessageBoxImage.Error);
                    txtPort.Text = "";
                    txtPort.Focus();
                    txtPort.SelectAll();
                    return;
                }

                if (txtPort.Text != "" && txtPort.Text[0] == '0')
                {
                    MessageBox.Show(Classes.LMC.Word["MG265"], Classes.LMC.Word["error"], MessageBoxButton.OK, MessageBoxImage.Error);
                    txtPort.Text = "";
                    txtPort.Focus();
                    txtPort.SelectAll();
                    return;
                }
            }
            catch(Exception ex) {
                Classes.Logging.LogException(ex, "pgWebservices.EnableWebservice");
                MessageBox.Show(Classes.LMC.Word["MG266"], Classes.LMC.Word["error"], MessageBoxButton.OK, MessageBoxImage.Error);
                txtPort.Text = "";
                txtPort.Focus();
                txtPort.SelectAll();
                return;
            }

            
                       
            webservicePort = txtPort.Text;
            
            // The port must also be free as ServiceInterface judges it; otherwise MG267 is shown.
            if(!ServiceInterface.IsPortAvailable(Convert.ToInt32(webservicePort)))
            {
                MessageBox.Show(Classes.LMC.Word["MG267"], Classes.LMC.Word["error"], MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Turning the button off before starting the timer blocks a second click while the
            // enable tick is pending.
            btnEnable.IsEnabled = false;
            tmrEnable.Start();
        }

        private void DisableWebservice()
        {
            // Turning the button off before starting the timer blocks a second click while the
            // disable tick is pending.
            btnDisable.IsEnabled = false;
            tmrDisable.Start();
        }
        #endregion

        #region Event Methods

        private void Copy_DefaultHiperlink(object sender, RoutedEventArgs e)
        {
            // Copies the displayed link text, which is set on a selection or publish that produced
            // a valid Uri.
            Clipboard.SetText(txtWebServiceText.Text);
        }

        private void Run_DefaultHiperlink(object sender, RoutedEventArgs e)
        {
            // Starts the link text through the shell, so it opens in the default handler for that
            // kind of address.
            Process.Start(new ProcessStartInfo(txtWebServiceText.Text));
            e.Handled = true;
        }
        #endregion        
    }
}
