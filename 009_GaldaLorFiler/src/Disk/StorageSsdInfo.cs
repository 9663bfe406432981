namespace GaldaLor.Filer.Disk {
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using GaldaLor;

    /// <summary>
    /// SSD specific information about the disk.
    /// 
    /// </summary>
    [XmlRoot("storage-ssd-info")]
    public class StorageSsdInfo : NaSerializable {
        /// <summary>
        /// **The drive's consumed percentage of rated life.**
        /// 
        /// </summary>
        private int? percentRatedLifeUsed;

        /// <summary>
        /// These values are percentages, so 25 means a quarter of rated life is used. The Specified
        /// flag shows whether the response carried the value.
        /// </summary>
        [XmlIgnore]
        public bool PercentRatedLifeUsedSpecified;

        [XmlElement("percent-rated-life-used")]
        public int? PercentRatedLifeUsed {
            get {
                return this.percentRatedLifeUsed;
            }
            set {
                this.percentRatedLifeUsed = value;
                PercentRatedLifeUsedSpecified = true;
            }
        }

        /// <summary>
        /// **The drive's consumed percentage of its total capacity of
        /// spare blocks.**
        /// 
        /// </summary>
        private int? percentSparesConsumed;

        /// <summary>
        /// Read this next to PercentSparesConsumedLimit, since both are percentages. For example,
        /// 30 against a limit of 60 is half of the allowed spare use.
        /// </summary>
        [XmlIgnore]
        public bool PercentSparesConsumedSpecified;

        [XmlElement("percent-spares-consumed")]
        public int? PercentSparesConsumed {
            get {
                return this.percentSparesConsumed;
            }
            set {
                this.percentSparesConsumed = value;
                PercentSparesConsumedSpecified = true;
            }
        }

        /// <summary>
        /// The drive's maximum available capacity of spare blocks in
        /// percentage format.
        /// </summary>
        private int? percentSparesConsumedLimit;

        /// <summary>
        /// When the response omits the limit, the value stays null and the flag stays false.
        /// </summary>
        [XmlIgnore]
        public bool PercentSparesConsumedLimitSpecified;

        [XmlElement("percent-spares-consumed-limit")]
        public int? PercentSparesConsumedLimit {
            get {
                return this.percentSparesConsumedLimit;
            }
            set {
                this.percentSparesConsumedLimit = value;
                PercentSparesConsumedLimitSpecified = true;
            }
        }
    }
}
