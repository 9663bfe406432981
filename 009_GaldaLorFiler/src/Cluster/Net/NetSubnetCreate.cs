namespace GaldaLor.Filer.Cluster.Net {
    using System = global::System;
    using global::System.Xml.Serialization;
    /// <summary>
    /// Creates a new subnet.
    /// </summary>
    [XmlRoot("net-subnet-create")]
    public partial class NetSubnetCreate : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Net.NetSubnetCreateResult> {
        private string BroadcastDomainField;
        private global::System.Nullable<bool> ForceUpdateLifAssociationsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceUpdateLifAssociationsSpecified;
        private string GatewayField;
        private string[] IpRangesField;
        private string IpspaceField;
        private global::System.Nullable<bool> ReturnRecordField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnRecordSpecified;
        private string SubnetField;
        private string SubnetNameField;
        /// <summary>
        /// Specifies the broadcast domain of the subnet to add.
        /// This name must be unique within the IPspace.
        /// </summary>
        [XmlElement("broadcast-domain")]
        public string BroadcastDomain {
            get {
                return this.BroadcastDomainField;
            }
            set {
                this.BroadcastDomainField = value;
            }
        }
        
        /// <summary>
        /// Force update LIFs associations.
        /// </summary>
        [XmlElement("force-update-lif-associations")]
        public System.Nullable<bool> ForceUpdateLifAssociations {
            get {
                return this.ForceUpdateLifAssociationsField;
            }
            set {
                this.ForceUpdateLifAssociationsField = value;
                // Every assignment, null included, sets ForceUpdateLifAssociationsSpecified.
                this.ForceUpdateLifAssociationsSpecified = true;
            }
        }
        
        /// <summary>
        /// Specifies the gateway IP address of the subnet to add.
        /// </summary>
        [XmlElement("gateway")]
        public string Gateway {
            get {
                return this.GatewayField;
            }
            set {
                this.GatewayField = value;
            }
        }
        
        /// <summary>
        /// Specifies the IP ranges of the subnet to add. If omitted the
        /// network address is used to infer the range.
        /// </summary>
        [XmlArray("ip-ranges")]
        [XmlArrayItem("ip-range")]
        public string[] IpRanges {
            // Leave this null to infer the range from the network address. A null array writes no
            // ip-ranges element, while an empty array writes an empty one.
            get {
                return this.IpRangesField;
            }
            set {
                this.IpRangesField = value;
            }
        }
        
        /// <summary>
        /// Specifies the IPspace the subnet to add.
        /// </summary>
        [XmlElement("ipspace")]
        public string Ipspace {
            // Subnet names and broadcast-domain names need to be unique only within this IPspace.
            get {
                return this.IpspaceField;
            }
            set {
                this.IpspaceField = value;
            }
        }
        
        /// <summary>
        /// Return record
        /// </summary>
        [XmlElement("return-record")]
        public System.Nullable<bool> ReturnRecord {
            get {
                return this.ReturnRecordField;
            }
            set {
                this.ReturnRecordField = value;
                // Requests the created record, which is read from NetSubnetCreateResult.Result.
                // Every assignment, null included, sets ReturnRecordSpecified.
                this.ReturnRecordSpecified = true;
            }
        }
        
        /// <summary>
        /// Specifies the subnet which contains the IP range of the subnet to add.
        /// </summary>
        [XmlElement("subnet")]
        public string Subnet {
            get {
                return this.SubnetField;
            }
            set {
                this.SubnetField = value;
            }
        }
        
        /// <summary>
        /// Specifies the name of the subnet to add. This name is case-sensitive,
        /// must be unique within the IPspace and cannot be in the form of an IP
        /// address or netmask.
        /// </summary>
        [XmlElement("subnet-name")]
        public string SubnetName {
            get {
                return this.SubnetNameField;
            }
            set {
                this.SubnetNameField = value;
            }
        }
    }
}
