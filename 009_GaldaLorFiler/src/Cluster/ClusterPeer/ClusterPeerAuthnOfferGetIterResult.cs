/*
 * Result for the peer offer listing: an array of ClusterPeerAuthnOffer records under
 * attributes-list, plus a next-tag string and an optional record count.
 */
namespace GaldaLor.Filer.Cluster.ClusterPeer
{

    using global::System.Xml.Serialization;

    [XmlRoot( "results" )]
    public partial class ClusterPeerAuthnOfferGetIterResult : GaldaLor.ApiResult
    {
        private GaldaLor.Filer.Cluster.ClusterPeer.ClusterPeerAuthnOffer[] AttributesListField;
        private string NextTagField;
        /// <summary>
        /// NumRecords is nullable with no Specified flag, so it stays null when the response has no
        /// num-records element.
        /// </summary>
        private long? NumRecordsField;
        [XmlArray( "attributes-list" ), XmlArrayItem( "cluster-peer-authn-offer" )]
            public GaldaLor.Filer.Cluster.ClusterPeer.ClusterPeerAuthnOffer[] AttributesList
            { get { return AttributesListField; } set { AttributesListField = value; } }

        [XmlElement( "next-tag" )]
            public string NextTag
            { get { return NextTagField; } set { NextTagField = value; } }

        [XmlElement( "num-records" )]
            public long? NumRecords { get { return NumRecordsField; } set { NumRecordsField = value; } }
    }
}
