namespace GaldaLor.Filer.Cluster.System {
    using System;
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    
    /// <summary>
    /// Gets the ontap image package info on each node in the cluster.
    /// </summary>
    [XmlRoot("system-image-package-get-iter")]
    public partial class SystemImagePackageGetIter : NaApi<GaldaLor.Filer.Cluster.System.SystemImagePackageGetIterResult> {
        private GaldaLor.Filer.Cluster.System.SystemImagePackageAttributes DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private GaldaLor.Filer.Cluster.System.SystemImagePackageAttributes QueryField;
        private string TagField;
        /// <summary>
        /// If present, specifies the desired attributes for ontap-image-version
        ///                 for each node in the cluster.
        ///                 If not present, all the attributes will be returned.
        /// </summary>
        [XmlElement("desired-attributes")]
        public GaldaLor.Filer.Cluster.System.SystemImagePackageAttributes DesiredAttributes {
            // Paging uses Tag "" first, then each NextTag passed back unchanged until it is
            // absent. A null value here omits the element, so all attributes return.
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        /// <summary>
        /// The maximum number of records to return in this call. Default: 20
        /// </summary>
        [XmlElement("max-records")]
        public long? MaxRecords {
            // The default of 20 applies only while this is unset. For example, 30 records at 20
            // per call take two calls returning 20 and 10.
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }
        
        /// <summary>
        /// If present, specifies the query to be performed to
        ///                 restrict output.
        /// </summary>
        [XmlElement("query")]
        public GaldaLor.Filer.Cluster.System.SystemImagePackageAttributes Query {
            // Same type as DesiredAttributes but used as a filter. Only its populated fields
            // restrict the output.
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        /// <summary>
        /// A value returned as "next-tag" in the output. This directs the API to
        ///                     continue building the list of attributes from the point where the previously returned list
        ///                     left off. Unless otherwise known, users of this API should set the value to "" on the input,
        ///                     as the "next-tag" returned as output can contain special values.
        /// </summary>
        [XmlElement("tag")]
        public string Tag {
            // Null omits the element, while "" sends an empty one. Use "" for the first call.
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
    
    /// <summary>
    /// Results for "system-image-package-get-iter" query.
    /// </summary>
    [XmlRoot("results")]
    public partial class SystemImagePackageGetIterResult : ApiResult {
        private GaldaLor.Filer.Cluster.System.SystemImagePackageAttributes[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        /// <summary>
        /// Attribute sets of the cluster package version info want to retrieve.
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("system-image-package-attributes")]
        public GaldaLor.Filer.Cluster.System.SystemImagePackageAttributes[] AttributesList {
            // Null when the reply has no attributes-list element, so check for null before
            // iterating.
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }
        
        /// <summary>
        /// Tag that doesn't have any data. If present in the output this API
        /// has been invoked again with last processed information.
        /// If not present, there are no more records to output.
        /// Optional - If not present, all records have been retrieved and output.
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag {
            // Null means every record has been returned. Any other value goes back unchanged as
            // Tag.
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
        
        /// <summary>
        /// Number of cluster ONTAP package information returned in each batch.
        /// </summary>
        [XmlElement("num-records")]
        public long? NumRecords {
            // Counts this batch only. This setter raises no specified flag.
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }
}
