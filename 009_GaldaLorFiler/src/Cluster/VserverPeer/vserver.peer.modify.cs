using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.VserverPeer
{
    [XmlRoot("vserver-peer-modify")]
    public partial class VserverPeerModify : NaApi<VserverPeerModifyResult>
    {
        private string[] ApplicationsField;
        private string PeerVserverField;
        private string VserverField;

        /// <summary>
        /// <para>Specify the applications that will modify the peer.
        /// Possible values are: "snapmirror" (for asynchronous data
        /// replication), "file-copy" (for SnapLock capacity pool copy),
        /// "lun-copy" (for LUN clone transfers), "flexcache" (for FlexCache
        /// SIO cluster peer), and "none" (for peer on which no applications
        /// currently exist).</para>
        /// </summary>

        [XmlArrayItem("vserver-peer-application")]
        [XmlArray("applications")]
        public string[] Applications {
            // Each string is written as a vserver-peer-application item inside applications; only
            // the values listed above are described, and "none" marks a peer with no applications.
            get { return ApplicationsField; }
            set { ApplicationsField = value; }
        }
        
        /// <summary>
        /// <para>Specifies the remote or peer cluster's vserver name.</para>
        /// </summary>

        [XmlElement("peer-vserver")]
        public string PeerVserver {
            // Remote side of the pair being modified; Vserver names the local side.
            get { return PeerVserverField; }
            set { PeerVserverField = value; }
        }
        
        /// <summary>
        /// <para>Specifies the local or origin cluster's vserver name.</para>
        /// </summary>

        [XmlElement("vserver")]
        public string Vserver {
            // Swapping the two names selects a different relationship.
            get { return VserverField; }
            set { VserverField = value; }
        }
        
    }
}
