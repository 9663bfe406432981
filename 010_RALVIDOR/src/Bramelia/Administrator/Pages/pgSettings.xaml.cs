/*
 * Tests inbox connections, builds a support archive, shows component statuses and rebinds endpoint
 * certificates for the administrator settings page. The IMAP4 and Exchange tests read their
 * connection values straight from the page's fields and return null on failure; the test button
 * turns that null into an error message. The support archive is built on a BackgroundWorker. It
 * gathers logs, component statuses, tenants and system details from ServiceInterface, serializes
 * them to XML and JSON, and zips them with whichever config files exist. Component statuses load
 * on a second worker, and its completed handler binds the two tree views. Selecting a component
 * sets SelectedItem, which the certificate change uses to run netsh on the component's machine
 * through winrs.
 */
using ActiveUp.Net.Security;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Controls;
using System.Windows;
using RALVIDOR.Flowster.Administrator.Classes;
using System.Text.RegularExpressions;
using System.Security.Authentication;
using ActiveUp.Net.Mail;
using System.Net.Security;
using Microsoft.Exchange.WebServices.Data;
using Microsoft.Win32;
using System.IO;
using Ionic.Zip;
using System.Xml.Serialization;
using System.Xml;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using System.ComponentModel;
using System.Web.Script.Serialization;
using System.Diagnostics;
using System.Configuration;
using RALVIDOR.Classes;
using System.Net.Sockets;
using System.Net;
using System.Runtime.Serialization;
using RALVIDOR.Flowster.Administrator.Dialogs;
using System.Security.Cryptography.X509Certificates;
using RALVIDOR.Classes.Products;
using System.Collections.ObjectModel;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Configuration;

namespace RALVIDOR.Flowster.Administrator.Pages
{
    /// <summary>
    /// Interaction logic for pgSettings.xaml
    /// </summary>
    public partial class pgSettings : Page
    {

        #region Connection with the inbox

        /// <summary>
        /// Connect to the email inbox
        /// </summary>
        public ActiveUp.Net.Mail.Imap4Client ConnectToInboxImap4(int tenantId)
        {


            // Builds the client from the values currently typed in the page, so the test reflects
            // unsaved edits. Returns a connected, logged-in client, or null if connecting or
            // logging in throws.
            ActiveUp.Net.Mail.Imap4Client imap4 = new ActiveUp.Net.Mail.Imap4Client();

            string userName = txtIMAP4user.Text;
            string password = txtIMAP4pass.Password;
            string notifiedAddress = txtIMAP4NotifiedAddress.Text;
            string imap4Host = txtIMAP4Host.Text;
            string imap4Port = txtIMAP4port.Text;
            // Only an explicit true counts; an unchecked or indeterminate (null) checkbox means a
            // plain connection.
            bool imap4SSL = chkIMAP4SSL.IsChecked == true;

            try
            {
                // Value is in milliseconds: 60000 allows 60 seconds for each receive.
                imap4.ReceiveTimeout = 60000;

                // trying to connect to the server
                if (!imap4SSL)
                    imap4.Connect(imap4Host, Convert.ToInt32(imap4Port));
                else
                {
                    // The handshake uses TLS, and the callback accepts the server certificate only
                    // when there are no policy errors. A self-signed or mismatched certificate
                    // makes the handshake fail, and the method returns null.
                    SslHandShake sslHandShake = new SslHandShake(imap4Host, SslProtocols.Tls, delegate(Object s, System.Security.Cryptography.X509Certificates.X509Certificate cert, System.Security.Cryptography.X509Certificates.X509Chain ch, System.Net.Security.SslPolicyErrors e)
                    {
                        if (e == SslPolicyErrors.None) { return true; }
                        else return false;
                    });
                    imap4.ConnectSsl(imap4Host, Convert.ToInt32(imap4Port), sslHandShake);
                }
            }
            catch
            {
                // A non-numeric port makes Convert.ToInt32 throw FormatException, which also lands
                // here.
                imap4 = null;
            }
            // After a failed connect, imap4 is already null, so Login throws and the second catch
            // keeps the result null. The caller sees a single null for both failure cases.
            try
            {
                // trying to login
                imap4.Login(userName, password);
            }
            catch (Exception)
            {
                imap4 = null;
            }
            return imap4;
        }

