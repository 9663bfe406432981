/*
 * Request serialized as a quota-policy-copy element with three string children: the existing
 * policy-name, the new-policy-name and the vserver. Its reply type is QuotaPolicyCopyResult, which
 * declares no members of its own.
 */
using System.Xml.Serialization;
using System.Xml.Schema;
using GaldaLor;
using GaldaLor.Filer.Vserver.Quota;

namespace GaldaLor.Filer.Vserver.Quota
{
	/// <remarks/>
	[XmlRoot("quota-policy-copy")]
	public partial class QuotaPolicyCopy : NaApi<QuotaPolicyCopyResult>
	{
		/// <summary>
		/// Any of these strings left null is omitted from the request XML.
		/// </summary>
		private string NewPolicyNameField;
		private string PolicyNameField;
		private string VserverField;

		/// <remarks/>
		[XmlElement("new-policy-name")]
		public string NewPolicyName
		{
			get
			{
				return this.NewPolicyNameField;
			}
			set
			{
			    this.NewPolicyNameField = value;
			}
		}

		/// <remarks/>
		[XmlElement("policy-name")]
		public string PolicyName
		{
			get
			{
				return this.PolicyNameField;
			}
			set
			{
			    this.PolicyNameField = value;
			}
		}

		/// <remarks/>
		[XmlElement("vserver")]
		public string Vserver
		{
			get
			{
				return this.VserverField;
			}
			set
			{
			    this.VserverField = value;
			}
		}
	}
}
