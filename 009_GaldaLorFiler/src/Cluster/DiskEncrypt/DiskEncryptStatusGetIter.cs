namespace GaldaLor.Filer.Cluster.DiskEncrypt {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Retrieves a list of disks and their encryption upgrade
    /// status
    /// </summary>
    [XmlRoot("disk-encrypt-status-get-iter")]
    public partial class DiskEncryptStatusGetIter : NaApi<DiskEncryptStatusGetIterResult> {
        private DiskEncryptShowStatusInfo DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private DiskEncryptShowStatusInfo QueryField;
        private string TagField;
        /// <summary>
        /// Specify the desired attributes of the objects to be
        /// returned.
        /// </summary>
        [XmlElement("desired-attributes")]
        public DiskEncryptShowStatusInfo DesiredAttributes {
            get {
                // DiskEncryptShowStatusInfo doubles as the field selector here and as the filter
                // in Query.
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
                // Unassigned, the page holds up to 20 disks; 30 disks take two calls of 20 and 10.
                this.MaxRecordsSpecified = true;
            }
        }

        /// <summary>
        /// A query that specifies which objects to return.
        /// A query could be specified on any number of attributes in
        /// the objects.
        /// </summary>
        [XmlElement("query")]
        public DiskEncryptShowStatusInfo Query {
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
                // Null for the first call, then copy NextTag from the last
                // DiskEncryptStatusGetIterResult.
                this.TagField = value;
            }
        }
    }

    [XmlRoot("results")]
    public partial class DiskEncryptStatusGetIterResult : ApiResult {
        private DiskEncryptShowStatusInfo[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        /// <summary>
        /// List of disks and their encryption status
        /// </summary>

        [XmlArray("attributes-list")]
        [XmlArrayItem("disk-encrypt-show-status-info")]

        public DiskEncryptShowStatusInfo[] AttributesList {
            get {
                // One entry per disk with its encryption status. Null if the reply had no
                // attributes-list.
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
                // Becomes the Tag of the next request to continue the disk list.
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
                // The number of entries in this page, not the total number of disks.
                this.NumRecordsField = value;
            }
        }
    }
}