        /// <summary>
        /// Builds an EWS service from the MAPI read fields and proves it works by binding the
        /// Inbox. Returns null on any failure, including an empty notified address, which
        /// Autodiscover needs as the mailbox to look up.
        /// </summary>
        public ExchangeService ConnectToInbox(int tenantId)
        {
            string userName = txtMAPIuserRead.Text;
            string password = txtMAPipassRead.Password;
            string notifiedAddress = txtMAPINotifiedAddress.Text; // emails address for login
            string serviceURL = txtMAPIurlRead.Text != "" ? txtMAPIurlRead.Text : string.Empty;

            ExchangeService MyService = null;
            try
            {
                if (string.IsNullOrEmpty(notifiedAddress))
                    return null;

                // Matching is case-insensitive through ToLower: "Exchange2010_SP2" and
                // "exchange2010_sp2" both pick Exchange2010_SP2. Any other text, including an
                // empty box, falls to the parameterless constructor and the library's default
                // version.
                switch (exchangeVersionRead.Text.ToLower())
                {
                    case "exchange2007_sp1":
                        MyService = new ExchangeService(ExchangeVersion.Exchange2007_SP1);
                        break;
                    case "exchange2010":
                        MyService = new ExchangeService(ExchangeVersion.Exchange2010);
                        break;
                    case "exchange2010_sp1":
                        MyService = new ExchangeService(ExchangeVersion.Exchange2010_SP1);
                        break;
                    case "exchange2010_sp2":
                        MyService = new ExchangeService(ExchangeVersion.Exchange2010_SP2);
                        break;
                    case "exchange2013":
                        MyService = new ExchangeService(ExchangeVersion.Exchange2013);
                        break;
                    case "exchange2013_sp1":
                        MyService = new ExchangeService(ExchangeVersion.Exchange2013_SP1);
                        break;
                    default:
                        MyService = new ExchangeService();
                        break;
                }
                // Explicit credentials are sent only when both user name and password are filled.
                // If either is empty, the service uses the credentials of the account running the
                // process.
                if (!string.IsNullOrEmpty(password) && !string.IsNullOrEmpty(userName))
                    MyService.Credentials = new WebCredentials(userName, password);
                else
                    MyService.UseDefaultCredentials = true;

                // EnableScpLookup lets Autodiscover query service connection points in Active
                // Directory. PreAuthenticate sends the credentials with the first request instead
                // of waiting for a challenge.
                MyService.EnableScpLookup = true;
                MyService.PreAuthenticate = true;
                try
                {
                    // This callback is process-wide, so it governs every later HTTPS request made
                    // through ServicePointManager in this process, not only EWS. It accepts a
                    // certificate only when there are no policy errors.
                    ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(
                     delegate(
                         object sender,
                         System.Security.Cryptography.X509Certificates.X509Certificate certificate,
                         System.Security.Cryptography.X509Certificates.X509Chain chain,
                         System.Net.Security.SslPolicyErrors sslPolicyErrors) { return sslPolicyErrors == SslPolicyErrors.None; });
                    // A typed URL takes precedence. Autodiscover runs only when the URL box is
                    // blank, and its redirections are filtered by RedirectionCallback.
                    if (string.IsNullOrWhiteSpace(serviceURL))
                        MyService.AutodiscoverUrl(notifiedAddress, RedirectionCallback);
                    else { MyService.Url = new Uri(serviceURL); }

                    // Binding the Inbox makes a real mailbox call, so wrong credentials or a wrong
                    // URL surface here and are turned into null.
                    Folder.Bind(MyService, WellKnownFolderName.Inbox);
                }
                catch
                {
                    return null;
                }
            }
            catch
            {
                return null;
            }

            return MyService;
        }
        #endregion

        #region Connection methods

        private static bool RedirectionCallback(string url)
        {
            // Return true if the URL is an HTTPS URL.
            return url.ToLower().StartsWith("https://");
        }

        #endregion

