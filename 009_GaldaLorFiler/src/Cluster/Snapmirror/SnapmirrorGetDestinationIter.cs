/*
 * Maps a multi-record destination lookup to XML. The request carries a SnapmirrorDestinationInfo
 * query, a desired-attributes template of the same type, a max-records count and a tag string. The
 * reply returns an attributes-list array together with a num-records count and a next-tag string.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Snapmirror
{
	using System = global::System;
	[XmlRootAttribute("snapmirror-get-destination-iter")]
    public partial class SnapmirrorGetDestinationIter : NaApi<SnapmirrorGetDestinationIterResult>
    {
        private SnapmirrorDestinationInfo DesiredAttributesField;
        private Nullable<long> MaxRecordsField;
        /// <summary>
        /// MaxRecords is written only after its setter raises MaxRecordsSpecified. Setting it to 20
        /// sends &lt;max-records&gt;20&lt;/max-records&gt;, while a new request omits it.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private SnapmirrorDestinationInfo QueryField;
        private string TagField;
        [XmlElementAttribute("desired-attributes")]
        public SnapmirrorDestinationInfo DesiredAttributes
        {
            get { return this.DesiredAttributesField; }
            set { this.DesiredAttributesField = value; }
        }

        [XmlElementAttribute("max-records")]
        public Nullable<long> MaxRecords
        {
            get { return this.MaxRecordsField; }
            set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; }
        }

        [XmlElementAttribute("query")]
        public SnapmirrorDestinationInfo Query
        {
            get { return this.QueryField; }
            set { this.QueryField = value; }
        }

        [XmlElementAttribute("tag")]
        public string Tag
        {
            get { return this.TagField; }
            set { this.TagField = value; }
        }
    }

    [XmlRootAttribute("results")]
    public partial class SnapmirrorGetDestinationIterResult : ApiResult
    {
        private SnapmirrorDestinationInfo[] AttributesListField;
        private string NextTagField;
        /// <summary>
        /// Unlike MaxRecords in the request, NumRecords has no Specified flag, and an absent
        /// num-records element leaves it null.
        /// </summary>
        private Nullable<long> NumRecordsField;
        /// <summary>
        /// Items sit under attributes-list as snapmirror-destination-info elements. The array
        /// length comes from the XML and is not checked against NumRecords.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("snapmirror-destination-info")]
        public SnapmirrorDestinationInfo[] AttributesList
        {
            get { return this.AttributesListField; }
            set { this.AttributesListField = value; }
        }

        [XmlElementAttribute("next-tag")]
        public string NextTag
        {
            get { return this.NextTagField; }
            set { this.NextTagField = value; }
        }

        [XmlElementAttribute("num-records")]
        public Nullable<long> NumRecords
        {
            get { return this.NumRecordsField; }
            set { this.NumRecordsField = value; }
        }
    }
}
