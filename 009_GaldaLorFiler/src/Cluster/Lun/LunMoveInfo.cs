/*
 * Serializable status record for a LUN move, read and written as a lun-move-info element. It
 * covers source and destination paths, the vserver, job identifiers and status, timing, progress
 * and scanner figures, and state booleans. Members fall into two groups that behave differently
 * under XmlSerializer. Nullable values with Specified flags are sent only when set, while plain
 * long and decimal values have no flag and are always written.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Lun {
    [XmlRoot(ElementName = "lun-move-info")]
    public partial class LunMoveInfo : NaSerializable {
        /// <summary>
        /// Plain long with no Specified flag, so cutover-time is always serialized and an unset
        /// value goes out as 0. When reading, a missing element also leaves 0, which cannot be told
        /// apart from a real zero.
        /// </summary>
        private long CutoverTimeField;
        private string DestinationPathField;
        /// <summary>
        /// Like CutoverTime, elapsed-time is always present in output and defaults to 0.
        /// </summary>
        private long ElapsedTimeField;
        /// <summary>
        /// The three booleans are nullable, and their Specified flags record whether a value was
        /// assigned or read.
        /// </summary>
        private global::System.Nullable<bool> IsDestinationReadyField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsDestinationReadySpecified;
        private global::System.Nullable<bool> IsPromotedLateField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsPromotedLateSpecified;
        private global::System.Nullable<bool> IsSnapshotFencedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSnapshotFencedSpecified;
        private string JobStatusField;
        /// <summary>
        /// JobUuid, JobStatus and LastFailureReason are plain strings; a null value leaves its
        /// element out.
        /// </summary>
        private string JobUuidField;
        private string LastFailureReasonField;
        /// <summary>
        /// LunIndex has its own flag, so an index of 0 that was set is still sent.
        /// </summary>
        private global::System.Nullable<long> LunIndexField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LunIndexSpecified;
        /// <summary>
        /// Decimal with no flag: max-throughput, scanner-progress and scanner-total are always
        /// written, 0 by default.
        /// </summary>
        private decimal MaxThroughputField;
        /// <summary>
        /// A nullable int, stored as given, so nothing here limits it to the range 0 through 100.
        /// </summary>
        private global::System.Nullable<int> ProgressPercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ProgressPercentSpecified;
        /// <summary>
        /// Nothing links these values to ProgressPercent. For example, ScannerProgress 250 with
        /// ScannerTotal 1000 leaves ProgressPercent unchanged, and dividing them must allow for a
        /// ScannerTotal of 0.
        /// </summary>
        private decimal ScannerProgressField;
        private decimal ScannerTotalField;
        private string SourcePathField;
        private string VserverField;
        [XmlElement(ElementName = "cutover-time")]
        public long CutoverTime { get { return this.CutoverTimeField; } set { this.CutoverTimeField = value; } }

        [XmlElement(ElementName = "destination-path", DataType="string")]
        public string DestinationPath { get { return this.DestinationPathField; } set { this.DestinationPathField = value; } }

        [XmlElement(ElementName = "elapsed-time")]
        public long ElapsedTime { get { return this.ElapsedTimeField; } set { this.ElapsedTimeField = value; } }

        [XmlElement(ElementName = "is-destination-ready", DataType="boolean")]
        public global::System.Nullable<bool> IsDestinationReady { get { return this.IsDestinationReadyField; } set { this.IsDestinationReadyField = value; this.IsDestinationReadySpecified = true; } }

        [XmlElement(ElementName = "is-promoted-late", DataType="boolean")]
        public global::System.Nullable<bool> IsPromotedLate { get { return this.IsPromotedLateField; } set { this.IsPromotedLateField = value; this.IsPromotedLateSpecified = true; } }

        [XmlElement(ElementName = "is-snapshot-fenced", DataType="boolean")]
        public global::System.Nullable<bool> IsSnapshotFenced { get { return this.IsSnapshotFencedField; } set { this.IsSnapshotFencedField = value; this.IsSnapshotFencedSpecified = true; } }

        [XmlElement(ElementName = "job-status", DataType="string")]
        public string JobStatus { get { return this.JobStatusField; } set { this.JobStatusField = value; } }

        [XmlElement(ElementName = "job-uuid", DataType="string")]
        public string JobUuid { get { return this.JobUuidField; } set { this.JobUuidField = value; } }

        [XmlElement(ElementName = "last-failure-reason", DataType="string")]
        public string LastFailureReason { get { return this.LastFailureReasonField; } set { this.LastFailureReasonField = value; } }

        [XmlElement(ElementName = "lun-index")]
        public global::System.Nullable<long> LunIndex { get { return this.LunIndexField; } set { this.LunIndexField = value; this.LunIndexSpecified = true; } }

        [XmlElement(ElementName = "max-throughput")]
        public decimal MaxThroughput { get { return this.MaxThroughputField; } set { this.MaxThroughputField = value; } }

        [XmlElement(ElementName = "progress-percent")]
        public global::System.Nullable<int> ProgressPercent { get { return this.ProgressPercentField; } set { this.ProgressPercentField = value; this.ProgressPercentSpecified = true; } }

        [XmlElement(ElementName = "scanner-progress")]
        public decimal ScannerProgress { get { return this.ScannerProgressField; } set { this.ScannerProgressField = value; } }

        [XmlElement(ElementName = "scanner-total")]
        public decimal ScannerTotal { get { return this.ScannerTotalField; } set { this.ScannerTotalField = value; } }

        [XmlElement(ElementName = "source-path", DataType="string")]
        public string SourcePath { get { return this.SourcePathField; } set { this.SourcePathField = value; } }

        [XmlElement(ElementName = "vserver", DataType="string")]
        public string Vserver { get { return this.VserverField; } set { this.VserverField = value; } }
    }
}
