/*
 * Client-side helpers for an administration tool. Most methods open a new AdministrationClient
 * through openConnection, make one service call that carries the tenant id and token held in
 * GlobalData.Instance, and dispose the client when the call ends. Other methods merge runtime
 * groups according to the user's rights, gather log entries from the service and from XML log
 * files under the common application data folder, and discover platform components over UDP,
 * pinging each one with the binding built by CreateBinding. Log files pass through
 * StripIllegalXMLChars, TryParseXML, FromXElement and Create in that order. The class also keeps
 * static state: the discoveredComponentsStatuses dictionary that discovery fills, and the
 * cacherequestpending flag that guards cache rebuilds.
 */
using RALVIDOR.Flowster.ClientsInterface;
using RALVIDOR.Flowster.ExecutionAgent;
using RALVIDOR.Classes.Products;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.ExecutionController;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.ServiceModel.Discovery;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

namespace RALVIDOR.Flowster.Administrator.Classes
{
    partial class ServiceInterface
    {
        /// <summary>
        /// Returns the runtime groups the current user may see, with the user and domain taken from
        /// GlobalData.Instance.
        /// </summary>
        public static List<Runtime_Group_DTO> GetRuntimeGroupsForUser(string loggedInUser)
        {
            var ret = new List<Runtime_Group_DTO>();
            // A super admin gets the full list from GetRuntimeGroupsClass, unchanged and without
            // removing duplicates.
            if (UserIsSuperAdmin())
            {
                ret = GetRuntimeGroupsClass();
            }
            else
            {
                string user = GlobalData.Instance.loggedinUser;
                string domain = GlobalData.Instance.loggedinDomain;
                // Any other user gets the runtime groups assigned to each user group that
                // GetGroupsForUser returns for them, appended in order.
                foreach(GroupContainer group in GetGroupsForUser(user, true, domain))
                {
                    ret.AddRange(group.AssignedRuntimeGroups);                    
                }
                // A runtime group reached through several user groups is kept once, as its first
                // copy by ID. For example, groups holding IDs {1, 2} and {2, 3} give 1, 2, 3.
                return ret.GroupBy(elem => elem.ID).Select(group => group.First()).ToList();
            }
            return ret;

        }

