namespace GaldaLor.Filer.Cluster.NtpServer
{
    using global::System.Xml.Serialization;

    [XmlRoot("ntp-server-get-iter")]

    public partial class NtpServerGetIter : NaApi<NtpServerGetIterResult>
    {
        private NtpServerInfo DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private NtpServerInfo QueryField;
        private string TagField;
        /// <summary>
        /// Attributes of type NtpServerInfo returned by this method
        /// </summary>
        [XmlElement("desired-attributes")]
        public NtpServerInfo DesiredAttributes
        {
            // desired-attributes and query share NtpServerInfo. Assigning one instance to both
            // makes later changes show in both elements.
            get { return DesiredAttributesField; }
            set { DesiredAttributesField=value;}
        }
        
        /// <summary>
        /// long Element maxRecords
        /// </summary>
        [XmlElement("max-records")]
        public long? MaxRecords
        {
            get { return MaxRecordsField; }
            set 
            {
                MaxRecordsField=value; 
                // Assignment, null included, marks MaxRecordsSpecified, and nothing here clears
                // it.
                MaxRecordsSpecified=true;
            }
        }
        
        /// <summary>
        /// Query of type NtpServerInfo
        /// </summary>
        [XmlElement("query")]
        public NtpServerInfo Query
        {
            get { return QueryField; }
            set { QueryField=value;}
        }
        
        /// <summary>
        /// string Element tag
        /// </summary>
        [XmlElement("tag")]
        public string Tag
        {
            // Takes the same string type as NextTag on NtpServerGetIterResult.
            get { return TagField; }
            set { TagField=value;}
        }
    }
}
