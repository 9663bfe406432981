// Stands in for Microsoft.WindowsAzure.Management (the classic Azure subscription management client:
// management certificates, affinity groups), not served here. The classic Service Management
// endpoint is a cloud management plane that can't be had here: this plain stand-in holds the types
// the callers use, and its calls fail as an unreachable host would.
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.WindowsAzure.Management.Models;

namespace Microsoft.WindowsAzure.Management
{
    public class ManagementClient : ServiceManagementClient
    {
        public ManagementClient(SubscriptionCloudCredentials credentials)
            : base(credentials)
        {
            ManagementCertificates = new ManagementCertificateOperations(this);
            AffinityGroups = new AffinityGroupOperations(this);
        }

        public ManagementCertificateOperations ManagementCertificates { get; private set; }

        public AffinityGroupOperations AffinityGroups { get; private set; }
    }

    public class ManagementCertificateOperations
    {
        private readonly ManagementClient client;

        internal ManagementCertificateOperations(ManagementClient client)
        {
            this.client = client;
        }

        public OperationResponse Create(ManagementCertificateCreateParameters parameters) => throw client.Unreachable();

        public OperationResponse Delete(string thumbprint) => throw client.Unreachable();

        public ManagementCertificateListResponse List() => throw client.Unreachable();
    }

    public class AffinityGroupOperations
    {
        private readonly ManagementClient client;

        internal AffinityGroupOperations(ManagementClient client)
        {
            this.client = client;
        }

        public OperationResponse Create(AffinityGroupCreateParameters parameters) => throw client.Unreachable();
    }
}

namespace Microsoft.WindowsAzure.Management.Models
{
    public class ManagementCertificateCreateParameters
    {
        public byte[] Data { get; set; }

        public byte[] PublicKey { get; set; }

        public string Thumbprint { get; set; }
    }

    public class ManagementCertificateListResponse : OperationResponse, IEnumerable<ManagementCertificateListResponse.SubscriptionCertificate>
    {
        public IList<SubscriptionCertificate> SubscriptionCertificates { get; } = new List<SubscriptionCertificate>();

        public IEnumerator<SubscriptionCertificate> GetEnumerator() => SubscriptionCertificates.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public class SubscriptionCertificate
        {
            public DateTime Created { get; set; }

            public string Thumbprint { get; set; }
        }
    }

    public class AffinityGroupCreateParameters
    {
        public string Name { get; set; }

        public string Label { get; set; }

        public string Description { get; set; }

        public string Location { get; set; }
    }
}
