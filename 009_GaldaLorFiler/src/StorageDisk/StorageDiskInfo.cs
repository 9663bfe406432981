using System;
using System.Xml.Serialization;
using GaldaLor.Filer.StorageInitiator;
namespace GaldaLor.Filer.StorageDisk
{
	/// <summary>
	/// Refers to an individual disk entity with all its property.
	/// The properties include the disk inventory info, raid info, path attributes etc.
	/// </summary>
	[XmlRoot("storage-disk-info")]
	public partial class StorageDiskInfo : NaSerializable
	{
		private DiskInventoryInfo DiskInventoryInfoField;
		private DiskMetroclusterInfo DiskMetroclusterInfoField;
		private string DiskNameField;
		private DiskOwnershipInfo DiskOwnershipInfoField;
		private DiskPathInfo[] DiskPathsField;
		private DiskRaidInfo DiskRaidInfoField;
		private DiskStatsInfo DiskStatsInfoField;
		private string DiskUidField;
	
		/// <summary>
		///  Basic disk inventory info like is it a plex or spare disk etc.
		///  Type: DiskInventoryInfo <br />
		///  
		/// </summary>
		[XmlElement("disk-inventory-info")]
		public DiskInventoryInfo DiskInventoryInfo
		{
			get
			{
				// Inventory details, such as whether the disk is a plex or a spare.
				return DiskInventoryInfoField;
			}
			set
			{
				DiskInventoryInfoField = value;
			}
		}		
		/// <summary>
		///   Disk metrocluster info. Type: DiskMetroclusterInfo <br />
		///  
		/// </summary>
		[XmlElement("disk-metrocluster-info")]
		public DiskMetroclusterInfo DiskMetroclusterInfo
		{
			get
			{
				return DiskMetroclusterInfoField;
			}
			set
			{
				DiskMetroclusterInfoField = value;
			}
		}		
		/// <summary>
		///   The name of the disk. Type: DiskName <br />
		///  
		/// </summary>
		[XmlElement("disk-name")]
		public string DiskName
		{
			get
			{
				// The disk's name, which is distinct from DiskUid.
				return DiskNameField;
			}
			set
			{
				DiskNameField = value;
			}
		}		
		/// <summary>
		///   Disk ownership info. Type: DiskOwnershipInfo <br />
		///  
		/// </summary>
		[XmlElement("disk-ownership-info")]
		public DiskOwnershipInfo DiskOwnershipInfo
		{
			get
			{
				return DiskOwnershipInfoField;
			}
			set
			{
				DiskOwnershipInfoField = value;
			}
		}		
		/// <summary>
		///   All the paths to the disk along with the path attributes. Type: DiskPathInfo
		///  <br />
		///  
		/// </summary>
		[XmlArray("disk-paths")]
		[XmlArrayItem("disk-path-info")]
		public DiskPathInfo[] DiskPaths
		{
			get
			{
				// One disk-path-info item for each path to the disk. Null when the response omits
				// disk-paths.
				return DiskPathsField;
			}
			set
			{
				DiskPathsField = value;
			}
		}		
		/// <summary>
		///   Disk raid info like disk RAID position, RAID group, Aggregate etc. Type:
		///  DiskRaidInfo <br />
		///  
		/// </summary>
		[XmlElement("disk-raid-info")]
		public DiskRaidInfo DiskRaidInfo
		{
			get
			{
				// RAID position, RAID group and aggregate for this disk.
				return DiskRaidInfoField;
			}
			set
			{
				DiskRaidInfoField = value;
			}
		}		
		/// <summary>
		///   Disk stats info. Type: DiskStatsInfo <br />
		///  
		/// </summary>
		[XmlElement("disk-stats-info")]
		public DiskStatsInfo DiskStatsInfo
		{
			get
			{
				return DiskStatsInfoField;
			}
			set
			{
				DiskStatsInfoField = value;
			}
		}		
		/// <summary>
		///   The disks serial number. Type: DiskUid <br />
		///  
		/// </summary>
		[XmlElement("disk-uid")]
		public string DiskUid
		{
			get
			{
				// The serial number. Unlike DiskName, this identifies the physical disk.
				return DiskUidField;
			}
			set
			{
				DiskUidField = value;
			}
		}
	}
}
