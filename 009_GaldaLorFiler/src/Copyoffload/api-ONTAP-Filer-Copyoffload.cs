namespace GaldaLor.Filer.Copyoffload {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("copyoffload-show", Namespace="", IsNullable=false)]
    public partial class CopyoffloadShow : GaldaLor.NaApi<GaldaLor.Filer.Copyoffload.CopyoffloadShowResult> {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class CopyoffloadShowResult : GaldaLor.ApiResult {
        private string CopyoffloadStateField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("copyoffload-state")]
        public string CopyoffloadState {
            get {
                return this.CopyoffloadStateField;
            }
            set {
                this.CopyoffloadStateField = value;
            }
        }
    }
}
