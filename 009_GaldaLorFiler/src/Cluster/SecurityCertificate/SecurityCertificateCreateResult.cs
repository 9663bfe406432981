namespace GaldaLor.Filer.Cluster.SecurityCertificate {
    using global::System.Xml.Serialization;
    /// <summary>
    /// Individual result objects that are returned from this API
    /// </summary>
    [XmlRoot("results")]
    public partial class SecurityCertificateCreateResult : GaldaLor.ApiResult {
    }
}
