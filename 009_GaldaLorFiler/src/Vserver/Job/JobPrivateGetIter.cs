using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Job
{
    /// <summary>
    /// <b>job-private-get-iter</b> is an API to get the attributes for the jobs
    /// based on the query.
    /// </summary>
    [XmlRoot("job-private-get-iter")]
    public partial class JobPrivateGetIter : NaApi<JobPrivateGetIterResult>
    {
        private JobInfo DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private JobInfo QueryField;
        private string TagField;
        /// <summary>
        /// Job information that should be returned for the query.
        /// </summary>
        [XmlElement("desired-attributes")]
        public JobInfo DesiredAttributes
        {
            // Template of JobInfo fields to return; Query uses the same type to restrict which
            // jobs match.
            get { return DesiredAttributesField; }
            set { DesiredAttributesField = value; }
        }

        /// <summary>
        /// Maximum number of progress messages to pull. 0 is unlimited.
        /// </summary>
        [XmlElement("max-records")]
        public long? MaxRecords
        {
            // Zero means unlimited per the description, so 0 asks for every record rather than
            // none.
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
        public JobInfo Query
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
            // Set from the previous JobPrivateGetIterResult.NextTag; null starts from the first
            // record.
            get { return TagField; }
            set { TagField = value; }
        }
    }
}
