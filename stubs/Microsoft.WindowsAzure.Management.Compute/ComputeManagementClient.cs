// Stands in for Microsoft.WindowsAzure.Management.Compute (the classic Azure compute management
// client: cloud services, deployments, virtual machines, disks, images, service certificates), not
// served here. The classic Service Management endpoint is a cloud management plane that can't be had
// here: this plain stand-in holds the types the callers use, and its calls fail as an unreachable
// host would.
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.WindowsAzure.Management.Compute.Models;

namespace Microsoft.WindowsAzure.Management.Compute
{
    public class ComputeManagementClient : ServiceManagementClient
    {
        public ComputeManagementClient(SubscriptionCloudCredentials credentials)
            : base(credentials)
        {
            HostedServices = new HostedServiceOperations(this);
            Deployments = new DeploymentOperations(this);
            VirtualMachines = new VirtualMachineOperations(this);
            VirtualMachineDisks = new VirtualMachineDiskOperations(this);
            VirtualMachineOSImages = new VirtualMachineOSImageOperations(this);
            VirtualMachineVMImages = new VirtualMachineVMImageOperations(this);
            ServiceCertificates = new ServiceCertificateOperations(this);
            OperatingSystems = new OperatingSystemOperations(this);
        }

        public HostedServiceOperations HostedServices { get; private set; }

        public DeploymentOperations Deployments { get; private set; }

        public VirtualMachineOperations VirtualMachines { get; private set; }

        public VirtualMachineDiskOperations VirtualMachineDisks { get; private set; }

        public VirtualMachineOSImageOperations VirtualMachineOSImages { get; private set; }

        public VirtualMachineVMImageOperations VirtualMachineVMImages { get; private set; }

        public ServiceCertificateOperations ServiceCertificates { get; private set; }

        public OperatingSystemOperations OperatingSystems { get; private set; }

        public OperationStatusResponse GetOperationStatus(string requestId) => throw Unreachable();
    }

    /// <summary>The operation groups of the client: each call goes to the unreachable endpoint.</summary>
    public abstract class ComputeOperations
    {
        protected ComputeOperations(ComputeManagementClient client)
        {
            Client = client;
        }

        public ComputeManagementClient Client { get; private set; }
    }

    public class HostedServiceOperations : ComputeOperations
    {
        internal HostedServiceOperations(ComputeManagementClient client) : base(client) { }

        public HostedServiceGetResponse Get(string serviceName) => throw Client.Unreachable();

        public HostedServiceCheckNameAvailabilityResponse CheckNameAvailability(string serviceName) => throw Client.Unreachable();

        public OperationResponse Create(HostedServiceCreateParameters parameters) => throw Client.Unreachable();

        public OperationResponse Delete(string serviceName) => throw Client.Unreachable();

        public HostedServiceListResponse List() => throw Client.Unreachable();
    }

    public class DeploymentOperations : ComputeOperations
    {
        internal DeploymentOperations(ComputeManagementClient client) : base(client) { }

        public DeploymentGetResponse GetByName(string serviceName, string deploymentName) => throw Client.Unreachable();

        public OperationStatusResponse Create(string serviceName, DeploymentSlot deploymentSlot, DeploymentCreateParameters parameters) => throw Client.Unreachable();

        public OperationStatusResponse ChangeConfigurationBySlot(string serviceName, DeploymentSlot deploymentSlot, DeploymentChangeConfigurationParameters parameters) => throw Client.Unreachable();

        public OperationStatusResponse UpgradeBySlot(string serviceName, DeploymentSlot deploymentSlot, DeploymentUpgradeParameters parameters) => throw Client.Unreachable();

        public OperationStatusResponse WalkUpgradeDomainByDeploymentSlot(string serviceName, DeploymentSlot deploymentSlot, DeploymentWalkUpgradeDomainParameters parameters) => throw Client.Unreachable();

        public OperationStatusResponse RollbackUpdateOrUpgradeByDeploymentSlot(string serviceName, DeploymentSlot deploymentSlot, DeploymentRollbackUpdateOrUpgradeParameters parameters) => throw Client.Unreachable();

        public OperationStatusResponse RebootRoleInstanceByDeploymentSlot(string serviceName, DeploymentSlot deploymentSlot, string roleInstanceName) => throw Client.Unreachable();

