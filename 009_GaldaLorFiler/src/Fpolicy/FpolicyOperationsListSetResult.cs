using System.Xml.Serialization;


namespace GaldaLor.Filer.Fpolicy {
    /// <remarks/>
    [XmlRoot("results")]
    public partial class FpolicyOperationsListSetResult : ApiResult {
    }
}
