/*
 * Holds the deserialized "results" reply of a port listing: the NetPortInfo records, a next-tag
 * string and a record count. Every result class here uses the same "results" root, so the type the
 * caller deserializes into decides which class gets filled.
 */
namespace GaldaLor.Filer.Vserver.Net {
    using global::System.Xml.Serialization;
    
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public class NetPortGetIterResult : ApiResult {
        private NetPortInfo[] attributesListField;
        
        private string nextTagField;
        
        private long? numRecordsField;
        
        /// <summary>
        /// Reads the &lt;attributes-list&gt; wrapper as one &lt;net-port-info&gt; element per
        /// entry. When the wrapper is absent, the array keeps its default of null rather than
        /// becoming empty.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("net-port-info")]
        public NetPortInfo[] AttributesList {
            get {
                return this.attributesListField;
            }
            set {
                this.attributesListField = value;
            }
        }
        
        /// <summary>
        /// NextTag and NumRecords are plain nullable members with no Specified flags; a missing
        /// element leaves them null.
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
