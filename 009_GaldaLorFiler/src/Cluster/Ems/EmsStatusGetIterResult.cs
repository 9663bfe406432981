/*
 * Result of the status listing: EmsStatusInfo records under attributes-list, each wrapped in an
 * ems-status-info element, with next-tag and num-records alongside.
 */
namespace GaldaLor.Filer.Cluster.Ems
{

    using global::System.Xml.Serialization;

    [XmlRoot( "results" )]
    public partial class EmsStatusGetIterResult : GaldaLor.ApiResult
    {
        private GaldaLor.Filer.Cluster.Ems.EmsStatusInfo[] AttributesListField;
        private string NextTagField;
        /// <summary>
        /// Without a Specified flag the nullable count is null when num-records is absent, so it
        /// needs a null check before use as a list length.
        /// </summary>
        private long? NumRecordsField;
        [XmlArray( "attributes-list" ), XmlArrayItem( "ems-status-info" )]
            public GaldaLor.Filer.Cluster.Ems.EmsStatusInfo[] AttributesList
            { get { return AttributesListField; } set { AttributesListField = value; } }

        [XmlElement( "next-tag" )]
            public string NextTag
            { get { return NextTagField; } set { NextTagField = value; } }

        [XmlElement( "num-records" )]
            public long? NumRecords { get { return NumRecordsField; } set { NumRecordsField = value; } }
    }
}
