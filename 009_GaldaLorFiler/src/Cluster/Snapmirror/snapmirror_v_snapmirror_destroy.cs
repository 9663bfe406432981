using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.Snapmirror {
/// <summary>
/// Destroys an existing SnapMirror relationship.
///
/// * &lt;b&gt;destination-cluster&lt;/b&gt; - Name of the destination cluster. If not
/// specified, local cluster is assumed.
///
/// * &lt;b&gt;destination-location&lt;/b&gt; - Combination of the destination Storage
/// Virtual Machine (SVM) and destination volume separated by a colon.
/// Required if destination-cluster is specified or destination-volume and
/// destination-vserver are not specified.
///
/// * &lt;b&gt;destination-volume&lt;/b&gt; - Name of the destination volume.
/// Conditionally required if destination-location is not specified.
///
/// * &lt;b&gt;destination-vserver&lt;/b&gt; - Name of the destination Storage Virtual
/// Machine (SVM). Conditionally required if destination-location is not
/// specified.
///
/// * &lt;b&gt;source-cluster&lt;/b&gt; - Name of the source cluster. If not specified,
/// local cluster is assumed.
///
/// * &lt;b&gt;source-location&lt;/b&gt; - Combination of source SVM and source volume
/// separated by a colon. Required if source-cluster is specified or
/// source-volume and source-vserver are not specified.
///
/// * &lt;b&gt;source-volume&lt;/b&gt; - Name of the source volume. Conditionally
/// required if source-location is not specified.
///
/// * &lt;b&gt;source-vserver&lt;/b&gt; - Name of the source SVM. Conditionally
/// required if source-location is not specified.
/// </summary>
[XmlRoot("snapmirror-destroy")]
public partial class SnapmirrorDestroy : NaApi<SnapmirrorDestroyResult> {
private string DestinationClusterField;
private string DestinationLocationField;
private string DestinationVolumeField;
private string DestinationVserverField;
private string SourceClusterField;
private string SourceLocationField;
private string SourceVolumeField;
private string SourceVserverField;
/// <summary>
/// Nothing here enforces that a set DestinationCluster comes with DestinationLocation. The request
/// is sent with whatever combination has been assigned.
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
/// The same applies on the source side: a set SourceCluster with no SourceLocation is not caught
/// here.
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
public partial class SnapmirrorDestroyResult : ApiResult {
private string ResultOperationIdField;
/// <summary>
/// result-operation-id is the only field read back. This type has no error code or status member.
/// </summary>
[XmlElement("result-operation-id")]
public string ResultOperationId  {
    get {
        return this.ResultOperationIdField;
    }
    set {
        this.ResultOperationIdField = value;
    }
}
}

} /// namespace
