/*
 * Maps one NDP prefix entry to a net-ndp-prefix-info record. Every field, including the lifetimes
 * and expire time, is kept as a string, so no parsing or unit conversion happens here.
 */
using System.Xml.Serialization;
using System.Xml;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Net {
    [XmlRoot("net-ndp-prefix-info")]
    public class NetNdpPrefixInfo : NaSerializable {
        /// <summary>
        /// Advertising routers are written as an advertising-router wrapper with one ip-address
        /// element per string.
        /// </summary>
        [XmlArrayItem("ip-address")]
        [XmlArray("advertising-router")]
        public string[] AdvertisingRouter { get; set; }

        [XmlElement("expire-time")]
        public string ExpireTime { get; set; }

        [XmlElement("flag")]
        public string Flag { get; set; }

        [XmlElement("ipspace")]
        public string Ipspace { get; set; }

        [XmlElement("node")]
        public string Node { get; set; }

        [XmlElement("origin")]
        public string Origin { get; set; }

        [XmlElement("port")]
        public string Port { get; set; }

        [XmlElement("preferred-lifetime")]
        public string PreferredLifetime { get; set; }

        [XmlElement("prefix")]
        public string Prefix { get; set; }

        [XmlElement("valid-lifetime")]
        public string ValidLifetime { get; set; }
    }
}
