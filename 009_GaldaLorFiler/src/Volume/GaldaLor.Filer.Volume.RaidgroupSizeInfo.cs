/*
 * Describes RAID group sizing limits for one disk type and RAID type, filled by XmlSerializer from
 * a raidgroup-size-info element. Most numbers are nullable and stay null when their element is
 * missing. The two disk-capacity values are plain decimals, so they always hold a number.
 */
namespace GaldaLor.Filer.Volume {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRoot("raidgroup-size-info")]
    public partial class RaidgroupSizeInfo : GaldaLor.NaSerializable {
        /// <summary>
        /// Default and maximum sizes are int while the minimum is long. A minimum above int's
        /// 2,147,483,647 therefore still parses, but the same value in either of the other two
        /// would fail.
        /// </summary>
        private global::System.Nullable<int> DefaultSizeField;
        private string DisktypeField;
        /// <summary>
        /// Not nullable and with no Specified flag. A missing maximum-disk-capacity reads as 0, and
        /// the element is written even when never set, holding 0.
        /// </summary>
        private decimal MaximumDiskCapacityField;
        private global::System.Nullable<int> MaximumSizeField;
        /// <summary>
        /// The same rule holds as for MaximumDiskCapacity: 0 can mean an explicit zero or no
        /// element at all.
        /// </summary>
        private decimal MinimumDiskCapacityField;
        private global::System.Nullable<long> MinimumSizeField;
        private string RaidtypeField;
        
        
        [System.Xml.Serialization.XmlElement("default-size")]
        public System.Nullable<int> DefaultSize {
            get {
                return this.DefaultSizeField;
            }
            set {
                this.DefaultSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("disktype")]
        public string Disktype {
            get {
                return this.DisktypeField;
            }
            set {
                this.DisktypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("maximum-disk-capacity")]
        public decimal MaximumDiskCapacity {
            get {
                return this.MaximumDiskCapacityField;
            }
            set {
                this.MaximumDiskCapacityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("maximum-size")]
        public System.Nullable<int> MaximumSize {
            get {
                return this.MaximumSizeField;
            }
            set {
                this.MaximumSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("minimum-disk-capacity")]
        public decimal MinimumDiskCapacity {
            get {
                return this.MinimumDiskCapacityField;
            }
            set {
                this.MinimumDiskCapacityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("minimum-size")]
        public System.Nullable<long> MinimumSize {
            get {
                return this.MinimumSizeField;
            }
            set {
                this.MinimumSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("raidtype")]
        public string Raidtype {
            get {
                return this.RaidtypeField;
            }
            set {
                this.RaidtypeField = value;
            }
        }
    }
}
