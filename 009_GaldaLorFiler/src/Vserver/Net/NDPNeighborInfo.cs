using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Net
{
    [XmlRoot("ndp-neighbor-info")]
    public partial class NdpNeighborInfo : NaSerializable
    {
        private string MacAddressField;
        private string NeighborAddressField;
        private string VserverField;
        /// <summary>
        /// MAC address of the neighbor.
        /// </summary>
        [XmlElement("mac-address")]
        public string MacAddress
        {
            // Item read from responses; its setters keep no specified flags, so each value is
            // either what the response carried or null when the element was absent.
            get { return MacAddressField; }
            set { MacAddressField = value; }
        }

        /// <summary>
        /// IPv6 address of the neighbor.
        /// </summary>
        [XmlElement("neighbor-address")]
        public string NeighborAddress
        {
            get { return NeighborAddressField; }
            set { NeighborAddressField = value; }
        }

        /// <summary>
        /// Vserver for the neighbor entry.
        /// </summary>
        [XmlElement("vserver")]
        public string Vserver
        {
            get { return VserverField; }
            set { VserverField = value; }
        }
    }
}
