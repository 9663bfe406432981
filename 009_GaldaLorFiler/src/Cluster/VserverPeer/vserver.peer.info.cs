using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.VserverPeer
{
    [XmlRoot("vserver-peer-info")]
    public partial class VserverPeerInfo : NaSerializable
    {
        private string[] ApplicationsField;
        private string PeerClusterField;
        private string PeerStateField;
        private string PeerVserverField;
        private string PeerVserverUuidField;
        private string VserverField;
        private string VserverUuidField;

        /// <summary>
        /// <para>Lists the applications that the vserver peer will use.
        /// Valid values are: "snapmirror" (for asynchronous data
        /// replication), "file-copy" (for SnapLock capacity pool copy),
        /// "lun-copy" (for LUN clone transfers), "flexcache" (for FlexCache
        /// SIO cluster peer), and "none" (for peer on which no applications
        /// currently exist).</para>
        /// </summary>

        [XmlArrayItem("vserver-peer-application")]
        [XmlArray("applications")]
        public string[] Applications {
            // Same value set as the modify request; the array stays null when the response has no
            // applications element, so check before iterating.
            get { return ApplicationsField; }
            set { ApplicationsField = value; }
        }
        
        /// <summary>
        /// <para>Specifies the remote or peer cluster's name.</para>
        /// </summary>

        [XmlElement("peer-cluster")]
        public string PeerCluster {
            get { return PeerClusterField; }
            set { PeerClusterField = value; }
        }
        
        /// <summary>
        /// <para>Specifies the state of the vserver peering relationship on
        /// the peer cluster.  Possible states are "initiated", "peered",
        /// "peering", "rejected", and "suspended".</para>
        /// </summary>

        [XmlElement("peer-state")]
        public string PeerState {
            // The peer cluster's view of the relationship, held as a plain string; compare it
            // exactly against the five listed states.
            get { return PeerStateField; }
            set { PeerStateField = value; }
        }
        
        /// <summary>
        /// <para>Specifies the remote or peer cluster's vserver name.</para>
        /// </summary>

        [XmlElement("peer-vserver")]
        public string PeerVserver {
            get { return PeerVserverField; }
            set { PeerVserverField = value; }
        }
        
        /// <summary>
        /// <para>Specifies the remote or peer cluster's vserver uuid.</para>
        /// </summary>

        [XmlElement("peer-vserver-uuid")]
        public string PeerVserverUuid {
            // Together with VserverUuid, identifies both ends of the relationship by UUID rather
            // than by name.
            get { return PeerVserverUuidField; }
            set { PeerVserverUuidField = value; }
        }
        
        /// <summary>
        /// <para>Specifies the cluster's local vserver name.</para>
        /// </summary>

        [XmlElement("vserver")]
        public string Vserver {
            get { return VserverField; }
            set { VserverField = value; }
        }
        
        /// <summary>
        /// <para>Specifies the cluster's local vserver uuid.</para>
        /// </summary>

        [XmlElement("vserver-uuid")]
        public string VserverUuid {
            // Local counterpart of PeerVserverUuid.
            get { return VserverUuidField; }
            set { VserverUuidField = value; }
        }
        
    }
}
