// Stands in for VMware.Vim (PowerCLI's vSphere SDK assembly, not served here): the data objects,
// managed-object views and enums the callers use. View methods reach the server and fail as an
// unreachable vCenter would.
using System;

namespace VMware.Vim
{
    public class VirtualMachine : ManagedEntity
    {
        public ManagedObjectReference PowerOnVM_Task(ManagedObjectReference host) => Task("PowerOnVM_Task", x => x.PowerOn(this, host));
        public void PowerOnVM(ManagedObjectReference host) => Server().PowerOn(this, host);
        public ManagedObjectReference PowerOffVM_Task() => Task("PowerOffVM_Task", x => x.PowerOff(this));
        public void PowerOffVM() => Server().PowerOff(this);
        public ManagedObjectReference ResetVM_Task() => throw Unreachable();
        public void ResetVM() => throw Unreachable();
        public ManagedObjectReference SuspendVM_Task() => throw Unreachable();
        public void SuspendVM() => throw Unreachable();
        public void ShutdownGuest() => throw Unreachable();
        public void RebootGuest() => throw Unreachable();
        public void StandbyGuest() => throw Unreachable();
        public void AnswerVM(string questionId, string answerChoice) => throw Unreachable();
        public ManagedObjectReference CreateScreenshot_Task() => throw Unreachable();
        public string CreateScreenshot() => throw Unreachable();
        public ManagedObjectReference CreateSecondaryVM_Task(ManagedObjectReference host) => throw Unreachable();
        public ManagedObjectReference CreateSecondaryVM(ManagedObjectReference host) => throw Unreachable();
        public ManagedObjectReference EnableSecondaryVM_Task(ManagedObjectReference vm, ManagedObjectReference host) => throw Unreachable();
        public void EnableSecondaryVM(ManagedObjectReference vm, ManagedObjectReference host) => throw Unreachable();
        public ManagedObjectReference DisableSecondaryVM_Task(ManagedObjectReference vm) => throw Unreachable();
        public void DisableSecondaryVM(ManagedObjectReference vm) => throw Unreachable();
        public ManagedObjectReference CreateSnapshot_Task(string name, string description, bool memory, bool quiesce) => Task("CreateSnapshot_Task", x => x.CreateSnapshot(this, name, description, memory, quiesce));
        public ManagedObjectReference CreateSnapshot(string name, string description, bool memory, bool quiesce) => Server().CreateSnapshot(this, name, description, memory, quiesce);
        public ManagedObjectReference CustomizeVM_Task(CustomizationSpec spec) => throw Unreachable();
        public void DefragmentAllDisks() => throw Unreachable();
        public void MarkAsTemplate() => throw Unreachable();
        public void MountToolsInstaller() => throw Unreachable();
        public void UnmountToolsInstaller() => throw Unreachable();
        public ManagedObjectReference ReconfigVM_Task(VirtualMachineConfigSpec spec) => Task("ReconfigVM_Task", x => x.Reconfigure(this, spec));
        public void ReconfigVM(VirtualMachineConfigSpec spec) => Server().Reconfigure(this, spec);
        public void RefreshStorageInfo() => throw Unreachable();
        public ManagedObjectReference RelocateVM_Task(VirtualMachineRelocateSpec spec, VirtualMachineMovePriority? priority) => throw Unreachable();
        public void RelocateVM(VirtualMachineRelocateSpec spec, VirtualMachineMovePriority? priority) => throw Unreachable();
        public ManagedObjectReference RemoveAllSnapshots_Task(bool? consolidate) => Task("RemoveAllSnapshots_Task", x => x.RemoveAllSnapshots(this));
        public void RemoveAllSnapshots(bool? consolidate) => Server().RemoveAllSnapshots(this);
        public void ResetGuestInformation() => throw Unreachable();
        public ManagedObjectReference RevertToCurrentSnapshot_Task(ManagedObjectReference host, bool? suppressPowerOn) => Task("RevertToCurrentSnapshot_Task", x => x.RevertToCurrent(this, host, suppressPowerOn));
        public void RevertToCurrentSnapshot(ManagedObjectReference host, bool? suppressPowerOn) => Server().RevertToCurrent(this, host, suppressPowerOn);
        public void SetScreenResolution(int width, int height) => throw Unreachable();
        public void UnregisterVM() => throw Unreachable();
        public ManagedObjectReference UpgradeTools_Task(string installerOptions) => throw Unreachable();
        public ManagedObjectReference UpgradeVM_Task(string version) => throw Unreachable();
        public void UpgradeVM(string version) => throw Unreachable();
        public ManagedObjectReference CloneVM_Task(ManagedObjectReference folder, string name, VirtualMachineCloneSpec spec) => Task("CloneVM_Task", x => x.Clone(this, folder, name, spec));
        public ManagedObjectReference CloneVM(ManagedObjectReference folder, string name, VirtualMachineCloneSpec spec) => Server().Clone(this, folder, name, spec);
        public ManagedObjectReference ExportVm() => throw Unreachable();
        public VirtualMachineConfigInfo Config { get; set; }
        public VirtualMachineSummary Summary { get; set; }
        public VirtualMachineRuntimeInfo Runtime { get; set; }
        public GuestInfo Guest { get; set; }
        public VirtualMachineSnapshotInfo Snapshot { get; set; }
        public ManagedObjectReference[] Datastore { get; set; }
        public ManagedObjectReference[] Network { get; set; }
        public ManagedObjectReference ResourcePool { get; set; }
        public ManagedObjectReference EnvironmentBrowser { get; set; }
        public ManagedObjectReference ParentVApp { get; set; }
        public VirtualMachineCapability Capability { get; set; }
    }

    public class HostSystem : ManagedEntity
    {
        public ManagedObjectReference DisconnectHost_Task() => throw Unreachable();
        public void DisconnectHost() => throw Unreachable();
        public ManagedObjectReference PowerDownHostToStandBy_Task(int timeoutSec, bool? evacuatePoweredOffVms) => throw Unreachable();
        public void PowerDownHostToStandBy(int timeoutSec, bool? evacuatePoweredOffVms) => throw Unreachable();
        public ManagedObjectReference ShutdownHost_Task(bool force) => throw Unreachable();
        public void ShutdownHost(bool force) => throw Unreachable();
        public ManagedObjectReference EnterMaintenanceMode_Task(int timeout, bool? evacuatePoweredOffVms, HostMaintenanceSpec maintenanceSpec) => throw Unreachable();
        public ManagedObjectReference ExitMaintenanceMode_Task(int timeout) => throw Unreachable();
        public ManagedObjectReference PowerUpHostFromStandBy_Task(int timeoutSec) => throw Unreachable();
        public ManagedObjectReference RebootHost_Task(bool force) => throw Unreachable();
        public ManagedObjectReference ReconnectHost_Task(HostConnectSpec cnxSpec, HostSystemReconnectSpec reconnectSpec) => throw Unreachable();
        public HostConfigInfo Config { get; set; }
        public HostListSummary Summary { get; set; }
        public HostRuntimeInfo Runtime { get; set; }
        public HostHardwareInfo Hardware { get; set; }
        public HostConfigManager ConfigManager { get; set; }
        public ManagedObjectReference[] Vm { get; set; }
        public ManagedObjectReference[] Datastore { get; set; }
        public ManagedObjectReference[] Network { get; set; }
    }

    public class Folder : ManagedEntity
    {
        public ManagedObjectReference CreateClusterEx(string name, ClusterConfigSpecEx spec) => throw Unreachable();
        public ManagedObjectReference CreateVM_Task(VirtualMachineConfigSpec config, ManagedObjectReference pool, ManagedObjectReference host) => throw Unreachable();
        public ManagedObjectReference CreateVM(VirtualMachineConfigSpec config, ManagedObjectReference pool, ManagedObjectReference host) => throw Unreachable();
        public ManagedObjectReference MoveIntoFolder_Task(ManagedObjectReference[] list) => throw Unreachable();
        public void MoveIntoFolder(ManagedObjectReference[] list) => throw Unreachable();
        public ManagedObjectReference[] ChildEntity { get; set; }
        public string[] ChildType { get; set; }
    }

