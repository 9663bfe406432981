using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Volume
{
	/// <summary>
	///  <p>Destroys the named volume.</p>
	/// </summary>
	[XmlRoot("volume-destroy")]
	public partial class VolumeDestroy : NaApi<VolumeDestroyResult>
	{
		private bool? ForceField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
		private string NameField;
	
		/// <summary>
		///   Force the destruction of the volume even if it is a non-root volume
		///  and there are files on it. If force option is not set, attempting to
		///  destroy a non-root volume that has files on it will fail. Type: Boolean
		///  <br />
		///  
		/// </summary>
		[XmlElement("force")]
		public bool? Force
		{
			get
			{
				return ForceField;
			}
			set
			{
				ForceField = value;
				// Without force, destroying a non-root volume that still holds files fails.
				// Assigning marks the flag as specified.
				ForceSpecified = true;
			}
		}		
		/// <summary>
		///   Name of the volume to be destroyed. Type: VolumeName <br />
		///  
		/// </summary>
		[XmlElement("name")]
		public string Name
		{
			get
			{
				return NameField;
			}
			set
			{
				// Required name of the volume to destroy.
				NameField = value;
			}
		}
	}

	/// <summary>
	/// Destroy returns no fields beyond those of ApiResult.
	/// </summary>
	[XmlRoot("results")]
	public class VolumeDestroyResult : ApiResult
	{
	
	}
	
}
