/*
 * Maps the diagnosis-subsystem-config-info element onto an XmlSerializer class. It holds health,
 * init-state and subsystem strings, a wrapped list of node names, and three nullable counters and
 * intervals, each paired with a Specified companion. Every one of those setters raises its
 * companion, so assigning a value in code marks it for output. When reading, the serializer raises
 * the companion for each element it finds.
 */
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Diagnosis {
    using System = global::System;
    [System.Xml.Serialization.XmlRootAttribute("diagnosis-subsystem-config-info")]
    public partial class DiagnosisSubsystemConfigInfo : GaldaLor.NaSerializable
    {
        /// <summary>
        /// Plain string, so no fixed set of health values is enforced in this class.
        /// </summary>
        private string HealthField;
        private string InitStateField;
        /// <summary>
        /// A string array, unlike the single Node string in DiagnosisAlertInfo.
        /// </summary>
        private string[] NodeField;
        private long? OutstandingAlertCountField;
        /// <summary>
        /// Set to true by the OutstandingAlertCount setter, even for null, and never cleared in
        /// this class.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool OutstandingAlertCountSpecified;
        private long? RefreshIntervalField;
        /// <summary>
        /// Companion for RefreshInterval, raised by its setter on every assignment.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RefreshIntervalSpecified;
        /// <summary>
        /// String name, left out while null.
        /// </summary>
        private string SubsystemField;
        private long? SuppressedAlertCountField;
        /// <summary>
        /// Raised by the SuppressedAlertCount setter. After deserialization it shows whether
        /// suppressed-alert-count was present.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SuppressedAlertCountSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("health")]
        public string Health {
            get {
                return this.HealthField;
            }
            set {
                this.HealthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("init-state")]
        public string InitState {
            get {
                return this.InitStateField;
            }
            set {
                this.InitStateField = value;
            }
        }
        
        /// <summary>
        /// Written as a node wrapper with one string child per name. It stays null when a reply has
        /// no node wrapper.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("node")]
        [System.Xml.Serialization.XmlArrayItemAttribute("string")]
        public string[] Node {
            get {
                return this.NodeField;
            }
            set {
                this.NodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("outstanding-alert-count")]
        public long? OutstandingAlertCount {
            get {
                return this.OutstandingAlertCountField;
            }
            set {
                this.OutstandingAlertCountField = value;
                this.OutstandingAlertCountSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("refresh-interval")]
        [System.Xml.Serialization.XmlArrayItemAttribute("integer")]
        public long? RefreshInterval {
            get {
                return this.RefreshIntervalField;
            }
            set {
                this.RefreshIntervalField = value;
                this.RefreshIntervalSpecified = true;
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
        
        [System.Xml.Serialization.XmlElementAttribute("suppressed-alert-count")]
        public long? SuppressedAlertCount {
            get {
                return this.SuppressedAlertCountField;
            }
            set {
                this.SuppressedAlertCountField = value;
                this.SuppressedAlertCountSpecified = true;
            }
        }
        #region XML serializer specific members
        /// <summary>
        /// Do not delete these members. They are needed by XmlSerializer.
        /// </summary>
        public DiagnosisSubsystemConfigInfo() { }
        #endregion
    }
}
