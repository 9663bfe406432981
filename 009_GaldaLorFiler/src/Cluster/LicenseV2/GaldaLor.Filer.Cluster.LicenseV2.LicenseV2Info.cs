/*
 * Represents one license-v2-info record as XmlSerializer maps it: customer, owner and serial
 * strings, package, type and description text, an expiration time and a legacy flag. The members
 * differ in how they handle absence, which matters both when reading a reply and when building
 * one.
 */
namespace GaldaLor.Filer.Cluster.LicenseV2 {
    using System = global::System;
    using global::System.Xml.Serialization;

    [System.Xml.Serialization.XmlRootAttribute("license-v2-info")]
    public partial class LicenseV2Info : GaldaLor.NaSerializable {
        /// <summary>
        /// CustomerId and SerialNumber are strings, so leading zeros or letters survive a round
        /// trip unchanged.
        /// </summary>
        private string CustomerIdField;
        private string DescriptionField;
        /// <summary>
        /// ExpirationTime is a plain int with no Specified flag. An unset instance carries 0, and a
        /// reply without expiration-time cannot be told apart from one that sends 0.
        /// </summary>
        private int ExpirationTimeField;
        private global::System.Nullable<bool> LegacyField;
        /// <summary>
        /// Legacy, by contrast, is nullable with a flag. It is written only once assigned, and an
        /// absent legacy element leaves it null with the flag false.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LegacySpecified;
        private string OwnerField;
        private string PackageField;
        private string SerialNumberField;
        private string TypeField;
        [System.Xml.Serialization.XmlElementAttribute("customer-id")]
        public string CustomerId {
            get {
                return this.CustomerIdField;
            }
            set {
                this.CustomerIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("description")]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                this.DescriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("expiration-time")]
        public int ExpirationTime {
            get {
                return this.ExpirationTimeField;
            }
            set {
                this.ExpirationTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("legacy")]
        public System.Nullable<bool> Legacy {
            get {
                return this.LegacyField;
            }
            set {
                this.LegacyField = value;
                this.LegacySpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("owner")]
        public string Owner {
            get {
                return this.OwnerField;
            }
            set {
                this.OwnerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("package")]
        public string Package {
            get {
                return this.PackageField;
            }
            set {
                this.PackageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("serial-number")]
        public string SerialNumber {
            get {
                return this.SerialNumberField;
            }
            set {
                this.SerialNumberField = value;
            }
        }

        /// <summary>
        /// Type and Package are free strings with no set of allowed values enforced; null omits
        /// each element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("type")]
        public string Type {
            get {
                return this.TypeField;
            }
            set {
                this.TypeField = value;
            }
        }
    }
}
