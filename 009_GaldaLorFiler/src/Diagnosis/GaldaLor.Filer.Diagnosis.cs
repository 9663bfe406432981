/*
 * Defines the XML shapes for two diagnosis calls, both deriving from NaApi with their ApiResult
 * reply types. DiagnosisConfigGetIter nests DiagnosisConfigInfo twice, under query and
 * desired-attributes, and its reply returns a list of the same type together with next-tag and
 * num-records. DiagnosisAlertModify sends alert identifiers and two optional switches; its reply
 * adds nothing beyond ApiResult.
 */
namespace GaldaLor.Filer.Diagnosis {
    using System = global::System;
    using global::System.Xml.Serialization;

    // API Class
    [System.Xml.Serialization.XmlRootAttribute("diagnosis-config-get-iter", Namespace="", IsNullable=false)]
    public partial class DiagnosisConfigGetIter : global::GaldaLor.NaApi<global::GaldaLor.Filer.Diagnosis.DiagnosisConfigGetIterResult> {
        /// <summary>
        /// DesiredAttributes and Query are both DiagnosisConfigInfo instances, written under
        /// different element names. A null value omits the whole nested element.
        /// </summary>
        private global::GaldaLor.Filer.Diagnosis.DiagnosisConfigInfo DesiredAttributesField;
        /// <summary>
        /// MaxRecords is the only value-type option in this request, so it alone carries a
        /// Specified flag. Assigning it raises the flag, and the flag governs whether max-records
        /// is sent.
        /// </summary>
        private global::System.Nullable<long> MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private global::GaldaLor.Filer.Diagnosis.DiagnosisConfigInfo QueryField;
        /// <summary>
        /// Tag is sent as given; a null Tag omits the tag element.
        /// </summary>
        private string TagField;
        
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::GaldaLor.Filer.Diagnosis.DiagnosisConfigInfo DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("max-records", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::System.Nullable<long> MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("query", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::GaldaLor.Filer.Diagnosis.DiagnosisConfigInfo Query {
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("tag", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class DiagnosisConfigGetIterResult : global::GaldaLor.ApiResult {
        /// <summary>
        /// The reply list uses diagnosis-config-info items inside an attributes-list wrapper. An
        /// absent wrapper leaves the array null.
        /// </summary>
        private global::GaldaLor.Filer.Diagnosis.DiagnosisConfigInfo[] AttributesListField;
        /// <summary>
        /// NextTag is read as a plain string. Nothing in this class acts on it.
        /// </summary>
        private string NextTagField;
        /// <summary>
        /// NumRecords is a nullable long with no Specified flag. It is stored separately from
        /// AttributesList, so the two are not checked against each other here.
        /// </summary>
        private global::System.Nullable<long> NumRecordsField;
        
        [System.Xml.Serialization.XmlArrayAttribute("attributes-list", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("diagnosis-config-info", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public global::GaldaLor.Filer.Diagnosis.DiagnosisConfigInfo[] AttributesList {
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("next-tag", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string NextTag {
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("num-records", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::System.Nullable<long> NumRecords {
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("diagnosis-alert-modify", Namespace="", IsNullable=false)]
    public partial class DiagnosisAlertModify : global::GaldaLor.NaApi<global::GaldaLor.Filer.Diagnosis.DiagnosisAlertModifyResult> {
        /// <summary>
        /// Acknowledge and Suppress are the nullable bools with Specified flags. The remaining
        /// members are strings, left out when null.
        /// </summary>
        private global::System.Nullable<bool> AcknowledgeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AcknowledgeSpecified;
        private string AcknowledgerField;
        /// <summary>
        /// AlertId, AlertingResource, Monitor and Node are independent strings. The class does not
        /// require any of them to be set.
        /// </summary>
        private string AlertIdField;
        private string AlertingResourceField;
        private string MonitorField;
        private string NodeField;
        private global::System.Nullable<bool> SuppressField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SuppressSpecified;
        private string SuppressorField;
        
        [System.Xml.Serialization.XmlElementAttribute("acknowledge", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::System.Nullable<bool> Acknowledge {
            get {
                return this.AcknowledgeField;
            }
            set {
                this.AcknowledgeField = value;
                this.AcknowledgeSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("acknowledger", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Acknowledger {
            get {
                return this.AcknowledgerField;
            }
            set {
                this.AcknowledgerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("alert-id", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AlertId {
            get {
                return this.AlertIdField;
            }
            set {
                this.AlertIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("alerting-resource", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AlertingResource {
            get {
                return this.AlertingResourceField;
            }
            set {
                this.AlertingResourceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("monitor", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Monitor {
            get {
                return this.MonitorField;
            }
            set {
                this.MonitorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("node", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Node {
            get {
                return this.NodeField;
            }
            set {
                this.NodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("suppress", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public global::System.Nullable<bool> Suppress {
            get {
                return this.SuppressField;
            }
            set {
                this.SuppressField = value;
                this.SuppressSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("suppressor", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Suppressor {
            get {
                return this.SuppressorField;
            }
            set {
                this.SuppressorField = value;
            }
        }
    }

    /// <summary>
    /// Reply to diagnosis-alert-modify with no members of its own.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public class DiagnosisAlertModifyResult : global::GaldaLor.ApiResult {
    }
}
