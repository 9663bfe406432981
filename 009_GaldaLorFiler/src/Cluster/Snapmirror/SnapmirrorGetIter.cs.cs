namespace GaldaLor.Filer.Cluster.Snapmirror
{
  using GaldaLor;
  using global::System.Xml.Serialization;
  
  
  /// <summary>
  /// Obtains a list of snapmirror objects present
  ///             on the system that match the specified criteria. 
  ///           
  /// </summary>
  [XmlRoot("snapmirror-get-iter")]
  public partial class SnapmirrorGetIter : NaApi<SnapmirrorGetIterResult> {
    private SnapmirrorInfo DesiredAttributesField;
    private long? MaxRecordsField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
    private SnapmirrorInfo QueryField;
    private string TagField;
    /// <summary>
    /// Specifies the desired attributes to be returned. If
    ///             not present, all the existing attributes will be returned.
    /// </summary>
    [XmlElement("desired-attributes")]
    public SnapmirrorInfo DesiredAttributes {
      // Acts as a template. The attributes set here choose what comes back, and null asks for all
      // of them. Do not swap it with Query, which has the same type but filters instead.
      get {
        return this.DesiredAttributesField;
      }
      set {
        this.DesiredAttributesField = value;
      }
    }
    
    /// <summary>
    /// Specifies maximum number of SnapMirror get iter info objects in the output.
    ///             Default is 20. Maximum is 2^32-1.
    /// </summary>
    [XmlElement("max-records")]
    public long? MaxRecords {
      // Same range as in update-iter: up to 2^32-1, which needs long. Null leaves the default of
      // 20.
      get {
        return this.MaxRecordsField;
      }
      set {
        this.MaxRecordsField = value;
        this.MaxRecordsSpecified = true;
      }
    }
    
    /// <summary>
    /// Specifies the snapmirror get iter object.
    /// </summary>
    [XmlElement("query")]
    public SnapmirrorInfo Query {
      // Filter criteria. The same object passed as DesiredAttributes would select fields rather
      // than relationships.
      get {
        return this.QueryField;
      }
      set {
        this.QueryField = value;
      }
    }
    
    /// <summary>
    /// Tag obtained from a previously interrupted
    ///             snapmirror get iter operation.
    /// </summary>
    [XmlElement("tag")]
    public string Tag {
      // To page, copy NextTag from the previous result here and resend with the same Query and
      // DesiredAttributes until NextTag comes back null.
      get {
        return this.TagField;
      }
      set {
        this.TagField = value;
      }
    }
  }
  
  /// <summary>
  /// SnapmirrorGetIter result object.
  /// </summary>
  [XmlRoot("results")]
  public partial class SnapmirrorGetIterResult : ApiResult {
    private SnapmirrorInfo[] AttributesListField;
    private string NextTagField;
    private long? NumRecordsField;
    /// <summary>
    /// list of snapmirror relationships matching the
    ///         input criteria.
    /// </summary>
    [XmlArray("attributes-list")]
    [XmlArrayItem("snapmirror-info")]
    public SnapmirrorInfo[] AttributesList {
      // Null when the attributes-list wrapper is absent. An empty wrapper gives a zero-length
      // array, so guard against both.
      get {
        return this.AttributesListField;
      }
      set {
        this.AttributesListField = value;
      }
    }
    
    /// <summary>
    /// Tag element that indicates where the next
    ///         operation should start from.
    /// </summary>
    [XmlElement("next-tag")]
    public string NextTag {
      // Null means no further page was offered. Stop the paging loop on null, not on an empty
      // AttributesList.
      get {
        return this.NextTagField;
      }
      set {
        this.NextTagField = value;
      }
    }
    
    /// <summary>
    /// Element that indicates the number of snapmirror 
    ///         objects returned.
    /// </summary>
    [XmlElement("num-records")]
    public long? NumRecords {
      // Counts this response only. For example, 45 matches with MaxRecords 20 arrive as 20, 20 and
      // 5 over three calls, so sum across pages for a total.
      get {
        return this.NumRecordsField;
      }
      set {
        this.NumRecordsField = value;
      }
    }
  }
  
  /// <summary>
  /// This API is a wrapper over destroy. It calls destroy under the cover. This API is intended for a transient
  ///     case after the upgrade.
  /// </summary>
  [XmlRoot("snapmirror-destroy-async")]
  public partial class SnapmirrorDestroyAsync : NaApi<SnapmirrorDestroyAsyncResult> {
    private string DestinationClusterField;
    private string DestinationLocationField;
    private string DestinationVolumeField;
    private string DestinationVserverField;
    private string SourceClusterField;
    private string SourceLocationField;
    private string SourceVolumeField;
    private string SourceVserverField;
    /// <summary>
    /// Destination cluster name in Snapmirror key (if not Destination location).
    /// </summary>
    [XmlElement("destination-cluster")]
    public string DestinationCluster {
      // Identify the destination either by DestinationLocation or by the cluster, vserver and
      // volume trio. Null strings are not written, so only the form you fill in is sent.
      get {
        return this.DestinationClusterField;
      }
      set {
        this.DestinationClusterField = value;
      }
    }
    
    /// <summary>
    /// Destination location in Snapmirror key.
    /// </summary>
    [XmlElement("destination-location")]
    public string DestinationLocation {
      get {
        return this.DestinationLocationField;
      }
      set {
        this.DestinationLocationField = value;
      }
    }
    
    /// <summary>
    /// Destination volume name in Snapmirror key ( if not Destination location).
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
    
    /// <summary>
    /// Destination vserver name in Snapmirror key (if not Destination location).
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
    
    /// <summary>
    /// Source cluster name in Snapmirror key( if not Source location).
    /// </summary>
    [XmlElement("source-cluster")]
    public string SourceCluster {
      // The same choice applies to the source side: SourceLocation, or the cluster, vserver and
      // volume trio.
      get {
        return this.SourceClusterField;
      }
      set {
        this.SourceClusterField = value;
      }
    }
    
    /// <summary>
    /// Source location in Snapmirror key
    /// </summary>
    [XmlElement("source-location")]
    public string SourceLocation {
      get {
        return this.SourceLocationField;
      }
      set {
        this.SourceLocationField = value;
      }
    }
    
    /// <summary>
    /// Source volume name in Snapmirror key( if not source location)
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
    
    /// <summary>
    /// Source vserver name in Snapmirror key( if not source location)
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
  }
  
  /// <summary>
  /// SnapmirrorDestroyAsync result object.
  /// </summary>
  [XmlRoot("results")]
  public partial class SnapmirrorDestroyAsyncResult : ApiResult {
    private long? ResultErrorCodeField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultErrorCodeSpecified;
    private string ResultErrorMessageField;
    private decimal? ResultJobidField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultJobidSpecified;
    private string ResultOperationIdField;
    private string ResultStatusField;
    /// <summary>
    /// Error code of the snapmirror destroy operation
    /// </summary>
    [XmlElement("result-error-code")]
    public long? ResultErrorCode {
      // Null when the response has no result-error-code element. Read it alongside ResultStatus.
      get {
        return this.ResultErrorCodeField;
      }
      set {
        this.ResultErrorCodeField = value;
        this.ResultErrorCodeSpecified = true;
      }
    }
    
    /// <summary>
    /// Error message of the snapmirror destroy operation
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
    
    /// <summary>
    /// Job id for snapmirror destroy operation
    /// </summary>
    [XmlElement("result-jobid")]
    public decimal? ResultJobid {
      // decimal job id. Converting to long throws OverflowException above long.MaxValue.
      get {
        return this.ResultJobidField;
      }
      set {
        this.ResultJobidField = value;
        this.ResultJobidSpecified = true;
      }
    }
    
    /// <summary>
    /// Uuid of the asynchronous command.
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
    
    /// <summary>
    /// Status of the snapmirror destroy operation( succeeded, failed, etc.)
    /// </summary>
    [XmlElement("result-status")]
    public string ResultStatus {
      get {
        return this.ResultStatusField;
      }
      set {
        this.ResultStatusField = value;
      }
    }
  }
  
  /// <summary>
  /// Checks the destination file path for: (a) non-existance of a file of same name (b) If the specified path is inside an existint snapid snapshot   (c) if its inside a vserver, whether the file is locally owned by the vserver. It also does prelimincary checks for source path (if specified).
  /// </summary>
  [XmlRoot("snapmirror-check")]
  public partial class SnapmirrorCheck : NaApi<SnapmirrorCheckResult> {
    private string[] CheckFileListField;
    private string DestinationClusterField;
    private string DestinationLocationField;
    private string DestinationVolumeField;
    private string DestinationVserverField;
    private long? MaxTransferRateField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxTransferRateSpecified;
    private string SourceClusterField;
    private string SourceLocationField;
    private string SourceSnapshotField;
    private string SourceVolumeField;
    private string SourceVserverField;
    private string TargetSnapshotField;
    /// <summary>
    /// This field should be set only for singleton relationships (as of yet) when set along with source-path is provided, does one path is in the/snapshot/&lt;qtree&gt; of the other- for multiple files ofa qtree
    /// </summary>
    [XmlArray("check-file-list")]
    [XmlArrayItem("snapmirror-file-path")]
    public string[] CheckFileList {
      // Null omits check-file-list entirely. An empty array still sends an empty wrapper element,
      // which is a different request.
      get {
        return this.CheckFileListField;
      }
      set {
        this.CheckFileListField = value;
      }
    }
    
    /// <summary>
    /// destination cluster name in snapmirror key
    /// </summary>
    [XmlElement("destination-cluster")]
    public string DestinationCluster {
      get {
        return this.DestinationClusterField;
      }
      set {
        this.DestinationClusterField = value;
      }
    }
    
    /// <summary>
    /// destination location in snapmirror key
    /// </summary>
    [XmlElement("destination-location")]
    public string DestinationLocation {
      get {
        return this.DestinationLocationField;
      }
      set {
        this.DestinationLocationField = value;
      }
    }
    
    /// <summary>
    /// destination volume name in snapmirror key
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
    
    /// <summary>
    /// destination vserver name in snapmirror key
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
    
    /// <summary>
    /// Used in update, migrate and restore only. Maximum transfer rate for these SnapMirror operations(in kilobytes per second). If &quot;max-transfer-rate&quot; is not mentioned, the transfer rate is set to the value of &quot;xfer-average-rate&quot; field of the file /etc/snapmirror.conf.
    /// </summary>
    [XmlElement("max-transfer-rate")]
    public long? MaxTransferRate {
      // Kilobytes per second, as in update-iter: 2048 asks for 2048 KB/s, about 2 MB/s.
      get {
        return this.MaxTransferRateField;
      }
      set {
        this.MaxTransferRateField = value;
        this.MaxTransferRateSpecified = true;
      }
    }
    
    /// <summary>
    /// source cluster name in snapmirror key
    /// </summary>
    [XmlElement("source-cluster")]
    public string SourceCluster {
      get {
        return this.SourceClusterField;
      }
      set {
        this.SourceClusterField = value;
      }
    }
    
    /// <summary>
    /// source location in snapmirror key
    /// </summary>
    [XmlElement("source-location")]
    public string SourceLocation {
      get {
        return this.SourceLocationField;
      }
      set {
        this.SourceLocationField = value;
      }
    }
    
    /// <summary>
    /// Used only in site to site replication.Name of the source snapshot copy to use for updating the Snapmirror destination. Once the command successfully completes the update,the source snapshot copy name will become the exported point for the destination volume.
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
    
    /// <summary>
    /// source volume name in snapmirror key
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
    
    /// <summary>
    /// source vserver name in snapmirror key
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
    
    /// <summary>
    /// Used only in site to site replication. Name of the target snapshot copy to which to roll back the destination volume after causing it to exactly match the source. Once the command successfully completes the update, the source snapshot copy name will become the exported point for the destination volume. If &quot;source-snapshot&quot; and &quot;target-snapshot&quot; are the same, then the update is simply an &quot;update&quot; operation that causes the destination volume to exactly match the source.
    /// </summary>
    [XmlElement("target-snapshot")]
    public string TargetSnapshot {
      get {
        return this.TargetSnapshotField;
      }
      set {
        this.TargetSnapshotField = value;
      }
    }
  }
  
  /// <summary>
  /// SnapmirrorCheck result object.
  /// </summary>
  [XmlRoot("results")]
  public partial class SnapmirrorCheckResult : ApiResult {
    private long? ResultErrorCodeField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultErrorCodeSpecified;
    private string ResultErrorMessageField;
    private decimal? ResultJobidField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultJobidSpecified;
    private string ResultOperationIdField;
    private string ResultStatusField;
    /// <summary>
    /// Error code of the snapmirror check operation
    /// </summary>
    [XmlElement("result-error-code")]
    public long? ResultErrorCode {
      // Same result layout as SnapmirrorDestroyAsyncResult, so status handling can be shared.
      get {
        return this.ResultErrorCodeField;
      }
      set {
        this.ResultErrorCodeField = value;
        this.ResultErrorCodeSpecified = true;
      }
    }
    
    /// <summary>
    /// Error message of the snapmirror check operation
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
    
    /// <summary>
    /// Job id for snapmirror check operation
    /// </summary>
    [XmlElement("result-jobid")]
    public decimal? ResultJobid {
      // decimal job id, same conversion limit as the destroy result.
      get {
        return this.ResultJobidField;
      }
      set {
        this.ResultJobidField = value;
        this.ResultJobidSpecified = true;
      }
    }
    
    /// <summary>
    /// Uuid of the asynchronous command.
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
    
    /// <summary>
    /// Status of the snapmirror check operation( succeeded, failed, etc.)
    /// </summary>
    [XmlElement("result-status")]
    public string ResultStatus {
      get {
        return this.ResultStatusField;
      }
      set {
        this.ResultStatusField = value;
      }
    }
  }
}
