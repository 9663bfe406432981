namespace GaldaLor.Filer.Cluster.ClusterPeer {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Information on current connections of the cluster peer.
    ///
    /// &lt;p&gt;
    /// Attributes: non-creatable, non-modifiable
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("cluster-peer-connections")]
    public partial class ClusterPeerConnections : GaldaLor.NaSerializable {
        private string AddressField;
        private string AuthStatusAdminField;
        private string AuthStatusOperationalField;
        private global::System.Nullable<bool> AuthenticatedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AuthenticatedSpecified;
        private string ConnectionTypeField;
        private global::System.Nullable<decimal> FileDescriptorField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FileDescriptorSpecified;
        private long IdleTimeField;
        private string NodeNameField;
        private string PeerClusterNameField;
        private string PeerClusterUuidField;
        private global::System.Nullable<long> PortField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PortSpecified;
        private global::System.Nullable<long> RpcProcedureField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RpcProcedureSpecified;
        private global::System.Nullable<long> RpcProgramField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RpcProgramSpecified;
        private global::System.Nullable<long> RpcVersionField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RpcVersionSpecified;
        private global::System.Nullable<decimal> UniquifierField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UniquifierSpecified;
        /// <summary>
        /// Peer address of this connection. If the associated
        /// cluster_name has an authentication attribute set, this one is used to try to reach the peer.
        ///
        /// &lt;p&gt;
        /// Attributes: non-creatable, non-modifiable
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("address")]
        public string Address {
            // One instance describes one connection. Several connections can share a peer cluster
            // and are told apart by node, file descriptor and uniquifier.
            get {
                return this.AddressField;
            }
            set {
                this.AddressField = value;
            }
        }
        
        /// <summary>
        /// The administrative status of the peer authentication.
        ///
        /// &lt;p&gt;
        /// Attributes: non-creatable, non-modifiable
        ///
        /// Possible values:
        /// &lt;ul&gt;
        /// &lt;li&gt; "ok" - Authentication succeeded for this peer.,
        /// &lt;li&gt; "invalid_credentials" - The hash in our configuration did not match
        ///                         the remote hash. Failed to connect.,
        /// &lt;li&gt; "key_not_found" - Failed to connect.,
        /// &lt;li&gt; "unmatched_directional_config" - The intended source or destination
        ///                               of this connection has changed its
        ///                               authentication configuration.,
        /// &lt;li&gt; "challenge_response_failed" - The peer did not respond to the
        ///                               cluster peer credential
        ///                               challenge with an expected cluster
        ///                               peer credential.,
        /// &lt;li&gt; "localkey_invalid" - The local key is invalid.,
        /// &lt;li&gt; "peerkey_invalid" - The peer key is invalid.,
        /// &lt;li&gt; "key-mismatch" - The key could not be authenticated.,
        /// &lt;li&gt; "unreachable" - The remote cluster is not reachable to check for authentication status.
        /// &lt;/ul&gt;
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("auth-status-admin")]
        public string AuthStatusAdmin {
            get {
                // The administrative status has no "not_attempted" or "inprogress" value, unlike
                // AuthStatusOperational. Both lists mix "key-mismatch" (with a hyphen) with
                // underscore names, so compare exact strings.
                return this.AuthStatusAdminField;
            }
            set {
                this.AuthStatusAdminField = value;
            }
        }
        
        /// <summary>
        /// The operational status of the peer authentication.
        ///
        /// &lt;p&gt;
        /// Attributes: non-creatable, non-modifiable
        ///
        /// Possible values:
        /// &lt;ul&gt;
        /// &lt;li&gt; "not_attempted" - Connection established, but no authentication attempted.,
        /// &lt;li&gt; "inprogress" - Authentication in-progress.,
        /// &lt;li&gt; "ok" - Authentication succeeded for this peer.,
        /// &lt;li&gt; "invalid_credentials" - The hash in our configuration did not match
        ///                         the remote hash. Failed to connect.,
        /// &lt;li&gt; "key_not_found" - Failed to connect.,
        /// &lt;li&gt; "unmatched_directional_config" - The intended source or destination
        ///                               of this connection has changed its
        ///                               authentication configuration.,
        /// &lt;li&gt; "challenge_response_failed" - The peer did not respond to the
        ///                               cluster peer credential
        ///                               challenge with an expected cluster
        ///                               peer credential.,
        /// &lt;li&gt; "localkey_invalid" - The local key is invalid.,
        /// &lt;li&gt; "peerkey_invalid" - The peer key is invalid.,
        /// &lt;li&gt; "key-mismatch" - The key could not be authenticated.,
        /// &lt;li&gt; "unreachable" - The remote cluster is not reachable to check for authentication status.
        /// &lt;/ul&gt;
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("auth-status-operational")]
        public string AuthStatusOperational {
            get {
                // Read this alongside AuthStatusAdmin. "not_attempted" and "inprogress" appear
                // only here, so a connection can be up before any authentication result exists.
                return this.AuthStatusOperationalField;
            }
            set {
                this.AuthStatusOperationalField = value;
            }
        }
        
        /// <summary>
        /// The status of authentication by the connection process.
        /// Indicates if the connection identified by the fileDescriptor field has been successfully authenticated with its peer or not.
        ///
        /// &lt;p&gt;
        /// Attributes: non-creatable, non-modifiable
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("authenticated")]
        public System.Nullable<bool> Authenticated {
            get {
                // Null after deserialization means the reply had no authenticated element, which
                // is different from false. Deserialization assigns through this setter, so
                // AuthenticatedSpecified is true whenever a value was read.
                return this.AuthenticatedField;
            }
            set {
                this.AuthenticatedField = value;
                AuthenticatedSpecified = true;
            }
        }
        
        /// <summary>
        /// The type of the connection.
        ///
        /// &lt;p&gt;
        /// Attributes: non-creatable, non-modifiable
        ///
        /// Possible values:
        /// &lt;ul&gt;
        /// &lt;li&gt; "management_nice" - Nice Management Connection,
        /// &lt;li&gt; "management_rude" - Rude Management Connection,
        /// &lt;li&gt; "buffered_data" - Have Data to Send,
        /// &lt;li&gt; "beltway_data" - Beltway Data Connection,
        /// &lt;li&gt; "control_management" - Loaded from File Table,
        /// &lt;li&gt; "control_data" - Management Control Data Connection,
        /// &lt;li&gt; "beltway_management" - Beltway Management Connection
        /// &lt;/ul&gt;
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("connection-type")]
        public string ConnectionType {
            get {
                // Compare against the listed names exactly. Null means the reply had no
                // connection-type element.
                return this.ConnectionTypeField;
            }
            set {
                this.ConnectionTypeField = value;
            }
        }
        
        /// <summary>
        /// The FD of the socket handling the connection. This value is unique per node.
        ///
        /// &lt;p&gt;
        /// Attributes: non-creatable, non-modifiable
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("file-descriptor")]
        public System.Nullable<decimal> FileDescriptor {
            get {
                // Unique only within one node, so key connections by NodeName plus FileDescriptor,
                // or use Uniquifier instead. Decimal holds any unsigned 64-bit value, up to
                // 18446744073709551615.
                return this.FileDescriptorField;
            }
            set {
                this.FileDescriptorField = value;
                FileDescriptorSpecified = true;
            }
        }
        
        /// <summary>
        /// time in milliseconds since last activity happened on this connection.
        ///
        /// &lt;p&gt;
        /// Attributes: non-creatable, non-modifiable
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("idle-time")]
        public long IdleTime {
            get {
                // A plain long in milliseconds, so 90000 means 90 seconds idle. An absent element
                // leaves 0, which cannot be told apart from a connection that was active just now.
                return this.IdleTimeField;
            }
            set {
                this.IdleTimeField = value;
            }
        }
        
        /// <summary>
        /// Name of the cluster node hosting the connection.
        ///
        /// &lt;p&gt;
        /// Attributes: non-creatable, non-modifiable
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("node-name")]
        public string NodeName {
            get {
                // This names the local node hosting the connection. PeerClusterName and
                // PeerClusterUuid describe the remote side.
                return this.NodeNameField;
            }
            set {
                this.NodeNameField = value;
            }
        }
        
        /// <summary>
        /// Name of the cluster as learned from the peer.
        ///
        /// &lt;p&gt;
        /// Attributes: non-creatable, non-modifiable
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("peer-cluster-name")]
        public string PeerClusterName {
            get {
                return this.PeerClusterNameField;
            }
            set {
                this.PeerClusterNameField = value;
            }
        }
        
        /// <summary>
        /// Cluster UUID as learned from the peer.
        ///
        /// &lt;p&gt;
        /// Attributes: non-creatable, non-modifiable
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("peer-cluster-uuid")]
        public string PeerClusterUuid {
            get {
                return this.PeerClusterUuidField;
            }
            set {
                this.PeerClusterUuidField = value;
            }
        }
        
        /// <summary>
        /// Peer port
        ///
        /// &lt;p&gt;
        /// Attributes: non-creatable, non-modifiable
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("port")]
        public System.Nullable<long> Port {
            get {
                // Held as a long, which covers the whole port range from 0 to 65535. Assigning
                // sets PortSpecified.
                return this.PortField;
            }
            set {
                this.PortField = value;
                PortSpecified = true;
            }
        }
        
        /// <summary>
        /// RPC Procedure for which the authentication status is returned
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("rpc-procedure")]
        public System.Nullable<long> RpcProcedure {
            get {
                // RpcProgram, RpcVersion and RpcProcedure together name the RPC call whose
                // authentication status is reported, so read all three rather than one alone.
                return this.RpcProcedureField;
            }
            set {
                this.RpcProcedureField = value;
                RpcProcedureSpecified = true;
            }
        }
        
        /// <summary>
        /// RPC Program for which the authentication status is returned
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("rpc-program")]
        public System.Nullable<long> RpcProgram {
            get {
                return this.RpcProgramField;
            }
            set {
                this.RpcProgramField = value;
                RpcProgramSpecified = true;
            }
        }
        
        /// <summary>
        /// RPC version for which the authentication status is returned
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("rpc-version")]
        public System.Nullable<long> RpcVersion {
            get {
                return this.RpcVersionField;
            }
            set {
                this.RpcVersionField = value;
                RpcVersionSpecified = true;
            }
        }
        
        /// <summary>
        /// The uniquifier of the socket handling the connection. This value is unique per connection.
        ///
        /// &lt;p&gt;
        /// Attributes: non-creatable, non-modifiable
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("uniquifier")]
        public System.Nullable<decimal> Uniquifier {
            get {
                // Unlike FileDescriptor, this is unique per connection rather than per node, so on
                // its own it tells two connections apart. Decimal keeps unsigned 64-bit values
                // from overflowing.
                return this.UniquifierField;
            }
            set {
                this.UniquifierField = value;
                UniquifierSpecified = true;
            }
        }
    }
}
