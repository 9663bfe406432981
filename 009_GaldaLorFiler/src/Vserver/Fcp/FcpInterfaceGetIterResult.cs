/*
 * One page of FcpInterfaceInfo entries deserialized from a results root, together with next-tag
 * and num-records.
 */
namespace GaldaLor.Filer.Vserver.Fcp {
    using global::System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    [XmlRoot("results")]
    public class FcpInterfaceGetIterResult : ApiResult {
        
        private FcpInterfaceInfo[] attributesListField;
        
        private string nextTagField;
        
        private Nullable<long> numRecordsField;
        
        public FcpInterfaceGetIterResult() {
        }
        
        /// <summary>
        /// Each fcp-interface-info child under attributes-list becomes one entry, in document
        /// order. An empty wrapper gives an empty array, and a missing one leaves the array null.
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("fcp-interface-info")]
        public FcpInterfaceInfo[] AttributesList {
            get {
                return this.attributesListField;
            }
            set {
                this.attributesListField = value;
            }
        }
        
        /// <summary>
        /// NextTag is kept as raw text; nothing here interprets it.
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag {
            get {
                return this.nextTagField;
            }
            set {
                this.nextTagField = value;
            }
        }
        
        [XmlElement("num-records")]
        public Nullable<long> NumRecords {
            get {
                return this.numRecordsField;
            }
            set {
                this.numRecordsField = value;
            }
        }
    }
}
