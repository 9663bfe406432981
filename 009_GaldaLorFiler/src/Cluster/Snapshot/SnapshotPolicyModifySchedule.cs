using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Snapshot
{
    /// <summary>
    /// Modify a snapshot schedule in a snapshot policy
    /// </summary>
    [XmlRoot(ElementName = "snapshot-policy-modify-schedule")]
    public partial class SnapshotPolicyModifySchedule : global::GaldaLor.NaApi<SnapshotPolicyModifyScheduleResult>
    {
        private int? NewCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NewCountSpecified;
        private string NewSnapmirrorLabelField;
        private string PolicyField;
        private string ScheduleField;
        /// <summary>
        /// Max count of snapshots for storing snapshots.
        /// </summary>
        [XmlElement("new-count")]
        public int? NewCount
        {
            get { return NewCountField; }
            // The setter also sets NewCountSpecified, so any assignment sends new-count. Leave it
            // unassigned to send no new-count element.
            set { NewCountField = value; NewCountSpecified = true; }
        }

        /// <summary>
        /// New SnapMirror label created by the snapshot policy
        /// </summary>
        [XmlElement("new-snapmirror-label")]
        public string NewSnapmirrorLabel
        {
            get { return NewSnapmirrorLabelField; }
            set { NewSnapmirrorLabelField = value; }
        }

        /// <summary>
        /// Snapshot policy to which the schedule belongs
        /// </summary>
        [XmlElement("policy")]
        public string Policy
        {
            // Policy and Schedule name the entry to change, and the members prefixed with new
            // carry the changes.
            get { return PolicyField; }
            set { PolicyField = value; }
        }

        /// <summary>
        /// Schedule Name
        /// </summary>
        [XmlElement("schedule")]
        public string Schedule
        {
            get { return ScheduleField; }
            set { ScheduleField = value; }
        }
    }
}
