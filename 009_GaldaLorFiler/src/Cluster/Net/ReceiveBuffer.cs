/*
 * Maps a receive-buffer XML element to an object: network, protocol and service strings, plus an
 * auto-tune flag and a buffer size. The two value-typed members are each paired with an
 * XmlIgnore'd Specified flag that their setters raise.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Net
{
    /// <summary>
    /// The output for receive-buffer.
    /// </summary>
    [XmlRoot("receive-buffer")]
    public partial class ReceiveBuffer : NaSerializable
    {
        private string NetworkField;
        private string ProtocolField;
        private bool? ReceiveAutoTuneField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReceiveAutoTuneSpecified;
        /// <summary>
        /// Unlike the long? counters in the other types, this is an int?, so an incoming value
        /// above 2,147,483,647 cannot be read into it.
        /// </summary>
        private int? ReceiveBufferSizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReceiveBufferSizeSpecified;
        private string ServiceField;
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

        [XmlElement("receive-auto-tune")]
        public bool? ReceiveAutoTune
        {
            get { return this.ReceiveAutoTuneField; }
            set
            {
                this.ReceiveAutoTuneField = value;
                this.ReceiveAutoTuneSpecified = true;
            }
        }

        /// <summary>
        /// The XML element is named receive-buffer, the same as this type's root, while the
        /// property is named ReceiveBufferSize. Match on the element name when reading raw XML.
        /// </summary>
        [XmlElement("receive-buffer")]
        public int? ReceiveBufferSize
        {
            get { return this.ReceiveBufferSizeField; }
            set
            {
                this.ReceiveBufferSizeField = value;
                this.ReceiveBufferSizeSpecified = true;
            }
        }

        [XmlElement("service")]
        public string Service
        {
            get { return this.ServiceField; }
            set { this.ServiceField = value; }
        }
    }
}
