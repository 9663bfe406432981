namespace GaldaLor.Filer.Vserver.Volume
{
	using global::System.Xml.Serialization;
	using GaldaLor;
	
	
	/// <summary>
	///Input class for VolumeDestroy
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
	[XmlRoot("volume-destroy")]
	public partial class VolumeDestroy : NaApi<VolumeDestroyResult>
	{
		private string NameField;
		#region Public Properties
		/// <summary>
		///Indicates the name of the volume to be destroyed.
		///</summary>
		[XmlElement("name")]
		public string Name
		{
			// This is the only input this class sends; other destroy options stay at the server
			// defaults. Per its summary, unmount-and-offline defaults to true.
			get { return this.NameField; }
			set { this.NameField = value; }
		}

		#endregion
	}
}
