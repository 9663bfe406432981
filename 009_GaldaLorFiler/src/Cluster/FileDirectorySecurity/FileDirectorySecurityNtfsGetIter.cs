using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.FileDirectorySecurity {
    using System = global::System;
    /// <summary>
    /// Use this API to obtain files or directories with configured NTFS
    /// security. In addition to the attributes specified in the query,
    /// the attribute file-directory-security-ntfs-key will also be printed
    /// in the output.
    /// </summary>
    [XmlRoot("file-directory-security-ntfs-get-iter")]
    public partial class FileDirectorySecurityNtfsGetIter : NaApi<FileDirectorySecurityNtfsGetIterResult>
    {
        private FileDirectorySecurityNtfs DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private FileDirectorySecurityNtfs QueryField;
        private string TagField;

        #region Properties
        /// <summary>
        /// <para>
        /// The desired-attributes element.
        /// </para>
        /// </summary>
        [XmlElement("desired-attributes")]
        public FileDirectorySecurityNtfs DesiredAttributes
        {
            // DesiredAttributes and Query share a type but are separate elements. Filling one
            // leaves the other unset. The key attribute comes back even when it is not asked for.
            get { return DesiredAttributesField; }
            set { DesiredAttributesField = value; }
        }

        /// <summary>
        /// <para>
        /// The maximum number of records to return in this call. Default: 20.
        /// </para>
        /// </summary>
        [XmlElement("max-records")]
        public System.Nullable<long> MaxRecords
        {
            get { return MaxRecordsField; }
            set
            {
                // Any assignment, null included, raises MaxRecordsSpecified, and nothing here
                // lowers it again. Left unassigned, the stated default of 20 applies.
                MaxRecordsField = value;
                MaxRecordsSpecified = true;
            }
        }

        /// <summary>
        /// <para>
        /// The query element.
        /// </para>
        /// </summary>
        [XmlElement("query")]
        public FileDirectorySecurityNtfs Query
        {
            get { return QueryField; }
            set { QueryField = value; }
        }

        /// <summary>
        /// <para>
        /// Tag from previous call.
        /// </para>
        /// </summary>
        [XmlElement("tag")]
        public string Tag
        {
            // Pass the previous result's NextTag here to continue. For example, 45 matches at 20
            // per call take three calls, returning 20, 20 and 5 records.
            get { return TagField; }
            set { TagField = value; }
        }
        #endregion

    }

    [XmlRoot("results")]
    public partial class FileDirectorySecurityNtfsGetIterResult : ApiResult
    {
        private FileDirectorySecurityNtfs[] AttributesListField;
        private string NextTagField;
        private global::System.Nullable<long> NumRecordsField;

        #region Properties
        /// <summary>
        /// <para>
        /// The attributes-list element.
        /// </para>
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("file-directory-security-ntfs")]
        public FileDirectorySecurityNtfs[] AttributesList
        {
            get { return AttributesListField; }
            set { AttributesListField = value; }
        }

        /// <summary>
        /// <para>
        /// Tag for the next call.
        /// </para>
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag
        {
            get { return NextTagField; }
            set { NextTagField = value; }
        }

        /// <summary>
        /// <para>
        /// Number of records returned in the API call.
        /// </para>
        /// </summary>
        [XmlElement("num-records")]
        public System.Nullable<long> NumRecords
        {
            // Counts the records in this response only, not the total across calls.
            get { return NumRecordsField; }
            set { NumRecordsField = value; }
        }
        #endregion

    }
}
