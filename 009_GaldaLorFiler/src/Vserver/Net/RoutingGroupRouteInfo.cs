/*
 * Holds one route of a routing group as an XML-serializable record whose properties map one-to-one
 * onto child elements of routing-group-route-info. Each string property passes straight through to
 * its private field, so an unset string stays null. Metric is the only numeric member and the only
 * one paired with a Specified flag, which its setter raises.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Net {
    /// <summary>
    /// Information about a route belonging to a routing group.
    /// </summary>
    [XmlRootAttribute("routing-group-route-info")]
    public partial class RoutingGroupRouteInfo : NaSerializable {
        /// <summary>
        /// XmlSerializer reads a public bool named after a property plus Specified to decide
        /// whether that element is written, and XmlIgnore keeps the flag itself out of the XML.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MetricSpecified;
        // Address family of the route.
        private string AddressFamilyField;
        [XmlElement("address-family")]
        public string AddressFamily {
            get {
                return AddressFamilyField;
            }
            set {
                AddressFamilyField = value;
            }
        }

        // Destination address of the route.
        private string DestinationAddressField;
        [XmlElement("destination-address")]
        public string DestinationAddress {
            get {
                return DestinationAddressField;
            }
            set {
                DestinationAddressField = value;
            }
        }

        // Gateway address of the route.
        private string GatewayAddressField;
        [XmlElement("gateway-address")]
        public string GatewayAddress {
            get {
                return GatewayAddressField;
            }
            set {
                GatewayAddressField = value;
            }
        }

        // Metric of the route.
        private Nullable<Int64> MetricField;
        [XmlElement("metric")]
        public Nullable<Int64> Metric {
            get {
                return MetricField;
            }
            set {
                MetricField = value;
                // Raising the flag here spares callers from setting it by hand. It happens on any
                // assignment, null included, and nothing here clears it.
                MetricSpecified = true;
            }
        }

        // Routing group the route belongs to.
        private string RoutingGroupField;
        [XmlElement("routing-group")]
        public string RoutingGroup {
            get {
                return RoutingGroupField;
            }
            set {
                RoutingGroupField = value;
            }
        }

        // Vserver owning the route.
        private string VserverField;
        [XmlElement("vserver")]
        public string Vserver {
            get {
                return VserverField;
            }
            set {
                VserverField = value;
            }
        }
    }
}
