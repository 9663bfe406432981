// Stands in for VimApi25 (the VMware vSphere 2.5 SDK web-service proxy, not served here): the data
// objects and enums the callers build and read, in the proxy's form (lower-case fields, a
// ...Specified flag beside each optional value).
using System;

namespace VimApi25
{
    public class HostConfigManager
    {
        public ManagedObjectReference networkSystem { get; set; }
        public ManagedObjectReference storageSystem { get; set; }
        public ManagedObjectReference datastoreSystem { get; set; }
        public ManagedObjectReference advancedOption { get; set; }
        public ManagedObjectReference firewallSystem { get; set; }
        public ManagedObjectReference serviceSystem { get; set; }
    }

    public enum TaskInfoState { queued, running, success, error }

    public class LocalizedMethodFault
    {
        public MethodFault fault { get; set; }
        public string localizedMessage { get; set; }
    }

    public class MethodFault
    {
        public LocalizableMessage[] faultMessage { get; set; }
    }

    public class VirtualMachineConfigInfo
    {
        public string name { get; set; }
        public string guestFullName { get; set; }
        public string guestId { get; set; }
        public string version { get; set; }
        public string uuid { get; set; }
        public string instanceUuid { get; set; }
        public string annotation { get; set; }
        public string changeVersion { get; set; }
        public bool template { get; set; }
        public VirtualHardware hardware { get; set; }
        public VirtualMachineFileInfo files { get; set; }
        public ToolsConfigInfo tools { get; set; }
        public OptionValue[] extraConfig { get; set; }
        public ResourceAllocationInfo cpuAllocation { get; set; }
        public ResourceAllocationInfo memoryAllocation { get; set; }
        public bool cpuHotAddEnabled { get; set; }
        public bool cpuHotAddEnabledSpecified { get; set; }
        public bool memoryHotAddEnabled { get; set; }
        public bool memoryHotAddEnabledSpecified { get; set; }
    }

    public class VirtualHardware
    {
        public int numCPU { get; set; }
        public int memoryMB { get; set; }
        public int numCoresPerSocket { get; set; }
        public bool numCoresPerSocketSpecified { get; set; }
        public VirtualDevice[] device { get; set; }
    }

    public class VirtualMachineFileInfo
    {
        public string vmPathName { get; set; }
        public string snapshotDirectory { get; set; }
        public string suspendDirectory { get; set; }
        public string logDirectory { get; set; }
    }

    public class ToolsConfigInfo
    {
        public bool afterPowerOn { get; set; }
        public bool afterPowerOnSpecified { get; set; }
        public bool afterResume { get; set; }
        public bool afterResumeSpecified { get; set; }
        public bool beforeGuestReboot { get; set; }
        public bool beforeGuestRebootSpecified { get; set; }
        public bool beforeGuestShutdown { get; set; }
        public bool beforeGuestShutdownSpecified { get; set; }
        public bool beforeGuestStandby { get; set; }
        public bool beforeGuestStandbySpecified { get; set; }
        public bool syncTimeWithHost { get; set; }
        public bool syncTimeWithHostSpecified { get; set; }
        public int toolsVersion { get; set; }
        public bool toolsVersionSpecified { get; set; }
        public string toolsUpgradePolicy { get; set; }
    }

    public class VirtualMachineSummary
    {
        public ManagedObjectReference vm { get; set; }
        public VirtualMachineRuntimeInfo runtime { get; set; }
        public VirtualMachineGuestSummary guest { get; set; }
        public VirtualMachineConfigSummary config { get; set; }
        public VirtualMachineStorageSummary storage { get; set; }
        public VirtualMachineQuickStats quickStats { get; set; }
        public ManagedEntityStatus overallStatus { get; set; }
    }

    public class VirtualMachineConfigSummary
    {
        public string name { get; set; }
        public string vmPathName { get; set; }
        public string guestFullName { get; set; }
        public string guestId { get; set; }
        public string annotation { get; set; }
        public string uuid { get; set; }
        public bool template { get; set; }
        public int memorySizeMB { get; set; }
        public bool memorySizeMBSpecified { get; set; }
        public int numCpu { get; set; }
        public bool numCpuSpecified { get; set; }
        public int numEthernetCards { get; set; }
        public bool numEthernetCardsSpecified { get; set; }
        public int numVirtualDisks { get; set; }
        public bool numVirtualDisksSpecified { get; set; }
    }

    public class VirtualMachineStorageSummary
    {
        public DateTime timestamp { get; set; }
        public long committed { get; set; }
        public long uncommitted { get; set; }
        public long unshared { get; set; }
    }

    public class VirtualMachineQuickStats
    {
        public int overallCpuUsage { get; set; }
        public bool overallCpuUsageSpecified { get; set; }
        public int guestMemoryUsage { get; set; }
        public bool guestMemoryUsageSpecified { get; set; }
        public int hostMemoryUsage { get; set; }
        public bool hostMemoryUsageSpecified { get; set; }
        public int uptimeSeconds { get; set; }
        public bool uptimeSecondsSpecified { get; set; }
    }

    public class VirtualMachineGuestSummary
    {
        public string guestId { get; set; }
        public string guestFullName { get; set; }
        public string hostName { get; set; }
        public string ipAddress { get; set; }
        public VirtualMachineToolsStatus toolsStatus { get; set; }
        public bool toolsStatusSpecified { get; set; }
        public string toolsVersionStatus { get; set; }
        public string toolsRunningStatus { get; set; }
    }

    public class VirtualMachineRuntimeInfo
    {
        public ManagedObjectReference host { get; set; }
        public VirtualMachineConnectionState connectionState { get; set; }
        public VirtualMachinePowerState powerState { get; set; }
        public DateTime bootTime { get; set; }
        public bool bootTimeSpecified { get; set; }
        public VirtualMachineQuestionInfo question { get; set; }
        public int maxCpuUsage { get; set; }
        public bool maxCpuUsageSpecified { get; set; }
        public int maxMemoryUsage { get; set; }
        public bool maxMemoryUsageSpecified { get; set; }
    }

    public class VirtualMachineQuestionInfo
    {
        public string id { get; set; }
        public string text { get; set; }
        public ChoiceOption choice { get; set; }
    }

