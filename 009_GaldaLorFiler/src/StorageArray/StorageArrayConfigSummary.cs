namespace GaldaLor.Filer.StorageArray {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Array LUN configuration information.
    /// </summary>
    [XmlRoot("storage-array-config-summary")]
    public partial class StorageArrayConfigSummary : NaSerializable {
        private string ArrayNameField;
        private string DeviceTypeField;
        private int? GroupNumberField;
        private string InitiatorPortField;
        private int? LunCountField;
        private string SwitchPortField;
        private string TargetSideSwitchPortField;
        private string TargetWwpnField;
        
        /// <summary>
        /// Array Name e.g., ABC-01.
        /// </summary>
        [XmlElement("array-name", IsNullable=false)]
        public string ArrayName {
            get {
                return this.ArrayNameField;
            }
            set {
                // Same free-text array name form as StorageErrorInfo.ArrayName.
                this.ArrayNameField = value;
            }
        }
        
        /// <summary>
        /// Device type (e.g., cdrom, disk, tape, ...).
        /// </summary>
        [XmlElement("device-type", IsNullable=false)]
        public string DeviceType {
            get {
                return this.DeviceTypeField;
            }
            set {
                // Text such as "disk" or "tape", not an enum.
                this.DeviceTypeField = value;
            }
        }
        
        /// <summary>
        /// The port group number.
        /// </summary>
        [XmlElement("group-number")]
        public int? GroupNumber {
            get {
                return this.GroupNumberField;
            }
            set {
                // Null when the reply omits the port group.
                this.GroupNumberField = value;
            }
        }
        
        /// <summary>
        /// Initiator port.
        /// </summary>
        [XmlElement("initiator-port", IsNullable=false)]
        public string InitiatorPort {
            get {
                return this.InitiatorPortField;
            }
            set {
                this.InitiatorPortField = value;
            }
        }
        
        /// <summary>
        /// Number of LUNs from this array port.
        /// </summary>
        [XmlElement("lun-count")]
        public int? LunCount {
            get {
                return this.LunCountField;
            }
            set {
                // Counts LUNs seen through this one array port, not across the whole array.
                this.LunCountField = value;
            }
        }
        
        /// <summary>
        /// Switch port Id in hex (in exactly XX:XX:XX format).
        /// </summary>
        [XmlElement("switch-port", IsNullable=false)]
        public string SwitchPort {
            get {
                return this.SwitchPortField;
            }
            set {
                // Hex id in exactly three colon-separated pairs, XX:XX:XX, which is eight
                // characters in all.
                this.SwitchPortField = value;
            }
        }
        
        /// <summary>
        /// Switch port Id for target where the initiator is inactive i.e
        /// standby-target. 
        /// </summary>
        [XmlElement("target-side-switch-port", IsNullable=false)]
        public string TargetSideSwitchPort {
            get {
                return this.TargetSideSwitchPortField;
            }
            set {
                // Same XX:XX:XX form, for the standby target where the initiator is inactive.
                this.TargetSideSwitchPortField = value;
            }
        }
        
        /// <summary>
        /// Array target port WWPN.
        /// </summary>
        [XmlElement("target-wwpn", IsNullable=false)]
        public string TargetWwpn {
            get {
                return this.TargetWwpnField;
            }
            set {
                // Kept as the text the reply gives, in the usual hex WWPN notation.
                this.TargetWwpnField = value;
            }
        }
    }
}
