/*
 * Empty results shape for fcp-wwpnalias-remove; it adds nothing to ApiResult.
 */
namespace GaldaLor.Filer.Vserver.Fcp {
    using global::System.Xml.Serialization;
    
    [XmlRoot("results")]
    public class FcpWwpnaliasRemoveResult : ApiResult {
        
        public FcpWwpnaliasRemoveResult() {
        }
    }
}
