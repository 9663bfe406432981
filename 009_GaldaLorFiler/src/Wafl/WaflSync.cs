using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Wafl
{

	/// <summary>
	///  Makes the specified volumes stable. The call returns after writing the data
	///  to stable storage.
	/// </summary>
	[XmlRoot("wafl-sync")]
	public partial class WaflSync : NaApi<WaflSyncResult>
	{
		private string[] VolumesField;
	
		/// <summary>
		///   Volume names. Type: String <br />
		///  
		/// </summary>
		[XmlArray("volumes")]
		[XmlArrayItem("volume-name")]
		public string[] Volumes
		{
			get
			{
				return VolumesField;
			}
			set
			{
				// Each name becomes a volume-name item. The call returns only once the data is on
				// stable storage.
				VolumesField = value;
			}
		}
	}

	/// <summary>
	/// A successful sync returns no fields beyond those of ApiResult.
	/// </summary>
	[XmlRoot("results")]
	public class WaflSyncResult : ApiResult
	{
	
	}
}
