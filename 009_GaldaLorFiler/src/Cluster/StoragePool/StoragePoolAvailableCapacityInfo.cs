namespace GaldaLor.Filer.Cluster.StoragePool
{
    using global::System.Diagnostics;
    using global::System.Xml.Serialization;
    using global::System.Collections;
    using global::System.Xml.Schema;
    using global::System;
    /// <summary>
	///A single storage pool available space, in terms of allocation units
	///</summary>
	[XmlRoot("storage-pool-available-capacity-info")]
	public partial class StoragePoolAvailableCapacityInfo : NaSerializable
	{
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AllocationUnitCountSpecified;
        
        private long? AllocationUnitCountField;
        /// <summary>
        /// In bytes. The space the units hold is count times size: 4 units of 1073741824 bytes come
        /// to 4294967296 bytes.
        /// </summary>
        private decimal AllocationUnitSizeField;
        private decimal AvailableSizeField;
        private string NodeField;
        private string StoragePoolField;
        private string StorageTypeField;
        private string SyncmirrorPoolField;
		
		/// <summary>
		///Allocation unit count for this storage pool
		///</summary>
		[XmlElement("allocation-unit-count")]
		public long? AllocationUnitCount
		{
            get { return this.AllocationUnitCountField; }
            // The setter marks AllocationUnitCountSpecified, so the count is written only once it
            // has been assigned.
            set { this.AllocationUnitCountField = value; this.AllocationUnitCountSpecified = true;}
		}
		
		/// <summary>
		///Storage pool allocation unit size in byte
		///</summary>
		[XmlElement("allocation-unit-size")]
		public decimal AllocationUnitSize
		{
            get { return this.AllocationUnitSizeField; }
            // Unit size and available size are plain decimals with no Specified flag. They are
            // always serialized, and read as 0 when a reply omits them.
            set { this.AllocationUnitSizeField = value; }
		}
		
		/// <summary>
		///Available capacity for this storage pool in byte.
		///</summary>
		[XmlElement("available-size")]
		public decimal AvailableSize
		{
            get { return this.AvailableSizeField; }
            set { this.AvailableSizeField = value; }
		}
		
		/// <summary>
		///Owner of this storage pool
		///</summary>
		[XmlElement("node")]
		public string Node
		{
            get { return this.NodeField; }
            set { this.NodeField = value; }
		}
		
		/// <summary>
		///Name of storage pool
		///</summary>
		[XmlElement("storage-pool")]
		public string StoragePool
		{
            get { return this.StoragePoolField; }
            set { this.StoragePoolField = value; }
		}
		
		/// <summary>
		///Disk type of this storage pool
		///</summary>
		[XmlElement("storage-type")]
		public string StorageType
		{
            get { return this.StorageTypeField; }
            set { this.StorageTypeField = value; }
		}
		
		/// <summary>
		///Syncmirror pool of this storage pool
		///</summary>
		[XmlElement("syncmirror-pool")]
		public string SyncmirrorPool
		{
            get { return this.SyncmirrorPoolField; }
            set { this.SyncmirrorPoolField = value; }
		}
	}

}
