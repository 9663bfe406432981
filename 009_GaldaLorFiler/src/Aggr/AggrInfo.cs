using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Aggr
{
	///
	/// <summary>
	/// Information on an aggregate.
	/// </summary>
	///
	[XmlRoot("aggr-info")]
	public partial class AggrInfo : NaSerializable
	{
		private Aggr64bitUpgradeInfo Aggr64bitUpgradeField;
		private AggregateSpaceInfo AggregateSpaceDetailsField;
		private String BlockTypeField;
		private Nullable<Int32> CacheRaidGroupSizeField;
		private String ChecksumStatusField;
		private String ChecksumStyleField;
		private Nullable<Int32> DiskCountField;
		private Nullable<Int64> DrHomeIdField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DrHomeIdSpecified;
		private String DrHomeNameField;
		private String EncryptionKeyIdField;
		private Nullable<decimal> FilesPrivateUsedField;
		private Nullable<decimal> FilesTotalField;
		private Nullable<decimal> FilesUsedField;
		private String FreeSpaceReallocField;
		private Nullable<Int64> FsidField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FsidSpecified;
		private String HaPolicyField;
		private Nullable<bool> HasLocalRootField;
		private Nullable<bool> HasPartnerRootField;
		private Nullable<Int64> HomeIdField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool HomeIdSpecified;
		private String HomeNameField;
		private Nullable<decimal> InodefilePrivateCapacityField;
		private Nullable<decimal> InodefilePublicCapacityField;
		private Nullable<bool> IsChecksumEnabledField;
		private Nullable<bool> IsEncryptedField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsEncryptedSpecified;
		private Nullable<bool> IsHybridField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsHybridSpecified;
		private Nullable<bool> IsHybridEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsHybridEnabledSpecified;
		private Nullable<bool> IsInconsistentField;
		private Nullable<bool> IsMirroredField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsMirroredSpecified;
		private Nullable<bool> IsRootAggregateField;
		private Nullable<bool> IsSnaplockField;
		private Nullable<Int64> MaxWriteAllocBlocksField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxWriteAllocBlocksSpecified;
		private String MirrorStatusField;
		private String MountStateField;
		private String NameField;
		private Nullable<Int64> OwnerIdField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool OwnerIdSpecified;
		private String OwnerNameField;
		private Nullable<Int32> PlexCountField;
		private PlexInfo[] PlexesField;
		private String RaidLostWriteStateField;
		private Nullable<Int32> RaidSizeField;
		private String RaidStatusField;
		private Nullable<decimal> SizeAvailableField;
		private Nullable<Int32> SizePercentageUsedField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SizePercentageUsedSpecified;
		private Nullable<decimal> SizeTotalField;
		private Nullable<decimal> SizeUsedField;
		private String SnaplockTypeField;
		private String StateField;
		private String StripingField;
		private String TypeField;
		private Nullable<bool> UsesSharedDisksField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UsesSharedDisksSpecified;
		private String UuidField;
		private Nullable<Int32> VolumeCountField;
		private Nullable<Int32> VolumeCountCollectiveField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VolumeCountCollectiveSpecified;
		private MirrorCountInfo VolumeCountMirrorsField;
		private Nullable<Int32> VolumeCountNotOnlineField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VolumeCountNotOnlineSpecified;
		private Nullable<Int32> VolumeCountQuiescedField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VolumeCountQuiescedSpecified;
		private Nullable<Int32> VolumeCountStripedField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VolumeCountStripedSpecified;
		private ContainedVolumeInfo[] VolumesField;
		private AggrWaflironInfo WaflironField;
		///
		/// <summary>
		/// The 64-bit upgrade information of the aggregate.
		/// </summary>
		///
		[XmlElement("aggr-64bit-upgrade")]
		public Aggr64bitUpgradeInfo Aggr64bitUpgrade
		{
			// Nested object that is filled only when the reply carries aggr-64bit-upgrade. Check
			// for null before reading its members.
			get { return Aggr64bitUpgradeField; }
			set { Aggr64bitUpgradeField = value; }
		}
		
		///
		/// <summary>
		/// Detailed size information about the aggregate. This
		/// includes overall size attributes like aggregate data
		/// reserve size, aggregate reserve size, physical used
		/// size of the aggregate etc. plus any other size attribute
		/// related to the various features on the system which are
		/// enabled and impacts the aggregate, e.g. future size,
		/// snapshot, storage efficiency, etc. This structure
		/// encapsulates all the size information which was exported
		/// besides <em>size-total</em>, <em>size-used</em> and
		/// <em>size-available</em> as part of <em>aggr-info</em>` in
		/// the previous releases of Data ONTAP.
		/// </summary>
		///
		[XmlElement("aggregate-space-details")]
		public AggregateSpaceInfo AggregateSpaceDetails
		{
			// Holds the detailed size breakdown. The three headline figures stay in SizeTotal,
			// SizeUsed and SizeAvailable below, not in this object.
			get { return AggregateSpaceDetailsField; }
			set { AggregateSpaceDetailsField = value; }
		}
		
		///
		/// <summary>
		/// Type of blocks in the aggregate. This can be any of "
		/// 32-bit " or " 64-bit ".
		/// </summary>
		///
		[XmlElement("block-type")]
		public String BlockType
		{
			// Other members depend on this value. MaxWriteAllocBlocks is reported only for
			// "64-bit", and the convert_to_64b option of FreeSpaceRealloc applies only to
			// "32-bit".
			get { return BlockTypeField; }
			set { BlockTypeField = value; }
		}
		
		///
		/// <summary>
		/// Flash pool cache duplicated raid group size
		/// </summary>
		///
		[XmlElement("cache-raid-group-size")]
		public Nullable<Int32> CacheRaidGroupSize
		{
			// Concerns the Flash Pool cache, so read it together with IsHybrid.
			get { return CacheRaidGroupSizeField; }
			set { CacheRaidGroupSizeField = value; }
		}
		
		///
		/// <summary>
		/// Informs whether the aggregate has active checksums. A
		/// checksum status of " active " means all the data
		/// present in the aggregate has the correct checksum. Any
		/// other status means the aggregate has some data for
		/// which the correct checksum is not present.
		/// </summary>
		///
		[XmlElement("checksum-status")]
		public String ChecksumStatus
		{
			// Only "active" means all data has a correct checksum. Every other value means some
			// data lacks one, so test for "active" rather than matching failure values.
			get { return ChecksumStatusField; }
			set { ChecksumStatusField = value; }
		}
		
		///
		/// <summary>
		/// Type of checksum on the aggregate. It can be any of "
		/// block ", " advanced_zoned " or " none ". Possible values:<ul><li>
		/// "<code>block</code>" Fixed checksums enabled with a
		/// 512-byte block size. </li><li>
		/// "<code>advanced_zoned</code>" Advanced checksums
		/// enabled with a 520-byte block size. </li><li>
		/// "<code>none</code>" No checksums enabled. </li></ul>
		/// </summary>
		///
		[XmlElement("checksum-style")]
		public String ChecksumStyle
		{
			// The style fixes the block size: "block" uses 512-byte blocks and "advanced_zoned"
			// uses 520-byte blocks. "none" means no checksums at all.
			get { return ChecksumStyleField; }
			set { ChecksumStyleField = value; }
		}

		///
		/// <summary>
		/// The disk-count element represents the 7-mode equivalent
		/// of the aggr-disk-count-info element.
		/// </summary>
		///
		[XmlElement("disk-count")]
		public Nullable<Int32> DiskCount
		{
			// Total disk count in 7-mode form. It has no Specified flag, unlike DrHomeId.
			get { return DiskCountField; }
			set { DiskCountField = value; }
		}
		
		///
		/// <summary>
		/// ID of the DR home of this aggregate.
		/// </summary>
		///
		[XmlElement("dr-home-id")]
		public Nullable<Int64> DrHomeId
		{
			get { return DrHomeIdField; }
			// Assigning this property, even with null, also sets DrHomeIdSpecified. This setter
			// only ever sets the flag to true and never clears it.
			set { DrHomeIdField = value; DrHomeIdSpecified = true; }
		}

		///
		/// <summary>
		/// Name of the DR home of this aggregate.
		/// </summary>
		///
		[XmlElement("dr-home-name")]
		public String DrHomeName
		{
			// String members here touch no Specified flag. Only some value-typed members do, and
			// DiskCount and IsInconsistent are value-typed members that do not.
			get { return DrHomeNameField; }
			set { DrHomeNameField = value; }
		}
		
		///
		/// <summary>
		/// Indicates the encryption key ID used to encrypt the
		/// aggregate.
		/// </summary>
		///
		[XmlElement("encryption-key-id")]
		public String EncryptionKeyId
		{
			get { return EncryptionKeyIdField; }
			set { EncryptionKeyIdField = value; }
		}
		
		///
		/// <summary>
		/// Total number of files used by the Data ONTAP metadata
		/// in the aggregate. This is different from <em>inodefile-private-capacity</em>,
		/// which indicates the maximum number of files that the
		/// Data ONTAP metadata can have.
		/// </summary>
		///
		[XmlElement("files-private-used")]
		public Nullable<decimal> FilesPrivateUsed
		{
			// Counts metadata files in use, while InodefilePrivateCapacity is the metadata
			// maximum. For example, 3,000 used of 10,000 leaves room for 7,000 more.
			get { return FilesPrivateUsedField; }
			set { FilesPrivateUsedField = value; }
		}
		
		///
		/// <summary>
		/// The maximum number of writable files supported by the
		/// aggregate, which is excluding the snapshot reserve.
		/// </summary>
		///
		[XmlElement("files-total")]
		public Nullable<decimal> FilesTotal
		{
			// Excludes the snapshot reserve. FilesTotal minus FilesUsed gives the files still
			// writable by user data, e.g. 31,000,000 - 1,200,000 = 29,800,000. decimal holds any
			// 64-bit count without overflow.
			get { return FilesTotalField; }
			set { FilesTotalField = value; }
		}
		
		///
		/// <summary>
		/// Number of files used by user data.
		/// </summary>
		///
		[XmlElement("files-used")]
		public Nullable<decimal> FilesUsed
		{
			get { return FilesUsedField; }
			set { FilesUsedField = value; }
		}
		
		///
		/// <summary>
		/// Free space Read Allocation (FSR) configuration of the
		/// aggregate. If <em>block-type</em> is " 64-bit ", we
		/// report the optimization of the "64-bit" blocks within
		/// this aggregate. We do not support the conversion from "
		/// 32b " to " opt_32b ". Therefore, the option "convert_to_64b"
		/// will only be applicable when <em>block-type</em> is "
		/// 32-bit ". When FSR is enabled and set to the "optimize_write"
		/// configuration, the write allocator allocates new blocks
		/// within the aggregate at the front of LUNs or FlexVol
		/// volumes to optimize the write I/O to those containers
		/// at creation time. When FSR is enabled and set to the "optimize"
		/// configuration, the Data OnTap file system reallocation
		/// process automatically identifies and optimizes fragmented
		/// regions of existing LUNs and FlexVol volumes within the
		/// aggregate. This configuration optimizes the read
		/// performance of those volumes to the level of unfragmented
		/// containers. When FSR is disabled, the file system does not
		/// optimize new write allocations nor existing fragmented
		/// LUNs and FlexVol volumes. This configuration was formerly
		/// known as 'Spaceoptimization'. The following configurations
		/// are supported: disabled : Free space reallocation is not
		/// enabled. optimize_write : Free space reallocated optimized
		/// at creation time of LUNs and FlexVol volumes on the aggregate.
		/// optimize : Free space reallocation is active and
		/// periodically optimizes data, including data in preexisting
		/// LUNs and FlexVol volumes. Possible values:<ul><li>
		/// "<code>convert_to_64b</code>" Convert the aggregate to
		/// work with 64-bit blocks only. The alloc policy can't be " opt_32b
		/// " or " opt_64b ". </li><li>
		/// "<code>disabled</code>" Disabled free space reallocation.
		/// The alloc policy is " any ". </li><li>
		/// "<code>disabled_32b</code>" Disabled free space reallocation for
		/// an aggregate with "opt_32b" alloc policy. </li><li>
		/// "<code>optimize_write</code>" Optimize blocks before performing
		/// writes for newly added containers (LUNs and FlexVol
		/// volumes). The alloc policy can't be " any ". </li><li>
		/// "<code>optimize</code>" Enable free space reallocation. The alloc
		/// policy can't be " any ". </li><li>
		/// "<code>optimize_32b</code>" Enable free space reallocation for
		/// aggregates with "opt_32b" alloc policy. </li></ul>
		/// </summary>
		///
		[XmlElement("free-space-realloc")]
		public String FreeSpaceRealloc
		{
			// Valid values depend on BlockType and on the alloc policy. convert_to_64b applies
			// only to "32-bit", "disabled" means the alloc policy is "any", and "optimize" and
			// "optimize_write" cannot be used with "any".
			get { return FreeSpaceReallocField; }
			set { FreeSpaceReallocField = value; }
		}
		
		///
		/// <summary>
		/// File system ID of the aggregate.
		/// </summary>
		///
		[XmlElement("fsid")]
		public Nullable<Int64> Fsid
		{
			get { return FsidField; }
			// Same Specified-flag rule as DrHomeId.
			set { FsidField = value; FsidSpecified = true; }
		}

		///
		/// <summary>
		/// Possible values:<ul><li>
		/// "<code>sfo</code>" An HA-capable aggregate. Can contain
		/// data or metadata volumes. </li><li>
		/// "<code>cfo</code>" An aggregate for root volume
		/// containing special purpose log information. Cannot
		/// contain data or metadata volumes. </li></ul>
		/// </summary>
		///
		[XmlElement("ha-policy")]
		public String HaPolicy
		{
			// "sfo" aggregates can hold data or metadata volumes. "cfo" aggregates cannot, so
			// check this value before placing a volume.
			get { return HaPolicyField; }
			set { HaPolicyField = value; }
		}
		
		///
		/// <summary>
		/// If true, aggregate has a volume that serves vserver
		/// local root. Applicable only for clustered Data ONTAP
		/// systems.
		/// </summary>
		///
		[XmlElement("has-local-root")]
		public Nullable<bool> HasLocalRoot
		{
			// Meaningful only on clustered Data ONTAP systems.
			get { return HasLocalRootField; }
			set { HasLocalRootField = value; }
		}
		
		///
		/// <summary>
		/// If true, aggregate has a volume that serves vserver
		/// root. Applicable only for clustered Data ONTAP
		/// systems.
		/// </summary>
		///
		[XmlElement("has-partner-root")]
		public Nullable<bool> HasPartnerRoot
		{
			// Meaningful only on clustered Data ONTAP systems. It concerns the vserver root,
			// whereas HasLocalRoot concerns the vserver local root.
			get { return HasPartnerRootField; }
			set { HasPartnerRootField = value; }
		}
		
		///
		/// <summary>
		/// The aggregate's home ID.
		/// </summary>
		///
		[XmlElement("home-id")]
		public Nullable<Int64> HomeId
		{
			get { return HomeIdField; }
			// The home node and the current owner (OwnerId) are reported as separate elements, so
			// compare them rather than assuming they match.
			set { HomeIdField = value; HomeIdSpecified = true; }
		}

		///
		/// <summary>
		/// The aggregate's home node name.
		/// </summary>
		///
		[XmlElement("home-name")]
		public String HomeName
		{
			get { return HomeNameField; }
			set { HomeNameField = value; }
		}
		
		///
		/// <summary>
		/// Maximum number of files supported by the aggregate.
		/// This is different from <em>files-private-used</em>, which
		/// indicates the number of files that are currently used
		/// by the Data ONTAP metadata.
		/// </summary>
		///
		[XmlElement("inodefile-private-capacity")]
		public Nullable<decimal> InodefilePrivateCapacity
		{
			// Maximum number of metadata files. It pairs with FilesPrivateUsed, which is the
			// current usage.
			get { return InodefilePrivateCapacityField; }
			set { InodefilePrivateCapacityField = value; }
		}
		
		///
		/// <summary>
		/// Currently not in use.
		/// </summary>
		///
		[XmlElement("inodefile-public-capacity")]
		public Nullable<decimal> InodefilePublicCapacity
		{
			get { return InodefilePublicCapacityField; }
			set { InodefilePublicCapacityField = value; }
		}
		
		///
		/// <summary>
		/// If true, indicates that the aggregate has active
		/// checksums.
		/// </summary>
		///
		[XmlElement("is-checksum-enabled")]
		public Nullable<bool> IsChecksumEnabled
		{
			// Boolean form of the checksum state. ChecksumStatus gives the textual detail.
			get { return IsChecksumEnabledField; }
			set { IsChecksumEnabledField = value; }
		}
		
		///
		/// <summary>
		/// Indicates if aggregate is encrypted or not.
		/// </summary>
		///
		[XmlElement("is-encrypted")]
		public Nullable<bool> IsEncrypted
		{
			get { return IsEncryptedField; }
			set { IsEncryptedField = value; IsEncryptedSpecified = true; }
		}

		///
		/// <summary>
		/// If true, enables the Flash Pool - HDD combination of
		/// SSD and HDDs.
		/// </summary>
		///
		[XmlElement("is-hybrid")]
		public Nullable<bool> IsHybrid
		{
			// IsHybrid reports the SSD-HDD mix. IsHybridEnabled separately reports whether the
			// caching policies are active, so check both.
			get { return IsHybridField; }
			set { IsHybridField = value; IsHybridSpecified = true; }
		}

		///
		/// <summary>
		/// Displays whether Flash Pool caching policies are
		/// active.
		/// </summary>
		///
		[XmlElement("is-hybrid-enabled")]
		public Nullable<bool> IsHybridEnabled
		{
			get { return IsHybridEnabledField; }
			set { IsHybridEnabledField = value; IsHybridEnabledSpecified = true; }
		}

		///
		/// <summary>
		/// If true, indicates that the aggregate is inconsistent.
		/// </summary>
		///
		[XmlElement("is-inconsistent")]
		public Nullable<bool> IsInconsistent
		{
			// This setter does not touch a Specified flag, unlike IsMirrored.
			get { return IsInconsistentField; }
			set { IsInconsistentField = value; }
		}
		
		///
		/// <summary>
		/// If true, indicates that the aggregate is either
		/// synchronously or semi-synchronously mirrored.
		/// </summary>
		///
		[XmlElement("is-mirrored")]
		public Nullable<bool> IsMirrored
		{
			get { return IsMirroredField; }
			// True covers both synchronous and semi-synchronous mirroring. MirrorStatus carries
			// the textual state.
			set { IsMirroredField = value; IsMirroredSpecified = true; }
		}

		///
		/// <summary>
		/// If true, the aggregate is either the 7-mode root or
		/// 8.3+ node root.
		/// </summary>
		///
		[XmlElement("is-root-aggregate")]
		public Nullable<bool> IsRootAggregate
		{
			get { return IsRootAggregateField; }
			set { IsRootAggregateField = value; }
		}
		
		///
		/// <summary>
		/// If true, the aggregate is SnapLock.
		/// </summary>
		///
		[XmlElement("is-snaplock")]
		public Nullable<bool> IsSnaplock
		{
			get { return IsSnaplockField; }
			set { IsSnaplockField = value; }
		}
		
		///
		/// <summary>
		/// If  <em>block-type</em> is "64-bit", then report the
		/// count of the maximum number of 64-bit blocks available
		/// for new allocations.
		/// </summary>
		///
		[XmlElement("max-write-alloc-blocks")]
		public Nullable<Int64> MaxWriteAllocBlocks
		{
			// Meaningful only when BlockType is "64-bit". The value is a count of blocks, not a
			// size.
			get { return MaxWriteAllocBlocksField; }
			set { MaxWriteAllocBlocksField = value; MaxWriteAllocBlocksSpecified = true; }
		}

		///
		/// <summary>
		/// Indicates whether an aggregate is mirrored with a
		/// SyncMirror.
		/// </summary>
		///
		[XmlElement("mirror-status")]
		public String MirrorStatus
		{
			get { return MirrorStatusField; }
			set { MirrorStatusField = value; }
		}
		
		///
		/// <summary>
		/// Mount state of the aggregate.
		/// </summary>
		///
		[XmlElement("mount-state")]
		public String MountState
		{
			get { return MountStateField; }
			set { MountStateField = value; }
		}
		
		///
		/// <summary>
		/// Name of the aggregate.
		/// </summary>
		///
		[XmlElement("name")]
		public String Name
		{
			get { return NameField; }
			set { NameField = value; }
		}
		
		///
		/// <summary>
		/// Node ID of the aggregate's owner.
		/// </summary>
		///
		[XmlElement("owner-id")]
		public Nullable<Int64> OwnerId
		{
			// Same Specified-flag rule as DrHomeId.
			get { return OwnerIdField; }
			set { OwnerIdField = value; OwnerIdSpecified = true; }
		}
		
		///
		/// <summary>
		/// Name of the aggregate's owner.
		/// </summary>
		///
		[XmlElement("owner-name")]
		public String OwnerName
		{
			get { return OwnerNameField; }
			set { OwnerNameField = value; }
		}

		///
		/// <summary>
		/// Number of plexes in the aggregate.
		/// </summary>
		///
		[XmlElement("plex-count")]
		public Nullable<Int32> PlexCount
		{
			// PlexCount and Plexes arrive as separate elements, so either can be present without
			// the other. Do not derive one from the length of the other.
			get { return PlexCountField; }
			set { PlexCountField = value; }
		}
		
		///
		/// <summary>
		/// Returns the list of plexes in the aggregate.
		/// </summary>
		///
		[XmlArray("plexes")]
		[XmlArrayItem("plex-info")]
		public PlexInfo[] Plexes
		{
			get { return PlexesField; }
			set { PlexesField = value; }
		}
		
		///
		/// <summary>
		/// Informs whether the RAID subsystem has detected lost
		/// writes on any disks in the aggregate (this does not
		/// include slow aggregate reallocates). A state of "
		/// in_missing_aggr " is also reported when the
		/// administrator has taken the aggregate offline. A state
		/// of " inprogress " is reported is reported when a
		/// background check is in progress. A state of " checked
		/// " is reported if no lost writes are detected. For Data
		/// ONTAP 7-Mode , the RAID toolkit intercepts controller
		/// failover events, and will clear the lost write status
		/// when the new owner takes over disks and aggregates.
		/// </summary>
		///
		[XmlElement("raid-lost-write-state")]
		public String RaidLostWriteState
		{
			// "in_missing_aggr" is also reported for an aggregate taken offline, so it does not by
			// itself mean lost writes. "checked" is the value that means no lost writes were
			// found.
			get { return RaidLostWriteStateField; }
			set { RaidLostWriteStateField = value; }
		}
		
		///
		/// <summary>
		/// Size of the RAID disk group, 7-mode equivalent of the
		/// size of the disk groups in raid-groups.
		/// </summary>
		///
		[XmlElement("raid-size")]
		public Nullable<Int32> RaidSize
		{
			get { return RaidSizeField; }
			set { RaidSizeField = value; }
		}
		
		///
		/// <summary>
		/// Status of the RAID groups which are part of the
		/// aggregate. It can take multiple values which are
		/// separated by commas, e.g. "raid_dp,raid4". Each
		/// element can have either a sub-state or main-state.
		/// <strong>Main-states</strong> are the following:<ul><li><code>normal</code>
		/// : All the RAID groups of the aggregate are operational
		/// and full redundancy is provided to the aggregate.</li><li><code>striped</code>
		/// : The aggregate is not protected by a RAID configuration
		/// .</li><li><code>mirrored</code> : The aggregate is
		/// mirrored.</li><li><code>degraded</code> : The aggregate
		/// contains at least a single RAID group which is not
		/// optimally redundant, including when it has suffered a
		/// single disk failure, or is undergoing reconstruction.
		/// </li><li><code>reconstruct</code> : The aggregate
		/// contains at least one RAID group that is reconstructing
		/// after data was recomputed onto a hot spare
		/// disk.</li><li><code>verifying</code> : The aggregate
		/// contains at least one RAID group that is undergoing
		/// verification of RAID parity.</li><li><code>repairing</code>
		/// : The aggregate contains at least one RAID group that
		/// has encountered some problem which is being
		/// repaired.</li><li><code>normalizing</code> : The
		/// aggregate contains at least one RAID group that is
		/// undergoing RAID parity normalization. </li><li><code>initializing</code>
		/// : The aggregate contains at least one RAID group that is
		/// undergoing RAID initialization.</li><li><code>partial</code>
		/// : The aggregate contains at least one RAID group that
		/// is undergoing RAID group addition or destroy
		/// operation.</li><li><code>recomputing</code> : The
		/// aggregate contains at least one RAID group that is
		/// undergoing recomputation of one (RAID-DP one not both
		/// failed disk) or both (RAID-DP two failed biks) missing
		/// data blocks.</li><li><code>failed</code> : There are
		/// double disk failures in a RAID 4 aggregate or more than
		/// two failed disks in a RAID-DP aggregate, or all the
		/// disks are bad.</li><li><code>lost_write</code> : The
		/// aggregate's WAFL metadata disks have been intentionally
		/// failed or have failed, resulting in data
		/// corruption.</li><li><code>wafl_inconsistent</code> :
		/// File system inconsistency is present in the aggregate.</li></ul>
		/// <strong>Sub-states</strong> are the following:<ul><li><code>growing</code>
		/// : A new RAID group is being added to the aggregate.</li><li><code>zeroing</code>
		/// : Spare disk(s) added to the aggregate group are
		/// zeroing. But Disks being added to an existing RAID
		/// group are not zeroed.</li><li><code>wafliron</code> :
		/// The file system check is being continued on the
		/// aggregate.</li><li><code>partial_raid</code> : The
		/// aggregate contains RAID configuration which is partial.</li><li><code>out_of_space</code>
		/// : The aggregate is out of space.</li><li><code>foreign</code>
		/// : Disks used by the aggregate are foreign.</li><li><code>mirror_degraded</code>
		/// : Aggregate is in mirror-degraded state .</li><li><code>copying</code>
		/// : A mirrored aggregate is being copied onto a spare
		/// disk.</li><li><code>resyncing</code> : The aggregate is
		/// resyncing RAID parity.</li><li><code>data_lost</code> :
		/// RAID group is missing data .</li></ul> Possible values:<ul><li>
		/// "<code>mirror_degraded</code>" Aggregate is in
		/// mirror-degraded state. </li><li>
		/// "<code>Aggregate_is_being_duplicated</code>" Aggregate
		/// is being duplicated. </li><li>
		/// "<code>out_of_space</code>" The aggregate is out of
		/// space. </li><li>
		/// "<code>foreign</code>" Disks used by the aggregate are
		/// foreign. </li><li>
		/// "<code>growing</code>" A new RAID group is in the
		/// process of being added to the aggregate. </li><li>
		/// "<code>initializing</code>" The aggregate contains at
		/// least one RAID group that is undergoing RAID
		/// initialization. </li><li>
		/// "<code>normalizing</code>" The aggregate has one or
		/// more RAID groups with mismatched parity, and is
		/// undergoing reconstruction to normalize the mismatches.
		/// </li><li>
		/// "<code>partial_raid</code>" The aggregate contains RAID
		/// configuration which is partial. </li><li>
		/// "<code>partial</code>" The aggregate contains at least
		/// one RAID group that is undergoing RAID group addition
		/// or destroy operation. </li><li>
		/// "<code>raid0</code>" The aggregate contains the RAID0
		/// RAID group. </li><li>
		/// "<code>raid_dp</code>" The aggregate contains the RAID-DP
		/// RAID group. </li><li>
		/// "<code>raid4</code>" The aggregate contains the RAID4
		/// RAID group. </li><li>
		/// "<code>raid_tec</code>" The aggregate contains the
		/// RAID-TEC RAID group. </li><li>
		/// "<code>recomputing_parity</code>" The aggregate is
		/// recomputing RAID parity. </li><li>
		/// "<code>reconstruct</code>" The aggregate contains at
		/// least one RAID group that is reconstructing. </li><li>
		/// "<code>data_lost</code>" RAID group is missing data.
		/// </li><li>
		/// "<code>repairing</code>" The aggregate contains at
		/// least one RAID group that has encountered some problem
		/// which is being repaired. </li><li>
		/// "<code>resyncing</code>" The aggregate is resyncing
		/// RAID parity. </li><li>
		/// "<code>degraded</code>" The aggregate is degraded. </li><li>
		/// "<code>verifying</code>" The aggregate contains at
		/// least one RAID group that is undergoing a RAID mirror
		/// verification. </li><li>
		/// "<code>failed</code>" There are double disk failures
		/// in a RAID 4 aggregate or more than two failed disks in
		/// a RAID-DP,RAID-TEC aggregate, or all the disks are bad.
		/// </li><li>
		/// "<code>mirror_degraded</code>" The aggregate is
		/// mirrored, but one of the plexes is failed or resyncing.
		/// </li><li>
		/// "<code>copying</code>" A mirrored aggregate is being
		/// copied onto a spare disk. </li><li>
		/// "<code>wafliron</code>" The file system check is being
		/// continued on the aggregate. </li><li>
		/// "<code>lost_write</code>" The aggregate's WAFL metadata
		/// disks have been intentionally failed or have failed,
		/// resulting in data corruption. </li><li>
		/// "<code>wafl_inconsistent</code>" File system
		/// inconsistency is present in the aggregate. </li><li>
		/// "<code>zeroing</code>" The spare disk(s) added to the
		/// aggregate group are zeroing. But Disks being added to
		/// an existing RAID group are not zeroed. </li><li>
		/// "<code>recomputing</code>" The aggregate contains at
		/// least one RAID group that is undergoing recomputation
		/// of one (RAID-DP one not both failed disk) or both (RAID-DP
		/// two failed blocks) missing data blocks. </li><li>
		/// "<code>normal</code>" All the RAID groups of the
		/// aggregate are optimally redundant. </li><li>
		/// "<code>striped</code>" The aggregate is not protected
		/// by a RAID configuration. </li><li>
		/// "<code>mirrored</code>" The aggregate is mirrored.
		/// </li></ul>
		/// </summary>
		///
		[XmlElement("raid-status")]		
		public String RaidStatus {
			// Holds several values separated by commas, e.g. "raid_dp,raid4", mixing RAID types
			// with states. Split on commas and test each token instead of comparing the whole
			// string.
			get { return RaidStatusField; }
			set { RaidStatusField = value; }
		}
		
		///
		/// <summary>
		/// Space available in the aggregate. This is a calculated
		/// field (size-total minus size-used with a bit of rounding
		/// and subtraction of extra bytes at the aggregate level
		/// for WAFL metadata included). This is the 7-mode
		/// equivalent of the aggregate-efficiency size-available
		/// value in the aggr-space-attributes.
		/// </summary>
		///
		[XmlElement("size-available")]
		public Nullable<decimal> SizeAvailable
		{
			// Roughly SizeTotal minus SizeUsed, less rounding and aggregate-level metadata. With a
			// total of 1000 and 600 used, expect slightly under 400.
			get { return SizeAvailableField; }
			set { SizeAvailableField = value; }
		}
		
		///
		/// <summary>
		/// Percentage of the aggregate used. This is a calculated
		/// value, expressed in integer percent (i.e. for 4.1% used,
		/// we return 4).
		/// </summary>
		///
		[XmlElement("size-percentage-used")]
		public Nullable<Int32> SizePercentageUsed
		{
			// Whole percent only: 41 used of 1000 is 4.1% and is reported as 4. The setter also
			// sets SizePercentageUsedSpecified.
			get { return SizePercentageUsedField; }
			set { SizePercentageUsedField = value; SizePercentageUsedSpecified = true; }
		}

		///
		/// <summary>
		/// This is an adjusted total disk space size, which is the
		/// total actual size of all data disks in the RAID groups
		/// of the aggregate, minus the space used by the 7-mode
		/// RAID (if applicable on platform) and ONTAP checksum
		/// features.
		/// </summary>
		///
		[XmlElement("size-total")]
		public Nullable<decimal> SizeTotal
		{
			// Counts data disks only, minus RAID and checksum overhead. It is therefore smaller
			// than the raw capacity of the disks.
			get { return SizeTotalField; }
			set { SizeTotalField = value; }
		}
		
		///
		/// <summary>
		/// Total space used in the aggregate. This data is derived
		/// as the sum of the space used by the filesystem (WAFL
		/// MetaFiles included) and the flexible volumes. This is
		/// the 7-mode equivalent of the size_used field in the
		/// aggregate-efficiency.
		/// </summary>
		///
		[XmlElement("size-used")]
		public Nullable<decimal> SizeUsed
		{
			// Sum of file-system use, metadata files included, and the flexible volumes.
			get { return SizeUsedField; }
			set { SizeUsedField = value; }
		}
		
		///
		/// <summary>
		/// SnapLock compliance type.
		/// </summary>
		///
		[XmlElement("snaplock-type")]
		public String SnaplockType
		{
			get { return SnaplockTypeField; }
			set { SnaplockTypeField = value; }
		}
		
		///
		/// <summary>
		/// State of the aggregate. Possible values:<ul><li>
		/// "<code>creating</code>" Aggregate is being created.</li><li>
		/// "<code>destroying</code>" Aggregate is being
		/// destroyed.</li><li>
		/// "<code>failed</code>" Aggregate is in failed state.</li><li>
		/// "<code>inactive</code>" Aggregate is inactive.</li><li>
		/// "<code>mounting</code>" Aggregate is being mounted.</li><li>
		/// "<code>offline</code>" Aggregate is offline.</li><li>
		/// "<code>online</code>" Aggregate is online.</li><li>
		/// "<code>quiesced</code>" Aggregate has been quiesced.</li><li>
		/// "<code>quiescing</code>" Aggregate is about to be quiesced.
		/// </li><li>
		/// "<code>restricted</code>" Aggregate is restricted.</li><li>
		/// "<code>taking over</code>" Aggregate is being taken over as part of cluster failover.</li></ul>
		/// </summary>
		///
		[XmlElement("state")]
		public String State
		{
			// Compare exactly against the listed values. "taking over" contains a space, unlike
			// the other values.
			get { return StateField; }
			set { StateField = value; }
		}
		
		///
		/// <summary>
		/// Striping pattern of the aggregate's disks. If it is not
		/// striped evenly, the returned string is " uneven ". If
		/// it is striped evenly, the returned string is " even ".
		/// For an aggregate with no disks, the returned string is
		/// " none ".
		/// </summary>
		///
		[XmlElement("striping")]
		public String Striping
		{
			// "none" means the aggregate has no disks. It does not mean striping is disabled.
			get { return StripingField; }
			set { StripingField = value; }
		}
		
		///
		/// <summary>
		/// Type of the aggregate. Possible values:<ul><li>
		/// "<code>trad</code>" Traditional non-virtual volume. </li><li>
		/// "<code>aggr</code>" Virtual volume aggregate. It can
		/// contain other traditional volume. </li></ul>
		/// </summary>
		///
		[XmlElement("type")]
		public String Type
		{
			get { return TypeField; }
			set { TypeField = value; }
		}
		
		///
		/// <summary>
		/// If true, indicates that the aggregate uses shared
		/// disks.
		/// </summary>
		///
		[XmlElement("uses-shared-disks")]
		public Nullable<bool> UsesSharedDisks
		{
			get { return UsesSharedDisksField; }
			set { UsesSharedDisksField = value; UsesSharedDisksSpecified = true; }
		}

		///
		/// <summary>
		/// Universally Unique Identifier (UUID) of the
		/// aggregate.
		/// </summary>
		///
		[XmlElement("uuid")]
		public String Uuid
		{
			get { return UuidField; }
			set { UuidField = value; }
		}
		
		///
		/// <summary>
		/// Count of the number of contained volumes on the
		/// aggregate. The list is contained in 'volumes'.
		/// </summary>
		///
		[XmlElement("volume-count")]
		public Nullable<Int32> VolumeCount
		{
			// Excludes what VolumeCountCollective adds. Collective also counts vserver roots and,
			// in MetroCluster, partner-aggregate volumes, so it can be larger.
			get { return VolumeCountField; }
			set { VolumeCountField = value; }
		}
		
		///
		/// <summary>
		/// Total Number of all contained volumes of the aggregate,
		/// including vserver-roots in clustered Data ONTAP
		/// environments. In MetroCluster-configured systems,
		/// the total includes all the volumes from the node and
		/// any other partner aggregate.
		/// </summary>
		///
		[XmlElement("volume-count-collective")]
		public Nullable<Int32> VolumeCountCollective
		{
			get { return VolumeCountCollectiveField; }
			set { VolumeCountCollectiveField = value; VolumeCountCollectiveSpecified = true; }
		}

		///
		/// <summary>
		/// If the aggregate is mirrored, this element will indicate
		/// how many FlexVol mirrors are contained.
		/// </summary>
		///
		[XmlElement("volume-count-mirrors")]
		public MirrorCountInfo VolumeCountMirrors
		{
			// Meaningful only for a mirrored aggregate. Check for null before use.
			get { return VolumeCountMirrorsField; }
			set { VolumeCountMirrorsField = value; }
		}
		
		///
		/// <summary>
		/// The volume-count-not-online element indicates the
		/// number of volumes not currently in "online" state. In
		/// clustered Data ONTAP systems this may include
		/// vserver-roots.
		/// </summary>
		///
		[XmlElement("volume-count-not-online")]
		public Nullable<Int32> VolumeCountNotOnline
		{
			// On clustered Data ONTAP systems this may include vserver roots.
			get { return VolumeCountNotOnlineField; }
			set { VolumeCountNotOnlineField = value; VolumeCountNotOnlineSpecified = true; }
		}

		///
		/// <summary>
		/// The volume-count-quiesced element indicates the number
		/// of volumes in "quiesced" state. In clustered Data ONTAP
		/// systems this may include vserver-roots.
		/// </summary>
		///
		[XmlElement("volume-count-quiesced")]
		public Nullable<Int32> VolumeCountQuiesced
		{
			get { return VolumeCountQuiescedField; }
			set { VolumeCountQuiescedField = value; VolumeCountQuiescedSpecified = true; }
		}

		///
		/// <summary>
		/// If the aggregate is part of a striped configuration,
		/// this element will indicate how many volumes are
		/// contained within.
		/// </summary>
		///
		[XmlElement("volume-count-striped")]
		public Nullable<Int32> VolumeCountStriped
		{
			get { return VolumeCountStripedField; }
			set { VolumeCountStripedField = value; VolumeCountStripedSpecified = true; }
		}

		///
		/// <summary>
		/// List of the volumes in the aggregate.
		/// </summary>
		///
		[XmlArray("volumes")]
		[XmlArrayItem("contained-volume-info")]
		public ContainedVolumeInfo[] Volumes
		{
			// Filled only when the reply has a volumes element. Check for null, and do not assume
			// its length equals VolumeCount.
			get { return VolumesField; }
			set { VolumesField = value; }
		}

		///
		/// <summary>
		/// Wafliron status of an aggregate.
		/// </summary>
		///
		[XmlElement("wafliron")]
		public AggrWaflironInfo Wafliron
		{
			get { return WaflironField; }
			set { WaflironField = value; }
		}
	}
}
