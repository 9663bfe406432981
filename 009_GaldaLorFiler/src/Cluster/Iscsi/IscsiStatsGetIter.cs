/*
 * Describes the XML shape of the iscsi-stats-get-iter request and its reply for XmlSerializer.
 * IscsiStatsGetIter becomes the root element of the request, and its NaApi type argument ties it
 * to IscsiStatsGetIterResult, which is read from a results element. Each property maps to one
 * child element. A null reference leaves its element out, while MaxRecords is governed by its
 * Specified flag.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Iscsi {
    [XmlRoot(ElementName = "iscsi-stats-get-iter")]
    public partial class IscsiStatsGetIter : NaApi<IscsiStatsGetIterResult> {
        private IscsiStatsInfo DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        /// <summary>
        /// XmlSerializer writes max-records only while this flag is true. The MaxRecords setter
        /// raises it on any assignment, including null, and only a caller writing false lowers it
        /// again.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private IscsiStatsInfo QueryField;
        private string TagField;
        [XmlElement(ElementName = "desired-attributes", IsNullable=false)]
        public IscsiStatsInfo DesiredAttributes { get { return this.DesiredAttributesField; } set { this.DesiredAttributesField = value; } }

        [XmlElement(ElementName = "max-records")]
        public global::System.Nullable<long> MaxRecords { get { return this.MaxRecordsField; } set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; } }

        [XmlElement(ElementName = "query", IsNullable=false)]
        public IscsiStatsInfo Query { get { return this.QueryField; } set { this.QueryField = value; } }

        [XmlElement(ElementName = "tag", DataType="string", IsNullable=false)]
        public string Tag { get { return this.TagField; } set { this.TagField = value; } }
    }

    [XmlRoot(ElementName = "results")]
    public partial class IscsiStatsGetIterResult : ApiResult {
        private IscsiStatsInfo[] AttributesListField;
        private string NextTagField;
        private global::System.Nullable<long> NumRecordsField;
        /// <summary>
        /// A null array leaves attributes-list out, and each entry is written or read as one
        /// iscsi-stats-info element.
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("iscsi-stats-info", IsNullable=false)]
        public IscsiStatsInfo[] AttributesList { get { return this.AttributesListField; } set { this.AttributesListField = value; } }

        [XmlElement(ElementName = "next-tag", DataType="string", IsNullable=false)]
        public string NextTag { get { return this.NextTagField; } set { this.NextTagField = value; } }

        [XmlElement(ElementName = "num-records")]
        public global::System.Nullable<long> NumRecords { get { return this.NumRecordsField; } set { this.NumRecordsField = value; } }
    }
}
