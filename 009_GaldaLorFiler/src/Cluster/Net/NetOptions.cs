/*
 * Groups two nested option records, IPv6 options and switchless cluster settings, into one
 * net-options element for XmlSerializer. Each is a plain reference, so a null member sends no
 * child element, and an absent child leaves the member null after reading.
 */
namespace GaldaLor.Filer.Cluster.Net {
    using System = global::System;
    using global::System.Xml.Serialization;

    /// <summary>
    /// Network options.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("net-options")]
    public partial class NetOptions : GaldaLor.NaSerializable {
        private GaldaLor.Filer.Cluster.Net.Ipv6OptionsInfo Ipv6OptionsInfoField;
        /// <summary>
        /// Independent of Ipv6OptionsInfoField; either can be set without the other.
        /// </summary>
        private GaldaLor.Filer.Cluster.Net.SwitchlessClusterInfo SwitchlessClusterInfoField;
        
        /// <summary>
        /// Information about the IPv6 network.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ipv6-options-info")]
        public GaldaLor.Filer.Cluster.Net.Ipv6OptionsInfo Ipv6OptionsInfo {
            get {
                return this.Ipv6OptionsInfoField;
            }
            set {
                this.Ipv6OptionsInfoField = value;
            }
        }
        
        /// <summary>
        /// Information about a switchless cluster configuration.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("switchless-cluster-info")]
        public GaldaLor.Filer.Cluster.Net.SwitchlessClusterInfo SwitchlessClusterInfo {
            get {
                return this.SwitchlessClusterInfoField;
            }
            set {
                this.SwitchlessClusterInfoField = value;
            }
        }
    }
}
