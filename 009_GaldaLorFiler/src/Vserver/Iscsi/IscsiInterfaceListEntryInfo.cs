namespace GaldaLor.Filer.Vserver.Iscsi {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// This sub structure under iscsi-interface-list-entry-info
    /// structure provides the various iscsi logical interface(LIF)
    /// attributes.
    /// </summary>
    [XmlRoot("iscsi-interface-list-entry-info")]
    public partial class IscsiInterfaceListEntryInfo : NaSerializable {
        private string CurrentNodeField;
        private string CurrentPortField;
        private string InterfaceNameField;
        private string IpAddressField;
        private int? IpPortField;
        private bool? IsInterfaceEnabledField;
        private int? RelativePortIdField;
        private string TpgroupNameField;
        private int? TpgroupTagField;
        private string VserverField;
        
        /// <summary>
        /// Name of the node on which this LIF is currently hosted.
        /// </summary>
        [XmlElement("current-node")]
        public string CurrentNode {
            // Node and port tell where the LIF is hosted at the time of the query, not a fixed
            // assignment.
            get {
                return this.CurrentNodeField;
            }
            set {
                this.CurrentNodeField = value;
            }
        }
        
        /// <summary>
        /// Name of the port on which this LIF is currently hosted.
        /// </summary>
        [XmlElement("current-port")]
        public string CurrentPort {
            get {
                return this.CurrentPortField;
            }
            set {
                this.CurrentPortField = value;
            }
        }
        
        /// <summary>
        /// Name of the logical interface.
        /// </summary>
        [XmlElement("interface-name")]
        public string InterfaceName {
            get {
                return this.InterfaceNameField;
            }
            set {
                this.InterfaceNameField = value;
            }
        }
        
        /// <summary>
        /// TCP/IP address (IPv4 or IPv6) associated with the address family.
        /// </summary>
        [XmlElement("ip-address")]
        public string IpAddress {
            // One field carries either IPv4 or IPv6 text, so callers must not assume a dotted-quad
            // form.
            get {
                return this.IpAddressField;
            }
            set {
                this.IpAddressField = value;
            }
        }
        
        /// <summary>
        /// TCP port number for this logical interface.
        /// </summary>
        [XmlElement("ip-port")]
        public int? IpPort {
            // Null when the response leaves out ip-port.
            get {
                return this.IpPortField;
            }
            set {
                this.IpPortField = value;
            }
        }
        
        /// <summary>
        /// Indicates whether this interface is currently 
        /// administratively enabled.
        /// </summary>
        [XmlElement("is-interface-enabled")]
        public bool? IsInterfaceEnabled {
            // When false, the group shown in tpgroup-name and tpgroup-tag is not in effect; the
            // interface follows the default TPG for all its operations.
            get {
                return this.IsInterfaceEnabledField;
            }
            set {
                this.IsInterfaceEnabledField = value;
            }
        }
        
        /// <summary>
        /// Relative id number of the port on which this LIF
        /// is currently hosted.
        /// </summary>
        [XmlElement("relative-port-id")]
        public int? RelativePortId {
            get {
                return this.RelativePortIdField;
            }
            set {
                this.RelativePortIdField = value;
            }
        }
        
        /// <summary>
        /// Name of the iSCSI target portal group that the 
        /// interface is a part of.
        /// </summary>
        [XmlElement("tpgroup-name")]
        public string TpgroupName {
            get {
                return this.TpgroupNameField;
            }
            set {
                this.TpgroupNameField = value;
            }
        }
        
        /// <summary>
        /// Tag of the iSCSI target portal group that the interface 
        /// is a part of.
        /// </summary>
        [XmlElement("tpgroup-tag")]
        public int? TpgroupTag {
            // A tag of 0 denotes the vserver's reserved "default" group.
            get {
                return this.TpgroupTagField;
            }
            set {
                this.TpgroupTagField = value;
            }
        }
        
        /// <summary>
        /// Name of iSCSI Vserver.
        /// </summary>
        [XmlElement("vserver")]
        public string Vserver {
            get {
                return this.VserverField;
            }
            set {
                this.VserverField = value;
            }
        }
    }
}
