/*
 * Results shape for export-rule-get, holding the single ExportRuleInfo found under attributes, or
 * null when that element is absent.
 */
namespace GaldaLor.Filer.Vserver.Exports {
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    [XmlRoot("results")]
    public class ExportRuleGetResult : ApiResult {
        
        private ExportRuleInfo attributesField;
        
        public ExportRuleGetResult() {
        }
        
        [XmlElement("attributes")]
        public ExportRuleInfo Attributes {
            get {
                return this.attributesField;
            }
            set {
                this.attributesField = value;
            }
        }
    }
}
