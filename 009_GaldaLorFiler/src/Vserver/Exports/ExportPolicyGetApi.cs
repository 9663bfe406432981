/*
 * Request and result pair for export-policy-get: the request names a policy and can carry an
 * ExportPolicyInfo in desired-attributes, and the response returns an ExportPolicyInfo under
 * attributes, so the request template and the returned object share one shape.
 */
using System.Xml;
using System.Xml.Serialization;
using GaldaLor.Filer;

namespace GaldaLor.Filer.Vserver.Exports
{
	[XmlRoot("export-policy-get")]
	public partial class ExportPolicyGet : NaApi<ExportPolicyGetResult>
	{
		private ExportPolicyInfo DesiredAttributesField;
		private string PolicyNameField;
		[XmlElement("desired-attributes")]
		public ExportPolicyInfo DesiredAttributes 
		{
			get { return DesiredAttributesField; }
			set { DesiredAttributesField = value; }
		}
		
		[XmlElement("policy-name")]
		public string PolicyName 
		{
			get { return PolicyNameField; }
			set { PolicyNameField = value; }
		}
	}
	
	[XmlRoot("results")]
	public partial class ExportPolicyGetResult : ApiResult
	{
		/// <summary>
		/// Null when the response has no attributes element.
		/// </summary>
		private ExportPolicyInfo AttributesField;
		[XmlElement("attributes")]
		public ExportPolicyInfo Attributes 
		{
			get { return AttributesField; }
			set { AttributesField = value; }
		}
	}
}
