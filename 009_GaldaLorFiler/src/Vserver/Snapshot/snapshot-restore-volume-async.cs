using System;
using System.Xml.Serialization;
using System.Xml;

using GaldaLor;

namespace GaldaLor.Filer.Vserver.Snapshot {
    /// <summary>
    /// Restores the specified snapshot in the specified
    /// volume.  The work is performed asynchronously and the user is
    /// returned a job id.  The user should use job-get with this job id
    /// to determine when the restore work has completed and if there was
    /// any error.
    /// </summary>
    [XmlRootAttribute("snapshot-restore-volume-async")]
    public partial class SnapshotRestoreVolumeAsync : NaApi<SnapshotRestoreVolumeAsyncResult> {
        // Snapshot to restore.
        //      This field is required.
private string SnapshotField;
        /// <summary>
        /// Snapshot and Volume are both required. A null string is omitted rather than sent empty.
        /// </summary>
        [XmlElementAttribute("snapshot")]
        public string Snapshot {
            get {
                return SnapshotField;
            }
            set {
                SnapshotField = value;
            }
        }

        // Specifies the uuid of a particular snapshot instance. This is
        // only required when an snapshot operation is carried out on a
        // source SnapMirror volume after a SnapMirror resync operation.
private string SnapshotInstanceUuidField;
        /// <summary>
        /// Usually left null, which omits the element. It is only needed after a SnapMirror resync
        /// on a source volume.
        /// </summary>
        [XmlElement("snapshot-instance-uuid")]
        public string SnapshotInstanceUuid {
            get {
                return SnapshotInstanceUuidField;
            }
            set {
                SnapshotInstanceUuidField = value;
            }
        }

        // Volume containing the snapshot to restore.
        //      This field is required.
private string VolumeField;
        [XmlElementAttribute("volume")]
        public string Volume {
            get {
                return VolumeField;
            }
            set {
                VolumeField = value;
            }
        }
    }

    [XmlRootAttribute("results")]
    public partial class SnapshotRestoreVolumeAsyncResult : ApiResult {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultErrorCodeSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultJobidSpecified;
        // The numeric error that was encountered while restoring the
        // snapshot to the volume.
        private Nullable<Int64> ResultErrorCodeField;
        /// <summary>
        /// These error fields describe the request. Whether the restore itself succeeded must be
        /// read later through job-get using ResultJobid.
        /// </summary>
        [XmlElement("result-error-code")]
        public Nullable<Int64> ResultErrorCode {
            get {
                return ResultErrorCodeField;
            }
            set {
                ResultErrorCodeField = value;
                ResultErrorCodeSpecified = true;
            }
        }

        // The human readable string that describes the error encountered
        // while restoring the snapshot to the volume.
        private string ResultErrorMessageField;
        [XmlElement("result-error-message")]
        public string ResultErrorMessage {
            get {
                return ResultErrorMessageField;
            }
            set {
                ResultErrorMessageField = value;
            }
        }

        // The job id to use to monitor the progress of the restore job via
        // job-get.
        private Nullable<Decimal> ResultJobidField;
        /// <summary>
        /// Poll job-get with this id until the job finishes. Check for null before polling.
        /// </summary>
        [XmlElement("result-jobid")]
        public Nullable<Decimal> ResultJobid {
            get {
                return ResultJobidField;
            }
            set {
                ResultJobidField = value;
                ResultJobidSpecified = true;
            }
        }

        // Status of the restore job.
private string ResultStatusField;
        /// <summary>
        /// This is the state of the job at launch time. A good value here does not mean the restore
        /// has completed.
        /// </summary>
        [XmlElementAttribute("result-status")]
        public string ResultStatus {
            get {
                return ResultStatusField;
            }
            set {
                ResultStatusField = value;
            }
        }
    }
}