    public class ChoiceOption
    {
        public ElementDescription[] choiceInfo { get; set; }
        public int defaultIndex { get; set; }
        public bool defaultIndexSpecified { get; set; }
    }

    public class ElementDescription
    {
        public string key { get; set; }
        public string label { get; set; }
        public string summary { get; set; }
    }

    public enum VirtualMachinePowerState { poweredOff, poweredOn, suspended }

    public enum VirtualMachineConnectionState { connected, disconnected, orphaned, inaccessible, invalid }

    public enum VirtualMachineToolsStatus { toolsNotInstalled, toolsNotRunning, toolsOld, toolsOk }

    public class GuestInfo
    {
        public string guestId { get; set; }
        public string guestFullName { get; set; }
        public string hostName { get; set; }
        public string ipAddress { get; set; }
        public string guestState { get; set; }
        public string toolsVersion { get; set; }
        public string toolsVersionStatus { get; set; }
        public string toolsVersionStatus2 { get; set; }
        public string toolsRunningStatus { get; set; }
        public VirtualMachineToolsStatus toolsStatus { get; set; }
        public bool toolsStatusSpecified { get; set; }
        public GuestNicInfo[] net { get; set; }
        public GuestDiskInfo[] disk { get; set; }
        public GuestStackInfo[] ipStack { get; set; }
        public GuestScreenInfo screen { get; set; }
    }

    public class GuestNicInfo
    {
        public string network { get; set; }
        public string macAddress { get; set; }
        public string[] ipAddress { get; set; }
        public bool connected { get; set; }
        public int deviceConfigId { get; set; }
    }

    public class GuestDiskInfo
    {
        public string diskPath { get; set; }
        public long capacity { get; set; }
        public long freeSpace { get; set; }
    }

    public class GuestStackInfo
    {
    }

    public class GuestScreenInfo
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public class VirtualMachineSnapshotInfo
    {
        public ManagedObjectReference currentSnapshot { get; set; }
        public VirtualMachineSnapshotTree[] rootSnapshotList { get; set; }
    }

    public class VirtualMachineSnapshotTree
    {
        public ManagedObjectReference snapshot { get; set; }
        public ManagedObjectReference vm { get; set; }
        public string name { get; set; }
        public string description { get; set; }
        public int id { get; set; }
        public bool idSpecified { get; set; }
        public DateTime createTime { get; set; }
        public VirtualMachinePowerState state { get; set; }
        public bool quiesced { get; set; }
        public VirtualMachineSnapshotTree[] childSnapshotList { get; set; }
    }

    public class VirtualMachineCapability
    {
    }

    public class VirtualDevice
    {
        public int key { get; set; }
        public int controllerKey { get; set; }
        public bool controllerKeySpecified { get; set; }
        public int unitNumber { get; set; }
        public bool unitNumberSpecified { get; set; }
        public Description deviceInfo { get; set; }
        public VirtualDeviceBackingInfo backing { get; set; }
        public VirtualDeviceConnectInfo connectable { get; set; }
    }

    public class Description
    {
        public string label { get; set; }
        public string summary { get; set; }
    }

    public class VirtualDeviceConnectInfo
    {
        public bool startConnected { get; set; }
        public bool allowGuestControl { get; set; }
        public bool connected { get; set; }
        public string status { get; set; }
    }

    public class VirtualDeviceBackingInfo
    {
    }

    public class VirtualDeviceFileBackingInfo : VirtualDeviceBackingInfo
    {
        public string fileName { get; set; }
        public ManagedObjectReference datastore { get; set; }
    }

    public class VirtualDeviceDeviceBackingInfo : VirtualDeviceBackingInfo
    {
        public string deviceName { get; set; }
        public bool useAutoDetect { get; set; }
        public bool useAutoDetectSpecified { get; set; }
    }

    public class VirtualDeviceRemoteDeviceBackingInfo : VirtualDeviceBackingInfo
    {
        public string deviceName { get; set; }
        public bool useAutoDetect { get; set; }
        public bool useAutoDetectSpecified { get; set; }
    }

    public class VirtualDisk : VirtualDevice
    {
        public long capacityInKB { get; set; }
        public long capacityInBytes { get; set; }
        public bool capacityInBytesSpecified { get; set; }
        public SharesInfo shares { get; set; }
        public StorageIOAllocationInfo storageIOAllocation { get; set; }
    }

    public class VirtualDiskFlatVer2BackingInfo : VirtualDeviceFileBackingInfo
    {
        public string diskMode { get; set; }
        public string uuid { get; set; }
        public bool thinProvisioned { get; set; }
        public bool thinProvisionedSpecified { get; set; }
        public bool eagerlyScrub { get; set; }
        public bool eagerlyScrubSpecified { get; set; }
        public bool split { get; set; }
        public bool splitSpecified { get; set; }
        public bool writeThrough { get; set; }
        public bool writeThroughSpecified { get; set; }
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
        public bool exclusive { get; set; }
    }

    public class VirtualCdromRemoteAtapiBackingInfo : VirtualDeviceRemoteDeviceBackingInfo
    {
    }

    public class VirtualEthernetCard : VirtualDevice
    {
        public string addressType { get; set; }
        public string macAddress { get; set; }
        public bool wakeOnLanEnabled { get; set; }
        public bool wakeOnLanEnabledSpecified { get; set; }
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
        public ManagedObjectReference network { get; set; }
    }

    public class VirtualEthernetCardDistributedVirtualPortBackingInfo : VirtualDeviceBackingInfo
    {
        public DistributedVirtualSwitchPortConnection port { get; set; }
    }

    public class DistributedVirtualSwitchPortConnection
    {
        public string switchUuid { get; set; }
        public string portgroupKey { get; set; }
        public string portKey { get; set; }
    }

    public class VirtualController : VirtualDevice
    {
        public int busNumber { get; set; }
        public int[] device { get; set; }
    }

    public class VirtualIDEController : VirtualController
    {
    }

    public class VirtualSCSIController : VirtualController
    {
        public VirtualSCSISharing sharedBus { get; set; }
        public int scsiCtlrUnitNumber { get; set; }
        public bool scsiCtlrUnitNumberSpecified { get; set; }
        public bool hotAddRemove { get; set; }
        public bool hotAddRemoveSpecified { get; set; }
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

