/*
 * Maps a single-item read: the request names one switch through its name element and may pass a
 * StorageSwitchInfo as desired-attributes. The result wraps one StorageSwitchInfo under attributes
 * rather than a list, with no tag or record count.
 */
namespace GaldaLor.Filer.Cluster.StorageSwitch
{
	using global::System;
	using global::System.Xml;
	using global::System.Xml.Serialization;
	using global::System.Xml.Schema;
	using global::System.Collections;
	using GaldaLor;
	using System = global::System;

	#region StorageSwitchGet 
	[System.Xml.Serialization.XmlRootAttribute("storage-switch-get", Namespace="", IsNullable=false)]
	public partial class StorageSwitchGet : NaApi<StorageSwitchGetResult> {
		private StorageSwitchInfo DesiredAttributesField;
		private String NameField;
		#region desired-attributes 
		[System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
		public StorageSwitchInfo DesiredAttributes { 
			get { return this.DesiredAttributesField; } 
			set { this.DesiredAttributesField = value; }
		}
		#endregion
		#region name 
		[System.Xml.Serialization.XmlElementAttribute("name")]
		public String Name { 
			get { return this.NameField; } 
			set { this.NameField = value; }
		}
		#endregion
	}
	#endregion
	#region StorageSwitchGetResult 
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="")]
	[System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
	public partial class StorageSwitchGetResult : ApiResult {
		/// <summary>
		/// This field has the same StorageSwitchInfo type as the request's DesiredAttributes, so a
		/// template and a returned record share one shape; the results root name is shared with the
		/// other result classes here.
		/// </summary>
		private StorageSwitchInfo AttributesField;
		#region attributes 
		[System.Xml.Serialization.XmlElementAttribute("attributes")]
		public StorageSwitchInfo Attributes { 
			get { return this.AttributesField; } 
			set { this.AttributesField = value; }
		}
		#endregion
	}
	#endregion
}
