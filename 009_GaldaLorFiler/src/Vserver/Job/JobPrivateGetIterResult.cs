using System.Xml.Serialization;
using GaldaLor.Filer.Vserver.Job;

namespace GaldaLor.Filer.Vserver.Job
{
    /// <summary>
    /// Results for the <see cref="GaldaLor.Filer.Vserver.Job.JobPrivateGetIter"/> ZAPI.
    /// </summary>
    [XmlRoot("results")]
    public partial class JobPrivateGetIterResult : ApiResult
    {
        private JobInfo[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        /// <summary>
        /// An element of <code>job-info</code> type.
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("job-info")]
        public JobInfo[] AttributesList
        {
            // Null when attributes-list is absent from the response, so check for null before
            // iterating.
            get { return AttributesListField; }
            set { AttributesListField = value; }
        }

        /// <summary>
        /// Tag value to retrieve more records as part of the next get iteration call.
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag
        {
            // Copied into JobPrivateGetIter.Tag to continue after this page.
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
