/*
 * Maps the clone reply's "results" root and adds no members beyond ApiResult.
 */
namespace GaldaLor.Filer.Vserver.Volume {
    using global::System.Xml.Serialization;
    
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public class VolumeCloneCreateResult : ApiResult {
    }
}
