namespace GaldaLor.Filer.Cluster.Net
{
    using System = global::System;
    using System;
    using global::System.Xml.Serialization;

    /// <summary>
    /// <nodietag name="net-subnet-infoType"><subsys>Net</subsys></nodietag>
    /// <para>
    /// Contains attributes of a Subnet.
    /// </para>
    /// </summary>
    [XmlRootAttribute("net-subnet-info")]
    public partial class NetSubnetInfo : NaSerializable
    {
        private global::System.Nullable<global::System.Int64> AvailableCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AvailableCountSpecified;
        private global::System.String BroadcastDomainField;
        private global::System.Nullable<global::System.Boolean> ForceUpdateLifAssociationsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceUpdateLifAssociationsSpecified;
        private global::System.String GatewayField;
        private global::System.String[] IpRangesField;
        private global::System.String IpspaceField;
        private global::System.String SubnetField;
        private global::System.String SubnetNameField;
        private global::System.Nullable<global::System.Int64> TotalCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TotalCountSpecified;
        private global::System.Nullable<global::System.Int64> UsedCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UsedCountSpecified;
        /// <summary>
        /// Specifies the number of available IP addresses
        /// in the Subnet that can be assigned to network interfaces.
        /// </summary>
        [XmlElement("available-count")]
        public System.Nullable<System.Int64> AvailableCount
        {
            // AvailableCount, UsedCount and TotalCount each come from their own element, and none
            // is derived from the others here.
            get { return this.AvailableCountField; }
            set { this.AvailableCountField = value; this.AvailableCountSpecified = true; }
        }

        /// <summary>
        /// Specifies the broadcast domain from which the subnet allocates the IP addresses.
        /// </summary>
        [XmlElement("broadcast-domain")]
        public System.String BroadcastDomain
        {
            get { return this.BroadcastDomainField; }
            set { this.BroadcastDomainField = value; }
        }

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
            // Same element and Specified behavior as in NetSubnetModify, so assigning null still
            // marks it for output.
            get { return this.ForceUpdateLifAssociationsField; }
            set { this.ForceUpdateLifAssociationsField = value; this.ForceUpdateLifAssociationsSpecified = true; }
        }

        /// <summary>
        /// Specifies the gateway to be configured with the subnet.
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
            // Same range forms as NetSubnetModify.IpRanges. A null array means the reply had no
            // ip-ranges wrapper.
            get { return this.IpRangesField; }
            set { this.IpRangesField = value; }
        }

        /// <summary>
        /// IPspace within which the subnet is configured
        /// for network traffic.
        /// </summary>
        [XmlElement("ipspace")]
        public System.String Ipspace
        {
            get { return this.IpspaceField; }
            set { this.IpspaceField = value; }
        }

        /// <summary>
        /// Specifies the IP subnet address and the number of
        /// bits that should be used as the subnetwork mask.
        /// </summary>
        [XmlElement("subnet")]
        public System.String Subnet
        {
            get { return this.SubnetField; }
            set { this.SubnetField = value; }
        }

        /// <summary>
        /// Name of the Subnet.
        /// </summary>
        [XmlElement("subnet-name")]
        public System.String SubnetName
        {
            get { return this.SubnetNameField; }
            set { this.SubnetNameField = value; }
        }

        /// <summary>
        /// Total number of IP addresses in the Subnet.
        /// </summary>
        [XmlElement("total-count")]
        public System.Nullable<System.Int64> TotalCount
        {
            // TotalCount is Int64 and nullable. It is null when the reply omits total-count.
            get { return this.TotalCountField; }
            set { this.TotalCountField = value; this.TotalCountSpecified = true; }
        }

        /// <summary>
        /// Specifies the number of IP addresses in the Subnet
        /// that are assigned to one or more network interfaces.
        /// </summary>
        [XmlElement("used-count")]
        public System.Nullable<System.Int64> UsedCount
        {
            get { return this.UsedCountField; }
            set { this.UsedCountField = value; this.UsedCountSpecified = true; }
        }

        /// <summary>
        /// Public parameterless constructor needed by XmlSerializer.
        /// </summary>
        public NetSubnetInfo()
        {
        }
    }
}
