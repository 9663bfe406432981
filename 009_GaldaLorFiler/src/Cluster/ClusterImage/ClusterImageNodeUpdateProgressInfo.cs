using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.ClusterImage {
    /// <summary>
    /// Use this API to the progress information of nodes that are currently
    /// being updated or have completed the update process.
    /// </summary>
    [XmlRoot("cluster-image-node-update-progress-info")]
    public partial class ClusterImageNodeUpdateProgressInfo : NaApi<ClusterImageNodeUpdateProgressInfoResult>
    {
        private NodeUpdateProgressInfo DesiredAttributesField;
        private string NodeNameField;

        #region Properties
        /// <summary>
        /// <para>
        /// The desired-attributes element.
        /// </para>
        /// </summary>
        [XmlElement("desired-attributes")]
        public NodeUpdateProgressInfo DesiredAttributes
        {
            get { return DesiredAttributesField; }
            set { DesiredAttributesField = value; }
        }

        /// <summary>
        /// <para>
        /// Name of the node.
        /// </para>
        /// </summary>
        [XmlElement("node-name")]
        public string NodeName
        {
            // This request has no tag or max-records. It targets one node by name and gets back a
            // single attributes element, not a list.
            get { return NodeNameField; }
            set { NodeNameField = value; }
        }
        #endregion

    }

    [XmlRoot("results")]
    public partial class ClusterImageNodeUpdateProgressInfoResult : ApiResult
    {
        private NodeUpdateProgressInfo AttributesField;

        #region Properties
        /// <summary>
        /// <para>
        /// The attributes element.
        /// </para>
        /// </summary>
        [XmlElement("attributes")]
        public NodeUpdateProgressInfo Attributes
        {
            // This is a single NodeUpdateProgressInfo, not an array, so no paging applies.
            get { return AttributesField; }
            set { AttributesField = value; }
        }
        #endregion

    }
}
