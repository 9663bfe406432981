namespace GaldaLor.Filer.Vserver.Net
{
    using GaldaLor;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using GaldaLor.Filer.Vserver.Net;

    /// <summary>
    /// Returns all failover-groups for the specified vserver. <p> Implements WSDL:
    /// 8.3P1.filer/vserver.summary creation version of: net-failover-group-get-iter</summary>
    [XmlRoot("net-failover-group-get-iter")]
    public partial class NetFailoverGroupGetIter : NaApi<NetFailoverGroupGetIterResult>
    {
        private NetFailoverGroupInfo DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private NetFailoverGroupInfo QueryField;
        private string TagField;
        
        /// <summary>
        /// The desired attributes element controls which attributes are returned. The API fills in the child elements of this 
        /// element and a values of the attributes are not used. <p>Attributes: optional-for-create, abstract, 
        /// non-modifiable</summary>
        [XmlElement("desired-attributes")]
        public NetFailoverGroupInfo DesiredAttributes
        {
            get
            {
                // Only the presence of child elements matters here. Their values are not used.
                return DesiredAttributesField;
            }
            set
            {
                DesiredAttributesField = value;
            }
        }
        
        /// <summary>
        /// The maximum number of object records to return in 'results', subject to the size of the 'results' XML element 
        /// limitation of 1 megabytes. If this parameter is absent or specified as 0, then as many records are returned as 
        /// possible given space contraints. <p>Attributes: optional-for-create, non-modifiable</summary>
        [XmlElement("max-records")]
        public long? MaxRecords
        {
            get
            {
                return MaxRecordsField;
            }
            set
            {
                MaxRecordsField = value;
                // An unassigned MaxRecords omits max-records, which is the same as sending 0.
                MaxRecordsSpecified = true;
            }
        }
        
        /// <summary>
        /// Query Network Failover Group objects in the target cluster. The query object contains child elements representing a 
        /// subset of the object fields, with special constructs for range queries. The values in a query object determine 
        /// which fields should be matched. NOTE! You can specify a maximum of two decimal values as a constant input 
        /// (exponential digits are not supported) in the query elements of the APIs. 
        /// <p>Attributes: optional-for-create, abstract, non-modifiable</summary>
        [XmlElement("query")]
        public NetFailoverGroupInfo Query
        {
            get
            {
                // Numeric constants in this query allow at most two decimal places and no
                // exponent, so 0.25 is valid but 2.5e-1 is not.
                return QueryField;
            }
            set
            {
                QueryField = value;
            }
        }
        
        /// <summary>
        /// The tag element is used for fast iteration of objects. The value for the first iteration should always be specified 
        /// as "" and for the subsequent iterations, the caller is expected to pass in the value returned by 'next-tag' element by 
        /// the previous iteration. When 'next-tag' is absent, it indicates the end of objects. 
        /// <p>Attributes: optional-for-create, non-modifiable</summary>
        [XmlElement("tag")]
        public string Tag
        {
            get
            {
                // For each later call, set this to the NextTag returned by the previous call.
                return TagField;
            }
            set
            {
                TagField = value;
            }
        }
    }
}
