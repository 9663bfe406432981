namespace GaldaLor.Filer.Cluster.Diagnosis
{

    using System.Xml.Serialization;

    [XmlRoot( "results" )]
    public partial class DiagnosisPolicyDefinitionGetResult : GaldaLor.ApiResult
    {
        /// <summary>
        /// A single record, not a list, in contrast to the GetIter results.
        /// </summary>
        [XmlElement( "attributes" )]
            public GaldaLor.Filer.Cluster.Diagnosis.DiagnosisPolicyDefinitionInfo Attributes
            { get { return AttributesField; } set { AttributesField = value; } }
    }
}
