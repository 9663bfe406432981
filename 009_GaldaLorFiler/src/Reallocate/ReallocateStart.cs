namespace GaldaLor.Filer.Reallocate {
    using global::System;
    using global::System.Xml.Serialization;

    /// <summary>
    /// Represents the reallocate-start element, which extends NaApi.
    /// </summary>
    [XmlRoot("reallocate-start")]
    public partial class ReallocateStart : NaApi<ReallocateStartResult> {
        private Nullable<Boolean> FullField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool FullSpecified;
        private String IntervalField;
        private Nullable<Boolean> IsAggregateField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAggregateSpecified;
        private Nullable<Boolean> NoCheckField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NoCheckSpecified;
        private String PathField;
        private Nullable<Boolean> PreserveLogicalBnoField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PreserveLogicalBnoSpecified;
        private Nullable<Boolean> RunOnceField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RunOnceSpecified;
        private Nullable<Int32> ThresholdField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ThresholdSpecified;
        private Nullable<Boolean> UnshareField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UnshareSpecified;

        /// <summary>
        /// Initializes a new instance of the ReallocateStart class.
        /// </summary>
        public ReallocateStart() {
        }

        /// <summary>
        /// Gets or sets the full value for this reallocate-start.
        /// </summary>
        [XmlElement("full")]
        public Nullable<Boolean> Full {
            get { return FullField; }
            set {
                // Each flag setter below marks its Specified flag on any assignment, null
                // included, and never clears it.
                this.FullField = value;
                FullSpecified = true;
            }
        }
        /// <summary>
        /// Gets or sets the interval value for this reallocate-start.
        /// </summary>
        [XmlElement("interval")]
        public String Interval {
            // The interval is a string, so its format is not checked before sending.
            get { return IntervalField; }
            set { this.IntervalField = value; }
        }
        /// <summary>
        /// Gets or sets the is-aggregate value for this reallocate-start.
        /// </summary>
        [XmlElement("is-aggregate")]
        public Nullable<Boolean> IsAggregate {
            get { return IsAggregateField; }
            set {
                this.IsAggregateField = value;
                IsAggregateSpecified = true;
            }
        }
        /// <summary>
        /// Gets or sets the no-check value for this reallocate-start.
        /// </summary>
        [XmlElement("no-check")]
        public Nullable<Boolean> NoCheck {
            get { return NoCheckField; }
            set {
                this.NoCheckField = value;
                NoCheckSpecified = true;
            }
        }
        /// <summary>
        /// Gets or sets the path value for this reallocate-start.
        /// </summary>
        [XmlElement("path")]
        public String Path {
            // Plain string path, omitted when null. Only path and interval lack a Specified flag
            // in this request.
            get { return PathField; }
            set { this.PathField = value; }
        }
        /// <summary>
        /// Gets or sets the preserve-logical-bno value for this reallocate-start.
        /// </summary>
        [XmlElement("preserve-logical-bno")]
        public Nullable<Boolean> PreserveLogicalBno {
            get { return PreserveLogicalBnoField; }
            set {
                this.PreserveLogicalBnoField = value;
                PreserveLogicalBnoSpecified = true;
            }
        }
        /// <summary>
        /// Gets or sets the run-once value for this reallocate-start.
        /// </summary>
        [XmlElement("run-once")]
        public Nullable<Boolean> RunOnce {
            get { return RunOnceField; }
            set {
                this.RunOnceField = value;
                RunOnceSpecified = true;
            }
        }
        /// <summary>
        /// Gets or sets the threshold value for this reallocate-start.
        /// </summary>
        [XmlElement("threshold")]
        public Nullable<Int32> Threshold {
            // Int32 threshold. Any assignment sets its Specified flag, and reading a value above
            // 2,147,483,647 fails.
            get { return ThresholdField; }
            set {
                this.ThresholdField = value;
                ThresholdSpecified = true;
            }
        }
        /// <summary>
        /// Gets or sets the unshare value for this reallocate-start.
        /// </summary>
        [XmlElement("unshare")]
        public Nullable<Boolean> Unshare {
            get { return UnshareField; }
            set {
                this.UnshareField = value;
                UnshareSpecified = true;
            }
        }
    }

    /// <summary>
    /// Represents the reallocate-start results element, which extends ApiResult.
    /// </summary>
    [XmlRoot("results")]
    public class ReallocateStartResult : ApiResult {

        /// <summary>
        /// Initializes a new instance of the ReallocateStartResult class.
        /// </summary>
        public ReallocateStartResult() {
        }
    }
}
