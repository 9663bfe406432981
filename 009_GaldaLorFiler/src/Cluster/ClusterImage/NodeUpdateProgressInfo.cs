namespace GaldaLor.Filer.Cluster.ClusterImage {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// The current update progress of all the nodes.
    ///
    /// &lt;p&gt;
    /// Attributes: non-creatable, non-modifiable
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("node-update-progress-info")]
    public partial class NodeUpdateProgressInfo : GaldaLor.NaSerializable {
        private string NodeNameField;
        private NodeUpdateTaskInfo[] NodeUpdateTaskInfoListField;
        /// <summary>
        /// Name of the node
        ///
        /// &lt;p&gt;
        /// Attributes: key, non-creatable, non-modifiable
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("node-name")]
        public string NodeName {
            // The key of the record. One instance covers one node.
            get {
                return this.NodeNameField;
            }
            set {
                this.NodeNameField = value;
            }
        }
        
        /// <summary>
        /// List of tasks for the node
        ///
        /// &lt;p&gt;
        /// Attributes: key, non-creatable, non-modifiable
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("node-update-task-info-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("node-update-task-info")]
        public NodeUpdateTaskInfo[] NodeUpdateTaskInfoList {
            // Also marked as a key. Null when the reply has no node-update-task-info-list element.
            // Each item maps to node-update-task-info.
            get {
                return this.NodeUpdateTaskInfoListField;
            }
            set {
                this.NodeUpdateTaskInfoListField = value;
            }
        }
    }
}
