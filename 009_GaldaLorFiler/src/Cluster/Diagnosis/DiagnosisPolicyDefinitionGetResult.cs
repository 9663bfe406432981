/*
 * Result wrapping one DiagnosisPolicyDefinitionInfo under an attributes element; the property
 * stays null when that element is missing from the response.
 */
namespace GaldaLor.Filer.Cluster.Diagnosis
{

    using global::System.Xml.Serialization;

    [XmlRoot( "results" )]
    public partial class DiagnosisPolicyDefinitionGetResult : GaldaLor.ApiResult
    {
        private GaldaLor.Filer.Cluster.Diagnosis.DiagnosisPolicyDefinitionInfo AttributesField;
        [XmlElement( "attributes" )]
            public GaldaLor.Filer.Cluster.Diagnosis.DiagnosisPolicyDefinitionInfo Attributes
            { get { return AttributesField; } set { AttributesField = value; } }
    }
}
