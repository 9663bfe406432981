/*
 * Empty results type for snapshot-policy-delete, adding nothing to ApiResult.
 */
namespace GaldaLor.Filer.Cluster.Snapshot {
    using global::System.Xml.Serialization;


    [XmlRoot("results")]
    public class SnapshotPolicyDeleteResult : GaldaLor.ApiResult {
    }
}
