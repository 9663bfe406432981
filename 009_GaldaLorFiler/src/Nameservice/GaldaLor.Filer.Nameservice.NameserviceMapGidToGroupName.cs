namespace GaldaLor.Filer.Nameservice {
    using System = global::System;
    
    
    /// <summary>Request class for nameservice-map-gid-to-group-name</summary>
    /// <seealso cref="NameserviceMapGidToGroupNameResult"/>
    [System.Xml.Serialization.XmlRootAttribute("nameservice-map-gid-to-group-name")]
    public partial class NameserviceMapGidToGroupName : GaldaLor.NaApi<GaldaLor.Filer.Nameservice.NameserviceMapGidToGroupNameResult> {
        private global::System.Nullable<long> GidField;
        
        /// <summary>
        /// The gid is sent as a long, so ids above 2147483647, which are beyond int range, still
        /// serialize without overflow.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("gid")]
        public System.Nullable<long> Gid {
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
        public NameserviceMapGidToGroupName() {
        }
    }
    
    /* Response class for nameservice-map-gid-to-group-name */
    /// <summary>Response class for nameservice-map-gid-to-group-name, which contains:
    /// <p />
    /// <para>
    /// "group": Group name.
    /// </para></summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class NameserviceMapGidToGroupNameResult : GaldaLor.ApiResult {
        private string GroupField;
        
        ///<summary>
        /// Gets/Sets Group
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("group")]
        public string Group {
            // The group name comes back as plain text. This accessor does no trimming or case
            // change.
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
        public NameserviceMapGidToGroupNameResult() {
        }
    }
}
