/*
 * Holds one lif-capacity-info record as an NaSerializable object that XmlSerializer maps element
 * by element. The failover settings and the names are strings, the destination nodes are a wrapped
 * list, and over-amount is an optional count with a Specified flag.
 */
namespace GaldaLor.Filer.Cluster.Net
{
	using global::System.Xml.Serialization;
	
	using GaldaLor;
	
	[XmlRoot("lif-capacity-info")]
	public partial class LifCapacityInfo : NaSerializable
	{
		private string[] DestinationNodesField;
		private string FailoverGroupField;
		private string FailoverPolicyField;
		private string LifNameField;
		private long? OverAmountField;
		/// <summary>
		/// This stays false until OverAmount is assigned or the element is read back, so
		/// over-amount is left out of the output by default.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool OverAmountSpecified;
		private string VserverNameField;
		/// <summary>
		/// Serialized as destination-nodes with one filer-id child per string; a null array writes
		/// no wrapper at all.
		/// </summary>
		[XmlArray("destination-nodes")]
		[XmlArrayItem("filer-id")]
		public string[] DestinationNodes
		{
			get
			{
				return this.DestinationNodesField;
			}
			set
			{
				this.DestinationNodesField = value;
			}
		}
		
		[XmlElement("failover-group")]
		public string FailoverGroup
		{
			get
			{
				return this.FailoverGroupField;
			}
			set
			{
				this.FailoverGroupField = value;
			}
		}
		
		[XmlElement("failover-policy")]
		public string FailoverPolicy
		{
			get
			{
				return this.FailoverPolicyField;
			}
			set
			{
				this.FailoverPolicyField = value;
			}
		}
		
		[XmlElement("lif-name")]
		public string LifName
		{
			get
			{
				return this.LifNameField;
			}
			set
			{
				this.LifNameField = value;
			}
		}
		
		[XmlElement("over-amount")]
		public long? OverAmount
		{
			get
			{
				return this.OverAmountField;
			}
			set
			{
				this.OverAmountField = value;
				this.OverAmountSpecified = true;
			}
		}
		
		[XmlElement("vserver-name")]
		public string VserverName
		{
			get
			{
				return this.VserverNameField;
			}
			set
			{
				this.VserverNameField = value;
			}
		}
	}
}
