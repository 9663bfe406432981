/*
 * One validation report entry: two status strings and a nested RequiredActionInfo, all plain
 * read-write properties mapped to XML elements.
 */
namespace GaldaLor.Filer.Cluster.ClusterImage
{

    using global::System.Xml.Serialization;

    [XmlRoot( "cluster-image-validation-report-list-info" )]
    public partial class ClusterImageValidationReportListInfo : GaldaLor.NaSerializable
    {
        private string NduCheckField;
        private string NduStatusField;
        private GaldaLor.Filer.Cluster.ClusterImage.RequiredActionInfo RequiredActionField;
        [XmlElement( "ndu-check" )]
            public string NduCheck
            { get { return NduCheckField; } set { NduCheckField = value; } }

        [XmlElement( "ndu-status" )]
            public string NduStatus
            { get { return NduStatusField; } set { NduStatusField = value; } }

        /// <summary>
        /// The nested action is serialized as its own element tree; when it is null the element is
        /// omitted, so its members can only be read after a null check.
        /// </summary>
        [XmlElement( "required-action" )]
            public GaldaLor.Filer.Cluster.ClusterImage.RequiredActionInfo RequiredAction
            { get { return RequiredActionField; } set { RequiredActionField = value; } }
    }
}
