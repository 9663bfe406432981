/*
 * One page of IscsiIsnsInfo entries deserialized from a results root, alongside next-tag and
 * num-records.
 */
namespace GaldaLor.Filer.Vserver.Iscsi {
    using global::System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    [XmlRoot("results")]
    public class IscsiIsnsGetIterResult : ApiResult {
        
        private IscsiIsnsInfo[] attributesListField;
        
        private string nextTagField;
        
        private Nullable<long> numRecordsField;
        
        public IscsiIsnsGetIterResult() {
        }
        
        /// <summary>
        /// Each iscsi-isns-info child of attributes-list becomes one entry, in document order. An
        /// absent wrapper leaves the array null, and an empty one gives length 0.
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("iscsi-isns-info")]
        public IscsiIsnsInfo[] AttributesList {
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
        /// NumRecords is read as sent and is not checked against the array length.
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
