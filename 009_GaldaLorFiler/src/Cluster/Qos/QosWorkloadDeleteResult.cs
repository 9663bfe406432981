/*
 * Empty response type for the workload delete, read from a results root.
 */
namespace GaldaLor.Filer.Cluster.Qos
{
    using global::System.Xml.Serialization;

    [XmlRoot("results")]

    public class QosWorkloadDeleteResult : ApiResult
    {
    }
}
