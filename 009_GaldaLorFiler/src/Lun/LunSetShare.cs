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
    [System.Xml.Serialization.XmlRootAttribute("lun-set-share", Namespace="", IsNullable=false)]
    public partial class LunSetShare : NaApi<LunSetShareResult> {
        private string PathField;
        private string ShareTypeField;
        [XmlElement("path", typeof(string))]
        public  string Path {  get { return this.PathField; } set { this.PathField = value; } }
        [XmlElement("share-type", typeof(string))]
        public  string ShareType {  get { return this.ShareTypeField; } set { this.ShareTypeField = value; } }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("engine", "version0.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class LunSetShareResult : ApiResult {
    }
}
