using System.Xml.Serialization;

namespace GaldaLor.Filer.Volume
{
    /// <summary>
    /// Clean suspend of file system verification on the given volume.
    /// </summary>
    [XmlRoot("volume-verify-suspend")]
    public class VolumeVerifySuspend : NaApi<VolumeVerifySuspendResult>
    {
        /// <summary>
        /// Full path to the volume to be suspended
        /// </summary>
        [XmlElement("volume")]
        public string Volume { get; set; }
    }

    /// <summary>
    /// Every reply shares the root "results", so this type is tied to its call only through the
    /// NaApi type argument.
    /// </summary>
    [XmlRoot("results")]
    public class VolumeVerifySuspendResult : ApiResult { }
}
