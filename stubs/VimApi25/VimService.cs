// Stands in for VimApi25 (the VMware vSphere 2.5 SDK web-service proxy, not served here). vSphere is
// a whole management plane that can't be had here: this plain stand-in holds the data types the
// callers build and read; its service calls reach the in-memory vCenter (VCenter.cs) made at its Url,
// and at any other address they fail as an unreachable vCenter would.
using System;
using System.Net;

namespace VimApi25
{
    public class ManagedObjectReference
    {
        public string type { get; set; }
        public string Value { get; set; }
    }

    public class ServiceContent
    {
        public ManagedObjectReference rootFolder { get; set; }
        public ManagedObjectReference propertyCollector { get; set; }
        public ManagedObjectReference searchIndex { get; set; }
        public ManagedObjectReference sessionManager { get; set; }
        public ManagedObjectReference customFieldsManager { get; set; }
        public ManagedObjectReference customizationSpecManager { get; set; }
        public ManagedObjectReference ovfManager { get; set; }
        public AboutInfo about { get; set; }
    }

    public class UserSession
    {
        public string key { get; set; }
        public string userName { get; set; }
    }

    public class SelectionSpec
    {
        public string name { get; set; }
    }

    public class ObjectSpec
    {
        public ManagedObjectReference obj { get; set; }
        public bool skip { get; set; }
        public SelectionSpec[] selectSet { get; set; }
    }

    public class PropertySpec
    {
        public string type { get; set; }
        public bool all { get; set; }
        public bool allSpecified { get; set; }
        public string[] pathSet { get; set; }
    }

    public class PropertyFilterSpec
    {
        public PropertySpec[] propSet { get; set; }
        public ObjectSpec[] objectSet { get; set; }
    }

    public class DynamicProperty
    {
        public string name { get; set; }
        public object val { get; set; }
    }

    public class ObjectContent
    {
        public ManagedObjectReference obj { get; set; }
        public DynamicProperty[] propSet { get; set; }
    }

    public class TaskInfo
    {
        public string key { get; set; }
        public ManagedObjectReference task { get; set; }
        public string name { get; set; }
        public object result { get; set; }
        public TaskInfoState state { get; set; }
        public LocalizedMethodFault error { get; set; }
    }

    public class CustomFieldDef
    {
        public int key { get; set; }
        public string name { get; set; }
    }

    public class CustomFieldValue
    {
        public int key { get; set; }
    }

    public class CustomFieldStringValue : CustomFieldValue
    {
        public string value { get; set; }
    }

    public partial class VimService : IDisposable
    {
        public string Url { get; set; }
        public string UserAgent { get; set; }
        public CookieContainer CookieContainer { get; set; }

        private string session;

        public ServiceContent RetrieveServiceContent(ManagedObjectReference _this) => Server().Content;

        public UserSession Login(ManagedObjectReference _this, string userName, string password, string locale)
        {
            UserSession user = Server().Login(userName, password);
            session = user.key;
            return user;
        }

        public void Logout(ManagedObjectReference _this)
        {
            Server().Logout(session);
            session = null;
        }

        public ObjectContent[] RetrieveProperties(ManagedObjectReference _this, PropertyFilterSpec[] specSet) => Session().RetrieveProperties(specSet);

        public ManagedObjectReference FindByInventoryPath(ManagedObjectReference _this, string inventoryPath) => Session().FindByInventoryPath(inventoryPath);

        public void Dispose()
        {
        }

        // A call the in-memory vCenter doesn't carry out, or, at an address without one, unreachable.
        private Exception Unreachable() => VCenter.At(Url) == null
            ? (Exception)new WebException("VMware vSphere SDK stand-in: no vCenter is reached from here (" + Url + ").", WebExceptionStatus.ConnectFailure)
            : new NotSupportedException("VMware vSphere SDK stand-in: the in-memory vCenter at " + Url + " does not carry out this call.");

        private VCenter Server() => VCenter.At(Url) ?? throw Unreachable();

        /// <summary>The vCenter, once this service's session is checked.</summary>
        private VCenter Session()
        {
            VCenter vcenter = Server();
            vcenter.Check(session);
            return vcenter;
        }

        // An operation run as a task of the vCenter on an object of the type.
        private ManagedObjectReference Task(ManagedObjectReference _this, string type, string name, Func<VCenter, VCenter.ManagedObject, object> operation)
        {
            VCenter vcenter = Session();
            return vcenter.Run(_this, type, name, x => operation(vcenter, x));
        }

        // An ...Async call: the task runs, and its outcome goes to the completion event no caller handles.
        private void Background(Func<ManagedObjectReference> call)
        {
            try
            {
                call();
            }
            catch (Exception)
            {
            }
        }
    }
}
