/*
 * Empty results shape for export-rule-create; it adds no elements to ApiResult.
 */
namespace GaldaLor.Filer.Vserver.Exports {
    using global::System.Xml.Serialization;
    
    [XmlRoot("results")]
    public class ExportRuleCreateResult : ApiResult {
        
        public ExportRuleCreateResult() {
        }
    }
}
