/*
 * Holds the deserialized "results" reply of an SSL listing: the VserverSslInfo records, a next-tag
 * string and a record count. It shares the "results" root name with the other result classes, so
 * the target type chosen for deserialization decides which class is filled.
 */
namespace GaldaLor.Filer.Vserver.SecuritySsl {
    using global::System.Xml.Serialization;
    
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public class SecuritySslGetIterResult : ApiResult {
        private VserverSslInfo[] attributesListField;
        
        private string nextTagField;
        
        private long? numRecordsField;
        
        /// <summary>
        /// Each &lt;vserver-ssl-info&gt; inside &lt;attributes-list&gt; becomes one entry. The
        /// array keeps its default of null when the wrapper is absent.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("vserver-ssl-info")]
        public VserverSslInfo[] AttributesList {
            get {
                return this.attributesListField;
            }
            set {
                this.attributesListField = value;
            }
        }
        
        /// <summary>
        /// NextTag and NumRecords have no Specified flags; a missing element leaves them null.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag {
            get {
                return this.nextTagField;
            }
            set {
                this.nextTagField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("num-records")]
        public long? NumRecords {
            get {
                return this.numRecordsField;
            }
            set {
                this.numRecordsField = value;
            }
        }
    }
}
