/*
 * Ping request for an FCP adapter, carrying the adapter, a target given as a port id or WWPN, and
 * a payload, all as unparsed strings.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Fcp
{
    [XmlRoot("fcp-ping")]
    public partial class FcpPing : NaApi<FcpPingResult>
    {
        private string FcpAdapterField;
        private string PayloadField;
        private string PortIdOrWwpnField;
        [XmlElement("fcp-adapter")]
        public string FcpAdapter
        {
            get { return this.FcpAdapterField; }
            set { this.FcpAdapterField = value; }
        }
        /// <summary>
        /// Payload is sent as text exactly as set. Nothing here checks its format or length.
        /// </summary>
        [XmlElement("payload")]
        public string Payload
        {
            get { return this.PayloadField; }
            set { this.PayloadField = value; }
        }
        [XmlElement("port-id-or-wwpn")]
        public string PortIdOrWwpn
        {
            get { return this.PortIdOrWwpnField; }
            set { this.PortIdOrWwpnField = value; }
        }
    }
}
