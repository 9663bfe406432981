/*
 * Node-level counterpart of the cluster check iterator, under the metrocluster-check-node-get-iter
 * root. It has the same request and reply layout, but uses MetroclusterCheckNodeInfo as the query,
 * desired-attributes and list entry type. The request class names its result type through NaApi,
 * and the reply is read from a results element.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Metrocluster {
    [XmlRoot(ElementName = "metrocluster-check-node-get-iter")]
    public partial class MetroclusterCheckNodeGetIter : NaApi<MetroclusterCheckNodeGetIterResult> {
        private MetroclusterCheckNodeInfo DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        /// <summary>
        /// Raised by the MaxRecords setter. Once true, max-records is sent until a caller sets this
        /// back to false.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private MetroclusterCheckNodeInfo QueryField;
        private string TagField;
        /// <summary>
        /// DesiredAttributes and Query are distinct properties, so one object can be assigned to
        /// both or two separate ones used.
        /// </summary>
        [XmlElement(ElementName = "desired-attributes", IsNullable=false)]
        public MetroclusterCheckNodeInfo DesiredAttributes { get { return this.DesiredAttributesField; } set { this.DesiredAttributesField = value; } }

        [XmlElement(ElementName = "max-records")]
        public global::System.Nullable<long> MaxRecords { get { return this.MaxRecordsField; } set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; } }

        [XmlElement(ElementName = "query", IsNullable=false)]
        public MetroclusterCheckNodeInfo Query { get { return this.QueryField; } set { this.QueryField = value; } }

        [XmlElement(ElementName = "tag", DataType="string", IsNullable=false)]
        public string Tag { get { return this.TagField; } set { this.TagField = value; } }
    }

    [XmlRoot(ElementName = "results")]
    public partial class MetroclusterCheckNodeGetIterResult : ApiResult {
        private MetroclusterCheckNodeInfo[] AttributesListField;
        private string NextTagField;
        private global::System.Nullable<long> NumRecordsField;
        /// <summary>
        /// A reply without attributes-list leaves this null.
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("metrocluster-check-node-info", IsNullable=false)]
        public MetroclusterCheckNodeInfo[] AttributesList { get { return this.AttributesListField; } set { this.AttributesListField = value; } }

        [XmlElement(ElementName = "next-tag", DataType="string", IsNullable=false)]
        public string NextTag { get { return this.NextTagField; } set { this.NextTagField = value; } }

        [XmlElement(ElementName = "num-records")]
        public global::System.Nullable<long> NumRecords { get { return this.NumRecordsField; } set { this.NumRecordsField = value; } }
    }
}