    public class VirtualMachineCloneSpec
    {
        public VirtualMachineRelocateSpec location { get; set; }
        public bool template { get; set; }
        public bool powerOn { get; set; }
        public VirtualMachineConfigSpec config { get; set; }
        public CustomizationSpec customization { get; set; }
        public ManagedObjectReference snapshot { get; set; }
    }

    public class VirtualMachineRelocateSpec
    {
        public ManagedObjectReference datastore { get; set; }
        public ManagedObjectReference pool { get; set; }
        public ManagedObjectReference host { get; set; }
        public ManagedObjectReference folder { get; set; }
        public VirtualMachineRelocateSpecDiskLocator[] disk { get; set; }
        public ServiceLocator service { get; set; }
        public VirtualDeviceConfigSpec[] deviceChange { get; set; }
        public VirtualMachineRelocateTransformation transform { get; set; }
        public bool transformSpecified { get; set; }
    }

    public class VirtualMachineRelocateSpecDiskLocator
    {
        public int diskId { get; set; }
        public ManagedObjectReference datastore { get; set; }
        public VirtualDeviceBackingInfo diskBackingInfo { get; set; }
    }

    public class ServiceLocator
    {
        public string instanceUuid { get; set; }
        public string url { get; set; }
        public string sslThumbprint { get; set; }
        public ServiceLocatorCredential credential { get; set; }
    }

    public class ServiceLocatorCredential
    {
    }

    public class ServiceLocatorNamePassword : ServiceLocatorCredential
    {
        public string username { get; set; }
        public string password { get; set; }
    }

    public class VirtualMachineConfigSpec
    {
        public VirtualMachineBootOptions bootOptions { get; set; }
        public VirtualMachineFlagInfo flags { get; set; }
        public string name { get; set; }
        public string guestId { get; set; }
        public string annotation { get; set; }
        public string version { get; set; }
        public string uuid { get; set; }
        public string changeVersion { get; set; }
        public int numCPUs { get; set; }
        public bool numCPUsSpecified { get; set; }
        public int numCoresPerSocket { get; set; }
        public bool numCoresPerSocketSpecified { get; set; }
        public long memoryMB { get; set; }
        public bool memoryMBSpecified { get; set; }
        public bool cpuHotAddEnabled { get; set; }
        public bool cpuHotAddEnabledSpecified { get; set; }
        public bool memoryHotAddEnabled { get; set; }
        public bool memoryHotAddEnabledSpecified { get; set; }
        public VirtualDeviceConfigSpec[] deviceChange { get; set; }
        public VirtualMachineFileInfo files { get; set; }
        public OptionValue[] extraConfig { get; set; }
        public ResourceAllocationInfo cpuAllocation { get; set; }
        public ResourceAllocationInfo memoryAllocation { get; set; }
        public ToolsConfigInfo tools { get; set; }
    }

    public class VirtualDeviceConfigSpec
    {
        public VirtualDeviceConfigSpecOperation operation { get; set; }
        public bool operationSpecified { get; set; }
        public VirtualDeviceConfigSpecFileOperation fileOperation { get; set; }
        public bool fileOperationSpecified { get; set; }
        public VirtualDevice device { get; set; }
    }

    public enum VirtualDeviceConfigSpecOperation { add, remove, edit }

    public enum VirtualDeviceConfigSpecFileOperation { create, destroy, replace }

    public class OptionValue
    {
        public string key { get; set; }
        public object value { get; set; }
    }

    public class ResourceAllocationInfo
    {
        public long reservation { get; set; }
        public bool reservationSpecified { get; set; }
        public long limit { get; set; }
        public bool limitSpecified { get; set; }
        public bool expandableReservation { get; set; }
        public bool expandableReservationSpecified { get; set; }
        public SharesInfo shares { get; set; }
    }

    public class SharesInfo
    {
        public int shares { get; set; }
        public SharesLevel level { get; set; }
    }

    public enum SharesLevel { low, normal, high, custom }

    public class StorageIOAllocationInfo
    {
        public long limit { get; set; }
        public bool limitSpecified { get; set; }
        public SharesInfo shares { get; set; }
    }

    public class ResourceConfigSpec
    {
        public DateTime lastModified { get; set; }
        public bool lastModifiedSpecified { get; set; }
        public ManagedObjectReference entity { get; set; }
        public string changeVersion { get; set; }
        public ResourceAllocationInfo cpuAllocation { get; set; }
        public ResourceAllocationInfo memoryAllocation { get; set; }
    }

    public class ResourcePoolSummary
    {
        public ResourceConfigSpec config { get; set; }
        public ResourcePoolRuntimeInfo runtime { get; set; }
        public string name { get; set; }
    }

    public class VAppConfigInfo
    {
        public string annotation { get; set; }
    }

    public class HostConfigInfo
    {
        public HostNetworkInfo network { get; set; }
        public HostStorageDeviceInfo storageDevice { get; set; }
        public HostFileSystemVolumeInfo fileSystemVolume { get; set; }
        public OptionValue[] option { get; set; }
    }

    public class HostListSummary
    {
        public ManagedObjectReference host { get; set; }
        public HostHardwareSummary hardware { get; set; }
        public HostRuntimeInfo runtime { get; set; }
        public HostConfigSummary config { get; set; }
        public HostListSummaryQuickStats quickStats { get; set; }
        public ManagedEntityStatus overallStatus { get; set; }
    }

    public class HostHardwareSummary
    {
        public string vendor { get; set; }
        public string model { get; set; }
        public string uuid { get; set; }
        public string cpuModel { get; set; }
        public long memorySize { get; set; }
        public int cpuMhz { get; set; }
        public short numCpuPkgs { get; set; }
        public short numCpuCores { get; set; }
        public short numCpuThreads { get; set; }
        public int numNics { get; set; }
        public int numHBAs { get; set; }
    }

    public class HostConfigSummary
    {
        public string name { get; set; }
        public int port { get; set; }
        public AboutInfo product { get; set; }
    }

