using System;
using System.Xml.Serialization;
using System.Xml;

namespace GaldaLor.Filer.Cluster.StorageAdapter
{
	/// <summary>
	/// DISAS/storage-adapter-enable-adapter: 
	/// <para>
	/// Attempts to enable the given Fibre Channel/SAS adapter on its node.
	/// </para>
	/// </summary>
	[XmlRoot("storage-adapter-enable-adapter")]
	public partial class StorageAdapterEnableAdapter : NaApi<StorageAdapterEnableAdapterResult>
	{
		private String AdapterNameField;
		private String NodeNameField;
		/// <summary>
		/// (Required) Name of local adapter as printed by
		/// disk-shelf-stats-list-adapters.
		/// </summary>
		[XmlElement("adapter-name")]
		public String AdapterName
		{
			get { return this.AdapterNameField; }
			// Required. The name must match the listing from disk-shelf-stats-list-adapters, and
			// nothing here checks that it is set.
			set { this.AdapterNameField = value; }
		}
		/// <summary>
		/// Name of node to enable adapter on (not needed if
		/// adapter-name has a prefix that qualifies it to a local
		/// adapter).
		/// </summary>
		[XmlElement("node-name")]
		public String NodeName
		{
			get { return this.NodeNameField; }
			// May stay null when AdapterName already carries a prefix that ties it to a node.
			set { this.NodeNameField = value; }
		}

	} // StorageAdapterEnableAdapter

	/// <summary>
	/// cDotTypedefs/storage-adapter-enable-adapter-NaElement: 
	/// </summary>
	[XmlRoot("results")]
	public class StorageAdapterEnableAdapterResult : ApiResult
	{
	} // StorageAdapterEnableAdapterResult
} // GaldaLor.Filer.Cluster.StorageAdapter
