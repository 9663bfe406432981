namespace GaldaLor.Filer.Fcp {
    using global::System.Xml.Serialization;
    using GaldaLor;

    /// <summary>
    /// Result type for FcpAdapterNameserverListIterEnd.
    /// </summary>
    [XmlRoot("results")]
    public class FcpAdapterNameserverListIterEndResult : ApiResult {

    }
}
