/*
 * Empty reply type for aggr-online: its results element carries no mapped members.
 */
namespace GaldaLor.Filer.Cluster.Aggr {
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    [XmlRoot("results")]
    public class AggrOnlineResult : ApiResult {
        
    }
}
