// The designers of this library's activities, named by their [Designer] attributes. Their XAML
// views are not in the repository: each is the plain activity designer (the WPF Designer shows
// the activity's properties in the property grid).
using System.Activities.Presentation;

namespace RALVIDOR.Flowster.ActivityLibrary.Proxmox.Designers
{
    public class CloneVMDesigner : ActivityDesigner
    {
    }

    public class CreateVMDesigner : ActivityDesigner
    {
    }

    public class EditVMDesigner : ActivityDesigner
    {
    }

    public class ListHostsDesigner : ActivityDesigner
    {
    }

    public class VMCreateVirtualEthernetDeviceDesigner : ActivityDesigner
    {
    }

    public class VMEditVirtualDiskDesigner : ActivityDesigner
    {
    }

    public class VMEditVirtualEthernetDeviceDesigner : ActivityDesigner
    {
    }

    public class VMGetClusterDesigner : ActivityDesigner
    {
    }

    public class VMGetStatusDesigner : ActivityDesigner
    {
    }

    public class VMGetStorageUsageDesigner : ActivityDesigner
    {
    }

    public class VMListAllSnapshotsDesigner : ActivityDesigner
    {
    }

    public class VMListDatastoresDesigner : ActivityDesigner
    {
    }

    public class VMListSVCDesigner : ActivityDesigner
    {
    }

    public class VMListTemplatesSVCDesigner : ActivityDesigner
    {
    }

    public class VMMarkAsTemplateSVCDesigner : ActivityDesigner
    {
    }

    public class VMPowerOffSVCDesigner : ActivityDesigner
    {
    }

    public class VMPowerOnSVCDesigner : ActivityDesigner
    {
    }

    public class VMRebootGuestSVCDesigner : ActivityDesigner
    {
    }

    public class VMRemoveSVCDesigner : ActivityDesigner
    {
    }

    public class VMRemoveSnapshotDesigner : ActivityDesigner
    {
    }

    public class VMRevertToGivenSnapshotDesigner : ActivityDesigner
    {
    }

    public class VMShutDownGuestSVCDesigner : ActivityDesigner
    {
    }

    public class VMTakeSnapshotSVCDesigner : ActivityDesigner
    {
    }
}
