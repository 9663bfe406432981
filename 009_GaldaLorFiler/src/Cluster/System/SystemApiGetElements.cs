/*
 * Pairs a request that sends a list of names with a result that returns SystemApiEntryInfo records
 * under api-entries. Because a GaldaLor.Filer.Cluster.System namespace exists, the alias System =
 * global::System is what keeps attribute names such as
 * System.Xml.Serialization.XmlElementAttribute bound to the framework.
 */
namespace GaldaLor.Filer.Cluster.System
{
	using global::System;
	using global::System.Xml;
	using global::System.Xml.Serialization;
	using global::System.Xml.Schema;
	using global::System.Collections;
	using GaldaLor;
	using System = global::System;

	#region SystemApiGetElements 
	[System.Xml.Serialization.XmlRootAttribute("system-api-get-elements", Namespace="", IsNullable=false)]
	public partial class SystemApiGetElements : NaApi<SystemApiGetElementsResult> {
		private String[] ApiListField;
		#region api-list 
		/// <summary>
		/// With ApiList set to two strings, the request carries an api-list element containing two
		/// api-list-info elements that hold those strings.
		/// </summary>
		[System.Xml.Serialization.XmlArrayItemAttribute("api-list-info")]
		[System.Xml.Serialization.XmlArrayAttribute("api-list")]
		public String[] ApiList { 
			get { return this.ApiListField; } 
			set { this.ApiListField = value; }
		}
		#endregion
	}
	#endregion
	#region SystemApiGetElementsResult 
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="")]
	[System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
	public partial class SystemApiGetElementsResult : ApiResult {
		private SystemApiEntryInfo[] ApiEntriesField;
		#region api-entries 
		[System.Xml.Serialization.XmlArrayItemAttribute("system-api-entry-info")]
		[System.Xml.Serialization.XmlArrayAttribute("api-entries")]
		public SystemApiEntryInfo[] ApiEntries { 
			get { return this.ApiEntriesField; } 
			set { this.ApiEntriesField = value; }
		}
		#endregion
	}
	#endregion
}
