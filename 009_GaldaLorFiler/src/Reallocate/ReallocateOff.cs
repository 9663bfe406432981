namespace GaldaLor.Filer.Reallocate
{
    using System = global::System;
    using System;
    using global::System.Xml.Serialization;
    using GaldaLor;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("engine", "version0.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("reallocate-off", Namespace="", IsNullable=false)]
    public partial class ReallocateOff : NaApi<ReallocateOffResult> {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("engine", "version0.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class ReallocateOffResult : ApiResult {
        private string DetailStatusField;
        [XmlElement("detail-status", typeof(string))]
        public  string DetailStatus {  get { return this.DetailStatusField; } set { this.DetailStatusField = value; } }
    }
}
