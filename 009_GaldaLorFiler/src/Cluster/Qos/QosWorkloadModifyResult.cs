namespace GaldaLor.Filer.Cluster.Qos {
    using global::System.Xml.Serialization;
    /// <summary>
    /// Individual result objects that are returned from this API
    /// </summary>
    [XmlRoot("results")]
    public partial class QosWorkloadModifyResult : GaldaLor.ApiResult {
    }
}