        /// <summary>
        /// Test the connection with the IMAP4 server
        /// </summary>
        private void btnIMAPsendRead_Click(object sender, RoutedEventArgs e)
        {
            // Only index 1 of the read-configuration selector runs the IMAP4 test; any other
            // selection makes the click do nothing.
            if (emailReadConfigurationType.SelectedIndex == 1)
            {
                ActiveUp.Net.Mail.Imap4Client imap4 = ConnectToInboxImap4(GlobalData.Instance.tenantId);
                if (imap4 != null)
                {
                    // The client only has to prove that connect and login worked, so it is
                    // disconnected right away.
                    imap4.Disconnect();
                    imap4 = null;
                    MessageBox.Show(LMC.Phrase["IMAP4 connection OK."],
                            LMC.Phrase["Info"],
                            MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    MessageBox.Show(LMC.Phrase["Connection failed. Please check the settings."],
                            LMC.Phrase["Info"],
                            MessageBoxButton.OK, MessageBoxImage.Error);
                }

            }

        }

        /// <summary>
        /// The help buttons only show a translated explanation and change no settings.
        /// </summary>
        private void btnHelpIMAP4_Click(object sender, RoutedEventArgs e)
        {
            MessageBox.Show(LMC.Phrase["Configuring the IMAP4 options will affect how emails are read in the approval process."],
                    LMC.Phrase["Help"],
                    MessageBoxButton.OK, MessageBoxImage.Question);
        }

        private void btnHelpMAPi_Click(object sender, RoutedEventArgs e)
        {
            MessageBox.Show(LMC.Phrase["Configuring the MAPI options will affect how emails are read in the approval process."],
                    LMC.Phrase["Help"],
                    MessageBoxButton.OK, MessageBoxImage.Question);

        }

        /// <summary>
        /// Label text comes from the translation table with each word's first letter capitalised,
        /// followed by a colon. The sender must be a Label, or the cast yields null and the
        /// assignment throws.
        /// </summary>
        private void lblVersion_Loaded(object sender, RoutedEventArgs e)
        {
            (sender as Label).Content = LMC.Word["version", LMC.TranslateTypes.UpperFirstLetters] + ":";
        }

        private void lblReleaseDateDC_Loaded(object sender, RoutedEventArgs e)
        {
            (sender as Label).Content = LMC.Word["release_date", LMC.TranslateTypes.UpperFirstLetters] + ":";
        }

        private void btnHelpADemail_Click(object sender, RoutedEventArgs e)
        {
            MessageBox.Show(LMC.Phrase["This setting will affect from which AD attribute will Flowster retrieve the user email addresses."],
                    LMC.Phrase["Help"],
                    MessageBoxButton.OK, MessageBoxImage.Question);
        }

        /// <summary>
        /// Pretty-prints JSON in one pass over the characters. Outside string literals it breaks
        /// lines after commas and opening brackets and before closing brackets, indents one tab per
        /// nesting level, and puts a tab after colons. Example: {"a":1,"b":[2]} becomes the lines
        /// {, tab "a": tab 1 comma, tab "b": tab [, two tabs 2, tab ], and }.
        /// </summary>
        public static string FormatOutput(string jsonString)
        {
            var stringBuilder = new StringBuilder();

            bool escaping = false;
            bool inQuotes = false;
            int indentation = 0;

            foreach (char character in jsonString)
            {
                // escaping means the previous character was a backslash. The next character is
                // copied unchanged, so an escaped quote \" does not end the string literal.
                if (escaping)
                {
                    escaping = false;
                    stringBuilder.Append(character);
                }
                else
                {
                    if (character == '\\')
                    {
                        escaping = true;
                        stringBuilder.Append(character);
                    }
                    else if (character == '\"')
                    {
                        // Each unescaped quote flips inQuotes. Everything inside a string is
                        // copied unchanged, so commas or braces in text cause no line breaks.
                        inQuotes = !inQuotes;
                        stringBuilder.Append(character);
                    }
                    else if (!inQuotes)
                    {
                        if (character == ',')
                        {
                            stringBuilder.Append(character);
                            stringBuilder.Append("\r\n");
                            stringBuilder.Append('\t', indentation);
                        }
                        else if (character == '[' || character == '{')
                        {
                            stringBuilder.Append(character);
                            stringBuilder.Append("\r\n");
                            stringBuilder.Append('\t', ++indentation);
                        }
                        else if (character == ']' || character == '}')
                        {
                            stringBuilder.Append("\r\n");
                            // The indent is decremented before it is written. With more closers
                            // than openers the count goes negative, and StringBuilder.Append
                            // throws ArgumentOutOfRangeException.
                            stringBuilder.Append('\t', --indentation);
                            stringBuilder.Append(character);
                        }
                        else if (character == ':')
                        {
                            stringBuilder.Append(character);
                            stringBuilder.Append('\t');
                        }
                        else
                        {
                            stringBuilder.Append(character);
                        }
                    }
                    else
                    {
                        stringBuilder.Append(character);
                    }
                }
            }

            return stringBuilder.ToString();
        }








        /// <summary>
        /// Generates zip file with logs
        /// </summary>

        private void btnGenerateSupFile_Click(object sender, RoutedEventArgs e)
        {
            // After confirmation, the picked date is handed to bgw_DoWork as the worker argument.
            // The main view's progress ring stays on until bgw_RunWorkerCompleted switches it off.
            MessageBoxResult messageResult = MessageBox.Show(LMC.Phrase["Are you sure you want to generate a support file starting with the selected date"] + "?",
                LMC.Phrase["Confirmation"],
                MessageBoxButton.OKCancel,
                MessageBoxImage.Question);

            if (messageResult == MessageBoxResult.OK)
            {
                // A DatePicker date carries midnight, so today is accepted because its midnight is
                // already past. No date or a future date shows the error instead.
                if ((dtpSupportFile.SelectedDate != null) && (dtpSupportFile.SelectedDate < DateTime.Now))
                {
                    App.mainView.progressRing.IsActive = true;

                    BackgroundWorker bgw = new BackgroundWorker();
                    bgw.DoWork += new DoWorkEventHandler(bgw_DoWork);
                    bgw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgw_RunWorkerCompleted);
                    bgw.RunWorkerAsync(dtpSupportFile.SelectedDate);
                }
                else
                {
                    MessageBox.Show(LMC.Phrase["Please select a valid date from the past!"],
                            LMC.Phrase["Error"],
                            MessageBoxButton.OK,
                            MessageBoxImage.Error);
                }
            }
        }

