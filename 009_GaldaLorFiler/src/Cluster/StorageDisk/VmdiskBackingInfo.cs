/*
 * Carries four descriptive strings about the device behind a virtual disk, mapped one-to-one onto
 * child elements of "vmdisk-backing-info" by XmlSerializer. Each property reads and writes its own
 * private field with no parsing, trimming or validation. No property depends on another, so they
 * can be set in any order.
 */
namespace GaldaLor.Filer.Cluster.StorageDisk
{
    /// <summary>
    ///<para></para>
    ///</summary>
    [global::System.Xml.Serialization.XmlRootAttribute("vmdisk-backing-info")]
    public partial class VmdiskBackingInfo : NaSerializable
    {
        /// <summary>
        /// All four fields start null. A null string is omitted from the serialized XML, and a
        /// missing element leaves the field null after reading, so null and an empty string mean
        /// different things.
        /// </summary>
        private string VmdiskBackingDeviceIdField;
        private string VmdiskBackingDiskModelField;
        private string VmdiskBackingSerialNumberField;
        private string VmdiskBackingVendorIdField;
        /// <summary>
        ///<para></para>
        ///<para>Properties: string, optional</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("vmdisk-backing-device-id")]
        public string VmdiskBackingDeviceId
        {
            get
            {
                // Returns the stored text unchanged, which is null if the element was absent.
                return this.VmdiskBackingDeviceIdField;
            }
            set
            {
                this.VmdiskBackingDeviceIdField = value;
            }
        }

        /// <summary>
        ///<para></para>
        ///<para>Properties: string, optional</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("vmdisk-backing-disk-model")]
        public string VmdiskBackingDiskModel
        {
            get
            {
                return this.VmdiskBackingDiskModelField;
            }
            set
            {
                this.VmdiskBackingDiskModelField = value;
            }
        }

        /// <summary>
        ///<para></para>
        ///<para>Properties: string, optional</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("vmdisk-backing-serial-number")]
        public string VmdiskBackingSerialNumber
        {
            get
            {
                return this.VmdiskBackingSerialNumberField;
            }
            set
            {
                this.VmdiskBackingSerialNumberField = value;
            }
        }

        /// <summary>
        ///<para></para>
        ///<para>Properties: string, optional</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("vmdisk-backing-vendor-id")]
        public string VmdiskBackingVendorId
        {
            get
            {
                return this.VmdiskBackingVendorIdField;
            }
            set
            {
                // Stores the vendor identifier exactly as given, with no format or length
                // enforced.
                this.VmdiskBackingVendorIdField = value;
            }
        }
    }
}
