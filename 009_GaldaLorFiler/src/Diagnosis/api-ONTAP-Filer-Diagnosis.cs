namespace GaldaLor.Filer.Diagnosis {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("diagnosis-delete-alert", Namespace="", IsNullable=false)]
    public partial class DiagnosisDeleteAlert : GaldaLor.NaApi<GaldaLor.Filer.Diagnosis.DiagnosisDeleteAlertResult> {
        private string AlertIdField;
        private string AlertingResourceField;
        private string MonitorField;
        private string NodeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("alert-id")]
        public string AlertId {
            get {
                return this.AlertIdField;
            }
            set {
                this.AlertIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("alerting-resource")]
        public string AlertingResource {
            get {
                return this.AlertingResourceField;
            }
            set {
                this.AlertingResourceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("monitor")]
        public string Monitor {
            get {
                return this.MonitorField;
            }
            set {
                this.MonitorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("node")]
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class DiagnosisDeleteAlertResult : GaldaLor.ApiResult {
    }
}
