/*
 * Empty results shape for group-mapping-delete; it adds nothing to ApiResult.
 */
namespace GaldaLor.Filer.Vserver.GroupMapping {
    using global::System.Xml.Serialization;
    
    [XmlRoot("results")]
    public class GroupMappingDeleteResult : ApiResult {
        
        public GroupMappingDeleteResult() {
        }
    }
}
