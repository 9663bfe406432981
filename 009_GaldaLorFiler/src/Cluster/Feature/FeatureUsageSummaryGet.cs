namespace GaldaLor.Filer.Cluster.Feature {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Returns a usage summary for each feature.
    /// </summary>
    [XmlRoot("feature-usage-summary-get-iter")]
    public partial class FeatureUsageSummaryGetIter : NaApi<FeatureUsageSummaryGetIterResult> {
        private UsageSummaryInfo DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private UsageSummaryInfo QueryField;
        private string TagField;
        /// <summary>
        /// Specify the desired attributes of the objects to be
        /// returned.
        /// </summary>
        [XmlElement("desired-attributes")]
        public UsageSummaryInfo DesiredAttributes {
            get {
                // DesiredAttributes and Query share UsageSummaryInfo but do different jobs. The
                // first picks which fields come back; the second filters which records match.
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }

        /// <summary>
        /// The maximum number of records to return in this call.
        /// Default: 20
        /// </summary>
        [XmlElement("max-records")]
        public long? MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                // Left unassigned, the default of 20 applies. With 45 matching records that means
                // three calls, returning 20, 20 and 5.
                this.MaxRecordsSpecified = true;
            }
        }

        /// <summary>
        /// A query that specifies which objects to return.
        /// A query could be specified on any number of attributes in
        /// the objects.
        /// </summary>
        [XmlElement("query")]
        public UsageSummaryInfo Query {
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }

        /// <summary>
        /// Specify the tag from the last call.
        /// It is usually not specified for the first call. For
        /// subsequent calls, copy values from the 'next-tag'
        /// obtained from the previous call.
        /// </summary>
        [XmlElement("tag")]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                // Leave null on the first call. After that, pass the previous result's NextTag
                // back unchanged.
                this.TagField = value;
            }
        }
    }

    [XmlRoot("results")]
    public partial class FeatureUsageSummaryGetIterResult : ApiResult {
        private UsageSummaryInfo[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        /// <summary>
        /// Information for all usage-summary entries.
        /// Each feature that has a usage summary will have a
        /// corresponding usage-summary-info object. A feature's
        /// usage summary includes information such as whether the
        /// feature is licensed, configured, in use or an evaluation
        /// (including an expiration time).
        /// </summary>

        [XmlArray("attributes-list")]
        [XmlArrayItem("usage-summary-info")]

        public UsageSummaryInfo[] AttributesList {
            get {
                return this.AttributesListField;
            }
            set {
                // A reply without an attributes-list element leaves this null, so check for null
                // before iterating.
                this.AttributesListField = value;
            }
        }

        /// <summary>
        /// The tag to specify to fetch the next snapshot.
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag {
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }

        /// <summary>
        /// The number of records in the ' attributes-list'.
        /// </summary>
        [XmlElement("num-records")]
        public long? NumRecords {
            get {
                return this.NumRecordsField;
            }
            set {
                // Unlike MaxRecords in the request, this setter raises no Specified flag; null
                // only means the element was absent.
                this.NumRecordsField = value;
            }
        }
    }
}
