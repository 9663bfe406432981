namespace GaldaLor.Filer.Iscsi
{
    using System = global::System;
    using System;
    using global::System.Xml.Serialization;
    using GaldaLor;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("engine", "version0.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("iscsi-tpgroup-interface-add", Namespace="", IsNullable=false)]
    public partial class IscsiTpgroupInterfaceAdd : NaApi<IscsiTpgroupInterfaceAddResult> {
        private string InterfaceNameField;
        private int? TpgroupTagField;
        [XmlElement("interface-name", typeof(string))]
        public  string InterfaceName {  get { return this.InterfaceNameField; } set { this.InterfaceNameField = value; } }
        [XmlElement("tpgroup-tag", typeof(int?))]
        public  int? TpgroupTag { 
            get { return this.TpgroupTagField; }
            set { this.TpgroupTagField = value; }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("engine", "version0.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class IscsiTpgroupInterfaceAddResult : ApiResult {
    }
}
