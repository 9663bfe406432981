/*
 * Storage pool record: sizes, allocation-unit sizes, state, health with a reason, disk count, node
 * list and the current job id. Three nullable members use the backing-field and Specified pattern.
 * The five size members are plain decimals, so they behave differently on both read and write.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.StoragePool {
	[XmlRoot("storage-pool-info")]
	public partial class StoragePoolInfo : NaSerializable {
		private decimal? CurrentOperationJobIdField;
		/// <summary>
		/// Job id is a decimal? that is flagged like the others. It is written only after it has
		/// been assigned.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CurrentOperationJobIdSpecified;
		private long? DiskCountField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DiskCountSpecified;
		private bool? IsHealthyField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsHealthySpecified;
		/// <summary>
		/// This is a non-nullable decimal with no Specified flag, so it is always written, as 0
		/// when never set. A missing element on read also leaves 0, which cannot be told apart from
		/// a real zero.
		/// </summary>
		[XmlElement("allocation-unit-data-size-raid-dp")]
		public decimal AllocationUnitDataSizeRaidDp { get; set; }
		[XmlElement("allocation-unit-data-size-raid4")]
		public decimal AllocationUnitDataSizeRaid4 { get; set; }
		[XmlElement("allocation-unit-size")]
		public decimal AllocationUnitSize { get; set; }
		[XmlElement("current-operation-job-id")]
		public decimal? CurrentOperationJobId {
			get { return CurrentOperationJobIdField; }
			set { CurrentOperationJobIdField = value; CurrentOperationJobIdSpecified = true; }
		}
		[XmlElement("disk-count")]
		public long? DiskCount {
			get { return DiskCountField; }
			set { DiskCountField = value; DiskCountSpecified = true; }
		}
		[XmlElement("is-healthy")]
		public bool? IsHealthy {
			get { return IsHealthyField; }
			set { IsHealthyField = value; IsHealthySpecified = true; }
		}
		/// <summary>
		/// Each node is written as a node-name item inside the nodes wrapper.
		/// </summary>
		[XmlArray("nodes"), XmlArrayItem("node-name")]
		public string[] Nodes { get; set; }
		[XmlElement("pool-state")]
		public string PoolState { get; set; }
		/// <summary>
		/// Like the allocation sizes, both pool sizes serialize even when unset, and they read back
		/// as 0 when absent.
		/// </summary>
		[XmlElement("pool-total-size")]
		public decimal PoolTotalSize { get; set; }
		[XmlElement("pool-usable-size")]
		public decimal PoolUsableSize { get; set; }
		[XmlElement("storage-pool")]
		public string StoragePool { get; set; }
		[XmlElement("storage-type")]
		public string StorageType { get; set; }
		[XmlElement("unhealthy-reason")]
		public string UnhealthyReason { get; set; }
	}
}
