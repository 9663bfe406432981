/*
 * Maps one snapmirror-cr-status-info element. Two booleans report enabled and running state, and
 * seven strings carry status, reasons and recovery steps. Only the booleans are gated by Specified
 * flags, which their setters raise on assignment; null strings are simply left out.
 */
namespace GaldaLor.Filer.Cluster.Snapmirror
{
    using global::System.Xml.Serialization;

    [XmlRoot("snapmirror-cr-status-info")]
    public partial class SnapmirrorCrStatusInfo: NaSerializable
    {
        /// <summary>
        /// Both flags are [XmlIgnore] fields, so they never appear in the XML. XmlSerializer looks
        /// them up by name to decide whether is-enabled and is-running are written.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsEnabledSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsRunningSpecified;
        private bool? isEnabled;
        private bool? isRunning;

        [XmlElement("is-enabled")]
        public bool? IsEnabled
        {
            get { return isEnabled; }
            set { isEnabled = value; IsEnabledSpecified = true; }
        }
        [XmlElement("is-running")]
        public bool? IsRunning
        {
            get { return isRunning; }
            set { isRunning = value; IsRunningSpecified = true; }
        }
        [XmlElement("recovery-steps")]
        public string RecoverySteps { get; set; }
        [XmlElement("storage-in-use")]
        public string StorageInUse { get; set; }
        [XmlElement("storage-non-healthy-reason")]
        public string StorageNonHealthyReason { get; set; }
        [XmlElement("storage-recovery-steps")]
        public string StorageRecoverySteps { get; set; }
        [XmlElement("storage-status")]
        public string StorageStatus { get; set; }
        [XmlElement("vserver-recovery-steps")]
        public string VserverRecoverySteps { get; set; }
        [XmlElement("vserver-streams")]
        public string VserverStreams { get; set; }
    }
}
