// Stands in for the VMware vCloud Director .NET SDK (com.vmware.vcloud.sdk, not served here). vCloud
// Director is a cloud management plane that can't be had here: this plain stand-in holds the types
// the callers use, and every call that would reach the server fails as an unreachable one would.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using com.vmware.vcloud.api.rest.schema;
using Version = com.vmware.vcloud.sdk.constants.Version;

namespace com.vmware.vcloud.sdk.constants
{
    public enum Version { V1_5, V5_1, V5_5 }
}

namespace com.vmware.vcloud.sdk.utility
{
    public class VCloudException : Exception
    {
        public VCloudException(string message) : base(message)
        {
        }
    }

    public enum Levels { Critical, Error, Warning, Information, Verbose }

    public enum TraceLevel { Critical, Error, Warning, Information, Verbose }

    // The SDK's trace log, written to System.Diagnostics.Trace at or above the level set.
    public static class Logger
    {
        private static Levels level = Levels.Warning;

        public static void SourceLevel(Levels sourceLevel)
        {
            level = sourceLevel;
        }

        public static void Log(TraceLevel traceLevel, string message)
        {
            if ((int)traceLevel <= (int)level + 1)
            {
                System.Diagnostics.Trace.WriteLine(message, "vCloud SDK");
            }
        }
    }
}

namespace com.vmware.vcloud.sdk.functions
{
    internal static class Unreachable
    {
        internal static WebException At(string url) =>
            new WebException("vCloud Director SDK stand-in: no vCloud Director is reached from here (" + url + ").", WebExceptionStatus.ConnectFailure);
    }
}

namespace com.vmware.vcloud.sdk.functions.query
{
    internal static class QueryStandIn
    {
    }
}

namespace com.vmware.vcloud.api.rest.schema
{
    public class ResourceType
    {
        public string href { get; set; }
        public string type { get; set; }
    }

    public class ReferenceType : ResourceType
    {
        public string id { get; set; }
        public string name { get; set; }
    }

    public class EntityType : ResourceType
    {
        public string id { get; set; }
        public string name { get; set; }
        public string Description { get; set; }
        public int status { get; set; }
    }

    public class VAppTemplateType : EntityType
    {
        public bool ovfDescriptorUploaded { get; set; }
    }

    public class VAppType : EntityType
    {
        public bool deployed { get; set; }
    }

    public class VmType : EntityType
    {
    }

    public class VirtualSystemType
    {
    }

    public class CatalogItemType : EntityType
    {
        public ReferenceType Entity { get; set; }
    }

    public class UploadVAppTemplateParamsType
    {
        public string name { get; set; }
        public string Description { get; set; }
    }

    public class SourcedCompositionItemParamType
    {
        public ReferenceType Source { get; set; }
    }

    public class ComposeVAppParamsType
    {
        public string name { get; set; }
        public string Description { get; set; }
        public bool powerOn { get; set; }
        public bool deploy { get; set; }
        public SourcedCompositionItemParamType[] SourcedItem { get; set; }
    }
}

namespace com.vmware.vcloud.sdk
{
    public class vCloudClient
    {
        public vCloudClient(string vCloudUrl, Version version)
        {
            Url = vCloudUrl;
            Version = version;
        }

        public string Url { get; }
        public Version Version { get; }

        public void Login(string userName, string password) => throw functions.Unreachable.At(Url);

        public void Logout() => throw functions.Unreachable.At(Url);

        public ReferenceType GetOrgRefByName(string orgName) => throw functions.Unreachable.At(Url);
    }

    // An object read from the server; none is had from the stand-in, as no login succeeds.
    public abstract class VcloudEntity<T> where T : ResourceType
    {
        public ReferenceType Reference { get; protected set; }
        public T Resource { get; protected set; }
        public List<Task> Tasks { get; } = new List<Task>();

        public T GetResource() => Resource;

        protected static Exception Unreachable(vCloudClient client) => functions.Unreachable.At(client?.Url);
    }

    public class Task : VcloudEntity<EntityType>
    {
        public void WaitForTask(int timeout) => throw Unreachable(null);
    }

    public class Organization : VcloudEntity<EntityType>
    {
        public static Organization GetOrganizationByReference(vCloudClient client, ReferenceType orgRef) => throw Unreachable(client);

        public List<ReferenceType> GetVdcRefs() => throw Unreachable(null);

        public ReferenceType GetVdcRefByName(string vdcName) => throw Unreachable(null);

        public List<ReferenceType> GetCatalogRefs() => throw Unreachable(null);
    }

    public class Vdc : VcloudEntity<EntityType>
    {
        public static Vdc GetVdcByReference(vCloudClient client, ReferenceType vdcRef) => throw Unreachable(client);

        public Dictionary<string, ReferenceType> GetVappRefsByName() => throw Unreachable(null);

        public ReferenceType GetVappRefByName(string vappName) => throw Unreachable(null);

        public VappTemplate CreateVappTemplate(UploadVAppTemplateParamsType vappTemplateParams) => throw Unreachable(null);

        public Vapp ComposeVapp(ComposeVAppParamsType composeVAppParams) => throw Unreachable(null);
    }

    public class Catalog : VcloudEntity<EntityType>
    {
        public static Catalog GetCatalogByReference(vCloudClient client, ReferenceType catalogRef) => throw Unreachable(client);

        public CatalogItemType AddCatalogItem(CatalogItemType catalogItem) => throw Unreachable(null);
    }

    public class VappTemplate : VcloudEntity<VAppTemplateType>
    {
        public static VappTemplate GetVappTemplateByReference(vCloudClient client, ReferenceType vappTemplateRef) => throw Unreachable(client);

        public void UploadOVFFile(Stream ovfInputStream, long size) => throw Unreachable(null);

        public List<VappTemplate> GetChildren() => throw Unreachable(null);
    }

    public class Vapp : VcloudEntity<VAppType>
    {
        public static Vapp GetVappByReference(vCloudClient client, ReferenceType vappRef) => throw Unreachable(client);

        public List<VM> GetChildrenCynotec() => throw Unreachable(null);
    }

    public class VM : VcloudEntity<VmType>
    {
        public VirtualCpu GetCpu() => throw Unreachable(null);

        public List<VirtualDisk> GetDisks() => throw Unreachable(null);

        public List<ReferenceType> GetAttachedDisks() => throw Unreachable(null);

        public Task PowerOn() => throw Unreachable(null);

        public Task Delete() => throw Unreachable(null);

        public Task PowerOff() => throw Unreachable(null);

        public Task CreateSnapshot(string name, string description, bool memory, bool quiesce) => throw Unreachable(null);
    }

    // A VM's CPU section as read from the server: the counts are kept on the object.
    public class VirtualCpu
    {
        private int coresPerSocket;
        private int noOfCpus;

        public int GetCoresPerSocket() => coresPerSocket;

        public void SetCoresPerSocket(int cores) => coresPerSocket = cores;

        public int GetNoOfCpus() => noOfCpus;

        public void SetNoOfCpus(int cpus) => noOfCpus = cpus;
    }

    public class VirtualDisk
    {
        private ulong hardDiskSize;
        private string hardDiskBusType;

        public ulong GetHardDiskSize() => hardDiskSize;

        public string GetHardDiskBusType() => hardDiskBusType;
    }
}
