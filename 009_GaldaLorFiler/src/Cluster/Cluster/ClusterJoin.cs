namespace GaldaLor.Filer.Cluster.Cluster {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Join node management to a cluster.
    /// If the cluster exists already and the current cluster is
    /// compatible, the node is set to join the existing cluster.
    /// If a cluster of the same name is not found, a new cluster
    /// is created.
    /// </summary>
    [XmlRoot("cluster-join")]
    public partial class ClusterJoin : NaApi<ClusterJoinResult> {
        private string ClusterIpAddressField;
        private string ClusterNameField;
        /// <summary>
        /// IP Address of the node in the cluster-network to join.
        /// This parameter is optional. If supplied, the cluster and
        /// node management IP addresses are used instead of
        /// multicast. This is useful for connecting clusters on
        /// different subnets. This parameter can only be provided if
        /// cluster-name is supplied.
        /// </summary>
        [XmlElement("cluster-ip-address")]
        public string ClusterIpAddress {
            get {
                // Valid only together with ClusterName. When set, the given addresses replace
                // multicast discovery, which is what lets a node on a different subnet join.
                return this.ClusterIpAddressField;
            }
            set {
                this.ClusterIpAddressField = value;
            }
        }

        /// <summary>
        /// Name of the cluster to join.
        /// The name is required and must start with a letter. Name
        /// may contain the characters [A-Z], [a-z], [1-9] or '_'. A
        /// minimum of 7 characters are required. If cluster-name is
        /// not provided, the cluster join is not performed.
        /// </summary>
        [XmlElement("cluster-name")]
        public string ClusterName {
            get {
                // Without a name the join is not performed. The name must start with a letter, use
                // only the listed characters and be at least 7 long.
                return this.ClusterNameField;
            }
            set {
                this.ClusterNameField = value;
            }
        }
    }

    [XmlRoot("results")]
    public partial class ClusterJoinResult : ApiResult {
    }
}
