/*
 * Serializable RAID view of one disk, read from disk-raid-info. It nests four sub-records for
 * aggregate, outage, shared and spare info, each omitted when null, next to identifying strings.
 * The three numeric fields, effective-rpm and the physical and used block counts, sit behind
 * Specified flags that their setters raise, so they are written only after they are assigned.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.StorageDisk
{
    [XmlRoot(Namespace = "", IsNullable = false, ElementName = "disk-raid-info")]
    [Serializable]
    public class DiskRaidInfo : GaldaLor.NaSerializable
    {
        [XmlElement("active-node-name")]
        public string ActiveNodeName { get; set; }

        [XmlElement("container-type")]
        public string ContainerType { get; set; }

        /// <summary>
        /// Holds the DiskAggregateInfo type of the same name, whose own Specified flags decide
        /// which of its fields are written.
        /// </summary>
        [XmlElement("disk-aggregate-info")]
        public GaldaLor.Filer.StorageDisk.DiskAggregateInfo DiskAggregateInfo { get; set; }

        [XmlElement("disk-outage-info")]
        public GaldaLor.Filer.StorageDisk.DiskOutageInfo DiskOutageInfo { get; set; }

        [XmlElement("disk-shared-info")]
        public GaldaLor.Filer.StorageDisk.DiskSharedInfo DiskSharedInfo { get; set; }

        [XmlElement("disk-spare-info")]
        public GaldaLor.Filer.StorageDisk.DiskSpareInfo DiskSpareInfo { get; set; }

        [XmlElement("disk-uid")]
        public string DiskUid { get; set; }

        [XmlElement("effective-disk-type")]
        public string EffectiveDiskType { get; set; }

        /// <summary>
        /// EffectiveRpm is a long, unlike the decimal block counts, but its flag works the same
        /// way.
        /// </summary>
        [XmlIgnore()]
        public bool EffectiveRpmSpecified { get; set; }

        private long? _effectiveRpm;

        [XmlElement("effective-rpm")]
        public long? EffectiveRpm
        {
            get { return _effectiveRpm; }
            set { _effectiveRpm = value; EffectiveRpmSpecified = true; }
        }

        [XmlIgnore()]
        public bool PhysicalBlocksSpecified { get; set; }

        /// <summary>
        /// Block counts are decimal rather than long, so values beyond the long range still
        /// deserialize without overflow.
        /// </summary>
        private decimal? _physicalBlocks;

        [XmlElement("physical-blocks")]
        public decimal? PhysicalBlocks
        {
            get { return _physicalBlocks; }
            set { _physicalBlocks = value; PhysicalBlocksSpecified = true; }
        }

        [XmlElement("position")]
        public string Position { get; set; }

        [XmlElement("spare-pool")]
        public string SparePool { get; set; }

        [XmlIgnore()]
        public bool UsedBlocksSpecified { get; set; }

        private decimal? _usedBlocks;

        [XmlElement("used-blocks")]
        public decimal? UsedBlocks
        {
            get { return _usedBlocks; }
            set { _usedBlocks = value; UsedBlocksSpecified = true; }
        }
    }
}
