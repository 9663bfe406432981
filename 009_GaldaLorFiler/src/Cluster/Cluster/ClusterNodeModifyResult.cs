/*
 * Declares no members, so its content is whatever ApiResult supplies.
 */
namespace GaldaLor.Filer.Cluster.Cluster
{

    using global::System.Xml.Serialization;

    [XmlRoot( "results" )]
    public class ClusterNodeModifyResult : GaldaLor.ApiResult
    {
    }
}
