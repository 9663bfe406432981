/*
 * Request body for security-key-manager-get-iter, answered by SecurityKeyManagerGetIterResult.
 * Query and desired-attributes both carry KeyManagerInfo, and tag is a string left out while null.
 * max-records is sent only after MaxRecords is assigned.
 */
namespace GaldaLor.Filer.Cluster.SecurityKeyManager
{
	using global::System.Xml.Serialization;
	
	using GaldaLor;
	
	[XmlRoot("security-key-manager-get-iter")]
	public partial class SecurityKeyManagerGetIter : NaApi<GaldaLor.Filer.Cluster.SecurityKeyManager.SecurityKeyManagerGetIterResult>
	{
		private GaldaLor.Filer.Cluster.SecurityKeyManager.KeyManagerInfo DesiredAttributesField;
		private long? MaxRecordsField;
		/// <summary>
		/// This field is not written as an element itself; XmlSerializer checks it before writing
		/// max-records.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private GaldaLor.Filer.Cluster.SecurityKeyManager.KeyManagerInfo QueryField;
		private string TagField;
		[XmlElement("desired-attributes")]
		public GaldaLor.Filer.Cluster.SecurityKeyManager.KeyManagerInfo DesiredAttributes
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
				// The flag is raised on every assignment, including null, and this setter never
				// lowers it.
				this.MaxRecordsSpecified = true;
			}
		}
		
		[XmlElement("query")]
		public GaldaLor.Filer.Cluster.SecurityKeyManager.KeyManagerInfo Query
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