        private void bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The reset goes through the application dispatcher at Background priority. The ring
            // is cleared on the UI thread whether the worker finished, returned after a cancelled
            // save dialog, or caught an exception.
            Application.Current.Dispatcher.Invoke(
                    new Action(
                                () =>
                                {
                                    App.mainView.progressRing.IsActive = false;
                                }
                              ),
                              System.Windows.Threading.DispatcherPriority.Background);
        }

        private void bgw_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The argument is the DateTime? given to RunWorkerAsync; the as-cast gives null
                // only if something else was passed.
                DateTime? date = e.Argument as DateTime?;

                // All service data is collected before the save dialog appears, so cancelling the
                // dialog still costs these calls.
                List<Log_DTO> logDatabase = ServiceInterface.GetLogsData(date);
                List<Log_DTO> logTextTest = ServiceInterface.ReadDebugLog(date);
                List<KeyValuePair<string, ObservableCollection<ComponentBase>>> lvwComponentsStatuses = ServiceInterface.CheckComponentsStatuses().ToList();
                List<object> logEvents = ServiceInterface.ReadEventLog(date);
                
                StringBuilder info = new StringBuilder();
                info.Append("FlowSter version: " + GlobalData.Instance.Version);
                info.Append(Environment.NewLine);
                int count = 0;
                ServiceInterface.GetWorkflowsCount(count, ServiceInterface.GetWorkflows());
                info.Append("Workflows count: " + count);
                info.Append(Environment.NewLine);
                info.Append("System information");
                info.Append(Environment.NewLine);
                // GetUserInfoByIP is called with indexes 0 to 8, one call per line, each paired
                // with the label written before it.
                info.Append("IP: " + ServiceInterface.GetUserInfoByIP(0));
                info.Append(Environment.NewLine);
                info.Append("Machine name: " + ServiceInterface.GetUserInfoByIP(1));
                info.Append(Environment.NewLine);
                info.Append("Domain: " + ServiceInterface.GetUserInfoByIP(2));
                info.Append(Environment.NewLine);
                info.Append("OS Information: " + ServiceInterface.GetUserInfoByIP(3));
                info.Append(Environment.NewLine);
                info.Append("Physical Memory: " + ServiceInterface.GetUserInfoByIP(4));
                info.Append(Environment.NewLine);
                info.Append("Processor ID: " + ServiceInterface.GetUserInfoByIP(5));
                info.Append(Environment.NewLine);
                info.Append("CPU Speed: " + ServiceInterface.GetUserInfoByIP(6));
                info.Append(Environment.NewLine);
                info.Append("CPU Maker: " + ServiceInterface.GetUserInfoByIP(7));
                info.Append(Environment.NewLine);
                info.Append("Motherboard: " + ServiceInterface.GetUserInfoByIP(8));
                info.Append(Environment.NewLine);

                SaveFileDialog dialog = new SaveFileDialog();
                dialog.Title = "Export support file: ";

                // Format "s" gives a sortable yyyy-MM-ddTHH:mm:ss stamp. Its colons become
                // underscores because Windows file names cannot contain colons.
                dialog.FileName = "Support_File_" + DateTime.Now.ToString("s").Replace(":", "_");
                dialog.Filter = "Support files (*.zip)|*.zip";

                if (dialog.ShowDialog() == false)
                {
                    return;
                }
                XmlSerializer ser;

