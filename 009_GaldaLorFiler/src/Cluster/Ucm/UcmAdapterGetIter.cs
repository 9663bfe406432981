/*
 * Defines the ucm-adapter-get-iter request, with UcmAdapterGetIterResult, named with its full
 * namespace, as the reply type through NaApi's argument. It holds two UcAdapterInfo objects, Query
 * and DesiredAttributes, plus MaxRecords and Tag, and only MaxRecords has a Specified flag.
 */
namespace GaldaLor.Filer.Cluster.Ucm
{
    
    [global::System.Xml.Serialization.XmlRootAttribute("ucm-adapter-get-iter")]
    public partial class UcmAdapterGetIter : global::GaldaLor.NaApi<global::GaldaLor.Filer.Cluster.Ucm.UcmAdapterGetIterResult>
    {
        private global::GaldaLor.Filer.Cluster.Ucm.UcAdapterInfo DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        /// <summary>
        /// The flag is set by the MaxRecords setter and by the serializer when it reads
        /// max-records; nothing here ever clears it.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private global::GaldaLor.Filer.Cluster.Ucm.UcAdapterInfo QueryField;
        /// <summary>
        /// Tag, Query and DesiredAttributes are omitted from the XML while null, which is their
        /// state in a newly built request.
        /// </summary>
        private string TagField;
        [global::System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public global::GaldaLor.Filer.Cluster.Ucm.UcAdapterInfo DesiredAttributes {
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
        public global::GaldaLor.Filer.Cluster.Ucm.UcAdapterInfo Query {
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