        public OperationStatusResponse ReimageRoleInstanceByDeploymentSlot(string serviceName, DeploymentSlot deploymentSlot, string roleInstanceName) => throw Client.Unreachable();

        public OperationStatusResponse Swap(string serviceName, DeploymentSwapParameters parameters) => throw Client.Unreachable();
    }

    public class VirtualMachineOperations : ComputeOperations
    {
        internal VirtualMachineOperations(ComputeManagementClient client) : base(client) { }

        public OperationStatusResponse Create(string serviceName, string deploymentName, VirtualMachineCreateParameters parameters) => throw Client.Unreachable();

        public OperationStatusResponse CreateDeployment(string serviceName, VirtualMachineCreateDeploymentParameters parameters) => throw Client.Unreachable();
    }

    public class VirtualMachineDiskOperations : ComputeOperations
    {
        internal VirtualMachineDiskOperations(ComputeManagementClient client) : base(client) { }

        public OperationResponse CreateDisk(VirtualMachineDiskCreateParameters parameters) => throw Client.Unreachable();

        public OperationStatusResponse DeleteDataDisk(string serviceName, string deploymentName, string roleName, int logicalUnitNumber, bool deleteFromStorage) => throw Client.Unreachable();
    }

    public class VirtualMachineOSImageOperations : ComputeOperations
    {
        internal VirtualMachineOSImageOperations(ComputeManagementClient client) : base(client) { }

        public OperationResponse Update(string imageName, VirtualMachineOSImageUpdateParameters parameters) => throw Client.Unreachable();
    }

    public class VirtualMachineVMImageOperations : ComputeOperations
    {
        internal VirtualMachineVMImageOperations(ComputeManagementClient client) : base(client) { }

        public OperationResponse Update(string imageName, VirtualMachineVMImageUpdateParameters parameters) => throw Client.Unreachable();
    }

    public class ServiceCertificateOperations : ComputeOperations
    {
        internal ServiceCertificateOperations(ComputeManagementClient client) : base(client) { }

        public OperationStatusResponse Create(string serviceName, ServiceCertificateCreateParameters parameters) => throw Client.Unreachable();

        public OperationStatusResponse Delete(ServiceCertificateDeleteParameters parameters) => throw Client.Unreachable();

        public ServiceCertificateListResponse List(string serviceName) => throw Client.Unreachable();
    }

    public class OperatingSystemOperations : ComputeOperations
    {
        internal OperatingSystemOperations(ComputeManagementClient client) : base(client) { }

        public OperatingSystemListResponse List() => throw Client.Unreachable();
    }
}

namespace Microsoft.WindowsAzure.Management.Compute.Models
{
    public enum DeploymentSlot
    {
        Staging,
        Production
    }

    public enum DeploymentUpgradeMode
    {
        Auto,
        Manual
    }

    public enum RollbackUpdateOrUpgradeMode
    {
        Auto,
        Manual
    }

    public enum CertificateFormat
    {
        Pfx,
        Cer
    }

    public enum VirtualMachineRoleType
    {
        PersistentVMRole
    }

    public enum HostedServiceStatus
    {
        Creating,
        Created,
        Deleting,
        Deleted,
        Changing,
        ResolvingDns
    }

    /// <summary>A list reply whose items the callers enumerate.</summary>
    public class ListResponse<T> : OperationResponse, IEnumerable<T>
    {
        public IList<T> Items { get; } = new List<T>();

        public IEnumerator<T> GetEnumerator() => Items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class HostedServiceGetResponse : OperationResponse
    {
        public string ServiceName { get; set; }
    }

    public class HostedServiceCheckNameAvailabilityResponse : OperationResponse
    {
        public bool IsAvailable { get; set; }
    }

    public class HostedServiceCreateParameters
    {
        public string ServiceName { get; set; }

        public string Label { get; set; }

        public string Description { get; set; }

        public string Location { get; set; }

        public string AffinityGroup { get; set; }
    }

    public class HostedServiceListResponse : ListResponse<HostedServiceListResponse.HostedService>
    {
        public class HostedService
        {
            public string ServiceName { get; set; }

            public Uri Uri { get; set; }

            public HostedServiceProperties Properties { get; set; }
        }
    }

    public class HostedServiceProperties
    {
        public DateTime DateCreated { get; set; }

        public HostedServiceStatus? Status { get; set; }
    }

