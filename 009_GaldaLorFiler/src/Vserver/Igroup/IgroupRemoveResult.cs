namespace GaldaLor.Filer.Vserver.Igroup {
    using System.Xml.Serialization;
    
    [XmlRoot("results")]
    public class IgroupRemoveResult : ApiResult {
        
        public IgroupRemoveResult() {
        }
    }
}
