/*
 * Maps the metrocluster-check-cluster-get-iter request and reply. The request holds an optional
 * MetroclusterCheckClusterInfo query and desired-attributes object, a record cap and a tag.
 * NaApi's type argument binds it to MetroclusterCheckClusterGetIterResult, which is read from a
 * results element with a list of MetroclusterCheckClusterInfo entries, a next tag and a record
 * count.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Metrocluster {
    [XmlRoot(ElementName = "metrocluster-check-cluster-get-iter")]
    public partial class MetroclusterCheckClusterGetIter : NaApi<MetroclusterCheckClusterGetIterResult> {
        private MetroclusterCheckClusterInfo DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        /// <summary>
        /// MaxRecords is the only request member with a Specified flag. The other three are
        /// references and drop out of the XML when null.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private MetroclusterCheckClusterInfo QueryField;
        private string TagField;
        [XmlElement(ElementName = "desired-attributes", IsNullable=false)]
        public MetroclusterCheckClusterInfo DesiredAttributes { get { return this.DesiredAttributesField; } set { this.DesiredAttributesField = value; } }

        [XmlElement(ElementName = "max-records")]
        public global::System.Nullable<long> MaxRecords { get { return this.MaxRecordsField; } set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; } }

        [XmlElement(ElementName = "query", IsNullable=false)]
        public MetroclusterCheckClusterInfo Query { get { return this.QueryField; } set { this.QueryField = value; } }

        [XmlElement(ElementName = "tag", DataType="string", IsNullable=false)]
        public string Tag { get { return this.TagField; } set { this.TagField = value; } }
    }

    [XmlRoot(ElementName = "results")]
    public partial class MetroclusterCheckClusterGetIterResult : ApiResult {
        private MetroclusterCheckClusterInfo[] AttributesListField;
        private string NextTagField;
        /// <summary>
        /// This field has no flag, so whether num-records was present is known only from
        /// NumRecords.HasValue.
        /// </summary>
        private global::System.Nullable<long> NumRecordsField;
        /// <summary>
        /// Entries keep the order of the metrocluster-check-cluster-info elements in the reply.
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("metrocluster-check-cluster-info", IsNullable=false)]
        public MetroclusterCheckClusterInfo[] AttributesList { get { return this.AttributesListField; } set { this.AttributesListField = value; } }

        [XmlElement(ElementName = "next-tag", DataType="string", IsNullable=false)]
        public string NextTag { get { return this.NextTagField; } set { this.NextTagField = value; } }

        [XmlElement(ElementName = "num-records")]
        public global::System.Nullable<long> NumRecords { get { return this.NumRecordsField; } set { this.NumRecordsField = value; } }
    }
}
