/*
 * Maps the record of one volume move to and from a volume-move-info element. The record covers
 * where the volume moves from and to (aggregates and nodes), timing, progress, byte counts,
 * cutover counters, job identifiers and state strings. Every nullable value-type property declared
 * here has a public XmlIgnore Specified flag that its setter turns on, while the string properties
 * have none. The class only stores values; it computes no progress, duration or estimate from
 * them.
 */
namespace GaldaLor.Filer.Cluster.Volume
{
	using global::System;
	using global::System.Xml;
	using global::System.Xml.Serialization;
	using global::System.Xml.Schema;
	using global::System.Collections;
	using GaldaLor;
	using System = global::System;

	#region VolumeMoveInfo 
	[System.Xml.Serialization.XmlRootAttribute("volume-move-info", Namespace="", IsNullable=false)]
	public partial class VolumeMoveInfo : NaSerializable {
		/// <summary>
		/// Timestamps in this class are int? values; int's range ends at 2147483647, so a larger
		/// number in the element cannot be read into this field.
		/// </summary>
		private int? ActualCompletionTimestampField;
		/// <summary>
		/// Like every flag here, XmlIgnore keeps it out of the XML, while the Specified convention
		/// makes it decide whether actual-completion-timestamp is written.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ActualCompletionTimestampSpecified;
		/// <summary>
		/// Durations such as this one are long?, so unlike the timestamps they hold counts beyond
		/// int's range.
		/// </summary>
		private long? ActualDurationField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ActualDurationSpecified;
		private bool? BypassThrottlingField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BypassThrottlingSpecified;
		/// <summary>
		/// Byte counts use decimal?, which keeps whole values exact beyond long's range; the class
		/// does not check that BytesSent plus BytesRemaining matches any total.
		/// </summary>
		private decimal? BytesRemainingField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BytesRemainingSpecified;
		private decimal? BytesSentField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BytesSentSpecified;
		/// <summary>
		/// CompletionCode is numeric while CompletionStatus is a string; both are stored as
		/// received and are not tied to each other.
		/// </summary>
		private decimal? CompletionCodeField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CompletionCodeSpecified;
		/// <summary>
		/// CompletionStatus, like the other string properties, is omitted from the output when null
		/// and stays null when its element is missing from the input.
		/// </summary>
		private String CompletionStatusField;
		private String CutoverActionField;
		/// <summary>
		/// The cutover counters mix long? (attempted, hard-deferred and soft-deferred counts) and
		/// int? (attempts and window), and each is paired with its own Specified flag.
		/// </summary>
		private long? CutoverAttemptedCountField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CutoverAttemptedCountSpecified;
		private int? CutoverAttemptsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CutoverAttemptsSpecified;
		private long? CutoverHardDeferredCountField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CutoverHardDeferredCountSpecified;
		private int? CutoverTriggerTimestampField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CutoverTriggerTimestampSpecified;
		/// <summary>
		/// CutoverWindow is an int? with no unit stated in this class; it is stored as given.
		/// </summary>
		private int? CutoverWindowField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CutoverWindowSpecified;
		private long? CutoversSoftDeferredCountField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CutoversSoftDeferredCountSpecified;
		/// <summary>
		/// The destination and source aggregate and node names are four independent strings;
		/// nothing here checks that source and destination differ.
		/// </summary>
		private String DestinationAggregateField;
		private String DestinationNodeField;
		private String DetailsField;
		/// <summary>
		/// EstimatedCompletionTime and EstimatedRemainingDuration are kept as delivered; neither is
		/// recalculated from the other or from StartTimestamp.
		/// </summary>
		private int? EstimatedCompletionTimeField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EstimatedCompletionTimeSpecified;
		private long? EstimatedRemainingDurationField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EstimatedRemainingDurationSpecified;
		/// <summary>
		/// ExecutionProgress is a string, separate from the numeric PercentComplete, and the class
		/// keeps both without deriving one from the other.
		/// </summary>
		private String ExecutionProgressField;
		private String InternalStateField;
		/// <summary>
		/// JobId is decimal? and JobUuid is a string, so a record can carry both forms of job
		/// identity, either one, or neither.
		/// </summary>
		private decimal? JobIdField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JobIdSpecified;
		private String JobUuidField;
		/// <summary>
		/// LastCutoverTriggerTimestamp sits beside CutoverTriggerTimestamp; both are flagged int?
		/// values, and nothing here orders or compares them.
		/// </summary>
		private int? LastCutoverTriggerTimestampField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LastCutoverTriggerTimestampSpecified;
		/// <summary>
		/// ManagingNode is a further node-name string, independent of SourceNode and
		/// DestinationNode.
		/// </summary>
		private String ManagingNodeField;
		/// <summary>
		/// A three-state bool: true, false, or null when moved-by-autobalance was absent, and in
		/// that last case MovedByAutobalanceSpecified stays false.
		/// </summary>
		private bool? MovedByAutobalanceField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MovedByAutobalanceSpecified;
		/// <summary>
		/// PercentComplete is an int? with no range check, so values outside 0 to 100 are accepted
		/// as read.
		/// </summary>
		private int? PercentCompleteField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PercentCompleteSpecified;
		/// <summary>
		/// Phase, State and InternalState are free strings with no enum behind them in this class.
		/// </summary>
		private String PhaseField;
		/// <summary>
		/// PriorIssues is stored as one string, not as a list.
		/// </summary>
		private String PriorIssuesField;
		private String ReplicationThroughputField;
		/// <summary>
		/// BypassThrottling and SkipDeltaCalculation are the other bool? fields, and both are
		/// flagged on assignment like the numeric ones.
		/// </summary>
		private bool? SkipDeltaCalculationField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SkipDeltaCalculationSpecified;
		private String SourceAggregateField;
		private String SourceNodeField;
		private int? StartTimestampField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool StartTimestampSpecified;
		private String StateField;
		private String VolumeField;
		private String VolumeInstanceUuidField;
		private String VserverField;
		#region actual-completion-timestamp 
		[System.Xml.Serialization.XmlElementAttribute("actual-completion-timestamp")]
		public int? ActualCompletionTimestamp { 
			get { return this.ActualCompletionTimestampField; } 
			set { 
				this.ActualCompletionTimestampField = value; 
				// The flag follows any assignment, null included; a caller who sets null and wants
				// the element left out must also set ActualCompletionTimestampSpecified to false.
				ActualCompletionTimestampSpecified = true;
			} 
		}
		#endregion
		#region actual-duration 
		[System.Xml.Serialization.XmlElementAttribute("actual-duration")]
		public long? ActualDuration { 
			get { return this.ActualDurationField; } 
			set { 
				this.ActualDurationField = value; 
				ActualDurationSpecified = true;
			} 
		}
		#endregion
		#region bypass-throttling 
		[System.Xml.Serialization.XmlElementAttribute("bypass-throttling")]
		public bool? BypassThrottling { 
			get { return this.BypassThrottlingField; } 
			set { 
				this.BypassThrottlingField = value; 
				BypassThrottlingSpecified = true;
			} 
		}
		#endregion
		#region bytes-remaining 
		[System.Xml.Serialization.XmlElementAttribute("bytes-remaining")]
		public decimal? BytesRemaining { 
			get { return this.BytesRemainingField; } 
			// Setting BytesRemaining does not touch BytesSent or its flag; each value and its flag
			// change independently of the other pairs.
			set { 
				this.BytesRemainingField = value; 
				BytesRemainingSpecified = true;
			} 
		}
		#endregion
		#region bytes-sent 
		[System.Xml.Serialization.XmlElementAttribute("bytes-sent")]
		public decimal? BytesSent { 
			get { return this.BytesSentField; } 
			set { 
				this.BytesSentField = value; 
				BytesSentSpecified = true;
			} 
		}
		#endregion
		#region completion-code 
		[System.Xml.Serialization.XmlElementAttribute("completion-code")]
		public decimal? CompletionCode { 
			get { return this.CompletionCodeField; } 
			set { 
				this.CompletionCodeField = value; 
				CompletionCodeSpecified = true;
			} 
		}
		#endregion
		#region completion-status 
		[System.Xml.Serialization.XmlElementAttribute("completion-status")]
		public String CompletionStatus { 
			get { return this.CompletionStatusField; } 
			set { this.CompletionStatusField = value; }
		}
		#endregion
		#region cutover-action 
		[System.Xml.Serialization.XmlElementAttribute("cutover-action")]
		public String CutoverAction { 
			get { return this.CutoverActionField; } 
			set { this.CutoverActionField = value; }
		}
		#endregion
		#region cutover-attempted-count 
		[System.Xml.Serialization.XmlElementAttribute("cutover-attempted-count")]
		public long? CutoverAttemptedCount { 
			get { return this.CutoverAttemptedCountField; } 
			set { 
				this.CutoverAttemptedCountField = value; 
				CutoverAttemptedCountSpecified = true;
			} 
		}
		#endregion
		#region cutover-attempts 
		[System.Xml.Serialization.XmlElementAttribute("cutover-attempts")]
		public int? CutoverAttempts { 
			get { return this.CutoverAttemptsField; } 
			set { 
				this.CutoverAttemptsField = value; 
				CutoverAttemptsSpecified = true;
			} 
		}
		#endregion
		#region cutover-hard-deferred-count 
		[System.Xml.Serialization.XmlElementAttribute("cutover-hard-deferred-count")]
		public long? CutoverHardDeferredCount { 
			get { return this.CutoverHardDeferredCountField; } 
			set { 
				this.CutoverHardDeferredCountField = value; 
				CutoverHardDeferredCountSpecified = true;
			} 
		}
		#endregion
		#region cutover-trigger-timestamp 
		[System.Xml.Serialization.XmlElementAttribute("cutover-trigger-timestamp")]
		public int? CutoverTriggerTimestamp { 
			get { return this.CutoverTriggerTimestampField; } 
			set { 
				this.CutoverTriggerTimestampField = value; 
				CutoverTriggerTimestampSpecified = true;
			} 
		}
		#endregion
		#region cutover-window 
		[System.Xml.Serialization.XmlElementAttribute("cutover-window")]
		public int? CutoverWindow { 
			get { return this.CutoverWindowField; } 
			set { 
				this.CutoverWindowField = value; 
				CutoverWindowSpecified = true;
			} 
		}
		#endregion
		#region cutovers-soft-deferred-count 
		[System.Xml.Serialization.XmlElementAttribute("cutovers-soft-deferred-count")]
		public long? CutoversSoftDeferredCount { 
			get { return this.CutoversSoftDeferredCountField; } 
			set { 
				this.CutoversSoftDeferredCountField = value; 
				CutoversSoftDeferredCountSpecified = true;
			} 
		}
		#endregion
		#region destination-aggregate 
		[System.Xml.Serialization.XmlElementAttribute("destination-aggregate")]
		public String DestinationAggregate { 
			get { return this.DestinationAggregateField; } 
			set { this.DestinationAggregateField = value; }
		}
		#endregion
		#region destination-node 
		[System.Xml.Serialization.XmlElementAttribute("destination-node")]
		public String DestinationNode { 
			get { return this.DestinationNodeField; } 
			set { this.DestinationNodeField = value; }
		}
		#endregion
		#region details 
		[System.Xml.Serialization.XmlElementAttribute("details")]
		public String Details { 
			get { return this.DetailsField; } 
			set { this.DetailsField = value; }
		}
		#endregion
		#region estimated-completion-time 
		[System.Xml.Serialization.XmlElementAttribute("estimated-completion-time")]
		public int? EstimatedCompletionTime { 
			get { return this.EstimatedCompletionTimeField; } 
			set { 
				this.EstimatedCompletionTimeField = value; 
				EstimatedCompletionTimeSpecified = true;
			} 
		}
		#endregion
		#region estimated-remaining-duration 
		[System.Xml.Serialization.XmlElementAttribute("estimated-remaining-duration")]
		public long? EstimatedRemainingDuration { 
			get { return this.EstimatedRemainingDurationField; } 
			set { 
				this.EstimatedRemainingDurationField = value; 
				EstimatedRemainingDurationSpecified = true;
			} 
		}
		#endregion
		#region execution-progress 
		[System.Xml.Serialization.XmlElementAttribute("execution-progress")]
		public String ExecutionProgress { 
			get { return this.ExecutionProgressField; } 
			set { this.ExecutionProgressField = value; }
		}
		#endregion
		#region internal-state 
		[System.Xml.Serialization.XmlElementAttribute("internal-state")]
		public String InternalState { 
			get { return this.InternalStateField; } 
			set { this.InternalStateField = value; }
		}
		#endregion
		#region job-id 
		/// <summary>
		/// decimal? keeps large job ids exact, and JobIdSpecified marks whether job-id takes part
		/// in the XML.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("job-id")]
		public decimal? JobId { 
			get { return this.JobIdField; } 
			set { 
				this.JobIdField = value; 
				JobIdSpecified = true;
			} 
		}
		#endregion
		#region job-uuid 
		/// <summary>
		/// JobUuid has no flag because it is a reference type; when it is null its element is
		/// simply not written.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("job-uuid")]
		public String JobUuid { 
			get { return this.JobUuidField; } 
			set { this.JobUuidField = value; }
		}
		#endregion
		#region last-cutover-trigger-timestamp 
		[System.Xml.Serialization.XmlElementAttribute("last-cutover-trigger-timestamp")]
		public int? LastCutoverTriggerTimestamp { 
			get { return this.LastCutoverTriggerTimestampField; } 
			set { 
				this.LastCutoverTriggerTimestampField = value; 
				LastCutoverTriggerTimestampSpecified = true;
			} 
		}
		#endregion
		#region managing-node 
		[System.Xml.Serialization.XmlElementAttribute("managing-node")]
		public String ManagingNode { 
			get { return this.ManagingNodeField; } 
			set { this.ManagingNodeField = value; }
		}
		#endregion
		#region moved-by-autobalance 
		[System.Xml.Serialization.XmlElementAttribute("moved-by-autobalance")]
		public bool? MovedByAutobalance { 
			get { return this.MovedByAutobalanceField; } 
			set { 
				this.MovedByAutobalanceField = value; 
				MovedByAutobalanceSpecified = true;
			} 
		}
		#endregion
		#region percent-complete 
		[System.Xml.Serialization.XmlElementAttribute("percent-complete")]
		public int? PercentComplete { 
			get { return this.PercentCompleteField; } 
			set { 
				this.PercentCompleteField = value; 
				PercentCompleteSpecified = true;
			} 
		}
		#endregion
		#region phase 
		[System.Xml.Serialization.XmlElementAttribute("phase")]
		public String Phase { 
			get { return this.PhaseField; } 
			set { this.PhaseField = value; }
		}
		#endregion
		#region prior-issues 
		[System.Xml.Serialization.XmlElementAttribute("prior-issues")]
		public String PriorIssues { 
			get { return this.PriorIssuesField; } 
			set { this.PriorIssuesField = value; }
		}
		#endregion
		#region replication-throughput 
		/// <summary>
		/// ReplicationThroughput is text, so any unit suffix stays inside the string and is not
		/// parsed.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("replication-throughput")]
		public String ReplicationThroughput { 
			get { return this.ReplicationThroughputField; } 
			set { this.ReplicationThroughputField = value; }
		}
		#endregion
		#region skip-delta-calculation 
		[System.Xml.Serialization.XmlElementAttribute("skip-delta-calculation")]
		public bool? SkipDeltaCalculation { 
			get { return this.SkipDeltaCalculationField; } 
			// When the skip-delta-calculation element is absent, the setter never runs, so the
			// flag keeps its false default and the value stays null.
			set { 
				this.SkipDeltaCalculationField = value; 
				SkipDeltaCalculationSpecified = true;
			} 
		}
		#endregion
		#region source-aggregate 
		[System.Xml.Serialization.XmlElementAttribute("source-aggregate")]
		public String SourceAggregate { 
			get { return this.SourceAggregateField; } 
			set { this.SourceAggregateField = value; }
		}
		#endregion
		#region source-node 
		[System.Xml.Serialization.XmlElementAttribute("source-node")]
		public String SourceNode { 
			get { return this.SourceNodeField; } 
			set { this.SourceNodeField = value; }
		}
		#endregion
		#region start-timestamp 
		[System.Xml.Serialization.XmlElementAttribute("start-timestamp")]
		public int? StartTimestamp { 
			get { return this.StartTimestampField; } 
			set { 
				this.StartTimestampField = value; 
				// StartTimestamp is flagged by its setter like the other int? timestamps;
				// comparing it with ActualCompletionTimestamp is left to the code that reads this
				// record.
				StartTimestampSpecified = true;
			} 
		}
		#endregion
		#region state 
		[System.Xml.Serialization.XmlElementAttribute("state")]
		public String State { 
			get { return this.StateField; } 
			set { this.StateField = value; }
		}
		#endregion
		#region volume 
		[System.Xml.Serialization.XmlElementAttribute("volume")]
		public String Volume { 
			get { return this.VolumeField; } 
			set { this.VolumeField = value; }
		}
		#endregion
		#region volume-instance-uuid 
		[System.Xml.Serialization.XmlElementAttribute("volume-instance-uuid")]
		public String VolumeInstanceUuid { 
			get { return this.VolumeInstanceUuidField; } 
			set { this.VolumeInstanceUuidField = value; }
		}
		#endregion
		#region vserver 
		/// <summary>
		/// Vserver ends the record; like the other strings it has no Specified flag and is left out
		/// of the output when null.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("vserver")]
		public String Vserver { 
			get { return this.VserverField; } 
			set { this.VserverField = value; }
		}
		#endregion
	}
	#endregion
}
