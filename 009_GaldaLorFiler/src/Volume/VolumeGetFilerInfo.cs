using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Volume
{
	/// <summary>
	/// <p>Gets the filer volume information: maximum number of allowed
	/// snapshots, allowed RAID types, default RAID type, allowed RAID
	/// group sizes, supported checksum types, disk types and default
	/// root volume.</p>
	/// </summary>
	[XmlRoot("volume-get-filer-info")]
	public class VolumeGetFilerInfo : NaApi< VolumeGetFilerInfoResult >
	{
		
	}
	
	[XmlRoot("results")]
	public partial class VolumeGetFilerInfoResult : ApiResult
	{
		private RaidtypeInfo[] AllowedRaidtypesField;
		private string ChecksumTypesField;
		private string DefaultRaidtypeField;
		private string DiskTypesField;
		private RaidgroupSizeInfo[] RaidgroupSizeField;
		private string RootVolumeField;
		private int? SnapshotsMaxField;

		/// <summary>allowed RAID types. Type: RaidtypeInfo
		/// </summary>
		[XmlArray("allowed-raidtypes")]
		[XmlArrayItem("raidtype-info")]
		public RaidtypeInfo[] AllowedRaidtypes
		{
			get
			{
				// Each allowed type arrives as a raidtype-info item inside allowed-raidtypes.
				return AllowedRaidtypesField;
			}
			set
			{
				AllowedRaidtypesField = value;
			}
		}

		/// <summary>
		/// supported checksum types. Type: String
		/// </summary>
		[XmlElement("checksum-types")]
		public string ChecksumTypes
		{
			get
			{
				// All supported checksum types arrive in one string, not as an array.
				return ChecksumTypesField;
			}
			set
			{
				ChecksumTypesField = value;
			}
		}

		/// <summary>default RAID type. Possible values: &lt;raid4&gt;, &lt;raid_dp&gt;. Type: RaidType
		/// </summary>
		[XmlElement("default-raidtype")]
		public string DefaultRaidtype
		{
			get
			{
				// Either raid4 or raid_dp, kept as a plain string.
				return DefaultRaidtypeField;
			}
			set
			{
				DefaultRaidtypeField = value;
			}
		}

		/// <summary>supported disk types, for example, FCAL, ATA, SATA, SSD, SAS, MSATA, BSAS, VMDISK and LUN. Type: String
		/// </summary>
		[XmlElement("disk-types")]
		public string DiskTypes
		{
			get
			{
				// Like ChecksumTypes, a single string covering every supported disk type.
				return DiskTypesField;
			}
			set
			{
				DiskTypesField = value;
			}
		}

		/// <summary>allowed RAID group sizes. Type: RaidgroupSizeInfo
		/// </summary>
		[XmlArray("raidgroup-size")]
		[XmlArrayItem("raidgroup-size-info")]
		public RaidgroupSizeInfo[] RaidgroupSize
		{
			get
			{
				return RaidgroupSizeField;
			}
			set
			{
				// The allowed group sizes arrive as raidgroup-size-info items.
				RaidgroupSizeField = value;
			}
		}

		/// <summary>default root volume. Type: VolumeName
		/// </summary>
		[XmlElement("root-volume")]
		public string RootVolume
		{
			get
			{
				// Name of the default root volume.
				return RootVolumeField;
			}
			set
			{
				RootVolumeField = value;
			}
		}

		/// <summary>Maximum number of allowed Snapshots. Type: int
		/// </summary>
		[XmlElement("snapshots-max")]
		public int? SnapshotsMax
		{
			get
			{
				return SnapshotsMaxField;
			}
			set
			{
				// Null when the response omits the element. The setter marks nothing as specified.
				SnapshotsMaxField = value;
			}
		}
	}
}
