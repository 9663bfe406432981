namespace GaldaLor.Filer.Volume {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Additional details on the split operation can be obtained from the volume's infier logs.
    /// </summary>

    [XmlRoot("volume-split")]
    public partial class VolumeSplit : global::GaldaLor.NaApi<VolumeSplitResult>
    {
        private string NewVolumeNameField;
        private string PlexField;

        /// <summary>
        /// The desired name for the new volume. If this option is not specified then a default prefix of 'split-volume-' will be used along with a random string.
        /// </summary>
        
        [XmlElement("new-volume-name")]
        public string NewVolumeName {
            get { return NewVolumeNameField; }
            // Null leaves the element out, and a name starting with 'split-volume-' plus a random
            // string is used instead.
            set { NewVolumeNameField = value; }
        }
        
        /// <summary>
        /// The plex of this volume that will be used to create a new FV. <br>If this options is specified, then the volume must not have FlexVol volumes
        ///                     on it, and the containing aggregate must have at least two plexes.
        /// </summary>
        
        [XmlElement("plex")]
        public string Plex {
            get { return PlexField; }
            // Valid only when the volume holds no FlexVol volumes and its aggregate has two or
            // more plexes. Nothing here checks either condition.
            set { PlexField = value; }
        }
    }

    /// <summary>
    /// ZAPI results for the <see cref="VolumeSplit"/> API.
    /// </summary>

    [XmlRoot("results")]
    public class VolumeSplitResult : global::GaldaLor.ApiResult
    {
    }
}
