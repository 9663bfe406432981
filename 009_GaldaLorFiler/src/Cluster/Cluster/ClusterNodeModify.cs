namespace GaldaLor.Filer.Cluster.Cluster
{

    using System.Xml.Serialization;

    [XmlRoot( "cluster-node-modify" )]
    public partial class ClusterNodeModify : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Cluster.ClusterNodeModifyResult>
    {
        [XmlElement( "is-node-eligible" )]
            public bool? IsNodeEligible { get { return IsNodeEligibleField; }
                // Assigning any value, null included, sets IsNodeEligibleSpecified.
                set { IsNodeEligibleField = value; IsNodeEligibleSpecified = true; } }

        [XmlElement( "is-node-epsilon" )]
            public bool? IsNodeEpsilon { get { return IsNodeEpsilonField; }
                // Same pattern: any assignment sets IsNodeEpsilonSpecified.
                set { IsNodeEpsilonField = value; IsNodeEpsilonSpecified = true; } }

        [XmlElement( "node-name" )]
            public string NodeName
            { get { return NodeNameField; } set { NodeNameField = value; } }
    }
}
