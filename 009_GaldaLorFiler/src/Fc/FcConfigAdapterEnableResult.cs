using System.Xml.Serialization;


namespace GaldaLor.Filer.Fc {
    /// <remarks/>
    [XmlRoot("results")]
    public partial class FcConfigAdapterEnableResult : ApiResult {
    }
}
