namespace GaldaLor.Filer.Cg
{
	using global::System.Xml.Serialization;
	using GaldaLor;
	
	
	/// <summary>
	///Input class for CgDelete
	///<para/>
	///Deletes the specified snapshot from the specified list of volumes
	///</summary>
	///
	[XmlRoot("cg-delete")]
	public partial class CgDelete : NaApi<CgDeleteResult>
	{
		private string SnapshotField;
		private string[] VolumesField;
		#region Public Properties
		/// <summary>
		///Name of the cg snapshot to delete
		///</summary>
		[XmlElement("snapshot")]
		public string Snapshot
		{
			// One snapshot name applies to every volume listed in Volumes.
			get { return this.SnapshotField; }
			set { this.SnapshotField = value; }
		}
		
		/// <summary>
		///List of volumes to delete the snapshot from
		///</summary>
		[XmlArray("volumes")]
		[XmlArrayItem("volume-name")]
		public string[] Volumes
		{
			// Written as <volumes> with one <volume-name> child per entry. The array order is kept
			// in the XML.
			get { return this.VolumesField; }
			set { this.VolumesField = value; }
		}

		#endregion
	}
}
