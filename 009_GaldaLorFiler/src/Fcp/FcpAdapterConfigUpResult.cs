namespace GaldaLor.Filer.Fcp {
    using global::System.Xml.Serialization;
    using GaldaLor;

    /// <summary>
    /// Result type for FcpAdapterConfigUp.
    /// </summary>
    [XmlRoot("results")]
    public class FcpAdapterConfigUpResult : ApiResult {

    }
}