                #region serializeXML
                // One serializer serves both log lists because both are List<Log_DTO>; each list
                // is written through its own StringWriter.
                ser = new XmlSerializer(typeof(List<Log_DTO>));
                String databaseLogsString = "";
                using (StringWriter textWriter = new StringWriter())
                {
                    StringWriter strWriter = textWriter;
                    XmlWriterSettings xmlSettings = new XmlWriterSettings();
                    // Indent and NewLineOnAttributes make the XML readable. CheckCharacters false
                    // lets log text with characters not allowed in XML be written instead of
                    // throwing.
                    xmlSettings.Indent = true;
                    xmlSettings.NewLineOnAttributes = true;
                    xmlSettings.CheckCharacters = false;
                    using (XmlWriter xmlWriter = XmlWriter.Create(strWriter, xmlSettings))
                    {
                        ser.Serialize(xmlWriter, logDatabase);
                        databaseLogsString = textWriter.ToString();
                    }
                }
                String fileLogString = "";
                using (StringWriter textWriter = new StringWriter())
                {
                    StringWriter strWriter = textWriter;
                    XmlWriterSettings xmlSettings = new XmlWriterSettings();
                    xmlSettings.Indent = true;
                    xmlSettings.NewLineOnAttributes = true;
                    xmlSettings.CheckCharacters = false;
                    using (XmlWriter xmlWriter = XmlWriter.Create(strWriter, xmlSettings))
                    {
                        ser.Serialize(xmlWriter, logTextTest);
                        fileLogString = textWriter.ToString();
                    }
                }

                String eventLog = "";

                var jsonSerialiser = new JavaScriptSerializer();
                // The length limit is raised to its maximum so a large event log does not exceed
                // the default MaxJsonLength. The compact JSON is then pretty-printed by
                // FormatOutput.
                jsonSerialiser.MaxJsonLength = Int32.MaxValue;
                String unFormattedString = jsonSerialiser.Serialize(logEvents);
                eventLog = FormatOutput(unFormattedString);

                // A new serializer is needed for each type, because an XmlSerializer is bound to
                // the type given to its constructor.
                ser = new XmlSerializer(typeof(List<KeyValuePair<string, ObservableCollection<ComponentBase>>>));
                String componentsStatusString = "";
                using (StringWriter textWriter = new StringWriter())
                {
                    StringWriter strWriter = textWriter;
                    XmlWriterSettings xmlSettings = new XmlWriterSettings();
                    xmlSettings.Indent = true;
                    xmlSettings.NewLineOnAttributes = true;
                    xmlSettings.CheckCharacters = false;
                    using (XmlWriter xmlWriter = XmlWriter.Create(strWriter, xmlSettings))
                    {
                        ser.Serialize(xmlWriter, lvwComponentsStatuses);
                        componentsStatusString = textWriter.ToString();
                    }
                }

                ser = new XmlSerializer(typeof(ObservableCollection<CTenant>));
                String tenantsString = "";
                using (StringWriter textWriter = new StringWriter())
                {
                    StringWriter strWriter = textWriter;
                    XmlWriterSettings xmlSettings = new XmlWriterSettings();
                    xmlSettings.Indent = true;
                    xmlSettings.NewLineOnAttributes = true;
                    xmlSettings.CheckCharacters = false;
                    using (XmlWriter xmlWriter = XmlWriter.Create(strWriter, xmlSettings))
                    {
                        ser.Serialize(xmlWriter, ServiceInterface.GetTenantsCollection());
                        tenantsString = textWriter.ToString();
                    }
                }
                ServiceInterface.GetTenantsCollection();
                #endregion

