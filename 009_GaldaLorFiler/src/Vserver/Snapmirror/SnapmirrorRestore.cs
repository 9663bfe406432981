using System;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Vserver.Snapmirror {

///<summary>
///Initializes the restore of the volume from the specified source to the destination
///volume.
///</summary>
[XmlRoot("snapmirror-restore")]
public partial class SnapmirrorRestore : NaApi<SnapmirrorRestoreResult>  {
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CleanUpFailureSpecified;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CreateCheckSnapshotSpecified;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DisableStorageEfficiencySpecified;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxTransferRateSpecified;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UseNetworkCompressionSpecified;
        /// <summary>
    /// If <true>, deletes qtrees that are in the create state. It also fails a
    /// single file restore, if the file to be restored does not exist or if the file
    /// already exists and is not writable. This prevents the snapmirror-restore
    /// operation from failing due to the existence of such qtrees or files.
    /// </summary>

    [XmlElement("clean-up-failure")]
    public Nullable<bool> CleanUpFailure {
        get {
            return this.CleanUpFailureField;
        }
        set {
            this.CleanUpFailureField = value;
            // Assigning the property sets CleanUpFailureSpecified, which XmlSerializer checks
            // before writing the element. Assigning null still sets it, and nothing here resets
            // it.
            CleanUpFailureSpecified = true;
        }
    }

    private Nullable<bool> CleanUpFailureField;

    /// <summary>
    /// If <true>, a check endpoint snapshot is created for the snapmirror
    /// transfer. This is available only in Data ONTAP 8.2 or later.
    /// </summary>

    [XmlElement("create-check-snapshot")]
    public Nullable<bool> CreateCheckSnapshot {
        // The element is honored only by Data ONTAP 8.2 or later. This class does not check the
        // target's release before sending it.
        get {
            return this.CreateCheckSnapshotField;
        }
        set {
            this.CreateCheckSnapshotField = value;
            CreateCheckSnapshotSpecified = true;
        }
    }

    private Nullable<bool> CreateCheckSnapshotField;

    /// <summary>
    /// Cluster where the destination endpoint is located. The snapmirror-restore API
    /// can determine the local cluster using destination-vserver and
    /// destination-volume, so there is no need to pass the destination cluster.
    /// </summary>

    [XmlElement("destination-cluster")]
    public string DestinationCluster {
        // The element is optional, because the destination cluster is resolved from
        // DestinationVserver and DestinationVolume. A null string is left out of the XML.
        get {
            return this.DestinationClusterField;
        }
        set {
            this.DestinationClusterField = value;
        }
    }

    private string DestinationClusterField;

    /// <summary>
    /// This field is obsolete since Data ONTAP 8.1.
    /// </summary>

    [XmlElement("destination-location")]
    public string DestinationLocation {
        // This element is obsolete since Data ONTAP 8.1. It is still written whenever it is
        // non-null, so leave it null.
        get {
            return this.DestinationLocationField;
        }
        set {
            this.DestinationLocationField = value;
        }
    }

    private string DestinationLocationField;

    /// <summary>
    /// Destination volume.
    /// </summary>

    [XmlElement("destination-volume")]
    public string DestinationVolume {
        get {
            return this.DestinationVolumeField;
        }
        set {
            this.DestinationVolumeField = value;
        }
    }

    private string DestinationVolumeField;

    /// <summary>
    /// Destination vserver.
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

    private string DestinationVserverField;

    /// <summary>
    /// If <true>, storage efficiency on the destination as required by storage
    /// efficiency on the source is disabled. Otherwise, storage efficiency settings on
    /// the destination remains unchanged.
    /// </summary>

    [XmlElement("disable-storage-efficiency")]
    public Nullable<bool> DisableStorageEfficiency {
        get {
            return this.DisableStorageEfficiencyField;
        }
        set {
            this.DisableStorageEfficiencyField = value;
            // The property raises its Specified flag on any assignment, just as CleanUpFailure
            // does.
            DisableStorageEfficiencySpecified = true;
        }
    }

    private Nullable<bool> DisableStorageEfficiencyField;

    /// <summary>
    /// Maximum data transfer rate in kilobytes per second that the source volume can
    /// use to transfer data. Default value is <0>, which is unlimited.
    /// </summary>

    [XmlElement("max-transfer-rate")]
    public Nullable<long> MaxTransferRate {
        // 0 means unlimited. For example, 1024 caps the source at 1024 kilobytes per second.
        get {
            return this.MaxTransferRateField;
        }
        set {
            this.MaxTransferRateField = value;
            MaxTransferRateSpecified = true;
        }
    }

    private Nullable<long> MaxTransferRateField;

    /// <summary>
    /// List of SnapMirror file paths specified in the relative path format source
    /// vserver/volume/file_name. To restore all the files in the snapmirror
    /// relationship, provide source vserver/volume name alone. At least, one file path
    /// is required in this list.
    /// </summary>

    [XmlArray("restore-file-list")]

    [XmlArrayItem("snapmirror-file-path")]
    public string[] RestoreFileList {
        // The list must hold at least one entry. Entries look like vs1/vol1/dir/a.txt, and
        // vs1/vol1 alone restores every file in the relationship. A null array omits
        // restore-file-list, while an empty array writes an empty wrapper element.
        get {
            return this.RestoreFileListField;
        }
        set {
            this.RestoreFileListField = value;
        }
    }

    private string[] RestoreFileListField;

    /// <summary>
    /// Cluster on which the source SnapMirror endpoint is located. The
    /// snapmirror-restore API can determine the source cluster using source-volume and
    /// source-vserver field values, so there is no need to pass the source cluster.
    /// </summary>

    [XmlElement("source-cluster")]
    public string SourceCluster {
        // The element is optional, because the source cluster is resolved from SourceVserver and
        // SourceVolume.
        get {
            return this.SourceClusterField;
        }
        set {
            this.SourceClusterField = value;
        }
    }

    private string SourceClusterField;

    /// <summary>
    /// This field is obsolete since Data ONTAP 8.1.
    /// </summary>

    [XmlElement("source-location")]
    public string SourceLocation {
        // This element is obsolete since Data ONTAP 8.1. It is written only when non-null.
        get {
            return this.SourceLocationField;
        }
        set {
            this.SourceLocationField = value;
        }
    }

    private string SourceLocationField;

    /// <summary>
    /// Snapshot name.
    /// </summary>

    [XmlElement("source-snapshot")]
    public string SourceSnapshot {
        get {
            return this.SourceSnapshotField;
        }
        set {
            this.SourceSnapshotField = value;
        }
    }

    private string SourceSnapshotField;

    /// <summary>
    /// Source volume.
    /// </summary>

    [XmlElement("source-volume")]
    public string SourceVolume {
        get {
            return this.SourceVolumeField;
        }
        set {
            this.SourceVolumeField = value;
        }
    }

    private string SourceVolumeField;

    /// <summary>
    /// Source vserver.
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

    private string SourceVserverField;

    /// <summary>
    /// Priority applicable to this transfer. The valid values are:
    /// <ul>
    /// <li> "low" - This is the default value.
    /// </li>
    /// <li> "normal" - This value is reserved for future use.
    /// </li>
    /// </ul>
    /// </summary>

    [XmlElement("transfer-priority")]
    public string TransferPriority {
        // Only "low" and "normal" are listed, and "normal" is reserved, so "low" is the usable
        // value. "low" is also the default when the property is left null.
        get {
            return this.TransferPriorityField;
        }
        set {
            this.TransferPriorityField = value;
        }
    }

    private string TransferPriorityField;

    /// <summary>
    /// Number of times to try preserved Snapshot copy name generation before giving
    /// up. This parameter is obsolete since Data ONTAP 8.1.
    /// </summary>

    [XmlElement("tries")]
    public string Tries {
        // The property is string-typed although it counts tries, so any text passes through
        // unchecked. It is obsolete since Data ONTAP 8.1.
        get {
            return this.TriesField;
        }
        set {
            this.TriesField = value;
        }
    }

    private string TriesField;

    /// <summary>
    /// If <true>, will enable network compression for data transfer. If set to
    /// <false>, will not enable network compression for data transfer.
    /// </summary>

    [XmlElement("use-network-compression")]
    public Nullable<bool> UseNetworkCompression {
        get {
            return this.UseNetworkCompressionField;
        }
        set {
            this.UseNetworkCompressionField = value;
            // Assigning the property sets UseNetworkCompressionSpecified, even when the value is
            // null.
            UseNetworkCompressionSpecified = true;
        }
    }

    private Nullable<bool> UseNetworkCompressionField;
}

///<summary>
///Result of API call.
///</summary>
[XmlRoot("results")]
public partial class SnapmirrorRestoreResult : ApiResult {
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultErrorCodeSpecified;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultJobidSpecified;
        /// <summary>
    /// Snapmirror error code if the relationship is not active.
    /// </summary>

    [XmlElement("result-error-code")]
    public Nullable<long> ResultErrorCode {
        // These error fields come back when the relationship is not active. Check ResultStatus
        // before relying on them.
        get {
            return this.ResultErrorCodeField;
        }
        set {
            this.ResultErrorCodeField = value;
            ResultErrorCodeSpecified = true;
        }
    }

    private Nullable<long> ResultErrorCodeField;

    /// <summary>
    /// Snapmirror error message if the relationship is not active.
    /// </summary>

    [XmlElement("result-error-message")]
    public string ResultErrorMessage {
        get {
            return this.ResultErrorMessageField;
        }
        set {
            this.ResultErrorMessageField = value;
        }
    }

    private string ResultErrorMessageField;

    /// <summary>
    /// Job Id associated with the snapmirror operation.
    /// </summary>

    [XmlElement("result-jobid")]
    public Nullable<decimal> ResultJobid {
        // The job id is decimal, so values beyond the long range still parse. It is null when the
        // element is absent.
        get {
            return this.ResultJobidField;
        }
        set {
            this.ResultJobidField = value;
            ResultJobidSpecified = true;
        }
    }

    private Nullable<decimal> ResultJobidField;

    /// <summary>
    /// Id of the operation.
    /// </summary>

    [XmlElement("result-operation-id")]
    public string ResultOperationId {
        get {
            return this.ResultOperationIdField;
        }
        set {
            this.ResultOperationIdField = value;
        }
    }

    private string ResultOperationIdField;

    /// <summary>
    /// Status of the relationship operation such as "succeeded" or "failed".
    /// </summary>

    [XmlElement("result-status")]
    public string ResultStatus {
        // ResultStatus is free text such as "succeeded" or "failed", so compare it as a string.
        get {
            return this.ResultStatusField;
        }
        set {
            this.ResultStatusField = value;
        }
    }

    private string ResultStatusField;
}
}
