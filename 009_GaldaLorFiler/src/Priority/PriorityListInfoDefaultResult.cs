namespace GaldaLor.Filer.Priority {
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class PriorityListInfoDefaultResult : global::GaldaLor.ApiResult {
        private long? LevelField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LevelSpecified;
        private long? NvlogLimitField;
        private long? SystemField;
        private long? SystemReadLimitField;
        private long? UserReadLimitField;
        /// <summary>
        /// Specifies the protection level of the priority volume.
        /// The normally visible setting will be PROTECTION_DEFAULT.
        /// 
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("level")]
        public long? Level {
            // Assigning this raises LevelSpecified, even for null. The other members of this
            // result raise no flag.
            get {
                return this.LevelField;
            }
            set {
                this.LevelField = value;
                this.LevelSpecified = true;
            }
        }
        
        /// <summary>
        /// Specifies the number of nonvolatile memory log cache blocks
        /// this volume was assigned. The normal values will range from
        /// 0 through 10.
        /// 
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("nvlog-limit")]
        public long? NvlogLimit {
            // Documented normal range is 0 through 10 cache blocks.
            get {
                return this.NvlogLimitField;
            }
            set {
                this.NvlogLimitField = value;
            }
        }
        
        /// <summary>
        /// Specifies the priority level in logging messages.
        /// Higher values are more important; 1 through 100.
        /// 
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("system")]
        public long? System {
            // Higher is more important; the documented range is 1 through 100. Inside this class
            // the bare name System refers to this property.
            get {
                return this.SystemField;
            }
            set {
                this.SystemField = value;
            }
        }
        
        /// <summary>
        /// Specifies the class of service level at which system requests would
        /// insert blocks in the cache. This item does not apply
        /// to FlexCache volumes.
        /// 
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("system-read-limit")]
        public long? SystemReadLimit {
            // Does not apply to FlexCache volumes, so the value is not meaningful for them.
            get {
                return this.SystemReadLimitField;
            }
            set {
                this.SystemReadLimitField = value;
            }
        }
        
        /// <summary>
        /// Specifies the class of service level at which user requests
        /// would insert blocks in the cache. This item does not
        /// apply to FlexCache volumes.
        /// 
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("user-read-limit")]
        public long? UserReadLimit {
            // Does not apply to FlexCache volumes, so the value is not meaningful for them.
            get {
                return this.UserReadLimitField;
            }
            set {
                this.UserReadLimitField = value;
            }
        }
    }
}
