namespace GaldaLor.Filer.Snapvault {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Snapvault schedule retry options.
    /// </summary>
    [XmlRoot("snapvault-schedule-options")]
    public partial class SnapvaultScheduleOptions : NaSerializable {
        private string RetentionPeriodField;
        private int? TriesCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TriesCountSpecified;
        
        /// <summary>
        /// How long to retain a scheduled snapshot.
        /// </summary>
        [XmlElement("retention-period", IsNullable=false)]
        public string RetentionPeriod {
            get {
                return this.RetentionPeriodField;
            }
            set {
                // Text duration, not parsed here.
                this.RetentionPeriodField = value;
            }
        }
        
        /// <summary>
        /// How many successive initiation tries to make before giving up.
        /// </summary>
        [XmlElement("tries-count")]
        public int? TriesCount {
            get {
                return this.TriesCountField;
            }
            set {
                this.TriesCountField = value;
                // Counts total initiation tries before giving up.
                // SnapvaultSnapcreateOptions.TriesCount counts retries instead.
                this.TriesCountSpecified = true;
            }
        }
    }
}