    public class Datacenter : ManagedEntity
    {
        public ManagedObjectReference VmFolder { get; set; }
        public ManagedObjectReference HostFolder { get; set; }
        public ManagedObjectReference DatastoreFolder { get; set; }
        public ManagedObjectReference NetworkFolder { get; set; }
        public ManagedObjectReference[] Datastore { get; set; }
        public ManagedObjectReference[] Network { get; set; }
    }

    public class Datastore : ManagedEntity
    {
        public DatastoreSummary Summary { get; set; }
        public DatastoreInfo Info { get; set; }
        public ManagedObjectReference Browser { get; set; }
        public ManagedObjectReference[] Vm { get; set; }
        public DatastoreHostMount[] Host { get; set; }
    }

    public class StoragePod : Folder
    {
        public StoragePodSummary Summary { get; set; }
    }

    public class ComputeResource : ManagedEntity
    {
        public ManagedObjectReference ResourcePool { get; set; }
        public ManagedObjectReference EnvironmentBrowser { get; set; }
        public ManagedObjectReference[] Host { get; set; }
        public ManagedObjectReference[] Datastore { get; set; }
        public ManagedObjectReference[] Network { get; set; }
        public ComputeResourceSummary Summary { get; set; }
    }

    public class ClusterComputeResource : ComputeResource
    {
        public ManagedObjectReference ReconfigureCluster_Task(ClusterConfigSpec spec, bool modify) => throw Unreachable();
        public ClusterConfigInfo Configuration { get; set; }
    }

    public class ResourcePool : ManagedEntity
    {
        public ManagedObjectReference[] resourcePool { get; set; }
        public void UpdateConfig(string name, ResourceConfigSpec config) => throw Unreachable();
        public ManagedObjectReference ImportVApp(ImportSpec spec, ManagedObjectReference folder, ManagedObjectReference host) => throw Unreachable();
        public ManagedObjectReference Owner { get; set; }
        public ManagedObjectReference[] Vm { get; set; }
        public ResourceConfigSpec Config { get; set; }
        public ResourcePoolSummary Summary { get; set; }
    }

    public class VirtualApp : ResourcePool
    {
        public ManagedObjectReference CloneVApp_Task(string name, ManagedObjectReference target, VAppCloneSpec spec) => throw Unreachable();
        public ManagedObjectReference ParentFolder { get; set; }
        public VAppConfigInfo VAppConfig { get; set; }
    }

    public class Network : ManagedEntity
    {
        public NetworkSummary Summary { get; set; }
        public ManagedObjectReference[] Host { get; set; }
        public ManagedObjectReference[] Vm { get; set; }
    }

    public class DistributedVirtualPortgroup : Network
    {
        public string[] PortKeys { get; set; }
        public string Key { get; set; }
        public DVPortgroupConfigInfo Config { get; set; }
    }

    public class SearchIndex : ViewBase
    {
        public ManagedObjectReference FindByInventoryPath(string inventoryPath) => Server().FindByInventoryPath(inventoryPath);
        public ManagedObjectReference FindByIp(ManagedObjectReference datacenter, string ip, bool vmSearch) => Server().FindByIp(datacenter, ip, vmSearch);
        public ManagedObjectReference FindChild(ManagedObjectReference entity, string name) => Server().FindChild(entity, name);
    }

    public class Task : ExtensibleManagedObject
    {
        public TaskInfo Info { get; set; }
    }

    public class ExtensibleManagedObject : ViewBase
    {
    }

    public class HttpNfcLease : ViewBase
    {
        public void HttpNfcLeaseAbort(LocalizedMethodFault fault) => throw Unreachable();
        public void HttpNfcLeaseComplete() => throw Unreachable();
        public void HttpNfcLeaseProgress(int percent) => throw Unreachable();
        public HttpNfcLeaseState State { get; set; }
        public HttpNfcLeaseInfo Info { get; set; }
        public int InitializeProgress { get; set; }
        public LocalizedMethodFault Error { get; set; }
    }

    public class EnvironmentBrowser : ViewBase
    {
        public VirtualMachineConfigOption QueryConfigOption(string key, ManagedObjectReference host) => throw Unreachable();
        public ConfigTarget QueryConfigTarget(ManagedObjectReference host) => throw Unreachable();
        public ManagedObjectReference DatastoreBrowser { get; set; }
    }

    public class VirtualMachineSnapshot : ExtensibleManagedObject
    {
        public ManagedObjectReference RemoveSnapshot_Task(bool removeChildren, bool? consolidate) => Task("RemoveSnapshot_Task", x => x.RemoveSnapshot(this, removeChildren));
        public ManagedObjectReference RevertToSnapshot_Task(ManagedObjectReference host, bool? suppressPowerOn) => Task("RevertToSnapshot_Task", x => x.Revert(this, host, suppressPowerOn));
        public VirtualMachineConfigInfo Config { get; set; }

        // The in-memory vCenter's hold of the snapshot: its machine, parent, node of the tree, and
        // whether the memory was kept.
        internal VirtualMachine Machine;
        internal VirtualMachineSnapshot ParentSnapshot;
        internal VirtualMachineSnapshotTree Tree;
        internal bool Memory;
    }

    public class HostNetworkSystem : ExtensibleManagedObject
    {
        public void AddPortGroup(HostPortGroupSpec portgrp) => throw Unreachable();
        public string AddVirtualNic(string portgroup, HostVirtualNicSpec nic) => throw Unreachable();
        public void AddVirtualSwitch(string vswitchName, HostVirtualSwitchSpec spec) => throw Unreachable();
        public void RemoveVirtualNic(string device) => throw Unreachable();
        public void RemoveVirtualSwitch(string vswitchName) => throw Unreachable();
        public void UpdatePortGroup(string pgName, HostPortGroupSpec portgrp) => throw Unreachable();
        public void UpdateVirtualSwitch(string vswitchName, HostVirtualSwitchSpec spec) => throw Unreachable();
        public HostNetworkInfo NetworkInfo { get; set; }
    }

    public class HostStorageSystem : ExtensibleManagedObject
    {
        public void AddInternetScsiSendTargets(string iScsiHbaDevice, HostInternetScsiHbaSendTarget[] targets) => throw Unreachable();
        public void RemoveInternetScsiSendTargets(string iScsiHbaDevice, HostInternetScsiHbaSendTarget[] targets) => throw Unreachable();
        public void RescanAllHba() => throw Unreachable();
        public void RescanVmfs() => throw Unreachable();
        public void SetMultipathLunPolicy(string lunId, HostMultipathInfoLogicalUnitPolicy policy) => throw Unreachable();
        public HostStorageDeviceInfo StorageDeviceInfo { get; set; }
        public HostFileSystemVolumeInfo FileSystemVolumeInfo { get; set; }
    }

    public class HostDatastoreSystem : ViewBase
    {
        public ManagedObjectReference CreateVmfsDatastore(VmfsDatastoreCreateSpec spec) => throw Unreachable();
        public HostScsiDisk[] QueryAvailableDisksForVmfs(ManagedObjectReference datastore) => throw Unreachable();
        public VmfsDatastoreOption[] QueryVmfsDatastoreCreateOptions(string devicePath, int? vmfsMajorVersion) => throw Unreachable();
        public void RemoveDatastore(ManagedObjectReference datastore) => throw Unreachable();
        public ManagedObjectReference[] Datastore { get; set; }
    }

    public class HostDatastoreBrowser : ViewBase
    {
        public ManagedObjectReference SearchDatastoreSubFolders_Task(string datastorePath, HostDatastoreBrowserSearchSpec searchSpec) => throw Unreachable();
    }

    public class OptionManager : ViewBase
    {
        public void UpdateOptions(OptionValue[] changedValue) => throw Unreachable();
        public OptionValue[] Setting { get; set; }
    }

    public class OvfManager : ViewBase
    {
        public OvfCreateImportSpecResult CreateImportSpec(string ovfDescriptor, ManagedObjectReference resourcePool, ManagedObjectReference datastore, OvfCreateImportSpecParams cisp) => throw Unreachable();
        public OvfCreateDescriptorResult CreateDescriptor(ManagedObjectReference obj, OvfCreateDescriptorParams cdp) => throw Unreachable();
    }

    public class CustomizationSpecManager : ViewBase
    {
        public void CreateCustomizationSpec(CustomizationSpecItem item) => throw Unreachable();
        public void DeleteCustomizationSpec(string name) => throw Unreachable();
        public CustomizationSpecItem GetCustomizationSpec(string name) => throw Unreachable();
        public CustomizationSpecInfo[] Info { get; set; }
    }

