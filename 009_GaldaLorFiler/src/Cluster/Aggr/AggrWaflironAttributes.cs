/*
 * Maps aggr-wafliron-attributes: two text members and three optional numbers. Each number's setter
 * raises a Specified flag that the serializer checks before writing that element.
 */
namespace GaldaLor.Filer.Cluster.Aggr {
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    [XmlRoot("aggr-wafliron-attributes")]
    public class AggrWaflironAttributes : NaSerializable {
        private long? lastStartErrnoField;

        [XmlElement("last-start-errno")]
        public long? LastStartErrno {
            get { return lastStartErrnoField; }
            set {
                lastStartErrnoField = value;
                LastStartErrnoSpecified = true;
            }
        }

        [XmlIgnore()]
        public bool LastStartErrnoSpecified;

        [XmlElement("last-start-error-info")]
        public string LastStartErrorInfo { get; set; }

        private int? scanPercentageField;

        [XmlElement("scan-percentage")]
        public int? ScanPercentage {
            get { return scanPercentageField; }
            // Assigning null still sets ScanPercentageSpecified to true, so the flag means that a
            // value was assigned, not that the value is non-null.
            set {
                scanPercentageField = value;
                ScanPercentageSpecified = true;
            }
        }

        [XmlIgnore()]
        public bool ScanPercentageSpecified;

        /// <summary>
        /// State and LastStartErrorInfo are plain strings without flags; a null one is simply not
        /// written.
        /// </summary>
        [XmlElement("state")]
        public string State { get; set; }

        private int? summaryScanPercentageField;

        [XmlElement("summary-scan-percentage")]
        public int? SummaryScanPercentage {
            get { return summaryScanPercentageField; }
            set {
                summaryScanPercentageField = value;
                SummaryScanPercentageSpecified = true;
            }
        }

        /// <summary>
        /// XmlSerializer reads this by name alongside SummaryScanPercentage; clearing it after a
        /// set keeps the element out of the output.
        /// </summary>
        [XmlIgnore()]
        public bool SummaryScanPercentageSpecified;
    }
}
