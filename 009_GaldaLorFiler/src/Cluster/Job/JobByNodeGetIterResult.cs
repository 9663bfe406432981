namespace GaldaLor.Filer.Cluster.Job
{
    using global::GaldaLor.Filer.Cluster.Job;
    
    
    /// <summary>
    /// Cluster-wide job information.
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class JobByNodeGetIterResult : ApiResult
    {
        private JobInfo[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        /// <summary>
        /// List of records returned.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("job-info")]
        public JobInfo[] AttributesList
        {
            get
            {
                // Null when the reply has no attributes-list element. Each entry arrives as a
                // job-info item.
                return this.AttributesListField;
            }
            set
            {
                this.AttributesListField = value;
            }
        }
        
        /// <summary>
        /// Tag value to be used in the next call to job-get-iter. This value is null when there are no more
        /// results to be returned. Opaque value set for iterating through result set. To continue paging through the result set on the next call, this tag should be echoed, or the last "next-tag" value returned, if attempting to duplicate a previous result set.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag
        {
            get
            {
                // Null marks the last page. Pass a non-null value as Tag in the next request to
                // continue.
                return this.NextTagField;
            }
            set
            {
                this.NextTagField = value;
            }
        }
        
        /// <summary>
        /// Number of records returned. The provided query limited the results returned to this many matching records.  This value will be 0 when the last result set is returned.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("num-records")]
        public long? NumRecords
        {
            get
            {
                // A value of 0 signals the final page, so a paging loop can stop on either a null
                // NextTag or a zero count.
                return this.NumRecordsField;
            }
            set
            {
                this.NumRecordsField = value;
            }
        }
    }
}
