/*
 * Reply for system-user-capability-get-iter, read from a results element. Each capability-info
 * item under attributes-list becomes one entry in a CapabilityInfo array, next to next-tag and
 * num-records.
 */
using System.Xml.Serialization;
using System.Xml.Schema;
using GaldaLor;
using GaldaLor.Filer.Vserver.System;

namespace GaldaLor.Filer.Vserver.System
{
	/// <remarks/>
	[XmlRoot("results")]
	public partial class SystemUserCapabilityGetIterResult : ApiResult
	{
		/// <summary>
		/// Null, not an empty array, when the attributes-list element is absent from the reply, so
		/// callers must check it before iterating.
		/// </summary>
		private CapabilityInfo[] AttributesListField;
		private string NextTagField;
		private long? NumRecordsField;

		/// <remarks/>
		[XmlArray("attributes-list")]
		[XmlArrayItem("capability-info")]
		public CapabilityInfo[] AttributesList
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

		/// <remarks/>
		[XmlElement("next-tag")]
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

		/// <remarks/>
		[XmlElement("num-records")]
		public long? NumRecords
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
