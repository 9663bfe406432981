namespace GaldaLor.Filer.Cluster.Snapmirror
{
   using global::System.Xml;
   using global::System.Xml.Serialization;
   using GaldaLor;

   /// <summary>
   ///  Re-establishes mirroring for the SnapMirror relationships that match the query.
   /// </summary>
   [XmlRoot("snapmirror-resync-iter")]
   public partial class SnapmirrorResyncIter: NaApi<SnapmirrorResyncIterResult>
   {
       private bool? ContinueOnFailureField;
       [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
       private long? MaxFailureCountField;
       [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
       private long? MaxRecordsField;
       [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
       private long? MaxTransferRateField;
       [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxTransferRateSpecified;
       private bool? PreserveField;
       [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PreserveSpecified;
       private SnapmirrorInfo QueryField;
       private bool? QuickResyncField;
       [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool QuickResyncSpecified;
       private bool? ReturnFailureListField;
       [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
       private bool? ReturnSuccessListField;
       [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
       private string SourceSnapshotField;
       private string TagField;
       private string TransferPriorityField;
       /// <summary>
       /// <para>
       /// The continue-on-failure element controls the continuation of the Snapmirror
       /// resume operations when the operation encounters an error.
       /// </para>
       /// <para>
       /// If set to false, any record on which an error occurs is skipped from its current state.
       /// If set to true, the next record's operation is triggered.
       /// </para>
       /// </summary>
       [XmlElement("continue-on-failure")]
       public bool? ContinueOnFailure
       {
           // Null leaves the element out, so the cluster's own default decides whether processing
           // continues after a failed record.
           get { return this.ContinueOnFailureField; }
           // Assigning through this setter also sets ContinueOnFailureSpecified, even when the
           // value is false. Writing the backing field directly would skip that flag.
           set{ this.ContinueOnFailureField = value; ContinueOnFailureSpecified = true;}
       }
       /// <summary>
       /// <para>
       /// The max-failure-count element controls the maximum number of failures a
       /// resume API can encounter before stopping the processing of the remaining
       /// records.
       /// </para>
       /// <para>
       /// If the value is set to zero, it will stop on the first failed operation.
       /// </para>
       /// <para>
       /// If the resume operation reaches the max-failure-count number of failures
       /// specified, the remaining records are skipped.
       /// </para>
       /// </summary>
       [XmlElement("max-failure-count")]
       public long? MaxFailureCount
       {
           // Zero is a legal value and means stop at the first failed record. With 3, processing
           // halts once three records have failed, and the records after that are skipped.
           get { return this.MaxFailureCountField; }
           // The setter flags the value as specified in the same way as ContinueOnFailure.
           set{ this.MaxFailureCountField = value; MaxFailureCountSpecified = true;}
       }
       /// <summary>
       /// <para>
       /// Maximum number of records to process per API call.
       /// </para>
       /// </summary>
       [XmlElement("max-records")]
       public long? MaxRecords
       {
           // Caps the records handled in one call. Records beyond the cap are reached by sending
           // the returned NextTag back in Tag.
           get { return this.MaxRecordsField; }
           set{ this.MaxRecordsField = value; MaxRecordsSpecified = true;}
       }
       /// <summary>
       /// <para>
       /// The maximum data transfer rate, in kilobytes per second, that the cluster can use to
       /// complete the SnapMirror resync operation. The default data transfer rate is unlimited and 
       /// is represented by '0'.The minimum value is '0' and the maximum value is '4194303'.
       /// </para>
       /// </summary>
       [XmlElement("max-transfer-rate")]
       public long? MaxTransferRate
       {
           // Kilobytes per second, from 0 to 4194303. Here 0 means unlimited, not stopped. The
           // upper bound is 2^22 - 1, roughly 4096 MB per second.
           get { return this.MaxTransferRateField; }
           set{ this.MaxTransferRateField = value; MaxTransferRateSpecified = true;}
       }
       /// <summary>
       /// <para>
       /// Controls whether a Mirror SnapVault(MSV) relationship created as a part of the transition
       /// procedure retains older SnapShot copies on the destination.
       /// </para>
       /// <para>
       /// $return not_specified Let Snapmirror determine if SnapShot copies should be preserved.
       /// $return true preserve SnapShot copies.
       /// $return false don't preserve SnapShot copies.
       /// </para>
       /// </summary>
       [XmlElement("preserve")]
       public bool? Preserve
       {
           // Leaving this null is the not_specified case, which lets SnapMirror decide. Only true
           // or false sends an explicit choice.
           get { return this.PreserveField; }
           set{ this.PreserveField = value; PreserveSpecified = true;}
       }
       /// <summary>
       /// <para>
       /// Restrict the query to the SnapMirror relationships on the FlexVol volume. Any querying 
       /// attribute that can be specified in the SnapMirror information structure can be set in 
       /// this field.
       /// </para>
       /// </summary>
       [XmlElement("query")]
       public SnapmirrorInfo Query
       {
           // Every SnapmirrorInfo field set here narrows which relationships are resynced. This
           // setter raises no Specified flag.
           get { return this.QueryField; }
           set{ this.QueryField = value; }
       }
       /// <summary>
       /// <para>
       /// Specifies quick resync option. If true, quick mode is used for the resync job.
       /// By default, the value is false and normal mode is used for the resync job. The
       /// normal mode preserves all the Snapshot copies that were not a part of
       /// distance calculation. Therefore, a normal mode transfer take more destination
       /// space and longer time to complete. The quick mode does not preserve all
       /// the extra Snapshot copies and frees the destination space that was in use by
       /// those Snapshot copies. Therefore, a quick resync job takes less time to
       /// complete and less space is occupied on the destination during the resync
       /// operation.
       /// </para>
       /// </summary>
       [XmlElement("quick-resync")]
       public bool? QuickResync
       {
           // True gives up the extra Snapshot copies to save destination space and time. Null or
           // false keeps normal mode.
           get { return this.QuickResyncField; }
           set{ this.QuickResyncField = value; QuickResyncSpecified = true;}
       }
       /// <summary>
       /// <para>
       /// Snapmirror resume operation fetches the list of records that encountered failure during
       /// resume operation. The returned list contains the resource identifiers and the failure
       /// reasons. The boolean flag attribute that enables the resume operation to fetch the
       /// failure list. By default, this flag is false.
       /// </para>
       /// </summary>
       [XmlElement("return-failure-list")]
       public bool? ReturnFailureList
       {
           // Unless this is true, FailureList in the result is not filled. NumFailed still reports
           // the count.
           get { return this.ReturnFailureListField; }
           set{ this.ReturnFailureListField = value; ReturnFailureListSpecified = true;}
       }
       /// <summary>
       /// <para>
       /// Snapmirror resume operation fetches the list of records that were restored during
       /// resume operation. The returned list contains the resource identifiers. The boolean flag
       /// attribute that enables the resume operation to fetch the success list. By default, this
       /// flag is false.
       /// </para>
       /// </summary>
       [XmlElement("return-success-list")]
       public bool? ReturnSuccessList
       {
           // Unless this is true, SuccessList in the result is not filled.
           get { return this.ReturnSuccessListField; }
           set{ this.ReturnSuccessListField = value; ReturnSuccessListSpecified = true;}
       }
       /// <summary>
       /// <para>
       /// Specifies the name of the Snapshot copy on the source volume to use as the newest common
       /// Snapshot copy during resync calculation.
       /// </para>
       /// </summary>
       [XmlElement("source-snapshot")]
       public string SourceSnapshot
       {
           // Names the source Snapshot copy to treat as the newest common one, instead of the one
           // the resync would work out itself.
           get { return this.SourceSnapshotField; }
           set{ this.SourceSnapshotField = value;}
       }
       /// <summary>
       /// <para>
       /// The tag element is used to control the beginning of an API operation.
       /// </para>
       /// </summary>
       [XmlElement("tag")]
       public string Tag
       {
           // Leave this null on the first call. On each later call, pass the NextTag from the
           // previous result so processing resumes where it stopped.
           get { return this.TagField; }
           set{ this.TagField = value;}
       }
       /// <summary>
       /// <para>
       /// The requested priority of all data transfers for this relationship. The
       /// priority-based scheduling system uses this value to decide the priority of all
       /// data transfers sent to a SnapVault secondary. Valid values are "low", "normal", and
       /// "none", where "none" is the default. This field is deprecated and any requests sent
       /// containing this field will be ignored.
       /// </para>
       /// </summary>
       [XmlElement("transfer-priority")]
       public string TransferPriority
       {
           // The cluster ignores this element, so setting it has no effect on the transfer.
           get { return this.TransferPriorityField; }
           set{ this.TransferPriorityField = value;}
       }
   }

   [XmlRoot("results")]
   public partial class SnapmirrorResyncIterResult : ApiResult
   {
       private SnapmirrorResyncIterInfo[] FailureListField;
       private string NextTagField;
       private long? NumFailedField;
       [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
       private long? NumSucceededField;
       [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
       private SnapmirrorResyncIterInfo[] SuccessListField;
       /// <summary>
       /// Items are written as failure-list/snapmirror-resync-iter-info. If the wrapper element is
       /// absent, the array stays null.
       /// </summary>
       [XmlArrayItem("snapmirror-resync-iter-info")]
       [XmlArray("failure-list")]
       public SnapmirrorResyncIterInfo[] FailureList
       {
           get { return this.FailureListField; }
           set{ this.FailureListField = value;}
       }
       /// <summary>
       /// <para>
       /// The next-tag element indicates where in the list the API stopped returning
       /// it's current results set; the next time the same API is invoked, the list can
       /// continue from where it stopped.
       /// </para>
       /// </summary>
       [XmlElement("next-tag")]
       public string NextTag
       {
           // A value here means records remain. Copy it into Tag on the next request to continue.
           get { return this.NextTagField; }
           set{ this.NextTagField = value;}
       }
       /// <summary>
       /// <para>
       /// The count of the number of instances that failed to resync.
       /// </para>
       /// </summary>
       [XmlElement("num-failed")]
       public long? NumFailed
       {
           // Counts only the records handled in this call, not the whole query.
           get { return this.NumFailedField; }
           set{ this.NumFailedField = value; NumFailedSpecified = true;}
       }
       /// <summary>
       /// <para>
       /// The count of the number of instances that resynced successfully.
       /// </para>
       /// </summary>
       [XmlElement("num-succeeded")]
       public long? NumSucceeded
       {
           // Together with NumFailed, this gives the records handled in this call. For example, 18
           // succeeded plus 2 failed means 20 handled.
           get { return this.NumSucceededField; }
           set{ this.NumSucceededField = value; NumSucceededSpecified = true;}
       }
       /// <summary>
       /// <para>
       /// If "return-success-list" is set to 'true' in the input, this contains
       /// the list of instances that were successfully resynced.
       /// </para>
       /// </summary>
       [XmlArray("success-list")]
       [XmlArrayItem("snapmirror-resync-iter-info")]
       public SnapmirrorResyncIterInfo[] SuccessList
       {
           // Filled only when ReturnSuccessList was true in the request.
           get { return this.SuccessListField; }
           set{ this.SuccessListField = value;}
       }
   }

   /// <summary>
   /// <para>
   /// A generic data structure that can be populated with cluster relationship specific data.
   /// Corresponding entries should be added to the manual page for the API.
   /// </para>
   /// </summary>
   [XmlRoot("snapmirror-cr-storage-info")]
   public partial class SnapmirrorCrStorageInfo: NaSerializable
   {
       private string[] DisallowedAggregatesField;
       private bool? UseMirroredAggregateField;
       [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UseMirroredAggregateSpecified;
       /// <summary>
       /// <para>
       /// A list of aggregates which should not be considered as the source or destination aggregates
       /// for cluster relationship configurations.
       /// </para>
       /// </summary>
       [XmlArray("disallowed-aggregates")]
       [XmlArrayItem("aggr-name")]
       public string[] DisallowedAggregates
       {
           // Each name is serialized as its own aggr-name element inside disallowed-aggregates.
           get { return this.DisallowedAggregatesField; }
           set{ this.DisallowedAggregatesField = value;}
       }
       /// <summary>
       /// <para>
       /// Indicates if only mirrored aggregates should be used when configuring a cluster peer
       /// relationship. This option is not currently supported and should not be used.
       /// </para>
       /// </summary>
       [XmlElement("use-mirrored-aggregate")]
       public bool? UseMirroredAggregate
       {
           // The option is unsupported, so leave it null.
           get { return this.UseMirroredAggregateField; }
           set{ this.UseMirroredAggregateField = value; UseMirroredAggregateSpecified = true;}
       }
   }

   /// <summary>
   /// <para>
   /// Modifies the configuration of the whole cluster peering physical resource.
   /// </para>
   /// </summary>
   [XmlRoot("snapmirror-config-replication-cluster-storage-configuration-modify")]
   public partial class SnapmirrorConfigReplicationClusterStorageConfigurationModify: NaApi<SnapmirrorConfigReplicationClusterStorageConfigurationModifyResult>
   {
       private string[] DisallowedAggregatesField;
       /// <summary>
       /// <para>
       /// A list of aggregates which should not be considered as the source or destination aggregates
       /// for cluster relationship configurations.
       /// </para>
       /// </summary>
       [XmlArray("disallowed-aggregates")]
       [XmlArrayItem("aggr-name")]
       public string[] DisallowedAggregates
       {
           // Each name becomes an aggr-name element. This list replaces which aggregates are
           // excluded for cluster relationship configurations.
           get { return this.DisallowedAggregatesField; }
           set{ this.DisallowedAggregatesField = value;}
       }
   }

   /// <summary>
   /// Every result type here uses the root name "results", so the root cannot tell them apart. The
   /// NaApi type argument of the request selects this class. It adds nothing beyond ApiResult.
   /// </summary>
   [XmlRoot("results")]
   public class SnapmirrorConfigReplicationClusterStorageConfigurationModifyResult : ApiResult
   {
   }
}
