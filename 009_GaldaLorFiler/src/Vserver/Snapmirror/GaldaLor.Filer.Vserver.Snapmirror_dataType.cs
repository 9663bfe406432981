using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Snapmirror {

//==========================================================================
/// <summary>
/// The latest snapmirror information about a given snapmirror relationship.
///
///When reporting on multiple relationships, such as with
///<code>snapmirror-get-iter</code>, <code>snapmirror-get-status</code> or
///<code>snapmirror-get-destination-iter</code> it is possible that some
///relationships are listed even though their snapmirror information is not
///available. For example, a destination relationship might only have a database
///entry, with a destination id assigned, but with no mirror state yet, or some
///relationships might have been listed from cached information if their control
///plane is currently unreachable.
///
///An instance of this class is reported for each snapmirror relationship.
///</summary>
[XmlRoot("snapmirror-info")]
public partial class SnapmirrorInfo : NaSerializable {
    private decimal? BreakFailedCountField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BreakFailedCountSpecified;
    private decimal? BreakSuccessfulCountField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BreakSuccessfulCountSpecified;
    private long? CurrentMaxTransferRateField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CurrentMaxTransferRateSpecified;
    private string CurrentOperationIdField;
    private string CurrentTransferErrorField;
    private string CurrentTransferPriorityField;
    private string CurrentTransferTypeField;
    private string DestinationClusterField;
    private string DestinationLocationField;
    private string DestinationVolumeField;
    private string DestinationVolumeNodeField;
    private string DestinationVserverField;
    private string DestinationVserverUuidField;
    private string ExportedSnapshotField;
    private int? ExportedSnapshotTimestampField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ExportedSnapshotTimestampSpecified;
    private decimal? FileRestoreFileCountField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FileRestoreFileCountSpecified;
    private string[] FileRestoreFileListField;
    private bool? IdentityPreserveField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IdentityPreserveSpecified;
    private bool? IsConstituentField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsConstituentSpecified;
    private bool? IsHealthyField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsHealthySpecified;
    private long? LagTimeField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LagTimeSpecified;
    private long? LastTransferDurationField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LastTransferDurationSpecified;
    private int? LastTransferEndTimestampField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LastTransferEndTimestampSpecified;
    private string LastTransferErrorField;
    private long[] LastTransferErrorCodesField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LastTransferErrorCodesSpecified;
    private string LastTransferFromField;
    private string LastTransferNetworkCompressionRatioField;
    private decimal? LastTransferSizeField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LastTransferSizeSpecified;
    private string LastTransferTypeField;
    private long? MaxTransferRateField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxTransferRateSpecified;
    private string MirrorStateField;
    private string NetworkCompressionRatioField;
    private string NewestSnapshotField;
    private int? NewestSnapshotTimestampField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NewestSnapshotTimestampSpecified;
    private string PolicyField;
    private string PolicyTypeField;
    private int? ProgressLastUpdatedField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ProgressLastUpdatedSpecified;
    private string RelationshipControlPlaneField;
    private string RelationshipGroupTypeField;
    private string RelationshipIdField;
    private decimal? RelationshipProgressField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RelationshipProgressSpecified;
    private string RelationshipStatusField;
    private string RelationshipTypeField;
    private decimal? ResyncFailedCountField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResyncFailedCountSpecified;
    private decimal? ResyncSuccessfulCountField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResyncSuccessfulCountSpecified;
    private string ScheduleField;
    private decimal? SnapshotCheckpointField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SnapshotCheckpointSpecified;
    private decimal? SnapshotProgressField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SnapshotProgressSpecified;
    private string SourceClusterField;
    private string SourceLocationField;
    private string SourceVolumeField;
    private string SourceVserverField;
    private string SourceVserverUuidField;
    private decimal? TotalTransferBytesField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TotalTransferBytesSpecified;
    private long? TotalTransferTimeSecsField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TotalTransferTimeSecsSpecified;
    private string TransferSnapshotField;
    private string TriesField;
    private string UnhealthyReasonField;
    private decimal? UpdateFailedCountField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UpdateFailedCountSpecified;
    private decimal? UpdateSuccessfulCountField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UpdateSuccessfulCountSpecified;
    private string VserverField;

    /// <summary>
    /// Specifies the number of failed snapmirror-break operations since the last
    /// reboot of the system.
    /// </summary>
    [XmlElement("break-failed-count")]
    public decimal? BreakFailedCount {
        get {return this.BreakFailedCountField;}
        // Any assignment sets BreakFailedCountSpecified, even an assignment of null, and no setter
        // here ever clears it. A value later set back to null is still marked as set.
        set { this.BreakFailedCountField = value; BreakFailedCountSpecified=true;}
    }


    /// <summary>
    /// Specifies the number of successful snapmirror-break operations since the
    /// last reboot of the system.
    /// </summary>
    [XmlElement("break-successful-count")]
    public decimal? BreakSuccessfulCount {
        get {return this.BreakSuccessfulCountField;}
        // This follows the same marking rule as the failed count. Compare the two only within one
        // system uptime, because both count from the last reboot.
        set { this.BreakSuccessfulCountField = value; BreakSuccessfulCountSpecified=true;}
    }


    /// <summary>
    ///Specifies the maximum transfer rate in kilobytes per second for a transfer
    ///of this relationship as configured on its control plane. 0 means unlimited.
    /// </summary>
    [XmlElement("current-max-transfer-rate")]
    public long? CurrentMaxTransferRate {
        get {return this.CurrentMaxTransferRateField;}
        // Kilobytes per second, where 0 means no cap. Null means the value was not reported, which
        // is different from 0. For example, 1024 caps a transfer at 1024 KB/s, about 1 MB/s.
        set { this.CurrentMaxTransferRateField = value; CurrentMaxTransferRateSpecified=true;}
    }


    /// <summary>
    /// Specifies the unique identifier for the current operation on this
    /// relationship. This field is present only if <code>is-healthy</code> is
    /// <code>false</code>.
    /// </summary>
    [XmlElement("current-operation-id")]
    public string CurrentOperationId {
        get {return this.CurrentOperationIdField;}
        // String fields have no Specified flag. XmlSerializer leaves out a null string, so null is
        // the only way to say the element is absent.
        set { this.CurrentOperationIdField = value; }
    }


    /// <summary>
    /// Specifies the error encountered by the current transfer, if any. This
    /// field is present only if the transfer has encountered an error.
    /// </summary>
    [XmlElement("current-transfer-error")]
    public string CurrentTransferError {
        get {return this.CurrentTransferErrorField;}
        // Null means no error was reported for the running transfer, since the element only
        // appears when that transfer has failed.
        set { this.CurrentTransferErrorField = value; }
    }


    /// <summary>
    /// Specifies the priority of the currently executing transfer. This field is
    /// present only if an SnapMirror transfer is currently in progress.
    /// </summary>
    [XmlElement("current-transfer-priority")]
    public string CurrentTransferPriority {
        get {return this.CurrentTransferPriorityField;}
        set { this.CurrentTransferPriorityField = value; }
    }


    /// <summary>
    /// Specifies whether a transfer is about to start, or is presently
    /// transferring and if so its type. This field is present only if the
    /// relationship is not idle.
    ///
    ///Attributes: non-creatable, non-modifiable
    /// </summary>
    [XmlElement("current-transfer-type")]
    public string CurrentTransferType {
        get {return this.CurrentTransferTypeField;}
        // NetworkCompressionRatio is meaningful only while this value is something other than
        // "none".
        set { this.CurrentTransferTypeField = value; }
    }


    /// <summary>
    /// Specifies the cluster name of the destination endpoint of this
    /// relationship.
    /// </summary>
    [XmlElement("destination-cluster")]
    public string DestinationCluster {
        get {return this.DestinationClusterField;}
        set { this.DestinationClusterField = value; }
    }


    /// <summary>
    /// Specifies the destination endpoint of the relationship in the
    /// [vserver:][volume] or [[cluster:]//vserver/]volume format.
    /// </summary>
    [XmlElement("destination-location")]
    public string DestinationLocation {
        get {return this.DestinationLocationField;}
        // A destination is named by DestinationVserver together with either this location or
        // DestinationVolume. The server reports an error if the endpoints are not uniquely
        // identified.
        set { this.DestinationLocationField = value; }
    }


    /// <summary>
    /// Specifies the destination volume of this relationship.
    ///
    ///Attributes: non-modifiable
    /// </summary>
    [XmlElement("destination-volume")]
    public string DestinationVolume {
        get {return this.DestinationVolumeField;}
        set { this.DestinationVolumeField = value; }
    }


    /// <summary>
    /// Specifies the node that hosts the destination volume of this relationship.
    /// </summary>
    [XmlElement("destination-volume-node")]
    public string DestinationVolumeNode {
        get {return this.DestinationVolumeNodeField;}
        set { this.DestinationVolumeNodeField = value; }
    }


    ///<summary>
    /// Specifies the destination Vserver of this relationship.
    ///
    ///Attributes: non-modifiable
    ///</summary>
    [XmlElement("destination-vserver")]
    public string DestinationVserver {
        get {return this.DestinationVserverField;}
        set { this.DestinationVserverField = value; }
    }


    /// <summary>
    /// Specifies the universal unique identifier of the destination Vserver for
    /// this relationship.
    /// </summary>
    [XmlElement("destination-vserver-uuid")]
    public string DestinationVserverUuid {
        get {return this.DestinationVserverUuidField;}
        set { this.DestinationVserverUuidField = value; }
    }


    /// <summary>
    /// Specifies the most recent snapshot copy exported on the destination endpoint
    /// of this relationship. This field is present only if the top-level parameter
    /// <code><header-output>true</header-output></code> is present or if
    /// <code>is-healthy</code> is <code>false</code>.
    /// </summary>
    [XmlElement("exported-snapshot")]
    public string ExportedSnapshot {
        get {return this.ExportedSnapshotField;}
        set { this.ExportedSnapshotField = value; }
    }


    /// <summary>
    /// Specifies the creation time in <code>GMT</code> of the most recent snapshot
    /// copy exported on the destination of this relationship. This field is present
    /// only if the top-level parameter <code><header-output>true</header-output></code>
    /// is present or if <code>is-healthy</code> is <code>false</code>.
    /// </summary>
    [XmlElement("exported-snapshot-timestamp")]
    public int? ExportedSnapshotTimestamp {
        get {return this.ExportedSnapshotTimestampField;}
        // This appears only with header-output or when the relationship is unhealthy. Null may
        // just mean header-output was not requested, not that no snapshot was exported.
        set { this.ExportedSnapshotTimestampField = value; ExportedSnapshotTimestampSpecified=true;}
    }


    /// <summary>
    /// Specifies the number of files that have been transferred so far as part of
    /// the current file restore transfer operation. This field is present only if
    /// a destination-to-source transfer is in progress.
    /// </summary>
    [XmlElement("file-restore-file-count")]
    public decimal? FileRestoreFileCount {
        get {return this.FileRestoreFileCountField;}
        // Null while the relationship is idle. A count appears only during a destination-to-source
        // restore.
        set { this.FileRestoreFileCountField = value; FileRestoreFileCountSpecified=true;}
    }


    /// <summary>
    /// Specifies the list of source file paths to be transferred during a file
    /// restore operation. This field is present only if a destination-to-source
    /// transfer is in progress.
    /// </summary>
    [XmlArray("file-restore-file-list"), XmlArrayItem("string")]
    public string[] FileRestoreFileList {
        get {return this.FileRestoreFileListField;}
        // Each path is written as a <string> item inside file-restore-file-list. A null array
        // leaves the wrapper element out.
        set { this.FileRestoreFileListField = value; }
    }


    /// <summary>
    /// Specifies whether the relationship preserves identity of files on the
    /// destination as inherited from the source. This field is present only if the
    /// uplevel parameter <code><header-output>true</header-output></code> is present
    /// or if <code>is-healthy</code> is <code>false</code>.
    ///
    ///Attributes: non-creatable, non-modifiable.
    /// </summary>
    [XmlElement("identity-preserve")]
    public bool? IdentityPreserve {
        get {return this.IdentityPreserveField;}
        // Null means not reported, not false. The element appears only with header-output or when
        // is-healthy is false.
        set { this.IdentityPreserveField = value; IdentityPreserveSpecified=true;}
    }


    /// <summary>
    /// Specifies whether the relationship is a constituent of a relationship group.
    ///
    ///Attributes: non-creatable, non-modifiable.
    /// </summary>
    [XmlElement("is-constituent")]
    public bool? IsConstituent {
        get {return this.IsConstituentField;}
        set { this.IsConstituentField = value; IsConstituentSpecified=true;}
    }


    /// <summary>
    /// Specifies whether a SnapMirror relationship is healthy; that is, that the
    /// most recent scheduled update has succeeded or not.
    /// </summary>
    [XmlElement("is-healthy")]
    public bool? IsHealthy {
        get {return this.IsHealthyField;}
        // When this is false, the conditional fields are also reported, including UnhealthyReason
        // and CurrentOperationId. When it is true, many of them stay null.
        set { this.IsHealthyField = value; IsHealthySpecified=true;}
    }


    /// <summary>
    /// Specifies the elapsed time since the last mirror or transfer update in
    /// seconds to the destination endpoint of this relationship.
    /// </summary>
    [XmlElement("lag-time")]
    public long? LagTime {
        get {return this.LagTimeField;}
        // Seconds since the last update reached the destination. For example, 3600 means the
        // mirror is one hour behind.
        set { this.LagTimeField = value; LagTimeSpecified=true;}
    }


    /// <summary>
    /// Specifies the duration of the last transfer in seconds on this relationship.
    /// This field is present only if the uplevel parameter
    /// <code><header-output>true</header-output></code> is present or if
    /// <code>is-healthy</code> is <code>false</code>.
    /// </summary>
    [XmlElement("last-transfer-duration")]
    public long? LastTransferDuration {
        get {return this.LastTransferDurationField;}
        // Seconds. For example, 90 means the last transfer ran for a minute and a half.
        set { this.LastTransferDurationField = value; LastTransferDurationSpecified=true;}
    }


    /// <summary>
    /// Specifies the timestamp when the last transfer on this relationship ended.
    /// This field is present only if the uplevel parameter
    /// <code><header-output>true</header-output></code> is present or if
    /// <code>is-healthy</code> is <code>false</code>.
    /// </summary>
    [XmlElement("last-transfer-end-timestamp")]
    public int? LastTransferEndTimestamp {
        get {return this.LastTransferEndTimestampField;}
        // Marks LastTransferEndTimestampSpecified. The value is present only with header-output or
        // when unhealthy.
        set { this.LastTransferEndTimestampField = value; LastTransferEndTimestampSpecified=true;}
    }


    /// <summary>
    /// Specifies the error encountered by the last transfer, if any. This field is
    /// present only if the last transfer has encountered an error.
    /// </summary>
    [XmlElement("last-transfer-error")]
    public string LastTransferError {
        get {return this.LastTransferErrorField;}
        // Null after a transfer with no error, because the element appears only when the last
        // transfer failed.
        set { this.LastTransferErrorField = value; }
    }


    /// <summary>
    /// Specifies the error encountered by the last transfer, if any. This field is
    /// present only if the last transfer has encountered an error and if
    /// <code>is-last-transfer-error-codes</code> is <code>true</code>.
    /// </summary>
    [XmlArray("last-transfer-error-codes"), XmlArrayItem("integer")]
    public long[] LastTransferErrorCodes {
        get {return this.LastTransferErrorCodesField;}
        set { this.LastTransferErrorCodesField = value; LastTransferErrorCodesSpecified=true;}
    }


    /// <summary>
    /// Specifies the source of the last transfer in the [vserver:][volume] or
    /// [[cluster:]//vserver/]volume format. This field is present only if the
    /// uplevel parameter <code><header-output>true</header-output></code> is present
    /// or if <code>is-healthy</code> is <code>false</code>.
    /// </summary>
    [XmlElement("last-transfer-from")]
    public string LastTransferFrom {
        get {return this.LastTransferFromField;}
        set { this.LastTransferFromField = value; }
    }


    /// <summary>
    /// Specifies the network compression ratio for the last transfer.
    /// </summary>
    [XmlElement("last-transfer-network-compression-ratio")]
    public string LastTransferNetworkCompressionRatio {
        get {return this.LastTransferNetworkCompressionRatioField;}
        set { this.LastTransferNetworkCompressionRatioField = value; }
    }


    /// <summary>
    /// Specifies the amount of data in kilobytes transferred in the last transfer.
    /// This field is present only if the uplevel parameter
    /// <code><header-output>true</header-output></code> is present or if
    /// <code>is-healthy</code> is <code>false</code>.
    /// </summary>
    [XmlElement("last-transfer-size")]
    public decimal? LastTransferSize {
        get {return this.LastTransferSizeField;}
        // This size is in kilobytes, while TotalTransferBytes counts bytes. The same amount of
        // data reads 2048 here and 2,097,152 there.
        set { this.LastTransferSizeField = value; LastTransferSizeSpecified=true;}
    }


    /// <summary>
    /// Specifies what kind of last transfer happened. Currently possible types are
    /// none, [scheduled|manual|retry] update. This field is present only if the
    /// uplevel parameter <code><header-output>true</header-output></code> is present
    /// or if <code>is-healthy</code> is <code>false</code>.
    /// </summary>
    [XmlElement("last-transfer-type")]
    public string LastTransferType {
        get {return this.LastTransferTypeField;}
        set { this.LastTransferTypeField = value; }
    }


    /// <summary>
    /// Specifies the maximum transfer rate in kilobytes per second used to perform
    /// a transfer of this relationship. 0 means unlimited.
    ///
    ///Attributes: non-creatable, non-modifiable
    /// </summary>
    [XmlElement("max-transfer-rate")]
    public long? MaxTransferRate {
        get {return this.MaxTransferRateField;}
        // This is the rate actually used, while CurrentMaxTransferRate is the rate configured on
        // the control plane, so the two can differ. 0 still means unlimited.
        set { this.MaxTransferRateField = value; MaxTransferRateSpecified=true;}
    }


    /// <summary>
    /// Specifies the last known mirror state of a snapmirror relationship, as known
    /// to the destination location. This field is present only if the uplevel
    /// parameter <code><header-output>true</header-output></code> is present or if
    /// <code>is-healthy</code> is <code>false</code>.
    /// </summary>
    [XmlElement("mirror-state")]
    public string MirrorState {
        get {return this.MirrorStateField;}
        // This is the state as last known to the destination. It may come from cached information
        // when the control plane is unreachable.
        set { this.MirrorStateField = value; }
    }


    /// <summary>
    /// Specifies the current network compression ratio for the ongoing transfer.
    /// This field is only valid when there is an ongoing transfer (<code>current-transfer-type</code> is not
    /// <code>none</code>).
    /// </summary>
    [XmlElement("network-compression-ratio")]
    public string NetworkCompressionRatio {
        get {return this.NetworkCompressionRatioField;}
        // The value has no meaning when no transfer is running.
        set { this.NetworkCompressionRatioField = value; }
    }


    /// <summary>
    /// Specifies the most recent snapshot copy present on the destination of this
    /// relationship. This field is present only if the top-level parameter
    /// <code><header-output>true</header-output></code> is present or if
    /// <code>is-healthy</code> is <code>false</code>.
    /// </summary>
    [XmlElement("newest-snapshot")]
    public string NewestSnapshot {
        get {return this.NewestSnapshotField;}
        set { this.NewestSnapshotField = value; }
    }


    /// <summary>
    /// Specifies the creation time in <code>GMT</code> of the most recent snapshot
    /// copy present on the destination of this relationship. This field is present
    /// only if the top-level parameter
    /// <code><header-output>true</header-output></code> is present or if
    /// <code>is-healthy</code> is <code>false</code>.
    /// </summary>
    [XmlElement("newest-snapshot-timestamp")]
    public int? NewestSnapshotTimestamp {
        get {return this.NewestSnapshotTimestampField;}
        // Present only with header-output or when unhealthy, so null does not mean the destination
        // has no snapshot.
        set { this.NewestSnapshotTimestampField = value; NewestSnapshotTimestampSpecified=true;}
    }


    /// <summary>
    /// Specifies the snapmirror policy applied to this relationship.
    /// </summary>
    [XmlElement("policy")]
    public string Policy {
        get {return this.PolicyField;}
        set { this.PolicyField = value; }
    }


    /// <summary>
    /// Specifies the type of the snapmirror policy applied to this relationship.  This field is present only if the uplevel parameter
    /// <code><header-output>true</header-output></code> is present
    /// or if <code>is-healthy</code> is <code>false</code>.
    /// </summary>
    [XmlElement("policy-type")]
    public string PolicyType {
        get {return this.PolicyTypeField;}
        set { this.PolicyTypeField = value; }
    }


    /// <summary>
    /// Specifies the time when the current numeric values in the snapshot-progress
    /// element were last updated by the destination system.
    ///Attributes: non-creatable, non-modifiable.
    /// </summary>
    [XmlElement("progress-last-updated")]
    public int? ProgressLastUpdated {
        get {return this.ProgressLastUpdatedField;}
        // Tells when the SnapshotProgress figures were last refreshed. Compare it with the current
        // time before treating progress as live.
        set { this.ProgressLastUpdatedField = value; ProgressLastUpdatedSpecified=true;}
    }


    /// <summary>
    /// Specifies the push-symmetric relationship type entry on a destination with
    /// source relationship control plane.
    ///Attributes: non-creatable, non-modifiable.
    /// </summary>
    [XmlElement("relationship-control-plane")]
    public string RelationshipControlPlane {
        get {return this.RelationshipControlPlaneField;}
        set { this.RelationshipControlPlaneField = value; }
    }


    /// <summary>
    /// Specifies the type of group to which the relationship belongs.
    ///Attributes: non-creatable, non-modifiable.
    /// </summary>
    [XmlElement("relationship-group-type")]
    public string RelationshipGroupType {
        get {return this.RelationshipGroupTypeField;}
        set { this.RelationshipGroupTypeField = value; }
    }


    /// <summary>
    ///Specifies the unique snapmirror relationship ID.
    ///Attributes: non-creatable, non-modifiable.
    /// </summary>
    [XmlElement("relationship-id")]
    public string RelationshipId {
        get {return this.RelationshipIdField;}
        set { this.RelationshipIdField = value; }
    }

    /// <summary>
    /// Specifies the percentage progress of transfers on this relationship.
    /// </summary>
    [XmlElement("relationship-progress")]
    public decimal? RelationshipProgress {
        get {return this.RelationshipProgressField;}
        // A percentage. Decimal keeps fractions, so 37.5 means thirty-seven and a half percent
        // done.
        set { this.RelationshipProgressField = value; RelationshipProgressSpecified=true;}
    }


    /// <summary>
    /// Specifies the status of a SnapMirror relationship.  This field is present only if the uplevel parameter
    /// <code><header-output>true</header-output></code> is present
    /// or if <code>is-healthy</code> is <code>false</code>.
    /// </summary>
    [XmlElement("relationship-status")]
    public string RelationshipStatus {
        get {return this.RelationshipStatusField;}
        set { this.RelationshipStatusField = value; }
    }


    /// <summary>
    /// Specifies the SnapMirror relationship type.
    ///Attributes: non-creatable, non-modifiable.
    /// </summary>
    [XmlElement("relationship-type")]
    public string RelationshipType {
        get {return this.RelationshipTypeField;}
        set { this.RelationshipTypeField = value; }
    }


    /// <summary>
    /// Specifies the number of failed snapmirror-resync operations since the last
    /// reboot of the system.
    /// </summary>
    [XmlElement("resync-failed-count")]
    public decimal? ResyncFailedCount {
        get {return this.ResyncFailedCountField;}
        // Counts reset at reboot. A drop between two readings means a reboot, not fewer failures.
        set { this.ResyncFailedCountField = value; ResyncFailedCountSpecified=true;}
    }


    /// <summary>
    /// Specifies the number of successful snapmirror-resync operations since the
    /// last reboot of the system.
    /// </summary>
    [XmlElement("resync-successful-count")]
    public decimal? ResyncSuccessfulCount {
        get {return this.ResyncSuccessfulCountField;}
        // Marks ResyncSuccessfulCountSpecified on every assignment, including null.
        set { this.ResyncSuccessfulCountField = value; ResyncSuccessfulCountSpecified=true;}
    }


    /// <summary>
    /// Specifies the snapmirror cron schedule name for the updates of this
    /// relationship. This field is present only if the uplevel parameter
    /// <code><header-output>true</header-output></code> is present or if
    /// <code>is-healthy</code> is <code>false</code>.
    /// </summary>
    [XmlElement("schedule")]
    public string Schedule {
        get {return this.ScheduleField;}
        set { this.ScheduleField = value; }
    }


    /// <summary>
    /// Specifies when the restart checkpoint was generated, in percentage completed.
    /// This field is present only if the uplevel parameter
    /// <code><header-output>true</header-output></code> is present or if
    /// <code>is-healthy</code> is <code>false</code>.
    /// </summary>
    [XmlElement("snapshot-checkpoint")]
    public decimal? SnapshotCheckpoint {
        get {return this.SnapshotCheckpointField;}
        // A percentage complete at which the restart checkpoint was taken. For example, 40 means a
        // restarted transfer resumes from 40 percent.
        set { this.SnapshotCheckpointField = value; SnapshotCheckpointSpecified=true;}
    }


    /// <summary>
    /// Specifies the progress of the snapmirror data transfer in kilobytes that is
    /// made available to the destination from the source as of the time the
    /// information was reported.
    /// </summary>
    [XmlElement("snapshot-progress")]
    public decimal? SnapshotProgress {
        get {return this.SnapshotProgressField;}
        // Kilobytes made available to the destination so far. ProgressLastUpdated tells how fresh
        // this figure is.
        set { this.SnapshotProgressField = value; SnapshotProgressSpecified=true;}
    }


    /// <summary>
    /// Specifies the cluster name of the source endpoint of this relationship.
    ///Attributes: non-creatable, non-modifiable.
    /// </summary>
    [XmlElement("source-cluster")]
    public string SourceCluster {
        get {return this.SourceClusterField;}
        set { this.SourceClusterField = value; }
    }


    /// <summary>
    /// Specifies the source endpoint of this relationship in the textual format of
    /// [vserver:][volume] or [[cluster:]//vserver/]volume. This field is present
    /// only if the uplevel parameter <code><header-output>true</header-output></code>
    /// is present or if <code>is-healthy</code> is <code>false</code>.
    /// </summary>
    [XmlElement("source-location")]
    public string SourceLocation {
        get {return this.SourceLocationField;}
        set { this.SourceLocationField = value; }
    }


    /// <summary>
    /// Specifies the source volume of this relationship.
    /// </summary>
    [XmlElement("source-volume")]
    public string SourceVolume {
        get {return this.SourceVolumeField;}
        set { this.SourceVolumeField = value; }
    }


    /// <summary>
    /// Specifies the source Vserver name for this relationship.
    ///Attributes: non-creatable, non-modifiable.
    /// </summary>
    [XmlElement("source-vserver")]
    public string SourceVserver {
        get {return this.SourceVserverField;}
        set { this.SourceVserverField = value; }
    }


    /// <summary>
    ///Specifies the universal unique identifier of the source Vserver for this
    ///relationship.
    /// </summary>
    [XmlElement("source-vserver-uuid")]
    public string SourceVserverUuid {
        get {return this.SourceVserverUuidField;}
        set { this.SourceVserverUuidField = value; }
    }


    /// <summary>
    /// Specifies the total number of bytes transferred in the last successful
    /// transfer for this relationship. This field is present only if the uplevel
    /// parameter <code><header-output>true</header-output></code> is present or if
    /// <code>is-healthy</code> is <code>false</code>.
    /// </summary>
    [XmlElement("total-transfer-bytes")]
    public decimal? TotalTransferBytes {
        get {return this.TotalTransferBytesField;}
        // Bytes, not kilobytes, and only for the last successful transfer. A failed later transfer
        // does not change it.
        set { this.TotalTransferBytesField = value; TotalTransferBytesSpecified=true;}
    }


    /// <summary>
    ///Specifies the average time in seconds it takes to transfer 1 MB of data
    ///during the last successful transfer for this relationship. This field is
    ///present only if the uplevel parameter
    ///<code><header-output>true</header-output></code> is present or if
    /// <code>is-healthy</code> is <code>false</code>.
    /// </summary>
    [XmlElement("total-transfer-time-secs")]
    public long? TotalTransferTimeSecs {
        get {return this.TotalTransferTimeSecsField;}
        // Average seconds per MB, not total duration. A value of 2 over a 500 MB transfer means
        // about 1000 seconds in all.
        set { this.TotalTransferTimeSecsField = value; TotalTransferTimeSecsSpecified=true;}
    }


    /// <summary>
    /// Specifies the snapshot copy that is to be transferred to the destination
    /// endpoint of this relationship.
    /// </summary>
    [XmlElement("transfer-snapshot")]
    public string TransferSnapshot {
        get {return this.TransferSnapshotField;}
        set { this.TransferSnapshotField = value; }
    }


    /// <summary>
    /// Specifies a list of progress information for each distributed transfer.
    /// Each element contains the numerical value of the e.g. bytes transferred by a
    /// single node.
    /// </summary>
    [XmlElement("tries")]
    public string Tries {
        get {return this.TriesField;}
        set { this.TriesField = value; }
    }


    /// <summary>
    /// Specifies the reason for the relationship being unhealthy.  This field is
    /// present only if
    /// <code>is-healthy</code> is <code>false</code>.    /// </summary>
    [XmlElement("unhealthy-reason")]
    public string UnhealthyReason {
        get {return this.UnhealthyReasonField;}
        set { this.UnhealthyReasonField = value; }
    }



    /// <summary>
    /// Specifies the number of failed snapmirror-update operations since last
    /// reboot of the system.
    /// </summary>
    [XmlElement("update-failed-count")]
    public decimal? UpdateFailedCount {
        get {return this.UpdateFailedCountField;}
        // Counts since the last reboot. Any assignment marks UpdateFailedCountSpecified.
        set { this.UpdateFailedCountField = value; UpdateFailedCountSpecified=true;}
    }


    /// <summary>
    /// Specifies the number of successful snapmirror-update operations since the
    /// last reboot of the system.
    /// </summary>
    [XmlElement("update-successful-count")]
    public decimal? UpdateSuccessfulCount {
        get {return this.UpdateSuccessfulCountField;}
        // Same marking rule and reset-at-reboot rule as UpdateFailedCount.
        set { this.UpdateSuccessfulCountField = value; UpdateSuccessfulCountSpecified=true;}
    }


    /// <summary>
    /// Specifies the destination Vserver of this relationship.
    ///Deprecated: Attributes: non-creatable, non-modifiable
    /// </summary>
    [XmlElement("vserver")]
    public string Vserver {
        get {return this.VserverField;}
        // Deprecated. It carries the same destination Vserver as DestinationVserver.
        set { this.VserverField = value; }
    }
}

//==========================================================================
/// <summary>
/// Use this API to break a data protection mirror relationship.
///
///The destination volume of the relationship is made
///read-write enabled after breaking. A destination endpoint is
///identified by providing <code>destination-vserver</code> along with
///<code>destination-volume</code> or <code>destination-location</code>
///parameters. A source endpoint is identified by providing
///<code>source-vserver</code> along with <code>source-volume</code> or
///<code>source-location</code> parameters. The <code>source-volume</code>
///parameter refers to the name of the data protection volume. If the
///source and destination endpoints are not uniquely identified, an
///error is reported.
///
///<strong>Note:</strong> In case of a mirror relationship with a constituent
///relationship, the destination volume cannot be the constituent member of a
///snapmirror relationship.
///</summary>
///
[XmlRoot("snapmirror-break-async")]
public partial class SnapmirrorBreakAsync :  NaApi<GaldaLor.Filer.Vserver.Snapmirror.SnapmirrorBreakAsyncResult> {
    private string DestinationClusterField;
    private string DestinationLocationField;
    private string DestinationVolumeField;
    private string DestinationVserverField;
    private string RestoreDestinationToSnapshotField;
    private string SourceClusterField;
    private string SourceLocationField;
    private string SourceVolumeField;
    private string SourceVserverField;
    /// <summary>
    /// Specifies the destination cluster of the relationship.
    /// </summary>
    [XmlElement("destination-cluster")]
    public string DestinationCluster {
        // Optional cluster qualifier for the destination. The endpoint is still picked out by the
        // vserver with a volume or location.
        get {return this.DestinationClusterField;}
        set { this.DestinationClusterField = value; }
    }

    /// <summary>
    /// Specifies the destination endpoint of the relationship in the
    /// [vserver:][volume] or [[cluster:]//vserver/]volume format.
    /// </summary>
    [XmlElement("destination-location")]
    public string DestinationLocation {
        // Use either this location or DestinationVolume, together with DestinationVserver. If the
        // endpoints are not uniquely identified, the server reports an error.
        get {return this.DestinationLocationField;}
        set { this.DestinationLocationField = value; }
    }

    /// <summary>
    /// Specifies the destination volume of the relationship.
    /// </summary>
    [XmlElement("destination-volume")]
    public string DestinationVolume {
        get {return this.DestinationVolumeField;}
        set { this.DestinationVolumeField = value; }
    }

    /// <summary>
    /// Specifies the destination Vserver of the relationship.
    /// </summary>
    [XmlElement("destination-vserver")]
    public string DestinationVserver {
        get {return this.DestinationVserverField;}
        set { this.DestinationVserverField = value; }
    }

    /// <summary>
    /// Specifies the snapshot name to restore the destination to . This option
    /// should only be used on a read-only destination volume. If the destination
    /// volume is read-write, then <code>snapmirror resync</code> should be used.
    /// </summary>
    [XmlElement("restore-destination-to-snapshot")]
    public string RestoreDestinationToSnapshot {
        // Valid only for a read-only destination. A read-write destination needs a resync instead.
        get {return this.RestoreDestinationToSnapshotField;}
        set { this.RestoreDestinationToSnapshotField = value; }
    }

    /// <summary>
    /// Specifies the source cluster of the relationship.
    /// </summary>
    [XmlElement("source-cluster")]
    public string SourceCluster {
        get {return this.SourceClusterField;}
        set { this.SourceClusterField = value; }
    }

    /// <summary>
    /// Specifies the source endpoint of the relationship in the [vserver:][volume]
    /// or [[cluster:]//vserver/]volume format.
    /// </summary>
    [XmlElement("source-location")]
    public string SourceLocation {
        get {return this.SourceLocationField;}
        set { this.SourceLocationField = value; }
    }

    /// <summary>
    /// Specifies the source volume of the relationship.
    /// </summary>
    [XmlElement("source-volume")]
    public string SourceVolume {
        // Names the data protection volume, and pairs with SourceVserver to identify the source.
        get {return this.SourceVolumeField;}
        set { this.SourceVolumeField = value; }
    }

    /// <summary>
    /// Specifies the source Vserver of the relationship.
    /// </summary>
    [XmlElement("source-vserver")]
    public string SourceVserver {
        get {return this.SourceVserverField;}
        set { this.SourceVserverField = value; }
    }
}

//==========================================================================
///
///<summary>
///Results of the snapmirror-break-async API from Galdalor vserver
///Filer
///</summary>
///
[XmlRoot("results")]
public partial class SnapmirrorBreakAsyncResult : ApiResult {
    private long? ResultErrorCodeField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultErrorCodeSpecified;
    private string ResultErrorMessageField;
    private decimal? ResultJobidField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultJobidSpecified;
    private string ResultOperationIdField;
    private string ResultStatusField;
    /// <summary>
    /// The numeric code for the error that
    /// occurred when the operation failed.
    /// This element will be absent when the
    /// operation succeeds.  When the operation fails,
    /// this element may not be present even if
    /// result-status is present.
    /// </summary>
    [XmlElement("result-error-code")]
    public long? ResultErrorCode {
        get {return this.ResultErrorCodeField;}
        // Absent on success, but it can also be absent on failure. Test ResultStatus to detect
        // failure, not whether this field is null.
        set { this.ResultErrorCodeField = value; ResultErrorCodeSpecified=true;}
    }

    /// <summary>
    /// The printable form of the error
    /// that occurred when the operation
    /// failed.  This element will be absent
    /// when the operation succeeds.  When the
    /// operation fails, this element may not
    /// be present even if result-status is
    /// present.
    /// </summary>
    [XmlElement("result-error-message")]
    public string ResultErrorMessage {
        get {return this.ResultErrorMessageField;}
        set { this.ResultErrorMessageField = value; }
    }

    /// <summary>
    /// The job queue id that is associated with
    /// the op being run asynchronously.
    /// </summary>
    [XmlElement("result-jobid")]
    public decimal? ResultJobid {
        get {return this.ResultJobidField;}
        // The break runs asynchronously. This result does not mean the break has finished, so
        // follow this job id to learn the outcome.
        set { this.ResultJobidField = value; ResultJobidSpecified=true;}
    }

    /// <summary>
    /// if this element is present, it may be used to identify and manage any resources
    /// associated with the operations beyond its normal completion phase.
    /// </summary>

    [XmlElement("result-operation-id")]
    public string ResultOperationId {
        get {return this.ResultOperationIdField;}
        set { this.ResultOperationIdField = value; }
    }

    /// <summary>
    /// Either "passed" or "failed"
    /// </summary>
    [XmlElement("result-status")]
    public string ResultStatus {
        get {return this.ResultStatusField;}
        // Holds "passed" or "failed" as plain text, so compare it as a string.
        set { this.ResultStatusField = value; }
    }
}

//==========================================================================
/// <summary>
/// Aborts a transfer by breaking the mirror.
/// Use this API to stop an active transfer without synchronizing
/// from it. The destination volume gets
/// transitioned into a read-write mode. If the command is successful,
/// <code>transfer-progress</code> is returned as <code>idle</code>, and
/// <code>mirror-state</code> as <code>broken-off</code>. Caution: SnapMirror
/// changes the destination volume to read-write mode and disables
/// further updates. In case of a mirror relationship with a constituent
/// relationship, the API may result in breaking only the constituent relationship.
/// Consequently, the mirror state of the overall group cannot be transitioned to
/// <code>broken-off</code>. The destination volume then cannot be the constituent
/// member of a  snapmirror relationship.
///
///A destination
/// endpoint is identified by providing <code>destination-vserver</code> along with
///<code>destination-volume</code> or <code>destination-location</code>
///parameters. A source endpoint is identified by providing
///<code>source-vserver</code> along with <code>source-volume</code> or
///<code>source-location</code> parameters. The <code>source-volume</code>
/// parameter refers to the name of the data protection volume. If the
///source and destination endpoints are not uniquely identified, an
///error is reported.
/// </summary>
///
[XmlRoot("snapmirror-abort")]
public partial class SnapmirrorAbort :  NaApi<GaldaLor.Filer.Vserver.Snapmirror.SnapmirrorAbortResult> {
    private bool? CheckOnlyField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CheckOnlySpecified;
    private bool? ClearCheckpointField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ClearCheckpointSpecified;
    private string DestinationLocationField;
    private string DestinationVolumeField;
    private string DestinationVserverField;
    private string SourceLocationField;
    private string SourceVolumeField;
    private string SourceVserverField;
    /// <summary>
    ///If <code>true</code>, the command returns a warning message, if the
    ///command aborts an active resync. Recovery from an active resync requires
    ///SnapMirror update from the destination volume to the source volume. The
    ///default is <code>false</code>.
    /// </summary>
    [XmlElement("check-only")]
    public bool? CheckOnly {
        get {return this.CheckOnlyField;}
        // Only an assignment marks this as set. The documented default is false, which aborts
        // without the resync warning.
        set { this.CheckOnlyField = value; CheckOnlySpecified=true;}
    }

    /// <summary>
    /// Specifies whether the restart checkpoint for an update operation should
    /// be cleared after aborting the transfer.
    /// </summary>
    [XmlElement("clear-checkpoint")]
    public bool? ClearCheckpoint {
        get {return this.ClearCheckpointField;}
        // Marks ClearCheckpointSpecified. When true, a later update cannot resume from the aborted
        // transfer's checkpoint.
        set { this.ClearCheckpointField = value; ClearCheckpointSpecified=true;}
    }

    /// <summary>
    /// Specifies the destination endpoint of the relationship in the
    /// [vserver:][volume] or [[cluster:]//vserver/]volume format.
    /// </summary>
    [XmlElement("destination-location")]
    public string DestinationLocation {
        get {return this.DestinationLocationField;}
        set { this.DestinationLocationField = value; }
    }

    /// <summary>
    /// Specifies the destination volume of this relationship.
    /// </summary>
    [XmlElement("destination-volume")]
    public string DestinationVolume {
        get {return this.DestinationVolumeField;}
        set { this.DestinationVolumeField = value; }
    }

    /// <summary>
    /// Specifies the destination Vserver of this relationship.
    /// </summary>
    [XmlElement("destination-vserver")]
    public string DestinationVserver {
        get {return this.DestinationVserverField;}
        // The destination is identified by this Vserver plus DestinationVolume or
        // DestinationLocation. The abort leaves the destination read-write and stops further
        // updates.
        set { this.DestinationVserverField = value; }
    }

    /// <summary>
    /// Specifies the source endpoint of this relationship in the textual format of
    /// [vserver:][volume] or [[cluster:]//vserver/]volume.
    /// </summary>
    [XmlElement("source-location")]
    public string SourceLocation {
        get {return this.SourceLocationField;}
        set { this.SourceLocationField = value; }
    }

    /// <summary>
    /// Specifies the source volume of this relationship.
    /// </summary>
    [XmlElement("source-volume")]
    public string SourceVolume {
        get {return this.SourceVolumeField;}
        set { this.SourceVolumeField = value; }
    }

    /// <summary>
    /// Specifies the source Vserver of this relationship.
    /// </summary>
    [XmlElement("source-vserver")]
    public string SourceVserver {
        get {return this.SourceVserverField;}
        set { this.SourceVserverField = value; }
    }
}

//==========================================================================
///
///<summary>
///Results of the snapmirror-abort API from Galdalor vserver
///Filer
///</summary>
///
[XmlRoot("results")]
public partial class SnapmirrorAbortResult : ApiResult {
    private string ResultOperationIdField;
    /// <summary>
    /// If this element is present, it may be used to identify and manage any
    /// resources associated with the operation beyond its normal completion
    /// phase.
    /// </summary>
    [XmlElement("result-operation-id")]
    public string ResultOperationId {
        get {return this.ResultOperationIdField;}
        // Null when the server returned no operation id. When present, it identifies resources
        // that outlive the call.
        set { this.ResultOperationIdField = value; }
    }

}

}
