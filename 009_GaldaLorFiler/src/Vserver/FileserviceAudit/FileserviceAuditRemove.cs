/*
 * Request for fileservice-audit-remove, typed to FileserviceAuditRemoveResult; its only member is
 * an optional force flag.
 */
namespace GaldaLor.Filer.Vserver.FileserviceAudit {
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    [XmlRoot("fileservice-audit-remove")]
    public partial class FileserviceAuditRemove : NaApi<FileserviceAuditRemoveResult> {
        /// <summary>
        /// Raised by the Force setter; a request built without assigning Force sends no force
        /// element at all.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
        
        private bool? forceField;
        
        public FileserviceAuditRemove() {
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
    }
}
