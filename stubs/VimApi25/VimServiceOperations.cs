// Stands in for VimApi25 (the VMware vSphere 2.5 SDK web-service proxy, not served here): the service
// operations the callers invoke. Those the in-memory vCenter (VCenter.cs) carries out run there; the
// others fail as a vCenter that doesn't carry them out (or an unreachable one) would. An ...Async call
// runs in the background, its outcome going to the completion event no caller handles.
namespace VimApi25
{
    public partial class VimService
    {
        public void AddInternetScsiSendTargets(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaSendTarget[] targets) => throw Unreachable();

        public void AddPortGroup(ManagedObjectReference _this, HostPortGroupSpec portgrp) => throw Unreachable();

        public string AddVirtualNic(ManagedObjectReference _this, string portgroup, HostVirtualNicSpec nic) => throw Unreachable();

        public void AddVirtualSwitch(ManagedObjectReference _this, string vswitchName, HostVirtualSwitchSpec spec) => throw Unreachable();

        public void AnswerVM(ManagedObjectReference _this, string questionId, string answerChoice) => throw Unreachable();

        public void AnswerVMAsync(ManagedObjectReference _this, string questionId, string answerChoice)
        {
        }

        public void AnswerVMAsync(ManagedObjectReference _this, string questionId, string answerChoice, object userState)
        {
        }

        public ManagedObjectReference CloneVApp_Task(ManagedObjectReference _this, string name, ManagedObjectReference target, VAppCloneSpec spec) => throw Unreachable();

        public ManagedObjectReference CloneVM_Task(ManagedObjectReference _this, ManagedObjectReference folder, string name, VirtualMachineCloneSpec spec) => Task(_this, "VirtualMachine", "CloneVM_Task", (x, vm) => x.Clone(vm, folder, name, spec));

        public void CloneVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference folder, string name, VirtualMachineCloneSpec spec)
        {
            Background(() => CloneVM_Task(_this, folder, name, spec));
        }

