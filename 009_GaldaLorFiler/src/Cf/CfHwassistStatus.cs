namespace GaldaLor.Filer.Cf {
    using global::System.Xml.Serialization;

    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlRootAttribute("cf-hwassist-status", Namespace="", IsNullable=false)]
    public partial class CfHwassistStatus : GaldaLor.NaApi<GaldaLor.Filer.Cf.CfHwassistStatusResult> {
    }
}
