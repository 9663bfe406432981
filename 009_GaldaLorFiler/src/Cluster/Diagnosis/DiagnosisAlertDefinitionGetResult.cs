namespace GaldaLor.Filer.Cluster.Diagnosis
{

    using System.Xml.Serialization;

    [XmlRoot( "results" )]
    public partial class DiagnosisAlertDefinitionGetResult : GaldaLor.ApiResult
    {
        /// <summary>
        /// A single record, not a list as the GetIter results hold.
        /// </summary>
        [XmlElement( "attributes" )]
            public GaldaLor.Filer.Cluster.Diagnosis.DiagnosisAlertDefinitionInfo Attributes
            { get { return AttributesField; } set { AttributesField = value; } }
    }
}
