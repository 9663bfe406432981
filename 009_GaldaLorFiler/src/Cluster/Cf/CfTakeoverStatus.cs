namespace GaldaLor.Filer.Cluster.Cf {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Use this API to get the takeover status of an HA pair.
    /// </summary>

    [XmlRoot("cf-takeover-status")]
    public partial class CfTakeoverStatus : global::GaldaLor.NaApi<CfTakeoverStatusResult>
    {
        private TakeoverStatus DesiredAttributesField;
        private int? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private TakeoverStatus QueryField;
        private string TagField;

        [XmlElement("desired-attributes")]
        public TakeoverStatus DesiredAttributes {
            get { return DesiredAttributesField; }
            set { DesiredAttributesField = value; }
        }
        
        /// <summary>
        /// The maximum number of records to return in this call. Default: 20
        /// </summary>
        
        [XmlElement("max-records")]
        public int? MaxRecords {
            get { return MaxRecordsField; }
            // Typed int? here, where the other iterators use long?. The Specified flag is set on
            // every assignment, null included.
            set { MaxRecordsField = value; MaxRecordsSpecified = true; }
        }
        
        [XmlElement("query")]
        public TakeoverStatus Query {
            get { return QueryField; }
            set { QueryField = value; }
        }
        
        /// <summary>
        /// Tag from a previous call to "cf-takeover-status".
        /// </summary>
        
        [XmlElement("tag")]
        public string Tag {
            get { return TagField; }
            // Pass the previous result's NextTag here to continue paging.
            set { TagField = value; }
        }
    }

    /// <summary>
    /// ZAPI results for the <see cref="CfTakeoverStatus"/> API.
    /// </summary>

    [XmlRoot("results")]
    public partial class CfTakeoverStatusResult : global::GaldaLor.ApiResult
    {
        private TakeoverStatus[] AttributesListField;
        private string NextTagField;
        private int? NumRecordsField;

        [XmlArray("attributes-list")]
        [XmlArrayItem("takeover-status")]
        public TakeoverStatus[] AttributesList {
            get { return AttributesListField; }
            // Null when the response has no attributes-list.
            set { AttributesListField = value; }
        }
        
        /// <summary>
        /// Tag for next call
        /// </summary>
        
        [XmlElement("next-tag")]
        public string NextTag {
            get { return NextTagField; }
            set { NextTagField = value; }
        }
        
        /// <summary>
        /// Number of records returned
        /// </summary>
        
        [XmlElement("num-records")]
        public int? NumRecords {
            get { return NumRecordsField; }
            // Counts this call's records only, and is int? to match MaxRecords.
            set { NumRecordsField = value; }
        }
    }
}
