/*
 * Request for listing cluster peer authentication offers: Query and DesiredAttributes take the
 * same ClusterPeerAuthnOffer type the result's list holds, MaxRecords is optional, and Tag is a
 * plain string like the result's NextTag, so that value can be copied across unchanged.
 */
namespace GaldaLor.Filer.Cluster.ClusterPeer
{

    using global::System.Xml.Serialization;

    [XmlRoot( "cluster-peer-authn-offer-get-iter" )]
    public partial class ClusterPeerAuthnOfferGetIter : GaldaLor.NaApi<GaldaLor.Filer.Cluster.ClusterPeer.ClusterPeerAuthnOfferGetIterResult>
    {
        private GaldaLor.Filer.Cluster.ClusterPeer.ClusterPeerAuthnOffer DesiredAttributesField;
        private long? MaxRecordsField;
        /// <summary>
        /// max-records is written only while this flag is true, which the setter does on any
        /// assignment; a freshly built request omits the element.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private GaldaLor.Filer.Cluster.ClusterPeer.ClusterPeerAuthnOffer QueryField;
        private string TagField;
        [XmlElement( "desired-attributes" )]
            public GaldaLor.Filer.Cluster.ClusterPeer.ClusterPeerAuthnOffer DesiredAttributes
            { get { return DesiredAttributesField; } set { DesiredAttributesField = value; } }

        [XmlElement( "max-records" )]
            public long? MaxRecords { get { return MaxRecordsField; } set { MaxRecordsField = value; MaxRecordsSpecified = true; } }

        [XmlElement( "query" )]
            public GaldaLor.Filer.Cluster.ClusterPeer.ClusterPeerAuthnOffer Query
            { get { return QueryField; } set { QueryField = value; } }

        [XmlElement( "tag" )]
            public string Tag { get { return TagField; } set { TagField = value; } }
    }
}
