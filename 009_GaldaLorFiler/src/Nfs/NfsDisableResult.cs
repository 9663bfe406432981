using System.Xml.Serialization;


namespace GaldaLor.Filer.Nfs {
    /// <remarks/>
    [XmlRoot("results")]
    public partial class NfsDisableResult : ApiResult {
    }
}
