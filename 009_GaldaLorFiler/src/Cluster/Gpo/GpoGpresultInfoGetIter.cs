/*
 * Listing request whose Query and DesiredAttributes are GpoGpresultInfo objects, the same type the
 * result's attributes-list holds; Tag is a plain string and MaxRecords is optional.
 */
namespace GaldaLor.Filer.Cluster.Gpo
{

    using global::System.Xml.Serialization;

    [XmlRoot( "gpo-gpresult-info-get-iter" )]
    public partial class GpoGpresultInfoGetIter : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Gpo.GpoGpresultInfoGetIterResult>
    {
        private GaldaLor.Filer.Cluster.Gpo.GpoGpresultInfo DesiredAttributesField;
        private long? MaxRecordsField;
        /// <summary>
        /// The setter raises this flag on every assignment, including null, so max-records is
        /// omitted only while the property has never been set or after the flag is cleared
        /// directly.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private GaldaLor.Filer.Cluster.Gpo.GpoGpresultInfo QueryField;
        private string TagField;
        [XmlElement( "desired-attributes" )]
            public GaldaLor.Filer.Cluster.Gpo.GpoGpresultInfo DesiredAttributes
            { get { return DesiredAttributesField; } set { DesiredAttributesField = value; } }

        [XmlElement( "max-records" )]
            public long? MaxRecords { get { return MaxRecordsField; } set { MaxRecordsField = value; MaxRecordsSpecified = true; } }

        [XmlElement( "query" )]
            public GaldaLor.Filer.Cluster.Gpo.GpoGpresultInfo Query
            { get { return QueryField; } set { QueryField = value; } }

        [XmlElement( "tag" )]
            public string Tag { get { return TagField; } set { TagField = value; } }
    }
}
