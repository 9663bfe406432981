namespace GaldaLor.Filer.Cluster.VserverPeer {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    ///Retrieves information about Vserver peer relationships.
    ///</summary>
    [XmlRoot("vserver-peer-get-iter")]
    public partial class VserverPeerGetIter : NaApi<VserverPeerGetIterResult> {
        private VserverPeerInfo DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private VserverPeerInfo QueryField;
        private string TagField;
        
        /// <summary>
        ///Specify the attributes that should be returned.
        ///If not present, all attributes for which information is available will be returned.
        ///If present, only the desired attributes for which information is available will be returned.
        ///</summary>
        [XmlElement("desired-attributes")]
        public VserverPeerInfo DesiredAttributes {
            // DesiredAttributes and Query share one type. Here the populated fields only choose
            // what comes back.
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        /// <summary>
        ///The maximum number of vserver-peer-info objects to return per call. The default value, if not specified, is 20.
        ///</summary>
        [XmlElement("max-records")]
        public long? MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                // If this is left unassigned, the default of 20 per call applies. Assigning any
                // value, even null, marks it specified.
                this.MaxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }
        
        /// <summary>
        ///A query that specifies which objects to return. A query is specified in the form of a vserver-peer-info object,
        ///populated with attributes to match against. All vserver-peer-info objects matching this query up to 'max-records'
        ///will be returned.
        ///</summary>
        [XmlElement("query")]
        public VserverPeerInfo Query {
            // The populated fields of this vserver-peer-info act as match criteria. Matches beyond
            // MaxRecords are reached through NextTag.
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        /// <summary>
        ///Tag from the previous vserver-peer-get-iter Zapi call. Pass it as it is.
        ///</summary>
        [XmlElement("tag")]
        public string Tag {
            // Leave this null on the first call. Later, pass the previous result's NextTag
            // unchanged.
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
    
    /// <summary>
    ///Results of <code>vserver-peer-get-iter</code> request.
    ///Contains all the elements returned in <a href="?file=./p/results+struct-results.html">
    ///<results> response</results></a>.
    ///</summary>
    [XmlRoot("results")]
    public partial class VserverPeerGetIterResult : ApiResult {
        private VserverPeerInfo[] AttributesListField;
        private string NextTagField;
        private long? NumRecordsField;
        
        /// <summary>
        ///List of attributes of the requested Vserver-peers that match the query, up to a maximum of 'max-records'. Please use
        ///'next-tag' if not all matching Vserver-peers are returned in 'attributes-list'.
        ///</summary>
        [XmlArrayItem("vserver-peer-info")]
        [XmlArray("attributes-list")]
        public VserverPeerInfo[] AttributesList {
            // If more peers match than MaxRecords, this holds only the first part. Follow NextTag
            // for the rest.
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }
        
        /// <summary>
        ///Tag for the next iterator call.
        ///</summary>
        [XmlElement("next-tag")]
        public string NextTag {
            // Copy this into the next request's Tag to continue the listing.
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
        
        /// <summary>
        ///The number of vserver-peer-info objects that were successfully returned.
        ///</summary>
        [XmlElement("num-records")]
        public long? NumRecords {
            // This counts only this page. For example, with the default of 20 and 45 matching
            // peers, the pages could hold 20, 20 and 5.
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }
}