    public class CustomFieldsManager : ViewBase
    {
        public CustomFieldDef AddCustomFieldDef(string name, string moType, PrivilegePolicyDef fieldDefPolicy, PrivilegePolicyDef fieldPolicy) => throw Unreachable();
        public void SetField(ManagedObjectReference entity, int key, string value) => throw Unreachable();
        public CustomFieldDef[] Field { get; set; }
    }

    public class HostConfigManager : DynamicData
    {
        public ManagedObjectReference NetworkSystem { get; set; }
        public ManagedObjectReference StorageSystem { get; set; }
        public ManagedObjectReference DatastoreSystem { get; set; }
        public ManagedObjectReference AdvancedOption { get; set; }
        public ManagedObjectReference FirewallSystem { get; set; }
        public ManagedObjectReference ServiceSystem { get; set; }
    }

    public class TaskInfo : DynamicData
    {
        public string Key { get; set; }
        public string Name { get; set; }
        public string DescriptionId { get; set; }
        public string EntityName { get; set; }
        public ManagedObjectReference Task { get; set; }
        public ManagedObjectReference Entity { get; set; }
        public TaskInfoState State { get; set; }
        public object Result { get; set; }
        public LocalizedMethodFault Error { get; set; }
        public int? Progress { get; set; }
        public DateTime? StartTime { get; set; }
        public DateTime? CompleteTime { get; set; }
    }

    public enum TaskInfoState { queued, running, success, error }

    public class LocalizedMethodFault : DynamicData
    {
        public MethodFault Fault { get; set; }
        public string LocalizedMessage { get; set; }
    }

    public class MethodFault : DynamicData
    {
        public LocalizableMessage[] FaultMessage { get; set; }
    }

    public class VirtualMachineConfigInfo : DynamicData
    {
        public string Name { get; set; }
        public string GuestFullName { get; set; }
        public string GuestId { get; set; }
        public string Version { get; set; }
        public string Uuid { get; set; }
        public string InstanceUuid { get; set; }
        public string Annotation { get; set; }
        public string ChangeVersion { get; set; }
        public bool Template { get; set; }
        public VirtualHardware Hardware { get; set; }
        public VirtualMachineFileInfo Files { get; set; }
        public ToolsConfigInfo Tools { get; set; }
        public OptionValue[] ExtraConfig { get; set; }
        public ResourceAllocationInfo CpuAllocation { get; set; }
        public ResourceAllocationInfo MemoryAllocation { get; set; }
        public bool? CpuHotAddEnabled { get; set; }
        public bool? MemoryHotAddEnabled { get; set; }
    }

    public class VirtualHardware : DynamicData
    {
        public int NumCPU { get; set; }
        public int MemoryMB { get; set; }
        public int? NumCoresPerSocket { get; set; }
        public VirtualDevice[] Device { get; set; }
    }

    public class VirtualMachineFileInfo : DynamicData
    {
        public string VmPathName { get; set; }
        public string SnapshotDirectory { get; set; }
        public string SuspendDirectory { get; set; }
        public string LogDirectory { get; set; }
    }

    public class ToolsConfigInfo : DynamicData
    {
        public bool? AfterPowerOn { get; set; }
        public bool? AfterResume { get; set; }
        public bool? BeforeGuestReboot { get; set; }
        public bool? BeforeGuestShutdown { get; set; }
        public bool? BeforeGuestStandby { get; set; }
        public bool? SyncTimeWithHost { get; set; }
        public int? ToolsVersion { get; set; }
        public string ToolsUpgradePolicy { get; set; }
    }

    public class VirtualMachineSummary : DynamicData
    {
        public ManagedObjectReference Vm { get; set; }
        public VirtualMachineRuntimeInfo Runtime { get; set; }
        public VirtualMachineGuestSummary Guest { get; set; }
        public VirtualMachineConfigSummary Config { get; set; }
        public VirtualMachineStorageSummary Storage { get; set; }
        public VirtualMachineQuickStats QuickStats { get; set; }
        public ManagedEntityStatus OverallStatus { get; set; }
    }

    public class VirtualMachineConfigSummary : DynamicData
    {
        public string Name { get; set; }
        public string VmPathName { get; set; }
        public string GuestFullName { get; set; }
        public string GuestId { get; set; }
        public string Annotation { get; set; }
        public string Uuid { get; set; }
        public bool Template { get; set; }
        public int? MemorySizeMB { get; set; }
        public int? NumCpu { get; set; }
        public int? NumEthernetCards { get; set; }
        public int? NumVirtualDisks { get; set; }
    }

    public class VirtualMachineStorageSummary : DynamicData
    {
        public DateTime Timestamp { get; set; }
        public long Committed { get; set; }
        public long Uncommitted { get; set; }
        public long Unshared { get; set; }
    }

    public class VirtualMachineQuickStats : DynamicData
    {
        public int? OverallCpuUsage { get; set; }
        public int? GuestMemoryUsage { get; set; }
        public int? HostMemoryUsage { get; set; }
        public int? UptimeSeconds { get; set; }
    }

    public class VirtualMachineGuestSummary : DynamicData
    {
        public string GuestId { get; set; }
        public string GuestFullName { get; set; }
        public string HostName { get; set; }
        public string IpAddress { get; set; }
        public VirtualMachineToolsStatus? ToolsStatus { get; set; }
        public string ToolsVersionStatus { get; set; }
        public string ToolsRunningStatus { get; set; }
    }

    public class VirtualMachineRuntimeInfo : DynamicData
    {
        public ManagedObjectReference Host { get; set; }
        public VirtualMachineConnectionState ConnectionState { get; set; }
        public VirtualMachinePowerState PowerState { get; set; }
        public DateTime? BootTime { get; set; }
        public VirtualMachineQuestionInfo Question { get; set; }
        public int? MaxCpuUsage { get; set; }
        public int? MaxMemoryUsage { get; set; }
    }

    public class VirtualMachineQuestionInfo : DynamicData
    {
        public string Id { get; set; }
        public string Text { get; set; }
        public ChoiceOption Choice { get; set; }
    }

    public class ChoiceOption : DynamicData
    {
        public ElementDescription[] ChoiceInfo { get; set; }
        public int? DefaultIndex { get; set; }
    }

    public class ElementDescription : DynamicData
    {
        public string Key { get; set; }
        public string Label { get; set; }
        public string Summary { get; set; }
    }

    public enum VirtualMachinePowerState { poweredOff, poweredOn, suspended }

    public enum VirtualMachineConnectionState { connected, disconnected, orphaned, inaccessible, invalid }

    public enum VirtualMachineToolsStatus { toolsNotInstalled, toolsNotRunning, toolsOld, toolsOk }

    public class GuestInfo : DynamicData
    {
        public string GuestId { get; set; }
        public string GuestFullName { get; set; }
        public string HostName { get; set; }
        public string IpAddress { get; set; }
        public string GuestState { get; set; }
        public string ToolsVersion { get; set; }
        public string ToolsVersionStatus { get; set; }
        public string ToolsVersionStatus2 { get; set; }
        public string ToolsRunningStatus { get; set; }
        public VirtualMachineToolsStatus? ToolsStatus { get; set; }
        public GuestNicInfo[] Net { get; set; }
        public GuestDiskInfo[] Disk { get; set; }
        public GuestStackInfo[] IpStack { get; set; }
        public GuestScreenInfo Screen { get; set; }
    }

    public class GuestNicInfo : DynamicData
    {
        public string Network { get; set; }
        public string MacAddress { get; set; }
        public string[] IpAddress { get; set; }
        public bool Connected { get; set; }
        public int DeviceConfigId { get; set; }
    }

    public class GuestDiskInfo : DynamicData
    {
        public string DiskPath { get; set; }
        public long Capacity { get; set; }
        public long FreeSpace { get; set; }
    }

    public class GuestStackInfo : DynamicData
    {
    }

    public class GuestScreenInfo : DynamicData
    {
        public int Width { get; set; }
        public int Height { get; set; }
    }

    public class VirtualMachineSnapshotInfo : DynamicData
    {
        public ManagedObjectReference CurrentSnapshot { get; set; }
        public VirtualMachineSnapshotTree[] RootSnapshotList { get; set; }
    }

