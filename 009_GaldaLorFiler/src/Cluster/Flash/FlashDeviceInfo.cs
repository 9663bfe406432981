using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Cluster.Flash
{
    /// <summary>
    /// Information about a Flash Device in a particular shelf
    /// </summary>
    [XmlRoot("flash-device-info")]
    public partial class FlashDeviceInfo : NaSerializable
    {
        private decimal? AverageEraseCycleCountField;
        private int? CapacityField;
        private string FirmwareRevisionField;
        private int? LastChangeTimeField;
        private string ModelNameField;
        private string NodeField;
        private string PartNumberField;
        private int? PercentOnlineField;
        private string SerialNumberField;
        private int? ServiceTimeField;
        private int? SlotNumberField;
        private string StatusField;
        private string ThresholdProfileField;
        /// <summary>
        /// The average erase cycle count for a Flash Device.
        /// </summary>
        
        [XmlElement("average-erase-cycle-count")]
        public decimal? AverageEraseCycleCount {
            // This is a decimal, unlike the integer counters below, so an average that is not a
            // whole number keeps its fraction.
            get { return this.AverageEraseCycleCountField; }
            set { this.AverageEraseCycleCountField = value; }
        }
        /// <summary>
        /// Total size of Flash Device.
        /// </summary>
        
        [XmlElement("capacity")]
        public int? Capacity {
            // None of the nullable members in this record set a Specified flag in their setters,
            // unlike the request classes. Null here only means nothing was assigned.
            get { return this.CapacityField; }
            set { this.CapacityField = value; }
        }
        /// <summary>
        /// Firmware revision of Flash Device.
        /// </summary>
        
        [XmlElement("firmware-revision")]
        public string FirmwareRevision {
            get { return this.FirmwareRevisionField; }
            set { this.FirmwareRevisionField = value; }
        }
        /// <summary>
        /// Time duration since last change in minutes.
        /// </summary>
        
        [XmlElement("last-change-time")]
        public int? LastChangeTime {
            // Minutes, like ServiceTime; 1440 is one day and 10080 is one week.
            get { return this.LastChangeTimeField; }
            set { this.LastChangeTimeField = value; }
        }
        /// <summary>
        /// Model Name.
        /// </summary>
        
        [XmlElement("model-name")]
        public string ModelName {
            get { return this.ModelNameField; }
            set { this.ModelNameField = value; }
        }
        /// <summary>
        /// Fully qualified node name which the Flash Device connected to.
        /// </summary>
        
        [XmlElement("node")]
        public string Node {
            get { return this.NodeField; }
            set { this.NodeField = value; }
        }
        /// <summary>
        /// Part number of the Flash Device.
        /// </summary>
        
        [XmlElement("part-number")]
        public string PartNumber {
            get { return this.PartNumberField; }
            set { this.PartNumberField = value; }
        }
        /// <summary>
        /// Percent of lifetime the Flash Device is online.
        /// </summary>
        
        [XmlElement("percent-online")]
        public int? PercentOnline {
            get { return this.PercentOnlineField; }
            set { this.PercentOnlineField = value; }
        }
        /// <summary>
        /// Serial Number of the Flash Device.
        /// </summary>
        
        [XmlElement("serial-number")]
        public string SerialNumber {
            get { return this.SerialNumberField; }
            set { this.SerialNumberField = value; }
        }
        /// <summary>
        /// Total elapsed time of service in minutes for this Flash Device.
        /// </summary>
        
        [XmlElement("service-time")]
        public int? ServiceTime {
            // Minutes held in an int. 525600 is one 365-day year, and int.MaxValue, 2147483647, is
            // about 4085 years, so overflow is not a practical limit.
            get { return this.ServiceTimeField; }
            set { this.ServiceTimeField = value; }
        }
        /// <summary>
        /// Slot target location where tis Flash Device is physically located.
        /// </summary>
        
        [XmlElement("slot-number")]
        public int? SlotNumber {
            get { return this.SlotNumberField; }
            set { this.SlotNumberField = value; }
        }
        /// <summary>
        /// Current status of this Flash Device. These values will match the CLI command 'storage shelf flash status'.
        /// </summary>
        
        [XmlElement("status")]
        public string Status {
            // A plain string with no enum behind it, so compare against the values the cluster
            // reports.
            get { return this.StatusField; }
            set { this.StatusField = value; }
        }
        /// <summary>
        /// The policy select threshold profile for this Flash Device. This value is specified by the subsystem manufacturer.
        /// A value of 0xff means the profile has not been set.
        /// These values will match the CLI command 'storage shelf flash profile'.
        /// </summary>
        
        [XmlElement("threshold-profile")]
        public string ThresholdProfile {
            // Kept as a string, so the profile is passed through as text and is never parsed as a
            // number here.
            get { return this.ThresholdProfileField; }
            set { this.ThresholdProfileField = value; }
        }
    }
}
