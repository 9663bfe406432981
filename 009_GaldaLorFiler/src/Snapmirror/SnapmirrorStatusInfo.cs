/*
 * Status record for one mirror relationship read from a snapmirror-status-info element: source and
 * destination locations, state and status text, base snapshot, current and last transfer details,
 * lag, timestamp and progress. Strings are kept as received, and most numeric measures are long?
 * with no Specified flag. The two counters inodes-replicated and replication-ops are decimal? and
 * have Specified flags. No units or conversions are applied here; callers get the raw numbers.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Snapmirror
{
    [XmlRoot("snapmirror-status-info", Namespace = "")]
    public partial class SnapmirrorStatusInfo : NaSerializable
    {
        private string BaseSnapshotField;
        private string ContentsField;
        private string CurrentTransferErrorField;
        private string CurrentTransferTypeField;
        private string DestinationLocationField;
        /// <summary>
        /// decimal? accepts integers past the long range, e.g. 18446744073709551615, which exceeds
        /// long.MaxValue 9223372036854775807 and would fail to parse into a long.
        /// </summary>
        private decimal? InodesReplicatedField;
        /// <summary>
        /// XmlSerializer finds this flag by name to decide whether inodes-replicated is written;
        /// the InodesReplicated setter raises it.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool InodesReplicatedSpecified;
        /// <summary>
        /// long? fields without a Specified flag stay null when their element is missing, so 0 and
        /// an unreported value remain distinguishable.
        /// </summary>
        private long? LagTimeField;
        private long? LastTransferDurationField;
        private string LastTransferFromField;
        private long? LastTransferSizeField;
        private string LastTransferTypeField;
        /// <summary>
        /// Kept as the raw long read from mirror-timestamp; no conversion to a date type happens
        /// here.
        /// </summary>
        private long? MirrorTimestampField;
        /// <summary>
        /// Same decimal? handling as InodesReplicated, so very large operation counts still
        /// deserialize.
        /// </summary>
        private decimal? ReplicationOpsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReplicationOpsSpecified;
        private string SourceLocationField;
        private string StateField;
        private string StatusField;
        private long? TransferProgressField;
        [XmlElement("base-snapshot", Namespace = "")]
        public string BaseSnapshot
        {
            get { return BaseSnapshotField; }
            set { BaseSnapshotField = value;  }
        }
        [XmlElement("contents", Namespace = "")]
        public string Contents
        {
            get { return ContentsField; }
            set { ContentsField = value;  }
        }
        [XmlElement("current-transfer-error", Namespace = "")]
        public string CurrentTransferError
        {
            get { return CurrentTransferErrorField; }
            set { CurrentTransferErrorField = value;  }
        }
        [XmlElement("current-transfer-type", Namespace = "")]
        public string CurrentTransferType
        {
            get { return CurrentTransferTypeField; }
            set { CurrentTransferTypeField = value;  }
        }
        [XmlElement("destination-location", Namespace = "")]
        public string DestinationLocation
        {
            get { return DestinationLocationField; }
            set { DestinationLocationField = value;  }
        }
        [XmlElement("inodes-replicated", Namespace = "")]
        public decimal? InodesReplicated
        {
            get { return InodesReplicatedField; }
            set
            {
                InodesReplicatedField = value;
                // Set on every assignment, including null; set InodesReplicatedSpecified to false
                // directly to omit the element.
                InodesReplicatedSpecified = true;
            }
        }
        [XmlElement("lag-time", Namespace = "")]
        public long? LagTime
        {
            get { return LagTimeField; }
            set { LagTimeField = value;  }
        }
        [XmlElement("last-transfer-duration", Namespace = "")]
        public long? LastTransferDuration
        {
            get { return LastTransferDurationField; }
            set { LastTransferDurationField = value;  }
        }
        [XmlElement("last-transfer-from", Namespace = "")]
        public string LastTransferFrom
        {
            get { return LastTransferFromField; }
            set { LastTransferFromField = value;  }
        }
        [XmlElement("last-transfer-size", Namespace = "")]
        public long? LastTransferSize
        {
            get { return LastTransferSizeField; }
            set { LastTransferSizeField = value;  }
        }
        [XmlElement("last-transfer-type", Namespace = "")]
        public string LastTransferType
        {
            get { return LastTransferTypeField; }
            set { LastTransferTypeField = value;  }
        }
        [XmlElement("mirror-timestamp", Namespace = "")]
        public long? MirrorTimestamp
        {
            get { return MirrorTimestampField; }
            set { MirrorTimestampField = value;  }
        }
        [XmlElement("replication-ops", Namespace = "")]
        public decimal? ReplicationOps
        {
            get { return ReplicationOpsField; }
            set
            {
                ReplicationOpsField = value;
                // Same rule as InodesReplicated: any assignment turns on emission of
                // replication-ops.
                ReplicationOpsSpecified = true;
            }
        }
        [XmlElement("source-location", Namespace = "")]
        public string SourceLocation
        {
            get { return SourceLocationField; }
            set { SourceLocationField = value;  }
        }
        [XmlElement("state", Namespace = "")]
        public string State
        {
            get { return StateField; }
            set { StateField = value;  }
        }
        [XmlElement("status", Namespace = "")]
        public string Status
        {
            get { return StatusField; }
            set { StatusField = value;  }
        }
        [XmlElement("transfer-progress", Namespace = "")]
        public long? TransferProgress
        {
            get { return TransferProgressField; }
            set { TransferProgressField = value;  }
        }
    }
}