                string FileSavePath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(dialog.FileName), dialog.FileName);

                // DotNetZip's ZipFile constructor reads an existing archive at the given path, so
                // the old file is removed first and the archive starts empty.
                if (File.Exists(FileSavePath))
                {
                    File.Delete(FileSavePath);
                }
                ZipFile zip = new ZipFile(FileSavePath);
                // Each in-memory string becomes a fixed-name entry at the archive root.
                zip.AddEntry("DBLogs.xml", databaseLogsString);
                zip.AddEntry("FileLogs.xml", fileLogString);
                zip.AddEntry("EventLogs.json", eventLog);
                zip.AddEntry("ComponentStatus.xml", componentsStatusString);
                zip.AddEntry("Tenants.xml", tenantsString);

                // The Administrator and Designer configs come from the shared
                // CommonApplicationData folder. Each is added only if present, at the archive root
                // because the directory inside the archive is empty.
                String supportPAdmin = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                           "Flowster Solutions", "Flowster Studio", "Administrator", "Administrator.exe.config");
                String supportPDesigner = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                           "Flowster Solutions", "Flowster Studio", "Designer", "Designer.exe.config");
                if (File.Exists(supportPAdmin))
                {
                    zip.AddFile(supportPAdmin, "");

                }
                if (File.Exists(supportPDesigner))
                {
                    zip.AddFile(supportPDesigner, "");
                }

                // Service and portal configs are looked up under the install path from the
                // INSTALLPATH setting. Each one that does not exist is skipped without a message.
                string installPath = ServiceInterface.GetSettingValue(SETTING.INSTALLPATH);
                var engServiceP = Path.Combine(installPath, "FlowsterEngineService",
                           "FlowsterEngineService.exe.config");
                var execContrP = Path.Combine(installPath, "Execution Controller",
                           "FlowsterExecutionController.exe.config");
                var execAgentP = Path.Combine(installPath, "Execution Agent",
                          "FlowsterExecutionAgent.exe.config");
                var emailTrigP = Path.Combine(installPath, "Flowster Email Trigger",
                          "FlowsterEmailTrigger.exe.config");
                var schedulingP = Path.Combine(installPath, "Flowster Scheduling",
                          "FlowsterScheduling.exe.config");
                var restAPIP = Path.Combine(installPath, "RALVIDORWebAPI",
                          "FlowsterRestAPIService.exe.config");
                var portalP = Path.Combine(installPath, "Portal",
                         "Web.config");
                if (File.Exists(engServiceP))
                {
                    zip.AddFile(engServiceP, "");
                }
                if (File.Exists(execContrP))
                {
                    zip.AddFile(execContrP, "");
                }
                if (File.Exists(execAgentP))
                {
                    zip.AddFile(execAgentP, "");
                }
                if (File.Exists(emailTrigP))
                {
                    zip.AddFile(emailTrigP, "");
                }
                if (File.Exists(schedulingP))
                {
                    zip.AddFile(schedulingP, "");
                }
                if (File.Exists(restAPIP))
                {
                    zip.AddFile(restAPIP, "");
                }
                if (File.Exists(portalP))
                {
                    zip.AddFile(portalP, "");

                }
                // Info.txt is added last. Save then writes the whole archive to disk, and Dispose
                // releases it.
                zip.AddEntry("Info.txt", info.ToString());
                zip.Save();

                // close it
                zip.Dispose();
                MessageBox.Show(LMC.Word["file_saved", LMC.TranslateTypes.UpperFirstLetters]);
            }

            catch (Exception ex)
            {
                // Any failure in collecting, serializing or saving shows the full exception text,
                // and the completed handler still clears the progress ring.
                MessageBox.Show(ex.ToString());
            }

        }

        /// <summary>
        /// The component chosen in either tree. changeCert_Click takes the host and port to rebind
        /// from its Endpoint.
        /// </summary>
        public ComponentBase SelectedItem { get; set; }

        /// <summary>
        /// The refresh button disables itself, and bdThread_RunWorkerCompleted enables it again. It
        /// therefore cannot be clicked again until the load has finished.
        /// </summary>
        private void ui_refresh_click(object sender, RoutedEventArgs e)
        {
            (sender as Button).IsEnabled = false;
            this.GetStatusConfigs();
        }

        private void lvwComponentsStatuses_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            TreeView treeView = sender as TreeView;
            // The selection is null when a tree's selection is cleared, for example by
            // teeview_unselect; nothing is shown then.
            if (treeView.SelectedItem == null)
                return;

            SelectedItem = treeView.SelectedItem as ComponentBase;

            if ((stckShow1 != null) && (SelectedItem != null))
            {
                stckShow1.Text = SelectedItem.Name;
                stckShow2.Text = string.Format("PingTime: {0}", SelectedItem.PingTime);
                stckShow3.Text = string.Format("Address: {0}", SelectedItem.IPAddress);
                stckShow4.Text = string.Format("Endpoint: {0}", SelectedItem.Endpoint);
                // Endpoint must be an absolute URI, or the Uri constructor throws. Its host and
                // port feed the netsh lookup shown in txtnetsh.
                Uri uri = new Uri(SelectedItem.Endpoint);
                txtnetsh.Text = GetNetshInfo(uri.Host, uri.Port.ToString());
                changeCert.Visibility = Visibility.Visible;
            }


            RefreshSelectedItem();
            // Selecting in one tree clears the other, so the details panel describes a single
            // component.
            if (treeView.Name == "lvwComponentsStatuses")
            {
                teeview_unselect(lvwDiscoveredComponentsStatuses);
            }
            else
            {
                teeview_unselect(lvwComponentsStatuses);
            }
        }

        private void RefreshSelectedItem()
        {

            // The libraries list is shown only when the selected component has any.
            // PropertyChanged is raised so bindings on SelectedItem refresh.
            if (SelectedItem != null)
            {
                if (SelectedItem.Libraries.Any())
                {
                    LibrariesRuntime.ItemsSource = SelectedItem.Libraries;
                    LibrariesRuntime.Visibility = Visibility.Visible;
                }
                else
                {
                    LibrariesRuntime.Visibility = Visibility.Collapsed;
                }

                OnPropertyChanged("SelectedItem");
            }

        }

        private void teeview_unselect(TreeView pTreeView)
        {
            #region If there is no item selected
            if (pTreeView.SelectedItem == null)
                return;
            #endregion
            #region If the selected item is of type TreeViewItem
            // Items declared directly as TreeViewItem are their own containers and can be
            // deselected directly.
            if (pTreeView.SelectedItem is TreeViewItem)
            {
                (pTreeView.SelectedItem as TreeViewItem).IsSelected = false;
                return;
            }
            #endregion
            #region Unselect special items
            // With bound data items, the selected object is not a container. Selecting and then
            // deselecting the first container moves the selection onto it and then clears it,
            // leaving the tree with nothing selected. Nothing happens if that container has not
            // been generated yet.
            TreeViewItem treItem = pTreeView.ItemContainerGenerator.ContainerFromIndex(0) as TreeViewItem;
            if (treItem != null)
            {
                treItem.IsSelected = true;
                treItem.IsSelected = false;
            }
            #endregion
        }

        private void GetStatusConfigs()
        {
            // Both status collections are cleared and the loading indicator is shown before the
            // background check starts. The trees are bound again only in
            // bdThread_RunWorkerCompleted.
            oclvwComponentsStatuses.Clear();
            ServiceInterface.discoveredComponentsStatuses.Clear();
            lvwDiscoveredComponentsStatuses.ItemsSource = new Dictionary<string,ObservableCollection<ComponentBase>>();
            ui_loading.IsActive = true;

            BackgroundWorker bdThread = new BackgroundWorker();
            bdThread.DoWork += new DoWorkEventHandler(workLogs);
            bdThread.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bdThread_RunWorkerCompleted);
            bdThread.RunWorkerAsync();

        }

        private void workLogs(Object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread and discards the return value. The completed handler binds
            // discoveredComponentsStatuses and oclvwComponentsStatuses afterwards.
            ServiceInterface.CheckComponentsStatuses();
        }

        /// <summary>
        /// Passed to dlgCredentials when Show_Dialogue opens it.
        /// </summary>
        public String serverName
        {
            get;
            set;
        }

        private dlgCredentials dialog;
        /// <summary>
        /// Opens the credentials dialog modally. result is set to true only on a true DialogResult
        /// and is not set back to false here. WaitFor_Input becomes false after every close,
        /// whatever the outcome.
        /// </summary>
        private void Show_Dialogue()
        {
            dialog = new dlgCredentials(serverName);
            dialog.ShowDialog();
            if (dialog.DialogResult == true)
            {
                result = true;
            }

            WaitFor_Input = false;
        }

        /// <summary>
        /// Reads an object from the bytes with NetDataContractSerializer and converts it to T with
        /// Convert.ChangeType. Any failure, including a null array or an unconvertible type,
        /// returns a new default-constructed T instead of throwing.
        /// </summary>
        public static T DeSerializeBinary<T>(byte[] t) where T : new()
        {

            try
            {
                NetDataContractSerializer nbf = new NetDataContractSerializer();
                MemoryStream ms = new MemoryStream(t);
                T T_instance = (T)Convert.ChangeType(nbf.ReadObject(ms), typeof(T));

                ms.Close();

                return T_instance;
            }
            catch (Exception)
            {
                return new T();
            }
        }

        private void bdThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The worker was started from the UI thread, so this handler runs there and can touch
            // the controls. It rebinds both trees, hides the indicator and re-enables refresh.
            lvwDiscoveredComponentsStatuses.ItemsSource = ServiceInterface.discoveredComponentsStatuses;
            lvwComponentsStatuses.ItemsSource = oclvwComponentsStatuses;
            ui_loading.IsActive = false;
            btn_Refresh.IsEnabled = true;
        }

        /// <summary>
        /// Returns the first RALVIDOR type whose full name ends with the given text, taken in
        /// assembly load order. The match is on a suffix, so a short text can match more than one
        /// type. An assembly whose types cannot load makes GetTypes throw
        /// ReflectionTypeLoadException.
        /// </summary>
        public Type GetTypeFor(string interfaceType)
        {
            foreach (var item in System.AppDomain.CurrentDomain.GetAssemblies())
            {
                if (item.GetTypes().Any(x => x.FullName.StartsWith("RALVIDOR") && x.FullName.EndsWith(interfaceType)))
                {
                    return item.GetTypes().First(x => x.FullName.StartsWith("RALVIDOR") && x.FullName.EndsWith(interfaceType));
                }
            }
            return null;
        }

        /// <summary>
        /// Walks the WCF client endpoints in the config's system.serviceModel/client section,
        /// reached as the section's unnamed default collection. Returns the name of the first
        /// endpoint whose contract ends with the given text, or an empty string when none match.
        /// </summary>
        private static string GetBindingNameForInterface(string type)
        {
            foreach (ChannelEndpointElement item in
                (ConfigurationManager.GetSection("system.serviceModel/client") as ClientSection).ElementInformation.Properties[string.Empty].Value as ChannelEndpointElementCollection)
            {
                if (item.Contract.EndsWith(type))
                {
                    return item.Name;
                }
            }

            return string.Empty;
        }


        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region INotifyPropertyChanged Members

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The delegate is copied first, so a handler removed between the null check and the
            // call cannot cause a NullReferenceException.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region chanche-cert

        private void changeCert_Click(object sender, RoutedEventArgs e)
        {
            // After a confirmed choice, the existing netsh binding on the endpoint's host and port
            // is deleted. The chosen certificate's thumbprint is then bound with the platform GUID
            // as appid, netsh's output is shown, and the netsh details are reloaded.
            dlgCertificateSelection dialog = new dlgCertificateSelection();
            dialog.LockSelections();
            dialog.ShowDialog();
            if (dialog.result && dialog.selectedCertificate != null && SelectedItem != null)
            {
                Uri uri = new Uri(SelectedItem.Endpoint);
                DeleteCertificateFromPort(uri.Host, uri.Port.ToString());
                MessageBox.Show(BindCertificateToPort(uri.Port.ToString(), dialog.selectedCertificate.Thumbprint,GlobalData.Instance.PlatformGuid, uri.Host));
                if ((stckShow1 != null) && (SelectedItem != null))
                {
                    txtnetsh.Text = GetNetshInfo(uri.Host, uri.Port.ToString());
                };
            }
            else
            {
                // Also reached when the dialog is cancelled or no certificate is chosen, not only
                // when no component is selected.
                MessageBox.Show("No item selected");
            }
        }

        private static string GetMachineNameFromIPAddress(String ipAdress)
        {
            string machineName = string.Empty;
            try
            {
                // Dns.GetHostEntry accepts a host name or an IP text and returns the resolved host
                // name. Any lookup failure leaves the empty string.
                IPHostEntry hostEntry = Dns.GetHostEntry(ipAdress);
                machineName = hostEntry.HostName;
            }
            catch (Exception) { }

            return machineName;
        }

        #endregion chanche-cert

        private void hideLogout_Checked(object sender, RoutedEventArgs e)
        {
            // Stored as the strings "true" and "false" each time the checkbox changes state.
            ServiceInterface.SetSettingValue(SETTING.hideLogout, "true");
        }

        private void hideLogout_Unchecked(object sender, RoutedEventArgs e)
        {
            ServiceInterface.SetSettingValue(SETTING.hideLogout, "false");
        }

        /// <summary>
        /// Runs a hidden cmd.exe that uses winrs to execute netsh http add sslcert on the machine
        /// resolved from host. Returns that command's standard output with its lines joined without
        /// separators.
        /// </summary>
        public static string BindCertificateToPort(string port, string thumbprint,string guid, string host)
        {
            Process p = new Process();

            ProcessStartInfo psi = new ProcessStartInfo();
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.WindowStyle = ProcessWindowStyle.Hidden;
            psi.CreateNoWindow = true;
            psi.FileName = "cmd.exe";
            byte[] asciibytes = System.Text.Encoding.Default.GetBytes(thumbprint);
            thumbprint = System.Text.Encoding.UTF8.GetString(asciibytes);
            thumbprint = thumbprint.Replace("?", "");
            // keep only characters that are valid for each argument of the command line
            thumbprint = Regex.Replace(thumbprint, "[^0-9A-Fa-f]", "");
            port = Regex.Replace(port ?? "", "[^0-9]", "");
            guid = Regex.Replace(guid ?? "", "[^0-9A-Fa-f-]", "");
            host = Regex.Replace(host ?? "", @"[^0-9A-Za-z.:\-\[\]]", "");
            // The winrs target is the reverse-resolved DNS name of host, reduced to letters,
            // digits, dots and hyphens. An unresolved host gives an empty name.
            string machineName = Regex.Replace(GetMachineNameFromIPAddress(host) ?? "", @"[^0-9A-Za-z.\-]", "");
            // The tripled braces in the format string produce literal braces around the GUID.
            // Example: host srv01, port 8443 gives ipport=srv01:8443 appid={guid}
            // certhash=thumbprint.
            string str = string.Format(@"winrs -r:"+ machineName + @" cmd /c ""netsh  http add sslcert ipport={0}:{1} appid={{{2}}} certhash={3}""", host, port, guid, thumbprint);
            psi.Arguments = "/c " + str;

            p.StartInfo = psi;
            p.Start();
            string retString = "";
            // Reads until the output stream ends, which happens once the process has closed its
            // output.
            while (!p.StandardOutput.EndOfStream)
            {
                retString += p.StandardOutput.ReadLine();
            }
            return retString;
        }
    }

}