    public class HostListSummaryQuickStats
    {
        public int overallCpuUsage { get; set; }
        public bool overallCpuUsageSpecified { get; set; }
        public int overallMemoryUsage { get; set; }
        public bool overallMemoryUsageSpecified { get; set; }
        public int uptime { get; set; }
        public bool uptimeSpecified { get; set; }
    }

    public class HostRuntimeInfo
    {
        public HostSystemConnectionState connectionState { get; set; }
        public HostSystemPowerState powerState { get; set; }
        public bool inMaintenanceMode { get; set; }
        public DateTime bootTime { get; set; }
        public bool bootTimeSpecified { get; set; }
    }

    public enum HostSystemConnectionState { connected, notResponding, disconnected }

    public enum HostSystemPowerState { poweredOn, poweredOff, standBy, unknown }

    public class HostHardwareInfo
    {
        public HostSystemInfo systemInfo { get; set; }
        public long memorySize { get; set; }
    }

    public class HostSystemInfo
    {
        public string vendor { get; set; }
        public string model { get; set; }
        public string uuid { get; set; }
    }

    public class HostNetworkInfo
    {
        public HostVirtualSwitch[] vswitch { get; set; }
        public HostPortGroup[] portgroup { get; set; }
        public PhysicalNic[] pnic { get; set; }
        public HostVirtualNic[] vnic { get; set; }
    }

    public class HostVirtualSwitch
    {
        public string name { get; set; }
        public string key { get; set; }
        public int numPorts { get; set; }
        public int numPortsAvailable { get; set; }
        public int mtu { get; set; }
        public string[] portgroup { get; set; }
        public string[] pnic { get; set; }
        public HostVirtualSwitchSpec spec { get; set; }
    }

    public class HostVirtualSwitchSpec
    {
        public int numPorts { get; set; }
        public int mtu { get; set; }
        public bool mtuSpecified { get; set; }
        public HostVirtualSwitchBridge bridge { get; set; }
        public HostNetworkPolicy policy { get; set; }
    }

    public class HostVirtualSwitchBridge
    {
    }

    public class HostVirtualSwitchBondBridge : HostVirtualSwitchBridge
    {
        public string[] nicDevice { get; set; }
    }

    public class HostNetworkPolicy
    {
        public HostNetworkSecurityPolicy security { get; set; }
    }

    public class HostPortGroup
    {
        public string key { get; set; }
        public HostPortGroupSpec spec { get; set; }
    }

    public class HostPortGroupSpec
    {
        public string name { get; set; }
        public string vswitchName { get; set; }
        public int vlanId { get; set; }
        public HostNetworkPolicy policy { get; set; }
    }

    public class PhysicalNic
    {
        public string key { get; set; }
        public string device { get; set; }
        public string mac { get; set; }
        public string driver { get; set; }
    }

    public class HostVirtualNic
    {
        public string port { get; set; }
        public HostVirtualNicSpec spec { get; set; }
        public string device { get; set; }
        public string key { get; set; }
        public string portgroup { get; set; }
    }

    public class DatastoreSummary
    {
        public ManagedObjectReference datastore { get; set; }
        public string name { get; set; }
        public string url { get; set; }
        public string type { get; set; }
        public long capacity { get; set; }
        public long freeSpace { get; set; }
        public long uncommitted { get; set; }
        public bool uncommittedSpecified { get; set; }
        public bool accessible { get; set; }
        public bool multipleHostAccess { get; set; }
        public bool multipleHostAccessSpecified { get; set; }
        public string maintenanceMode { get; set; }
    }

    public class DatastoreInfo
    {
        public string name { get; set; }
        public string url { get; set; }
        public long freeSpace { get; set; }
        public long maxFileSize { get; set; }
    }

    public class VmfsDatastoreInfo : DatastoreInfo
    {
        public HostVmfsVolume vmfs { get; set; }
    }

    public class NasDatastoreInfo : DatastoreInfo
    {
        public HostNasVolume nas { get; set; }
    }

    public class HostFileSystemVolume
    {
        public string type { get; set; }
        public string name { get; set; }
        public long capacity { get; set; }
    }

    public class HostVmfsVolume : HostFileSystemVolume
    {
        public string uuid { get; set; }
        public string version { get; set; }
        public HostScsiDiskPartition[] extent { get; set; }
    }

    public class HostNasVolume : HostFileSystemVolume
    {
        public string remoteHost { get; set; }
        public string remotePath { get; set; }
    }

    public class HostScsiDiskPartition
    {
        public string diskName { get; set; }
        public int partition { get; set; }
    }

    public class DatastoreHostMount
    {
        public ManagedObjectReference key { get; set; }
        public HostMountInfo mountInfo { get; set; }
    }

    public class HostMountInfo
    {
        public string path { get; set; }
        public string accessMode { get; set; }
        public bool mounted { get; set; }
        public bool mountedSpecified { get; set; }
        public bool accessible { get; set; }
        public bool accessibleSpecified { get; set; }
    }

    public class StoragePodSummary
    {
        public string name { get; set; }
        public long capacity { get; set; }
        public long freeSpace { get; set; }
    }

    public class ComputeResourceSummary
    {
        public long totalMemory { get; set; }
        public long effectiveMemory { get; set; }
        public int totalCpu { get; set; }
        public int effectiveCpu { get; set; }
        public short numCpuCores { get; set; }
        public short numCpuThreads { get; set; }
        public int numHosts { get; set; }
        public int numEffectiveHosts { get; set; }
        public ManagedEntityStatus overallStatus { get; set; }
    }

    public class ClusterConfigInfo
    {
        public ClusterDasConfigInfo dasConfig { get; set; }
        public ClusterDrsConfigInfo drsConfig { get; set; }
    }

    public class ClusterDasConfigInfo
    {
        public bool admissionControlEnabled { get; set; }
        public bool admissionControlEnabledSpecified { get; set; }
        public ClusterDasAdmissionControlPolicy admissionControlPolicy { get; set; }
        public int failoverLevel { get; set; }
        public bool failoverLevelSpecified { get; set; }
        public string hBDatastoreCandidatePolicy { get; set; }
        public string hostMonitoring { get; set; }
        public string vmComponentProtecting { get; set; }
        public string vmMonitoring { get; set; }
        public ClusterDasVmSettings defaultVmSettings { get; set; }
        public bool enabled { get; set; }
        public bool enabledSpecified { get; set; }
    }

