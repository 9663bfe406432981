/*
 * Defines the volume-autobalance-get-iter request, bound through NaApi's argument to
 * VolumeAutobalanceGetIterResult. It nests two VolumeAutobalanceInfo objects as the query and
 * desired-attributes elements, each written when not null. It adds an optional max-records count
 * and a tag string.
 */
namespace GaldaLor.Filer.Cluster.Volume
{
    
    [global::System.Xml.Serialization.XmlRootAttribute("volume-autobalance-get-iter")]
    public partial class VolumeAutobalanceGetIter : global::GaldaLor.NaApi<VolumeAutobalanceGetIterResult>
    {
        private global::GaldaLor.Filer.Cluster.Volume.VolumeAutobalanceInfo DesiredAttributesField;
        /// <summary>
        /// MaxRecords is a nullable long, and because its setter raises MaxRecordsSpecified, even
        /// assigning null keeps the flag true; reset the flag to leave max-records out.
        /// </summary>
        private global::System.Nullable<long> MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private global::GaldaLor.Filer.Cluster.Volume.VolumeAutobalanceInfo QueryField;
        /// <summary>
        /// Tag is an opaque string to this class: it is neither parsed nor compared, and it is
        /// omitted from the request while null.
        /// </summary>
        private string TagField;
        [global::System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public global::GaldaLor.Filer.Cluster.Volume.VolumeAutobalanceInfo DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("max-records")]
        public global::System.Nullable<long> MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("query")]
        public global::GaldaLor.Filer.Cluster.Volume.VolumeAutobalanceInfo Query {
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
}
