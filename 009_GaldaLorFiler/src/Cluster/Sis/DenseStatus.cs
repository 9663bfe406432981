/*
 * Maps the XML element "dense-status" to and from an object through XmlSerializer attributes, with
 * each public property bound to one child element of the same name. The type only carries data: no
 * member validates, converts or cross-checks values. Numeric and boolean members are nullable, so
 * a child element that is absent leaves its property null. Most value-typed properties write
 * through to a private backing field and also set a private flag.
 */
using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Sis {
    /// <summary>
    /// Configuration of deduplication "dense operation"
    /// </summary>
    [XmlRoot("dense-status")]
    public class DenseStatus : NaSerializable {
        /// <summary>
        /// Count of blocks held as long?; it stays null unless the element is present or a caller
        /// assigns it.
        /// </summary>
        [XmlElement("blocks-skipped-sharing")]
        public long? BlocksSkippedSharing { get { return _blocksSkippedSharing; } set { _blocksSkippedSharing = value; _blocksSkippedSharingSpecified = true; } }
        /// <summary>
        /// Backing store read by the BlocksSkippedSharing getter.
        /// </summary>
        private long? _blocksSkippedSharing;
        /// <summary>
        /// Becomes true on any assignment through the setter, including null, and no shown code
        /// sets it back to false. It records that a set happened, not that a value exists.
        /// </summary>
        private bool _blocksSkippedSharingSpecified;

        /// <summary>
        /// Takes the integer exactly as sent; nothing restricts it to 0 through 100.
        /// </summary>
        [XmlElement("changelog-used-percent")]
        public long? ChangelogUsedPercent { get { return _changelogUsedPercent; } set { _changelogUsedPercent = value; _changelogUsedPercentSpecified = true; } }
        private long? _changelogUsedPercent;
        private bool _changelogUsedPercentSpecified;

        [XmlElement("checkpoint-op-type")]
        public string CheckpointOpType { get; set; }

        [XmlElement("checkpoint-progress")]
        public string CheckpointProgress { get; set; }

        [XmlElement("checkpoint-stage")]
        public string CheckpointStage { get; set; }

        [XmlElement("checkpoint-sub-stage")]
        public string CheckpointSubStage { get; set; }

        /// <summary>
        /// Decimal parses the element text as written, with no unit conversion.
        /// </summary>
        [XmlElement("checkpoint-time")]
        public decimal? CheckpointTime { get { return _checkpointTime; } set { _checkpointTime = value; _checkpointTimeSpecified = true; } }
        private decimal? _checkpointTime;
        private bool _checkpointTimeSpecified;

        [XmlElement("compression-type")]
        public string CompressionType { get; set; }

        /// <summary>
        /// Follows the same pattern as BlocksSkippedSharing: the setter fills the backing field and
        /// raises its flag.
        /// </summary>
        [XmlElement("is-compression-enabled")]
        public bool? IsCompressionEnabled { get { return _isCompressionEnabled; } set { _isCompressionEnabled = value; _isCompressionEnabledSpecified = true; } }
        private bool? _isCompressionEnabled;
        private bool _isCompressionEnabledSpecified;

        /// <summary>
        /// Unlike the neighbouring flags, this auto-property has no flag, so nothing records
        /// whether it was assigned.
        /// </summary>
        [XmlElement("is-content-available")]
        public bool? IsContentAvailable { get; set; }

        [XmlElement("is-idd-enabled")]
        public bool? IsIddEnabled { get { return _isIddEnabled; } set { _isIddEnabled = value; _isIddEnabledSpecified = true; } }
        private bool? _isIddEnabled;
        private bool _isIddEnabledSpecified;

        [XmlElement("is-inline-compression-enabled")]
        public bool? IsInlineCompressionEnabled { get { return _isInlineCompressionEnabled; } set { _isInlineCompressionEnabled = value; _isInlineCompressionEnabledSpecified = true; } }
        private bool? _isInlineCompressionEnabled;
        private bool _isInlineCompressionEnabledSpecified;

        /// <summary>
        /// Declared int?, so element text that does not fit in Int32 makes deserialization throw
        /// rather than wrap around.
        /// </summary>
        [XmlElement("last-operation-begin-timestamp")]
        public int? LastOperationBeginTimestamp { get { return _lastOperationBeginTimestamp; } set { _lastOperationBeginTimestamp = value; _lastOperationBeginTimestampSpecified = true; } }
        private int? _lastOperationBeginTimestamp;
        private bool _lastOperationBeginTimestampSpecified;

        [XmlElement("last-operation-end-timestamp")]
        public int? LastOperationEndTimestamp { get { return _lastOperationEndTimestamp; } set { _lastOperationEndTimestamp = value; _lastOperationEndTimestampSpecified = true; } }
        private int? _lastOperationEndTimestamp;
        private bool _lastOperationEndTimestampSpecified;

        [XmlElement("last-operation-error")]
        public string LastOperationError { get; set; }

        /// <summary>
        /// Decimal holds large byte counts without the Int64 limit the long? members have.
        /// </summary>
        [XmlElement("last-operation-size-bytes")]
        public decimal? LastOperationSizeBytes { get { return _lastOperationSizeBytes; } set { _lastOperationSizeBytes = value; _lastOperationSizeBytesSpecified = true; } }
        private decimal? _lastOperationSizeBytes;
        private bool _lastOperationSizeBytesSpecified;

        [XmlElement("last-operation-state")]
        public string LastOperationState { get; set; }

        [XmlElement("last-success-operation-begin-timestamp")]
        public int? LastSuccessOperationBeginTimestamp { get { return _lastSuccessOperationBeginTimestamp; } set { _lastSuccessOperationBeginTimestamp = value; _lastSuccessOperationBeginTimestampSpecified = true; } }
        private int? _lastSuccessOperationBeginTimestamp;
        private bool _lastSuccessOperationBeginTimestampSpecified;

        [XmlElement("last-success-operation-end-timestamp")]
        public int? LastSuccessOperationEndTimestamp { get { return _lastSuccessOperationEndTimestamp; } set { _lastSuccessOperationEndTimestamp = value; _lastSuccessOperationEndTimestampSpecified = true; } }
        private int? _lastSuccessOperationEndTimestamp;
        private bool _lastSuccessOperationEndTimestampSpecified;

        /// <summary>
        /// Nested object deserialized from its own child element; it is null when that element is
        /// absent.
        /// </summary>
        [XmlElement("logical-data")]
        public SisLogicalData LogicalData { get; set; }

        [XmlElement("minimum-blocks-shared")]
        public long? MinimumBlocksShared { get { return _minimumBlocksShared; } set { _minimumBlocksShared = value; _minimumBlocksSharedSpecified = true; } }
        private long? _minimumBlocksShared;
        private bool _minimumBlocksSharedSpecified;

        /// <summary>
        /// Plain string members like this one keep the element text unchanged and have no flag.
        /// </summary>
        [XmlElement("path")]
        public string Path { get; set; }

        [XmlElement("policy")]
        public string Policy { get; set; }

        [XmlElement("progress")]
        public string Progress { get; set; }

        [XmlElement("queued-job-type")]
        public string QueuedJobType { get; set; }

        /// <summary>
        /// Stored as decimal like LastOperationSizeBytes; the value is kept exactly as received.
        /// </summary>
        [XmlElement("quick-check-fsize")]
        public decimal? QuickCheckFsize { get { return _quickCheckFsize; } set { _quickCheckFsize = value; _quickCheckFsizeSpecified = true; } }
        private decimal? _quickCheckFsize;
        private bool _quickCheckFsizeSpecified;

        [XmlElement("schedule")]
        public string Schedule { get; set; }

        /// <summary>
        /// Like ChangelogUsedPercent, this has no range check, so values above 100 or below 0 pass
        /// through.
        /// </summary>
        [XmlElement("stale-fingerprint-percentage")]
        public long? StaleFingerprintPercentage { get { return _staleFingerprintPercentage; } set { _staleFingerprintPercentage = value; _staleFingerprintPercentageSpecified = true; } }
        private long? _staleFingerprintPercentage;
        private bool _staleFingerprintPercentageSpecified;

        /// <summary>
        /// State, Status and Type are free text, not enums, so any value the server sends is
        /// accepted.
        /// </summary>
        [XmlElement("state")]
        public string State { get; set; }

        [XmlElement("status")]
        public string Status { get; set; }

        [XmlElement("type")]
        public string Type { get; set; }

        /// <summary>
        /// Last mapped element; a missing vserver element leaves this null.
        /// </summary>
        [XmlElement("vserver")]
        public string Vserver { get; set; }
    }
}
