/*
 * One page of FpolicyScopeConfig entries deserialized from a results root, with the next-tag and
 * num-records values beside them.
 */
namespace GaldaLor.Filer.Vserver.Fpolicy {
    using global::System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    [XmlRoot("results")]
    public class FpolicyPolicyScopeGetIterResult : ApiResult {
        
        private FpolicyScopeConfig[] attributesListField;
        
        private string nextTagField;
        
        private Nullable<long> numRecordsField;
        
        public FpolicyPolicyScopeGetIterResult() {
        }
        
        /// <summary>
        /// Each fpolicy-scope-config child of attributes-list becomes one entry, in order. With no
        /// attributes-list element the array stays null, so a reader must check for null before
        /// iterating.
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("fpolicy-scope-config")]
        public FpolicyScopeConfig[] AttributesList {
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
        /// Nullable, so an absent num-records reads back as null rather than 0.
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
