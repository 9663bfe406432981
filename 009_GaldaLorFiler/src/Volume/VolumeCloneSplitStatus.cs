using System.Xml.Serialization;

namespace GaldaLor.Filer.Volume
{
    /// <summary>
    /// Get the status of the volume clone split operation.
    /// </summary>
    [XmlRoot("volume-clone-split-status")]
    public class VolumeCloneSplitStatus : NaApi<VolumeCloneSplitStatusResult>
    {
        /// <summary>
        /// Name of the volume.
        /// </summary>
        [XmlElement("volume")]
        public string Volume { get; set; }
    }

    [XmlRoot("results")]
    public class VolumeCloneSplitStatusResult : ApiResult {
        /// <summary>
        /// Details arrive inside a "clone-split-details" wrapper. If that is absent, the array is
        /// null rather than empty.
        /// </summary>
        [XmlArray("clone-split-details")]
        [XmlArrayItem("clone-split-detail-info")]
        public CloneSplitDetailInfo[] CloneSplitDetails { get; set; }
    }
}
