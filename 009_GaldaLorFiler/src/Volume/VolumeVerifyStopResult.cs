/*
 * Empty reply type for volume-verify-stop; no members are bound from its results element.
 */
namespace GaldaLor.Filer.Volume {
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    [XmlRoot("results")]
    public class VolumeVerifyStopResult : ApiResult {
        
    }
}
