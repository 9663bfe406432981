/*
 * Result holding a single DiagnosisAlertDefinitionInfo, not a list, under attributes; it stays
 * null when the response carries no attributes element.
 */
namespace GaldaLor.Filer.Cluster.Diagnosis
{

    using global::System.Xml.Serialization;

    [XmlRoot( "results" )]
    public partial class DiagnosisAlertDefinitionGetResult : GaldaLor.ApiResult
    {
        private GaldaLor.Filer.Cluster.Diagnosis.DiagnosisAlertDefinitionInfo AttributesField;
        [XmlElement( "attributes" )]
            public GaldaLor.Filer.Cluster.Diagnosis.DiagnosisAlertDefinitionInfo Attributes
            { get { return AttributesField; } set { AttributesField = value; } }
    }
}
