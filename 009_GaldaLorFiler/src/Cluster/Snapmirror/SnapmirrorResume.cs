using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Snapmirror {
/// <summary>
/// Resume a previously quiesced SnapMirror relationship. This enables future updates.
/// </summary>
[XmlRoot("snapmirror-resume")]
public partial class SnapmirrorResume
        :NaApi<SnapmirrorResumeResult> {
    private string DestinationClusterField;
    private string DestinationLocationField;
    private string DestinationVolumeField;
    private string DestinationVserverField;
    private string SourceClusterField;
    private string SourceLocationField;
    private string SourceVolumeField;
    private string SourceVserverField;
    /// <summary>
    /// The destination SnapMirror cluster name. This field is required if
    /// the query is not specified. It must be specified in conjunction with
    /// destination volume.
    /// </summary>
    [XmlElement("destination-cluster")]
    public string DestinationCluster {
        // This class does not check that DestinationVolume is set alongside it; the pairing rule
        // has to be kept by the caller.
        get { return DestinationClusterField; }
        set { DestinationClusterField = value; }
    }

    /// <summary>
    /// The destination SnapMirror endpoint name in any of the following
    /// formats:
    /// vserver_name:vol_name
    /// vserver_name:/vol/vol_name/[qtree_name][/]
    /// system_name:vol_name
    /// system_name:/vol/vol_name/[qtree_name][/]
    /// </summary>
    [XmlElement("destination-location")]
    public string DestinationLocation {
        // Names the whole endpoint in one string, for example "vs1:vol1" in the
        // vserver_name:vol_name form.
        get { return DestinationLocationField; }
        set { DestinationLocationField = value; }
    }

    /// <summary>
    /// The destination SnapMirror volume.
    /// </summary>
    [XmlElement("destination-volume")]
    public string DestinationVolume {
        // Pairs with DestinationCluster as described there.
        get { return DestinationVolumeField; }
        set { DestinationVolumeField = value; }
    }

    /// <summary>
    /// The destination SnapMirror Vserver name.
    /// </summary>
    [XmlElement("destination-vserver")]
    public string DestinationVserver {
        get { return DestinationVserverField; }
        set { DestinationVserverField = value; }
    }

    /// <summary>
    /// The source SnapMirror cluster name. This field is required if the
    /// query is not specified. It must be specified in conjunction with
    /// source volume.
    /// </summary>
    [XmlElement("source-cluster")]
    public string SourceCluster {
        // This class does not check that SourceVolume is set alongside it; the caller has to keep
        // that pairing.
        get { return SourceClusterField; }
        set { SourceClusterField = value; }
    }

    /// <summary>
    /// The source SnapMirror endpoint name in any of the following formats:
    /// vserver_name:vol_name
    /// vserver_name:/vol/vol_name/[qtree_name][/]
    /// system_name:vol_name
    /// system_name:/vol/vol_name/[qtree_name][/]
    /// </summary>
    [XmlElement("source-location")]
    public string SourceLocation {
        // Uses the same four formats as DestinationLocation, for example "vs1:vol1".
        get { return SourceLocationField; }
        set { SourceLocationField = value; }
    }

    /// <summary>
    /// The source SnapMirror volume.
    /// </summary>
    [XmlElement("source-volume")]
    public string SourceVolume {
        get { return SourceVolumeField; }
        set { SourceVolumeField = value; }
    }

    /// <summary>
    /// The source SnapMirror Vserver name.
    /// </summary>
    [XmlElement("source-vserver")]
    public string SourceVserver {
        get { return SourceVserverField; }
        set { SourceVserverField = value; }
    }
}

/// <summary>
/// Resume a previously quiesced SnapMirror relationship. This enables future updates.
/// </summary>
[XmlRoot("results")]
public partial class SnapmirrorResumeResult
        :ApiResult {
    private string ResultOperationIdField;
    /// <summary>
    /// Returned as an opaque string; this class does not interpret it.
    /// </summary>
    [XmlElement("result-operation-id")]
    public string ResultOperationId {
        get { return ResultOperationIdField; }
        set { ResultOperationIdField = value; }
    }
}
}
