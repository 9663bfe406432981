namespace GaldaLor.Filer.Cluster.ClusterPeer
{
    /// <summary>
    /// Cluster Peering: Retrieves information about a cluster peer.
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("cluster-peer-get")]
    public class ClusterPeerGet : GaldaLor.NaApi<ClusterPeerGetResult>
    {

        private string ClusterNameField;

        private ClusterPeerInfo DesiredAttributesField;

        /// <summary>
        /// The name of the peer to retrieve.  This must match the local name
        /// given when the peer was created.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("cluster-name")]
        public string ClusterName
        {
            get
            {
                return this.ClusterNameField;
            }
            set
            {
                // Must match the local name given when the peer was created; any other name finds
                // no peer.
                this.ClusterNameField = value;
            }
        }

        /// <summary>
        /// Fields to return. A null value writes no desired-attributes element.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public ClusterPeerInfo DesiredAttributes
        {
            get
            {
                return this.DesiredAttributesField;
            }
            set
            {
                this.DesiredAttributesField = value;
            }
        }
    }

    /// <summary>
    /// Shares the root name results with the other result classes; the pairing comes from the NaApi
    /// type argument.
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public class ClusterPeerGetResult : GaldaLor.ApiResult
    {

        private ClusterPeerInfo AttributesField;

        /// <summary>
        /// The attributes of the cluster peer if it exists.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("attributes")]
        public ClusterPeerInfo Attributes
        {
            get
            {
                return this.AttributesField;
            }
            set
            {
                // Null when the peer does not exist.
                this.AttributesField = value;
            }
        }
    }
}
