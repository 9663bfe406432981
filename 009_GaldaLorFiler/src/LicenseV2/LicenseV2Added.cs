using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.LicenseV2
{
    /// <summary>
    /// Info of a V2 license entry that was successfully processed by the license-v2-add operation.
    /// </summary>
    [XmlRoot("license-v2-added")]
    public partial class LicenseV2Added : NaSerializable
    {
        private string CustomerIdField;
        private int ExpirationTimeField;
        private string LicenseKeyField;
        private string PackageField;
        private string PackageDescriptionField;
        private string SerialNumberField;
        private string TypeField;
        /// <summary>
        /// <para>The license customer id.</para>
        /// 
        /// </summary>
        [XmlElement("customer-id")]
        public string CustomerId
        {
            get
            {
                return CustomerIdField;
            }
            set
            {
                CustomerIdField = value;
            }
        }

        /// <summary>
        /// <para>License expiration time.</para>
        /// <para>If no expiration, this field is set to
        /// <param-ref id-ref="expiry"></param-ref>.</para>
        /// <para>If there is an error calculating the expiration
        /// time, this field is set to <param-ref
        /// id-ref="expiry"></param-ref>.</para>
        /// 
        /// </summary>
        [XmlElement("expiration-time")]
        public int ExpirationTime
        {
            // Unlike the nullable fields elsewhere, this plain int has no null state, so through
            // this property an absent element cannot be told apart from a received value.
            get
            {
                return ExpirationTimeField;
            }
            set
            {
                ExpirationTimeField = value;
            }
        }

        /// <summary>
        /// <para>The license key.</para>
        /// 
        /// </summary>
        [XmlElement("license-key")]
        public string LicenseKey
        {
            get
            {
                return LicenseKeyField;
            }
            set
            {
                LicenseKeyField = value;
            }
        }

        /// <summary>
        /// <para>The name of the package licensed by this license.</para>
        /// 
        /// </summary>
        [XmlElement("package")]
        public string Package
        {
            get
            {
                return PackageField;
            }
            set
            {
                PackageField = value;
            }
        }

        /// <summary>
        /// <para>A description of the package licensed by this
        /// license.</para>
        /// 
        /// </summary>
        [XmlElement("package-description")]
        public string PackageDescription
        {
            get
            {
                return PackageDescriptionField;
            }
            set
            {
                PackageDescriptionField = value;
            }
        }

        /// <summary>
        /// <para>The serial number this license is valid for.</para>
        /// 
        /// </summary>
        [XmlElement("serial-number")]
        public string SerialNumber
        {
            // This is the serial number the license is bound to. Compare it as text.
            get
            {
                return SerialNumberField;
            }
            set
            {
                SerialNumberField = value;
            }
        }

        /// <summary>
        /// <para>The type of license.</para>
        /// <para>If <param-ref
        /// id-ref="is-capacity-license-type-supported"></param-ref> is not
        /// <code>true</code>, only possible values are "<code>standard</code>",
        /// "<code>demo</code>" and "<code>evaluation</code>".</para>
        /// <para>If <param-ref
        /// id-ref="is-capacity-license-type-supported"></param-ref> is not
        /// <code>false</code>, the possible values for
        /// <param-ref id-ref="type"></param-ref> also can be "
        /// <code>subscription</code>", and "<code>snapshot</code>".</para>
        /// 
        /// </summary>
        [XmlElement("type")]
        public string Type
        {
            // Only "standard", "demo" or "evaluation" appear unless capacity license types are
            // supported, which adds "subscription" and "snapshot". Compare these as text, since no
            // enum is applied.
            get
            {
                return TypeField;
            }
            set
            {
                TypeField = value;
            }
        }
    }
}
