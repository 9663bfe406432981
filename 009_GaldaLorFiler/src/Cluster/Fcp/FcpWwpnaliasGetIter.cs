namespace GaldaLor.Filer.Cluster.Fcp {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Returns alias information for each of the alias configured at
    /// a node
    /// </summary>
    [XmlRoot("fcp-wwpnalias-get-iter")]
    public partial class FcpWwpnaliasGetIter : NaApi<FcpWwpnaliasGetIterResult> {
        private AliasesInfo DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private AliasesInfo QueryField;
        private string TagField;
        /// <summary>
        /// Specify the desired attributes of the objects to be
        /// returned.
        /// </summary>
        [XmlElement("desired-attributes")]
        public AliasesInfo DesiredAttributes {
            get {
                // Same AliasesInfo type as Query. Here it chooses which alias fields come back,
                // not which aliases match.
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
                // With the default of 20 and, say, 50 aliases, paging takes three calls of 20, 20
                // and 10.
                this.MaxRecordsSpecified = true;
            }
        }

        /// <summary>
        /// A query that specifies which objects to return.
        /// A query could be specified on any number of attributes in
        /// the objects.
        /// </summary>
        [XmlElement("query")]
        public AliasesInfo Query {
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
                // Empty on the first call. On each later call, copy NextTag from the previous
                // FcpWwpnaliasGetIterResult.
                this.TagField = value;
            }
        }
    }

    [XmlRoot("results")]
    public partial class FcpWwpnaliasGetIterResult : ApiResult {
        private AliasesInfo[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        /// <summary>
        /// Information for all configured wwpn-aliases.
        /// Each wwpn-alias object consists of the following
        /// attributes, as seen in the output of the CLI command
        /// fcp wwpn-alias show:
        /// 
        /// node-name - The cluster node name on which the alias is
        /// defined.
        /// 
        /// alias - The alias name.
        /// 
        /// alias-wwpn - The super wwpn associated with the alias.
        /// </summary>

        [XmlArray("attributes-list")]
        [XmlArrayItem("aliases-info")]

        public AliasesInfo[] AttributesList {
            get {
                // Each AliasesInfo carries the node-name, alias and alias-wwpn described above.
                // The list is null when the reply held no attributes-list.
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
                // Feed this into Tag of the next FcpWwpnaliasGetIter to continue from where this
                // page stopped.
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
                // Counts only the entries in this reply's attributes-list, not every matching
                // alias.
                this.NumRecordsField = value;
            }
        }
    }
}
