///
/// GaldaLor.Filer.StorageDisk
///
namespace GaldaLor.Filer.StorageDisk {
    ///
    /// fw-update-status-info
    ///
    [global::System.Xml.Serialization.XmlRoot("fw-update-status-info")]
    public partial class FwUpdateStatusInfo : global::GaldaLor.NaSerializable {
        /// <summary>
        /// Private backing store for AvgDuration. XmlSerializer reaches it only through the
        /// property.
        /// </summary>
        private long? AvgDurationField;
        /// <summary>
        /// Presence flag for avg-duration. When it is false, XmlSerializer leaves the element out
        /// on write; reading the element sets it. XmlIgnore keeps the flag out of the XML.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AvgDurationSpecified;
        private long? UpdateCompletionField;
        /// <summary>
        /// Presence flag for update-completion, starting false.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UpdateCompletionSpecified;
        private long? WaitingDisksField;
        /// <summary>
        /// Presence flag for waiting-disks, starting false.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool WaitingDisksSpecified;
        /// avg-duration info
        [global::System.Xml.Serialization.XmlElement("avg-duration")]
        public long? AvgDuration {
            get { return AvgDurationField; }
            // Any assignment, null included, raises AvgDurationSpecified, and nothing here lowers
            // it; clear the flag directly to omit the element again.
            set { AvgDurationField = value; AvgDurationSpecified = true; }
        }

        /// update-completion info
        [global::System.Xml.Serialization.XmlElement("update-completion")]
        public long? UpdateCompletion {
            get { return UpdateCompletionField; }
            // Example: UpdateCompletion = 0 stores 0 and marks it present, so a zero value is
            // still written.
            set { UpdateCompletionField = value; UpdateCompletionSpecified = true; }
        }

        /// update-unable info
        [global::System.Xml.Serialization.XmlElement("update-unable")]
        public string UpdateUnable { get; set; }

        /// waiting-disks info
        [global::System.Xml.Serialization.XmlElement("waiting-disks")]
        public long? WaitingDisks {
            get { return WaitingDisksField; }
            // Same pattern as AvgDuration: the value and the flag are updated together.
            set { WaitingDisksField = value; WaitingDisksSpecified = true; }
        }
    }
    ///
    /// disk-ownership-info
    ///
    [global::System.Xml.Serialization.XmlRoot("disk-ownership-info")]
    public partial class DiskOwnershipInfo : global::GaldaLor.NaSerializable {
        /// <summary>
        /// Seven private fields follow, each with a Specified flag of the same stem. The string
        /// members of this class are auto-properties with no flag.
        /// </summary>
        private long? DataOwnerIdField;
        /// <summary>
        /// Governs whether data-owner-id is written; it is independent of the DataOwner string.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DataOwnerIdSpecified;
        private long? HomeNodeIdField;
        /// <summary>
        /// Presence flag for home-node-id.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool HomeNodeIdSpecified;
        private bool? IsFailedField;
        /// <summary>
        /// Presence flag for is-failed, the only flagged bool? in this class.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsFailedSpecified;
        private long? OwnerNodeIdField;
        /// <summary>
        /// Presence flag for owner-node-id.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool OwnerNodeIdSpecified;
        private long? PoolField;
        /// <summary>
        /// Presence flag for pool.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PoolSpecified;
        private long? ReservedByNodeIdField;
        /// <summary>
        /// Presence flag for reserved-by-node-id.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReservedByNodeIdSpecified;
        private long? RootOwnerIdField;
        /// <summary>
        /// Presence flag for root-owner-id.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RootOwnerIdSpecified;
        /// data-owner info
        [global::System.Xml.Serialization.XmlElement("data-owner")]
        public string DataOwner { get; set; }

        /// data-owner-id info
        [global::System.Xml.Serialization.XmlElement("data-owner-id")]
        public long? DataOwnerId {
            get { return DataOwnerIdField; }
            // Example: DataOwnerId = 5 stores 5 and sets DataOwnerIdSpecified, so data-owner-id is
            // written as 5. Left unassigned, the element is omitted.
            set { DataOwnerIdField = value; DataOwnerIdSpecified = true; }
        }

        /// disk-uid info
        [global::System.Xml.Serialization.XmlElement("disk-uid")]
        public string DiskUid { get; set; }

        /// home-node-id info
        [global::System.Xml.Serialization.XmlElement("home-node-id")]
        public long? HomeNodeId {
            get { return HomeNodeIdField; }
            // Raises HomeNodeIdSpecified on every assignment.
            set { HomeNodeIdField = value; HomeNodeIdSpecified = true; }
        }

        /// home-node-name info
        [global::System.Xml.Serialization.XmlElement("home-node-name")]
        public string HomeNodeName { get; set; }

        /// is-failed info
        [global::System.Xml.Serialization.XmlElement("is-failed")]
        public bool? IsFailed {
            get { return IsFailedField; }
            // IsFailed = false still sets the flag, so false is written rather than omitted.
            set { IsFailedField = value; IsFailedSpecified = true; }
        }

        /// owner-node-id info
        [global::System.Xml.Serialization.XmlElement("owner-node-id")]
        public long? OwnerNodeId {
            get { return OwnerNodeIdField; }
            // Assigning null still marks owner-node-id as present.
            set { OwnerNodeIdField = value; OwnerNodeIdSpecified = true; }
        }

        /// owner-node-name info
        [global::System.Xml.Serialization.XmlElement("owner-node-name")]
        public string OwnerNodeName { get; set; }

        /// pool info
        [global::System.Xml.Serialization.XmlElement("pool")]
        public long? Pool {
            get { return PoolField; }
            // Pool = 0 sets PoolSpecified, so a zero pool is written rather than treated as
            // absent.
            set { PoolField = value; PoolSpecified = true; }
        }

        /// reserved-by-node-id info
        [global::System.Xml.Serialization.XmlElement("reserved-by-node-id")]
        public long? ReservedByNodeId {
            get { return ReservedByNodeIdField; }
            // The flag stays raised after any assignment; it is never reset here.
            set { ReservedByNodeIdField = value; ReservedByNodeIdSpecified = true; }
        }

        /// root-owner info
        [global::System.Xml.Serialization.XmlElement("root-owner")]
        public string RootOwner { get; set; }

        /// root-owner-id info
        [global::System.Xml.Serialization.XmlElement("root-owner-id")]
        public long? RootOwnerId {
            get { return RootOwnerIdField; }
            // Returns null both when never set and when set to null; RootOwnerIdSpecified tells
            // these cases apart.
            set { RootOwnerIdField = value; RootOwnerIdSpecified = true; }
        }
    }
}
