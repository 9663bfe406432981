namespace GaldaLor.Filer.Cluster.StoragePool {
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    
    /// <summary>
    /// Retrieves the list of storage pools that are available
    /// </summary>
    [XmlRoot("storage-pool-available-capacity-get-iter")]
    public partial class StoragePoolAvailableCapacityGetIter : NaApi<GaldaLor.Filer.Cluster.StoragePool.StoragePoolAvailableCapacityGetIterResult> {
        private GaldaLor.Filer.Cluster.StoragePool.StoragePoolAvailableCapacityInfo DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private GaldaLor.Filer.Cluster.StoragePool.StoragePoolAvailableCapacityInfo QueryField;
        private string TagField;
        /// <summary>
        /// If present, specifies the desired attributes for storage
        ///                                         pool for each node in the cluster. If not present, all
        ///                                         the attributes will be returned.
        /// </summary>
        [XmlElement("desired-attributes")]
        public GaldaLor.Filer.Cluster.StoragePool.StoragePoolAvailableCapacityInfo DesiredAttributes {
            // Paging uses Tag "" first, then each NextTag passed back unchanged until it is
            // absent. A null value omits the element, so all attributes return.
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
            // The default of 20 applies only while this is unset. For example, 50 pools take three
            // calls returning 20, 20 and 10.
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
        ///                             restrict output.
        /// </summary>
        [XmlElement("query")]
        public GaldaLor.Filer.Cluster.StoragePool.StoragePoolAvailableCapacityInfo Query {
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
        ///                                             continue building the list of attributes from the point where
        ///                                             the previously returned list left off. Unless otherwise
        ///                                             known, users of this API should set the value to "" the
        ///                                             input, as the "next-tag" returned as output can contain
        ///                                             special values.
        /// </summary>
        [XmlElement("tag")]
        public string Tag {
            // Null leaves the element out, while "" sends an empty one. Use "" for the first call.
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
}
