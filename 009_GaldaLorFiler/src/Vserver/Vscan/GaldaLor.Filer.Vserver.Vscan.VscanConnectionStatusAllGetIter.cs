namespace GaldaLor.Filer.Vserver.Vscan
{
    using global::System.Xml.Serialization;
    using global::System.ComponentModel;

    /// <summary>
    /// This API returns a list of all active Vscan connections and may be
    /// filtered, ordered and paginated.
    /// </summary>
    [XmlRoot("vscan-connection-status-all-get-iter")]
    public partial class VscanConnectionStatusAllGetIter : NaApi<VscanConnectionStatusAllGetIterResult>
    {
        
        /// <summary>
        /// <para>
        /// If specified, the API returns the attributes of the specified fields
        /// alone. Attributes corresponding to the left over fields are filled
        /// with default values. If not specified, the API returns all the
        /// attributes corresponding to the fields specified in 'query',
        /// similarly filtered for the default case, and otherwise with the
        /// default values.
        /// </para>
        /// <para>
        /// The -desired-attributes parameter must not be used with the
        /// command-line interface.
        /// </para>
        /// </summary>
        [XmlElement("desired-attributes")]
        public VscanConnectionStatusAllInfo DesiredAttributes
        {
            // Works as a field mask: attributes set here are returned, and the others come back
            // filled with default values. When null, the attributes of the fields named in Query
            // are returned.
            get { return DesiredAttributesField; }
            set { DesiredAttributesField = value; }
        }
        protected VscanConnectionStatusAllInfo DesiredAttributesField;
        
        /// <summary>
        /// <para>
        ///  The maximum number of records to return in this call. Default: 20
        /// </para>
        /// </summary>
        [XmlElement("max-records")]
        public long? MaxRecords
        {
            // When unset, the server's default of 20 records per call applies. For example, 45
            // matching connections at 20 per call take three calls, returning 20, 20 and 5
            // records.
            get { return MaxRecordsField; }
            set 
            { 
                MaxRecordsField = value;
                MaxRecordsSpecified = true;
            }
        }
        protected long? MaxRecordsField;
        /// <summary>
        /// Indicates whether the
        /// MaxRecords element is specified in the instance XML.
        /// <para>
        ///  The maximum number of records to return in this call. Default: 20
        /// </para>
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public bool MaxRecordsSpecified;
        
        /// <summary>
        /// <para>
        /// A query that specifies which objects to return. A query could be
        /// specified on any number of attributes in the Vscan connection info.
        /// Wildcards are supported in the following format : 'attribute=24*'
        /// All Vscan connection objects matching this query up to a maximum
        /// of 'max-records' will be returned.
        /// </para>
        /// <para>
        /// The -query <query> parameter must not be used with the command-line
        /// interface.
        /// </para>
        /// </summary>
        [XmlElement("query")]
        public VscanConnectionStatusAllInfo Query
        {
            // Attributes set on this object act as filters, and wildcards go in the value, as in
            // 'attribute=24*'. Each call returns at most MaxRecords matches.
            get { return QueryField; }
            set { QueryField = value; }
        }
        protected VscanConnectionStatusAllInfo QueryField;
        
        /// <summary>
        /// <para>
        /// Help: Tag from the previous page of records
        /// </para>
        /// <para>
        /// Tag value will be used during retrieving many records.
        /// Tag value should be null, when the process has been started.
        /// If the process is continuing, tag value should be
        /// same as response of previos 'next-tag'.
        /// When the tag response is null the process has been finished.
        /// </para>
        /// </summary>
        [XmlElement("tag")]
        public string Tag
        {
            // Leave null on the first call. On each later call, copy in the NextTag from the
            // previous response.
            get { return TagField; }
            set { TagField = value; }
        }
        protected string TagField;
    }
}
