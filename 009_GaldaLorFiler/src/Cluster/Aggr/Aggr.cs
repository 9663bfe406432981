/*
 * Defines the XML request and reply shapes for aggregate calls. Each request class derives from
 * NaApi with its reply class as the type argument, so the pairing is fixed at compile time. Every
 * reply class uses the root name results, which leaves that generic argument as the only thing
 * that tells the replies apart. The attribute classes derive from NaSerializable and hold
 * standalone attribute groups. Optional value-type members follow the XmlSerializer Specified
 * convention: a public flag, hidden from the XML, that the property setter raises and that decides
 * whether the element is written.
 */
using System.Xml;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Aggr
{
	[XmlRoot("aggr-verify-list-info")]
	public partial class AggrVerifyListInfo : NaApi<AggrVerifyListInfoResult>
	{
		/// <summary>
		/// A null aggregate name is not written, since XmlSerializer leaves out an element whose
		/// reference value is null.
		/// </summary>
		private string AggregateField;
		[XmlElement("aggregate")]
		public string Aggregate
		{
			get { return this.AggregateField; }
			set { this.AggregateField = value; }
		}
	}

	[XmlRoot("results")]
	public partial class AggrVerifyListInfoResult : ApiResult
	{
		private VerifyDetailInfo[] VerifyDetailsField;
		/// <summary>
		/// Read from a verify-details wrapper that holds one verify-detail-info element per array
		/// entry.
		/// </summary>
		[XmlArray("verify-details")]
		[XmlArrayItem("verify-detail-info")]
		public VerifyDetailInfo[] VerifyDetails
		{
			get { return this.VerifyDetailsField; }
			set { this.VerifyDetailsField = value; }
		}
	}

	[XmlRoot("aggr-striping-attributes")]
	public partial class AggrStripingAttributes : NaSerializable
	{
		private long? MemberCountField;
		/// <summary>
		/// XmlSerializer writes member-count only while this flag is true, and raises it itself
		/// when reading XML that contains the element; because the flag is public, it can be
		/// cleared by hand to drop a value that was already assigned.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MemberCountSpecified;
		[XmlElement("member-count")]
		public long? MemberCount
		{
			get { return this.MemberCountField; }
			// The setter raises the flag even when null is assigned, so MemberCount = null still
			// marks the element as specified.
			set { this.MemberCountField = value; this.MemberCountSpecified = true; }
		}
	}

	[XmlRoot("aggr-status-attributes")]
	public partial class AggrStatusAttributes : NaSerializable
	{
		private bool? Is64BitUpgradeInProgressField;
		/// <summary>
		/// Works like MemberCountSpecified: the flag, not the nullable value, decides whether
		/// is-64-bit-upgrade-in-progress is sent.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool Is64BitUpgradeInProgressSpecified;
		[XmlElement("is-64-bit-upgrade-in-progress")]
		public bool? Is64BitUpgradeInProgress
		{
			get { return this.Is64BitUpgradeInProgressField; }
			set { this.Is64BitUpgradeInProgressField = value; this.Is64BitUpgradeInProgressSpecified = true; }
		}
	}

	[XmlRoot("aggr-scrub-suspend")]
	public partial class AggrScrubSuspend : NaApi<AggrScrubSuspendResult>
	{
		private string AggregateField;
		/// <summary>
		/// Plex and raidgroup are optional strings next to the aggregate, and any left null is
		/// omitted from the request.
		/// </summary>
		private string PlexField;
		private string RaidgroupField;
		[XmlElement("aggregate")]
		public string Aggregate
		{
			get { return this.AggregateField; }
			set { this.AggregateField = value; }
		}

		[XmlElement("plex")]
		public string Plex
		{
			get { return this.PlexField; }
			set { this.PlexField = value; }
		}

		[XmlElement("raidgroup")]
		public string Raidgroup
		{
			get { return this.RaidgroupField; }
			set { this.RaidgroupField = value; }
		}
	}

	/// <summary>
	/// Declares no members of its own, so a reply read into it fills only what ApiResult defines.
	/// </summary>
	[XmlRoot("results")]
	public class AggrScrubSuspendResult : ApiResult
	{
	}

	[XmlRoot("aggr-performance-attributes")]
	public partial class AggrPerformanceAttributes : NaSerializable
	{
		/// <summary>
		/// free-space-realloc has no Specified flag and is written whenever it is non-null, while
		/// max-write-alloc-blocks is written only after its flag has been raised.
		/// </summary>
		private string FreeSpaceReallocField;
		private int? MaxWriteAllocBlocksField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxWriteAllocBlocksSpecified;
		[XmlElement("free-space-realloc")]
		public string FreeSpaceRealloc
		{
			get { return this.FreeSpaceReallocField; }
			set { this.FreeSpaceReallocField = value; }
		}

		[XmlElement("max-write-alloc-blocks")]
		public int? MaxWriteAllocBlocks
		{
			get { return this.MaxWriteAllocBlocksField; }
			set { this.MaxWriteAllocBlocksField = value; this.MaxWriteAllocBlocksSpecified = true; }
		}
	}

	[XmlRoot("aggr-autobalance-config-modify")]
	public partial class AggrAutobalanceConfigModify : NaApi<AggrAutobalanceConfigModifyResult>
	{
		/// <summary>
		/// Each nullable member in this class is paired with its own Specified flag, and the setter
		/// raises that flag, which is what lets the element into the request.
		/// </summary>
		private long? AvailableThresholdPercentField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AvailableThresholdPercentSpecified;
		/// <summary>
		/// HoldDurationAfterMove, StatePollingInterval and VolumeInactiveDelayThreshold are
		/// non-nullable longs with no Specified flag, so XmlSerializer writes them on every
		/// request. For example, a new instance with only IsEnabled = true set sends is-enabled as
		/// true plus those three elements as 0, while the other three nullable members and a null
		/// MoveMode stay out.
		/// </summary>
		private long HoldDurationAfterMoveField;
		private bool? IsEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsEnabledSpecified;
		private string MoveModeField;
		private long StatePollingIntervalField;
		private long? UnbalancedThresholdPercentField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UnbalancedThresholdPercentSpecified;
		private long? VolumeActivityThresholdField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VolumeActivityThresholdSpecified;
		private long VolumeInactiveDelayThresholdField;
		[XmlElement("available-threshold-percent")]
		public long? AvailableThresholdPercent
		{
			get { return this.AvailableThresholdPercentField; }
			set { this.AvailableThresholdPercentField = value; this.AvailableThresholdPercentSpecified = true; }
		}

		[XmlElement("hold-duration-after-move")]
		public long HoldDurationAfterMove
		{
			get { return this.HoldDurationAfterMoveField; }
			set { this.HoldDurationAfterMoveField = value; }
		}

		[XmlElement("is-enabled")]
		public bool? IsEnabled
		{
			get { return this.IsEnabledField; }
			set { this.IsEnabledField = value; this.IsEnabledSpecified = true; }
		}

		[XmlElement("move-mode")]
		public string MoveMode
		{
			get { return this.MoveModeField; }
			set { this.MoveModeField = value; }
		}

		[XmlElement("state-polling-interval")]
		public long StatePollingInterval
		{
			get { return this.StatePollingIntervalField; }
			set { this.StatePollingIntervalField = value; }
		}

		[XmlElement("unbalanced-threshold-percent")]
		public long? UnbalancedThresholdPercent
		{
			get { return this.UnbalancedThresholdPercentField; }
			set { this.UnbalancedThresholdPercentField = value; this.UnbalancedThresholdPercentSpecified = true; }
		}

		[XmlElement("volume-activity-threshold")]
		public long? VolumeActivityThreshold
		{
			get { return this.VolumeActivityThresholdField; }
			set { this.VolumeActivityThresholdField = value; this.VolumeActivityThresholdSpecified = true; }
		}

		[XmlElement("volume-inactive-delay-threshold")]
		public long VolumeInactiveDelayThreshold
		{
			get { return this.VolumeInactiveDelayThresholdField; }
			set { this.VolumeInactiveDelayThresholdField = value; }
		}
	}

	/// <summary>
	/// Has no members of its own; here it serves as the type argument of
	/// AggrAutobalanceConfigModify.
	/// </summary>
	[XmlRoot("results")]
	public class AggrAutobalanceConfigModifyResult : ApiResult
	{
	}

	[XmlRoot("aggr-autobalance-aggregate-state-get-iter")]
	public partial class AggrAutobalanceAggregateStateGetIter : NaApi<AggrAutobalanceAggregateStateGetIterResult>
	{
		/// <summary>
		/// Query and DesiredAttributes use AggrAutobalanceAggregateState, the same type the reply
		/// returns in AttributesList.
		/// </summary>
		private AggrAutobalanceAggregateState DesiredAttributesField;
		private long? MaxRecordsField;
		/// <summary>
		/// max-records is sent only after MaxRecords has been assigned, because that assignment
		/// raises this flag.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private AggrAutobalanceAggregateState QueryField;
		/// <summary>
		/// tag is a plain string that is sent when non-null, and the reply carries a string of the
		/// same kind in next-tag.
		/// </summary>
		private string TagField;
		[XmlElement("desired-attributes")]
		public AggrAutobalanceAggregateState DesiredAttributes
		{
			get { return this.DesiredAttributesField; }
			set { this.DesiredAttributesField = value; }
		}

		[XmlElement("max-records")]
		public long? MaxRecords
		{
			get { return this.MaxRecordsField; }
			set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; }
		}

		[XmlElement("query")]
		public AggrAutobalanceAggregateState Query
		{
			get { return this.QueryField; }
			set { this.QueryField = value; }
		}

		[XmlElement("tag")]
		public string Tag
		{
			get { return this.TagField; }
			set { this.TagField = value; }
		}
	}

	[XmlRoot("results")]
	public partial class AggrAutobalanceAggregateStateGetIterResult : ApiResult
	{
		/// <summary>
		/// Filled from an attributes-list wrapper of aggr-autobalance-aggregate-state elements.
		/// </summary>
		private AggrAutobalanceAggregateState[] AttributesListField;
		private string NextTagField;
		/// <summary>
		/// num-records has no Specified flag; if a reply lacks the element, the value keeps its
		/// default of null.
		/// </summary>
		private long? NumRecordsField;
		[XmlArray("attributes-list")]
		[XmlArrayItem("aggr-autobalance-aggregate-state")]
		public AggrAutobalanceAggregateState[] AttributesList
		{
			get { return this.AttributesListField; }
			set { this.AttributesListField = value; }
		}

		[XmlElement("next-tag")]
		public string NextTag
		{
			get { return this.NextTagField; }
			set { this.NextTagField = value; }
		}

		[XmlElement("num-records")]
		public long? NumRecords
		{
			get { return this.NumRecordsField; }
			set { this.NumRecordsField = value; }
		}
	}
}
