namespace GaldaLor.Filer.Vserver.Volume
{
	using global::System.Xml.Serialization;
	using GaldaLor;
	
	
	/// <summary>
	///Result object for VolumeDestroy 
	///<para/>
	///Destroy the volume
	///<para/>
	///DESCRIPTION
	///The volume-destroy API destroys the existing volume.
	///<para/>
	///INPUTS:
	///name: Indicates the name of the volume to be destroyed.
	///unmount-and-offline: Indicates whether to unmount and offline
	///the file system in order to guarantee that all in-core data is written to disk.
	///The default is 'true'.
	///volumes-waiting-for-replay: Name of flexvol that are waiting for replay
	///from vol destroy operation.
	///</summary>
	///
	[XmlRoot("results")]
	public partial class VolumeDestroyResult : ApiResult
	{
	}
}
