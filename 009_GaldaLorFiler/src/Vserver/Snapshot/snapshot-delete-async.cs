using System;
using System.Xml.Serialization;
using System.Xml;

using GaldaLor;

namespace GaldaLor.Filer.Vserver.Snapshot {
    /// <summary>
    /// Start an asynchronous delete of the given snapshot. If the given
    /// snapshot is involved in a fingerprint process (dedupe, dump etc.),
    /// the command may be delayed in querying the user's consent. Clients
    /// should ensure that the TCP/IP connection to the filer is configured
    /// to not timeout for the duration of the command.
    /// </summary>
    [XmlRootAttribute("snapshot-delete-async")]
    public partial class SnapshotDeleteAsync : NaApi<SnapshotDeleteAsyncResult> {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IgnoreOwnersSpecified;
        // If "true", it specifies that the snapshot is to be deleted
        // irrespective of its owners.  If "false", the delete operation
        // is not carried out if there are any owners for the snapshot.
        // Default: false
        private Nullable<bool> IgnoreOwnersField;
        /// <summary>
        /// The default false leaves snapshots that have owners untouched. Setting true deletes them
        /// regardless of owners.
        /// </summary>
        [XmlElementAttribute("ignore-owners")]
        public Nullable<bool> IgnoreOwners {
            get {
                return IgnoreOwnersField;
            }
            set {
                IgnoreOwnersField = value;
                // Assigning even null flags IgnoreOwnersSpecified, so the element counts as
                // supplied from then on.
                IgnoreOwnersSpecified = true;
            }
        }

        // The snapshot to be deleted.
        //      This field is required.
private string SnapshotField;
        /// <summary>
        /// Snapshot and Volume are both required. Null strings are left out of the request rather
        /// than sent empty.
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
        [XmlElement("snapshot-instance-uuid")]
        public string SnapshotInstanceUuid {
            get {
                return SnapshotInstanceUuidField;
            }
            set {
                SnapshotInstanceUuidField = value;
            }
        }

        // The volume from which the snapshot is to be deleted.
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
    public partial class SnapshotDeleteAsyncResult : ApiResult {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultErrorCodeSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultJobidSpecified;
        // The error code returned if the job could not be launched.
        private Nullable<Int64> ResultErrorCodeField;
        /// <summary>
        /// Filled when the job could not be launched. In that case there is no job to poll.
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

        // The error message associated with the failure to launch the job.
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

        // The job id used to retrieve the status of the job -- see
        // job-get-iter and respective exposed fields.
        private Nullable<Decimal> ResultJobidField;
        /// <summary>
        /// Launching is not completion. Track the job through job-get-iter with this id, and check
        /// for null first.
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

        // A string representing if the job is actually present in the
        // system, not whether the job was erroneous.
private string ResultStatusField;
        /// <summary>
        /// Tells whether the job exists, not whether it succeeded. Read the job's own outcome for
        /// that.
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
