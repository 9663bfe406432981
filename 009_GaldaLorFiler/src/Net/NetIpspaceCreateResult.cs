using System.Xml.Serialization;


namespace GaldaLor.Filer.Net {
    /// <remarks/>
    [XmlRoot("results")]
    public partial class NetIpspaceCreateResult : ApiResult {
    }
}
