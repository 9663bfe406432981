namespace GaldaLor.Filer.Vserver.Snapmirror
{
	using global::System.Xml.Serialization;
	using GaldaLor;
	
	
	/// <summary>
	///Result object for SnapmirrorSnapshotOwnerCreate 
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
	[XmlRoot("results")]
	public partial class SnapmirrorSnapshotOwnerCreateResult : ApiResult
	{
	}
}
