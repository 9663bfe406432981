using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.Snapmirror {
/// <summary>
/// This API initiates an update operation for the data-protection SnapMirror
/// relationship specified by the input. &lt;br /&gt;&lt;br /&gt;For the input
/// parameters to this API the combination of source-cluster,source-location, or
/// source-vserver and source-volume is required. Similarly, the combination of
/// destination-cluster, destination-location, or destination-vserver and
/// destination-volume is required.
///
/// * &lt;b&gt;destination-cluster&lt;/b&gt; - This parameter is the name of the
/// destination cluster. If not specified, the local cluster is assumed.
///
/// * &lt;b&gt;destination-location&lt;/b&gt; - Combination of the destination
/// Storage Virtual Machine (SVM) and destination volume separated by a colon.
///
/// * &lt;b&gt;destination-volume&lt;/b&gt; - Name of the destination volume.
/// Combined with destination-vserver it uniquely identifies the destination of
/// the desired SnapMirror relationship. Use destination-location if
/// destination-volume and destination-vserver are not specified.
///
/// * &lt;b&gt;destination-vserver&lt;/b&gt; - Name of the destination Vserver.
/// Combined with destination-volume it uniquely identifies the destination of
/// the desired SnapMirror relationship. Use destination-location if
/// destination-volume and destination-vserver are not specified.
///
/// * &lt;b&gt;enable-storage-efficiency&lt;/b&gt; - Optional parameter controlling
/// storage efficiency for the update.
///
/// * &lt;b&gt;max-transfer-rate&lt;/b&gt; - Optional parameter indicating the
/// maximum transfer speed in Kbits per second. The default is unlimited.
///
/// * &lt;b&gt;source-cluster&lt;/b&gt; - This parameter specifies the name of the
/// cluster where the source volume exists. If the source cluster is not
/// specified, local cluster is assumed.
///
/// * &lt;b&gt;source-location&lt;/b&gt; - Combination of the source Storage Virtual
/// Machine (SVM) and source volume separated by a colon.
///
/// * &lt;b&gt;source-snapshot&lt;/b&gt; - Snapshot that the destination is updated to.
/// If no snapshot is specified, a snapshot is taken on the source.
///
/// * &lt;b&gt;source-volume&lt;/b&gt; - Name of the source volume.
///
/// * &lt;b&gt;source-vserver&lt;/b&gt; - Name of the source Vserver.
///
/// * &lt;b&gt;transfer-priority&lt;/b&gt; - This optional parameter specifies the
/// relative priority that is used to transfer this Snapmirror.
/// </summary>
[XmlRoot("snapmirror-update")]
public partial class SnapmirrorUpdate : NaApi<SnapmirrorUpdateResult> {
private string DestinationClusterField;
private string DestinationLocationField;
private string DestinationVolumeField;
private string DestinationVserverField;
private bool? EnableStorageEfficiencyField;
[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EnableStorageEfficiencySpecified;
private long? MaxTransferRateField;
[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxTransferRateSpecified;
private string SourceClusterField;
private string SourceLocationField;
private string SourceSnapshotField;
private string SourceVolumeField;
private string SourceVserverField;
private string TransferPriorityField;
/// <summary>
/// Each end is named either by a location string or by a vserver plus volume pair. No setter checks
/// that one of the two forms is complete, so an incomplete request is sent as it stands.
/// </summary>
[XmlElement("destination-cluster")]
public string DestinationCluster  {
    get {
        return this.DestinationClusterField;
    }
    set {
        this.DestinationClusterField = value;
    }
}

/// <summary>
/// The location joins the SVM and the volume with a colon. For example, vs1:vol1 names volume vol1
/// on SVM vs1.
/// </summary>
[XmlElement("destination-location")]
public string DestinationLocation  {
    get {
        return this.DestinationLocationField;
    }
    set {
        this.DestinationLocationField = value;
    }
}

[XmlElement("destination-volume")]
public string DestinationVolume  {
    get {
        return this.DestinationVolumeField;
    }
    set {
        this.DestinationVolumeField = value;
    }
}

[XmlElement("destination-vserver")]
public string DestinationVserver  {
    get {
        return this.DestinationVserverField;
    }
    set {
        this.DestinationVserverField = value;
    }
}

[XmlElement("enable-storage-efficiency")]
public bool? EnableStorageEfficiency  {
    get {
        return this.EnableStorageEfficiencyField;
    }
    set {
        this.EnableStorageEfficiencyField = value;
        // The flag stays on even if null is assigned afterwards. Leave this unassigned so the
        // element stays out and the cluster's default applies.
        this.EnableStorageEfficiencySpecified = true;
    }
}

/// <summary>
/// The rate is in Kbit per second. For example, 1024 caps the transfer at 1024 kilobits, which is
/// 128 kilobytes, per second. Leave it unassigned to keep the unlimited default.
/// </summary>
[XmlElement("max-transfer-rate")]
public long? MaxTransferRate  {
    get {
        return this.MaxTransferRateField;
    }
    set {
        this.MaxTransferRateField = value;
        this.MaxTransferRateSpecified = true;
    }
}

[XmlElement("source-cluster")]
public string SourceCluster  {
    get {
        return this.SourceClusterField;
    }
    set {
        this.SourceClusterField = value;
    }
}

[XmlElement("source-location")]
public string SourceLocation  {
    get {
        return this.SourceLocationField;
    }
    set {
        this.SourceLocationField = value;
    }
}

[XmlElement("source-snapshot")]
public string SourceSnapshot  {
    get {
        return this.SourceSnapshotField;
    }
    set {
        this.SourceSnapshotField = value;
    }
}

[XmlElement("source-volume")]
public string SourceVolume  {
    get {
        return this.SourceVolumeField;
    }
    set {
        this.SourceVolumeField = value;
    }
}

[XmlElement("source-vserver")]
public string SourceVserver  {
    get {
        return this.SourceVserverField;
    }
    set {
        this.SourceVserverField = value;
    }
}

/// <summary>
/// The priority is passed through as text, and no set of allowed values is enforced here.
/// </summary>
[XmlElement("transfer-priority")]
public string TransferPriority  {
    get {
        return this.TransferPriorityField;
    }
    set {
        this.TransferPriorityField = value;
    }
}
}

[XmlRoot("results")]
public partial class SnapmirrorUpdateResult : ApiResult {
private long? ResultErrorCodeField;
[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultErrorCodeSpecified;
private string ResultErrorMessageField;
private decimal? ResultJobidField;
[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultJobidSpecified;
private string ResultOperationIdField;
private string ResultStatusField;
/// <summary>
/// Every reply type shares the root name results, so the XML root alone cannot tell them apart. The
/// pairing goes by the NaApi type argument of the request.
/// </summary>
[XmlElement("result-error-code")]
public long? ResultErrorCode  {
    get {
        return this.ResultErrorCodeField;
    }
    set {
        this.ResultErrorCodeField = value;
        this.ResultErrorCodeSpecified = true;
    }
}

[XmlElement("result-error-message")]
public string ResultErrorMessage  {
    get {
        return this.ResultErrorMessageField;
    }
    set {
        this.ResultErrorMessageField = value;
    }
}

/// <summary>
/// The job id is held as a decimal, not a long. Convert it explicitly, checking the range, where an
/// integer is needed.
/// </summary>
[XmlElement("result-jobid")]
public decimal? ResultJobid  {
    get {
        return this.ResultJobidField;
    }
    set {
        this.ResultJobidField = value;
        this.ResultJobidSpecified = true;
    }
}

[XmlElement("result-operation-id")]
public string ResultOperationId  {
    get {
        return this.ResultOperationIdField;
    }
    set {
        this.ResultOperationIdField = value;
    }
}

[XmlElement("result-status")]
public string ResultStatus  {
    get {
        return this.ResultStatusField;
    }
    set {
        this.ResultStatusField = value;
    }
}
}

} /// namespace
