using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.VserverPeer
{
    [XmlRoot("vserver-peer-reject")]
    public partial class VserverPeerReject : NaApi<VserverPeerRejectResult>
    {
        private string PeerVserverField;
        private string VserverField;

        /// <summary>
        /// <para>Specifies the remote or peer cluster's vserver name.</para>
        /// </summary>

        [XmlElement("peer-vserver")]
        public string PeerVserver {
            // Names the vserver on the remote cluster; Vserver below names the local side of the
            // same pair.
            get { return PeerVserverField; }
            set { PeerVserverField = value; }
        }
        
        /// <summary>
        /// <para>Specify the local or origin cluster's vserver name.</para>
        /// </summary>

        [XmlElement("vserver")]
        public string Vserver {
            // Both names together select the relationship to reject.
            get { return VserverField; }
            set { VserverField = value; }
        }
        
    }
}
