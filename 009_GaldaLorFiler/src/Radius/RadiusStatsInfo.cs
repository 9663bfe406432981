namespace GaldaLor.Filer.Radius {
    using global::System;
    using global::System.Xml.Serialization;

    /// <summary>
    /// Represents the radius-stats-info element, which extends NaSerialziable.
    /// </summary>
    [XmlRoot("radius-stats-info")]
    public partial class RadiusStatsInfo : NaSerializable {
        private Nullable<Int64> AccessAcceptedPacketsField;
        private Nullable<Int64> AccessChallengedPacketsField;
        private Nullable<Int64> AccessRejectedPacketsField;
        private Nullable<Int64> AuthenticationRequestsField;
        private Nullable<Int64> DeniedPacketsField;
        private Nullable<Int64> LatePacketsField;
        private Nullable<Int64> RetransmittedPacketsField;
        private Nullable<Int64> ShortPacketsField;
        private Nullable<Int64> TimedOutPacketsField;
        private Nullable<Int64> UnknownPacketsField;
        private Nullable<Int64> UnknownServerPacketsField;

        /// <summary>
        /// Initializes a new instance of the RadiusStatsInfo class.
        /// </summary>
        public RadiusStatsInfo() {
        }

        /// <summary>
        /// Gets or sets the access-accepted-packets value for this radius-stats-info.
        /// </summary>
        [XmlElement("access-accepted-packets")]
        public Nullable<Int64> AccessAcceptedPackets {
            // Every counter is Int64 with no Specified flag. A reading above
            // 9,223,372,036,854,775,807 fails instead of wrapping.
            get { return AccessAcceptedPacketsField; }
            set { this.AccessAcceptedPacketsField = value; }
        }
        /// <summary>
        /// Gets or sets the access-challenged-packets value for this radius-stats-info.
        /// </summary>
        [XmlElement("access-challenged-packets")]
        public Nullable<Int64> AccessChallengedPackets {
            // A missing element leaves the counter null, not zero, so null and 0 mean different
            // things.
            get { return AccessChallengedPacketsField; }
            set { this.AccessChallengedPacketsField = value; }
        }
        /// <summary>
        /// Gets or sets the access-rejected-packets value for this radius-stats-info.
        /// </summary>
        [XmlElement("access-rejected-packets")]
        public Nullable<Int64> AccessRejectedPackets {
            get { return AccessRejectedPacketsField; }
            set { this.AccessRejectedPacketsField = value; }
        }
        /// <summary>
        /// Gets or sets the authentication-requests value for this radius-stats-info.
        /// </summary>
        [XmlElement("authentication-requests")]
        public Nullable<Int64> AuthenticationRequests {
            // Each counter is read independently, so nothing here makes one counter agree with
            // another.
            get { return AuthenticationRequestsField; }
            set { this.AuthenticationRequestsField = value; }
        }
        /// <summary>
        /// Gets or sets the denied-packets value for this radius-stats-info.
        /// </summary>
        [XmlElement("denied-packets")]
        public Nullable<Int64> DeniedPackets {
            // Denied, late, short and unknown counts are separate elements with no total stored in
            // this record.
            get { return DeniedPacketsField; }
            set { this.DeniedPacketsField = value; }
        }
        /// <summary>
        /// Gets or sets the late-packets value for this radius-stats-info.
        /// </summary>
        [XmlElement("late-packets")]
        public Nullable<Int64> LatePackets {
            get { return LatePacketsField; }
            set { this.LatePacketsField = value; }
        }
        /// <summary>
        /// Gets or sets the retransmitted-packets value for this radius-stats-info.
        /// </summary>
        [XmlElement("retransmitted-packets")]
        public Nullable<Int64> RetransmittedPackets {
            // Retransmitted and timed-out counts are separate and independent of each other.
            get { return RetransmittedPacketsField; }
            set { this.RetransmittedPacketsField = value; }
        }
        /// <summary>
        /// Gets or sets the short-packets value for this radius-stats-info.
        /// </summary>
        [XmlElement("short-packets")]
        public Nullable<Int64> ShortPackets {
            get { return ShortPacketsField; }
            set { this.ShortPacketsField = value; }
        }
        /// <summary>
        /// Gets or sets the timed-out-packets value for this radius-stats-info.
        /// </summary>
        [XmlElement("timed-out-packets")]
        public Nullable<Int64> TimedOutPackets {
            get { return TimedOutPacketsField; }
            set { this.TimedOutPacketsField = value; }
        }
        /// <summary>
        /// Gets or sets the unknown-packets value for this radius-stats-info.
        /// </summary>
        [XmlElement("unknown-packets")]
        public Nullable<Int64> UnknownPackets {
            get { return UnknownPacketsField; }
            set { this.UnknownPacketsField = value; }
        }
        /// <summary>
        /// Gets or sets the unknown-server-packets value for this radius-stats-info.
        /// </summary>
        [XmlElement("unknown-server-packets")]
        public Nullable<Int64> UnknownServerPackets {
            // The unknown-server count is separate from the unknown-packets count.
            get { return UnknownServerPacketsField; }
            set { this.UnknownServerPacketsField = value; }
        }
    }
}
