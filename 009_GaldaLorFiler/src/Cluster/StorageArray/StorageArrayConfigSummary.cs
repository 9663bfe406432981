/*
 * Maps a <storage-array-config-summary> element to text for array name, device type, initiator,
 * switch and target ports and target WWPN. It also holds two nullable ints for group number and
 * LUN count. None of its members has a Specified flag, and the nullable ints start null and stay
 * so when their elements are absent.
 */
namespace GaldaLor.Filer.Cluster.StorageArray {
    using System = global::System;
    
    
    [System.Xml.Serialization.XmlRootAttribute("storage-array-config-summary")]
    public partial class StorageArrayConfigSummary : GaldaLor.NaSerializable {
        private string ArrayNameField;
        /// <summary>
        /// The device type is free text, not an enum, so unknown values are accepted.
        /// </summary>
        private string DeviceTypeField;
        /// <summary>
        /// A nullable int, so a missing &lt;group-number&gt; reads as null, distinct from group 0.
        /// </summary>
        private global::System.Nullable<int> GroupNumberField;
        /// <summary>
        /// Port names stay as strings and are not parsed.
        /// </summary>
        private string InitiatorPortField;
        /// <summary>
        /// Also a nullable int. A summary with &lt;lun-count&gt;8&lt;/lun-count&gt; yields 8, and
        /// values above 2,147,483,647 would not fit.
        /// </summary>
        private global::System.Nullable<int> LunCountField;
        /// <summary>
        /// Switch port text. A null value leaves &lt;switch-port&gt; unwritten.
        /// </summary>
        private string SwitchPortField;
        /// <summary>
        /// Separate from SwitchPort, with its own &lt;target-side-switch-port&gt; element.
        /// </summary>
        private string TargetSideSwitchPortField;
        /// <summary>
        /// The WWPN is kept as text, preserving whatever separators the element carries.
        /// </summary>
        private string TargetWwpnField;
        
        [System.Xml.Serialization.XmlElementAttribute("array-name")]
        public string ArrayName {
            get {
                return this.ArrayNameField;
            }
            set {
                this.ArrayNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("device-type")]
        public string DeviceType {
            get {
                return this.DeviceTypeField;
            }
            set {
                this.DeviceTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("group-number")]
        public System.Nullable<int> GroupNumber {
            get {
                return this.GroupNumberField;
            }
            set {
                this.GroupNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("initiator-port")]
        public string InitiatorPort {
            get {
                return this.InitiatorPortField;
            }
            set {
                this.InitiatorPortField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("lun-count")]
        public System.Nullable<int> LunCount {
            get {
                return this.LunCountField;
            }
            set {
                this.LunCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("switch-port")]
        public string SwitchPort {
            get {
                return this.SwitchPortField;
            }
            set {
                this.SwitchPortField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("target-side-switch-port")]
        public string TargetSideSwitchPort {
            get {
                return this.TargetSideSwitchPortField;
            }
            set {
                this.TargetSideSwitchPortField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("target-wwpn")]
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
