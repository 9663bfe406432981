/*
 * Empty results shape for fileservice-audit-remove; it declares no members of its own.
 */
namespace GaldaLor.Filer.Vserver.FileserviceAudit {
    using global::System.Xml.Serialization;
    
    [XmlRoot("results")]
    public class FileserviceAuditRemoveResult : ApiResult {
        
        public FileserviceAuditRemoveResult() {
        }
    }
}
