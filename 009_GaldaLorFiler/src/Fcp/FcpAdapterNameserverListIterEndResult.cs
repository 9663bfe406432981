namespace GaldaLor.Filer.Fcp {
    using System.Xml.Serialization;
    using GaldaLor;

    /// <summary>
    /// Result type for FcpAdapterNameserverListIterEnd.
    /// </summary>
    [XmlRoot("results")]
    public class FcpAdapterNameserverListIterEndResult : ApiResult {

    }
}
