/*
 * Maps one storage shelf fan report to the storage-shelf-cooling-fan-info XML element. Each
 * property only reads or writes its private backing field, and its XmlElement name binds it to the
 * child element of the same name.
 */
namespace GaldaLor.Filer.Cluster.StorageShelf {
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    
    /// <summary>
    /// Cooling fan information for a particular shelf
    /// </summary>
    [XmlRoot("storage-shelf-cooling-fan-info")]
    public partial class StorageShelfCoolingFanInfo : NaSerializable {
        /// <summary>
        /// All four fields are plain strings with no paired Specified flag, so a field that is
        /// never set stays null and the XML serializer leaves its element out.
        /// </summary>
        private string FanIdField;
        private string FanLocationField;
        private string FanOpStatusField;
        /// <summary>
        /// The RPM is held as text rather than a number, so any arithmetic or comparison needs the
        /// caller to parse it and handle a non-numeric value.
        /// </summary>
        private string FanRpmField;
        /// <summary>
        /// Fan ID
        /// </summary>
        [XmlElement("fan-id")]
        public string FanId {
            get {
                return this.FanIdField;
            }
            set {
                this.FanIdField = value;
            }
        }
        
        /// <summary>
        /// Location of the fan
        /// </summary>
        [XmlElement("fan-location")]
        public string FanLocation {
            get {
                return this.FanLocationField;
            }
            set {
                this.FanLocationField = value;
            }
        }
        
        /// <summary>
        /// Operational status of the fan
        /// </summary>
        [XmlElement("fan-op-status")]
        public string FanOpStatus {
            get {
                return this.FanOpStatusField;
            }
            set {
                this.FanOpStatusField = value;
            }
        }
        
        /// <summary>
        /// Fan's RPM
        /// </summary>
        [XmlElement("fan-rpm")]
        public string FanRpm {
            get {
                return this.FanRpmField;
            }
            set {
                this.FanRpmField = value;
            }
        }
    }
}
