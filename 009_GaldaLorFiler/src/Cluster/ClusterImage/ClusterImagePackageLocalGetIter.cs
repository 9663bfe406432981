namespace GaldaLor.Filer.Cluster.ClusterImage {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Retrieves all available update packages for the storage system
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("cluster-image-package-local-get-iter")]
    public partial class ClusterImagePackageLocalGetIter : GaldaLor.NaApi<ClusterImagePackageLocalGetIterResult> {
        private ClusterImagePackageLocalInfo DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private ClusterImagePackageLocalInfo QueryField;
        private string TagField;
        /// <summary>
        /// The DesiredAttributes element is optional. If provided,
        /// ONTAPI limits its response to the information represented by the attributes provided.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public ClusterImagePackageLocalInfo DesiredAttributes {
            // ClusterImagePackageLocalInfo serves both here and in Query. Here it chooses fields;
            // in Query it filters packages.
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        /// <summary>
        /// Maximum number of records to retrieve per call. Default: 20
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("max-records")]
        public System.Nullable<long> MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                // Any assignment sets MaxRecordsSpecified. Left unset, the server returns up to 20
                // packages per call.
                MaxRecordsSpecified = true;
            }
        }
        
        /// <summary>
        /// The QueryElement is optional. If provided, it must contain the
        /// values used to filter specific attributes returned.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("query")]
        public ClusterImagePackageLocalInfo Query {
            get {
                // Values set on this object filter the packages returned.
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        /// <summary>
        /// The Tag element is used to indicate where in the list of records to
        /// start fetching records.  If not supplied, the first records are
        /// fetched.  The records are sorted by component and version.  An
        /// appropriate Tag value is one returned in the opaque "next-tag" of this API.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                // Null starts at the first package. Records come sorted by component and version,
                // so later pages continue in that order. Pass back NextTag unchanged.
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute(ElementName="results")]
    public partial class ClusterImagePackageLocalGetIterResult : ApiResult {
        private ClusterImagePackageLocalInfo[] AttributesListField;
        private string NextTagField;
        private global::System.Nullable<long> NumRecordsField;
        /// <summary>
        /// Array of package info records
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("cluster-image-package-local-info")]
        public ClusterImagePackageLocalInfo[] AttributesList {
            get {
                // Null when the reply has no attributes-list element. Items map to
                // cluster-image-package-local-info.
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }
        
        /// <summary>
        /// If {Num // records} is non-zero, then the {Num // records}th record
        /// returned is the last record.  Otherwise, the opaque string
        /// contained in this element should be submitted back to the API as the
        /// contents of {Tag} element to continue from this pointto fetch
        /// the rest of the records.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag {
            get {
                // Opaque: send it back unchanged as Tag, and never build one by hand.
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
        
        /// <summary>
        /// The number of package info records in {Attributes // list}.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("num-records")]
        public System.Nullable<long> NumRecords {
            get {
                // Matches the item count of AttributesList in the same reply.
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }
}
