/*
 * Maps one fc-ports element to four string properties for port number, port type and switch name
 * and WWN. It derives from NaSerializable rather than NaApi, so it has no paired result type.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

using NaServer = GaldaLor.NaServer;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Fcport {
    [XmlRoot("fc-ports")]
    public class FcPorts : NaSerializable {
        [XmlElement("port-number")]
        public string PortNumber { get; set; }

        [XmlElement("port-type")]
        public string PortType { get; set; }

        [XmlElement("switch-name")]
        public string SwitchName { get; set; }

        [XmlElement("switch-wwn")]
        public string SwitchWwn { get; set; }
    }
}
