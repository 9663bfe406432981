namespace GaldaLor.Filer.Cluster.Vserver {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Results returned from the successful API invocation:
    /// <code>VserverGetIter</code>.
    /// </summary>
    [XmlRootAttribute("results")]
    public partial class VserverGetIterResult : GaldaLor.ApiResult {
        private VserverInfo[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        #region properties
        /// <summary>
        /// The list of Vservers in the cluster.<br />Attributes are returned only<br />if specified in the desired-attributes input.
        /// </summary>
        [XmlArrayAttribute("attributes-list")]
        [XmlArrayItemAttribute("vserver-info")]
        public VserverInfo[] AttributesList {
            // Stays null when the response has no attributes-list element, so check before
            // iterating.
            get { return this.AttributesListField; }
            set { this.AttributesListField = value; }
        }
        
        /// <summary>
        /// The tag is used to obtain multiple sets of<br />data. If there is more data, a tag will<br />be returned in the results. This tag can<br />then be passed into this API call to obtain<br />the next sets of data.
        /// </summary>
        [XmlElementAttribute("next-tag")]
        public string NextTag {
            // Null means no further batch. A non-null value goes into VserverGetIter.Tag for the
            // next call.
            get { return this.NextTagField; }
            set { this.NextTagField = value; }
        }
        
        /// <summary>
        /// The total number of records that matched the query.
        /// </summary>
        [XmlElementAttribute("num-records")]
        public long? NumRecords {
            // Null when the element is absent from the response.
            get { return this.NumRecordsField; }
            set { this.NumRecordsField = value; }
        }
        #endregion properties
    }
}
