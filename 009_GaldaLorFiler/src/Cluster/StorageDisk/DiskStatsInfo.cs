using System;
using System.Xml.Serialization;
using System.Xml;

namespace GaldaLor.Filer.Cluster.StorageDisk
{
	/// <summary>
	/// cDotTypedefs/disk-stats-info: 
	/// <para>
	/// DISAS/disk-stats-info
	/// </para>
	/// </summary>
	[XmlRoot("disk-stats-info")]
	public partial class DiskStatsInfo : NaSerializable
	{
		private Nullable<Int64> AverageLatencyField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AverageLatencySpecified;
		private Nullable<Int32> BytesPerSectorField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BytesPerSectorSpecified;
		private Nullable<decimal> DiskIoKbpsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DiskIoKbpsSpecified;
		private Nullable<decimal> DiskIopsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DiskIopsSpecified;
		private String DiskUidField;
		private Nullable<bool> ImportInProgressField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ImportInProgressSpecified;
		private Nullable<Int64> PathErrorCountField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PathErrorCountSpecified;
		private Nullable<decimal> PowerOnTimeIntervalField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PowerOnTimeIntervalSpecified;
		private Nullable<decimal> SectorsReadField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SectorsReadSpecified;
		private Nullable<decimal> SectorsWrittenField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SectorsWrittenSpecified;
		/// <summary>
		/// disas/disk-stats-info/average-latency
		/// 
		/// <para>
		///  Average latency in milliseconds 
		/// </para>
		/// </summary>
		[XmlElement("average-latency")]
		public Nullable<Int64> AverageLatency
		{
			get { return this.AverageLatencyField; }
			// Assigning any value, null included, raises AverageLatencySpecified. Nothing in this
			// class lowers it again, so once assigned the property stays flagged.
			set { this.AverageLatencyField = value; this.AverageLatencySpecified = true; }
		}
		/// <summary>
		/// disas/disk-stats-info/bytes-per-sector
		/// 
		/// <para>
		///  Bytes per sector 
		/// </para>
		/// </summary>
		[XmlElement("bytes-per-sector")]
		public Nullable<Int32> BytesPerSector
		{
			get { return this.BytesPerSectorField; }
			// Bytes per sector turns the sector counters below into bytes: 512 bytes per sector
			// and 2,000 sectors read give 1,024,000 bytes.
			set { this.BytesPerSectorField = value; this.BytesPerSectorSpecified = true; }
		}
		/// <summary>
		/// disas/disk-stats-info/disk-io-kbps
		/// 
		/// <para>
		///  Kbytes transferred per second 
		/// </para>
		/// </summary>
		[XmlElement("disk-io-kbps")]
		public Nullable<decimal> DiskIoKbps
		{
			get { return this.DiskIoKbpsField; }
			// Rates are decimal, so fractional values keep their exact base-ten digits.
			set { this.DiskIoKbpsField = value; this.DiskIoKbpsSpecified = true; }
		}
		/// <summary>
		/// disas/disk-stats-info/disk-iops
		/// 
		/// <para>
		///  Transfers per second 
		/// </para>
		/// </summary>
		[XmlElement("disk-iops")]
		public Nullable<decimal> DiskIops
		{
			get { return this.DiskIopsField; }
			set { this.DiskIopsField = value; this.DiskIopsSpecified = true; }
		}
		/// <summary>
		/// disas/disk-stats-info/disk-uid
		/// 
		/// <para>
		///  Unique identifier of the disk 
		/// </para>
		/// </summary>
		[XmlElement("disk-uid")]
		public String DiskUid
		{
			get { return this.DiskUidField; }
			// Strings carry no Specified flag. XmlSerializer leaves a null DiskUid out rather than
			// sending an empty element.
			set { this.DiskUidField = value; }
		}
		/// <summary>
		/// disas/disk-stats-info/import-in-progress
		/// 
		/// <para>
		///  Whether the disk is currently being imported
		/// </para>
		/// </summary>
		[XmlElement("import-in-progress")]
		public Nullable<bool> ImportInProgress
		{
			get { return this.ImportInProgressField; }
			set { this.ImportInProgressField = value; this.ImportInProgressSpecified = true; }
		}
		/// <summary>
		/// disas/disk-stats-info/path-error-count
		/// 
		/// <para>
		///  Error count 
		/// </para>
		/// </summary>
		[XmlElement("path-error-count")]
		public Nullable<Int64> PathErrorCount
		{
			get { return this.PathErrorCountField; }
			set { this.PathErrorCountField = value; this.PathErrorCountSpecified = true; }
		}
		/// <summary>
		/// disas/disk-stats-info/power-on-time-interval
		/// 
		/// <para>
		///  Clock time in seconds for power-on-hours 
		/// </para>
		/// </summary>
		[XmlElement("power-on-time-interval")]
		public Nullable<decimal> PowerOnTimeInterval
		{
			get { return this.PowerOnTimeIntervalField; }
			// The interval is in seconds, so hours are this value divided by 3600: 7200 gives 2
			// hours.
			set { this.PowerOnTimeIntervalField = value; this.PowerOnTimeIntervalSpecified = true; }
		}
		/// <summary>
		/// disas/disk-stats-info/sectors-read
		/// 
		/// <para>
		///  Number of sectors read
		/// </para>
		/// </summary>
		[XmlElement("sectors-read")]
		public Nullable<decimal> SectorsRead
		{
			get { return this.SectorsReadField; }
			// Sector counters are decimal, which holds counts beyond Int64's range without
			// overflow.
			set { this.SectorsReadField = value; this.SectorsReadSpecified = true; }
		}
		/// <summary>
		/// disas/disk-stats-info/sectors-written
		/// 
		/// <para>
		///  Number of sectors written
		/// </para>
		/// </summary>
		[XmlElement("sectors-written")]
		public Nullable<decimal> SectorsWritten
		{
			get { return this.SectorsWrittenField; }
			set { this.SectorsWrittenField = value; this.SectorsWrittenSpecified = true; }
		}
	} // DiskStatsInfo
} // GaldaLor.Filer.Cluster.StorageDisk
