/*
 * Reply shape for disk iteration: an attributes-list wrapper of storage-disk-info items, a
 * next-tag string and a num-records count.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
 
namespace GaldaLor.Filer.StorageDisk
{ 
	[global::System.Xml.Serialization.XmlRootAttribute("results")]
	public partial class StorageDiskGetIterResult : ApiResult
	{
		private GaldaLor.Filer.StorageDisk.StorageDiskInfo[] AttributesListField;
		/// <summary>
		/// Held as returned; nothing here copies it into StorageDiskGetIter.Tag.
		/// </summary>
		private string NextTagField;
		/// <summary>
		/// Held as int?, while the request's MaxRecords is long?, so a count above 2147483647
		/// cannot be read into it.
		/// </summary>
		private Nullable<int> NumRecordsField;
		
		[global::System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
		[global::System.Xml.Serialization.XmlArrayItemAttribute("storage-disk-info")]
		public GaldaLor.Filer.StorageDisk.StorageDiskInfo[] AttributesList
		{
			get { return this.AttributesListField; }
			set { this.AttributesListField = value; }
		}
		
		[global::System.Xml.Serialization.XmlElementAttribute("next-tag")]
		public string NextTag
		{
			get { return this.NextTagField; }
			set { this.NextTagField = value; }
		}

		[global::System.Xml.Serialization.XmlElementAttribute("num-records")]
		public Nullable<int> NumRecords
		{
			get { return this.NumRecordsField; }
			set { this.NumRecordsField = value; }
		}
	}
}
