/*
 * Pairs a request for one ARP entry, chosen by node, port, remote host, subnet group and vserver,
 * with a result that carries the entry's attributes, ipspace and MAC address. The generic argument
 * of NaApi ties the request to NetArpActiveEntryGetResult.
 */
using System.Xml.Serialization;
using System.Xml;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Net {
    [XmlRoot("net-arp-active-entry-get")]
    public class NetArpActiveEntryGet : NaApi<NetArpActiveEntryGetResult> {
        [XmlElement("desired-attributes")]
        public NetArpOperationalInfo DesiredAttributes { get; set; }

        [XmlElement("node-name")]
        public string NodeName { get; set; }

        [XmlElement("port")]
        public string Port { get; set; }

        [XmlElement("remote-host")]
        public string RemoteHost { get; set; }

        [XmlElement("subnet-group")]
        public string SubnetGroup { get; set; }

        [XmlElement("vserver")]
        public string Vserver { get; set; }
    }

    [XmlRoot("results")]
    public class NetArpActiveEntryGetResult : ApiResult {
        [XmlElement("attributes")]
        public NetArpOperationalInfo Attributes { get; set; }

        [XmlElement("ipspace")]
        public string Ipspace { get; set; }

        [XmlElement("mac-address")]
        public string MacAddress { get; set; }
    }
}
