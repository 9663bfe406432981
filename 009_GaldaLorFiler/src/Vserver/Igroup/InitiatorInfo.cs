/*
 * XML record under initiator-info holding one initiator-name string, stored and returned
 * unchanged; a null name is left out when serialized.
 */
namespace GaldaLor.Filer.Vserver.Igroup {
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    [XmlRoot("initiator-info")]
    public class InitiatorInfo : NaSerializable {
        
        private string initiatorNameField;
        
        public InitiatorInfo() {
        }
        
        [XmlElement("initiator-name")]
        public string InitiatorName {
            get {
                return this.initiatorNameField;
            }
            set {
                this.initiatorNameField = value;
            }
        }
    }
}
