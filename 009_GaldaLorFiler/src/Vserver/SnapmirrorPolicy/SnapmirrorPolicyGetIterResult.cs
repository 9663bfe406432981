/*
 * Reply for snapmirror-policy-get-iter, read from a results element. Each snapmirror-policy-info
 * item under attributes-list becomes one SnapmirrorPolicyInfo record, alongside next-tag and
 * num-records.
 */
using System.Xml.Serialization;
using System.Xml.Schema;
using GaldaLor;
using GaldaLor.Filer.Vserver.SnapmirrorPolicy;

namespace GaldaLor.Filer.Vserver.SnapmirrorPolicy
{
	/// <remarks/>
	[XmlRoot("results")]
	public partial class SnapmirrorPolicyGetIterResult : ApiResult
	{
		/// <summary>
		/// Null when the reply has no attributes-list element, so check it before looping.
		/// </summary>
		private SnapmirrorPolicyInfo[] AttributesListField;
		private string NextTagField;
		/// <summary>
		/// Kept as a nullable long with no Specified flag.
		/// </summary>
		private long? NumRecordsField;

		/// <remarks/>
		[XmlArray("attributes-list")]
		[XmlArrayItem("snapmirror-policy-info")]
		public SnapmirrorPolicyInfo[] AttributesList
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
