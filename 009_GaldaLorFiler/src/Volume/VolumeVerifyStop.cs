/*
 * Request body for volume-verify-stop sending one volume element, bound to VolumeVerifyStopResult
 * by its type argument.
 */
namespace GaldaLor.Filer.Volume {
    using global::System.Xml.Serialization;
    using GaldaLor;
    using GaldaLor.Filer.Volume;
    
    [XmlRoot("volume-verify-stop")]
    public class VolumeVerifyStop : NaApi<VolumeVerifyStopResult> {
    	[XmlElement("volume")]
        public string Volume { get; set; }
    }
}
