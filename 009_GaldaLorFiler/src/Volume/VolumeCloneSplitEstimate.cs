using System.Xml.Serialization;

namespace GaldaLor.Filer.Volume
{
    /// <summary>
    /// Estimate the space needed to split the given volume clone.
    /// </summary>
    [XmlRoot("volume-clone-split-estimate")]
    public class VolumeCloneSplitEstimate : NaApi<VolumeCloneSplitEstimateResult>
    {
        /// <summary>
        /// Volume Name
        /// </summary>
        [XmlElement("volume")]
        public string Volume { get; set; }
    }

    [XmlRoot("results")]
    public class VolumeCloneSplitEstimateResult : ApiResult {
        /// <summary>
        /// The estimates come back as an array, even for one volume. If the "clone-split-estimate"
        /// wrapper is missing, the array is null.
        /// </summary>
        [XmlArray("clone-split-estimate")]
        [XmlArrayItem("clone-split-estimate-info")]
        public CloneSplitEstimateInfo[] CloneSplitEstimate { get; set; }
    }
}
