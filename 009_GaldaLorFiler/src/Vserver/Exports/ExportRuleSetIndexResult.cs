/*
 * Empty results shape for export-rule-set-index; it declares nothing beyond ApiResult.
 */
namespace GaldaLor.Filer.Vserver.Exports {
    using global::System.Xml.Serialization;
    
    [XmlRoot("results")]
    public class ExportRuleSetIndexResult : ApiResult {
        
        public ExportRuleSetIndexResult() {
        }
    }
}
