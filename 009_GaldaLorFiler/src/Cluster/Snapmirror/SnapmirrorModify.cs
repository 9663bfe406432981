using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Snapmirror
{
    /// <summary>
    /// Modify parameters of an existing snapmirror relationship.
    /// </summary>
    [XmlRoot(ElementName = "snapmirror-modify")]
    public partial class SnapmirrorModify : global::GaldaLor.NaApi<SnapmirrorModifyResult>
    {
        private string DestinationClusterField;
        private string DestinationLocationField;
        private string DestinationVolumeField;
        private string DestinationVserverField;
        private long? MaxTransferRateField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxTransferRateSpecified;
        private string PolicyField;
        private string ScheduleField;
        private string SourceClusterField;
        private string SourceLocationField;
        private string SourceVolumeField;
        private string SourceVserverField;
        private string TriesField;
        private string VserverField;
        /// <summary>
        /// This parameter specifies the destination cluster of the snapmirror relationship being modified.
        /// </summary>
        [XmlElement("destination-cluster")]
        public string DestinationCluster
        {
            // The endpoint members only select the relationship. Policy, Schedule, MaxTransferRate
            // and Tries carry the new settings.
            get { return DestinationClusterField; }
            set { DestinationClusterField = value; }
        }

        /// <summary>
        /// This parameter specifies the destination endpoint of the snapmirror relationship being modified.
        /// </summary>
        [XmlElement("destination-location")]
        public string DestinationLocation
        {
            // The location string and the separate cluster, vserver and volume members both
            // describe the destination. Keep them consistent if both are set.
            get { return DestinationLocationField; }
            set { DestinationLocationField = value; }
        }

        /// <summary>
        /// This parameter specifies the destination volume of the snapmirror relationship being modified.
        /// </summary>
        [XmlElement("destination-volume")]
        public string DestinationVolume
        {
            get { return DestinationVolumeField; }
            set { DestinationVolumeField = value; }
        }

        /// <summary>
        /// This parameter specifies the destination vserver of the snapmirror relationship being modified.
        /// </summary>
        [XmlElement("destination-vserver")]
        public string DestinationVserver
        {
            get { return DestinationVserverField; }
            set { DestinationVserverField = value; }
        }

        /// <summary>
        /// This parameter specifies maximum transfer rate in kilobytes per second that should be utilized by a single snapmirror transfer.
        /// </summary>
        [XmlElement("max-transfer-rate")]
        public long? MaxTransferRate
        {
            get { return MaxTransferRateField; }
            // The unit is kilobytes per second for one transfer, so 10240 caps a transfer at 10 MB
            // per second. The setter also sets MaxTransferRateSpecified, so any assignment sends
            // it.
            set { MaxTransferRateField = value; MaxTransferRateSpecified = true; }
        }

        /// <summary>
        /// This parameter specifies name of the policy that should define the replication attributes for a relationship.
        /// </summary>
        [XmlElement("policy")]
        public string Policy
        {
            get { return PolicyField; }
            set { PolicyField = value; }
        }

        /// <summary>
        /// This parameter specifies name of the schedule that should specify the replication interval for ondemand policies.
        /// </summary>
        [XmlElement("schedule")]
        public string Schedule
        {
            get { return ScheduleField; }
            // A null schedule writes no element, so the schedule is not sent.
            set { ScheduleField = value; }
        }

        /// <summary>
        /// This parameter specifies the source cluster of the snapmirror relationship being modified.
        /// </summary>
        [XmlElement("source-cluster")]
        public string SourceCluster
        {
            get { return SourceClusterField; }
            set { SourceClusterField = value; }
        }

        /// <summary>
        /// This parameter specifies the source endpoint of the snapmirror relationship being modified.
        /// </summary>
        [XmlElement("source-location")]
        public string SourceLocation
        {
            // The source follows the same rule: its location string and the separate fields must
            // agree when both are given.
            get { return SourceLocationField; }
            set { SourceLocationField = value; }
        }

        /// <summary>
        /// This parameter specifies the source volume of the snapmirror relationship being modified.
        /// </summary>
        [XmlElement("source-volume")]
        public string SourceVolume
        {
            get { return SourceVolumeField; }
            set { SourceVolumeField = value; }
        }

        /// <summary>
        /// This parameter specifies the source vserver of the snapmirror relationship being modified.
        /// </summary>
        [XmlElement("source-vserver")]
        public string SourceVserver
        {
            get { return SourceVserverField; }
            set { SourceVserverField = value; }
        }

        /// <summary>
        /// This parameter specifies maximum unsuccessful update attempts allowed before an alert is sent.
        /// </summary>
        [XmlElement("tries")]
        public string Tries
        {
            get { return TriesField; }
            // This is sent as text, not a number, so the value goes out exactly as assigned.
            set { TriesField = value; }
        }

        /// <summary>
        /// This interface is deprecated. cluster value is not respected and vserver value is silently ignored.
        /// </summary>
        [XmlElement("vserver")]
        public string Vserver
        {
            get { return VserverField; }
            // This member is deprecated and its value is ignored, so setting it does not change
            // which relationship is modified.
            set { VserverField = value; }
        }
    }
}
