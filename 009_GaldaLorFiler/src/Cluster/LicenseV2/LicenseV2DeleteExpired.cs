namespace GaldaLor.Filer.Cluster.LicenseV2
{
    /// <summary>
    /// Remove expired site and package licenses on the cluster.
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("license-v2-delete-expired")]
    public class LicenseV2DeleteExpired : GaldaLor.NaApi<LicenseV2DeleteExpiredResult>
    {
    }

    /// <summary>
    /// Carries no fields; a successful reply holds nothing beyond what ApiResult itself holds.
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public class LicenseV2DeleteExpiredResult : GaldaLor.ApiResult
    {
    }
}
