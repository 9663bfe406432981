/*
 * Describes the XML request for net-route-add, with one optional route-info child built from a
 * RouteInfo object; the generic argument pairs it with NetRouteAddResult as its result type.
 */
namespace GaldaLor.Filer.Net {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("net-route-add")]
    public class NetRouteAdd : NaApi<NetRouteAddResult> {
        
        private RouteInfo routeInfoField;

        [System.Xml.Serialization.XmlElementAttribute("route-info")]
        public RouteInfo RouteInfo {
            get {
                return this.routeInfoField;
            }
            set {
                this.routeInfoField = value;
            }
        }
    }
}
