namespace GaldaLor.Filer.Vserver.Snapshot
{
	using global::System.Xml.Serialization;
	using GaldaLor;
	
	
	/// <summary>
	///Input class for SnapshotRestoreVolume
	///<para/>
	///Revert a volume's contents to what they were when a specified snapshot
	///was taken
	///<para/>
	///DESCRIPTION
	///The snapshot-restore-volume API modifies the 
	///contents of the specified volume to be identical to
	///the state the volume was in when the referenced
	///snapshot was taken.
	///Note that the system must not be in any mode that
	///might cause modification of the contents of the
	///volume (e.g. a scrub) for this operation to
	///succeed.  If any clones exist or are created for
	///the snapshot being restored-to, this call will fail
	///until all clones are deleted.
	///<para/>
	///INPUT PARAMETERS
	///volume:	Name of the volume on which snapshot
	///needs to be restored.
	///snapshot:	Name of the snapshot to which the
	///volume contents need to be restored.
	///snapshot-instance-uuid: UUID of the snapshot to which the volume contents
	///need to be restored.
	///</summary>
	///
	[XmlRoot("snapshot-restore-volume")]
	public partial class SnapshotRestoreVolume : NaApi<SnapshotRestoreVolumeResult>
	{
		private bool? PreserveLunIdsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PreserveLunIdsSpecified;
		private string SnapshotField;
		private string SnapshotInstanceUuidField;
		private string VolumeField;
		#region Public Properties
		/// <summary>
		///Specifies whether LUN IDs are to be preserved
		///during the restore operation or not.
		///If not provided, LUN IDs are not preserved.
		///If provided and set to "true", LUN IDs will not
		///be preserved; otherwise, it will be preserved.
		///</summary>
		[XmlElement("preserve-lun-ids")]
		public bool? PreserveLunIds
		{
			// Assigning any value, even false, sends the element. Leave it unassigned to send
			// nothing.
			get { return this.PreserveLunIdsField; }
			set { this.PreserveLunIdsField = value; this.PreserveLunIdsSpecified = true; }
		}
		
		/// <summary>
		///Name of the snapshot to which the
		///volume contents need to be restored.
		///</summary>
		[XmlElement("snapshot")]
		public string Snapshot
		{
			// Identifies the target snapshot by name, as SnapshotInstanceUuid does by UUID. The
			// restore fails while any clone of that snapshot exists, and also while the system is
			// in a mode that might modify the volume, such as a scrub.
			get { return this.SnapshotField; }
			set { this.SnapshotField = value; }
		}
		
		/// <summary>
		///UUID of the snapshot to which the volume contents
		///need to be restored.
		///</summary>
		[XmlElement("snapshot-instance-uuid")]
		public string SnapshotInstanceUuid
		{
			get { return this.SnapshotInstanceUuidField; }
			set { this.SnapshotInstanceUuidField = value; }
		}
		
		/// <summary>
		///Name of the volume on which snapshot
		///needs to be restored.
		///</summary>
		[XmlElement("volume")]
		public string Volume
		{
			// Names the volume whose contents are replaced with the snapshot's state.
			get { return this.VolumeField; }
			set { this.VolumeField = value; }
		}

		#endregion
	}
}
