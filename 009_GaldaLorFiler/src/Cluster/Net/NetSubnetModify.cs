namespace GaldaLor.Filer.Cluster.Net
{
    using System = global::System;
    using System;
    using global::System.Xml;
    using global::System.Xml.Serialization;

    /// <summary>
    /// Modifies attributes of an existing named Subnet. This
    /// application can not be used to modify the Subnet address.
    /// </summary>
    [XmlRootAttribute("net-subnet-modify")]
    public partial class NetSubnetModify : NaApi<GaldaLor.Filer.Cluster.Net.NetSubnetModifyResult>
    {
        private global::System.Nullable<global::System.Boolean> ForceUpdateLifAssociationsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceUpdateLifAssociationsSpecified;
        private global::System.String GatewayField;
        private global::System.String[] IpRangesField;
        private global::System.String IpspaceField;
        private global::System.String SubnetField;
        private global::System.String SubnetNameField;
        /// <summary>
        /// Force update net-lif associations during subnet
        /// modification. This can be used for overriding net-lif semantic checks
        /// that might result in lifs being disassociated from subnet while
        /// modifying subnet. Default value is set to &lt;false&gt;. Use
        /// of this parameter to override net-lif semantic checks may cause net-lifs
        /// to be disassociated with subnets. Users are encouraged to use
        /// this parameter with caution.
        /// </summary>
        [XmlElement("force-update-lif-associations")]
        public System.Nullable<System.Boolean> ForceUpdateLifAssociations
        {
            // Left unassigned, ForceUpdateLifAssociationsSpecified is not set by this setter, the
            // element stays out, and the server default of false applies.
            get { return this.ForceUpdateLifAssociationsField; }
            set { this.ForceUpdateLifAssociationsField = value; this.ForceUpdateLifAssociationsSpecified = true; }
        }

        /// <summary>
        /// Specifies the gateway address for the subnet.
        /// </summary>
        [XmlElement("gateway")]
        public System.String Gateway
        {
            get { return this.GatewayField; }
            set { this.GatewayField = value; }
        }

        /// <summary>
        /// IP address ranges in the Subnet.
        /// A range is of the form "start address - end address" or
        /// "netmask address/ subnet bits". Only IPv4 ranges are currently supported.
        /// Example ranges : ["1.1.1.1-2.2.2.0/23"] or ["1.1.1.0/24",
        /// "2.2.2.0- 2.2.2.1"]
        /// </summary>
        [XmlArrayItem("ip-range")]
        [XmlArray("ip-ranges")]
        public System.String[] IpRanges
        {
            get { return this.IpRangesField; }
            set { this.IpRangesField = value; }
        }

        /// <summary>
        /// Specifies the IPspace within which the Subnet
        /// is configured for network traffic.
        /// </summary>
        [XmlElement("ipspace")]
        public System.String Ipspace
        {
            get { return this.IpspaceField; }
            set { this.IpspaceField = value; }
        }

        /// <summary>
        /// Contains IP subnet address and number of bits that
        /// should be used as the subnetwork mask. Example : "1.1.1.0/24"
        /// </summary>
        [XmlElement("subnet")]
        public System.String Subnet
        {
            // The prefix length sets the size of the subnet: /24 leaves 8 host bits, which is 256
            // addresses.
            get { return this.SubnetField; }
            set { this.SubnetField = value; }
        }

        /// <summary>
        /// Specifies the name of the Subnet that is to be modified.
        /// </summary>
        [XmlElement("subnet-name")]
        public System.String SubnetName
        {
            // SubnetName selects which subnet is modified. A null value is omitted from the
            // request.
            get { return this.SubnetNameField; }
            set { this.SubnetNameField = value; }
        }

        /// <summary>
        /// Public parameterless constructor needed by XmlSerializer.
        /// </summary>
        public NetSubnetModify()
        {
        }
    }

    /// <summary>
    /// Results for "net-subnet-modify".
    /// </summary>
    [XmlRootAttribute("results")]
    public class NetSubnetModifyResult : ApiResult
    {

        public NetSubnetModifyResult()
        {
        }
    }
}
