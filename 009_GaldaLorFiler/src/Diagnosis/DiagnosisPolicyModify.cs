/*
 * Request for diagnosis-policy-modify. Three strings give the monitor, node and policy id, and two
 * optional booleans carry the changes. The booleans use the Specified pattern, so enable or
 * is-autosupport-enabled is sent only after its setter has run.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Diagnosis {
    [XmlRoot("diagnosis-policy-modify")]
    public partial class DiagnosisPolicyModify : NaApi<DiagnosisPolicyModifyResult> {
        private bool? EnableField;
        /// <summary>
        /// Setting Enable to false still raises EnableSpecified and sends the element with false.
        /// This differs from never assigning it, in which case nothing is sent.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EnableSpecified;
        private bool? IsAutosupportEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAutosupportEnabledSpecified;
        private string MonitorField;
        private string NodeField;
        private string PolicyIdField;
        [XmlElement("enable")]
        public bool? Enable {
            get {
                return this.EnableField;
            }
            set {
                this.EnableField = value;
                this.EnableSpecified = true;
            }
        }

        [XmlElement("is-autosupport-enabled")]
        public bool? IsAutosupportEnabled {
            get {
                return this.IsAutosupportEnabledField;
            }
            set {
                this.IsAutosupportEnabledField = value;
                // The flag stays raised once set, so reusing an instance for another call keeps
                // sending the earlier value unless the flag is cleared.
                this.IsAutosupportEnabledSpecified = true;
            }
        }

        [XmlElement("monitor")]
        public string Monitor {
            get {
                return this.MonitorField;
            }
            set {
                this.MonitorField = value;
            }
        }

        [XmlElement("node")]
        public string Node {
            get {
                return this.NodeField;
            }
            set {
                this.NodeField = value;
            }
        }

        [XmlElement("policy-id")]
        public string PolicyId {
            get {
                return this.PolicyIdField;
            }
            set {
                this.PolicyIdField = value;
            }
        }
    }
}
