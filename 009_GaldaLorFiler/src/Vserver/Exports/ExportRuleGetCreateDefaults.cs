/*
 * Request for export-rule-get-create-defaults, typed to ExportRuleGetCreateDefaultsResult.
 */
namespace GaldaLor.Filer.Vserver.Exports {
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    [XmlRoot("export-rule-get-create-defaults")]
    public class ExportRuleGetCreateDefaults : NaApi<ExportRuleGetCreateDefaultsResult> {
        
        /// <summary>
        /// Carries an optional ExportRuleInfo under attributes; when it is left null, the element
        /// is omitted from the request.
        /// </summary>
        private ExportRuleInfo attributesField;
        
        public ExportRuleGetCreateDefaults() {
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
