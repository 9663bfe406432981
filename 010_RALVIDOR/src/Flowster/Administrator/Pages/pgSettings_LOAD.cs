/*
 * Turns SSL on or off for the settings page. enableSSL works on the local IIS site "Portal": it
 * changes its access sslFlags and its https binding. enableSSLRemote rebinds webservice IIS sites,
 * either directly or through ServiceInterface, and then pushes the change to every client that has
 * HttpsPort and IISSiteName settings. btnApplySecurity_Click picks the direction from the button
 * caption and checks for Windows administrator rights. It then calls enableSSLRemote, and if
 * turning SSL on fails it rolls back with enableSSLRemote(false); without admin rights it
 * relaunches the Administrator elevated. The methods share the page fields httpsPort, badPort,
 * clientCertificate, clientThumbprint, clientStoreName and clientStoreLocation, and badPort lets
 * the handler avoid a second failure message after a port was already rejected.
 */
using System;
using System.IO;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Animation;
using System.Diagnostics;
using RALVIDOR.Flowster.Administrator.Classes;
using System.Windows.Controls;
using System.Security.Cryptography.X509Certificates;
using System.Collections.Generic;
using System.Resources;
using System.Threading;
using System.Security.Principal;



namespace RALVIDOR.Flowster.Administrator.Pages {
    public partial class pgSettings : Page {

        #region enableSSL functions

