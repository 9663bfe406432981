/*
 * Data record for a route-info element: address family, destination, next hop, metric, prefix
 * length, creator, route type and ipspace name, each read from an unqualified child element. Of
 * the two numeric values only Prefixlen has a Specified companion, so only it can be held back on
 * serialization, while Metric is handled as a plain nullable.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Net
{
    [XmlRoot("route-info", Namespace = "")]
    public partial class RouteInfo : NaSerializable
    {
        private string AddrFamilyField;
        private string CreatorField;
        private string DestinationField;
        private string IpspaceNameField;
        /// <summary>
        /// long? so an absent metric element stays null instead of reading as 0.
        /// </summary>
        private long? MetricField;
        private string NextHopField;
        private long? PrefixlenField;
        /// <summary>
        /// XmlSerializer finds this flag by its name and writes prefixlen only while it is true;
        /// XmlIgnore keeps the flag itself out of the XML.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PrefixlenSpecified;
        private string RouteTypeField;
        [XmlElement("addr-family", Namespace = "")]
        public string AddrFamily
        {
            get { return AddrFamilyField; }
            set { AddrFamilyField = value;  }
        }
        [XmlElement("creator", Namespace = "")]
        public string Creator
        {
            get { return CreatorField; }
            set { CreatorField = value;  }
        }
        [XmlElement("destination", Namespace = "")]
        public string Destination
        {
            get { return DestinationField; }
            set { DestinationField = value;  }
        }
        [XmlElement("ipspace-name", Namespace = "")]
        public string IpspaceName
        {
            get { return IpspaceNameField; }
            set { IpspaceNameField = value; }
        }
        [XmlElement("metric", Namespace = "")]
        public long? Metric
        {
            get { return MetricField; }
            set { MetricField = value;  }
        }
        [XmlElement("next-hop", Namespace = "")]
        public string NextHop
        {
            get { return NextHopField; }
            set { NextHopField = value;  }
        }
        [XmlElement("prefixlen", Namespace = "")]
        public long? Prefixlen
        {
            get { return PrefixlenField; }
            set
            {
                PrefixlenField = value;
                // Raised on every assignment, null included, so any set makes prefixlen eligible
                // for output; set PrefixlenSpecified to false directly to drop it again.
                PrefixlenSpecified = true;
            }
        }
        [XmlElement("route-type", Namespace = "")]
        public string RouteType
        {
            get { return RouteTypeField; }
            set { RouteTypeField = value;  }
        }
    }
}
