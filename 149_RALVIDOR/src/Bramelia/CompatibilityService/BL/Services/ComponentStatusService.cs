/*
 * Describes a component's health as a tree: each instance carries a name, host, endpoint, ping
 * time and a list of child instances for the services it calls. UpdateDependency reads WCF client
 * endpoints from configuration and passes each one to AddDependency. AddDependency finds the
 * matching contract type in the calling assembly and opens a channel through
 * ChannelFactoryService. It then calls GetPlatformGuid to time the round trip and GetPlatormStatus
 * to fetch the remote instance; if the contract is not found or any step throws, a placeholder
 * named after the contract's first segment is added instead. Both constructors copy the
 * FlowsterConnectionString entry with its password value cut off, and GetUserInfoByIP reads
 * machine details through HardwareInfo.
 */
using RALVIDOR.Flowster.CompatibilityService.BL.Helpers;
using RALVIDOR.Flowster.CompatibilityService.BL.Interfaces;
using RALVIDOR.Flowster.CompatibilityService.Models;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using NLog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel.Configuration;

namespace RALVIDOR.Flowster.CompatibilityService.BL.Services
{
    [KnownType(typeof(Assembly))]  
    [Serializable]
    public class ComponentStatusService : IComponentStatusService
    {
        #region init
        /// <summary>
        /// When true, AddDependency passes User, Password and Domain to the channel factory as a
        /// NetworkCredential; otherwise it passes no credentials.
        /// </summary>
        private bool _impersonation = false;
        private readonly ILogger _logger;

        /// <summary>
        /// Assembly that AddDependency searches for contract types. Only the parameterless
        /// constructor sets it, so it is null on instances built with a name.
        /// </summary>
        private Assembly _callingAssembly;
        #endregion init

        #region CodeAdded

        public bool Impersonation
        {
            get { return _impersonation; }
            set { _impersonation = value; }
        }

        public string User { get; set; }

        public string Password { get; set; }

        public string Domain { get; set; }

        public string Name { get; set; }

        public double PingTime { get; set; }

        public string IPAddress { get; set; }

        public string Endpoint { get; set; }

        /// <summary>
        /// Each read builds a new collection from Dependencies, so changes to the returned
        /// collection are not seen in Dependencies. A null Dependencies makes the read throw.
        /// </summary>
        public ObservableCollection<ComponentStatusService> DependenciesView
        {
            get
            {
                return new ObservableCollection<ComponentStatusService>(Dependencies);
            }
        }

        /// <summary>
        /// AddDependency fills this list and nothing here clears it, so calling UpdateDependency
        /// twice adds each endpoint twice.
        /// </summary>
        public List<ComponentStatusService> Dependencies { get; set; }
        public List<RALVIDOR.Flowster.CompatibilityService.Models.DesignPoolLibrary> Libraries { get; set; }


        #endregion CodeAdded

        #region Constructors
        public ComponentStatusService()
        {
            _logger = LogManager.GetCurrentClassLogger();
            // GetCallingAssembly returns the assembly whose code called this constructor, and that
            // assembly's short name becomes Name.
            _callingAssembly = Assembly.GetCallingAssembly();
            this.Name = _callingAssembly.GetName().Name;

            UpdateConnectionString();
            Dependencies = new List<ComponentStatusService>();
            Libraries = new List<RALVIDOR.Flowster.CompatibilityService.Models.DesignPoolLibrary>();
        }

        public ComponentStatusService(string name)
        {
            _logger = LogManager.GetCurrentClassLogger();
            // _callingAssembly stays null here, so AddDependency on such an instance throws inside
            // its try and adds only placeholder entries.
            this.Name = name;
            UpdateConnectionString();
            Dependencies = new List<ComponentStatusService>();
            Libraries = new List<RALVIDOR.Flowster.CompatibilityService.Models.DesignPoolLibrary>();
        }
        #endregion Constructors

        public string ConnectionString { get; set; }

