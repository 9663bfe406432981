/*
 * Shelf data is mapped to XML in four classes. The first two are data records: an error record for
 * a shelf component and a record for one shelf bay. The other two form a request and result pair
 * for iterating ACP module details. The request class is tied to its result class through the
 * generic argument of NaApi. The result class carries the XML root name "results" and derives from
 * ApiResult. StorageShelfAcpModule plays two roles in the request: Query and DesiredAttributes.
 * The result returns StorageShelfAcpModule items inside an attributes-list wrapper, along with a
 * next tag and a record count.
 */
namespace GaldaLor.Filer.Cluster.StorageShelf {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    ///<para>
    /// Information about the errors associated with shelf.
    ///</para>
    ///</summary>
    [global::System.Xml.Serialization.XmlRootAttribute("storage-shelf-error-info")]
    public partial class StorageShelfErrorInfo : GaldaLor.NaSerializable {
        /// <summary>
        /// All seven members of the error record are strings, so error ids and severities are
        /// compared as text, and any of them is null when its element is missing.
        /// </summary>
        private string ComponentLocationField;
        private string CorrectiveActionField;
        private string ErrorIdField;
        private string ErrorSeverityField;
        private string ErrorTextField;
        private string ErrorTypeField;
        private string ShelfComponentField;
        [global::System.Xml.Serialization.XmlElementAttribute("component-location")]
        public string ComponentLocation {
            get {
                return this.ComponentLocationField;
            }
            set {
                this.ComponentLocationField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("corrective-action")]
        public string CorrectiveAction {
            get {
                return this.CorrectiveActionField;
            }
            set {
                this.CorrectiveActionField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("error-id")]
        public string ErrorId {
            get {
                return this.ErrorIdField;
            }
            set {
                this.ErrorIdField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("error-severity")]
        public string ErrorSeverity {
            get {
                return this.ErrorSeverityField;
            }
            set {
                this.ErrorSeverityField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("error-text")]
        public string ErrorText {
            get {
                return this.ErrorTextField;
            }
            set {
                this.ErrorTextField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("error-type")]
        public string ErrorType {
            get {
                return this.ErrorTypeField;
            }
            set {
                this.ErrorTypeField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("shelf-component")]
        public string ShelfComponent {
            get {
                return this.ShelfComponentField;
            }
            set {
                this.ShelfComponentField = value;
            }
        }
    }
    
    /// <summary>
    ///<para>Storage Shelf Bay</para>
    ///</summary>
    [global::System.Xml.Serialization.XmlRootAttribute("storage-shelf-bay-info")]
    public partial class StorageShelfBayInfo : GaldaLor.NaSerializable {
        /// <summary>
        /// Null here, with BayHasDiskSpecified false, means the XML did not say whether the bay
        /// holds a disk, which is a different case from false.
        /// </summary>
        private bool? BayHasDiskField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BayHasDiskSpecified;
        /// <summary>
        /// The bay id, operational status and type are strings; no numeric order of bays is implied
        /// by these members.
        /// </summary>
        private string BayIdField;
        private string BayOpStatusField;
        private string BayTypeField;
        [global::System.Xml.Serialization.XmlElementAttribute("bay-has-disk")]
        public bool? BayHasDisk {
            get {
                return this.BayHasDiskField;
            }
            set {
                this.BayHasDiskField = value;
                // Any assignment marks the flag, so a bay built in code with BayHasDisk = null
                // still counts as specified.
                this.BayHasDiskSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("bay-id")]
        public string BayId {
            get {
                return this.BayIdField;
            }
            set {
                this.BayIdField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("bay-op-status")]
        public string BayOpStatus {
            get {
                return this.BayOpStatusField;
            }
            set {
                this.BayOpStatusField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("bay-type")]
        public string BayType {
            get {
                return this.BayTypeField;
            }
            set {
                this.BayTypeField = value;
            }
        }
    }
    
    /// <summary>
    ///<para>
    /// Returns shelf acp module details.
    ///</para>
    ///</summary>
    ///
    /// <result>
    ///<para>
    ///The result element block contains child elements of<br/>
    /// <br/>
    /// attributes-list
    /// as defined by the storage-shelf-acp-module-get-iter API.
    ///</para>
    ///</result>
    [global::System.Xml.Serialization.XmlRootAttribute("storage-shelf-acp-module-get-iter")]
    public partial class StorageShelfAcpModuleGetIter : GaldaLor.NaApi<StorageShelfAcpModuleGetIterResult> {
        /// <summary>
        /// DesiredAttributes has the same type as Query, but it is written under a different
        /// element name. When it is left null, XmlSerializer omits the desired-attributes element
        /// from the request.
        /// </summary>
        private GaldaLor.Filer.Cluster.StorageShelf.StorageShelfAcpModule DesiredAttributesField;
        private long? MaxRecordsField;
        /// <summary>
        /// MaxRecords is optional. The request writes max-records only after the property has been
        /// assigned, because assignment is the only thing in this class that raises this flag.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        /// <summary>
        /// The query is a StorageShelfAcpModule instance written as a nested query element; a null
        /// query leaves the element out entirely.
        /// </summary>
        private GaldaLor.Filer.Cluster.StorageShelf.StorageShelfAcpModule QueryField;
        /// <summary>
        /// Tag is a plain string; the NextTag string from a StorageShelfAcpModuleGetIterResult has
        /// the same type and can be assigned here.
        /// </summary>
        private string TagField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public GaldaLor.Filer.Cluster.StorageShelf.StorageShelfAcpModule DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("max-records")]
        public long? MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("query")]
        public GaldaLor.Filer.Cluster.StorageShelf.StorageShelfAcpModule Query {
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
    
    /// <summary>
    ///<para>
    /// Information about shelf acp module details.
    ///</para>
    ///</summary>
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class StorageShelfAcpModuleGetIterResult : GaldaLor.ApiResult {
        /// <summary>
        /// If a response has no attributes-list element, this field stays null rather than becoming
        /// an empty array, so callers should check for null before reading Length.
        /// </summary>
        private GaldaLor.Filer.Cluster.StorageShelf.StorageShelfAcpModule[] AttributesListField;
        private string NextTagField;
        /// <summary>
        /// NumRecords has no Specified flag, and nothing in this class checks it against the length
        /// of AttributesList; the two values are read independently.
        /// </summary>
        private long? NumRecordsField;
        
        /// <summary>
        /// The two attributes together make XmlSerializer read and write one attributes-list
        /// wrapper that holds storage-shelf-acp-module items. A child element with any other name
        /// inside the wrapper is not bound to the array.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("storage-shelf-acp-module")]
        public GaldaLor.Filer.Cluster.StorageShelf.StorageShelfAcpModule[] AttributesList {
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag {
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("num-records")]
        public long? NumRecords {
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }
}
