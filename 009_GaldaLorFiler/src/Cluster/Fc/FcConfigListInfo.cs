/*
 * Listing request derived from NaApi with FcConfigListInfoResult as its result type; Query and
 * DesiredAttributes are FcConfig objects like those the result returns, Tag is a plain string, and
 * MaxRecords is optional.
 */
namespace GaldaLor.Filer.Cluster.Fc
{

    using global::System.Xml.Serialization;

    [XmlRoot( "fc-config-list-info" )]
    public partial class FcConfigListInfo : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Fc.FcConfigListInfoResult>
    {
        private GaldaLor.Filer.Cluster.Fc.FcConfig DesiredAttributesField;
        private long? MaxRecordsField;
        /// <summary>
        /// max-records is emitted only after the property has been assigned, because the setter
        /// raises this flag and the serializer checks it.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private GaldaLor.Filer.Cluster.Fc.FcConfig QueryField;
        private string TagField;
        [XmlElement( "desired-attributes" )]
            public GaldaLor.Filer.Cluster.Fc.FcConfig DesiredAttributes
            { get { return DesiredAttributesField; } set { DesiredAttributesField = value; } }

        [XmlElement( "max-records" )]
            public long? MaxRecords { get { return MaxRecordsField; } set { MaxRecordsField = value; MaxRecordsSpecified = true; } }

        [XmlElement( "query" )]
            public GaldaLor.Filer.Cluster.Fc.FcConfig Query
            { get { return QueryField; } set { QueryField = value; } }

        [XmlElement( "tag" )]
            public string Tag { get { return TagField; } set { TagField = value; } }
    }
}
