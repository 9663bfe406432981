/*
 * Describes a component's status for serialization: its name, credentials, ping time, address,
 * dependencies and libraries, plus a connection string read from the application configuration.
 * Both constructors fill ConnectionString through UpdateConnectionStrings, and the parameterless
 * one also takes Name from the calling assembly.
 */
using System;
using RALVIDOR.Base;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Reflection;
using System.Configuration;

namespace RALVIDOR.Products
{
    [Serializable]
    [KnownType(typeof(Assembly))]
	public class ComponentStatus
    {

        private Assembly _callingAssembly;
        public bool Impersonation { get; set; }
        public string User { get; set; }
        public string Password { get; set; }
        public string Domain { get; set; }
        public string Name { get; set; }

        public double PingTime { get; set; }

        public string IPAddress { get; set; }
        public string Endpoint { get; set; }

        public ObservableCollection<ComponentStatus> DependenciesView
        {
            // Each read wraps a new copy of Dependencies, so changes made to the returned
            // collection do not reach the list; a null Dependencies makes this getter throw
            // ArgumentNullException.
            get { return new ObservableCollection<ComponentStatus>(Dependencies); }
        }
        public List<ComponentStatus> Dependencies { get; set; }        
        public List<DesignPoolLibrary> Libraries { get; set; }
        public string ConnectionString { get; set; }
        
        public ComponentStatus()
        {
            // GetCallingAssembly returns the assembly of the method that invoked this constructor,
            // so Name becomes that assembly's simple name.
            _callingAssembly = Assembly.GetCallingAssembly();
            Name = _callingAssembly.GetName().Name;
            UpdateConnectionStrings();
        }
        public ComponentStatus(string name)
        {
            Name = name;
            UpdateConnectionStrings();
        }

        private void UpdateConnectionStrings()
        {
            try
            {
                // Only the first entry named FlowsterConnectionString is used; without one, or on
                // any configuration error swallowed below, ConnectionString stays null.
                foreach (ConnectionStringSettings connectionString in ConfigurationManager.ConnectionStrings)
                {
                    if (connectionString.Name == "FlowsterConnectionString")
                    {
                        if (connectionString.ConnectionString.Contains("Password") || connectionString.ConnectionString.Contains("password"))
                        {
                            // Cuts everything after the last "Password=", found
                            // case-insensitively: "Server=s;Password=abc;" has it at index 9, so
                            // Remove(18) leaves "Server=s;Password=".
                            int passwordLocation = connectionString.ConnectionString.LastIndexOf("Password=", StringComparison.OrdinalIgnoreCase);
                            ConnectionString = connectionString.ConnectionString.Remove(passwordLocation + 9);
                        }
                        else
                        {
                            ConnectionString = connectionString.ConnectionString;
                        }
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public void UpdateDependency()
        {
            const string controller = "api/ComponentStatus/UpdateDependency";
        }
        public void AddDependency(string host, string endpoint, string configurationName, string contract)
        {
            const string controller = "api/ComponentStatus/AddDependency";

            ComponentStatusDependency dependency = new ComponentStatusDependency()
                {
                    Host = host,
                    Endpoint = endpoint,
                    ConfigurationName = configurationName,
                    Contract = contract
                };
        }
    }
}
