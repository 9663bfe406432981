using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vfiler
{
	/// <summary>
	///  <p>Removes storage from a vFiler unit.</p>
	/// </summary>
	[XmlRoot("vfiler-remove-storage")]
	public partial class VfilerRemoveStorage : NaApi<VfilerRemoveStorageResult>
	{
		private string StoragePathField;
		private string VfilerField;
	
		/// <summary>
		///   Path of the storage to be removed Type: String <br />
		///  
		/// </summary>
		[XmlElement("storage-path")]
		public string StoragePath
		{
			get
			{
				return StoragePathField;
			}
			set
			{
				// Path of the storage to detach from the unit named in Vfiler.
				StoragePathField = value;
			}
		}		
		/// <summary>
		///   Name of the vFiler unit Type: VfilerName <br />
		///  
		/// </summary>
		[XmlElement("vfiler")]
		public string Vfiler
		{
			get
			{
				return VfilerField;
			}
			set
			{
				// Name of the vFiler unit that loses the storage.
				VfilerField = value;
			}
		}
	}

	/// <summary>
	/// Removal returns no fields beyond those of ApiResult.
	/// </summary>
	[XmlRoot("results")]
	public class VfilerRemoveStorageResult : ApiResult
	{
	
	}
}
