// Stand-in for Microsoft.Web.Administration (the IIS configuration API, Windows-only, not served).
// IIS does not exist here: a ServerManager sees no sites and no application pools, so the
// installer's IIS clean-up steps find nothing to stop or remove. Only the members the installer
// helper library (115) calls.
using System;
using System.Collections.Generic;

namespace Microsoft.Web.Administration
{
    public enum ObjectState { Starting = 0, Started = 1, Stopping = 2, Stopped = 3, Unknown = 4 }

    public class ServerManager : IDisposable
    {
        public SiteCollection Sites { get; } = new SiteCollection();

        public ApplicationPoolCollection ApplicationPools { get; } = new ApplicationPoolCollection();

        // Nothing to write: no IIS configuration store exists here.
        public void CommitChanges() { }

        public void Dispose() { }
    }

    public class SiteCollection : List<Site> { }

    public class ApplicationPoolCollection : List<ApplicationPool> { }

    public class ApplicationCollection : List<Application> { }

    public class VirtualDirectoryCollection : List<VirtualDirectory> { }

    public class Site
    {
        public string Name { get; set; }
        public ObjectState State { get; private set; } = ObjectState.Started;
        public bool ServerAutoStart { get; set; } = true;
        public ApplicationCollection Applications { get; } = new ApplicationCollection();

        public ObjectState Stop() { return State = ObjectState.Stopped; }
    }

    public class Application
    {
        public string ApplicationPoolName { get; set; }
        public VirtualDirectoryCollection VirtualDirectories { get; } = new VirtualDirectoryCollection();
    }

    public class VirtualDirectory
    {
        public string PhysicalPath { get; set; }
    }

    public class ApplicationPool
    {
        public string Name { get; set; }
        public ObjectState State { get; private set; } = ObjectState.Started;

        public ObjectState Stop() { return State = ObjectState.Stopped; }
    }
}
