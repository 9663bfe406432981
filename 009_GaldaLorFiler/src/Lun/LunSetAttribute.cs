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
    [System.Xml.Serialization.XmlRootAttribute("lun-set-attribute", Namespace="", IsNullable=false)]
    public partial class LunSetAttribute : NaApi<LunSetAttributeResult> {
        private string NameField;
        private string PathField;
        private string ValueField;
        [XmlElement("name", typeof(string))]
        public  string Name {  get { return this.NameField; } set { this.NameField = value; } }
        [XmlElement("path", typeof(string))]
        public  string Path {  get { return this.PathField; } set { this.PathField = value; } }
        [XmlElement("value", typeof(string))]
        public  string Value {  get { return this.ValueField; } set { this.ValueField = value; } }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("engine", "version0.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class LunSetAttributeResult : ApiResult {
    }
}
