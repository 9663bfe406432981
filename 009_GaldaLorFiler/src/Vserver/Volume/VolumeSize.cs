namespace GaldaLor.Filer.Vserver.Volume
{
	using global::System.Xml.Serialization;
	using GaldaLor;
	
	
	/// <summary>
	///Input class for VolumeSize
	///<para/>
	///Change volume size
	///<para/>
	///DESCRIPTION
	///The volume-size API changes the size of units within
	///an existing volume. The units are specified by symbolic names.
	///The possible units are M/MB, G/GB, and T/TB for megabyte, gigabyte and
	///terrabyte respectively. A leading plus sign can be used to increase
	///the size of the specified volume.
	///<para/>
	///Inputs:
	///volume: volume name.
	///new-size: New size
	///</summary>
	///
	[XmlRoot("volume-size")]
	public partial class VolumeSize : NaApi<VolumeSizeResult>
	{
		private string NewSizeField;
		private string VolumeField;
		#region Public Properties
		/// <summary>
		///New size.
		///</summary>
		[XmlElement("new-size")]
		public string NewSize
		{
			// Sent as free text, so the unit suffix (M/MB, G/GB, T/TB) is not checked before
			// sending. A leading plus grows the volume by the given amount; for example, "+20GB"
			// adds 20 GB.
			get { return this.NewSizeField; }
			set { this.NewSizeField = value; }
		}
		
		/// <summary>
		///ame.
		///</summary>
		[XmlElement("volume")]
		public string Volume
		{
			// Names the existing volume whose size changes.
			get { return this.VolumeField; }
			set { this.VolumeField = value; }
		}

		#endregion
	}
}
