namespace GaldaLor.Filer.Cluster.Aggr
{
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// The aggr-add API adds disk(s) to the aggregate specified. It is possible to specify all disks to be added. The destination raid-group can also be specified, so that particular raid-group gets populated. It returns jobid if the disk specified has met all validation criteria.
    /// </summary>
    [XmlRoot("aggr-add")]
    public partial class AggrAdd : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Aggr.AggrAddResult>
    {
        private string AggregateField;
        private long? AllocationUnitsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AllocationUnitsSpecified;
        private bool? AllowMixedRpmField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AllowMixedRpmSpecified;
        private bool? AllowSameCarrierField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AllowSameCarrierSpecified;
        private int? CacheRaidGroupSizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CacheRaidGroupSizeSpecified;
        private string CacheRaidTypeField;
        private string ChecksumStyleField;
        private int? DiskCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DiskCountSpecified;
        private int? DiskSizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DiskSizeSpecified;
        private string DiskSizeWithUnitField;
        private string DiskTypeField;
        private GaldaLor.Filer.Cluster.Aggr.DiskInfo[] DisksField;
        private bool? ForceCacheSizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceCacheSizeSpecified;
        private bool? ForceSparePoolField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSparePoolSpecified;
        private string GroupSelectionModeField;
        private bool? IgnorePoolChecksField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IgnorePoolChecksSpecified;
        private GaldaLor.Filer.Cluster.Aggr.DiskInfo[] MirrorDisksField;
        private bool? PreCheckField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PreCheckSpecified;
        private string RaidGroupField;
        private string StoragePoolField;
        private string Upgrade64bitModeField;
        /// <summary>
        /// Name of the aggregate.
        /// </summary>
        [XmlElement("aggregate")]
        public string Aggregate
        {
            // The aggregate names the target. Every string and array member in this class is left
            // out of the request while null.
            get
            {
                return this.AggregateField;
            }
            set
            {
                this.AggregateField = value;
            }
        }
        
        /// <summary>
        /// The allocation-units or alloc-units option associates a set of aggregates with a collection of disks for allocation purposes. This option cannot be used with the nodeshell command aggr create.
        /// </summary>
        [XmlElement("allocation-units")]
        public long? AllocationUnits
        {
            // allocation-units is a long?, the only 64-bit option in this request, so values past
            // the int range fit.
            get
            {
                return this.AllocationUnitsField;
            }
            set
            {
                this.AllocationUnitsField = value;
                // Assigning any value, including null, sets AllocationUnitsSpecified. No setter in
                // this class sets a Specified flag back to false, so each option stays flagged
                // once it has been touched.
                this.AllocationUnitsSpecified = true;
            }
        }
        
        /// <summary>
        /// If allow-mixed-rpm is used, Data ONTAP allows disks with different speeds within the same aggregate. It is an error to specify a disk whose rpm is outside the range of speeds already used in the aggregate, unless this option is used.
        /// </summary>
        [XmlElement("allow-mixed-rpm")]
        public bool? AllowMixedRpm
        {
            get
            {
                return this.AllowMixedRpmField;
            }
            set
            {
                this.AllowMixedRpmField = value;
                this.AllowMixedRpmSpecified = true;
            }
        }
        
        /// <summary>
        /// If allow-same-carrier is set to true then the aggr add command will allow you to add dual channel disks that do not meet the same carrier rule.
        /// </summary>
        [XmlElement("allow-same-carrier")]
        public bool? AllowSameCarrier
        {
            get
            {
                return this.AllowSameCarrierField;
            }
            set
            {
                this.AllowSameCarrierField = value;
                this.AllowSameCarrierSpecified = true;
            }
        }
        
        /// <summary>
        /// The cache-raid-group-size option specifies a maximum number of write cache devices that can be combined together in a RAID group to create one large logical device. 
        /// </summary>
        [XmlElement("cache-raid-group-size")]
        public int? CacheRaidGroupSize
        {
            // The cache group size, disk count and disk size are int?. A negative value is not
            // rejected here and reaches the system as given.
            get
            {
                return this.CacheRaidGroupSizeField;
            }
            set
            {
                this.CacheRaidGroupSizeField = value;
                this.CacheRaidGroupSizeSpecified = true;
            }
        }
        
