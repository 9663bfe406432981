using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.StorageBridge
{
    /// <summary>
    /// QSFP Info of SAS port
    /// </summary>
    [XmlRoot(ElementName = "storage-bridge-sas-port-qsfp-info")]
    public partial class StorageBridgeSasPortQsfpInfo : global::GaldaLor.NaSerializable
    {
        private string PartNumberField;
        private string QsfpTypeField;
        private long? SasPortIndexField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SasPortIndexSpecified;
        private string SerialNumberField;
        private string VendorField;
        /// <summary>
        /// Part number
        /// </summary>
        [XmlElement("part-number")]
        public string PartNumber
        {
            get { return PartNumberField; }
            set { PartNumberField = value; }
        }

        /// <summary>
        /// QSFP type the SAS Port, one of:
        /// <para>-	external</para>
        /// <para>-	internal</para>
        /// </summary>
        [XmlElement("qsfp-type")]
        public string QsfpType
        {
            // The expected values are the plain strings external and internal. Any other text
            // passes through unchanged.
            get { return QsfpTypeField; }
            set { QsfpTypeField = value; }
        }

        /// <summary>
        /// SAS port index
        /// </summary>
        [XmlElement("sas-port-index")]
        public long? SasPortIndex
        {
            get { return SasPortIndexField; }
            // The setter also sets SasPortIndexSpecified, so any assignment writes sas-port-index.
            set { SasPortIndexField = value; SasPortIndexSpecified = true; }
        }

        /// <summary>
        /// Serial number
        /// </summary>
        [XmlElement("serial-number")]
        public string SerialNumber
        {
            get { return SerialNumberField; }
            set { SerialNumberField = value; }
        }

        /// <summary>
        /// Vendor name
        /// </summary>
        [XmlElement("vendor")]
        public string Vendor
        {
            get { return VendorField; }
            set { VendorField = value; }
        }
    }
}
