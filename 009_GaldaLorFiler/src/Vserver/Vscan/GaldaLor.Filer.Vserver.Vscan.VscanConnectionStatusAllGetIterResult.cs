namespace GaldaLor.Filer.Vserver.Vscan
{
    using global::System.Xml.Serialization;

    /// <summary>
    /// This API returns a list of all active Vscan connections and may be
    /// filtered, ordered and paginated.
    /// </summary>
    [XmlRoot("results")]
    public partial class VscanConnectionStatusAllGetIterResult : ApiResult
    {
        
        /// <summary>
        /// <para>
        /// The list of Vscan connections
        /// </para>
        /// </summary>
        [XmlArrayItem("vscan-connection-status-all-info")]
        [XmlArray("attributes-list")]
        public VscanConnectionStatusAllInfo[] AttributesList
        {
            // Null when the reply has no attributes-list wrapper; an empty wrapper gives an empty
            // array. Treat both cases as no records.
            get { return AttributesListField; }
            set { AttributesListField = value; }
        }
        protected VscanConnectionStatusAllInfo[] AttributesListField;
        
        /// <summary>
        /// <para>
        /// Next-Tag From the enumerated list.
        /// </para>
        /// <para>
        /// 'next-tag' will be used at scripting. Script will copy 'next-tag'
        /// value which was responsed, and will paste this value at 'tag' input
        /// on new iteration.If 'next-tag' in response is null or not exist,
        /// the process has been finished. If 'next-tag' exists on the response,
        /// the process continues.
        /// </para>
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag
        {
            // A null NextTag ends the paging. A non-null value goes into Tag on the next request.
            get { return NextTagField; }
            set { NextTagField = value; }
        }
        protected string NextTagField;
        
        /// <summary>
        /// <para>
        /// Num-Records From the enumerated list.
        /// </para>
        /// <para>
        /// Number of records found in the query request.
        /// </para>
        /// </summary>
        [XmlElement("num-records")]
        public long? NumRecords
        {
            // Has no Specified flag, so absence shows only as null.
            get { return NumRecordsField; }
            set { NumRecordsField = value; }
        }
        protected long? NumRecordsField;
    }
}
