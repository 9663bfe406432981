namespace GaldaLor.Filer.Snapvault {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Aborts the currently executing transfer to the active SnapVault
    /// secondary and causes quiescence of the primary. If there is no active
    /// transfer, has no effect.
    /// <br>
    /// On return the secondary is still ACTIVE and the primary is QUIESCED. The
    /// pair should be taken OFFLINE or should be configured to free up the
    /// primary when the next scheduled transfer is not initiated.
    /// </summary>
    [XmlRoot("snapvault-secondary-abort-transfer")]
    public partial class SnapvaultSecondaryAbortTransfer : NaApi<SnapvaultSecondaryAbortTransferResult> {
        private bool? IsHardAbortField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsHardAbortSpecified;
        private string SystemPathField;
        private string TargetSystemField;
        
        /// <summary>
        /// Is present and equal to <i>'true'</i> if the transfer is to be
        /// cancelled by setting the transfer state to SV_CANCELLED if the
        /// transfer is busy. This revision is to be used when the caller does
        /// not own the secondary but still wants to cancel the transfer. The
        /// primary will eventually see the interrupted transfer and abort any
        /// remaining snapshot and release any dependencies.
        /// </summary>
        [XmlElement("is-hard-abort")]
        public bool? IsHardAbort {
            get {
                return this.IsHardAbortField;
            }
            set {
                this.IsHardAbortField = value;
                // True cancels a busy transfer even when the caller does not own the secondary.
                // The primary then aborts the rest and drops its dependencies.
                this.IsHardAbortSpecified = true;
            }
        }
        
        /// <summary>
        /// The path of a destination qtree for incremental transfers. Must be
        /// '&lt;Host&gt;://&lt;Volume&gt;/&lt;Path&gt;' or '&lt;Host&gt;:&lt;Lun
        /// pathname&gt;'.
        /// </summary>
        [XmlElement("system-path", IsNullable=false)]
        public string SystemPath {
            get {
                return this.SystemPathField;
            }
            set {
                // Form is '<Host>://<Volume>/<Path>' or '<Host>:<Lun pathname>'.
                this.SystemPathField = value;
            }
        }
        
        /// <summary>
        /// Hostname and directory of the primary system. Used to qualify the
        /// 'invoke' call referenced above. If there is any ambiguity as to
        /// which qtree instance is meant, an error is thrown.
        /// </summary>
        [XmlElement("target-system", IsNullable=false)]
        public string TargetSystem {
            get {
                return this.TargetSystemField;
            }
            set {
                // Qualifies which primary qtree is meant. An ambiguous match returns an error.
                this.TargetSystemField = value;
            }
        }
    }
    
    /// <summary>
    /// The output of snapvault-secondary-abort-transfer.
    /// </summary>
    [XmlRoot("results")]
    public partial class SnapvaultSecondaryAbortTransferResult : ApiResult {
    }
}
