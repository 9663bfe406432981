using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Aggr
{
	/// <summary>
	///  <p>Creates an aggregate with the given name. The <code>aggr-create</code> 
	///  API requires a name for the new aggregate and accepts a number of optional
	///  arguments controlling disk selection, RAID layout and mirroring.</p>
	/// </summary>
	[XmlRoot("aggr-create")]
	public partial class AggrCreate : NaApi<AggrCreateResult>
	{
		private string AggregateField;
		private bool? AllowMixedRpmField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AllowMixedRpmSpecified;
		private bool? AllowSameCarrierField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AllowSameCarrierSpecified;
		private string AutobalanceStateField;
		private string BlockTypeField;
		private string ChecksumStyleField;
		private long? DiskCountField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DiskCountSpecified;
		private long? DiskSizeField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DiskSizeSpecified;
		private string DiskSizeWithUnitField;
		private string DiskTypeField;
		private DiskInfo[] DisksField;
		private bool? EncryptField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EncryptSpecified;
		private bool? ExcludedFromAutobalanceField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ExcludedFromAutobalanceSpecified;
		private bool? ForceSmallAggregateField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSmallAggregateSpecified;
		private bool? ForceSparePoolField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSparePoolSpecified;
		private bool? IgnorePoolChecksField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IgnorePoolChecksSpecified;
		private bool? IsMirroredField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsMirroredSpecified;
		private DiskInfo[] MirrorDisksField;
		private string[] NodesField;
		private bool? PreCheckField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PreCheckSpecified;
		private long? RaidSizeField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RaidSizeSpecified;
		private string RaidTypeField;
		private long? RpmField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RpmSpecified;
		private string SparePoolField;
		private string StripingField;
	
		/// <summary>
		///   Aggregate name Type: String <br />
		///  
		/// </summary>
		[XmlElement("aggregate")]
		public string Aggregate
		{
			// The aggregate name is the one argument the summary calls required. Every other
			// element here is optional.
			get
			{
				return AggregateField;
			}
			set
			{
				// A null name leaves the aggregate element out of the request entirely, because
				// XmlSerializer skips null strings.
				AggregateField = value;
			}
		}		
		/// <summary>
		///   Allow mixed RPM while auto-provisioning. Type: Boolean <br />
		///  
		/// </summary>
		[XmlElement("allow-mixed-rpm")]
		public bool? AllowMixedRpm
		{
			get
			{
				return AllowMixedRpmField;
			}
			set
			{
				AllowMixedRpmField = value;
				// Assigning any value, null included, marks this element as specified. No setter
				// in this class clears that mark again.
				AllowMixedRpmSpecified = true;
			}
		}		
		/// <summary>
		///   Allow disks where RAID provider is sharing carrier v/s passenger drives to
		///  be used. Type: Boolean <br />
		///  
		/// </summary>
		[XmlElement("allow-same-carrier")]
		public bool? AllowSameCarrier
		{
			get
			{
				return AllowSameCarrierField;
			}
			set
			{
				AllowSameCarrierField = value;
				// As with the other nullable flags, assigning marks the element as specified.
				AllowSameCarrierSpecified = true;
			}
		}		
		/// <summary>
		///   Autobalance eligibility control over this flexgroup aggregate constituent.
		///  Possible values: &lt;on&gt;, &lt;off&gt;. Type: String <br />
		///  
		/// </summary>
		[XmlElement("autobalance-state")]
		public string AutobalanceState
		{
			get
			{
				return AutobalanceStateField;
			}
			set
			{
				// Passed through as free text; the accepted values are on and off.
				// ExcludedFromAutobalance states the same eligibility as a flag.
				AutobalanceStateField = value;
			}
		}		
		/// <summary>
		///  Block type. Possible values: &lt;32_bit&gt;, &lt;64_bit&gt;. Type:
		///  BlockType <br />
		///  
		/// </summary>
		[XmlElement("block-type")]
		public string BlockType
		{
			get
			{
				return BlockTypeField;
			}
			set
			{
				// Sent exactly as given, so it must match a wire value such as 64_bit, not an enum
				// name.
				BlockTypeField = value;
			}
		}		
		/// <summary>
		///  Checksum type. Possible values: &lt;advanced_zoned&gt;, &lt;zoned&gt;.
		///  Type: ChecksumStyle <br />
		///  
		/// </summary>
		[XmlElement("checksum-style")]
		public string ChecksumStyle
		{
			get
			{
				return ChecksumStyleField;
			}
			set
			{
				ChecksumStyleField = value;
			}
		}		
		/// <summary>
		///   Number of disks to use for the aggregate Type: int <br />
		///  
		/// </summary>
		[XmlElement("disk-count")]
		public long? DiskCount
		{
			get
			{
				return DiskCountField;
			}
			set
			{
				DiskCountField = value;
				// Assigning marks the count as specified. The property is a long even though the
				// element is described as int.
				DiskCountSpecified = true;
			}
		}		
		/// <summary>
		///   smallest practical disk size in bytes to use when doing auto-selection
		///  for aggregate creation. Either this parameter or the alternate parameter
		///  &lt;disk-size-with-unit&gt; may be specified for aggregate automatic
		///  selection. Type: int <br />
		///  
		/// </summary>
		[XmlElement("disk-size")]
		public long? DiskSize
		{
			get
			{
				return DiskSizeField;
			}
			set
			{
				DiskSizeField = value;
				// In bytes. Use either this or DiskSizeWithUnit for automatic selection, not both.
				DiskSizeSpecified = true;
			}
		}		
		/// <summary>
		///   Smallest practical disk size to use when doing auto-selection for
		///  aggregate creation. Either this parameter or the alternate parameter
		///  &lt;disk-size&gt; may be specified for aggregate automatic selection.
		///  Type: string <br />
		///  
		/// </summary>
		[XmlElement("disk-size-with-unit")]
		public string DiskSizeWithUnit
		{
			get
			{
				return DiskSizeWithUnitField;
			}
			set
			{
				// The unit travels inside the string. Setting this alongside DiskSize breaks the
				// either-or rule described for the two elements.
				DiskSizeWithUnitField = value;
			}
		}		
		/// <summary>
		///  Type of disks to use when doing auto-selection for aggregate creation,
		///  for example, FCAL, ATA, SATA, SSD, SAS, MSATA, BSAS or LUN. Possible values:
		///  &lt;fcal&gt;, &lt;ata&gt;, &lt;sata&gt;, &lt;ssd&gt;, &lt;sas&gt;,
		///  &lt;lun&gt;, &lt;msata&gt;, &lt;bsas&gt;, &lt;ssd_nvm&gt;, &lt;mse&gt;.
		///  Type: DiskType <br />
		///  
		/// </summary>
		[XmlElement("disk-type")]
		public string DiskType
		{
			get
			{
				return DiskTypeField;
			}
			set
			{
				DiskTypeField = value;
			}
		}		
		/// <summary>
		///   List of disks to use for the new aggregate. Type: DiskInfo <br />
		///  
		/// </summary>
		[XmlArrayItem("disk-info")]
		[XmlArray("disks")]
		public DiskInfo[] Disks
		{
			get
			{
				// Written as a disks wrapper holding one disk-info per entry. A null array omits
				// the wrapper; an empty array sends an empty disks element.
				return DisksField;
			}
			set
			{
				DisksField = value;
			}
		}		
		/// <summary>
		///   Convert free, partner aggregates with encrypted disks to AE types. Type:
		///  Boolean <br />
		///  
		/// </summary>
		[XmlElement("encrypt")]
		public bool? Encrypt
		{
			get
			{
				return EncryptField;
			}
			set
			{
				EncryptField = value;
				// Assigning marks the element as specified, even when the value is null.
				EncryptSpecified = true;
			}
		}		
		/// <summary>
		///   Flag to specify the eligibility of this flexgroup aggregate constituent
		///  for autobalance. Type: Boolean <br />
		///  
		/// </summary>
		[XmlElement("excluded-from-autobalance")]
		public bool? ExcludedFromAutobalance
		{
			get
			{
				return ExcludedFromAutobalanceField;
			}
			set
			{
				ExcludedFromAutobalanceField = value;
				// Overlaps AutobalanceState, which expresses the same eligibility as on or off.
				ExcludedFromAutobalanceSpecified = true;
			}
		}		
		/// <summary>
		///   Create a small aggregate. Type: Boolean <br />
		///  
		/// </summary>
		[XmlElement("force-small-aggregate")]
		public bool? ForceSmallAggregate
		{
			get
			{
				return ForceSmallAggregateField;
			}
			set
			{
				ForceSmallAggregateField = value;
				ForceSmallAggregateSpecified = true;
			}
		}		
		/// <summary>
		///   Add a RAID disk or LUN partition which violates the spare disk compatibility
		///  rules to the aggregate. (Default: false.) Type: Boolean <br />
		///  
		/// </summary>
		[XmlElement("force-spare-pool")]
		public bool? ForceSparePool
		{
			get
			{
				return ForceSparePoolField;
			}
			set
			{
				ForceSparePoolField = value;
				// Left unset, the server applies its default of false.
				ForceSparePoolSpecified = true;
			}
		}		
		/// <summary>
		///   Ignore checks for disk pool symmetry. Type: Boolean <br />
		///  
		/// </summary>
		[XmlElement("ignore-pool-checks")]
		public bool? IgnorePoolChecks
		{
			get
			{
				return IgnorePoolChecksField;
			}
			set
			{
				IgnorePoolChecksField = value;
				IgnorePoolChecksSpecified = true;
			}
		}		
		/// <summary>
		///   If "true" is specified, a SyncMirror-enabled aggregate will be created.
		///  If "false" is specified, an aggregate without mirroring is created.
		///  The default is "false". Type: Boolean <br />
		///  
		/// </summary>
		[XmlElement("is-mirrored")]
		public bool? IsMirrored
		{
			get
			{
				return IsMirroredField;
			}
			set
			{
				IsMirroredField = value;
				// With true, MirrorDisks supplies the disks for the second plex. The default is
				// false.
				IsMirroredSpecified = true;
			}
		}		
		/// <summary>
		///   List of disks to use for the second plex of the new aggregate. Type:
		///  DiskInfo <br />
		///  
		/// </summary>
		[XmlArray("mirror-disks")]
		[XmlArrayItem("disk-info")]
		public DiskInfo[] MirrorDisks
		{
			get
			{
				return MirrorDisksField;
			}
			set
			{
				// Same wrapper shape as Disks: mirror-disks containing disk-info items.
				MirrorDisksField = value;
			}
		}		
		/// <summary>
		///   Node(s) on which to create the aggregate. If none is specified, the current node
		///  is used. Type: String <br />
		///  
		/// </summary>
		[XmlArray("nodes")]
		[XmlArrayItem("node-name")]
		public string[] Nodes
		{
			get
			{
				return NodesField;
			}
			set
			{
				// Each name becomes a node-name item inside nodes. With a null array the current
				// node is used.
				NodesField = value;
			}
		}
		/// <summary>
		///   Evaluate if it would be possible to create an aggregate with the given
		///  input and return the list of output warnings with provisions to fix those
		///  warnings. Type: Boolean <br />
		///  
		/// </summary>
		[XmlElement("pre-check")]
		public bool? PreCheck
		{
			get
			{
				return PreCheckField;
			}
			set
			{
				PreCheckField = value;
				// With true, the server only evaluates the request, and the warnings come back in
				// PreCheckResults of the response.
				PreCheckSpecified = true;
			}
		}		
		/// <summary>
		///   Maximum number of disks per RAID group. Type: int <br />
		///  
		/// </summary>
		[XmlElement("raid-size")]
		public long? RaidSize
		{
			get
			{
				return RaidSizeField;
			}
			set
			{
				RaidSizeField = value;
				// Caps the number of disks in each RAID group. Assigning marks it as specified.
				RaidSizeSpecified = true;
			}
		}		
		/// <summary>
		///  RAID type. Possible values: &lt;raid4&gt;, &lt;raid_dp&gt;. Type: RaidType <br />
		///  
		/// </summary>
		[XmlElement("raid-type")]
		public string RaidType
		{
			get
			{
				return RaidTypeField;
			}
			set
			{
				RaidTypeField = value;
			}
		}		
		/// <summary>
		///   Revolutions-per-minute of the disks to use when doing auto-selection
		///  for aggregate creation. Possible values: &lt;5400&gt;, &lt;7200&gt;,
		///  &lt;10000&gt;, &lt;15000&gt;. Type: int <br />
		///  
		/// </summary>
		[XmlElement("rpm")]
		public long? Rpm
		{
			get
			{
				return RpmField;
			}
			set
			{
				RpmField = value;
				// The expected values are 5400, 7200, 10000 and 15000; any other number is still
				// sent unchanged.
				RpmSpecified = true;
			}
		}		
		/// <summary>
		///  Pool the disks should be chosen from when doing auto-selection for aggregate
		///  creation. Possible values: &lt;ALL-POOLS&gt;, &lt;POOL0&gt;, &lt;POOL1&gt;.
		///  Type: SparePoolName <br />
		///  
		/// </summary>
		[XmlElement("spare-pool")]
		public string SparePool
		{
			get
			{
				return SparePoolField;
			}
			set
			{
				SparePoolField = value;
			}
		}		
		/// <summary>
		///  Striping type. Possible values: &lt;byaggregate&gt;, &lt;bydisk&gt;.
		///  Type: StripingType <br />
		///  
		/// </summary>
		[XmlElement("striping")]
		public string Striping
		{
			get
			{
				return StripingField;
			}
			set
			{
				StripingField = value;
			}
		}
	}

	[XmlRoot("results")]
	public partial class AggrCreateResult : ApiResult
	{
		private DiskInfo[] BadDisksField;
		private global::GaldaLor.Filer.Aggr.WarningCode[] PreCheckResultsField;
	
		/// <summary>
		///   If aggregate creation failed because one or more disks has been detected
		///  as bad, this element contains the name of the offending disk(s). Type:
		///  DiskInfo <br />
		///  
		/// </summary>
		[XmlArray("bad-disks")]
		[XmlArrayItem("disk-info")]
		public DiskInfo[] BadDisks
		{
			get
			{
				// Filled only when creation failed on bad disks. Null when the response carries no
				// bad-disks element.
				return BadDisksField;
			}
			set
			{
				BadDisksField = value;
			}
		}		
		/// <summary>
		///   If pre-check was set to <code>true</code>, this element contains
		///  a list of warnings that show the possible warnings that will show during
		///  aggregate creation along with provision to fix those warnings.
		///  Type: WarningCode <br />
		///  
		/// </summary>
		[XmlArrayItem("warning-code")]
		[XmlArray("pre-check-results")]
		public global::GaldaLor.Filer.Aggr.WarningCode[] PreCheckResults
		{
			get
			{
				// Only populated for a request that set PreCheck to true.
				return PreCheckResultsField;
			}
			set
			{
				PreCheckResultsField = value;
			}
		}
	}
	
	[XmlRoot("aggr-autobalance-config")]
	public partial class AggrAutobalanceConfig : NaSerializable
	{
		private int? AvailableThresholdPercentField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AvailableThresholdPercentSpecified;
		private long HoldDurationAfterMoveField;
		private bool? IsEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsEnabledSpecified;
		private string MoveModeField;
		private long StatePollingIntervalField;
		private int? UnbalancedThresholdPercentField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UnbalancedThresholdPercentSpecified;
		private long? VolumeActivityThresholdField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VolumeActivityThresholdSpecified;
		private long VolumeInactiveDelayThresholdField;
	
		/// <summary>
		///   The available threshold percentage beyond which further aggregate relocation
		///  operations with an aggregate as a source will be disabled, thereby preventing
		///  it from getting any worse. Type: int <br />
		///  
		/// </summary>
		[XmlElement("available-threshold-percent")]
		public int? AvailableThresholdPercent
		{
			get
			{
				return AvailableThresholdPercentField;
			}
			set
			{
				AvailableThresholdPercentField = value;
				// A percentage, so 20 means 20 percent of available space.
				AvailableThresholdPercentSpecified = true;
			}
		}		
		/// <summary>
		///   Specifies the hold duration after completion of a relocation period for
		///  which a volume undergoing relocation is excluded from being picked up
		///  as a candidate for next relocation run. This behavior prevents volumes
		///  from being relocated back and forth between aggregates and helps in getting
		///  a full view of how the volume's workload is behaving after the relocation.
		///  A very high value does not harm the normal operation of the relocation
		///  algorithm. This is specified in minutes. Type: long <br />
		///  
		/// </summary>
		[XmlElement("hold-duration-after-move")]
		public long HoldDurationAfterMove
		{
			get
			{
				// Measured in minutes, while the polling and inactive-delay settings use seconds:
				// two hours is 120 here. The setter marks nothing as specified.
				return HoldDurationAfterMoveField;
			}
			set
			{
				HoldDurationAfterMoveField = value;
			}
		}		
		/// <summary>
		///   Aggregate relocation algorithm is enabled only if this variable is set
		///  to <code>true</code>. Type: Boolean <br />
		///  
		/// </summary>
		[XmlElement("is-enabled")]
		public bool? IsEnabled
		{
			get
			{
				return IsEnabledField;
			}
			set
			{
				IsEnabledField = value;
				// Relocation runs only when this is true.
				IsEnabledSpecified = true;
			}
		}		
		/// <summary>
		///  The manner in which a volume is moved from a source aggregate to a destination
		///  aggregate. Type: String <br />
		///  
		/// </summary>
		[XmlElement("move-mode")]
		public string MoveMode
		{
			get
			{
				return MoveModeField;
			}
			set
			{
				MoveModeField = value;
			}
		}		
		/// <summary>
		///   Specifies the polling interval for the aggregate relocation state. This
		///  is specified in seconds. Type: long <br />
		///  
		/// </summary>
		[XmlElement("state-polling-interval")]
		public long StatePollingInterval
		{
			get
			{
				// Measured in seconds, so a five-minute poll is 300.
				return StatePollingIntervalField;
			}
			set
			{
				StatePollingIntervalField = value;
			}
		}		
		/// <summary>
		///   Specifies the threshold percentage, with respect to the optimal value
		///  of ratio of each node's super aggregate's size to its remaining space,
		///  beyond which an aggregate relocation is declared as required. Type: int
		///  <br />
		///  
		/// </summary>
		[XmlElement("unbalanced-threshold-percent")]
		public int? UnbalancedThresholdPercent
		{
			get
			{
				return UnbalancedThresholdPercentField;
			}
			set
			{
				UnbalancedThresholdPercentField = value;
				// A percentage measured against the optimal size-to-free-space ratio.
				UnbalancedThresholdPercentSpecified = true;
			}
		}		
		/// <summary>
		///   Used by the balancing algorithm, specifies the average activity level
		///  for a source node above which volumes will not be moved from that node.
		///  Type: int <br />
		///  
		/// </summary>
		[XmlElement("volume-activity-threshold")]
		public long? VolumeActivityThreshold
		{
			get
			{
				return VolumeActivityThresholdField;
			}
			set
			{
				VolumeActivityThresholdField = value;
				// The server describes this element as int, but the property is a long.
				VolumeActivityThresholdSpecified = true;
			}
		}		
		/// <summary>
		///   Specifies the time duration for which a volume must be inactive before
		///  it becomes eligible for aggregate relocation in the relocation of oscillating
		///  volumes mode of volume relocation algorithm.
		///  If the most recent movement of a volume was from A1 to A2, A1 would be removed
		///  from the list of possible destinations for this volume, unless the volume
		///  has been inactive for the duration specified by this variable.
		///  A1 will again become a possible destination for the volume when this duration expires.
		///  This removal occurs for prevention of oscillation of the volume between A1
		///  and A2. This is specified in seconds. Type: long <br />
		///  
		/// </summary>		
		[XmlElement("volume-inactive-delay-threshold")]
		public long VolumeInactiveDelayThreshold
		{
			get
			{
				// Measured in seconds, so one hour of inactivity is 3600.
				return VolumeInactiveDelayThresholdField;
			}
			set
			{
				VolumeInactiveDelayThresholdField = value;
			}
		}
	}
}
