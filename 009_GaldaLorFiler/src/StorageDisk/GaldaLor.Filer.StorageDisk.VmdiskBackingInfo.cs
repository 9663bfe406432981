/*
 * Holds four descriptive strings for a vmdisk's backing device, filled by XmlSerializer from the
 * child elements of a vmdisk-backing-info element. It has no methods and no rules across fields.
 * Each property is an independent value that stays null when its element is missing.
 */
namespace GaldaLor.Filer.StorageDisk {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRoot("vmdisk-backing-info")]
    public partial class VmdiskBackingInfo : GaldaLor.NaSerializable {
        /// <summary>
        /// All four values are kept as strings, so identifiers and serial numbers keep any leading
        /// zeros or letters exactly as received.
        /// </summary>
        private string VmdiskBackingDeviceIdField;
        private string VmdiskBackingDiskModelField;
        private string VmdiskBackingSerialNumberField;
        private string VmdiskBackingVendorIdField;
        
        
        /// <summary>
        /// Mapped to vmdisk-backing-device-id. StorageInitiatorPathInfo carries a separate
        /// vmdisk-device-id as a nullable long, and nothing links the two.
        /// </summary>
        [System.Xml.Serialization.XmlElement("vmdisk-backing-device-id")]
        public string VmdiskBackingDeviceId {
            get {
                return this.VmdiskBackingDeviceIdField;
            }
            set {
                this.VmdiskBackingDeviceIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("vmdisk-backing-disk-model")]
        public string VmdiskBackingDiskModel {
            get {
                return this.VmdiskBackingDiskModelField;
            }
            set {
                this.VmdiskBackingDiskModelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("vmdisk-backing-serial-number")]
        public string VmdiskBackingSerialNumber {
            get {
                return this.VmdiskBackingSerialNumberField;
            }
            set {
                this.VmdiskBackingSerialNumberField = value;
            }
        }
        
        /// <summary>
        /// The XML name comes from the attribute, not from the property name, so renaming the
        /// property leaves the wire format unchanged as long as the attribute stays.
        /// </summary>
        [System.Xml.Serialization.XmlElement("vmdisk-backing-vendor-id")]
        public string VmdiskBackingVendorId {
            get {
                return this.VmdiskBackingVendorIdField;
            }
            set {
                this.VmdiskBackingVendorIdField = value;
            }
        }
    }
}