    public class VirtualMachineSnapshotTree : DynamicData
    {
        public ManagedObjectReference Snapshot { get; set; }
        public ManagedObjectReference Vm { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int? Id { get; set; }
        public DateTime CreateTime { get; set; }
        public VirtualMachinePowerState State { get; set; }
        public bool Quiesced { get; set; }
        public VirtualMachineSnapshotTree[] ChildSnapshotList { get; set; }
    }

    public class VirtualMachineCapability : DynamicData
    {
    }

    public class VirtualDevice : DynamicData
    {
        public int Key { get; set; }
        public int? ControllerKey { get; set; }
        public int? UnitNumber { get; set; }
        public Description DeviceInfo { get; set; }
        public VirtualDeviceBackingInfo Backing { get; set; }
        public VirtualDeviceConnectInfo Connectable { get; set; }
    }

    public class Description : DynamicData
    {
        public string Label { get; set; }
        public string Summary { get; set; }
    }

    public class VirtualDeviceConnectInfo : DynamicData
    {
        public bool StartConnected { get; set; }
        public bool AllowGuestControl { get; set; }
        public bool Connected { get; set; }
        public string Status { get; set; }
    }

    public class VirtualDeviceBackingInfo : DynamicData
    {
    }

    public class VirtualDeviceFileBackingInfo : VirtualDeviceBackingInfo
    {
        public string FileName { get; set; }
        public ManagedObjectReference Datastore { get; set; }
    }

    public class VirtualDeviceDeviceBackingInfo : VirtualDeviceBackingInfo
    {
        public string DeviceName { get; set; }
        public bool? UseAutoDetect { get; set; }
    }

    public class VirtualDeviceRemoteDeviceBackingInfo : VirtualDeviceBackingInfo
    {
        public string DeviceName { get; set; }
        public bool? UseAutoDetect { get; set; }
    }

    public class VirtualDisk : VirtualDevice
    {
        public long CapacityInKB { get; set; }
        public long? CapacityInBytes { get; set; }
        public SharesInfo Shares { get; set; }
        public StorageIOAllocationInfo StorageIOAllocation { get; set; }
    }

    public class VirtualDiskFlatVer2BackingInfo : VirtualDeviceFileBackingInfo
    {
        public string DiskMode { get; set; }
        public string Uuid { get; set; }
        public bool? ThinProvisioned { get; set; }
        public bool? EagerlyScrub { get; set; }
        public bool? Split { get; set; }
        public bool? WriteThrough { get; set; }
    }

    public class VirtualCdrom : VirtualDevice
    {
    }

    public class VirtualCdromIsoBackingInfo : VirtualDeviceFileBackingInfo
    {
    }

    public class VirtualCdromAtapiBackingInfo : VirtualDeviceDeviceBackingInfo
    {
    }

    public class VirtualCdromRemotePassthroughBackingInfo : VirtualDeviceRemoteDeviceBackingInfo
    {
        public bool Exclusive { get; set; }
    }

    public class VirtualCdromRemoteAtapiBackingInfo : VirtualDeviceRemoteDeviceBackingInfo
    {
    }

    public class VirtualEthernetCard : VirtualDevice
    {
        public string AddressType { get; set; }
        public string MacAddress { get; set; }
        public bool? WakeOnLanEnabled { get; set; }
    }

    public class VirtualE1000 : VirtualEthernetCard
    {
    }

    public class VirtualE1000e : VirtualEthernetCard
    {
    }

    public class VirtualPCNet32 : VirtualEthernetCard
    {
    }

    public class VirtualVmxnet : VirtualEthernetCard
    {
    }

    public class VirtualVmxnet2 : VirtualVmxnet
    {
    }

    public class VirtualVmxnet3 : VirtualVmxnet
    {
    }

    public class VirtualEthernetCardNetworkBackingInfo : VirtualDeviceDeviceBackingInfo
    {
        public ManagedObjectReference Network { get; set; }
    }

    public class VirtualEthernetCardDistributedVirtualPortBackingInfo : VirtualDeviceBackingInfo
    {
        public DistributedVirtualSwitchPortConnection Port { get; set; }
    }

    public class DistributedVirtualSwitchPortConnection : DynamicData
    {
        public string SwitchUuid { get; set; }
        public string PortgroupKey { get; set; }
        public string PortKey { get; set; }
    }

    public class VirtualController : VirtualDevice
    {
        public int BusNumber { get; set; }
        public int[] Device { get; set; }
    }

    public class VirtualIDEController : VirtualController
    {
    }

    public class VirtualSCSIController : VirtualController
    {
        public VirtualSCSISharing SharedBus { get; set; }
        public int? ScsiCtlrUnitNumber { get; set; }
        public bool? HotAddRemove { get; set; }
    }

    public enum VirtualSCSISharing { noSharing, physicalSharing, virtualSharing }

    public class VirtualLsiLogicSASController : VirtualSCSIController
    {
    }

    public class VirtualLsiLogicController : VirtualSCSIController
    {
    }

    public class VirtualBusLogicController : VirtualSCSIController
    {
    }

    public class ParaVirtualSCSIController : VirtualSCSIController
    {
    }

    public class VirtualMachineCloneSpec : DynamicData
    {
        public VirtualMachineRelocateSpec Location { get; set; }
        public bool Template { get; set; }
        public bool PowerOn { get; set; }
        public VirtualMachineConfigSpec Config { get; set; }
        public CustomizationSpec Customization { get; set; }
        public ManagedObjectReference Snapshot { get; set; }
    }

    public class VirtualMachineRelocateSpec : DynamicData
    {
        public ManagedObjectReference Datastore { get; set; }
        public ManagedObjectReference Pool { get; set; }
        public ManagedObjectReference Host { get; set; }
        public ManagedObjectReference Folder { get; set; }
        public VirtualMachineRelocateSpecDiskLocator[] Disk { get; set; }
        public ServiceLocator Service { get; set; }
        public VirtualDeviceConfigSpec[] DeviceChange { get; set; }
    }

    public class VirtualMachineRelocateSpecDiskLocator : DynamicData
    {
        public int DiskId { get; set; }
        public ManagedObjectReference Datastore { get; set; }
        public VirtualDeviceBackingInfo DiskBackingInfo { get; set; }
    }

    public class ServiceLocator : DynamicData
    {
        public string InstanceUuid { get; set; }
        public string Url { get; set; }
        public string SslThumbprint { get; set; }
        public ServiceLocatorCredential Credential { get; set; }
    }

    public class ServiceLocatorCredential : DynamicData
    {
    }

    public class ServiceLocatorNamePassword : ServiceLocatorCredential
    {
        public string Username { get; set; }
        public string Password { get; set; }
    }

    public class VirtualMachineConfigSpec : DynamicData
    {
        public VirtualMachineBootOptions BootOptions { get; set; }
        public VirtualMachineFlagInfo Flags { get; set; }
        public string Name { get; set; }
        public string GuestId { get; set; }
        public string Annotation { get; set; }
        public string Version { get; set; }
        public string Uuid { get; set; }
        public string ChangeVersion { get; set; }
        public int? NumCPUs { get; set; }
        public int? NumCoresPerSocket { get; set; }
        public long? MemoryMB { get; set; }
        public bool? CpuHotAddEnabled { get; set; }
        public bool? MemoryHotAddEnabled { get; set; }
        public VirtualDeviceConfigSpec[] DeviceChange { get; set; }
        public VirtualMachineFileInfo Files { get; set; }
        public OptionValue[] ExtraConfig { get; set; }
        public ResourceAllocationInfo CpuAllocation { get; set; }
        public ResourceAllocationInfo MemoryAllocation { get; set; }
        public ToolsConfigInfo Tools { get; set; }
    }

    public class VirtualDeviceConfigSpec : DynamicData
    {
        public VirtualDeviceConfigSpecOperation? Operation { get; set; }
        public VirtualDeviceConfigSpecFileOperation? FileOperation { get; set; }
        public VirtualDevice Device { get; set; }
    }

    public enum VirtualDeviceConfigSpecOperation { add, remove, edit }

    public enum VirtualDeviceConfigSpecFileOperation { create, destroy, replace }

    public class OptionValue : DynamicData
    {
        public string Key { get; set; }
        public object Value { get; set; }
    }

    public class ResourceAllocationInfo : DynamicData
    {
        public long? Reservation { get; set; }
        public long? Limit { get; set; }
        public bool? ExpandableReservation { get; set; }
        public SharesInfo Shares { get; set; }
    }

