/*
 * Request and reply types for two snapvault calls, serialized with System.Xml.Serialization.
 * SnapvaultSecondarySetSnapshotSchedule wraps one SnapvaultSecondarySnapshotScheduleInfo under a
 * snapshot-schedule element. SnapvaultPrimaryInitiateRestoreTransfer sends paths, a snapshot name,
 * a system name and several optional switches. Both replies derive from GaldaLor.ApiResult and
 * declare no members of their own.
 */
#pragma warning disable 1591

namespace GaldaLor.Filer.Snapvault {
    using System = global::System;
    using global::System.Xml.Serialization;
    using global::System;
    
    
    [System.Xml.Serialization.XmlRootAttribute("snapvault-secondary-set-snapshot-schedule")]
    public partial class SnapvaultSecondarySetSnapshotSchedule : GaldaLor.NaApi<SnapvaultSecondarySetSnapshotScheduleResult> {
        
        /// <summary>
        /// The schedule's content reaches the XML only through this element; when null,
        /// snapshot-schedule is omitted.
        /// </summary>
        private SnapvaultSecondarySnapshotScheduleInfo SnapshotScheduleField;

        [System.Xml.Serialization.XmlElementAttribute("snapshot-schedule")]
        public SnapvaultSecondarySnapshotScheduleInfo SnapshotSchedule {
            get {
                return this.SnapshotScheduleField;
            }
            set {
                this.SnapshotScheduleField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class SnapvaultSecondarySetSnapshotScheduleResult : GaldaLor.ApiResult {
    }
    
    [System.Xml.Serialization.XmlRootAttribute("snapvault-primary-initiate-restore-transfer")]
    public partial class SnapvaultPrimaryInitiateRestoreTransfer : GaldaLor.NaApi<SnapvaultPrimaryInitiateRestoreTransferResult> {
        
        /// <summary>
        /// Free-form string; this class restricts it to no set of values.
        /// </summary>
        private string ConnectionModeField;
        
        /// <summary>
        /// An int here, while SnapmirrorSyncScheduleInfo uses long for an element of the same name,
        /// so a rate of 3,000,000,000 cannot be set on this request.
        /// </summary>
        private Nullable<int> MaxTransferRateField;
        
        /// <summary>
        /// Raised by the MaxTransferRate setter on any assignment, null included, and never
        /// lowered.
        /// </summary>
        private bool MaxTransferRateSpecified;
        
        /// <summary>
        /// Three-state switch: null when never set, otherwise true or false; the flag below records
        /// that the setter ran.
        /// </summary>
        private Nullable<bool> NoLunCloneExpansionField;
        
        private bool NoLunCloneExpansionSpecified;
        
        /// <summary>
        /// Same three-state pattern as NoLunCloneExpansion, with its own flag raised by the setter.
        /// </summary>
        private Nullable<bool> OverwriteExistingContentField;
        
        private bool OverwriteExistingContentSpecified;
        
        /// <summary>
        /// Primary and secondary paths are sent verbatim; nothing here checks that they exist or
        /// match.
        /// </summary>
        private string PrimaryPathField;
        
        private string SecondaryPathField;
        
        /// <summary>
        /// Plain text; null omits the secondary-snapshot element.
        /// </summary>
        private string SecondarySnapshotField;
        
        /// <summary>
        /// A system name string, kept exactly as assigned.
        /// </summary>
        private string SecondarySystemField;

        [System.Xml.Serialization.XmlElementAttribute("connection-mode")]
        public string ConnectionMode {
            get {
                return this.ConnectionModeField;
            }
            set {
                this.ConnectionModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("max-transfer-rate")]
        public Nullable<int> MaxTransferRate {
            get {
                return this.MaxTransferRateField;
            }
            set {
                this.MaxTransferRateField = value;
                this.MaxTransferRateSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("no-lun-clone-expansion")]
        public bool? NoLunCloneExpansion {
            get {
                return this.NoLunCloneExpansionField;
            }
            set {
                this.NoLunCloneExpansionField = value;
                this.NoLunCloneExpansionSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("overwrite-existing-content")]
        public bool? OverwriteExistingContent {
            get {
                return this.OverwriteExistingContentField;
            }
            set {
                this.OverwriteExistingContentField = value;
                this.OverwriteExistingContentSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("primary-path")]
        public string PrimaryPath {
            get {
                return this.PrimaryPathField;
            }
            set {
                this.PrimaryPathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("secondary-path")]
        public string SecondaryPath {
            get {
                return this.SecondaryPathField;
            }
            set {
                this.SecondaryPathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("secondary-snapshot")]
        public string SecondarySnapshot {
            get {
                return this.SecondarySnapshotField;
            }
            set {
                this.SecondarySnapshotField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("secondary-system")]
        public string SecondarySystem {
            get {
                return this.SecondarySystemField;
            }
            set {
                this.SecondarySystemField = value;
            }
        }
    }
    
    /// <summary>
    /// Declares nothing beyond GaldaLor.ApiResult, so this call's reply adds no typed fields.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class SnapvaultPrimaryInitiateRestoreTransferResult : GaldaLor.ApiResult {
    }
}

#pragma warning restore 1591
