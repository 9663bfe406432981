/*
 * Holds one node's status record for a disk encryption start, stop or rekey run, mapped to and
 * from XML by the XmlSerializer. Each value-typed member is nullable and has a public Specified
 * flag, which the serializer checks to decide whether to write that element. The property setters
 * raise the flag, so assigning a member is enough to include it. String members have no flag and
 * are left out when null.
 */
namespace GaldaLor.Filer.Cluster.DiskEncrypt
{
    /// <summary>
    /// Status Information about SED Disk Encrypt Start, Stop or Rekey
    /// Operations.
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("disk-encrypt-show-status-info")]
    public partial class DiskEncryptShowStatusInfo : GaldaLor.NaSerializable
    {
        /// <summary>
        /// XmlIgnore keeps these flags out of the XML. The serializer reads the flag named after a
        /// property plus Specified to decide whether that element is written, and sets it to true
        /// when the element is read.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DiskDoneCountSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DiskStartCountSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DiskSuccessCountSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSedSupportSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool OpExecuteTimeSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool OpStartTimeSpecified;

        /// <summary>
        /// Stays null until a disk-done-count element is read or the property is assigned.
        /// </summary>
        private long? DiskDoneCountField;

        private long? DiskStartCountField;

        private long? DiskSuccessCountField;

        private bool? IsSedSupportField;

        private string LatestOpField;

        private string NodeNameField;

        private long? OpExecuteTimeField;

        /// <summary>
        /// Declared as int, unlike the long used for the end time, so an op-start-time value
        /// outside the Int32 range fails deserialization instead of being truncated.
        /// </summary>
        private int? OpStartTimeField;

        /// <summary>
        /// Number of disk done
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("disk-done-count")]
        public long? DiskDoneCount
        {
            get
            {
                return this.DiskDoneCountField;
            }
            set
            {
                this.DiskDoneCountField = value;
                // The flag is set even when the value assigned is null, and no setter ever clears
                // it. To drop the element again, write false to DiskDoneCountSpecified directly.
                this.DiskDoneCountSpecified = true;
            }
        }

        /// <summary>
        /// Number of disk started
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("disk-start-count")]
        public long? DiskStartCount
        {
            get
            {
                return this.DiskStartCountField;
            }
            set
            {
                this.DiskStartCountField = value;
                this.DiskStartCountSpecified = true;
            }
        }

        /// <summary>
        /// Number of disk succeeded
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("disk-success-count")]
        public long? DiskSuccessCount
        {
            get
            {
                return this.DiskSuccessCountField;
            }
            set
            {
                this.DiskSuccessCountField = value;
                this.DiskSuccessCountSpecified = true;
            }
        }

        /// <summary>
        /// Is cluster supporting SED disk encrypt operation
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("is-sed-support")]
        public bool? IsSedSupport
        {
            get
            {
                return this.IsSedSupportField;
            }
            set
            {
                this.IsSedSupportField = value;
                // Null marks a value the response did not report, as distinct from an explicit
                // false.
                this.IsSedSupportSpecified = true;
            }
        }

        /// <summary>
        /// Last SED disk encrypt operation
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("latest-op")]
        public string LatestOp
        {
            get
            {
                return this.LatestOpField;
            }
            set
            {
                // No flag here: a null string is not written, and an absent element leaves the
                // value null.
                this.LatestOpField = value;
            }
        }

        /// <summary>
        /// Node Name
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("node-name")]
        public string NodeName
        {
            get
            {
                return this.NodeNameField;
            }
            set
            {
                this.NodeNameField = value;
            }
        }

        /// <summary>
        /// End time of SED disk encrypt operation
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("op-execute-time")]
        public long? OpExecuteTime
        {
            get
            {
                return this.OpExecuteTimeField;
            }
            set
            {
                this.OpExecuteTimeField = value;
                this.OpExecuteTimeSpecified = true;
            }
        }

        /// <summary>
        /// Start time of SED disk encrypt operation
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("op-start-time")]
        public int? OpStartTime
        {
            get
            {
                return this.OpStartTimeField;
            }
            set
            {
                this.OpStartTimeField = value;
                // The same set-only rule applies: assigning null still marks op-start-time as
                // specified.
                this.OpStartTimeSpecified = true;
            }
        }
    }
}