    public class SharesInfo : DynamicData
    {
        public int Shares { get; set; }
        public SharesLevel Level { get; set; }
    }

    public enum SharesLevel { low, normal, high, custom }

    public class StorageIOAllocationInfo : DynamicData
    {
        public long? Limit { get; set; }
        public SharesInfo Shares { get; set; }
    }

    public class ResourceConfigSpec : DynamicData
    {
        public DateTime? LastModified { get; set; }
        public ManagedObjectReference Entity { get; set; }
        public string ChangeVersion { get; set; }
        public ResourceAllocationInfo CpuAllocation { get; set; }
        public ResourceAllocationInfo MemoryAllocation { get; set; }
    }

    public class ResourcePoolSummary : DynamicData
    {
        public ResourceConfigSpec Config { get; set; }
        public ResourcePoolRuntimeInfo Runtime { get; set; }
        public string Name { get; set; }
    }

    public class VAppConfigInfo : DynamicData
    {
        public string Annotation { get; set; }
    }

    public class HostConfigInfo : DynamicData
    {
        public HostNetworkInfo Network { get; set; }
        public HostStorageDeviceInfo StorageDevice { get; set; }
        public HostFileSystemVolumeInfo FileSystemVolume { get; set; }
        public OptionValue[] Option { get; set; }
    }

    public class HostListSummary : DynamicData
    {
        public ManagedObjectReference Host { get; set; }
        public HostHardwareSummary Hardware { get; set; }
        public HostRuntimeInfo Runtime { get; set; }
        public HostConfigSummary Config { get; set; }
        public HostListSummaryQuickStats QuickStats { get; set; }
        public ManagedEntityStatus OverallStatus { get; set; }
    }

    public class HostHardwareSummary : DynamicData
    {
        public string Vendor { get; set; }
        public string Model { get; set; }
        public string Uuid { get; set; }
        public string CpuModel { get; set; }
        public long MemorySize { get; set; }
        public int CpuMhz { get; set; }
        public short NumCpuPkgs { get; set; }
        public short NumCpuCores { get; set; }
        public short NumCpuThreads { get; set; }
        public int NumNics { get; set; }
        public int NumHBAs { get; set; }
    }

    public class HostConfigSummary : DynamicData
    {
        public string Name { get; set; }
        public int Port { get; set; }
        public AboutInfo Product { get; set; }
    }

    public class HostListSummaryQuickStats : DynamicData
    {
        public int? OverallCpuUsage { get; set; }
        public int? OverallMemoryUsage { get; set; }
        public int? Uptime { get; set; }
    }

    public class HostRuntimeInfo : DynamicData
    {
        public HostSystemConnectionState ConnectionState { get; set; }
        public HostSystemPowerState PowerState { get; set; }
        public bool InMaintenanceMode { get; set; }
        public DateTime? BootTime { get; set; }
    }

    public enum HostSystemConnectionState { connected, notResponding, disconnected }

    public enum HostSystemPowerState { poweredOn, poweredOff, standBy, unknown }

    public class HostHardwareInfo : DynamicData
    {
        public HostSystemInfo SystemInfo { get; set; }
        public long MemorySize { get; set; }
    }

    public class HostSystemInfo : DynamicData
    {
        public string Vendor { get; set; }
        public string Model { get; set; }
        public string Uuid { get; set; }
    }

    public class HostNetworkInfo : DynamicData
    {
        public HostVirtualSwitch[] Vswitch { get; set; }
        public HostPortGroup[] Portgroup { get; set; }
        public PhysicalNic[] Pnic { get; set; }
        public HostVirtualNic[] Vnic { get; set; }
    }

    public class HostVirtualSwitch : DynamicData
    {
        public string Name { get; set; }
        public string Key { get; set; }
        public int NumPorts { get; set; }
        public int NumPortsAvailable { get; set; }
        public int Mtu { get; set; }
        public string[] Portgroup { get; set; }
        public string[] Pnic { get; set; }
        public HostVirtualSwitchSpec Spec { get; set; }
    }

    public class HostVirtualSwitchSpec : DynamicData
    {
        public int NumPorts { get; set; }
        public int? Mtu { get; set; }
        public HostVirtualSwitchBridge Bridge { get; set; }
        public HostNetworkPolicy Policy { get; set; }
    }

    public class HostVirtualSwitchBridge : DynamicData
    {
    }

    public class HostVirtualSwitchBondBridge : HostVirtualSwitchBridge
    {
        public string[] NicDevice { get; set; }
    }

    public class HostNetworkPolicy : DynamicData
    {
        public HostNetworkSecurityPolicy Security { get; set; }
    }

    public class HostPortGroup : DynamicData
    {
        public string Key { get; set; }
        public HostPortGroupSpec Spec { get; set; }
    }

    public class HostPortGroupSpec : DynamicData
    {
        public string Name { get; set; }
        public string VswitchName { get; set; }
        public int VlanId { get; set; }
        public HostNetworkPolicy Policy { get; set; }
    }

    public class PhysicalNic : DynamicData
    {
        public string Key { get; set; }
        public string Device { get; set; }
        public string Mac { get; set; }
        public string Driver { get; set; }
    }

    public class HostVirtualNic : DynamicData
    {
        public string Port { get; set; }
        public HostVirtualNicSpec Spec { get; set; }
        public string Device { get; set; }
        public string Key { get; set; }
        public string Portgroup { get; set; }
    }

    public class DatastoreSummary : DynamicData
    {
        public ManagedObjectReference Datastore { get; set; }
        public string Name { get; set; }
        public string Url { get; set; }
        public string Type { get; set; }
        public long Capacity { get; set; }
        public long FreeSpace { get; set; }
        public long? Uncommitted { get; set; }
        public bool Accessible { get; set; }
        public bool? MultipleHostAccess { get; set; }
        public string MaintenanceMode { get; set; }
    }

    public class DatastoreInfo : DynamicData
    {
        public string Name { get; set; }
        public string Url { get; set; }
        public long FreeSpace { get; set; }
        public long MaxFileSize { get; set; }
    }

    public class VmfsDatastoreInfo : DatastoreInfo
    {
        public HostVmfsVolume Vmfs { get; set; }
    }

    public class NasDatastoreInfo : DatastoreInfo
    {
        public HostNasVolume Nas { get; set; }
    }

    public class HostFileSystemVolume : DynamicData
    {
        public string Type { get; set; }
        public string Name { get; set; }
        public long Capacity { get; set; }
    }

    public class HostVmfsVolume : HostFileSystemVolume
    {
        public string Uuid { get; set; }
        public string Version { get; set; }
        public HostScsiDiskPartition[] Extent { get; set; }
    }

    public class HostNasVolume : HostFileSystemVolume
    {
        public string RemoteHost { get; set; }
        public string RemotePath { get; set; }
    }

    public class HostScsiDiskPartition : DynamicData
    {
        public string DiskName { get; set; }
        public int Partition { get; set; }
    }

    public class DatastoreHostMount : DynamicData
    {
        public ManagedObjectReference Key { get; set; }
        public HostMountInfo MountInfo { get; set; }
    }

    public class HostMountInfo : DynamicData
    {
        public string Path { get; set; }
        public string AccessMode { get; set; }
        public bool? Mounted { get; set; }
        public bool? Accessible { get; set; }
    }

    public class StoragePodSummary : DynamicData
    {
        public string Name { get; set; }
        public long Capacity { get; set; }
        public long FreeSpace { get; set; }
    }

    public class ComputeResourceSummary : DynamicData
    {
        public long TotalMemory { get; set; }
        public long EffectiveMemory { get; set; }
        public int TotalCpu { get; set; }
        public int EffectiveCpu { get; set; }
        public short NumCpuCores { get; set; }
        public short NumCpuThreads { get; set; }
        public int NumHosts { get; set; }
        public int NumEffectiveHosts { get; set; }
        public ManagedEntityStatus OverallStatus { get; set; }
    }

    public class ClusterConfigInfo : DynamicData
    {
        public ClusterDasConfigInfo DasConfig { get; set; }
        public ClusterDrsConfigInfo DrsConfig { get; set; }
    }

