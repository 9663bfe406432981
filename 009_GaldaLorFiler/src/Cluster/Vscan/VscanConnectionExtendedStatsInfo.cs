/*
 * Maps the vscan-connection-extended-stats-info XML element to a flat record of strings: the node,
 * server, vserver and vendor details, plus a list of extended statistics. It holds no logic and
 * only carries data through XmlSerializer.
 */
using System;
using GaldaLor;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Vscan
{
    [XmlRoot("vscan-connection-extended-stats-info")]
    public class VscanConnectionExtendedStatsInfo : NaSerializable
    {
        /// <summary>
        /// A null array writes no extended-stats wrapper at all. An empty array writes an empty
        /// wrapper, and each entry becomes its own string element.
        /// </summary>
        [XmlArray("extended-stats")]
        [XmlArrayItem("string")]
        public string[] ExtendedStats { get; set; }

        [XmlElement("node")]
        public string Node { get; set; }

        [XmlElement("server")]
        public string Server { get; set; }

        [XmlElement("server-status")]
        public string ServerStatus { get; set; }

        [XmlElement("server-type")]
        public string ServerType { get; set; }

        [XmlElement("vendor")]
        public string Vendor { get; set; }

        [XmlElement("version")]
        public string Version { get; set; }

        [XmlElement("vserver")]
        public string Vserver { get; set; }
    }
}
