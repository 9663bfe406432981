namespace GaldaLor.Filer.System {
    
    /// <summary>
    /// Get System Information
    /// 
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("system-get-info")]
    public partial class SystemGetInfo : global::GaldaLor.NaApi<global::GaldaLor.Filer.System.SystemGetInfoResult> {
    }
}
