namespace GaldaLor.Filer.Vserver.Volume
{
	using System = global::System;
	//Given a Vserver, returns its root volume.
	[System.Xml.Serialization.XmlRoot("volume-get-root-name")]
	public class VolumeGetRootName : NaApi<VolumeGetRootNameResult>
	{

		#region API Callers

		#endregion

		#region API Execute Methods

		#endregion
	}

	[System.Xml.Serialization.XmlRoot("results")]
	public partial class VolumeGetRootNameResult : ApiResult
	{
		private string VolumeField;

		///<summary>
		///Name of the vserver's root volume.
		/// </summary>
		[System.Xml.Serialization.XmlElement("volume")]
		public string Volume
		{
			// The request class declares no fields and is not partial, so no other file adds any.
			// This reply carries only the root volume name.
			get { return VolumeField; }
			set { VolumeField = value; }
		}

		#region API Callers

		#endregion

		#region API Execute Methods

		#endregion
	}

}
