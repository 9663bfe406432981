namespace GaldaLor.Filer.Cluster.FileDirectorySecurity {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Manages the retrieval of security descriptor DACL information for NTFS objects
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("file-directory-security-ntfs-dacl-get-iter")]
    public partial class FileDirectorySecurityNtfsDaclGetIter : GaldaLor.NaApi<FileDirectorySecurityNtfsDaclGetIterResult> {
        private FileDirectorySecurityNtfsDacl DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private FileDirectorySecurityNtfsDacl QueryField;
        private string TagField;
        /// <summary>
        /// The NTFS Security Descriptor DACL attributes that the caller wants to have set for every record
        /// that the query matches. The caller must have read access to the object being operated on.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public FileDirectorySecurityNtfsDacl DesiredAttributes {
            // Per the summary, the caller needs read access to each object. The same DACL type
            // serves both as the filter (Query) and as the field selector here.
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
        [System.Xml.Serialization.XmlElementAttribute("max-records")]
        public System.Nullable<long> MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                // Unset, the server uses its default of 20 records per call. Any assignment, null
                // included, sets MaxRecordsSpecified, and this setter never clears it again.
                MaxRecordsSpecified = true;
            }
        }
        
        /// <summary>
        /// The security descriptor DACL attributes that are used to select the NTFS objects
        /// for which we want to show DACL informations.  The caller must have read access on
        /// the object being operated on.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("query")]
        public FileDirectorySecurityNtfsDacl Query {
            // Query picks which NTFS objects are reported, while DesiredAttributes picks which
            // DACL fields each record carries.
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        /// <summary>
        /// Tag from a previous subsystem-get-iter call. Pass a non-empty value to continue iterating over the
        /// records. Once finished, users should call @next-tag to close the iterator as soon as possible. If the list of
        /// requested objects is large, users should split or limit the iteration using an additional query field (filter).
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            // Send the NextTag from the previous reply unchanged. The tag is opaque and is meant
            // only to be handed back to the server.
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute(ElementName="results")]
    public partial class FileDirectorySecurityNtfsDaclGetIterResult : ApiResult {
        private FileDirectorySecurityNtfsDacl[] AttributesListField;
        private string NextTagField;
        private global::System.Nullable<long> NumRecordsField;
        /// <summary>
        /// Attributes for requested objects.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("file-directory-security-ntfs-dacl")]
        public FileDirectorySecurityNtfsDacl[] AttributesList {
            // Null when the reply has no attributes-list element. Each item maps to a
            // file-directory-security-ntfs-dacl element.
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }
        
        /// <summary>
        /// Next tag to pass in to subsystem-get-iter to continue iterating through records.
        /// If not present, there are no more records.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag {
            // A null value after deserialization signals the end of the records. A non-null value
            // goes into the next request's Tag.
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
        
        /// <summary>
        /// Number of records returned.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("num-records")]
        public System.Nullable<long> NumRecords {
            // Example: with the default of 20 and 47 matching objects, successive replies report
            // 20, 20 and 7.
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }
}
