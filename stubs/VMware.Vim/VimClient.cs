// Stands in for VMware.Vim (PowerCLI's vSphere SDK assembly, not served here). vCenter is a whole
// management plane that can't be had here: this plain stand-in holds the data and view types the
// callers build and read; a client reaches the in-memory vCenter (VCenter.cs) made at its ServiceUrl,
// and at any other address every call (login, views, tasks, file transfer) fails as an unreachable
// vCenter would.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;

namespace VMware.Vim
{
    public class ManagedObjectReference
    {
        public string Type { get; set; }
        public string Value { get; set; }

        public override string ToString() => Type + "-" + Value;
    }

    public interface VimClient
    {
        string ServiceUrl { get; set; }
        ServiceContent ServiceContent { get; }
        UserSession Login(string username, string password);
        void Logout();
        ViewBase GetView(ManagedObjectReference moRef, string[] properties);
        List<EntityViewBase> FindEntityViews(Type viewType, ManagedObjectReference beginEntity, NameValueCollection filter, string[] properties);
        void DownloadFile(string url, string fileName);
        void UploadFile(string url, string method, string fileName);
    }

    public class VimClientImpl : VimClient
    {
        private string session;

        public string ServiceUrl { get; set; }

        public ServiceContent ServiceContent => Server().Content;

        public UserSession Login(string username, string password)
        {
            UserSession user = Server().Login(username, password);
            session = user.Key;
            return user;
        }

        public void Logout()
        {
            Server().Logout(session);
            session = null;
        }

        public ViewBase GetView(ManagedObjectReference moRef, string[] properties)
        {
            ViewBase view = Session().Find(moRef);
            view.Client = this;
            return view;
        }

        public List<EntityViewBase> FindEntityViews(Type viewType, ManagedObjectReference beginEntity, NameValueCollection filter, string[] properties)
        {
            List<EntityViewBase> views = Session().FindEntities(viewType, beginEntity, filter);
            views?.ForEach(x => x.Client = this);
            return views;
        }

        public void DownloadFile(string url, string fileName) => throw Vim.NotCarriedOut(ServiceUrl);

        public void UploadFile(string url, string method, string fileName) => throw Vim.NotCarriedOut(ServiceUrl);

        internal WebException Unreachable() => Vim.Unreachable(ServiceUrl);

        private VCenter Server() => VCenter.At(ServiceUrl) ?? throw Unreachable();

        /// <summary>The vCenter, once this client's session is checked.</summary>
        internal VCenter Session()
        {
            VCenter vcenter = Server();
            vcenter.Check(session);
            return vcenter;
        }
    }

    internal static class Vim
    {
        internal static WebException Unreachable(string url) =>
            new WebException("VMware vSphere SDK stand-in: no vCenter is reached from here (" + url + ").", WebExceptionStatus.ConnectFailure);

        // A call the in-memory vCenter doesn't carry out, or, at an address without one, unreachable.
        internal static Exception NotCarriedOut(string url) => VCenter.At(url) == null
            ? (Exception)Unreachable(url)
            : new NotSupportedException("VMware vSphere SDK stand-in: the in-memory vCenter at " + url + " does not carry out this call.");
    }

    // Views are had from a logged-in client: they are the in-memory vCenter's own objects, so they
    // are always current, and their operations go to that vCenter through the client's session.
    public class ViewBase
    {
        public VimClient Client { get; set; }
        public ManagedObjectReference MoRef { get; set; }

        public void UpdateViewData(params string[] properties) => Server();

        protected Exception Unreachable() => Vim.NotCarriedOut(Client?.ServiceUrl);

        internal VCenter Server() => (Client as VimClientImpl)?.Session() ?? throw Vim.Unreachable(Client?.ServiceUrl);

        /// <summary>Runs an operation on this object as a task of its vCenter.</summary>
        internal ManagedObjectReference Task(string name, Func<VCenter, object> operation)
        {
            VCenter vcenter = Server();
            return vcenter.Run(this, name, () => operation(vcenter));
        }
    }

    public class EntityViewBase : ViewBase
    {
        public string Name { get; set; }
        public ManagedObjectReference Parent { get; set; }
        public ManagedEntityStatus OverallStatus { get; set; }
        public CustomFieldValue[] CustomValue { get; set; }
        public ManagedObjectReference[] RecentTask { get; set; }

        public ManagedObjectReference Rename_Task(string newName) => throw Unreachable();
        public ManagedObjectReference Destroy_Task() => throw Unreachable();
        public void Rename(string newName) => throw Unreachable();
        public void Destroy() => throw Unreachable();
    }

    public enum ManagedEntityStatus { gray, green, yellow, red }

    public class DynamicData
    {
        internal DynamicData Copy() => (DynamicData)MemberwiseClone();
    }

    public class UserSession : DynamicData
    {
        public string Key { get; set; }
        public string UserName { get; set; }
        public string FullName { get; set; }
    }

    public class CustomFieldValue : DynamicData
    {
        public int Key { get; set; }
    }

    public class CustomFieldStringValue : CustomFieldValue
    {
        public string Value { get; set; }
    }

    public class CustomFieldDef : DynamicData
    {
        public int Key { get; set; }
        public string Name { get; set; }
        public string ManagedObjectType { get; set; }
    }

    public class ServiceContent : DynamicData
    {
        public ManagedObjectReference RootFolder { get; set; }
        public ManagedObjectReference PropertyCollector { get; set; }
        public ManagedObjectReference SearchIndex { get; set; }
        public ManagedObjectReference SessionManager { get; set; }
        public ManagedObjectReference CustomFieldsManager { get; set; }
        public ManagedObjectReference CustomizationSpecManager { get; set; }
        public ManagedObjectReference FileManager { get; set; }
        public ManagedObjectReference VirtualDiskManager { get; set; }
        public ManagedObjectReference OvfManager { get; set; }
        public ManagedObjectReference TaskManager { get; set; }
        public ManagedObjectReference EventManager { get; set; }
        public ManagedObjectReference ViewManager { get; set; }
        public ManagedObjectReference GuestOperationsManager { get; set; }
        public AboutInfo About { get; set; }
    }

    public class AboutInfo : DynamicData
    {
        public string Name { get; set; }
        public string FullName { get; set; }
        public string Version { get; set; }
        public string Build { get; set; }
        public string ApiVersion { get; set; }
        public string InstanceUuid { get; set; }
    }
}
