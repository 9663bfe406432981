/*
 * One page of export rule results, deserialized from a results root: the entries, a next-tag
 * string and a record count.
 */
namespace GaldaLor.Filer.Vserver.Exports {
    using global::System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    [XmlRoot("results")]
    public class ExportRuleGetIterResult : ApiResult {
        
        private ExportRuleInfo[] attributesListField;
        
        private string nextTagField;
        
        private Nullable<long> numRecordsField;
        
        public ExportRuleGetIterResult() {
        }
        
        /// <summary>
        /// Each export-rule-info child inside attributes-list becomes one array entry, in document
        /// order. When there is no attributes-list element, the array stays null rather than empty.
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("export-rule-info")]
        public ExportRuleInfo[] AttributesList {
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
        /// NumRecords is read as given and is not compared with the array length here.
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
