using System.Xml.Serialization;
using System.Xml.Schema;

using GaldaLor;



namespace GaldaLor.Filer.Vserver.SnapmirrorPolicy {
    /// <summary>
    /// Modifies the SnapMirror policy rule.
    /// </summary>
    [XmlRoot("snapmirror-policy-modify-rule")]
    public partial class SnapmirrorPolicyModifyRule: GaldaLor.NaApi<SnapmirrorPolicyModifyRuleResult> {
        private string KeepField;
        private string PolicyNameField;
        private bool? PreserveField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PreserveSpecified;
        private string SnapmirrorLabelField;
        private long? WarnField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool WarnSpecified;
        /// <summary>
        /// The number of Snapshot copies to retain from the SnapMirror relationship's
        /// source volume for a specific SnapMirror label value.
        /// </summary>
        [XmlElement("keep")]
        public string Keep {
            // A string rather than a number, so the count goes out exactly as assigned and is not
            // range-checked here.
            get {
                return this.KeepField;
            }
            set {
                this.KeepField = value;
            }
        }

        /// <summary>
        /// The SnapMirror policy to modify.
        /// </summary>
        [XmlElement("policy-name")]
        public string PolicyName {
            // Together with SnapmirrorLabel, it identifies the rule being modified.
            get {
                return this.PolicyNameField;
            }
            set {
                this.PolicyNameField = value;
            }
        }

        /// <summary>
        /// Specifies whether the Snapshot copies on the destination that match
        /// this rule are retained irrespective of other SnapMirror relationships.
        /// </summary>
        [XmlElement("preserve")]
        public bool? Preserve {
            // Nullable so it can be left out. Only an assignment raises PreserveSpecified.
            get {
                return this.PreserveField;
            }
            set {
                this.PreserveField = value;
                this.PreserveSpecified = true;
            }
        }

        /// <summary>
        /// Identifies SnapMirror Snapshot copies with this label, such as sm_created or hourly.
        /// </summary>
        [XmlElement("snapmirror-label")]
        public string SnapmirrorLabel {
            get {
                return this.SnapmirrorLabelField;
            }
            set {
                this.SnapmirrorLabelField = value;
            }
        }

        /// <summary>
        /// The number of times the SnapMirror relationship's source volume has missed creating
        /// scheduled Snapshot copies, following which, the system generates an
        /// event management system (EMS) message.
        /// </summary>
        [XmlElement("warn")]
        public long? Warn {
            // Number of missed scheduled copies before an EMS message. For example, 3 means the
            // message follows the third miss.
            get {
                return this.WarnField;
            }
            set {
                this.WarnField = value;
                this.WarnSpecified = true;
            }
        }
    }
}
