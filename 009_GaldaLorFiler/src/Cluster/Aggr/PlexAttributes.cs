using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Aggr {
    using System = global::System;
    /// <summary>
    /// Attributes of a plex.
    /// </summary>
    [Serializable()]
    [XmlRoot("plex-attributes")]
    public class PlexAttributes: NaSerializable {
        /// <summary>
        /// Null means the response had no is-online element. It must not be read as the plex being
        /// offline.
        /// </summary>
        private System.Nullable<bool> isOnline;
        
        private System.Nullable<bool> isResyncing;
        
        /// <summary>
        /// Read as an integer, so only numeric pool text parses into this field.
        /// </summary>
        private System.Nullable<int> pool;
        
        private System.Nullable<int> resyncLevel;
        
        /// <summary>
        /// Percentage from 0 to 100 as reported. Check IsResyncing alongside it, since a stale
        /// value is possible when no resync runs.
        /// </summary>
        private System.Nullable<int> resyncingPercentage;
        
        /// <summary>
        /// Is the plex online.
        /// </summary>
        [XmlElement("is-online")]
        public System.Nullable<bool> IsOnline {
            get { return isOnline; }
            // As in the other types, the flag is set on every assignment, null included.
            set { isOnline = value; IsOnlineSpecified = true; }
        }
        
        /// <summary>
        /// Is the plex being resynced.
        /// </summary>
        [XmlElement("is-resyncing")]
        public System.Nullable<bool> IsResyncing {
            get { return isResyncing; }
            // XmlSerializer sets IsResyncingSpecified when it reads the element, so after
            // deserialization the flag shows whether the response carried it.
            set { isResyncing = value; IsResyncingSpecified = true; }
        }
        
        /// <summary>
        /// Name of the plex.
        /// </summary>
        [XmlElement("plex-name")]
        public string PlexName { get; set; }
        
        /// <summary>
        /// Status of the plex.
        /// </summary>
        [XmlElement("plex-status")]
        public string PlexStatus { get; set; }
        
        /// <summary>
        /// 
        /// Displays the pool id. If the id is unknown due to
		///    unavailbility of the disk, it is denoted by "-" Possible
		///    valid names are: Pool0, Pool1.  The name can be NULL
		///    if the information is not present in the plex.
        /// </summary>
        [XmlElement("pool")]
        public System.Nullable<int> Pool {
            get { return pool; }
            // Null is the expected state when the pool is unknown, so test HasValue before using
            // Value.
            set { pool = value; PoolSpecified = true; }
        }
        
        /// <summary>
        /// List of raidgroups in the plex.
        /// </summary>
        [XmlArray("raidgroups")]
        [XmlArrayItem("raidgroup-attributes")]
        public RaidgroupAttributes[] Raidgroups { get; set; }
        
        /// <summary>
        /// Amount of resource used for running a resyncing process
		///     in the plex.
        /// </summary>
        [XmlElement("resync-level")]
        public System.Nullable<int> ResyncLevel {
            get { return resyncLevel; }
            // The resync-level element is written only once ResyncLevel has been assigned.
            set { resyncLevel = value; ResyncLevelSpecified = true; }
        }
        
        /// <summary>
        /// Percentage of the resyncing plex that has been completed.
        /// </summary>
        [XmlElement("resyncing-percentage")]
        public System.Nullable<int> ResyncingPercentage {
            get { return resyncingPercentage; }
            // Same flag rule as ResyncLevel.
            set { resyncingPercentage = value; ResyncingPercentageSpecified = true; }
        }
        
        /// <summary>
        /// Indicates whether element IsOnline is specified; used for XML serialization.
        /// </summary>
        [XmlIgnore()]
        public bool IsOnlineSpecified;
        
        /// <summary>
        /// Indicates whether element IsResyncing is specified; used for XML serialization.
        /// </summary>
        [XmlIgnore()]
        public bool IsResyncingSpecified;
        
        /// <summary>
        /// Indicates whether element Pool is specified; used for XML serialization.
        /// </summary>
        [XmlIgnore()]
        public bool PoolSpecified;
        
        /// <summary>
        /// Indicates whether element ResyncLevel is specified; used for XML serialization.
        /// </summary>
        [XmlIgnore()]
        public bool ResyncLevelSpecified;
        
        /// <summary>
        /// Indicates whether element ResyncingPercentage is specified; used for XML serialization.
        /// </summary>
        [XmlIgnore()]
        public bool ResyncingPercentageSpecified;
        
    }
}
