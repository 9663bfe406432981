/*
 * Holds the dense status of one deduplication scope as an object that XmlSerializer maps to and
 * from the dense-status element, with each property bound to one child element. Value-type
 * properties are nullable and paired with a public bool flag that the setter raises, so a reader
 * can tell an element that was never present from one carrying zero or false. String and object
 * properties have no flag; a null reference leaves their element out on write. No member
 * validates, converts or cross-checks another, so each value is held exactly as assigned or read.
 */
using System;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Sis
{
    [XmlRoot("dense-status")]
    public partial class DenseStatus : NaSerializable
    {
        private long? BlocksSkippedSharingField;
        /// <summary>
        /// XmlSerializer pairs a public bool named after a property plus Specified with that
        /// property: while it is false the element is skipped on write, and XmlIgnore keeps the
        /// flag itself out of the XML.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BlocksSkippedSharingSpecified;
        private long? ChangelogUsedPercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ChangelogUsedPercentSpecified;
        /// <summary>
        /// The four checkpoint strings are kept as raw text with no parsing, so any reading of
        /// operation type, progress, stage or sub-stage is left to the caller.
        /// </summary>
        private string CheckpointOpTypeField;
        private string CheckpointProgressField;
        private string CheckpointStageField;
        private string CheckpointSubStageField;
        private decimal? CheckpointTimeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CheckpointTimeSpecified;
        private string CompressionTypeField;
        private bool? IsCompressionEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsCompressionEnabledSpecified;
        private bool? IsIddEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsIddEnabledSpecified;
        private bool? IsInlineCompressionEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsInlineCompressionEnabledSpecified;
        /// <summary>
        /// Timestamps are held as int counts of seconds, so a value of 86400 would mean one day
        /// past the reference point documented on the properties below.
        /// </summary>
        private int? LastOperationBeginTimestampField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LastOperationBeginTimestampSpecified;
        private int? LastOperationEndTimestampField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LastOperationEndTimestampSpecified;
        private string LastOperationErrorField;
        private string LastOperationSizeField;
        /// <summary>
        /// This numeric size sits beside the textual LastOperationSize; nothing here keeps the two
        /// in step, so setting one leaves the other unchanged.
        /// </summary>
        private decimal? LastOperationSizeBytesField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LastOperationSizeBytesSpecified;
        private string LastOperationStateField;
        private int? LastSuccessOperationBeginTimestampField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LastSuccessOperationBeginTimestampSpecified;
        private int? LastSuccessOperationEndTimestampField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LastSuccessOperationEndTimestampSpecified;
        /// <summary>
        /// The nested logical-data object has no Specified flag; it is written as a child element
        /// when non-null and left out when null.
        /// </summary>
        private SisLogicalData LogicalDataField;
        private long? MinimumBlocksSharedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MinimumBlocksSharedSpecified;
        private string PathField;
        private string ProgressField;
        private string QueuedJobTypeField;
        private decimal? QuickCheckFsizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool QuickCheckFsizeSpecified;
        private string ScheduleField;
        private long? StaleFingerprintPercentageField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool StaleFingerprintPercentageSpecified;
        private string StateField;
        private string StatusField;
        private string TypeField;
        [XmlElement("blocks-skipped-sharing")]
        public long? BlocksSkippedSharing
        {
            get { return this.BlocksSkippedSharingField;}
            // Assigning any value, including null, sets the flag to true, so clearing the value
            // alone does not drop the element; BlocksSkippedSharingSpecified must be reset to
            // false for that.
            set { this.BlocksSkippedSharingField = value; BlocksSkippedSharingSpecified = true;}
        }
        
        /// <summary>
        /// Percentage full (100% == full).
        /// </summary>
        [XmlElement("changelog-used-percent")]
        public long? ChangelogUsedPercent
        {
            get { return this.ChangelogUsedPercentField;}
            // Held as a whole number, so 50 reads as half full; no range check here stops a value
            // above 100 or below zero from being stored.
            set { this.ChangelogUsedPercentField = value; ChangelogUsedPercentSpecified = true;}
        }
        
        [XmlElement("checkpoint-op-type")]
        public string CheckpointOpType
        {
            get { return this.CheckpointOpTypeField;}
            set { this.CheckpointOpTypeField = value;}
        }
        
        [XmlElement("checkpoint-progress")]
        public string CheckpointProgress
        {
            get { return this.CheckpointProgressField;}
            set { this.CheckpointProgressField = value;}
        }
        
        [XmlElement("checkpoint-stage")]
        public string CheckpointStage
        {
            get { return this.CheckpointStageField;}
            set { this.CheckpointStageField = value;}
        }
        
        [XmlElement("checkpoint-sub-stage")]
        public string CheckpointSubStage
        {
            get { return this.CheckpointSubStageField;}
            set { this.CheckpointSubStageField = value;}
        }
        
        [XmlElement("checkpoint-time")]
        public decimal? CheckpointTime
        {
            get { return this.CheckpointTimeField;}
            // Held as decimal rather than a whole number, so a fractional value in the XML keeps
            // its written digits; the flag rises on every set, as with the other nullable
            // properties.
            set { this.CheckpointTimeField = value; CheckpointTimeSpecified = true;}
        }
        
        [XmlElement("compression-type")]
        public string CompressionType
        {
            get { return this.CompressionTypeField;}
            set { this.CompressionTypeField = value;}
        }
        
        [XmlElement("is-compression-enabled")]
        public bool? IsCompressionEnabled
        {
            get { return this.IsCompressionEnabledField;}
            // With the flag, the element can be absent (flag false), or carry true or false; a
            // null assigned through the setter gives a raised flag with no value, a further
            // combination callers may meet.
            set { this.IsCompressionEnabledField = value; IsCompressionEnabledSpecified = true;}
        }
        
        [XmlElement("is-idd-enabled")]
        public bool? IsIddEnabled
        {
            get { return this.IsIddEnabledField;}
            set { this.IsIddEnabledField = value; IsIddEnabledSpecified = true;}
        }
        
        [XmlElement("is-inline-compression-enabled")]
        public bool? IsInlineCompressionEnabled
        {
            get { return this.IsInlineCompressionEnabledField;}
            set { this.IsInlineCompressionEnabledField = value; IsInlineCompressionEnabledSpecified = true;}
        }
        
        /// <summary>
        /// Time in seconds relative to January 1, 1970.
        /// </summary>
        [XmlElement("last-operation-begin-timestamp")]
        public int? LastOperationBeginTimestamp
        {
            get { return this.LastOperationBeginTimestampField;}
            // The begin and end stamps are set independently and never compared here, so a
            // duration is the caller's end minus begin, for example 1200 minus 1000 gives 200
            // seconds.
            set { this.LastOperationBeginTimestampField = value; LastOperationBeginTimestampSpecified = true;}
        }
        
        /// <summary>
        /// Time in seconds relative to January 1, 1970.
        /// </summary>
        [XmlElement("last-operation-end-timestamp")]
        public int? LastOperationEndTimestamp
        {
            get { return this.LastOperationEndTimestampField;}
            set { this.LastOperationEndTimestampField = value; LastOperationEndTimestampSpecified = true;}
        }
        
        [XmlElement("last-operation-error")]
        public string LastOperationError
        {
            get { return this.LastOperationErrorField;}
            // Null when the element was absent; since strings carry no Specified flag, this class
            // cannot tell an empty report from one never read.
            set { this.LastOperationErrorField = value;}
        }
        
        [XmlElement("last-operation-size")]
        public string LastOperationSize
        {
            get { return this.LastOperationSizeField;}
            set { this.LastOperationSizeField = value;}
        }
        
        [XmlElement("last-operation-size-bytes")]
        public decimal? LastOperationSizeBytes
        {
            get { return this.LastOperationSizeBytesField;}
            set { this.LastOperationSizeBytesField = value; LastOperationSizeBytesSpecified = true;}
        }
        
        [XmlElement("last-operation-state")]
        public string LastOperationState
        {
            get { return this.LastOperationStateField;}
            set { this.LastOperationStateField = value;}
        }
        
        /// <summary>
        /// Time in seconds relative to January 1, 1970.
        /// </summary>
        [XmlElement("last-success-operation-begin-timestamp")]
        public int? LastSuccessOperationBeginTimestamp
        {
            get { return this.LastSuccessOperationBeginTimestampField;}
            // These last-success stamps are stored apart from the last-operation stamps above; the
            // class never copies one pair into the other.
            set { this.LastSuccessOperationBeginTimestampField = value; LastSuccessOperationBeginTimestampSpecified = true;}
        }
        
        /// <summary>
        /// Time in seconds relative to January 1, 1970.
        /// </summary>
        [XmlElement("last-success-operation-end-timestamp")]
        public int? LastSuccessOperationEndTimestamp
        {
            get { return this.LastSuccessOperationEndTimestampField;}
            set { this.LastSuccessOperationEndTimestampField = value; LastSuccessOperationEndTimestampSpecified = true;}
        }
        
        [XmlElement("logical-data")]
        public SisLogicalData LogicalData
        {
            get { return this.LogicalDataField;}
            set { this.LogicalDataField = value;}
        }
        
        [XmlElement("minimum-blocks-shared")]
        public long? MinimumBlocksShared
        {
            get { return this.MinimumBlocksSharedField;}
            // As with the other nullable counts, a value read from XML raises
            // MinimumBlocksSharedSpecified because XmlSerializer assigns it through this setter.
            set { this.MinimumBlocksSharedField = value; MinimumBlocksSharedSpecified = true;}
        }
        
        /// <summary>
        /// Volume or file path to the scope of deduplication.
        /// </summary>
        [XmlElement("path")]
        public string Path
        {
            get { return this.PathField;}
            // Stored as the raw path text; no normalization or existence check is done here.
            set { this.PathField = value;}
        }
        
        /// <summary>
        /// The format of the progress information depends on the operational state. When the state is: "idle", the progress information 
        /// is the results of the most recent dense status on the SIS volume. When the state is: "active", the progress information is how long 
        /// the operation has been running (including suspended time) or if the job is in a "checkpoint" phase of operation; 
        /// when the state is "queued", the progress information indicates a job waiting for system resources to become available.
        /// </summary>
        [XmlElement("progress")]
        public string Progress
        {
            get { return this.ProgressField;}
            // The progress text is kept unparsed; since its format varies with the operational
            // state, callers need the state value before interpreting it.
            set { this.ProgressField = value;}
        }
        
        [XmlElement("queued-job-type")]
        public string QueuedJobType
        {
            get { return this.QueuedJobTypeField;}
            set { this.QueuedJobTypeField = value;}
        }
        
        /// <summary>
        /// If zero, then the quick-check has never been performed.
        /// </summary>
        [XmlElement("quick-check-fsize")]
        public decimal? QuickCheckFsize
        {
            get { return this.QuickCheckFsizeField;}
            // Because of the flag, an absent element (flag false) stays distinguishable from an
            // explicit zero meaning the quick-check never ran.
            set { this.QuickCheckFsizeField = value; QuickCheckFsizeSpecified = true;}
        }
        
        [XmlElement("schedule")]
        public string Schedule
        {
            get { return this.ScheduleField;}
            set { this.ScheduleField = value;}
        }
        
        /// <summary>
        /// Reported only when checkpoint is running during an update, otherwise 0.
        /// </summary>
        [XmlElement("stale-fingerprint-percentage")]
        public long? StaleFingerprintPercentage
        {
            get { return this.StaleFingerprintPercentageField;}
            // A zero here cannot be told apart from a checkpoint that reported zero; the Specified
            // flag only says whether the element was present.
            set { this.StaleFingerprintPercentageField = value; StaleFingerprintPercentageSpecified = true;}
        }
        
        /// <summary>
        /// For example: Disabled or Enabled.
        /// </summary>
        [XmlElement("state")]
        public string State
        {
            get { return this.StateField;}
            // Any string is accepted and stored as is; the example values in the comment are not
            // enforced by the setter.
            set { this.StateField = value;}
        }
        
        [XmlElement("status")]
        public string Status
        {
            get { return this.StatusField;}
            set { this.StatusField = value;}
        }
        
        /// <summary>
        /// One of 'regular', 'snap' or 'ondemand'.
        /// </summary>
        [XmlElement("type")]
        public string Type
        {
            get { return this.TypeField;}
            // The setter does not check the value against the three listed kinds, so any other
            // text is stored and serialized unchanged.
            set { this.TypeField = value;}
        }
        
    }
}
