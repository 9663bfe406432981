// The designers of this library's activities, named by their [Designer] attributes. Their XAML
// views are not in the repository: each is the plain activity designer.
using System.Activities.Presentation;

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers
{
    public class AddVirtualHarddriveDesigner : ActivityDesigner
    {
    }

    public class AddVirtualNetworkDesigner : ActivityDesigner
    {
    }

    public class CloneVMDesigner : ActivityDesigner
    {
    }

    public class CompactVirtualHardDiskDesigner : ActivityDesigner
    {
    }

    public class CreateNewDiskDesigner : ActivityDesigner
    {
    }

    public class CreateUserRoleDesigner : ActivityDesigner
    {
    }

    public class CreateVMDesigner : ActivityDesigner
    {
    }

    public class CreateVMFromTemplateDesigner : ActivityDesigner
    {
    }

    public class DeleteSnapshotDesigner : ActivityDesigner
    {
    }

    public class DeleteUserRoleDesigner : ActivityDesigner
    {
    }

    public class DeleteVMDesigner : ActivityDesigner
    {
    }

    public class ExpandVirtualHardDiskDesigner : ActivityDesigner
    {
    }

    public class GetNetworkAdapterDesigner : ActivityDesigner
    {
    }

    public class GetUserRoleDesigner : ActivityDesigner
    {
    }

    public class GetVMHostDesigner : ActivityDesigner
    {
    }

    public class GetVirtualHardDiskDesigner : ActivityDesigner
    {
    }

    public class HyperVApplySnapshotDesigner : ActivityDesigner
    {
    }

    public class HyperVConnectDesigner : ActivityDesigner
    {
    }

    public class HyperVDisconnectDesigner : ActivityDesigner
    {
    }

    public class HyperVEditVmParametersDesigner : ActivityDesigner
    {
    }

    public class HyperVExportVMDesigner : ActivityDesigner
    {
    }

    public class HyperVGetCynoTecDesigner : ActivityDesigner
    {
    }

    public class HyperVImportVMDesigner : ActivityDesigner
    {
    }

    public class HyperVPauseDesigner : ActivityDesigner
    {
    }

    public class HyperVPowerOffDesigner : ActivityDesigner
    {
    }

    public class HyperVPowerOnDesigner : ActivityDesigner
    {
    }

    public class HyperVPowershellDesigner : ActivityDesigner
    {
    }

    public class HyperVRebootDesigner : ActivityDesigner
    {
    }

    public class HyperVResetDesigner : ActivityDesigner
    {
    }

    public class HyperVSaveSnapshotDesigner : ActivityDesigner
    {
    }

    public class HyperVShutDownDesigner : ActivityDesigner
    {
    }

    public class ListVMSnapshotsDesigner : ActivityDesigner
    {
    }

    public class MergeVirtualDiskDesigner : ActivityDesigner
    {
    }

    public class MountVirtualDiskDesigner : ActivityDesigner
    {
    }

    public class RemoveNetworkAdapterDesigner : ActivityDesigner
    {
    }

    public class UnmountVirtualDiskDesigner : ActivityDesigner
    {
    }

    public class VMExistsDesigner : ActivityDesigner
    {
    }

    public class VMGetMemoryUsageDesigner : ActivityDesigner
    {
    }

    public class VMGetStatusDesigner : ActivityDesigner
    {
    }
}
