/*
 * Result for the FcConfig listing: records under attributes-list as fc-config elements, plus a
 * next-tag string and a nullable record count.
 */
namespace GaldaLor.Filer.Cluster.Fc
{

    using global::System.Xml.Serialization;

    [XmlRoot( "results" )]
    public partial class FcConfigListInfoResult : GaldaLor.ApiResult
    {
        private GaldaLor.Filer.Cluster.Fc.FcConfig[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        /// <summary>
        /// A response with no attributes-list element leaves this array null, not empty, so it
        /// needs a null check before iteration.
        /// </summary>
        [XmlArray( "attributes-list" ), XmlArrayItem( "fc-config" )]
            public GaldaLor.Filer.Cluster.Fc.FcConfig[] AttributesList
            { get { return AttributesListField; } set { AttributesListField = value; } }

        [XmlElement( "next-tag" )]
            public string NextTag
            { get { return NextTagField; } set { NextTagField = value; } }

        [XmlElement( "num-records" )]
            public long? NumRecords { get { return NumRecordsField; } set { NumRecordsField = value; } }
    }
}
