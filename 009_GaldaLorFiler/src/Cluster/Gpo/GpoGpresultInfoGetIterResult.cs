/*
 * Result holding GpoGpresultInfo records under attributes-list, each in a gpo-gpresult-info
 * element, with a next-tag string and a nullable num-records count alongside.
 */
namespace GaldaLor.Filer.Cluster.Gpo
{

    using global::System.Xml.Serialization;

    [XmlRoot( "results" )]
    public partial class GpoGpresultInfoGetIterResult : GaldaLor.ApiResult
    {
        private GaldaLor.Filer.Cluster.Gpo.GpoGpresultInfo[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        [XmlArray( "attributes-list" ), XmlArrayItem( "gpo-gpresult-info" )]
            public GaldaLor.Filer.Cluster.Gpo.GpoGpresultInfo[] AttributesList
            { get { return AttributesListField; } set { AttributesListField = value; } }

        /// <summary>
        /// NextTag is the same type as the request's Tag, so it can be copied into a following
        /// request unchanged.
        /// </summary>
        [XmlElement( "next-tag" )]
            public string NextTag
            { get { return NextTagField; } set { NextTagField = value; } }

        [XmlElement( "num-records" )]
            public long? NumRecords { get { return NumRecordsField; } set { NumRecordsField = value; } }
    }
}
