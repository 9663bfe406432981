namespace GaldaLor.Filer.Fcp {
    using System = global::System;
    using global::System.Xml.Serialization;
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("fcp-adapter-topology-list-iter-next", Namespace="", IsNullable=false)]
    public partial class FcpAdapterTopologyListIterNext : GaldaLor.NaApi<GaldaLor.Filer.Fcp.FcpAdapterTopologyListIterNextResult> {
        private global::System.Nullable<long> MaximumField;
        private string TagField;
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("maximum")]
        public System.Nullable<long> Maximum {
            get {
                return this.MaximumField;
            }
            set {
                this.MaximumField = value;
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class FcpAdapterTopologyListIterNextResult : GaldaLor.ApiResult {
        private GaldaLor.Filer.Fcp.FcpAdapterTopologySwitchInfo[] FcpAdapterTopologySwitchesField;
        private global::System.Nullable<long> RecordsField;
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute("fcp-adapter-topology-switches")]
        [System.Xml.Serialization.XmlArrayItemAttribute("fcp-adapter-topology-switch-info")]
        public GaldaLor.Filer.Fcp.FcpAdapterTopologySwitchInfo[] FcpAdapterTopologySwitches {
            get {
                return this.FcpAdapterTopologySwitchesField;
            }
            set {
                this.FcpAdapterTopologySwitchesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("records")]
        public System.Nullable<long> Records {
            get {
                return this.RecordsField;
            }
            set {
                this.RecordsField = value;
            }
        }
    }
}
