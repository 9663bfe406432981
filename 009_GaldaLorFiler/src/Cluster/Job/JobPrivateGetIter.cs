/*
 * Maps the job-private-get-iter call to XML. The request class carries an optional JobInfo query,
 * a JobInfo desired-attributes object, a record limit and a tag. Its NaApi type argument names
 * JobPrivateGetIterResult as the class that a reply under a results root is read into. Query and
 * DesiredAttributes share the JobInfo type, so the same object shape appears under both elements.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Job {
    [XmlRoot(ElementName = "job-private-get-iter")]
    public partial class JobPrivateGetIter : NaApi<JobPrivateGetIterResult> {
        private JobInfo DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        /// <summary>
        /// Presence flag for max-records, hidden from XML by XmlIgnore. Assigning MaxRecords, even
        /// to null, turns it on, and it stays on until a caller clears it.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private JobInfo QueryField;
        private string TagField;
        [XmlElement(ElementName = "desired-attributes", IsNullable=false)]
        public JobInfo DesiredAttributes { get { return this.DesiredAttributesField; } set { this.DesiredAttributesField = value; } }

        [XmlElement(ElementName = "max-records")]
        public global::System.Nullable<long> MaxRecords { get { return this.MaxRecordsField; } set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; } }

        [XmlElement(ElementName = "query", IsNullable=false)]
        public JobInfo Query { get { return this.QueryField; } set { this.QueryField = value; } }

        [XmlElement(ElementName = "tag", DataType="string", IsNullable=false)]
        public string Tag { get { return this.TagField; } set { this.TagField = value; } }
    }

    [XmlRoot(ElementName = "results")]
    public partial class JobPrivateGetIterResult : ApiResult {
        private JobInfo[] AttributesListField;
        private string NextTagField;
        private global::System.Nullable<long> NumRecordsField;
        [XmlArray("attributes-list")]
        [XmlArrayItem("job-info", IsNullable=false)]
        public JobInfo[] AttributesList { get { return this.AttributesListField; } set { this.AttributesListField = value; } }

        [XmlElement(ElementName = "next-tag", DataType="string", IsNullable=false)]
        public string NextTag { get { return this.NextTagField; } set { this.NextTagField = value; } }

        /// <summary>
        /// NumRecords has no Specified flag, so its setter only stores the value. A reply without
        /// num-records leaves it null.
        /// </summary>
        [XmlElement(ElementName = "num-records")]
        public global::System.Nullable<long> NumRecords { get { return this.NumRecordsField; } set { this.NumRecordsField = value; } }
    }
}
