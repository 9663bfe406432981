// The designers of the Azure activities (094, and 071 and 102 which link this file), named by their
// [Designer] attributes. Their XAML views are not in the repository: each is the plain activity designer.
// DisconnectFromAzureDesigner has its own XAML view beside this file; DeleteManagementCertificateDesigner
// has its view in 071 (Azure/Designers).
using System.Activities.Presentation;

namespace RALVIDOR.Flowster.ActivityLibrary.Azure.Designers
{
    public class AddManagementCertificateDesigner : ActivityDesigner
    {
    }

    public class AddOSImageDesigner : ActivityDesigner
    {
    }

    public class AddServiceCertificateDesigner : ActivityDesigner
    {
    }

    public class AddVMDataDiskDesigner : ActivityDesigner
    {
    }

    public class AddVMDiskDesigner : ActivityDesigner
    {
    }

    public class AddVMEndpointDesigner : ActivityDesigner
    {
    }

    public class AddVMInstanceDesigner : ActivityDesigner
    {
    }

    public class CaptureVMInstanceDesigner : ActivityDesigner
    {
    }

    public class ChangeDeploymentConfigurationDesigner : ActivityDesigner
    {
    }

    public class CheckCloudServiceNameDesigner : ActivityDesigner
    {
    }

    public class ConnectToAzureDesigner : ActivityDesigner
    {
    }

    public class CopyBlobDesigner : ActivityDesigner
    {
    }

    public class CreateAffinityGroupDesigner : ActivityDesigner
    {
    }

    public class CreateCloudServiceDesigner : ActivityDesigner
    {
    }

    public class CreateContainerDesigner : ActivityDesigner
    {
    }

    public class CreateDeploymentDesigner : ActivityDesigner
    {
    }

    public class CreateStorageAccountDesigner : ActivityDesigner
    {
    }

    public class DeleteBlobDesigner : ActivityDesigner
    {
    }

    public class DeleteCloudServiceDesigner : ActivityDesigner
    {
    }

    public class DeleteContainerDesigner : ActivityDesigner
    {
    }

    public class DeleteDeploymentDesigner : ActivityDesigner
    {
    }

    public class DeleteImageDesigner : ActivityDesigner
    {
    }

    public class DeleteServiceCertificateDesigner : ActivityDesigner
    {
    }

    public class DeleteStorageAccountDesigner : ActivityDesigner
    {
    }

    public class DeleteVMDataDiskDesigner : ActivityDesigner
    {
    }

    public class DeleteVMDiskDesigner : ActivityDesigner
    {
    }

    public class DeleteVMInstanceDesigner : ActivityDesigner
    {
    }

    public class DownloadBlobDesigner : ActivityDesigner
    {
    }

    public class GetDeploymentDesigner : ActivityDesigner
    {
    }

    public class GetOperatingSystemsDesigner : ActivityDesigner
    {
    }

    public class GetOperationStatusDesigner : ActivityDesigner
    {
    }

    public class GetVMInstanceDesigner : ActivityDesigner
    {
    }

    public class ListBlobDesigner : ActivityDesigner
    {
    }

    public class ListCloudServicesDesigner : ActivityDesigner
    {
    }

    public class ListContainerDesigner : ActivityDesigner
    {
    }

    public class ListImagesDesigner : ActivityDesigner
    {
    }

    public class ListManagementCertificatesDesigner : ActivityDesigner
    {
    }

    public class ListServiceCertificatesDesigner : ActivityDesigner
    {
    }

    public class ListStorageAccountsDesigner : ActivityDesigner
    {
    }

    public class ListVMDisksDesigner : ActivityDesigner
    {
    }

    public class PutBlobDesigner : ActivityDesigner
    {
    }

    public class RebootRoleInstanceDesigner : ActivityDesigner
    {
    }

    public class RegenerateStorageAccountKeyDesigner : ActivityDesigner
    {
    }

    public class ReimageVMInstanceDesigner : ActivityDesigner
    {
    }

    public class RestartVMInstanceDesigner : ActivityDesigner
    {
    }

    public class RollbackUpdateOrUpgradeDesigner : ActivityDesigner
    {
    }

    public class ShutdownVMInstanceDesigner : ActivityDesigner
    {
    }

    public class StartVMInstanceDesigner : ActivityDesigner
    {
    }

    public class SwapDeploymentDesigner : ActivityDesigner
    {
    }

    public class UpdateImageDesigner : ActivityDesigner
    {
    }

    public class UpgradeDeploymentDesigner : ActivityDesigner
    {
    }

    public class WalkUpgradeDomainDesigner : ActivityDesigner
    {
    }
}
