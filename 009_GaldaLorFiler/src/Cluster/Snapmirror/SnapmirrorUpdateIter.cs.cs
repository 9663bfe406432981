namespace GaldaLor.Filer.Cluster.Snapmirror
{
  using GaldaLor;
  using global::System.Xml.Serialization;
  
  
  /// <summary>
  /// Replicates data on multiple relationships. You can specify the relationships either by using
  ///         the &lt;query&gt; parameter or by using the &lt;snapmirror-destination-info&gt; parameters.
  /// </summary>
  [XmlRoot("snapmirror-update-iter")]
  public partial class SnapmirrorUpdateIter : NaApi<SnapmirrorUpdateIterResult> {
    private bool? ContinueOnFailureField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
    private bool? EnableStorageEfficiencyField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EnableStorageEfficiencySpecified;
    private long? MaxFailureCountField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
    private long? MaxRecordsField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
    private long? MaxTransferRateField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxTransferRateSpecified;
    private SnapmirrorInfo QueryField;
    private bool? ReturnFailureListField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
    private bool? ReturnSuccessListField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
    private string SourceSnapshotField;
    private string TagField;
    private string TransferPriorityField;
    /// <summary>
    /// If this value is set to &apos;true&apos;, then all the qualifying relationships are initiated
    ///             without waiting for the completion of a previous one. In this mode, if there are any failures to
    ///             initiate an update operation on one or more qualifying relationships, the other qualifying
    ///             relationships continue. 
    ///            
    /// 
    ///             If this parameter is not specified, the API system initiates a transfer on all the relationships
    ///             that qualify for an update operation one at a time.
    /// </summary>
    [XmlElement("continue-on-failure")]
    public bool? ContinueOnFailure {
      // Null omits continue-on-failure, so the one-at-a-time default applies. Assigning false
      // still sends an explicit element.
      get {
        return this.ContinueOnFailureField;
      }
      set {
        this.ContinueOnFailureField = value;
        this.ContinueOnFailureSpecified = true;
      }
    }
    
    /// <summary>
    /// Enables storage efficiency on the destination volume.
    ///             If not specified, the storage efficiency
    ///             option on the destination volume depends
    ///             on the following:
    ///             &lt;ul&gt;
    ///             &lt;li&gt;For Volume SnapMirror, the storage efficiency
    ///             option on the destination volume depends on whether storage
    ///             efficiency was enabled on the source volume at the time the destination
    ///             volume was initialized. &lt;/li&gt;
    ///             &lt;li&gt;For SnapMirror relationships in a vserver,
    ///             the storage efficiency option on the destination volume depends on
    ///             the storage efficiency capability set on the vservers&apos;s working
    ///             directory.
    ///             &lt;/li&gt;
    ///             &lt;/ul&gt;
    /// </summary>
    [XmlElement("enable-storage-efficiency")]
    public bool? EnableStorageEfficiency {
      // Null defers to the source volume or vserver setting described above. False is sent as an
      // explicit value.
      get {
        return this.EnableStorageEfficiencyField;
      }
      set {
        this.EnableStorageEfficiencyField = value;
        this.EnableStorageEfficiencySpecified = true;
      }
    }
    
    /// <summary>
    /// The maximum allowed number of relationships that may fail to qualify for the update operation
    ///             
    /// 
    ///             As soon as the number of failures on qualifying relationships exceed this value, any subsequent
    ///             qualifying relationship(s) cannot be initiated.
    /// </summary>
    [XmlElement("max-failure-count")]
    public long? MaxFailureCount {
      // Failures are counted until they exceed this value. With 2, the third failure stops any
      // later qualifying relationship from starting.
      get {
        return this.MaxFailureCountField;
      }
      set {
        this.MaxFailureCountField = value;
        this.MaxFailureCountSpecified = true;
      }
    }
    
    /// <summary>
    /// Specifies maximum number of SnapMirror get iter info objects in the output.
    ///             Default is 20. Maximum is 2^32-1.
    /// </summary>
    [XmlElement("max-records")]
    public long? MaxRecords {
      // long rather than int because the upper bound 2^32-1 = 4,294,967,295 is above int.MaxValue,
      // 2,147,483,647. Null omits the element and the default of 20 applies.
      get {
        return this.MaxRecordsField;
      }
      set {
        this.MaxRecordsField = value;
        this.MaxRecordsSpecified = true;
      }
    }
    
    /// <summary>
    /// Used in update, migrate and restore only. Maximum
    ///             transfer rate for these SnapMirror operations(in
    ///             kilobytes per second). If &quot;max-transfer-rate&quot; is not mentioned, the transfer rate is set to the
    ///             value of &quot;xfer-average-rate&quot; field of the file /etc/snapmirror.conf.
    /// </summary>
    [XmlElement("max-transfer-rate")]
    public long? MaxTransferRate {
      // In kilobytes per second: 10240 asks for 10240 KB/s, about 10 MB/s. Null omits the element
      // and the configured average rate applies.
      get {
        return this.MaxTransferRateField;
      }
      set {
        this.MaxTransferRateField = value;
        this.MaxTransferRateSpecified = true;
      }
    }
    
    /// <summary>
    /// Specifies the snapmirror update-iter information to be returned.
    /// </summary>
    [XmlElement("query")]
    public SnapmirrorInfo Query {
      // When set, relationships are selected by this object. It is the same SnapmirrorInfo type
      // used for results, but here it only filters.
      get {
        return this.QueryField;
      }
      set {
        this.QueryField = value;
      }
    }
    
    /// <summary>
    /// Indicates whether to return the list of relationships that failed. There will not be any
    ///             failed entries in the output if this parameter is not set to
    ///             &apos;true&apos;.
    /// </summary>
    [XmlElement("return-failure-list")]
    public bool? ReturnFailureList {
      // Null or false leaves FailureList null on the result even when relationships failed.
      get {
        return this.ReturnFailureListField;
      }
      set {
        this.ReturnFailureListField = value;
        this.ReturnFailureListSpecified = true;
      }
    }
    
    /// <summary>
    /// Indicates whether to return the list of relationships that succeeded. There will not be any
    ///             successed entries in the output if this parameter is not set to
    ///             &apos;true&apos;.
    /// </summary>
    [XmlElement("return-success-list")]
    public bool? ReturnSuccessList {
      // Null or false leaves SuccessList null on the result even when relationships succeeded.
      get {
        return this.ReturnSuccessListField;
      }
      set {
        this.ReturnSuccessListField = value;
        this.ReturnSuccessListSpecified = true;
      }
    }
    
    /// <summary>
    /// Used only in site to site replication.
    ///             Name of the source snapshot copy to use
    ///             for updating the Snapmirror destination.
    ///             Once the command successfully completes
    ///             the update, the source snapshot
    ///             copy name will become the exported
    ///             point for the destination volume.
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
    /// Tag value from a previously interrupted snapmirror update-iter operation. Specify the value
    ///             of the &lt;next-tag&gt; element from the output of a previously interrupted
    ///             &lt;snapmirror-update-iter&gt; request to begin where that operation left off. Note that
    ///             continuing a previously interrupted operation requires that the subsequent request have all of the
    ///             same inputs as specified in the initial request.  In addition, there must not have been any changes
    ///             in the underlying objects affected by the request between the interruption and the subsequent
    ///             continuation request.
    /// </summary>
    [XmlElement("tag")]
    public string Tag {
      // Fill from NextTag of the earlier result. Every other property must match that earlier
      // request, or the continuation does not apply.
      get {
        return this.TagField;
      }
      set {
        this.TagField = value;
      }
    }
    
    /// <summary>
    /// If this parameter is specified with a value other than
    ///             &apos;normal&apos;, then SnapMirror operates in a modified mode. In this
    ///             mode a &apos;normal&apos; transfer (or update if a transfer is already in
    ///             progress) will be done where SnapMirror operates in two phases
    ///             &quot;bulk&quot; and &quot;lagging&quot;. In the &quot;bulk&quot;
    ///             phase, SnapMirror transfers could be bandwidth-regulated.
    ///              &lt;br/&gt; &lt;br/&gt;Usage :
    ///             &lt;ul&gt;&lt;li&gt; 
    ///             If &apos;low&apos; is specified SnapMirror operates in low-priority
    ///             mode for the entire transfer.
    ///             &lt;/li&gt;
    ///             &lt;li&gt;
    ///             If &apos;lagging&apos; is specified SnapMirror operates in
    ///             low-priority mode in the &quot;bulk&quot; phase and in the
    ///             &quot;lagging&quot; phase, it changes over to high-priority mode.
    ///             &lt;/li&gt;
    ///             &lt;li&gt;
    ///             If &apos;fixed&apos; is specified, SnapMirror operates in fixed-priority
    ///             mode where it is guaranteed to get a minimum bandwidth
    ///             for the transfer.  &lt;br/&gt; &lt;br/&gt;
    ///             Note: The &apos;fixed&apos; priority version requires
    ///             additional set up and a separate license.
    ///             &lt;/li&gt;
    ///             &lt;li&gt;
    ///             If the &apos;default&apos; value is specified then the priority for
    ///             the transfer (or the update if the transfer is already in
    ///             progress) is set of the value of &apos;transfer_priority&apos; field
    ///             in the snapmirror file.
    ///             &lt;/li&gt;&lt;/ul&gt;
    /// </summary>
    [XmlElement("transfer-priority")]
    public string TransferPriority {
      // Free text. The values 'normal', 'low', 'lagging', 'fixed' and 'default' are not checked
      // here, so a misspelling reaches the server as is.
      get {
        return this.TransferPriorityField;
      }
      set {
        this.TransferPriorityField = value;
      }
    }
  }
  
  /// <summary>
  /// SnapmirrorUpdateIter result object.
  /// </summary>
  [XmlRoot("results")]
  public partial class SnapmirrorUpdateIterResult : ApiResult {
    private SnapmirrorUpdateIterInfo[] FailureListField;
    private string NextTagField;
    private long? NumFailedField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
    private long? NumSucceededField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
    private SnapmirrorUpdateIterInfo[] SuccessListField;
    /// <summary>
    /// The list of relationships that failed the update operation.
    /// </summary>
    [XmlArray("failure-list")]
    [XmlArrayItem("snapmirror-update-iter-info")]
    public SnapmirrorUpdateIterInfo[] FailureList {
      // Every result type in these files uses the root name results, so the name alone cannot tell
      // them apart. The type comes from the NaApi argument of the request. Both lists use
      // snapmirror-update-iter-info items, and only the wrapper name separates failures from
      // successes.
      get {
        return this.FailureListField;
      }
      set {
        this.FailureListField = value;
      }
    }
    
    /// <summary>
    /// This element will be present in the output only if the update operation was interrupted for
    ///         some reason.  The value of this element is to be used as the input in &lt;tag&gt; parameter to continue
    ///         where the interrupted snapmirror update-iter operation left off. Note that continuing a previously
    ///         interrupted operation requires that the subsequent request have all of the same inputs as specified
    ///         in the initial request.  In addition, there must not have been any changes in the underlying objects
    ///         affected by the request between the interruption and the subsequent continuation request.
    /// </summary>
    [XmlElement("next-tag")]
    public string NextTag {
      get {
        // Non-null only when the run was interrupted. Pass it to Tag on a new request with
        // identical inputs. Null means there is nothing to continue.
        return this.NextTagField;
      }
      set {
        this.NextTagField = value;
      }
    }
    
    /// <summary>
    /// The number of relationships that failed the update operation.
    /// </summary>
    [XmlElement("num-failed")]
    public long? NumFailed {
      // Can be nonzero while FailureList is null, because the list is returned only on request.
      get {
        return this.NumFailedField;
      }
      set {
        this.NumFailedField = value;
        this.NumFailedSpecified = true;
      }
    }
    
    /// <summary>
    /// The number of relationships that were successfully initiated for the update operation.
    /// </summary>
    [XmlElement("num-succeeded")]
    public long? NumSucceeded {
      get {
        return this.NumSucceededField;
      }
      set {
        this.NumSucceededField = value;
        this.NumSucceededSpecified = true;
      }
    }
    
    /// <summary>
    /// The list of relationships successfully initiated for the update operation.
    /// </summary>
    [XmlArray("success-list")]
    [XmlArrayItem("snapmirror-update-iter-info")]
    public SnapmirrorUpdateIterInfo[] SuccessList {
      get {
        // Null unless ReturnSuccessList was true on the request, even if NumSucceeded is above
        // zero.
        return this.SuccessListField;
      }
      set {
        this.SuccessListField = value;
      }
    }
  }
  
  /// <summary>
  /// Detailed information for 'snapmirror-resync-iter' method.
  /// </summary>
  [XmlRoot("snapmirror-resync-iter-info")]
  public partial class SnapmirrorResyncIterInfo : NaSerializable {
    private long? ErrorCodeField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
    private string ErrorMessageField;
    private decimal? JobidField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JobidSpecified;
    private string ResultOperationIdField;
    private SnapmirrorInfo SnapmirrorKeyField;
    private string StatusField;
    /// <summary>
    /// Error code
    /// </summary>
    [XmlElement("error-code")]
    public long? ErrorCode {
      // Per-relationship outcome. SnapmirrorKey names the relationship, and ErrorCode with
      // ErrorMessage describe its failure.
      get {
        return this.ErrorCodeField;
      }
      set {
        this.ErrorCodeField = value;
        this.ErrorCodeSpecified = true;
      }
    }
    
    /// <summary>
    /// Error Message
    /// </summary>
    [XmlElement("error-message")]
    public string ErrorMessage {
      get {
        return this.ErrorMessageField;
      }
      set {
        this.ErrorMessageField = value;
      }
    }
    
    /// <summary>
    /// jobid
    /// </summary>
    [XmlElement("jobid")]
    public decimal? Jobid {
      // decimal, like the other job ids here. Converting to long throws OverflowException above
      // long.MaxValue.
      get {
        return this.JobidField;
      }
      set {
        this.JobidField = value;
        this.JobidSpecified = true;
      }
    }
    
    /// <summary>
    /// Operation Id of the asynchronous command.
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
    /// Snapmirror Key Info.
    /// </summary>
    [XmlElement("snapmirror-key")]
    public SnapmirrorInfo SnapmirrorKey {
      get {
        return this.SnapmirrorKeyField;
      }
      set {
        this.SnapmirrorKeyField = value;
      }
    }
    
    /// <summary>
    /// Status
    /// </summary>
    [XmlElement("status")]
    public string Status {
      get {
        return this.StatusField;
      }
      set {
        this.StatusField = value;
      }
    }
  }
  
  /// <summary>
  /// Detailed information for 'snapmirror-resume-iter' method.
  /// </summary>
  [XmlRoot("snapmirror-resume-iter-info")]
  public partial class SnapmirrorResumeIterInfo : NaSerializable {
    private long? ErrorCodeField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
    private string ErrorMessageField;
    private string ResultOperationIdField;
    private SnapmirrorInfo SnapmirrorKeyField;
    /// <summary>
    /// Error code
    /// </summary>
    [XmlElement("error-code")]
    public long? ErrorCode {
      // Same layout as SnapmirrorResyncIterInfo, without Jobid and Status.
      get {
        return this.ErrorCodeField;
      }
      set {
        this.ErrorCodeField = value;
        this.ErrorCodeSpecified = true;
      }
    }
    
    /// <summary>
    /// Error Message
    /// </summary>
    [XmlElement("error-message")]
    public string ErrorMessage {
      get {
        return this.ErrorMessageField;
      }
      set {
        this.ErrorMessageField = value;
      }
    }
    
    /// <summary>
    /// Operation Id of the asynchronous command.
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
    /// Snapmirror Key Info.
    /// </summary>
    [XmlElement("snapmirror-key")]
    public SnapmirrorInfo SnapmirrorKey {
      get {
        return this.SnapmirrorKeyField;
      }
      set {
        this.SnapmirrorKeyField = value;
      }
    }
  }
  
  /// <summary>
  /// Detailed information for 'snapmirror-quiesce-iter' method.
  /// </summary>
  [XmlRoot("snapmirror-quiesce-iter-info")]
  public partial class SnapmirrorQuiesceIterInfo : NaSerializable {
    private long? ErrorCodeField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
    private string ErrorMessageField;
    private string ResultOperationIdField;
    private SnapmirrorInfo SnapmirrorKeyField;
    /// <summary>
    /// Error code
    /// </summary>
    [XmlElement("error-code")]
    public long? ErrorCode {
      // Same layout as SnapmirrorResumeIterInfo, so code reading one can read the other.
      get {
        return this.ErrorCodeField;
      }
      set {
        this.ErrorCodeField = value;
        this.ErrorCodeSpecified = true;
      }
    }
    
    /// <summary>
    /// Error Message
    /// </summary>
    [XmlElement("error-message")]
    public string ErrorMessage {
      get {
        return this.ErrorMessageField;
      }
      set {
        this.ErrorMessageField = value;
      }
    }
    
    /// <summary>
    /// Operation Id of the asynchronous command.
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
    /// Snapmirror Key Info.
    /// </summary>
    [XmlElement("snapmirror-key")]
    public SnapmirrorInfo SnapmirrorKey {
      get {
        return this.SnapmirrorKeyField;
      }
      set {
        this.SnapmirrorKeyField = value;
      }
    }
  }
}
