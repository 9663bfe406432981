using System.Xml.Serialization;
using System.Xml;

using GaldaLor;

namespace GaldaLor.Filer.Vserver.Net {
    /// <summary>
    /// Routes are specified by a triple [destnation gateway address
    /// family] any one element can be left blank. Blank records will
    /// return a routing table.  When querying for specific routes
    /// the routes are specified by providing any one of the elements in
    /// a query block.  Querying for a route that does not exists will
    /// result in an empty table being returned with a non-error
    /// status.  The desired attributes are specified in the
    /// routingtableinfo structure, and wildcard matches could be
    /// accomplished by leaving fields empty.
    ///
    /// For routes with common destination/gateway, but different
    /// owning field, the api will return multiple instances of the
    /// route.  Use routing groups to uniquely identify the interface
    /// owning a route.
    /// </summary>
    [XmlRootAttribute("net-routes-get")]
    public partial class NetRoutesGet : NaApi<NetRoutesGetResult> {
        // Attributes that are to be returned in the result
        private NetVsRoutesInfo DesiredAttributesField;
        /// <summary>
        /// Fields left empty on this template act as wildcards.
        /// </summary>
        [XmlElementAttribute("desired-attributes")]
        public NetVsRoutesInfo DesiredAttributes {
            get {
                return DesiredAttributesField;
            }
            set {
                DesiredAttributesField = value;
            }
        }

        // The route destination Destnation is literal and needs to be
        // specified in proper form, e.g. ipv6 should be specified with :,
        // not hyphens.  If destination is not provided defaults to
        // loopback in matching families.
// This field is specified with minLength=1 and maxLength=255
        private string DestinationField;
        /// <summary>
        /// Give the address in literal form, with colons for IPv6 and not hyphens. Length must be 1
        /// to 255, so use null rather than "" to leave it open. When it is absent, matching
        /// families fall back to loopback.
        /// </summary>
        [XmlElement("destination")]
        public string Destination {
            get {
                return DestinationField;
            }
            set {
                DestinationField = value;
            }
        }

        // Route gateway.  If the gateway is not provided localhost (127.0.0.1 or
        // ::1) will be used instead.
// This field is specified with minLength=1 and maxLength=255
        private string GatewayField;
        [XmlElement("gateway")]
        public string Gateway {
            get {
                return GatewayField;
            }
            set {
                GatewayField = value;
            }
        }
    }

    [XmlRootAttribute("results")]
    public partial class NetRoutesGetResult : ApiResult {
        // The route attributes requested.
        private NetVsRoutesInfo AttributesField;
        /// <summary>
        /// A query that matches nothing still succeeds. Expect an empty table, not an error.
        /// </summary>
        [XmlElement("attributes")]
        public NetVsRoutesInfo Attributes {
            get {
                return AttributesField;
            }
            set {
                AttributesField = value;
            }
        }
    }
}
