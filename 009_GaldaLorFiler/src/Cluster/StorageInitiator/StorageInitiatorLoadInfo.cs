/*
 * One record of input/output load for a storage initiator is mapped to XML. It names the initiator
 * port, the node, the switch, the target side switch port, the target WWPN and the LUN, and gives
 * the IO count and share for that path. The class is a flat property bag over private fields.
 * Unlike most nullable members in these files, IoCount and LunNumber have no companion Specified
 * flag, so only their values carry their state.
 */
namespace GaldaLor.Filer.Cluster.StorageInitiator {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    ///<para>
    ///Information about the IOs performed.
    ///</para>
    ///</summary>
    [global::System.Xml.Serialization.XmlRootAttribute("storage-initiator-load-info")]
    public partial class StorageInitiatorLoadInfo : GaldaLor.NaSerializable {
        private string InitiatorPortField;
        /// <summary>
        /// No Specified flag pairs with this count, so a null IoCount is the only sign that
        /// io-count was absent, and nothing marks it separately.
        /// </summary>
        private long? IoCountField;
        private int? LunNumberField;
        private string NodenameField;
        /// <summary>
        /// The IO share is kept as a string, not a number, so sorting or summing PercentIo needs
        /// parsing first. For example, "9.5" sorts after "10.2" in an ordinal text comparison
        /// because '9' follows '1'.
        /// </summary>
        private string PercentIoField;
        private string SerialNumberField;
        private string SwitchNameField;
        private string TargetSideSwitchPortField;
        /// <summary>
        /// The target WWPN and the switch port names are text taken as is; matching them against
        /// other records is a plain string comparison.
        /// </summary>
        private string TargetWwpnField;
        [global::System.Xml.Serialization.XmlElementAttribute("initiator-port")]
        public string InitiatorPort {
            get {
                return this.InitiatorPortField;
            }
            set {
                this.InitiatorPortField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("io-count")]
        public long? IoCount {
            get {
                return this.IoCountField;
            }
            set {
                this.IoCountField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("lun-number")]
        public int? LunNumber {
            get {
                return this.LunNumberField;
            }
            set {
                this.LunNumberField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("nodename")]
        public string Nodename {
            get {
                return this.NodenameField;
            }
            set {
                this.NodenameField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("percent-io")]
        public string PercentIo {
            get {
                return this.PercentIoField;
            }
            set {
                this.PercentIoField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("serial-number")]
        public string SerialNumber {
            get {
                return this.SerialNumberField;
            }
            set {
                this.SerialNumberField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("switch-name")]
        public string SwitchName {
            get {
                return this.SwitchNameField;
            }
            set {
                this.SwitchNameField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("target-side-switch-port")]
        public string TargetSideSwitchPort {
            get {
                return this.TargetSideSwitchPortField;
            }
            set {
                this.TargetSideSwitchPortField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("target-wwpn")]
        public string TargetWwpn {
            get {
                return this.TargetWwpnField;
            }
            set {
                this.TargetWwpnField = value;
            }
        }
    }
}
