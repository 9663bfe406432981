namespace GaldaLor.Filer.Radius {
    using global::System.Xml.Serialization;
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlRootAttribute("radius-service-stop", Namespace="", IsNullable=false)]
    public partial class RadiusServiceStop : GaldaLor.NaApi<GaldaLor.Filer.Radius.RadiusServiceStopResult> {
    }

    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class RadiusServiceStopResult : GaldaLor.ApiResult {
    }
}