        /// <summary>
        /// Configures the IIS site "Portal". Enabling sets sslFlags to SslNegotiateCert and
        /// replaces its first https binding with one on httpsPort that carries the chosen
        /// certificate hash. Disabling sets sslFlags to None and removes that binding. The method
        /// returns true only after CommitChanges succeeds. Failures are logged and return false,
        /// and badPort tells the caller whether the port was the reason.
        /// </summary>
        private bool enableSSL(bool enabled) {
            string instance = getIISSitePort("Portal");
            int ErrCounter = 0;


            // One ServerManager is used for the whole call. Its edits stay in memory until
            // CommitChanges, so any return before the commit leaves the IIS configuration as it
            // was.
            Microsoft.Web.Administration.ServerManager manager = new Microsoft.Web.Administration.ServerManager();

            if (enabled) {
                // badPort is cleared first so a rejection from an earlier attempt does not carry
                // over; the checks below set it again when the port is refused.
                badPort = false;
                try {
                    // An empty text box keeps the current httpsPort field value, but the check
                    // below still rejects the empty box.
                    if (s_txtHttpsPort.Text != "")
                        httpsPort = s_txtHttpsPort.Text;

                    try {
                        // For example, "8443" parses and passes. "0" or "70000" falls outside
                        // 1–65535 and shows MG233. "abc" makes int.Parse throw and ends in the
                        // catch below with MG235. Each rejection sets badPort and returns before
                        // IIS is touched.
                        int ptest = int.Parse(httpsPort);
                        if (ptest <= 0 || ptest > 65535 || s_txtHttpsPort.Text == "") {
                            MessageBox.Show(LMC.Word["MG233"]);
                            badPort = true;
                            return false;
                        }
                        // The port must also be free on this machine according to IsPortAvailable;
                        // a port already in use gives MG234 as an error box.
                        if (!IsPortAvailable(ptest)) {
                            MessageBox.Show(LMC.Word["MG234"], LMC.Word["error"], MessageBoxButton.OK, MessageBoxImage.Error);
                            badPort = true;
                            return false;
                        }
                    }
                    catch (Exception e) {
                        Classes.Logging.LogException(e, "pgSettings.enableSSL");
                        MessageBox.Show(LMC.Word["MG235"]);
                        badPort = true;
                        return false;
                    }

                    // Edits the system.webServer/security/access section at the Portal location.
                    // SslNegotiateCert makes IIS negotiate a client certificate on SSL
                    // connections.
                    var sslsettings = manager.GetApplicationHostConfiguration().GetSection("system.webServer/security/access", "Portal");
                    sslsettings["sslFlags"] = @"SslNegotiateCert";

                    // The store is opened with OpenExistingOnly, so a store that does not exist
                    // throws instead of being created, and the exception reaches the outer catch.
                    X509Store store = new X509Store(clientStoreName, clientStoreLocation);

                    store.Open(OpenFlags.OpenExistingOnly);
                    // The search uses validOnly false, so expired or untrusted certificates still
                    // match. Only the first match's hash is used.
                    X509Certificate2Collection col = store.Certificates.Find(X509FindType.FindByThumbprint, clientThumbprint, false);

                    // Get Certificate Hash
                    byte[] thumbprint = null;

                    if (col.Count > 0)
                        thumbprint = col[0].GetCertHash();

                    // A loaded clientCertificate object takes precedence over a bare thumbprint.
                    // In both branches the site's first https binding is removed before the new
                    // one is added, so the site keeps a single https binding.
                    if (clientCertificate != null) {
                        Microsoft.Web.Administration.Binding binding = null;
                        foreach (var b in manager.Sites["Portal"].Bindings) {
                            if (string.Equals(b.Protocol, "https", StringComparison.OrdinalIgnoreCase)) {
                                binding = b;
                                break;
                            }
                        }
                        // The new binding information "*:" + httpsPort + ":" means every IP
                        // address, the given port and no host name; with httpsPort 8443 it reads
                        // "*:8443:". The store name tells IIS where to look up the certificate by
                        // its hash.
                        if (binding != null) {
                            manager.Sites["Portal"].Bindings.Remove(binding);
                        }

                        // Add Host Header Entry
                        manager.Sites["Portal"].Bindings.Add("*:" + httpsPort + ":", clientCertificate.GetCertHash(), clientStoreName.ToString());
                    }
                    else if (clientThumbprint != "") {
                        // Thumbprint branch: the replacement is the same, but the hash comes from
                        // the store lookup above. If nothing matched the thumbprint, the hash is
                        // still null and is passed on as is.
                        Microsoft.Web.Administration.Binding binding = null;
                        foreach (var b in manager.Sites["Portal"].Bindings) {
                            if (string.Equals(b.Protocol, "https", StringComparison.OrdinalIgnoreCase)) {
                                binding = b;
                                break;
                            }
                        }
                        if (binding != null) {
                            manager.Sites["Portal"].Bindings.Remove(binding);
                        }

                        // Add Host Header Entry
                        manager.Sites["Portal"].Bindings.Add("*:" + httpsPort + ":", thumbprint, clientStoreName.ToString());

                    }
                    else {
                        // Neither a certificate object nor a thumbprint is set, so the method
                        // stops before CommitChanges and IIS keeps its previous settings.
                        MessageBox.Show(LMC.Word["MG236"]);
                        return false;
                    }

                    store.Close();

                    // The sslFlags change and the binding change are written in one commit.
                    manager.CommitChanges();

                }
                catch (Exception ex) {
                    Classes.Logging.LogException(ex, "pgSettings.EnableSSl");
                    // A "logon session does not exist" message is logged as a warning about a
                    // wrong certificate; every other exception is logged as an error. ErrCounter
                    // is local and starts at 0, so the first trace of each call carries event id
                    // 0.
                    if (!ex.Message.Contains("A specified logon session does not exist")) {
                        Logger.TraceEvent(TraceEventType.Error, ErrCounter++, ex.Message + " " + ex.InnerException + " " + ex.StackTrace);
                    }
                    else {
                        Logger.TraceEvent(TraceEventType.Warning, ErrCounter++, "Incorrect certificate chosen: " + ex.Message + " " + ex.InnerException + " " + ex.StackTrace);
                    }

                    manager.Dispose();
                    return false;
                }
            }
            else {
                try {
                    // Disabling undoes both edits: sslFlags goes back to None and the first https
                    // binding is removed. Http bindings are left in place.
                    var sslsettings = manager.GetApplicationHostConfiguration().GetSection("system.webServer/security/access", "Portal");
                    sslsettings["sslFlags"] = @"None";

                    Microsoft.Web.Administration.Binding binding = null;
                    foreach (var b in manager.Sites["Portal"].Bindings) {
                        if (string.Equals(b.Protocol, "https", StringComparison.OrdinalIgnoreCase)) {
                            binding = b;
                            break;
                        }
                    }
                    if (binding != null) {
                        manager.Sites["Portal"].Bindings.Remove(binding);
                    }
                    manager.CommitChanges();

                }

                catch (Exception ex) {
                    Logger.TraceEvent(TraceEventType.Error, ErrCounter++, ex.Message + " " + ex.InnerException + " " + ex.StackTrace);
                    manager.Dispose();
                    return false;
                }
            }
            // Reached only after a successful commit in either branch.
            manager.Dispose();
            return true;
        }

