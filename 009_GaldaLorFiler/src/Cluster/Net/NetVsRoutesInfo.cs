/*
 * Maps one net-vs-routes-info record: address family, destination, gateway and vserver as strings,
 * plus an optional numeric metric controlled by MetricSpecified.
 */
namespace GaldaLor.Filer.Cluster.Net
{
	using global::System.Xml.Serialization;
	
	using GaldaLor;
	
	[XmlRoot("net-vs-routes-info")]
	public partial class NetVsRoutesInfo : NaSerializable
	{
		private string AddressFamilyField;
		private string DestinationField;
		private string GatewayField;
		private long? MetricField;
		/// <summary>
		/// This flag gates the metric element. XmlSerializer writes metric only while it is true,
		/// and sets it to true when metric is read.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MetricSpecified;
		private string VserverField;
		[XmlElement("address-family")]
		public string AddressFamily
		{
			get
			{
				return this.AddressFamilyField;
			}
			set
			{
				this.AddressFamilyField = value;
			}
		}
		
		[XmlElement("destination")]
		public string Destination
		{
			get
			{
				return this.DestinationField;
			}
			set
			{
				this.DestinationField = value;
			}
		}
		
		[XmlElement("gateway")]
		public string Gateway
		{
			get
			{
				return this.GatewayField;
			}
			set
			{
				this.GatewayField = value;
			}
		}
		
		[XmlElement("metric")]
		public long? Metric
		{
			get
			{
				return this.MetricField;
			}
			set
			{
				this.MetricField = value;
				// Assigning Metric turns the flag on, even when the value is null.
				this.MetricSpecified = true;
			}
		}
		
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
