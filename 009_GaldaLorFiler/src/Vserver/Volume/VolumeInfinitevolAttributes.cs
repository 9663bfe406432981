/*
 * Attribute set of seven children, from constituent-role to storage-service, per Order 0 to 6. The
 * strings and the aggregate list are references, so a null one is left out. The two bools are
 * nullable, with Specified flags raised by their setters. The two size limits are plain decimals
 * that hold 0 until assigned, and no Specified flag exists for them.
 */
using System.Xml.Serialization;
using GaldaLor;
namespace GaldaLor.Filer.Vserver.Volume
{
    [XmlRootAttribute("volume-infinitevol-attributes", Namespace="", IsNullable=false)]
    public partial class VolumeInfinitevolAttributes : NaSerializable
    {
        /// <summary>
        /// Only EnableSnapdiff and IsManagedByService are gated this way; while a flag is false,
        /// its element is skipped on output.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EnableSnapdiffSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsManagedByServiceSpecified;
    
        private string ConstituentRoleField;
    
        private bool? EnableSnapdiffField;
    
        private bool? IsManagedByServiceField;
    
        /// <summary>
        /// A decimal rather than a nullable type, so an absent max-data-constituent-size element
        /// leaves 0. A reply that omits it therefore cannot be told apart from one that reports 0.
        /// </summary>
        private decimal MaxDataConstituentSizeField;
    

        /// <summary>
        /// Same handling as MaxDataConstituentSize, for the namespace constituent.
        /// </summary>
        private decimal MaxNamespaceConstituentSizeField;
    
        private string[] NamespaceMirrorAggrListField;

        private string StorageServiceField;
    
        [XmlElementAttribute("constituent-role", Order=0)]
        public string ConstituentRole {
            get {
                return this.ConstituentRoleField;
            }
            set {
                this.ConstituentRoleField = value;
            }
        }
    
        [XmlElementAttribute("enable-snapdiff", Order=1)]
        public bool? EnableSnapdiff {
            get {
                return this.EnableSnapdiffField;
            }
            set {
                this.EnableSnapdiffField = value;
                this.EnableSnapdiffSpecified = true;
            }
        }
    
        [XmlElementAttribute("is-managed-by-service", Order=2)]
        public bool? IsManagedByService {
            get {
                return this.IsManagedByServiceField;
            }
            set {
                this.IsManagedByServiceField = value;
                this.IsManagedByServiceSpecified = true;
            }
        }
    
        [XmlElementAttribute("max-data-constituent-size", Order=3)]
        public decimal MaxDataConstituentSize {
            get {
                return this.MaxDataConstituentSizeField;
            }
            set {
                this.MaxDataConstituentSizeField = value;
            }
        }
    
        [XmlElementAttribute("max-namespace-constituent-size", Order=4)]
        public decimal MaxNamespaceConstituentSize {
            get {
                return this.MaxNamespaceConstituentSizeField;
            }
            set {
                this.MaxNamespaceConstituentSizeField = value;
            }
        }
    
        /// <summary>
        /// Each aggregate name becomes its own aggr-name child inside namespace-mirror-aggr-list,
        /// and null entries are dropped.
        /// </summary>
        [XmlArrayAttribute("namespace-mirror-aggr-list", Order=5)]
        [XmlArrayItemAttribute("aggr-name", IsNullable=false)]
        public string[] NamespaceMirrorAggrList {
            get {
                return this.NamespaceMirrorAggrListField;
            }
            set {
                this.NamespaceMirrorAggrListField = value;
            }
        }
    
        [XmlElementAttribute("storage-service", Order=6)]
        public string StorageService {
            get {
                return this.StorageServiceField;
            }
            set {
                this.StorageServiceField = value;
            }
        }
    }
}
