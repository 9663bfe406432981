namespace GaldaLor.Filer.Cluster.Lun {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Information about a given copy job.
    /// </summary>
    [XmlRoot("lun-copy-info")]
    public partial class LunCopyInfo : NaSerializable {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsDestinationReadySpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsPromotedEarlySpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSnapshotFencedSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LunIndexSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ProgressPercentSpecified;
        
        /// <summary>
        /// CutoverTime, ElapsedTime, MaxThroughput, ScannerProgress and ScannerTotal are not
        /// nullable and have no specified flag. An element missing from the response therefore
        /// reads as 0 and cannot be told apart from a real zero.
        /// </summary>
        private long CutoverTimeField;
        
        private string DestinationPathField;
        
        private string DestinationVserverField;
        
        /// <summary>
        /// Given in seconds. For example, 3725 is 1 h 2 min 5 s.
        /// </summary>
        private long ElapsedTimeField;
        
        /// <summary>
        /// The three flags below stay null when the response omits them. Treat null as unknown, not
        /// false.
        /// </summary>
        private bool? IsDestinationReadyField;
        
        private bool? IsPromotedEarlyField;
        
        private bool? IsSnapshotFencedField;
        
        /// <summary>
        /// JobStatus is free text with no enum guarding it, so compare against the listed values
        /// exactly. "failed" is the status to pair with LastFailureReason.
        /// </summary>
        private string JobStatusField;
        
        private string JobUuidField;
        
        private string LastFailureReasonField;
        
        /// <summary>
        /// Null means the index was not reported. That is distinct from index 0.
        /// </summary>
        private long? LunIndexField;
        
        /// <summary>
        /// The unit is bits per second, not bytes. For example, 800000000 is 100000000 bytes per
        /// second.
        /// </summary>
        private decimal MaxThroughputField;
        
        /// <summary>
        /// This is int?, so a missing value reads as null. That keeps it distinct from the 0
        /// reported when no blocks need copying.
        /// </summary>
        private int? ProgressPercentField;
        
        /// <summary>
        /// The scan fraction is ScannerProgress / ScannerTotal; for example, 1500 of 6000 blocks is
        /// 25%. ScannerTotal reads 0 when absent, and decimal division by zero throws
        /// DivideByZeroException, so check it first.
        /// </summary>
        private decimal ScannerProgressField;
        
        private decimal ScannerTotalField;
        
        private string SourcePathField;
        
        /// <summary>
        /// Kept as a plain string, so no UUID format is checked on read.
        /// </summary>
        private string SourceSnapshotInstanceUuidField;
        
        private string SourceVserverField;
        
        /// <summary>
        /// Cutover time in seconds.
        /// </summary>
        [XmlElement("cutover-time")]
        public long CutoverTime {
            get {
                return this.CutoverTimeField;
            }
            set {
                this.CutoverTimeField = value;
            }
        }
        
        /// <summary>
        /// Destination path of the LUN participating in the copy relationship.
        /// </summary>
        [XmlElement("destination-path")]
        public string DestinationPath {
            get {
                return this.DestinationPathField;
            }
            set {
                this.DestinationPathField = value;
            }
        }
        
        /// <summary>
        /// Destination vserver of the copy relationship.
        /// </summary>
        [XmlElement("destination-vserver")]
        public string DestinationVserver {
            get {
                return this.DestinationVserverField;
            }
            set {
                this.DestinationVserverField = value;
            }
        }
        
        /// <summary>
        /// Elapsed time in seconds.
        /// </summary>
        [XmlElement("elapsed-time")]
        public long ElapsedTime {
            get {
                return this.ElapsedTimeField;
            }
            set {
                this.ElapsedTimeField = value;
            }
        }
        
        /// <summary>
        /// Whether the destination LUN is writeable and accessible.
        /// </summary>
        [XmlElement("is-destination-ready")]
        public bool? IsDestinationReady {
            get {
                return this.IsDestinationReadyField;
            }
            set {
                this.IsDestinationReadyField = value;
                this.IsDestinationReadySpecified = true;
            }
        }
        
        /// <summary>
        /// Whether the copy was completed early or as part of continuous cutover.
        /// </summary>
        [XmlElement("is-promoted-early")]
        public bool? IsPromotedEarly {
            get {
                return this.IsPromotedEarlyField;
            }
            set {
                this.IsPromotedEarlyField = value;
                this.IsPromotedEarlySpecified = true;
            }
        }
        
        /// <summary>
        /// Whether snapshots on both the source LUN and destination LUN have been fenced.
        /// </summary>
        [XmlElement("is-snapshot-fenced")]
        public bool? IsSnapshotFenced {
            get {
                return this.IsSnapshotFencedField;
            }
            set {
                this.IsSnapshotFencedField = value;
                this.IsSnapshotFencedSpecified = true;
            }
        }
        
        /// <summary>
        /// Status of the copy job.
        /// Possible values:
        /// <ul>
        /// <li> "copying" - Job is copying the data.</li>
        /// <li> "cutover_pending" - All blocks which needed to be copied have been copied, waiting for cutover now.</li>
        /// <li> "cutover_hard_deferred" - Cutover will not happen now as clone parent is ON-LINE.</li>
        /// <li> "cutover_soft_deferred" - The cutover is deferred because of a snapshot restore operation, will be done once the restore is completed.</li>
        /// <li> "promoting" - The blocks which can't be overwritten after cutover are being copied prior to cutover source association completion.</li>
        /// <li> "done" - Job has completed, the final involved blocks number reported.</li>
        /// <li> "failed" - Copy failed due to some error, can be seen in the last-failure-reason.</li>
        /// </ul>
        /// </summary>
        [XmlElement("job-status")]
        public string JobStatus {
            get {
                return this.JobStatusField;
            }
            set {
                this.JobStatusField = value;
            }
        }
        
        /// <summary>
        /// UUID identifying the job executing the copy.
        /// </summary>
        [XmlElement("job-uuid")]
        public string JobUuid {
            get {
                return this.JobUuidField;
            }
            set {
                this.JobUuidField = value;
            }
        }
        
        /// <summary>
        /// Brief text explaining the last failure.
        /// </summary>
        [XmlElement("last-failure-reason")]
        public string LastFailureReason {
            get {
                return this.LastFailureReasonField;
            }
            set {
                this.LastFailureReasonField = value;
            }
        }
        
        /// <summary>
        /// LUN index seen by the host for this LUN.
        /// </summary>
        [XmlElement("lun-index")]
        public long? LunIndex {
            get {
                return this.LunIndexField;
            }
            set {
                this.LunIndexField = value;
                this.LunIndexSpecified = true;
            }
        }
        
        /// <summary>
        /// Maximum throughput (in bits/sec).
        /// </summary>
        [XmlElement("max-throughput")]
        public decimal MaxThroughput {
            get {
                return this.MaxThroughputField;
            }
            set {
                this.MaxThroughputField = value;
            }
        }
        
        /// <summary>
        /// How far along the job is, as a percentage of how many blocks need to be copied (if none, this is zero).
        /// </summary>
        [XmlElement("progress-percent")]
        public int? ProgressPercent {
            get {
                return this.ProgressPercentField;
            }
            set {
                this.ProgressPercentField = value;
                this.ProgressPercentSpecified = true;
            }
        }
        
        /// <summary>
        /// Number of blocks scanned as a portion of "scanner-total" to determine differences in source and destination LUNs.
        /// </summary>
        [XmlElement("scanner-progress")]
        public decimal ScannerProgress {
            get {
                return this.ScannerProgressField;
            }
            set {
                this.ScannerProgressField = value;
            }
        }
        
        /// <summary>
        /// Total number of blocks to be scanned to determine difference in source and destination LUNs.
        /// </summary>
        [XmlElement("scanner-total")]
        public decimal ScannerTotal {
            get {
                return this.ScannerTotalField;
            }
            set {
                this.ScannerTotalField = value;
            }
        }
        
        /// <summary>
        /// Source path of the LUN participating in the copy relationship.
        /// </summary>
        [XmlElement("source-path")]
        public string SourcePath {
            get {
                return this.SourcePathField;
            }
            set {
                this.SourcePathField = value;
            }
        }
        
        /// <summary>
        /// UUID of the locked snapshot protecting the data that will not change
        /// for the duration of this copy job.
        /// </summary>
        [XmlElement("source-snapshot-instance-uuid")]
        public string SourceSnapshotInstanceUuid {
            get {
                return this.SourceSnapshotInstanceUuidField;
            }
            set {
                this.SourceSnapshotInstanceUuidField = value;
            }
        }
        
        /// <summary>
        /// Source vserver of the copy relationship.
        /// </summary>
        [XmlElement("source-vserver")]
        public string SourceVserver {
            get {
                return this.SourceVserverField;
            }
            set {
                this.SourceVserverField = value;
            }
        }
    }
}
