using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.StorageShelf
{
	[XmlRoot("storage-shelf-acp-module-get")]
	public partial class StorageShelfAcpModuleGet : NaApi<StorageShelfAcpModuleGetResult>
	{
		private StorageShelfAcpModule DesiredAttributesField;
		private string NodeNameField;
		/// <summary>
		/// Attributes that need to be returned in the response.
		/// </summary>
		[XmlElement(@"desired-attributes")]
		public StorageShelfAcpModule DesiredAttributes
		{
			// Fields set on this template select which attributes come back in
			// StorageShelfAcpModuleGetResult.Attributes.
			get { return this.DesiredAttributesField; }
			set { this.DesiredAttributesField = value; }
		}

		/// <summary>
		/// The node name on which the storage shelf acp module resides.
		/// </summary>
		[XmlElement(@"node-name")]
		public string NodeName
		{
			get { return this.NodeNameField; }
			set { this.NodeNameField = value; }
		}
	}
}
