/*
 * One radius-server-list-entry-info element describing a RADIUS server by info text, IP and port,
 * each kept as read with no parsing or cross-checks.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Radius
{
    [XmlRoot("radius-server-list-entry-info")]
    public partial class RadiusServerListEntryInfo : NaSerializable
    {
        private string RadiusServerInfoField;
        /// <summary>
        /// The IP stays a string and is never parsed into an address type here.
        /// </summary>
        private string RadiusServerIpField;
        /// <summary>
        /// Held as a nullable long, so any integer the reply carries is kept without narrowing; an
        /// absent port stays null.
        /// </summary>
        private long? RadiusServerPortField;
        [XmlElement("radius-server-info")]
        public string RadiusServerInfo
        {
            get
            {
                return RadiusServerInfoField;
            }
            set
            {
                RadiusServerInfoField = value;
            }
        }

        [XmlElement("radius-server-ip")]
        public string RadiusServerIp
        {
            get
            {
                return RadiusServerIpField;
            }
            set
            {
                RadiusServerIpField = value;
            }
        }

        [XmlElement("radius-server-port")]
        public long? RadiusServerPort
        {
            get
            {
                return RadiusServerPortField;
            }
            set
            {
                RadiusServerPortField = value;
            }
        }
    }
}
