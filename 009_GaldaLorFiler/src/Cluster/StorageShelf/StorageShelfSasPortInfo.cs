using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.StorageShelf
{
    /// <summary>
    /// SAS port info
    /// </summary>
    [XmlRoot(ElementName = "storage-shelf-sas-port-info")]
    public partial class StorageShelfSasPortInfo : global::GaldaLor.NaSerializable
    {
        private string SasNegotiatedPortSpeedField;
        private string SasPortIdField;
        private string SasPortOpStatusField;
        private string SasPortPowerStatusField;
        private string SasPortSpeedField;
        private string SasPortTypeField;
        private string SasPortWwpnField;
        /// <summary>
        /// The negotiated port speed
        /// </summary>
        [XmlElement("sas-negotiated-port-speed")]
        public string SasNegotiatedPortSpeed
        {
            // The negotiated speed and the port speed are separate text fields, and either can be
            // absent. Compare them as strings, since neither is parsed into a number.
            get { return SasNegotiatedPortSpeedField; }
            set { SasNegotiatedPortSpeedField = value; }
        }

        /// <summary>
        /// The SAS port the information is related to.
        /// </summary>
        [XmlElement("sas-port-id")]
        public string SasPortId
        {
            // This is the only member that ties the entry to a port. Every other field describes
            // the port named here.
            get { return SasPortIdField; }
            set { SasPortIdField = value; }
        }

        /// <summary>
        /// SAS port op status
        /// </summary>
        [XmlElement("sas-port-op-status")]
        public string SasPortOpStatus
        {
            get { return SasPortOpStatusField; }
            set { SasPortOpStatusField = value; }
        }

        /// <summary>
        /// The SAS Port Power status
        /// </summary>
        [XmlElement("sas-port-power-status")]
        public string SasPortPowerStatus
        {
            get { return SasPortPowerStatusField; }
            set { SasPortPowerStatusField = value; }
        }

        /// <summary>
        /// The SAS port speed
        /// </summary>
        [XmlElement("sas-port-speed")]
        public string SasPortSpeed
        {
            get { return SasPortSpeedField; }
            set { SasPortSpeedField = value; }
        }

        /// <summary>
        /// The SAS Port type
        /// </summary>
        [XmlElement("sas-port-type")]
        public string SasPortType
        {
            get { return SasPortTypeField; }
            set { SasPortTypeField = value; }
        }

        /// <summary>
        /// The SAS port WWPN
        /// </summary>
        [XmlElement("sas-port-wwpn")]
        public string SasPortWwpn
        {
            // The WWPN is kept as the reply's text, and no format is enforced.
            get { return SasPortWwpnField; }
            set { SasPortWwpnField = value; }
        }
    }
}
