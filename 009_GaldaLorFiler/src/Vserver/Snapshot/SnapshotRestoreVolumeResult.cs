namespace GaldaLor.Filer.Vserver.Snapshot
{
	using global::System.Xml.Serialization;
	using GaldaLor;
	
	
	/// <summary>
	///Result object for SnapshotRestoreVolume 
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
	[XmlRoot("results")]
	public partial class SnapshotRestoreVolumeResult : ApiResult
	{
	}
}
