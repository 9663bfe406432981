namespace GaldaLor.Filer.Cluster.System {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Results returned from the successful API invocation:
    /// <code>SystemImageFetchPackage</code>.
    /// </summary>
    [XmlRootAttribute("results")]
    public class SystemImageFetchPackageResult : GaldaLor.ApiResult {}
}
