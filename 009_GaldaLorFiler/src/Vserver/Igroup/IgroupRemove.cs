/*
 * Request for igroup-remove, typed to IgroupRemoveResult, naming an initiator and an initiator
 * group, with an optional force flag.
 */
namespace GaldaLor.Filer.Vserver.Igroup {
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    [XmlRoot("igroup-remove")]
    public partial class IgroupRemove : NaApi<IgroupRemoveResult> {
        /// <summary>
        /// Raised by the Force setter and never cleared; until then the force element is left out,
        /// so only the two names are sent.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
        
        private bool? forceField;
        
        /// <summary>
        /// Initiator and InitiatorGroupName are plain strings; a null one is omitted, and neither
        /// is validated here.
        /// </summary>
        private string initiatorField;
        
        private string initiatorGroupNameField;
        
        public IgroupRemove() {
        }
        
        [XmlElement("force")]
        public bool? Force {
            get {
                return this.forceField;
            }
            set {
                this.forceField = value;
                this.ForceSpecified = true;
            }
        }
        
        [XmlElement("initiator")]
        public string Initiator {
            get {
                return this.initiatorField;
            }
            set {
                this.initiatorField = value;
            }
        }
        
        [XmlElement("initiator-group-name")]
        public string InitiatorGroupName {
            get {
                return this.initiatorGroupNameField;
            }
            set {
                this.initiatorGroupNameField = value;
            }
        }
    }
}
