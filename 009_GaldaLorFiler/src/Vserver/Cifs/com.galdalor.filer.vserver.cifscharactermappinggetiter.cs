/*
 * Request and reply for cifs-character-mapping-get-iter. The request sends one
 * CifsCharacterMapping as query and another as desired-attributes, along with an optional
 * max-records and a tag string. The reply returns a list of mappings, a next-tag string and a
 * record count. Nothing here links the reply's next-tag to a later request's tag; that is left to
 * the caller.
 */
#pragma warning disable 1591

namespace GaldaLor.Filer.Vserver.Cifs
{
	using System = global::System;
	using System;
	using global::System.Xml.Serialization;
	using global::System.Xml.Schema;
	using GaldaLor;
	using GaldaLor.Filer;
	using GaldaLor.Filer.Vserver.Cifs;
	
	
	[System.Xml.Serialization.XmlRootAttribute("cifs-character-mapping-get-iter")]
	public partial class CifsCharacterMappingGetIter : NaApi<CifsCharacterMappingGetIterResult>
	{
		private GaldaLor.Filer.Vserver.Cifs.CifsCharacterMapping DesiredAttributesField;
		private global::System.Nullable<long> MaxRecordsField;
		/// <summary>
		/// MaxRecords is written only while this flag is true. It starts false, so an unset page
		/// size is left out rather than sent as 0.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private GaldaLor.Filer.Vserver.Cifs.CifsCharacterMapping QueryField;
		private string TagField;
		
		[System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
		public GaldaLor.Filer.Vserver.Cifs.CifsCharacterMapping DesiredAttributes
		{
			get
			{
				return this.DesiredAttributesField;
			}
			set
			{
				this.DesiredAttributesField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("max-records")]
		public System.Nullable<long> MaxRecords
		{
			get
			{
				return this.MaxRecordsField;
			}
			set
			{
				this.MaxRecordsField = value;
				// Because the setter raises the flag, even MaxRecords = null marks the element as
				// specified.
				this.MaxRecordsSpecified = true;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("query")]
		public GaldaLor.Filer.Vserver.Cifs.CifsCharacterMapping Query
		{
			get
			{
				return this.QueryField;
			}
			set
			{
				this.QueryField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("tag")]
		public string Tag
		{
			get
			{
				return this.TagField;
			}
			set
			{
				this.TagField = value;
			}
		}
	}
	
	[System.Xml.Serialization.XmlRootAttribute("results")]
	public partial class CifsCharacterMappingGetIterResult : GaldaLor.ApiResult
	{
		/// <summary>
		/// Filled from the attributes-list wrapper, one entry per cifs-character-mapping child;
		/// null when the reply has no such wrapper.
		/// </summary>
		private GaldaLor.Filer.Vserver.Cifs.CifsCharacterMapping[] AttributesListField;
		private string NextTagField;
		/// <summary>
		/// There is no Specified flag on the reply side, so a reply without num-records simply
		/// leaves this null.
		/// </summary>
		private global::System.Nullable<long> NumRecordsField;
		
		[System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
		[System.Xml.Serialization.XmlArrayItemAttribute("cifs-character-mapping")]
		public GaldaLor.Filer.Vserver.Cifs.CifsCharacterMapping[] AttributesList
		{
			get
			{
				return this.AttributesListField;
			}
			set
			{
				this.AttributesListField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("next-tag")]
		public string NextTag
		{
			get
			{
				return this.NextTagField;
			}
			set
			{
				this.NextTagField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("num-records")]
		public System.Nullable<long> NumRecords
		{
			get
			{
				return this.NumRecordsField;
			}
			set
			{
				this.NumRecordsField = value;
			}
		}
	}
}
#pragma warning restore 1591
