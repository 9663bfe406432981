/*
 * Result holding JobInfo records, each as a job-info element inside attributes-list, together with
 * a next-tag string and a nullable num-records count.
 */
namespace GaldaLor.Filer.Cluster.Job
{

    using global::System.Xml.Serialization;

    [XmlRoot( "results" )]
    public partial class JobPrivateCompletedGetIterResult : GaldaLor.ApiResult
    {
        private GaldaLor.Filer.Cluster.Job.JobInfo[] AttributesListField;
        private string NextTagField;
        /// <summary>
        /// NumRecords has no Specified flag; it reads as null when the element is absent, and no
        /// code here compares it with the array length.
        /// </summary>
        private long? NumRecordsField;
        [XmlArray( "attributes-list" ), XmlArrayItem( "job-info" )]
            public GaldaLor.Filer.Cluster.Job.JobInfo[] AttributesList
            { get { return AttributesListField; } set { AttributesListField = value; } }

        [XmlElement( "next-tag" )]
            public string NextTag
            { get { return NextTagField; } set { NextTagField = value; } }

        [XmlElement( "num-records" )]
            public long? NumRecords { get { return NumRecordsField; } set { NumRecordsField = value; } }
    }
}
