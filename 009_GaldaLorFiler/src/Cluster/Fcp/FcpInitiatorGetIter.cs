namespace GaldaLor.Filer.Cluster.Fcp {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Gets initiators of an fc adapter.
    /// This API is used for creating FC switch zone configuration.
    /// </summary>
    [XmlRoot("fcp-initiator-get-iter")]
    public partial class FcpInitiatorGetIter : NaApi<FcpInitiatorGetIterResult> {
        private FcpAdapterInitiatorsInfo DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private FcpAdapterInitiatorsInfo QueryField;
        private string TagField;
        /// <summary>
        /// Specify the desired attributes of the objects to be
        /// returned.
        /// </summary>
        [XmlElement("desired-attributes")]
        public FcpAdapterInitiatorsInfo DesiredAttributes {
            get {
                // FcpAdapterInitiatorsInfo here limits which fields are returned per adapter;
                // Query does the filtering.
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
                // Unassigned, the page size is the default of 20; an adapter list of 25 comes back
                // as 20 then 5.
                this.MaxRecordsSpecified = true;
            }
        }

        /// <summary>
        /// A query that specifies which objects to return.
        /// A query could be specified on any number of attributes in
        /// the objects.
        /// </summary>
        [XmlElement("query")]
        public FcpAdapterInitiatorsInfo Query {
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
                // Null for the first page, then the NextTag of the prior
                // FcpInitiatorGetIterResult.
                this.TagField = value;
            }
        }
    }

    [XmlRoot("results")]
    public partial class FcpInitiatorGetIterResult : ApiResult {
        private FcpAdapterInitiatorsInfo[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        /// <summary>
        /// Information for all fcp adapter entries.
        /// Each fcp adapter entry represents an fc adapter.
        /// </summary>

        [XmlArray("attributes-list")]
        [XmlArrayItem("fcp-adapter-initiators-info")]

        public FcpAdapterInitiatorsInfo[] AttributesList {
            get {
                // One entry per FC adapter. Null when the reply carried no attributes-list
                // element.
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }

        /// <summary>
        /// The tag to specify to fetch the next snapshot.
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag {
            get {
                // Pass back as Tag to fetch the next page of adapters.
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
                // The size of this page only, matching the length of AttributesList when both are
                // present.
                this.NumRecordsField = value;
            }
        }
    }
}
