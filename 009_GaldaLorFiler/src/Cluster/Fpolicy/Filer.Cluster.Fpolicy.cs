/*
 * Maps an fpolicy-server-status-info element reporting one FPolicy server's connection for a
 * policy on a node and vserver. It carries the status, server type, disconnect reason and two time
 * values.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

using NaServer = GaldaLor.NaServer;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Fpolicy {
    [XmlRoot("fpolicy-server-status-info")]
    public class FpolicyServerStatusInfo : NaSerializable {
        /// <summary>
        /// ConnectedSince and DisconnectedSince are plain ints, so both are always written, and
        /// each reads as 0 when its element is missing.
        /// </summary>
        [XmlElement("connected-since")]
        public int ConnectedSince { get; set; }

        [XmlElement("disconnect-reason")]
        public string DisconnectReason { get; set; }

        [XmlElement("disconnected-since")]
        public int DisconnectedSince { get; set; }

        [XmlElement("fpolicy-server")]
        public string FpolicyServer { get; set; }

        [XmlElement("node")]
        public string Node { get; set; }

        [XmlElement("policy-name")]
        public string PolicyName { get; set; }

        [XmlElement("server-status")]
        public string ServerStatus { get; set; }

        [XmlElement("server-type")]
        public string ServerType { get; set; }

        [XmlElement("vserver")]
        public string Vserver { get; set; }
    }
}
