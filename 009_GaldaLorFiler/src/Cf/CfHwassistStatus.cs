namespace GaldaLor.Filer.Cf {
    using System = global::System;
    using global::System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("cf-hwassist-status", Namespace="", IsNullable=false)]
    public partial class CfHwassistStatus : GaldaLor.NaApi<GaldaLor.Filer.Cf.CfHwassistStatusResult> {
    }
}
