/*
 * Describes one portset as a portset-info XML element that XmlSerializer reads and writes through
 * plain get/set properties, with no checks or conversions. The name, type and port total map to
 * single elements. The two string arrays map to wrapper elements, initiator-group-info and
 * portset-port-info, with one named child per entry.
 */
namespace GaldaLor.Filer.Portset {
    
    /// <summary>
    /// return a portset configuration information.
    /// 
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("portset-info")]
    public partial class PortsetInfo : global::GaldaLor.NaSerializable {
        /// <summary>
        /// Stays null when a reply has no initiator-group-info element, so callers should test for
        /// null before iterating.
        /// </summary>
        private string[] InitiatorGroupInfoField;
        private string PortsetNameField;
        private string[] PortsetPortInfoField;
        /// <summary>
        /// Stored apart from PortsetPortInfo, and the setter never compares it with that array's
        /// length. No PortsetPortTotalSpecified member exists, so XmlSerializer has no Specified
        /// flag to consult for this element.
        /// </summary>
        private int? PortsetPortTotalField;
        private string PortsetTypeField;
        /// <summary>
        /// Serialized as an initiator-group-info wrapper around initiator-group-name children, so
        /// the groups "a" and "b" become two children in array order.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("initiator-group-info")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("initiator-group-name")]
        public string[] InitiatorGroupInfo {
            get {
                return this.InitiatorGroupInfoField;
            }
            set {
                this.InitiatorGroupInfoField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("portset-name")]
        public string PortsetName {
            get {
                return this.PortsetNameField;
            }
            set {
                this.PortsetNameField = value;
            }
        }
        
        /// <summary>
        /// Each port name is one portset-port-name child inside portset-port-info, kept in document
        /// order when read back.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("portset-port-info")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("portset-port-name")]
        public string[] PortsetPortInfo {
            get {
                return this.PortsetPortInfoField;
            }
            set {
                this.PortsetPortInfoField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("portset-port-total")]
        public int? PortsetPortTotal {
            get {
                return this.PortsetPortTotalField;
            }
            set {
                this.PortsetPortTotalField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("portset-type")]
        public string PortsetType {
            get {
                return this.PortsetTypeField;
            }
            set {
                this.PortsetTypeField = value;
            }
        }
    }
}
