namespace GaldaLor.Filer.Perf {
    using System = global::System;
    using global::System.Xml.Serialization;
    using System;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("perf-object-instance-list-info-iter-start", Namespace="", IsNullable=false)]
    public partial class PerfObjectInstanceListInfoIterStart : GaldaLor.NaApi<GaldaLor.Filer.Perf.PerfObjectInstanceListInfoIterStartResult> {
        private string ObjectnameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("objectname")]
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class PerfObjectInstanceListInfoIterStartResult : GaldaLor.ApiResult {
        private global::System.Nullable<int> RecordsField;
        private string TagField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("records")]
        public System.Nullable<int> Records {
            get {
                return this.RecordsField;
            }
            set {
                this.RecordsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("tag")]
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
