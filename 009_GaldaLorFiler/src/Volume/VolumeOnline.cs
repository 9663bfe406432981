/*
 * Request body for volume-online sending one name element, bound to VolumeOnlineResult by its type
 * argument.
 */
namespace GaldaLor.Filer.Volume {
    using global::System.Xml.Serialization;
    using GaldaLor;
    using GaldaLor.Filer.Volume;
    
    [XmlRoot("volume-online")]
    public class VolumeOnline : NaApi<VolumeOnlineResult> {
    	[XmlElement("name")]
        public string Name { get; set; }
    }
}
