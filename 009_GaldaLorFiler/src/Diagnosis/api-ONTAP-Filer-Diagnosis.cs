namespace GaldaLor.Filer.Diagnosis {
    using global::System.Xml.Serialization;
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlRootAttribute("diagnosis-delete-alert", Namespace="", IsNullable=false)]
    public partial class DiagnosisDeleteAlert : GaldaLor.NaApi<GaldaLor.Filer.Diagnosis.DiagnosisDeleteAlertResult> {
        private string AlertIdField;
        private string AlertingResourceField;
        private string MonitorField;
        private string NodeField;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("alert-id")]
        public string AlertId {
            get {
                return this.AlertIdField;
            }
            set {
                this.AlertIdField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("alerting-resource")]
        public string AlertingResource {
            get {
                return this.AlertingResourceField;
            }
            set {
                this.AlertingResourceField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("monitor")]
        public string Monitor {
            get {
                return this.MonitorField;
            }
            set {
                this.MonitorField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("node")]
        public string Node {
            get {
                return this.NodeField;
            }
            set {
                this.NodeField = value;
            }
        }
    }

    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class DiagnosisDeleteAlertResult : GaldaLor.ApiResult {
    }
}