        /// <summary>
        /// Applies SSL to webservice sites and then to each client. With instance null, every
        /// webservice from GetWebservices is handled; with an instance, only that one is. On
        /// enable, each client's port is checked and the method returns false at the first failure.
        /// On disable, clients are updated without checking the results. Returns true once all
        /// steps are done.
        /// </summary>
        private bool enableSSLRemote(bool enabled, AdministrationService.WebserviceInstance instance = null) {
            int ErrCounter = 0;

            if (enabled) {
                try {
                    // When a single instance is given, setDefaultFlowsterCertificate runs before
                    // the certificate fields below are read.
                    if (instance!=null)
                        setDefaultFlowsterCertificate();
                    
                    X509Store store = new X509Store(clientStoreName, clientStoreLocation);
                    store.Open(OpenFlags.OpenExistingOnly);
                    X509Certificate2Collection col = store.Certificates.Find(X509FindType.FindByThumbprint, clientThumbprint, false);

                    // Get Certificate Hash
                    byte[] thumbprint = null;

                    if (col.Count > 0)
                        thumbprint = col[0].GetCertHash();
                   
                    // With a certificate object, rebinding is handed to
                    // ServiceInterface.EnableSSLWebService, for the full webservice list or for
                    // the one instance.
                    if (clientCertificate != null) {
                        List<AdministrationService.WebserviceInstance> li = ServiceInterface.GetWebservices();

                        if (instance == null) {
                            ServiceInterface.EnableSSLWebService(li, clientCertificate, clientStoreName);
                        }
                        else {
                            setDefaultFlowsterCertificate();
                            ServiceInterface.EnableSSLWebService(new List<AdministrationService.WebserviceInstance>() { instance }, clientCertificate, clientStoreName);  
                        }
                    }
                    else if (clientThumbprint != "") {
                        // With only a thumbprint, the sites are rebound here directly through IIS,
                        // using the hash found in the store.
                        List<AdministrationService.WebserviceInstance> li = new List<AdministrationService.WebserviceInstance>();

                        if (instance == null) {
                            li = ServiceInterface.GetWebservices();
                        }
                        else {
                            setDefaultFlowsterCertificate();
                            li = new List<AdministrationService.WebserviceInstance>() { instance };
                        }                        

                        Microsoft.Web.Administration.ServerManager manager = new Microsoft.Web.Administration.ServerManager();

                        foreach (var service in li) {
                            // Only services whose Status is true are rebound; the others are left
                            // alone.
                            if (service.Status) {
                                // The site name is the service name, a hyphen, then the workflow
                                // timestamp formatted as "dd.MM.yyyy hh.mm" in the invariant
                                // culture, where hh is a 12-hour clock. The name must match the
                                // existing IIS site exactly; otherwise Sites returns null and the
                                // service is skipped.
                                string iisSitename = service.Name + "-" + ServiceInterface.GetWorkflowTimestamp(service.ID_Wf_Timestamp).Timestamp.ToString("dd.MM.yyyy hh.mm", System.Globalization.CultureInfo.InvariantCulture);
                                Microsoft.Web.Administration.Binding binding = null;

                                if (manager.Sites[iisSitename] != null) {
                                    foreach (var b in manager.Sites[iisSitename].Bindings) {
                                        if (string.Equals(b.Protocol, "https", StringComparison.OrdinalIgnoreCase)) {
                                            binding = b;
                                            break;
                                        }
                                    }
                                    // The first https binding and then the first http binding are
                                    // both removed, so the site ends with only the new binding.
                                    if (binding != null) {
                                        manager.Sites[iisSitename].Bindings.Remove(binding);
                                    }
                                    binding = null;
                                    foreach (var b in manager.Sites[iisSitename].Bindings) {
                                        if (string.Equals(b.Protocol, "http", StringComparison.OrdinalIgnoreCase)) {
                                            binding = b;
                                            break;
                                        }
                                    }
                                    if (binding != null) {
                                        manager.Sites[iisSitename].Bindings.Remove(binding);
                                    }

                                    // The certificate-hash overload of Add creates an https
                                    // binding. It uses the local IP both as the bound address and
                                    // as the host name, on service.Port.
                                    manager.Sites[iisSitename].Bindings.Add(service.LocalIP + ":" + service.Port + ":" + service.LocalIP, thumbprint, clientStoreName.ToString());
                                }
                            }
                        }

                        // One commit covers every rebound site. The manager is disposed only on
                        // this path.
                        manager.CommitChanges();
                        manager.Dispose();
                    }
                    else {
                        MessageBox.Show(LMC.Word["MG236"]);
                        return false;
                    }

                    store.Close();
                }
                catch (Exception ex) {
                    // Exceptions are classified as in enableSSL: a logon-session message becomes a
                    // certificate warning, and everything else becomes an error.
                    if (!ex.Message.Contains("A specified logon session does not exist"))
                        Logger.TraceEvent(TraceEventType.Error, ErrCounter++, ex.Message + " " + ex.InnerException + " " + ex.StackTrace);
                    else
                        Logger.TraceEvent(TraceEventType.Warning, ErrCounter++, "Incorrect certificate chosen: " + ex.Message + " " + ex.InnerException + " " + ex.StackTrace);

                    return false; 
                }

                //modify clients settings
                List<AdministrationService.CClient> lic = ServiceInterface.GetClientsData().ToList();
                // The client step runs only after the webservice step has succeeded. A client is
                // handled only if it has both HttpsPort and IISSiteName settings. IISHostName is
                // matched case-insensitively through ToLower, and the host header stays empty when
                // that setting is absent.
                foreach (AdministrationService.CClient C in lic) {
                    if (C.Settings.Where(st => st.ClientSettingName == "HttpsPort").FirstOrDefault() != null
                        && C.Settings.Where(st => st.ClientSettingName == "IISSiteName").FirstOrDefault() != null) {
                        //Find hostname
                        AdministrationService.CClientSetting stSetting = C.Settings.Where(st => st.ClientSettingName.ToLower() == "iishostname").FirstOrDefault();
                        string hostheader = "";
                        if (stSetting != null) {
                            hostheader = stSetting.ClientSettingValue;
                        }

                        string httpsPorttmp = C.Settings.Where(st => st.ClientSettingName == "HttpsPort").First().ClientSettingValue;
                        string iisSiteNameTmp = C.Settings.Where(st => st.ClientSettingName == "IISSiteName").First().ClientSettingValue;
                        string urlTmp = C.URL;
                        // badPort is reset for each client, so after an early return it refers to
                        // the client that failed.
                        badPort = false;
                        try {
                            // An empty HttpsPort skips validation and is passed on unchanged. For
                            // example, "443" passes the range check. Availability is tested only
                            // when the client URL contains this machine's local IP address, that
                            // is, only when the client is on this host.
                            if (httpsPorttmp != "") {
                                int ptest;
                                try {
                                    ptest = int.Parse(httpsPorttmp);
                                    if (ptest <= 0 || ptest > 65535) {
                                        MessageBox.Show(string.Format(LMC.Word["MG237"], C.ClientName));
                                        badPort = true;
                                        return false;
                                    }
                                    if ((urlTmp.Contains(ServiceInterface.LocalIPAddress())) &&
                                       (!IsPortAvailable(ptest))) {
                                        string err = string.Format(LMC.Word["MG238"], C.ClientName);
                                        MessageBox.Show(err, err, MessageBoxButton.OK, MessageBoxImage.Error);
                                        badPort = true;
                                        return false;
                                    }
                                }
                                catch {
                                    // Any exception from parsing or from the checks above lands
                                    // here; MG239 is formatted with the client name.
                                    MessageBox.Show(string.Format(LMC.Word["MG239"], C.ClientName));
                                    badPort = true;
                                    return false;
                                }

                            }
                            // This check runs for every handled client, after its port checks and
                            // before the client is changed.
                            if (clientCertificate == null && clientThumbprint == null) {
                                MessageBox.Show(LMC.Word["MG240"]);
                                return false;
                            }

                            // AdministrationEnableSSL receives the direction, certificate data,
                            // site name and host header. A false result stops the loop, and
                            // clients already handled stay changed.
                            if (!ServiceInterface.AdministrationEnableSSL(urlTmp, httpsPorttmp, enabled, clientCertificate, clientStoreName, clientStoreLocation, clientThumbprint, iisSiteNameTmp, hostheader)) {
                                MessageBox.Show(LMC.Word["MG241"]);
                                return false;
                            }
                        }
                        catch (Exception ex) {
                            if (!ex.Message.Contains("A specified logon session does not exist"))
                                Logger.TraceEvent(TraceEventType.Error, ErrCounter++, ex.Message + " " + ex.InnerException + " " + ex.StackTrace);
                            else
                                Logger.TraceEvent(TraceEventType.Warning, ErrCounter++, "Incorrect certificate chosen: " + ex.Message + " " + ex.InnerException + " " + ex.StackTrace);
                            return false;
                        }
                    }
                }
            }
            else {
                try {
                    // Disabling targets every webservice or only the given instance. Exceptions
                    // from the single-instance call are swallowed, so that path cannot fail here.
                    if (instance == null) {
                        ServiceInterface.DisableSSLWebService(ServiceInterface.GetWebservices(), clientCertificate, clientStoreName);
                    }

                    if(instance != null) {
                        try 
                        {
                            setDefaultFlowsterCertificate();
                            ServiceInterface.DisableSSLWebService(new List<AdministrationService.WebserviceInstance>() { instance }, clientCertificate, clientStoreName);
                        }
                        catch { }
                       
                    }
                }
                catch (Exception ex) {
                    Logger.TraceEvent(TraceEventType.Error, ErrCounter++, ex.Message + " " + ex.InnerException + " " + ex.StackTrace);
                    return false;
                }

                //modify clients settings
                List<AdministrationService.CClient> lic = ServiceInterface.GetClientsData().ToList();
                // The client filter is the same as for enabling, but there is no port check. The
                // result of AdministrationEnableSSL, called with enabled false, is ignored, so
                // every client is processed.
                foreach (AdministrationService.CClient C in lic) {
                    if (C.Settings.Where(st => st.ClientSettingName == "HttpsPort").FirstOrDefault() != null
                        && C.Settings.Where(st => st.ClientSettingName == "IISSiteName").FirstOrDefault() != null) {
                        //Find hostname
                        AdministrationService.CClientSetting stSetting = C.Settings.Where(st => st.ClientSettingName.ToLower() == "iishostname").FirstOrDefault();
                        string hostheader = "";

                        if (stSetting != null) {
                            hostheader = stSetting.ClientSettingValue;
                        }

                        string httpsPorttmp = C.Settings.Where(st => st.ClientSettingName == "HttpsPort").First().ClientSettingValue;
                        string iisSiteNameTmp = C.Settings.Where(st => st.ClientSettingName == "IISSiteName").First().ClientSettingValue;
                        string urlTmp = C.URL;
                        ServiceInterface.AdministrationEnableSSL(urlTmp, httpsPorttmp, enabled, clientCertificate, clientStoreName, clientStoreLocation, clientThumbprint, iisSiteNameTmp, hostheader);
                    }
                }
            }
            return true;
        }
        #endregion

