namespace GaldaLor.Filer.Cluster.Net
{
    using global::System.Xml.Serialization;

    [XmlRoot("results")]

    public partial class NetNdpPrefixGetIterResult : ApiResult
    {
        private NetNdpPrefixInfo[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        /// <summary>
        /// Element attributesList of type NetNdpPrefixInfo returned by
        /// the API. 
        /// Hint: Neighbor Discovery Protocol prefixes.
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("net-ndp-prefix-info")]
        public NetNdpPrefixInfo[] AttributesList
        {
            // An absent attributes-list leaves this unset, so it can be null; check before
            // iterating.
            get { return AttributesListField; }
            set { AttributesListField=value;}
        }
        
        /// <summary>
        /// string Element nextTag
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag
        {
            // It stays unset when the reply has no next-tag element.
            get { return NextTagField; }
            set { NextTagField=value;}
        }
        
        /// <summary>
        /// long Element numRecords
        /// </summary>
        [XmlElement("num-records")]
        public long? NumRecords
        {
            get { return NumRecordsField; }
            // Read from its own element; nothing here compares it with AttributesList.Length.
            set { NumRecordsField=value;}
        }
    }
}
