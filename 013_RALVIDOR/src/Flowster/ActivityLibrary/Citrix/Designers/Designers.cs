// The designers of this library's activities, named by their [Designer] attributes. Their XAML
// views are not in the repository: each is the plain activity designer.
using System.Activities.Presentation;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers
{
    public class AssignVMToVAppDesigner : ActivityDesigner
    {
    }

    public class ConnectToXenServerDesigner : ActivityDesigner
    {
    }

    public class CreateVAppDesigner : ActivityDesigner
    {
    }

    public class DeleteSnapshotDesigner : ActivityDesigner
    {
    }

    public class DestroyVAppDesigner : ActivityDesigner
    {
    }

    public class DisconnectFromXenServerDesigner : ActivityDesigner
    {
    }

    public class EditDeliveryGroupDesigner : ActivityDesigner
    {
    }

    public class EjectMountedIsoDesigner : ActivityDesigner
    {
    }

    public class ExportVMObjectDesigner : ActivityDesigner
    {
    }

    public class GetAllIsoVdisDesigner : ActivityDesigner
    {
    }

    public class GetNetworkAdaptersDesigner : ActivityDesigner
    {
    }

    public class GetStorageCapacityDesigner : ActivityDesigner
    {
    }

    public class GetVMStorageDesigner : ActivityDesigner
    {
    }

    public class ListAppDisksDesigner : ActivityDesigner
    {
    }

    public class ListSnapshotsDesigner : ActivityDesigner
    {
    }

    public class MountIsoToVMDesigner : ActivityDesigner
    {
    }

    public class PowerOffVMXenServerDesigner : ActivityDesigner
    {
    }

    public class RebootXenServerDesigner : ActivityDesigner
    {
    }

    public class RestoreToSnapshotDesigner : ActivityDesigner
    {
    }

    public class RollbackMachineUpdateDesigner : ActivityDesigner
    {
    }

    public class VMAddTagDesigner : ActivityDesigner
    {
    }

    public class VMCloneDesigner : ActivityDesigner
    {
    }

    public class VMRemoveTagDesigner : ActivityDesigner
    {
    }

    public class XenCreateVIFromSessionActivityDesigner : ActivityDesigner
    {
    }

    public class XenServerCreateVMDesigner : ActivityDesigner
    {
    }

    public class XenServerCreateVMfromTemplateDesigner : ActivityDesigner
    {
    }

    public class XenServerDeleteVMDesigner : ActivityDesigner
    {
    }

    public class XenServerEditVMParametersDesigner : ActivityDesigner
    {
    }

    public class XenServerGetCynoTecDesigner : ActivityDesigner
    {
    }

    public class XenServerGetVMDesigner : ActivityDesigner
    {
    }

    public class XenServerGetVMTemplateDesigner : ActivityDesigner
    {
    }

    public class XenServerHardRebootVMDesigner : ActivityDesigner
    {
    }

    public class XenServerMigrateToHostDesigner : ActivityDesigner
    {
    }

    public class XenServerRebootVMDesigner : ActivityDesigner
    {
    }

    public class XenServerShutDownDesigner : ActivityDesigner
    {
    }

    public class XenServerStartVMDesigner : ActivityDesigner
    {
    }

    public class XenServerSuspendVMDesigner : ActivityDesigner
    {
    }

    public class XenServerVMForceShutdownDesigner : ActivityDesigner
    {
    }

    public class XenServerVMGetStatusDesigner : ActivityDesigner
    {
    }

    public class XenServerVMTemplateExistsDesigner : ActivityDesigner
    {
    }

    public class takeSnapshotDesigner : ActivityDesigner
    {
    }
}

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers.Cloud
{
    public class ConnectToCitrixCloudDesigner : ActivityDesigner
    {
    }

    public class CreateCustomerDesigner : ActivityDesigner
    {
    }

    public class DeleteCustomerDesigner : ActivityDesigner
    {
    }

    public class DisconnectFromCitrixCloudDesigner : ActivityDesigner
    {
    }

    public class FindCustomerDesigner : ActivityDesigner
    {
    }

    public class UpdateCustomerDesigner : ActivityDesigner
    {
    }
}

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers.DesktopVirtualization
{
    public class AddMachineToDeliveryGroupDesigner : ActivityDesigner
    {
    }

    public class AddMachineToDesktopGroupDesigner : ActivityDesigner
    {
    }

    public class AddMachineToExistingCatalogDesigner : ActivityDesigner
    {
    }

    public class AddMachineToMachineCatalogDesigner : ActivityDesigner
    {
    }

    public class AddMachinesToStreamedDesktopCatalogDesigner : ActivityDesigner
    {
    }

    public class AddMachinestoCatalogDesigner : ActivityDesigner
    {
    }

    public class AddMachinestoDesktopGroupDesigner : ActivityDesigner
    {
    }

    public class AddUsersorGroupstoDesktopGroupDesigner : ActivityDesigner
    {
    }

    public class CloseSessionDesigner : ActivityDesigner
    {
    }

    public class ConnectToXenAppDesigner : ActivityDesigner
    {
    }

    public class ConnectToXenDesktopDesigner : ActivityDesigner
    {
    }

    public class CreateAppDiskDesigner : ActivityDesigner
    {
    }

    public class CreateDesktopGroupDesigner : ActivityDesigner
    {
    }

    public class CreateMachineCatalogDesigner : ActivityDesigner
    {
    }

    public class DeleteDeliveryGroupDesigner : ActivityDesigner
    {
    }

    public class DeleteMachineCatalogDesigner : ActivityDesigner
    {
    }

    public class DisableMaintenanceModeDesigner : ActivityDesigner
    {
    }

    public class DisconnectFromXenAppDesigner : ActivityDesigner
    {
    }

    public class DisconnectFromXenDesktopDesigner : ActivityDesigner
    {
    }

    public class EditMachineCatalogDesigner : ActivityDesigner
    {
    }

    public class EnableMaintenanceModeDesigner : ActivityDesigner
    {
    }

    public class GetAppDiskDesigner : ActivityDesigner
    {
    }

    public class GetDesktopGroupDesigner : ActivityDesigner
    {
    }

    public class GetMachinesDesigner : ActivityDesigner
    {
    }

    public class GetRegistrationStateDesigner : ActivityDesigner
    {
    }

    public class GetSnapshotPathDesigner : ActivityDesigner
    {
    }

    public class GetUserSessionsDesigner : ActivityDesigner
    {
    }

    public class RemoveAppDiskDesigner : ActivityDesigner
    {
    }

    public class RemoveMachineFromDeliveryGroupAndMachineCatalogDesigner : ActivityDesigner
    {
    }

    public class RemoveMachineFromDeliveryGroupDesigner : ActivityDesigner
    {
    }

    public class RemoveMachineFromMachineCatalogDesigner : ActivityDesigner
    {
    }

    public class RemoveUsersorGroupsfromDesktopGroupDesigner : ActivityDesigner
    {
    }

    public class SetDesktopGroupDesigner : ActivityDesigner
    {
    }

    public class UpdateMCSMachineCatalogDesigner : ActivityDesigner
    {
    }
}
