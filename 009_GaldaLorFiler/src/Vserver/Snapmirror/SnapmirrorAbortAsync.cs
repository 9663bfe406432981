namespace GaldaLor.Filer.Vserver.Snapmirror {
using global::System.Xml.Serialization;

/// <summary>
/// Action to interrupt a currently transferring baseline transfer or incremental update operation. A slightly slower version of this API that stops at the point when Snapmirror is done using the base Snapshot copy.
/// This API can also be used to remove the checkpoint information associated with a SnapMirror relationship. If the checkpoint information is not cleared during an abort, the next update for that relationship will continue from where the copying was aborted by using the preserved Snapshot copies as a reference. Specifying clear-checkpoint is equivalent to the -clear-checkpoint option to the snapmirror abort command.
/// This API is not supported on federated clusters. In pre-8.2 releases before a fully-federated cluster is formed, the system is running in a transition state and this API will interpret the specified destination-location or source-location as a 7-Mode endpoint instead of a Cluster-Mode endpoint.
/// This API is not supported on SVM DR relationships.
/// </summary>
[XmlRootAttribute("snapmirror-abort-async")]
public partial class SnapmirrorAbortAsync : NaApi<SnapmirrorAbortAsyncResult> {
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CheckOnlySpecified;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ClearCheckpointSpecified;

    /// <summary>
    /// If true, SnapMirror aborts and indicates whether the source and destination are in sync in the results.
    /// </summary>
    [XmlElement("check-only")]
    public bool? CheckOnly {
        get { return this.CheckOnlyField; }
        set {
            this.CheckOnlyField = value;
            // Any assignment, null included, raises the specified flag, and nothing in this setter
            // lowers it again, so resetting the property to null does not unmark the element.
            this.CheckOnlySpecified = true;
        }
    }
    /// <summary>
    /// Backing field. Writing it directly skips the specified flag that the property setter keeps
    /// in step.
    /// </summary>
    private bool? CheckOnlyField;

    /// <summary>
    /// If true, the checkpoint information associated with this SnapMirror relationship will be removed. The default is false.
    /// </summary>
    [XmlElement("clear-checkpoint")]
    public bool? ClearCheckpoint {
        get { return this.ClearCheckpointField; }
        set {
            this.ClearCheckpointField = value;
            // Same flag rule as check-only: assigning null after true still leaves the element
            // marked as specified.
            this.ClearCheckpointSpecified = true;
        }
    }
    private bool? ClearCheckpointField;

    /// <summary>
    /// The name of the cluster hosting the destination endpoint of the SnapMirror relationship. If this parameter is omitted, the operation will be performed on the local cluster. In takeover situation, this parameter should be omitted.
    /// </summary>
    [XmlElement("destination-cluster")]
    public string DestinationCluster {
        // Plain string with no specified flag. Null leaves the element out of the XML, and the
        // server then uses the local cluster. Keep it null during takeover.
        get { return this.DestinationClusterField; }
        set { this.DestinationClusterField = value; }
    }
    private string DestinationClusterField;

    /// <summary>
    /// This field distinguishes vserver-aggregate, vserver-namespace, and vserver-volume SnapMirror relationships. The &lt;volume-name&gt; part of the endpoint may be omitted to identify a vserver-aggregate relationship.
    /// </summary>
    [XmlElement("destination-location")]
    public string DestinationLocation {
        // Name each end either by its location or by its vserver and volume names. The volume part
        // may be left off to name a vserver-aggregate relationship. These setters check neither
        // form.
        get { return this.DestinationLocationField; }
        set { this.DestinationLocationField = value; }
    }
    private string DestinationLocationField;

    /// <summary>
    /// The destination volume name. This element must be set if "source-location", which can identify destination volume implicitly, is not specified.
    /// </summary>
    [XmlElement("destination-volume")]
    public string DestinationVolume {
        // Needed only when source-location is null, because the server can derive the destination
        // volume from that location.
        get { return this.DestinationVolumeField; }
        set { this.DestinationVolumeField = value; }
    }
    private string DestinationVolumeField;

    /// <summary>
    /// The destination vserver name. This element must be set if "source-location", which can identify destination vserver implicitly, is not specified.
    /// In case of takeover situation, this interface will consider destination vserver to be on local cluster.
    /// </summary>
    [XmlElement("destination-vserver")]
    public string DestinationVserver {
        get { return this.DestinationVserverField; }
        set { this.DestinationVserverField = value; }
    }
    private string DestinationVserverField;

    /// <summary>
    /// The name of the cluster hosting the source endpoint of the SnapMirror relationship. If this parameter is omitted, the operation will be performed on the local cluster. In takeover situation, this parameter should be omitted.
    /// </summary>
    [XmlElement("source-cluster")]
    public string SourceCluster {
        // Null omits the element and the operation runs against the local cluster. Keep it null in
        // takeover.
        get { return this.SourceClusterField; }
        set { this.SourceClusterField = value; }
    }
    private string SourceClusterField;

    /// <summary>
    /// This field distinguishes vserver-aggregate, vserver-namespace, and vserver-volume SnapMirror relationships. The &lt;volume-name&gt; part of the endpoint may be omitted to identify a vserver-aggregate relationship.
    /// </summary>
    [XmlElement("source-location")]
    public string SourceLocation {
        get { return this.SourceLocationField; }
        set { this.SourceLocationField = value; }
    }
    private string SourceLocationField;

    /// <summary>
    /// The source volume name. This element must be set if "destination-location", which can identify source volume implicitly, is not specified.
    /// </summary>
    [XmlElement("source-volume")]
    public string SourceVolume {
        // Required only when destination-location is null.
        get { return this.SourceVolumeField; }
        set { this.SourceVolumeField = value; }
    }
    private string SourceVolumeField;

    /// <summary>
    /// The source vserver name. This element must be set if "destination-location", which can identify source vserver implicitly, is not specified.
    /// In case of takeover situation, this interface will consider source vserver to be on local cluster.
    /// </summary>
    [XmlElement("source-vserver")]
    public string SourceVserver {
        get { return this.SourceVserverField; }
        set { this.SourceVserverField = value; }
    }
    private string SourceVserverField;

}
}
