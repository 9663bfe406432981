/*
 * Reply shape whose type-entries wrapper of system-api-type-entry-info items is read into an
 * array. The array is null when the wrapper is missing and empty when it holds no items.
 */
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.System
{ 
	[global::System.Xml.Serialization.XmlRootAttribute("results")]
	public partial class SystemApiListTypesResult : ApiResult
	{
		private GaldaLor.Filer.System.SystemApiTypeEntryInfo[] TypeEntriesField;
		
		[global::System.Xml.Serialization.XmlArrayAttribute("type-entries")]
		[global::System.Xml.Serialization.XmlArrayItemAttribute("system-api-type-entry-info")]
		public GaldaLor.Filer.System.SystemApiTypeEntryInfo[] TypeEntries
		{
			get { return this.TypeEntriesField; }
			set { this.TypeEntriesField = value; }
		}
	}
}
