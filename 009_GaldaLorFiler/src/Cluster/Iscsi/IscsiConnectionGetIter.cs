namespace GaldaLor.Filer.Cluster.Iscsi
{
    using global::GaldaLor.Filer.Cluster.Iscsi;
    
    /// <summary>
    /// Exposes the iSCSI connections that are currently known to SCSI
    /// Target. iSCSI connection consists of a common TCP connection
    /// that transports the calling and response PDUs between the client and the target.
    /// It also includes resources used universal across SCSI protocols
    /// such as ports and SCSI instances.
    /// <p>The iscsi-connection-get-iter API is used to iteratively retrieve a list of
    /// all iSCSI connections on the target.  It returns information on all
    /// connections originating from a given client regardless of which SCSI
    /// sessions these connections are associated with.
    /// </p>
    /// <p>To query for a single iSCSI connection, you need to pass in values for
    /// session-id, connection-id, target-portal-group-tag and initiator-ip-address. Refer
    /// to the section dealing with iscsi-connection API to find out what these
    /// parameters mean.</p>
    /// <p>You can use this API as an iterator by passing in a tag.  This
    /// API also supports filtering based on ANY attribute in the
    /// iscsi-connection API.  You can also limit the amount of records returned for a
    /// single execution of the API by specifying 'maximum-records'.  Using the
    /// iscsi-connection structure in the 'desired-attributes' section, you
    /// can pick which fields to get back for each object in your API call.
    /// </p>
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("iscsi-connection-get-iter")]
    public partial class IscsiConnectionGetIter : NaApi<IscsiConnectionGetIterResult>
    {
        private IscsiConnectionListEntryInfo DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private IscsiConnectionListEntryInfo QueryField;
        private string TagField;
        /// <summary>
        /// The iscsi-connection attributes that you want in the
        /// response output
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public IscsiConnectionListEntryInfo DesiredAttributes
        {
            get
            {
                // Query and DesiredAttributes share IscsiConnectionListEntryInfo. Fields set in
                // Query filter the connections, and fields present in DesiredAttributes choose
                // what each returned entry carries.
                return this.DesiredAttributesField;
            }
            set
            {
                this.DesiredAttributesField = value;
            }
        }
        
        /// <summary>
        /// Maximum number of iSCSI connections that will be returned
        /// in this call.  Default value is 20.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("max-records")]
        public long? MaxRecords
        {
            get
            {
                return this.MaxRecordsField;
            }
            set
            {
                this.MaxRecordsField = value;
                // The element written is max-records, while the summary calls it
                // 'maximum-records'. Any assignment marks it for output. With the default of 20,
                // 45 connections come back as 20, 20 and 5 across three calls.
                this.MaxRecordsSpecified = true;
            }
        }
        
        /// <summary>
        /// The query criteria that will used to display attributes
        /// about the iscsi-connection in the response.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("query")]
        public IscsiConnectionListEntryInfo Query
        {
            get
            {
                return this.QueryField;
            }
            set
            {
                this.QueryField = value;
            }
        }
        
        /// <summary>
        /// Tag from a previous iscsi-connection-get-iter response.
        /// Specifying the tag (which is an opaque value) from
        /// the previous output allows the command to pick up where
        /// the previous requested ended.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag
        {
            get
            {
                // Pass the NextTag from the previous response to continue. Null sends no tag.
                return this.TagField;
            }
            set
            {
                this.TagField = value;
            }
        }
    }
}
