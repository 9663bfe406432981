/*
 * Request serialized as snapmirror-policy-get-iter. Its query and desired-attributes children are
 * SnapmirrorPolicyInfo objects, sent with tag and max-records. Replies come back as
 * SnapmirrorPolicyGetIterResult.
 */
using System.Xml.Serialization;
using System.Xml.Schema;
using GaldaLor;
using GaldaLor.Filer.Vserver.SnapmirrorPolicy;

namespace GaldaLor.Filer.Vserver.SnapmirrorPolicy
{
	/// <remarks/>
	[XmlRoot("snapmirror-policy-get-iter")]
	public partial class SnapmirrorPolicyGetIter : NaApi<SnapmirrorPolicyGetIterResult>
	{
		private SnapmirrorPolicyInfo DesiredAttributesField;
		private long? MaxRecordsField;
		/// <summary>
		/// XmlSerializer checks this flag before writing max-records. It defaults to false, so the
		/// element is absent until MaxRecords is assigned.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private SnapmirrorPolicyInfo QueryField;
		private string TagField;

		/// <remarks/>
		[XmlElement("desired-attributes")]
		public SnapmirrorPolicyInfo DesiredAttributes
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

		/// <remarks/>
		[XmlElement("max-records")]
		public long? MaxRecords
		{
			get
			{
				return this.MaxRecordsField;
			}
			set
			{
				this.MaxRecordsField = value;
				// Set on every assignment, null included, and never cleared by this class.
				this.MaxRecordsSpecified = true;
			}
		}

		/// <remarks/>
		[XmlElement("query")]
		public SnapmirrorPolicyInfo Query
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

		/// <remarks/>
		[XmlElement("tag")]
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
}
