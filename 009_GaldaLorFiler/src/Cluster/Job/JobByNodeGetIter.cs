namespace GaldaLor.Filer.Cluster.Job
{
    using global::GaldaLor.Filer.Cluster.Job;
    
    /// <summary>
    /// Lists cluster-wide job information. The command can filter on specific parameters, and will aggregate the requests to an
    /// individual node.  Filtering on additional parameters, when needed, can be
    /// accomplished on the client side.
    /// <p>The underlying set of data that is retrieved by the requests to individual nodes
    /// represents all jobs currently stored on that node.  This information is not
    /// persisted and will be lost when a job is pruned. During a failover
    /// situation, the jobs running and pending on a particular node will transfer
    /// to the failover node.</p>
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("job-by-node-get-iter")]
    public partial class JobByNodeGetIter : NaApi<JobByNodeGetIterResult>
    {
        private JobInfo DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private JobInfo QueryField;
        private string TagField;
        /// <summary>
        /// The output fields that are desired. Bad element causes failure
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public JobInfo DesiredAttributes
        {
            get
            {
                // Both Query and DesiredAttributes use JobInfo. Any filtering the request cannot
                // express has to be done on the returned records.
                return this.DesiredAttributesField;
            }
            set
            {
                this.DesiredAttributesField = value;
            }
        }
        
        /// <summary>
        /// The maximum number of records to return in this call.  Default: 20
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
                // Any assignment marks max-records for output. With the default of 20, 45 jobs
                // need three calls returning 20, 20 and 5.
                this.MaxRecordsSpecified = true;
            }
        }
        
        /// <summary>
        /// Limits the type of jobs returned based on the provided characteristics.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("query")]
        public JobInfo Query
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
        /// Tag from a previous job-by-node-get-iter call. Optional opaque value set when calling job-get-iter iteratively. Value must be
        /// empty for the first call and must be the last value returned for
        /// "next-tag" if trying to re-iterate through the result set.
        /// 
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag
        {
            get
            {
                // Leave this null on the first call, and afterwards pass the NextTag from the last
                // result. Job records are not persisted, so jobs pruned between calls may be
                // missing from later pages.
                return this.TagField;
            }
            set
            {
                this.TagField = value;
            }
        }
    }
}