    public class ClusterDrsConfigInfo
    {
        public bool enableVmBehaviorOverrides { get; set; }
        public bool enableVmBehaviorOverridesSpecified { get; set; }
        public bool enabled { get; set; }
        public bool enabledSpecified { get; set; }
        public DrsBehavior defaultVmBehavior { get; set; }
        public bool defaultVmBehaviorSpecified { get; set; }
        public int vmotionRate { get; set; }
        public bool vmotionRateSpecified { get; set; }
    }

    public enum DrsBehavior { manual, partiallyAutomated, fullyAutomated }

    public class NetworkSummary
    {
        public ManagedObjectReference network { get; set; }
        public string name { get; set; }
        public bool accessible { get; set; }
    }

    public class DVPortgroupConfigInfo
    {
        public string key { get; set; }
        public string name { get; set; }
        public string type { get; set; }
        public ManagedObjectReference distributedVirtualSwitch { get; set; }
    }

    public class HttpNfcLeaseInfo
    {
        public ManagedObjectReference lease { get; set; }
        public ManagedObjectReference entity { get; set; }
        public HttpNfcLeaseDeviceUrl[] deviceUrl { get; set; }
        public long totalDiskCapacityInKB { get; set; }
        public int leaseTimeout { get; set; }
    }

    public enum HttpNfcLeaseState { initializing, ready, done, error }

    public class HttpNfcLeaseDeviceUrl
    {
        public string key { get; set; }
        public string importKey { get; set; }
        public string url { get; set; }
        public string sslThumbprint { get; set; }
        public string targetId { get; set; }
        public string datastoreKey { get; set; }
        public bool disk { get; set; }
        public bool diskSpecified { get; set; }
        public long fileSize { get; set; }
        public bool fileSizeSpecified { get; set; }
    }

    public class CustomizationSpecInfo
    {
        public string name { get; set; }
        public string description { get; set; }
        public string type { get; set; }
        public string changeVersion { get; set; }
        public DateTime lastUpdateTime { get; set; }
        public bool lastUpdateTimeSpecified { get; set; }
    }

    public class CustomizationSpec
    {
        public CustomizationGlobalIPSettings globalIPSettings { get; set; }
        public CustomizationIdentitySettings identity { get; set; }
        public CustomizationOptions options { get; set; }
        public CustomizationAdapterMapping[] nicSettingMap { get; set; }
    }

    public class HostStorageDeviceInfo
    {
        public HostHostBusAdapter[] hostBusAdapter { get; set; }
        public ScsiLun[] scsiLun { get; set; }
        public HostMultipathInfo multipathInfo { get; set; }
    }

    public class HostHostBusAdapter
    {
        public string key { get; set; }
        public string device { get; set; }
        public string model { get; set; }
        public string driver { get; set; }
        public string status { get; set; }
        public int bus { get; set; }
    }

    public class HostInternetScsiHba : HostHostBusAdapter
    {
        public string iScsiName { get; set; }
        public HostInternetScsiHbaSendTarget[] configuredSendTarget { get; set; }
        public HostInternetScsiHbaStaticTarget[] configuredStaticTarget { get; set; }
    }

    public class HostInternetScsiHbaSendTarget
    {
        public string parent { get; set; }
        public string address { get; set; }
        public int port { get; set; }
        public bool portSpecified { get; set; }
    }

    public class HostInternetScsiHbaStaticTarget
    {
        public string address { get; set; }
        public string iScsiName { get; set; }
        public int port { get; set; }
        public bool portSpecified { get; set; }
    }

    public class ScsiLun
    {
        public string key { get; set; }
        public string uuid { get; set; }
        public string canonicalName { get; set; }
        public string deviceName { get; set; }
        public string deviceType { get; set; }
        public string vendor { get; set; }
        public string model { get; set; }
        public string displayName { get; set; }
    }

    public class HostMultipathInfo
    {
        public HostMultipathInfoLogicalUnit[] lun { get; set; }
    }

    public class HostMultipathInfoLogicalUnit
    {
        public HostMultipathInfoLogicalUnitStorageArrayTypePolicy storageArrayTypePolicy { get; set; }
        public string key { get; set; }
        public string id { get; set; }
        public string lun { get; set; }
        public HostMultipathInfoPath[] path { get; set; }
        public HostMultipathInfoLogicalUnitPolicy policy { get; set; }
    }

    public class HostMultipathInfoPath
    {
        public string key { get; set; }
        public string name { get; set; }
        public string pathState { get; set; }
        public string state { get; set; }
        public string adapter { get; set; }
        public string lun { get; set; }
        public bool isWorkingPath { get; set; }
        public bool isWorkingPathSpecified { get; set; }
    }

    public class HostMultipathInfoLogicalUnitPolicy
    {
        public string policy { get; set; }
    }

    public class HostMultipathInfoFixedLogicalUnitPolicy : HostMultipathInfoLogicalUnitPolicy
    {
        public string prefer { get; set; }
    }

    public class HostFileSystemVolumeInfo
    {
        public HostFileSystemMountInfo[] mountInfo { get; set; }
    }

    public class HostFileSystemMountInfo
    {
        public HostMountInfo mountInfo { get; set; }
        public HostFileSystemVolume volume { get; set; }
    }

    public class VirtualMachineNetworkInfo
    {
        public NetworkSummary network { get; set; }
        public string name { get; set; }
    }

    public class DistributedVirtualPortgroupInfo
    {
        public string switchName { get; set; }
        public string switchUuid { get; set; }
        public string portgroupName { get; set; }
        public string portgroupKey { get; set; }
        public string portgroupType { get; set; }
        public bool uplinkPortgroup { get; set; }
        public ManagedObjectReference portgroup { get; set; }
    }

    public class HostMultipathInfoLogicalUnitStorageArrayTypePolicy
    {
        public string policy { get; set; }
    }

    public class LocalizableMessage
    {
        public string key { get; set; }
        public string message { get; set; }
    }

