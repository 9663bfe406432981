/*
 * Describes two diagnosis data records that are not requests: a bare status holder and a policy
 * definition record with eleven elements. Both derive from NaSerializable rather than NaApi, so
 * neither has a paired reply type. The policy record uses the XmlSerializer Specified convention
 * for three of its value-type elements. Each of those setters stores the value and raises a flag,
 * and the serializer writes the element only while its flag is true.
 */
namespace GaldaLor.Filer.Diagnosis {
    using System = global::System;
    using global::System.Xml.Serialization;
    using GaldaLor;

    /// <summary>
    /// Holds a single optional status string; a null value leaves the status element out when
    /// serialized.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("diagnosis-status")]
    public class DiagnosisStatus : GaldaLor.NaSerializable {
        private string statusField;
        
        [System.Xml.Serialization.XmlElementAttribute("status")]
        public string Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("diagnosis-policy-definition-info")]
    public partial class DiagnosisPolicyDefinitionInfo : GaldaLor.NaSerializable {
        /// <summary>
        /// These public flags follow the XmlSerializer NameSpecified pattern, and XmlIgnore keeps
        /// the flags themselves out of the XML. The serializer reads them to decide whether
        /// alert-count, enable and is-autosupport-enabled are written, and sets them true when it
        /// reads those elements. They start false, so a fresh instance omits all three.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AlertCountSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EnableSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAutosupportEnabledSpecified;
        private System.Nullable<long> alertCountField;

        private string alertIdField;

        /// <summary>
        /// A plain int with no flag, so creation-time is always written: as 0 when it was never
        /// set. It reads back as 0 when the element is missing, and a value outside the int range
        /// in the XML makes deserialization fail.
        /// </summary>
        private int creationTimeField;

        private System.Nullable<bool> enableField;

        private System.Nullable<bool> isAutosupportEnabledField;

        private string monitorField;

        private string nodeField;

        private string policyIdField;

        private string responsibleResourceInfoField;

        private string ruleExpressionField;

        private string whereField;
        
        [System.Xml.Serialization.XmlElementAttribute("alert-count")]
        public System.Nullable<long> AlertCount {
            get {
                return this.alertCountField;
            }
            set {
                this.alertCountField = value;
                // The flag is raised on every assignment, so even AlertCount = null marks the
                // element as specified. To drop the element again, clear AlertCountSpecified
                // directly.
                this.AlertCountSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("alert-id")]
        public string AlertId {
            get {
                return this.alertIdField;
            }
            set {
                this.alertIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("creation-time")]
        public int CreationTime {
            get {
                return this.creationTimeField;
            }
            set {
                this.creationTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("enable")]
        public System.Nullable<bool> Enable {
            get {
                return this.enableField;
            }
            set {
                this.enableField = value;
                this.EnableSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("is-autosupport-enabled")]
        public System.Nullable<bool> IsAutosupportEnabled {
            get {
                return this.isAutosupportEnabledField;
            }
            set {
                this.isAutosupportEnabledField = value;
                this.IsAutosupportEnabledSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("monitor")]
        public string Monitor {
            get {
                return this.monitorField;
            }
            set {
                this.monitorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("node")]
        public string Node {
            get {
                return this.nodeField;
            }
            set {
                this.nodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("policy-id")]
        public string PolicyId {
            get {
                return this.policyIdField;
            }
            set {
                this.policyIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("responsible-resource-info")]
        public string ResponsibleResourceInfo {
            get {
                return this.responsibleResourceInfoField;
            }
            set {
                this.responsibleResourceInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("rule-expression")]
        public string RuleExpression {
            get {
                return this.ruleExpressionField;
            }
            set {
                this.ruleExpressionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("where")]
        public string Where {
            get {
                return this.whereField;
            }
            set {
                this.whereField = value;
            }
        }
    }
}
