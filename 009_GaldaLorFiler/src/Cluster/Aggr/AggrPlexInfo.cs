namespace GaldaLor.Filer.Cluster.Aggr {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Information about a plex.
    /// </summary>
    [XmlRoot("aggr-plex-info")]
    public partial class AggrPlexInfo : NaSerializable {
        private AggrRaidgroupInfo[] AggrRaidgroupListField;
        private global::System.Nullable<bool> PlexIsOnlineField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PlexIsOnlineSpecified;
        private global::System.Nullable<bool> PlexIsResyncingField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PlexIsResyncingSpecified;
        private string PlexNameField;
        private global::System.Nullable<int> PlexPoolField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PlexPoolSpecified;
        private global::System.Nullable<int> PlexResyncLevelField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PlexResyncLevelSpecified;
        private global::System.Nullable<int> PlexResyncPercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PlexResyncPercentSpecified;
        private string PlexStatusField;
        
        /// <summary>
        /// RAID groups and their disks.
        /// </summary>
        [XmlArrayItem("aggr-raidgroup-info")]
        [XmlArray("aggr-raidgroup-list")]
        public AggrRaidgroupInfo[] AggrRaidgroupList {
            // Check for null before use. The serializer leaves this array unassigned when
            // aggr-raidgroup-list is missing from the reply.
            get {
                return this.AggrRaidgroupListField;
            }
            set {
                this.AggrRaidgroupListField = value;
            }
        }
        
        /// <summary>
        /// The plex is operational.
        /// </summary>
        [XmlElement("plex-is-online")]
        public System.Nullable<bool> PlexIsOnline {
            get {
                return this.PlexIsOnlineField;
            }
            set {
                this.PlexIsOnlineField = value;
                // The bool and numeric setters in this class raise their Specified flags. A null
                // still means the reply did not report the value.
                this.PlexIsOnlineSpecified = true;
            }
        }
        
        /// <summary>
        /// A resync of the plex is ongoing.
        /// </summary>
        [XmlElement("plex-is-resyncing")]
        public System.Nullable<bool> PlexIsResyncing {
            get {
                return this.PlexIsResyncingField;
            }
            set {
                this.PlexIsResyncingField = value;
                this.PlexIsResyncingSpecified = true;
            }
        }
        
        /// <summary>
        /// Name of a plex.
        /// </summary>
        [XmlElement("plex-name")]
        public string PlexName {
            get {
                return this.PlexNameField;
            }
            set {
                this.PlexNameField = value;
            }
        }
        
        /// <summary>
        /// Pool to which the plex is attached. For discrete disks, pool is 0. For multi-disk
        /// carriers, each pool serves a different failure domian (isolation zone).
        /// </summary>
        [XmlElement("plex-pool")]
        public System.Nullable<int> PlexPool {
            // Pool 0 is the discrete-disk case. Multi-disk carriers can report other pools, one
            // per failure domain.
            get {
                return this.PlexPoolField;
            }
            set {
                this.PlexPoolField = value;
                this.PlexPoolSpecified = true;
            }
        }
        
        /// <summary>
        /// Level of resync of the plex.
        /// </summary>
        [XmlElement("plex-resync-level")]
        public System.Nullable<int> PlexResyncLevel {
            get {
                return this.PlexResyncLevelField;
            }
            set {
                this.PlexResyncLevelField = value;
                this.PlexResyncLevelSpecified = true;
            }
        }
        
        /// <summary>
        /// Percentage of resync of the plex.
        /// </summary>
        [XmlElement("plex-resync-percent")]
        public System.Nullable<int> PlexResyncPercent {
            // An integer percent, so 75 means three quarters of the resync is done.
            get {
                return this.PlexResyncPercentField;
            }
            set {
                this.PlexResyncPercentField = value;
                this.PlexResyncPercentSpecified = true;
            }
        }
        
        /// <summary>
        /// INACTIVE, ACTIVE, DEGRADED or RECONSTRUCTING
        /// </summary>
        [XmlElement("plex-status")]
        public string PlexStatus {
            // Status is plain text, one of the four words listed above. Compare it as received
            // text.
            get {
                return this.PlexStatusField;
            }
            set {
                this.PlexStatusField = value;
            }
        }
    }
}
