namespace GaldaLor.Filer.Fcp {
    using global::System.Xml.Serialization;
    using GaldaLor;

    /// <summary>
    /// Obtains the status of the FCP service.
    /// </summary>
    [XmlRoot("fcp-service-status")]
    public class FcpServiceStatus : NaApi<FcpServiceStatusResult> {

    }
}
