namespace GaldaLor.Filer.Cluster.ClusterImage {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Gets the node or cluster update history
    /// </summary>
    [XmlRoot("cluster-image-update-history-get-iter")]
    public partial class ClusterImageUpdateHistoryGetIter : NaApi<ClusterImageUpdateHistoryGetIterResult> {
        private ClusterUpdateHistoryInfo DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private ClusterUpdateHistoryInfo QueryField;
        private string TagField;
        /// <summary>
        /// Specify the desired attributes of the objects to be
        /// returned.
        /// </summary>
        [XmlElement("desired-attributes")]
        public ClusterUpdateHistoryInfo DesiredAttributes {
            get {
                // ClusterUpdateHistoryInfo picks the returned fields here and filters records in
                // Query.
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
                // Unassigned, 20 history entries come per call; 41 entries take three calls of 20,
                // 20 and 1.
                this.MaxRecordsSpecified = true;
            }
        }

        /// <summary>
        /// A query that specifies which objects to return.
        /// A query could be specified on any number of attributes in
        /// the objects.
        /// </summary>
        [XmlElement("query")]
        public ClusterUpdateHistoryInfo Query {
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
                // Null for the first call, then the NextTag of the previous
                // ClusterImageUpdateHistoryGetIterResult.
                this.TagField = value;
            }
        }
    }

    [XmlRoot("results")]
    public partial class ClusterImageUpdateHistoryGetIterResult : ApiResult {
        private ClusterUpdateHistoryInfo[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        /// <summary>
        /// Collections of update history
        /// </summary>

        [XmlArray("attributes-list")]
        [XmlArrayItem("cluster-update-history-info")]

        public ClusterUpdateHistoryInfo[] AttributesList {
            get {
                // Null when the reply has no attributes-list element, for example when there is no
                // history to return.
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
                // Copy into Tag to read the next page of history.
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
                // Counts this page's entries only.
                this.NumRecordsField = value;
            }
        }
    }

    /// <summary>
    /// Information about the packages that are on the local node.
    /// </summary>
    [XmlRoot("cluster-image-package-local-info")]
    public partial class ClusterImagePackageLocalInfo : NaSerializable {
        private int PackageBuildTimeField;
        private PackageDetailsInfo[] PackageDetailsField;
        private string PackageVersionField;
        /// <summary>
        /// The timestamp of when the software packages were built.
        /// </summary>
        [XmlElement("package-build-time")]
        public int PackageBuildTime {
            get {
                // The build timestamp is a plain int with no null state, so an absent element
                // reads as 0.
                return this.PackageBuildTimeField;
            }
            set {
                this.PackageBuildTimeField = value;
            }
        }

        /// <summary>
        /// Version numbers of packages installed on this node
        /// </summary>

        [XmlArray("package-details")]
        [XmlArrayItem("package-details-info")]

        public PackageDetailsInfo[] PackageDetails {
            get {
                // One package-details-info per package. PackageVersion below describes the set as
                // a whole.
                return this.PackageDetailsField;
            }
            set {
                this.PackageDetailsField = value;
            }
        }

        /// <summary>
        /// Version number of software package as a whole.
        /// </summary>
        [XmlElement("package-version")]
        public string PackageVersion {
            get {
                return this.PackageVersionField;
            }
            set {
                this.PackageVersionField = value;
            }
        }
    }
}
