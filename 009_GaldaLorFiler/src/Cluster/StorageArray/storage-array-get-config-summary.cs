using System;
using System.Xml.Serialization;
using System.Xml;

namespace GaldaLor.Filer.Cluster.StorageArray
{
	/// <summary>
	/// DISAS/storage-array-get-config-summary: 
	/// <para>
	/// Given a node name returns the configuration summary of all storage
	/// arrays.
	/// </para>
	/// </summary>
	[XmlRoot("storage-array-get-config-summary")]
	public partial class StorageArrayGetConfigSummary : NaApi<StorageArrayGetConfigSummaryResult>
	{
		private String NodeField;
		private String OwnershipTypeField;

		/// <summary>
		/// Node name for which the storage array config summary is
		/// required.
		/// </summary>
		[XmlElement("node")]
		public String Node
		{
			get { return this.NodeField; }
			// The summary covers every array seen by this one node. A null Node omits the element.
			set { this.NodeField = value; }
		}


		/// <summary>
		/// Ownership type.
		/// </summary>
		[XmlElement("ownership-type")]
		public String OwnershipType
		{
			get { return this.OwnershipTypeField; }
			// A plain string sent as given; nothing on this side checks its value.
			set { this.OwnershipTypeField = value; }
		}

	} // StorageArrayGetConfigSummary

	/// <summary>
	/// cDotTypedefs/storage-array-get-config-summary-NaElement: 
	/// </summary>
	[XmlRoot("results")]
	public partial class StorageArrayGetConfigSummaryResult : ApiResult
	{
		private StorageArrayConfigSummary[] ConfigSummaryField;

		/// <summary>
		/// cDotTypedefs/storage-array-get-config-summary-NaElement/config-summary
		/// </summary>
		[XmlArrayItem("storage-array-config-summary"), XmlArray("config-summary")]
		public StorageArrayConfigSummary[] ConfigSummary
		{
			get { return this.ConfigSummaryField; }
			// One storage-array-config-summary entry per array, all wrapped in a config-summary
			// element.
			set { this.ConfigSummaryField = value; }
		}

	} // StorageArrayGetConfigSummaryResult
} // GaldaLor.Filer.Cluster.StorageArray
