namespace GaldaLor.Filer.Vserver.Volume
{
	using global::System.Xml.Serialization;
	using GaldaLor;
	
	
	/// <summary>
	///Result object for VolumeSize 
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
	[XmlRoot("results")]
	public partial class VolumeSizeResult : ApiResult
	{
		private bool? IsFixedSizeFlexVolumeField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsFixedSizeFlexVolumeSpecified;
		private bool? IsReadonlyFlexVolumeField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsReadonlyFlexVolumeSpecified;
		private bool? IsReplicaFlexVolumeField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsReplicaFlexVolumeSpecified;
		private string VolumeSizeField;
		#region Public Properties
		/// <summary>
		///This specifies whether the volume is a fixed-size FlexVol volume.Possible values are:* true - volume is a fixed-size FlexVol.* false - volume is a normal FlexVol volume.This element will be returned only if the volume is a FlexVol volume.
		///</summary>
		[XmlElement("is-fixed-size-flex-volume")]
		public bool? IsFixedSizeFlexVolume
		{
			// This element and the two after it are returned only for FlexVol volumes. For other
			// volumes they stay unset.
			get { return this.IsFixedSizeFlexVolumeField; }
			set { this.IsFixedSizeFlexVolumeField = value; this.IsFixedSizeFlexVolumeSpecified = true; }
		}
		
		/// <summary>
		///This specifies whether the volume is a read-only FlexVol volume.Possible values are:* true - volume is a read-only FlexVol.* false - volume is a read-write FlexVol.This element will be returned only if the volume is a FlexVol volume.
		///</summary>
		[XmlElement("is-readonly-flex-volume")]
		public bool? IsReadonlyFlexVolume
		{
			get { return this.IsReadonlyFlexVolumeField; }
			set { this.IsReadonlyFlexVolumeField = value; this.IsReadonlyFlexVolumeSpecified = true; }
		}
		
		/// <summary>
		///This specifies whether the volume is a FlexClone volume.Possible values are:* true - volume is a FlexClone.* false - volume is not FlexClone.This element will be returned only if the volume is a FlexVol volume.
		///</summary>
		[XmlElement("is-replica-flex-volume")]
		public bool? IsReplicaFlexVolume
		{
			get { return this.IsReplicaFlexVolumeField; }
			set { this.IsReplicaFlexVolumeField = value; this.IsReplicaFlexVolumeSpecified = true; }
		}
		
		/// <summary>
		///New size. This value is in uninterpreted format(e.g. "16k" or "32m")pending further parsing.This element is not returned if the volume is an infinitelyscalable compound aggregate.
		///</summary>
		[XmlElement("volume-size")]
		public string VolumeSize
		{
			// Holds an unparsed size string such as "16k" or "32m", which the caller must parse.
			// It is left out for an infinitely scalable compound aggregate.
			get { return this.VolumeSizeField; }
			set { this.VolumeSizeField = value; }
		}

		#endregion
	}
}
