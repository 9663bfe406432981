/*
 * Empty reply type for volume-online; its results element maps no members.
 */
namespace GaldaLor.Filer.Volume {
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    [XmlRoot("results")]
    public class VolumeOnlineResult : ApiResult {
        
    }
}