    public class ResourcePoolRuntimeInfo
    {
        public ResourcePoolResourceUsage cpu { get; set; }
        public ResourcePoolResourceUsage memory { get; set; }
        public ManagedEntityStatus overallStatus { get; set; }
    }

    public class ResourcePoolResourceUsage
    {
        public long reservationUsed { get; set; }
        public long reservationUsedForVm { get; set; }
        public long unreservedForPool { get; set; }
        public long unreservedForVm { get; set; }
        public long overallUsage { get; set; }
        public long maxUsage { get; set; }
    }

    public class HostVirtualNicSpec
    {
        public HostIpConfig ip { get; set; }
        public string mac { get; set; }
        public string portgroup { get; set; }
        public int mtu { get; set; }
        public bool mtuSpecified { get; set; }
    }

    public class HostIpConfig
    {
        public bool dhcp { get; set; }
        public string ipAddress { get; set; }
        public string subnetMask { get; set; }
    }

    public class HostNetworkSecurityPolicy
    {
        public bool allowPromiscuous { get; set; }
        public bool allowPromiscuousSpecified { get; set; }
        public bool macChanges { get; set; }
        public bool macChangesSpecified { get; set; }
        public bool forgedTransmits { get; set; }
        public bool forgedTransmitsSpecified { get; set; }
    }

    public class ImportSpec
    {
    }

    public class VirtualMachineImportSpec : ImportSpec
    {
        public VirtualMachineConfigSpec configSpec { get; set; }
    }

    public class OvfCreateImportSpecParams
    {
        public string entityName { get; set; }
        public string locale { get; set; }
        public string deploymentOption { get; set; }
        public string diskProvisioning { get; set; }
        public ManagedObjectReference hostSystem { get; set; }
    }

    public class OvfCreateImportSpecResult
    {
        public ImportSpec importSpec { get; set; }
        public OvfFileItem[] fileItem { get; set; }
        public LocalizedMethodFault[] error { get; set; }
        public LocalizedMethodFault[] warning { get; set; }
    }

    public class OvfFileItem
    {
        public string deviceId { get; set; }
        public string path { get; set; }
        public bool create { get; set; }
        public long size { get; set; }
        public bool sizeSpecified { get; set; }
    }

    public class OvfCreateDescriptorParams
    {
        public OvfFile[] ovfFiles { get; set; }
        public string name { get; set; }
        public string description { get; set; }
        public bool includeImageFiles { get; set; }
        public bool includeImageFilesSpecified { get; set; }
    }

    public class OvfCreateDescriptorResult
    {
        public string ovfDescriptor { get; set; }
        public LocalizedMethodFault[] error { get; set; }
        public LocalizedMethodFault[] warning { get; set; }
    }

    public class OvfFile
    {
        public string deviceId { get; set; }
        public string path { get; set; }
        public string compressionMethod { get; set; }
        public long size { get; set; }
        public long chunkSize { get; set; }
        public bool chunkSizeSpecified { get; set; }
        public long capacity { get; set; }
        public bool capacitySpecified { get; set; }
        public long populatedSize { get; set; }
        public bool populatedSizeSpecified { get; set; }
    }

    public class ConfigTarget
    {
        public int numCpus { get; set; }
        public int numCpuCores { get; set; }
        public int numNumaNodes { get; set; }
        public VirtualMachineDatastoreInfo[] datastore { get; set; }
        public VirtualMachineNetworkInfo[] network { get; set; }
        public DistributedVirtualPortgroupInfo[] distributedVirtualPortgroup { get; set; }
        public DistributedVirtualSwitchInfo[] distributedVirtualSwitch { get; set; }
        public VirtualMachineCdromInfo[] cdRom { get; set; }
    }

    public class VirtualMachineTargetInfo
    {
        public string name { get; set; }
        public string[] configurationTag { get; set; }
    }

    public class VirtualMachineDatastoreInfo : VirtualMachineTargetInfo
    {
        public DatastoreSummary datastore { get; set; }
        public long maxFileSize { get; set; }
        public string mode { get; set; }
    }

    public class VirtualMachineCdromInfo : VirtualMachineTargetInfo
    {
    }

    public class DistributedVirtualSwitchInfo
    {
        public string switchName { get; set; }
        public string switchUuid { get; set; }
        public ManagedObjectReference distributedVirtualSwitch { get; set; }
    }

    public class VirtualMachineConfigOption
    {
        public string version { get; set; }
        public string description { get; set; }
        public GuestOsDescriptor[] guestOSDescriptor { get; set; }
        public int[] supportedMonitorType { get; set; }
        public VirtualDevice[] defaultDevice { get; set; }
    }

    public class GuestOsDescriptor
    {
        public string id { get; set; }
        public string fullName { get; set; }
    }

    public class TraversalSpec : SelectionSpec
    {
        public string type { get; set; }
        public string path { get; set; }
        public bool skip { get; set; }
        public bool skipSpecified { get; set; }
    }

    public class HostMaintenanceSpec
    {
        public VsanHostDecommissionMode vsanMode { get; set; }
    }

    public class VsanHostDecommissionMode
    {
        public string objectAction { get; set; }
    }

    public class HostConnectSpec
    {
        public string hostName { get; set; }
        public string userName { get; set; }
        public string password { get; set; }
        public string sslThumbprint { get; set; }
        public int port { get; set; }
        public bool portSpecified { get; set; }
        public bool force { get; set; }
    }

    public class HostSystemReconnectSpec
    {
        public bool syncState { get; set; }
        public bool syncStateSpecified { get; set; }
    }

    public class HostDatastoreBrowserSearchSpec
    {
        public FileQueryFlags details { get; set; }
        public string[] matchPattern { get; set; }
        public bool searchCaseInsensitive { get; set; }
        public bool searchCaseInsensitiveSpecified { get; set; }
        public bool sortFoldersFirst { get; set; }
        public bool sortFoldersFirstSpecified { get; set; }
    }

    public class FileQueryFlags
    {
        public bool fileType { get; set; }
        public bool fileSize { get; set; }
        public bool modification { get; set; }
        public bool fileOwner { get; set; }
        public bool fileOwnerSpecified { get; set; }
    }

