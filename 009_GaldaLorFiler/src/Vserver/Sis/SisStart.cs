namespace GaldaLor.Filer.Vserver.Sis {
using global::System.Xml.Serialization;

/// <summary>
/// Start or continue processing of a volume&apos;s metafile. A metafile contains metadata associated with blocks and files.
/// </summary>
[XmlRootAttribute("sis-start")]
public partial class SisStart : NaApi<SisStartResult> {
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BuildMetadataSpecified;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DeleteCheckpointSpecified;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool QueueOperationSpecified;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RestartCheckpointSpecified;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ScanSpecified;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ScanAllSpecified;

    /// <summary>
    /// If set to true, build (or re-create) the metafiles for all Snapshot copies and the active file system and verify checksums for all blocks referenced by metafiles.
    /// The input will define a volume name in &quot;path&quot; and &quot;build-metadata&quot; must be set to true. This operation will only verify file data in the Snapshot copies that are specified by &quot;scan-all&quot;.
    /// Starting with Data ONTAP 8.2.1, this operation is only supported on 64-bit volumes.
    /// </summary>
    [XmlElement("build-metadata")]
    public bool? BuildMetadata {
        // Takes effect only with a volume given in path. Verification covers only the Snapshot
        // copies selected through scan-all.
        get { return this.BuildMetadataField; }
        set {
            this.BuildMetadataField = value;
            // Any assignment, null included, raises the specified flag. The same holds for every
            // bool option in this request.
            this.BuildMetadataSpecified = true;
        }
    }
    private bool? BuildMetadataField;

    /// <summary>
    /// This flag is ignored if check point information exists. If set to true and the volume is already sis enabled, this operation breaks any existing fingerprint sharing metadata, and restarts processing on the volume. This will result in a fresh start, the existing checkpoint information will be deleted, and the default behavior of this operation will not change.
    /// With deletes, it is sometimes necessary to restart by providing a new fingerprint data-file to be read. Before receiving a new file, the current process is stopped, any existing checkpoint files are deleted, and the current fingerprint files are resorted disabling sharing checks allowing the new fingerprint source file to be fully processed without being limited sharing the results from the prior operation. This essentially restarts the deduplication or compression operation with a new source file.
    /// </summary>
    [XmlElement("delete-checkpoint")]
    public bool? DeleteCheckpoint {
        // When this is true, restart-checkpoint is ignored. The server also ignores this flag when
        // checkpoint information already exists.
        get { return this.DeleteCheckpointField; }
        set {
            this.DeleteCheckpointField = value;
            this.DeleteCheckpointSpecified = true;
        }
    }
    private bool? DeleteCheckpointField;

    /// <summary>
    /// Specifies the volume path relative to /vol/ (such as &apos;vol1&apos;) to start or resume sis processing.
    /// </summary>
    [XmlElement("path")]
    public string Path {
        // Relative to /vol/; for example, "vol1" stands for /vol/vol1, so do not pass the /vol/
        // prefix. Both scan and scan-all are accepted only together with this path.
        get { return this.PathField; }
        set { this.PathField = value; }
    }
    private string PathField;

    /// <summary>
    /// If specified, the service level will be run with the specified QoS policy group. This value will apply to all flexible volumes and will be used for sis operations started by the scheduler or administrative level operations.
    /// If the specified policy group does not exist, then an EINVAL error will be returned.
    /// The user can list the available QoS policy groups by using the "qos-policy-group-get-iter" API.
    /// The user can create a QoS policy group with the "qos-policy-group-create" API.
    /// This option is available starting with Data ONTAP 8.3.
    /// </summary>
    [XmlElement("qos-policy")]
    public string QosPolicy {
        // A policy group name that does not exist fails the whole call with EINVAL. The name
        // applies to all flexible volumes, including runs started by the scheduler.
        get { return this.QosPolicyField; }
        set { this.QosPolicyField = value; }
    }
    private string QosPolicyField;

    /// <summary>
    /// If true, the service level (deduplication or compression activity) will be queued to run at the next available opportunity if the QoS Policy defined on the file system leaves the service unrunnable in its current state. The queuing behavior can be seen when performing a sis-volume or sis-status operation by examining the &quot;operational-queued&quot; field. If the &quot;operational-queued&quot; field is &quot;false&quot; then there is no service pending.
    /// If false and when the conditions stated above are met, &quot;qos-policy-interrupt&quot; error will be returned.
    /// </summary>
    [XmlElement("queue-operation")]
    public bool? QueueOperation {
        // When this is false and the QoS policy leaves the service unrunnable, the call fails with
        // qos-policy-interrupt instead of queuing the work.
        get { return this.QueueOperationField; }
        set {
            this.QueueOperationField = value;
            this.QueueOperationSpecified = true;
        }
    }
    private bool? QueueOperationField;

    /// <summary>
    /// This option is ignored if delete-checkpoint is set to true. If the checkpoint file exists and this flag is set to true, this operation restarts processing in the volume using the checkpoint file. A new checkpoint file will be stored during operation checkpoint intervals (Please see sis-set-config for further details on checkpoint intervals).
    /// If there is no checkpoint file, this option is ignored and the volume&apos;s metafiles are scanned to identify blocks that were flagged for sharing but never shared.
    /// When the operation creates a checkpoint, the options associated with the interrupted operation are automatically saved and then restored during a restart.
    /// Starting with Data ONTAP 8.2, free space checkpointing is supported on 64-bit aggregates. On 32-bit aggregates, the operation just restarts.
    /// </summary>
    [XmlElement("restart-checkpoint")]
    public bool? RestartCheckpoint {
        // Ignored when there is no checkpoint file; the volume's metafiles are then scanned for
        // blocks flagged for sharing but never shared.
        get { return this.RestartCheckpointField; }
        set {
            this.RestartCheckpointField = value;
            this.RestartCheckpointSpecified = true;
        }
    }
    private bool? RestartCheckpointField;

    /// <summary>
    /// This parameter may only be used if &quot;path&quot; is also specified.
    /// If this is set to true, instead of sharing the data present in the file with existing copies of data, rescan the file to validate the fingerprint to block mappings and update their reference counts. This will not remove the fingerprints that are younger (in terms of the number of times they are sorted) than the volume&apos;s sis config min-rescan-age metric.
    /// Files may be excluded from sis processing via the file&apos;s extended attribute (xhas). For more details on file exclusions, please refer to file.hasExt API documentation.
    /// </summary>
    [XmlElement("scan")]
    public bool? Scan {
        // Requires path, and scan-all further depends on this being true.
        get { return this.ScanField; }
        set {
            this.ScanField = value;
            this.ScanSpecified = true;
        }
    }
    private bool? ScanField;

    /// <summary>
    /// This parameter may only be used if &quot;path&quot; is also specified and the scan parameter is set to true.
    /// If this is set to true, instead of sharing the data in the specified path with existing copies of data, rescan all blocks in the specified path, including the Snapshot copies.
    /// </summary>
    [XmlElement("scan-all")]
    public bool? ScanAll {
        // Valid only when path is set and scan is true. For example, path "vol1" with scan and
        // scan-all both true rescans every block, Snapshot copies included.
        get { return this.ScanAllField; }
        set {
            this.ScanAllField = value;
            this.ScanAllSpecified = true;
        }
    }
    private bool? ScanAllField;

}
}
