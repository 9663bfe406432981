namespace GaldaLor.Filer.Flash {
    using System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using GaldaLor;

    /// <summary>
    /// The action and the domain of the flash threshold
    /// 
    /// </summary>
    [XmlRoot("flash-threshold")]
    public class FlashThreshold : NaSerializable {
        /// <summary>
        /// The action associated with the threshold.
        /// 
        /// </summary>
        private string action;

        /// <summary>
        /// Action, domain and units are plain text with no checks here. A value the server does not
        /// accept is never caught on the client side.
        /// </summary>
        [XmlElement("action")]
        public string Action {
            get {
                return this.action;
            }
            set {
                this.action = value;
            }
        }

        /// <summary>
        /// Determines whether the threshold is for storage or compression of
        /// the flash device.
        /// 
        /// </summary>
        private string domain;

        [XmlElement("domain")]
        public string Domain {
            get {
                return this.domain;
            }
            set {
                this.domain = value;
            }
        }

        /// <summary>
        /// The units for the threshold.
        /// 
        /// </summary>
        private string thresholdUnits;

        [XmlElement("threshold-units")]
        public string ThresholdUnits {
            get {
                return this.thresholdUnits;
            }
            set {
                this.thresholdUnits = value;
            }
        }

        /// <summary>
        /// The value to be set for the threshold.
        /// 
        /// </summary>
        private int? thresholdValue;

        /// <summary>
        /// Read this together with ThresholdUnits, because the number alone carries no unit.
        /// </summary>
        [XmlElement("threshold-value")]
        public int? ThresholdValue {
            get {
                return this.thresholdValue;
            }
            set {
                this.thresholdValue = value;
            }
        }

        /// <summary>
        /// The interval in seconds at which the threshold is checked, default is 300
        /// seconds.
        /// 
        /// </summary>
        private string timeSlice;

        /// <summary>
        /// Kept as text even though it is a number of seconds. Null omits the element, leaving the
        /// documented 300-second default to apply.
        /// </summary>
        [XmlElement("time-slice")]
        public string TimeSlice {
            get {
                return this.timeSlice;
            }
            set {
                this.timeSlice = value;
            }
        }
    }
}
