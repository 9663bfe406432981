// Stands in for VMware.Vim (PowerCLI's vSphere SDK assembly, not served here). vCenter is a whole
// management plane that can't be had here: this plain stand-in holds the data and view types the
// callers build and read, and every call that would reach the server (login, views, tasks, file
// transfer) fails as an unreachable vCenter would.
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
        public string ServiceUrl { get; set; }

        public ServiceContent ServiceContent => throw Unreachable();

        public UserSession Login(string username, string password) => throw Unreachable();

        public void Logout() => throw Unreachable();

        public ViewBase GetView(ManagedObjectReference moRef, string[] properties) => throw Unreachable();

        public List<EntityViewBase> FindEntityViews(Type viewType, ManagedObjectReference beginEntity, NameValueCollection filter, string[] properties) => throw Unreachable();

        public void DownloadFile(string url, string fileName) => throw Unreachable();

        public void UploadFile(string url, string method, string fileName) => throw Unreachable();

        internal WebException Unreachable() => Vim.Unreachable(ServiceUrl);
    }

    internal static class Vim
    {
        internal static WebException Unreachable(string url) =>
            new WebException("VMware vSphere SDK stand-in: no vCenter is reached from here (" + url + ").", WebExceptionStatus.ConnectFailure);
    }

    // Views are only had from a logged-in client, which the stand-in never gives.
    public class ViewBase
    {
        public VimClient Client { get; set; }
        public ManagedObjectReference MoRef { get; set; }

        public void UpdateViewData(params string[] properties) => throw Vim.Unreachable(Client?.ServiceUrl);

        protected Exception Unreachable() => Vim.Unreachable(Client?.ServiceUrl);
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
