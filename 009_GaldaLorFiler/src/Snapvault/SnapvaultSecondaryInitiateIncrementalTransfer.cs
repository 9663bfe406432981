namespace GaldaLor.Filer.Snapvault {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Initiates an incremental transfer for the specified
    /// source-system/destination-system name pair.
    /// </summary>
    [XmlRoot("snapvault-secondary-initiate-incremental-transfer")]
    public partial class SnapvaultSecondaryInitiateIncrementalTransfer : NaApi<SnapvaultSecondaryInitiateIncrementalTransferResult> {
        private int? MaxTransferRateField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxTransferRateSpecified;
        private bool? NoLunCloneExpansionField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NoLunCloneExpansionSpecified;
        private string PrimarySnapshotField;
        private string SecondaryPathField;
        
        /// <summary>
        /// Maximum data transfer speed, in kilobytes per second. An input value
        /// of zero produces full speed transfer. An input value of 1 results
        /// in a minimal trickle.
        /// </summary>
        [XmlElement("max-transfer-rate")]
        public int? MaxTransferRate {
            get {
                return this.MaxTransferRateField;
            }
            set {
                this.MaxTransferRateField = value;
                // Kilobytes per second. 0 means full speed and 1 means a minimal trickle, so 10240
                // caps the transfer near 10 MB per second.
                this.MaxTransferRateSpecified = true;
            }
        }
        
        /// <summary>
        /// If present, overrides 'cg-auto-extend'. When <i>'false'</i>, lun
        /// snapshot expansion will be triggered. When <i>'true'</i>, operation
        /// will inhibit lun snapshot expansion if the cg-auto-extend option
        /// indicates.
        /// </summary>
        [XmlElement("no-lun-clone-expansion")]
        public bool? NoLunCloneExpansion {
            get {
                return this.NoLunCloneExpansionField;
            }
            set {
                this.NoLunCloneExpansionField = value;
                // Sent only once assigned, and then overrides cg-auto-extend. False triggers LUN
                // snapshot expansion.
                this.NoLunCloneExpansionSpecified = true;
            }
        }
        
        /// <summary>
        /// The label of a primary snapshot schedule on the source system used
        /// by the secondary to schedule transfers. This name syntax is a colon
        /// separated list containing the schedule f/h/d and length (e.g.
        /// 2h,2d:2h,2d:0,06). This value must match one of the secondary's
        /// schedules reflected in the /etc/snapvault/<i>'filer2-name</i>'
        /// configuration file.<br>
        /// <br>
        /// If a value is not specified, the label from the secondary's entry
        /// in
        /// /etc/snapvault/<i>'filer2-name</i>' for filer1:/vol/<i>'vol-name</i>'
        /// is used.
        /// </summary>
        [XmlElement("primary-snapshot", IsNullable=false)]
        public string PrimarySnapshot {
            get {
                return this.PrimarySnapshotField;
            }
            set {
                // Must match one of the secondary's schedules, in the colon-separated form such as
                // "2h,2d:2h,2d:0,06". Null falls back to the secondary's configured label.
                this.PrimarySnapshotField = value;
            }
        }
        
        /// <summary>
        /// The destination location to be initiated for incremental
        /// transfers. 
        /// <br>
        /// A path is 'host:/vol/<i>'vol-name'</i>[<i>'/qtree-path'</i>]'.
        /// <br>
        /// If not specified and the specified system-path was the target of a
        /// prior 'snapvault start' command, then the last destination path
        /// supplied to 'snapvault start' is used. If (a) none is specified,
        /// AND (b) the system-path is not the target of a prior snapvault
        /// start, then an error is returned.
        /// </summary>
        [XmlElement("secondary-path", IsNullable=false)]
        public string SecondaryPath {
            get {
                return this.SecondaryPathField;
            }
            set {
                // Form is host:/vol/vol-name[/qtree-path]. Null reuses the last 'snapvault start'
                // destination, and fails if there was none.
                this.SecondaryPathField = value;
            }
        }
    }
    
    /// <summary>
    /// The output of snapvault-secondary-initiate-incremental-transfer.
    /// </summary>
    [XmlRoot("results")]
    public partial class SnapvaultSecondaryInitiateIncrementalTransferResult : ApiResult {
    }
}
