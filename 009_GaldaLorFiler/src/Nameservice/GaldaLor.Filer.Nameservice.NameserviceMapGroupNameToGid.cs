namespace GaldaLor.Filer.Nameservice {
    using System = global::System;
    
    
    /// <summary>Request class for nameservice-map-group-name-to-gid</summary>
    /// <seealso cref="NameserviceMapGroupNameToGidResult"/>
    [System.Xml.Serialization.XmlRootAttribute("nameservice-map-group-name-to-gid")]
    public partial class NameserviceMapGroupNameToGid : GaldaLor.NaApi<GaldaLor.Filer.Nameservice.NameserviceMapGroupNameToGidResult> {
        private string GroupField;
        
        /// <summary>
        /// The group name is the lookup key sent to the system. A null name drops the group element
        /// and leaves an empty request root.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("group")]
        public string Group {
            get {
                return this.GroupField;
            }
            set {
                this.GroupField = value;
            }
        }
        
        /// <summary>
        /// Default constructor
        /// </summary>
        public NameserviceMapGroupNameToGid() {
        }
    }
    
    /* Response class for nameservice-map-group-name-to-gid */
    /// <summary>Response class for nameservice-map-group-name-to-gid, which contains:
    /// <p />
    /// <para>
    /// "gid": Group ID.
    /// </para></summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class NameserviceMapGroupNameToGidResult : GaldaLor.ApiResult {
        private global::System.Nullable<long> GidField;
        
        ///<summary>
        /// Gets/Sets Gid
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("gid")]
        public System.Nullable<long> Gid {
            // Gid is a nullable long, so an unsigned 32-bit id such as 4294967294 fits without
            // overflow.
            get {
                return this.GidField;
            }
            set {
                this.GidField = value;
            }
        }
   
        
        /// <summary>
        /// Default constructor
        /// </summary>
        public NameserviceMapGroupNameToGidResult() {
        }
    }
}
