/*
 * Request nis-get naming one NIS domain and a NisDomainConfigInfo template of desired attributes.
 * The result returns a single NisDomainConfigInfo under attributes, not an array as the iterating
 * variant does.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Nis
{
	[XmlRoot("nis-get")]
	public partial class NisGet : NaApi<NisGetResult>
	{
		private NisDomainConfigInfo DesiredAttributesField;
		/// <summary>
		/// A null domain string leaves the nis-domain element out of the request.
		/// </summary>
		private string NisDomainField;
		[XmlElement("desired-attributes")]
		public NisDomainConfigInfo DesiredAttributes
		{
			get { return DesiredAttributesField; }
			set { DesiredAttributesField = value; }
		}

		[XmlElement("nis-domain")]
		public string NisDomain
		{
			get { return NisDomainField; }
			set { NisDomainField = value; }
		}
	}

	[XmlRoot("results")]
	public partial class NisGetResult : ApiResult
	{
		private NisDomainConfigInfo AttributesField;
		[XmlElement("attributes")]
		public NisDomainConfigInfo Attributes
		{
			get { return AttributesField; }
			set { AttributesField = value; }
		}
	}
}