    public class ClusterDasConfigInfo : DynamicData
    {
        public bool? AdmissionControlEnabled { get; set; }
        public ClusterDasAdmissionControlPolicy AdmissionControlPolicy { get; set; }
        public int? FailoverLevel { get; set; }
        public string HBDatastoreCandidatePolicy { get; set; }
        public string HostMonitoring { get; set; }
        public string VmComponentProtecting { get; set; }
        public string VmMonitoring { get; set; }
        public ClusterDasVmSettings DefaultVmSettings { get; set; }
        public bool? Enabled { get; set; }
    }

    public class ClusterDrsConfigInfo : DynamicData
    {
        public bool? EnableVmBehaviorOverrides { get; set; }
        public bool? Enabled { get; set; }
        public DrsBehavior? DefaultVmBehavior { get; set; }
        public int? VmotionRate { get; set; }
    }

    public enum DrsBehavior { manual, partiallyAutomated, fullyAutomated }

    public class NetworkSummary : DynamicData
    {
        public ManagedObjectReference Network { get; set; }
        public string Name { get; set; }
        public bool Accessible { get; set; }
    }

    public class DVPortgroupConfigInfo : DynamicData
    {
        public string Key { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public ManagedObjectReference DistributedVirtualSwitch { get; set; }
    }

    public class HttpNfcLeaseInfo : DynamicData
    {
        public ManagedObjectReference Lease { get; set; }
        public ManagedObjectReference Entity { get; set; }
        public HttpNfcLeaseDeviceUrl[] DeviceUrl { get; set; }
        public long TotalDiskCapacityInKB { get; set; }
        public int LeaseTimeout { get; set; }
    }

    public enum HttpNfcLeaseState { initializing, ready, done, error }

    public class HttpNfcLeaseDeviceUrl : DynamicData
    {
        public string Key { get; set; }
        public string ImportKey { get; set; }
        public string Url { get; set; }
        public string SslThumbprint { get; set; }
        public string TargetId { get; set; }
        public string DatastoreKey { get; set; }
        public bool? Disk { get; set; }
        public long? FileSize { get; set; }
    }

    public class CustomizationSpecInfo : DynamicData
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string Type { get; set; }
        public string ChangeVersion { get; set; }
        public DateTime? LastUpdateTime { get; set; }
    }

    public class CustomizationSpec : DynamicData
    {
        public CustomizationGlobalIPSettings GlobalIPSettings { get; set; }
        public CustomizationIdentitySettings Identity { get; set; }
        public CustomizationOptions Options { get; set; }
        public CustomizationAdapterMapping[] NicSettingMap { get; set; }
    }

    public class HostStorageDeviceInfo : DynamicData
    {
        public HostHostBusAdapter[] HostBusAdapter { get; set; }
        public ScsiLun[] ScsiLun { get; set; }
        public HostMultipathInfo MultipathInfo { get; set; }
    }

    public class HostHostBusAdapter : DynamicData
    {
        public string Key { get; set; }
        public string Device { get; set; }
        public string Model { get; set; }
        public string Driver { get; set; }
        public string Status { get; set; }
        public int Bus { get; set; }
    }

    public class HostInternetScsiHba : HostHostBusAdapter
    {
        public string IScsiName { get; set; }
        public HostInternetScsiHbaSendTarget[] ConfiguredSendTarget { get; set; }
        public HostInternetScsiHbaStaticTarget[] ConfiguredStaticTarget { get; set; }
    }

    public class HostInternetScsiHbaSendTarget : DynamicData
    {
        public string Parent { get; set; }
        public string Address { get; set; }
        public int? Port { get; set; }
    }

    public class HostInternetScsiHbaStaticTarget : DynamicData
    {
        public string Address { get; set; }
        public string IScsiName { get; set; }
        public int? Port { get; set; }
    }

    public class ScsiLun : DynamicData
    {
        public string Key { get; set; }
        public string Uuid { get; set; }
        public string CanonicalName { get; set; }
        public string DeviceName { get; set; }
        public string DeviceType { get; set; }
        public string Vendor { get; set; }
        public string Model { get; set; }
        public string DisplayName { get; set; }
    }

    public class HostMultipathInfo : DynamicData
    {
        public HostMultipathInfoLogicalUnit[] Lun { get; set; }
    }

    public class HostMultipathInfoLogicalUnit : DynamicData
    {
        public HostMultipathInfoLogicalUnitStorageArrayTypePolicy StorageArrayTypePolicy { get; set; }
        public string Key { get; set; }
        public string Id { get; set; }
        public string Lun { get; set; }
        public HostMultipathInfoPath[] Path { get; set; }
        public HostMultipathInfoLogicalUnitPolicy Policy { get; set; }
    }

    public class HostMultipathInfoPath : DynamicData
    {
        public string Key { get; set; }
        public string Name { get; set; }
        public string PathState { get; set; }
        public string State { get; set; }
        public string Adapter { get; set; }
        public string Lun { get; set; }
        public bool? IsWorkingPath { get; set; }
    }

    public class HostMultipathInfoLogicalUnitPolicy : DynamicData
    {
        public string Policy { get; set; }
    }

    public class HostMultipathInfoFixedLogicalUnitPolicy : HostMultipathInfoLogicalUnitPolicy
    {
        public string Prefer { get; set; }
    }

    public class HostFileSystemVolumeInfo : DynamicData
    {
        public HostFileSystemMountInfo[] MountInfo { get; set; }
    }

    public class HostFileSystemMountInfo : DynamicData
    {
        public HostMountInfo MountInfo { get; set; }
        public HostFileSystemVolume Volume { get; set; }
    }

    public class VirtualMachineNetworkInfo : DynamicData
    {
        public NetworkSummary Network { get; set; }
        public string Name { get; set; }
    }

    public class DistributedVirtualPortgroupInfo : DynamicData
    {
        public string SwitchName { get; set; }
        public string SwitchUuid { get; set; }
        public string PortgroupName { get; set; }
        public string PortgroupKey { get; set; }
        public string PortgroupType { get; set; }
        public bool UplinkPortgroup { get; set; }
        public ManagedObjectReference Portgroup { get; set; }
    }

    public class HostMultipathInfoLogicalUnitStorageArrayTypePolicy : DynamicData
    {
        public string Policy { get; set; }
    }

    public class LocalizableMessage : DynamicData
    {
        public string Key { get; set; }
        public string Message { get; set; }
    }

    public class ResourcePoolRuntimeInfo : DynamicData
    {
        public ResourcePoolResourceUsage Cpu { get; set; }
        public ResourcePoolResourceUsage Memory { get; set; }
        public ManagedEntityStatus OverallStatus { get; set; }
    }

    public class ResourcePoolResourceUsage : DynamicData
    {
        public long ReservationUsed { get; set; }
        public long ReservationUsedForVm { get; set; }
        public long UnreservedForPool { get; set; }
        public long UnreservedForVm { get; set; }
        public long OverallUsage { get; set; }
        public long MaxUsage { get; set; }
    }

    public class HostVirtualNicSpec : DynamicData
    {
        public HostIpConfig Ip { get; set; }
        public string Mac { get; set; }
        public string Portgroup { get; set; }
        public int? Mtu { get; set; }
    }

    public class HostIpConfig : DynamicData
    {
        public bool Dhcp { get; set; }
        public string IpAddress { get; set; }
        public string SubnetMask { get; set; }
    }

    public class HostNetworkSecurityPolicy : DynamicData
    {
        public bool? AllowPromiscuous { get; set; }
        public bool? MacChanges { get; set; }
        public bool? ForgedTransmits { get; set; }
    }

    public class ImportSpec : DynamicData
    {
    }

    public class VirtualMachineImportSpec : ImportSpec
    {
        public VirtualMachineConfigSpec ConfigSpec { get; set; }
    }

    public class OvfCreateImportSpecParams : DynamicData
    {
        public string EntityName { get; set; }
        public string Locale { get; set; }
        public string DeploymentOption { get; set; }
        public string DiskProvisioning { get; set; }
        public ManagedObjectReference HostSystem { get; set; }
    }

    public class OvfCreateImportSpecResult : DynamicData
    {
        public ImportSpec ImportSpec { get; set; }
        public OvfFileItem[] FileItem { get; set; }
        public LocalizedMethodFault[] Error { get; set; }
        public LocalizedMethodFault[] Warning { get; set; }
    }

    public class OvfFileItem : DynamicData
    {
        public string DeviceId { get; set; }
        public string Path { get; set; }
        public bool Create { get; set; }
        public long? Size { get; set; }
    }

