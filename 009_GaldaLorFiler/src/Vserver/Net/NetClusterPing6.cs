using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Net
{
    /// <summary>
    /// <b>net-cluster-ping6</b> is an API to verify node connectivity using IPv6 Network.
    /// </summary>
    [XmlRoot("net-cluster-ping6")]
    public partial class NetClusterPing6 : NaApi<NetClusterPing6Result>
    {
        private long? BufferSizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool BufferSizeSpecified;
        private string DestinationAddressField;
        private bool? DisableFragmentationAllField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DisableFragmentationAllSpecified;
        private bool? DisableFragmentationUnicastField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DisableFragmentationUnicastSpecified;
        private string InterfaceField;
        private string InterfaceOwnerField;
        private long? IntervalField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IntervalSpecified;
        private string NodeField;
        private long? PacketSizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PacketSizeSpecified;
        private long? RetryCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RetryCountSpecified;
        private bool? UseSourcePortField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UseSourcePortSpecified;
        /// <summary>
        /// Buffer size. Optional Parameter.
        /// </summary>
        [XmlElement("buffer-size")]
        public long? BufferSize
        {
            get { return BufferSizeField; }
            set
            {
                // As with every optional setting here, assigning marks the element as specified,
                // and the flag stays set once assigned.
                BufferSizeField = value;
                BufferSizeSpecified = true;
            }
        }

        /// <summary>
        /// Name of the host or IPv6 address of the source packet to ping.
        /// </summary>
        [XmlElement("destination-address")]
        public string DestinationAddress
        {
            get { return DestinationAddressField; }
            set { DestinationAddressField = value; }
        }

        /// <summary>
        /// Disable fragmenting of the ping packet for both unicast and multi-cast,
        /// when speciifed. This option is not available for IPv6. Optional parameter.
        /// </summary>
        [XmlElement("disable-fragmentation-all")]
        public bool? DisableFragmentationAll
        {
            get { return DisableFragmentationAllField; }
            set
            {
                DisableFragmentationAllField = value;
                DisableFragmentationAllSpecified = true;
            }
        }

        /// <summary>
        /// Disable fragmenting of the ping packet for unicast,
        /// when specified. This option is not available for IPv6. Optional parameter.
        /// </summary>
        [XmlElement("disable-fragmentation-unicast")]
        public bool? DisableFragmentationUnicast
        {
            get { return DisableFragmentationUnicastField; }
            set
            {
                DisableFragmentationUnicastField = value;
                DisableFragmentationUnicastSpecified = true;
            }
        }

        /// <summary>
        /// Interface name of the source IPv6 address. This parameter is optional.
        /// </summary>
        [XmlElement("interface")]
        public string Interface
        {
            get { return InterfaceField; }
            // A null string is left out of the request, which lets the server pick the source
            // interface.
            set { InterfaceField = value; }
        }

        /// <summary>
        /// Name of the interface owner. This parameter is 
        /// optional. Valid values are 'cluster' and Vserver.
        /// </summary>
        [XmlElement("interface-owner")]
        public string InterfaceOwner
        {
            get { return InterfaceOwnerField; }
            // Either 'cluster' or a Vserver name; it scopes which owner's Interface is meant.
            set { InterfaceOwnerField = value; }
        }

        /// <summary>
        /// Maximum time (in seconds) to wait before sending another probe packet. The
        /// value should be between 1 and 1024. When the action is not specified, this
        /// parameter uses a default. Optional parameter.
        /// </summary>
        [XmlElement("interval")]
        public long? Interval
        {
            get { return IntervalField; }
            set
            {
                // Seconds, 1 to 1024, not checked here.
                IntervalField = value;
                IntervalSpecified = true;
            }
        }

        /// <summary>
        /// Node containing the source packet. This parameter is optional.
        /// </summary>
        [XmlElement("node")]
        public string Node
        {
            get { return NodeField; }
            set { NodeField = value; }
        }

        /// <summary>
        /// Size of the probe packet. Range of values is 1 to 65468 bytes.
        /// Optional parameter.
        /// </summary>
        [XmlElement("packet-size")]
        public long? PacketSize
        {
            get { return PacketSizeField; }
            set
            {
                // Bytes, 1 to 65468. This upper bound differs from the traceroute packet size,
                // which stops at 65408.
                PacketSizeField = value;
                PacketSizeSpecified = true;
            }
        }

        /// <summary>
        /// Number of attempts. Optional parameter.
        /// </summary>
        [XmlElement("retry-count")]
        public long? RetryCount
        {
            get { return RetryCountField; }
            set
            {
                // Multiplied by Interval, this bounds how long the ping runs: retry-count 5 with
                // interval 10 can take up to 50 seconds.
                RetryCountField = value;
                RetryCountSpecified = true;
            }
        }

        /// <summary>
        /// Send the source port with the traffic. This parameter is an optional
        /// parameter.
        /// </summary>
        [XmlElement("use-source-port")]
        public bool? UseSourcePort
        {
            get { return UseSourcePortField; }
            set
            {
                UseSourcePortField = value;
                UseSourcePortSpecified = true;
            }
        }
    }
}
