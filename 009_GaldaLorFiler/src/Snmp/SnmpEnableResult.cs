namespace GaldaLor.Filer.Snmp {
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class SnmpEnableResult : global::GaldaLor.ApiResult {
    }
}
