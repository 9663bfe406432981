namespace GaldaLor.Filer.Cluster.Iscsi
{
    using global::GaldaLor.Filer.Cluster.Iscsi;
    
    
    /// <summary>
    /// Iscsi Connection Get Iter Result
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class IscsiConnectionGetIterResult : ApiResult
    {
        private IscsiConnectionListEntryInfo[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        /// <summary>
        /// An array of entries which defines the iSCSI attributes.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("iscsi-connection-list-entry-info")]
        public IscsiConnectionListEntryInfo[] AttributesList
        {
            get
            {
                // Null when the reply has no attributes-list element. Entries arrive as
                // iscsi-connection-list-entry-info items.
                return this.AttributesListField;
            }
            set
            {
                this.AttributesListField = value;
            }
        }
        
        /// <summary>
        /// Tag to be passed to subsequent 'iscsi-connection-get-iter'
        /// calls.  If populated, it means that the output was seized
        /// prematurely since we are hitting the 'maximum-records' limit.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag
        {
            get
            {
                // A non-null value means the max-records limit cut the listing short. Pass it back
                // as Tag to get the rest.
                return this.NextTagField;
            }
            set
            {
                this.NextTagField = value;
            }
        }
        
        /// <summary>
        /// The total number of iSCSI connections in the response; on a reiteration of
        /// the API, this informs you that you have reached the end of
        /// the output if the value is '0'.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("num-records")]
        public long? NumRecords
        {
            get
            {
                // A 0 on a follow-up call marks the end. Null means the element was absent, which
                // is not the same thing.
                return this.NumRecordsField;
            }
            set
            {
                this.NumRecordsField = value;
            }
        }
    }
}