        /// <summary>
        /// Specifies the RAID type of the write cache RAID groups for the new aggregate. You can use one of the following RAID types: "raid4" or "raid_dp". The default cache-raid-type is raid_dp.
        /// </summary>
        [XmlElement("cache-raid-type")]
        public string CacheRaidType
        {
            // cache-raid-type is free text. The raid4 and raid_dp spellings are not checked on
            // this side.
            get
            {
                return this.CacheRaidTypeField;
            }
            set
            {
                this.CacheRaidTypeField = value;
            }
        }
        
        /// <summary>
        /// By default, the checksumstyle of the new aggregate disks is set to advanced_zoned. If the aggregate capacity is limited to 2TB, declare 'block'. This parameter can only be used with the -disk-count option.
        /// </summary>
        [XmlElement("checksum-style")]
        public string ChecksumStyle
        {
            // The description pairs checksum-style with disk-count, but this class does not
            // enforce the pairing, so setting it alone still sends it.
            get
            {
                return this.ChecksumStyleField;
            }
            set
            {
                this.ChecksumStyleField = value;
            }
        }
        
        /// <summary>
        /// Specifies the number of disks that the new aggregate will be created with. If an error occurs while attempting to perform command, the entire command will fail.
        /// </summary>
        [XmlElement("disk-count")]
        public int? DiskCount
        {
            get
            {
                return this.DiskCountField;
            }
            set
            {
                this.DiskCountField = value;
                this.DiskCountSpecified = true;
            }
        }
        
        /// <summary>
        /// Specifies the limit of a member disk size that can be used in the new aggregate.
        /// </summary>
        [XmlElement("disk-size")]
        public int? DiskSize
        {
            // disk-size and disk-size-with-unit are separate elements. Both can be set at once,
            // and nothing here chooses between them.
            get
            {
                return this.DiskSizeField;
            }
            set
            {
                this.DiskSizeField = value;
                this.DiskSizeSpecified = true;
            }
        }
        
        /// <summary>
        /// Specifies the limit of a member disk size and the disk-size unit that can be used in the aggregate. Should be numeric. optional unit can be one of B, KB/KiB, MB/MiB, GB/GiB or TB/TiB for base 2 disk-stats-size-units. For KB/KiB, MB/MiB, GB/GiB and TB/TiB, an optional volume tag can be provided with the unit to clarify the base value.
        /// </summary>
        [XmlElement("disk-size-with-unit")]
        public string DiskSizeWithUnit
        {
            // The text is not parsed here, so a value such as 900GB reaches the system exactly as
            // written.
            get
            {
                return this.DiskSizeWithUnitField;
            }
            set
            {
                this.DiskSizeWithUnitField = value;
            }
        }
        
        /// <summary>
        /// Specifies the type of member disk that can be used in the new aggregate.
        /// </summary>
        [XmlElement("disk-type")]
        public string DiskType
        {
            get
            {
                return this.DiskTypeField;
            }
            set
            {
                this.DiskTypeField = value;
            }
        }
        
        /// <summary>
        /// Selects storage to be included in the new aggregate.
        /// </summary>
        [XmlArrayItem("disk-info")]
        [XmlArray("disks")]
        public GaldaLor.Filer.Cluster.Aggr.DiskInfo[] Disks
        {
            // Disks are sent as a disks wrapper with one disk-info element each, in array order. A
            // null array drops the wrapper, while an empty array sends an empty one, which is a
            // different request.
            get
            {
                return this.DisksField;
            }
            set
            {
                this.DisksField = value;
            }
        }
        
