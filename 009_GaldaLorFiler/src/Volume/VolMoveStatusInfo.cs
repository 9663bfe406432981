namespace GaldaLor.Filer.Volume {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Volume move status (from a source aggregate to a destination aggregate).
    /// </summary>
    [XmlRoot("vol-move-status-info")]
    public partial class VolMoveStatusInfo : NaSerializable {
        private long? CurrentTransferField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CurrentTransferSpecified;
        private int? CutoverAttemptsField;
        private decimal? CutoverWindowField;
        private string DestAggregateField;
        private string DestVolumeField;
        private string ErrorStringField;
        private decimal? LastTransferDurationField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LastTransferDurationSpecified;
        private long? LastTransferSizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LastTransferSizeSpecified;
        private string MoveStateField;
        private string PauseReasonField;
        private string SourceVolumeNameField;
        
        /// <summary>
        /// Progress so far on this copy iteration.
        /// </summary>
        [XmlElement("current-transfer")]
        public long? CurrentTransfer {
            get {
                return this.CurrentTransferField;
            }
            set {
                this.CurrentTransferField = value;
                // Counts progress within the current copy iteration only. The size of the last
                // finished iteration is in LastTransferSize.
                this.CurrentTransferSpecified = true;
            }
        }
        
        /// <summary>
        /// Number of times we have attempted the move.
        /// </summary>
        [XmlElement("cutover-attempts")]
        public int? CutoverAttempts {
            get {
                return this.CutoverAttemptsField;
            }
            set {
                // Null when the reply omits the element. Zero means cutover has not been
                // attempted.
                this.CutoverAttemptsField = value;
            }
        }
        
        /// <summary>
        /// Duration of cutover timeout in seconds.
        /// </summary>
        [XmlElement("cutover-window")]
        public decimal? CutoverWindow {
            get {
                return this.CutoverWindowField;
            }
            set {
                // Seconds, and the decimal type allows fractions. For example, 45 gives cutover 45
                // seconds before it times out.
                this.CutoverWindowField = value;
            }
        }
        
        /// <summary>
        /// Move destination aggregate.
        /// </summary>
        [XmlElement("dest-aggregate", IsNullable=false)]
        public string DestAggregate {
            get {
                return this.DestAggregateField;
            }
            set {
                this.DestAggregateField = value;
            }
        }
        
        /// <summary>
        /// Move destination volume.
        /// </summary>
        [XmlElement("dest-volume", IsNullable=false)]
        public string DestVolume {
            get {
                return this.DestVolumeField;
            }
            set {
                this.DestVolumeField = value;
            }
        }
        
        /// <summary>
        /// More information (if available) in the case of an error.
        /// </summary>
        [XmlElement("error-string", IsNullable=false)]
        public string ErrorString {
            get {
                return this.ErrorStringField;
            }
            set {
                // May stay null even when MoveState is "failed", since the text is sent only if
                // available.
                this.ErrorStringField = value;
            }
        }
        
        /// <summary>
        /// The duration of the last transfer, in seconds.
        /// </summary>
        [XmlElement("last-transfer-duration")]
        public decimal? LastTransferDuration {
            get {
                return this.LastTransferDurationField;
            }
            set {
                this.LastTransferDurationField = value;
                // Seconds. Together with LastTransferSize it gives a rate: 1,048,576 over 8
                // seconds is 131,072 per second, in the size's units.
                this.LastTransferDurationSpecified = true;
            }
        }
        
        /// <summary>
        /// The size of the last completed transfer.
        /// </summary>
        [XmlElement("last-transfer-size")]
        public long? LastTransferSize {
            get {
                return this.LastTransferSizeField;
            }
            set {
                this.LastTransferSizeField = value;
                this.LastTransferSizeSpecified = true;
            }
        }
        
        /// <summary>
        /// The Move state information:
        /// <ul>
        /// <li>done - Volume move finished successfully.
        /// <li>paused - Volume move operation is paused
        /// <li>failed - Running volume move aborted with a fatal error </ul>
        /// Possible values:
        /// <ul>
        /// <li> "failed" - Volume move failed
        /// <li> "paused" - Volume move paused
        /// <li> "done" - Volume move completed successfully
        /// <li> "replicating" - Volume move in progress
        /// <li> "queued" - Volume move queued </ul>
        /// </summary>
        [XmlElement("move-state", IsNullable=false)]
        public string MoveState {
            get {
                return this.MoveStateField;
            }
            set {
                // "done" and "failed" end the move, "paused" waits, and "replicating" and "queued"
                // are still running. A poller should stop only on the first two.
                this.MoveStateField = value;
            }
        }
        
        /// <summary>
        /// Reason for pausing the volume move.
        /// </summary>
        [XmlElement("pause-reason", IsNullable=false)]
        public string PauseReason {
            get {
                return this.PauseReasonField;
            }
            set {
                // Meaningful only while MoveState is "paused".
                this.PauseReasonField = value;
            }
        }
        
        /// <summary>
        /// Name of the source volume of this volume move.
        /// </summary>
        [XmlElement("source-volume-name", IsNullable=false)]
        public string SourceVolumeName {
            get {
                return this.SourceVolumeNameField;
            }
            set {
                this.SourceVolumeNameField = value;
            }
        }
    }
}
