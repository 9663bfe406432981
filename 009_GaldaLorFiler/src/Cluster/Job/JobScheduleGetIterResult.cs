/*
 * Deserializes the results element of a job-schedule-get-iter call into one page of
 * JobScheduleInfo entries plus paging data. Other result types share the root name results, so the
 * request's NaApi type argument, here on JobScheduleGetIter, selects this class. To page, copy
 * NextTag into the next request's Tag and repeat while a tag comes back.
 */
namespace GaldaLor.Filer.Cluster.Job
{
    using global::GaldaLor.Filer.Cluster.Job;
    
    
    /// <summary>
    /// Results of listing the job schedule attributes.
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class JobScheduleGetIterResult : ApiResult
    {
        /// <summary>
        /// Filled from attributes-list, with each child named job-schedule-info; it stays null when
        /// the response has no such element, so check it before iterating.
        /// </summary>
        private JobScheduleInfo[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        /// <summary>
        /// Attributes from the retrieved job schedule.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("job-schedule-info")]
        public JobScheduleInfo[] AttributesList
        {
            get
            {
                return this.AttributesListField;
            }
            set
            {
                this.AttributesListField = value;
            }
        }
        
        /// <summary>
        /// Tag for the next set of results
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag
        {
            get
            {
                return this.NextTagField;
            }
            set
            {
                this.NextTagField = value;
            }
        }
        
        /// <summary>
        /// Number of records returned.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("num-records")]
        public long? NumRecords
        {
            get
            {
                return this.NumRecordsField;
            }
            set
            {
                this.NumRecordsField = value;
            }
        }
    }
}
