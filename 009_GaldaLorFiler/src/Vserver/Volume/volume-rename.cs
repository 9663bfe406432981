using System;
using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Vserver.Volume
{
	///
	/// <summary>
	/// The volume-rename API renames a volume.
	/// </summary>
	///
	/// <param name='newVolumeName'>
	/// New name for the volume.
	/// </param>
	/// <param name='volume'>
	/// Name of the volume to be renamed.
	/// </param>
	///
	[XmlRoot("volume-rename")]
	public partial class VolumeRename : NaApi<VolumeRenameResult>
	{
		private String NewVolumeNameField;
		private String VolumeField;
		/// <summary>
		/// Name the volume takes after the call.
		/// </summary>
		[XmlElement("new-volume-name")]
		public String NewVolumeName
		{
			get { return NewVolumeNameField; }
			set { NewVolumeNameField = value; }
		}

		/// <summary>
		/// Current name of the volume to rename.
		/// </summary>
		[XmlElement("volume")]
		public String Volume
		{
			get { return VolumeField; }
			set { VolumeField = value; }
		}
	}
	
	/// <summary>
	/// Shares the results root name, and adds no members.
	/// </summary>
	[XmlRoot("results")]
	public class VolumeRenameResult : ApiResult
	{
	}
}
