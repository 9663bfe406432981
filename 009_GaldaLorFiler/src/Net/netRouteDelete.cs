/*
 * Sends the net-route-delete request, which wraps one RouteInfo object as its route-info element,
 * and maps the reply to a results type with no members of its own. A null route omits the element.
 */
using GaldaLor;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Net {
    using System = global::System;
    [System.Xml.Serialization.XmlRootAttribute("net-route-delete", Namespace="", IsNullable=false)]
    public partial class NetRouteDelete : NaApi<NetRouteDeleteResult> {
        private RouteInfo RouteInfoField;
        [System.Xml.Serialization.XmlElement("route-info")]
        public RouteInfo RouteInfo
        {
            get { return RouteInfoField; }
            set { RouteInfoField = value; }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public class NetRouteDeleteResult : ApiResult {
    }
}
