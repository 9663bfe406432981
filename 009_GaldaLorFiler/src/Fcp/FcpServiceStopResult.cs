namespace GaldaLor.Filer.Fcp {
    using global::System.Xml.Serialization;
    using GaldaLor;

    /// <summary>
    /// Result type for FcpServiceStop.
    /// </summary>
    [XmlRoot("results")]
    public class FcpServiceStopResult : ApiResult {

    }
}
