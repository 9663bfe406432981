namespace GaldaLor.Filer.Fcp {
    using global::System.Xml.Serialization;
    using GaldaLor;

    /// <summary>
    /// Result type for FcpNodeSetName.
    /// </summary>
    [XmlRoot("results")]
    public class FcpNodeSetNameResult : ApiResult {

    }
}
