/*
 * Holds one flash threshold setting as five XML elements (action, domain, threshold-units,
 * threshold-value, time-slice), read and written by XML serialization through plain get and set
 * properties; no property checks or converts its value.
 */
namespace GaldaLor.Filer.Cluster.Flash {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// A flash threshold setting.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("flash-threshold")]
    public partial class FlashThreshold : GaldaLor.NaSerializable {
        /// <summary>
        /// Backing fields start out null, and string elements left null are omitted when the object
        /// is serialized.
        /// </summary>
        private string ActionField;
        private string DomainField;
        private string ThresholdUnitsField;
        /// <summary>
        /// Nullable so that a threshold-value missing from the XML deserializes as null rather than
        /// zero.
        /// </summary>
        private global::System.Nullable<int> ThresholdValueField;
        private string TimeSliceField;
        /// <summary>
        /// Action of the threshold.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("action")]
        public string Action {
            get {
                return this.ActionField;
            }
            // Keeps the string exactly as given; it is not checked against any list of allowed
            // actions.
            set {
                this.ActionField = value;
            }
        }
        
        /// <summary>
        /// Domain of the threshold.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("domain")]
        public string Domain {
            get {
                return this.DomainField;
            }
            set {
                this.DomainField = value;
            }
        }
        
        /// <summary>
        /// Units of the threshold value.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("threshold-units")]
        public string ThresholdUnits {
            get {
                return this.ThresholdUnitsField;
            }
            set {
                this.ThresholdUnitsField = value;
            }
        }
        
        /// <summary>
        /// Value of the threshold.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("threshold-value")]
        public System.Nullable<int> ThresholdValue {
            get {
                return this.ThresholdValueField;
            }
            // Stores any value given, including negative numbers or null, with no range check.
            set {
                this.ThresholdValueField = value;
            }
        }
        
        /// <summary>
        /// Time slice of the threshold.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("time-slice")]
        public string TimeSlice {
            get {
                return this.TimeSliceField;
            }
            set {
                this.TimeSliceField = value;
            }
        }
    }
}
