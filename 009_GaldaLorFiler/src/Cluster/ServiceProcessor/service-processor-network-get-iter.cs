using System;
using System.Xml.Serialization;
using System.Xml;

namespace GaldaLor.Filer.Cluster.ServiceProcessor
{
	/// <summary>
	/// DISAS/service-processor-network-get-iter: 
	/// <para>
	/// This iterator API retrieves the Service processor network information
	/// for a node
	/// 
	/// Given that in 8.1/cluster-Mode, GaldaLor firmware does not support
	///  dual stack on the SP, this API may return either the ip-v6 addresses
	///   or the ip-v4.
	/// </para>
	/// </summary>
	[XmlRoot("service-processor-network-get-iter")]
	public partial class ServiceProcessorNetworkGetIter : NaApi<ServiceProcessorNetworkGetIterResult>
	{
		private ServiceProcessorNetworkInfo DesiredAttributesField;
		private Nullable<Int64> MaxRecordsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private ServiceProcessorNetworkInfo QueryField;
		private String TagField;
		[XmlElement("desired-attributes")]
		public ServiceProcessorNetworkInfo DesiredAttributes
		{
			get { return this.DesiredAttributesField; }
			set { this.DesiredAttributesField = value; }
		}
		[XmlElement("max-records")]
		public Nullable<Int64> MaxRecords
		{
			get { return this.MaxRecordsField; }
			// Any assignment, null included, raises MaxRecordsSpecified.
			set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; }
		}
		[XmlElement("query")]
		public ServiceProcessorNetworkInfo Query
		{
			get { return this.QueryField; }
			set { this.QueryField = value; }
		}
		[XmlElement("tag")]
		public String Tag
		{
			get { return this.TagField; }
			// Empty on the first call; after that, the NextTag of the previous result.
			set { this.TagField = value; }
		}
	} // ServiceProcessorNetworkGetIter

	/// <summary>
	/// cDotTypedefs/service-processor-network-get-iter-NaElement: 
	/// </summary>
	[XmlRoot("results")]
	public partial class ServiceProcessorNetworkGetIterResult : ApiResult
	{
		private ServiceProcessorNetworkInfo[] AttributesListField;
		private String NextTagField;
		private Nullable<Int64> NumRecordsField;

		[XmlArray("attributes-list"), XmlArrayItem("service-processor-network-info")]
		public ServiceProcessorNetworkInfo[] AttributesList
		{
			get { return this.AttributesListField; }
			// Records may carry either IPv6 or IPv4 addresses, since the SP does not run both
			// stacks together; do not assume one family.
			set { this.AttributesListField = value; }
		}

		[XmlElement("next-tag")]
		public String NextTag
		{
			get { return this.NextTagField; }
			set { this.NextTagField = value; }
		}

		[XmlElement("num-records")]
		public Nullable<Int64> NumRecords
		{
			get { return this.NumRecordsField; }
			// Set without a Specified flag, unlike MaxRecords.
			set { this.NumRecordsField = value; }
		}
	} // ServiceProcessorNetworkGetIterResult
} // GaldaLor.Filer.Cluster.ServiceProcessor
