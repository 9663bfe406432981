using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.StorageArray
{
	/// <summary>Lists LUNs of the disk array.
	/// <p>The optional <code>array-name</code> and <code>ownership-type</code>
	/// narrow the listing.</p>
	/// </summary>
	[XmlRoot("storage-array-luns-list-info")]
	public partial class StorageArrayLunsListInfo : NaApi<StorageArrayLunsListInfoResult>
	{
		private string ArrayNameField;
		private string OwnershipTypeField;
	
		/// <summary>
		///   Name of the storage array. Type: String <br />
		///  
		/// </summary>
		[XmlElement("array-name")]
		public string ArrayName
		{
			get
			{
				return ArrayNameField;
			}
			set
			{
				// Optional; narrows the listing to one array.
				ArrayNameField = value;
			}
		}		
		/// <summary>
		///   Ownership type of a storage array lun. Possible values: &lt;owned&gt;, &lt;unowned&gt;.
		///  Type: String <br />
		///  
		/// </summary>
		[XmlElement("ownership-type")]
		public string OwnershipType
		{
			get
			{
				return OwnershipTypeField;
			}
			set
			{
				// Either owned or unowned; optional like ArrayName.
				OwnershipTypeField = value;
			}
		}
	}

	[XmlRoot("results")]
	public partial class StorageArrayLunsListInfoResult : ApiResult
	{
		private Disk.DiskDetailInfo[] ArrayLunsField;

		/// <summary>
		///  Will contain the lun(s) of one or more arrays.
		/// </summary>
		[XmlArray("array-luns")]
		[XmlArrayItem("disk-detail-info")]
		public Disk.DiskDetailInfo[] ArrayLuns
		{
			get
			{
				// Items are disk-detail-info entries of the Disk namespace type. They may come
				// from more than one array.
				return ArrayLunsField;
			}
			set
			{
				ArrayLunsField = value;
			}
		}
	}
}
