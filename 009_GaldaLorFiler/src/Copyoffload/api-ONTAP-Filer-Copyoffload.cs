namespace GaldaLor.Filer.Copyoffload {
    using global::System.Xml.Serialization;
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlRootAttribute("copyoffload-show", Namespace="", IsNullable=false)]
    public partial class CopyoffloadShow : GaldaLor.NaApi<GaldaLor.Filer.Copyoffload.CopyoffloadShowResult> {
    }

    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class CopyoffloadShowResult : GaldaLor.ApiResult {
        private string CopyoffloadStateField;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("copyoffload-state")]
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
