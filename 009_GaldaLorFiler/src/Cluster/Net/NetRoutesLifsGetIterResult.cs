namespace GaldaLor.Filer.Cluster.Net
{
    using global::System.Xml.Serialization;

    [XmlRoot("results")]

    public partial class NetRoutesLifsGetIterResult : ApiResult
    {
        private NetVsRoutesLifInfo[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        /// <summary>
        /// Element attributesList of type NetVsRoutesLifInfo returned by
        /// the API. 
        /// Hint: Lifs on a Vserver and their associated routes.
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("net-vs-routes-lif-info")]
        public NetVsRoutesLifInfo[] AttributesList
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
