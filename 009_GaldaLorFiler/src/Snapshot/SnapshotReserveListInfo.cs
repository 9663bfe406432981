namespace GaldaLor.Filer.Snapshot {
    using global::System;
    using global::System.Xml.Serialization;

    /// <summary>
    /// Represents the snapshot-reserve-list-info element, which extends NaApi.
    /// </summary>
    [XmlRoot("snapshot-reserve-list-info")]
    public partial class SnapshotReserveListInfo : NaApi<SnapshotReserveListInfoResult> {
        private String VolumeField;

        /// <summary>
        /// Initializes a new instance of the SnapshotReserveListInfo class.
        /// </summary>
        public SnapshotReserveListInfo() {
        }

        /// <summary>
        /// Gets or sets the volume value for this snapshot-reserve-list-info.
        /// </summary>
        [XmlElement("volume")]
        public String Volume {
            // The volume is a string. A null value omits the volume element from the request.
            get { return VolumeField; }
            set { this.VolumeField = value; }
        }
    }

    /// <summary>
    /// Represents the snapshot-reserve-list-info results element, which extends ApiResult.
    /// </summary>
    [XmlRoot("results")]
    public partial class SnapshotReserveListInfoResult : ApiResult {
        private SnapshotReserveDetailInfo[] SnapshotReserveDetailsField;

        /// <summary>
        /// Initializes a new instance of the SnapshotReserveListInfoResult class.
        /// </summary>
        public SnapshotReserveListInfoResult() {
        }

        /// <summary>
        /// Gets or sets the snapshot-reserve-details value for this snapshot-reserve-list-info.
        /// </summary>
        [XmlArray("snapshot-reserve-details")]
        [XmlArrayItem("snapshot-reserve-detail-info")]
        public SnapshotReserveDetailInfo[] SnapshotReserveDetails {
            // The reply holds one snapshot-reserve-detail-info element per entry inside
            // snapshot-reserve-details. If the wrapper is absent, the array stays null rather than
            // empty.
            get { return SnapshotReserveDetailsField; }
            set { this.SnapshotReserveDetailsField = value; }
        }
    }
}
