namespace GaldaLor.Filer.Cluster.Diagnosis
{
    /// <summary>
    /// Retrieves an alert from the alert database.
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("diagnosis-alert-get")]
    public class DiagnosisAlertGet : GaldaLor.NaApi<DiagnosisAlertGetResult>
    {

        /// <summary>
        /// An alert is picked by AlertId together with AlertingResource, Monitor and Node. The
        /// alert-id alone is unique only within one resource and alert semantic.
        /// </summary>
        private string AlertIdField;

        private string AlertingResourceField;

        private DiagnosisAlertInfo DesiredAttributesField;

        private string MonitorField;

        private string NodeField;

        /// <summary>
        /// An identifier for the alert. This is guaranteed to be
        /// unique for a given alerting resource and alert semantic.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("alert-id")]
        public string AlertId
        {
            get
            {
                return this.AlertIdField;
            }
            set
            {
                this.AlertIdField = value;
            }
        }

        /// <summary>
        /// The resource being alerted on.  This should refer to the resource
        /// locally.  For example, if an alert were raised on a disk, the object
        /// could be '1.2.3'.  This would mean the 'Disk 1.2.3'.  The
        /// corresponding node's id would tell you which node the resource is on.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("alerting-resource")]
        public string AlertingResource
        {
            get
            {
                return this.AlertingResourceField;
            }
            set
            {
                // Name of the resource local to its node, for example 1.2.3 for Disk 1.2.3. Node
                // says which node holds it.
                this.AlertingResourceField = value;
            }
        }

        /// <summary>
        /// Fields to return for the alert. A null value writes no desired-attributes element.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public DiagnosisAlertInfo DesiredAttributes
        {
            get
            {
                return this.DesiredAttributesField;
            }
            set
            {
                this.DesiredAttributesField = value;
            }
        }

        /// <summary>
        /// The name of the monitor that raised the alert.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("monitor")]
        public string Monitor
        {
            get
            {
                return this.MonitorField;
            }
            set
            {
                this.MonitorField = value;
            }
        }

        /// <summary>
        /// The name or id of the node that the resource is on.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("node")]
        public string Node
        {
            get
            {
                return this.NodeField;
            }
            set
            {
                this.NodeField = value;
            }
        }
    }

    /// <summary>
    /// Shares the root name results with the other result classes. The type is fixed by the NaApi
    /// type argument.
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public class DiagnosisAlertGetResult : GaldaLor.ApiResult
    {

        private DiagnosisAlertInfo AttributesField;

        /// <summary>
        /// Attributes of the alert if it existed.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("attributes")]
        public DiagnosisAlertInfo Attributes
        {
            get
            {
                return this.AttributesField;
            }
            set
            {
                // Null when no such alert exists.
                this.AttributesField = value;
            }
        }
    }
}
