namespace GaldaLor.Filer.Cluster.Aggr {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Scrubbing an aggregate verifies the contents of all blocks and corrects any media errors encountered. This API starts scrubbing of all plexes and RAID groups unless plex and Raid Group are specified. When scrubbing an aggregate where RAID SyncMirror is enabled, if plex is not specified, scrubbing happens on all plexes. On an aggregate where RAID SyncMirror is not enabled, scrubbing of the specified plex will not happen. If plex is specified, only that plex will be scrubbed. If no raid groups are specified, the entire plex will be scrubbed.
    /// </summary>

    [XmlRoot("aggr-scrub-start")]
    public partial class AggrScrubStart : global::GaldaLor.NaApi<AggrScrubStartResult>
    {
        private string AggregateField;
        private string PlexField;
        private string RaidgroupField;

        /// <summary>
        /// Name of the aggregate which is to be scrubbed.
        /// </summary>
        
        [XmlElement("aggregate")]
        public string Aggregate {
            get { return AggregateField; }
            set { AggregateField = value; }
        }
        
        /// <summary>
        /// Name of the plex within Aggregate.
        /// </summary>
        
        [XmlElement("plex")]
        public string Plex {
            get { return PlexField; }
            // Null scrubs all plexes when SyncMirror is enabled. Without SyncMirror, a named plex
            // is not scrubbed at all.
            set { PlexField = value; }
        }
        
        /// <summary>
        /// Name of a single RAID group to scrub.
        /// </summary>
        
        [XmlElement("raidgroup")]
        public string Raidgroup {
            get { return RaidgroupField; }
            // Null scrubs the whole plex. A name limits the scrub to that one RAID group.
            set { RaidgroupField = value; }
        }
    }

    /// <summary>
    /// ZAPI results for the <see cref="AggrScrubStart"/> API.
    /// </summary>

    [XmlRoot("results")]
    public class AggrScrubStartResult : global::GaldaLor.ApiResult
    {
    }
}
