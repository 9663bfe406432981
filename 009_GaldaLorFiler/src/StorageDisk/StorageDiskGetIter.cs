/*
 * Request written as a storage-disk-get-iter element with an optional record limit and a tag. The
 * NaApi argument pairs it with StorageDiskGetIterResult.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.StorageDisk
{
	[global::System.Xml.Serialization.XmlRootAttribute("storage-disk-get-iter")]
	public partial class StorageDiskGetIter : NaApi <GaldaLor.Filer.StorageDisk.StorageDiskGetIterResult >
	{
		private Nullable<long> MaxRecordsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private string TagField;
		
		[global::System.Xml.Serialization.XmlElementAttribute("max-records")]
		public Nullable<long> MaxRecords
		{
			get { return this.MaxRecordsField; }
			// Only this field has a Specified flag; assigning it, even to null, marks max-records
			// for output.
			set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; }
		}
		
		[global::System.Xml.Serialization.XmlElementAttribute("tag")]
		public string Tag
		{
			get { return this.TagField; }
			set { this.TagField = value; }
		}
	}
}
