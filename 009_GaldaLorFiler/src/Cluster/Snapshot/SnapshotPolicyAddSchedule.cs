/*
 * Request for adding a schedule to a snapshot policy, with a count, policy, prefix, schedule and
 * snapmirror label. The reply declares no members of its own.
 */
namespace GaldaLor.Filer.Cluster.Snapshot
{
    using global::System.Xml.Serialization;

    [XmlRoot("snapshot-policy-add-schedule")]
    public class SnapshotPolicyAddSchedule: NaApi<SnapshotPolicyAddScheduleResult>
    {
        /// <summary>
        /// Count is a plain nullable property with no Specified flag, unlike the gated properties
        /// in the other files here.
        /// </summary>
        [XmlElement("count")]
        public int? Count { get; set; }
        [XmlElement("policy")]
        public string Policy { get; set; }
        [XmlElement("prefix")]
        public string Prefix { get; set; }
        [XmlElement("schedule")]
        public string Schedule { get; set; }
        [XmlElement("snapmirror-label")]
        public string SnapmirrorLabel { get; set; }
    }

    [XmlRoot("results")]
    public class SnapshotPolicyAddScheduleResult: ApiResult
    {
    }
}
