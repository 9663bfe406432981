using System.Xml.Serialization;
using System;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Volume
{
	[XmlRoot("volume-autobalance-info")]
	public partial class VolumeAutobalanceInfo : NaSerializable
	{
		private string ProgressField;
		private string StateField;
		private string StorageServiceField;
		private decimal TargetBytesField;
		private decimal TransferredBytesField;
		private Nullable<long> TransferredPercentField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TransferredPercentSpecified;
		private string VolumeNameField;
		private string VserverNameField;
		/// <summary>
		/// The progress of rebalancing this volume.
		/// </summary>
		[XmlElement(@"progress")]
		public string Progress
		{
			// Free text, not a number; use TransferredPercent or TransferredBytes for arithmetic.
			get { return this.ProgressField; }
			set { this.ProgressField = value; }
		}

		/// <summary>
		/// State of autobalancing for this volume.
		/// Possible values:
		/// <ul>
		/// <li> eligible -
		///        Either an aggregate that is a member of a rebalancing group has just been added or has just
		///        resumed after being offline, or a volume that was a member of a rebalancing group has just been re-mounted.
		/// <li> evaluating -
		///        With the addition of a new aggregate to a rebalancing group, or with the re-mounting of a volume,
		///        evaluation has begun on that group.
		/// <li> none -
		///        This volume is not currently a member of any rebalancing group.
		/// <li> not balanced -
		///        Activity on the rebalancing group has prompted evaluation, and it has been determined that one or more volumes in the group should be moved.
		/// <li> queued -
		///        A group that prompted evaluation and was deemed to be "not balanced" has been placed in a queue to await resources.
		/// <li> resting -
		///        A "not balanced" group has either begun the process of moving a volume, or has been announced to be "not urgent" and is waiting the next evaluation cycle.
		/// <li> source -
		///        More than one volume is getting ready to be balanced.
		/// <li> source-selection -
		///        This volume is in the process of getting ready to be rebalanced.
		/// <li> vacant -
		///        A rebalancing group member has been removed, and evaluation of the rebalancing group is about to start.
		/// <li> verifying -
		///        The rebalancing group is being analyzed to determine if it is not balanced.
		/// </ul>
		/// </summary>
		[XmlElement(@"state")]
		public string State
		{
			// Several values contain a space, such as "not balanced", so match the whole string
			// rather than splitting on whitespace.
			get { return this.StateField; }
			set { this.StateField = value; }
		}

		/// <summary>
		/// The type of workload expected to be processed by the volume.
		/// This must be one of the following:
		/// - PERFORMANCE, which indicates a heavily accessed or latency-sensitive volume.
		/// - CAPACITY, which indicates a rarely accessed volume that is not latency-sensitive.
		/// - UNKNOWN, which indicates that there is insufficient information to decide which of the above categories is applicable.
		/// </summary>
		[XmlElement(@"storage-service")]
		public string StorageService
		{
			// Expected to be exactly PERFORMANCE, CAPACITY or UNKNOWN, in uppercase, unlike the
			// lowercase State values.
			get { return this.StorageServiceField; }
			set { this.StorageServiceField = value; }
		}

		/// <summary>
		/// The amount of data, in bytes, that this volume expects to use over the next hour.
		/// </summary>
		[XmlElement(@"target-bytes")]
		public decimal TargetBytes
		{
			// A forecast for the next hour, not the volume size; a plain decimal, so it cannot
			// mark itself absent.
			get { return this.TargetBytesField; }
			set { this.TargetBytesField = value; }
		}

		/// <summary>
		/// The data, in bytes, that has been copied so far by the job managing the move of this volume.
		/// </summary>
		[XmlElement(@"transferred-bytes")]
		public decimal TransferredBytes
		{
			// Counts bytes copied so far by the move job; for example 5368709120 is 5 GiB.
			get { return this.TransferredBytesField; }
			set { this.TransferredBytesField = value; }
		}

		/// <summary>
		/// The percent of the movement process that is currently complete.
		/// </summary>
		[XmlElement(@"transferred-percent")]
		public Nullable<long> TransferredPercent
		{
			// Assigning, even null, sets TransferredPercentSpecified true. A value of 25 means a
			// quarter of the move is done.
			get { return this.TransferredPercentField; }
			set { this.TransferredPercentField = value; this.TransferredPercentSpecified = true; }
		}

		/// <summary>
		/// The name of the volume.
		/// </summary>
		[XmlElement(@"volume-name")]
		public string VolumeName
		{
			get { return this.VolumeNameField; }
			set { this.VolumeNameField = value; }
		}

		/// <summary>
		/// The name of the Vserver that manages this volume.
		/// </summary>
		[XmlElement(@"vserver-name")]
		public string VserverName
		{
			get { return this.VserverNameField; }
			set { this.VserverNameField = value; }
		}
	}
}
