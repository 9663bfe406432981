namespace GaldaLor.Filer.Cluster.VserverPeer
{
    /// <summary>
    ///<para>Accepts peering relationship between two Vservers.</para>
    ///</summary>
    [global::System.Xml.Serialization.XmlRootAttribute("vserver-peer-accept")]
    public partial class VserverPeerAccept : NaApi<VserverPeerAcceptResult>
    {
        private string PeerVserverField;
        private string VserverField;
        /// <summary>
        ///<para>Name of the peer Vserver.</para>
        ///<para>Properties: string, required</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("peer-vserver")]
        public string PeerVserver
        {
            get
            {
                // Both names are required, yet neither is checked here. A null value is omitted
                // from the request instead of raising an error.
                return this.PeerVserverField;
            }
            set
            {
                this.PeerVserverField = value;
            }
        }

        /// <summary>
        ///<para>Name of the local Vserver.</para>
        ///<para>Properties: string, required</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("vserver")]
        public string Vserver
        {
            get
            {
                // The local side of the relationship; PeerVserver names the remote side.
                return this.VserverField;
            }
            set
            {
                this.VserverField = value;
            }
        }
    }

    /// <summary>
    ///<para></para>
    ///</summary>
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public class VserverPeerAcceptResult : ApiResult
    {
    }
}
