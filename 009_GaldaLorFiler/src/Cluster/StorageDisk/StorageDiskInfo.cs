using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.StorageDisk
{
	[XmlRoot("storage-disk-info")]
	public partial class StorageDiskInfo : NaSerializable
	{
		private DiskInventoryInfo DiskInventoryInfoField;
		private DiskMetroclusterInfo DiskMetroclusterInfoField;
		private string DiskNameField;
		private DiskOwnershipInfo DiskOwnershipInfoField;
		private Filer.Cluster.StorageInitiator.DiskPathInfo[] DiskPathsField;
		private DiskRaidInfo DiskRaidInfoField;
		private DiskStatsInfo DiskStatsInfoField;
		private string DiskUidField;
		/// <summary>
		/// Inventory information for the disk.
		/// </summary>
		[XmlElement(@"disk-inventory-info")]
		public DiskInventoryInfo DiskInventoryInfo
		{
			// Every nested info property here may be null; check each one before reading its
			// fields.
			get { return this.DiskInventoryInfoField; }
			set { this.DiskInventoryInfoField = value; }
		}

		/// <summary>
		/// Metrocluster information for this disk.
		/// </summary>
		[XmlElement(@"disk-metrocluster-info")]
		public DiskMetroclusterInfo DiskMetroclusterInfo
		{
			get { return this.DiskMetroclusterInfoField; }
			set { this.DiskMetroclusterInfoField = value; }
		}

		/// <summary>
		/// Name of the disk.
		/// </summary>
		[XmlElement(@"disk-name")]
		public string DiskName
		{
			get { return this.DiskNameField; }
			set { this.DiskNameField = value; }
		}

		/// <summary>
		/// Ownership information for the disk.
		/// </summary>
		[XmlElement(@"disk-ownership-info")]
		public DiskOwnershipInfo DiskOwnershipInfo
		{
			get { return this.DiskOwnershipInfoField; }
			set { this.DiskOwnershipInfoField = value; }
		}

		/// <summary>
		/// Items are DiskPathInfo from the StorageInitiator namespace, not from StorageDisk; a null
		/// array leaves out disk-paths.
		/// </summary>
		[XmlArray(@"disk-paths"), XmlArrayItem(@"disk-path-info")]
		public Filer.Cluster.StorageInitiator.DiskPathInfo[] DiskPaths
		{
			get { return this.DiskPathsField; }
			set { this.DiskPathsField = value; }
		}

		/// <summary>
		/// Raid information for the disk.
		/// </summary>
		[XmlElement(@"disk-raid-info")]
		public DiskRaidInfo DiskRaidInfo
		{
			get { return this.DiskRaidInfoField; }
			set { this.DiskRaidInfoField = value; }
		}

		/// <summary>
		/// Statistics information for the disk.
		/// </summary>
		[XmlElement(@"disk-stats-info")]
		public DiskStatsInfo DiskStatsInfo
		{
			get { return this.DiskStatsInfoField; }
			set { this.DiskStatsInfoField = value; }
		}

		/// <summary>
		/// Uuid of the disk.
		/// </summary>
		[XmlElement(@"disk-uid")]
		public string DiskUid
		{
			get { return this.DiskUidField; }
			set { this.DiskUidField = value; }
		}
	}
}
