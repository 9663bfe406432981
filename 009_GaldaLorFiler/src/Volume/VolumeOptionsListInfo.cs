/*
 * Request that names one volume. Its result lists that volume's options.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Volume
{
    /// <summary>
    /// List options and values for a volume.
    /// </summary>
    [XmlRoot("volume-options-list-info")]
    public class VolumeOptionsListInfo : NaApi<VolumeOptionsListInfoResult>
    {
        [XmlElement("volume")]
        public string Volume { get; set; }
    }
    
    [XmlRoot("results")]
    public class VolumeOptionsListInfoResult : ApiResult {
        /// <summary>
        /// Read from an options wrapper of volume-option-info items. A missing wrapper gives null;
        /// an empty wrapper gives an empty array.
        /// </summary>
        [XmlArray("options")]
        [XmlArrayItem("volume-option-info")]
        public VolumeOptionInfo[] Options { get; set; }
    }
}
