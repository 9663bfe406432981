/*
 * Request that selects an alert definition by alert id, monitor and node strings, with a
 * DesiredAttributes template of the same DiagnosisAlertDefinitionInfo type the result returns.
 */
namespace GaldaLor.Filer.Cluster.Diagnosis
{

    using global::System.Xml.Serialization;

    [XmlRoot( "diagnosis-alert-definition-get" )]
    public partial class DiagnosisAlertDefinitionGet : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Diagnosis.DiagnosisAlertDefinitionGetResult>
    {
        private string AlertIdField;
        private GaldaLor.Filer.Cluster.Diagnosis.DiagnosisAlertDefinitionInfo DesiredAttributesField;
        private string MonitorField;
        private string NodeField;
        /// <summary>
        /// All four members are references, so any left null is simply omitted from the XML request
        /// rather than sent empty; nothing here checks which ones are required.
        /// </summary>
        [XmlElement( "alert-id" )]
            public string AlertId
            { get { return AlertIdField; } set { AlertIdField = value; } }

        [XmlElement( "desired-attributes" )]
            public GaldaLor.Filer.Cluster.Diagnosis.DiagnosisAlertDefinitionInfo DesiredAttributes
            { get { return DesiredAttributesField; } set { DesiredAttributesField = value; } }

        [XmlElement( "monitor" )]
            public string Monitor
            { get { return MonitorField; } set { MonitorField = value; } }

        [XmlElement( "node" )]
            public string Node
            { get { return NodeField; } set { NodeField = value; } }
    }
}
