namespace GaldaLor.Filer.Cluster.ClusterPeer {
    using System;
    using global::System.Xml.Serialization;

    /// <summary>
    /// Destroys an open connection to a remote peer cluster. 
    /// </summary>

    [XmlRoot("cluster-peer-connection-destroy")]
    public partial class ClusterPeerConnectionDestroy : global::GaldaLor.NaApi<ClusterPeerConnectionDestroyResult>
    {
        private string ConnectionTypeField;
        private decimal? FileDescriptorField;
        private string NodeNameField;
        private string PeerClusterNameField;

        /// <summary>
        /// The connection type of the remote peer's connection.
        /// 
        /// <br />
        /// 
        /// Possible values:
        /// 
        /// <ul>
        /// 
        ///   <li>"intercluster" -
        ///     Types of connection that connects to a remote cluster. <br />
        ///   </li>
        /// 
        /// 
        ///   <li>"cluster" -
        ///     All other connections.
        ///   </li>
        /// 
        /// </ul>
        /// 
        /// 
        /// </summary>
        
        [XmlElement("connection-type")]
        public string ConnectionType {
            get { return ConnectionTypeField; }
            // A free string rather than an enum, so only "intercluster" or "cluster" match the
            // documented values. A misspelling is still sent.
            set { ConnectionTypeField = value; }
        }
        
        /// <summary>
        /// Type: number. A file descriptor of connection.
        /// </summary>
        
        [XmlElement("file-descriptor")]
        public decimal? FileDescriptor {
            get { return FileDescriptorField; }
            // Held as decimal to carry the interface's number type. Pass the descriptor exactly as
            // reported for the open connection.
            set { FileDescriptorField = value; }
        }
        
        /// <summary>
        /// This is name of the node in the cluster from which the connection to the remote peer is open. This is a required field.
        /// </summary>
        
        [XmlElement("node-name")]
        public string NodeName {
            get { return NodeNameField; }
            // Required, as is PeerClusterName. A null here leaves the element out instead of
            // failing on the client.
            set { NodeNameField = value; }
        }
        
        /// <summary>
        /// This is name of the peer cluster to which the connection is open. It is a required field.
        /// </summary>
        
        [XmlElement("peer-cluster-name")]
        public string PeerClusterName {
            get { return PeerClusterNameField; }
            set { PeerClusterNameField = value; }
        }
    }

    /// <summary>
    /// ZAPI results for the <see cref="ClusterPeerConnectionDestroy"/> API.
    /// </summary>

    [XmlRoot("results")]
    public class ClusterPeerConnectionDestroyResult : global::GaldaLor.ApiResult
    {
    }

    /// <summary>
    /// Authentication offer information.
    /// </summary>

    [XmlRoot("cluster-peer-authn-offer")]
    public partial class ClusterPeerAuthnOffer : global::GaldaLor.NaSerializable
    {
        private string AuthStatusAdminField;
        private string AuthStatusOperationalField;
        private int OfferCreationField;
        private int OfferExpirationField;
        private string PeerClusterNameField;
        private string PeerClusterUuidField;

        /// <summary>
        /// Axauthn status administratively
        /// 
        /// <br />
        /// 
        /// Possible values:
        /// 
        /// <ul>
        /// 
        ///   <li>"enabled"
        ///   </li>
        /// 
        /// 
        ///   <li>"disabled"
        ///   </li>
        /// 
        /// </ul>
        /// 
        /// 
        /// </summary>
        
        [XmlElement("auth-status-admin")]
        public string AuthStatusAdmin {
            get { return AuthStatusAdminField; }
            // Kept as text. A value other than "enabled" or "disabled" is stored as received.
            set { AuthStatusAdminField = value; }
        }
        
        /// <summary>
        /// Axauthnd status operationally
        /// 
        /// <br />
        /// 
        /// Possible values:
        /// 
        /// <ul>
        /// 
        ///   <li>"running"
        ///   </li>
        /// 
        /// 
        ///   <li>"not-running"
        ///   </li>
        /// 
        /// </ul>
        /// 
        /// 
        /// </summary>
        
        [XmlElement("auth-status-operational")]
        public string AuthStatusOperational {
            get { return AuthStatusOperationalField; }
            set { AuthStatusOperationalField = value; }
        }
        
        /// <summary>
        /// Creation time
        /// </summary>
        
        [XmlElement("offer-creation")]
        public int OfferCreation {
            get { return OfferCreationField; }
            // A plain int, so it is always written and reads as 0 when the element is missing. A 0
            // cannot be told apart from an absent value.
            set { OfferCreationField = value; }
        }
        
        /// <summary>
        /// Expiration time. The offer stays valid until this time.
        /// </summary>
        
        [XmlElement("offer-expiration")]
        public int OfferExpiration {
            get { return OfferExpirationField; }
            // Same int rule as OfferCreation. A 0 read back may mean the element was absent rather
            // than an expired offer.
            set { OfferExpirationField = value; }
        }
        
        /// <summary>
        /// Name of the cluster that extends the offer
        /// </summary>
        
        [XmlElement("peer-cluster-name")]
        public string PeerClusterName {
            get { return PeerClusterNameField; }
            set { PeerClusterNameField = value; }
        }
        
        /// <summary>
        /// Sender's cluster UUID.
        /// </summary>
        
        [XmlElement("peer-cluster-uuid")]
        public string PeerClusterUuid {
            get { return PeerClusterUuidField; }
            // Kept as a string, with no check of UUID format.
            set { PeerClusterUuidField = value; }
        }
    }
}
