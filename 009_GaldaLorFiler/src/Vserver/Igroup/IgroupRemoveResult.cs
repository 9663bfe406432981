/*
 * Empty results shape for igroup-remove, with nothing beyond ApiResult.
 */
namespace GaldaLor.Filer.Vserver.Igroup {
    using global::System.Xml.Serialization;
    
    [XmlRoot("results")]
    public class IgroupRemoveResult : ApiResult {
        
        public IgroupRemoveResult() {
        }
    }
}