        /// <summary>
        /// force-cache-size option should be used with the cache-raid-group-size option. It allows the user to force a combination of write cache disks that can go over the maximum device size allowed.
        /// </summary>
        [XmlElement("force-cache-size")]
        public bool? ForceCacheSize
        {
            // force-cache-size is meant to accompany cache-raid-group-size, but the pairing is not
            // enforced here.
            get
            {
                return this.ForceCacheSizeField;
            }
            set
            {
                this.ForceCacheSizeField = value;
                this.ForceCacheSizeSpecified = true;
            }
        }
        
        /// <summary>
        /// Allows disks from the spare pool to be included in the aggregate.
        /// </summary>
        [XmlElement("force-spare-pool")]
        public bool? ForceSparePool
        {
            get
            {
                return this.ForceSparePoolField;
            }
            set
            {
                this.ForceSparePoolField = value;
                this.ForceSparePoolSpecified = true;
            }
        }
        
        /// <summary>
        /// Specifies the mode to choose the suitable RAID Group for the newly added disks.
        /// </summary>
        [XmlElement("group-selection-mode")]
        public string GroupSelectionMode
        {
            get
            {
                return this.GroupSelectionModeField;
            }
            set
            {
                this.GroupSelectionModeField = value;
            }
        }
        
        /// <summary>
        /// If disks with different characteristics are specified in a single add API call, it results in an error. Each add API call should target disks with only one type of chracteristic. Set this to true to force the disks of different characteristics be grouped into different storage-pools and add API call to succeed on all such disks.
        /// </summary>
        [XmlElement("ignore-pool-checks")]
        public bool? IgnorePoolChecks
        {
            // When this is false or unset, mixing disk characteristics in one call is left for the
            // system to reject; no grouping happens on this side.
            get
            {
                return this.IgnorePoolChecksField;
            }
            set
            {
                this.IgnorePoolChecksField = value;
                this.IgnorePoolChecksSpecified = true;
            }
        }
        
        /// <summary>
        /// List of mirror disks to be part of aggregate when the allow-same-carrier is set to true.
        /// </summary>
        [XmlArray("mirror-disks")]
        [XmlArrayItem("disk-info")]
        public GaldaLor.Filer.Cluster.Aggr.DiskInfo[] MirrorDisks
        {
            // mirror-disks reuses the disk-info item name under its own wrapper. The two disk
            // lists are told apart in the XML only by their wrapper element.
            get
            {
                return this.MirrorDisksField;
            }
            set
            {
                this.MirrorDisksField = value;
            }
        }
        
        /// <summary>
        /// Use this option to specify normal validation check on the add set of disks. Pass this option as true to avoid adding the disks.
        /// </summary>
        [XmlElement("pre-check")]
        public bool? PreCheck
        {
            // With pre-check true, the disks are validated without being added. The warnings come
            // back in AggrAddResult.PreCheckResults.
            get
            {
                return this.PreCheckField;
            }
            set
            {
                this.PreCheckField = value;
                this.PreCheckSpecified = true;
            }
        }
        
        /// <summary>
        /// Specify a specific raid-group to populate in the aggregate.
        /// </summary>
        [XmlElement("raid-group")]
        public string RaidGroup
        {
            // raid-group is a name string, not an index, and is sent verbatim.
            get
            {
                return this.RaidGroupField;
            }
            set
            {
                this.RaidGroupField = value;
            }
        }
        
        /// <summary>
        /// Specify the storage-pool to be used to add disks to the aggregate.
        /// </summary>
        [XmlElement("storage-pool")]
        public string StoragePool
        {
            get
            {
                return this.StoragePoolField;
            }
            set
            {
                this.StoragePoolField = value;
            }
        }
        
        /// <summary>
        /// Allocate virtual blocks on already existing disks prior to using them for upgrading 32bit aggregate to 64bit mode.
        /// </summary>
        [XmlElement("upgrade-64bit-mode")]
        public string Upgrade64bitMode
        {
            // upgrade-64bit-mode is a string rather than a bool, so no fixed set of values is
            // enforced here.
            get
            {
                return this.Upgrade64bitModeField;
            }
            set
            {
                this.Upgrade64bitModeField = value;
            }
        }
    }
}
