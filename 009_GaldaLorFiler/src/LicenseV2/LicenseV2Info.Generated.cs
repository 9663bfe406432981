/*
 * Holds one license record mapped to a license-v2-info element. It has customer id, description,
 * owner, package, serial number and type as strings, an expiration time as an int, and an optional
 * legacy flag. Only Legacy carries a Specified flag, which its setter raises, so legacy is the
 * single value XmlSerializer omits until it is assigned. The strings are omitted when null, while
 * ExpirationTime is a non-nullable int and is always written.
 */
#pragma warning disable 1591

namespace GaldaLor.Filer.LicenseV2
{
    using System = global::System;
    using GaldaLor;
	
	
    [System.Xml.Serialization.XmlRoot("license-v2-info")]
    public partial class LicenseV2Info : NaSerializable
    {
        private string CustomerIdField;
        private string DescriptionField;
        /// <summary>
        /// Because this is non-nullable, a missing expiration-time element reads as 0, and a new
        /// instance writes expiration-time as 0. An absent value cannot be told apart from a zero.
        /// </summary>
        private int ExpirationTimeField;
        private bool? LegacyField;
        /// <summary>
        /// The Legacy setter sets this to true, even when null is assigned, and XmlSerializer sets
        /// it when legacy is present on read. Nothing here resets it.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LegacySpecified;
        private string OwnerField;
        private string PackageField;
        private string SerialNumberField;
        private string TypeField;
        [System.Xml.Serialization.XmlElement("customer-id")]
        public string CustomerId
        {
            get
            {
                return this.CustomerIdField;
            }
            set
            {
                this.CustomerIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("description")]
        public string Description
        {
            get
            {
                return this.DescriptionField;
            }
            set
            {
                this.DescriptionField = value;
            }
        }
        
        /// <summary>
        /// This is stored as a 32-bit int, so an expiration-time above 2147483647 in the XML makes
        /// deserialization throw.
        /// </summary>
        [System.Xml.Serialization.XmlElement("expiration-time")]
        public int ExpirationTime
        {
            get
            {
                return this.ExpirationTimeField;
            }
            set
            {
                this.ExpirationTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("legacy")]
        public bool? Legacy
        {
            get
            {
                return this.LegacyField;
            }
            set
            {
                this.LegacyField = value;
                this.LegacySpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElement("owner")]
        public string Owner
        {
            get
            {
                return this.OwnerField;
            }
            set
            {
                this.OwnerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("package")]
        public string Package
        {
            get
            {
                return this.PackageField;
            }
            set
            {
                this.PackageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("serial-number")]
        public string SerialNumber
        {
            get
            {
                return this.SerialNumberField;
            }
            set
            {
                this.SerialNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("type")]
        public string Type
        {
            get
            {
                return this.TypeField;
            }
            set
            {
                this.TypeField = value;
            }
        }
	}
}

#pragma warning restore 1591
