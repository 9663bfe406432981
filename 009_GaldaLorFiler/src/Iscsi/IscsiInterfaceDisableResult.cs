using System.Xml.Serialization;


namespace GaldaLor.Filer.Iscsi {
    /// <remarks/>
    [XmlRoot("results")]
    public partial class IscsiInterfaceDisableResult : ApiResult {
    }
}