    public class OvfCreateDescriptorParams : DynamicData
    {
        public OvfFile[] OvfFiles { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool? IncludeImageFiles { get; set; }
    }

    public class OvfCreateDescriptorResult : DynamicData
    {
        public string OvfDescriptor { get; set; }
        public LocalizedMethodFault[] Error { get; set; }
        public LocalizedMethodFault[] Warning { get; set; }
    }

    public class OvfFile : DynamicData
    {
        public string DeviceId { get; set; }
        public string Path { get; set; }
        public string CompressionMethod { get; set; }
        public long Size { get; set; }
        public long? ChunkSize { get; set; }
        public long? Capacity { get; set; }
        public long? PopulatedSize { get; set; }
    }

    public class ConfigTarget : DynamicData
    {
        public int NumCpus { get; set; }
        public int NumCpuCores { get; set; }
        public int NumNumaNodes { get; set; }
        public VirtualMachineDatastoreInfo[] Datastore { get; set; }
        public VirtualMachineNetworkInfo[] Network { get; set; }
        public DistributedVirtualPortgroupInfo[] DistributedVirtualPortgroup { get; set; }
        public DistributedVirtualSwitchInfo[] DistributedVirtualSwitch { get; set; }
        public VirtualMachineCdromInfo[] CdRom { get; set; }
    }

    public class VirtualMachineTargetInfo : DynamicData
    {
        public string Name { get; set; }
        public string[] ConfigurationTag { get; set; }
    }

    public class VirtualMachineDatastoreInfo : VirtualMachineTargetInfo
    {
        public DatastoreSummary Datastore { get; set; }
        public long MaxFileSize { get; set; }
        public string Mode { get; set; }
    }

    public class VirtualMachineCdromInfo : VirtualMachineTargetInfo
    {
    }

    public class DistributedVirtualSwitchInfo : DynamicData
    {
        public string SwitchName { get; set; }
        public string SwitchUuid { get; set; }
        public ManagedObjectReference DistributedVirtualSwitch { get; set; }
    }

    public class VirtualMachineConfigOption : DynamicData
    {
        public string Version { get; set; }
        public string Description { get; set; }
        public GuestOsDescriptor[] GuestOSDescriptor { get; set; }
        public int[] SupportedMonitorType { get; set; }
        public VirtualDevice[] DefaultDevice { get; set; }
    }

    public class GuestOsDescriptor : DynamicData
    {
        public string Id { get; set; }
        public string FullName { get; set; }
    }

    public class ManagedEntity : EntityViewBase
    {
        public void Reload() => throw Unreachable();
    }

    public class ServiceInstance : ViewBase
    {
        public ServiceContent RetrieveServiceContent() => throw Unreachable();
    }

    public class PropertyCollector : ViewBase
    {
        public ObjectContent[] RetrieveProperties(PropertyFilterSpec[] specSet) => throw Unreachable();
    }

    public class PropertySpec : DynamicData
    {
        public string Type { get; set; }
        public bool? All { get; set; }
        public string[] PathSet { get; set; }
    }

    public class ObjectSpec : DynamicData
    {
        public ManagedObjectReference Obj { get; set; }
        public bool? Skip { get; set; }
        public SelectionSpec[] SelectSet { get; set; }
    }

    public class SelectionSpec : DynamicData
    {
        public string Name { get; set; }
    }

    public class TraversalSpec : SelectionSpec
    {
        public string Type { get; set; }
        public string Path { get; set; }
        public bool? Skip { get; set; }
    }

    public class PropertyFilterSpec : DynamicData
    {
        public PropertySpec[] PropSet { get; set; }
        public ObjectSpec[] ObjectSet { get; set; }
    }

    public class ObjectContent : DynamicData
    {
        public ManagedObjectReference Obj { get; set; }
        public DynamicProperty[] PropSet { get; set; }
    }

    public class DynamicProperty : DynamicData
    {
        public string Name { get; set; }
        public object Val { get; set; }
    }

    public class HostMaintenanceSpec : DynamicData
    {
        public VsanHostDecommissionMode VsanMode { get; set; }
    }

    public class VsanHostDecommissionMode : DynamicData
    {
        public string ObjectAction { get; set; }
    }

    public class HostConnectSpec : DynamicData
    {
        public string HostName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string SslThumbprint { get; set; }
        public int? Port { get; set; }
        public bool Force { get; set; }
    }

    public class HostSystemReconnectSpec : DynamicData
    {
        public bool? SyncState { get; set; }
    }

    public class HostDatastoreBrowserSearchSpec : DynamicData
    {
        public FileQueryFlags Details { get; set; }
        public string[] MatchPattern { get; set; }
        public bool? SearchCaseInsensitive { get; set; }
        public bool? SortFoldersFirst { get; set; }
    }

    public class FileQueryFlags : DynamicData
    {
        public bool FileType { get; set; }
        public bool FileSize { get; set; }
        public bool Modification { get; set; }
        public bool FileOwner { get; set; }
    }

    public class HostDatastoreBrowserSearchResults : DynamicData
    {
        public ManagedObjectReference Datastore { get; set; }
        public string FolderPath { get; set; }
        public FileInfo[] File { get; set; }
    }

    public class FileInfo : DynamicData
    {
        public string Path { get; set; }
        public string FriendlyName { get; set; }
        public long? FileSize { get; set; }
        public DateTime? Modification { get; set; }
    }

    public class HostScsiDisk : ScsiLun
    {
        public string DevicePath { get; set; }
        public HostDiskDimensionsLba Capacity { get; set; }
    }

    public class HostDiskDimensionsLba : DynamicData
    {
        public int BlockSize { get; set; }
        public long Block { get; set; }
    }

    public class VmfsDatastoreOption : DynamicData
    {
        public VmfsDatastoreBaseOption Info { get; set; }
        public VmfsDatastoreSpec Spec { get; set; }
    }

    public class VmfsDatastoreBaseOption : DynamicData
    {
    }

    public class VmfsDatastoreSpec : DynamicData
    {
        public string DiskUuid { get; set; }
    }

    public class VmfsDatastoreCreateSpec : VmfsDatastoreSpec
    {
        public HostDiskPartitionSpec Partition { get; set; }
        public HostVmfsSpec Vmfs { get; set; }
        public HostScsiDiskPartition[] Extent { get; set; }
    }

    public class HostDiskPartitionSpec : DynamicData
    {
    }

    public class HostVmfsSpec : DynamicData
    {
        public string VolumeName { get; set; }
        public int MajorVersion { get; set; }
        public int? BlockSizeMb { get; set; }
    }

    public class VirtualMachineFlagInfo : DynamicData
    {
        public bool? DiskUuidEnabled { get; set; }
        public bool? DisableAcceleration { get; set; }
        public bool? EnableLogging { get; set; }
        public bool? UseToe { get; set; }
        public bool? RunWithDebugInfo { get; set; }
        public string MonitorType { get; set; }
        public string HtSharing { get; set; }
        public string SnapshotPowerOffBehavior { get; set; }
    }

    public class VirtualMachineBootOptions : DynamicData
    {
        public long? BootDelay { get; set; }
        public long? BootRetryDelay { get; set; }
        public bool? EnterBIOSSetup { get; set; }
        public bool? BootRetryEnabled { get; set; }
        public bool? EfiSecureBootEnabled { get; set; }
    }

    public class VirtualFloppy : VirtualDevice
    {
    }

    public class VirtualFloppyDeviceBackingInfo : VirtualDeviceDeviceBackingInfo
    {
    }

    public class VAppConfigSpec : DynamicData
    {
        public bool? InstallBootRequired { get; set; }
        public string Annotation { get; set; }
    }

    public class VAppCloneSpec : DynamicData
    {
        public ManagedObjectReference VmFolder { get; set; }
        public ManagedObjectReference Location { get; set; }
        public ManagedObjectReference Host { get; set; }
        public ManagedObjectReference ResourcePool { get; set; }
        public VAppCloneSpecResourceMap[] ResourceMapping { get; set; }
        public VAppCloneSpecNetworkMappingPair[] NetworkMapping { get; set; }
        public KeyValue[] Property { get; set; }
        public string Provisioning { get; set; }
    }

