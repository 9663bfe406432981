/*
 * Request serialized as quota-policy-get-iter. Query and DesiredAttributes are both
 * QuotaPolicyInfo objects, written as the query and desired-attributes children, with tag and
 * max-records beside them.
 */
using System.Xml.Serialization;
using System.Xml.Schema;
using GaldaLor;
using GaldaLor.Filer.Vserver.Quota;

namespace GaldaLor.Filer.Vserver.Quota
{
	/// <remarks/>
	[XmlRoot("quota-policy-get-iter")]
	public partial class QuotaPolicyGetIter : NaApi<QuotaPolicyGetIterResult>
	{
		private QuotaPolicyInfo DesiredAttributesField;
		private long? MaxRecordsField;
		/// <summary>
		/// XmlSerializer writes max-records only while this flag is true, and the MaxRecords setter
		/// raises it.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private QuotaPolicyInfo QueryField;
		private string TagField;

		/// <remarks/>
		[XmlElement("desired-attributes")]
		public QuotaPolicyInfo DesiredAttributes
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
				// Set on every assignment, null included. Nothing here clears it, so the flag has
				// to be reset by hand to drop the element again.
				this.MaxRecordsSpecified = true;
			}
		}

		/// <remarks/>
		[XmlElement("query")]
		public QuotaPolicyInfo Query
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
