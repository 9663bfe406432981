/*
 * Represents one space-information XML record for an aggregate, with each property mapping one
 * child element onto a private backing field. Amounts are nullable decimals, and the matching
 * -percent values are nullable longs. The exception is percent-snapshot-space, which is an int?.
 * The class stores each amount and percentage side by side and computes nothing; no percentage is
 * derived from an amount or from AggregateSize here. Every numeric setter also sets a private
 * Specified flag to true on any assignment. After XmlSerializer fills the object, each flag marks
 * an element that was read.
 */
using GaldaLor.Filer.Cluster.Aggr;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Aggr {
    /// <summary>
    /// Space usage information of an aggregate.
    /// </summary>
    [XmlRoot("space-information")]
    public partial class SpaceInformation : NaSerializable {
        /// <summary>
        /// This is the only string element, so it has no Specified flag. Null means the element was
        /// absent.
        /// </summary>
        private string AggregateField;
        private decimal? AggregateMetadataField;
        /// <summary>
        /// Stored as long?, so any 64-bit percentage value deserializes.
        /// </summary>
        private long? AggregateMetadataPercentField;
        private decimal? AggregateSizeField;
        /// <summary>
        /// This is an int?, whereas the other percentages are long?. A percent-snapshot-space value
        /// therefore has to fit 32 bits.
        /// </summary>
        private int? PercentSnapshotSpaceField;
        private decimal? PhysicalUsedField;
        private long? PhysicalUsedPercentField;
        private decimal? SnapSizeTotalField;
        /// <summary>
        /// Amount and percentage for the unusable reserve are two independent elements. Neither is
        /// filled in from the other.
        /// </summary>
        private decimal? SnapshotReserveUnusableField;
        private long? SnapshotReserveUnusablePercentField;
        private decimal? UsedIncludingSnapshotReserveField;
        private long? UsedIncludingSnapshotReservePercentField;
        private decimal? VolumeFootprintsField;
        private long? VolumeFootprintsPercentField;


        /// <summary>
        /// Element aggregate (string) aggregate
        /// </summary>
        [XmlElement("aggregate")]
        public string Aggregate { 
            get { return this.AggregateField;}
            set { 
				this.AggregateField = value;
			}
        }


        /// <summary>
        /// Element aggregate-metadata (decimal) aggregateMetadata
        /// </summary>
        [XmlElement("aggregate-metadata")]
        public decimal? AggregateMetadata { 
            get { return this.AggregateMetadataField;}
            set { 
				this.AggregateMetadataField = value;
				// A null assignment still raises the flag. AggregateMetadata = null leaves the
				// value null and AggregateMetadataSpecified true.
				this.AggregateMetadataSpecified = true;
			}
        }
		bool AggregateMetadataSpecified;


        /// <summary>
        /// Element aggregate-metadata-percent (int) aggregateMetadataPercent
        /// </summary>
        [XmlElement("aggregate-metadata-percent")]
        public long? AggregateMetadataPercent { 
            get { return this.AggregateMetadataPercentField;}
            set { 
				this.AggregateMetadataPercentField = value;
				this.AggregateMetadataPercentSpecified = true;
			}
        }
		bool AggregateMetadataPercentSpecified;


        /// <summary>
        /// Element aggregate-size (decimal) aggregateSize
        /// </summary>
        [XmlElement("aggregate-size")]
        public decimal? AggregateSize { 
            get { return this.AggregateSizeField;}
            set { 
				this.AggregateSizeField = value;
				// No check ties AggregateSize to the other amounts. A PhysicalUsed above it is
				// stored unchanged.
				this.AggregateSizeSpecified = true;
			}
        }
		bool AggregateSizeSpecified;


        /// <summary>
        /// Element percent-snapshot-space (int) percentSnapshotSpace
        /// </summary>
        [XmlElement("percent-snapshot-space")]
        public int? PercentSnapshotSpace { 
            get { return this.PercentSnapshotSpaceField;}
            set { 
				this.PercentSnapshotSpaceField = value;
				this.PercentSnapshotSpaceSpecified = true;
			}
        }
		bool PercentSnapshotSpaceSpecified;


        /// <summary>
        /// Element physical-used (decimal) physicalUsed
        /// </summary>
        [XmlElement("physical-used")]
        public decimal? PhysicalUsed { 
            get { return this.PhysicalUsedField;}
            set { 
				// Raised independently of PhysicalUsedPercentSpecified. A reply may carry the
				// amount without the percentage.
				this.PhysicalUsedField = value;
				this.PhysicalUsedSpecified = true;
			}
        }
		bool PhysicalUsedSpecified;


        /// <summary>
        /// Element physical-used-percent (int) physicalUsedPercent
        /// </summary>
        [XmlElement("physical-used-percent")]
        public long? PhysicalUsedPercent { 
            get { return this.PhysicalUsedPercentField;}
            set { 
				// Kept as received. A value of 50 alongside PhysicalUsed 100 does not cause
				// AggregateSize 200 to be computed anywhere in this class.
				this.PhysicalUsedPercentField = value;
				this.PhysicalUsedPercentSpecified = true;
			}
        }
		bool PhysicalUsedPercentSpecified;


        /// <summary>
        /// Element snap-size-total (decimal) snapSizeTotal
        /// </summary>
        [XmlElement("snap-size-total")]
        public decimal? SnapSizeTotal { 
            get { return this.SnapSizeTotalField;}
            set { 
				// This total is not summed from any other field; it is only what the
				// snap-size-total element held.
				this.SnapSizeTotalField = value;
				this.SnapSizeTotalSpecified = true;
			}
        }
		bool SnapSizeTotalSpecified;


        /// <summary>
        /// Element snapshot-reserve-unusable (decimal) snapshotReserveUnusable
        /// </summary>
        [XmlElement("snapshot-reserve-unusable")]
        public decimal? SnapshotReserveUnusable { 
            get { return this.SnapshotReserveUnusableField;}
            set { 
				this.SnapshotReserveUnusableField = value;
				this.SnapshotReserveUnusableSpecified = true;
			}
        }
		bool SnapshotReserveUnusableSpecified;


        /// <summary>
        /// Element snapshot-reserve-unusable-percent (int) snapshotReserveUnusablePercent
        /// </summary>
        [XmlElement("snapshot-reserve-unusable-percent")]
        public long? SnapshotReserveUnusablePercent { 
            get { return this.SnapshotReserveUnusablePercentField;}
            set { 
				// No range check is made. Values over 100 or below 0 are stored as given.
				this.SnapshotReserveUnusablePercentField = value;
				this.SnapshotReserveUnusablePercentSpecified = true;
			}
        }
		bool SnapshotReserveUnusablePercentSpecified;


        /// <summary>
        /// Element used-including-snapshot-reserve (decimal) usedIncludingSnapshotReserve
        /// </summary>
        [XmlElement("used-including-snapshot-reserve")]
        public decimal? UsedIncludingSnapshotReserve { 
            get { return this.UsedIncludingSnapshotReserveField;}
            set { 
				// Raised on any set, null included, like every numeric flag in this class.
				this.UsedIncludingSnapshotReserveField = value;
				this.UsedIncludingSnapshotReserveSpecified = true;
			}
        }
		bool UsedIncludingSnapshotReserveSpecified;


        /// <summary>
        /// Element used-including-snapshot-reserve-percent (int) usedIncludingSnapshotReservePercent
        /// </summary>
        [XmlElement("used-including-snapshot-reserve-percent")]
        public long? UsedIncludingSnapshotReservePercent { 
            get { return this.UsedIncludingSnapshotReservePercentField;}
            set { 
				// Stored separately from UsedIncludingSnapshotReserve; the class never recomputes
				// it.
				this.UsedIncludingSnapshotReservePercentField = value;
				this.UsedIncludingSnapshotReservePercentSpecified = true;
			}
        }
		bool UsedIncludingSnapshotReservePercentSpecified;


        /// <summary>
        /// Element volume-footprints (decimal) volumeFootprints
        /// </summary>
        [XmlElement("volume-footprints")]
        public decimal? VolumeFootprints { 
            get { return this.VolumeFootprintsField;}
            set { 
				// Stored as received, with no link to VolumeFootprintsPercent.
				this.VolumeFootprintsField = value;
				this.VolumeFootprintsSpecified = true;
			}
        }
		bool VolumeFootprintsSpecified;


        /// <summary>
        /// Element volume-footprints-percent (int) volumeFootprintsPercent
        /// </summary>
        [XmlElement("volume-footprints-percent")]
        public long? VolumeFootprintsPercent { 
            get { return this.VolumeFootprintsPercentField;}
            set { 
				this.VolumeFootprintsPercentField = value;
				this.VolumeFootprintsPercentSpecified = true;
			}
        }
		/// <summary>
		/// This is the last Specified flag here. It starts false, and only the setter above changes
		/// it.
		/// </summary>
		bool VolumeFootprintsPercentSpecified;
    }
}
