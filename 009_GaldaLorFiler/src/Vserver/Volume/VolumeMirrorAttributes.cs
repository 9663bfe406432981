namespace GaldaLor.Filer.Vserver.Volume
{
	using global::System.Xml.Serialization;
	using GaldaLor;
	
	
	/// <summary>
	/// VolumeMirrorAttributes
	///</summary>
	[XmlRoot("volume-mirror-attributes")]
	public partial class VolumeMirrorAttributes : NaSerializable
	{
		private bool? IsDataProtectionMirrorField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsDataProtectionMirrorSpecified;
		private bool? IsLoadSharingMirrorField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsLoadSharingMirrorSpecified;
		private bool? IsMoveMirrorField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsMoveMirrorSpecified;
		private bool? IsReplicaVolumeField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsReplicaVolumeSpecified;
		private bool? MirrorTransferInProgressField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MirrorTransferInProgressSpecified;
		private int? RedirectSnapshotIdField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RedirectSnapshotIdSpecified;
		#region Public Properties
		/// <summary>
		///Indicates whether the volume is of type data-protection.
		///</summary>
		[XmlElement("is-data-protection-mirror")]
		public bool? IsDataProtectionMirror
		{
			get { return this.IsDataProtectionMirrorField; }
			set { this.IsDataProtectionMirrorField = value; this.IsDataProtectionMirrorSpecified = true; }
		}
		
		/// <summary>
		///Indicates whether the volume is of type load-sharing.
		///</summary>
		[XmlElement("is-load-sharing-mirror")]
		public bool? IsLoadSharingMirror
		{
			get { return this.IsLoadSharingMirrorField; }
			set { this.IsLoadSharingMirrorField = value; this.IsLoadSharingMirrorSpecified = true; }
		}
		
		/// <summary>
		///Indicates whether the volume is of type move.
		///</summary>
		[XmlElement("is-move-mirror")]
		public bool? IsMoveMirror
		{
			get { return this.IsMoveMirrorField; }
			set { this.IsMoveMirrorField = value; this.IsMoveMirrorSpecified = true; }
		}
		
		/// <summary>
		///Indicates whether the volume is of type replica.
		///</summary>
		[XmlElement("is-replica-volume")]
		public bool? IsReplicaVolume
		{
			get { return this.IsReplicaVolumeField; }
			set { this.IsReplicaVolumeField = value; this.IsReplicaVolumeSpecified = true; }
		}
		
		/// <summary>
		///Indicates whether a mirror transfer is in progress.
		///</summary>
		[XmlElement("mirror-transfer-in-progress")]
		public bool? MirrorTransferInProgress
		{
			get { return this.MirrorTransferInProgressField; }
			set { this.MirrorTransferInProgressField = value; this.MirrorTransferInProgressSpecified = true; }
		}
		
		/// <summary>
		///If this volume is a replica, this field contains
		///the snapshot id of the last snapshot transferred
		///to this volume.
		///Otherwise, the value of this field is 0.
		///</summary>
		[XmlElement("redirect-snapshot-id")]
		public int? RedirectSnapshotId
		{
			// Holds 0 when the volume is not a replica, so 0 does not identify a snapshot. Check
			// IsReplicaVolume before using it as a snapshot id.
			get { return this.RedirectSnapshotIdField; }
			set { this.RedirectSnapshotIdField = value; this.RedirectSnapshotIdSpecified = true; }
		}

		#endregion
	}
}
