/*
 * Listing request for JobInfo records: Query and DesiredAttributes take JobInfo objects, matching
 * the type of the result's list, with Tag as a plain string and MaxRecords optional.
 */
namespace GaldaLor.Filer.Cluster.Job
{

    using global::System.Xml.Serialization;

    [XmlRoot( "job-private-completed-get-iter" )]
    public partial class JobPrivateCompletedGetIter : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Job.JobPrivateCompletedGetIterResult>
    {
        private GaldaLor.Filer.Cluster.Job.JobInfo DesiredAttributesField;
        private long? MaxRecordsField;
        /// <summary>
        /// Setting MaxRecords raises this flag, so the element appears only after assignment;
        /// writing false to the flag later removes it from the XML again while the stored value
        /// stays.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private GaldaLor.Filer.Cluster.Job.JobInfo QueryField;
        private string TagField;
        [XmlElement( "desired-attributes" )]
            public GaldaLor.Filer.Cluster.Job.JobInfo DesiredAttributes
            { get { return DesiredAttributesField; } set { DesiredAttributesField = value; } }

        [XmlElement( "max-records" )]
            public long? MaxRecords { get { return MaxRecordsField; }
                set { MaxRecordsField = value; MaxRecordsSpecified = true; } }

        [XmlElement( "query" )]
            public GaldaLor.Filer.Cluster.Job.JobInfo Query
            { get { return QueryField; } set { QueryField = value; } }

        [XmlElement( "tag" )]
            public string Tag { get { return TagField; } set { TagField = value; } }
    }
}
