namespace GaldaLor.Filer.Cluster.Aggr {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Stop a currently running media scrub on the specified aggregate, plex or RAID group.
    /// If no aggregate, plex or RAID group is specified, the system-wide media scrub is
    /// stopped.
    /// </summary>
    [XmlRoot("aggr-scrub-stop")]
    public partial class AggrScrubStop : NaApi<AggrScrubStopResult> {
        private string AggregateField;
        private string PlexField;
        private string RaidgroupField;
        
        /// <summary>
        /// Name of the Aggregate to be stopped for the scrubbing. The system-wide scrub is
        /// performed by default.
        /// </summary>
        [XmlElement("aggregate")]
        public string Aggregate {
            // Leaving all three names null omits them from the request, which is how the
            // system-wide scrub is chosen. Nothing in this class enforces the aggregate, plex and
            // raid group nesting.
            get {
                return this.AggregateField;
            }
            set {
                this.AggregateField = value;
            }
        }
        
        /// <summary>
        /// Name of the plex to be stopped from scrubbing.
        /// May only be specified if an aggregate has also been specified.
        /// </summary>
        [XmlElement("plex")]
        public string Plex {
            get {
                return this.PlexField;
            }
            set {
                this.PlexField = value;
            }
        }
        
        /// <summary>
        /// Name of the RAID group to be stopped for scrubbing. May only be specified if an
        /// aggregate and plex have also been specified.
        /// </summary>
        [XmlElement("raidgroup")]
        public string Raidgroup {
            get {
                return this.RaidgroupField;
            }
            set {
                this.RaidgroupField = value;
            }
        }
    }
}
