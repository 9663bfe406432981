/*
 * Carries an aggregate's space figures as optional values bound to the "aggr-space-attributes"
 * element: sizes, used amounts, reserves, metadata, hybrid cache and footprints. Each of the
 * eleven nullable backing fields has a Specified flag that the serializer ignores. A property
 * setter stores the value and raises the flag, and XmlSerializer emits only flagged elements, so a
 * new instance serializes to an empty element. Most figures are decimal, which keeps whole values
 * exact up to about 7.9e28, well past the range of long. Only PercentUsedCapacity is an int.
 */
using System;
using GaldaLor;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Aggr
{
    using System = global::System;
    [XmlRootAttribute("aggr-space-attributes")]
    public partial class AggrSpaceAttributes : NaSerializable
    {
        private global::System.Nullable<decimal> AggregateMetadataField;
        /// <summary>
        /// XmlSerializer reads this flag for AggregateMetadata. Its default of false leaves the
        /// element out until the setter runs.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AggregateMetadataSpecified;
        private global::System.Nullable<decimal> HybridCacheSizeTotalField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool HybridCacheSizeTotalSpecified;
        /// <summary>
        /// This is the only int-typed figure in the class. If the XML holds a value outside int's
        /// range, deserialization throws instead of wrapping.
        /// </summary>
        private global::System.Nullable<int> PercentUsedCapacityField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PercentUsedCapacitySpecified;
        private global::System.Nullable<decimal> PhysicalUsedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PhysicalUsedSpecified;
        /// <summary>
        /// PhysicalUsedPercent is decimal while PercentUsedCapacity is int. A fractional reading
        /// such as 42.5 parses here but would fail to parse into the int field.
        /// </summary>
        private global::System.Nullable<decimal> PhysicalUsedPercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PhysicalUsedPercentSpecified;
        private global::System.Nullable<decimal> SizeAvailableField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SizeAvailableSpecified;
        private global::System.Nullable<decimal> SizeTotalField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SizeTotalSpecified;
        private global::System.Nullable<decimal> SizeUsedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SizeUsedSpecified;
        private global::System.Nullable<decimal> TotalReservedSpaceField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TotalReservedSpaceSpecified;
        private global::System.Nullable<decimal> UsedIncludingSnapshotReserveField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UsedIncludingSnapshotReserveSpecified;
        private global::System.Nullable<decimal> VolumeFootprintsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VolumeFootprintsSpecified;

        #region Properties

        [XmlElementAttribute("aggregate-metadata")]
        public System.Nullable<decimal> AggregateMetadata {
            get { return AggregateMetadataField; }
            // Setting the property is how the element gets marked for output. Assigning null still
            // leaves the flag true.
            set { AggregateMetadataField = value; AggregateMetadataSpecified = true; }
        }
        
        [XmlElementAttribute("hybrid-cache-size-total")]
        public System.Nullable<decimal> HybridCacheSizeTotal {
            get { return HybridCacheSizeTotalField; }
            set { HybridCacheSizeTotalField = value; HybridCacheSizeTotalSpecified = true; }
        }
        
        [XmlElementAttribute("percent-used-capacity")]
        public System.Nullable<int> PercentUsedCapacity {
            get { return PercentUsedCapacityField; }
            set { PercentUsedCapacityField = value; PercentUsedCapacitySpecified = true; }
        }
        
        [XmlElementAttribute("physical-used")]
        public System.Nullable<decimal> PhysicalUsed {
            get { return PhysicalUsedField; }
            set { PhysicalUsedField = value; PhysicalUsedSpecified = true; }
        }
        
        [XmlElementAttribute("physical-used-percent")]
        public System.Nullable<decimal> PhysicalUsedPercent {
            get { return PhysicalUsedPercentField; }
            set { PhysicalUsedPercentField = value; PhysicalUsedPercentSpecified = true; }
        }
        
        [XmlElementAttribute("size-available")]
        public System.Nullable<decimal> SizeAvailable {
            get { return SizeAvailableField; }
            set { SizeAvailableField = value; SizeAvailableSpecified = true; }
        }
        
        /// <summary>
        /// SizeTotal, SizeUsed and SizeAvailable are stored independently. Nothing here checks that
        /// used plus available equals total, so each one must be set separately.
        /// </summary>
        [XmlElementAttribute("size-total")]
        public System.Nullable<decimal> SizeTotal {
            get { return SizeTotalField; }
            set { SizeTotalField = value; SizeTotalSpecified = true; }
        }
        
        [XmlElementAttribute("size-used")]
        public System.Nullable<decimal> SizeUsed {
            get { return SizeUsedField; }
            set { SizeUsedField = value; SizeUsedSpecified = true; }
        }
        
        [XmlElementAttribute("total-reserved-space")]
        public System.Nullable<decimal> TotalReservedSpace {
            get { return TotalReservedSpaceField; }
            set { TotalReservedSpaceField = value; TotalReservedSpaceSpecified = true; }
        }
        
        /// <summary>
        /// UsedIncludingSnapshotReserve and TotalReservedSpace are separate inputs, and neither is
        /// computed from the size fields. A caller that wants them in the output must assign them
        /// directly.
        /// </summary>
        [XmlElementAttribute("used-including-snapshot-reserve")]
        public System.Nullable<decimal> UsedIncludingSnapshotReserve {
            get { return UsedIncludingSnapshotReserveField; }
            set { UsedIncludingSnapshotReserveField = value; UsedIncludingSnapshotReserveSpecified = true; }
        }
        
        [XmlElementAttribute("volume-footprints")]
        public System.Nullable<decimal> VolumeFootprints {
            get { return VolumeFootprintsField; }
            set { VolumeFootprintsField = value; VolumeFootprintsSpecified = true; }
        }

        #endregion
    }
}