        public void CloneVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference folder, string name, VirtualMachineCloneSpec spec, object userState)
        {
            Background(() => CloneVM_Task(_this, folder, name, spec));
        }

        public ManagedObjectReference CreateCluster(ManagedObjectReference _this, string name, ClusterConfigSpec spec) => throw Unreachable();

        public OvfCreateDescriptorResult CreateDescriptor(ManagedObjectReference _this, ManagedObjectReference obj, OvfCreateDescriptorParams cdp) => throw Unreachable();

        public ManagedObjectReference CreateResourcePool(ManagedObjectReference _this, string name, ResourceConfigSpec spec) => throw Unreachable();

        public ManagedObjectReference CreateScreenshot_Task(ManagedObjectReference _this) => throw Unreachable();

        public void CreateScreenshot_TaskAsync(ManagedObjectReference _this)
        {
        }

        public void CreateScreenshot_TaskAsync(ManagedObjectReference _this, object userState)
        {
        }

        public ManagedObjectReference CreateSecondaryVM_Task(ManagedObjectReference _this, ManagedObjectReference host) => throw Unreachable();

        public void CreateSecondaryVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference host)
        {
        }

        public void CreateSecondaryVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference host, object userState)
        {
        }

        public ManagedObjectReference CreateSnapshot_Task(ManagedObjectReference _this, string name, string description, bool memory, bool quiesce) => Task(_this, "VirtualMachine", "CreateSnapshot_Task", (x, vm) => x.CreateSnapshot(vm, name, description, memory, quiesce));

        public void CreateSnapshot_TaskAsync(ManagedObjectReference _this, string name, string description, bool memory, bool quiesce)
        {
            Background(() => CreateSnapshot_Task(_this, name, description, memory, quiesce));
        }

        public void CreateSnapshot_TaskAsync(ManagedObjectReference _this, string name, string description, bool memory, bool quiesce, object userState)
        {
            Background(() => CreateSnapshot_Task(_this, name, description, memory, quiesce));
        }

        public ManagedObjectReference CreateVApp(ManagedObjectReference _this, string name, ResourceConfigSpec resSpec, VAppConfigSpec configSpec, ManagedObjectReference vmFolder) => throw Unreachable();

        public ManagedObjectReference CreateVM_Task(ManagedObjectReference _this, VirtualMachineConfigSpec config, ManagedObjectReference pool, ManagedObjectReference host) => throw Unreachable();

        public void CreateVM_TaskAsync(ManagedObjectReference _this, VirtualMachineConfigSpec config, ManagedObjectReference pool, ManagedObjectReference host)
        {
        }

        public void CreateVM_TaskAsync(ManagedObjectReference _this, VirtualMachineConfigSpec config, ManagedObjectReference pool, ManagedObjectReference host, object userState)
        {
        }

        public ManagedObjectReference CreateVmfsDatastore(ManagedObjectReference _this, VmfsDatastoreCreateSpec spec) => throw Unreachable();

        public ManagedObjectReference CustomizeVM_Task(ManagedObjectReference _this, CustomizationSpec spec) => throw Unreachable();

        public void DefragmentAllDisks(ManagedObjectReference _this) => throw Unreachable();

        public void DefragmentAllDisksAsync(ManagedObjectReference _this)
        {
        }

        public void DefragmentAllDisksAsync(ManagedObjectReference _this, object userState)
        {
        }

        public ManagedObjectReference Destroy_Task(ManagedObjectReference _this) => throw Unreachable();

        public ManagedObjectReference DisableSecondaryVM_Task(ManagedObjectReference _this, ManagedObjectReference vm) => throw Unreachable();

        public void DisableSecondaryVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm)
        {
        }

        public void DisableSecondaryVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, object userState)
        {
        }

        public ManagedObjectReference DisconnectHost_Task(ManagedObjectReference _this) => throw Unreachable();

        public ManagedObjectReference EnableSecondaryVM_Task(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host) => throw Unreachable();

        public void EnableSecondaryVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host)
        {
        }

        public void EnableSecondaryVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, object userState)
        {
        }

        public ManagedObjectReference EnterMaintenanceMode_Task(ManagedObjectReference _this, int timeout, bool evacuatePoweredOffVms, bool evacuatePoweredOffVmsSpecified) => throw Unreachable();

        public ManagedObjectReference ExitMaintenanceMode_Task(ManagedObjectReference _this, int timeout) => throw Unreachable();

        public ManagedObjectReference ExportVm(ManagedObjectReference _this) => throw Unreachable();

        public ManagedObjectReference FindByIp(ManagedObjectReference _this, ManagedObjectReference datacenter, string ip, bool vmSearch) => Session().FindByIp(datacenter, ip, vmSearch);

        public ManagedObjectReference FindChild(ManagedObjectReference _this, ManagedObjectReference entity, string name) => throw Unreachable();

        public CustomizationSpecItem GetCustomizationSpec(ManagedObjectReference _this, string name) => throw Unreachable();

        public void HttpNfcLeaseAbort(ManagedObjectReference _this, LocalizedMethodFault fault) => throw Unreachable();

        public void HttpNfcLeaseComplete(ManagedObjectReference _this) => throw Unreachable();

        public void HttpNfcLeaseProgress(ManagedObjectReference _this, int percent) => throw Unreachable();

        public void MarkAsTemplate(ManagedObjectReference _this) => throw Unreachable();

        public void MarkAsTemplateAsync(ManagedObjectReference _this)
        {
        }

        public void MarkAsTemplateAsync(ManagedObjectReference _this, object userState)
        {
        }

        public void MountToolsInstaller(ManagedObjectReference _this) => throw Unreachable();

        public void MountToolsInstallerAsync(ManagedObjectReference _this)
        {
        }

        public void MountToolsInstallerAsync(ManagedObjectReference _this, object userState)
        {
        }

        public ManagedObjectReference MoveIntoFolder_Task(ManagedObjectReference _this, ManagedObjectReference[] list) => throw Unreachable();

        public void MoveIntoFolder_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] list)
        {
        }

        public void MoveIntoFolder_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] list, object userState)
        {
        }

        public ManagedObjectReference PowerDownHostToStandBy_Task(ManagedObjectReference _this, int timeoutSec, bool evacuatePoweredOffVms, bool evacuatePoweredOffVmsSpecified) => throw Unreachable();

        public ManagedObjectReference PowerOffVM_Task(ManagedObjectReference _this) => Task(_this, "VirtualMachine", "PowerOffVM_Task", (x, vm) => x.PowerOff(vm));

        public void PowerOffVM_TaskAsync(ManagedObjectReference _this)
        {
            Background(() => PowerOffVM_Task(_this));
        }

        public void PowerOffVM_TaskAsync(ManagedObjectReference _this, object userState)
        {
            Background(() => PowerOffVM_Task(_this));
        }

        public ManagedObjectReference PowerOnVM_Task(ManagedObjectReference _this, ManagedObjectReference host) => Task(_this, "VirtualMachine", "PowerOnVM_Task", (x, vm) => x.PowerOn(vm, host));

        public void PowerOnVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference host)
        {
            Background(() => PowerOnVM_Task(_this, host));
        }

        public void PowerOnVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference host, object userState)
        {
            Background(() => PowerOnVM_Task(_this, host));
        }

        public ManagedObjectReference PowerUpHostFromStandBy_Task(ManagedObjectReference _this, int timeoutSec) => throw Unreachable();

        public HostScsiDisk[] QueryAvailableDisksForVmfs(ManagedObjectReference _this, ManagedObjectReference datastore) => throw Unreachable();

        public VirtualMachineConfigOption QueryConfigOption(ManagedObjectReference _this, string key, ManagedObjectReference host) => throw Unreachable();

        public ConfigTarget QueryConfigTarget(ManagedObjectReference _this, ManagedObjectReference host) => throw Unreachable();

        public VmfsDatastoreOption[] QueryVmfsDatastoreCreateOptions(ManagedObjectReference _this, string devicePath) => throw Unreachable();

        public void RebootGuest(ManagedObjectReference _this) => throw Unreachable();

        public void RebootGuestAsync(ManagedObjectReference _this)
        {
        }

        public void RebootGuestAsync(ManagedObjectReference _this, object userState)
        {
        }

        public ManagedObjectReference RebootHost_Task(ManagedObjectReference _this, bool force) => throw Unreachable();

        public ManagedObjectReference ReconfigVM_Task(ManagedObjectReference _this, VirtualMachineConfigSpec spec) => Task(_this, "VirtualMachine", "ReconfigVM_Task", (x, vm) => x.Reconfigure(vm, spec));

        public ManagedObjectReference ReconfigureCluster_Task(ManagedObjectReference _this, ClusterConfigSpec spec, bool modify) => throw Unreachable();

        public ManagedObjectReference ReconnectHost_Task(ManagedObjectReference _this, HostConnectSpec cnxSpec) => throw Unreachable();

        public void RefreshStorageInfo(ManagedObjectReference _this) => throw Unreachable();

        public void RefreshStorageInfoAsync(ManagedObjectReference _this)
        {
        }

        public void RefreshStorageInfoAsync(ManagedObjectReference _this, object userState)
        {
        }

        public void Reload(ManagedObjectReference _this) => throw Unreachable();

        public void ReloadAsync(ManagedObjectReference _this)
        {
        }

        public void ReloadAsync(ManagedObjectReference _this, object userState)
        {
        }

        public ManagedObjectReference RelocateVM_Task(ManagedObjectReference _this, VirtualMachineRelocateSpec spec, VirtualMachineMovePriority priority, bool prioritySpecified) => throw Unreachable();

        public void RelocateVM_TaskAsync(ManagedObjectReference _this, VirtualMachineRelocateSpec spec, VirtualMachineMovePriority priority, bool prioritySpecified)
        {
        }

        public void RelocateVM_TaskAsync(ManagedObjectReference _this, VirtualMachineRelocateSpec spec, VirtualMachineMovePriority priority, bool prioritySpecified, object userState)
        {
        }

        public ManagedObjectReference RemoveAllSnapshots_Task(ManagedObjectReference _this) => Task(_this, "VirtualMachine", "RemoveAllSnapshots_Task", (x, vm) => x.RemoveAllSnapshots(vm));

        public void RemoveAllSnapshots_TaskAsync(ManagedObjectReference _this)
        {
            Background(() => RemoveAllSnapshots_Task(_this));
        }

        public void RemoveAllSnapshots_TaskAsync(ManagedObjectReference _this, object userState)
        {
            Background(() => RemoveAllSnapshots_Task(_this));
        }

        public void RemoveDatastore(ManagedObjectReference _this, ManagedObjectReference datastore) => throw Unreachable();

        public void RemoveInternetScsiSendTargets(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaSendTarget[] targets) => throw Unreachable();

        public void RemoveVirtualNic(ManagedObjectReference _this, string device) => throw Unreachable();

        public void RemoveVirtualSwitch(ManagedObjectReference _this, string vswitchName) => throw Unreachable();

        public ManagedObjectReference Rename_Task(ManagedObjectReference _this, string newName) => throw Unreachable();

        public void Rename_TaskAsync(ManagedObjectReference _this, string newName)
        {
        }

        public void Rename_TaskAsync(ManagedObjectReference _this, string newName, object userState)
        {
        }

        public void RescanAllHba(ManagedObjectReference _this) => throw Unreachable();

        public void RescanVmfs(ManagedObjectReference _this) => throw Unreachable();

        public void ResetGuestInformation(ManagedObjectReference _this) => throw Unreachable();

        public void ResetGuestInformationAsync(ManagedObjectReference _this)
        {
        }

        public void ResetGuestInformationAsync(ManagedObjectReference _this, object userState)
        {
        }

        public ManagedObjectReference ResetVM_Task(ManagedObjectReference _this) => throw Unreachable();

        public void ResetVM_TaskAsync(ManagedObjectReference _this)
        {
        }

        public void ResetVM_TaskAsync(ManagedObjectReference _this, object userState)
        {
        }

        public ManagedObjectReference RevertToCurrentSnapshot_Task(ManagedObjectReference _this, ManagedObjectReference host, bool suppressPowerOn, bool suppressPowerOnSpecified) => Task(_this, "VirtualMachine", "RevertToCurrentSnapshot_Task", (x, vm) => x.RevertToCurrent(vm, host, suppressPowerOnSpecified && suppressPowerOn));

        public void RevertToCurrentSnapshot_TaskAsync(ManagedObjectReference _this, ManagedObjectReference host, bool suppressPowerOn, bool suppressPowerOnSpecified)
        {
            Background(() => RevertToCurrentSnapshot_Task(_this, host, suppressPowerOn, suppressPowerOnSpecified));
        }

        public void RevertToCurrentSnapshot_TaskAsync(ManagedObjectReference _this, ManagedObjectReference host, bool suppressPowerOn, bool suppressPowerOnSpecified, object userState)
        {
            Background(() => RevertToCurrentSnapshot_Task(_this, host, suppressPowerOn, suppressPowerOnSpecified));
        }

        public ManagedObjectReference RevertToSnapshot_Task(ManagedObjectReference _this, ManagedObjectReference host, bool suppressPowerOn, bool suppressPowerOnSpecified) => Task(_this, "VirtualMachineSnapshot", "RevertToSnapshot_Task", (x, vm) => x.Revert(vm, host, suppressPowerOnSpecified && suppressPowerOn));

        public void RevertToSnapshot_TaskAsync(ManagedObjectReference _this, ManagedObjectReference host, bool suppressPowerOn, bool suppressPowerOnSpecified)
        {
            Background(() => RevertToSnapshot_Task(_this, host, suppressPowerOn, suppressPowerOnSpecified));
        }

        public void RevertToSnapshot_TaskAsync(ManagedObjectReference _this, ManagedObjectReference host, bool suppressPowerOn, bool suppressPowerOnSpecified, object userState)
        {
            Background(() => RevertToSnapshot_Task(_this, host, suppressPowerOn, suppressPowerOnSpecified));
        }

        public ManagedObjectReference SearchDatastoreSubFolders_Task(ManagedObjectReference _this, string datastorePath, HostDatastoreBrowserSearchSpec searchSpec) => throw Unreachable();

        public void SetField(ManagedObjectReference _this, ManagedObjectReference entity, int key, string value) => throw Unreachable();

        public void SetMultipathLunPolicy(ManagedObjectReference _this, string lunId, HostMultipathInfoLogicalUnitPolicy policy) => throw Unreachable();

        public void SetScreenResolution(ManagedObjectReference _this, int width, int height) => throw Unreachable();

        public void SetScreenResolutionAsync(ManagedObjectReference _this, int width, int height)
        {
        }

        public void SetScreenResolutionAsync(ManagedObjectReference _this, int width, int height, object userState)
        {
        }

        public void ShutdownGuest(ManagedObjectReference _this) => throw Unreachable();

        public void ShutdownGuestAsync(ManagedObjectReference _this)
        {
        }

        public void ShutdownGuestAsync(ManagedObjectReference _this, object userState)
        {
        }

        public ManagedObjectReference ShutdownHost_Task(ManagedObjectReference _this, bool force) => throw Unreachable();

        public void StandbyGuest(ManagedObjectReference _this) => throw Unreachable();

        public void StandbyGuestAsync(ManagedObjectReference _this)
        {
        }

        public void StandbyGuestAsync(ManagedObjectReference _this, object userState)
        {
        }

        public ManagedObjectReference SuspendVM_Task(ManagedObjectReference _this) => throw Unreachable();

        public void SuspendVM_TaskAsync(ManagedObjectReference _this)
        {
        }

        public void SuspendVM_TaskAsync(ManagedObjectReference _this, object userState)
        {
        }

        public void UnmountToolsInstaller(ManagedObjectReference _this) => throw Unreachable();

        public void UnmountToolsInstallerAsync(ManagedObjectReference _this)
        {
        }

        public void UnmountToolsInstallerAsync(ManagedObjectReference _this, object userState)
        {
        }

        public void UnregisterVM(ManagedObjectReference _this) => throw Unreachable();

        public void UnregisterVMAsync(ManagedObjectReference _this)
        {
        }

        public void UnregisterVMAsync(ManagedObjectReference _this, object userState)
        {
        }

        public void UpdateConfig(ManagedObjectReference _this, string name, ResourceConfigSpec config) => throw Unreachable();

        public void UpdateOptions(ManagedObjectReference _this, OptionValue[] changedValue) => throw Unreachable();

        public void UpdatePortGroup(ManagedObjectReference _this, string pgName, HostPortGroupSpec portgrp) => throw Unreachable();

        public void UpdateVirtualSwitch(ManagedObjectReference _this, string vswitchName, HostVirtualSwitchSpec spec) => throw Unreachable();

        public ManagedObjectReference UpgradeTools_Task(ManagedObjectReference _this, string installerOptions) => throw Unreachable();

        public void UpgradeTools_TaskAsync(ManagedObjectReference _this, string installerOptions)
        {
        }

        public void UpgradeTools_TaskAsync(ManagedObjectReference _this, string installerOptions, object userState)
        {
        }

        public ManagedObjectReference UpgradeVM_Task(ManagedObjectReference _this, string version) => throw Unreachable();

        public void UpgradeVM_TaskAsync(ManagedObjectReference _this, string version)
        {
        }

        public void UpgradeVM_TaskAsync(ManagedObjectReference _this, string version, object userState)
        {
        }

        public void setCustomValue(ManagedObjectReference _this, string key, string value) => throw Unreachable();
    }
}
