/*
 * Empty reply type that the high-availability enable request binds to its results element.
 */
namespace GaldaLor.Filer.Cluster.Cf {
    using global::System.Xml.Serialization;
    
    
    [XmlRoot("results")]
    public class CfServiceEnableResult : ApiResult {
    }
}
