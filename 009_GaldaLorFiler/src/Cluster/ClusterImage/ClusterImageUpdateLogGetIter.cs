using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.ClusterImage {
    using System = global::System;
    /// <summary>
    /// Use this API to obtain information about Software Update log
    /// </summary>
    [XmlRoot("cluster-image-update-log-get-iter")]
    public partial class ClusterImageUpdateLogGetIter : NaApi<ClusterImageUpdateLogGetIterResult>
    {
        private ClusterUpdateTransactionLogInfo DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private ClusterUpdateTransactionLogInfo QueryField;
        private string TagField;

        #region Properties
        /// <summary>
        /// <para>
        /// The desired-attributes element.
        /// </para>
        /// </summary>
        [XmlElement("desired-attributes")]
        public ClusterUpdateTransactionLogInfo DesiredAttributes
        {
            // Both desired-attributes and query take a ClusterUpdateTransactionLogInfo, each sent
            // as a separate element.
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
                // Any assignment, null included, raises MaxRecordsSpecified. When it is
                // unassigned, the stated default of 20 applies.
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
        public ClusterUpdateTransactionLogInfo Query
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
            // Set this from the prior result's NextTag to read the log page by page.
            get { return TagField; }
            set { TagField = value; }
        }
        #endregion

    }

    [XmlRoot("results")]
    public partial class ClusterImageUpdateLogGetIterResult : ApiResult
    {
        private ClusterUpdateTransactionLogInfo[] AttributesListField;
        private string NextTagField;
        private global::System.Nullable<long> NumRecordsField;

        #region Properties
        /// <summary>
        /// <para>
        /// The attributes-list element.
        /// </para>
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("cluster-update-transaction-log-info")]
        public ClusterUpdateTransactionLogInfo[] AttributesList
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
            // For example, a log of 50 entries at 20 per call is read as 20, 20 and 10, passing
            // this value forward each time.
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
            // Counts the records in this response only.
            get { return NumRecordsField; }
            set { NumRecordsField = value; }
        }
        #endregion

    }
}
