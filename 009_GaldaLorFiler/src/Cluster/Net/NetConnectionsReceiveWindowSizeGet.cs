/*
 * Request body for the net-connections-receive-window-size-get call. NaApi ties it to
 * NetConnectionsReceiveWindowSizeGetResult as the expected reply. Network, protocol and service
 * are plain strings, and desired-attributes reuses ReceiveBuffer, the same type the result
 * returns.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Net
{
    /// <summary>
    /// The input for net-connections-receive-window-size-get.
    /// </summary>
    [XmlRoot("net-connections-receive-window-size-get")]
    public partial class NetConnectionsReceiveWindowSizeGet : NaApi<NetConnectionsReceiveWindowSizeGetResult>
    {
        private ReceiveBuffer DesiredAttributesField;
        private string NetworkField;
        private string ProtocolField;
        private string ServiceField;
        /// <summary>
        /// Left null, this element is not written. When it is set, the flagged members of
        /// ReceiveBuffer are marked for output only where their setters were used.
        /// </summary>
        [XmlElement("desired-attributes")]
        public ReceiveBuffer DesiredAttributes
        {
            get { return this.DesiredAttributesField; }
            set { this.DesiredAttributesField = value; }
        }

        [XmlElement("network")]
        public string Network
        {
            get { return this.NetworkField; }
            set { this.NetworkField = value; }
        }

        [XmlElement("protocol")]
        public string Protocol
        {
            get { return this.ProtocolField; }
            set { this.ProtocolField = value; }
        }

        [XmlElement("service")]
        public string Service
        {
            get { return this.ServiceField; }
            set { this.ServiceField = value; }
        }
    }
}
