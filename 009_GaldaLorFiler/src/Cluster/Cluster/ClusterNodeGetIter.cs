namespace GaldaLor.Filer.Cluster.Cluster {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Gets the list of nodes in the cluster. Only nodes running healthy and known to
    /// the system health monitoring framework are listed. When called by a node-scoped cluster administrator,
    /// this API returns information for only that node
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("cluster-node-get-iter")]
    public partial class ClusterNodeGetIter : GaldaLor.NaApi<ClusterNodeGetIterResult> {
        private ClusterNodeInfo DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private ClusterNodeInfo QueryField;
        private string TagField;
        /// <summary>
        /// The DesiredAttributes element is optional. If provided,
        /// ONTAPI limits its response to the information represented by the attributes provided.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public ClusterNodeInfo DesiredAttributes {
            // Per the summary, a node-scoped administrator sees only its own node, so a single
            // record does not prove the cluster has one node.
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        /// <summary>
        /// Maximum number of records to retrieve per call. Default: 20
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("max-records")]
        public System.Nullable<long> MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                // Any assignment sets MaxRecordsSpecified. Left unset, the server returns up to 20
                // nodes per call.
                MaxRecordsSpecified = true;
            }
        }
        
        /// <summary>
        /// The QueryElement is optional. If provided, it must contain the
        /// values used to filter specific attributes returned.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("query")]
        public ClusterNodeInfo Query {
            get {
                // Fields set on this ClusterNodeInfo filter the nodes. Per the summary, nodes that
                // are not healthy are absent regardless of the filter.
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        /// <summary>
        /// The Tag element is used to indicate where to begin retrieving records.
        /// Users should not interpret its contents; it is
        /// only intended for use by sending it back to the server using
        /// cluster-node-get-iter. Pass an empty string to start
        /// retrieving the first records.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                // Use an empty string for the first page, then each reply's NextTag unchanged.
                // Example: 24 nodes at the default of 20 take two calls, returning 20 and 4.
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute(ElementName="results")]
    public partial class ClusterNodeGetIterResult : ApiResult {
        private ClusterNodeInfo[] AttributesListField;
        private string NextTagField;
        private global::System.Nullable<long> NumRecordsField;
        /// <summary>
        /// A list of cluster node info objects
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("cluster-node-info")]
        public ClusterNodeInfo[] AttributesList {
            get {
                // Null when the reply has no attributes-list element. Items map to
                // cluster-node-info.
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }
        
        /// <summary>
        /// If present, populated with a value to pass in to cluster-node-get-iter to continue iterating through
        /// records.  If not present, there are no more records.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag {
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
        
        /// <summary>
        /// The number of nodes returned
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("num-records")]
        public System.Nullable<long> NumRecords {
            get {
                // Counts the nodes in this reply only.
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }
}
