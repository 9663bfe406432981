namespace GaldaLor.Filer.Vserver.Volume
{
	using global::System.Xml.Serialization;
	using GaldaLor;
	
	
	/// <summary>
	///Result object for VolumeOptionsListInfo 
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
	[XmlRoot("results")]
	public partial class VolumeOptionsListInfoResult : ApiResult
	{
		private VolumeOptionInfo[] OptionsField;
		#region Public Properties
		/// <summary>
		///List of options.
		///</summary>
		[XmlArray("options")]
		[XmlArrayItem("volume-option-info")]
		public VolumeOptionInfo[] Options
		{
			// Each <volume-option-info> child becomes one VolumeOptionInfo. A response without
			// <options> leaves this unset rather than empty.
			get { return this.OptionsField; }
			set { this.OptionsField = value; }
		}

		#endregion
	}
}
