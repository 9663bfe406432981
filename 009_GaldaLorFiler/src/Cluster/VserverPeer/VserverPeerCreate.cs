namespace GaldaLor.Filer.Cluster.VserverPeer {
    using global::System.Xml.Serialization;
    using global::System.Collections.Generic;
    using GaldaLor;
    
    
    /// <summary>
    /// Creates a Vserver peer relationship with the specified properties
    ///
    /// </summary>
    [XmlRoot("vserver-peer-create")]
    public partial class VserverPeerCreate : NaApi<GaldaLor.Filer.Cluster.VserverPeer.VserverPeerCreateResult> {
        private string[] ApplicationsField;
        private string PeerClusterField;
        private string PeerVserverField;
        private string VserverField;
        /// <summary>
        /// List of applications allowed over this peer relationship.
        /// </summary>
        [XmlArray("applications")]
        [XmlArrayItem("vserver-peer-application")]
        public string[] Applications {
            // Each name is written as a <vserver-peer-application> item. A null array omits the
            // list.
            get {
                return this.ApplicationsField;
            }
            set {
                this.ApplicationsField = value;
            }
        }
        
        /// <summary>
        /// Name of the peer cluster.  Up to 254 alphanumeric characters
        ///                     including periods and underscores.
        ///
        /// </summary>
        [XmlElement("peer-cluster")]
        public string PeerCluster {
            // The 254-character limit and the allowed characters are not checked on the client.
            get {
                return this.PeerClusterField;
            }
            set {
                this.PeerClusterField = value;
            }
        }
        
        /// <summary>
        /// Name of the peer Vserver name.  Up to 47 alphanumeric characters
        ///                     including periods(.) and hyphens(-).
        /// </summary>
        [XmlElement("peer-vserver")]
        public string PeerVserver {
            // Names the remote side of the relationship. The 47-character limit is not enforced
            // here.
            get {
                return this.PeerVserverField;
            }
            set {
                this.PeerVserverField = value;
            }
        }
        
        /// <summary>
        /// Name of the Vserver.  Up to 47 alphanumeric characters
        ///                     including periods(.) and hyphens(-).
        /// </summary>
        [XmlElement("vserver")]
        public string Vserver {
            // Names the local side of the relationship. It has the same unchecked 47-character
            // limit as PeerVserver.
            get {
                return this.VserverField;
            }
            set {
                this.VserverField = value;
            }
        }
    }
    
    /// <summary>
    /// Results for "vserver-peer-create" query.
    /// </summary>
    [XmlRoot("results")]
    public partial class VserverPeerCreateResult : ApiResult {
    }
}
