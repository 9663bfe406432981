using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Sis
{
    /// <summary>
    /// <para>The documentation is usually being worded in the context of running a GaldaLor CLI command.</para>
    /// <para>The corresponding NaElement API request XML will be similar to the provided PowerShell sample.</para>
    /// <para>See also: <a href="https://library.galdalor.com/ecmdocs/ECMP1217257/html/man1/na_sis-policy-get-iter.1.html">na_sis-policy-get-iter</a></para>
    /// </summary>
    [XmlRoot("sis-policy-get-iter")]
    public partial class SisPolicyGetIter : NaApi<SisPolicyGetIterResult>
    {
        private Filer.Vserver.Sis.SisPolicyInfo DesiredAttributesField;
        private Nullable<long> MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private Filer.Vserver.Sis.SisPolicyInfo QueryField;
        private string TagField;
        /// <summary>
        /// <para>This is for internal use only.</para>
        /// <para>Attributes:</para>
        /// <list type="bullet">
        /// <item>
        /// <para>
        /// Required: <c>false</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// Returned: <c>always</c>
        /// </para>
        /// </item>
        /// </list>
        /// </summary>
        [XmlElement("desired-attributes")]        
        public Filer.Vserver.Sis.SisPolicyInfo DesiredAttributes
        {
            // Null leaves desired-attributes out of the request, because XmlSerializer skips a
            // null reference member unless the element is marked nullable.
            get { return this.DesiredAttributesField; }
            set { this.DesiredAttributesField = value; }
        }

        /// <summary>
        /// <para>The maximum number of records to return in this call. The default value is 20. Larger values improve performance though requiring more memory until finished.</para>
        /// <para>Attributes:</para>
        /// <list type="bullet">
        /// <item>
        /// <para>
        /// Required: <c>false</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// Returned: <c>never</c>
        /// </para>
        /// </item>
        /// </list>
        /// </summary>
        [XmlElement("max-records")]        
        public Nullable<long> MaxRecords
        {
            // Example of paging: with the default of 20 and 45 matching policies, three calls
            // return 20, 20 and 5 records, each call passing the previous NextTag as Tag.
            get { return this.MaxRecordsField; }
            // Any assignment, null included, sets MaxRecordsSpecified, and nothing in this class
            // clears it again. XmlSerializer reads that XxxSpecified flag to decide whether
            // max-records is written, so an unset request leaves the server default in force.
            set { this.MaxRecordsField = value; MaxRecordsSpecified = true; }
        }

        /// <summary>
        /// <para>This is for internal use only.</para>
        /// <para>Attributes:</para>
        /// <list type="bullet">
        /// <item>
        /// <para>
        /// Required: <c>false</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// Returned: <c>never</c>
        /// </para>
        /// </item>
        /// </list>
        /// </summary>
        [XmlElement("query")]        
        public Filer.Vserver.Sis.SisPolicyInfo Query
        {
            // Null leaves the query element out of the request. The type is the same SisPolicyInfo
            // used for DesiredAttributes and for the returned records.
            get { return this.QueryField; }
            set { this.QueryField = value; }
        }

        /// <summary>
        /// <para>Tag from a previous call indicating where to start retrieving records.</para>
        /// <para>Attributes:</para>
        /// <list type="bullet">
        /// <item>
        /// <para>
        /// Required: <c>false</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// Returned: <c>never</c>
        /// </para>
        /// </item>
        /// </list>
        /// </summary>
        [XmlElement("tag")]        
        public string Tag
        {
            // Leave null on the first call. On later calls copy NextTag from the previous result
            // so retrieval resumes after the last record already received.
            get { return this.TagField; }
            // No check is made on the text; a tag is only meaningful when taken unchanged from a
            // prior response.
            set { this.TagField = value; }
        }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create the request type.
        /// </summary>
        public SisPolicyGetIter() : base() {}
    }

    /// <summary>
    /// <para>The documentation is usually being worded in the context of running a GaldaLor CLI command.</para>
    /// <para>The corresponding NaElement API request XML will be similar to the provided PowerShell sample.</para>
    /// </summary>
    [XmlRoot("results")]
    public partial class SisPolicyGetIterResult : ApiResult
    {
        private Filer.Vserver.Sis.SisPolicyInfo[] AttributesListField;
        private string NextTagField;
        private Nullable<long> NumRecordsField;
        /// <summary>
        /// <para>This is for internal use only.</para>
        /// <para>Attributes:</para>
        /// <list type="bullet">
        /// <item>
        /// <para>
        /// Required: <c>false</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// Returned: <c>always</c>
        /// </para>
        /// </item>
        /// </list>
        /// </summary>
        [XmlArrayItem("sis-policy-info")]
        [XmlArray("attributes-list")]        
        public Filer.Vserver.Sis.SisPolicyInfo[] AttributesList
        {
            // Serialized as one attributes-list wrapper with a sis-policy-info child per record.
            // If the wrapper is absent, XmlSerializer leaves this array null, so check for null
            // before reading Length.
            get { return this.AttributesListField; }
            set { this.AttributesListField = value; }
        }

        /// <summary>
        /// <para>This is for internal use only.</para>
        /// <para>Attributes:</para>
        /// <list type="bullet">
        /// <item>
        /// <para>
        /// Required: <c>false</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// Returned: <c>never</c>
        /// </para>
        /// </item>
        /// </list>
        /// </summary>
        [XmlElement("next-tag")]        
        public string NextTag
        {
            // Pass this back unchanged as Tag to fetch the following page. Null here means the
            // response carried no next-tag element.
            get { return this.NextTagField; }
            set { this.NextTagField = value; }
        }

        /// <summary>
        /// <para>The number of records in next-tag.</para>
        /// <para>Attributes:</para>
        /// <list type="bullet">
        /// <item>
        /// <para>
        /// Required: <c>false</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// Returned: <c>always</c>
        /// </para>
        /// </item>
        /// </list>
        /// </summary>
        [XmlElement("num-records")]        
        public Nullable<long> NumRecords
        {
            // This setter sets no Specified flag, unlike MaxRecords. The value is null when
            // num-records is absent from the response, so compare it with AttributesList.Length
            // only after a null check.
            get { return this.NumRecordsField; }
            set { this.NumRecordsField = value; }
        }

        /// <summary>
        /// Every result class here shares the root name results, so the XML root alone does not
        /// tell them apart. The concrete type comes from the generic argument of the request class.
        /// </summary>
        public SisPolicyGetIterResult() : base() {}
    }

    /// <summary>
    /// <para>Status of a dense-tree.</para>
    /// </summary>
    [XmlRoot("dense-status")]
    public partial class DenseStatus : NaSerializable
    {
        private Nullable<long> BlocksSkippedSharingField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BlocksSkippedSharingSpecified;
        private Nullable<long> ChangelogUsedPercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ChangelogUsedPercentSpecified;
        private string CheckpointOpTypeField;
        private string CheckpointProgressField;
        private string CheckpointStageField;
        private string CheckpointSubStageField;
        private Nullable<decimal> CheckpointTimeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CheckpointTimeSpecified;
        private string CompressionTypeField;
        private Nullable<bool> IsCompressionEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsCompressionEnabledSpecified;
        private Nullable<bool> IsIddEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsIddEnabledSpecified;
        private Nullable<bool> IsInlineCompressionEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsInlineCompressionEnabledSpecified;
        private Nullable<int> LastOperationBeginTimestampField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LastOperationBeginTimestampSpecified;
        private Nullable<int> LastOperationEndTimestampField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LastOperationEndTimestampSpecified;
        private string LastOperationErrorField;
        private Nullable<decimal> LastOperationSizeBytesField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LastOperationSizeBytesSpecified;
        private string LastOperationStateField;
        private Nullable<int> LastSuccessOperationBeginTimestampField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LastSuccessOperationBeginTimestampSpecified;
        private Nullable<int> LastSuccessOperationEndTimestampField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LastSuccessOperationEndTimestampSpecified;
        private Filer.Vserver.Sis.SisLogicalData LogicalDataField;
        private Nullable<long> MinimumBlocksSharedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MinimumBlocksSharedSpecified;
        private string PathField;
        private string ProgressField;
        private string QueuedJobTypeField;
        private Nullable<decimal> QuickCheckFsizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool QuickCheckFsizeSpecified;
        private string ScheduleField;
        private Nullable<long> StaleFingerprintPercentageField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool StaleFingerprintPercentageSpecified;
        private string StateField;
        private string StatusField;
        private string TypeField;
        /// <summary>
        /// <para>The number of bytes skipped due to sharing.</para>
        /// </summary>
        [XmlElement("blocks-skipped-sharing")]        
        public Nullable<long> BlocksSkippedSharing
        {
            // Like every value-type member of this class, assigning it also sets its Specified
            // flag, so the element is written whenever the object is serialized after being set.
            get { return this.BlocksSkippedSharingField; }
            set { this.BlocksSkippedSharingField = value; BlocksSkippedSharingSpecified = true; }
        }

        /// <summary>
        /// <para>This is a percentage of space in the change log file that has been used the last time we checked.</para>
        /// </summary>
        [XmlElement("changelog-used-percent")]        
        public Nullable<long> ChangelogUsedPercent
        {
            // A reading of 75 means three quarters of the change log was in use at the last check,
            // not at the moment of the call.
            get { return this.ChangelogUsedPercentField; }
            set { this.ChangelogUsedPercentField = value; ChangelogUsedPercentSpecified = true; }
        }

        /// <summary>
        /// <para>This represents the type of checkpoint operation
        /// that is running on this dense-tree. Valid values for
        /// this field are 'operation-type-none' which represents
        /// no checkpoint operation, 'regular' which represents a
        /// regular checkpoint operation, and 'final' which
        /// represents the type of checkpoint operation used as
        /// part of deduplication.</para>
        /// </summary>
        [XmlElement("checkpoint-op-type")]        
        public string CheckpointOpType
        {
            // Kept as a string, so text outside the three documented values passes through
            // unchanged. Compare against the exact text, for example operation-type-none.
            get { return this.CheckpointOpTypeField; }
            set { this.CheckpointOpTypeField = value; }
        }

        /// <summary>
        /// <para>This represents the progress of the current checkpoint
        /// operation. Valid values for this operation will be
        /// 'progress_unknown','progress_idle_in_ustore_stage',
        /// 'progress_idle_in_cp_stage', 'progress_quiesce_in-progress',
        /// 'progress_quiesce_done', 'progress_rollback_in_progress',
        /// 'progress_rollback'done', 'progress_commit_in_progress',
        /// 'progress_commit_done'</para>
        /// </summary>
        [XmlElement("checkpoint-progress")]        
        public string CheckpointProgress
        {
            // No parsing is done here; the property holds whatever text the response carried, so a
            // value not in the documented list still deserializes.
            get { return this.CheckpointProgressField; }
            set { this.CheckpointProgressField = value; }
        }

        /// <summary>
        /// <para>This represents the current stage of the checkpoint operation. It will
        /// have one of the following values - "none" to represent no
        /// checkpoint operation or "1" for stage-1, "2" for stage-2,
        /// "3" for stage-3 and "unknown" if the stage is not known.</para>
        /// </summary>
        [XmlElement("checkpoint-stage")]        
        public string CheckpointStage
        {
            // Stage numbers arrive as text ("1", "2", "3") next to the words "none" and "unknown".
            // Parsing this as an integer fails unless those words are handled first.
            get { return this.CheckpointStageField; }
            set { this.CheckpointStageField = value; }
        }

        /// <summary>
        /// <para>This represents the current sub-stage of the checkpoint operation. It will
        /// have one of the following values - "none" to represent no
        /// checkpoint operation or "1" for sub-stage-1, "2" for sub-stage-2, "3" for
        /// sub-stage-3, "4" for sub-stage-4, "4_lctx" for sub-stage-4_lctx and
        /// "unknown" if the sub-stage is not known.</para>
        /// </summary>
        [XmlElement("checkpoint-sub-stage")]        
        public string CheckpointSubStage
        {
            // "4_lctx" is a valid sub-stage, so treat this as text even when it starts with a
            // digit.
            get { return this.CheckpointSubStageField; }
            set { this.CheckpointSubStageField = value; }
        }

        /// <summary>
        /// <para>Time since the beginning of the deduplication operation (in milliseconds)
        /// If there is no deduplication operation currently running this will indicate 0.</para>
        /// </summary>
        [XmlElement("checkpoint-time")]        
        public Nullable<decimal> CheckpointTime
        {
            // Milliseconds since the deduplication operation began, and 0 when none is running.
            // For example, 90000 means 90 seconds into the current run.
            get { return this.CheckpointTimeField; }
            // Decimal keeps whole-millisecond values exact, with no rounding as in a floating
            // type.
            set { this.CheckpointTimeField = value; CheckpointTimeSpecified = true; }
        }

        /// <summary>
        /// <para>This represents the type of compression used on this dense-tree.
        /// It represents the type of compression algorithm used for the dense-tree.
        /// Possible values are "compression_type_none represents" to indicate
        /// no compression is enabled, "none_adaptive_snappy" to represent
        /// snappy-adaptive algorithm, "128_kb_adaptive_zip" to
        /// represent zip-adaptive algorithm.</para>
        /// </summary>
        [XmlElement("compression-type")]        
        public string CompressionType
        {
            // Free text with no mapping to an enum, so new algorithm names pass through as they
            // are.
            get { return this.CompressionTypeField; }
            set { this.CompressionTypeField = value; }
        }

        /// <summary>
        /// <para>Set to true if this dense-tree has compression enabled.
        /// Set to false if this dense-tree does not have compression enabled.</para>
        /// </summary>
        [XmlElement("is-compression-enabled")]        
        public Nullable<bool> IsCompressionEnabled
        {
            // Null means the element was absent from the response, which is not the same as false.
            get { return this.IsCompressionEnabledField; }
            set { this.IsCompressionEnabledField = value; IsCompressionEnabledSpecified = true; }
        }

        /// <summary>
        /// <para>Set to true if the dense-tree is temporary intermediate
        /// tree created during deduplication. Set to false if the
        /// dense-tree is the standard dense-tree for deduplicated
        /// data and metadata</para>
        /// </summary>
        [XmlElement("is-idd-enabled")]        
        public Nullable<bool> IsIddEnabled
        {
            // True marks a temporary intermediate tree built during deduplication. False marks the
            // standard tree holding deduplicated data and metadata.
            get { return this.IsIddEnabledField; }
            set { this.IsIddEnabledField = value; IsIddEnabledSpecified = true; }
        }

        /// <summary>
        /// <para>Set to true if this dense-tree has inline-compression enabled.
        /// Set to false if this dense-tree does not have inline-compression enabled.</para>
        /// </summary>
        [XmlElement("is-inline-compression-enabled")]        
        public Nullable<bool> IsInlineCompressionEnabled
        {
            // Independent of IsCompressionEnabled: each flag is read from its own element, and
            // nothing here derives one from the other.
            get { return this.IsInlineCompressionEnabledField; }
            set { this.IsInlineCompressionEnabledField = value; IsInlineCompressionEnabledSpecified = true; }
        }

        /// <summary>
        /// <para>Timestamp of the last deduplication operation.
        /// This indicates the time when last deduplication
        /// start operation was started. Every deduplication
        /// operation is stooped by types.This represents the
        /// last time the deduplication operation was run.</para>
        /// </summary>
        [XmlElement("last-operation-begin-timestamp")]        
        public Nullable<int> LastOperationBeginTimestamp
        {
            // Held as a 32-bit int with no unit conversion. It records when the last operation
            // started, whether or not that operation succeeded.
            get { return this.LastOperationBeginTimestampField; }
            set { this.LastOperationBeginTimestampField = value; LastOperationBeginTimestampSpecified = true; }
        }

        /// <summary>
        /// <para>Timestamp of the last deduplication operation
        /// This indicates the time when last deduplication
        /// stop/abort operation was completed. Every deduplication
        /// operation is stooped by the type.This represents when
        /// the last time deduplication operation was completed.</para>
        /// </summary>
        [XmlElement("last-operation-end-timestamp")]        
        public Nullable<int> LastOperationEndTimestamp
        {
            // Subtract LastOperationBeginTimestamp of the same object to get the length of the
            // last operation in the timestamp's own units; begin 1000 and end 1600 give 600.
            get { return this.LastOperationEndTimestampField; }
            set { this.LastOperationEndTimestampField = value; LastOperationEndTimestampSpecified = true; }
        }

        /// <summary>
        /// <para>Deduplication error if any reported by last deduplication 
        /// operation.</para>
        /// </summary>
        [XmlElement("last-operation-error")]        
        public string LastOperationError
        {
            // Null when the response has no last-operation-error element, which is distinct from
            // an empty string.
            get { return this.LastOperationErrorField; }
            set { this.LastOperationErrorField = value; }
        }

        /// <summary>
        /// <para>The last deduplication operation total size in bytes.</para>
        /// </summary>
        [XmlElement("last-operation-size-bytes")]        
        public Nullable<decimal> LastOperationSizeBytes
        {
            // Decimal rather than long, so byte counts beyond long's limit of about 9.2e18 still
            // fit.
            get { return this.LastOperationSizeBytesField; }
            set { this.LastOperationSizeBytesField = value; LastOperationSizeBytesSpecified = true; }
        }

        /// <summary>
        /// <para>Last deduplication operation state reported
        /// by the deduplication operation.</para>
        /// <para>Possible values:</para>
        /// <list type="bullet">
        /// <item>
        /// <para>
        /// <c>failed</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// <c>idle</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// <c>in-progress</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// <c>initializing</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// <c>stale</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// <c>succeeded</c>
        /// </para>
        /// </item>
        /// </list>
        /// </summary>
        [XmlElement("last-operation-state")]        
        public string LastOperationState
        {
            // Stored as the raw string; the six documented values are failed, idle, in-progress,
            // initializing, stale and succeeded.
            get { return this.LastOperationStateField; }
            set { this.LastOperationStateField = value; }
        }

        /// <summary>
        /// <para>Timestamp of the last successful deduplication operation.
        /// This indicates the time when last successful deduplication
        /// operation was started.</para>
        /// </summary>
        [XmlElement("last-success-operation-begin-timestamp")]        
        public Nullable<int> LastSuccessOperationBeginTimestamp
        {
            // Differs from LastOperationBeginTimestamp when the most recent run did not succeed.
            get { return this.LastSuccessOperationBeginTimestampField; }
            set { this.LastSuccessOperationBeginTimestampField = value; LastSuccessOperationBeginTimestampSpecified = true; }
        }

        /// <summary>
        /// <para>Timestamp of the last successful deduplication operation
        /// This indicates the time when last successful deduplication
        /// operation was completed.</para>
        /// </summary>
        [XmlElement("last-success-operation-end-timestamp")]        
        public Nullable<int> LastSuccessOperationEndTimestamp
        {
            // Paired with LastSuccessOperationBeginTimestamp; together they bound the last run
            // that succeeded.
            get { return this.LastSuccessOperationEndTimestampField; }
            set { this.LastSuccessOperationEndTimestampField = value; LastSuccessOperationEndTimestampSpecified = true; }
        }

        /// <summary>
        /// <para>Details of logical data associated with a dense-tree.</para>
        /// </summary>
        [XmlElement("logical-data")]        
        public Filer.Vserver.Sis.SisLogicalData LogicalData
        {
            // Nested object that stays null when the response has no logical-data element.
            get { return this.LogicalDataField; }
            set { this.LogicalDataField = value; }
        }

        /// <summary>
        /// <para>The minimum number of bytes sharing that will be performed.</para>
        /// </summary>
        [XmlElement("minimum-blocks-shared")]        
        public Nullable<long> MinimumBlocksShared
        {
            // No Specified flag is consulted when reading; a missing element leaves this null.
            get { return this.MinimumBlocksSharedField; }
            set { this.MinimumBlocksSharedField = value; MinimumBlocksSharedSpecified = true; }
        }

        /// <summary>
        /// <para>The SIS path.</para>
        /// </summary>
        [XmlElement("path")]        
        public string Path
        {
            get { return this.PathField; }
            set { this.PathField = value; }
        }

        /// <summary>
        /// <para>Current Progress Status of the deduplication operation</para>
        /// </summary>
        [XmlElement("progress")]        
        public string Progress
        {
            // Free-form progress text, not one of a fixed set of values.
            get { return this.ProgressField; }
            set { this.ProgressField = value; }
        }

        /// <summary>
        /// <para>The job type that is queued onto this dense-tree.</para>
        /// <para>Possible values:</para>
        /// <list type="bullet">
        /// <item>
        /// <para>
        /// <c>reset-tree-statistics</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// <c>sis-type-none</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// <c>startsis</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// <c>stopsis</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// <c>update-metadata-tree-statistics</c>
        /// </para>
        /// </item>
        /// </list>
        /// </summary>
        [XmlElement("queued-job-type")]        
        public string QueuedJobType
        {
            // Raw string; the documented values include sis-type-none for no queued job.
            get { return this.QueuedJobTypeField; }
            set { this.QueuedJobTypeField = value; }
        }

        /// <summary>
        /// <para>The size of the file system in bytes.</para>
        /// </summary>
        [XmlElement("quick-check-fsize")]        
        public Nullable<decimal> QuickCheckFsize
        {
            // Decimal for the same range reason as LastOperationSizeBytes.
            get { return this.QuickCheckFsizeField; }
            set { this.QuickCheckFsizeField = value; QuickCheckFsizeSpecified = true; }
        }

        /// <summary>
        /// <para>This is for internal use.</para>
        /// </summary>
        [XmlElement("schedule")]        
        public string Schedule
        {
            get { return this.ScheduleField; }
            set { this.ScheduleField = value; }
        }

        /// <summary>
        /// <para>This is for internal use.</para>
        /// </summary>
        [XmlElement("stale-fingerprint-percentage")]        
        public Nullable<long> StaleFingerprintPercentage
        {
            get { return this.StaleFingerprintPercentageField; }
            set { this.StaleFingerprintPercentageField = value; StaleFingerprintPercentageSpecified = true; }
        }

        /// <summary>
        /// <para>The enabled/disabled/stopped state of SIS.</para>
        /// <para>Possible values:</para>
        /// <list type="bullet">
        /// <item>
        /// <para>
        /// <c>disabled</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// <c>stopped</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// <c>enabled</c>
        /// </para>
        /// </item>
        /// </list>
        /// </summary>
        [XmlElement("state")]        
        public string State
        {
            // Three states: disabled, stopped and enabled. This describes SIS itself, while Status
            // describes the current operation.
            get { return this.StateField; }
            set { this.StateField = value; }
        }

        /// <summary>
        /// <para>Current status of deduplication operation.</para>
        /// <para>Possible values:</para>
        /// <list type="bullet">
        /// <item>
        /// <para>
        /// <c>active</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// <c>idle</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// <c>initializing</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// <c>pending</c>
        /// </para>
        /// </item>
        /// </list>
        /// </summary>
        [XmlElement("status")]        
        public string Status
        {
            // Operation status (active, idle, initializing, pending), separate from State above.
            get { return this.StatusField; }
            set { this.StatusField = value; }
        }

        /// <summary>
        /// <para>This is the type of the dense-tree. It could be one
        /// of the following: base, metadata, batching, tmp,
        /// or deleted.</para>
        /// <para>Possible values:</para>
        /// <list type="bullet">
        /// <item>
        /// <para>
        /// <c>base</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// <c>batching</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// <c>deleted</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// <c>metadata</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// <c>overwrite</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// <c>tmp</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// <c>type_none</c>
        /// </para>
        /// </item>
        /// </list>
        /// </summary>
        [XmlElement("type")]        
        public string Type
        {
            // The value list also includes overwrite and type_none, besides the five named in the
            // first sentence.
            get { return this.TypeField; }
            set { this.TypeField = value; }
        }

        /// <summary>
        /// XmlSerializer calls this constructor when it builds status objects from a response.
        /// </summary>
        public DenseStatus() : base() {}
    }
}
