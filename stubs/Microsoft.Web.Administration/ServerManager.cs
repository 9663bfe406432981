// Stand-in for IIS's management API: a plain in-process model of the web server's sites, their
// bindings, the application pools and configuration sections. All ServerManager instances of a
// process share one model; CommitChanges has nothing further to write. No IIS is touched.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace Microsoft.Web.Administration
{
    public enum ManagedPipelineMode
    {
        Integrated,
        Classic
    }

    public enum ObjectState
    {
        Starting,
        Started,
        Stopping,
        Stopped,
        Unknown
    }

    public enum ProcessModelIdentityType
    {
        LocalSystem,
        LocalService,
        NetworkService,
        SpecificUser,
        ApplicationPoolIdentity
    }

    public sealed class ServerManager : IDisposable
    {
        private static readonly SiteCollection sites = new SiteCollection();
        private static readonly ApplicationPoolCollection applicationPools = new ApplicationPoolCollection();
        private static readonly Dictionary<string, Configuration> configurations = new Dictionary<string, Configuration>(StringComparer.OrdinalIgnoreCase);

        public SiteCollection Sites { get { return sites; } }

        public ApplicationPoolCollection ApplicationPools { get { return applicationPools; } }

        public Configuration GetApplicationHostConfiguration()
        {
            return ConfigurationFor("applicationHost");
        }

        public Configuration GetWebConfiguration(string siteName)
        {
            return ConfigurationFor("web:" + siteName);
        }

        public void CommitChanges()
        {
        }

        public void Dispose()
        {
        }

        private static Configuration ConfigurationFor(string key)
        {
            lock (configurations)
            {
                Configuration configuration;
                if (!configurations.TryGetValue(key, out configuration))
                {
                    configuration = new Configuration();
                    configurations[key] = configuration;
                }
                return configuration;
            }
        }
    }

    public class Configuration
    {
        private readonly Dictionary<string, ConfigurationSection> sections = new Dictionary<string, ConfigurationSection>(StringComparer.OrdinalIgnoreCase);

        public ConfigurationSection GetSection(string sectionPath)
        {
            return GetSection(sectionPath, null);
        }

        public ConfigurationSection GetSection(string sectionPath, string locationPath)
        {
            string key = sectionPath + "|" + locationPath;
            ConfigurationSection section;
            if (!sections.TryGetValue(key, out section))
            {
                section = new ConfigurationSection();
                sections[key] = section;
            }
            return section;
        }
    }

    public class ConfigurationElement
    {
        private readonly Dictionary<string, object> attributes = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public ConfigurationElement() { }

        internal ConfigurationElement(string elementTagName)
        {
            ElementTagName = elementTagName;
        }

        public string ElementTagName { get; private set; }

        public object this[string attributeName]
        {
            get
            {
                object value;
                return attributes.TryGetValue(attributeName, out value) ? value : null;
            }
            set { attributes[attributeName] = value; }
        }
    }

    public class ConfigurationSection : ConfigurationElement
    {
        private readonly ConfigurationElementCollection collection = new ConfigurationElementCollection();

        public ConfigurationElementCollection GetCollection()
        {
            return collection;
        }
    }

    public class ConfigurationElementCollection : ConfigurationElement, IEnumerable<ConfigurationElement>
    {
        private readonly List<ConfigurationElement> elements = new List<ConfigurationElement>();

        public int Count { get { return elements.Count; } }

        public ConfigurationElement CreateElement(string elementTagName)
        {
            return new ConfigurationElement(elementTagName);
        }

        public ConfigurationElement AddAt(int index, ConfigurationElement element)
        {
            elements.Insert(index, element);
            return element;
        }

        public IEnumerator<ConfigurationElement> GetEnumerator() { return elements.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class Site
    {
        internal Site(string name, long id)
        {
            Name = name;
            Id = id;
            Bindings = new BindingCollection();
            ApplicationDefaults = new ApplicationDefaults();
            Applications = new ApplicationCollection();
            State = ObjectState.Started;
        }

        public string Name { get; private set; }
        public long Id { get; private set; }
        public string PhysicalPath { get; set; }
        public bool ServerAutoStart { get; set; }
        public BindingCollection Bindings { get; private set; }
        public ApplicationDefaults ApplicationDefaults { get; private set; }
        public ApplicationCollection Applications { get; private set; }
        public ObjectState State { get; private set; }

        public ObjectState Stop()
        {
            return State = ObjectState.Stopped;
        }
    }

    /// <summary>An application of a site (the installer's IIS clean-up reads its pool and first virtual directory).</summary>
    public class Application
    {
        public Application()
        {
            VirtualDirectories = new VirtualDirectoryCollection();
        }

        public string ApplicationPoolName { get; set; }
        public VirtualDirectoryCollection VirtualDirectories { get; private set; }
    }

    public class ApplicationCollection : List<Application> { }

    public class VirtualDirectory
    {
        public string PhysicalPath { get; set; }
    }

    public class VirtualDirectoryCollection : List<VirtualDirectory> { }

    public class ApplicationDefaults
    {
        public string ApplicationPoolName { get; set; }
    }

    public class SiteCollection : IEnumerable<Site>
    {
        private readonly List<Site> sites = new List<Site>();

        public Site this[string name]
        {
            get { lock (sites) return sites.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }

        public Site Add(string name, string bindingProtocol, string bindingInformation, string physicalPath)
        {
            lock (sites)
            {
                var site = new Site(name, sites.Count == 0 ? 1 : sites.Max(s => s.Id) + 1) { PhysicalPath = physicalPath };
                site.Bindings.Add(bindingInformation, bindingProtocol);
                sites.Add(site);
                return site;
            }
        }

        public void Remove(Site site)
        {
            lock (sites) sites.Remove(site);
        }

        public IEnumerator<Site> GetEnumerator() { lock (sites) return sites.ToList().GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>A site binding; BindingInformation is "address:port:host".</summary>
    public class Binding
    {
        internal Binding(string bindingInformation, string protocol)
        {
            BindingInformation = bindingInformation;
            Protocol = protocol;
        }

        public string Protocol { get; private set; }
        public string BindingInformation { get; private set; }
        public byte[] CertificateHash { get; set; }
        public string CertificateStoreName { get; set; }

        public string Host
        {
            get
            {
                string[] parts = BindingInformation.Split(':');
                return parts.Length > 2 ? parts[2] : string.Empty;
            }
        }

        public IPEndPoint EndPoint
        {
            get
            {
                string[] parts = BindingInformation.Split(':');
                IPAddress address;
                int port;
                if (parts.Length < 2 || !int.TryParse(parts[1], out port)) return null;
                if (!IPAddress.TryParse(parts[0], out address)) address = IPAddress.Any;
                return new IPEndPoint(address, port);
            }
        }
    }

    public class BindingCollection : IEnumerable<Binding>
    {
        private readonly List<Binding> bindings = new List<Binding>();

        public int Count { get { return bindings.Count; } }

        public Binding this[int index] { get { return bindings[index]; } }

        public Binding Add(string bindingInformation, string bindingProtocol)
        {
            var binding = new Binding(bindingInformation, bindingProtocol);
            bindings.Add(binding);
            return binding;
        }

        /// <summary>Adds an https binding that uses the certificate with this hash from the named store.</summary>
        public Binding Add(string bindingInformation, byte[] certificateHash, string certificateStoreName)
        {
            var binding = new Binding(bindingInformation, "https") { CertificateHash = certificateHash, CertificateStoreName = certificateStoreName };
            bindings.Add(binding);
            return binding;
        }

        public void Remove(Binding binding)
        {
            bindings.Remove(binding);
        }

        public void Clear()
        {
            bindings.Clear();
        }

        public IEnumerator<Binding> GetEnumerator() { return bindings.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class ApplicationPoolProcessModel
    {
        public ProcessModelIdentityType IdentityType { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public TimeSpan IdleTimeout { get; set; }
    }

    public class ApplicationPool
    {
        internal ApplicationPool(string name)
        {
            Name = name;
            ProcessModel = new ApplicationPoolProcessModel();
            State = ObjectState.Started;
        }

        public string Name { get; private set; }
        public string ManagedRuntimeVersion { get; set; }
        public ManagedPipelineMode ManagedPipelineMode { get; set; }
        public bool Enable32BitAppOnWin64 { get; set; }
        public bool AutoStart { get; set; }
        public ApplicationPoolProcessModel ProcessModel { get; private set; }
        public ObjectState State { get; private set; }

        public ObjectState Stop()
        {
            return State = ObjectState.Stopped;
        }
    }

    public class ApplicationPoolCollection : IEnumerable<ApplicationPool>
    {
        private readonly List<ApplicationPool> pools = new List<ApplicationPool>();

        public ApplicationPool this[string name]
        {
            get { lock (pools) return pools.FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }

        public ApplicationPool Add(string name)
        {
            lock (pools)
            {
                var pool = new ApplicationPool(name);
                pools.Add(pool);
                return pool;
            }
        }

        public void Remove(ApplicationPool pool)
        {
            lock (pools) pools.Remove(pool);
        }

        public IEnumerator<ApplicationPool> GetEnumerator() { lock (pools) return pools.ToList().GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
