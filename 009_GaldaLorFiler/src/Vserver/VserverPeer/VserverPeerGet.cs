namespace GaldaLor.Filer.Vserver.VserverPeer {
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using GaldaLor;

    /// <summary>
    /// For a local vserver, get attributes of the relationship with a
    /// given peer vserver.
    /// 
    /// </summary>
    [XmlRoot("vserver-peer-get")]
    public class VserverPeerGet : NaApi<VserverPeerGetResult> {
        /// <summary>
        /// The attributes of the vserver-peer being read.
        /// 
        /// </summary>
        private VserverPeerInfo desiredAttributes;

        /// <summary>
        /// Uses the same type as the result's Attributes. Null omits desired-attributes from the
        /// request.
        /// </summary>
        [XmlElement("desired-attributes")]
        public VserverPeerInfo DesiredAttributes {
            get {
                return this.desiredAttributes;
            }
            set {
                this.desiredAttributes = value;
            }
        }

        /// <summary>
        /// The peer vserver of the relationship.
        /// 
        /// </summary>
        private string peerVserver;

        /// <summary>
        /// Names the peer side of the relationship to read.
        /// </summary>
        [XmlElement("peer-vserver")]
        public string PeerVserver {
            get {
                return this.peerVserver;
            }
            set {
                this.peerVserver = value;
            }
        }
    }
}
