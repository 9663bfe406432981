namespace GaldaLor.Filer.Snaplock {
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class SnaplockGetComplianceClockResult : global::GaldaLor.ApiResult {
    }
}
