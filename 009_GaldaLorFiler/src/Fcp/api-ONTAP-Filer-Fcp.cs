namespace GaldaLor.Filer.Fcp {
    using global::System.Xml.Serialization;
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlRootAttribute("fcp-adapter-topology-list-iter-next", Namespace="", IsNullable=false)]
    public partial class FcpAdapterTopologyListIterNext : GaldaLor.NaApi<GaldaLor.Filer.Fcp.FcpAdapterTopologyListIterNextResult> {
        private global::System.Nullable<long> MaximumField;
        private string TagField;
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("maximum")]
        public global::System.Nullable<long> Maximum {
            get {
                return this.MaximumField;
            }
            set {
                this.MaximumField = value;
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
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class FcpAdapterTopologyListIterNextResult : GaldaLor.ApiResult {
        private GaldaLor.Filer.Fcp.FcpAdapterTopologySwitchInfo[] FcpAdapterTopologySwitchesField;
        private global::System.Nullable<long> RecordsField;
        /// <remarks/>
        [global::System.Xml.Serialization.XmlArrayAttribute("fcp-adapter-topology-switches")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("fcp-adapter-topology-switch-info")]
        public GaldaLor.Filer.Fcp.FcpAdapterTopologySwitchInfo[] FcpAdapterTopologySwitches {
            get {
                return this.FcpAdapterTopologySwitchesField;
            }
            set {
                this.FcpAdapterTopologySwitchesField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("records")]
        public global::System.Nullable<long> Records {
            get {
                return this.RecordsField;
            }
            set {
                this.RecordsField = value;
            }
        }
    }
}
