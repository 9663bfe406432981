/*
 * Holds the reply to a storage-shelf-acp-module-get request, which names this type as its result.
 * The reply's single attributes element is read into Attributes.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.StorageShelf
{
	[XmlRoot("results")]
	public partial class StorageShelfAcpModuleGetResult : ApiResult
	{
		/// <summary>
		/// Stays null when the reply has no attributes element.
		/// </summary>
		private StorageShelfAcpModule AttributesField;
		/// <summary>
		/// Storage shelf acp module attributes.
		/// </summary>
		[XmlElement(@"attributes")]
		public StorageShelfAcpModule Attributes
		{
			get { return this.AttributesField; }
			set { this.AttributesField = value; }
		}
	}
}
