/*
 * Describes one interface group on a node: its name, MAC address, mode, distribution function and
 * port participation as strings. It also holds three port lists: all member ports, the ports that
 * are up and the ports that are down. The lists are stored independently, and nothing here checks
 * that the up and down lists together match Ports.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Net
{
    /// <summary>
    /// Information about interface groups
    /// </summary>
    [XmlRoot("net-ifgrp-info")]
    public partial class NetIfgrpInfo : NaSerializable
    {
        private string DistributionFunctionField;
        /// <summary>
        /// Each list uses the lif-bindable item name inside its own wrapper, down-ports, ports or
        /// up-ports. A null array omits that wrapper.
        /// </summary>
        private string[] DownPortsField;
        private string IfgrpNameField;
        private string MacAddressField;
        private string ModeField;
        private string NodeField;
        private string PortParticipationField;
        /// <summary>
        /// Ports is the full member list, read as sent, and is not derived from UpPorts and
        /// DownPorts.
        /// </summary>
        private string[] PortsField;
        private string[] UpPortsField;

        [ XmlElement("distribution-function") ]
        public string DistributionFunction 
        {
            get { return DistributionFunctionField; }
            set { DistributionFunctionField = value; }
        }

        [XmlArray("down-ports")]
        [ XmlArrayItem("lif-bindable")]
        public string[] DownPorts
        {
            get { return DownPortsField; }
            set { DownPortsField = value; }
        }

        [ XmlElement("ifgrp-name") ]
        public string IfgrpName 
        {
            get { return IfgrpNameField; }
            set { IfgrpNameField = value; }
        }

        [ XmlElement("mac-address") ]
        public string MacAddress 
        {
            get { return MacAddressField; }
            set { MacAddressField = value; }
        }

        [ XmlElement("mode") ]
        public string Mode 
        {
            get { return ModeField; }
            set { ModeField = value; }
        }

        [ XmlElement("node") ]
        public string Node 
        {
            get { return NodeField; }
            set { NodeField = value; }
        }

        [ XmlElement("port-participation") ]
        public string PortParticipation 
        {
            get { return PortParticipationField; }
            set { PortParticipationField = value; }
        }

        [XmlArray("ports")]
        [ XmlArrayItem("lif-bindable")]
        public string[] Ports
        {
            get { return PortsField; }
            set { PortsField = value; }
        }

        [XmlArray("up-ports")]
        [ XmlArrayItem("lif-bindable")]
        public string[] UpPorts
        {
            get { return UpPortsField; }
            set { UpPortsField = value; }
        }

    }
}
