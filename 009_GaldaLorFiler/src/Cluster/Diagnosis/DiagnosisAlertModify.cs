namespace GaldaLor.Filer.Cluster.Diagnosis {
    using System;
    using global::System.Xml.Serialization;

    /// <summary>
    /// This API acknowledges an alert, suppresses an alert, or both. When an alert is acknowledged or suppressed, these actions are recorded along with the user-specified &lt;acknowledger&gt; and &lt;suppressor&gt; names.
    /// </summary>

    [XmlRoot("diagnosis-alert-modify")]
    public partial class DiagnosisAlertModify : global::GaldaLor.NaApi<DiagnosisAlertModifyResult>
    {
        private bool? AcknowledgeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AcknowledgeSpecified;
        private string AcknowledgerField;
        private string AlertIdField;
        private string AlertingResourceField;
        private string MonitorField;
        private string NodeField;
        private bool? SuppressField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SuppressSpecified;
        private string SuppressorField;

        /// <summary>
        /// Type: boolean. Specifies whether to acknowledge an alert.
        /// </summary>
        
        [XmlElement("acknowledge")]
        public bool? Acknowledge {
            get { return AcknowledgeField; }
            // Any assignment, null included, also sets AcknowledgeSpecified, which XmlSerializer
            // checks to decide whether to write the element. This setter never clears the flag, so
            // assigning null later does not drop the element.
            set { AcknowledgeField = value; AcknowledgeSpecified = true; }
        }
        
        /// <summary>
        /// The name of the person who acknowledges an alert. <br>This field is required if the acknowledge field is set to <code>true</code> and the field acknowledger is not set.
        /// </summary>
        
        [XmlElement("acknowledger")]
        public string Acknowledger {
            get { return AcknowledgerField; }
            // Nothing here ties this to Acknowledge. Setting Acknowledge to true with no name is
            // sent exactly as built.
            set { AcknowledgerField = value; }
        }
        
        /// <summary>
        /// The ID of the alert that is to be modified. <br>Alert IDs can be retrieved by using the diagnosis-alert-get-iter API.
        /// </summary>
        
        [XmlElement("alert-id")]
        public string AlertId {
            get { return AlertIdField; }
            set { AlertIdField = value; }
        }
        
        /// <summary>
        /// The name of a resource that triggered the alert, so that multiple alerts from the same monitor can be distinguished from each other. The resource name can be UUID.
        /// </summary>
        
        [XmlElement("alerting-resource")]
        public string AlertingResource {
            get { return AlertingResourceField; }
            set { AlertingResourceField = value; }
        }
        
        /// <summary>
        /// The monitor that detected the condition that triggered the alert.
        /// </summary>
        
        [XmlElement("monitor")]
        public string Monitor {
            get { return MonitorField; }
            set { MonitorField = value; }
        }
        
        /// <summary>
        /// The node on which the management daemon monitor that detected the condition that triggered the alert.
        /// </summary>
        
        [XmlElement("node")]
        public string Node {
            get { return NodeField; }
            set { NodeField = value; }
        }
        
        /// <summary>
        /// Type: boolean. Specifies whether to suppress the future occurrences of an alert temporarily. <br>Alerts are automatically unsuppressed after 4 hours.
        /// </summary>
        
        [XmlElement("suppress")]
        public bool? Suppress {
            get { return SuppressField; }
            // Follows the same Specified rule as Acknowledge. A suppression lapses after 4 hours:
            // one set at 09:00 ends at 13:00, so a longer silence means sending the call again.
            set { SuppressField = value; SuppressSpecified = true; }
        }
        
        /// <summary>
        /// The name of the person who suppresses an alert. <br>This field is required if the suppress field is set to <code>true</code> and the field suppressor is not set.
        /// </summary>
        
        [XmlElement("suppressor")]
        public string Suppressor {
            get { return SuppressorField; }
            // As with Acknowledger, this class does not check that a name accompanies Suppress =
            // true.
            set { SuppressorField = value; }
        }
    }

    /// <summary>
    /// ZAPI results for the <see cref="DiagnosisAlertModify"/> API.
    /// </summary>

    [XmlRoot("results")]
    public class DiagnosisAlertModifyResult : global::GaldaLor.ApiResult
    {
    }
}
