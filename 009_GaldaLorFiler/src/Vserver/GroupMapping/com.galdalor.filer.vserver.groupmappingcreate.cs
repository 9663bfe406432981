/*
 * Request and reply for group-mapping-create. The request sends direction, pattern and replacement
 * strings, an optional position and an optional return-record switch. The reply carries one
 * GroupMappingInfo under result.
 */
#pragma warning disable 1591

namespace GaldaLor.Filer.Vserver.GroupMapping
{
	using System = global::System;
	using System;
	using global::System.Xml.Serialization;
	using global::System.Xml.Schema;
	using GaldaLor;
	using GaldaLor.Filer;
	using GaldaLor.Filer.Vserver.GroupMapping;
	
	
	[System.Xml.Serialization.XmlRootAttribute("group-mapping-create")]
	public partial class GroupMappingCreate : NaApi<GroupMappingCreateResult>
	{
		private string DirectionField;
		private string PatternField;
		/// <summary>
		/// Position is a Nullable&lt;int&gt; with no Specified companion, unlike ReturnRecord, so
		/// whether position is written depends on its value alone.
		/// </summary>
		private global::System.Nullable<int> PositionField;
		private string ReplacementField;
		private global::System.Nullable<bool> ReturnRecordField;
		/// <summary>
		/// Starts false; return-record is sent only once ReturnRecord is assigned or this flag is
		/// set directly.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnRecordSpecified;
		
		[System.Xml.Serialization.XmlElementAttribute("direction")]
		public string Direction
		{
			get
			{
				return this.DirectionField;
			}
			set
			{
				this.DirectionField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("pattern")]
		public string Pattern
		{
			get
			{
				return this.PatternField;
			}
			set
			{
				this.PatternField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("position")]
		public System.Nullable<int> Position
		{
			get
			{
				return this.PositionField;
			}
			set
			{
				this.PositionField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("replacement")]
		public string Replacement
		{
			get
			{
				return this.ReplacementField;
			}
			set
			{
				this.ReplacementField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("return-record")]
		public System.Nullable<bool> ReturnRecord
		{
			get
			{
				return this.ReturnRecordField;
			}
			set
			{
				this.ReturnRecordField = value;
				// Assigning false raises the flag too, so an explicit false is sent rather than
				// return-record being omitted.
				this.ReturnRecordSpecified = true;
			}
		}
	}
	
	[System.Xml.Serialization.XmlRootAttribute("results")]
	public partial class GroupMappingCreateResult : GaldaLor.ApiResult
	{
		/// <summary>
		/// Null when the reply has no result element; nothing here ties its presence to
		/// ReturnRecord.
		/// </summary>
		private GaldaLor.Filer.Vserver.GroupMapping.GroupMappingInfo ResultField;
		
		[System.Xml.Serialization.XmlElementAttribute("result")]
		public GaldaLor.Filer.Vserver.GroupMapping.GroupMappingInfo Result
		{
			get
			{
				return this.ResultField;
			}
			set
			{
				this.ResultField = value;
			}
		}
	}
}
#pragma warning restore 1591
