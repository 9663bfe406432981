namespace GaldaLor.Filer.Vserver.Net
{
    using GaldaLor;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using GaldaLor.Filer.Vserver.Net;
    
    /// <summary>
    /// Returns all failover-groups for the specified vserver. <p> Implements WSDL:
    /// 8.3P1.filer/vserver.summary creation version of: net-failover-group-get-iter</summary>
    [XmlRoot("results")]
    public partial class NetFailoverGroupGetIterResult : ApiResult
    {
        private NetFailoverGroupInfo[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        
        /// <summary>
        /// List of the attributes of an existing network failover group. <p>Attributes: optional-for-create, non-modifiable</summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("net-failover-group-info")]
        public NetFailoverGroupInfo[] AttributesList
        {
            get
            {
                // AttributesList is null if the response contains no attributes-list element.
                return AttributesListField;
            }
            set
            {
                AttributesListField = value;
            }
        }
        
        /// <summary>
        /// The tag denoting the next object record to return. If 'next-tag' is absent from the output, all objects have been 
        /// returned. <p>Attributes: non-creatable, non-modifiable</summary>
        [XmlElement("next-tag")]
        public string NextTag
        {
            get
            {
                // A null NextTag ends the iteration. Any other value goes back as the next
                // request's Tag.
                return NextTagField;
            }
            set
            {
                NextTagField = value;
            }
        }
        
        /// <summary>
        /// Specifies the number of records returned by this API. If the value of this field is 0, then there are no more reocrds 
        /// to be returned. <p>Attributes: required-for-create, non-modifiable</summary>
        [XmlElement("num-records")]
        public long? NumRecords
        {
            get
            {
                // NumRecords is null when no num-records element was returned.
                return NumRecordsField;
            }
            set
            {
                NumRecordsField = value;
            }
        }
    }
}
