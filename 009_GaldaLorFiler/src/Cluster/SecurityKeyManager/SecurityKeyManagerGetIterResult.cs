/*
 * Reply to the key manager iteration, read from results: a wrapped list of KeyManagerInfo records
 * plus next-tag and num-records.
 */
namespace GaldaLor.Filer.Cluster.SecurityKeyManager
{
	using global::System.Xml.Serialization;
	
	using GaldaLor;
	
	[XmlRoot("results")]
	public partial class SecurityKeyManagerGetIterResult : ApiResult
	{
		private GaldaLor.Filer.Cluster.SecurityKeyManager.KeyManagerInfo[] AttributesListField;
		private string NextTagField;
		private long? NumRecordsField;
		/// <summary>
		/// Each key-manager-info child of attributes-list becomes one entry, in document order;
		/// without that wrapper the array stays null.
		/// </summary>
		[XmlArray("attributes-list")]
		[XmlArrayItem("key-manager-info")]
		public GaldaLor.Filer.Cluster.SecurityKeyManager.KeyManagerInfo[] AttributesList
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
		/// num-records has no Specified flag, so an absent element leaves the value null.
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
