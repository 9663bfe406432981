using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Snapshot
{
    /// <summary>
    /// This is for accepting/parsing snapshot-policy-modify-schedule command result
    /// </summary>
    [XmlRoot(ElementName = "results")]
    public class SnapshotPolicyModifyScheduleResult : global::GaldaLor.ApiResult
    {
    }
}
