namespace GaldaLor.Filer.Fcp {
    using System.Xml.Serialization;
    using GaldaLor;

    /// <summary>
    /// Result type for FcpNodeSetName.
    /// </summary>
    [XmlRoot("results")]
    public class FcpNodeSetNameResult : ApiResult {

    }
}
