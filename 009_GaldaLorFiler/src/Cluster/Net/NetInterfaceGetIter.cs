/*
 * Request body for net-interface-get-iter, answered by NetInterfaceGetIterResult. Query and
 * desired-attributes both use NetInterfaceInfo, tag is a plain string, and max-records is written
 * only once its Specified flag is set.
 */
namespace GaldaLor.Filer.Cluster.Net
{
	using global::System.Xml.Serialization;
	
	using GaldaLor;
	
	[XmlRoot("net-interface-get-iter")]
	public partial class NetInterfaceGetIter : NaApi<GaldaLor.Filer.Cluster.Net.NetInterfaceGetIterResult>
	{
		private GaldaLor.Filer.Cluster.Net.NetInterfaceInfo DesiredAttributesField;
		private long? MaxRecordsField;
		/// <summary>
		/// XmlSerializer reads this to decide whether to write max-records, and the MaxRecords
		/// setter raises it on every assignment, null included.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private GaldaLor.Filer.Cluster.Net.NetInterfaceInfo QueryField;
		private string TagField;
		[XmlElement("desired-attributes")]
		public GaldaLor.Filer.Cluster.Net.NetInterfaceInfo DesiredAttributes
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
				this.MaxRecordsSpecified = true;
			}
		}
		
		[XmlElement("query")]
		public GaldaLor.Filer.Cluster.Net.NetInterfaceInfo Query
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
