namespace GaldaLor.Filer.Reallocate
{
    using System;
    using global::System.Xml.Serialization;
    using GaldaLor;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("engine", "version0.1")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlRootAttribute("reallocate-off", Namespace="", IsNullable=false)]
    public partial class ReallocateOff : NaApi<ReallocateOffResult> {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("engine", "version0.1")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class ReallocateOffResult : ApiResult {
        private string DetailStatusField;
        [XmlElement("detail-status", typeof(string))]
        public  string DetailStatus {  get { return this.DetailStatusField; } set { this.DetailStatusField = value; } }
    }
}
