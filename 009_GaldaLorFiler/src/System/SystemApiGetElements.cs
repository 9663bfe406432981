namespace GaldaLor.Filer.System {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Given a list of API names, return info about each one. The output
    /// element specifies all API information. The information for API name x
    /// (one of a0, a1, ..., an) are in element xa. For each xi, i in [0,1,...n],
    /// we supply the information we have in the SYS_API hash table.
    /// </summary>
    [XmlRoot("system-api-get-elements")]
    public partial class SystemApiGetElements : NaApi<SystemApiGetElementsResult> {
        private string[] ApiListField;
        
        /// <summary>
        /// The list of API names. A name that does not exist in our API list
        /// will not generate and output information. Any number of names can
        /// be accepted.
        /// </summary>
        [XmlArray("api-list")]
        [XmlArrayItem("api-list-info")]
        public string[] ApiList {
            get {
                return this.ApiListField;
            }
            set {
                // Names the controller does not know produce no entry. So ApiEntries can be
                // shorter than this list, and results must be matched by name, not by index.
                this.ApiListField = value;
            }
        }
    }
    
    /// <summary>
    /// The detailed information for the API name.
    /// </summary>
    [XmlRoot("results")]
    public partial class SystemApiGetElementsResult : ApiResult {
        private SystemApiEntryInfo[] ApiEntriesField;
        
        /// <summary>
        /// Returned detailed information for individual API names.
        /// </summary>
        [XmlArray("api-entries")]
        [XmlArrayItem("system-api-entry-info")]
        public SystemApiEntryInfo[] ApiEntries {
            get {
                return this.ApiEntriesField;
            }
            set {
                // Null when the reply has no api-entries element. Its length need not equal
                // ApiList's.
                this.ApiEntriesField = value;
            }
        }
    }
}
