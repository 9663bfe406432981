/*
 * Maps one snapshot-info element, with times, block percentages, totals, state flags, identifiers
 * and an owners list. Each nullable numeric and boolean property has a matching [XmlIgnore]
 * Specified field and a backing field. Its setter stores the value and raises the flag, and
 * XmlSerializer writes the element only while the flag is true. String properties and
 * SnapshotOwnersList have no flag and are left out when null.
 */
namespace GaldaLor.Filer.Cluster.Snapshot
{
    using global::System.Xml.Serialization;

    [XmlRoot("snapshot-info")]
    public partial class SnapshotInfo: NaSerializable
    {
        /// <summary>
        /// There is one flag per gated property, and they match by name, which is how XmlSerializer
        /// finds them. Renaming a property without renaming its flag removes the gate silently.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AccessTimeSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BusySpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContainsLunClonesSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CumulativePercentageOfTotalBlocksSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CumulativePercentageOfUsedBlocksSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CumulativeTotalSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool Is7ModeSnapshotSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PercentageOfTotalBlocksSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PercentageOfUsedBlocksSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TotalSpecified;
        /// <summary>
        /// These fields hold the values behind the gated properties. Writing a field directly skips
        /// the setter, so its flag is not raised and the element is not written.
        /// </summary>
        private long? accessTime;
        private bool? busy;
        private bool? containsLunClones;
        private long? cumulativePercentageOfTotalBlocks;
        private long? cumulativePercentageOfUsedBlocks;
        private long? cumulativeTotal;
        private bool? is7ModeSnapshot;
        private long? percentageOfTotalBlocks;
        private long? percentageOfUsedBlocks;
        private long? total;

        [XmlElement("access-time")]
        public long? AccessTime
        {
            get { return accessTime; }
            set { accessTime = value; AccessTimeSpecified = true; }
        }
        /// <summary>
        /// When BusySpecified is false, the element was never assigned or read. When it is true,
        /// Busy holds whatever was last assigned, null included.
        /// </summary>
        [XmlElement("busy")]
        public bool? Busy
        {
            get { return busy; }
            set { busy = value; BusySpecified = true; }
        }
        [XmlElement("contains-lun-clones")]
        public bool? ContainsLunClones
        {
            get { return containsLunClones; }
            set { containsLunClones = value; ContainsLunClonesSpecified = true; }
        }
        /// <summary>
        /// The percentage and total fields are typed long?, so a fractional value in the XML fails
        /// to deserialize instead of being rounded.
        /// </summary>
        [XmlElement("cumulative-percentage-of-total-blocks")]
        public long? CumulativePercentageOfTotalBlocks
        {
            get { return cumulativePercentageOfTotalBlocks; }
            set { cumulativePercentageOfTotalBlocks = value; CumulativePercentageOfTotalBlocksSpecified = true; }
        }
        [XmlElement("cumulative-percentage-of-used-blocks")]
        public long? CumulativePercentageOfUsedBlocks
        {
            get { return cumulativePercentageOfUsedBlocks; }
            set { cumulativePercentageOfUsedBlocks = value; CumulativePercentageOfUsedBlocksSpecified = true; }
        }
        [XmlElement("cumulative-total")]
        public long? CumulativeTotal
        {
            get { return cumulativeTotal; }
            set { cumulativeTotal = value; CumulativeTotalSpecified = true; }
        }
        /// <summary>
        /// This property has no Specified flag, so it is written whenever it is non-null and left
        /// out when it is null.
        /// </summary>
        [XmlElement("dependency")]
        public string Dependency { get; set; }
        [XmlElement("is-7-mode-snapshot")]
        public bool? Is7ModeSnapshot
        {
            get { return is7ModeSnapshot; }
            set { is7ModeSnapshot = value; Is7ModeSnapshotSpecified = true; }
        }
        [XmlElement("name")]
        public string Name { get; set; }
        [XmlElement("percentage-of-total-blocks")]
        public long? PercentageOfTotalBlocks
        {
            get { return percentageOfTotalBlocks; }
            set { percentageOfTotalBlocks = value; PercentageOfTotalBlocksSpecified = true; }
        }
        [XmlElement("percentage-of-used-blocks")]
        public long? PercentageOfUsedBlocks
        {
            get { return percentageOfUsedBlocks; }
            set { percentageOfUsedBlocks = value; PercentageOfUsedBlocksSpecified = true; }
        }
        [XmlElement("snapmirror-label")]
        public string SnapmirrorLabel { get; set; }
        [XmlElement("snapshot-instance-uuid")]
        public string SnapshotInstanceUuid { get; set; }
        /// <summary>
        /// Owners are wrapped in snapshot-owners-list, and each one is a snapshot-owner element. If
        /// the wrapper is missing, the array stays null.
        /// </summary>
        [XmlArray("snapshot-owners-list")]
        [XmlArrayItem("snapshot-owner")]
        public SnapshotOwner[] SnapshotOwnersList { get; set; }
        [XmlElement("snapshot-version-uuid")]
        public string SnapshotVersionUuid { get; set; }
        [XmlElement("state")]
        public string State { get; set; }
        [XmlElement("total")]
        public long? Total
        {
            get { return total; }
            set { total = value; TotalSpecified = true; }
        }
        /// <summary>
        /// Volume, VolumeProvenanceUuid and Vserver are plain strings with no flag, so each is left
        /// out when null.
        /// </summary>
        [XmlElement("volume")]
        public string Volume { get; set; }
        [XmlElement("volume-provenance-uuid")]
        public string VolumeProvenanceUuid { get; set; }
        [XmlElement("vserver")]
        public string Vserver { get; set; }
    }
}
