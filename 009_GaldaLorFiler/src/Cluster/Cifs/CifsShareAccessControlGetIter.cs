namespace GaldaLor.Filer.Cluster.Cifs {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Return iterator to list of share access-control entries. See below for more detailed
    /// description of available desired attributes and query attributes.
    /// </summary>
    [XmlRoot("cifs-share-access-control-get-iter")]
    public partial class CifsShareAccessControlGetIter : NaApi<CifsShareAccessControlGetIterResult> {
        private CifsShareAccessControl DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private CifsShareAccessControl QueryField;
        private string TagField;
        
        /// <summary>
        /// If specified, only those matching variables will be returned as part of the output.
        /// </summary>
        [XmlElement("desired-attributes")]
        public CifsShareAccessControl DesiredAttributes {
            // This is the same type as Query but has a different role. Fields set here choose
            // which attributes come back, while Query picks which entries match.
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
        public global::System.Nullable<long> MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                // Assigning any value, null included, marks max-records as specified, and this
                // setter never clears the flag. With the default of 20, 45 entries take three
                // calls returning 20, 20 and 5.
                this.MaxRecordsSpecified = true;
            }
        }
        
        /// <summary>
        /// A query that specifies which objects to return. A query could be specified on any
        /// number of attributes in the access-control entry. All cifs-share-access-control
        /// objects matching this query up to 'max-records' will be returned.
        /// </summary>
        [XmlElement("query")]
        public CifsShareAccessControl Query {
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        /// <summary>
        /// The tag element indicates where in the list of share access-control entries to
        /// start the current iteration.  The usual sequence of calls for the caller starts
        /// with setting tag to an empty string ("") to retrieve the first set of entries.
        /// If "next-tag" is returned in the output, the caller should use "next-tag" value in
        /// the next call to retrieve the next set of entries.  Once the last set
        /// of entries are returned, "next-tag" might still be set but it will be empty.
        /// </summary>
        [XmlElement("tag")]
        public string Tag {
            // Start with "" and then pass each NextTag back unchanged. A null tag omits the
            // element instead of sending an empty one.
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
}