    public class HostDatastoreBrowserSearchResults
    {
        public ManagedObjectReference datastore { get; set; }
        public string folderPath { get; set; }
        public FileInfo[] file { get; set; }
    }

    public class FileInfo
    {
        public string path { get; set; }
        public string friendlyName { get; set; }
        public long fileSize { get; set; }
        public bool fileSizeSpecified { get; set; }
        public DateTime modification { get; set; }
        public bool modificationSpecified { get; set; }
    }

    public class HostScsiDisk : ScsiLun
    {
        public string devicePath { get; set; }
        public HostDiskDimensionsLba capacity { get; set; }
    }

    public class HostDiskDimensionsLba
    {
        public int blockSize { get; set; }
        public long block { get; set; }
    }

    public class VmfsDatastoreOption
    {
        public VmfsDatastoreBaseOption info { get; set; }
        public VmfsDatastoreSpec spec { get; set; }
    }

    public class VmfsDatastoreBaseOption
    {
    }

    public class VmfsDatastoreSpec
    {
        public string diskUuid { get; set; }
    }

    public class VmfsDatastoreCreateSpec : VmfsDatastoreSpec
    {
        public HostDiskPartitionSpec partition { get; set; }
        public HostVmfsSpec vmfs { get; set; }
        public HostScsiDiskPartition[] extent { get; set; }
    }

    public class HostDiskPartitionSpec
    {
    }

    public class HostVmfsSpec
    {
        public string volumeName { get; set; }
        public int majorVersion { get; set; }
        public int blockSizeMb { get; set; }
        public bool blockSizeMbSpecified { get; set; }
    }

    public class VirtualMachineFlagInfo
    {
        public bool diskUuidEnabled { get; set; }
        public bool diskUuidEnabledSpecified { get; set; }
        public bool disableAcceleration { get; set; }
        public bool disableAccelerationSpecified { get; set; }
        public bool enableLogging { get; set; }
        public bool enableLoggingSpecified { get; set; }
        public bool useToe { get; set; }
        public bool useToeSpecified { get; set; }
        public bool runWithDebugInfo { get; set; }
        public bool runWithDebugInfoSpecified { get; set; }
        public string monitorType { get; set; }
        public string htSharing { get; set; }
        public string snapshotPowerOffBehavior { get; set; }
    }

    public class VirtualMachineBootOptions
    {
        public long bootDelay { get; set; }
        public bool bootDelaySpecified { get; set; }
        public long bootRetryDelay { get; set; }
        public bool bootRetryDelaySpecified { get; set; }
        public bool enterBIOSSetup { get; set; }
        public bool enterBIOSSetupSpecified { get; set; }
        public bool bootRetryEnabled { get; set; }
        public bool bootRetryEnabledSpecified { get; set; }
        public bool efiSecureBootEnabled { get; set; }
        public bool efiSecureBootEnabledSpecified { get; set; }
    }

    public class VirtualFloppy : VirtualDevice
    {
    }

    public class VirtualFloppyDeviceBackingInfo : VirtualDeviceDeviceBackingInfo
    {
    }

    public class VAppConfigSpec
    {
        public bool installBootRequired { get; set; }
        public bool installBootRequiredSpecified { get; set; }
        public string annotation { get; set; }
    }

    public class VAppCloneSpec
    {
        public ManagedObjectReference vmFolder { get; set; }
        public ManagedObjectReference location { get; set; }
        public ManagedObjectReference host { get; set; }
        public ManagedObjectReference resourcePool { get; set; }
        public VAppCloneSpecResourceMap[] resourceMapping { get; set; }
        public VAppCloneSpecNetworkMappingPair[] networkMapping { get; set; }
        public KeyValue[] property { get; set; }
        public string provisioning { get; set; }
    }

    public class VAppCloneSpecResourceMap
    {
        public ManagedObjectReference source { get; set; }
        public ManagedObjectReference parent { get; set; }
        public ManagedObjectReference location { get; set; }
    }

    public class VAppCloneSpecNetworkMappingPair
    {
        public ManagedObjectReference source { get; set; }
        public ManagedObjectReference destination { get; set; }
    }

    public class KeyValue
    {
        public string key { get; set; }
        public string value { get; set; }
    }

    public class PrivilegePolicyDef
    {
        public string createPrivilege { get; set; }
        public string readPrivilege { get; set; }
        public string updatePrivilege { get; set; }
        public string deletePrivilege { get; set; }
    }

    public class GuestProcessInfo
    {
        public string name { get; set; }
        public string owner { get; set; }
        public string cmdLine { get; set; }
        public long pid { get; set; }
        public int exitCode { get; set; }
        public bool exitCodeSpecified { get; set; }
        public DateTime startTime { get; set; }
        public DateTime endTime { get; set; }
        public bool endTimeSpecified { get; set; }
    }

    public class GuestAuthentication
    {
        public bool interactiveSession { get; set; }
    }

    public class NamePasswordAuthentication : GuestAuthentication
    {
        public string username { get; set; }
        public string password { get; set; }
    }

    public class GuestProgramSpec
    {
        public string programPath { get; set; }
        public string arguments { get; set; }
        public string workingDirectory { get; set; }
        public string[] envVariables { get; set; }
    }

    public class ClusterConfigSpec
    {
        public ClusterDasConfigInfo dasConfig { get; set; }
        public ClusterDrsConfigInfo drsConfig { get; set; }
    }

    public class ComputeResourceConfigSpec
    {
        public string vmSwapPlacement { get; set; }
        public string defaultHardwareVersionKey { get; set; }
    }

    public class ClusterConfigSpecEx : ComputeResourceConfigSpec
    {
        public ClusterDasConfigInfo dasConfig { get; set; }
        public ClusterDrsConfigInfo drsConfig { get; set; }
    }

    public class ClusterComputeResourceSummary : ComputeResourceSummary
    {
        public string currentEVCModeKey { get; set; }
        public int currentFailoverLevel { get; set; }
        public int numVmotions { get; set; }
        public int currentBalance { get; set; }
        public bool currentBalanceSpecified { get; set; }
        public int targetBalance { get; set; }
        public bool targetBalanceSpecified { get; set; }
    }

    public class ClusterDasAdmissionControlPolicy
    {
    }

