/*
 * Maps the snapmirror-* calls and their replies onto XML elements for XmlSerializer. Each request
 * class takes its root element name from the call and is tied, through its NaApi type argument, to
 * the result class that reads the reply. Each result class reads a shared "results" root. Optional
 * numbers and booleans are Nullable fields, each paired with a public XmlIgnore'd bool ending in
 * Specified; the serializer writes the element only while that flag is true, and each such setter
 * raises it. Strings, arrays and nested objects have no flag and are left out when null.
 * SnapmirrorCrStatusCommInfo derives from NaSerializable and is neither a request nor a result.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Snapmirror
{
		/// <summary>
		/// Wire serializeable class
		/// </summary>

		[XmlRoot("snapmirror-snapshot-owner-get")]
		public partial class SnapmirrorSnapshotOwnerGet : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorSnapshotOwnerGetResult> {		
			/// <summary>
			/// These three members are plain strings with no Specified flags, so any of them left
			/// null is omitted from the request. A caller therefore sends only the identifiers it
			/// assigns.
			/// </summary>
			private string SnapshotField;
			private string VolumeField;
			private string VserverField;
			/// <summary>
			/// snapmirror-snapshot-owner-get / snapshot
			/// </summary>
			[XmlElement("snapshot")]
			public string Snapshot
			{
				get { return this.SnapshotField;  }
				// This setter only assigns the field and touches no flag, so setting the value
				// back to null is enough to drop the snapshot element again.
				set { this.SnapshotField = value; }
			}

			/// <summary>
			/// snapmirror-snapshot-owner-get / volume
			/// </summary>
			[XmlElement("volume")]
			public string Volume
			{
				get { return this.VolumeField;  }
				set { this.VolumeField = value; }
			}

			/// <summary>
			/// snapmirror-snapshot-owner-get / vserver
			/// </summary>
			[XmlElement("vserver")]
			public string Vserver
			{
				get { return this.VserverField;  }
				set { this.VserverField = value; }
			}
		}

			/// <summary>
			/// Result element for a call to method snapmirror-snapshot-owner-get
			/// </summary>
			[XmlRoot("results")]
			public partial class SnapmirrorSnapshotOwnerGetResult : GaldaLor.ApiResult {
				/// <summary>
				/// Holds the names read from snapshot-owner-names, one entry per
				/// snapshot-owner-name child. It stays null when the reply has no
				/// snapshot-owner-names element.
				/// </summary>
				private string[] SnapshotOwnerNamesField;
				/// <summary>
				/// results / snapshot-owner-names
				/// </summary>
				[XmlArrayItem("snapshot-owner-name")]
				[XmlArray("snapshot-owner-names")]
				public string[] SnapshotOwnerNames
				{
					// This can return null, because an absent wrapper element leaves the array
					// unassigned rather than empty, so iterating it needs a null check first.
					get { return this.SnapshotOwnerNamesField;  }
					set { this.SnapshotOwnerNamesField = value;}
				}

			}

	/// <summary>
	/// Wire serializeable class
	/// </summary>

	[XmlRoot("snapmirror-initialize-iter")]
	public partial class SnapmirrorInitializeIter : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorInitializeIterResult> {		
		/// <summary>
		/// Each Nullable field below is paired with a public XmlIgnore'd bool named after it with
		/// Specified appended. XmlSerializer writes the element only while that bool is true, so a
		/// value that is never assigned stays out of the request.
		/// </summary>
		private global::System.Nullable< global::System.Boolean > ContinueOnFailureField;
		/// <summary>
		/// Marked XmlIgnore so the flag itself never becomes an element. It has to be public
		/// because XmlSerializer only looks at public members when it applies the Specified
		/// convention.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
		private global::System.Nullable< global::System.Int64 > MaxFailureCountField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
		private global::System.Nullable< global::System.Int64 > MaxRecordsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private global::System.Nullable< global::System.Int64 > MaxTransferRateField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxTransferRateSpecified;
		/// <summary>
		/// Nested filter object with no flag. When it is null the query element is omitted;
		/// otherwise its own members are serialized inside a query element.
		/// </summary>
		private GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorInfo QueryField;
		private global::System.Nullable< global::System.Boolean > ReturnFailureListField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
		private global::System.Nullable< global::System.Boolean > ReturnSuccessListField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
		private string SourceSnapshotField;
		/// <summary>
		/// Tag and TransferPriority are free-form strings sent exactly as given. Neither is checked
		/// here, and a null value omits the element.
		/// </summary>
		private string TagField;
		private string TransferPriorityField;
		/// <summary>
		/// snapmirror-initialize-iter / continue-on-failure
		/// </summary>
		[XmlElement("continue-on-failure")]
		public global::System.Nullable< global::System.Boolean > ContinueOnFailure
		{
			get { return this.ContinueOnFailureField;  }
			// Raises the flag on every assignment, including null, so clearing the property leaves
			// ContinueOnFailureSpecified true. To drop the element again, the flag must be set
			// back to false directly.
			set { this.ContinueOnFailureField = value; this.ContinueOnFailureSpecified = true; }
		}

		/// <summary>
		/// snapmirror-initialize-iter / max-failure-count
		/// </summary>
		[XmlElement("max-failure-count")]
		public global::System.Nullable< global::System.Int64 > MaxFailureCount
		{
			get { return this.MaxFailureCountField;  }
			// Same pattern as above. For example, assigning 3 stores 3 and sets
			// MaxFailureCountSpecified, so max-failure-count is written with 3; if the property is
			// never assigned, the flag stays false and the element is absent.
			set { this.MaxFailureCountField = value; this.MaxFailureCountSpecified = true; }
		}

		/// <summary>
		/// snapmirror-initialize-iter / max-records
		/// </summary>
		[XmlElement("max-records")]
		public global::System.Nullable< global::System.Int64 > MaxRecords
		{
			get { return this.MaxRecordsField;  }
			// Values are stored as Int64 without any check, so zero or negative numbers pass
			// unchanged into the request.
			set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; }
		}

		/// <summary>
		/// snapmirror-initialize-iter / max-transfer-rate
		/// </summary>
		[XmlElement("max-transfer-rate")]
		public global::System.Nullable< global::System.Int64 > MaxTransferRate
		{
			get { return this.MaxTransferRateField;  }
			// As with the other flagged setters, the flag is only ever raised here and never
			// lowered.
			set { this.MaxTransferRateField = value; this.MaxTransferRateSpecified = true; }
		}

		/// <summary>
		/// snapmirror-initialize-iter / query
		/// </summary>
		[XmlElement("query")]
		public GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorInfo Query
		{
			get { return this.QueryField;  }
			set { this.QueryField = value; }
		}

		/// <summary>
		/// snapmirror-initialize-iter / return-failure-list
		/// </summary>
		[XmlElement("return-failure-list")]
		public global::System.Nullable< global::System.Boolean > ReturnFailureList
		{
			get { return this.ReturnFailureListField;  }
			// ReturnFailureList and ReturnSuccessList have separate flags. An assigned false is
			// sent as an explicit element, while an unassigned property sends nothing.
			set { this.ReturnFailureListField = value; this.ReturnFailureListSpecified = true; }
		}

		/// <summary>
		/// snapmirror-initialize-iter / return-success-list
		/// </summary>
		[XmlElement("return-success-list")]
		public global::System.Nullable< global::System.Boolean > ReturnSuccessList
		{
			get { return this.ReturnSuccessListField;  }
			set { this.ReturnSuccessListField = value; this.ReturnSuccessListSpecified = true; }
		}

		/// <summary>
		/// snapmirror-initialize-iter / source-snapshot
		/// </summary>
		[XmlElement("source-snapshot")]
		public string SourceSnapshot
		{
			get { return this.SourceSnapshotField;  }
			set { this.SourceSnapshotField = value; }
		}

		/// <summary>
		/// snapmirror-initialize-iter / tag
		/// </summary>
		[XmlElement("tag")]
		public string Tag
		{
			get { return this.TagField;  }
			set { this.TagField = value; }
		}

		/// <summary>
		/// snapmirror-initialize-iter / transfer-priority
		/// </summary>
		[XmlElement("transfer-priority")]
		public string TransferPriority
		{
			get { return this.TransferPriorityField;  }
			set { this.TransferPriorityField = value; }
		}
	}

	/// <summary>
	/// Result element for a call to method snapmirror-initialize-iter
	/// </summary>
	[XmlRoot("results")]
	public partial class SnapmirrorInitializeIterResult : GaldaLor.ApiResult {
		/// <summary>
		/// FailureList and SuccessList read arrays of SnapmirrorInitializeIterInfo from
		/// failure-list and success-list. Each stays null when its wrapper element is missing from
		/// the reply.
		/// </summary>
		private GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorInitializeIterInfo[] FailureListField;
		private string NextTagField;
		/// <summary>
		/// When the reply contains num-failed, this setter runs and sets NumFailedSpecified. The
		/// flag therefore records whether the reply carried the count, separately from the count's
		/// value.
		/// </summary>
		private global::System.Nullable< global::System.Int64 > NumFailedField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
		private global::System.Nullable< global::System.Int64 > NumSucceededField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
		private GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorInitializeIterInfo[] SuccessListField;
		/// <summary>
		/// results / failure-list
		/// </summary>
		[XmlArrayItem("snapmirror-initialize-iter-info")]
		[XmlArray("failure-list")]
		public GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorInitializeIterInfo[] FailureList
		{
			get { return this.FailureListField;  }
			set { this.FailureListField = value;}
		}

		/// <summary>
		/// results / next-tag
		/// </summary>
		[XmlElement("next-tag")]
		public string NextTag
		{
			// Read as a plain string; it stays null when the reply has no next-tag element.
			get { return this.NextTagField;  }
			set { this.NextTagField = value; }
		}

		/// <summary>
		/// results / num-failed
		/// </summary>
		[XmlElement("num-failed")]
		public global::System.Nullable< global::System.Int64 > NumFailed
		{
			get { return this.NumFailedField;  }
			// An absent num-failed leaves NumFailed null and NumFailedSpecified false, while a
			// zero that was actually sent gives 0 and true, so the two cases can be told apart.
			set { this.NumFailedField = value; this.NumFailedSpecified = true; }
		}

		/// <summary>
		/// results / num-succeeded
		/// </summary>
		[XmlElement("num-succeeded")]
		public global::System.Nullable< global::System.Int64 > NumSucceeded
		{
			get { return this.NumSucceededField;  }
			set { this.NumSucceededField = value; this.NumSucceededSpecified = true; }
		}

		/// <summary>
		/// results / success-list
		/// </summary>
		[XmlArrayItem("snapmirror-initialize-iter-info")]
		[XmlArray("success-list")]
		public GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorInitializeIterInfo[] SuccessList
		{
			get { return this.SuccessListField;  }
			set { this.SuccessListField = value;}
		}

	}

	/// <summary>
	/// Wire serializeable class
	/// </summary>

	[XmlRoot("snapmirror-initialize")]
	public partial class SnapmirrorInitialize : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorInitializeResult> {		
		/// <summary>
		/// An endpoint can be given either as cluster, vserver and volume strings or as location
		/// strings. All of these are plain strings sent only when non-null, and nothing here
		/// enforces which set is filled.
		/// </summary>
		private string DestinationClusterField;
		private string DestinationLocationField;
		private string DestinationVolumeField;
		private string DestinationVserverField;
		private global::System.Nullable< global::System.Int64 > MaxTransferRateField;
		/// <summary>
		/// MaxTransferRate is the only flagged member of this request, so it is the only element
		/// whose presence depends on a Specified flag rather than on null.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxTransferRateSpecified;
		private string SourceClusterField;
		private string SourceLocationField;
		private string SourceSnapshotField;
		private string SourceVolumeField;
		private string SourceVserverField;
		private string TransferPriorityField;
		/// <summary>
		/// snapmirror-initialize / destination-cluster
		/// </summary>
		[XmlElement("destination-cluster")]
		public string DestinationCluster
		{
			get { return this.DestinationClusterField;  }
			set { this.DestinationClusterField = value; }
		}

		/// <summary>
		/// snapmirror-initialize / destination-location
		/// </summary>
		[XmlElement("destination-location")]
		public string DestinationLocation
		{
			get { return this.DestinationLocationField;  }
			set { this.DestinationLocationField = value; }
		}

		/// <summary>
		/// snapmirror-initialize / destination-volume
		/// </summary>
		[XmlElement("destination-volume")]
		public string DestinationVolume
		{
			get { return this.DestinationVolumeField;  }
			set { this.DestinationVolumeField = value; }
		}

		/// <summary>
		/// snapmirror-initialize / destination-vserver
		/// </summary>
		[XmlElement("destination-vserver")]
		public string DestinationVserver
		{
			get { return this.DestinationVserverField;  }
			set { this.DestinationVserverField = value; }
		}

		/// <summary>
		/// snapmirror-initialize / max-transfer-rate
		/// </summary>
		[XmlElement("max-transfer-rate")]
		public global::System.Nullable< global::System.Int64 > MaxTransferRate
		{
			get { return this.MaxTransferRateField;  }
			// Example: assigning 1000 stores 1000 and sets the flag, so max-transfer-rate is
			// written with 1000 alongside whichever endpoint strings are non-null.
			set { this.MaxTransferRateField = value; this.MaxTransferRateSpecified = true; }
		}

		/// <summary>
		/// snapmirror-initialize / source-cluster
		/// </summary>
		[XmlElement("source-cluster")]
		public string SourceCluster
		{
			get { return this.SourceClusterField;  }
			set { this.SourceClusterField = value; }
		}

		/// <summary>
		/// snapmirror-initialize / source-location
		/// </summary>
		[XmlElement("source-location")]
		public string SourceLocation
		{
			get { return this.SourceLocationField;  }
			set { this.SourceLocationField = value; }
		}

		/// <summary>
		/// snapmirror-initialize / source-snapshot
		/// </summary>
		[XmlElement("source-snapshot")]
		public string SourceSnapshot
		{
			get { return this.SourceSnapshotField;  }
			set { this.SourceSnapshotField = value; }
		}

		/// <summary>
		/// snapmirror-initialize / source-volume
		/// </summary>
		[XmlElement("source-volume")]
		public string SourceVolume
		{
			get { return this.SourceVolumeField;  }
			set { this.SourceVolumeField = value; }
		}

		/// <summary>
		/// snapmirror-initialize / source-vserver
		/// </summary>
		[XmlElement("source-vserver")]
		public string SourceVserver
		{
			get { return this.SourceVserverField;  }
			set { this.SourceVserverField = value; }
		}

		/// <summary>
		/// snapmirror-initialize / transfer-priority
		/// </summary>
		[XmlElement("transfer-priority")]
		public string TransferPriority
		{
			get { return this.TransferPriorityField;  }
			set { this.TransferPriorityField = value; }
		}
	}

	/// <summary>
	/// Result element for a call to method snapmirror-initialize
	/// </summary>
	[XmlRoot("results")]
	public partial class SnapmirrorInitializeResult : GaldaLor.ApiResult {
		/// <summary>
		/// ResultErrorCode and ResultJobid are nullable and flagged, so their Specified bools show
		/// whether each was present. The message, operation id and status strings are simply null
		/// when absent.
		/// </summary>
		private global::System.Nullable< global::System.Int64 > ResultErrorCodeField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultErrorCodeSpecified;
		private string ResultErrorMessageField;
		/// <summary>
		/// The job id is held as a Decimal rather than an Int64, so values beyond the Int64 range
		/// can still be represented.
		/// </summary>
		private global::System.Nullable< global::System.Decimal > ResultJobidField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultJobidSpecified;
		private string ResultOperationIdField;
		private string ResultStatusField;
		/// <summary>
		/// results / result-error-code
		/// </summary>
		[XmlElement("result-error-code")]
		public global::System.Nullable< global::System.Int64 > ResultErrorCode
		{
			get { return this.ResultErrorCodeField;  }
			set { this.ResultErrorCodeField = value; this.ResultErrorCodeSpecified = true; }
		}

		/// <summary>
		/// results / result-error-message
		/// </summary>
		[XmlElement("result-error-message")]
		public string ResultErrorMessage
		{
			get { return this.ResultErrorMessageField;  }
			set { this.ResultErrorMessageField = value; }
		}

		/// <summary>
		/// results / result-jobid
		/// </summary>
		[XmlElement("result-jobid")]
		public global::System.Nullable< global::System.Decimal > ResultJobid
		{
			get { return this.ResultJobidField;  }
			set { this.ResultJobidField = value; this.ResultJobidSpecified = true; }
		}

		/// <summary>
		/// results / result-operation-id
		/// </summary>
		[XmlElement("result-operation-id")]
		public string ResultOperationId
		{
			get { return this.ResultOperationIdField;  }
			set { this.ResultOperationIdField = value; }
		}

		/// <summary>
		/// results / result-status
		/// </summary>
		[XmlElement("result-status")]
		public string ResultStatus
		{
			// ResultStatus is kept as raw text, and no mapping to a fixed set of values is done
			// here.
			get { return this.ResultStatusField;  }
			set { this.ResultStatusField = value; }
		}
	}

	/// <summary>
	/// Wire serializeable class
	/// </summary>
	[XmlRoot("snapmirror-cr-status-comm-info")]
	public partial class SnapmirrorCrStatusCommInfo : GaldaLor.NaSerializable {
		/// <summary>
		/// The two heartbeat times are non-nullable Int32 with no Specified flag, so they are
		/// always written and read back as 0 when the element is missing. The four strings are null
		/// when absent.
		/// </summary>
		private string HeartbeatRecoveryStepsField;
		private global::System.Int32 LastHeartbeatReceivedField;
		private global::System.Int32 LastHeartbeatSentField;
		private string PeerClusterField;
		private string PeerClusterUuidField;
		private string RemoteHeartbeatField;

		/// <summary>
		/// snapmirror-cr-status-comm-info / heartbeat-recovery-steps
		/// </summary>
		[XmlElement("heartbeat-recovery-steps")]
		public string HeartbeatRecoverySteps
		{
			get { return this.HeartbeatRecoveryStepsField;  }
			set { this.HeartbeatRecoveryStepsField = value; }
		}

		/// <summary>
		/// snapmirror-cr-status-comm-info / last-heartbeat-received
		/// </summary>
		[XmlElement("last-heartbeat-received")]
		public global::System.Int32 LastHeartbeatReceived
		{
			get { return this.LastHeartbeatReceivedField;  }
			// Plain assignment with no range check, so any Int32, including a negative value, is
			// accepted.
			set { this.LastHeartbeatReceivedField = value; }
		}

		/// <summary>
		/// snapmirror-cr-status-comm-info / last-heartbeat-sent
		/// </summary>
		[XmlElement("last-heartbeat-sent")]
		public global::System.Int32 LastHeartbeatSent
		{
			get { return this.LastHeartbeatSentField;  }
			set { this.LastHeartbeatSentField = value; }
		}

		/// <summary>
		/// snapmirror-cr-status-comm-info / peer-cluster
		/// </summary>
		[XmlElement("peer-cluster")]
		public string PeerCluster
		{
			get { return this.PeerClusterField;  }
			set { this.PeerClusterField = value; }
		}

		/// <summary>
		/// snapmirror-cr-status-comm-info / peer-cluster-uuid
		/// </summary>
		[XmlElement("peer-cluster-uuid")]
		public string PeerClusterUuid
		{
			get { return this.PeerClusterUuidField;  }
			set { this.PeerClusterUuidField = value; }
		}

		/// <summary>
		/// snapmirror-cr-status-comm-info / remote-heartbeat
		/// </summary>
		[XmlElement("remote-heartbeat")]
		public string RemoteHeartbeat
		{
			get { return this.RemoteHeartbeatField;  }
			set { this.RemoteHeartbeatField = value; }
		}

	}


	// snapmirror-cr-status-comm-info

	/// <summary>
	/// Wire serializeable class
	/// </summary>

	[XmlRoot("snapmirror-break")]
	public partial class SnapmirrorBreak : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorBreakResult> {		
		/// <summary>
		/// All nine members are strings without flags, so the request carries exactly those
		/// elements whose properties are non-null.
		/// </summary>
		private string DestinationClusterField;
		private string DestinationLocationField;
		private string DestinationVolumeField;
		private string DestinationVserverField;
		/// <summary>
		/// RestoreDestinationToSnapshot is the only member found in this request and not in
		/// SnapmirrorInitialize. Like the rest, it is a plain string and is left out when null.
		/// </summary>
		private string RestoreDestinationToSnapshotField;
		private string SourceClusterField;
		private string SourceLocationField;
		private string SourceVolumeField;
		private string SourceVserverField;
		/// <summary>
		/// snapmirror-break / destination-cluster
		/// </summary>
		[XmlElement("destination-cluster")]
		public string DestinationCluster
		{
			get { return this.DestinationClusterField;  }
			set { this.DestinationClusterField = value; }
		}

		/// <summary>
		/// snapmirror-break / destination-location
		/// </summary>
		[XmlElement("destination-location")]
		public string DestinationLocation
		{
			get { return this.DestinationLocationField;  }
			set { this.DestinationLocationField = value; }
		}

		/// <summary>
		/// snapmirror-break / destination-volume
		/// </summary>
		[XmlElement("destination-volume")]
		public string DestinationVolume
		{
			get { return this.DestinationVolumeField;  }
			set { this.DestinationVolumeField = value; }
		}

		/// <summary>
		/// snapmirror-break / destination-vserver
		/// </summary>
		[XmlElement("destination-vserver")]
		public string DestinationVserver
		{
			get { return this.DestinationVserverField;  }
			set { this.DestinationVserverField = value; }
		}

		/// <summary>
		/// snapmirror-break / restore-destination-to-snapshot
		/// </summary>
		[XmlElement("restore-destination-to-snapshot")]
		public string RestoreDestinationToSnapshot
		{
			get { return this.RestoreDestinationToSnapshotField;  }
			set { this.RestoreDestinationToSnapshotField = value; }
		}

		/// <summary>
		/// snapmirror-break / source-cluster
		/// </summary>
		[XmlElement("source-cluster")]
		public string SourceCluster
		{
			get { return this.SourceClusterField;  }
			set { this.SourceClusterField = value; }
		}

		/// <summary>
		/// snapmirror-break / source-location
		/// </summary>
		[XmlElement("source-location")]
		public string SourceLocation
		{
			get { return this.SourceLocationField;  }
			set { this.SourceLocationField = value; }
		}

		/// <summary>
		/// snapmirror-break / source-volume
		/// </summary>
		[XmlElement("source-volume")]
		public string SourceVolume
		{
			get { return this.SourceVolumeField;  }
			set { this.SourceVolumeField = value; }
		}

		/// <summary>
		/// snapmirror-break / source-vserver
		/// </summary>
		[XmlElement("source-vserver")]
		public string SourceVserver
		{
			get { return this.SourceVserverField;  }
			set { this.SourceVserverField = value; }
		}
	}

	/// <summary>
	/// Result element for a call to method snapmirror-break
	/// </summary>
	[XmlRoot("results")]
	public partial class SnapmirrorBreakResult : GaldaLor.ApiResult {
		/// <summary>
		/// The reply maps only result-operation-id; any other elements in the reply are not bound
		/// to a member of this class.
		/// </summary>
		private string ResultOperationIdField;
		/// <summary>
		/// results / result-operation-id
		/// </summary>
		[XmlElement("result-operation-id")]
		public string ResultOperationId
		{
			get { return this.ResultOperationIdField;  }
			set { this.ResultOperationIdField = value; }
		}

	}


}
