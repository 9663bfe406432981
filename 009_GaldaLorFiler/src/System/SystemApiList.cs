namespace GaldaLor.Filer.System {
    
    [global::System.Xml.Serialization.XmlRootAttribute("system-api-list")]
    public partial class SystemApiList : global::GaldaLor.NaApi<global::GaldaLor.Filer.System.SystemApiListResult> {
    }
}
