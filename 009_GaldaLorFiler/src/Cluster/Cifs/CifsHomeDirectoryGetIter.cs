namespace GaldaLor.Filer.Cluster.Cifs {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Get the iterator of home directories
    /// </summary>
    [XmlRoot("cifs-home-directory-get-iter")]
    public partial class CifsHomeDirectoryGetIter : NaApi<CifsHomeDirectoryGetIterResult> {
        private CifsHomeDirectory DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private CifsHomeDirectory QueryField;
        private string TagField;
        /// <summary>
        /// Specify the desired attributes of the objects to be
        /// returned.
        /// </summary>
        [XmlElement("desired-attributes")]
        public CifsHomeDirectory DesiredAttributes {
            // CifsHomeDirectory selects returned fields here; the same type in Query filters them.
            get {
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
                // Unassigned, the default of 20 applies; 35 home directory entries come back as 20
                // then 15.
                this.MaxRecordsSpecified = true;
            }
        }

        /// <summary>
        /// A query that specifies which objects to return.
        /// A query could be specified on any number of attributes in
        /// the objects.
        /// </summary>
        [XmlElement("query")]
        public CifsHomeDirectory Query {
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
                // Null on the first call, then the NextTag from the prior
                // CifsHomeDirectoryGetIterResult.
                this.TagField = value;
            }
        }
    }

    [XmlRoot("results")]
    public partial class CifsHomeDirectoryGetIterResult : ApiResult {
        private CifsHomeDirectory[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        /// <summary>
        /// Information on all homedirs
        /// </summary>

        [XmlArray("attributes-list")]
        [XmlArrayItem("cifs-home-directory")]

        public CifsHomeDirectory[] AttributesList {
            get {
                // Null when the reply lacks attributes-list, so guard before iterating.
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
                return this.NextTagField;
            }
            set {
                // Becomes the Tag of the next request.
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
                // The size of this page, not the total number of home directories.
                this.NumRecordsField = value;
            }
        }
    }
}
