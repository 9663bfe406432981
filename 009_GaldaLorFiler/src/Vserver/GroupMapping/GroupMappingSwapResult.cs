/*
 * Empty results shape for group-mapping-swap, adding no members to ApiResult.
 */
namespace GaldaLor.Filer.Vserver.GroupMapping {
    using global::System.Xml.Serialization;
    
    [XmlRoot("results")]
    public class GroupMappingSwapResult : ApiResult {
        
        public GroupMappingSwapResult() {
        }
    }
}