        #region helper functions
        /// <summary>
        /// The attribute demands that the current principal be in the Administrators role before
        /// the body runs. Because the body returns true, a call either returns true or fails at the
        /// demand.
        /// </summary>
        [System.Security.Permissions.PrincipalPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Role = @"Administrators")]
        private bool CheckAdministrator() {
            return true;
        }

        /// <summary>
        /// Sets the app domain's principal policy to WindowsPrincipal so that
        /// Thread.CurrentPrincipal can be cast to WindowsPrincipal, then tests the built-in
        /// Administrators role. Any exception counts as not an administrator.
        /// </summary>
        public bool IsUserAdministrator() {

            try {
                Thread.GetDomain().SetPrincipalPolicy(PrincipalPolicy.WindowsPrincipal);

                WindowsPrincipal user = (WindowsPrincipal)Thread.CurrentPrincipal;

                return user.IsInRole(WindowsBuiltInRole.Administrator);
            }
            catch {
                return false;
            }
        }
        #endregion

        #region Handler Methods
        /// <summary>
        /// The caption decides the direction: text equal to the localized "enable" means turn SSL
        /// on, anything else means turn it off. A successful change locks or unlocks the
        /// certificate buttons, the port box and the cancel button, and updates the group header.
        /// </summary>
        private void btnApplySecurity_Click(object sender, RoutedEventArgs e)
        {
               if (btnApplyText.Text == LMC.Word["enable"])
            {
                    if (IsUserAdministrator())
                    {

                        // If enabling fails, MG243 is shown unless badPort shows a port message
                        // was already given. A rollback is then tried with enableSSLRemote(false),
                        // and the controls are unlocked only if that rollback succeeds.
                        if (enableSSLRemote(true))
                        {
                            IsSSLActivated = true;
                            setSSLCommunication(true);
                            btnApplyText.Text = LMC.Word["disable"];
                            btnUseDefaultCertificate.IsEnabled = false;
                            btnClientCert.IsEnabled = false;
                            s_txtHttpsPort.IsEnabled = false;
                            grSSLCommunication.Header = LMC.Word["ssl_communication_on"];
                            btnCancelSecurity.IsEnabled = false;
                            MessageBox.Show(LMC.Word["MG242"]);
                        }

                        else
                        {

                            if (!badPort)
                                MessageBox.Show(LMC.Word["MG243"]);
                            IsSSLActivated = false;
                            if (enableSSLRemote(false))
                            {
                                setSSLCommunication(false);
                                btnApplyText.Text = LMC.Word["enable"];
                                sslChanged = "True";
                                btnUseDefaultCertificate.IsEnabled = true;
                                btnClientCert.IsEnabled = true;
                                s_txtHttpsPort.IsEnabled = true;
                                grSSLCommunication.Header = LMC.Word["ssl_communication_off"];
                                btnCancelSecurity.IsEnabled = true;
                                MessageBox.Show(LMC.Word["MG244"]);
                            }
                        }
                    }
                    else
                    {
                        //ask for administrator privileges
                        if (MessageBox.Show(new Classes.Translate("In order to enable SSL, Flowster needs administrator rights, please check-in all your open workflows. Do you want to start Flowster Administrator as admin?"),
                                            LMC.Phrase["Question"], MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                        {
                            // The elevated restart happens only when no designers are open. The
                            // Administrator executable under the install path is started with the
                            // "runas" verb, which brings up the elevation prompt, and is given
                            // "-enableSSL".
                            if (!DesignerCommunication.designers_Openned())
                            {
                                string filename = Path.Combine(ServiceInterface.GetSettingValue(AdministrationService.SETTING.INSTALLPATH), "Administrator", "Administrator.exe");

                                if (File.Exists(filename))
                                {

                                    var proc = new System.Diagnostics.Process
                                    {
                                        StartInfo = new ProcessStartInfo
                                        {
                                            FileName = filename,
                                            UseShellExecute = true,
                                            Verb = "runas",
                                            Arguments = "-enableSSL"
                                        }
                                    };

                                    proc.Start();
                                    // The short pause gives the new process time to start. Kill
                                    // then ends this process at once, without normal shutdown, so
                                    // edits on the page that were not applied are lost.
                                    System.Threading.Thread.Sleep(300);
                                    Process.GetCurrentProcess().Kill();
                                }
                            }
                            else
                                MessageBox.Show(new Classes.Translate("Operation failed, because designers were opened"), LMC.Word["error"], MessageBoxButton.OK, MessageBoxImage.Error); 
                        }

                    }
                }
                else   // btnApplyText == disable
                {
                    // The disable path uses the same admin check. On failure only MG246 is shown
                    // and the controls are left as they are.
                    if (IsUserAdministrator())
                    {
                        if (enableSSLRemote(false))
                        {
                            setSSLCommunication(false);
                            btnApplyText.Text = LMC.Word["enable"];
                            IsSSLActivated = false;
                            sslChanged = "True";
                            btnUseDefaultCertificate.IsEnabled = true;
                            btnClientCert.IsEnabled = true;
                            s_txtHttpsPort.IsEnabled = true;
                            grSSLCommunication.Header = LMC.Word["ssl_communication_off"];
                            btnCancelSecurity.IsEnabled = true;
                            MessageBox.Show(LMC.Word["MG245"]);
                        }
                        else
                            MessageBox.Show(LMC.Word["MG246"]);
                    }
                    else
                    {
                        // Without admin rights, disabling uses the same elevated restart as
                        // enabling, with the same "-enableSSL" argument.
                        if (MessageBox.Show(new Classes.Translate("In order to disable SSL, Flowster needs administrator rights, please check-in all your open workflows. Do you want to start Flowster Administrator as admin?"),
                                            LMC.Phrase["Question"], MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                        {
                            if (!DesignerCommunication.designers_Openned())
                            {
                                string filename = Path.Combine(ServiceInterface.GetSettingValue(AdministrationService.SETTING.INSTALLPATH), "Administrator", "Administrator.exe");

                                if (File.Exists(filename))
                                {
                                    var proc = new System.Diagnostics.Process
                                    {
                                        StartInfo = new ProcessStartInfo
                                        {
                                            FileName = filename,
                                            UseShellExecute = true,
                                            Verb = "runas",
                                            Arguments = "-enableSSL"
                                        }
                                    };

                                    proc.Start();
                                    System.Threading.Thread.Sleep(300);
                                    Process.GetCurrentProcess().Kill();
                                }
                            }
                            else
                                MessageBox.Show(new Classes.Translate("Operation failed, because designers were opened"), LMC.Word["error"], MessageBoxButton.OK, MessageBoxImage.Error); 
                        }
                    }
                }
        }

        /// <summary>
        /// Drops unapplied edits by reloading the saved settings through LoadBasicSettings.
        /// </summary>
        private void btnCancelSecurity_Click(object sender, RoutedEventArgs e) {
            LoadBasicSettings();
        }
        #endregion
    }
}
