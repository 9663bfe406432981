/*
 * Paged query request for export rules, typed to ExportRuleGetIterResult. Query and
 * DesiredAttributes both take ExportRuleInfo, the same type the result lists. Tag and MaxRecords
 * are plain values passed into their own elements.
 */
namespace GaldaLor.Filer.Vserver.Exports {
    using global::System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    [XmlRoot("export-rule-get-iter")]
    public partial class ExportRuleGetIter : NaApi<ExportRuleGetIterResult> {
        /// <summary>
        /// MaxRecords is written only after its setter has run, since that setter raises this flag;
        /// a fresh request carries no max-records element.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        
        private ExportRuleInfo desiredAttributesField;
        
        private Nullable<long> maxRecordsField;
        
        private ExportRuleInfo queryField;
        
        private string tagField;
        
        public ExportRuleGetIter() {
        }
        
        [XmlElement("desired-attributes")]
        public ExportRuleInfo DesiredAttributes {
            get {
                return this.desiredAttributesField;
            }
            set {
                this.desiredAttributesField = value;
            }
        }
        
        [XmlElement("max-records")]
        public Nullable<long> MaxRecords {
            get {
                return this.maxRecordsField;
            }
            set {
                this.maxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }
        
        [XmlElement("query")]
        public ExportRuleInfo Query {
            get {
                return this.queryField;
            }
            set {
                this.queryField = value;
            }
        }
        
        /// <summary>
        /// Tag is passed through unchanged; no parsing or check happens here.
        /// </summary>
        [XmlElement("tag")]
        public string Tag {
            get {
                return this.tagField;
            }
            set {
                this.tagField = value;
            }
        }
    }
}
