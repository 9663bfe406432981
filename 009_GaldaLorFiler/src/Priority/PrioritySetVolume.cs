namespace GaldaLor.Filer.Priority {
    
    /// <summary>
    /// Sets protocol, level, and nvlog priorities
    /// for an existing priority volume.
    /// 
    /// Either the priority/cache_policy or the
    /// priority/level setting is required. This API
    /// operates on the priority file.
    /// 
    /// </summary>
    /// <param name="CachePolicy">
    /// This argument determines the relative priorities
    /// that this volume can use for cache space within
    /// its priority level (VOLUME_CACHE_POLICY_XXX). The Data
    /// ONTAP return an EINVAL error if the user enters
    /// an unexpected value.
    /// 
    /// For DATA ONTAP 6.5.1 and later and for Control-Cache
    /// priority, this argument determines the relative priorities
    /// that this volume can use for cache space within the volume.
    /// This API returns an EINVAL error if the user enters an
    /// unexpected value.
    /// 
    /// The strings are VALID ONLY for Control-Cache priority
    /// in ONTAP version 6.5.1 and later.
    /// <bal>
    ///     <strong>keep-xyz:</strong> No influence working on read/write cache.
    ///     <strong>reuse-xyz:</strong> reused but not compete for storing blocks in cache.
    ///     <strong>retain-xyz:</strong> will retain more metadata.
    ///     <strong>stream-xyz:</strong> the data is not very likely to be accessed twice.
    /// </bal></param>
    /// <param name="Level">
    /// The protection PROTECTION_XXX level of a priority volume. 
    /// "PROTECTION_DEFAULT" means you will not see this
    /// setting to fill out.
    /// </param>
    /// <param name="NvlogLimit">
    /// The nvlog priority from 20 to 60. This is how much space should
    /// be reserved for logging messages.
    /// 
    /// </param>
    /// <param name="Service">
    /// The protocol for a priority volume.
    /// 
    /// </param>
    /// <param name="System">
    /// The cache privilege only from 1 to 100. This is how
    /// important cache blocks for the volume are compared to
    /// cache blocks for other services.
    /// 
    /// </param>
    /// <param name="SystemReadLimit">
    /// The percentage from 0 to 100. 
    /// The same as volume reads read ahead.
    /// 
    /// </param>
    /// <param name="UserReadLimit">
    /// The percentage from 0 to 100. 
    /// The same as volume reads read ahead.
    /// 
    /// </param>
    /// <param name="Volume">
    /// Specified priority volume.
    /// 
    /// </param>
    [global::System.Xml.Serialization.XmlRootAttribute("priority-set-volume")]
    public partial class PrioritySetVolume : global::GaldaLor.NaApi<global::GaldaLor.Filer.Priority.PrioritySetVolumeResult> {
        private string CachePolicyField;
        private long? LevelField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LevelSpecified;
        private long? NvlogLimitField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NvlogLimitSpecified;
        private string ServiceField;
        private long? SystemField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SystemSpecified;
        private long? SystemReadLimitField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SystemReadLimitSpecified;
        private long? UserReadLimitField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UserReadLimitSpecified;
        private string VolumeField;
        /// <summary>
        /// Either CachePolicy or Level must be supplied. An unexpected value is rejected by the
        /// filer with EINVAL, not checked here.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("cache-policy")]
        public string CachePolicy {
            get {
                return this.CachePolicyField;
            }
            set {
                this.CachePolicyField = value;
            }
        }
        
        /// <summary>
        /// Assigning this raises LevelSpecified on every assignment, including null.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("level")]
        public long? Level {
            get {
                return this.LevelField;
            }
            set {
                this.LevelField = value;
                this.LevelSpecified = true;
            }
        }
        
        /// <summary>
        /// Documented range is 20 to 60. Nothing here enforces it, and assigning raises
        /// NvlogLimitSpecified even for null.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("nvlog-limit")]
        public long? NvlogLimit {
            get {
                return this.NvlogLimitField;
            }
            set {
                this.NvlogLimitField = value;
                this.NvlogLimitSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("service")]
        public string Service {
            get {
                return this.ServiceField;
            }
            set {
                this.ServiceField = value;
            }
        }
        
        /// <summary>
        /// Documented range is 1 to 100. Inside this class the bare name System means this
        /// property, which is another reason the type references in these files go through
        /// global::.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("system")]
        public long? System {
            get {
                return this.SystemField;
            }
            set {
                this.SystemField = value;
                this.SystemSpecified = true;
            }
        }
        
        /// <summary>
        /// Percentage from 0 to 100. It is not range-checked here, and assigning raises
        /// SystemReadLimitSpecified.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("system-read-limit")]
        public long? SystemReadLimit {
            get {
                return this.SystemReadLimitField;
            }
            set {
                this.SystemReadLimitField = value;
                this.SystemReadLimitSpecified = true;
            }
        }
        
        /// <summary>
        /// Percentage from 0 to 100. It is not range-checked here, and assigning raises
        /// UserReadLimitSpecified.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("user-read-limit")]
        public long? UserReadLimit {
            get {
                return this.UserReadLimitField;
            }
            set {
                this.UserReadLimitField = value;
                this.UserReadLimitSpecified = true;
            }
        }
        
        /// <summary>
        /// Names an existing priority volume.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("volume")]
        public string Volume {
            get {
                return this.VolumeField;
            }
            set {
                this.VolumeField = value;
            }
        }
    }
}
