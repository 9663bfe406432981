/*
 * Implements a logging and administration service. It posts info, exception and connection log
 * entries to a remote logging API through an HTTP client, and reads and updates log rows,
 * components, runtime bindings and workflow logging flags through Entity Framework contexts. The
 * three Log methods build the same view model from the cached LoggingDetails, the calling
 * assembly's name and the process user name, then post it with the current tenant's id. The
 * certificate methods read X.509 stores, or run netsh on a remote machine through winrs, after
 * resolving the host and checking the characters of each argument. The agent and workflow methods
 * report their own failures through LogException before returning a fallback value.
 */
using RALVIDOR.Base;
using RALVIDOR.Exceptions;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.TenantLibrary.Contexts;
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;
using RALVIDOR.Flowster.HttpClientManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Options;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using SaasKit.Multitenancy;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace RALVIDOR.Flowster.LoggingService
{
    /// <summary>
    /// Holds the contexts and HTTP client given at construction for its whole lifetime, so every
    /// database method works against the same injected FlowsterContext unless AddComponent builds a
    /// tenant-specific one.
    /// </summary>
    public class LoggingService : ILoggingService
    {
        /// <summary>
        /// Sends log entries to the remote logging API; each Log method posts to a different
        /// relative route.
        /// </summary>
        private ILoggingHttpClientService _httpClientService;
        /// <summary>
        /// Default data source for log, component, runtime binding and workflow queries.
        /// </summary>
        private FlowsterContext _flowsterContext;
        /// <summary>
        /// Wrapped in a TenantContext on every Log call to supply the tenant id sent with the post.
        /// </summary>
        private readonly Database _database;
        /// <summary>
        /// Holds the simple name of the assembly that called the constructor, not a computed hash;
        /// it is sent as ApplicationHash with every log entry.
        /// </summary>
        private readonly string _currentApplicationHash;
        /// <summary>
        /// Master catalogue used only by AddComponent to map a tenant id to its database.
        /// </summary>
        private FlowsterMasterContext _flowsterMasterContext;

        /// <summary>
        /// Built once in the constructor and reused, unchanged, by every log entry this instance
        /// sends.
        /// </summary>
        public LoggingDetails LoggingDetails { get; private set; }
        public LoggingService(IOptions<Configurations> options, FlowsterContext flowsterContext, ILoggingHttpClientService httpClientService, Database database, FlowsterMasterContext flowsterMasterContext)
        {
            _flowsterContext = flowsterContext;
            _httpClientService = httpClientService;
            _database = database;
            _flowsterMasterContext = flowsterMasterContext; 
            // GetCallingAssembly is evaluated here in the constructor, so the name is that of
            // whatever assembly invoked the constructor.
            _currentApplicationHash = Assembly.GetCallingAssembly().GetName().Name;
            // The local IP and the configured PlatformGuid are read once, so later changes to
            // either are not reflected until a new instance is created.
            LoggingDetails = new LoggingDetails(Products.Network.GetLocalIp(), options.Value.PlatformGuid);
        }

        public async Task<bool> LogInfo(string message, Exception exception = null)
        {
            // The exception is optional here: with no exception the entry is posted with a null
            // Exception field.
            SerializableException sex = null;
            if (exception != null)
            {
                sex = new SerializableException(exception);
            }
            LoggingDetailsVM loggingDetailsViewModel = new LoggingDetailsVM
            {
                ApplicationHash = _currentApplicationHash,
                Exception = sex,
                LoggingDetails = LoggingDetails,
                Message = message,
                UserName = Environment.UserName
            };
            var tenant = new TenantContext<Database>(_database);
            // Returns whatever boolean the logging API answers; exceptions from the post are not
            // caught here.
            return await _httpClientService.Post<bool>("api/Logging/LogInfo", loggingDetailsViewModel, tenant.Tenant.Id);
        }

        public async Task<bool> LogException(string message, Exception exception = null)
        {
            // Unlike LogInfo, this always constructs a SerializableException, even when exception
            // is null.
            SerializableException sex = new SerializableException(exception);
            LoggingDetailsVM loggingDetailsViewModel = new LoggingDetailsVM
            {
                ApplicationHash = _currentApplicationHash,
                Exception = sex,
                LoggingDetails = LoggingDetails,
                Message = message,
                UserName = Environment.UserName
            };

            var tenant = new TenantContext<Database>(_database);
            return await _httpClientService.Post<bool>("api/Logging/LogException", loggingDetailsViewModel, tenant.Tenant.Id);
        }

        public async Task<bool> LogConnection(string message, Exception exception = null)
        {
            // Builds the same view model as LogException; only the route it posts to differs.
            SerializableException sex = new SerializableException(exception);
            LoggingDetailsVM loggingDetailsViewModel = new LoggingDetailsVM
            {
                ApplicationHash = _currentApplicationHash,
                Exception = sex,
                LoggingDetails = LoggingDetails,
                Message = message,
                UserName = Environment.UserName
            };
            var tenant = new TenantContext<Database>(_database);
            return await _httpClientService.Post<bool>("api/Logging/LogConnection", loggingDetailsViewModel, tenant.Tenant.Id);
        }

        public async Task<List<Log>> GetLogs(System.DateTime filterDate)
        {
            // Strictly later than filterDate: a row stamped exactly at filterDate is excluded.
            return await _flowsterContext.Log.Where(x => x.Timestamp > filterDate).ToListAsync();
        }
        /// <summary>
        /// Returns one page of log rows for the current OS user, newest first, together with the
        /// total count of matching rows across all pages.
        /// </summary>
        public async Task<System.Tuple<List<Log>, int>> GetLogsLL(System.DateTime filterDate, int pageSize = 0, int pageNumber = 0)
        {
            List<Log> logsList = new List<Log>();
            // The count uses the same filter as the page queries but ignores paging, so it gives
            // the total for computing page counts; the user match is a case-insensitive substring
            // test on Username.
            int logsTotalCount = await _flowsterContext.Log.AsNoTracking().CountAsync(x => x.Timestamp > filterDate && x.Username.ToLower().Contains(Environment.UserName.ToLower()));
            // pageNumber is zero-based: with pageSize 20 and pageNumber 2 the query skips 40 rows
            // and returns rows 41 to 60; a pageSize of zero or less returns every matching row.
            if (pageSize > 0)
            {
                logsList = await _flowsterContext.Log.OrderByDescending(x => x.Timestamp).Where(x => x.Timestamp > filterDate && x.Username.ToLower().Contains(Environment.UserName.ToLower())).Skip(pageSize * pageNumber).Take(pageSize).ToListAsync();
            }
            else
            {
                logsList = await _flowsterContext.Log.OrderByDescending(x => x.Timestamp).Where(x => x.Timestamp > filterDate && x.Username.ToLower().Contains(Environment.UserName.ToLower())).ToListAsync();
            }
            return Tuple.Create(logsList, logsTotalCount);
        }

        /// <summary>
        /// For each stored component, pairs it with the ping time of its ServerName (or -1) and
        /// whether its Endpoint answered an HTTP request.
        /// </summary>
        public async Task<List<Tuple<Components, int, bool>>> GetComponentsStatusAndPing()
        {
             List<Tuple<Components, int, bool> > result = new List<Tuple<Components, int, bool>>();
            List<Components> lista = await _flowsterContext.Components.ToListAsync();
            foreach (Components component in lista)
            {
                // Ping and HTTP probe run one after another for each component, with timeouts of
                // 3000 ms and 2000 ms, so an unreachable component can hold the loop for several
                // seconds.
                result.Add(new Tuple<Components, int, bool>(component, Pinger(component.ServerName), IsAddressAvailable(component.Endpoint)));
            }
            return result;
        }

        /// <summary>
        /// Inserts a copy of the component into the injected database, or into the database mapped
        /// to tenantId when tenantId is positive; any exception is swallowed and reported only as
        /// false.
        /// </summary>
        public async Task<bool> AddComponent(Components component, int tenantId)
        {
            try
            {
                FlowsterContext datasource = _flowsterContext;
                if (tenantId > 0)
                {
                    // A tenant with no mapping gives a null mapping, and the next line then throws
                    // into the catch, returning false.
                    MappingTenantDatabase mapping = await _flowsterMasterContext.MappingTenantDatabase.FirstOrDefaultAsync(m => m.IdTenant == tenantId);
                    datasource = new FlowsterContext(await _flowsterMasterContext.Database.FirstOrDefaultAsync(d => d.Id == mapping.IdDatabase));
                }
                    // Only Guid, Name, ServerIp, ServerName and Endpoint are copied into a new
                    // entity, so the caller's object is never attached to the context and its
                    // other properties are not saved.
                    Components c = new Components() { Guid = component.Guid, Name = component.Name, ServerIp = component.ServerIp, ServerName = component.ServerName, Endpoint = component.Endpoint };
                datasource.Components.Add(c);
                await datasource.SaveChangesAsync();
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        /// <summary>
        /// Metoda proverava da li je dostupna web adresa
        /// </summary>
        /// <param name="address">Adresa koju testiramo</param>
        /// <returns>True/False u zavisnosti od rezultata pinga</returns>
        public static bool IsAddressAvailable(string address)
        {
            // Returns true when the request succeeds or the server answers with an error;
            // exceptions other than WebException are not caught and reach the caller.
            try
            {
                var client = new WebClientEx();
                client.Timeout = 2000;
                client.DownloadData(address);
                return true;
            }
            catch (WebException wex)
            {
                // ProtocolError covers HTTP error responses such as 404 or 500 and TrustFailure
                // covers certificate problems; in both cases a server answered, so the address
                // counts as available.
                if (wex.Status == WebExceptionStatus.ProtocolError || wex.Status == WebExceptionStatus.TrustFailure)
                {
                    // We got a response from the server, so its available
                    return true;
                }
                // Every other status, listed or not, falls through to false.
                switch (wex.Status)
                {
                    case WebExceptionStatus.ConnectFailure:
                    case WebExceptionStatus.NameResolutionFailure:
                    case WebExceptionStatus.ProxyNameResolutionFailure:
                    case WebExceptionStatus.Timeout:
                    default:
                        return false;
                }
            }
        }
        /// <summary>
        /// WebClient has no timeout setting of its own, so this subclass copies Timeout, in
        /// milliseconds, onto each request it creates; it must be set before a download starts.
        /// </summary>
        public class WebClientEx : WebClient
        {
            public int Timeout { get; set; }

            protected override WebRequest GetWebRequest(Uri address)
            {
                var result = base.GetWebRequest(address);
                result.Timeout = this.Timeout;
                return result;
            }
        }
        /// <summary>
        /// Metoda pinguje IP adresu i vraca vreme pinga
        /// </summary>
        /// <param name="address">IP adresa koja se pinguje</param>
        /// <returns>Vreme u ms</returns>
        private static int Pinger(string address)
        {
            // Returns the round-trip time in milliseconds, 0 being a valid fast reply, or -1 when
            // the reply is not Success or Send throws, for example a 12 ms reply gives 12 and an
            // unresolvable name gives -1.
            Ping myPing = new Ping();
            try
            {
                PingReply reply = myPing.Send(address, 3000);
                if (reply.Status == IPStatus.Success)
                    return (int)reply.RoundtripTime;
            }
            catch
            {
            }
            return -1;
        }

        /// <summary>
        /// Accepts only letters, digits, '.', '-', '_' and ':'; null is treated as an empty string,
        /// which has no characters to reject and so returns true.
        /// </summary>
        private static bool IsSafeCommandArgument(string value)
        {
            return (value ?? string.Empty).All(ch => char.IsLetterOrDigit(ch) || ch == '.' || ch == '-' || ch == '_' || ch == ':');
        }

        public string BindCertificateToPort(string port, string thumbprint, string guid, string host)
        {
            System.Diagnostics.Process proc = new System.Diagnostics.Process();
            System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardOutput = true;
            startInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            startInfo.CreateNoWindow = true;
            startInfo.FileName = "cmd.exe";
            // The thumbprint is round-tripped through the default encoding and UTF-8 and then
            // every '?' is removed before it is checked.
            byte[] bytes = System.Text.Encoding.Default.GetBytes(thumbprint);
            thumbprint = System.Text.Encoding.UTF8.GetString(bytes);
            thumbprint = thumbprint.Replace("?", "");

            // guid must be passed bare: braces would fail the character check, and the format
            // string adds them itself.
            if (!IsSafeCommandArgument(port) || !IsSafeCommandArgument(guid) || !IsSafeCommandArgument(thumbprint))
            {
                return string.Empty;
            }

            // IPAdress is in format
            IPAddress ip = null;
            // An IP host is resolved to its machine name by reverse DNS before use; any other
            // value is used as the machine name directly.
            if (IPAddress.TryParse(host, out ip))
            {
                // Connect to remote machine
                // Get host name
                string machineName = GetMachineNameFromIPAddress(host);
                if (!IsSafeCommandArgument(machineName))
                {
                    return string.Empty;
                }

                string cmdStr = string.Format("winrs -r:" + machineName + " cmd /c \"netsh  http add sslcert ipport=0.0.0.0:{1} appid={{{2}}} certstorename=My certhash={3}\"", host, port, guid, thumbprint);

                startInfo.Arguments = "/c " + cmdStr;
                proc.StartInfo = startInfo;
                proc.Start();

                string completeString = "";
                // Output lines are joined with no separator between them.
                while (!proc.StandardOutput.EndOfStream)
                {
                    completeString += proc.StandardOutput.ReadLine();
                }
                return completeString;
            }
            else
            {
                // It is machine name
                if (!IsSafeCommandArgument(host))
                {
                    return string.Empty;
                }

                string cmdStr = string.Format("winrs -r:" + host + " cmd /c \"netsh  http add sslcert ipport=0.0.0.0:{1} appid={{{2}}} certstorename=My certhash={3}\"", host, port, guid, thumbprint);
                startInfo.Arguments = "/c " + cmdStr;
                proc.StartInfo = startInfo;
                proc.Start();
                string completeString = "";
                while (!proc.StandardOutput.EndOfStream)
                {
                    completeString += proc.StandardOutput.ReadLine();
                }
                return completeString;
            }
        }

        public string DeleteCertificateFromPort(string ip, string port)
        {
            System.Diagnostics.Process proc = new System.Diagnostics.Process();

            System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardOutput = true;
            startInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            startInfo.CreateNoWindow = true;

            if (!IsSafeCommandArgument(port))
            {
                return string.Empty;
            }

            // IPAdress is in format
            IPAddress ipAddress = null;
            if (IPAddress.TryParse(ip, out ipAddress))
            {
                // Connect to remote machine
                // Get host name
                string machineName = GetMachineNameFromIPAddress(ip);
                if (!IsSafeCommandArgument(machineName))
                {
                    return string.Empty;
                }

                startInfo.FileName = "cmd.exe";
                // The host argument {0} is not referenced in the format string; only the port
                // fills {1}.
                string cmdStr = string.Format("winrs -r:" + machineName + " cmd /c \"netsh http delete sslcert ipport=0.0.0.0:{1}\"", ip, port);
                startInfo.Arguments = "/c " + cmdStr;
                proc.StartInfo = startInfo;
                proc.Start();

                string completeString = "";
                while (!proc.StandardOutput.EndOfStream)
                {
                    // Each line is preceded by a newline, so non-empty output starts with a line
                    // break, unlike BindCertificateToPort.
                    completeString = completeString + Environment.NewLine + proc.StandardOutput.ReadLine();
                }
                return completeString;
            }
            else
            {
                // It is machine name
                if (!IsSafeCommandArgument(ip))
                {
                    return string.Empty;
                }

                startInfo.FileName = "cmd.exe";
                string cmdStr = string.Format("winrs -r:" + ip + " cmd /c \"netsh http delete sslcert ipport=0.0.0.0:{1}\"", ip, port);
                startInfo.Arguments = "/c " + cmdStr;
                proc.StartInfo = startInfo;
                proc.Start();

                string completeString = "";
                while (!proc.StandardOutput.EndOfStream)
                {
                    completeString = completeString + Environment.NewLine + proc.StandardOutput.ReadLine();
                }
                return completeString;
            }
        }

        public string GetNetshInfo(string ip, string port, bool formatAsTable = false)
        {
            System.Diagnostics.Process proc = new System.Diagnostics.Process();
            System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardOutput = true;
            startInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            startInfo.CreateNoWindow = true;

            string machineName = String.Empty;
            IPAddress ipAddress = null;
            bool isIpAddress= IPAddress.TryParse(ip, out ipAddress);
            // The binding is always queried on the wildcard address, whatever IP was passed in.
            var addrParam = "0.0.0.0";
            if (isIpAddress)
            {
                // Connect to remote machine
                machineName = GetMachineNameFromIPAddress(ip);
            }
            else
            {
                // It is machine name
                machineName = ip;
            }
            // Both values are checked in one place after resolution, so an IP is validated through
            // the machine name it resolves to.
            if (!IsSafeCommandArgument(machineName) || !IsSafeCommandArgument(port))
            {
                return string.Empty;
            }
            startInfo.FileName = "cmd.exe";
            string cmdStr = string.Empty;
            cmdStr = string.Format("winrs -r:" + machineName + " cmd /c \"netsh http show sslcert ipport={0}:{1}\"", addrParam, port);
            startInfo.Arguments = "/c " + cmdStr;
            proc.StartInfo = startInfo;
            proc.Start();

            string completeString = "";
            if (!formatAsTable)
            {
                // Blank lines are kept in the plain-text form, each preceded by a newline.
                while (!proc.StandardOutput.EndOfStream)
                {
                    completeString = completeString + Environment.NewLine + proc.StandardOutput.ReadLine();
                }
            }
            else
            {
                completeString = "<table style='border-collapse: collapse;border:1px solid black'>";

                while (!proc.StandardOutput.EndOfStream)
                {
                    string s = proc.StandardOutput.ReadLine();
                    // Blank or whitespace-only lines are dropped in the table form.
                    if (!string.IsNullOrWhiteSpace(s))
                        completeString = completeString + "<tr><td>" + s + "</tr></td>";
                }
                completeString = completeString + "</table>";
            }
            return completeString;

        }
     
        /// <summary>
        /// Returns the second entry of the resolved address list, or an empty string when
        /// resolution fails or fewer than two addresses come back, since the index error is caught.
        /// </summary>
        private static string GetIPAddressFromMachineName(string machineName)
        {
            string ipAdress = string.Empty;

            try
            {
                ipAdress = (System.Net.Dns.GetHostAddresses(machineName))[1].ToString();
            }
            catch (Exception ex)
            {
            }

            return ipAdress;
        }

        /// <summary>
        /// Reverse DNS lookup; any failure yields an empty string instead of an exception.
        /// </summary>
        private static string GetMachineNameFromIPAddress(string ipAdress)
        {
            string machineName = string.Empty;

            try
            {
                machineName = System.Net.Dns.GetHostEntry(ipAdress).HostName;
            }
            catch (Exception ex)
            {
            }

            return machineName;
        }

        /// <summary>
        /// Lists certificates from a named store either through X509Store for "CurrentUser" and
        /// "CurrentMachine" or through a CertStoreReader built from any other location string; a
        /// null or blank location returns an empty list.
        /// </summary>
        public List<CertificateInfo> GetCertificateList(string storeLocation, string storeName, bool? UI_chkExpiredCerts)
        {
            CertStoreReader storeReader = null;
            List<CertificateInfo> certs = new List<CertificateInfo>();
            System.Security.Cryptography.X509Certificates.StoreName sName = default(System.Security.Cryptography.X509Certificates.StoreName);
            System.Security.Cryptography.X509Certificates.StoreLocation sLocation = default(System.Security.Cryptography.X509Certificates.StoreLocation);
            if (!string.IsNullOrWhiteSpace(storeLocation))
            {
                // Matching is case-sensitive, and an unmatched name leaves sName at its default
                // value.
                switch (storeName)
                {
                    case "Root":
                        sName = System.Security.Cryptography.X509Certificates.StoreName.Root;
                        break;
                    case "AuthRoot":
                        sName = System.Security.Cryptography.X509Certificates.StoreName.AuthRoot;
                        break;
                    case "CertificateAuthority":
                        sName = System.Security.Cryptography.X509Certificates.StoreName.CertificateAuthority;
                        break;
                    case "My":
                        sName = System.Security.Cryptography.X509Certificates.StoreName.My;
                        break;
                    case "TrustedPeople":
                        sName = System.Security.Cryptography.X509Certificates.StoreName.TrustedPeople;
                        break;
                    case "TrustedPublisher":
                        sName = System.Security.Cryptography.X509Certificates.StoreName.TrustedPublisher;
                        break;
                }

                if (storeLocation.Equals("CurrentUser"))
                {
                    sLocation = System.Security.Cryptography.X509Certificates.StoreLocation.CurrentUser;
                }
                else if (storeLocation.Equals("CurrentMachine"))
                {
                    // "CurrentMachine" maps to LocalMachine; the comparison is case-sensitive like
                    // the store name.
                    sLocation = System.Security.Cryptography.X509Certificates.StoreLocation.LocalMachine;
                }
                else
                {
                    storeReader = new CertStoreReader(storeLocation);
                }

                System.Security.Cryptography.X509Certificates.X509Certificate2Collection rootcerts = null;

                if (storeLocation.Equals("CurrentUser") || storeLocation.Equals("CurrentMachine"))
                {
                    System.Security.Cryptography.X509Certificates.X509Store store = new System.Security.Cryptography.X509Certificates.X509Store(sName, sLocation);
                    // OpenExistingOnly does not create a missing store; the collection is taken
                    // before Close.
                    store.Open(System.Security.Cryptography.X509Certificates.OpenFlags.OpenExistingOnly);
                    rootcerts = store.Certificates;
                    store.Close();
                }
                else
                {
                    rootcerts = storeReader?.GetCertificates(MyEnumExtensions.StrToEnum(storeName));
                }

                System.Security.Cryptography.X509Certificates.X509Certificate2Collection sslCerts = null;
                // null and false both keep only certificates valid now; true returns every
                // certificate, expired ones included.
                if (UI_chkExpiredCerts != null)
                {
                    if (UI_chkExpiredCerts == false)
                    {
                        // Passing false for validOnly filters on the validity dates alone without
                        // building a certificate chain.
                        sslCerts = rootcerts.Find(System.Security.Cryptography.X509Certificates.X509FindType.FindByTimeValid, DateTime.Now, false);
                    }
                    else
                    {
                        sslCerts = rootcerts;
                    }
                }
                else
                {
                    sslCerts = rootcerts.Find(System.Security.Cryptography.X509Certificates.X509FindType.FindByTimeValid, DateTime.Now, false);
                }

                certs.Clear();
                foreach (System.Security.Cryptography.X509Certificates.X509Certificate2 c in sslCerts)
                {
                    CertificateInfo cert;
                    // The friendly name is used when set, otherwise the subject, for example
                    // "CN=host.example" when a certificate has no friendly name.
                    if (c.FriendlyName != "")
                    { 
                        cert = new CertificateInfo
                        {
                            CertName = c.FriendlyName,
                            CertIssuer = c.Issuer,
                            CertValid = "Valid from " + c.NotBefore.ToString() + " to " + c.NotAfter.ToString(),
                            Hash = c.Thumbprint
                        };
                    }
                    else
                    {
                        cert = new CertificateInfo
                        {
                            CertName = c.Subject,
                            CertIssuer = c.Issuer,
                            CertValid = "Valid from " + c.NotBefore.ToString() + " to " + c.NotAfter.ToString(),
                            Hash = c.Thumbprint
                        };
                    }
                    certs.Add(cert);
                }
            }
            return certs;
        }

        /// <summary>
        /// Looks up the runtime binding whose endpoint matches case-insensitively and returns its
        /// local log path and flag, with nulls turned into "" and false; no match or an error gives
        /// ("", false).
        /// </summary>
        public async Task<KeyValuePair<string, bool>> GetAgentLoggingInfo(string endpoint)
        {
            try
            {
                RuntimeBinding rtb = await _flowsterContext.RuntimeBinding.FirstOrDefaultAsync(x => x.Endpoint.ToLower() == endpoint.ToLower());
                if (rtb != null)
                {
                    string path = rtb.LocalLogPath != null ? rtb.LocalLogPath : "";
                    bool enableLog = rtb.EnableLocalLogs != null ? (bool)rtb.EnableLocalLogs : false;

                    return new KeyValuePair<string, bool>(path,enableLog);
                }
                else
                {
                    return new KeyValuePair<string, bool>("", false);
                }
            }
            catch (Exception e)
            {
                // LogException posts over HTTP; if that post throws, the exception leaves this
                // method instead of the fallback being returned.
                await LogException("GetAgentLoggingInfo", e);
                return new KeyValuePair<string, bool>("", false);
            }
        }

        /// <summary>
        /// Updates the first binding matching the endpoint case-insensitively; SaveChangesAsync
        /// still runs when no binding matches, and the method then returns true with nothing
        /// changed.
        /// </summary>
        public async Task<bool> SetAgentLoggingInfo(string endpoint, string logpath, bool enable)
        {
            try
            {
                RuntimeBinding rtb = await _flowsterContext.RuntimeBinding.FirstOrDefaultAsync(x => x.Endpoint.ToLower() == endpoint.ToLower());
                if (rtb != null)
                {
                    rtb.LocalLogPath = logpath;
                    rtb.EnableLocalLogs = enable;
                }
                await _flowsterContext.SaveChangesAsync();
                return true;
            }
            catch (Exception e)
            {
                await LogException("SetAgentLoggingInfo", e);
                return false;
            }
        }

        /// <summary>
        /// Saves after each id, so a failure part-way leaves the earlier ids enabled while the
        /// method logs and returns false; unknown ids are skipped and an empty list returns true
        /// without writing.
        /// </summary>
        public async Task<bool> EnableLoggingSelected(List<int> selectedIds)
        {
            try
            {
                foreach (int id in selectedIds)
                {
                    WfDisplayName wf = await _flowsterContext.WfDisplayName.Where(x => x.Id == id).FirstOrDefaultAsync();
                    if (wf != null)
                    {
                        wf.HasLocalLogging = true;
                    }
                    await _flowsterContext.SaveChangesAsync();
                }
                return true;
            }
            catch (Exception e)
            {
                await LogException("EnableLoggingSelected", e);
                return false;
            }
        }

        /// <summary>
        /// Same per-id load and save as EnableLoggingSelected, clearing the flag instead of setting
        /// it.
        /// </summary>
        public async Task<bool> DisableLoggingSelected(List<int> selectedIds)
        {
            try
            {
                foreach (int id in selectedIds)
                {
                    WfDisplayName wf = await _flowsterContext.WfDisplayName.Where(x => x.Id == id).FirstOrDefaultAsync();
                    if (wf != null)
                    {
                        wf.HasLocalLogging = false;
                    }
                    await _flowsterContext.SaveChangesAsync();
                }
                return true;
            }
            catch (Exception e)
            {
                await LogException("DisableLoggingSelected", e);
                return false;
            }
        }

        /// <summary>
        /// Loads every workflow row and writes them all in a single SaveChangesAsync call, unlike
        /// the per-id saves of the selected variants.
        /// </summary>
        public async Task<bool> EnableAllWorkflowsLogging()
        {
            try
            {
                foreach (WfDisplayName wf in await _flowsterContext.WfDisplayName.ToListAsync())
                {
                    wf.HasLocalLogging = true;
                }
                await _flowsterContext.SaveChangesAsync();
                return true;
            }
            catch (Exception e)
            {
                await LogException("EnableAllWorkflowsLogging", e);
                return false;
            }
        }
        /// <summary>
        /// Mirror of EnableAllWorkflowsLogging that clears HasLocalLogging on every row in one
        /// save.
        /// </summary>
        public async Task<bool> DisableAllWorkflowsLogging()
        {
            try
            {
                foreach (WfDisplayName wf in await _flowsterContext.WfDisplayName.ToListAsync())
                {
                    wf.HasLocalLogging = false;
                }
                await _flowsterContext.SaveChangesAsync();
                return true;
            }
            catch (Exception e)
            {
                await LogException("DisableAllWorkflowsLogging", e);
                return false;
            }
        }
    }

    /// <summary>
    /// Unknown is -1 and the rest number upward from 0 (MY 0, ROOT 1, TRUST 2, CA 3); each
    /// Description holds the store's text name, which for MY differs in case from the member name.
    /// </summary>
    public enum CertStoreName
    {
        Unknown = -1,
        [Description("My")]
        MY = 0,
        [Description("ROOT")]
        ROOT,
        [Description("TRUST")]
        TRUST,
        [Description("CA")]
        CA
    }
}
