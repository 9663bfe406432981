/*
 * Holds one aggr-spare-disk-info XML record as plain properties. Each public property maps one
 * child element by name onto a private backing field. Strings are stored as-is, RPM values as
 * nullable longs, sizes and block counts as nullable decimals, and flags as nullable booleans. A
 * missing element therefore leaves null rather than zero or false. Every value-typed property also
 * has a private Specified flag that its setter raises on any assignment. Because XmlSerializer
 * fills objects through these setters, a flag is true once its element has been read or the
 * property has been set in code.
 */
using GaldaLor.Filer.Cluster.Aggr;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Aggr {
    [XmlRoot("aggr-spare-disk-info")]
    public partial class AggrSpareDiskInfo : NaSerializable {
        /// <summary>
        /// Like every string field here, it has no Specified flag. Null already stands for an
        /// element that was not read.
        /// </summary>
        private string ChecksumStyleField;
        private string DiskField;
        /// <summary>
        /// DiskRpm and EffectiveDiskRpm are separate elements. This class never derives one from
        /// the other.
        /// </summary>
        private long? DiskRpmField;
        private string DiskTypeField;
        private long? EffectiveDiskRpmField;
        /// <summary>
        /// Kept apart from DiskType. Both are stored exactly as received, with no check that they
        /// match.
        /// </summary>
        private string EffectiveDiskTypeField;
        private bool? IsDiskLeftBehindField;
        private bool? IsDiskSharedField;
        private bool? IsDiskZeroedField;
        private bool? IsDiskZeroingField;
        private bool? IsSparecoreField;
        /// <summary>
        /// Sizes use decimal? so that whole numbers beyond the 64-bit range still keep exact
        /// precision. Decimal reaches about 7.9e28.
        /// </summary>
        private decimal? LocalUsableDataSizeField;
        /// <summary>
        /// The -blks elements are stored independently of the matching byte-style sizes. No
        /// conversion or consistency check between them exists here.
        /// </summary>
        private decimal? LocalUsableDataSizeBlksField;
        private decimal? LocalUsableRootSizeField;
        private decimal? LocalUsableRootSizeBlksField;
        private string OriginalOwnerField;
        private string SyncmirrorPoolField;
        private decimal? TotalSizeField;
        private decimal? UsableSizeField;
        private decimal? UsableSizeBlksField;
        /// <summary>
        /// Unlike the long? RPM fields, this is an int?. A zeroing-percent value must therefore fit
        /// 32 bits, or reading the document fails.
        /// </summary>
        private int? ZeroingPercentField;


        /// <summary>
        /// Element checksum-style (string) checksumStyle
        /// </summary>
        [XmlElement("checksum-style")]
        public string ChecksumStyle { 
            get { return this.ChecksumStyleField;}
            set { 
				// Assignment only; no flag is raised for strings.
				this.ChecksumStyleField = value;
			}
        }


        /// <summary>
        /// Element disk (string) disk
        /// </summary>
        [XmlElement("disk")]
        public string Disk { 
            get { return this.DiskField;}
            set { 
				this.DiskField = value;
			}
        }


        /// <summary>
        /// Element disk-rpm (int) diskRpm
        /// </summary>
        [XmlElement("disk-rpm")]
        public long? DiskRpm { 
            get { return this.DiskRpmField;}
            set { 
				this.DiskRpmField = value;
				// Setting null still raises the flag. For example, DiskRpm = null leaves DiskRpm
				// null and DiskRpmSpecified true.
				this.DiskRpmSpecified = true;
			}
        }
		/// <summary>
		/// Private and initially false. The setter above is its only writer, and nothing shown
		/// resets it.
		/// </summary>
		bool DiskRpmSpecified;


        /// <summary>
        /// Element disk-type (string) diskType
        /// </summary>
        [XmlElement("disk-type")]
        public string DiskType { 
            get { return this.DiskTypeField;}
            set { 
				this.DiskTypeField = value;
			}
        }


        /// <summary>
        /// Element effective-disk-rpm (int) effectiveDiskRpm
        /// </summary>
        [XmlElement("effective-disk-rpm")]
        public long? EffectiveDiskRpm { 
            get { return this.EffectiveDiskRpmField;}
            set { 
				this.EffectiveDiskRpmField = value;
				// Raised independently of DiskRpmSpecified, so either RPM element can appear
				// without the other.
				this.EffectiveDiskRpmSpecified = true;
			}
        }
		bool EffectiveDiskRpmSpecified;


        /// <summary>
        /// Element effective-disk-type (string) effectiveDiskType
        /// </summary>
        [XmlElement("effective-disk-type")]
        public string EffectiveDiskType { 
            get { return this.EffectiveDiskTypeField;}
            set { 
				this.EffectiveDiskTypeField = value;
			}
        }


        /// <summary>
        /// Element is-disk-left-behind (bool) [num level:2] isDiskLeftBehind
        /// </summary>
        [XmlElement("is-disk-left-behind")]
        public bool? IsDiskLeftBehind { 
            get { return this.IsDiskLeftBehindField;}
            set { 
				this.IsDiskLeftBehindField = value;
				// Assigning false gives value false and flag true. That differs from the untouched
				// state, which is value null and flag false.
				this.IsDiskLeftBehindSpecified = true;
			}
        }
		bool IsDiskLeftBehindSpecified;


        /// <summary>
        /// Element is-disk-shared (bool) [num level:2] isDiskShared
        /// </summary>
        [XmlElement("is-disk-shared")]
        public bool? IsDiskShared { 
            get { return this.IsDiskSharedField;}
            set { 
				this.IsDiskSharedField = value;
				this.IsDiskSharedSpecified = true;
			}
        }
		bool IsDiskSharedSpecified;


        /// <summary>
        /// Element is-disk-zeroed (bool) [num level:2] isDiskZeroed
        /// </summary>
        [XmlElement("is-disk-zeroed")]
        public bool? IsDiskZeroed { 
            get { return this.IsDiskZeroedField;}
            set { 
				this.IsDiskZeroedField = value;
				// IsDiskZeroed and IsDiskZeroing are independent. Nothing here prevents both from
				// being true together.
				this.IsDiskZeroedSpecified = true;
			}
        }
		bool IsDiskZeroedSpecified;


        /// <summary>
        /// Element is-disk-zeroing (bool) [num level:2] isDiskZeroing
        /// </summary>
        [XmlElement("is-disk-zeroing")]
        public bool? IsDiskZeroing { 
            get { return this.IsDiskZeroingField;}
            set { 
				this.IsDiskZeroingField = value;
				this.IsDiskZeroingSpecified = true;
			}
        }
		bool IsDiskZeroingSpecified;


        /// <summary>
        /// Element is-sparecore (bool) [num level:2] isSparecore
        /// </summary>
        [XmlElement("is-sparecore")]
        public bool? IsSparecore { 
            get { return this.IsSparecoreField;}
            set { 
				this.IsSparecoreField = value;
				// Follows the same pattern as the other flags: any set, null included, marks it
				// specified.
				this.IsSparecoreSpecified = true;
			}
        }
		bool IsSparecoreSpecified;


        /// <summary>
        /// Element local-usable-data-size (decimal) localUsableDataSize
        /// </summary>
        [XmlElement("local-usable-data-size")]
        public decimal? LocalUsableDataSize { 
            get { return this.LocalUsableDataSizeField;}
            set { 
				this.LocalUsableDataSizeField = value;
				// Raised even when the local data size is assigned null.
				this.LocalUsableDataSizeSpecified = true;
			}
        }
		bool LocalUsableDataSizeSpecified;


        /// <summary>
        /// Element local-usable-data-size-blks (decimal) localUsableDataSizeBlks
        /// </summary>
        [XmlElement("local-usable-data-size-blks")]
        public decimal? LocalUsableDataSizeBlks { 
            get { return this.LocalUsableDataSizeBlksField;}
            set { 
				this.LocalUsableDataSizeBlksField = value;
				// The block-count flag is independent of LocalUsableDataSizeSpecified, so one may
				// be true while the other stays false.
				this.LocalUsableDataSizeBlksSpecified = true;
			}
        }
		bool LocalUsableDataSizeBlksSpecified;


        /// <summary>
        /// Element local-usable-root-size (decimal) localUsableRootSize
        /// </summary>
        [XmlElement("local-usable-root-size")]
        public decimal? LocalUsableRootSize { 
            get { return this.LocalUsableRootSizeField;}
            set { 
				this.LocalUsableRootSizeField = value;
				// The root size has its own flag, separate from the data size.
				this.LocalUsableRootSizeSpecified = true;
			}
        }
		bool LocalUsableRootSizeSpecified;


        /// <summary>
        /// Element local-usable-root-size-blks (decimal) localUsableRootSizeBlks
        /// </summary>
        [XmlElement("local-usable-root-size-blks")]
        public decimal? LocalUsableRootSizeBlks { 
            get { return this.LocalUsableRootSizeBlksField;}
            set { 
				this.LocalUsableRootSizeBlksField = value;
				this.LocalUsableRootSizeBlksSpecified = true;
			}
        }
		bool LocalUsableRootSizeBlksSpecified;


        /// <summary>
        /// Element original-owner (string) originalOwner
        /// </summary>
        [XmlElement("original-owner")]
        public string OriginalOwner { 
            // Free text; no format is enforced on the owner value.
            get { return this.OriginalOwnerField;}
            set { 
				this.OriginalOwnerField = value;
			}
        }


        /// <summary>
        /// Element syncmirror-pool (string) syncmirrorPool
        /// </summary>
        [XmlElement("syncmirror-pool")]
        public string SyncmirrorPool { 
            get { return this.SyncmirrorPoolField;}
            set { 
				this.SyncmirrorPoolField = value;
			}
        }


        /// <summary>
        /// Element total-size (decimal) totalSize
        /// </summary>
        [XmlElement("total-size")]
        public decimal? TotalSize { 
            get { return this.TotalSizeField;}
            set { 
				this.TotalSizeField = value;
				// TotalSize is not compared with UsableSize. A usable size larger than the total
				// is stored unchanged.
				this.TotalSizeSpecified = true;
			}
        }
		bool TotalSizeSpecified;


        /// <summary>
        /// Element usable-size (decimal) usableSize
        /// </summary>
        [XmlElement("usable-size")]
        public decimal? UsableSize { 
            get { return this.UsableSizeField;}
            set { 
				this.UsableSizeField = value;
				// Raised on any assignment, including null.
				this.UsableSizeSpecified = true;
			}
        }
		bool UsableSizeSpecified;


        /// <summary>
        /// Element usable-size-blks (decimal) usableSizeBlks
        /// </summary>
        [XmlElement("usable-size-blks")]
        public decimal? UsableSizeBlks { 
            get { return this.UsableSizeBlksField;}
            set { 
				this.UsableSizeBlksField = value;
				// Block counts are stored without any link to UsableSize.
				this.UsableSizeBlksSpecified = true;
			}
        }
		bool UsableSizeBlksSpecified;


        /// <summary>
        /// Element zeroing-percent (int) zeroingPercent
        /// </summary>
        [XmlElement("zeroing-percent")]
        public int? ZeroingPercent { 
            get { return this.ZeroingPercentField;}
            set { 
				// No range check is made. A value such as 150 or -5 is stored as given.
				this.ZeroingPercentField = value;
				this.ZeroingPercentSpecified = true;
			}
        }
		/// <summary>
		/// This is the last of the class's Specified flags. Like the rest, it starts false and only
		/// its setter changes it.
		/// </summary>
		bool ZeroingPercentSpecified;
    }
}
