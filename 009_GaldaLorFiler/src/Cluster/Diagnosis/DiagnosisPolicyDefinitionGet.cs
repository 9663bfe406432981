/*
 * Request for one policy definition, chosen by policy id, monitor and node, with a
 * DesiredAttributes template of the DiagnosisPolicyDefinitionInfo type the result returns.
 */
namespace GaldaLor.Filer.Cluster.Diagnosis
{

    using global::System.Xml.Serialization;

    [XmlRoot( "diagnosis-policy-definition-get" )]
    public partial class DiagnosisPolicyDefinitionGet : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Diagnosis.DiagnosisPolicyDefinitionGetResult>
    {
        /// <summary>
        /// Has the same shape as the alert definition request, with a policy id in place of the
        /// alert id; any reference left null is left out of the XML.
        /// </summary>
        private GaldaLor.Filer.Cluster.Diagnosis.DiagnosisPolicyDefinitionInfo DesiredAttributesField;
        private string MonitorField;
        private string NodeField;
        private string PolicyIdField;
        [XmlElement( "desired-attributes" )]
            public GaldaLor.Filer.Cluster.Diagnosis.DiagnosisPolicyDefinitionInfo DesiredAttributes
            { get { return DesiredAttributesField; } set { DesiredAttributesField = value; } }

        [XmlElement( "monitor" )]
            public string Monitor
            { get { return MonitorField; } set { MonitorField = value; } }

        [XmlElement( "node" )]
            public string Node
            { get { return NodeField; } set { NodeField = value; } }

        [XmlElement( "policy-id" )]
            public string PolicyId
            { get { return PolicyIdField; } set { PolicyIdField = value; } }
    }
}