    public class DeploymentGetResponse : OperationResponse
    {
        public string Name { get; set; }

        public IList<Role> Roles { get; set; } = new List<Role>();
    }

    public class DeploymentCreateParameters
    {
        public string Name { get; set; }

        public string Label { get; set; }

        public string Configuration { get; set; }

        public Uri PackageUri { get; set; }

        public bool? StartDeployment { get; set; }
    }

    public class DeploymentChangeConfigurationParameters
    {
        public string Configuration { get; set; }
    }

    public class DeploymentUpgradeParameters
    {
        public DeploymentUpgradeMode Mode { get; set; }

        public string Label { get; set; }

        public Uri PackageUri { get; set; }

        public string RoleToUpgrade { get; set; }
    }

    public class DeploymentWalkUpgradeDomainParameters
    {
        public int UpgradeDomain { get; set; }
    }

    public class DeploymentRollbackUpdateOrUpgradeParameters
    {
        public bool Force { get; set; }

        public RollbackUpdateOrUpgradeMode Mode { get; set; }
    }

    public class DeploymentSwapParameters
    {
        public string SourceDeployment { get; set; }

        public string ProductionDeployment { get; set; }
    }

    public class Role
    {
        public string RoleName { get; set; }

        public string RoleType { get; set; }

        public string RoleSize { get; set; }

        public string Label { get; set; }

        public IList<ConfigurationSet> ConfigurationSets { get; set; } = new List<ConfigurationSet>();

        public OSVirtualHardDisk OSVirtualHardDisk { get; set; }
    }

    public class ConfigurationSet
    {
        public string ConfigurationSetType { get; set; }

        public string ComputerName { get; set; }

        public string AdminUserName { get; set; }

        public string AdminPassword { get; set; }

        public bool? EnableAutomaticUpdates { get; set; }

        public bool? ResetPasswordOnFirstLogon { get; set; }

        public bool? DisableSshPasswordAuthentication { get; set; }

        public IList<InputEndpoint> InputEndpoints { get; set; } = new List<InputEndpoint>();
    }

    public class InputEndpoint
    {
        public string Name { get; set; }

        public int? Port { get; set; }

        public int? LocalPort { get; set; }

        public string Protocol { get; set; }
    }

    public class OSVirtualHardDisk
    {
        public string OperatingSystem { get; set; }

        public string SourceImageName { get; set; }

        public Uri MediaLink { get; set; }
    }

    public class VirtualMachineCreateParameters
    {
        public string RoleName { get; set; }

        public OSVirtualHardDisk OSVirtualHardDisk { get; set; }
    }

    public class VirtualMachineCreateDeploymentParameters
    {
        public string Name { get; set; }

        public string Label { get; set; }

        public DeploymentSlot DeploymentSlot { get; set; }

        public IList<Role> Roles { get; set; } = new List<Role>();
    }

    public class VirtualMachineDiskCreateParameters
    {
        public string Name { get; set; }

        public string Label { get; set; }

        public string OperatingSystemType { get; set; }

        public Uri MediaLinkUri { get; set; }
    }

    public class VirtualMachineOSImageUpdateParameters
    {
        public string Label { get; set; }

        public string Language { get; set; }
    }

    public class VirtualMachineVMImageUpdateParameters
    {
        public string Label { get; set; }

        public string Language { get; set; }
    }

    public class ServiceCertificateCreateParameters
    {
        public byte[] Data { get; set; }

        public CertificateFormat CertificateFormat { get; set; }

        public string Password { get; set; }
    }

    public class ServiceCertificateDeleteParameters
    {
        public string ServiceName { get; set; }

        public string Thumbprint { get; set; }

        public string ThumbprintAlgorithm { get; set; }
    }

    public class ServiceCertificateListResponse : ListResponse<ServiceCertificateListResponse.Certificate>
    {
        public class Certificate
        {
            public Uri CertificateUri { get; set; }

            public string Thumbprint { get; set; }
        }
    }

    public class OperatingSystemListResponse : ListResponse<OperatingSystemListResponse.OperatingSystem>
    {
        public class OperatingSystem
        {
            public bool IsActive { get; set; }

            public bool IsDefault { get; set; }

            public string Label { get; set; }

            public int Family { get; set; }

            public string Version { get; set; }
        }
    }
}
