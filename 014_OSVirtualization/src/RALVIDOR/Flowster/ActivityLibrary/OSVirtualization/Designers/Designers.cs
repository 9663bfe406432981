// The designers of this library's activities, named by their [Designer] attributes. Their XAML
// views are not in the repository: each is the plain activity designer.
using System.Activities.Presentation;

namespace RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Designers
{
    public class AddDeviceToDomainBySessionDesigner : ActivityDesigner
    {
    }

    public class AddVDiskMaintenanceVersionDesigner : ActivityDesigner
    {
    }

    public class CloneVDiskDesigner : ActivityDesigner
    {
    }

    public class DeviceExistsDesigner : ActivityDesigner
    {
    }

    public class ExecuteAddDesigner : ActivityDesigner
    {
    }

    public class ExecuteDeleteDesigner : ActivityDesigner
    {
    }

    public class ExecuteGetDesigner : ActivityDesigner
    {
    }

    public class ExecuteRunDesigner : ActivityDesigner
    {
    }

    public class ExecuteSetDesigner : ActivityDesigner
    {
    }

    public class ExportVDiskDesigner : ActivityDesigner
    {
    }

    public class ImportVDiskDesigner : ActivityDesigner
    {
    }

    public class PromoteVDiskVersionDesigner : ActivityDesigner
    {
    }

    public class RemoveDeviceFromDomainDesigner : ActivityDesigner
    {
    }

    public class RevertVDiskVersionDesigner : ActivityDesigner
    {
    }

    public class SetDeviceTypeDesigner : ActivityDesigner
    {
    }

    public class createDeviceDesigner : ActivityDesigner
    {
    }

    public class AddVDiskVersionDesigner : ActivityDesigner
    {
    }

    public class AddVdiskDesigner : ActivityDesigner
    {
    }

    public class ConnectToPVSDesigner : ActivityDesigner
    {
    }

    public class DisconnectFromPVSDesigner : ActivityDesigner
    {
    }

    public class RemoveVdiskDesigner : ActivityDesigner
    {
    }

    public class appendvDisktodeviceDesigner : ActivityDesigner
    {
    }

    public class getVdiskInfoDesigner : ActivityDesigner
    {
    }

    public class removeVDiskFromdeviceDesigner : ActivityDesigner
    {
    }

    public class setAccessModeVdiskDesigner : ActivityDesigner
    {
    }

    public class setDeviceDesigner : ActivityDesigner
    {
    }

    public class setVersionBuildDesigner : ActivityDesigner
    {
    }
}
