using System;
using System.Collections.Generic;
using System.Reflection;
using System.Configuration;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Configuration;
using System.Security;
using System.ServiceModel.Dispatcher;
using System.Linq;
using System.Net;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using RALVIDOR.Base;
using RALVIDOR.Products;
using RALVIDOR.Bl.FlowsterIntegration.BL;

namespace RALVIDOR.Classes.Products
{
    [Serializable()]
    [KnownType(typeof(Assembly))]
    public class DesignPoolLibrary
    {
        public string Name { set; get; }
        public string Version { set; get; }
        public string Filepath { set; get; }
    }
    
    [Serializable()]
    [KnownType(typeof(Assembly))]
    public class ComponentBase
    {
        #region Properties

        public List<ComponentBase> Dependencies = new List<ComponentBase>();
        public List<DesignPoolLibrary> Libraries = new List<DesignPoolLibrary>();

        public string user { get; set; }
        public string password { get; set; }
        public string domain { get; set; }
        public bool Impersonation = false;
        /// <summary>
        /// This field is set only by the parameterless constructor. AddDependency searches this
        /// assembly for the contract type.
        /// </summary>
        private Assembly CallingAssembly;
        public string Name { get; set; }
        public double PingTime { get; set; }
        public string IPAddress { get; set; }
        public string Endpoint { get; set; }

        public string Guid { get; set; }

        /// <summary>
        /// Each get builds a new collection copied from Dependencies, so changes made to the view
        /// don't reach the list.
        /// </summary>
        public ObservableCollection<ComponentBase> DependenciesView
        {
            get { return new ObservableCollection<ComponentBase>(Dependencies); }
        }
        public string ConnectionString { get; set; }
        #endregion Properties

        #region Constructors
        /// <summary>
        /// GetCallingAssembly returns the assembly whose code called this constructor. Its name
        /// becomes the component name unless the caller overwrites it.
        /// </summary>
        public ComponentBase()
        {
            CallingAssembly = Assembly.GetCallingAssembly();
            Name = CallingAssembly.GetName().Name;
            UpdateConnectionString();
        }
        /// <summary>
        /// CallingAssembly isn't set here, so it stays null for components built by name.
        /// </summary>
        public ComponentBase(string name)
        {
            Name = name;
            UpdateConnectionString();
        }
        #endregion Constructors
        #region Function(s)
        /// <summary>
        /// Only the connection string with the fixed name is copied; the first match wins and the
        /// loop stops.
        /// </summary>
        private void UpdateConnectionString()
        {
            // Add connetion string to the object
            try
            {
                foreach (ConnectionStringSettings connectionString in ConfigurationManager.ConnectionStrings)
                {
                    if (connectionString.Name == "FlowsterConnectionString")
                    {
                        // change the connection string so no password info is send
                        if (connectionString.ConnectionString.Contains("Password") ||
                            connectionString.ConnectionString.Contains("password"))
                        {
                            // The text is cut just after "Password=", dropping the password value
                            // and everything after it. For example,
                            // "Server=x;Password=abc;Timeout=5" becomes "Server=x;Password=".
                            var index = connectionString.ConnectionString.LastIndexOf("Password=", StringComparison.OrdinalIgnoreCase);
                            ConnectionString = connectionString.ConnectionString.Remove(index + 9);
                        }
                        else
                            ConnectionString = connectionString.ConnectionString;

                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                DebugLogFile.WriteError(ex, "Error creating ComponentBase status in ComponentDatabase.CreateMeWithDatabase()", LogTypeEnum.ErrorLog, Name, ConfigurationManager.AppSettings["PlatformGuid"]);
            }
        }
        /// <summary>
        /// Each client endpoint in the system.serviceModel/client configuration section becomes one
        /// dependency. Any failure reading the section is logged, and the list keeps whatever was
        /// added before the failure.
        /// </summary>
        public void UpdateDependency()
        {
            try
            {
                ClientSection cSection = ConfigurationManager.GetSection("system.serviceModel/client") as ClientSection;
                // The endpoint collection is read through the section's default (empty-named)
                // property.
                ChannelEndpointElementCollection endpointCollection = (ChannelEndpointElementCollection)cSection.ElementInformation.Properties[String.Empty].Value;
                foreach (ChannelEndpointElement endpointElement in endpointCollection)
                {
                    CreateDependency(endpointElement);
                }
            }
            catch (Exception ex)
            {
                DebugLogFile.WriteError(ex, "Error creating ComponentBase status in ComponentBase.CreateMe()", LogTypeEnum.ErrorLog, Name, ConfigurationManager.AppSettings["PlatformGuid"]);
            }
        }
        private void CreateDependency(ChannelEndpointElement endpointElement)
        {

            AddDependency(endpointElement.Address.Host, endpointElement.Address.ToString(), endpointElement.Name, endpointElement.Contract);

        }
        /// <summary>
        /// Dependencies only ever grows here, so calling this twice for the same endpoint adds two
        /// entries.
        /// </summary>
        public void AddDependency(string host, string endpoint, string configurationName, string contract)
        {
            try
            {
                DateTime start = DateTime.Now;
                // The contract is matched by type names ending with it. The first such type in the
                // calling assembly is used for the channel.
                if (CallingAssembly.GetTypes().Any(x => x.FullName.EndsWith(contract)))
                {
                    var dependantType = CallingAssembly.GetTypes().First(x => x.FullName.EndsWith(contract));
                    ChannelFactory2 factory;
                    // When Impersonation is set, the stored user, password and domain are passed
                    // as a NetworkCredential.
                    if (!Impersonation)
                        factory = new ChannelFactory2(dependantType, configurationName, endpoint);
                    else
                        factory = new ChannelFactory2(dependantType, configurationName, endpoint, new NetworkCredential(user, password, domain));


                    factory.CreateChannel();
                    factory.InvokeMethod("GetPlatformGuid", null);

                    // The ping time covers factory creation, channel creation and the
                    // GetPlatformGuid call, in seconds. For example, 250 ms gives 0.25.
                    double pingTime = (DateTime.Now - start).TotalSeconds;

                    // The status call is made after the timing, so its own duration isn't part of
                    // PingTime.
                    ComponentBase ansCB = factory.InvokeMethod("GetPlatormStatus", null) as ComponentBase;

                    ansCB.PingTime = pingTime;
                    ansCB.Endpoint = endpoint;
                    ansCB.IPAddress = host;
                    Dependencies.Add(ansCB);
                }
                else
                {
                    ComponentBase cb = new ComponentBase(contract.Split('.').First()) { Endpoint = endpoint, IPAddress = host };
                    Dependencies.Add(cb);
                }
            }
            catch (Exception ex)
            {
                ComponentBase cb = new ComponentBase(contract.Split('.').First()) { Endpoint = endpoint, IPAddress = host };
                Dependencies.Add(cb);
            }
        }
        #endregion Function(s)
    }
}
