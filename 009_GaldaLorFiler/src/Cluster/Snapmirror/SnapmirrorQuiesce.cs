using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Snapmirror
{
    /// <summary>
    /// Disable future transfers for a snapmirror relationship. This operation is only valid if the relationship is already initialized.
    /// </summary>
    [XmlRoot(ElementName = "snapmirror-quiesce")]
    public partial class SnapmirrorQuiesce : global::GaldaLor.NaApi<SnapmirrorQuiesceResult>
    {
        private string DestinationClusterField;
        private string DestinationLocationField;
        private string DestinationVolumeField;
        private string DestinationVserverField;
        private string SourceClusterField;
        private string SourceLocationField;
        private string SourceVolumeField;
        private string SourceVserverField;
        /// <summary>
        /// This parameter specifies the destination cluster of the snapmirror relationship being quiesced.
        /// </summary>
        [XmlElement("destination-cluster")]
        public string DestinationCluster
        {
            // Every member is an optional string, and only non-null members are written. The
            // relationship must already be initialized, or the quiesce is not valid.
            get { return DestinationClusterField; }
            set { DestinationClusterField = value; }
        }

        /// <summary>
        /// This parameter specifies the destination endpoint of the snapmirror relationship being quiesced.
        /// </summary>
        [XmlElement("destination-location")]
        public string DestinationLocation
        {
            // The destination location string and the separate cluster, vserver and volume members
            // describe the same endpoint. Keep them consistent if both forms are set.
            get { return DestinationLocationField; }
            set { DestinationLocationField = value; }
        }

        /// <summary>
        /// This parameter specifies the destination volume of the snapmirror relationship being quiesced.
        /// </summary>
        [XmlElement("destination-volume")]
        public string DestinationVolume
        {
            get { return DestinationVolumeField; }
            set { DestinationVolumeField = value; }
        }

        /// <summary>
        /// This parameter specifies the destination vserver of the snapmirror relationship being quiesced.
        /// </summary>
        [XmlElement("destination-vserver")]
        public string DestinationVserver
        {
            get { return DestinationVserverField; }
            set { DestinationVserverField = value; }
        }

        /// <summary>
        /// This parameter specifies the source cluster of the snapmirror relationship being quiesced.
        /// </summary>
        [XmlElement("source-cluster")]
        public string SourceCluster
        {
            // The same rule applies to the source: its location string and the separate fields
            // must agree when both are given.
            get { return SourceClusterField; }
            set { SourceClusterField = value; }
        }

        /// <summary>
        /// This parameter specifies the source endpoint of the snapmirror relationship being quiesced.
        /// </summary>
        [XmlElement("source-location")]
        public string SourceLocation
        {
            get { return SourceLocationField; }
            set { SourceLocationField = value; }
        }

        /// <summary>
        /// This parameter specifies the source volume of the snapmirror relationship being quiesced.
        /// </summary>
        [XmlElement("source-volume")]
        public string SourceVolume
        {
            get { return SourceVolumeField; }
            set { SourceVolumeField = value; }
        }

        /// <summary>
        /// This parameter specifies the source vserver of the snapmirror relationship being quiesced.
        /// </summary>
        [XmlElement("source-vserver")]
        public string SourceVserver
        {
            get { return SourceVserverField; }
            set { SourceVserverField = value; }
        }
    }
}
