using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using GaldaLor;


namespace GaldaLor.Filer.Cluster.Snapmirror
{
    using System = global::System;
    /// <summary>
    /// Status record of one replication relationship, mapped to the children of a snapmirror-info
    /// element. Each value-type field is paired with a private Specified flag that its setter
    /// raises. String and array fields carry no flag, so for them null is the only sign that
    /// nothing was read.
    /// </summary>
    [XmlRoot("snapmirror-info")]
    public class SnapmirrorInfo: NaSerializable
{
///<summary>
///
///<para>Indicates the number of attempts to break the relationship that failed. This count only includes failures that occurred after the data protection
///mirror relationship was synchronized. </para>
///</summary>
[XmlElement("break-failed-count")]
public System.Nullable<decimal> BreakFailedCount
{
// Counts only failures after the mirror was synchronized, so a relationship that failed to break
// before its first sync can still show zero. It is held as a decimal, so convert it explicitly
// before doing long arithmetic.
get { return this.BreakFailedCountField;}
// Any assignment raises the Specified flag, even an assignment of null. Nothing in this class
// lowers the flag again. The same rule holds for every nullable value field below.
set { this.BreakFailedCountField = value; this.BreakFailedCountSpecified = true;}
}
/// <summary>
/// Provides storage for the <see cref="BreakFailedCount" /> property.
/// </summary>
private System.Nullable<decimal> BreakFailedCountField;

/// <summary>
/// Specifies whether the <see cref="BreakFailedCount" property specified.
/// </summary>
[XmlIgnore]
private bool BreakFailedCountSpecified;


///<summary>
///
///<para>Indicates the number of attempts to break the relationship that succeeded. This count includes both explicit user-initiated break operations and
///internal break operations that were performed when the failover layer promoted a read-only mirror to read-write. </para>
///
///</summary>
[XmlElement("break-successful-count")]
public System.Nullable<decimal> BreakSuccessfulCount
{
// Internal breaks done when failover promoted a read-only mirror are counted too. This value can
// therefore exceed the number of breaks a user asked for.
get { return this.BreakSuccessfulCountField;}
set { this.BreakSuccessfulCountField = value; this.BreakSuccessfulCountSpecified = true;}
}
/// <summary>
/// Provides storage for the <see cref="BreakSuccessfulCount" /> property.
/// </summary>
private System.Nullable<decimal> BreakSuccessfulCountField;

/// <summary>
/// Specifies whether the <see cref="BreakSuccessfulCount" property specified.
/// </summary>
[XmlIgnore]
private bool BreakSuccessfulCountSpecified;


///<summary>
///
///<para>Indicates the current max-transfer-rate from a snapmirror destination node to a source node. The unit is kilobytes per second. </para>
///
///</summary>
[XmlElement("current-max-transfer-rate")]
public System.Nullable<long> CurrentMaxTransferRate
{
// Kilobytes per second, from the destination node to the source node. For example, 10240 is 10 MB
// per second (10240 / 1024).
get { return this.CurrentMaxTransferRateField;}
set { this.CurrentMaxTransferRateField = value; this.CurrentMaxTransferRateSpecified = true;}
}
/// <summary>
/// Provides storage for the <see cref="CurrentMaxTransferRate" /> property.
/// </summary>
private System.Nullable<long> CurrentMaxTransferRateField;

/// <summary>
/// Specifies whether the <see cref="CurrentMaxTransferRate" property specified.
/// </summary>
[XmlIgnore]
private bool CurrentMaxTransferRateSpecified;


///<summary>
///
///<para>OnTap 8.3 or later. Indicates the operation id of the current transfer, if any. </para>
///
///</summary>
[XmlElement("current-operation-id")]
public string CurrentOperationId
{
// Plain string with no Specified flag. Null only means no element was read, and that can look the
// same as having no current transfer.
get { return this.CurrentOperationIdField;}
set { this.CurrentOperationIdField = value; }
}
/// <summary>
/// Provides storage for the <see cref="CurrentOperationId" /> property.
/// </summary>
private string CurrentOperationIdField;




///<summary>
///
///<para>Indicates current transfer error. </para>
///
///</summary>
[XmlElement("current-transfer-error")]
public string CurrentTransferError
{
get { return this.CurrentTransferErrorField;}
set { this.CurrentTransferErrorField = value; }
}
/// <summary>
/// Provides storage for the <see cref="CurrentTransferError" /> property.
/// </summary>
private string CurrentTransferErrorField;




///<summary>
///
///<para>Indicates priority of current transfer. </para>
///
///</summary>
[XmlElement("current-transfer-priority")]
public string CurrentTransferPriority
{
get { return this.CurrentTransferPriorityField;}
set { this.CurrentTransferPriorityField = value; }
}
/// <summary>
/// Provides storage for the <see cref="CurrentTransferPriority" /> property.
/// </summary>
private string CurrentTransferPriorityField;




///<summary>
///
///<para>Indicates type of current transfer, if any. </para>
///
///</summary>
[XmlElement("current-transfer-type")]
public string CurrentTransferType
{
get { return this.CurrentTransferTypeField;}
set { this.CurrentTransferTypeField = value; }
}
/// <summary>
/// Provides storage for the <see cref="CurrentTransferType" /> property.
/// </summary>
private string CurrentTransferTypeField;




///<summary>
///
///<para>Indicates the destination system name or cluster name. </para>
///
///</summary>
[XmlElement("destination-cluster")]
public string DestinationCluster
{
get { return this.DestinationClusterField;}
set { this.DestinationClusterField = value; }
}
/// <summary>
/// Provides storage for the <see cref="DestinationCluster" /> property.
/// </summary>
private string DestinationClusterField;




///<summary>
///
///<para>Indicates the destination location. It's usually system name:volume name/qtree path. This field is available when when this is a Filer toFiler volumesnapmirror
///relationship. </para>
///
///</summary>
[XmlElement("destination-location")]
public string DestinationLocation
{
// Takes the form system:volume/qtree. It is filled only for filer-to-filer volume relationships,
// so other kinds may leave it null.
get { return this.DestinationLocationField;}
set { this.DestinationLocationField = value; }
}
/// <summary>
/// Provides storage for the <see cref="DestinationLocation" /> property.
/// </summary>
private string DestinationLocationField;




///<summary>
///
///<para>Indicates the destination volume or qtree name. </para>
///
///</summary>
[XmlElement("destination-volume")]
public string DestinationVolume
{
get { return this.DestinationVolumeField;}
set { this.DestinationVolumeField = value; }
}
/// <summary>
/// Provides storage for the <see cref="DestinationVolume" /> property.
/// </summary>
private string DestinationVolumeField;




///<summary>
///
///<para>Indicates the destination volume's aggregate name or Flexgroup's constituent volumes' aggregate name. </para>
///
///</summary>
[XmlElement("destination-volume-node")]
public string DestinationVolumeNode
{
get { return this.DestinationVolumeNodeField;}
set { this.DestinationVolumeNodeField = value; }
}
/// <summary>
/// Provides storage for the <see cref="DestinationVolumeNode" /> property.
/// </summary>
private string DestinationVolumeNodeField;




///<summary>
///
///<para>Indicates the destination Vserver name. </para>
///
///</summary>
[XmlElement("destination-vserver")]
public string DestinationVserver
{
get { return this.DestinationVserverField;}
set { this.DestinationVserverField = value; }
}
/// <summary>
/// Provides storage for the <see cref="DestinationVserver" /> property.
/// </summary>
private string DestinationVserverField;




///<summary>
///
///<para>Indicates the destination Vserver UUID. </para>
///
///</summary>
[XmlElement("destination-vserver-uuid")]
public string DestinationVserverUuid
{
get { return this.DestinationVserverUuidField;}
set { this.DestinationVserverUuidField = value; }
}
/// <summary>
/// Provides storage for the <see cref="DestinationVserverUuid" /> property.
/// </summary>
private string DestinationVserverUuidField;




///<summary>
///
///<para>Indicates the name of the exported snapshot that was transferred at the completion of last successful update. The exported snapshot is the one that is
///at the destination endpoint. </para>
///
///</summary>
[XmlElement("exported-snapshot")]
public string ExportedSnapshot
{
get { return this.ExportedSnapshotField;}
set { this.ExportedSnapshotField = value; }
}
/// <summary>
/// Provides storage for the <see cref="ExportedSnapshot" /> property.
/// </summary>
private string ExportedSnapshotField;




///<summary>
///
///<para>Indicates the time (in seconds since 1970) when exported-snapshot was created at source snapmirror endpoint. </para>
///
///</summary>
[XmlElement("exported-snapshot-timestamp")]
public System.Nullable<int> ExportedSnapshotTimestamp
{
// Seconds since 1970, stored in a signed 32-bit int. For example, 86400 is one day after the
// epoch. The type cannot hold more than 2147483647 seconds, about 68 years.
get { return this.ExportedSnapshotTimestampField;}
set { this.ExportedSnapshotTimestampField = value; this.ExportedSnapshotTimestampSpecified = true;}
}
/// <summary>
/// Provides storage for the <see cref="ExportedSnapshotTimestamp" /> property.
/// </summary>
private System.Nullable<int> ExportedSnapshotTimestampField;

/// <summary>
/// Specifies whether the <see cref="ExportedSnapshotTimestamp" property specified.
/// </summary>
[XmlIgnore]
private bool ExportedSnapshotTimestampSpecified;


///<summary>
///
///<para>Indicate the integer corresponding to the number of files whose restore is currently pending for snapmirror online files restore operation. </para>
///
///</summary>
[XmlElement("file-restore-file-count")]
public System.Nullable<decimal> FileRestoreFileCount
{
// Decimal count of files still waiting to be restored. Zero and null differ: zero is a reported
// empty queue, and null means the element was absent.
get { return this.FileRestoreFileCountField;}
set { this.FileRestoreFileCountField = value; this.FileRestoreFileCountSpecified = true;}
}
/// <summary>
/// Provides storage for the <see cref="FileRestoreFileCount" /> property.
/// </summary>
private System.Nullable<decimal> FileRestoreFileCountField;

/// <summary>
/// Specifies whether the <see cref="FileRestoreFileCount" property specified.
/// </summary>
[XmlIgnore]
private bool FileRestoreFileCountSpecified;


///<summary>
///
///<para>Indicates that the list of files restored to the destination. </para>
///
///</summary>
[XmlArrayItem("string")]
[XmlArray("file-restore-file-list")]
public string[] FileRestoreFileList
{
// Each name is serialized as its own "string" element inside file-restore-file-list. Expect null
// rather than an empty array when the list element is absent.
get { return this.FileRestoreFileListField;}
set { this.FileRestoreFileListField = value; }
}
/// <summary>
/// Provides storage for the <see cref="FileRestoreFileList" /> property.
/// </summary>
private string[] FileRestoreFileListField;




///<summary>
///
///<para>Indicates the identity-preserve setting for the relationship. </para>
///
///</summary>
[XmlElement("identity-preserve")]
public System.Nullable<bool> IdentityPreserve
{
// A nullable bool, so null (not reported) must not be read as false (identity not preserved).
get { return this.IdentityPreserveField;}
set { this.IdentityPreserveField = value; this.IdentityPreserveSpecified = true;}
}
/// <summary>
/// Provides storage for the <see cref="IdentityPreserve" /> property.
/// </summary>
private System.Nullable<bool> IdentityPreserveField;

/// <summary>
/// Specifies whether the <see cref="IdentityPreserve" property specified.
/// </summary>
[XmlIgnore]
private bool IdentityPreserveSpecified;


///<summary>
///
///<para>Indicates Online data migration (FlexGroup conversion) adds one or more constituent volumes to an existing Flexvol. New data always gets written to the
///new infinite-volume and the contents of the original Flexvol will then be transferred to the new infinite-volume as a background task based on the copy schedule.
///SnapMirror relationship gets created on FlexGroup conversion. It is transparent to SnapMirror. |The core infinite-volume and constituent data mover relationships
///will have the same state and status.Status (IDLE, QUEUED,TRANSFERRING etc.) will refer to the state of core data mover relationship.is-constituent is set
///to false for core data mover relationship.State of core data mover relationship will be => =>Core data mover relationship => => Source => Destination .
///One snapmirror instance is created if the destination is an infinite volume. | Two snapmirror instances are created if destination is not an infinite
///volume: One Core SnapMirror instance with no constituents endpoint. This instance has state and status etc.Another instance is a "constituent volume group"
///instance with a destination endpoint that has constituent and a source that has no constituent. This instance has only progress related fields. </para>
///
///</summary>
[XmlElement("is-constituent")]
public System.Nullable<bool> IsConstituent
{
// Null means the element was not reported. That is not the same as the false that marks a core
// data mover relationship.
get { return this.IsConstituentField;}
set { this.IsConstituentField = value; this.IsConstituentSpecified = true;}
}
/// <summary>
/// Provides storage for the <see cref="IsConstituent" /> property.
/// </summary>
private System.Nullable<bool> IsConstituentField;

/// <summary>
/// Specifies whether the <see cref="IsConstituent" property specified.
/// </summary>
[XmlIgnore]
private bool IsConstituentSpecified;


///<summary>
///
///<para>Indicates the healthy status of the data protection mirror relationship. </para>
///
///</summary>
[XmlElement("is-healthy")]
public System.Nullable<bool> IsHealthy
{
// UnhealthyReason is left unset when this is true. Check this value before treating an empty
// reason as meaning nothing is wrong.
get { return this.IsHealthyField;}
set { this.IsHealthyField = value; this.IsHealthySpecified = true;}
}
/// <summary>
/// Provides storage for the <see cref="IsHealthy" /> property.
/// </summary>
private System.Nullable<bool> IsHealthyField;

/// <summary>
/// Specifies whether the <see cref="IsHealthy" property specified.
/// </summary>
[XmlIgnore]
private bool IsHealthySpecified;


///<summary>
///
///<para>Indicates the lag time of the relationship. Full resolution lag time on snapmirror modified by snapmirror resync and snapmirror break. Output contains
///lag time in seconds corresponding to last successful transfer or the break operation performed on the relationship. The lag time value returned is the
///minimum of lag time w.r.t the source and lag time w.r.t to the cluster. </para>
///
///</summary>
[XmlElement("lag-time")]
public System.Nullable<long> LagTime
{
// Lag in seconds, taken as the smaller of the two lags described above. For example, 7200 means
// the destination is two hours behind.
get { return this.LagTimeField;}
set { this.LagTimeField = value; this.LagTimeSpecified = true;}
}
/// <summary>
/// Provides storage for the <see cref="LagTime" /> property.
/// </summary>
private System.Nullable<long> LagTimeField;

/// <summary>
/// Specifies whether the <see cref="LagTime" property specified.
/// </summary>
[XmlIgnore]
private bool LagTimeSpecified;


///<summary>
///
///<para>Duration in seconds of the last successful replication for this relationship, or 'PT' if there have not been any transfers for this relationship in the
///(restart-fail-restart) sequence. </para>
///
///</summary>
[XmlElement("last-transfer-duration")]
public System.Nullable<long> LastTransferDuration
{
// Seconds taken by the last successful transfer, held as a long.
get { return this.LastTransferDurationField;}
set { this.LastTransferDurationField = value; this.LastTransferDurationSpecified = true;}
}
/// <summary>
/// Provides storage for the <see cref="LastTransferDuration" /> property.
/// </summary>
private System.Nullable<long> LastTransferDurationField;

/// <summary>
/// Specifies whether the <see cref="LastTransferDuration" property specified.
/// </summary>
[XmlIgnore]
private bool LastTransferDurationSpecified;


///<summary>
///
///<para>Indicates the time (in seconds since 1970) when last transfer completed. </para>
///
///</summary>
[XmlElement("last-transfer-end-timestamp")]
public System.Nullable<int> LastTransferEndTimestamp
{
// Same Unix-seconds encoding as ExportedSnapshotTimestamp. To get the age, subtract it from the
// current Unix time. For example, 1000000 - 996400 = 3600, so the transfer ended one hour ago.
get { return this.LastTransferEndTimestampField;}
set { this.LastTransferEndTimestampField = value; this.LastTransferEndTimestampSpecified = true;}
}
/// <summary>
/// Provides storage for the <see cref="LastTransferEndTimestamp" /> property.
/// </summary>
private System.Nullable<int> LastTransferEndTimestampField;

/// <summary>
/// Specifies whether the <see cref="LastTransferEndTimestamp" property specified.
/// </summary>
[XmlIgnore]
private bool LastTransferEndTimestampSpecified;


///<summary>
///
///<para>Indicates last transfer error. </para>
///
///</summary>
[XmlElement("last-transfer-error")]
public string LastTransferError
{
get { return this.LastTransferErrorField;}
set { this.LastTransferErrorField = value; }
}
/// <summary>
/// Provides storage for the <see cref="LastTransferError" /> property.
/// </summary>
private string LastTransferErrorField;




///<summary>
///
///<para>Indicates the list of last transfer error codes. </para>
///
///</summary>
[XmlArray("last-transfer-error-codes")]
[XmlArrayItem("integer")]
public long[] LastTransferErrorCodes
{
get { return this.LastTransferErrorCodesField;}
set { this.LastTransferErrorCodesField = value; this.LastTransferErrorCodesSpecified = true;}
}
/// <summary>
/// Provides storage for the <see cref="LastTransferErrorCodes" /> property.
/// </summary>
private long[] LastTransferErrorCodesField;

/// <summary>
/// Specifies whether the <see cref="LastTransferErrorCodes" property specified.
/// </summary>
[XmlIgnore]
private bool LastTransferErrorCodesSpecified;


///<summary>
///
///<para>Indicates name of last source use to update the destination for this relationship. The FQDN name is in form of system:path. </para>
///
///</summary>
[XmlElement("last-transfer-from")]
public string LastTransferFrom
{
// Takes the form system:path, naming the source used for the last update. It may differ from
// SourceLocation if the source changed.
get { return this.LastTransferFromField;}
set { this.LastTransferFromField = value; }
}
/// <summary>
/// Provides storage for the <see cref="LastTransferFrom" /> property.
/// </summary>
private string LastTransferFromField;




///<summary>
///
///<para>Indicates overall deduplication and compression savings resulting from the last snapmirror update. </para>
///
///</summary>
[XmlElement("last-transfer-network-compression-ratio")]
public string LastTransferNetworkCompressionRatio
{
// Kept as text, not as a number. Parse it before any arithmetic. Prefer this over the deprecated
// NetworkCompressionRatio.
get { return this.LastTransferNetworkCompressionRatioField;}
set { this.LastTransferNetworkCompressionRatioField = value; }
}
/// <summary>
/// Provides storage for the <see cref="LastTransferNetworkCompressionRatio" /> property.
/// </summary>
private string LastTransferNetworkCompressionRatioField;




///<summary>
///
///<para>Indicates the size in kilobytes transferred during last transfer for this relationship. It is an approximation of the size of the updates sent to the
///destination as part of last transfer before accounting for any links with other volumes and report overall deduplication and compression savings resulting
///from the last update. </para>
///
///</summary>
[XmlElement("last-transfer-size")]
public System.Nullable<decimal> LastTransferSize
{
// Kilobytes, not bytes, unlike TotalTransferBytes. For example, 2048 here is 2 MB.
get { return this.LastTransferSizeField;}
set { this.LastTransferSizeField = value; this.LastTransferSizeSpecified = true;}
}
/// <summary>
/// Provides storage for the <see cref="LastTransferSize" /> property.
/// </summary>
private System.Nullable<decimal> LastTransferSizeField;

/// <summary>
/// Specifies whether the <see cref="LastTransferSize" property specified.
/// </summary>
[XmlIgnore]
private bool LastTransferSizeSpecified;


///<summary>
///
///<para>Indicates the last transfer type of the data protection mirror relationship. </para>
///
///</summary>
[XmlElement("last-transfer-type")]
public string LastTransferType
{
get { return this.LastTransferTypeField;}
set { this.LastTransferTypeField = value; }
}
/// <summary>
/// Provides storage for the <see cref="LastTransferType" /> property.
/// </summary>
private string LastTransferTypeField;




///<summary>
///
///<para>Indicates the maximum transfer rate (in kilobytes per second) between snapmirror source and destination. This is shared by all relationships between
///same source filer/Vserver and destination filer/Vserver pair. </para>
///
///</summary>
[XmlElement("max-transfer-rate")]
public System.Nullable<long> MaxTransferRate
{
// The limit is shared by every relationship between the same source and destination pair. For
// example, 1000 KB/s is split across all of them, not given to each one.
get { return this.MaxTransferRateField;}
set { this.MaxTransferRateField = value; this.MaxTransferRateSpecified = true;}
}
/// <summary>
/// Provides storage for the <see cref="MaxTransferRate" /> property.
/// </summary>
private System.Nullable<long> MaxTransferRateField;

/// <summary>
/// Specifies whether the <see cref="MaxTransferRate" property specified.
/// </summary>
[XmlIgnore]
private bool MaxTransferRateSpecified;


///<summary>
///
///<para>Indicates the mirror state of the data protection mirror relationship. </para>
///
///</summary>
[XmlElement("mirror-state")]
public string MirrorState
{
get { return this.MirrorStateField;}
set { this.MirrorStateField = value; }
}
/// <summary>
/// Provides storage for the <see cref="MirrorState" /> property.
/// </summary>
private string MirrorStateField;




///<summary>
///
///<para>DEPRECATED-This field is deprecated in FAS, use last-transfer-network-compression-ratio Compression ratio achieved over network from the last update.
///</para>
///
///</summary>
[XmlElement("network-compression-ratio")]
public string NetworkCompressionRatio
{
// Deprecated. Read LastTransferNetworkCompressionRatio first and fall back to this only when that
// field is null.
get { return this.NetworkCompressionRatioField;}
set { this.NetworkCompressionRatioField = value; }
}
/// <summary>
/// Provides storage for the <see cref="NetworkCompressionRatio" /> property.
/// </summary>
private string NetworkCompressionRatioField;




///<summary>
///
///<para>Indicates the name of newest Snapshot copy transferred to the destination. </para>
///
///</summary>
[XmlElement("newest-snapshot")]
public string NewestSnapshot
{
get { return this.NewestSnapshotField;}
set { this.NewestSnapshotField = value; }
}
/// <summary>
/// Provides storage for the <see cref="NewestSnapshot" /> property.
/// </summary>
private string NewestSnapshotField;




///<summary>
///
///<para>Indicates the time (in seconds since 1970) when newest-snapshot was created at snapmirror source endpoint. </para>
///
///</summary>
[XmlElement("newest-snapshot-timestamp")]
public System.Nullable<int> NewestSnapshotTimestamp
{
// Same signed-int Unix-seconds encoding as ExportedSnapshotTimestamp, and the same 2147483647
// ceiling.
get { return this.NewestSnapshotTimestampField;}
set { this.NewestSnapshotTimestampField = value; this.NewestSnapshotTimestampSpecified = true;}
}
/// <summary>
/// Provides storage for the <see cref="NewestSnapshotTimestamp" /> property.
/// </summary>
private System.Nullable<int> NewestSnapshotTimestampField;

/// <summary>
/// Specifies whether the <see cref="NewestSnapshotTimestamp" property specified.
/// </summary>
[XmlIgnore]
private bool NewestSnapshotTimestampSpecified;


///<summary>
///
///<para>Name of the policy for this relationship. </para>
///
///</summary>
[XmlElement("policy")]
public string Policy
{
get { return this.PolicyField;}
set { this.PolicyField = value; }
}
/// <summary>
/// Provides storage for the <see cref="Policy" /> property.
/// </summary>
private string PolicyField;




///<summary>
///
///<para>Type of the policy. </para>
///
///</summary>
[XmlElement("policy-type")]
public string PolicyType
{
get { return this.PolicyTypeField;}
set { this.PolicyTypeField = value; }
}
/// <summary>
/// Provides storage for the <see cref="PolicyType" /> property.
/// </summary>
private string PolicyTypeField;




///<summary>
///
///<para>Indicates the time (in seconds since 1970) when the relationship's State, Status or bytes transferred were last updated. </para>
///
///</summary>
[XmlElement("progress-last-updated")]
public System.Nullable<int> ProgressLastUpdated
{
// Unix seconds of the last change to state, status or bytes transferred. Compare it with the
// current time to judge how fresh the progress fields are.
get { return this.ProgressLastUpdatedField;}
set { this.ProgressLastUpdatedField = value; this.ProgressLastUpdatedSpecified = true;}
}
/// <summary>
/// Provides storage for the <see cref="ProgressLastUpdated" /> property.
/// </summary>
private System.Nullable<int> ProgressLastUpdatedField;

/// <summary>
/// Specifies whether the <see cref="ProgressLastUpdated" property specified.
/// </summary>
[XmlIgnore]
private bool ProgressLastUpdatedSpecified;


///<summary>
///
///<para>Available in snapmirror 8.3 or later. Indicates the control plane of the snapmirror relationship.Specifies whether the relationship is a C-mode relationship. </para>
///
///</summary>
[XmlElement("relationship-control-plane")]
public string RelationshipControlPlane
{
get { return this.RelationshipControlPlaneField;}
set { this.RelationshipControlPlaneField = value; }
}
/// <summary>
/// Provides storage for the <see cref="RelationshipControlPlane" /> property.
/// </summary>
private string RelationshipControlPlaneField;




///<summary>
///
///<para>Indicates that the relationship is flexvol to flexgroup type (fanout) or flexgroup to flexvol type (fanin) or flexgroup to flexgroup type (m:n). </para>
///
///</summary>
[XmlElement("relationship-group-type")]
public string RelationshipGroupType
{
get { return this.RelationshipGroupTypeField;}
set { this.RelationshipGroupTypeField = value; }
}
/// <summary>
/// Provides storage for the <see cref="RelationshipGroupType" /> property.
/// </summary>
private string RelationshipGroupTypeField;




///<summary>
///
///<para>Available in snapmirror 8.3 or later. Represents the relationship Id for the given SnapMirror relationship.Unique 36 character identifier displaying
///a unique identity for the relationship. Lifetime of relationship id is same as the lifetime of the snapmirror relationship. </para>
///
///</summary>
[XmlElement("relationship-id")]
public string RelationshipId
{
// Lasts as long as the relationship. That makes it a better key than names when matching records
// across calls.
get { return this.RelationshipIdField;}
set { this.RelationshipIdField = value; }
}
/// <summary>
/// Provides storage for the <see cref="RelationshipId" /> property.
/// </summary>
private string RelationshipIdField;




///<summary>
///
///<para>Available in snapmirror 8.3 or later. Indicates the progress of the relationship, relevant only when there is an InitMirrorSchedulerJob in the JobManager
///node. </para>
///
///</summary>
[XmlElement("relationship-progress")]
public System.Nullable<decimal> RelationshipProgress
{
get { return this.RelationshipProgressField;}
set { this.RelationshipProgressField = value; this.RelationshipProgressSpecified = true;}
}
/// <summary>
/// Provides storage for the <see cref="RelationshipProgress" /> property.
/// </summary>
private System.Nullable<decimal> RelationshipProgressField;

/// <summary>
/// Specifies whether the <see cref="RelationshipProgress" property specified.
/// </summary>
[XmlIgnore]
private bool RelationshipProgressSpecified;


///<summary>
///
///<para>Indicates the status of the relationship. There are a number of states which can occur when a load-share volume pair contains multiple paths to
///the same destination using the same vserver. States are described below,but the key rule is that during all internal failover operations, such as a mirror
///promote, mirror breakoff,mirror snapshot creation and so on, the mirror can be internally quiesced, updated, and broken. But when the update is occurring,
///the relationship will report "transferring" status. When the primary takesover and moves to a new node, the status displayed is the status of the last routed
///path, not necessarily the shortest path. </para>
///
///</summary>
[XmlElement("relationship-status")]
public string RelationshipStatus
{
// Internal failover steps can quiesce, update and break the mirror while this still reports
// "transferring". Do not infer the current step from it alone.
get { return this.RelationshipStatusField;}
set { this.RelationshipStatusField = value; }
}
/// <summary>
/// Provides storage for the <see cref="RelationshipStatus" /> property.
/// </summary>
private string RelationshipStatusField;




///<summary>
///
///<para>Type of the data protection relationship </para>
///
///</summary>
[XmlElement("relationship-type")]
public string RelationshipType
{
get { return this.RelationshipTypeField;}
set { this.RelationshipTypeField = value; }
}
/// <summary>
/// Provides storage for the <see cref="RelationshipType" /> property.
/// </summary>
private string RelationshipTypeField;




///<summary>
///
///<para>Indicates the number of attempts to resynchronize the relationship that failed. </para>
///
///</summary>
[XmlElement("resync-failed-count")]
public System.Nullable<decimal> ResyncFailedCount
{
get { return this.ResyncFailedCountField;}
set { this.ResyncFailedCountField = value; this.ResyncFailedCountSpecified = true;}
}
/// <summary>
/// Provides storage for the <see cref="ResyncFailedCount" /> property.
/// </summary>
private System.Nullable<decimal> ResyncFailedCountField;

/// <summary>
/// Specifies whether the <see cref="ResyncFailedCount" property specified.
/// </summary>
[XmlIgnore]
private bool ResyncFailedCountSpecified;


///<summary>
///
///<para>Indicates the number of attempts to resynchronize the relationship that succeeded. </para>
///
///</summary>
[XmlElement("resync-successful-count")]
public System.Nullable<decimal> ResyncSuccessfulCount
{
get { return this.ResyncSuccessfulCountField;}
set { this.ResyncSuccessfulCountField = value; this.ResyncSuccessfulCountSpecified = true;}
}
/// <summary>
/// Provides storage for the <see cref="ResyncSuccessfulCount" /> property.
/// </summary>
private System.Nullable<decimal> ResyncSuccessfulCountField;

/// <summary>
/// Specifies whether the <see cref="ResyncSuccessfulCount" property specified.
/// </summary>
[XmlIgnore]
private bool ResyncSuccessfulCountSpecified;


///<summary>
///
///<para>Name of the schedule for this relationship. </para>
///
///</summary>
[XmlElement("schedule")]
public string Schedule
{
get { return this.ScheduleField;}
set { this.ScheduleField = value; }
}
/// <summary>
/// Provides storage for the <see cref="Schedule" /> property.
/// </summary>
private string ScheduleField;




///<summary>
///
///<para>Indicates the most recently written block of intermediate snapshot data. The checkpoint reflects progress of an ongoing snapmirror transfer. If there
///is no ongoing transfer, or infinite volumes, an OUT of RANGE value is reported. </para>
///
///</summary>
[XmlElement("snapshot-checkpoint")]
public System.Nullable<decimal> SnapshotCheckpoint
{
// Holds an out-of-range value when no transfer is running or infinite volumes are involved. Check
// the relationship status before treating this as real progress.
get { return this.SnapshotCheckpointField;}
set { this.SnapshotCheckpointField = value; this.SnapshotCheckpointSpecified = true;}
}
/// <summary>
/// Provides storage for the <see cref="SnapshotCheckpoint" /> property.
/// </summary>
private System.Nullable<decimal> SnapshotCheckpointField;

/// <summary>
/// Specifies whether the <see cref="SnapshotCheckpoint" property specified.
/// </summary>
[XmlIgnore]
private bool SnapshotCheckpointSpecified;


///<summary>
///
///<para>Indicates the progress percentage of intermediate snapshot. If there is no ongoing transfer or in infinite volumes, an OUT of RANGE value is reported.
///</para>
///
///</summary>
[XmlElement("snapshot-progress")]
public System.Nullable<decimal> SnapshotProgress
{
// A percentage, with the same out-of-range rule as SnapshotCheckpoint when no transfer is in
// progress.
get { return this.SnapshotProgressField;}
set { this.SnapshotProgressField = value; this.SnapshotProgressSpecified = true;}
}
/// <summary>
/// Provides storage for the <see cref="SnapshotProgress" /> property.
/// </summary>
private System.Nullable<decimal> SnapshotProgressField;

/// <summary>
/// Specifies whether the <see cref="SnapshotProgress" property specified.
/// </summary>
[XmlIgnore]
private bool SnapshotProgressSpecified;


///<summary>
///
///<para>Indicates the source system name or source cluster name. </para>
///
///</summary>
[XmlElement("source-cluster")]
public string SourceCluster
{
get { return this.SourceClusterField;}
set { this.SourceClusterField = value; }
}
/// <summary>
/// Provides storage for the <see cref="SourceCluster" /> property.
/// </summary>
private string SourceClusterField;




///<summary>
///
///<para>Indicates the source location. It is usually system name:volume name/qtree path. This field is available when this is a Filer to Filer volumesnapmirror
///relationship. </para>
///
///</summary>
[XmlElement("source-location")]
public string SourceLocation
{
// Takes the form system:volume/qtree. It is filled only for filer-to-filer volume relationships.
get { return this.SourceLocationField;}
set { this.SourceLocationField = value; }
}
/// <summary>
/// Provides storage for the <see cref="SourceLocation" /> property.
/// </summary>
private string SourceLocationField;




///<summary>
///
///<para>Indicates the source volume or qtree name. </para>
///
///</summary>
[XmlElement("source-volume")]
public string SourceVolume
{
get { return this.SourceVolumeField;}
set { this.SourceVolumeField = value; }
}
/// <summary>
/// Provides storage for the <see cref="SourceVolume" /> property.
/// </summary>
private string SourceVolumeField;




///<summary>
///
///<para>Indicates the source Vserver name. </para>
///
///</summary>
[XmlElement("source-vserver")]
public string SourceVserver
{
get { return this.SourceVserverField;}
set { this.SourceVserverField = value; }
}
/// <summary>
/// Provides storage for the <see cref="SourceVserver" /> property.
/// </summary>
private string SourceVserverField;




///<summary>
///
///<para>Indicates the source Vserver UUID. </para>
///
///</summary>
[XmlElement("source-vserver-uuid")]
public string SourceVserverUuid
{
get { return this.SourceVserverUuidField;}
set { this.SourceVserverUuidField = value; }
}
/// <summary>
/// Provides storage for the <see cref="SourceVserverUuid" /> property.
/// </summary>
private string SourceVserverUuidField;




///<summary>
///
///<para>Bytes transferred for current transfer in progress. </para>
///
///</summary>
[XmlElement("total-transfer-bytes")]
public System.Nullable<decimal> TotalTransferBytes
{
// Bytes, not kilobytes, and only for the transfer in progress. For example, 1048576 here equals
// 1024 in LastTransferSize's units.
get { return this.TotalTransferBytesField;}
set { this.TotalTransferBytesField = value; this.TotalTransferBytesSpecified = true;}
}
/// <summary>
/// Provides storage for the <see cref="TotalTransferBytes" /> property.
/// </summary>
private System.Nullable<decimal> TotalTransferBytesField;

/// <summary>
/// Specifies whether the <see cref="TotalTransferBytes" property specified.
/// </summary>
[XmlIgnore]
private bool TotalTransferBytesSpecified;


///<summary>
///
///<para>Indicates the total bytes transferred successfully in a SnapMirror replication before accounting for any links with other volumes and total duration in
///seconds it took to transfer these bytes over the network. Resets on filer or Vserver reboot. </para>
///
///</summary>
[XmlElement("total-transfer-time-secs")]
public System.Nullable<long> TotalTransferTimeSecs
{
// Resets when the filer or Vserver reboots, so a drop between two reads does not mean time was
// subtracted.
get { return this.TotalTransferTimeSecsField;}
set { this.TotalTransferTimeSecsField = value; this.TotalTransferTimeSecsSpecified = true;}
}
/// <summary>
/// Provides storage for the <see cref="TotalTransferTimeSecs" /> property.
/// </summary>
private System.Nullable<long> TotalTransferTimeSecsField;

/// <summary>
/// Specifies whether the <see cref="TotalTransferTimeSecs" property specified.
/// </summary>
[XmlIgnore]
private bool TotalTransferTimeSecsSpecified;


///<summary>
///
///<para>Indicates the name of the Snapshot copy currently being transferred if a transfer is in progress. Not applicable most of the time. This is only available
///when the relationship is in transferring status. If there is a restart checkpoint, it is possible that the transfer is using either a new Snapshot copy
///or a previous Snapshot copy as the basis for transfer. Also, note that this isn't available when Infinite volume involved. </para>
///
///</summary>
[XmlElement("transfer-snapshot")]
public string TransferSnapshot
{
// Set only while the relationship is transferring. Expect null at all other times.
get { return this.TransferSnapshotField;}
set { this.TransferSnapshotField = value; }
}
/// <summary>
/// Provides storage for the <see cref="TransferSnapshot" /> property.
/// </summary>
private string TransferSnapshotField;




///<summary>
///
///<para>Indicates how many times transfer could be retried before "max transfer rate" is exceeded. It is of the form completed/total where 'completed' is the
///number of times a transfer was retried due to disconnections, and 'total' is the allowed number of retries before failing. Please note - If any transfer
///is ongoing and the user queries the system to find currently how many retries have happened previously, the value of 'completed' field will reflect the
///retries that happened from the start of the last successful update to the current time. </para>
///
///</summary>
[XmlElement("tries")]
public string Tries
{
// Text of the form completed/total. For example, "2/5" means 2 retries have been used and 3 remain
// before the transfer fails. Split on '/' to get the two numbers.
get { return this.TriesField;}
set { this.TriesField = value; }
}
/// <summary>
/// Provides storage for the <see cref="Tries" /> property.
/// </summary>
private string TriesField;




///<summary>
///
///<para>Indicates why the data protection mirror relationship is unhealthy. This field is not set when is-healthy is set to true. </para>
///
///</summary>
[XmlElement("unhealthy-reason")]
public string UnhealthyReason
{
get { return this.UnhealthyReasonField;}
set { this.UnhealthyReasonField = value; }
}
/// <summary>
/// Provides storage for the <see cref="UnhealthyReason" /> property.
/// </summary>
private string UnhealthyReasonField;




///<summary>
///
///<para>Indicates the number of attempts for update as a whole (consisting of performing a snapshot, and transferring any outstanding changes) that failed. </para>
///
///</summary>
[XmlElement("update-failed-count")]
public System.Nullable<decimal> UpdateFailedCount
{
get { return this.UpdateFailedCountField;}
set { this.UpdateFailedCountField = value; this.UpdateFailedCountSpecified = true;}
}
/// <summary>
/// Provides storage for the <see cref="UpdateFailedCount" /> property.
/// </summary>
private System.Nullable<decimal> UpdateFailedCountField;

/// <summary>
/// Specifies whether the <see cref="UpdateFailedCount" property specified.
/// </summary>
[XmlIgnore]
private bool UpdateFailedCountSpecified;


///<summary>
///
///<para>Indicates the number of attempts for update as a whole (consisting of performing a snapshot, and transferring any outstanding changes) that succeeded.
///</para>
///
///</summary>
[XmlElement("update-successful-count")]
public System.Nullable<decimal> UpdateSuccessfulCount
{
// Counts whole updates, which include taking a snapshot and transferring changes, not single
// transfers.
get { return this.UpdateSuccessfulCountField;}
set { this.UpdateSuccessfulCountField = value; this.UpdateSuccessfulCountSpecified = true;}
}
/// <summary>
/// Provides storage for the <see cref="UpdateSuccessfulCount" /> property.
/// </summary>
private System.Nullable<decimal> UpdateSuccessfulCountField;

/// <summary>
/// Specifies whether the <see cref="UpdateSuccessfulCount" property specified.
/// </summary>
[XmlIgnore]
private bool UpdateSuccessfulCountSpecified;


///<summary>
///
///<para>Indicates the destination Vserver. </para>
///
///</summary>
[XmlElement("vserver")]
public string Vserver
{
// Names the destination side of the relationship, not the source.
get { return this.VserverField;}
set { this.VserverField = value; }
}
/// <summary>
/// Provides storage for the <see cref="Vserver" /> property.
/// </summary>
private string VserverField;



/// <summary>
/// Initializes a new instance of the <see cref="SnapmirrorInfo" /> class.
/// </summary>
public SnapmirrorInfo()
{
}        
	}
}
