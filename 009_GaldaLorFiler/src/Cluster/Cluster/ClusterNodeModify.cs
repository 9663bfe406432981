/*
 * Request object for the cluster-node-modify call, tied through its type argument to
 * ClusterNodeModifyResult; it carries a node name and two optional flags.
 */
namespace GaldaLor.Filer.Cluster.Cluster
{

    using global::System.Xml.Serialization;

    [XmlRoot( "cluster-node-modify" )]
    public partial class ClusterNodeModify : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Cluster.ClusterNodeModifyResult>
    {
        private bool? IsNodeEligibleField;
        /// <summary>
        /// The serializer writes is-node-eligible only while this flag is true; the setter turns it
        /// on for any assignment, null included, and only writing false here turns it off again.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNodeEligibleSpecified;
        private bool? IsNodeEpsilonField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNodeEpsilonSpecified;
        private string NodeNameField;
        [XmlElement( "is-node-eligible" )]
            public bool? IsNodeEligible { get { return IsNodeEligibleField; }
                set { IsNodeEligibleField = value; IsNodeEligibleSpecified = true; } }

        [XmlElement( "is-node-epsilon" )]
            public bool? IsNodeEpsilon { get { return IsNodeEpsilonField; }
                set { IsNodeEpsilonField = value; IsNodeEpsilonSpecified = true; } }

        [XmlElement( "node-name" )]
            public string NodeName
            { get { return NodeNameField; } set { NodeNameField = value; } }
    }
}
