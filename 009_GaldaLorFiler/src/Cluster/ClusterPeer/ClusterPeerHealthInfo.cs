namespace GaldaLor.Filer.Cluster.ClusterPeer {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Defines attributes returned by cluster-peer-health-show
    /// </summary>
    [XmlRoot("cluster-peer-health-info")]
    public partial class ClusterPeerHealthInfo : NaSerializable {
        private bool? BypassCacheField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BypassCacheSpecified;
        private string DataPingField;
        private string DestinationClusterField;
        private string DestinationClusterUuidField;
        private string DestinationNodeField;
        private string IcmpPingField;
        private bool? IsClusterHealthyField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsClusterHealthySpecified;
        private bool? IsDestinationNodeAvailableField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsDestinationNodeAvailableSpecified;
        private bool? IsNodeHealthyField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNodeHealthySpecified;
        private int LastUpdatedField;
        private string OriginatingNodeField;
        /// <summary>
        /// Bypass cache to get an updated status of all
        /// connections. Bypassing the cache will return up to date
        /// results, at the cost of performance. If a connection is
        /// down, omitting bypass-cache may return older status
        /// results from the cached data. Include bypass-cache to
        /// return up to date status information at the cost of
        /// performance
        /// </summary>
        [XmlElement("bypass-cache")]
        public bool? BypassCache {
            get {
                // True trades speed for fresh status. Left null, a down connection may report
                // older cached results.
                return this.BypassCacheField;
            }
            set {
                this.BypassCacheField = value;
                this.BypassCacheSpecified = true;
            }
        }

        /// <summary>
        /// Data ping result
        /// </summary>
        [XmlElement("data-ping")]
        public string DataPing {
            get {
                // DataPing and IcmpPing are result strings, not booleans, so compare them as text.
                return this.DataPingField;
            }
            set {
                this.DataPingField = value;
            }
        }

        /// <summary>
        /// The name of the peer cluster.
        /// </summary>
        [XmlElement("destination-cluster")]
        public string DestinationCluster {
            get {
                return this.DestinationClusterField;
            }
            set {
                this.DestinationClusterField = value;
            }
        }

        /// <summary>
        /// The uuid of the peer cluster.
        /// </summary>
        [XmlElement("destination-cluster-uuid")]
        public string DestinationClusterUuid {
            get {
                return this.DestinationClusterUuidField;
            }
            set {
                this.DestinationClusterUuidField = value;
            }
        }

        /// <summary>
        /// Peer cluster node name
        /// </summary>
        [XmlElement("destination-node")]
        public string DestinationNode {
            get {
                return this.DestinationNodeField;
            }
            set {
                this.DestinationNodeField = value;
            }
        }

        /// <summary>
        /// ICMP ping result
        /// </summary>
        [XmlElement("icmp-ping")]
        public string IcmpPing {
            get {
                return this.IcmpPingField;
            }
            set {
                this.IcmpPingField = value;
            }
        }

        /// <summary>
        /// Flag indicating if the cluster is healthy
        /// </summary>
        [XmlElement("is-cluster-healthy")]
        public bool? IsClusterHealthy {
            get {
                // IsClusterHealthy, IsNodeHealthy and IsDestinationNodeAvailable are separate
                // flags. Each is null when the reply left it out.
                return this.IsClusterHealthyField;
            }
            set {
                this.IsClusterHealthyField = value;
                this.IsClusterHealthySpecified = true;
            }
        }

        /// <summary>
        /// Flag indicating if the peer node is up
        /// </summary>
        [XmlElement("is-destination-node-available")]
        public bool? IsDestinationNodeAvailable {
            get {
                return this.IsDestinationNodeAvailableField;
            }
            set {
                this.IsDestinationNodeAvailableField = value;
                this.IsDestinationNodeAvailableSpecified = true;
            }
        }

        /// <summary>
        /// Flag indicating if the peer node is healthy
        /// </summary>
        [XmlElement("is-node-healthy")]
        public bool? IsNodeHealthy {
            get {
                return this.IsNodeHealthyField;
            }
            set {
                this.IsNodeHealthyField = value;
                this.IsNodeHealthySpecified = true;
            }
        }

        /// <summary>
        /// Time (in seconds) since last update
        /// </summary>
        [XmlElement("last-updated")]
        public int LastUpdated {
            get {
                // Seconds since the last update. As a plain int with no null state, an absent
                // element reads as 0, the same as just updated; 300 means five minutes.
                return this.LastUpdatedField;
            }
            set {
                this.LastUpdatedField = value;
            }
        }

        /// <summary>
        /// Originating node name
        /// </summary>
        [XmlElement("originating-node")]
        public string OriginatingNode {
            get {
                // OriginatingNode is the node the check ran from; DestinationNode is the peer node
                // checked.
                return this.OriginatingNodeField;
            }
            set {
                this.OriginatingNodeField = value;
            }
        }
    }
}
