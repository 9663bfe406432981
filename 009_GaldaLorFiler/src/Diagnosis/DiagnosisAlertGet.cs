/*
 * Request for diagnosis-alert-get. Four string parameters give the alert id, alerting resource,
 * monitor and node, and each is sent only when non-null. DesiredAttributes takes a
 * DiagnosisAlertInfo, the same type the reply returns under attributes, so one class shapes both
 * the request template and the answer.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Diagnosis {
    [XmlRoot("diagnosis-alert-get")]
    public partial class DiagnosisAlertGet : NaApi<DiagnosisAlertGetResult> {
        private string AlertIdField;
        private string AlertingResourceField;
        /// <summary>
        /// When this is left null, no desired-attributes element is written at all.
        /// </summary>
        private DiagnosisAlertInfo DesiredAttributesField;
        private string MonitorField;
        private string NodeField;
        [XmlElement("alert-id")]
        public string AlertId {
            get {
                return this.AlertIdField;
            }
            set {
                this.AlertIdField = value;
            }
        }

        [XmlElement("alerting-resource")]
        public string AlertingResource {
            get {
                return this.AlertingResourceField;
            }
            set {
                this.AlertingResourceField = value;
            }
        }

        [XmlElement("desired-attributes")]
        public DiagnosisAlertInfo DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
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
    }
}