        /// <summary>
        /// Like the wrappers that follow, this makes one call on a fresh client and disposes it
        /// afterwards. The service's result and any exception pass straight through to the caller.
        /// </summary>
        public static List<Runtime_Type_DTO> GetRuntimeTypesClass()
        {
            using (AdministrationClient client = openConnection())
                return client.GetRuntimeTypesClass(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
        }

        public static bool SaveEndpointChanges(List<ExecutionAgentEndpoint> endpointsList)
        {
            using (AdministrationClient client = openConnection())
                return client.SaveEndpointChanges(endpointsList, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);

        }

        public static bool AddNewEndpoint(Runtime_Binding_DTO endpoint)
        {
            using (AdministrationClient client = openConnection())
                return client.AddNewEndpoint(endpoint, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
        }

        internal static bool EditExecutionAgent(ExecutionAgentEndpoint currentExAgent)
        {
            using (AdministrationClient client = openConnection())
                return client.EditEndpoint(currentExAgent, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
        }

        internal static bool RemoveExecutionAgent(int endpointID)
        {
            using (AdministrationClient client = openConnection())
                return client.DeleteEndpoint(endpointID, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
        }
        

        internal static WorkflowDisplayName GetWorkflowDisplayName(int wfDispNameID)
        {
            using (AdministrationClient client = openConnection())
                return client.GetWorkflowDisplayName(wfDispNameID, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
        }

        /// <summary>
        /// Builds a display text of one line per voter for the given timestamp id.
        /// </summary>
        internal static string GetVotersForTimestamp(int id_timestamp)
        {
            using (AdministrationClient client = openConnection())
            {
                var votesList = client.GetVotersForTimestamp(id_timestamp, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                // Each line is the voter's account, a space, then the vote timestamp in its
                // default string form. An empty list gives an empty string.
                return string.Join(Environment.NewLine, votesList.Select(x => x.VoterSAMAccount + " " + x.VoteTimestamp)) ;
            }
        }

        internal static bool InsertActiveVote(int timestampId, string samAccount, DateTime dateTime)
        {
            using (AdministrationClient client = openConnection())
                return client.InsertActiveVote(timestampId, samAccount, dateTime, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
        }

        internal static int GetActiveVotesCount(int timestampId)
        {
            using (AdministrationClient client = openConnection())
                return client.GetActiveVotesCount(timestampId, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
        }

        internal static bool UserHasVote(int timestampId, string samAccount)
        {
            using (AdministrationClient client = openConnection())
                return client.UserHasVote(timestampId, samAccount, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
        }

        internal static bool ClearActiveVotes(int timestampId)
        {
            using (AdministrationClient client = openConnection())
                return client.ClearActiveVotes(timestampId, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
        }
        /// <summary>
        /// Starts a cache rebuild for users in the background and does not wait for it to finish.
        /// </summary>
        internal static bool CreateCacheForUsers()
        {
            using (var s = openConnection())
            {
                using (System.ComponentModel.BackgroundWorker worker = new System.ComponentModel.BackgroundWorker())
                {
                    worker.DoWork += (object sender, System.ComponentModel.DoWorkEventArgs e) =>
                    {
                        // The flag is set before the service call and cleared after it. A call
                        // made while an earlier request is still running finds the flag set, and
                        // its worker skips the request.
                        if (cacherequestpending == false)
                        {
                            using (AdministrationClient client = openConnection())
                            {
                                cacherequestpending = true;
                                client.CreateCacheForUsers(GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
                                cacherequestpending = false;
                            }
                        }
                    };
                    // True is returned as soon as the worker is started. It says nothing about
                    // whether the rebuild ran, was skipped or failed.
                    worker.RunWorkerAsync();
                }
                return true;
            }
        }

        internal static bool UnassignParameterGroup(int pId)
        {
            using (AdministrationClient client = openConnection())
                return client.UnassignParameterGroup(pId, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
        }

        internal static bool AssignParameterGroup(int pId, int pGroupId)
        {
            using (AdministrationClient client = openConnection())
                return client.AssignParameterGroup(pId, pGroupId, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
        }

        internal static bool MoveParameterGroupDown(int selectedGrpId)
        {
            using (AdministrationClient client = openConnection())
                return client.MoveParameterGroupDown(selectedGrpId, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
        }

        internal static bool MoveParameterGroupUP(int selectedGrpId)
        {
            using (AdministrationClient client = openConnection())
                return client.MoveParameterGroupUP(selectedGrpId, GlobalData.Instance.tenantId, GlobalData.Instance.tokenVal);
        }

        /// <summary>
        /// This call and the two SQL calls after it send only the tenant id, without a token.
        /// </summary>
        internal static List<string> GetDataSources()
        {
            using (AdministrationClient client = openConnection())
                return client.GetDataSources(GlobalData.Instance.tenantId);
        }

        internal static List<string> GetSQLDatabases(string serverName, SQLConfiguration config)
        {
            using (AdministrationClient client = openConnection())
                return client.GetSQLDatabases(serverName, config, GlobalData.Instance.tenantId);
        }

        internal static bool TestSQLConfiguration(string serverName, SQLConfiguration config)
        {
            using (AdministrationClient client = openConnection())
                return client.TestSQLConfiguration(serverName, config, GlobalData.Instance.tenantId);
        }

        /// <summary>
        /// Sends neither tenant nor token. CheckComponentsStatuses uses the returned value to build
        /// its discovery scope.
        /// </summary>
        internal static string GetEngineGuid()
        {
            using (AdministrationClient client = openConnection())
                return client.GetPlatformGuid();
        }

        /// <summary>
        /// This is the only wrapper that catches errors. Any failure to connect or call is logged
        /// and turned into an empty string.
        /// </summary>
        internal static string GetControllerBaseAddress()
        {
            try
            {
                using (var client = openConnection())
                    return client.GetControllerBaseAddress();
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "ServiceInterface.GetControllerBaseAddress()");
                return "";
            }
        }

        /// <summary>
        /// Gathers service log entries newer than startTime, across every tenant the logged-in user
        /// and domain map to, all through one open client.
        /// </summary>
        internal static List<Log_DTO> GetLogsData(DateTime? startTime)
        {
            List<Log_DTO> ret = new List<Log_DTO>();
            using (var client = openConnection())
            {
                var tenants = client.GetTenants(GlobalData.Instance.loggedinUser, GlobalData.Instance.loggedinDomain);
                foreach(var tenant in tenants)
                {
                    // Only entries strictly later than startTime are kept. When startTime is null
                    // the lifted comparison is always false, so nothing is added. ReadDebugLog
                    // treats null the other way.
                    ret.AddRange(client.GetLogData(tenant.ID, GlobalData.Instance.tokenVal).Where(x => x.Timestamp > startTime));
                }
                
            }
            return ret;
        }

        /// <summary>
        /// Root folder that ReadDebugLog searches, including subfolders, for log files.
        /// </summary>
        public static string AssemblyDirectory
        {
            get
            {
                // The machine-wide application data folder, not the folder of the executable. For
                // example, on a default Windows install this is C:\ProgramData\Flowster
                // Solutions\Flowster Studio.
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),"Flowster Solutions","Flowster Studio");
            }
        }

        /// <summary>
        /// Rewrites the file in place after deleting every match of a version-specific pattern. Any
        /// version other than "1.0" or "1.1" throws before the file is touched.
        /// </summary>
        static void StripIllegalXMLChars(string filePath, string XMLVersion)
        {
            string contents = File.ReadAllText(filePath, System.Text.Encoding.UTF8);

            string pattern = string.Empty;
            switch (XMLVersion)
            {
                case "1.0":
                    // Both patterns match the literal text "#x" followed by hex digit runs. For
                    // example, "#x7F" is matched under either version.
                    pattern = @"#x((10?|[2-F])FFF[EF]|FDD[0-9A-F]|7F|8[0-46-9A-F]9[0-9A-F])";
                    break;
                case "1.1":
                    pattern = @"#x((10?|[2-F])FFF[EF]|FDD[0-9A-F]|[19][0-9A-F]|7F|8[0-46-9A-F]|0?[1-8BCEF])";
                    break;
                default:
                    throw new Exception("Error: Invalid XML Version!");
            }

            // Matching ignores case, so "#x7f" is removed the same as "#x7F". The file is written
            // back only when something matched, which leaves unchanged files untouched.
            Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
            if (regex.IsMatch(contents))
            {
                contents = regex.Replace(contents, string.Empty);
                File.WriteAllText(filePath, contents, Encoding.UTF8);

            }

            contents = string.Empty;
        }

        /// <summary>
        /// Reports whether the file at path s exists and holds well-formed XML. A missing file or
        /// any load error gives false rather than an exception.
        /// </summary>
        private static bool TryParseXML(string s)
        {
            bool retVal;
            if (File.Exists(s))
            {
                string rawXML;
                using (var tr = new StreamReader(s)) rawXML = tr.ReadToEnd();
                var doc = new XmlDocument();
                try
                {
                    doc.LoadXml(rawXML);
                    retVal = true;
                }
                catch
                {
                    retVal = false;
                }
            }
            else
            {
                return false;
            }
            return retVal;
        }

        /// <summary>
        /// Copies a deserialized LogItem into the display DTO, turning the exception item into its
        /// string form.
        /// </summary>
        private static Log_DTO Create(LogItem logItem)
        {
            return new Log_DTO
            {
                ApplicationHash = logItem.AppHash,
                Message = logItem.Message,
                Timestamp = logItem.Time,
                Type = logItem.LogType,
                Username = logItem.User,
                Exception = logItem.ExceptionItem.ToString()
            };
        }
        /// <summary>
        /// Turns the node's outer XML into UTF-8 bytes and runs XmlSerializer for T over them. The
        /// node's element name must match the root element that XmlSerializer expects for T.
        /// </summary>
        public static T FromXElement<T>(XmlNode xElement)
        {
            using (var xmlStream = new MemoryStream(Encoding.UTF8.GetBytes(xElement.OuterXml)))
            {
                var serializer = new System.Xml.Serialization.XmlSerializer(typeof(T));
                return (T)serializer.Deserialize(xmlStream);
            };
        }

        /// <summary>
        /// Reads every *.log file under AssemblyDirectory as XML, keeps the LogItem entries at or
        /// after dtStart, and returns them newest first.
        /// </summary>
        internal static List<Log_DTO> ReadDebugLog(DateTime? dtStart)
        {
            try { 
            List<Log_DTO> res = new List<Log_DTO>();
            // Searches all subfolders. Each matching file may be rewritten by the next step.
            string[] files = System.IO.Directory.GetFiles(AssemblyDirectory, "*.log", SearchOption.AllDirectories);

            // The ID counter runs across all files, so each returned entry gets a distinct number
            // in read order.
            int idStart = 0;
            foreach (string file in files)
            {
                    try
                    {
                        // The 1.1 pattern is applied on every read, so this can change the file on
                        // disk even when the file is later rejected.
                        StripIllegalXMLChars(file, "1.1");

                        // The file is parsed once as a check and then loaded again for real. A
                        // file that is not well-formed is skipped silently.
                        if (TryParseXML(file))
                        {
                            XmlDocument xmldoc = new XmlDocument();
                            xmldoc.Load(file);
                            
                            foreach (XmlNode l in xmldoc.GetElementsByTagName("LogItem"))
                            {
                                Log_DTO log = Create(FromXElement<LogItem>(l));

                                // Written as a negation so that a null dtStart, where the lifted
                                // comparison is false, keeps every entry.
                                if (!(log.Timestamp < dtStart))
                                {
                                    // IDs follow reading order, not time. Inserting at the front
                                    // reverses the order, but the sort below sets the final order
                                    // anyway.
                                    log.ID = idStart++;
                                    res.Insert(0, log);

                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // a log file that cannot be read is skipped
                    }
            }
            // Sorting by Timestamp descending puts the newest entry first, whatever the file or
            // ID.
            return res.OrderByDescending(x => x.Timestamp).ToList();
            }
            catch(Exception ex) {
                // Failures outside a single file, such as a missing folder, are logged and give an
                // empty list.
                Logging.LogException(ex, "ServiceInterface.ReadDebugLog()");
                return new List<Log_DTO>();
            }
        }

        /// <summary>
        /// Finds a loaded type by the suffix of its full name, limited to names starting with
        /// "RALVIDOR". Assemblies are searched in load order and the first match wins. Null is
        /// returned when nothing matches.
        /// </summary>
        public static Type GetTypeFor(string interfaceType)
        {
            foreach (System.Reflection.Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (asm.GetTypes().Any(x => x.FullName.StartsWith("RALVIDOR") && x.FullName.EndsWith(interfaceType)))
                    return asm.GetTypes().First(x => x.FullName.StartsWith("RALVIDOR") && x.FullName.EndsWith(interfaceType));
            }
            return null;
        }

        private static string GetBindingNameForInterface(string type)
        {
            // Get endpoint collection element.
            ClientSection clientSection = ConfigurationManager.GetSection("system.serviceModel/client") as ClientSection;
            // The element property stored under the empty key is the section's default collection,
            // which holds the endpoint elements.
            ChannelEndpointElementCollection endpointCollection =
                (ChannelEndpointElementCollection)clientSection.ElementInformation.Properties[String.Empty].Value;

            // Loop through all endpoints in the configuration file.
            foreach (ChannelEndpointElement endpointElement in endpointCollection)
            {
                // The first endpoint whose contract name ends with type gives the name. With no
                // match the result is an empty string.
                if (endpointElement.Contract.EndsWith(type))
                    return endpointElement.Name;
            }
            return string.Empty;            
        }


        /// <summary>
        /// Deserializes C# Object class from Byte arrays
        /// </summary>
        public static T DeSerializeBinary<T>(byte[] t) where T : new()
        {
            // Despite the binary wording, ReadObject on a stream expects data-contract XML.
            try
            {
                // The arguments allow an object graph of any size, keep extension data, and
                // preserve object references, with no surrogate.
                DataContractSerializer nds = new DataContractSerializer(typeof(T), null, Int32.MaxValue, false, true, null);
                MemoryStream stream = new MemoryStream(t);
                T result = (T)Convert.ChangeType(nds.ReadObject(stream), typeof(T));
                stream.Close();
                return result;

            }
            catch (Exception)
            {
                // Any failure gives a new default T, so callers cannot tell a failed read from an
                // empty object.
                return new T();
            }
        }

        /// <summary>
        /// Builds the binding used to ping discovered components. It uses UTF-8 text messages, a
        /// 10-minute receive timeout, a 3-minute send timeout, and every size and reader quota at
        /// Int32.MaxValue.
        /// </summary>
        public static WSHttpBinding CreateBinding()
        {
            return new WSHttpBinding
            {
                ReceiveTimeout = TimeSpan.FromMinutes(10),
                SendTimeout = TimeSpan.FromMinutes(3),
                MaxBufferPoolSize = Int32.MaxValue,
                MaxReceivedMessageSize = Int32.MaxValue,
                MessageEncoding = WSMessageEncoding.Text,
                TextEncoding = Encoding.UTF8,
                ReaderQuotas = new System.Xml.XmlDictionaryReaderQuotas()
                {
                    MaxDepth = Int32.MaxValue,
                    MaxStringContentLength = Int32.MaxValue,
                    MaxArrayLength = Int32.MaxValue,
                    MaxBytesPerRead = Int32.MaxValue,
                    MaxNameTableCharCount = Int32.MaxValue
                },
                Security = new WSHttpSecurity()
                {
                    Mode = SecurityMode.Transport,
                    Transport = new HttpTransportSecurity()
                    {
                        ClientCredentialType = HttpClientCredentialType.None
                    }
                }
            };
        }

        /// <summary>
        /// Finds platform components by UDP discovery, pings each one, and returns the results
        /// grouped by host. The returned object is the shared static dictionary itself, so the next
        /// call clears what earlier callers hold.
        /// </summary>
        internal static Dictionary<string, ObservableCollection<ComponentBase>> CheckComponentsStatuses()
        {
            // Results from earlier runs are dropped first, so only the current scan is reported.
            discoveredComponentsStatuses.Clear();

            DiscoveryClient discoveryClient = new DiscoveryClient(new UdpDiscoveryEndpoint());
            FindCriteria findCriteria = new FindCriteria();

            // Find blocks for the whole five seconds and collects every answer received in that
            // time.
            findCriteria.Duration = TimeSpan.FromSeconds(5);

            //Scopes is a collection of Uri's used to match against endpoints
            findCriteria.Scopes.Add(new Uri("urn:guid:" + GetEngineGuid()));

            var findResponse = discoveryClient.Find(findCriteria);

            var discoveredEndpoints = findResponse.Endpoints;

            discoveryClient.Close();

            // Endpoints are visited in the alphabetical order of their first contract name, which
            // sets the order within each host's collection.
            foreach (var service in from p in discoveredEndpoints orderby p.ContractTypeNames.First().Name select p)
            {
                string service_name = service.ContractTypeNames.First().Name;
                // Blank names and metadata exchange endpoints are not reported.
                if (!string.IsNullOrWhiteSpace(service_name) && service_name != "IMetadataExchange")
                {
                    DateTime start = DateTime.Now;
                    // Drops the first character of the contract name, so "IAdministration" becomes
                    // "Administration".
                    ComponentBase component = new ComponentBase(service_name.Remove(0, 1));

                    if (component.Name == "Service")
                        component.Name = "PlatformLogs";
                    if (component.Name == "ExecutionController")
                        component.Name = "FlowsterExecutionController";
                    
                    component.Endpoint = service.Address.Uri.ToString();
                    component.IPAddress = service.Address.Uri.Host;

                    // Each ping times creating the channel plus one GetPlatformGuid call, recorded
                    // in seconds. A failed ping is swallowed, and the component is still listed
                    // without a ping time set here. Contract names not in the switch are listed
                    // without a ping at all.
                    try
                    {
                        switch (service_name)
                        {
                            #region Administration

                            case "IAdministration":
                                var client1 = new ChannelFactory<IAdministration>(CreateBinding());
                                var channel1 = client1.CreateChannel(new EndpointAddress(component.Endpoint));
                                channel1.GetPlatformGuid();
                                component.PingTime = (DateTime.Now - start).TotalSeconds;
                                break;

                            #endregion

                            #region ClietsService

                            case "IClientsService":
                                var client2 = new ChannelFactory<IClientsService>(CreateBinding());
                                var channel2 = client2.CreateChannel(new EndpointAddress(component.Endpoint));
                                channel2.GetPlatformGuid();
                                component.PingTime = (DateTime.Now - start).TotalSeconds;
                                break;

                            #endregion

                            #region PlatformLogs

                            case "IService":
                                var client3 = new ChannelFactory<RALVIDOR.Flowster.ExecutionAgent.PlatformLogs.IService>(CreateBinding());
                                var channel3 = client3.CreateChannel(new EndpointAddress(component.Endpoint));
                                channel3.GetPlatformGuid();
                                component.PingTime = (DateTime.Now - start).TotalSeconds;
                                break;

                            #endregion

                            #region ExecutionAgent

                            case "IExecutionAgent":
                                var client4 = new ChannelFactory<IExecutionAgent>(CreateBinding());
                                var channel4 = client4.CreateChannel(new EndpointAddress(component.Endpoint));
                                channel4.GetPlatformGuid();
                                component.PingTime = (DateTime.Now - start).TotalSeconds;
                                if (service_name == "IExecutionAgent")
                                {
                                    // An execution agent also returns its status, and only the
                                    // library list from it is copied. A failed deserialization
                                    // gives a default object and its libraries.
                                    var helper = DeSerializeBinary<ComponentBase>(channel4.GetPlatformStatusSerialized());
                                    component.Libraries = helper.Libraries;
                                }
                                break;

                            #endregion

                            #region ExecutionController

                            case "IExecutionController":
                                var client5 = new ChannelFactory<IExecutionController>(CreateBinding());
                                var channel5 = client5.CreateChannel(new EndpointAddress(component.Endpoint));
                                channel5.GetPlatformGuid();
                                component.PingTime = (DateTime.Now - start).TotalSeconds;
                                break;

                                #endregion
                        }
                    }
                    catch (Exception)
                    {
                    }

                    // Components are grouped by host IP, so several services on one machine share
                    // one collection.
                    if (discoveredComponentsStatuses.ContainsKey(component.IPAddress))
                        discoveredComponentsStatuses[component.IPAddress].Add(component);
                    else
                        discoveredComponentsStatuses.Add(component.IPAddress, new ObservableCollection<ComponentBase> { component });
                }
            }

            // When nothing is found, a single key with an empty collection is added, so callers
            // always get at least one entry.
            if (discoveredComponentsStatuses.Count == 0)
            {
                discoveredComponentsStatuses.Add("No extra components discovered", new ObservableCollection<ComponentBase>());
            }

            return discoveredComponentsStatuses;
        }
    }

}
