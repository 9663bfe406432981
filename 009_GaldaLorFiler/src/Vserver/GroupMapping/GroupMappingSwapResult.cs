namespace GaldaLor.Filer.Vserver.GroupMapping {
    using System.Xml.Serialization;
    
    [XmlRoot("results")]
    public class GroupMappingSwapResult : ApiResult {
        
        public GroupMappingSwapResult() {
        }
    }
}
