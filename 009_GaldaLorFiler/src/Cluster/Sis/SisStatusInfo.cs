/*
 * Holds the deduplication and compression status of one volume as an XmlSerializer-mapped record
 * under a sis-status-info root. Every property reads and writes its own private backing field.
 * Most numeric and boolean members are nullable and, when assigned, also set a private Specified
 * flag that only ever moves from false to true. Text fields such as state, status, progress and
 * schedule are kept as raw strings. Sizes, percentages and times use decimal, long or int as
 * declared, with no unit conversion or range checks anywhere in the class.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Sis {
/// <summary>
/// Information about a deduplicated volume.
/// </summary>
[XmlRoot(ElementName="sis-status-info")]
public class SisStatusInfo : GaldaLor.NaSerializable {
              /// <summary>
              /// BlocksSkippedSharing is a nullable long count; assigning it, even to null, sets
              /// BlocksSkippedSharingSpecified.
              /// </summary>
              [XmlElement(ElementName="blocks-skipped-sharing")]
              public long? BlocksSkippedSharing {
                  get { return BlocksSkippedSharingField; }
                  set { BlocksSkippedSharingField = value; BlocksSkippedSharingSpecified = true; }
              }
              private long? BlocksSkippedSharingField;
                /// <summary>
                /// Starts false; only the BlocksSkippedSharing setter changes it, and only to true.
                /// </summary>
                private bool BlocksSkippedSharingSpecified = false;
              /// <summary>
              /// ChangelogSize is a decimal rather than a long, so a size above the long maximum of
              /// about 9.2e18, or one with a fractional part, is still read without overflow.
              /// </summary>
              [XmlElement(ElementName="changelog-size")]
              public decimal? ChangelogSize {
                  get { return ChangelogSizeField; }
                  set { ChangelogSizeField = value; ChangelogSizeSpecified = true; }
              }
              private decimal? ChangelogSizeField;
                private bool ChangelogSizeSpecified = false;
              /// <summary>
              /// ChangelogUsedPercent is stored as any long; nothing limits it to the range 0 to
              /// 100, so a value such as 150 or -1 is kept.
              /// </summary>
              [XmlElement(ElementName="changelog-used-percent")]
              public long? ChangelogUsedPercent {
                  get { return ChangelogUsedPercentField; }
                  set { ChangelogUsedPercentField = value; ChangelogUsedPercentSpecified = true; }
              }
              private long? ChangelogUsedPercentField;
                private bool ChangelogUsedPercentSpecified = false;
              /// <summary>
              /// The four checkpoint strings below are held as separate raw values; nothing here
              /// combines, parses or validates op type, progress, stage and sub-stage.
              /// </summary>
              [XmlElement(ElementName="checkpoint-op-type")]
              public string CheckpointOpType {
                  get { return CheckpointOpTypeField; }
                  set { CheckpointOpTypeField = value; }
              }
              private string CheckpointOpTypeField;
              [XmlElement(ElementName="checkpoint-progress")]
              public string CheckpointProgress {
                  get { return CheckpointProgressField; }
                  set { CheckpointProgressField = value; }
              }
              private string CheckpointProgressField;
              [XmlElement(ElementName="checkpoint-stage")]
              public string CheckpointStage {
                  get { return CheckpointStageField; }
                  set { CheckpointStageField = value; }
              }
              private string CheckpointStageField;
              [XmlElement(ElementName="checkpoint-sub-stage")]
              public string CheckpointSubStage {
                  get { return CheckpointSubStageField; }
                  set { CheckpointSubStageField = value; }
              }
              private string CheckpointSubStageField;
              /// <summary>
              /// CheckpointTime is a nullable decimal, like the last-op begin and end timestamps;
              /// this class fixes no unit for it.
              /// </summary>
              [XmlElement(ElementName="checkpoint-time")]
              public decimal? CheckpointTime {
                  get { return CheckpointTimeField; }
                  set { CheckpointTimeField = value; CheckpointTimeSpecified = true; }
              }
              private decimal? CheckpointTimeField;
                private bool CheckpointTimeSpecified = false;
              /// <summary>
              /// CompressionChangelogSize is separate from ChangelogSize and has its own Specified
              /// flag, so setting one leaves the other unchanged.
              /// </summary>
              [XmlElement(ElementName="compression-changelog-size")]
              public decimal? CompressionChangelogSize {
                  get { return CompressionChangelogSizeField; }
                  set { CompressionChangelogSizeField = value; CompressionChangelogSizeSpecified = true; }
              }
              private decimal? CompressionChangelogSizeField;
                private bool CompressionChangelogSizeSpecified = false;
              /// <summary>
              /// CompressionType is text, while IsCompressionEnabled and IsInlineCompressionEnabled
              /// are separate nullable booleans; the class does not keep the three consistent with
              /// one another.
              /// </summary>
              [XmlElement(ElementName="compression-type")]
              public string CompressionType {
                  get { return CompressionTypeField; }
                  set { CompressionTypeField = value; }
              }
              private string CompressionTypeField;
              /// <summary>
              /// A null IsCompressionEnabled means the element was absent, which is different from
              /// false; assigning either value still sets the Specified flag.
              /// </summary>
              [XmlElement(ElementName="is-compression-enabled")]
              public bool? IsCompressionEnabled {
                  get { return IsCompressionEnabledField; }
                  set { IsCompressionEnabledField = value; IsCompressionEnabledSpecified = true; }
              }
              private bool? IsCompressionEnabledField;
                private bool IsCompressionEnabledSpecified = false;
              /// <summary>
              /// IsConstituent, IsContentAvailable and IsIddEnabled follow the same nullable
              /// pattern, each with its own flag that a null assignment also sets.
              /// </summary>
              [XmlElement(ElementName="is-constituent")]
              public bool? IsConstituent {
                  get { return IsConstituentField; }
                  set { IsConstituentField = value; IsConstituentSpecified = true; }
              }
              private bool? IsConstituentField;
                private bool IsConstituentSpecified = false;
              [XmlElement(ElementName="is-content-available")]
              public bool? IsContentAvailable {
                  get { return IsContentAvailableField; }
                  set { IsContentAvailableField = value; IsContentAvailableSpecified = true; }
              }
              private bool? IsContentAvailableField;
                private bool IsContentAvailableSpecified = false;
              [XmlElement(ElementName="is-idd-enabled")]
              public bool? IsIddEnabled {
                  get { return IsIddEnabledField; }
                  set { IsIddEnabledField = value; IsIddEnabledSpecified = true; }
              }
              private bool? IsIddEnabledField;
                private bool IsIddEnabledSpecified = false;
              [XmlElement(ElementName="is-inline-compression-enabled")]
              public bool? IsInlineCompressionEnabled {
                  get { return IsInlineCompressionEnabledField; }
                  set { IsInlineCompressionEnabledField = value; IsInlineCompressionEnabledSpecified = true; }
              }
              private bool? IsInlineCompressionEnabledField;
                private bool IsInlineCompressionEnabledSpecified = false;
              /// <summary>
              /// LastOpBeginTimestamp and LastOpEndTimestamp are decimal, while the last-success
              /// timestamps further down are int, so the two pairs accept different ranges.
              /// </summary>
              [XmlElement(ElementName="last-op-begin-timestamp")]
              public decimal? LastOpBeginTimestamp {
                  get { return LastOpBeginTimestampField; }
                  set { LastOpBeginTimestampField = value; LastOpBeginTimestampSpecified = true; }
              }
              private decimal? LastOpBeginTimestampField;
                private bool LastOpBeginTimestampSpecified = false;
              [XmlElement(ElementName="last-op-end-timestamp")]
              public decimal? LastOpEndTimestamp {
                  get { return LastOpEndTimestampField; }
                  set { LastOpEndTimestampField = value; LastOpEndTimestampSpecified = true; }
              }
              private decimal? LastOpEndTimestampField;
                private bool LastOpEndTimestampSpecified = false;
              /// <summary>
              /// LastOpError is raw text; null means no last-op-error element was read.
              /// </summary>
              [XmlElement(ElementName="last-op-error")]
              public string LastOpError {
                  get { return LastOpErrorField; }
                  set { LastOpErrorField = value; }
              }
              private string LastOpErrorField;
              /// <summary>
              /// LastOpSize is the only non-nullable value type in the class and has no flag. An
              /// absent last-op-size element leaves it at 0, which cannot be told apart from a real
              /// size of 0, and it is always written when serialized.
              /// </summary>
              [XmlElement(ElementName="last-op-size")]
              public decimal LastOpSize {
                  get { return LastOpSizeField; }
                  set { LastOpSizeField = value; }
              }
              private decimal LastOpSizeField;
              [XmlElement(ElementName="last-op-state")]
              public string LastOpState {
                  get { return LastOpStateField; }
                  set { LastOpStateField = value; }
              }
              private string LastOpStateField;
              /// <summary>
              /// LastSuccessOpBeginTimestamp is an int?, so it holds at most 2147483647; element
              /// text beyond that cannot be parsed into it. Assigning it also sets its Specified
              /// flag.
              /// </summary>
              [XmlElement(ElementName="last-success-op-begin-timestamp")]
              public int? LastSuccessOpBeginTimestamp {
                  get { return LastSuccessOpBeginTimestampField; }
                  set { LastSuccessOpBeginTimestampField = value; LastSuccessOpBeginTimestampSpecified = true; }
              }
              private int? LastSuccessOpBeginTimestampField;
                private bool LastSuccessOpBeginTimestampSpecified = false;
              /// <summary>
              /// LastSuccessOpEndTimestamp shares the int range of LastSuccessOpBeginTimestamp;
              /// nothing here checks that the end value is not earlier than the begin value.
              /// </summary>
              [XmlElement(ElementName="last-success-op-end-timestamp")]
              public int? LastSuccessOpEndTimestamp {
                  get { return LastSuccessOpEndTimestampField; }
                  set { LastSuccessOpEndTimestampField = value; LastSuccessOpEndTimestampSpecified = true; }
              }
              private int? LastSuccessOpEndTimestampField;
                private bool LastSuccessOpEndTimestampSpecified = false;
              /// <summary>
              /// LogicalDataLimit and LogicalDataSize are independent decimals. The class does not
              /// compare the size against the limit, so a size of 120 with a limit of 100 is stored
              /// as is.
              /// </summary>
              [XmlElement(ElementName="logical-data-limit")]
              public decimal? LogicalDataLimit {
                  get { return LogicalDataLimitField; }
                  set { LogicalDataLimitField = value; LogicalDataLimitSpecified = true; }
              }
              private decimal? LogicalDataLimitField;
                private bool LogicalDataLimitSpecified = false;
              [XmlElement(ElementName="logical-data-size")]
              public decimal? LogicalDataSize {
                  get { return LogicalDataSizeField; }
                  set { LogicalDataSizeField = value; LogicalDataSizeSpecified = true; }
              }
              private decimal? LogicalDataSizeField;
                private bool LogicalDataSizeSpecified = false;
              /// <summary>
              /// MinimumBlocksShared is a nullable long with its own Specified flag; no lower bound
              /// is applied, so zero or negative values pass through.
              /// </summary>
              [XmlElement(ElementName="minimum-blocks-shared")]
              public long? MinimumBlocksShared {
                  get { return MinimumBlocksSharedField; }
                  set { MinimumBlocksSharedField = value; MinimumBlocksSharedSpecified = true; }
              }
              private long? MinimumBlocksSharedField;
                private bool MinimumBlocksSharedSpecified = false;
              /// <summary>
              /// Path, Policy, Progress and QueuedJobType are plain strings without flags; a null
              /// one is simply not written.
              /// </summary>
              [XmlElement(ElementName="path")]
              public string Path {
                  get { return PathField; }
                  set { PathField = value; }
              }
              private string PathField;
              [XmlElement(ElementName="policy")]
              public string Policy {
                  get { return PolicyField; }
                  set { PolicyField = value; }
              }
              private string PolicyField;
              [XmlElement(ElementName="progress")]
              public string Progress {
                  get { return ProgressField; }
                  set { ProgressField = value; }
              }
              private string ProgressField;
              [XmlElement(ElementName="queued-job-type")]
              public string QueuedJobType {
                  get { return QueuedJobTypeField; }
                  set { QueuedJobTypeField = value; }
              }
              private string QueuedJobTypeField;
              /// <summary>
              /// QuickCheckFsize is a decimal size held apart from the other sizes; assigning it
              /// sets QuickCheckFsizeSpecified.
              /// </summary>
              [XmlElement(ElementName="quick-check-fsize")]
              public decimal? QuickCheckFsize {
                  get { return QuickCheckFsizeField; }
                  set { QuickCheckFsizeField = value; QuickCheckFsizeSpecified = true; }
              }
              private decimal? QuickCheckFsizeField;
                private bool QuickCheckFsizeSpecified = false;
              /// <summary>
              /// Schedule is stored as raw text; this class does not parse or check its format.
              /// </summary>
              [XmlElement(ElementName="schedule")]
              public string Schedule {
                  get { return ScheduleField; }
                  set { ScheduleField = value; }
              }
              private string ScheduleField;
              /// <summary>
              /// StaleFingerprintPercentage is a long with no 0 to 100 bound, held the same way as
              /// ChangelogUsedPercent.
              /// </summary>
              [XmlElement(ElementName="stale-fingerprint-percentage")]
              public long? StaleFingerprintPercentage {
                  get { return StaleFingerprintPercentageField; }
                  set { StaleFingerprintPercentageField = value; StaleFingerprintPercentageSpecified = true; }
              }
              private long? StaleFingerprintPercentageField;
                private bool StaleFingerprintPercentageSpecified = false;
              /// <summary>
              /// State, Status and Type are three independent strings; nothing here ties one value
              /// to another.
              /// </summary>
              [XmlElement(ElementName="state")]
              public string State {
                  get { return StateField; }
                  set { StateField = value; }
              }
              private string StateField;
              [XmlElement(ElementName="status")]
              public string Status {
                  get { return StatusField; }
                  set { StatusField = value; }
              }
              private string StatusField;
              [XmlElement(ElementName="type")]
              public string Type {
                  get { return TypeField; }
                  set { TypeField = value; }
              }
              private string TypeField;
              /// <summary>
              /// VaultTransferLogSize follows the same nullable decimal pattern as the other sizes,
              /// with its own Specified flag.
              /// </summary>
              [XmlElement(ElementName="vault-transfer-log-size")]
              public decimal? VaultTransferLogSize {
                  get { return VaultTransferLogSizeField; }
                  set { VaultTransferLogSizeField = value; VaultTransferLogSizeSpecified = true; }
              }
              private decimal? VaultTransferLogSizeField;
                private bool VaultTransferLogSizeSpecified = false;
              /// <summary>
              /// The final Vserver is a plain string with no flag; a null value leaves no vserver
              /// element in the output.
              /// </summary>
              [XmlElement(ElementName="vserver")]
              public string Vserver {
                  get { return VserverField; }
                  set { VserverField = value; }
              }
              private string VserverField;
}
}
