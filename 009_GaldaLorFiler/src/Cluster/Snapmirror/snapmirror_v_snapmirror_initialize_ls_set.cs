using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.Snapmirror {
/// <summary>
/// This API initializes the load-sharing SnapMirror relationship specified by
/// the input. A load sharing SnapMirror relationship is a data-protection
/// SnapMirror relationship between a source and destination volume that is
/// flagged as a load-sharing mirror.
///
/// * &lt;b&gt;source-cluster&lt;/b&gt; - This parameter specifies the name of the
/// cluster where the source volume exists. If the source cluster is not
/// specified, local cluster is assumed.
///
/// * &lt;b&gt;source-location&lt;/b&gt; - Combination of source Storage Virtual Machine
/// (SVM) and source volume separated by a colon.
///
/// * &lt;b&gt;source-volume&lt;/b&gt; - Name of the source volume. Combined
/// with source-vserver, it uniquely identifies the source of the desired
/// SnapMirror relationship.
///
/// * &lt;b&gt;source-vserver&lt;/b&gt; - Name of the source Storage Virtual Machine
/// (SVM).
/// </summary>
[XmlRoot("snapmirror-initialize-ls-set")]
public partial class SnapmirrorInitializeLsSet : NaApi<SnapmirrorInitializeLsSetResult> {
private string SourceClusterField;
private string SourceLocationField;
private string SourceVolumeField;
private string SourceVserverField;
/// <summary>
/// Only the source end is named here. Give either SourceLocation, or SourceVserver together with
/// SourceVolume.
/// </summary>
[XmlElement("source-cluster")]
public string SourceCluster  {
    get {
        return this.SourceClusterField;
    }
    set {
        this.SourceClusterField = value;
    }
}

/// <summary>
/// This uses the same colon form as elsewhere, for example vs1:vol1.
/// </summary>
[XmlElement("source-location")]
public string SourceLocation  {
    get {
        return this.SourceLocationField;
    }
    set {
        this.SourceLocationField = value;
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
}

[XmlRoot("results")]
public partial class SnapmirrorInitializeLsSetResult : ApiResult {
private long? ResultErrorCodeField;
[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultErrorCodeSpecified;
private string ResultErrorMessageField;
private decimal? ResultJobidField;
[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultJobidSpecified;
private string ResultStatusField;
/// <summary>
/// This reply has the same shape as the update reply, minus result-operation-id. The error code and
/// job id set their Specified flags on any assignment, null included.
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
/// The job id is a decimal, not a long, so convert it explicitly with a range check.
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
