/*
 * Results shape for export-rule-get-create-defaults: it extends ApiResult with one ExportRuleInfo
 * read from the defaults element.
 */
namespace GaldaLor.Filer.Vserver.Exports {
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    [XmlRoot("results")]
    public class ExportRuleGetCreateDefaultsResult : ApiResult {
        
        private ExportRuleInfo defaultsField;
        
        public ExportRuleGetCreateDefaultsResult() {
        }
        
        /// <summary>
        /// Stays null when the reply has no defaults element.
        /// </summary>
        [XmlElement("defaults")]
        public ExportRuleInfo Defaults {
            get {
                return this.defaultsField;
            }
            set {
                this.defaultsField = value;
            }
        }
    }
}
