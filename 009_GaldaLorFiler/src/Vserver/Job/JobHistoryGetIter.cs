using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Job
{
    /// <summary>
    /// <b>job-history-get-iter</b> is an API to get information on jobs in the cluster.
    /// </summary>
    [XmlRoot("job-history-get-iter")]
    public partial class JobHistoryGetIter : NaApi<JobHistoryGetIterResult>
    {
        private JobHistoryInfo DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private JobHistoryInfo QueryField;
        private string TagField;
        /// <summary>
        /// Job information that should be returned for the query.
        /// </summary>
        [XmlElement("desired-attributes")]
        public JobHistoryInfo DesiredAttributes
        {
            // Same JobHistoryInfo type as Query, but here it selects which attributes are returned
            // rather than which records match.
            get { return DesiredAttributesField; }
            set { DesiredAttributesField = value; }
        }

        /// <summary>
        /// The maximum count of history information to return. If this value is not
        /// specified, default will be considered. The default is 1000.
        /// </summary>
        [XmlElement("max-records")]
        public long? MaxRecords
        {
            // When unset, the server default of 1000 applies per the description; a longer history
            // has to be read over several calls using Tag.
            get { return MaxRecordsField; }
            set
            {
                MaxRecordsField = value;
                MaxRecordsSpecified = true;
            }
        }

        /// <summary>
        /// Job query restrictions.
        /// </summary>
        [XmlElement("query")]
        public JobHistoryInfo Query
        {
            get { return QueryField; }
            set { QueryField = value; }
        }

        /// <summary>
        /// Tag to indicate that only records next to the specified tag value should 
        /// be returned.
        /// </summary>
        [XmlElement("tag")]
        public string Tag
        {
            // Takes NextTag from the previous JobHistoryGetIterResult; null starts from the first
            // record.
            get { return TagField; }
            set { TagField = value; }
        }
    }
}
