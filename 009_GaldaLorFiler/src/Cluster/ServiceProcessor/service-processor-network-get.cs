/*
 * Builds a request for a single service processor network record, picked by the node and
 * address-type elements, with desired-attributes naming which fields to return. The reply, rooted
 * at "results", holds one attributes record rather than a list, so there is no paging tag or
 * record count. All three inputs are references and are left out of the XML while null.
 */
using System;
using System.Xml.Serialization;
using System.Xml;

namespace GaldaLor.Filer.Cluster.ServiceProcessor
{
	/// <summary>
	/// cDotTypedefs/service-processor-network-get: 
	/// <para>
	/// This ZAPI returns the SP network configuraion for use on a particular
	/// node per IP protocol.
	/// </para>
	/// </summary>
	[XmlRoot("service-processor-network-get")]
	public partial class ServiceProcessorNetworkGet : NaApi<ServiceProcessorNetworkGetResult>
	{
		private String AddressTypeField;
		private ServiceProcessorNetworkInfo DesiredAttributesField;
		private String NodeField;
		[XmlElement("address-type")]
		public String AddressType
		{
			get { return this.AddressTypeField; }
			set { this.AddressTypeField = value; }
		}
		[XmlElement("desired-attributes")]
		public ServiceProcessorNetworkInfo DesiredAttributes
		{
			get { return this.DesiredAttributesField; }
			set { this.DesiredAttributesField = value; }
		}
		[XmlElement("node")]
		public String Node
		{
			get { return this.NodeField; }
			set { this.NodeField = value; }
		}

	} // ServiceProcessorNetworkGet

	/// <summary>
	/// cDotTypedefs/service-processor-network-get-NaElement: 
	/// </summary>
	[XmlRoot("results")]
	public partial class ServiceProcessorNetworkGetResult : ApiResult
	{
		/// <summary>
		/// Stays null when the reply carries no attributes element.
		/// </summary>
		private ServiceProcessorNetworkInfo AttributesField;
		[XmlElement("attributes")]
		public ServiceProcessorNetworkInfo Attributes
		{
			get { return this.AttributesField; }
			set { this.AttributesField = value; }
		}

	} // ServiceProcessorNetworkGetResult
} // GaldaLor.Filer.Cluster.ServiceProcessor
