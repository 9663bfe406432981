/*
 * Request to delete an alert, identified by four strings: alert id, alerting resource, monitor and
 * node; its result type adds nothing to ApiResult.
 */
namespace GaldaLor.Filer.Cluster.Diagnosis
{

    using global::System.Xml.Serialization;

    [XmlRoot( "diagnosis-delete-alert" )]
    public partial class DiagnosisDeleteAlert : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Diagnosis.DiagnosisDeleteAlertResult>
    {
        /// <summary>
        /// Null strings are omitted by the serializer, so leaving any of these unset changes which
        /// elements the request contains rather than sending empty values.
        /// </summary>
        private string AlertIdField;
        private string AlertingResourceField;
        private string MonitorField;
        private string NodeField;
        [XmlElement( "alert-id" )]
            public string AlertId
            { get { return AlertIdField; } set { AlertIdField = value; } }

        [XmlElement( "alerting-resource" )]
            public string AlertingResource
            { get { return AlertingResourceField; } set { AlertingResourceField = value; } }

        [XmlElement( "monitor" )]
            public string Monitor
            { get { return MonitorField; } set { MonitorField = value; } }

        [XmlElement( "node" )]
            public string Node
            { get { return NodeField; } set { NodeField = value; } }
    }
}
