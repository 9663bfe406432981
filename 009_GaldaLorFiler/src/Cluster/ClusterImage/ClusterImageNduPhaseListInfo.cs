namespace GaldaLor.Filer.Cluster.ClusterImage {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Details of an ndu-phase along with time taken for the phase, comments and status.
    /// </summary>
    [XmlRoot("cluster-image-ndu-phase-list-info")]
    public partial class ClusterImageNduPhaseListInfo : NaSerializable {
        private string DurationField;
        private string NduPhaseField;
        private string PhaseCommentsField;
        private string PhaseStatusField;
        
        /// <summary>
        /// Duration in seconds needed for this phase to execute
        /// </summary>
        [XmlElement("duration")]
        public string Duration {
            // The duration arrives as text, not a number, so parse it before doing arithmetic. A
            // phase that took ninety seconds reports "90", which is one and a half minutes.
            get {
                return this.DurationField;
            }
            set {
                this.DurationField = value;
            }
        }
        
        /// <summary>
        /// Name of each of the ndu phase in the list.
        /// </summary>
        [XmlElement("ndu-phase")]
        public string NduPhase {
            get {
                return this.NduPhaseField;
            }
            set {
                this.NduPhaseField = value;
            }
        }
        
        /// <summary>
        /// Any comments about the phase.
        /// </summary>
        [XmlElement("phase-comments")]
        public string PhaseComments {
            get {
                return this.PhaseCommentsField;
            }
            set {
                this.PhaseCommentsField = value;
            }
        }
        
        /// <summary>
        /// Status of a phase.
        /// </summary>
        [XmlElement("phase-status")]
        public string PhaseStatus {
            // Status, like the phase name and comments, is free text from the reply. Compare it as
            // a string rather than as a member of a fixed set.
            get {
                return this.PhaseStatusField;
            }
            set {
                this.PhaseStatusField = value;
            }
        }
    }
}
