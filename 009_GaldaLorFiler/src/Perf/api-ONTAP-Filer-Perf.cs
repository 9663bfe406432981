namespace GaldaLor.Filer.Perf {
    using global::System.Xml.Serialization;
    using System;
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlRootAttribute("perf-object-instance-list-info-iter-start", Namespace="", IsNullable=false)]
    public partial class PerfObjectInstanceListInfoIterStart : GaldaLor.NaApi<GaldaLor.Filer.Perf.PerfObjectInstanceListInfoIterStartResult> {
        private string ObjectnameField;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("objectname")]
        public string Objectname {
            get {
                return this.ObjectnameField;
            }
            set {
                this.ObjectnameField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class PerfObjectInstanceListInfoIterStartResult : GaldaLor.ApiResult {
        private global::System.Nullable<int> RecordsField;
        private string TagField;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("records")]
        public global::System.Nullable<int> Records {
            get {
                return this.RecordsField;
            }
            set {
                this.RecordsField = value;
            }
        }

        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
}
