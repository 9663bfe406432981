namespace GaldaLor.Filer.Lun
{
    using System = global::System;
    using System;
    using global::System.Xml.Serialization;
    using GaldaLor;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("engine", "version0.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("lun-restore-status", Namespace="", IsNullable=false)]
    public partial class LunRestoreStatus : NaApi<LunRestoreStatusResult> {
        private string PathField;
        [XmlElement("path", typeof(string))]
        public  string Path {  get { return this.PathField; } set { this.PathField = value; } }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("engine", "version0.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class LunRestoreStatusResult : ApiResult {
        private bool? IsRunningField;
        [XmlElement("is-running", typeof(bool?))]
        public  bool? IsRunning { 
            get { return this.IsRunningField; }
            set { this.IsRunningField = value; }
        }
    }
}
