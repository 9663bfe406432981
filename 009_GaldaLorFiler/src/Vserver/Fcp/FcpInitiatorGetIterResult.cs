/*
 * One page of FcpAdapterInitiatorsInfo results read from a results root, with the next-tag string
 * and num-records count beside it.
 */
namespace GaldaLor.Filer.Vserver.Fcp {
    using global::System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    [XmlRoot("results")]
    public class FcpInitiatorGetIterResult : ApiResult {
        
        private FcpAdapterInitiatorsInfo[] attributesListField;
        
        private string nextTagField;
        
        private Nullable<long> numRecordsField;
        
        public FcpInitiatorGetIterResult() {
        }
        
        /// <summary>
        /// Reads each fcp-adapter-initiators-info child of attributes-list into the array, in
        /// order, so two children yield a two-entry array. A missing wrapper leaves the array null.
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("fcp-adapter-initiators-info")]
        public FcpAdapterInitiatorsInfo[] AttributesList {
            get {
                return this.attributesListField;
            }
            set {
                this.attributesListField = value;
            }
        }
        
        [XmlElement("next-tag")]
        public string NextTag {
            get {
                return this.nextTagField;
            }
            set {
                this.nextTagField = value;
            }
        }
        
        /// <summary>
        /// NumRecords stays null when num-records is absent, and it is not checked against the
        /// array length.
        /// </summary>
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
