namespace GaldaLor.Filer.Lun
{
    using System;
    using global::System.Xml.Serialization;
    using GaldaLor;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("engine", "version0.1")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlRootAttribute("lun-restore-status", Namespace="", IsNullable=false)]
    public partial class LunRestoreStatus : NaApi<LunRestoreStatusResult> {
        private string PathField;
        [XmlElement("path", typeof(string))]
        public  string Path {  get { return this.PathField; } set { this.PathField = value; } }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("engine", "version0.1")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class LunRestoreStatusResult : ApiResult {
        private bool? IsRunningField;
        [XmlElement("is-running", typeof(bool?))]
        public  bool? IsRunning { 
            get { return this.IsRunningField; }
            set { this.IsRunningField = value; }
        }
    }
}
