/*
 * Moves one virtual machine from one vCenter to another. It uses one of three strategies, chosen
 * in Execute: an OVF export to local disk followed by an import, a SOAP RelocateVM_Task that
 * carries a ServiceLocator for the target, or a single POST to the vCenter REST cross-vCenter
 * vMotion endpoint. All three read the same workflow arguments and decrypt both passwords with
 * CV.Decrypt.TripleDES before use. The SOAP and export/import paths open VMwareSVC.Connect
 * sessions, locate the VM through the SearchIndex by datacenter or by a configured folder, and log
 * out in finally blocks. The REST path instead opens a fresh HttpClient per lookup and reuses one
 * session token for the target. Every network call blocks on .Result or on polling loops, so
 * Execute returns only when the chosen path has finished or thrown.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Text;
using System.Threading.Tasks;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using VMware.Vim;
using CV = RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using System.IO;
using Newtonsoft.Json;
using System.Net.Http;
using System.Linq;
using System.Net;
using Newtonsoft.Json.Linq;


namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    /// <summary>
    /// The designer, toolbox and tree-path attributes place the activity in the workflow editor.
    /// The Category attributes on the properties below group them into source, destination and
    /// general parameter sections.
    /// </summary>
    [System.ComponentModel.Designer(typeof(Flowster.ActivityLibrary.VMware6x.Designers.VMMigrateDesigner))]
    [ShowInToolbox(true)]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Machine")]
    [CustomDescription("Migrates a VM from one vCenter to another (cross-vCenter migration)")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.folder_16x16.png")]
    [DisplayName("VM Cross vCenter Migrate")]
    public sealed class VMCrossVCenterMigrate : RALVIDORActivityBase
    {
        /// <summary>
        /// Seeds three InArguments with sample values through the implicit string-to-InArgument
        /// conversion. The source and destination URLs include the "/sdk" suffix that the REST
        /// helpers later strip.
        /// </summary>
        public VMCrossVCenterMigrate()
        {
            SourceVCenter = "https://vcenter01.domain.local/sdk";
            DestinationPath = "Datacenter1/vm/Produktiv";
            DestVCenter = "https://vcenter02.domain.local/sdk";
        }

        #region SourceParams

        /// <summary>
        /// Expected in the SOAP endpoint form ending in "/sdk". The REST helpers remove every
        /// "/sdk" occurrence to build their base address, and GetVcenterThumbprint connects to this
        /// URL's host on port 443.
        /// </summary>
        [Category("Source vCenter")]
        [RequiredArgument]
        [DisplayName("Source vCenter Address")]
        [Description("Adresse des Quell-vCenters, von dem die VM migriert werden soll. Beispiel: https://vcenter01.domain.local/sdk")]
        [Editor(typeof(ComboArgsFromValueEditor),
          typeof(DialogPropertyValueEditor))]
        public InArgument<string> SourceVCenter { get; set; }

        [Category("Source vCenter")]
        [RequiredArgument]
        [DisplayName("Source vCenter Username")]
        [Description("Benutzername für das Quell-vCenter. Beispiel: administrator@vsphere.local")]
        [Editor(typeof(ComboArgsFromValueEditor),
          typeof(DialogPropertyValueEditor))]
        public InArgument<string> SourceUsername { get; set; }

        /// <summary>
        /// Not used as entered. Each migration path passes it through CV.Decrypt.TripleDES, so the
        /// stored value must be in that encrypted form or decryption fails and the error goes
        /// through Execute's catch block.
        /// </summary>
        [Category("Source vCenter")]
        [RequiredArgument]
        [DisplayName("Source vCenter Password")]
        [Description("Passwort für das Quell-vCenter. Beispiel: MeinGeheimesPasswort123!")]
        [Editor(typeof(PasswordEditor),
          typeof(PropertyValueEditor))]
        public InArgument<string> SourcePassword { get; set; }

        /// <summary>
        /// Only the SOAP and export/import paths read this. When it is non-empty and resolves
        /// through VMwareSVC.findManagedObjectReferenceByPath, it replaces the datacenter VM folder
        /// as the search root. A path that does not resolve silently falls back to the datacenter
        /// VM folder.
        /// </summary>
        [Category("Source vCenter")]
        [DisplayName("Source Folder")]
        [Description("Optional: Quellordner (z.B. 'Datacenter1/vm/Abteilung/Unterordner'). Wenn leer, wird im gesamten Datacenter gesucht.")]
        [Editor(typeof(ComboArgsFromValueEditor),
          typeof(DialogPropertyValueEditor))]
        public InArgument<string> SourceFolder { get; set; }

        /// <summary>
        /// A plain string rather than an InArgument, compared exactly against "Yes". Any other
        /// value, including a different letter case, selects the single-level FindChild search.
        /// </summary>
        [Category("Source vCenter")]
        [DisplayName("Source Search Recursive")]
        [Description("Soll die Suche nach der VM rekursiv in Unterordnern erfolgen? 'Yes' = rekursiv, 'No' = nur im angegebenen Ordner.")]
        [Editor(typeof(YesNoEditor),
          typeof(PropertyValueEditor))]
        public string SourceSearchRecursive { get; set; } = YesNoEditor.YesNo.No.ToString();
        #endregion

        #region DestParams

        /// <summary>
        /// Also used unchanged as the ServiceLocator URL in the SOAP path. The REST path strips
        /// "/sdk" from it to form its HTTP base address.
        /// </summary>
        [Category("Destination vCenter")]
        [RequiredArgument]
        [DisplayName("Destination vCenter Address")]
        [Description("Adresse des Ziel-vCenters, zu dem die VM migriert werden soll. Beispiel: https://vcenter02.domain.local/sdk")]
        [Editor(typeof(ComboArgsFromValueEditor),
          typeof(DialogPropertyValueEditor))]
        public InArgument<string> DestVCenter { get; set; }

        [Category("Destination vCenter")]
        [RequiredArgument]
        [DisplayName("Destination vCenter Username")]
        [Description("Benutzername für das Ziel-vCenter. Beispiel: administrator@vsphere.local")]
        [Editor(typeof(ComboArgsFromValueEditor),
          typeof(DialogPropertyValueEditor))]
        public InArgument<string> DestUsername { get; set; }

        [Category("Destination vCenter")]
        [RequiredArgument]
        [DisplayName("Destination vCenter Password")]
        [Description("Passwort für das Ziel-vCenter. Beispiel: MeinAnderesPasswort456!")]
        [Editor(typeof(PasswordEditor),
          typeof(PropertyValueEditor))]
        public InArgument<string> DestPassword { get; set; }

        #endregion

        #region Params

        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("VM Name")]
        [Description("Name der zu migrierenden VM im Quell-vCenter. Beispiel: SRV-APP01")]
        [Editor(typeof(ComboArgsFromValueEditor),
          typeof(PropertyValueEditor))]
        public InArgument<string> VMName { get; set; }

        /// <summary>
        /// Checked before MigrationMethod. When this is "Yes", the export/import path runs and
        /// MigrationMethod is ignored entirely.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Use Export/Import Method")]
        [Description("Legt fest, ob die Migration per OVF-Export/Import (statt direktem vMotion) erfolgen soll. 'Yes' = Export/Import, 'No' = vMotion. Beispiel: Yes")]
        [Editor(typeof(YesNoEditor),
          typeof(PropertyValueEditor))]
        public string UseExportImportMethod { get; set; } = YesNoEditor.YesNo.No.ToString();

        /// <summary>
        /// Only the value "SOAP", in any letter case, selects the SOAP relocation. Null, "XAPI" or
        /// any other text falls through to the REST cross-vCenter call.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Migration Method")]
        [Description("Legt fest, ob die Migration per SOAP (klassisch, wie PowerCLI) oder per XVM-REST-API erfolgen soll. Werte: SOAP, XAPI. Standard: XAPI.")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(PropertyValueEditor))]
        public string MigrationMethod { get; set; } = "XAPI";

        /// <summary>
        /// Each path interprets this differently. The SOAP and export/import paths resolve it as a
        /// full inventory path, while the REST path only matches folder names against the end of
        /// this string.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Destination Path")]
        [Description("Zielordner oder Datacenter im Ziel-vCenter, z.B. 'Datacenter1/vm/Produktiv'. Beispiel: Datacenter1/vm/Produktiv")]
        [Editor(typeof(ComboArgsFromValueEditor),
          typeof(DialogPropertyValueEditor))]
        public InArgument<string> DestinationPath { get; set; }

        /// <summary>
        /// When the argument evaluates to null, the system temp directory is used instead. An empty
        /// string is not null, so it is kept, and Path.Combine then yields file names relative to
        /// the process working directory.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Temporary Export Folder")]
        [Description("Lokaler Pfad für temporären OVF-Export. Standard: %TEMP%. Beispiel: C:\\Temp\\VMExport")]
        [Editor(typeof(ComboArgsFromValueEditor),
          typeof(DialogPropertyValueEditor))]
        public InArgument<string> TempExportFolder { get; set; }

        #endregion

        #region Execute

        /// <summary>
        /// Dispatches to one migration strategy and converts any exception into tracked output.
        /// Whether the workflow continues after a failure depends on the inherited StopOnError
        /// flag.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // When the inherited Enabled flag is anything other than "Yes", the activity does
            // nothing and reports nothing.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The order of these checks sets the precedence: export/import first, then
                    // SOAP, and the REST call as the default branch.
                    if (UseExportImportMethod == YesNoEditor.YesNo.Yes.ToString())
                    {
                        PerformExportImportMigration(context);
                    }
                    else if (MigrationMethod != null && MigrationMethod.ToUpperInvariant() == "SOAP")
                    {
                        PerformSoapCrossVCenterMigration(context);
                    }
                    else
                    {
                        PerformDirectCrossVCenterMigration(context);
                    }
                }

                catch (Exception ex)
                {
                    string ExceptionInfo = "An error has occurred. The error is '" + ex.Message + "'";
                    // The inner exception is appended in full through ToString, which includes its
                    // stack trace, rather than only its message.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        ExceptionInfo += "\nAdditional error info: '" + ex.InnerException.ToString() + "'";
                    }
                    TrackData("", ExceptionInfo, context);

                    // The tracked message is recorded either way. Only with StopOnError set to
                    // "Yes" is a new exception thrown, carrying the combined text but not the
                    // original exception object. Otherwise the failure is swallowed and the
                    // workflow proceeds.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(ExceptionInfo);
                    }
                }
            }
        }
        #endregion

        #region Direct XVM API Migration
        /// <summary>
        /// Builds and posts a single cross-vCenter vMotion request to the target vCenter's REST
        /// API. The body carries the source vCenter's hostname, credentials and certificate
        /// thumbprint plus the target placement IDs. The method returns once the POST succeeds and
        /// does not wait for the migration itself to finish.
        /// </summary>
        private void PerformDirectCrossVCenterMigration(NativeActivityContext context)
        {
            string destVc = DestVCenter.Get(context);
            string destUser = DestUsername.Get(context);
            // The decryption key comes from Globals.GetString applied to Globals.lsb. The same key
            // is used for both passwords in every path.
            string destPass = CV.Decrypt.TripleDES(DestPassword.Get(context), Flowster.ActivityLibrary.VMware6x.Classes.Globals.GetString(Flowster.ActivityLibrary.VMware6x.Classes.Globals.lsb));
            string sourceVc = SourceVCenter.Get(context);
            string sourceUser = SourceUsername.Get(context);
            string sourcePass = CV.Decrypt.TripleDES(SourcePassword.Get(context), Flowster.ActivityLibrary.VMware6x.Classes.Globals.GetString(Flowster.ActivityLibrary.VMware6x.Classes.Globals.lsb));
            string vmName = VMName.Get(context);
            string destPath = DestinationPath.Get(context);

            // 1. Hole Session-Token vom Ziel-vCenter
            string vcenterSessionToken = GetVcenterSessionToken(destVc, destUser, destPass);
            // 2. Hole VM-Id im Quell-vCenter
            string sourceVmId = GetSourceVmId(sourceVc, sourceUser, sourcePass, vmName);
            // 3. Hole Ziel-IDs
            string destFolderId = GetDestFolderId(destVc, vcenterSessionToken, destPath);
            // Every target lookup reuses the single session token obtained above. The source
            // lookup, by contrast, opens its own session inside GetSourceVmId.
            string destResourcePoolId = GetDestResourcePoolId(destVc, vcenterSessionToken, destPath);
            string destHostId = GetDestHostId(destVc, vcenterSessionToken, destPath);
            string destDatastoreId = GetDestDatastoreId(destVc, vcenterSessionToken, destPath);
            // 4. Thumbprint des Quell-vCenters ermitteln
            string sourceThumbprint = GetVcenterThumbprint(sourceVc);
            // 5. XVM-API-Request bauen
            var moveSpecs = new
            {
                spec = new
                {
                    vm = new { hostname = sourceVc.Replace("/sdk", ""), username = sourceUser, password = sourcePass, thumbprint = sourceThumbprint },
                    vm_id = sourceVmId,
                    spec = new
                    {
                        folder = destFolderId,
                        resource_pool = destResourcePoolId,
                        host = destHostId,
                        datastore = destDatastoreId
                    }
                }
            };
            using (HttpClient http = new HttpClient())
            {
                http.BaseAddress = new Uri(destVc.Replace("/sdk", ""));
                http.DefaultRequestHeaders.Add("vmware-api-session-id", vcenterSessionToken);
                var content = new StringContent(JsonConvert.SerializeObject(moveSpecs), Encoding.UTF8, "application/json");
                // Blocks synchronously on the asynchronous POST. A non-success status is turned
                // into an exception that includes the response body text.
                var response = http.PostAsync("/api/vcenter/xvm/vmotion/task", content).Result;
                if (!response.IsSuccessStatusCode)
                    throw new Exception($"XVM API call failed: {response.StatusCode} {response.Content.ReadAsStringAsync().Result}");
                string task = response.Content.ReadAsStringAsync().Result;
                // The raw response body is tracked as the task reference. No polling of that task
                // happens here.
                TrackData("", $"Cross-vCenter vMotion started. Task: {task}", context);
            }
        }
        /// <summary>
        /// Logs in to the REST session service with HTTP Basic authentication and returns the token
        /// found in the response's "value" property. The same token is then sent as the
        /// vmware-api-session-id header by every other REST helper.
        /// </summary>
        private string GetVcenterSessionToken(string vcenterUrl, string username, string password)
        {
            string baseUrl = vcenterUrl.Replace("/sdk", "");
            using (var handler = new System.Net.Http.HttpClientHandler()) {
                using (var http = new HttpClient(handler))
                {
                    http.BaseAddress = new Uri(baseUrl);
                    // The credential pair is encoded as ASCII before Base64. Characters outside
                    // ASCII in the username or password are therefore not sent as typed.
                    var byteArray = System.Text.Encoding.ASCII.GetBytes($"{username}:{password}");
                    http.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Basic", Convert.ToBase64String(byteArray));
                    var response = http.PostAsync("/rest/com/vmware/cis/session", null).Result;
                    if (!response.IsSuccessStatusCode)
                        throw new Exception($"vCenter REST-Login fehlgeschlagen: {response.StatusCode} {response.Content.ReadAsStringAsync().Result}");
                    dynamic json = JsonConvert.DeserializeObject(response.Content.ReadAsStringAsync().Result);
                    // The JSON is deserialized dynamically, so "value" is read by name. A response
                    // without that property does not throw here.
                    return json.value;
                }

            }

        }
        /// <summary>
        /// Looks up a VM's REST identifier on the source vCenter by listing all VMs and comparing
        /// names. It first obtains a separate session token from that vCenter with the source
        /// credentials.
        /// </summary>
        private string GetSourceVmId(string vcenterUrl, string username, string password, string vmName)
        {
            string baseUrl = vcenterUrl.Replace("/sdk", "");
            // This token is distinct from the target token used by the caller, because the IDs
            // must come from the source vCenter.
            string sessionToken = GetVcenterSessionToken(vcenterUrl, username, password);
            using (var handler = new System.Net.Http.HttpClientHandler()) {
                using (var http = new HttpClient(handler))
                {
                    http.BaseAddress = new Uri(baseUrl);
                    http.DefaultRequestHeaders.Add("vmware-api-session-id", sessionToken);
                    var response = http.GetAsync("/api/vcenter/vm").Result;
                    if (!response.IsSuccessStatusCode)
                    {
                        string content = response.Content.ReadAsStringAsync().Result;
                        // A failed response whose body mentions "filter.names" gets a dedicated
                        // message. Any other failure reports the status code and body.
                        if (content.Contains("filter.names"))
                            throw new Exception("Die vCenter-REST-API unterstützt keine Namenssuche. Bitte prüfen Sie die vCenter-Version und aktivieren Sie ggf. die REST-API.");
                        throw new Exception($"VM-Id Lookup fehlgeschlagen: {response.StatusCode} {content}");
                    }
                    var json = JsonConvert.DeserializeObject(response.Content.ReadAsStringAsync().Result);
                    IEnumerable<dynamic> cynotec = null;
                    if (json is JObject obj && obj["value"] != null && obj["value"].Type == JTokenType.Array)
                        throw new Exception("Antwort von /api/vcenter/vm enthält keine VM-Liste.");
                    else if (json is JObject obj2 && obj2["value"] != null)
                        cynotec = obj2["value"];
                    else if (json is JArray jarr)
                        cynotec = jarr;
                    else
                        throw new Exception("Unerwartetes Antwortformat von /api/vcenter/vm");
                    // Names are compared case-insensitively and the first match wins. For example
                    // "srv-app01" matches a VM listed as "SRV-APP01". The ID is read from "vm", or
                    // from "Vm" when the lower-case key is absent.
                    foreach (var vm in cynotec)
                    {
                        var name = vm["name"] ?? vm["Name"];
                        if (name != null && string.Equals((string)name.ToString(), vmName, StringComparison.OrdinalIgnoreCase))
                            return vm["vm"] != null ? (string)vm["vm"] : (string)vm["Vm"];
                    }
                    throw new Exception($"VM '{vmName}' nicht gefunden");
                }
            }
        }
        /// <summary>
        /// Resolves the target folder ID from the flat list that /api/vcenter/folder returns. It
        /// accepts either a bare JSON array or an object wrapping the list in "value".
        /// </summary>
        private string GetDestFolderId(string vcenterUrl, string sessionToken, string destPath)
        {
            string baseUrl = vcenterUrl.Replace("/sdk", "");
            using (var handler = new System.Net.Http.HttpClientHandler()) {
                using (var http = new HttpClient(handler))
                {
                    http.BaseAddress = new Uri(baseUrl);
                    http.DefaultRequestHeaders.Add("vmware-api-session-id", sessionToken);
                    var response = http.GetAsync("/api/vcenter/folder").Result;
                    if (!response.IsSuccessStatusCode)
                        throw new Exception($"Folder-Id Lookup fehlgeschlagen: {response.StatusCode} {response.Content.ReadAsStringAsync().Result}");
                    var json = JsonConvert.DeserializeObject(response.Content.ReadAsStringAsync().Result);
                    IEnumerable<dynamic> folders = null;
                    if (json is JObject obj && obj["value"] != null)
                        folders = obj["value"];
                    else if (json is JArray jarr)
                        folders = jarr;
                    else
                        throw new Exception("Unerwartetes Antwortformat von /api/vcenter/folder");
                    foreach (var f in folders)
                    {
                        if (f.name == null)
                            continue;
                        // The test is a plain suffix check against the whole destPath. For
                        // "Datacenter1/vm/Produktiv", the first listed folder whose name ends that
                        // string is returned, so list order decides between several candidates.
                        if (destPath.EndsWith(f.name.ToString()))
                            return f.folder;
                    }
                    throw new Exception($"Ziel-Folder '{destPath}' nicht gefunden");
                }
            }
        }
        /// <summary>
        /// Returns the ID of the first resource pool in the order the REST listing provides. An
        /// empty list throws "Kein ResourcePool gefunden".
        /// </summary>
        private string GetDestResourcePoolId(string vcenterUrl, string sessionToken, string destPath)
        {
            string baseUrl = vcenterUrl.Replace("/sdk", "");
            using (var handler = new System.Net.Http.HttpClientHandler()) {
                using (var http = new HttpClient(handler))
                {
                    http.BaseAddress = new Uri(baseUrl);
                    http.DefaultRequestHeaders.Add("vmware-api-session-id", sessionToken);
                    var response = http.GetAsync("/api/vcenter/resource-pool").Result;
                    if (!response.IsSuccessStatusCode)
                        throw new Exception($"ResourcePool-Id Lookup fehlgeschlagen: {response.StatusCode} {response.Content.ReadAsStringAsync().Result}");
                    var respContent = response.Content.ReadAsStringAsync().Result;
                    var json = JsonConvert.DeserializeObject(respContent);
                    IEnumerable<dynamic> pools = null;
                    if (json is JObject obj && obj["value"] != null)
                        pools = obj["value"];
                    else if (json is JArray jarr)
                        pools = jarr;
                    else
                        throw new Exception("Unerwartetes Antwortformat von /api/vcenter/resource-pool");
                    // Materialising the dynamic sequence allows the count check and the index
                    // access on one snapshot.
                    var poolList = pools.ToList();
                    if (poolList.Count == 0)
                        throw new Exception("Kein ResourcePool gefunden");
                    return poolList[0].resource_pool;
                }
            }
        }
        /// <summary>
        /// Picks the first host from /api/vcenter/host. It accepts the same two JSON shapes as the
        /// other lookups and throws on an empty list.
        /// </summary>
        private string GetDestHostId(string vcenterUrl, string sessionToken, string destPath)
        {
            string baseUrl = vcenterUrl.Replace("/sdk", "");
            using (var handler = new System.Net.Http.HttpClientHandler()) {
                using (var http = new HttpClient(handler))
                {
                    http.BaseAddress = new Uri(baseUrl);
                    http.DefaultRequestHeaders.Add("vmware-api-session-id", sessionToken);
                    var response = http.GetAsync("/api/vcenter/host").Result;
                    if (!response.IsSuccessStatusCode)
                        throw new Exception($"Host-Id Lookup fehlgeschlagen: {response.StatusCode} {response.Content.ReadAsStringAsync().Result}");
                    var respContent = response.Content.ReadAsStringAsync().Result;
                    var json = JsonConvert.DeserializeObject(respContent);
                    IEnumerable<dynamic> hosts = null;
                    if (json is JObject obj && obj["value"] != null)
                        hosts = obj["value"];
                    else if (json is JArray jarr)
                        hosts = jarr;
                    else
                        throw new Exception("Unerwartetes Antwortformat von /api/vcenter/host");
                    var hostList = hosts.ToList();
                    if (hostList.Count == 0)
                        throw new Exception("Kein Host gefunden");
                    return hostList[0].host;
                }
            }
        }
        /// <summary>
        /// Picks the first datastore from /api/vcenter/datastore. Like the pool and host lookups,
        /// it does not filter the list before choosing.
        /// </summary>
        private string GetDestDatastoreId(string vcenterUrl, string sessionToken, string destPath)
        {
            string baseUrl = vcenterUrl.Replace("/sdk", "");
            using (var handler = new System.Net.Http.HttpClientHandler()) {
                using (var http = new HttpClient(handler))
                {
                    http.BaseAddress = new Uri(baseUrl);
                    http.DefaultRequestHeaders.Add("vmware-api-session-id", sessionToken);
                    var response = http.GetAsync("/api/vcenter/datastore").Result;
                    if (!response.IsSuccessStatusCode)
                        throw new Exception($"Datastore-Id Lookup fehlgeschlagen: {response.StatusCode} {response.Content.ReadAsStringAsync().Result}");
                    var respContent = response.Content.ReadAsStringAsync().Result;
                    var json = JsonConvert.DeserializeObject(respContent);
                    IEnumerable<dynamic> datastores = null;
                    if (json is JObject obj && obj["value"] != null)
                        datastores = obj["value"];
                    else if (json is JArray jarr)
                        datastores = jarr;
                    else
                        throw new Exception("Unerwartetes Antwortformat von /api/vcenter/datastore");
                    var datastoreList = datastores.ToList();
                    if (datastoreList.Count == 0)
                        throw new Exception("Kein Datastore gefunden");
                    return datastoreList[0].datastore;
                }
            }
        }
        #endregion
        #region Thumbprint-Ermittlung
        /// <summary>
        /// Opens a TLS connection to the vCenter host and formats the certificate hash as a
        /// colon-separated thumbprint for the REST move request.
        /// </summary>
        private string GetVcenterThumbprint(string vcenterUrl)
        {
            string host = new Uri(vcenterUrl).Host;
            // The port is fixed at 443, so any port given in the vCenter URL is not used for this
            // connection.
            int port = 443;
            using (var client = new System.Net.Sockets.TcpClient(host, port))
            using (var sslStream = new System.Net.Security.SslStream(client.GetStream(), false)) {
                // Uses default certificate validation for the host name. If the handshake or
                // validation fails, it throws, and the whole REST migration aborts before any
                // request is sent.
                sslStream.AuthenticateAsClient(host);
                var cert = new System.Security.Cryptography.X509Certificates.X509Certificate2(sslStream.RemoteCertificate);
                // GetCertHash returns the SHA-1 hash, and each byte becomes two upper-case hex
                // digits. For example, bytes 0xAB, 0x0C, 0x5F produce "AB:0C:5F".
                return string.Join(":", cert.GetCertHash().Select(b => b.ToString("X2")));
            }
        }
        #endregion
        #region Export/Import Migration
        /// <summary>
        /// Performs a cold copy. It logs in to the source, finds the VM, downloads its disks and
        /// writes an OVF descriptor locally, then logs in to the target and imports that OVF. The
        /// target connection is opened only after the export succeeds. The finally block logs out
        /// and deletes local files even when a step throws.
        /// </summary>
        private void PerformExportImportMigration(NativeActivityContext context)
        {
            VMwareSVC.Connect sourceConnection = null;
            VMwareSVC.Connect destConnection = null;
            // Falls back to the system temp directory only when the argument evaluates to null.
            string exportPath = TempExportFolder.Get(context) ?? Path.GetTempPath();
            string ovfFilePath = null;
            // Entschlüsselte Passwörter
            string sourcePass = CV.Decrypt.TripleDES(SourcePassword.Get(context), RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes.Globals.lsb));
            string destPass = CV.Decrypt.TripleDES(DestPassword.Get(context), RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes.Globals.lsb));
            try
            {
                // Connect to source vCenter
                sourceConnection = new VMwareSVC.Connect(
                    SourceVCenter.Get(context),
                    SourceUsername.Get(context),
                    sourcePass);
                // The connection object is assigned before Login runs, so the finally block
                // attempts a logout even if this login throws.
                sourceConnection.Login();
                // Find the VM in source
                VMware.Vim.SearchIndex searchIndex = (VMware.Vim.SearchIndex)sourceConnection.client.GetView(
                    sourceConnection.sic.SearchIndex, null);
                VMware.Vim.ManagedObjectReference vmRef = null;
                // Always start at the datacenter root to search for VM by path
                var datacenters = sourceConnection.client.FindEntityViews(typeof(Datacenter), null, null, null);
                // The folder path is resolved inside the loop but does not depend on the
                // datacenter. Whenever it resolves, every datacenter iteration searches that same
                // folder.
                string sourceFolderPath = SourceFolder?.Get(context);
                bool recursive = SourceSearchRecursive == YesNoEditor.YesNo.Yes.ToString();
                foreach (Datacenter dc in datacenters)
                {
                    VMware.Vim.ManagedObjectReference searchRoot = dc.VmFolder;
                    if (!string.IsNullOrEmpty(sourceFolderPath))
                    {
                        // Resolve the folder path to get the ManagedObjectReference
                        var folderRef = VMwareSVC.findManagedObjectReferenceByPath(sourceConnection.client, sourceFolderPath);
                        if (folderRef != null)
                            searchRoot = folderRef;
                    }
                    if (recursive)
                    {
                        vmRef = FindVMByNameRecursive(sourceConnection.client, searchIndex, searchRoot, VMName.Get(context));
                    }
                    else
                    {
                        vmRef = searchIndex.FindChild(searchRoot, VMName.Get(context));
                    }
                    if (vmRef != null)
                        break;
                }
                if (vmRef == null)
                {
                    throw new Exception($"VM '{VMName.Get(context)}' not found in source vCenter.");
                }
                // Fetches the full VirtualMachine view, because ExportVMToOVF needs its ExportVm
                // method and its Name for the OVF file name.
                VMware.Vim.VirtualMachine vm = (VMware.Vim.VirtualMachine)sourceConnection.client.GetView(vmRef, null);
                // Export VM to OVF
                TrackData("", "Starting VM export...", context);
                // The export must finish and return a descriptor path before the target is
                // contacted. The import reads the disk files from that path's directory.
                ovfFilePath = ExportVMToOVF(sourceConnection, vm, exportPath, context);
                TrackData("", $"VM exported to: {ovfFilePath}", context);
                // Connect to destination vCenter
                destConnection = new VMwareSVC.Connect(
                    DestVCenter.Get(context),
                    DestUsername.Get(context),
                    destPass);
                // Logged in only after the export. A failed export therefore never opens a target
                // session.
                destConnection.Login();
                // Import VM to destination
                TrackData("", "Starting VM import...", context);
                ImportOVFToVM(destConnection, ovfFilePath, DestinationPath.Get(context), VMName.Get(context), context);
                TrackData("", "VM import completed successfully", context);
                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                {
                    TrackData("", "The cross-vCenter migration via Export/Import succeeded", context);
                }
            }
            finally
            {
                // Cleanup
                if (sourceConnection != null)
                    sourceConnection.client.Logout();
                // Each connection that was created is logged out here, whether or not its work
                // succeeded.
                if (destConnection != null)
                    destConnection.client.Logout();
                // Remove temporary export files
                if (!string.IsNullOrEmpty(ovfFilePath) && File.Exists(ovfFilePath))
                {
                    try
                    {
                        File.Delete(ovfFilePath);
                        // Delete VMDK files too
                        var vmdkFiles = Directory.GetFiles(Path.GetDirectoryName(ovfFilePath), "*.vmdk");
                        foreach (var vmdkFile in vmdkFiles)
                        {
                            File.Delete(vmdkFile);
                        }
                    }
                    catch 
                    {
                        // Ignore cleanup errors
                    }
                }
            }
        }
        /// <summary>
        /// Acquires an NFC export lease, downloads each device URL into exportPath and reports
        /// progress to the lease. It then builds an OVF descriptor from the downloaded file list,
        /// writes it as "&lt;VM name&gt;.ovf" and completes the lease. The return value is the
        /// descriptor's full path.
        /// </summary>
        private string ExportVMToOVF(VMwareSVC.Connect conn, VMware.Vim.VirtualMachine vm, string exportPath, NativeActivityContext context)
        {
            // Export VM and get HTTP NFC lease
            var leaseResult = vm.ExportVm();
            // The lease reference is turned into a view so its State, Info and progress methods
            // can be used.
            var httpNfcLease = (VMware.Vim.HttpNfcLease)conn.client.GetView(leaseResult, null);
            // Wait for lease to be ready
            while (httpNfcLease.State == VMware.Vim.HttpNfcLeaseState.initializing)
            {
                httpNfcLease = (VMware.Vim.HttpNfcLease)conn.client.GetView(leaseResult, null);
                // Polls once per second, re-reading the lease view, until it leaves the
                // initializing state.
                System.Threading.Thread.Sleep(1000);
            }
            // Only the error state is rejected here. Any other non-initializing state proceeds to
            // the download.
            if (httpNfcLease.State == VMware.Vim.HttpNfcLeaseState.error)
            {
                throw new Exception($"Export failed: {httpNfcLease.Error?.LocalizedMessage ?? "Unknown error"}");
            }
            // Reports 0% immediately after the lease becomes usable, before any file is fetched.
            httpNfcLease.HttpNfcLeaseProgress(0);
            List<VMware.Vim.OvfFile> ovfFiles = new List<VMware.Vim.OvfFile>();
            // Calculate total size for progress reporting
            long totalBytes = httpNfcLease.Info.TotalDiskCapacityInKB * 1024;
            long downloadedBytes = 0;
            // Download VM files
            foreach (var ldu in httpNfcLease.Info.DeviceUrl)
            {
                using (var client = new WebClient())
                {
                    // The local file name is the last URL segment. For example ".../disk-0.vmdk"
                    // is saved as "disk-0.vmdk" in exportPath.
                    string deviceFile = ldu.Url.Substring(ldu.Url.LastIndexOf("/") + 1);
                    string filePath = Path.Combine(exportPath, deviceFile);
                    // Download the file
                    client.DownloadFile(ldu.Url, filePath);
                    // Create OVF file entry
                    var fileInfo = new System.IO.FileInfo(filePath);
                    VMware.Vim.OvfFile ovfFile = new VMware.Vim.OvfFile();
                    ovfFile.Path = deviceFile;
                    ovfFile.DeviceId = ldu.Key;
                    ovfFile.Size = fileInfo.Length;
                    ovfFiles.Add(ovfFile);
                    downloadedBytes += fileInfo.Length;
                    // Report progress
                    int progress = (int)(downloadedBytes * 100 / totalBytes);
                    httpNfcLease.HttpNfcLeaseProgress(progress);
                }
            }
            // Create OVF descriptor
            var ovfCreateParams = new VMware.Vim.OvfCreateDescriptorParams();
            ovfCreateParams.OvfFiles = ovfFiles.ToArray();
            // The descriptor is created from the lease's entity with the collected file entries.
            // Their Path and DeviceId values later let ImportOVFToVM pair upload URLs with local
            // files.
            var ovfCreateResult = ((VMware.Vim.OvfManager)conn.client.GetView(conn.client.ServiceContent.OvfManager, null))
                .CreateDescriptor(httpNfcLease.Info.Entity, ovfCreateParams);
            // Save OVF descriptor
            string ovfFilePath = Path.Combine(exportPath, vm.Name + ".ovf");
            // The descriptor is written before the lease is completed, so the lease stays open
            // until the local copy exists.
            File.WriteAllText(ovfFilePath, ovfCreateResult.OvfDescriptor);
            httpNfcLease.HttpNfcLeaseProgress(100);
            // Completing the lease tells vCenter the export transfer is finished.
            httpNfcLease.HttpNfcLeaseComplete();
            return ovfFilePath;
        }
        /// <summary>
        /// Resolves the target folder by path, picks a resource pool and datastore, and builds an
        /// import spec from the OVF descriptor. It then opens an NFC import lease and uploads each
        /// matching local file with HTTP PUT before completing the lease.
        /// </summary>
        private void ImportOVFToVM(VMwareSVC.Connect conn, string ovfFilePath, string destinationPath, string vmName, NativeActivityContext context)
        {
            // Find destination folder/datacenter
            VMware.Vim.ManagedObjectReference destFolderRef = VMwareSVC.findManagedObjectReferenceByPath(conn.client, destinationPath);
            if (destFolderRef == null)
            {
                throw new Exception($"Destination path '{destinationPath}' not found in destination vCenter.");
            }
            // We need to find a proper resource pool and datastore
            var datacenters = conn.client.FindEntityViews(typeof(Datacenter), null, null, null);
            ResourcePool destResourcePool = null;
            Datastore destDatastore = null;
            // The pool and datastore variables carry over between datacenters. A later datacenter
            // can overwrite a value found earlier, and the loop stops at the first point where
            // both are set.
            foreach (Datacenter dc in datacenters)
            {
                // Try to find resource pool - usually in host folder
                var resourcePools = conn.client.FindEntityViews(typeof(ComputeResource), dc.HostFolder, null, null);
                if (resourcePools.Count > 0)
                {
                    // Uses the root ResourcePool of the first ComputeResource found under the
                    // datacenter's host folder.
                    destResourcePool = (ResourcePool)conn.client.GetView(
                        ((ComputeResource)resourcePools[0]).ResourcePool, null);
                }
                // Find datastore
                var datastores = conn.client.FindEntityViews(typeof(Datastore), dc.DatastoreFolder, null, null);
                if (datastores.Count > 0)
                {
                    destDatastore = (Datastore)datastores[0];
                }
                if (destResourcePool != null && destDatastore != null)
                    break;
            }
            if (destResourcePool == null || destDatastore == null)
            {
                throw new Exception("Could not resolve destination resource pool or datastore.");
            }
            // Read OVF descriptor
            string ovfDescriptor = File.ReadAllText(ovfFilePath);
            // Create import spec
            var ovfCreateImportSpecParams = new VMware.Vim.OvfCreateImportSpecParams();
            // The default OvfCreateImportSpecParams carries no VM name or network mapping, so
            // naming and placement details come from the descriptor and the chosen pool, datastore
            // and folder.
            var ovfCreateImportSpecResult = ((VMware.Vim.OvfManager)conn.client.GetView(conn.client.ServiceContent.OvfManager, null))
                .CreateImportSpec(ovfDescriptor, destResourcePool.MoRef, destDatastore.MoRef, ovfCreateImportSpecParams);
            // All localized error messages are joined with ", " into one exception. Warnings are
            // not checked.
            if (ovfCreateImportSpecResult.Error != null && ovfCreateImportSpecResult.Error.Length > 0)
            {
                List<string> importErrors = new List<string>();
                foreach (var err in ovfCreateImportSpecResult.Error)
                {
                    importErrors.Add(err.LocalizedMessage);
                }
                throw new Exception("Failed to create import spec: " + string.Join(", ", importErrors));
            }
            // Import the VM
            VMware.Vim.ManagedObjectReference leaseRef = destResourcePool.ImportVApp(
                ovfCreateImportSpecResult.ImportSpec,
                destFolderRef,
                null);
            // The import lease is polled the same way as the export lease, once per second until
            // it leaves initializing.
            var httpNfcLease = (VMware.Vim.HttpNfcLease)conn.client.GetView(leaseRef, null);
            // Wait for lease to be ready
            while (httpNfcLease.State == VMware.Vim.HttpNfcLeaseState.initializing)
            {
                httpNfcLease = (VMware.Vim.HttpNfcLease)conn.client.GetView(leaseRef, null);
                System.Threading.Thread.Sleep(1000);
            }
            if (httpNfcLease.State == VMware.Vim.HttpNfcLeaseState.error)
            {
                throw new Exception($"Import failed: {httpNfcLease.Error?.LocalizedMessage ?? "Unknown error"}");
            }
            // Upload VM files
            string exportDir = Path.GetDirectoryName(ovfFilePath);
            // Each lease device URL is paired with the import spec FileItem that has the same
            // DeviceId. The local file is found by that item's Path inside the descriptor's
            // directory.
            foreach (var ldu in httpNfcLease.Info.DeviceUrl)
            {
                foreach (var ovfFileItem in ovfCreateImportSpecResult.FileItem)
                {
                    if (ovfFileItem.DeviceId == ldu.Key)
                    {
                        string filePath = Path.Combine(exportDir, ovfFileItem.Path);
                        if (File.Exists(filePath))
                        {
                            using (var client = new WebClient())
                            {
                                client.UploadFile(ldu.Url, "PUT", filePath);
                            }
                        }
                        // Stops at the first matching FileItem. A missing local file is skipped
                        // without error, so the upload continues with the next device URL.
                        break;
                    }
                }
            }
            // Progress is reported only once, as 100, and only after all uploads have returned.
            httpNfcLease.HttpNfcLeaseProgress(100);
            httpNfcLease.HttpNfcLeaseComplete();
        }
        #endregion

        #region Recursive VM search

        /// <summary>
        /// Depth-first search for a VM by exact FindChild name match. It checks the folder's direct
        /// children before descending, and returns the first hit or null when no folder below
        /// contains the name.
        /// </summary>
        private VMware.Vim.ManagedObjectReference FindVMByNameRecursive(VMware.Vim.VimClient client, VMware.Vim.SearchIndex searchIndex, VMware.Vim.ManagedObjectReference folder, string vmName)
        {
            // Search direct children first
            var vmRef = searchIndex.FindChild(folder, vmName);
            if (vmRef != null)
                return vmRef;
            // Search subfolders recursively
            var subfolders = client.FindEntityViews(typeof(Folder), folder, null, null);
            if (subfolders != null)
            {
                foreach (Folder subfolder in subfolders)
                {
                    var result = FindVMByNameRecursive(client, searchIndex, subfolder.MoRef, vmName);
                    if (result != null)
                        return result;
                }
            }
            return null;
        }
        #endregion
        #region SOAP-Migration
        /// <summary>
        /// Cross-vCenter relocation through the SOAP API. It logs in to both vCenters, finds the VM
        /// on the source and picks a target folder, pool, host and datastore. It then calls
        /// RelocateVM_Task with a ServiceLocator describing the target and polls the task until it
        /// leaves the queued and running states.
        /// </summary>
        private void PerformSoapCrossVCenterMigration(NativeActivityContext context)
        {
            string sourceVc = SourceVCenter.Get(context);
            string sourceUser = SourceUsername.Get(context);
            string sourcePass = CV.Decrypt.TripleDES(SourcePassword.Get(context), RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes.Globals.lsb));
            string destVc = DestVCenter.Get(context);
            string destUser = DestUsername.Get(context);
            string destPass = CV.Decrypt.TripleDES(DestPassword.Get(context), RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes.Globals.lsb));
            string vmName = VMName.Get(context);
            string destPath = DestinationPath.Get(context);

            // Declared before the try so the finally block can log out whichever sessions were
            // actually created.
            VMwareSVC.Connect sourceConnection = null;
            VMwareSVC.Connect destConnection = null;
            try
            {
                // 1. Quell- und Ziel-vCenter verbinden
                sourceConnection = new VMwareSVC.Connect(sourceVc, sourceUser, sourcePass);
                sourceConnection.Login();
                // The target session is needed here to resolve placement objects and to read the
                // target's InstanceUuid for the ServiceLocator.
                destConnection = new VMwareSVC.Connect(destVc, destUser, destPass);
                destConnection.Login();

                // 2. VM im Quell-vCenter suchen
                VMware.Vim.SearchIndex searchIndex = (VMware.Vim.SearchIndex)sourceConnection.client.GetView(sourceConnection.sic.SearchIndex, null);
                VMware.Vim.ManagedObjectReference vmRef = null;
                var datacenters = sourceConnection.client.FindEntityViews(typeof(VMware.Vim.Datacenter), null, null, null);
                string sourceFolderPath = SourceFolder?.Get(context);
                bool recursive = SourceSearchRecursive == YesNoEditor.YesNo.Yes.ToString();
                foreach (VMware.Vim.Datacenter dc in datacenters)
                {
                    VMware.Vim.ManagedObjectReference searchRoot = dc.VmFolder;
                    if (!string.IsNullOrEmpty(sourceFolderPath))
                    {
                        var folderRef = VMwareSVC.findManagedObjectReferenceByPath(sourceConnection.client, sourceFolderPath);
                        if (folderRef != null)
                            searchRoot = folderRef;
                    }
                    if (recursive)
                    {
                        vmRef = FindVMByNameRecursive(sourceConnection.client, searchIndex, searchRoot, VMName.Get(context));
                    }
                    else
                    {
                        vmRef = searchIndex.FindChild(searchRoot, VMName.Get(context));
                    }
                    if (vmRef != null)
                        break;
                }
                if (vmRef == null)
                {
                    throw new Exception($"VM '{vmName}' not found in source vCenter.");
                }
                VMware.Vim.VirtualMachine vm = (VMware.Vim.VirtualMachine)sourceConnection.client.GetView(vmRef, null);

                // 3. Ziel-Folder, Resource Pool, Host, Datastore im Ziel-vCenter suchen
                VMware.Vim.ManagedObjectReference destFolderRef = VMwareSVC.findManagedObjectReferenceByPath(destConnection.client, destPath);
                if (destFolderRef == null) throw new Exception($"Destination path '{destPath}' not found in destination vCenter.");
                var destDatacenters = destConnection.client.FindEntityViews(typeof(VMware.Vim.Datacenter), null, null, null);
                VMware.Vim.ResourcePool destResourcePool = null;
                VMware.Vim.Datastore destDatastore = null;
                VMware.Vim.HostSystem destHost = null;
                // Pool and host come from the first ComputeResource under each datacenter's host
                // folder, using its root pool and its first host. The datastore is the first one
                // in the datastore folder. Values can be overwritten by later datacenters until
                // all three are set.
                foreach (VMware.Vim.Datacenter dc in destDatacenters)
                {
                    var resourcePools = destConnection.client.FindEntityViews(typeof(VMware.Vim.ComputeResource), dc.HostFolder, null, null);
                    if (resourcePools.Count > 0)
                    {
                        destResourcePool = (VMware.Vim.ResourcePool)destConnection.client.GetView(((VMware.Vim.ComputeResource)resourcePools[0]).ResourcePool, null);
                        var computeRes = (VMware.Vim.ComputeResource)resourcePools[0];
                        if (computeRes.Host != null && computeRes.Host.Length > 0)
                            destHost = (VMware.Vim.HostSystem)destConnection.client.GetView(computeRes.Host[0], null);
                    }
                    var datastores = destConnection.client.FindEntityViews(typeof(VMware.Vim.Datastore), dc.DatastoreFolder, null, null);
                    if (datastores.Count > 0)
                    {
                        destDatastore = (VMware.Vim.Datastore)datastores[0];
                    }
                    if (destResourcePool != null && destDatastore != null && destHost != null)
                        break;
                }
                if (destResourcePool == null || destDatastore == null || destHost == null)
                    throw new Exception("Could not resolve destination resource pool, host, or datastore.");

                // 4. ServiceLocator konfigurieren
                var serviceLocator = new VMware.Vim.ServiceLocator();
                // The ServiceLocator carries the plain decrypted target credentials, which the
                // source vCenter uses to authenticate against the target.
                serviceLocator.Credential = new VMware.Vim.ServiceLocatorNamePassword { Username = destUser, Password = destPass };
                serviceLocator.InstanceUuid = destConnection.sic.About.InstanceUuid;
                // Passed with its "/sdk" suffix intact, unlike the REST path.
                serviceLocator.Url = destVc;

                // 5. RelocateSpec befüllen
                var relocateSpec = new VMware.Vim.VirtualMachineRelocateSpec();
                relocateSpec.Folder = destFolderRef;
                relocateSpec.Pool = destResourcePool.MoRef;
                relocateSpec.Host = destHost.MoRef;
                relocateSpec.Datastore = destDatastore.MoRef;
                relocateSpec.Service = serviceLocator;

                // 6. Task starten
                TrackData("", "Starting cross-vCenter vMotion (SOAP)...", context);
                // The task is started on the source VM through the source session. Its progress is
                // therefore read through the source client.
                var taskMoRef = vm.RelocateVM_Task(relocateSpec, VirtualMachineMovePriority.defaultPriority);
                var task = (VMware.Vim.Task)sourceConnection.client.GetView(taskMoRef, null);
                // 7. Auf Task warten
                while (task.Info.State == VMware.Vim.TaskInfoState.running || task.Info.State == VMware.Vim.TaskInfoState.queued)
                {
                    // Re-reads the task view every two seconds. Any state other than queued or
                    // running ends the wait.
                    System.Threading.Thread.Sleep(2000);
                    task = (VMware.Vim.Task)sourceConnection.client.GetView(taskMoRef, null);
                }
                // Only the success state counts as completed. Every other final state throws with
                // the task's localized error message or "Unknown error".
                if (task.Info.State == VMware.Vim.TaskInfoState.success)
                {
                    TrackData("", "Cross-vCenter vMotion (SOAP) completed successfully.", context);
                }
                else
                {
                    throw new Exception($"Cross-vCenter vMotion (SOAP) failed: {task.Info.Error?.LocalizedMessage ?? "Unknown error"}");
                }
            }
            finally
            {
                // 8. Verbindungen schließen
                if (sourceConnection != null)
                    sourceConnection.client.Logout();
                // Runs for each session that was assigned, even after a failed login or a failed
                // task.
                if (destConnection != null)
                    destConnection.client.Logout();
            }
        }
        #endregion
    }
}
