/*
 * Reply for quota-policy-get-iter, read from a results element. Each quota-policy-info item inside
 * the attributes-list wrapper becomes one QuotaPolicyInfo in the array, next to next-tag and
 * num-records.
 */
using System.Xml.Serialization;
using System.Xml.Schema;
using GaldaLor;
using GaldaLor.Filer.Vserver.Quota;

namespace GaldaLor.Filer.Vserver.Quota
{
	/// <remarks/>
	[XmlRoot("results")]
	public partial class QuotaPolicyGetIterResult : ApiResult
	{
		/// <summary>
		/// Null rather than empty when the reply carries no attributes-list element, so check it
		/// before iterating.
		/// </summary>
		private QuotaPolicyInfo[] AttributesListField;
		private string NextTagField;
		private long? NumRecordsField;

		/// <remarks/>
		[XmlArray("attributes-list")]
		[XmlArrayItem("quota-policy-info")]
		public QuotaPolicyInfo[] AttributesList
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
