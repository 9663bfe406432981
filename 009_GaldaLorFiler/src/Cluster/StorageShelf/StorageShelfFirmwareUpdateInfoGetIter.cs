/*
 * Holds the request and result shapes of one paged read. The request carries a Query and a
 * DesiredAttributes object, both of type StorageShelfFirmwareUpdateInfo, plus a record cap and a
 * tag string. The result carries an array of that same type together with NextTag and NumRecords.
 * Both classes are mapped by attributes alone: XmlSerializer fills them from element names, and
 * the result's root element is named results.
 */
namespace GaldaLor.Filer.Cluster.StorageShelf
{
	using global::System;
	using global::System.Xml;
	using global::System.Xml.Serialization;
	using global::System.Xml.Schema;
	using global::System.Collections;
	using GaldaLor;
	using System = global::System;

	#region StorageShelfFirmwareUpdateInfoGetIter 
	[System.Xml.Serialization.XmlRootAttribute("storage-shelf-firmware-update-info-get-iter", Namespace="", IsNullable=false)]
	public partial class StorageShelfFirmwareUpdateInfoGetIter : NaApi<StorageShelfFirmwareUpdateInfoGetIterResult> {
		private StorageShelfFirmwareUpdateInfo DesiredAttributesField;
		private long? MaxRecordsField;
		/// <summary>
		/// The flag is public so XmlSerializer can read it, and XmlIgnore keeps it from becoming an
		/// element itself. Under the standard Specified convention, max-records is written only
		/// while this flag is true.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private StorageShelfFirmwareUpdateInfo QueryField;
		private String TagField;
		#region desired-attributes 
		[System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
		public StorageShelfFirmwareUpdateInfo DesiredAttributes { 
			get { return this.DesiredAttributesField; } 
			set { this.DesiredAttributesField = value; }
		}
		#endregion
		#region max-records 
		[System.Xml.Serialization.XmlElementAttribute("max-records")]
		public long? MaxRecords { 
			get { return this.MaxRecordsField; } 
			set { 
				this.MaxRecordsField = value; 
				// Any assignment, null included, turns the flag on, and nothing here turns it off
				// again; to drop max-records after setting it, set MaxRecordsSpecified back to
				// false.
				MaxRecordsSpecified = true;
			} 
		}
		#endregion
		#region query 
		[System.Xml.Serialization.XmlElementAttribute("query")]
		public StorageShelfFirmwareUpdateInfo Query { 
			get { return this.QueryField; } 
			set { this.QueryField = value; }
		}
		#endregion
		#region tag 
		[System.Xml.Serialization.XmlElementAttribute("tag")]
		public String Tag { 
			get { return this.TagField; } 
			set { this.TagField = value; }
		}
		#endregion
	}
	#endregion
	#region StorageShelfFirmwareUpdateInfoGetIterResult 
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="")]
	[System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
	public partial class StorageShelfFirmwareUpdateInfoGetIterResult : ApiResult {
		private StorageShelfFirmwareUpdateInfo[] AttributesListField;
		private String NextTagField;
		private long? NumRecordsField;
		#region attributes-list 
		/// <summary>
		/// XmlArray plus XmlArrayItem nest the list: two entries come out as one attributes-list
		/// element holding two storage-shelf-firmware-update-info children, each of the same type
		/// as the request's Query.
		/// </summary>
		[System.Xml.Serialization.XmlArrayItemAttribute("storage-shelf-firmware-update-info")]
		[System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
		public StorageShelfFirmwareUpdateInfo[] AttributesList { 
			get { return this.AttributesListField; } 
			set { this.AttributesListField = value; }
		}
		#endregion
		#region next-tag 
		/// <summary>
		/// NextTag and the request's Tag are both plain strings, so a NextTag value can be assigned
		/// to Tag without conversion.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("next-tag")]
		public String NextTag { 
			get { return this.NextTagField; } 
			set { this.NextTagField = value; }
		}
		#endregion
		#region num-records 
		[System.Xml.Serialization.XmlElementAttribute("num-records")]
		public long? NumRecords { 
			get { return this.NumRecordsField; } 
			set { this.NumRecordsField = value; }
		}
		#endregion
	}
	#endregion
}
