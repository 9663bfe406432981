/*
 * Maps the diagnosis-alert-info element onto a class that XmlSerializer reads and writes, so a
 * single type serves both as reply data and as a query or desired-attributes template. Most
 * members are plain strings, left out while null. Acknowledge and Suppress are nullable flags, and
 * each setter raises a Specified companion. AdditionalInfo is a wrapped string list, and
 * IndicationTime is a non-nullable int.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Diagnosis {
    using System = global::System;
    [System.Xml.Serialization.XmlRootAttribute("diagnosis-alert-info")]
    public partial class DiagnosisAlertInfo : GaldaLor.NaSerializable
    {
        /// <summary>
        /// Nullable flag whose output is governed by AcknowledgeSpecified rather than by the value
        /// alone.
        /// </summary>
        private bool? AcknowledgeField;
        /// <summary>
        /// Set to true by the Acknowledge setter even when null is assigned. XmlSerializer sets it
        /// when it reads the element, so after deserialization it shows whether acknowledge was
        /// present.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AcknowledgeSpecified;
        /// <summary>
        /// String element, left out while null. Nothing in this class links it to the Acknowledge
        /// flag.
        /// </summary>
        private string AcknowledgerField;
        /// <summary>
        /// Serialized as an additional-info wrapper with one string child per entry. It stays null
        /// when a reply lacks the wrapper.
        /// </summary>
        private string[] AdditionalInfoField;
        /// <summary>
        /// String identifier written as alert-id and omitted while null.
        /// </summary>
        private string AlertIdField;
        private string AlertingResourceField;
        private string AlertingResourceNameField;
        private string CorrectiveActionsField;
        /// <summary>
        /// Non-nullable int with no companion flag. It is 0 until assigned or read, so 0 cannot be
        /// told apart from a missing indication-time in this class.
        /// </summary>
        private int IndicationTimeField;
        private string MonitorField;
        private string NodeField;
        /// <summary>
        /// String, so severity is not limited to a fixed set of values in this class.
        /// </summary>
        private string PerceivedSeverityField;
        private string PolicyField;
        private string PossibleEffectField;
        private string ProbableCauseField;
        private string ProbableCauseDescriptionField;
        /// <summary>
        /// Plain string, the same as the Subsystem member of DiagnosisSubsystemConfigInfo.
        /// </summary>
        private string SubsystemField;
        /// <summary>
        /// Nullable flag whose output is governed by SuppressSpecified.
        /// </summary>
        private bool? SuppressField;
        /// <summary>
        /// Raised by the Suppress setter for any assigned value, including null, and never cleared
        /// here. Reset it directly to leave suppress out.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SuppressSpecified;
        /// <summary>
        /// String element, left out while null and independent of Suppress in this class.
        /// </summary>
        private string SuppressorField;
        
        [System.Xml.Serialization.XmlElementAttribute("acknowledge")]
        public bool? Acknowledge {
            get {
                return this.AcknowledgeField;
            }
            set {
                this.AcknowledgeField = value;
                this.AcknowledgeSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("acknowledger")]
        public string Acknowledger {
            get {
                return this.AcknowledgerField;
            }
            set {
                this.AcknowledgerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("additional-info")]
        [System.Xml.Serialization.XmlArrayItemAttribute("string")]
        public string[] AdditionalInfo {
            get {
                return this.AdditionalInfoField;
            }
            set {
                this.AdditionalInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("alert-id")]
        public string AlertId {
            get {
                return this.AlertIdField;
            }
            set {
                this.AlertIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("alerting-resource")]
        public string AlertingResource {
            get {
                return this.AlertingResourceField;
            }
            set {
                this.AlertingResourceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("alerting-resource-name")]
        public string AlertingResourceName {
            get {
                return this.AlertingResourceNameField;
            }
            set {
                this.AlertingResourceNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("corrective-actions")]
        public string CorrectiveActions {
            get {
                return this.CorrectiveActionsField;
            }
            set {
                this.CorrectiveActionsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("indication-time")]
        public int IndicationTime {
            get {
                return this.IndicationTimeField;
            }
            set {
                this.IndicationTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("monitor")]
        public string Monitor {
            get {
                return this.MonitorField;
            }
            set {
                this.MonitorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("node")]
        public string Node {
            get {
                return this.NodeField;
            }
            set {
                this.NodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("perceived-severity")]
        public string PerceivedSeverity {
            get {
                return this.PerceivedSeverityField;
            }
            set {
                this.PerceivedSeverityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("policy")]
        public string Policy {
            get {
                return this.PolicyField;
            }
            set {
                this.PolicyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("possible-effect")]
        public string PossibleEffect {
            get {
                return this.PossibleEffectField;
            }
            set {
                this.PossibleEffectField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("probable-cause")]
        public string ProbableCause {
            get {
                return this.ProbableCauseField;
            }
            set {
                this.ProbableCauseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("probable-cause-description")]
        public string ProbableCauseDescription {
            get {
                return this.ProbableCauseDescriptionField;
            }
            set {
                this.ProbableCauseDescriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("subsystem")]
        public string Subsystem {
            get {
                return this.SubsystemField;
            }
            set {
                this.SubsystemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("suppress")]
        public bool? Suppress {
            get {
                return this.SuppressField;
            }
            set {
                this.SuppressField = value;
                this.SuppressSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("suppressor")]
        public string Suppressor {
            get {
                return this.SuppressorField;
            }
            set {
                this.SuppressorField = value;
            }
        }
        #region XML serializer specific members
        /// <summary>
        /// Do not delete these members. They are needed by XmlSerializer.
        /// </summary>
        public DiagnosisAlertInfo() { }
        #endregion
    }
}