    public class ClusterFailoverLevelAdmissionControlPolicy : ClusterDasAdmissionControlPolicy
    {
        public int failoverLevel { get; set; }
    }

    public class ClusterDasVmSettings
    {
        public string restartPriority { get; set; }
        public string isolationResponse { get; set; }
        public ClusterVmToolsMonitoringSettings vmToolsMonitoringSettings { get; set; }
        public ClusterVmComponentProtectionSettings vmComponentProtectionSettings { get; set; }
    }

    public class ClusterVmToolsMonitoringSettings
    {
        public bool enabled { get; set; }
        public bool enabledSpecified { get; set; }
        public bool clusterSettings { get; set; }
        public bool clusterSettingsSpecified { get; set; }
        public string vmMonitoring { get; set; }
        public int failureInterval { get; set; }
        public bool failureIntervalSpecified { get; set; }
        public int minUpTime { get; set; }
        public bool minUpTimeSpecified { get; set; }
        public int maxFailures { get; set; }
        public bool maxFailuresSpecified { get; set; }
        public int maxFailureWindow { get; set; }
        public bool maxFailureWindowSpecified { get; set; }
    }

    public class ClusterVmComponentProtectionSettings
    {
        public string vmStorageProtectionForAPD { get; set; }
        public string vmStorageProtectionForPDL { get; set; }
        public string vmReactionOnAPDCleared { get; set; }
        public bool enableAPDTimeoutForHosts { get; set; }
        public bool enableAPDTimeoutForHostsSpecified { get; set; }
        public int vmTerminateDelayForAPDSec { get; set; }
        public bool vmTerminateDelayForAPDSecSpecified { get; set; }
    }

    public class CustomizationSpecItem
    {
        public CustomizationSpecInfo info { get; set; }
        public CustomizationSpec spec { get; set; }
    }

    public class CustomizationIdentitySettings
    {
    }

    public class CustomizationSysprep : CustomizationIdentitySettings
    {
        public CustomizationGuiUnattended guiUnattended { get; set; }
        public CustomizationUserData userData { get; set; }
        public CustomizationIdentification identification { get; set; }
    }

    public class CustomizationLinuxPrep : CustomizationIdentitySettings
    {
        public CustomizationName hostName { get; set; }
        public string domain { get; set; }
        public string timeZone { get; set; }
        public bool hwClockUTC { get; set; }
        public bool hwClockUTCSpecified { get; set; }
    }

    public class CustomizationGuiUnattended
    {
        public CustomizationPassword password { get; set; }
        public int timeZone { get; set; }
        public bool autoLogon { get; set; }
        public int autoLogonCount { get; set; }
    }

    public class CustomizationUserData
    {
        public string fullName { get; set; }
        public string orgName { get; set; }
        public string productId { get; set; }
        public CustomizationName computerName { get; set; }
    }

    public class CustomizationIdentification
    {
        public string joinWorkgroup { get; set; }
        public string joinDomain { get; set; }
        public string domainAdmin { get; set; }
        public CustomizationPassword domainAdminPassword { get; set; }
    }

    public class CustomizationPassword
    {
        public string value { get; set; }
        public bool plainText { get; set; }
    }

    public class CustomizationName
    {
    }

    public class CustomizationVirtualMachineName : CustomizationName
    {
    }

    public class CustomizationFixedName : CustomizationName
    {
        public string name { get; set; }
    }

    public class CustomizationOptions
    {
    }

    public class CustomizationWinOptions : CustomizationOptions
    {
        public bool changeSID { get; set; }
        public bool deleteAccounts { get; set; }
        public bool deleteAccountsSpecified { get; set; }
        public CustomizationSysprepRebootOption reboot { get; set; }
        public bool rebootSpecified { get; set; }
    }

    public enum CustomizationSysprepRebootOption { reboot, noreboot, shutdown }

    public class CustomizationLinuxOptions : CustomizationOptions
    {
    }

    public class CustomizationGlobalIPSettings
    {
        public string[] dnsSuffixList { get; set; }
        public string[] dnsServerList { get; set; }
    }

    public class CustomizationAdapterMapping
    {
        public string macAddress { get; set; }
        public CustomizationIPSettings adapter { get; set; }
    }

    public class CustomizationIPSettings
    {
        public CustomizationIpGenerator ip { get; set; }
        public string subnetMask { get; set; }
        public string[] gateway { get; set; }
        public string[] dnsServerList { get; set; }
        public string dnsDomain { get; set; }
        public string primaryWINS { get; set; }
        public string secondaryWINS { get; set; }
    }

    public class CustomizationIpGenerator
    {
    }

    public class CustomizationDhcpIpGenerator : CustomizationIpGenerator
    {
    }

    public class CustomizationFixedIp : CustomizationIpGenerator
    {
        public string ipAddress { get; set; }
    }

    public enum VirtualMachineMovePriority { lowPriority, highPriority, defaultPriority }

    public class EventFilterSpec
    {
        public EventFilterSpecByEntity entity { get; set; }
        public string[] eventTypeId { get; set; }
    }

    public class EventFilterSpecByEntity
    {
        public ManagedObjectReference entity { get; set; }
        public EventFilterSpecRecursionOption recursion { get; set; }
    }

    public enum EventFilterSpecRecursionOption { self, children, all }

    public class Event
    {
        public int key { get; set; }
        public int chainId { get; set; }
        public DateTime createdTime { get; set; }
        public string userName { get; set; }
        public string fullFormattedMessage { get; set; }
    }

    public enum ManagedEntityStatus { gray, green, yellow, red }

    public class AboutInfo
    {
        public string name { get; set; }
        public string fullName { get; set; }
        public string version { get; set; }
        public string build { get; set; }
        public string apiVersion { get; set; }
        public string instanceUuid { get; set; }
    }

    public enum VirtualMachineRelocateTransformation { flat, sparse }

    public class ClusterConfigInfoEx : ComputeResourceConfigInfo
    {
        public ClusterDasConfigInfo dasConfig { get; set; }
        public ClusterDrsConfigInfo drsConfig { get; set; }
    }

    public class ComputeResourceConfigInfo
    {
        public string vmSwapPlacement { get; set; }
    }

}
