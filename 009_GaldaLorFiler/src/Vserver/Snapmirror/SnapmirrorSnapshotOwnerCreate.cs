namespace GaldaLor.Filer.Vserver.Snapmirror
{
	using global::System.Xml.Serialization;
	using GaldaLor;
	
	
	/// <summary>
	///Input class for SnapmirrorSnapshotOwnerCreate
	///<para/>
	///Adds the specified owner on the specified Snapshot copy.
	///<para/>
	///This ensures that the Snapshot copy  is not deleted by the Snapshot head  
	///delete thread, in the source system, when the Snapshot copy exceeds its TTL.  
	///The snapshot owner must be unique for a specified snapshot  
	///copy on a specified volume and vserver.
	///<para/>
	///If the specified snapshot copy does not exist, or the owner  
	///already exists, then it is an error.
	///<para/>
	///INPUTS:
	///<para/>
	///snapshot (string): Name of the Snapshot copy.
	///snapshot-owner-name (string): Name of the Snapshot copy owner.
	///volume (string): Name of the volume.
	///vserver (string): Name of the vserver.
	///</summary>
	///
	[XmlRoot("snapmirror-snapshot-owner-create")]
	public partial class SnapmirrorSnapshotOwnerCreate : NaApi<SnapmirrorSnapshotOwnerCreateResult>
	{
		private string SnapshotField;
		private string SnapshotOwnerNameField;
		private string VolumeField;
		private string VserverField;
		#region Public Properties
		/// <summary>
		///Name of the Snapshot copy.
		///</summary>
		[XmlElement("snapshot")]
		public string Snapshot
		{
			// The snapshot must already exist, or the call fails.
			get { return this.SnapshotField; }
			set { this.SnapshotField = value; }
		}
		
		/// <summary>
		///Name of the Snapshot copy owner.
		///</summary>
		[XmlElement("snapshot-owner-name")]
		public string SnapshotOwnerName
		{
			// Must be unique for this snapshot, volume and vserver. Adding an owner that already
			// exists fails. The owner keeps the source system from deleting the snapshot when it
			// exceeds its TTL.
			get { return this.SnapshotOwnerNameField; }
			set { this.SnapshotOwnerNameField = value; }
		}
		
		/// <summary>
		///Name of the volume.
		///</summary>
		[XmlElement("volume")]
		public string Volume
		{
			// Together with Snapshot and Vserver, this identifies which copy gets the owner.
			get { return this.VolumeField; }
			set { this.VolumeField = value; }
		}
		
		/// <summary>
		///Name of the vserver.
		///</summary>
		[XmlElement("vserver")]
		public string Vserver
		{
			get { return this.VserverField; }
			set { this.VserverField = value; }
		}

		#endregion
	}
}
