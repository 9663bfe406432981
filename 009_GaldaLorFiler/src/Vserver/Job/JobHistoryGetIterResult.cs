using System.Xml.Serialization;
using GaldaLor.Filer.Vserver.Job;

namespace GaldaLor.Filer.Vserver.Job
{
    /// <summary>
    /// Results for the <see cref="GaldaLor.Filer.Vserver.Job.JobHistoryGetIter"/> ZAPI.
    /// </summary>
    [XmlRoot("results")]
    public partial class JobHistoryGetIterResult : ApiResult
    {
        private JobHistoryInfo[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        /// <summary>
        /// An element of <code>job-history-info</code> type.
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("job-history-info")]
        public JobHistoryInfo[] AttributesList
        {
            // Null when attributes-list is absent from the response, so check for null before
            // iterating.
            get { return AttributesListField; }
            set { AttributesListField = value; }
        }

        /// <summary>
        /// A value to be used to retrieve more records.
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag
        {
            // Copied into JobHistoryGetIter.Tag to request the records after this page.
            get { return NextTagField; }
            set { NextTagField = value; }
        }

        /// <summary>
        /// Number of records returned in this call.
        /// </summary>
        [XmlElement("num-records")]
        public long? NumRecords
        {
            // Records in this page only.
            get { return NumRecordsField; }
            set { NumRecordsField = value; }
        }
    }
}
