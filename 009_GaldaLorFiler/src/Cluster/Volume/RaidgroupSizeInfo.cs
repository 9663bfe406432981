/*
 * Carries a raidgroup-size-info element with group-size figures, disk-capacity bounds, and the
 * disktype and raidtype strings they go with. None of its members has a Specified flag, so nothing
 * records which values were actually given.
 */
namespace GaldaLor.Filer.Cluster.Volume
{
    
    [global::System.Xml.Serialization.XmlRootAttribute("raidgroup-size-info")]
    public partial class RaidgroupSizeInfo : global::GaldaLor.NaSerializable
    {
        /// <summary>
        /// DefaultSize and MaximumSize are nullable ints while MinimumSize is a nullable long;
        /// nothing here compares them or enforces that the minimum is no more than the default and
        /// the default no more than the maximum.
        /// </summary>
        private global::System.Nullable<int> DefaultSizeField;
        private string DisktypeField;
        /// <summary>
        /// The two capacity members are plain decimals, not nullable, so an instance built in code
        /// writes 0 for each unless assigned, and a reply missing either element reads as 0.
        /// </summary>
        private decimal MaximumDiskCapacityField;
        private global::System.Nullable<int> MaximumSizeField;
        /// <summary>
        /// A 0 here cannot be told apart from a missing value, and nothing checks that it stays at
        /// or below MaximumDiskCapacity.
        /// </summary>
        private decimal MinimumDiskCapacityField;
        private global::System.Nullable<long> MinimumSizeField;
        /// <summary>
        /// Raidtype, like Disktype, is a plain string taken as given and omitted while null.
        /// </summary>
        private string RaidtypeField;
        [global::System.Xml.Serialization.XmlElementAttribute("default-size")]
        public global::System.Nullable<int> DefaultSize {
            get {
                return this.DefaultSizeField;
            }
            set {
                this.DefaultSizeField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("disktype")]
        public string Disktype {
            get {
                return this.DisktypeField;
            }
            set {
                this.DisktypeField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("maximum-disk-capacity")]
        public decimal MaximumDiskCapacity {
            get {
                return this.MaximumDiskCapacityField;
            }
            set {
                this.MaximumDiskCapacityField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("maximum-size")]
        public global::System.Nullable<int> MaximumSize {
            get {
                return this.MaximumSizeField;
            }
            set {
                this.MaximumSizeField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("minimum-disk-capacity")]
        public decimal MinimumDiskCapacity {
            get {
                return this.MinimumDiskCapacityField;
            }
            set {
                this.MinimumDiskCapacityField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("minimum-size")]
        public global::System.Nullable<long> MinimumSize {
            get {
                return this.MinimumSizeField;
            }
            set {
                this.MinimumSizeField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("raidtype")]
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