    public class VAppCloneSpecResourceMap : DynamicData
    {
        public ManagedObjectReference Source { get; set; }
        public ManagedObjectReference Parent { get; set; }
        public ManagedObjectReference Location { get; set; }
    }

    public class VAppCloneSpecNetworkMappingPair : DynamicData
    {
        public ManagedObjectReference Source { get; set; }
        public ManagedObjectReference Destination { get; set; }
    }

    public class KeyValue : DynamicData
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }

    public class PrivilegePolicyDef : DynamicData
    {
        public string CreatePrivilege { get; set; }
        public string ReadPrivilege { get; set; }
        public string UpdatePrivilege { get; set; }
        public string DeletePrivilege { get; set; }
    }

    public class GuestOperationsManager : ViewBase
    {
        public ManagedObjectReference ProcessManager { get; set; }
        public ManagedObjectReference FileManager { get; set; }
        public ManagedObjectReference AuthManager { get; set; }
    }

    public class GuestProcessManager : ViewBase
    {
        public long StartProgramInGuest(ManagedObjectReference vm, GuestAuthentication auth, GuestProgramSpec spec) => throw Unreachable();
        public GuestProcessInfo[] ListProcessesInGuest(ManagedObjectReference vm, GuestAuthentication auth, long[] pids) => throw Unreachable();
    }

    public class GuestProcessInfo : DynamicData
    {
        public string Name { get; set; }
        public string Owner { get; set; }
        public string CmdLine { get; set; }
        public long Pid { get; set; }
        public int? ExitCode { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime? EndTime { get; set; }
    }

    public class GuestAuthentication : DynamicData
    {
        public bool InteractiveSession { get; set; }
    }

    public class NamePasswordAuthentication : GuestAuthentication
    {
        public string Username { get; set; }
        public string Password { get; set; }
    }

    public class GuestProgramSpec : DynamicData
    {
        public string ProgramPath { get; set; }
        public string Arguments { get; set; }
        public string WorkingDirectory { get; set; }
        public string[] EnvVariables { get; set; }
    }

    public class ClusterConfigSpec : DynamicData
    {
        public ClusterDasConfigInfo DasConfig { get; set; }
        public ClusterDrsConfigInfo DrsConfig { get; set; }
    }

    public class ComputeResourceConfigSpec : DynamicData
    {
        public string VmSwapPlacement { get; set; }
        public string DefaultHardwareVersionKey { get; set; }
    }

    public class ClusterConfigSpecEx : ComputeResourceConfigSpec
    {
        public ClusterDasConfigInfo DasConfig { get; set; }
        public ClusterDrsConfigInfo DrsConfig { get; set; }
    }

    public class ClusterComputeResourceSummary : ComputeResourceSummary
    {
        public string CurrentEVCModeKey { get; set; }
        public int CurrentFailoverLevel { get; set; }
        public int NumVmotions { get; set; }
        public int? CurrentBalance { get; set; }
        public int? TargetBalance { get; set; }
    }

    public class ClusterDasAdmissionControlPolicy : DynamicData
    {
    }

    public class ClusterFailoverLevelAdmissionControlPolicy : ClusterDasAdmissionControlPolicy
    {
        public int FailoverLevel { get; set; }
    }

    public class ClusterDasVmSettings : DynamicData
    {
        public string RestartPriority { get; set; }
        public string IsolationResponse { get; set; }
        public ClusterVmToolsMonitoringSettings VmToolsMonitoringSettings { get; set; }
        public ClusterVmComponentProtectionSettings VmComponentProtectionSettings { get; set; }
    }

    public class ClusterVmToolsMonitoringSettings : DynamicData
    {
        public bool? Enabled { get; set; }
        public bool? ClusterSettings { get; set; }
        public string VmMonitoring { get; set; }
        public int? FailureInterval { get; set; }
        public int? MinUpTime { get; set; }
        public int? MaxFailures { get; set; }
        public int? MaxFailureWindow { get; set; }
    }

    public class ClusterVmComponentProtectionSettings : DynamicData
    {
        public string VmStorageProtectionForAPD { get; set; }
        public string VmStorageProtectionForPDL { get; set; }
        public string VmReactionOnAPDCleared { get; set; }
        public bool? EnableAPDTimeoutForHosts { get; set; }
        public int? VmTerminateDelayForAPDSec { get; set; }
    }

    public class CustomizationSpecItem : DynamicData
    {
        public CustomizationSpecInfo Info { get; set; }
        public CustomizationSpec Spec { get; set; }
    }

    public class CustomizationIdentitySettings : DynamicData
    {
    }

    public class CustomizationSysprep : CustomizationIdentitySettings
    {
        public CustomizationGuiUnattended GuiUnattended { get; set; }
        public CustomizationUserData UserData { get; set; }
        public CustomizationIdentification Identification { get; set; }
    }

    public class CustomizationLinuxPrep : CustomizationIdentitySettings
    {
        public CustomizationName HostName { get; set; }
        public string Domain { get; set; }
        public string TimeZone { get; set; }
        public bool? HwClockUTC { get; set; }
    }

    public class CustomizationGuiUnattended : DynamicData
    {
        public CustomizationPassword Password { get; set; }
        public int TimeZone { get; set; }
        public bool AutoLogon { get; set; }
        public int AutoLogonCount { get; set; }
    }

    public class CustomizationUserData : DynamicData
    {
        public string FullName { get; set; }
        public string OrgName { get; set; }
        public string ProductId { get; set; }
        public CustomizationName ComputerName { get; set; }
    }

    public class CustomizationIdentification : DynamicData
    {
        public string JoinWorkgroup { get; set; }
        public string JoinDomain { get; set; }
        public string DomainAdmin { get; set; }
        public CustomizationPassword DomainAdminPassword { get; set; }
    }

    public class CustomizationPassword : DynamicData
    {
        public string Value { get; set; }
        public bool PlainText { get; set; }
    }

    public class CustomizationName : DynamicData
    {
    }

    public class CustomizationVirtualMachineName : CustomizationName
    {
    }

    public class CustomizationFixedName : CustomizationName
    {
        public string Name { get; set; }
    }

    public class CustomizationOptions : DynamicData
    {
    }

    public class CustomizationWinOptions : CustomizationOptions
    {
        public bool ChangeSID { get; set; }
        public bool? DeleteAccounts { get; set; }
        public CustomizationSysprepRebootOption? Reboot { get; set; }
    }

    public enum CustomizationSysprepRebootOption { reboot, noreboot, shutdown }

    public class CustomizationLinuxOptions : CustomizationOptions
    {
    }

    public class CustomizationGlobalIPSettings : DynamicData
    {
        public string[] DnsSuffixList { get; set; }
        public string[] DnsServerList { get; set; }
    }

    public class CustomizationAdapterMapping : DynamicData
    {
        public string MacAddress { get; set; }
        public CustomizationIPSettings Adapter { get; set; }
    }

    public class CustomizationIPSettings : DynamicData
    {
        public CustomizationIpGenerator Ip { get; set; }
        public string SubnetMask { get; set; }
        public string[] Gateway { get; set; }
        public string[] DnsServerList { get; set; }
        public string DnsDomain { get; set; }
        public string PrimaryWINS { get; set; }
        public string SecondaryWINS { get; set; }
    }

    public class CustomizationIpGenerator : DynamicData
    {
    }

    public class CustomizationDhcpIpGenerator : CustomizationIpGenerator
    {
    }

    public class CustomizationFixedIp : CustomizationIpGenerator
    {
        public string IpAddress { get; set; }
    }

    public enum VirtualMachineMovePriority { lowPriority, highPriority, defaultPriority }

    public class EventManager : ViewBase
    {
        public Event[] QueryEvents(EventFilterSpec filter) => throw Unreachable();
    }

    public class EventFilterSpec : DynamicData
    {
        public EventFilterSpecByEntity Entity { get; set; }
        public string[] EventTypeId { get; set; }
    }

    public class EventFilterSpecByEntity : DynamicData
    {
        public ManagedObjectReference Entity { get; set; }
        public EventFilterSpecRecursionOption Recursion { get; set; }
    }

    public enum EventFilterSpecRecursionOption { self, children, all }

    public class Event : DynamicData
    {
        public int Key { get; set; }
        public int ChainId { get; set; }
        public DateTime CreatedTime { get; set; }
        public string UserName { get; set; }
        public string FullFormattedMessage { get; set; }
    }

}
