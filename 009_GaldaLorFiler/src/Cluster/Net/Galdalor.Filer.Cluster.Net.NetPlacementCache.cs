/*
 * Represents one net-placement-cache record: an address with its netmask length, plus the node,
 * port, vserver and a found flag. The two nullable fields use Specified companions, so they stay
 * out of the XML until they are set.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Net {
    [XmlRoot("net-placement-cache")]
    public class NetPlacementCache : NaSerializable {
        [XmlElement("address")]
        public string Address { get; set; }

        [XmlElement("found")]
        public Nullable<bool> Found { get; set; }

        [XmlIgnore]
        public bool FoundSpecified {
            get { return Found != null; }
            set { Found = value ? Found ?? false : (bool?)null; }
        }

        [XmlElement("netmask-length")]
        public Nullable<long> NetmaskLength { get; set; }

        [XmlIgnore]
        public bool NetmaskLengthSpecified {
            get { return NetmaskLength != null; }
            // Setting this true while the length is null stores 0, so netmask-length is written as
            // 0.
            set { NetmaskLength = value ? NetmaskLength ?? default(long) : (long?)null; }
        }

        [XmlElement("node")]
        public string Node { get; set; }

        [XmlElement("port")]
        public string Port { get; set; }

        [XmlElement("vserver")]
        public string Vserver { get; set; }
    }
}
