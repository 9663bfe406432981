/*
 * Reply to the interface iteration, read from a results element: a wrapped list of
 * NetInterfaceInfo records plus next-tag and num-records.
 */
namespace GaldaLor.Filer.Cluster.Net
{
	using global::System.Xml.Serialization;
	
	using GaldaLor;
	
	[XmlRoot("results")]
	public partial class NetInterfaceGetIterResult : ApiResult
	{
		private GaldaLor.Filer.Cluster.Net.NetInterfaceInfo[] AttributesListField;
		private string NextTagField;
		private long? NumRecordsField;
		/// <summary>
		/// Each net-interface-info child inside attributes-list becomes one array entry, kept in
		/// document order.
		/// </summary>
		[XmlArray("attributes-list")]
		[XmlArrayItem("net-interface-info")]
		public GaldaLor.Filer.Cluster.Net.NetInterfaceInfo[] AttributesList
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
		
		/// <summary>
		/// There is no Specified flag here, so a missing num-records simply leaves the value null.
		/// </summary>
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