        /// <summary>
        /// Updates the connection string without the password value
        /// </summary>
        private void UpdateConnectionString()
        {
            try
            {
                // Only the first entry named FlowsterConnectionString is used. If there is none,
                // ConnectionString stays null, and configuration errors are logged rather than
                // thrown.
                foreach (ConnectionStringSettings connectionString in ConfigurationManager.ConnectionStrings)
                {
                    if (connectionString.Name == "FlowsterConnectionString")
                    {
                        if (connectionString.ConnectionString.Contains("Password") ||
                            connectionString.ConnectionString.Contains("password"))
                        {
                            // The search is case-insensitive. Remove keeps the text up to and
                            // including the nine characters of "Password=" and drops everything
                            // after, including any keys that follow. Example: "Server=s;User
                            // Id=u;Password=p;Pooling=true" becomes "Server=s;User
                            // Id=u;Password=".
                            int indexOfPassword = connectionString.ConnectionString.LastIndexOf("Password=", StringComparison.OrdinalIgnoreCase);
                            this.ConnectionString = connectionString.ConnectionString.Remove(indexOfPassword + 9);
                        }
                        else
                        {
                            this.ConnectionString = connectionString.ConnectionString;
                        }

                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Error creating ComponentBase status in ComponentDatabase.CreateMeWithDatabase()");
            }

        }

        /// <summary>
        /// Update dependency status (only for endpoints that are correctly constructed BasicHttp)
        /// </summary>
        public void UpdateDependency()
        {
            try
            {
                // A missing system.serviceModel/client section leaves clientSection null, so the
                // loop below throws into the catch and no dependency is added.
                ClientSection clientSection = ConfigurationManager.GetSection("system.serviceModel/client") as ClientSection;

                // The property with an empty name is the section's default collection, which holds
                // the client endpoint elements.
                foreach (ChannelEndpointElement endpoint in clientSection.ElementInformation.Properties[String.Empty].Value as ChannelEndpointElementCollection)
                {
                    ChannelEndpointElement endpointElement = (ChannelEndpointElement)endpoint;

                    CreateDependency(endpointElement);
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Error creating ComponentBase status in ComponentDatabase.CreateMeWithDatabase()");
            }
        }

        /// <summary>
        /// Create dependency status based on reflection (requires excatly 1 interface and 1 instance service)
        /// </summary>
        /// <param name="endpointElement"></param>
        private void CreateDependency(ChannelEndpointElement endpointElement)
        {
            // Maps an endpoint element to the fields AddDependency reads: host and full address
            // for display, configuration name for the channel factory, and contract for the type
            // lookup.
            var dependencyItem = new ComponentStatusDependency
            {
                Host = endpointElement.Address.Host,
                Endpoint = endpointElement.Address.ToString(),
                ConfigurationName = endpointElement.Name,
                Contract = endpointElement.Contract
            };

            AddDependency(dependencyItem);
        }

        public void AddDependency(ComponentStatusDependency dependency)
        {
            try
            {
                // PingTime is measured in seconds from here, so it covers the type lookup, channel
                // creation and the GetPlatformGuid call.
                DateTime start = DateTime.Now;

                // Types match by the end of their full name, so contract "Svc.IStatus" matches
                // type "A.B.Svc.IStatus". When several types match, First takes the first one
                // GetTypes returns.
                if (_callingAssembly.GetTypes().Any(x => x.FullName.EndsWith(dependency.Contract)))
                {
                    var typeOfComponent = _callingAssembly.GetTypes().First(x => x.FullName.EndsWith(dependency.Contract));

                    var channelFactoryService = Impersonation ?
                        new ChannelFactoryService(typeOfComponent, dependency.ConfigurationName, dependency.Endpoint, new NetworkCredential(this.User, this.Password, this.Domain)) :
                        new ChannelFactoryService(typeOfComponent, dependency.ConfigurationName, dependency.Endpoint);

                    channelFactoryService.CreateChannel();
                    channelFactoryService.InvokeMethod("GetPlatformGuid", null);

                    var pingTime = (DateTime.Now - start).TotalSeconds;

                    // The remote result is cast with as. If it is not a ComponentStatusService,
                    // status is null, the next line throws, and the catch adds a placeholder
                    // instead.
                    var status = channelFactoryService.InvokeMethod("GetPlatormStatus", null) as ComponentStatusService;
                    status.PingTime = pingTime;
                    status.Endpoint = dependency.Endpoint;
                    status.IPAddress = dependency.Host;
                    this.Dependencies.Add(status);
                }
                else
                {
                    // Placeholder for a contract with no matching type. It is named after the text
                    // before the first dot, so "Svc.IStatus" gives "Svc", and its PingTime stays
                    // zero.
                    var createNotInitDependency = new ComponentStatusService(dependency.Contract.Split('.').First())
                    {
                        Endpoint = dependency.Endpoint,
                        IPAddress = dependency.Host
                    };

                    this.Dependencies.Add(createNotInitDependency);
                }

            }
            catch (Exception)
            {
                // Every failure above ends here, including channel creation and the remote calls.
                // The exception is not logged, and the same placeholder form is added.
                var createNotInitDependency = new ComponentStatusService(dependency.Contract.Split('.').First())
                {
                    Endpoint = dependency.Endpoint,
                    IPAddress = dependency.Host
                };

                this.Dependencies.Add(createNotInitDependency);
            }
        }        

        public string GetUserInfoByIP(string ip, string domain, int type)
        {
            // Types 1 to 8 need a WMI namespace path, so the host is wrapped first: "host1"
            // becomes "\\host1\root\cimv2". Type 0 returns the input unchanged, and any other type
            // or any exception returns an empty string.
            if (type != 0)
            {
                ip = String.Format("\\\\{0}\\root\\cimv2", ip);
            }
            try
            {
                if (type == 0)
                {
                    return ip;
                }
                else if (type == 1)
                {
                    return HardwareInfo.GetMachineName(ip);
                }
                else if (type == 2)
                {
                    return HardwareInfo.GetDomain(ip);
                }
                else if (type == 3)
                {
                    return HardwareInfo.GetOSInformation(ip);
                }
                else if (type == 4)
                {
                    return HardwareInfo.GetPhysicalMemory(ip);
                }
                else if (type == 5)
                {
                    return HardwareInfo.GetProcessorId(ip);
                }
                else if (type == 6)
                {
                    // A null clock speed becomes an empty string; the other branches return
                    // whatever HardwareInfo gives.
                    return HardwareInfo.GetCPUCurrentClockSpeed(ip) ?? "";
                }
                else if (type == 7)
                {
                    return HardwareInfo.GetProcessorInformation(ip);
                }
                else if (type == 8)
                {
                    return HardwareInfo.GetBoardMaker(ip);
                }

            }
            catch
            {
                return "";
            }
            return "";
        }

    }
}
