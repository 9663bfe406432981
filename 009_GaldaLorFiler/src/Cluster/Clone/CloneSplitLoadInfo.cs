/*
 * Holds one node's split-load figures as an XML record whose element names come from the
 * XmlElement attributes, with each property simply reading and writing its backing field.
 */
namespace GaldaLor.Filer.Cluster.Clone
{

    using global::System.Xml.Serialization;

    [XmlRoot( "clone-split-load-info" )]
    public partial class CloneSplitLoadInfo : GaldaLor.NaSerializable
    {
        /// <summary>
        /// The four decimal values are plain value types with no Specified flag, so the serializer
        /// always writes them, and an element missing on input leaves 0, which cannot be told apart
        /// from a zero that was actually sent.
        /// </summary>
        private decimal AvailableSplitLoadField;
        private decimal CurrentSplitLoadField;
        private decimal MaxSplitLoadField;
        private string NodeField;
        private decimal TokenReservedLoadField;
        [XmlElement( "available-split-load" )]
            public decimal AvailableSplitLoad
            { get { return AvailableSplitLoadField; } set { AvailableSplitLoadField = value; } }

        [XmlElement( "current-split-load" )]
            public decimal CurrentSplitLoad
            { get { return CurrentSplitLoadField; } set { CurrentSplitLoadField = value; } }

        [XmlElement( "max-split-load" )]
            public decimal MaxSplitLoad
            { get { return MaxSplitLoadField; } set { MaxSplitLoadField = value; } }

        [XmlElement( "node" )]
            public string Node
            { get { return NodeField; } set { NodeField = value; } }

        [XmlElement( "token-reserved-load" )]
            public decimal TokenReservedLoad
            { get { return TokenReservedLoadField; } set { TokenReservedLoadField = value; } }
    }
}
