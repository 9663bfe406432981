namespace GaldaLor.Filer.Fcp {
    using global::System.Xml.Serialization;
    using GaldaLor;

    /// <summary>
    /// Stops target mode FCP service. FCP clients will not be able to
    /// access LUNs.
    /// </summary>
    [XmlRoot("fcp-service-stop")]
    public class FcpServiceStop : NaApi<FcpServiceStopResult> {

    }
}
