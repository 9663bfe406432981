namespace GaldaLor.Filer.Vserver.Volume
{
	using global::System.Xml.Serialization;
	using GaldaLor;
	
	
	/// <summary>
	///Input class for VolumeOptionsListInfo
	///<para/>
	///Retrieve the options on the specified volume.
	///<para/>
	///DESCRIPTION
	///The volume-options-list-info API
	///retrieves the options on the specified volume.
	///<para/>
	///INPUT PARAMETERS
	///volume:	volume name.
	///<para/>
	///OUTPUT PARAMETERS
	///options:	List of options.
	///</summary>
	///
	[XmlRoot("volume-options-list-info")]
	public partial class VolumeOptionsListInfo : NaApi<VolumeOptionsListInfoResult>
	{
		private string VolumeField;
		#region Public Properties
		/// <summary>
		///olume name.
		///</summary>
		[XmlElement("volume")]
		public string Volume
		{
			// Names the volume whose options are listed.
			get { return this.VolumeField; }
			set { this.VolumeField = value; }
		}

		#endregion
	}
}
