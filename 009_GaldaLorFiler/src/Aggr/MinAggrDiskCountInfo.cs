namespace GaldaLor.Filer.Aggr {
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using GaldaLor;

    /// <summary>
    /// Minimum disk count for a RAID type.
    /// 
    /// </summary>
    [XmlRoot("min-aggr-disk-count-info")]
    public class MinAggrDiskCountInfo : NaSerializable {
        /// <summary>
        /// Indicates the minimum disk count for the RAID type.
        /// 
        /// </summary>
        private int? minimumDiskCount;

        /// <summary>
        /// The count applies only to the RAID type in RaidType on the same entry.
        /// </summary>
        [XmlElement("minimum-disk-count")]
        public int? MinimumDiskCount {
            get {
                return this.minimumDiskCount;
            }
            set {
                this.minimumDiskCount = value;
            }
        }

        /// <summary>
        /// Indicates the RAID type. Can be raid_dp, raid4
        /// (for RAID-DP and RAID4 aggrs other than AggrRaid_{0/0,0/1,4}) or
        /// raid_0 (RAID-0 aggrs like
        /// AggrRaid_{0/0,0/1,4}).
        /// 
        /// </summary>
        private string raidType;

        /// <summary>
        /// Holds raid_dp, raid4 or raid_0 as text, with raid_0 standing for the RAID-0 aggregates.
        /// </summary>
        [XmlElement("raid-type")]
        public string RaidType {
            get {
                return this.raidType;
            }
            set {
                this.raidType = value;
            }
        }
    }
}
