/*
 * Listing request for event-management status records: Query and DesiredAttributes are
 * EmsStatusInfo objects like those in the result list, and Tag takes a plain string such as the
 * result's NextTag.
 */
namespace GaldaLor.Filer.Cluster.Ems
{

    using global::System.Xml.Serialization;

    [XmlRoot( "ems-status-get-iter" )]
    public partial class EmsStatusGetIter : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Ems.EmsStatusGetIterResult>
    {
        private GaldaLor.Filer.Cluster.Ems.EmsStatusInfo DesiredAttributesField;
        private long? MaxRecordsField;
        /// <summary>
        /// The setter raises this flag on any assignment, so max-records appears in the XML only
        /// once it has been set, even to null.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private GaldaLor.Filer.Cluster.Ems.EmsStatusInfo QueryField;
        private string TagField;
        [XmlElement( "desired-attributes" )]
            public GaldaLor.Filer.Cluster.Ems.EmsStatusInfo DesiredAttributes
            { get { return DesiredAttributesField; } set { DesiredAttributesField = value; } }

        [XmlElement( "max-records" )]
            public long? MaxRecords { get { return MaxRecordsField; } set { MaxRecordsField = value; MaxRecordsSpecified = true; } }

        [XmlElement( "query" )]
            public GaldaLor.Filer.Cluster.Ems.EmsStatusInfo Query
            { get { return QueryField; } set { QueryField = value; } }

        [XmlElement( "tag" )]
            public string Tag { get { return TagField; } set { TagField = value; } }
    }
}
